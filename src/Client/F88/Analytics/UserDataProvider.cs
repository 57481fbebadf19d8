/*
 * Supplies player attributes to the analytics layer by key: the ContainsKey and GetValue overrides
 * look a key up in a fixed table of getter delegates and run the matching one. Every getter is
 * static and reads live state from the F88Client singleton, so a value reflects the player at the
 * moment it is asked for, not when the provider was built. Many getters read the analytics user
 * attributes through HasUserAttributes and fall back to null, zero or false when it reports none.
 * Others read F88Player or its UserAttributes directly. Values come back boxed as object, nulls
 * included.
 */
using System;
using System.Collections.Generic;
using Engine.Analytics;
using SecretGraph;

namespace RENNOTIA.Client.F88.Analytics
{
    public class UserDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Keys are the attribute names reported to analytics, and each entry is evaluated again on
        /// every lookup. Getters that return a value type (Int32, Int64, Single, Boolean or their
        /// nullable forms) are wrapped in lambdas, because a method group converts to
        /// Func&lt;object&gt; only when its return type is a reference type. The String getters can
        /// be passed directly. A new key needs a getter written in one of these two forms.
        /// </summary>
        private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
        {
            {"player_id", () => GetPlayerID()},
            {"bankroll", () => GetPlayerCredits()},
            {"level", () => GetPlayerLevel()},
            {"install_date", GetInstallDate},
            {"login_type", GetLoginType},
            {"is_spender", IsUserSpender},
            {"is_cheater", IsUserCheater},
            {"facebook_friends", () => NumFacebookFriends()},
            {"open_slots", () => NumSlotsOpened()},
            {"lifetime_spins", () => GetLifetimeSpins()},
            {"lifetime_purchases", () => GetLifetimePurchases()},
            {"lifetime_revenue", () => GetLifetimeRevenue()},
            {"frequent_pricepoint", () => GetFrequentPricePoint()},
            {"ftd_date", GetFTDate},
            {"ftd_price", () => GetFTPrice()},
            {"last_purchase_date", GetLTDate},
            {"first_purchase_date", GetLTDate},
            {"last_purchase_amount", () => GetLTPrice()},
            {"current_weekly_spend", () => GetCurrentWeeklySpend()},
            {"max_weekly_spend", () => GetMaxWeeklySpend()},
            {"consecutive_days_played", () => GetConsecutiveDaysPlayed()},
            {"push_notifications_enabled", () => GetPushNotificationsStatus()},
            {"lifecycle_stage_id", () => GetLifecycleStageID()},
            {"microsegment_id", () => GetMicrosegmentID()},
            {"level_track", () => GetLevelTrack()},
            {"store_level", () => GetStoreLevel()},
            {"is_tester", IsTester},
            {"first_name", GetFirstName},
            {"gender", GetPlayerGender},
            {"location", GetLocation},
            {"game_id", GetGameID},
            {"player_status", GetPlayerStatus},
            {"adjust_platform_id", GetAdjustPlatformID},
            {"adjust_campaign_id", GetAdjustCampaign},
            {"adjust_network_id", GetAdjustNetwork},
            {"bankroll_token", () => GetBankrollToken()},
            {"decimal_shift", () => GetDecimalShift()},
            {"bankroll_remainder", () =>  GetBankrollRemainder()},
            {"facebook_id", GetFacebookID},
            {"xp_pct", () => GetXpPercentage()},
            {"playing_friends", () => GetPlayingFriends()} 
        };

        /// <summary>
        /// Uses the dictionary indexer, which throws KeyNotFoundException for an unknown key, so a
        /// key should pass ContainsKey first; a nullable getter with no value boxes to a null
        /// reference.
        /// </summary>
        protected override Object GetValue(string key)
        {
            return _dataDictionary[key].Invoke();
        }

        /// <summary>
        /// Reports whether GetValue has a getter registered under this key.
        /// </summary>
        protected override Boolean ContainsKey(string key)
        {
            return _dataDictionary != null && _dataDictionary.ContainsKey(key);
        }

        private static Int32 GetPlayerID()
        {
            return F88Client.Instance.F88Player.ID;
        }

        private static Int64 GetPlayerCredits()
        {
            // bankroll reads OldCredits, while bankroll_token, decimal_shift and
            // bankroll_remainder further down read Credits.
            return F88Client.Instance.F88Player.OldCredits.NoCents();
        }

        private static Int64 GetPlayerLevel()
        {
            return F88Client.Instance.F88Player.Level.Value;
        }

        private static String GetInstallDate()
        {
            F88PlayerAnalyticsUserAttributes userAttributes;
            // Yields null when HasUserAttributes reports no attributes; the same out-parameter
            // pattern recurs in the getters below, each picking one field.
            return HasUserAttributes(out userAttributes) ? userAttributes.InstallDate : null;
        }

        private static String GetLoginType()
        {
            LoginMethod m_loginMethod = F88Client.Instance.GetPlayerLoginMethod();
            // Non-Facebook methods report the enum name in lowercase, while Facebook logins defer
            // to GetFacebookConnectionType, which splits them into safe_mode and facebook.
            return m_loginMethod != LoginMethod.Facebook ? m_loginMethod.ToString().ToLower() : GetFacebookConnectionType();
        }

        private static String IsUserSpender()
        {
            F88PlayerAnalyticsUserAttributes userAttributes;
            // The flag is sent as its ToString text, "True" or "False", not as a Boolean;
            // IsUserCheater and IsTester do the same.
            return HasUserAttributes(out userAttributes) ? userAttributes.IsSpender.ToString() : null;
        }

        private static String IsUserCheater()
        {
            F88PlayerAnalyticsUserAttributes userAttributes;
            return HasUserAttributes(out userAttributes) ? userAttributes.IsCheater.ToString() : null;
        }

        private static Int32 NumFacebookFriends()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            // Returns 0, not null, unless all three hold: attributes exist, the Facebook session
            // is logged in and the friends permission is granted.
            return HasUserAttributes(out analyticsUserAttributes)
                       && F88Client.Instance.Facebook.IsLoggedIn
                       && F88Client.Instance.Facebook.HasFriendsPermission() ? analyticsUserAttributes.FacebookFriends : 0;
        }

        private static Int32? NumSlotsOpened()
        {
            Int32? nullable;
            nullable = null;
            // Checks F88Player.UserAttributes directly rather than through HasUserAttributes, and
            // yields null when it is absent.
            return F88Client.Instance.F88Player.UserAttributes != null? F88Client.Instance.F88Player.UserAttributes.OpenSlots :  nullable;
        }

        private static Int64 GetLifetimeSpins()
        {
            return F88Client.Instance.F88Player.TotalLifetimeSpins;
        }

        private static Int64? GetLifetimePurchases()
        {
            Int64? nullable = null;
            return F88Client.Instance.F88Player.UserAttributes != null? F88Client.Instance.F88Player.UserAttributes.Purchases : nullable;
        }

        private static Single GetLifetimeRevenue()
        {
            // Returns 0 rather than null when UserAttributes is absent, so a missing record reads
            // as zero revenue.
            return F88Client.Instance.F88Player.UserAttributes != null? F88Client.Instance.F88Player.UserAttributes.TotalPurchaseAmount.NoCents() : 0;
        }

        private static Single GetFrequentPricePoint()
        {
            return F88Client.Instance.F88Player.UserAttributes != null ? F88Client.Instance.F88Player.UserAttributes.MostFrequentPricePoint : 0;
        }

        private static String GetFTDate()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.FirstPurchaseTime : null;
        }

        private static String GetLTDate()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.LastPurchaseTime : null;
        }

        private static Single GetFTPrice()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.FirstPurchaseAmount.NoCents() : 0;
        }

        private static Single? GetLTPrice()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            // Unlike GetFTPrice, this passes the amount through without NoCents and yields null,
            // not 0, when attributes are missing.
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.LastPurchaseAmount : default(Single?);
        }

        private static Single? GetCurrentWeeklySpend()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.CurrentWeeklySpend : default(Single?);
        }

        private static Single? GetMaxWeeklySpend()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.MaxWeeklySpend : default(Single?);
        }

        private static Int32? GetConsecutiveDaysPlayed()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.ConsecutiveDaysPlayed : default(Int32?);
        }

        private static Boolean GetPushNotificationsStatus()
        {
            var status = false;
            if (F88Client.Instance.F88Player.UserAttributes != null)
            {
                // Only a status equal to 1 counts as enabled; any other number, or absent
                // UserAttributes, gives false.
                status = F88Client.Instance.F88Player.UserAttributes.PushNotificationStatus == 1;
            }
            return status;
        }

        private static Int32? GetLifecycleStageID()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.LifecycleStageID : default(Int32?);
        }

        private static Int32? GetMicrosegmentID()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.MicrosegmentID : default(Int32?);
        }

        private static Int32? GetLevelTrack()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.LevelTrack : default(Int32?);
        }

        private static String IsTester()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.IsTester.ToString() : null;
        }

        private static String GetPlayerGender()
        {
            F88PlayerAnalyticsUserAttributes analyticsUserAttributes;
            return HasUserAttributes(out analyticsUserAttributes) ? analyticsUserAttributes.Gender : null;
        }

        private static Int32 GetStoreLevel()
        {
            return F88Client.Instance.F88Player.StoreLevel;
        }

        private static String GetFirstName()
        {
            // The first name is reported only for Facebook logins; every other login method yields
            // null.
            return F88Client.Instance.GetPlayerLoginMethod() == LoginMethod.Facebook ? F88Client.Instance.F88Player.FirstName : null;
        }

        private static String GetLocation()
        {
            return F88Client.Instance.AnalyticsService.Location;
        }

        private static String GetGameID()
        {
            // Fixed identifier for this game, independent of player state.
            return "88f";
        }

        private static String GetFacebookConnectionType()
        {
            // safe_mode needs ConnectionData to be present with InSafeMode set; a null
            // ConnectionData falls through to facebook.
            string loginType = F88Client.Instance.ConnectionData != null && F88Client.Instance.ConnectionData.InSafeMode ? "safe_mode" : "facebook";
            return loginType;
        }

        private static String GetPlayerStatus()
        {
            // Maps the IsNew flag to one of two fixed labels.
            return F88Client.Instance.F88Player.IsNew ? "new_player": "existing_player" ;
        }

        private static String GetAdjustPlatformID()
        {
            return F88Client.Instance.F88Player.UserAttributes != null ? F88Client.Instance.F88Player.UserAttributes.AdjustPlatform : null;
        }

        private static String GetAdjustCampaign()
        {
            return F88Client.Instance.F88Player.UserAttributes != null ? F88Client.Instance.F88Player.UserAttributes.AdjustCampaign : null;
        }

        private static String GetAdjustNetwork()
        {
            return F88Client.Instance.F88Player.UserAttributes != null ? F88Client.Instance.F88Player.UserAttributes.AdjustNetwork : null;
        }

        private static Int64 GetBankrollToken()
        {
            return F88Client.Instance.F88Player.Credits.Token;
        }

        private static Int64 GetDecimalShift()
        {
            return F88Client.Instance.F88Player.Credits.DecimalShift;
        }

        private static Int64 GetBankrollRemainder()
        {
            return F88Client.Instance.F88Player.Credits.Pennies.NoCents();
        }

        private static String GetFacebookID()
        {
            // Starts as the four-letter text "null", not a null reference, and keeps it for
            // non-Facebook logins or an empty UserId; otherwise the UserId is sent.
            var facebookID = "null";
            var isFacebookPlayer = F88Client.Instance.GetPlayerLoginMethod() == LoginMethod.Facebook;
            if (isFacebookPlayer)
            {
                facebookID = F88Client.Instance.Facebook.UserId == string.Empty ? "null" : F88Client.Instance.Facebook.UserId;
            }
            return facebookID;
        }

        private static Single GetXpPercentage()
        {
            // Multiplies the progress by 100 and truncates through the Int32 cast before widening
            // back to Single: a Value of 0.457 gives 45.7, then 45, returned as 45f.
            return (Int32)(F88Client.Instance.F88Player.LevelProgress.Value * 100f);
        }

        private static Int32 GetPlayingFriends()
        {
            var numberOfFriendsOnline = 0;
            // Stays zero, not null, when UserAttributes is absent.
            if (F88Client.Instance.F88Player.UserAttributes != null)
            {
                numberOfFriendsOnline = F88Client.Instance.F88Player.UserAttributes.PlayingFriends;
            }
            return numberOfFriendsOnline;
        }
    }
}
