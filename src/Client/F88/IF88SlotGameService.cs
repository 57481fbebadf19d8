/*
 * Slot game contract extending ISGSlotGameService: availability and in-slot checks, spin and
 * paytable events, cash-out with a callback once unloading succeeds, bet helpers, analytics sends,
 * and read-only timing and session values.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Services;
using RENNOTIA.Foundation;
using UnityEngine;
using RENNOTIA.Client.F88.Controllers;
using SGS.Tools;
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88
{
    public interface IF88SlotGameService : ISGSlotGameService
    {
        bool IsSlotAvailable(int slotID);
        bool IsInSlot(int slotID);
        event Action SpinStartedEvent;
        event Action SpinFinishedEvent;
        event Action<bool> PayTableShowEvent;
        /// <summary>
        /// SpinSubmittedEvent hands its listeners an IF88SpinInfo carrying the spin's bet and win.
        /// </summary>
        event Action<IF88SpinInfo> SpinSubmittedEvent;

        void CashOutSlot(bool forceCashOut, Action onUnloadSuccess);
        void SetPreviousBetIndex (long totalBet, bool spinStart = false);
        /// <summary>
        /// Gives the total bet for a per-line bet; both amounts are longs.
        /// </summary>
        long GetTotalBetAmountGivenLineBet (long lineBet);
        void SendSlotClickedEvent(int slotID, string origin, Dictionary<string,object>additionEventPairs=null);
        void SendSlotImpressionAnalyticsEvent();

        float SlotDownloadDeltaTime { get; }
        float SlotDownloadTime { get; }
        float SlotLoadDeltaTime { get; }
        float SlotLoadTime { get; }
        float SpinDeltaTime { get; }
        float SpinTime { get; }
        /// <summary>
        /// SpinLatencyTime is a double, while the other times are floats.
        /// </summary>
        double SpinLatencyTime { get; }
        float TimeSinceLastSpin { get; }
        bool IsBonusRound { get; }
        long BonusCoinsAwarded { get; }
        bool IsAutoSpin { get; }
        int LastBetIndex { get; }
        int FreeSpinCounter { get; }
        int LaunchToSlotID { get; }
        long MaxBet { get;}

    }   
}
