/*
 * Drives a CasinoParentTransform's YScale from the fade action's value range. AlterValue writes
 * each value the base action passes in, and SetEndValue writes EndValue.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CasinoParentActions
{
	public class CasinoParentScaleYAction : CasinoParentFadeAction
	{
		public CasinoParentScaleYAction (float fTimeToStart, float fDuration, CasinoParentTransform transformToUpdate,
		                                 float fStartValue, float fEndValue)
			: base (fTimeToStart, fDuration, transformToUpdate, fStartValue, fEndValue)
		{
		}

		protected override void AlterValue (float fNewValue)
		{
			ParentTransform.YScale = fNewValue;
		}

		protected override void SetEndValue ()
		{
			ParentTransform.YScale = EndValue;
		}
	}
}
