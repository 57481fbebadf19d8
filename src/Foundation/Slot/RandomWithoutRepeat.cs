namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Picks indices in low .. highExclusive - 1 at random without picking the same index twice
	/// in a row (used for sounds and music, so it draws from UnityEngine.Random and leaves the
	/// seeded slot math random source alone).
	/// </summary>
	public class RandomWithoutRepeat
	{
		private readonly int _iLow;
		private readonly int _iHighExclusive;
		private int _iCurrent;

		public RandomWithoutRepeat(int iLow, int iHighExclusive)
		{
			_iLow = iLow;
			_iHighExclusive = iHighExclusive;
			_iCurrent = iLow;
		}

		/// <summary>
		/// The index most recently returned by GetNextIndex (low before the first call).
		/// </summary>
		public int GetCurrentIndex()
		{
			return _iCurrent;
		}

		public int GetNextIndex()
		{
			int iCount = _iHighExclusive - _iLow;
			if (iCount <= 1)
			{
				_iCurrent = _iLow;
				return _iCurrent;
			}
			// Draw from the other count - 1 indices, skipping over the current one.
			int iNext = _iLow + UnityEngine.Random.Range(0, iCount - 1);
			if (iNext >= _iCurrent)
			{
				iNext++;
			}
			_iCurrent = iNext;
			return _iCurrent;
		}
	}
}
