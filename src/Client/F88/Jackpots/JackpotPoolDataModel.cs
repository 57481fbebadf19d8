namespace RENNOTIA.Client.F88.Jackpots
{

	public class JackpotPoolDataModel : IJackpotPoolDataModel
	{

		private JackpotEvents _jackpotEvents;

		public JackpotPoolDataModel(JackpotPoolData data, JackpotEvents jackpotEvents)
		{
			PoolId = data.PoolId;
			PoolTypeId = data.PoolTypeId;
			Name = data.Name;
			MinBet = data.MinBet;
			CurrentPayout = data.CurrentPayout;
			RolloutPerSecond = data.RolloutPerSecond;
			IsEligible = data.IsEligible;
			_jackpotEvents = jackpotEvents;
		}

		/// <summary>
		/// The pool id, in regards to the backend
		/// </summary>
		public int PoolId { get; private set; }

		/// <summary>
		/// The pool type
		/// </summary>
		public int PoolTypeId { get; private set; }

		/// <summary>
		/// The name of the pool
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The min bet to win this pool
		/// </summary>
		public long MinBet { get; private set; }

		/// <summary>
		/// The current amount of the pool
		/// </summary>
		public long CurrentPayout { get; private set; }

		/// <summary>
		/// The jackpots roll up rate
		/// </summary>
		public long RolloutPerSecond { get; private set; }

		/// <summary>
		/// Flag if the user is eligible to play for the jackpot
		/// </summary>
		public bool IsEligible { get; private set; }


		/// <summary>
		/// Overwrites both values, then notifies every listener so they can reseed their tickers
		/// from the new numbers.
		/// </summary>
		public void UpdatePool(long newPayout, long newRollUp)
		{
			CurrentPayout = newPayout;
			RolloutPerSecond = newRollUp;

			_jackpotEvents.InvokeJackpotUpdateEvent();
		}

		/// <summary>
		/// Eligibility compares the total bet against the total bet that MinBet gives as a line
		/// bet, so both sides are in the same units. Example: if a line bet of 100 maps to 2000
		/// total, a bet of 1999 fails and 2000 passes.
		/// </summary>
		public void UpdateElegibility(long newBet, bool flag)
		{
			long lineBet = F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet(MinBet);
			bool isEligible = newBet >= lineBet;
			// The event fires only on a real change, so listeners are not told again when the bet
			// changes but eligibility stays the same.
			if (isEligible == IsEligible)
			{ 
				return; //eligibility didn't change!
			}

			IsEligible = isEligible;
			_jackpotEvents.InvokeJackpotPoolEligibleChangeEvent(PoolId, isEligible, flag);
		}

	}
}
