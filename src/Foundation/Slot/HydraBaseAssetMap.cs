/*
 * A slot asset map that loads, by name from its asset bundle, the payline and highlight textures,
 * cheat toggle icons, box textures, base font, interface sound samples and a coin-spray particle
 * system into public fields for other slot classes to read. Work happens in the InitializeAssets
 * override, which gives the sprite textures a size as a fraction of a 1280 by 720 reference
 * screen.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class HydraBaseAssetMap : AssetMap
	{
		public PhantomTexture paylineDrawable;
		public PhantomTexture payboxDrawable;
		public PhantomTexture highlightCorner;
		public PhantomTexture highlightEdge;

		public PhantomTexture cheatFreeSpinsPausedOn;
		public PhantomTexture cheatFreeSpinsPausedOff;

		public PhantomTexture pTexture_coloredBox;
		public PhantomTexture pTexture_whiteBox;

		public PhantomFont pFont_BaseText;

		public PhantomSample pSample_Click;
		public PhantomSample pSample_help;

		public PhantomSample pSample_MAXBET;
		public PhantomSample pSample_menudown;
		public PhantomSample pSample_menuup;
		public PhantomSample pSample_MouseOver;
		public PhantomSample pSample_reelstop;
		public PhantomSample pSample_SlotButtonPress;
		public PhantomSample pSample_SlotButtonRelease;
		public PhantomSample pSAmple_ZBELL_03a2;
		public PhantomSample pSample_ButtonClick;

		//The graphics and sounds for paychart navigation
		public PhantomTexture[] pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
		/// <summary>
		/// These four-entry texture arrays for paychart navigation are declared here but not filled
		/// in InitializeAssets.
		/// </summary>
		public PhantomTexture[] pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
		public PhantomTexture[] pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];

		/// <summary>
		/// Three-entry sample arrays for paychart navigation; InitializeAssets fills only index 1
		/// of each, and the other entries stay null unless set elsewhere.
		/// </summary>
		public PhantomSample[] pSample_helpPrevious = new PhantomSample[3];
		public PhantomSample[] pSample_helpReturnToGame = new PhantomSample[3];
		public PhantomSample[] pSample_helpNext = new PhantomSample[3];

		public PhantomParticleSystem pParticle_CoinSpray;

		public HydraBaseAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Each field is looked up by its asset name; the second argument to GetPhantomSample is
		/// true for every sample loaded here.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Pixel sizes are divided by this reference resolution, so a 64-pixel payline texture
			// gets 64/1280 = 0.05 of the width and 64/720 ≈ 0.089 of the height, and the 128-pixel
			// winbox gets 0.1 by ≈ 0.178.
			float fWidth = 1280f;
			float fHeight = 720f;

			// The rect from 0 to 1 on both axes selects the whole source texture.
			paylineDrawable = GetPhantomTexture("HydraPayline",			64f / fWidth, 				64f / fHeight, 				new PhantomRect(0f, 0f, 1f, 1f));
			highlightCorner = GetPhantomTexture("SMPHydraSymbolHighlightCorner",	64f / fWidth, 64f / fHeight, new PhantomRect(0f, 0f, 1f, 1f));
			highlightEdge = GetPhantomTexture("SMPHydraSymbolHighlightEdge",	64f / fWidth, 64f / fHeight, new PhantomRect(0f, 0f, 1f, 1f));
			payboxDrawable = GetPhantomTexture("SMPHydraWinbox",		128f / fWidth, 				128f / fHeight, 			new PhantomRect(0f, 0f, 1f, 1f));

			// Cheat toggle images and the two box textures come from JSON entries, so no explicit
			// size is passed for them.
			cheatFreeSpinsPausedOn = GetPhantomTextureFromJSON("CheatGreen");
			cheatFreeSpinsPausedOff = GetPhantomTextureFromJSON("CheatRed");

			pSample_Click = GetPhantomSample("Click", true);
			pSample_help = GetPhantomSample("help", true);

			pSample_helpPrevious[1] = GetPhantomSample("helpback", true);
			pSample_helpReturnToGame[1] = GetPhantomSample("helpexit", true);
			pSample_helpNext[1] = GetPhantomSample("helpforward", true);

			pSample_MAXBET = GetPhantomSample("MAXBET", true);
			pSample_menudown = GetPhantomSample("menudown", true);
			pSample_menuup = GetPhantomSample("menuup", true);
			pSample_MouseOver = GetPhantomSample("MouseOver", true);
			pSample_reelstop = GetPhantomSample("reelstop", true);
			pSample_SlotButtonPress = GetPhantomSample("SlotButtonPress", true);
			pSample_SlotButtonRelease = GetPhantomSample("SlotButtonRelease", true);
			pSAmple_ZBELL_03a2 = GetPhantomSample("ZBELL_03a2", true);
			pSample_ButtonClick = GetPhantomSample("Button_Click", true);

			pTexture_coloredBox = GetPhantomTextureFromJSON("BlackSquare");
			pTexture_whiteBox = GetPhantomTextureFromJSON("WhiteSquare");

			// The font is found by its name plus a prefix for its glyph assets.
			pFont_BaseText = GetPhantomFont("HydraFont", "HydraFont_");
			pParticle_CoinSpray = GetParticleSystem("Coinspray");
		}
	}//end of HydraBaseAssetMap
}//end of RENNOTIA.Foundation.Slot
