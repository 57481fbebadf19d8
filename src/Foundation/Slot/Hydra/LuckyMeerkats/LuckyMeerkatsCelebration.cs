/*
 * Adds a big-win layer to the shared celebration sequence: an animating AE comp, a particle effect
 * and a win-amount font placed from asset-map coordinates, plus big-win sounds. Each override
 * calls the base first and then drives the extra sprites, so the base keeps its own counting,
 * drawing and sounds. The big-win visuals, bang-up loop and stinger are used only when the current
 * celebration level is at least 1 and free spins are not running. In every other case the base
 * counter loop and stinger are returned.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsCelebration : HydraSlotCelebrations
	{
		protected PhantomSample pSample_BigWin_CompositeFade;

		protected PhantomSample pSample_BigWin_BangupLoop;

		protected PhantomSample pSample_BigWin_Stinger;

		protected PhantomSprite pSprite_BigWin_Animation;

		protected PhantomSprite pSprite_BigWin_Particle;

		protected PhantomSprite pSprite_BigWin_Font;

		/// <summary>
		/// The animation and particle share the midpoint of coordinate 3. The font is centred on
		/// coordinate 146, limited to that rect's width, and starts with empty text.
		/// </summary>
		public LuckyMeerkatsCelebration(bool showingCash, LuckyMeerkatsAssetMap assetmap) : base(showingCash)
		{
			PhantomPoint midPoint = assetmap.Coords.GetMidPoint(3);

			this.pSample_BigWin_CompositeFade = assetmap.sample_BigWinCompositeFade;
			this.pSample_BigWin_BangupLoop = assetmap.sample_BigWinBangup_Loop;
			this.pSample_BigWin_Stinger = assetmap.sample_BigWinBangup_Stinger;
			this.pSprite_BigWin_Animation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.pAEComp_BigWin, midPoint, 0f);
			this.pSprite_BigWin_Particle = PhantomSpriteFactory.CreateParticleSprite(assetmap.pParticle_BigWin, midPoint, 0f, true, true);
			this.pSprite_BigWin_Font = PhantomSpriteFactory.CreateFontSprite(assetmap.pFont_BigWin, assetmap.Coords.GetMidPoint(146), 0f, string.Empty, assetmap.Coords.GetRect(146).w);
		}
		protected override void UpdateWinAmount()
		{
			// The base advances the accumulator first, so the font shows the current value in
			// pennies. The m_iBetPerLine >= 100 flag and the cash/credits choice are passed
			// straight to the formatter.
			base.UpdateWinAmount();
			this.pSprite_BigWin_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, this.m_iBetPerLine >= 100L, true, 1, this.m_bShowWinAsCash));
		}
		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();
			// Level 0 wins and any win during free spins leave the big-win sprites hidden.
			if (this.iCurrentCelebrationLevel >= 1 && !this.m_bDoingFreeSpins)
			{
				this.pSprite_BigWin_Animation.SetFadeLevel(1f);
				this.pSprite_BigWin_Animation.StartAnimation();
				this.pSprite_BigWin_Particle.SetFadeLevel(1f);
				this.pSprite_BigWin_Particle.StartAnimation();
				this.pSprite_BigWin_Font.SetFadeLevel(1f);
				this.pSample_BigWin_CompositeFade.Play();
			}
		}
		public override void StopCelebrations()
		{
			base.StopCelebrations();
			// The particle is only stopped here, while the animation and font are also faded to 0.
			this.pSprite_BigWin_Animation.SetFadeLevel(0f);
			this.pSprite_BigWin_Animation.StopAnimation();
			this.pSprite_BigWin_Particle.StopAnimation();
			this.pSprite_BigWin_Font.SetFadeLevel(0f);
			this.pSample_BigWin_CompositeFade.Stop();
		}
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			this.pSprite_BigWin_Animation.Draw();
			this.pSprite_BigWin_Particle.Draw();
			this.pSprite_BigWin_Font.Draw();
		}
		public override void Update()
		{
			base.Update();
			this.pSprite_BigWin_Animation.Update();
			this.pSprite_BigWin_Particle.Update();
			this.pSprite_BigWin_Font.Update();
		}
		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			// The iCelebrationLevel argument is ignored. The choice uses the current level field
			// and the free-spin flag, the same test as HandleMainAreaCelebrations.
			if (this.iCurrentCelebrationLevel >= 1 && !this.m_bDoingFreeSpins)
			{
				return this.pSample_BigWin_BangupLoop;
			}
			return this.pSample_CounterLoop;
		}
		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			if (this.iCurrentCelebrationLevel >= 1 && !this.m_bDoingFreeSpins)
			{
				return this.pSample_BigWin_Stinger;
			}
			return this.pSample_CounterLoopStinger;
		}
	}
}
