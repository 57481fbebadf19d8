namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One scheduled change of a counted-up value: from iStartValue by iValueToAdd over
	/// fAddDuration milliseconds starting at fAddStartTime.
	/// </summary>
	public class ValueAdjustment
	{
		public long iStartValue;
		public long iValueToAdd;
		public float fAddStartTime;
		public float fAddDuration;
	}
}
