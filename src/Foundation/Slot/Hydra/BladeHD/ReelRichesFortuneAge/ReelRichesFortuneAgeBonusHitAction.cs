namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	public class ReelRichesFortuneAgeBonusHitAction : HydraSymbolAction
	{
		#region Private members

		/// <summary>
		/// Holds the symbol's normal animation so that EndAction can restore it.
		/// </summary>
		private AnimatingAEComposition pAE_Saved;
		private AnimatingAEComposition pAE_Hit;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fStartTime"></param>
		/// <param name="fDuration"></param>
		/// <param name="aeHit"></param>
		public ReelRichesFortuneAgeBonusHitAction(float fStartTime, float fDuration, AnimatingAEComposition aeHit) : base(fStartTime, fDuration) 
		{
			pAE_Hit = aeHit;
		}

		/// <summary>
		/// Fires the action for a symbol
		/// </summary>
		/// <param name="pParent">Parent hydra symbol.</param>
		protected override void FireAction(HydraSymbol pParent) 
		{
			// Only the first animation is saved; any others on the symbol are cleared and never
			// restored.
			pAE_Saved = pParent.GetAECompSymbolAnimations().At(0).GetAEComp();		// sym's normal animations
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			// For the length of the action, the hit animation takes the place of the symbol's
			// normal animations.
			pParent.SetAECompAsSymbolAnimation(pAE_Hit);
			pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
		}

		/// <summary>
		/// Updates the action for a symbol
		/// </summary>
		/// <param name="pParent">Parent hydra symbol.</param>
		protected override void UpdateAction(HydraSymbol pParent) 
		{}

		/// <summary>
		/// Ends the action for a symbol
		/// </summary>
		/// <param name="pParent">Parent hydra symbol.</param>
		protected override void EndAction(HydraSymbol pParent) 
		{
			// Stopping first keeps the hit composition from playing on after it is swapped out.
			pParent.StopAnimation();
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			pParent.SetAECompAsSymbolAnimation(pAE_Saved);
		}

	}
}
