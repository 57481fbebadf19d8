/*
 * Looks up the assets of the HD Super Charged Reels feature once, in InitializeAssets, and keeps
 * them in public fields for the game to read. The constructor only forwards the bundle and stage
 * size. The base set-up runs first, then the coordinate document becomes assetMapCoordLoader, then
 * compositions, fonts, samples and textures are fetched. Numbered textures come through
 * GetNumberedTextures, which maps names starting at 1 onto arrays starting at 0. The three font
 * colours are set at construction and need no lookup.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD
{
	/// <summary>
	/// Assets of the HD Super Charged Reels feature (bundle "HydraSuperChargedReelsHD.unity3d"): the
	/// redeem panel and buttons, reel flashes, multiplier burst and info texts, fonts and sounds, and
	/// the font colours of the multiplier texts.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraSuperChargedReelsAssetMapHD : AssetMap
	{
		/// <summary>
		/// Given to GetCoordLoader in InitializeAssets. Unlike in the Reel Boost map, the loader is
		/// kept only in assetMapCoordLoader and not in a field of its own.
		/// </summary>
		private const string _DOC_COORDS = "HydraSuperChargedReelsHD_Coords";

		/// <summary>
		/// Colours of the mini-set multiplier texts: sets 1 and 5 red, 2 and 6 blue, 3 and 7 pink.
		/// </summary>
		public readonly PhantomColor _FONT_COLOR_RED = new PhantomColor(1f, 0.2f, 0.2f, 1f);
		/// <summary>
		/// The colour fields, this one and the red one above, are readonly instance fields. Each
		/// map gets its own colour objects when it is constructed, so they can be read before
		/// InitializeAssets, and the fields cannot be reassigned.
		/// </summary>
		public readonly PhantomColor _FONT_COLOR_BLUE = new PhantomColor(0.2f, 0.5f, 1f, 1f);
		public readonly PhantomColor _FONT_COLOR_PINK = new PhantomColor(1f, 0.4f, 0.8f, 1f);

		public AnimatingAEComposition pAEComp_MultiplierBurst;
		public AnimatingAEComposition pAEComp_RedeemPanel;
		/// <summary>
		/// Holds ReelFlash1_AECompData to ReelFlash3_AECompData at indices 0 to 2.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_ReelFlashes;
		public PhantomFont pFont_EndCredits;
		public PhantomFont pFont_MiniReel;
		public PhantomFont pFont_MultiFont;
		public PhantomFont pFont_RedeemCharge;
		public PhantomSample pSample_Super_Charged_Reels_Activate_SFX;
		public PhantomSample pSample_Super_Charged_Reels_Increase_End;
		public PhantomSample pSample_Super_Charged_Reels_Kill_Animation;
		/// <summary>
		/// The five multiplier sounds, Multiplier_1 to Multiplier_5, are separate fields, each
		/// loaded by its full name. No array indexes them.
		/// </summary>
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_1;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_2;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_3;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_4;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_5;
		public PhantomSample pSample_Super_Charged_Reels_Retrigger;
		public PhantomSample pSample_Super_Charged_Reels_Spin_Hit;
		public PhantomTexture pTexture_MainSymbolShadow;
		public PhantomTexture pTexture_MiniSymbolShadow;
		/// <summary>
		/// Holds MultipliedInfoText1 to MultipliedInfoText3 at indices 0 to 2. MultiplierInfoText
		/// on the next line is a different set with the same count.
		/// </summary>
		public PhantomTexture[] pTexture_MultipliedInfoText;
		public PhantomTexture[] pTexture_MultiplierInfoText;
		/// <summary>
		/// Holds RedeemButton1 to RedeemButton4 at indices 0 to 3. The next two arrays also hold
		/// four textures each.
		/// </summary>
		public PhantomTexture[] pTexture_RedeemButtons;
		public PhantomTexture[] pTexture_RedeemButtonsForDash;
		public PhantomTexture[] pTexture_ReturnToGameFromPanel;

		public HydraSuperChargedReelsAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Assigns every field. The coordinate loader is set right after the base set-up, so it
		/// replaces whatever the base left in assetMapCoordLoader.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// Read through Coords by the game.
			assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);

			pAEComp_MultiplierBurst = GetAeComposition("MultiplierBurst_AECompData");
			pAEComp_RedeemPanel = GetAeComposition("RedeemPanel_AECompData");
			// The array length of 3 decides how many ReelFlash compositions are asked for.
			pAEComp_ReelFlashes = new AnimatingAEComposition[3];
			for (int i = 0; i < pAEComp_ReelFlashes.Length; i++)
			{
				pAEComp_ReelFlashes[i] = GetAeComposition("ReelFlash" + (i + 1) + "_AECompData");
			}
			pFont_EndCredits = GetPhantomFont("Fonts", "EndCredits_");
			pFont_MiniReel = GetPhantomFont("Fonts", "MiniReel_");
			pFont_MultiFont = GetPhantomFont("Fonts", "MultiFont_");
			pFont_RedeemCharge = GetPhantomFont("Fonts", "RedeemCharge_");
			pSample_Super_Charged_Reels_Activate_SFX = GetPhantomSample("Super_Charged_Reels_Activate_SFX", true);
			pSample_Super_Charged_Reels_Increase_End = GetPhantomSample("Super_Charged_Reels_Increase_End", true);
			pSample_Super_Charged_Reels_Kill_Animation = GetPhantomSample("Super_Charged_Reels_Kill_Animation", true);
			pSample_Super_Charged_Reels_Multiplier_1 = GetPhantomSample("Super_Charged_Reels_Multiplier_1", true);
			pSample_Super_Charged_Reels_Multiplier_2 = GetPhantomSample("Super_Charged_Reels_Multiplier_2", true);
			pSample_Super_Charged_Reels_Multiplier_3 = GetPhantomSample("Super_Charged_Reels_Multiplier_3", true);
			pSample_Super_Charged_Reels_Multiplier_4 = GetPhantomSample("Super_Charged_Reels_Multiplier_4", true);
			pSample_Super_Charged_Reels_Multiplier_5 = GetPhantomSample("Super_Charged_Reels_Multiplier_5", true);
			pSample_Super_Charged_Reels_Retrigger = GetPhantomSample("Super_Charged_Reels_Retrigger", true);
			pSample_Super_Charged_Reels_Spin_Hit = GetPhantomSample("Super_Charged_Reels_Spin_Hit", true);
			pTexture_MainSymbolShadow = GetPhantomTextureFromJSON("MainSymbolShadow");
			pTexture_MiniSymbolShadow = GetPhantomTextureFromJSON("MiniSymbolShadow");
			pTexture_MultipliedInfoText = GetNumberedTextures("MultipliedInfoText", 3);
			pTexture_MultiplierInfoText = GetNumberedTextures("MultiplierInfoText", 3);
			// The name passed is singular: GetNumberedTextures("RedeemButton", 4) asks for
			// RedeemButton1 to RedeemButton4.
			pTexture_RedeemButtons = GetNumberedTextures("RedeemButton", 4);
			pTexture_RedeemButtonsForDash = GetNumberedTextures("RedeemButtonForDash", 4);
			pTexture_ReturnToGameFromPanel = GetNumberedTextures("ReturnToGameFromPanel", 4);
		}

		/// <summary>
		/// Returns an array of iCount textures named sName1 upward. A count of 0 gives an empty
		/// array with no lookup; a negative count throws OverflowException when the array is
		/// created.
		/// </summary>
		private PhantomTexture[] GetNumberedTextures(string sName, int iCount)
		{
			PhantomTexture[] textures = new PhantomTexture[iCount];
			for (int i = 0; i < textures.Length; i++)
			{
				// For example, with sName "ReturnToGameFromPanel" and i = 3 this asks for
				// ReturnToGameFromPanel4, the last of four.
				textures[i] = GetPhantomTextureFromJSON(sName + (i + 1));
			}
			return textures;
		}
	}
}
