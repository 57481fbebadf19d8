using RENNOTIA.Foundation.Anticheat;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Anti-cheat: keeps a masked copy of a game value (free spins left, bet per line) that
	/// changes only through UpdateTrackedValue, so a value changed in memory from outside shows
	/// up in DoComparisonOnValue and marks the handle insecure.
	/// </summary>
	public class HydraValueTracker
	{
		public ValueTrackerHandle BeginTrackingValue(long lValue)
		{
			long lMask = ((long)UnityEngine.Random.Range(1, int.MaxValue) << 32) | (uint)UnityEngine.Random.Range(1, int.MaxValue);
			return new ValueTrackerHandle(lValue, lMask);
		}

		public void UpdateTrackedValue(ValueTrackerHandle handle, long lChange)
		{
			if (handle != null && handle.GetIsValid())
			{
				handle.Value = handle.Value + lChange;
			}
		}

		/// <summary>
		/// Marks the handle insecure when lValue differs from the tracked value.
		/// </summary>
		/// <summary>
		/// The same check for a boxed whole number.
		/// </summary>
		public void DoComparisonOnValue(ValueTrackerHandle handle, object value)
		{
			DoComparisonOnValue(handle, System.Convert.ToInt64(value));
		}

		public void DoComparisonOnValue(ValueTrackerHandle handle, long lValue)
		{
			if (handle != null && handle.GetIsValid() && handle.Value != lValue)
			{
				handle.MarkInsecure();
			}
		}

		public void RemoveTrackedValue(ValueTrackerHandle handle)
		{
			if (handle != null)
			{
				handle.Invalidate();
			}
		}
	}
}
