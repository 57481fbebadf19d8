namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Counts a win up on a text sprite: Add schedules the value to climb by an amount over a
	/// duration from a start time (milliseconds of PhantomUtil.PhantomGetTimeMS), and each Update
	/// moves iCurrentValue along and writes it to the sprite. The bang-up sample loops while the
	/// value climbs and the stinger plays when it arrives.
	/// </summary>
	public class CreditAccumulator
	{
		public long iCurrentValue;
		public bool bAbbreviateMoneyString;
		public PhantomSprite pSprite;

		private long _lStartValue;
		private long _lTargetValue;
		private float _fStartTime;
		private float _fDuration;
		private bool _bAdjusting;
		private PhantomSample _sampleBangup;
		private PhantomSample _sampleStinger;

		public CreditAccumulator(PhantomSprite sprite = null)
		{
			pSprite = sprite;
		}

		public bool ShowAsCash { get; set; }

		public void SetSprite(PhantomSprite sprite)
		{
			pSprite = sprite;
		}

		public void SetUsesAbbreviatedMoneyString(bool bAbbreviate)
		{
			bAbbreviateMoneyString = bAbbreviate;
		}

		public void AttachBangupAndStinger(PhantomSample bangup, PhantomSample stinger)
		{
			_sampleBangup = bangup;
			_sampleStinger = stinger;
		}

		public long GetCurrentValue()
		{
			return iCurrentValue;
		}

		public bool IsAdjusting()
		{
			return _bAdjusting;
		}

		/// <summary>
		/// Climb by lAmount over fDuration ms starting at fStartTime; a climb still running
		/// continues from where it is.
		/// </summary>
		public void Add(long lAmount, float fDuration, float fStartTime)
		{
			_lStartValue = iCurrentValue;
			_lTargetValue = (_bAdjusting ? _lTargetValue : iCurrentValue) + lAmount;
			_fStartTime = fStartTime;
			_fDuration = fDuration;
			_bAdjusting = _lTargetValue != iCurrentValue;
		}

		/// <summary>
		/// Advances the count to the current time and shows it on the sprite as credits or cash.
		/// </summary>
		public void Update(SlotMachineDenominations _eDenomination, bool _bPennySmallBet, long _lBetPerLine)
		{
			Advance();
			if (pSprite != null)
			{
				pSprite.SetText(PhantomSlotUtil.GetCreditsString(iCurrentValue, _eDenomination, ShowAsCash, bAbbreviateMoneyString, _bPennySmallBet, _lBetPerLine));
			}
		}

		/// <summary>
		/// The same, with the denomination as the Hydra games keep it (the SlotMachineDenominations
		/// number).
		/// </summary>
		public void Update(int _iDenomination, bool _bPennySmallBet, long _lBetPerLine)
		{
			Update((SlotMachineDenominations)_iDenomination, _bPennySmallBet, _lBetPerLine);
		}

		/// <summary>
		/// Advances the count and shows it on the sprite as a plain number.
		/// </summary>
		public void Update()
		{
			Advance();
			if (pSprite != null)
			{
				pSprite.SetText(iCurrentValue.ToString());
			}
		}

		private void Advance()
		{
			if (!_bAdjusting)
			{
				return;
			}
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (fNow < _fStartTime)
			{
				return;
			}
			float fProgress = _fDuration <= 0.0f ? 1.0f : (fNow - _fStartTime) / _fDuration;
			if (fProgress >= 1.0f)
			{
				Finish();
				return;
			}
			iCurrentValue = _lStartValue + (long)((_lTargetValue - _lStartValue) * (double)fProgress);
			if (_sampleBangup != null && !_sampleBangup.IsPlaying())
			{
				_sampleBangup.Play();
			}
		}

		/// <summary>
		/// Jumps to the end of the climb; gives the credits the jump added.
		/// </summary>
		public long AwardRemainingCredits()
		{
			long lRemaining = _bAdjusting ? _lTargetValue - iCurrentValue : 0;
			if (_bAdjusting)
			{
				Finish();
			}
			return lRemaining;
		}

		public void Reset()
		{
			if (_sampleBangup != null)
			{
				_sampleBangup.Stop();
			}
			iCurrentValue = 0;
			_lStartValue = 0;
			_lTargetValue = 0;
			_bAdjusting = false;
		}

		private void Finish()
		{
			iCurrentValue = _lTargetValue;
			_bAdjusting = false;
			if (_sampleBangup != null)
			{
				_sampleBangup.Stop();
			}
			if (_sampleStinger != null)
			{
				_sampleStinger.Play();
			}
		}
	}
}
