/*
 * Drives a CasinoParentTransform's Rotation from the fade action's value range. AlterValue writes
 * each value the base action passes in, and SetEndValue writes EndValue.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CasinoParentActions
{
	public class CasinoParentRotateAction : CasinoParentFadeAction
	{
		public CasinoParentRotateAction (float fTimeToStart, float fDuration, CasinoParentTransform transformToUpdate,
		                                 float fStartValue, float fEndValue)
			: base (fTimeToStart, fDuration, transformToUpdate, fStartValue, fEndValue)
		{
		}

		protected override void AlterValue (float fNewValue)
		{
			ParentTransform.Rotation = fNewValue;
		}

		protected override void SetEndValue ()
		{
			ParentTransform.Rotation = EndValue;
		}
	}
}
