namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Cycles a number through random values in low .. highExclusive - 1 for a while and then
	/// stops on a chosen final number (a "which card lights up" effect). The values are cosmetic,
	/// so they come from UnityEngine.Random, not from the seeded slot math source.
	/// </summary>
	public class RandomNumberCycler
	{
		private int _iLow;
		private int _iHighExclusive;
		private float _fStartTime;
		private float _fDuration;
		private int _iNumberOfChanges;
		private int _iFinalNumber;
		private bool _bAllowRepeats;
		private int _iChangesDone;
		private bool _bQueued;
		private int _iCurrentNumber = -1;

		/// <summary>
		/// From fStartTime (ms) the number changes iNumberOfChanges times, evenly spread over
		/// fDuration ms, the last change landing on iFinalNumber. Unless bAllowRepeats, two
		/// changes in a row never show the same number.
		/// </summary>
		public void QueueStart(int iLow, int iHighExclusive, float fStartTime, float fDuration, int iNumberOfChanges, int iFinalNumber, bool bAllowRepeats)
		{
			_iLow = iLow;
			_iHighExclusive = iHighExclusive;
			_fStartTime = fStartTime;
			_fDuration = fDuration;
			_iNumberOfChanges = iNumberOfChanges < 1 ? 1 : iNumberOfChanges;
			_iFinalNumber = iFinalNumber;
			_bAllowRepeats = bAllowRepeats;
			_iChangesDone = 0;
			_bQueued = true;
		}

		public int GetCurrentNumber()
		{
			return _iCurrentNumber;
		}

		/// <summary>
		/// True from the start time until the final number is shown.
		/// </summary>
		public bool GetIsCurrentlyInterpolating()
		{
			return _bQueued && PhantomUtil.PhantomGetTimeMS() >= _fStartTime;
		}

		public void Update()
		{
			if (!_bQueued)
			{
				return;
			}
			float fElapsed = PhantomUtil.PhantomGetTimeMS() - _fStartTime;
			if (fElapsed < 0.0f)
			{
				return;
			}
			int iDue = _fDuration <= 0.0f ? _iNumberOfChanges : 1 + (int)(fElapsed / _fDuration * _iNumberOfChanges);
			if (iDue > _iNumberOfChanges)
			{
				iDue = _iNumberOfChanges;
			}
			while (_iChangesDone < iDue)
			{
				_iChangesDone++;
				_iCurrentNumber = _iChangesDone == _iNumberOfChanges ? _iFinalNumber : NextRandomNumber();
			}
			if (_iChangesDone == _iNumberOfChanges)
			{
				_bQueued = false;
			}
		}

		private int NextRandomNumber()
		{
			int iCount = _iHighExclusive - _iLow;
			if (iCount <= 1)
			{
				return _iLow;
			}
			if (_bAllowRepeats || _iCurrentNumber < _iLow || _iCurrentNumber >= _iHighExclusive)
			{
				return _iLow + UnityEngine.Random.Range(0, iCount);
			}
			int iNext = _iLow + UnityEngine.Random.Range(0, iCount - 1);
			return iNext >= _iCurrentNumber ? iNext + 1 : iNext;
		}
	}
}
