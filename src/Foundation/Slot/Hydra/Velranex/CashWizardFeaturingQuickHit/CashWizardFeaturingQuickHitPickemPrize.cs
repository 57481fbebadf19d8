/// <summary>
/// Cash Wizard Featuring Quick Hit Pickem generated prize.
/// </summary>

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
	/// <summary>
	/// A pick-bonus prize: its base value is the prize type, with a multiplier and, on the final
	/// prize only, the wheel spin sequence.
	/// </summary>
	public class CashWizardFeaturingQuickHitPickemPrize : PhantomPrize, IPrize<CashWizardFeaturingQuickHitPickemPrize>
	{
		//The prizelist of CashWizardFeaturingQuickHitWheelPrizes
		PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> _cwwpSpinSequence;
		int _iSpinMultiplier;

		/// <summary>
		/// iPickemPrizeIn is the prize type index, stored as the base prize value and cast back to
		/// int by the math model.
		/// </summary>
		public CashWizardFeaturingQuickHitPickemPrize(PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> cwwpSpinSequenceIn, int iMultiplierIn, long iPickemPrizeIn)
			:base(iPickemPrizeIn)
		{
			_cwwpSpinSequence = cwwpSpinSequenceIn;
			_iSpinMultiplier = iMultiplierIn;
		}

		/// <summary>
		/// Gets the spin sequence.
		/// </summary>
		/// <value>The spin sequence.</value>
		public PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> cwwpSpinSequence
		{
			get
			{
				return _cwwpSpinSequence;
			}
		}

		/// <summary>
		/// Gets the spin multiplier.
		/// </summary>
		/// <value>The spin multiplier.</value>
		public int iSpinMultiplier
		{
			get
			{
				return _iSpinMultiplier;
			}
		}

		/// <summary>
		/// For Phantom usage
		/// </summary>
		public CashWizardFeaturingQuickHitPickemPrize Clone()
		{
			return new CashWizardFeaturingQuickHitPickemPrize(cwwpSpinSequence.Clone(), _iSpinMultiplier, iPrizeValue);
		}
	}
}
