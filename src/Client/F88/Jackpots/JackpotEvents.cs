namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// Central hub for jackpot notifications; each Invoke method does nothing when there are no
	/// subscribers.
	/// </summary>
	public class JackpotEvents : IJackpotEvents
	{
		/// <summary>
		/// Invoked when another player has won a jackpot
		/// </summary>
		public event System.Action JackpotOtherWinEvent;

		/// <summary>
		/// Invoked when a jackpot pool's eligibility changes
		/// </summary>
		public event System.Action<int, bool, bool> JackpotPoolEligibleChangeEvent;

		/// <summary>
		/// Invoked when a jackpot pool has been updated
		/// </summary>
		public event System.Action JackpotUpdateEvent;

		public void InvokeJackpotOtherWinEvent()
		{
			if (JackpotOtherWinEvent != null)
				JackpotOtherWinEvent();
		}

		public void InvokeJackpotUpdateEvent()
		{
			if (JackpotUpdateEvent != null)
				JackpotUpdateEvent();
		}

		/// <summary>
		/// Arguments are pool id, new eligibility and a caller flag that is passed through
		/// unchanged.
		/// </summary>
		public void InvokeJackpotPoolEligibleChangeEvent(int poolId, bool newEligibility, bool flag)
		{
			if (JackpotPoolEligibleChangeEvent != null)
				JackpotPoolEligibleChangeEvent(poolId, newEligibility, flag);
		}
	}
}
