/*
 * Holds the player's profile and economy state as loaded from JSON, with change events for id,
 * credits, level and XP. F88BasePlayer's constructor creates the credit big-number and binds it to
 * OnCreditChanged. Later 'bankroll' data then updates that same object in place. F88Player adds
 * XP, session and purchase data. A change to Xp or NextLevelXp recomputes LevelProgress, and an ID
 * change rebuilds the static PlayerModDictionary of id remainders. Both copy constructors copy
 * values into fresh event wrappers instead of sharing them. F88PlayerAnalyticsUserAttributes and
 * F88SwitchAccountData are further JSON shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// OptIn means only members marked JsonProperty are read or written, so the profile image, its
    /// URL, the Facebook id and the events stay out of JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class F88BasePlayer : IF88BasePlayer, ISGRecord
    {
        [DefaultValue(0)]
        [SerializeField]
        private int m_id;

        [SerializeField]
        private string m_uuid;

        /// <summary>
        /// The single credits object. The bankroll setter, which the constructor calls, creates it;
        /// the Credits getter creates it as a fallback. So it exists once construction ends.
        /// </summary>
        private SGBigNumber m_BigNumber;

        /// <summary>
        /// Plain long read from 'credits', separate from the big-number credits read from
        /// 'bankroll'; nothing here keeps the two in step.
        /// </summary>
        [JsonProperty("credits")]
        private long _OldCredits;

        [DefaultValue(0)]
        [JsonProperty("id")]
        public int ID
        {
            get { return m_id; }
            // Raises OnIDChanged only when the value differs, so setting the same id twice gives
            // one event. Json.NET can call this private setter because the property carries
            // JsonProperty.
            private set
            {
                if (m_id != value)
                {
                    m_id = value;
                    OnIDChanged.Invoke(value);
                }
            }
        }

        [JsonIgnore]
        public UnityEvent<int> OnIDChanged { get; private set; }

        [JsonProperty("uuid")]
        public string UUID
        {
            get { return m_uuid; }
            private set { m_uuid = value; }
        }

        [JsonProperty("email")]
        public string Email { get; private set; }

        public SGBigNumber Credits
        {
            get
            {
                // Creates a number bound to OnCreditChanged if nothing has set one yet.
                if (m_BigNumber == null)
                {
                    m_BigNumber = new SGBigNumber(this.OnCreditChanged);
                }
                return m_BigNumber;
            }
            // Replaces the object only when the two are unequal, but raises OnCreditChanged in
            // every case, so assigning an equal value still notifies listeners. The Equals call
            // needs m_BigNumber to exist already, which the constructor ensures.
            set
            {
                if (!m_BigNumber.Equals(value))
                {
                    m_BigNumber = value;
                }
                OnCreditChanged.Invoke(m_BigNumber);
            }
        }

        [DefaultValue(0)]
        [JsonProperty("bankroll")]
        private SGBigNumberObj BigNumberCredits
        {
            set
            {
                if (m_BigNumber == null)
                {
                    m_BigNumber = new SGBigNumber(value, OnCreditChanged);
                }
                else
                    m_BigNumber.Set(value);
            }
        }

        public long OldCredits
        {
            get { return _OldCredits; }
            set { _OldCredits = value; }
        }

        /// <summary>
        /// The credits that the player has to spin with
        /// </summary>
        [JsonIgnore]
        public UnityEvent<SGBigNumber> OnCreditChanged { get; private set; }



        [DefaultValue(0)]
        [JsonProperty("default_bet")]
        public long DefaultBet
        {
            get;
            protected set;
        }

        /// <summary>
        /// Get an array of the potential bet amounts that this player can place
        /// </summary>
        [JsonProperty("bet_amounts")]
        public long[] BetAmounts
        {
            get; protected set;
        }

        /// <summary>
        /// The player's first name
        /// </summary>
        [JsonProperty("first_name")]
        public string FirstName
        {
            get; set;
        }

        /// <summary>
        /// Get or set the URL for the user's profile image
        /// </summary>
        public string ProfileImageURL
        {
            get; set;
        }

        /// <summary>
        /// Get the texture2D of the profile image
        /// </summary>
        public Texture2D ProfileImage
        {
            get; set;
        }

        /// <summary>
        /// Get or set the Facebook ID for the user
        /// </summary>
        public string FacebookId
        {
            get; set;
        }

        /// <summary>
        /// Change-event wrapper read from 'level'; the copy constructor copies its Value into this
        /// player's own wrapper.
        /// </summary>
        [JsonProperty("level")]
        public SGUIntPropertyChangedEvent Level
        {
            get;
            set;
        }

        public bool GiftAvailable { get; set; }
        public int PlayerLevel { get; set; }

        [JsonProperty("GuestId")]
        public int GuestId
        {
            get;
            set;
        }

        /// <summary>
        /// Fires as soon as the data for this record has been updated
        /// </summary>
        public UnityEvent OnUpdated
        {
            get; private set;
        }

        /// <summary>
        /// The events are created before BigNumberCredits is assigned, because that setter binds
        /// the new credit object to OnCreditChanged. With the order reversed, it would bind to a
        /// null event. Level is created here so that JSON and the copy constructor can write
        /// Level.Value.
        /// </summary>
        public F88BasePlayer()
        {
            OnUpdated = new UnityEvent();
            OnCreditChanged = new SGBigNumberEvent();
            OnIDChanged = new SGIntEvent();
            Level = new SGUIntPropertyChangedEvent();
            BigNumberCredits = new SGBigNumberObj();
        }

        /// <summary>
        /// Copy constructor; Credits gets its own big-number object holding the other player's
        /// credits, so its changes reach this player's OnCreditChanged.
        /// </summary>
        public F88BasePlayer(F88BasePlayer other) : this()
        {
            // Goes through the ID setter, so OnIDChanged fires when other's id is not 0, because
            // this player's id starts at 0.
            ID = other.ID;
            // Copies token, pennies and decimal shift into a new SGBigNumberObj and passes it to
            // the bankroll setter. That setter calls Set on this player's own number, created by
            // this(), so the copy does not start out sharing other's credit object.
            BigNumberCredits = new SGBigNumberObj() { Token = other.Credits.Token, Pennies = other.Credits.Pennies, DecimalShift = (int)other.Credits.DecimalShift };
            DefaultBet = other.DefaultBet;
            // The array reference is shared with other, so changing an element shows in both
            // players.
            BetAmounts = other.BetAmounts;

            FirstName = other.FirstName;
            ProfileImage = other.ProfileImage;
            FacebookId = other.FacebookId;
            // Copies the level value instead of sharing the wrapper, so level listeners stay per
            // player.
            Level.Value = other.Level.Value;
        }

        public void ResetToDefaults()
        {
        }
    }

    public class F88Player : F88BasePlayer, IF88Player
    {
        /// <summary>
        /// Static, so every F88Player shares one dictionary, and the latest id change on any
        /// instance replaces it.
        /// </summary>
        public static Dictionary<string, int> PlayerModDictionary;

        /// <summary>
        /// Create a new instance of a F88Player
        /// </summary>
        public F88Player() : base()
        {
            // All three wrappers are created before any listener is attached, because each handler
            // reads the other wrapper's Value.
            NextLevelXp = new SGLongPropertyChangedEvent();
            LevelProgress = new SGFloatPropertyChangedEvent();
            Xp = new SGLongPropertyChangedEvent();
            Xp.OnChanged.AddListener((xp) => OnXpUpdated(xp));
            NextLevelXp.OnChanged.AddListener((nextLevelXP) => OnNextLevelXPUpdate(nextLevelXP));
  
            LoginMethod = LoginMethod.None;
            RegistrationSource = RegistrationSource.None;

            // Attached after base() has run, so the mods are first built on a later id change, for
            // example when JSON sets 'id'.
            OnIDChanged.AddListener(calculatePlayerMods);

            // The advertising id is read once here and not refreshed afterwards.
            GetAdvertiserID();
        }

        /// <summary>
        /// Create a new instance of the F88Player using another player as a templage
        /// </summary>
        /// <param name="data">The original data object that you want to base your new object on</param>
        public F88Player(F88Player data) : base(data)
        {
            LevelProgress = new SGFloatPropertyChangedEvent();
            // Xp and NextLevelXp receive their values before their listeners are attached, so
            // copying does not recompute progress; LevelProgress is copied as is.
            LevelProgress.Value = data.LevelProgress.Value;

            NextLevelXp = new SGLongPropertyChangedEvent(); ;
            NextLevelXp.Value = data.NextLevelXp.Value;

            Xp = new SGLongPropertyChangedEvent();
            Xp.Value = data.Xp.Value;
            Xp.OnChanged.AddListener((xp) => OnXpUpdated(xp));
            NextLevelXp.OnChanged.AddListener((nextLevelXP) => OnNextLevelXPUpdate(nextLevelXP));

            DefaultBet = data.DefaultBet;
            BetAmounts = data.BetAmounts;
            MaxLevel = data.MaxLevel;

            LoginMethod = data.LoginMethod;
            RegistrationSource = data.RegistrationSource;

            this.IsNew = data.IsNew;

            LastGameId = data.LastGameId;
            LastLobbyId = data.LastLobbyId;
            TotalLifetimeSpins = data.TotalLifetimeSpins;
            TotalPurchaseCount = data.TotalPurchaseCount;

            Me = data.Me;
            StoreLevel = data.StoreLevel;

            // Attached after base(data) has set ID, so the copied id does not rebuild the mods,
            // and the static dictionary keeps whatever it last held.
            OnIDChanged.AddListener(calculatePlayerMods);
            GetAdvertiserID();
        }

		/// <summary>
        /// Determines if the current user is a new player
        /// </summary>
        [JsonProperty("is_new_player")]
        public bool IsNew
        {
            get; set;
        }

        [JsonProperty("store_level")]
        public int StoreLevel;

        /// <summary>
        /// A GUID session token for the user
        /// Typically stored in Unity client and sent to server with every
        /// transaction that they make.
        /// </summary>
        [JsonProperty("session_token")]
        public string SessionToken
        {
            get; set;
        }

        /// <summary>
        /// Maximum level that the player has previously reached before
        /// </summary>
        [JsonProperty("max_level")]
        public uint MaxLevel
        {
            get; set;
        }

        /// <summary>
        /// Not read from JSON; starts at 1 and is not copied by the copy constructor.
        /// </summary>
        public int PreviousStoreLevel = 1;

		/// <summary>
        ///The total amount of "spin buttons clicked" that a player has
        /// performed during their lifetime
        /// </summary>
        [JsonProperty("total_lifetime_spins")]
        public long TotalLifetimeSpins
        {
            get;
            set;
        }

        /// <summary>
        ///The total amount of "spin buttons clicked" that a player has
        /// performed during their current session
        /// </summary>
        [JsonProperty("session_spins")]
        public long SessionSpins
        {
            get;
            set;
        }

        /// <summary>
        /// Get the current session's ID as it relates to a player's singlesession
        /// </summary>
        [JsonProperty("session_id")]
        public long SeesionID
        {
            get;
            set;
        }

        /// <summary>
        /// The last game that the player played
        /// </summary>
        [JsonProperty("last_game_id")]
        public int LastGameId
        {
            get;
            set;
        }

        /// <summary>
        /// The last lobby that the player played in
        /// </summary>
        [JsonProperty("last_lobby_id")]
        public int LastLobbyId
        {
            get;
            set;
        }

        /// <summary>
        /// The original default bet amount defined when player created
        /// </summary>
        [JsonProperty("default_bet")]
        public long DefaultBet
        {
            get;
            set;
        }

        /// <summary>
        /// Get an array of the potential bet amounts that this player can place
        /// </summary>
        [JsonProperty("bet_amounts")]
        public long[] BetAmounts
        {
            get; set;
        }

        /// <summary>
        /// Get the number of sessions that the user has played in their lifetime
        /// </summary>
        [JsonProperty("lifetime_sessions")]
        public int LifetimeSessions
        {
            get;
            set;
        }

        [JsonProperty("total_purchase_count")]
        public uint TotalPurchaseCount { get; set; }

        [JsonProperty("lines")]
        public int Lines
        {
            get;
            set;
        }

        /// <summary>
        /// No JSON attribute; the default constructor sets both to None, and the copy constructor
        /// copies them.
        /// </summary>
        public LoginMethod LoginMethod { get; set; }
        public RegistrationSource RegistrationSource { get; set; }

        public F88FacebookData.FBProfileImageData Me
        {
            get; set;
        }

        [JsonProperty("user_attributes")]
        public F88PlayerAnalyticsUserAttributes UserAttributes
        {
            get; set;
        }

        public SGFloatPropertyChangedEvent LevelProgress { get; private set;}

        [JsonProperty("next_level_xp")]
        public SGLongPropertyChangedEvent NextLevelXp { get; set; }

        [JsonProperty("experience")]
        public SGLongPropertyChangedEvent Xp { get; set; }

        /// <summary>
        /// Set only by GetAdvertiserID, which each constructor calls.
        /// </summary>
        public string AdvertiserID { get; private set; }

        /// <summary>
        /// Divides the new xp by the current NextLevelXp and clamps the result to 0..1. With
        /// NextLevelXp at 1000, xp 250 gives 0.25 and xp 1200 gives 1. When NextLevelXp is zero or
        /// negative it returns early and leaves LevelProgress unchanged, so it never divides by
        /// zero.
        /// </summary>
        private void OnXpUpdated(long xp)
        {
            if (NextLevelXp.Value <= 0)
            {
                return;
            }
            float newLevelProgress = (float)xp / (float)NextLevelXp.Value;
            newLevelProgress = Mathf.Clamp01(newLevelProgress);

            LevelProgress.Value = newLevelProgress;

        }

        /// <summary>
        /// Counterpart of OnXpUpdated for a new threshold: xp 300 with a new threshold of 600 gives
        /// 0.5. A threshold of zero or less leaves progress as it was.
        /// </summary>
        private void OnNextLevelXPUpdate(long nextLevelXP)
        {
            if (nextLevelXP <= 0)
            {
                return;
            }
            float newLevelProgress = (float)Xp.Value / (float)nextLevelXP;
            newLevelProgress = Mathf.Clamp01(newLevelProgress);

            LevelProgress.Value = newLevelProgress;
        }

        /// <summary>
        /// The first 26 primes, 2 through 101; each becomes a key 'mod_' plus the prime in
        /// PlayerModDictionary.
        /// </summary>
        int[] primeNumbersForMod = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97, 101 };

        /// <summary>
        /// Builds a new dictionary of the id's remainder for each prime. For id 1234, mod_2 is 0,
        /// mod_3 is 1, mod_5 is 4 and mod_7 is 2. Each call makes a fresh dictionary, so Add never
        /// meets a duplicate key. A negative id gives negative remainders under C#'s % operator.
        /// </summary>
        private void calculatePlayerMods(int playerId)
        {
            PlayerModDictionary = new Dictionary<string, int>();

			for(int i=0; i<primeNumbersForMod.Length; i++)
            {
                PlayerModDictionary.Add("mod_"+primeNumbersForMod[i],playerId % primeNumbersForMod[i]);
            }
        }

        void GetAdvertiserID()
        {
            AdvertiserID = Device.GetDeviceAdvertisingIdentifier();
        }

        /// <summary>
        /// This method gets the Android device's Android ID.
        /// </summary>
        string GetAndroidAdvertiserID()
        {
            // Uses Unity's JNI bridge: the UnityPlayer's current activity supplies the content
            // resolver, and Settings.Secure.getString reads 'android_id'. Only that last call sits
            // inside the try. An exception from the earlier lookups reaches the caller; one from
            // getString logs a warning and returns '<unknown>'.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
            AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
            try
            {
                return secure.CallStatic<string>("getString", contentResolver, "android_id");
            } catch(Exception ex)
            {
                Debug.LogWarningFormat("Exception getting Android ID: {0}", ex.Message);
                return "<unknown>";
            }
        }
    }
}

/// <summary>
/// Analytics attributes for a player, read from 'user_attributes'. The class is not OptIn, so
/// Json.NET also writes public properties without JsonProperty, such as IP_Address, under their own
/// names.
/// </summary>
public class F88PlayerAnalyticsUserAttributes
{
    private string ip_IP_Address;
    [JsonProperty("player_id")]
    public int Id { get; set; }

    [JsonProperty("login_type")]
    public string LoginType { get; set; }

    [JsonProperty("level")]
    public int Level { get; set; }

    [JsonProperty("is_spender")]
    public bool IsSpender { get; set; }

    [JsonProperty("max_weekly_spend")]
    public float MaxWeeklySpend { get; set; }

    [JsonProperty("current_weekly_spend")]
    public float CurrentWeeklySpend { get; set; }

    [JsonProperty("is_tester")]
    public bool IsTester { get; set; }

    [JsonProperty("purchases")]
    public int Purchases { get; set; }

    [JsonProperty("first_purchase_time")]
    public string FirstPurchaseTime { get; set; }

    [JsonProperty("first_purchase_amount")]
    public float FirstPurchaseAmount { get; set; }

    [JsonProperty("last_purchase_time")]
    public string LastPurchaseTime { get; set; }

    [JsonProperty("last_purchase_amount")]
    public float LastPurchaseAmount { get; set; }

    [JsonProperty("total_purchase_amount")]
    public float TotalPurchaseAmount { get; set; }

    [JsonProperty("level_track")]
    public int LevelTrack { get; set; }

    [JsonProperty("game_track")]
    public int GameTrack { get; set; }

    [JsonProperty("gender")]
    public string Gender { get; set; }

    [JsonProperty("consecutive_days_played")]
    public int ConsecutiveDaysPlayed { get; set; }

    [JsonProperty("is_cheater")]
    public bool IsCheater { get; set; }

    [JsonProperty("most_frequent_price_point")]
    public float MostFrequentPricePoint { get; set; }

    [JsonProperty("most_frequent_store")]
    public int MostFrequentStore { get; set; }

    [JsonProperty("install_date")]
    public string InstallDate { get; set; }

    [JsonProperty("install_source")]
    public string InstallSource { get; set; }

    [JsonProperty("connection_type")]
    public string ConnectionType { get; set; }

    [JsonProperty("advertiser_id")]
    public string AdvertiserId { get; set; }

    [JsonProperty("open_slots")]
    public int OpenSlots { get; set; }

    [JsonProperty("friends_permission")]
    public string FriendsPermission { get; set; }

    [JsonProperty("facebook_friends")]
    public int FacebookFriends { get; set; }

    [JsonProperty("sound_muted_fx")]
    public int SoundMutedFx { get; set; }

    [JsonProperty("sound_muted_music")]
    public int SoundMutedMusic { get; set; }

    [JsonProperty("playing_friends")]
    public int PlayingFriends { get; set; }

    [JsonProperty("uuid")]
    public int Uuid { get; set; }

    [JsonProperty("store_level")]
    public int StoreLevel { get; set; }

    [JsonProperty("microsegment_id")]
    public int MicrosegmentID { get; set; }

    [JsonProperty("lifecycle_stage_id")]
    public int LifecycleStageID { get; set; }

    [JsonProperty("products_played")]
    public int ProductsPlayed { get; set; }

    [JsonProperty("weekly_products_played")]
    public int WeeklyProductsPlayed { get; set; }

    [JsonProperty("push_notification_status")]
    public int PushNotificationStatus { get; set; }

    [JsonProperty("sale")]
    public bool IsSale { get; set; }

    [JsonProperty("adjust_campaign")]
    public string AdjustCampaign { get; set; }

    [JsonProperty("adjust_network")]
    public string AdjustNetwork { get; set; }

    [JsonProperty("adjust_platform")]
    public string AdjustPlatform { get; set; }


    /// <summary>IP Address</summary>
    public string IP_Address { get {
            ip_IP_Address = Network.player.ipAddress;
            return ip_IP_Address;
            
        } set { ip_IP_Address = value; } }
}

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Carries the switch-account flag; OptIn limits its JSON to IsSwitch.
    /// </summary>
    [JsonObject("switch_account", MemberSerialization = MemberSerialization.OptIn)]
    public class F88SwitchAccountData : SGRecordKeyObject
    {
        [JsonProperty("is_switch")]
        public bool IsSwitch;
    }	
}
