/*
 * Resolves named analytics properties for an event and keeps the helpers that go with it. Each
 * event carries a lazily created dictionary of explicit values. TryGetProperty first looks a name
 * up in that dictionary, then works it out from the client singleton's player, slot, settings,
 * lobby and config services, and finally lets the static player-mod dictionary and per-lobby
 * collectable counts override the result. Static helpers cache the size of the app's data folder,
 * build tracking tags, and keep per-event "has happened" flags in PlayerPrefs, under keys that the
 * static HasEvent/RecordEvent/ResetEvent/ClearEvent helpers share.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Account.Data;
using RENNOTIA.UI;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Client.F88.F88StoreData;
using System.IO;
using RENNOTIA.Common.ent;
using RENNOTIA.Client.F88.LoginFlow;
using RENNOTIA.Animations;
using RENNOTIA.Client.F88.Account;
using RENNOTIA.UI.Extensions;

namespace RENNOTIA.Client.F88 {
    public class F88AnalyticsEvent : IF88AnalyticsEvent
    {
        /// <summary>
        /// Only the name is set here; explicit properties are added later through SetProperty or
        /// the EventData setter.
        /// </summary>
        public F88AnalyticsEvent(string eventName) {
            EventName = eventName;
        }

        /// <summary>
        /// Backing store for explicit properties; it stays null until the EventData getter or
        /// SetProperty first touches it.
        /// </summary>
        private Dictionary<string, object> m_eventData;

        private static Dictionary<string, int> m_propertyCache;

        public string EventName { get; set; }

        /// <summary>
        /// The getter never returns null because it creates an empty dictionary on first read. The
        /// setter stores the given reference without copying, so a caller that shares one
        /// dictionary between events sees the same entries in each.
        /// </summary>
        public Dictionary<string, object> EventData {
            get {
                if(m_eventData == null) {
                    m_eventData = new Dictionary<string, object>();
                }
                return m_eventData;
            } set {
                m_eventData = value;
            }
        }

        public bool BroadcastOnce { get; set; }

        public bool TrackFirstEvent { get; set; }

        public bool SuppressData { get; set; }

        /// <summary>
        /// Client, Player and Slot read through the F88Client.Instance singleton on every access,
        /// so they always reflect the current client; if Instance is null, Player and Slot throw.
        /// </summary>
        protected IF88Client Client {
            get {
                return F88Client.Instance;
            }
        }

        protected F88Player Player {
            get {
                return Client.F88Player;
            }
        }

        protected IF88SlotGameService Slot {
            get {
                return Client.Slots;
            }
        }

        /// <summary>
        /// When set, this forces the next DirSize call to rescan the folder instead of returning
        /// the cached total.
        /// </summary>
        public static bool AppSizeDirty {
            get; set;
        }
        /// <summary>
        /// Cached byte total shared by every instance; 0 means "not computed yet".
        /// </summary>
        private static long cachedDirSize = 0;

        /// <summary>
        /// Produces "AnalyticEvent :: [ ( a : 1 ), ( b : 2 ). ]" for the entries a=1 and b=2: pairs
        /// are separated by ", " and the last is followed by "."; an empty dictionary gives
        /// "AnalyticEvent :: [ Empty AE ]".
        /// </summary>
        public override string ToString() {
            string str = "AnalyticEvent :: [ ";
            if(EventData != null && EventData.Count > 0) {
                int currentCount = 0;
                foreach(KeyValuePair<string, object> entry in EventData) {
                    currentCount++;
                    str += "( " + entry.Key + " : " + entry.Value + " )";
                    if(currentCount < EventData.Count) {
                        str += ", ";
                    } else {
                        str += ".";
                    }
                }
            } else {
                str += "Empty AE";
            }

            str += " ]";
            return str;
        }

        /// <summary>
        /// Adds the key or overwrites its existing value, so repeated calls with the same key keep
        /// only the last value; a null key throws from the dictionary.
        /// </summary>
        public void SetProperty(string key, object value) {
            if(m_eventData == null) {
                m_eventData = new Dictionary<string, object>();
            }
            if(m_eventData.ContainsKey(key))
                m_eventData[key] = value;
            else
                m_eventData.Add(key, value);
        }

        /// <summary>
        /// Returns true only when a non-null value was found. A key present in the explicit
        /// EventData returns at once, even if its stored value is null, and then skips both the
        /// derived switch and the later overrides. Otherwise the switch fills value, the mod and
        /// lobby loops may replace it, and any exception is logged and swallowed. Whatever value
        /// had been assigned before the throw is kept and decides the result.
        /// </summary>
        public bool TryGetProperty(string property, out object value) {
            value = null;
            // A null name or a missing client ends the lookup with false before anything is
            // dereferenced.
            if(property == null || Client == null) {
                return false;
            }
             try {
                // EventData is read through the getter so the dictionary exists; after that,
                // m_eventData is the same object.
                if(EventData.ContainsKey(property)) {
                    value = m_eventData[property];
                    return true;
                }

                switch(property) {

                // Most of the cases below leave value null, and therefore make the method return
                // false, when the data source they need, such as UserAttributes, is missing.
                case "player_id":
                    value = Player.ID;
                    break;
                case "ip_address":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.IP_Address;
                    }
                    break;
                case "gender":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.Gender;
                    }
                    break;
                case "login_type":
                    value = Client.GetPlayerLoginMethod().ToString().ToLower();
                    break;
                case "bankroll":
                    // Bankroll is read from OldCredits while the token, shift and remainder cases
                    // read Credits; NoCents converts each amount before it is reported.
                    value = Player.OldCredits.NoCents();
                    break;
                case "bankroll_token":
                    value = Player.Credits.Token;
                    break;
                case "decimal_shift":
                    value = Player.Credits.DecimalShift;
                    break;
                case "bankroll_remainder":
                    value = Player.Credits.Pennies.NoCents();
                    break;
                case "xp_percent":
                    value = Player.LevelProgress;
                    break;
                case "level":
                    value = Player.Level;
                    break;
                case "level_track":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.LevelTrack;
                    }
                    break;
                case "microsegment_id":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.MicrosegmentID;
                    }
                    break;
                case "lifecycle_stage_id":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.LifecycleStageID;
                    }
                    break;
                case "version":
                    value = Client.Version;
                    break;
                case "game_track":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.GameTrack;
                    }
                    break;

                case "lifetime_spins":
                    value = Player.TotalLifetimeSpins;
                    break;

                case "session_spins":
                    value = Player.SessionSpins;
                    break;

                case "consecutive_days_played":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.ConsecutiveDaysPlayed;
                    }
                    break;

                case "store_level":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.StoreLevel;
                    }
                    break;

                case "purchases":
                    if (Player.UserAttributes != null)
                    {
                        value = Player.TotalPurchaseCount;
                    }
                    break;

                case "sale":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.IsSale;
                    }
                    break;

                case "first_purchase_time":
                    if (Player.UserAttributes != null)
                    {
                        // A null first-purchase time is reported as the string "empty" rather than
                        // being omitted.
                        value = this.Player.UserAttributes.FirstPurchaseTime != null ? this.Player.UserAttributes.FirstPurchaseTime : "empty";
                    }
                    break;

                case "first_purchase_amount":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.FirstPurchaseAmount;
                    }
                    break;

                case "last_purchase_time":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.LastPurchaseTime != null ? this.Player.UserAttributes.LastPurchaseTime : "empty";
                    }
                    break;

                case "last_purchase_amount":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.LastPurchaseAmount;
                    }
                    break;

                case "current_weekly_spend":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.CurrentWeeklySpend;
                    }
                    break;

                case "max_weekly_spend":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.MaxWeeklySpend;
                    }
                    break;

                case "most_frequent_price_point":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.MostFrequentPricePoint;
                    }
                    break;

                case "lifetime_purchases":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.Purchases;
                    }
                    break;

                case "products_played":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.ProductsPlayed;
                    }
                    break;

                case "weekly_products_played":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.WeeklyProductsPlayed;
                    }
                    break;

                case "most_frequent_store":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.MostFrequentStore;
                    }
                    break;

                case "is_spender":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.IsSpender;
                    }
                    break;

                case "is_tester":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.IsTester.ToString().ToLower();
                    }
                    break;

                case "is_cheater":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.IsCheater.ToString().ToLower();
                    }
                    break;

                case "sound_state":
                    if (Client.SettingsManager != null)
                    {
                        // The mapping matches music_state below: a true SoundFX setting reports
                        // "on".
                        value = Client.SettingsManager.SoundFX.Value ? "on" : "off";
                    }
                    break;

                case "music_state":
                    if (Client.SettingsManager != null)
                    {
                        value = Client.SettingsManager.Music.Value ? "on" : "off";
                    }

                    break;

                case "facebook_id":
                    // Reports "none" when there is no Facebook user id.
                    value = Client.Facebook.UserId != null ? Client.Facebook.UserId : "none";
                    break;

                case "facebook_friends":
                    // The friend count is sent only when attributes exist, the user is logged in
                    // to Facebook and the friends permission was granted; otherwise it is 0, so
                    // this key always yields a value.
                    if(Player.UserAttributes != null && Client.Facebook.IsLoggedIn && Client.Facebook.HasFriendsPermission()) {
                        value = this.Player.UserAttributes.FacebookFriends;
                    } else {
                        value = 0;
                    }
                    break;

                case "friends_permission":
                    if(Player.UserAttributes != null) {
                        value = Player.UserAttributes.FriendsPermission != null ? this.Player.UserAttributes.FriendsPermission : "empty";
                    }
                    break;
                case "uuid":
                    if (Player != null)
                    {
                        value = Player.UUID;
                    }
                    break;
                case "push_notification_status":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.PushNotificationStatus;
                    }
                    break;
                case "playing_friends":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.PlayingFriends;
                    }
                    break;

                case "install_date":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.InstallDate;
                    }
                    break;

                case "install_source":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.InstallSource;
                    }
                    break;
                case "connection_type":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.ConnectionType != null ? this.Player.UserAttributes.ConnectionType : "empty";
                    }
                    break;
                case "advertiser_id":
                    value = Client.F88Player.AdvertiserID;
                    break;
                case "sound_muted_fx":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.SoundMutedFx;
                    }
                    break;
                case "sound_muted_music":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.SoundMutedMusic;
                    }
                    break;
                case "slot_type":
                    // When no slot or slot info is loaded, the string "Error" is reported instead,
                    // so slot_type and slot_name are always present.
                    if (Slot.Interface.Slot != null && Slot.Interface.Slot.SlotInfo != null)
                    {
                        value = Slot.Interface.Slot.SlotInfo.ID;
                    }
                    else
                    {
                        value = "Error";
                    }
                    break;
                case "slot_name":
                    if (Slot.Interface.Slot != null && Slot.Interface.Slot.SlotInfo != null)
                    {
                        value = ReplaceLineSpacesWithUnderscore(Slot.Interface.Slot.SlotInfo.Name);
                    }
                    else
                    {
                        value = "Error";
                    }
                    break;
                case "open_slots":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.OpenSlots;
                    }
                    break;
                case "time_to_load_slot":
                    value = Slot.SlotLoadTime;
                    break;
                case "time_since_last_spin":
                    value = Slot.TimeSinceLastSpin;
                    break;
                case "bet_amount":
                    // TotalBet is divided by 100 with integer division, so 2599 becomes 25 and the
                    // remainder is dropped; the win, last-bet and bonus-coin cases use the same
                    // scaling.
                    value = (Slot.Interface.TotalBet / 100L);
                    break;
                case "max_bet":
                    value = Slot.Interface.IsMaxBet;
                    break;
                case "min_bet":
                    if(Slot.Interface.Slot != null) {
                        // The minimum bet is the total bet for the first entry of BetAmounts, so
                        // an empty bet list throws and the exception is logged by the catch block.
                        value = Slot.GetTotalBetAmountGivenLineBet(Slot.Interface.BetAmounts[0]).NoCents();
                    }
                    else {
                        value = "Error";
                    }
                    break;
                case "default_bet":
                     value = Slot.Interface.DefaultBet;
                    break;
                case "bonus_round":
                    value = Slot.IsBonusRound;
                    break;
                case "bonus_coins_awarded":
                    // Outside a bonus round this reports 0L, so the key always has a value.
                    value = Slot.IsBonusRound ? (Slot.BonusCoinsAwarded / 100L) : 0L;
                    break;
                case "spin_type":
                    value = Slot.IsAutoSpin ? "autospin" : "spin";
                    break;
                case "spin_length":
                    value = Slot.SpinTime;
                    break;
                case "spin_latency":
                    if (Client.Slots != null)
                    {
                        value = Client.Slots.SpinLatencyTime.ToString();
                    }
                    break;
                case "win_amount":
                    value = ( Slot.Interface.WinAmount / 100L);
                    break;
                case "free_spins":
                    value = Slot.Interface.FreeSpinsRemaining;
                    break;
                case "collectable_slot_type_name":
                    if (Client.CollectibleManager != null)
                    {
                        // Index -1 is passed to GetCollectibleData and GetCollectibleID; the name
                        // is read only when the returned data is not null.
                        F88CollectibleManager.CManagerCollectibleGameData d = Client.CollectibleManager.GetCollectibleData(-1);
                        if (d != null)
                        {
                            value = Client.CollectibleManager.GetCollectibleData(-1).CollectibleName;
                        }
                    }
                    break;
                case "collectable_slot_type_id":
                    if (Client.CollectibleManager != null)
                    {
                        value = Client.CollectibleManager.GetCollectibleID(-1);
                    }
                    break;
                case "lobby_type":
                    if (Client.LobbyManager != null)
                    {
                        value = Client.LobbyManager.GetLobbyID(true);

                    }
                    break;
                case "lobby_stage":
                    if (Client.LobbyManager != null)
                    {
                        value = Client.LobbyManager.CurrentLobbyProgressLevel;
                    }
                    else
                    {
                        // Missing services make lobby_stage, gift_indicator and timer report an
                        // empty string instead of being omitted.
                        value = string.Empty;
                    }
                    break;
                case "is_new_player":
                    value = Client.F88Player.IsNew;
                    break;
                case "time_to_download_slot":
                    value = Slot.SlotDownloadTime;
                    break;
                case "average_fps":
                    // An estimate from Unity's smoothed frame delta: 0.0167 s gives 1/0.0167 ≈
                    // 59.9, which rounds to 60.
                    value = Mathf.RoundToInt(1f / Time.smoothDeltaTime);
                    break;
                case "session_id":
                    value = Player.SeesionID;
                    break;
                case "gift_indicator":
                    if (Client.SocialZone == null)
                    {
                        value = string.Empty;
                    }
                    else
                    {
                        value = Client.SocialZone.GetGiftValueIndicator();
                    }
                    break;
                case "last_bet_amount":
                    value = (Client.Slots.Interface.TotalBet / 100L);
                    break;
                case "last_win_amount":
                    value = Client.Slots.Interface.WinAmount / 100L;
                    break;
                case "timer":
                    if (Client.TimerManager == null || Client.StoreManager == null)
                    {
                        value = string.Empty;
                    }
                    else
                    {
                        value = Client.TimerManager.GetTimerSecondsLeft(Client.StoreManager.GetCurrentTimerTokenString());
                    }
                    break;
                case "adjust_campaign":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.AdjustCampaign;
                    }
                    break;
                case "adjust_network":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.AdjustNetwork;
                    }
                    break;
                case "adjust_platform":
                    if (Player.UserAttributes != null)
                    {
                        value = this.Player.UserAttributes.AdjustPlatform;
                    }
                    break;
                case "duid":
                    value = Device.GetDUID();
                    break;
                case "safe_mode":
                    // Defaults to false so the key is reported even without connection data.
                    value = false;
                    if (Client.ConnectionData != null)
                    {
                        value = Client.ConnectionData.InSafeMode;
                    }
                    break;
                    case "app_size":
                    // The memory cases run only when MemoryReportingConfig.Enabled is set and
                    // report megabytes as strings; for example 52,428,800 bytes / 1024 / 1024
                    // gives "50".
                    if (Client.ConfigData != null && Client.ConfigData.MemoryReportingConfig.Enabled)
                    {
                        // DirSize returns the cached total unless it is still 0 or AppSizeDirty is
                        // set, so the folder is normally walked only once.
                        value = (DirSize(new DirectoryInfo(Application.persistentDataPath)) / 1024f / 1024f).ToString();
                    }
                    break;
                case "mono_memory":
                    if (Client.ConfigData != null && Client.ConfigData.MemoryReportingConfig.Enabled)
                    {
                        value = (PhantomUtil.GetMonoUsedSize() / 1024f / 1024f).ToString();
                    }
                    break;
                case "app_alloc_memory":
                    if (Client.ConfigData != null && Client.ConfigData.MemoryReportingConfig.Enabled)
                    {
                        value = (PhantomUtil.GetTotalAllocatedMemory() / 1024f / 1024f).ToString();
                    }
                    break;
                case "device_memory":
                    if (Client.ConfigData != null && Client.ConfigData.MemoryReportingConfig.Enabled)
                    {
                        // Unity reports systemMemorySize in megabytes, so 4096 becomes 4 (a float
                        // in gigabytes); a reading of 0 leaves the key unset.
                        int memory = SystemInfo.systemMemorySize;
                        if (memory != 0)
                        {
                            value = (memory / 1024f);
                        }
                    }
                    break;
                }

                // Player mods are checked for every property name, after the switch, so a matching
                // mod key replaces any value the switch produced.
                if(F88Player.PlayerModDictionary != null) {
                    foreach (KeyValuePair<string, int> kpair in F88Player.PlayerModDictionary) {
                        if (property.Equals(kpair.Key)) {
                            value = kpair.Value;
                        }
                    }
                }

                if (Client.LobbyManager != null)
                {
                    if (Client.LobbyManager.LobbiesDataList != null)
                    {
                        foreach (F88BaseLobbyData lobbyData in Client.LobbyManager.LobbiesDataList)
                        {
                            // Lobby collectable keys are formed from each lobby's ID; lobby ID 3
                            // matches "total_collectables_per_lobby3".
                            if (property.Equals(string.Format("total_collectables_per_lobby{0}", lobbyData.ID)))
                            {
                                value = lobbyData.CollectbleAmountCollected;
                            }
                        }
                    }
                }
            } catch(Exception ex) {
                // Failures are recorded as breadcrumbs plus a handled exception rather than
                // rethrown, so one broken property never stops an event from being built.
                Client.Crittercism.CallLeaveBreadcrumb("TryGetProperty(" + property + ") failed!", eActionSourceType.Analytics);
                Client.Crittercism.CallLeaveBreadcrumb("TryGetProperty ex message: " + ex.Message, eActionSourceType.Analytics);
                Client.Crittercism.CallLogHandledException(ex);
            }
            return (value != null);
        }

        /// <summary>
        /// The cache is not keyed by directory: any DirectoryInfo passed in gets the stored total
        /// once one exists. A folder that really totals 0 bytes is rescanned on every call.
        /// </summary>
        static long DirSize(DirectoryInfo d) {
            if (cachedDirSize == 0 || AppSizeDirty) {
                cachedDirSize = DirSizeImpl(d);
                AppSizeDirty = false;
            }
            return cachedDirSize;
        }
        /// <summary>
        /// Recursively adds the lengths of the folder's files and then the totals of its
        /// subdirectories; a folder it cannot read throws to the caller.
        /// </summary>
        static long DirSizeImpl(DirectoryInfo d) {
            long size = 0;
            // Add file sizes.
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis) {
                size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis) {
                size += DirSizeImpl(di);
            }
            return size;
        }

        /// <summary>
        /// Counts only the files directly inside p; subdirectory names are logged but not added. A
        /// missing path gives 0.
        /// </summary>
        public static long GetDirectorySize(string p) {
            if (Directory.Exists(p)) {

            string[] files = Directory.GetFiles(p, "*.*");
            string[] dirs = Directory.GetDirectories(p);

            foreach (string name in dirs) {
                Debug.Log("Directory ============== " + name);
            }

            long size = 0;
            foreach (string name in files) {
                FileInfo info = new FileInfo(name);
                size = size + info.Length;

                Debug.Log("FileInfo =========== " + info);
            }
                return size;
            }
            else {
                return 0;
            }
        }
        
        /// <summary>
        /// Joins the local time text with a random number from 0 to 999,999, passes the result
        /// through Md5Sum and keeps the first 16 characters as the tag.
        /// </summary>
        public static string GenerateTrackingTag() {
            return (DateTime.Now.ToString() + UnityEngine.Random.Range(0, 1000000)).Md5Sum().Substring(0, 16);
        }

        /// <summary>
        /// Flags live in PlayerPrefs under "&lt;type&gt;_event/has_&lt;name&gt;", for example
        /// "Single_event/has_Bonus". Any stored value other than 0 counts as present, and a missing
        /// key defaults to 0.
        /// </summary>
        public static bool HasEvent(string name, string type) {
            return !(PlayerPrefs.GetInt(type + "_event/has_" + name, 0) == 0);
        }

        public static void RecordEvent(string name, string type) {
            PlayerPrefs.SetInt(type + "_event/has_" + name, 1);
        }

        /// <summary>
        /// ResetEvent stores 0, which HasEvent reads as "not happened", while ClearEvent removes
        /// the key; both make HasEvent return false afterwards.
        /// </summary>
        public static void ResetEvent(string name, string type) {
            PlayerPrefs.SetInt(type + "_event/has_" + name, 0);
        }

        public static void ClearEvent(string name, string type) {
            PlayerPrefs.DeleteKey(type + "_event/has_" + name);
        }

       private string ReplaceLineSpacesWithUnderscore(string In_Text)
		{
			// Only space characters are replaced, so "Lucky Seven" becomes "Lucky_Seven"; a null
			// name throws.
			return In_Text.Replace (' ', '_');
		}
    }
}
