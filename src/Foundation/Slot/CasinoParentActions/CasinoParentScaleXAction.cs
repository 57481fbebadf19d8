/*
 * Drives a CasinoParentTransform's XScale from the fade action's value range. AlterValue writes
 * each value the base action passes in, and SetEndValue writes EndValue.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CasinoParentActions
{
	public class CasinoParentScaleXAction : CasinoParentFadeAction
	{
		public CasinoParentScaleXAction (float fTimeToStart, float fDuration, CasinoParentTransform transformToUpdate,
		                                 float fStartValue, float fEndValue)
			: base (fTimeToStart, fDuration, transformToUpdate, fStartValue, fEndValue)
		{
		}

		protected override void AlterValue (float fNewValue)
		{
			ParentTransform.XScale = fNewValue;
		}

		protected override void SetEndValue ()
		{
			ParentTransform.XScale = EndValue;
		}
	}
}
