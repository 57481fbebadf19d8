/*
 * Jackpot contracts: events for an other win, updates and pool eligibility changes; a model with
 * theme, set ID, win text, widget prefab name and config that returns slot data for all slots or
 * for one ID; per-slot data listing pools and qualifying bets; and pools with ID, type, minimum
 * bet, payout, rollout per second and eligibility.
 */
using System;
using UnityEngine;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Platform.TeakServer.Response;
using RENNOTIA.Services;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88.Jackpots
{
	public interface IJackpotEvents
	{
        event Action JackpotOtherWinEvent;
		event Action JackpotUpdateEvent;
		/// <summary>
		/// Passes an int and two bools, which are unnamed in the signature.
		/// </summary>
		event Action<int, bool, bool> JackpotPoolEligibleChangeEvent;
	}

    public interface IJackpotModel
    {
        JackpotTheme Theme { get; } // Returns the pool's theme, shouldn't need to be set once model is configured.

        int SetID { get; } // This is the associated slot ID.

        string WinAnnouncementText { get; }

        string GetWidgetPrefabName();

        JackpotConfigData ConfigData { get; set; }

        IJackpotEvents JackpotEvents { get; }

        IJackpotSlotDataModel[] GetAllSlotData();

        IJackpotSlotDataModel GetSlotDataByID(int slotID);
    }

    public interface IJackpotPoolDataModel
    {
        int PoolId { get; }
        int PoolTypeId { get; }
        string Name { get; }
        long MinBet { get; }
        long CurrentPayout { get; }
        long RolloutPerSecond { get; }
        bool IsEligible { get; }
    }

    public interface IJackpotSlotDataModel
    {
        int SlotID { get; }
        string JackpotType { get; }
        string PoolAssetName { get; }
        IJackpotPoolDataModel[] JackpotPools { get; }
        JackpotQualifyingBetData[] QualifyingBetDatas { get; }

        long[] GetAllBets();
    }
}
