using RENNOTIA.Client.F88.Jackpots;

using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// Model class for jackpots feature
	/// </summary>
	public class JackpotModel : IDisposable, IJackpotModel
	{
		/// <summary>
		/// Reference to client object
		/// </summary>
		private IF88Client _client;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="client">Reference to client object</param>
		public JackpotModel(IF88Client client)
		{
			_client = client;
			JackpotEvents = new JackpotEvents();
		}
		#region PROPERTIES
		/// <summary>
		/// Gets jackpot slots data
		/// </summary>
		public Dictionary<int, JackpotSlotDataModel> SlotFeatureDictionary { get; private set; }

		/// <summary>
		/// Gets highest priority active jackpot theme
		/// </summary>
		public JackpotTheme Theme { get; private set; }

		/// <summary>
		/// Gets set id of jackpot
		/// </summary>
		public int SetID { get; private set; }

		/// <summary>
		/// Text annoucing win
		/// </summary>
		public string WinAnnouncementText { get; private set; }

		/// <summary>
		/// Events assigned to jackpot
		/// </summary>
		public IJackpotEvents JackpotEvents { get; private set; }

		/// <summary>
		/// Gets configuration data passed in login response
		/// </summary>
		public JackpotConfigData ConfigData { get; set; }
		#endregion

		/// <summary>
		/// Clears data
		/// </summary>
		public void Dispose()
		{
			ClearData();
		}

		#region IMPLMENTATION
		/// <summary>
		/// Gets all slots jackpot data
		/// </summary>
		/// <returns>Array of jackpot data</returns>
		public IJackpotSlotDataModel[] GetAllSlotData()
		{
			List<IJackpotSlotDataModel> jackpotSlotData = new List<IJackpotSlotDataModel>();

			if (SlotFeatureDictionary == null)
			{
				SlotFeatureDictionary = new Dictionary<int, JackpotSlotDataModel>();
			}

			foreach (JackpotSlotDataModel currentSlot in SlotFeatureDictionary.Values)
			{
				jackpotSlotData.Add(currentSlot);
			}

			return jackpotSlotData.ToArray();
		}

		/// <summary>
		/// Gets slot jackpot data given ID
		/// </summary>
		/// <param name="slotID">Slot ID</param>
		/// <returns>Slot Jackpot Data</returns>
		public IJackpotSlotDataModel GetSlotDataByID(int slotID)
		{
			return SlotFeatureDictionary.ContainsKey(slotID) ? SlotFeatureDictionary[slotID] : null;
		}
		#endregion

		#region MODEL METHODS
		/// <summary>
		/// Sets up new jackpot data from initial ongoing event
		/// </summary>
		/// <param name="data">Ongoing jackpot event data</param>
		public void SetupNewJackpots(JackpotsOngoingEventData data, Action finishedCallback)
		{
			Theme = data.Theme;
			SetID = data.SetID;
			SlotFeatureDictionary = new Dictionary<int, JackpotSlotDataModel>();
			foreach (JackpotSlotData slotData in data.Slots)
			{
				// Add throws if the event lists the same slot id twice.
				SlotFeatureDictionary.Add(slotData.SlotID, new JackpotSlotDataModel(slotData, (JackpotEvents)JackpotEvents));
			}

			finishedCallback();
		}

		/// <summary>
		/// Sets up new jackpot data from initial game load event
		/// </summary>
		/// <param name="data">Game load event data</param>
		/// <param name="finishedCallback">Callback when action finished</param>
		public void SetupNewJackpots(JackpotGameLoadEventData data, Action finishedCallback)
		{
			Theme = data.Theme;
			// A game load event replaces all slot data with the single loaded slot and keeps the
			// previous SetID.
			SlotFeatureDictionary = new Dictionary<int, JackpotSlotDataModel>()
			{
				{ data.Slot.SlotID, new JackpotSlotDataModel(data.Slot, (JackpotEvents)JackpotEvents, data.BetDatas) }
			};

			finishedCallback();
		}

		/// <summary>
		/// Updates model with updated data
		/// </summary>
		/// <param name="updatedData">Updated data</param>
		public void UpdateJackpots(JackpotsUpdateEventData updatedData, Action finishedCallback)
		{
			if (SlotFeatureDictionary == null)
			{
				SlotFeatureDictionary = new Dictionary<int, JackpotSlotDataModel>();
			}

			foreach (JackpotSlotData updatedSlotData in updatedData.Slots)
			{
				if (!SlotFeatureDictionary.ContainsKey(updatedSlotData.SlotID))
				{
					continue;
				}

				JackpotSlotDataModel slotForFeatureData = SlotFeatureDictionary[updatedSlotData.SlotID];
				foreach (JackpotPoolData poolData in updatedSlotData.JackpotPools)
				{
					slotForFeatureData.UpdatePool(poolData.PoolId, poolData.CurrentPayout, poolData.RolloutPerSecond);
				}
			}

			finishedCallback();
		}

		/// <summary>
		/// Sets up new jackpot data from other winner event
		/// </summary>
		/// <param name="otherWinnerData">Other winner event data</param>
		public void JackpotOtherWin(JackpotsOtherWinEventData otherWinnerData)
		{
			// Stored before the event fires so listeners can read the new announcement text.
			WinAnnouncementText = otherWinnerData.WinText;
			((JackpotEvents)JackpotEvents).InvokeJackpotOtherWinEvent();
		}

		/// <summary>
		/// Checks if jackpot with current slot has valid qualifing bets that can be used
		/// </summary>
		/// <param name="slotID">Slot ID</param>
		/// <returns>True if jackpot has qualifing bets otherwise false</returns>
		public bool HasValidQualifyingBets(int slotID)
		{
			if (!SlotFeatureDictionary.ContainsKey(slotID))
			{
				return false;
			}

			JackpotQualifyingBetData[] qualifingBets = SlotFeatureDictionary[slotID].QualifyingBetDatas;
			return qualifingBets != null && qualifingBets.Length > 0;
		}

		/// <summary>
		/// Gets name of pool that has highest elibility level
		/// </summary>
		/// <returns>Name of Pool</returns>
		public string GetHighestEligibilityPoolName()
		{
			// Only the first slot is examined; with pools of min bets 100 and 500 both eligible,
			// the 500 pool's name is returned.
			IJackpotSlotDataModel[] currentSlots = GetAllSlotData();
			if (currentSlots == null || currentSlots.Length <= 0)
			{
				return string.Empty;
			}

			IJackpotSlotDataModel slotData = currentSlots[0];
			var poolDataQuery = from jackpotPool in slotData.JackpotPools where jackpotPool.IsEligible orderby jackpotPool.MinBet descending select jackpotPool;
			return poolDataQuery.Any() ? poolDataQuery.First().Name : string.Empty;
		}

		/// <summary>
		/// Retrieves name of prefab to be downloaded from asset bundle
		/// </summary>
		/// <returns>Name of prefab for current jackpot</returns>
		public string GetWidgetPrefabName()
		{
			string prefabName = string.Empty;
			if (Theme != null)
			{
				if (_client.GetCurrentGameState() == eGameState.Lobby)
				{
					prefabName = !Theme.LobbyPrefabName.IsNothing() ? Theme.LobbyPrefabName : string.Empty;
				}
				else if (_client.GetCurrentGameState() == eGameState.Slot)
				{
					prefabName = !Theme.SlotPrefabName.IsNothing() ? Theme.SlotPrefabName : string.Empty;
				}
			}

			return prefabName;
		}

		/// <summary>
		/// Clears jackpot data
		/// </summary>
		public void ClearData()
		{
			if (SlotFeatureDictionary != null)
			{
				foreach (JackpotSlotDataModel slotData in SlotFeatureDictionary.Values)
				{
					slotData.ClearData();
				}

				SlotFeatureDictionary = null;
			}

			Theme = null;
			// JackpotEvents is set to null here, so setting up new jackpots on a cleared model
			// would pass a null events object to each slot.
			JackpotEvents = null;
		}
		#endregion
	}
}
