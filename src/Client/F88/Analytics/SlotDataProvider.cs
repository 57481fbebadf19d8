/*
 * Maps analytics property names to functions that read the current slot, bet and load state from
 * the F88Client singleton. GetValue runs the matching function at lookup time, so each value
 * reflects the state at that moment. Many getters return null instead of zero, -1 or empty values,
 * so an unavailable value is reported as null. The bet getters turn line bets into total bets with
 * GetTotalBetAmountGivenLineBet and NoCents. GetBetType and GetSlotState combine other getters to
 * choose a label. Slot name and id both resolve slot info through HasSlotGameInfo, which uses
 * SlotLoadData.SlotID.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Utilities;
using RENNOTIA.Foundation.Slot;
namespace RENNOTIA.Client.F88.Analytics
{
    /// <summary>
    /// Sets up slot analytics properties
    /// </summary>
    public class SlotDataProvider : BaseDataProvider
    {
        /// <summary>
        /// These constants are the string values reported for spin_type, bet_type and slot_state.
        /// </summary>
        private const string PROPERTY_SPIN = "spin";
        private const string PROPERTY_AUTO_SPIN = "autospin";
        private const string PROPERTY_DEFAULT_BET = "default";
        private const string PROPERTY_MIN_BET = "min";
        private const string PROPERTY_MAX_BET = "max";
        private const string PROPERTY_OTHER_BET = "other";
        private const string PROPERTY_NORMAL = "normal";
        private const string PROPERTY_GUEST_SLOT = "guest_slot";
        private const string PROPERTY_FEATURED = "featured";

        /// <summary>
        /// Some keys share a getter: slot_load_source and slot_load_origin both report the origin,
        /// and win_amount and last_win_amount both report the current win. Getters returning value
        /// types are wrapped in lambdas because a method-group conversion to Func&lt;object&gt;
        /// needs a reference return type; the lambda boxes the value. String getters are passed
        /// directly.
        /// </summary>
        private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
        {
            { "slot_name", GetSlotName },
            { "slot_id", () => GetSlotID() },
            { "slot_load_source", GetSlotLoadOrigin },
            { "slot_load_origin", GetSlotLoadOrigin },
            { "slot_origin_unique_id", GetSlotOriginUniqueID },
            { "slot_interaction_unique_id", GetSlotInteractionUniqueID },
            { "spin_type", GetSpinType },
            { "auto_spin", IsAutoSpin },
            { "bet_amount", () => GetBetAmount() },
            { "win_amount", () => GetWinAmount() },
            { "session_spins", () => GetSessionSpins() },
            { "spin_length", () => GetSpinLength() },
            { "collectibles_won", () => GetNumCollectiblesWon() },
            { "min_bet_value", () => GetMinBet() },
            { "max_bet_value", () => GetMaxBetValue() },
            { "max_bet", () => IsMaxBet() },
            { "default_bet", () => IsDefaultBet() },
            { "default_bet_value", () => GetDefaultBetValue() },
            { "bet_per_line", () => GetBetPerLine() },
            { "lines", () => GetLines() },
            { "slot_xp_boost", () => GetXPBoost() },
            { "lobby_id", () => GetLobbyID() },
            { "bet_change_count", () => GetBetChangeCount() },
            { "bet_type", GetBetType },
            { "slot_state", GetSlotState },
            { "last_win_amount", () => GetWinAmount() },
            { "time_since_last_spin", () => GetTimeSinceLastSpin() },
            { "free_spins", () => GetFreeSpinsRemaining() },
            { "bet_denom", () => GetBetDenomination() },
            { "slot_track", () => GetSlotTrack() },
            { "slot_timer", GetSlotTimer },
        };

        /// <summary>
        /// Indexes the dictionary directly, so a key that ContainsKey rejects throws
        /// KeyNotFoundException here.
        /// </summary>
        protected override object GetValue(string key)
        {
            return _dataDictionary[key]();
        }

        protected override bool ContainsKey(string key)
        {
            return _dataDictionary != null && _dataDictionary.ContainsKey(key);
        }
        
        private static string GetSlotName()
        {
            SlotGameInfo slotInfo;
            // Without slot info the name is null rather than an empty string.
            return HasSlotGameInfo(out slotInfo) ? slotInfo.Name.SpacesToUnderscore(true) : null;
        }

        private static int? GetSlotID()
        {
            SlotGameInfo slotInfo;
            // A typed null int? gives the conditional a false branch compatible with the ID.
            var nullInt = new int?();
            return HasSlotGameInfo(out slotInfo) ? slotInfo.ID : nullInt;
        }

        private static int? GetSlotTrack()
        {
            F88PlayerAnalyticsUserAttributes attributes;
            var nullInt = new int?();
            return HasUserAttributes(out attributes) ? attributes.GameTrack : nullInt;
        }

        private static string GetSlotLoadOrigin()
        {
            return F88Client.Instance.AnalyticsService.SlotLoadData.Origin;
        }

        private static string GetSlotOriginUniqueID()
        {
            return F88Client.Instance.AnalyticsService.SlotLoadData.SlotOriginUniqueID;
        }

         private static string GetSlotInteractionUniqueID()
        {
            return F88Client.Instance.AnalyticsService.SlotLoadData.InteractionId;
        }

        private static string GetSlotTimer()
        {
            string timer = F88Client.Instance.AnalyticsService.SlotLoadData.SlotTimer;
            // An empty timer string is reported as null, so empty and unset look the same.
            return timer == String.Empty ? null : timer;
        }

        private static string GetSpinType()
        {
            // spin_type reads Slots.IsAutoSpin, while auto_spin reads Interface.IsAutoSpinning and
            // reports it as the text "True" or "False".
            return F88Client.Instance.Slots.IsAutoSpin ? PROPERTY_AUTO_SPIN : PROPERTY_SPIN;
        }

        private static string IsAutoSpin()
        {
            return F88Client.Instance.Slots.Interface.IsAutoSpinning.ToString();
        }

        private static long GetBetAmount()
        {
            // Monetary values pass through NoCents before reporting, as do the other bet amounts
            // below.
            return F88Client.Instance.Slots.Interface.TotalBet.NoCents();
        }

        private static long GetWinAmount()
        {
            return F88Client.Instance.Slots.Interface.WinAmount.NoCents();
        }

        private static long GetSessionSpins()
        {
            return F88Client.Instance.F88Player.SessionSpins;
        }

        private static float? GetSpinLength()
        {
            float? spinTime = F88Client.Instance.Slots.SpinTime;
            // A zero spin time is reported as null. A null SpinTime compares unequal to 0 and
            // stays null.
            if (spinTime == 0)
            {
                spinTime = null;
            }
            
            return spinTime;
        }

        private static float GetTimeSinceLastSpin()
        {
            return F88Client.Instance.Slots.TimeSinceLastSpin;
        }

        private static int GetNumCollectiblesWon()
        {
            return F88Client.Instance.CollectibleManager.LastSpinCollectibleAmount;
        }

        private static int? GetFreeSpinsRemaining()
        {
            return F88Client.Instance.Slots.FreeSpinCounter;
        }

        private static long GetBetDenomination()
        {
            // Reports the position of the current line bet within BetAmounts, not an amount. For
            // example, BetAmounts {10, 20, 50} with BetPerLine 20 gives 1. A line bet not in the
            // array gives -1.
            return Array.IndexOf(F88Client.Instance.Slots.Interface.BetAmounts, F88Client.Instance.Slots.Interface.BetPerLine);
        }
        
        private static long? GetMinBet()
        {
            var sgInterface = F88Client.Instance.Slots.Interface;
            var nullLong = new long?();
            // The minimum is the total bet for the first entry of BetAmounts. It is null when no
            // slot is loaded, the array is null or empty, or the computed total is not positive.
            return sgInterface.Slot != null && sgInterface.BetAmounts != null && sgInterface.BetAmounts.Length > 0 && F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( sgInterface.BetAmounts[0] ).NoCents() > 0
                ? F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( sgInterface.BetAmounts[0] ).NoCents()
                : nullLong;
        }

        private static long? GetMaxBetValue()
        {
            var sgInterface = F88Client.Instance.Slots.Interface;
            var nullLong = new long?();
            // Same guards as GetMinBet, but uses the last entry of BetAmounts.
            return sgInterface.Slot != null && sgInterface.BetAmounts != null && sgInterface.BetAmounts.Length > 0 && F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( sgInterface.BetAmounts[sgInterface.BetAmounts.Length - 1] ).NoCents() > 0
                ? F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( sgInterface.BetAmounts[sgInterface.BetAmounts.Length - 1] ).NoCents()
                : nullLong;
        }

        private static bool IsMaxBet()
        {
            var sgInterface = F88Client.Instance.Slots.Interface;
            var isMaxBet = false;
            // Compares the slot's MaxBet with the current TotalBet without NoCents conversion.
            // When the guard fails, the result is false.
            return sgInterface.Slot != null && sgInterface.BetAmounts != null && sgInterface.BetAmounts.Length > 0 
                ? F88Client.Instance.Slots.MaxBet == sgInterface.TotalBet
                : isMaxBet;
        }

        private static bool IsDefaultBet()
        {
            var sgInterface = F88Client.Instance.Slots.Interface;
            var isDefaultBet = false;
            if( sgInterface.Slot != null )
            {
                // Compares the player's default against the line bet, not the total bet.
                isDefaultBet = F88Client.Instance.F88Player.DefaultBet == sgInterface.BetPerLine;
            }
            return isDefaultBet;
        }

        private static long? GetDefaultBetValue()
        {
            var nullLong = new long?();
            var sgInterface = F88Client.Instance.Slots.Interface;
            // The guard requires the interface's DefaultBet to be non-zero, but the reported value
            // is computed from the player's DefaultBet. Null is returned when any check fails or
            // the total is not positive.
            return sgInterface.Slot != null && sgInterface.BetAmounts != null &&sgInterface.BetAmounts.Length > 0 && sgInterface.DefaultBet != 0
                && F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( F88Client.Instance.F88Player.DefaultBet ).NoCents() > 0
                ? F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet( F88Client.Instance.F88Player.DefaultBet ).NoCents()
                : nullLong;
        }

        private static long? GetBetPerLine()
        {
            var nullLong = new long?();
            // A zero line bet is reported as null.
            return F88Client.Instance.Slots.Interface.BetPerLine == 0 ? nullLong : F88Client.Instance.Slots.Interface.BetPerLine.NoCents();
        }

        private static long? GetLines()
        {
            var nullLong = new long?();
            // A zero line count is reported as null.
            return F88Client.Instance.F88Player.Lines == 0 ? nullLong : F88Client.Instance.F88Player.Lines;
        }

        private static float? GetXPBoost()
        {
            return F88Client.Instance.AnalyticsService.SlotLoadData.XpBoost.HasValue ? F88Client.Instance.AnalyticsService.SlotLoadData.XpBoost : new float?();
        }

        private static int? GetLobbyID()
        {
            // GetSlotLobbyID signals no lobby with -1, which is reported as null.
            var lobbyId = F88Client.Instance.LobbyManager.GetSlotLobbyID( F88Client.Instance.AnalyticsService.SlotLoadData.SlotID );
            return lobbyId == -1 ? new int?() : lobbyId;
        }

        private static bool HasSlotGameInfo(out SlotGameInfo slotInfo)
        {
            slotInfo = null;
            // A SlotID of 0 is treated as no slot loaded, and the lookup is skipped.
            if (F88Client.Instance.AnalyticsService.SlotLoadData.SlotID == 0)
            {
                return false;
            }

            slotInfo =
                SlotGameInfoService.Instance.GetSlotData(F88Client.Instance.AnalyticsService.SlotLoadData.SlotID);
            // Returns true only when the service finds info; otherwise slotInfo stays null.
            return slotInfo != null;
        }

        private static string GetSlotState()
        {
            var loadOrigin = GetSlotLoadOrigin();

            // The origin "path" reports normal. Any other origin reports featured when the slot
            // has a lobby id and guest_slot otherwise.
            if (loadOrigin == "path")
            {
                return PROPERTY_NORMAL;
            }
            return GetLobbyID().HasValue ? PROPERTY_FEATURED : PROPERTY_GUEST_SLOT;
        }

        private static int GetBetChangeCount()
        {
            var sgInterface = F88Client.Instance.Slots.Interface;

            // The result is the current bet index minus LastBetIndex, so it is negative when the
            // bet was lowered. For example, index 3 with LastBetIndex 1 gives 2. Without a slot
            // the result is 0.
            return sgInterface.Slot == null
                ? 0
                : sgInterface.BetAmounts.IndexOf( sgInterface.BetPerLine ) - F88Client.Instance.Slots.LastBetIndex;
        }

        private static string GetBetType()
        {
            if (F88Client.Instance.Slots.Interface.Slot == null)
            {
                return null;
            }

            // Default is checked before min and max, so a bet equal to both default and min
            // reports default. For example, with min 100, default 100 and bet 100 the result is
            // default. Comparing the long bet with a null long? is false, so an unavailable
            // reference value never matches.
            var betAmount = GetBetAmount();

            if (betAmount == GetDefaultBetValue())
            {
                return PROPERTY_DEFAULT_BET;
            }

            if (betAmount == GetMinBet())
            {
                return PROPERTY_MIN_BET;
            }

            if (betAmount == GetMaxBetValue())
            {
                return PROPERTY_MAX_BET;
            }

            return PROPERTY_OTHER_BET;
        }
    }
}
