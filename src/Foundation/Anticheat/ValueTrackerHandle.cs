namespace RENNOTIA.Foundation.Anticheat
{
	/// <summary>
	/// A value that HydraValueTracker keeps a second, masked copy of. It is secure while every
	/// comparison found the game's value equal to the tracked one, and valid until removed.
	/// </summary>
	public class ValueTrackerHandle
	{
		private readonly long _lMask;
		private long _lMaskedValue;
		private bool _bIsValid;
		private bool _bIsSecure;

		public ValueTrackerHandle(long lValue, long lMask)
		{
			_lMask = lMask;
			_lMaskedValue = lValue ^ lMask;
			_bIsValid = true;
			_bIsSecure = true;
		}

		public bool GetIsValid()
		{
			return _bIsValid;
		}

		public bool GetIsSecure()
		{
			return _bIsSecure;
		}

		public long Value
		{
			get { return _lMaskedValue ^ _lMask; }
			set { _lMaskedValue = value ^ _lMask; }
		}

		public void MarkInsecure()
		{
			_bIsSecure = false;
		}

		public void Invalidate()
		{
			_bIsValid = false;
		}
	}
}
