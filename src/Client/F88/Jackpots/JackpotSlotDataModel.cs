using RENNOTIA.Client.F88.Jackpots;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// Slot for jackpot feature containing jackpot pools
	/// </summary>
	public class JackpotSlotDataModel : IJackpotSlotDataModel
	{
		/// <summary>
		/// Contains everything about jackpot regarding slots
		/// </summary>
		private JackpotSlotData _data;

		/// <summary>
		/// Jackpot events assigned to jackpot
		/// </summary>
		private JackpotEvents _jackpotEvents;

		/// <summary>
		/// Pool data in slot
		/// </summary>
		private readonly JackpotPoolDataModel[] _jackpotPools;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="slotData">Data of slot</param>
		/// <param name="qualifyingBetDatas">Qualifying bet datas</param>
		public JackpotSlotDataModel(JackpotSlotData slotData, JackpotEvents jackpotEvents, JackpotQualifyingBetData[] qualifyingBetDatas = null)
		{
			_data = slotData;
			QualifyingBetDatas = qualifyingBetDatas;
			// The pool array keeps the order of the slot data's pools.
			_jackpotPools = new JackpotPoolDataModel[_data.JackpotPools.Length];
			_jackpotEvents = jackpotEvents;
			for (int i = 0; i < JackpotPools.Length; i++)
			{
				_jackpotPools[i] = new JackpotPoolDataModel(_data.JackpotPools[i], _jackpotEvents);
			}
		}

		#region IMPLMENTATION
		/// <summary>
		/// Gets slot ID
		/// </summary>
		public int SlotID
		{
			get { return _data.SlotID; }
		}

		/// <summary>
		/// Gets pool asset name
		/// </summary>
		public string PoolAssetName
		{
			get { return _data.PoolAssetName; }
		}

		/// <summary>
		/// Gets type of jackpot
		/// </summary>
		public string JackpotType
		{
			get { return _data.JackpotType; }
		}

		/// <summary>
		/// Gets array of jackpot pools
		/// </summary>
		public IJackpotPoolDataModel[] JackpotPools
		{
			get { return _jackpotPools; }
		}

		/// <summary>
		/// Gets array of qualifying bets
		/// </summary>
		public JackpotQualifyingBetData[] QualifyingBetDatas { get; private set; }

		/// <summary>
		/// Updates pool elegibility
		/// </summary>
		/// <param name="currentBet">Current bet value</param>
		/// <param name="flag">Flag indicating when is qualified event</param>
		public void UpdatePoolEligibleState(long currentBet, bool flag)
		{
			foreach (JackpotPoolDataModel jackpotPool in _jackpotPools)
			{
				// Pools with a zero minimum bet are skipped and their eligibility is never updated
				// by bet changes.
				if (jackpotPool.MinBet == 0)
				{
					continue;
				}

				jackpotPool.UpdateElegibility(currentBet, flag);
			}
		}

		/// <summary>
		/// Updates pool in jackpot slot
		/// </summary>
		/// <param name="poolID">Pool ID</param>
		/// <param name="newPayout">New payout</param>
		/// <param name="newRollUp">New rollup</param>
		public void UpdatePool(int poolID, long newPayout, long newRollUp)
		{
			foreach (JackpotPoolDataModel pool in _jackpotPools)
			{
				// Every pool matching the id is updated, not only the first.
				if (pool.PoolId != poolID)
				{
					continue;
				}

				pool.UpdatePool(newPayout, newRollUp);
			}
		}

		/// <summary>
		/// Helper method to iterate through all bet in given model and returns array of available bets
		/// </summary>
		/// <returns>Array of bet denominations</returns>
		public long[] GetAllBets()
		{
			var allBets = new List<long>();
			// Throws when the slot was built without qualifying bets, which is the case for slots
			// from ongoing events.
			foreach (JackpotQualifyingBetData qBet in QualifyingBetDatas)
			{
				allBets.Add(qBet.BetDenomination);
			}

			return allBets.ToArray();
		}
		#endregion
		/// <summary>
		/// Clears data
		/// </summary>
		public void ClearData()
		{
			// Only the raw data is released; SlotID and the other data-backed getters throw after
			// this.
			_data = null;
		}
	}
}
