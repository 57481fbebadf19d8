using UnityEngine;

using Unity.IL2CPP.CompilerServices;
//*****************************************************************************
//	WildFlashFSWildHitAction - Action that alters symbol AE Comp to a Wild Hit.
//*****************************************************************************

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class WildFlashFSWildHitAction : HydraSymbolAction
	{
		//#############################################################################
		#region Class Members

		AnimatingAEComposition _aeOriginal;
		AnimatingAEComposition _aeHit;

		#endregion
		//#############################################################################

		//#############################################################################
		#region Construct - Action Init
		public WildFlashFSWildHitAction(float fStartTime, float fDuration, AnimatingAEComposition aeHit)
			: base(fStartTime, fDuration)
		{
			_aeHit = aeHit;
		}

		// Base action will start the action, calling this funciton
		protected override void FireAction( HydraSymbol pParent )
		{
			// Save Off original, swap in HIT comp
			_aeOriginal = pParent.GetAECompSymbolAnimations().At(0).GetAEComp();
            // The list is cleared before the hit comp is set, so the hit comp is the only
            // animation that plays.
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation(_aeHit);
            pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
        }

		protected override void UpdateAction( HydraSymbol pParent )
		{}

		// Base action will stop the action, calling this funciton
		protected override void EndAction( HydraSymbol pParent )
		{
			// Stop Anim, restore orignl comp
			pParent.StopAnimation();
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation(_aeOriginal);
        }

		#endregion
		//#############################################################################
	}

}
