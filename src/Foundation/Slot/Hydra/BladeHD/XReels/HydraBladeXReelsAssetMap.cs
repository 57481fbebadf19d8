/*
 * Fills the public fields with the XReels art from the bundle. The constructor only forwards the
 * bundle and the stage size. The fields are assigned when InitializeAssets runs, after the base
 * map has set itself up and the coordinate document has been attached.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels
{
	/// <summary>
	/// The art shared by the XReels games ("HydraXReels.unity3d"): reel frames of the two layouts,
	/// the multiplier pieces and the cash-out bonus.
	/// </summary>
	public class HydraBladeXReelsAssetMap : AssetMap
	{
		public AnimatingAEComposition aeComp_v1_Reelframe;
		public AnimatingAEComposition aeComp_v1_ColorBars;
		public AnimatingAEComposition aeComp_v1_FontRects;
		public AnimatingAEComposition aeComp_v2_Reelframe;
		public AnimatingAEComposition aeComp_v2_Multi_Pay;
		public AnimatingAEComposition aeComp_CashOutBonus;
		public AnimatingAEComposition aeComp_CashOutAwarded;
		public AnimatingAEComposition aeComp_Transition;
		public AnimatingAEComposition aeComp_FreeSpinsAwarded;
		public AnimatingAEComposition aeComp_Retrigger;

		public PhantomTexture texture_PaylineShadow;

		public PhantomFont font_Multiplier;
		public PhantomFont font_FreeSpinsFont;

		public PhantomParticleSystem particle_Mult_Pay_v1;
		public PhantomParticleSystem particle_Mult_Anticipation_BackFire;
		public PhantomParticleSystem particle_Mult_Anticipation_FrontFire;

		/// <summary>
		/// Passes true as the base map's fourth argument, as every asset map in this document does,
		/// and hands the stage size through unchanged.
		/// </summary>
		public HydraBladeXReelsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// The base setup runs before any lookup below, so whatever it prepares is in place
			// when these assets are fetched.
			base.InitializeAssets();

			// This map keeps no coordinate field of its own; the loader is held only by the
			// inherited assetMapCoordLoader.
			assetMapCoordLoader = GetCoordLoader("XReelsCoords");

			aeComp_v1_Reelframe = GetAeComposition("v1_ReelframeAECompData");
			aeComp_v1_ColorBars = GetAeComposition("v1_ColorBarsAECompData");
			aeComp_v1_FontRects = GetAeComposition("v1_FontRectsAECompData");
			aeComp_v2_Reelframe = GetAeComposition("v2_ReelframeAECompData");
			aeComp_v2_Multi_Pay = GetAeComposition("v2_Multi_PayAECompData");
			aeComp_CashOutBonus = GetAeComposition("CashOutBonusAECompData");
			aeComp_CashOutAwarded = GetAeComposition("CashOutAwardedAECompData");
			aeComp_Transition = GetAeComposition("TransitionAECompData");
			aeComp_FreeSpinsAwarded = GetAeComposition("FreeSpinsAwardedAECompData");
			aeComp_Retrigger = GetAeComposition("RetriggerAECompData");

			texture_PaylineShadow = GetPhantomTextureFromJSON("PaylineShadow");

			// Both fonts come from the same "XReelsFonts" source and differ only by their name
			// prefix.
			font_Multiplier = GetPhantomFont("XReelsFonts", "MultiplierFont_");
			font_FreeSpinsFont = GetPhantomFont("XReelsFonts", "FreeSpinsFont_");

			particle_Mult_Pay_v1 = GetParticleSystem("Mult_Pay_v1");
			particle_Mult_Anticipation_BackFire = GetParticleSystem("Mult_Anticipation_BackFire");
			particle_Mult_Anticipation_FrontFire = GetParticleSystem("Mult_Anticipation_FrontFire");
		}
	}
}
