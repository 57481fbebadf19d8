/*
 * Runs a five-reel slot with 100 wrap-around paylines in five bands of 20. Each band starts on a
 * different reel and wraps past reel 4 back to reel 0. The Init overrides load raw textures and
 * sounds from one asset bundle, then build tile maps, animations, sprites, texts and buttons from
 * them; each step reads fields an earlier step set. Each frame, UpdateGameState dispatches on the
 * game and render states, and Draw paints the layers in a fixed order. A spin runs from
 * SetAllReelsToSpin through SetSlotToPayout into StartCountup or the five-of-a-kind path. The
 * paying-out updates then move the pending payout into credits or the free-spin total in timed
 * steps, paced by PlayPayingOutSound.
 */
namespace RENNOTIA.Foundation.Slot
{
	using DG.Tweening;
	using Facebook.Unity;
	using P31RestKit;
	using RENNOTIA.Foundation;
	using RENNOTIA.Foundation.AWS;
	using RENNOTIA.Foundation.Slot.Interpreter;
	using SGS.Tools;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;


    /// <summary>
    /// Abstract, so only derived games are created. It layers the wrap-around payline layout, its
    /// assets, the payout presentation and the rendering over the five-reel base.
    /// </summary>
    public abstract class OBDEREL5x3WrapAroundSlotGame : OBDERELFiveReelSlotGame
    {
		/// <summary>
		/// Bundle that every game-specific texture and sound in InitAssetBundles is loaded from. It
		/// is fetched from the loaded-bundle dictionary by key, so a missing entry makes the
		/// indexer throw before anything loads.
		/// </summary>
		private PhantomAssetBundle bundle;
		/// <summary>
		/// Static and read only in InitPhantomSprites, where true moves the corner banner to a
		/// second position. It must be set before sprites are built to have any effect.
		/// </summary>
		public static bool CONFIG_usingJPSCFormat = false;
		/// <summary>
		/// Set when StartCountup ducks free-spin music for a countup. Cleared when the fade-in
		/// fires in UpdateFreeSpinsPayingOutState, in AwardRemainingCredits and in
		/// InitAllOtherAssets.
		/// </summary>
		public bool bDoingBangup;
		protected Texture2D t2d_ReelOverlay;
		/// <summary>
		/// One overlay image per band of 20 paylines, in band order. InitPhantomTextures and
		/// InitPhantomSprites wrap them using the same indexes.
		/// </summary>
		protected Texture2D[] t2d_PaylineOverlay;
		protected Texture2D t2d_obderelDashboardFont;
		protected Texture2D[] t2d_fiveOfAKind;
		protected Texture2D[] t2d_Retrigger;
		protected Texture2D t2d_AnticipationEffect;
		protected Texture2D t2d_WrapAroundPaylinesCornerBanner;
		protected Texture2D t2d_ReelColorUnderlays;
		protected Texture2D[] t2d_ReelGoldFrameUnderlays;
		protected Texture2D t2d_StatusBarOverlays;
		protected Texture2D t2d_HelpButtons;
		protected Texture2D t2d_ChangeDenomButtons;
		protected Texture2D t2d_WinBoxes;
		protected PhantomTexture pTexture_ReelOverlay;
		protected PhantomTexture pTexturePaytableButton;
		protected PhantomTexture pTexturePaytableButtonMO;
		protected PhantomTexture pTexturePaytableButtonOC;
		protected PhantomTexture pTexturePaytableButtonDisabled;
		protected PhantomTexture pTextureChangeDenomButton;
		protected PhantomTexture pTextureChangeDenomButtonMO;
		protected PhantomTexture pTextureChangeDenomButtonOC;
		protected PhantomTexture pTextureChangeDenomButtonDisabled;
		protected PhantomTexture pTexture_StatusBarOverlays;
		protected PhantomTileMap tileMapFiveOfAKind;
		protected PhantomTileMap pTileMapAnticipationEffect;
		protected PhantomTileMap pTileMapWraparoundPaylinesCornerBanner;
		protected PhantomTileMap pTileMapReelColorUnderlays;
		protected PhantomTileMap pTileMapReelGoldFrameUnderlays;
		protected PhantomTileMap pTileMapStatusBarOverlays;
		protected PhantomTileMap pTileMapWinBoxes;
		protected PhantomTileMap pTileMapRetrigger;
		protected AnimatingTileMap pAnimAnticipationEffect;
		protected AnimatingTileMap pAnimTileMapWraparoundPaylinesCornerBanner;
		protected AnimatingTileMap pAnimReelGoldFrameUnderlays;
		protected PhantomSprite pSprReelOverlay;
		protected PhantomSprite pSprFiveOfAKind;
		protected PhantomSprite pSprAnticipationEffect;
		protected PhantomSprite pSprWraparoundPaylinesCornerBanner;
		protected PhantomSprite pSprReelColorUnderlays;
		protected PhantomSprite pSprReelGoldFrameUnderlays;
		protected PhantomSprite pSprStatusBarOverlays;
		protected PhantomSample pSample_ReelStop;
		protected PhantomButton payTablesButton;
		protected PhantomButton changeDenomButton;
		/// <summary>
		/// True only after SetDashboardTextAnchorPositions has switched to the free-spin layout; it
		/// gates drawing of the remaining free-spin count.
		/// </summary>
		protected bool bRenderFreeSpinText;
		/// <summary>
		/// Scale 0.85 transform, shared by the remaining-spins count and win strings shorter than
		/// four characters.
		/// </summary>
		protected RenderTransform rtRemainingSpinsText;
		/// <summary>
		/// Scale 0.66 transform for win strings of four or more characters, so longer values fit
		/// the same meter.
		/// </summary>
		protected RenderTransform rtWinTextWithComma;
		protected PhantomRect payTablesButtonRect;
		protected PhantomRect changeDenomButtonRect;
		protected PhantomRect spinButtonRect;
		protected PhantomRect payTablesButtonMOUVRect;
		protected PhantomRect payTablesButtonOCUVRect;
		protected PhantomTexture[] pTexturePaylineOverlay;
		protected PhantomTexture[] pTexture_Skittles;
		protected PhantomSprite[] pSprPaylineOverlay;
		protected PhantomSample[] pSample_BangUp;
		protected PhantomSample[] pSample_SpinMusic;
		protected PhantomSample[] pSample_BangUpStinger;
		/// <summary>
		/// Midpoint of row index 2 on each reel, filled in InitPreAssetVariables. Used to centre
		/// the reel underlays on the reel where the shown payline band begins.
		/// </summary>
		protected PhantomPoint[] ppReelMidPositions;
		/// <summary>
		/// Sets button rectangles as fractions of the stage and allocates the fixed-size asset
		/// arrays. The arrays must exist before InitPreAssetVariables and InitAssetBundles write
		/// into them.
		/// </summary>
		protected OBDEREL5x3WrapAroundSlotGame()
		{
			this.payTablesButtonRect = new PhantomRect(0.20507812f, 0.7421875f, 0.087890625f, 0.106770836f);
			this.changeDenomButtonRect = new PhantomRect(0.29296875f, 0.7473958f, 0.078125f, 0.096354164f);
			this.spinButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
			this.payTablesButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
			this.payTablesButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
			// These sizes bound the load loops in InitAssetBundles, which use the same literal
			// counts: five payline bands, 19 bang-up levels, 9 spin tracks. Changing one side
			// alone throws out-of-range errors.
			this.pTexturePaylineOverlay = new PhantomTexture[5];
			this.pTexture_Skittles = new PhantomTexture[5];
			this.pSprPaylineOverlay = new PhantomSprite[5];
			// One entry per bang-up level; PlayPayingOutSound indexes it as level minus one.
			this.pSample_BangUp = new PhantomSample[19];
			this.pSample_SpinMusic = new PhantomSample[9];
			this.pSample_BangUpStinger = new PhantomSample[19];
			this.ppReelMidPositions = new PhantomPoint[5];
		}
		public override void Awake()
		{
			base.Awake();
			// During payouts, winning paylines cycle every 500 ms; UpdatePaylineLayer compares
			// elapsed time against this value.
			this.m_fPaylineCycleRate = 500f;
		}
		public override void Start()
		{
			base.Start();
		}
		public override void Init()
		{
			base.Init();
		}
		/// <summary>
		/// Runs before assets load. It fixes the game at 100 paylines, all bet by default, and
		/// caches per-reel midpoints for later placement.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			this.m_iNumberOfPaylines = 100;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			// Paychart area and its previous, return and next button rectangles, all as fractions
			// of the stage.
			this.paychartDrawRect = new PhantomRect(0.09765625f, 0f, 0.9375f, 0.78125f);
			this.paychartPrevButtonMORect = new PhantomRect(0.21972656f, 0.76171875f, 0.11230469f, 0.078125f);
			this.paychartReturnButtonMORect = new PhantomRect(0.43945312f, 0.76171875f, 0.11230469f, 0.078125f);
			this.paychartNextButtonMORect = new PhantomRect(0.6640625f, 0.76171875f, 0.11230469f, 0.078125f);
			// Caches the midpoint of row index 2 on each of the five reels, so underlays can be
			// centred on a reel without recomputing it every frame.
			for (int i = 0; i < 5; i++)
			{
				this.ppReelMidPositions[i] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(i, 2, this.m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, 2, this.m_eSlotType).y);
			}
		}
		/// <summary>
		/// Loads every texture and sound this game draws, from its own bundle and from shared
		/// sample bundles. Later Init steps wrap these raw Texture2D objects, so this must run
		/// before them.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			this.bundle = pLoadedBundles["OBDEREL5x3WrapAroundPaysBase.unity3d"];
			this.genericCreditCounterSample = SerializedGenericCreditCounterSampleAssets.bundle.InitPhantomSample("genericcountupLoop");
			// Created without loading any sound, unlike the neighbouring samples, which are read
			// from shared sample bundles.
			this.m_pSampleCurrentSlotSound = new PhantomSample();
			this.m_pSampleInsertBill = new PhantomSample();
			this.m_pSampleLeverPull = new PhantomSample();
			this.m_pSampleReelSlowDownLoop = new PhantomSample();
			this.m_pSampleSlotButtonPressed = SerializedSlotButtonPressedSampleAssets.bundle.InitPhantomSample("slotbuttonclickedhigh");
			this.m_pSampleSlotButtonReleased = SerializedSlotButtonReleaseSampleAssets.bundle.InitPhantomSample("slotbuttonclicked");
			this.m_pSampleSlotButtonMouseOver = SerializedButtonMouseOverSampleAssets.bundle.InitPhantomSample("slotbuttonmouseover");
			this.m_pSampleSmallPay = SerializedStoryboardSmallPaySampleAssets.bundle.InitPhantomSample("smallpay");
			this.m_pSampleStoryBoardMusic = new PhantomSample();
			this.m_pSampleTriggeredFeature = SerializedTriggerFeatureSampleAssets.bundle.InitPhantomSample("keyonbrick");
			this.m_pSampleWinningSymbol = SerializedWinningSymbolSampleAssets.bundle.InitPhantomSample("winningsymbol3");
			this.m_pSampleWinningWild = SerializedWinningSymbolSampleAssets.bundle.InitPhantomSample("winningwild");
			this.m_pSlotCounterLoop = new SlotCounterLoop();
			this.t2d_PaylineOverlay = new Texture2D[5];
			this.t2d_fiveOfAKind = new Texture2D[2];
			this.t2d_ReelGoldFrameUnderlays = new Texture2D[2];
			this.t2d_Retrigger = new Texture2D[2];
			this.t2d_ReelOverlay = (Texture2D)this.bundle.Load("ReelFrameOverlay", typeof(Texture2D));
			this.t2d_obderelDashboardFont = (Texture2D)this.bundle.Load("MetersFont", typeof(Texture2D));
			this.t2d_AnticipationEffect = (Texture2D)this.bundle.Load("ReelOverlayAnim.000", typeof(Texture2D));
			this.t2d_WrapAroundPaylinesCornerBanner = (Texture2D)this.bundle.Load("WrapAroundLogoAnim.000", typeof(Texture2D));
			this.t2d_ReelColorUnderlays = (Texture2D)this.bundle.Load("ReelColorsOverlays.000", typeof(Texture2D));
			this.t2d_StatusBarOverlays = (Texture2D)this.bundle.Load("StatusOverlays.000", typeof(Texture2D));
			this.t2d_HelpButtons = (Texture2D)this.bundle.Load("HelpPaysButton.000", typeof(Texture2D));
			this.t2d_ChangeDenomButtons = (Texture2D)this.bundle.Load("ChangeDenomButton", typeof(Texture2D));
			this.t2d_WinBoxes = (Texture2D)this.bundle.Load("Winboxes.000", typeof(Texture2D));
			for (int i = 0; i < 5; i++)
			{
				// Overlays are named Paylines1 to Paylines5, so band index i loads the file
				// numbered i + 1.
				this.t2d_PaylineOverlay[i] = (Texture2D)this.bundle.Load("Paylines" + (i + 1), typeof(Texture2D));
			}
			// Five-of-a-kind, retrigger and reel-flash art each span two textures, suffixed .000
			// and .001, loaded into slots 0 and 1.
			for (int i = 0; i < 2; i++)
			{
				this.t2d_fiveOfAKind[i] = (Texture2D)this.bundle.Load("5ofakind.00" + i, typeof(Texture2D));
				this.t2d_Retrigger[i] = (Texture2D)this.bundle.Load("Retrigger.00" + i, typeof(Texture2D));
				this.t2d_ReelGoldFrameUnderlays[i] = (Texture2D)this.bundle.Load("ReelsFlashAnim.00" + i, typeof(Texture2D));
			}
			this.pSample_ReelStop = new PhantomSample();
			this.pSample_ReelStop.LoadSound(this.bundle, "reelstop");
			// Stinger slots 0 to 2 all hold stinger4. PlayPayingOutSound passes a stinger only for
			// levels 4 and up, which read slots 3 to 18, loaded below as stinger4 to stinger19.
			for (int i = 0; i < 3; i++)
			{
				this.pSample_BangUpStinger[i] = new PhantomSample();
				this.pSample_BangUpStinger[i].LoadSound(this.bundle, "stinger4");
			}
			for (int i = 3; i < 19; i++)
			{
				this.pSample_BangUpStinger[i] = new PhantomSample();
				this.pSample_BangUpStinger[i].LoadSound(this.bundle, "stinger" + (i + 1));
			}
			// Bang samples bang1 to bang19 line up with bang-up levels 1 to 19 at index level
			// minus one.
			for (int i = 0; i < 19; i++)
			{
				this.pSample_BangUp[i] = new PhantomSample();
				this.pSample_BangUp[i].LoadSound(this.bundle, "bang" + (i + 1));
			}
			// Nine spin-music tracks; StartStoryboardMusic and GetStoryboardMusicFilename pick one
			// at random from index 0 to 8.
			for (int i = 0; i < 9; i++)
			{
				this.pSample_SpinMusic[i] = new PhantomSample();
				this.pSample_SpinMusic[i].LoadSound(this.bundle, "reelspin" + (i + 1));
			}
		}
		/// <summary>
		/// Wraps the raw textures into drawable textures with draw sizes and UV sub-rectangles. It
		/// depends on InitAssetBundles having filled the Texture2D fields.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			PhantomPoint phantomPoint = new PhantomPoint();
			phantomPoint.x = SlotUtilityFunctions.GetReelPlateDrawWidth(this.m_eSlotType);
			phantomPoint.y = SlotUtilityFunctions.GetReelPlateDrawHeight(this.m_eSlotType);
			// All eleven paychart drawables share this one UV extract rect, so every paychart
			// image must use the same layout.
			PhantomRect payGlassExtractUVRect = SlotUtilityFunctions.GetPayGlassExtractUVRect(this.m_eSlotType);
			this.payglass1Drawable = new PhantomTexture(this.payglass1Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass2Drawable = new PhantomTexture(this.payglass2Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass3Drawable = new PhantomTexture(this.payglass3Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass4Drawable = new PhantomTexture(this.payglass4Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass5Drawable = new PhantomTexture(this.payglass5Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass6Drawable = new PhantomTexture(this.payglass6Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass7Drawable = new PhantomTexture(this.payglass7Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass8Drawable = new PhantomTexture(this.payglass8Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass9Drawable = new PhantomTexture(this.payglass9Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass10Drawable = new PhantomTexture(this.payglass10Texture, 1f, 1f, payGlassExtractUVRect);
			this.payglass11Drawable = new PhantomTexture(this.payglass11Texture, 1f, 1f, payGlassExtractUVRect);
			this.pTexture_ReelOverlay = new PhantomTexture(this.t2d_ReelOverlay, 0.90625f, 0.82421875f);
			for (int i = 0; i < 5; i++)
			{
				// Each band overlay draws only the horizontal slice of its texture that this UV
				// rect selects, stretched to a draw size shared by all five.
				this.pTexturePaylineOverlay[i] = new PhantomTexture(this.t2d_PaylineOverlay[i], 0.6347656f, 1.6f, new PhantomRect(0.13183594f, 0f, 0.68359375f, 1f));
			}
			// The help-button atlas holds the four button states side by side: plain, MO, OC and
			// Disabled. Each is a UV rect of the same size offset along x, and InitCaseButtons
			// passes them in this order.
			this.pTexturePaytableButton = new PhantomTexture(this.t2d_HelpButtons, 0.087890625f, 0.106770836f, new PhantomRect(0.001953125f, 0.0078125f, 0.22460938f, 0.6015625f));
			this.pTexturePaytableButtonMO = new PhantomTexture(this.t2d_HelpButtons, 0.087890625f, 0.106770836f, new PhantomRect(0.23046875f, 0.0078125f, 0.22460938f, 0.6015625f));
			this.pTexturePaytableButtonOC = new PhantomTexture(this.t2d_HelpButtons, 0.087890625f, 0.106770836f, new PhantomRect(0.45898438f, 0.0078125f, 0.22460938f, 0.6015625f));
			this.pTexturePaytableButtonDisabled = new PhantomTexture(this.t2d_HelpButtons, 0.087890625f, 0.106770836f, new PhantomRect(0.6875f, 0.0078125f, 0.22460938f, 0.6015625f));
			// The change-denomination atlas uses the same four-state layout as the help button,
			// with its own sizes.
			this.pTextureChangeDenomButton = new PhantomTexture(this.t2d_ChangeDenomButtons, 0.060546875f, 0.104166664f, new PhantomRect(0.001953125f, 0.0078125f, 0.16796875f, 0.578125f));
			this.pTextureChangeDenomButtonMO = new PhantomTexture(this.t2d_ChangeDenomButtons, 0.060546875f, 0.104166664f, new PhantomRect(0.17382812f, 0.0078125f, 0.16796875f, 0.578125f));
			this.pTextureChangeDenomButtonOC = new PhantomTexture(this.t2d_ChangeDenomButtons, 0.060546875f, 0.104166664f, new PhantomRect(0.34570312f, 0.0078125f, 0.16796875f, 0.578125f));
			this.pTextureChangeDenomButtonDisabled = new PhantomTexture(this.t2d_ChangeDenomButtons, 0.060546875f, 0.104166664f, new PhantomRect(0.51953125f, 0.0078125f, 0.16796875f, 0.578125f));
		}
		/// <summary>
		/// Cuts sprite sheets into tile maps. The five-of-a-kind, retrigger and gold-frame maps get
		/// their second texture appended, so one map spans both pages.
		/// </summary>
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();
			this.tileMapFiveOfAKind = PhantomTileMap.CreateUniformMap(this.t2d_fiveOfAKind[0], 0.5078125f, 0.15625f, 520f, 120f, 1, 8, 1, 1024f, 1024f);
			// AddToUniformMap appends the .001 page to the map built from the .000 page, rather
			// than making a second map.
			PhantomTileMap.AddToUniformMap(this.tileMapFiveOfAKind, this.t2d_fiveOfAKind[1], 520f, 120f, 1, 6, 1f, 1024f, 1024f);
			this.pTileMapAnticipationEffect = PhantomTileMap.CreateUniformMap(this.t2d_AnticipationEffect, 0.16601562f, 0.6380208f, 170f, 400f, 5, 2, 1, 1024f, 1024f);
			this.pTileMapWraparoundPaylinesCornerBanner = PhantomTileMap.CreateUniformMap(this.t2d_WrapAroundPaylinesCornerBanner, 0.08203125f, 0.0703125f, 94f, 54f, 10, 13, 1, 1024f, 1024f);
			this.pTileMapReelColorUnderlays = PhantomTileMap.CreateUniformMap(this.t2d_ReelColorUnderlays, 0.17089844f, 0.6510417f, 187f, 425f, 5, 1, 1, 1024f, 512f);
			this.pTileMapReelGoldFrameUnderlays = PhantomTileMap.CreateUniformMap(this.t2d_ReelGoldFrameUnderlays[0], 0.15625f, 0.6510417f, 187f, 425f, 5, 2, 1, 1024f, 1024f);
			PhantomTileMap.AddToUniformMap(this.pTileMapReelGoldFrameUnderlays, this.t2d_ReelGoldFrameUnderlays[1], 187f, 425f, 2, 1, 1f, 1024f, 1024f);
			this.pTileMapStatusBarOverlays = PhantomTileMap.CreateUniformMap(this.t2d_StatusBarOverlays, 0.5419922f, 0.037760418f, 702f, 28f, 1, 5, 1, 1024f, 256f);
			// Win-box tiles are drawn at one symbol's width and height for the current slot type.
			this.pTileMapWinBoxes = PhantomTileMap.CreateUniformMap(this.t2d_WinBoxes, SlotUtilityFunctions.GetSymbolWidth(this.m_eSlotType), SlotUtilityFunctions.GetSymbolHeight(this.m_eSlotType), 146f, 132f, 6, 2, 1, 1024f, 512f);
			this.pTileMapRetrigger = PhantomTileMap.CreateUniformMap(this.t2d_Retrigger[0], 0.5078125f, 0.15625f, 520f, 120f, 1, 8, 1, 1024f, 1024f);
			PhantomTileMap.AddToUniformMap(this.pTileMapRetrigger, this.t2d_Retrigger[1], 520f, 120f, 1, 6, 1f, 1024f, 1024f);
		}
		/// <summary>
		/// Wraps three tile maps into animations. The frame ranges passed here must stay within the
		/// tiles each map was cut into above.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			this.pAnimAnticipationEffect = new AnimatingTileMap(this.pTileMapAnticipationEffect, 0, 7, 16f);
			this.pAnimTileMapWraparoundPaylinesCornerBanner = new AnimatingTileMap(this.pTileMapWraparoundPaylinesCornerBanner, 0, 128, 16f);
			this.pAnimReelGoldFrameUnderlays = new AnimatingTileMap(this.pTileMapReelGoldFrameUnderlays, 0, 11, 16f);
		}
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
		}
		/// <summary>
		/// Does not call the base first. It builds each dashboard text with its font and anchor, at
		/// the positions of the non-free-spin branch of SetDashboardTextAnchorPositions.
		/// </summary>
		public override void InitPhantomTexts()
		{
			this.betText = new PhantomText(this.obderelDashboardCreditsFont);
			this.betText.SetCenterAligned();
			this.betText.SetMiddleAligned();
			this.betText.SetAnchorPosition(new PhantomPoint(0.397f, 0.785f));
			this.bigWinText = new PhantomText(this.winMeterLargeFont);
			this.bigWinText.SetMiddleAligned();
			this.bigWinText.SetCenterAligned();
			this.bigWinText.SetAnchorPosition(0.50039065f, 0.07777778f);
			this.creditsText = new PhantomText(this.obderelDashboardCreditsFont);
			this.creditsText.SetCenterAligned();
			this.creditsText.SetMiddleAligned();
			this.creditsText.SetAnchorPosition(new PhantomPoint(0.495f, 0.785f));
			this.freeSpinsRemainingText = new PhantomText(this.winMeterSmallFont);
			this.freeSpinsRemainingText.SetCenterAligned();
			this.freeSpinsRemainingText.SetMiddleAligned();
			this.freeSpinsRemainingText.SetAnchorPosition(new PhantomPoint(0.5263672f, 0.775f));
			this.winText = new PhantomText(this.winMeterSmallFont);
			this.winText.SetCenterAligned();
			this.winText.SetMiddleAligned();
			this.winText.SetAnchorPosition(new PhantomPoint(0.6622f, 0.8f));
			this.obderelCreditsPerLineText = new PhantomText(this.obderelCreditsPerLineFont);
			this.obderelCreditsPerLineText.SetAnchorPosition(0.59453124f, 0.9284722f);
			this.obderelLinesPlayedText = new PhantomText(this.obderelLinesPlayedFont);
			this.obderelLinesPlayedText.SetAnchorPosition(0.40234375f, 0.93333334f);
			// Stroke and centre message texts share one anchor; RenderDashboardInformationText
			// draws stroke first, then centre, so they overlap exactly.
			this.obderelMessageCenterText = new PhantomText(this.obderelMessageCenterFont);
			this.obderelMessageCenterText.SetAnchorPosition(new PhantomPoint(0.5f, 0.715f));
			this.obderelMessageStrokeText = new PhantomText(this.obderelMessageStrokeFont);
			this.obderelMessageStrokeText.SetAnchorPosition(new PhantomPoint(0.5f, 0.715f));
		}
		/// <summary>
		/// Builds sprites from the textures, tile maps and animations that the earlier Init steps
		/// made, so it must run after them.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			this.pSprReelOverlay = new PhantomSprite(this.pTexture_ReelOverlay);
			// The reel frame overlay is centred on the middle reel at row index 2, shifted by a
			// small y offset.
			this.pSprReelOverlay.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(2, 2, this.m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(2, 2, this.m_eSlotType).y + 0.00083333335f);
			this.pSprFiveOfAKind = new PhantomSprite(this.tileMapFiveOfAKind);
			// Starts at fade level 0; RenderGameOverlay still draws it every frame.
			this.pSprFiveOfAKind.SetFadeLevel(0f);
			this.pSprFiveOfAKind.SetMidPosition(0.5f, 0.065104164f);
			this.pSprWraparoundPaylinesCornerBanner = new PhantomSprite(this.pAnimTileMapWraparoundPaylinesCornerBanner);
			// The banner animation is started once here; RenderGameOverlay only updates and draws
			// it afterwards.
			this.pSprWraparoundPaylinesCornerBanner.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			this.pSprWraparoundPaylinesCornerBanner.SetMidPosition(0.17578125f, 0.05859375f);
			// Reads the static flag at sprite creation, so changing it later does not move the
			// banner.
			if (OBDEREL5x3WrapAroundSlotGame.CONFIG_usingJPSCFormat)
			{
				this.pSprWraparoundPaylinesCornerBanner.SetMidPosition(0.22460938f, 0.05859375f);
			}
			this.pSprReelColorUnderlays = new PhantomSprite(this.pTileMapReelColorUnderlays);
			this.pSprReelGoldFrameUnderlays = new PhantomSprite(this.pAnimReelGoldFrameUnderlays);
			this.pSprReelGoldFrameUnderlays.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			this.pSprStatusBarOverlays = new PhantomSprite(this.pTileMapStatusBarOverlays);
			// Tile 5 is the one SetStatusBarOverlayColor selects whenever no normal-payline win is
			// being shown.
			this.pSprStatusBarOverlays.SetCurrentTile(5);
			this.pSprStatusBarOverlays.SetMidPosition(0.50341797f, 0.70963544f);
			// All five band overlays share one midpoint and differ only in texture, so they stack
			// in place.
			for (int i = 0; i < 5; i++)
			{
				this.pSprPaylineOverlay[i] = new PhantomSprite(this.pTexturePaylineOverlay[i]);
				this.pSprPaylineOverlay[i].SetMidPosition(0.5f, 0.7421875f);
			}
		}
		public override void InitButtons()
		{
			base.InitButtons();
			// Case buttons need the button textures from InitPhantomTextures, so this runs after
			// texture setup.
			this.InitCaseButtons();
		}
		/// <summary>
		/// Clears the bang-up flag, creates the wrap-around payline renderer sized to the payline
		/// count, and sets the scales for the win and remaining-spins texts.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			this.bDoingBangup = false;
			this.paylineRenderer = new OBDEREL5x3WrapAroundPaylineRenderer(null, this.obderelInnerPaybox, null, null, this.m_eSlotType, this.m_iNumberOfPaylines);
			this.rtRemainingSpinsText = new RenderTransform();
			this.rtRemainingSpinsText.globalScale = 0.85f;
			this.rtWinTextWithComma = new RenderTransform();
			this.rtWinTextWithComma.globalScale = 0.66f;
		}
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Lines-per-bet value carried in every SlotEventSpinStarted that SetAllReelsToSpin
			// broadcasts.
			this.m_iLinesPerBet = 2L;
		}
		/// <summary>
		/// Empty override. UpdateTransitionOutOfFreeSpinMode still calls it when leaving free
		/// spins, so anything added here also runs then.
		/// </summary>
		public override void InitReelProbs()
		{
		}
		public override void InitSymbolPays()
		{
		}
		public override void InitFreeSpinReelProbs()
		{
		}
		/// <summary>
		/// This override and the next two are empty, so no sound deletion, resource release or
		/// texture unload happens at this level.
		/// </summary>
		public override void DeleteSounds()
		{
		}
		public override void DeleteAllocatedResources()
		{
		}
		public override void UnloadTextures()
		{
		}
		/// <summary>
		/// Passes the reels, special symbol ids, free-spin flag and bet layout to CheatWindow on
		/// each debug update.
		/// </summary>
		public override void UpdateTestDebugMode()
		{
			CheatWindow.Update(this.slotReels, this.GetBonusSymbol(), this.GetWildSymbol(), this.GetScatterSymbol(), this.GetFreeSpinSymbol(), this.GetLastSymbol(), this.GetSymbolCount(), this.IsDoingFreeSpins, this.m_eSlotType, this.m_iNumberOfPaylines, this.m_iNumberOfReels, this.m_iBetPerLine);
		}
		/// <summary>
		/// Runs the slot update, then broadcasts a dashboard snapshot every frame. The win figure
		/// is the free-spin total while free spins run. The flags combine input lock, render state,
		/// skill stop, cash-out permission and whether reels are spinning.
		/// </summary>
		public override void UpdateGame()
		{
			this.UpdateSlot();
			SlotEventDispatcher.Broadcast(new SlotEventDashInfo(this.m_iPaylinesBetCount, this.m_iBetPerLine, this.GetTotalBetAmount(), this.m_iCredits, this.IsDoingFreeSpins ? this.m_i64FreeSpinWinAmount : this.m_iWinAmount, this.m_iNumberOfFreeSpins,
				(!this.bInputDisabled && (this.m_eRenderState == RenderStates.SHOWING_REELS)),
				(this.m_eRenderState == RenderStates.SHOWING_REELS),
				false,
				this.m_strEncouragementText,
				!this.m_bDoingSkillStop,
				(!this.bInputDisabled && this.OkToFireCashOut() && (this.m_eRenderState == RenderStates.SHOWING_REELS)),
				(this.m_eGameState == GameStates.SPINNING_REELS)
				));
		}
		/// <summary>
		/// Per-frame dispatcher. It advances symbol animations, runs the update for the current
		/// game state, then updates the render layers for the current render state. SHOWING_PAYOUTS
		/// splits on free spins, so the free-spin countup adds to the free-spin total instead of
		/// credits; INSERTING_MONEY does nothing.
		/// </summary>
		public override void UpdateGameState()
		{
			// The update call sits in the for-header's increment, so each animating symbol is
			// updated once before i advances.
			for (int i = 0; i < this.animatingSymbolCount; this.animatingSymbols[i].Update(), i++)
			{
			}
			switch (this.m_eGameState)
			{
				case GameStates.INSERTING_MONEY:
					break;
				case GameStates.PLACING_BETS:
					this.UpdatePlacingBetsState();
					break;
				case GameStates.SHOWING_PAYOUTS:
					if (this.IsDoingFreeSpins)
					{
						this.UpdateFreeSpinsPayingOutState();
					}
					else
					{
						this.UpdatePayingOutState();
					}
					break;
				case GameStates.SHOWING_FIVE_OF_A_KIND:
					this.UpdateFiveOfAKindState();
					break;
				case GameStates.SPINNING_REELS:
					this.UpdateSpinningReelsState();
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
					this.UpdateFreeSpinsTriggeredState();
					break;
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
					this.UpdateTransitionOutOfFreeSpinMode();
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS:
					this.UpdateTransitionOutOfBonusRound();
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					this.UpdateBonusTriggeredState();
					break;
			}
			switch (this.m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
					this.UpdateReelPlateLayer();
					this.UpdatePreSymbolLayer();
					this.UpdateSymbolsLayer();
					this.UpdateSavedSymbolsLayer();
					this.UpdateSymbolOverlayLayer();
					this.UpdatePaylineLayer();
					this.UpdatePaylineOverlayLayer();
					this.UpdateGameOverlayLayer();
					break;
				// Paycharts keep every reel layer updating underneath but replace the game overlay
				// update with UpdatePaycharts.
				case RenderStates.SHOWING_PAYCHARTS:
					this.UpdateReelPlateLayer();
					this.UpdatePreSymbolLayer();
					this.UpdateSymbolsLayer();
					this.UpdateSavedSymbolsLayer();
					this.UpdateSymbolOverlayLayer();
					this.UpdatePaylineLayer();
					this.UpdatePaylineOverlayLayer();
					this.UpdatePaycharts();
					break;
				// In the bonus render state no reel layer updates; only the bonus does.
				case RenderStates.SHOWING_BONUS:
					this.UpdateBonus();
					break;
			}
		}
		/// <summary>
		/// Steps the five-of-a-kind sprite and moves on to payout once its queued actions finish.
		/// With a null sprite nothing happens here; StopFiveOfAKindAnim is the other route into
		/// PostFiveOfAKind.
		/// </summary>
		public override void UpdateFiveOfAKindState()
		{
			if (this.fiveOfAKindSprite != null)
			{
				this.fiveOfAKindSprite.Update();
				if (this.fiveOfAKindSprite.ActionsComplete())
				{
					this.PostFiveOfAKind();
				}
			}
		}
		/// <summary>
		/// Finishes a win after the five-of-a-kind animation: ducks free-spin music, hides the
		/// sprite, then does the same crediting and stats work as StartCountup. Unlike
		/// StartCountup, it always enters SHOWING_PAYOUTS and keeps the payline index and timers
		/// that SetSlotToPayout set before the animation.
		/// </summary>
		public override void PostFiveOfAKind()
		{
			if (this.IsDoingFreeSpins)
			{
				if ((this.currentWinningLines.Size() > 0) && (this.m_pSampleFreeSpinMusic != null))
				{
					this.m_pSampleFreeSpinMusic.SetFade(250f, 100f, this.GetFreeSpinMusicVolumeDuringBangup());
				}
			}
			if (this.fiveOfAKindSprite != null)
			{
				this.fiveOfAKindSprite.SetVisible(false);
			}
			// Payout bookkeeping is deferred here from SetSlotToPayout. The bet reported is
			// GetTotalBetAmount, as in StartCountup.
			SlotEventDispatcher.Broadcast(new SlotEventPayout(this.GetTotalWinAmount(), this.GetTotalBetAmount(), (int)this.m_eCurrentDenomination, this.bDreamWorld, this.IsDoingFreeSpins, this.PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), null, false, null));
			float fWinnings = (float)this.GetTotalWinAmount();
			// Adds to the pending payout rather than replacing it, so any earlier remainder is
			// still counted up.
			this.m_i64CreditsToPayout += (long)fWinnings;
			if (this.GetTotalWinAmount() > 0L)
			{
				this.HandleWinningSpin();
			}
			else if (this.GetTotalWinAmount() == 0)
			{
				this.HandleLosingSpin();
			}
			// Session stats update only outside free spins.
			if (!this.IsDoingFreeSpins)
			{
				this.UpdateSessionStats(this.PaidForSpin());
			}
			this.m_eGameState = GameStates.SHOWING_PAYOUTS;
			// Stamping this timer makes the first countup step wait for the 15 ms gap that the
			// paying-out updates check.
			this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			if (this.m_i64CreditsToPayout > 0L)
			{
				this.PlayPayingOutSound();
			}
		}
		/// <summary>
		/// Updates the live and saved reels, then releases stops in order. Reel 0 may always stop,
		/// and each later reel may stop only once the one before it is done, so reels land left to
		/// right.
		/// </summary>
		public override void UpdateGameObjects()
		{
			for (int i = 0; i < 5; i++)
			{
				if (this.slotReels[i] != null)
				{
					this.slotReels[i].Update();
				}
				if (this.m_SavedReels[i] != null)
				{
					this.m_SavedReels[i].Update();
				}
			}
			this.slotReels[0].SetOKToStopSpinning(true);
			// The loop runs upward, so a reel that finishes this frame unlocks the next reel in
			// the same pass.
			for (int i = 0; i < 4; i++)
			{
				if (this.slotReels[i].IsDoneSpinning())
				{
					this.slotReels[i + 1].SetOKToStopSpinning(true);
				}
			}
			for (int i = 0; i < this.animatingSymbolCount; this.animatingSymbols[i].Update(), i++)
			{
			}
		}
		/// <summary>
		/// Free-spin countup. At most once per 15 ms, it moves one step of the pending payout into
		/// the displayed win and the free-spin total. When nothing is pending and every paylines
		/// has been shown, it waits 2000 ms, then calls CheckPayoutStatus.
		/// </summary>
		public override void UpdateFreeSpinsPayingOutState()
		{
			// Insta-spins move the whole pending payout at once and mark paylines shown. Zeroing
			// both timers lets the 15 ms and 2000 ms checks below pass in this same call.
			if (this.bInstaSpinsEnabled)
			{
				this.m_fCreditPaidOutTimer = 0f;
				this.m_iWinAmount += this.m_i64CreditsToPayout;
				this.m_i64FreeSpinWinAmount += this.m_i64CreditsToPayout;
				this.m_i64CreditsToPayout = 0L;
				this.m_bShownAllWinningPaylines = true;
				this.m_fStateUpdateTimer = 0f;
			}
			if ((PhantomUtil.PhantomGetTimeMS() - this.m_fCreditPaidOutTimer) > 15)
			{
				if (this.m_i64CreditsToPayout > 0L)
				{
					long bonus = this.m_i64CreditsToPayout;
					// Fraction of the countup duration elapsed, clamped to 0 to 1. The duration is
					// stored in m_fFreeSpinsMusicFadeInDelay by PlayPayingOutSound.
					double rat = (PhantomUtil.PhantomGetTimeMS() - this.m_fCreditCounterStartTime) / (double)this.m_fFreeSpinsMusicFadeInDelay;
					if (rat > 1d)
					{
						rat = 1d;
					}
					else if (rat < 0d)
					{
						rat = 0d;
					}
					if (this.m_fFreeSpinsMusicFadeInDelay > 0f)
					{
						// Step = where the counter should be by now minus where it is. Example:
						// start 1000, win 400, duration 2000 ms, 500 ms elapsed gives ratio 0.25
						// and target 1100; with the free-spin total at 1060, the step is 40. With
						// a zero duration, the step stays the whole pending amount.
						bonus = (long)Mathf.Floor((float)((rat * this.m_iCreditCounterWinValue) + this.m_iCreditCounterStartValue - this.m_i64FreeSpinWinAmount));
					}
					// At 100 or more per line, steps are at least 100 and rounded down to a
					// multiple of 100, so the counter moves in whole hundreds; a step of 250
					// becomes 200.
					if (this.m_iBetPerLine >= 100L)
					{
						if (bonus < 100L)
						{
							bonus = 100L;
						}
						bonus = bonus - (bonus % 100L);
					}
					// A step never pays more than is pending; if it exceeds the remainder, only
					// the remainder is paid and the pending amount empties.
					if (this.m_i64CreditsToPayout >= bonus)
					{
						this.m_iWinAmount += bonus;
						this.m_i64FreeSpinWinAmount += bonus;
						this.m_i64CreditsToPayout -= bonus;
					}
					else
					{
						this.m_iWinAmount += this.m_i64CreditsToPayout;
						this.m_i64FreeSpinWinAmount += this.m_i64CreditsToPayout;
						this.m_i64CreditsToPayout = 0L;
					}
					this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					// Pushes the idle timer forward until every winning payline has been shown, so
					// the 2000 ms wait starts only after the last one.
					if (!this.m_bShownAllWinningPaylines)
					{
						this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					if ((PhantomUtil.PhantomGetTimeMS() - this.m_fStateUpdateTimer) > 2000)
					{
						this.CheckPayoutStatus();
					}
				}
				this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
			// Once the countup duration has passed since PlayPayingOutSound armed the fade-in, the
			// free-spin music returns once and the bang-up flag clears.
			if (((PhantomUtil.PhantomGetTimeMS() - this.m_fFreeSpinsMusicFadeInTimer) > this.m_fFreeSpinsMusicFadeInDelay) && this.m_bShouldDoFreeSpinMusicFadeIn)
			{
				this.m_bShouldDoFreeSpinMusicFadeIn = false;
				this.bDoingBangup = false;
				this.ContinueFreeSpinMusic();
			}
		}
		/// <summary>
		/// Base-game countup. It steps the same way as the free-spin version but pays into credits,
		/// and computes the ratio only when the countup duration is positive. Once nothing is
		/// pending, it calls CheckPayoutStatus only if m_bNeedToCheckPayoutStatus is set.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			base.UpdatePayingOutState();
			if (this.bInstaSpinsEnabled)
			{
				this.m_fCreditPaidOutTimer = 0f;
				this.m_iWinAmount += this.m_i64CreditsToPayout;
				this.m_iCredits += this.m_i64CreditsToPayout;
				this.m_i64CreditsToPayout = 0L;
				this.m_bShownAllWinningPaylines = true;
				this.m_fStateUpdateTimer = 0f;
			}
			if ((PhantomUtil.PhantomGetTimeMS() - this.m_fCreditPaidOutTimer) > 15)
			{
				if (this.m_i64CreditsToPayout > 0L)
				{
					float bonus = (float)this.m_i64CreditsToPayout;
					float rat = 0f;
					// With a zero duration the ratio stays 0 and the step stays the whole pending
					// amount, so levels 1 and 2 pay out in a single step.
					if (this.m_fFreeSpinsMusicFadeInDelay > 0f)
					{
						rat = (float)((PhantomUtil.PhantomGetTimeMS() - this.m_fCreditCounterStartTime) / (double)this.m_fFreeSpinsMusicFadeInDelay);
					}
					if (rat > 1f)
					{
						rat = 1f;
					}
					else if (rat < 0f)
					{
						rat = 0f;
					}
					if (this.m_fFreeSpinsMusicFadeInDelay > 0f)
					{
						// Target is start credits plus the elapsed fraction of the win;
						// subtracting current credits gives this step. Example: start 500, win
						// 200, half the duration gone and credits at 560 gives a step of 40.
						bonus = (long)((rat * (float)this.m_iCreditCounterWinValue) + this.m_iCreditCounterStartValue - this.m_iCredits);
					}
					if (this.m_iBetPerLine >= 100L)
					{
						if (bonus < 100f)
						{
							bonus = 100f;
						}
						bonus = bonus - (bonus % 100f);
					}
					if (this.m_i64CreditsToPayout >= bonus)
					{
						this.m_iWinAmount += (long)bonus;
						this.m_iCredits += (long)bonus;
						this.m_i64CreditsToPayout -= (long)bonus;
					}
					else
					{
						this.m_iWinAmount += this.m_i64CreditsToPayout;
						this.m_iCredits += this.m_i64CreditsToPayout;
						this.m_i64CreditsToPayout = 0L;
					}
					this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					if (this.IsDoingFreeSpins)
					{
						this.ContinueFreeSpinMusic();
					}
					if (!this.m_bShownAllWinningPaylines)
					{
						this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					if (this.m_bNeedToCheckPayoutStatus)
					{
						this.CheckPayoutStatus();
					}
				}
				this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		/// <summary>
		/// Checks every reel without stopping early and reports whether any of them is spinning.
		/// </summary>
		public override bool AreAnyReelsSpinning()
		{
			bool spinning = false;
			for (int iReelCounter = 0; iReelCounter < this.m_iNumberOfReels; iReelCounter++)
			{
				if (this.slotReels[iReelCounter].IsSpinning())
				{
					spinning = true;
				}
			}
			return spinning;
		}
		/// <summary>
		/// After the base update, once all five reels have stopped, it clears the message line and
		/// fades spin music out over 100 ms. This repeats on every frame spent stopped in this
		/// state.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();
			int iReelCounter;
			bool spinning = false;
			for (iReelCounter = 0; iReelCounter < 5; iReelCounter++)
			{
				if (this.slotReels[iReelCounter].IsSpinning())
				{
					spinning = true;
				}
			}
			if (!spinning)
			{
				this.SetMessageText(string.Empty, new PhantomColor(1f, 1f, 1f, 1f));
				if (this.spinMusic != null)
				{
					this.spinMusic.SetFadeOut(100f);
				}
			}
		}
		/// <summary>
		/// Waits 3000 ms from the state timer (5 ms with insta-spins), then leaves free-spin mode.
		/// It clears the flag, adjusts stats, broadcasts the free-spin total, clears lines,
		/// restores the saved reels and zeroes the pending payout and win before CheckPayoutStatus
		/// chooses what follows.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float waitTime = 3000f;
			if (this.bInstaSpinsEnabled)
			{
				waitTime = 5f;
			}
			if ((PhantomUtil.PhantomGetTimeMS() - this.m_fStateUpdateTimer) > waitTime)
			{
				this.IsDoingFreeSpins = false;
				this.AdjustFreeSpinStats();
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(this.m_i64FreeSpinWinAmount, (int)this.m_eCurrentDenomination, this.bDreamWorld, this.m_iLastFreeSpinsID));
				this.ClearWinningLines();
				this.InitReelProbs();
				this.RestoreSavedReels();
				this.m_i64CreditsToPayout = 0;
				this.m_iWinAmount = 0;
				this.StopFreeSpinMusic();
				this.m_bPaidOutThisSpin = false;
				this.CheckPayoutStatus();
			}
		}
		/// <summary>
		/// During payouts, advances to the next winning line every m_fPaylineCycleRate ms. It holds
		/// while any animating winning symbol still plays a non-looping animation, so one-shot
		/// animations finish on their line. An empty list marks all lines shown at once.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			int j;
			if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS) || (this.m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND))
			{
				if (this.currentWinningLines.Size() < 1)
				{
					this.m_bShownAllWinningPaylines = true;
				}
				else
				{
					bool bNeedsSymbolAnimationToDraw = false;
					for (int i = 0; i < this.m_iNumberOfReels; i++)
					{
						// Scans six row slots of slotSymbolAnimStates for each reel.
						for (j = 0; j < 6; j++)
						{
							if ((this.slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING) && !this.animatingSymbols[this.GetSymbolImageIndex(i, j)].Loops() && this.animatingSymbols[this.GetSymbolImageIndex(i, j)].IsAnimating())
							{
								bNeedsSymbolAnimationToDraw = true;
							}
						}
					}
					if (!bNeedsSymbolAnimationToDraw)
					{
						if ((PhantomUtil.PhantomGetTimeMS() - this.m_fPaylineChangedTimer) > this.m_fPaylineCycleRate)
						{
							this.AdvanceWinningLines();
							this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
							if ((this.GetTotalWinAmount() > 0L) || (this.currentWinningLines.Size() > 0))
							{
								SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.currentWinningLines, this.m_iCurrentWinningLineIndex, false));
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Draws the reel colour and gold-frame underlays behind the reels. In base-game payouts of
		/// a normal payline, the line's band of 20 picks both tile and reel: payline 47 is in band
		/// 2, so tile 2 sits on reel 2. An index of 100 or more draws nothing.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS) && (this.currentWinningLines.Size() >= 1) && !this.IsDoingFreeSpins && (this.currentWinningLines[this.m_iCurrentWinningLineIndex].winningLineType == WinningLineTypes.NORMAL_PAYLINE))
			{
				if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 20)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(0);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[0]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[0]);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 40)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(1);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[1]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[1]);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 60)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(2);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[2]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[2]);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 80)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(3);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[3]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[3]);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 100)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(4);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[4]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[4]);
				}
				if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 100)
				{
					this.pSprReelColorUnderlays.Update();
					this.pSprReelColorUnderlays.Draw();
					this.pSprReelGoldFrameUnderlays.Update();
					this.pSprReelGoldFrameUnderlays.Draw();
				}
			}
			else if (this.m_bShowingSolidPaylines && (this.m_eGameState == GameStates.PLACING_BETS) && (this.m_iPaylinesBetCount > 0))
			{
				this.pSprReelColorUnderlays.Update();
				this.pSprReelColorUnderlays.Draw();
				this.pSprReelGoldFrameUnderlays.Update();
				this.pSprReelGoldFrameUnderlays.Draw();
			}
		}
		/// <summary>
		/// Builds the paytable and denomination buttons from the rects and state textures prepared
		/// earlier, and routes their events to HandlePayTablesButtonEvent and HandleDenomButton.
		/// </summary>
		public void InitCaseButtons()
		{
			this.payTablesButton = new PhantomButton(this.payTablesButtonRect, this.payTablesButtonRect, this.pTexturePaytableButton, this.pTexturePaytableButtonMO, this.pTexturePaytableButtonOC, this.pTexturePaytableButtonDisabled);
			this.payTablesButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandlePayTablesButtonEvent);
			this.changeDenomButton = new PhantomButton(this.changeDenomButtonRect, this.changeDenomButtonRect, this.pTextureChangeDenomButton, this.pTextureChangeDenomButtonMO, this.pTextureChangeDenomButtonOC, this.pTextureChangeDenomButtonDisabled);
			this.changeDenomButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleDenomButton);
		}
		/// <summary>
		/// Draws the reel frame overlay before the base symbol layer, so symbols are painted on top
		/// of it.
		/// </summary>
		public override void RenderSymbolsLayer(bool bIsOverSymbolOverlayLayer)
		{
			this.pSprReelOverlay.Update();
			this.pSprReelOverlay.Draw();
			base.RenderSymbolsLayer(bIsOverSymbolOverlayLayer);
		}
		/// <summary>
		/// Draws payline feedback for the current state. During bet placement with solid paylines,
		/// it draws the band overlays. During payouts, it draws the current winning line as a full
		/// payline, or one paybox per symbol for specific-symbol wins. When a bonus or free spins
		/// trigger, only the first line's payboxes are drawn.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			int i;
			int j;
			WinningLineInfo currentLine;
			SlotSymbolPosition currentSymbol = null;
			if ((this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) || (this.m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED))
			{
				if (this.currentWinningLines.Size() > 0)
				{
					currentLine = this.currentWinningLines[0];
					if (currentLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int[] winningRows = new int[5]
						{
						-1,-1,-1,-1,-1
						};
						for (i = 0; i < 5; i++)
						{
							winningRows[i] = -1;
						}
						for (i = 0; i < currentLine.symbolsOfInterest.Size(); winningRows[currentLine.symbolsOfInterest[i].reel] = currentLine.symbolsOfInterest[i].row, i++)
						{
						}
					}
				}
			}
			if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS) || (this.m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND))
			{
				if ((this.m_iCurrentWinningLineIndex >= 0) && (this.currentWinningLines.Size() > 0))
				{
					currentLine = this.currentWinningLines[this.m_iCurrentWinningLineIndex];
					if (currentLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int[] winningRows = new int[5]
						{
						-1,-1,-1,-1,-1
						};
						for (i = 0; i < 5; i++)
						{
							winningRows[i] = -1;
						}
						for (i = 0; i < currentLine.symbolsOfInterest.Size(); winningRows[currentLine.symbolsOfInterest[i].reel] = currentLine.symbolsOfInterest[i].row, i++)
						{
						}
					}
				}
			}
			if (this.m_bShowingSolidPaylines && (this.m_eGameState == GameStates.PLACING_BETS) && (this.m_iPaylinesBetCount > 0L))
			{
				this.RenderPaylineOverlays();
			}
			else if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS) || (this.m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND))
			{
				if ((this.m_iCurrentWinningLineIndex >= 0) && (this.currentWinningLines.Size() > 0))
				{
					currentLine = this.currentWinningLines[this.m_iCurrentWinningLineIndex];
					if (currentLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						this.paylineRenderer.DrawPayline(currentLine.paylineIndex, currentLine.winningSymbolCount, currentLine.creditsWon, false);
					}
					else if (currentLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (j = 0; j < currentLine.symbolsOfInterest.Size(); j++)
						{
							currentSymbol = currentLine.symbolsOfInterest[j];
							this.paylineRenderer.DrawPaybox(currentSymbol.reel, currentSymbol.row, currentLine.creditsWon, currentLine.payboxColor);
						}
					}
				}
			}
			else if ((this.m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) || (this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED))
			{
				if (this.currentWinningLines.Size() > 0)
				{
					currentLine = this.currentWinningLines[0];
					if (currentLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (j = 0; j < currentLine.symbolsOfInterest.Size(); j++)
						{
							currentSymbol = currentLine.symbolsOfInterest[j];
							this.paylineRenderer.DrawPaybox(currentSymbol.reel, currentSymbol.row, currentLine.creditsWon, currentLine.payboxColor);
						}
					}
				}
			}
		}
		/// <summary>
		/// Fills and draws the credits, bet and win meters, and, during free spins, the
		/// remaining-spins count.
		/// </summary>
		public override void RenderCreditAndBetInformation()
		{
			// Above 100,000,000 credits, the formatted string is cut to its first three characters
			// before display.
			if (this.m_iCredits > 100000000L)
			{
				string ___creditsLabel = PhantomSlotUtil.GetCreditsString(this.m_iCredits, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
				___creditsLabel = ___creditsLabel.Substring(0, 3);
				this.creditsText.SetText(___creditsLabel);
			}
			else
			{
				this.creditsText.SetText(PhantomSlotUtil.GetCreditsString(this.m_iCredits, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));
			}
			// Credits text is fitted into a fixed width rather than scaled by a transform.
			this.creditsText.DrawWithinWidth(0.18157895f);
			this.betText.SetText(PhantomSlotUtil.GetCreditsString(this.GetTotalBetAmount(), this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, (this.m_iBetPerLine >= 100L), SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));
			this.betText.Draw(null);
			string winningsString;
			if (!this.IsDoingFreeSpins)
			{
				winningsString = PhantomSlotUtil.GetCreditsString(this.m_iWinAmount, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, (this.m_iBetPerLine >= 100L), SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
			}
			else
			{
				winningsString = PhantomSlotUtil.GetCreditsString(this.m_i64FreeSpinWinAmount, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, (this.m_iBetPerLine >= 100L), SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
            }
			this.winText.SetText(winningsString);
			// Strings under four characters use the 0.85 transform and longer ones the 0.66 one,
			// so a three-character value is drawn larger than a five-character one.
			if (winningsString.Length < 4)
			{
				this.winText.Draw(this.rtRemainingSpinsText);
			}
			else
			{
				this.winText.Draw(this.rtWinTextWithComma);
			}
			if (this.bRenderFreeSpinText)
			{
				this.freeSpinsRemainingText.SetText(this.m_iNumberOfFreeSpins.ToString());
				this.freeSpinsRemainingText.Draw(this.rtRemainingSpinsText);
			}
		}
		/// <summary>
		/// Picks the status-bar tile, then the message. Checks run in this order: the current
		/// line's text during payouts, BONUS! when either feature triggers, Good Luck! on base-game
		/// spins, the bonus-reels text for anything else during free spins, otherwise empty.
		/// Payouts therefore win over the free-spin message.
		/// </summary>
		public override void RenderDashboardInformationText()
		{
			this.SetStatusBarOverlayColor();
			this.pSprStatusBarOverlays.Update();
			this.pSprStatusBarOverlays.Draw();
			if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS) && (this.currentWinningLines.Size() >= 1))
			{
				this.SetMessageText(this.currentWinningLines[this.m_iCurrentWinningLineIndex].text, new PhantomColor(1f, 1f, 1f, 1f));
			}
			else if (this.m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				this.SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
			}
			else if (this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				this.SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
			}
			else if ((this.m_eGameState == GameStates.SPINNING_REELS) && !this.IsDoingFreeSpins)
			{
				this.SetMessageText("Good Luck!", new PhantomColor(1f, 1f, 1f, 1f));
			}
			else if (this.IsDoingFreeSpins)
			{
				this.SetMessageText("Bonus Reels In Play", new PhantomColor(1f, 1f, 1f, 1f));
			}
			else
			{
				this.SetMessageText(string.Empty, new PhantomColor(1f, 1f, 1f, 1f));
			}
			// Stroke is drawn before centre text, so the centre layer lands on top.
			this.obderelMessageStrokeText.Draw(null);
			this.obderelMessageCenterText.Draw(null);
		}
		/// <summary>
		/// Draws the top effects: the corner banner, the anticipation animation on the anticipated
		/// reel at row index 2, the five-of-a-kind sprite, the big-win panel with amount and coin
		/// spray, and the play-button particles.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			this.pSprWraparoundPaylinesCornerBanner.Update();
			this.pSprWraparoundPaylinesCornerBanner.Draw();
			if (this.bDoingAnticipation)
			{
				this.pAnimAnticipationEffect.Update();
				this.pAnimAnticipationEffect.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(this.anticipationReel, 2, this.m_eSlotType), null);
			}
			this.pSprFiveOfAKind.Draw();
			if (this.bShowingBigWin)
			{
				string bigWin = PhantomSlotUtil.GetCreditsString(this.m_iWinAmount, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
				this.bigWinDrawable.Draw(this.bigWinDrawRect, null);
				this.bigWinText.SetText(bigWin);
				this.bigWinText.Draw(null);
				this.pCoinSpray.Update();
				this.pCoinSpray.Draw();
				// Seven seconds after the big win began, the payout music fades in over 500 ms,
				// once. StartCountup set its volume to 0 for big wins.
				if (!this.bigWinSoundDone)
				{
					if ((PhantomUtil.PhantomGetTimeMS() - this.bigWinTimer) >= 7000f)
					{
						this.bigWinSoundDone = true;
						this.payoutMusic.SetFadeIn(500f);
					}
				}
			}
			this.playButtonParticleSprite.Update();
			this.playButtonParticleSprite.Draw();
		}
		/// <summary>
		/// Plays the reel-stop sound on every landing and ends anticipation on the first landing
		/// after it began.
		/// </summary>
		public override void HandleReelLandedEvent(int reel, int row)
		{
			base.HandleReelLandedEvent(reel, row);
			this.pSample_ReelStop.Play();
			if (this.bDoingAnticipation)
			{
				this.bDoingAnticipation = false;
			}
		}
		/// <summary>
		/// Evaluates each bet payline on the wrap-around layout. The band of 20 gives the starting
		/// reel, and position j reads reel (start + j) mod 5 at the row the payline shape gives for
		/// j. Example: payline 47 starts on reel 2 and reads reels 2, 3, 4, 0, 1. Only the first
		/// m_iPaylinesBetCount lines are evaluated.
		/// </summary>
		public override void DoPaylinePayouts()
		{
			int i;
			int j;
			PhantomArrayList<int> reelSymbolIndexes = new PhantomArrayList<int>();
			for (i = 0; i < this.m_iPaylinesBetCount; i++)
			{
				reelSymbolIndexes.Clear();
				int reel0;
				if (i < 20)
				{
					reel0 = 0;
				}
				else if (i < 40)
				{
					reel0 = 1;
				}
				else if (i < 60)
				{
					reel0 = 2;
				}
				else if (i < 80)
				{
					reel0 = 3;
				}
				else if (i < 100)
				{
					reel0 = 4;
				}
				else
				{
					reel0 = 0;
				}
				for (j = 0; j < this.m_iNumberOfReels; j++)
				{
					// The row comes from the payline shape by position j, not by physical reel, so
					// each shape is laid out relative to its starting reel.
					reelSymbolIndexes.Add(this.GetSymbolImageIndex((reel0 + j) % 5, SlotUtilityFunctions.GetPaylineShape(i, this.m_eSlotType).GetRowForReel(j)));
				}
				this.SetPaylinePayout(reelSymbolIndexes, i);
			}
		}
		/// <summary>
		/// Message text builders; during payouts RenderDashboardInformationText shows the current
		/// winning line's text.
		/// </summary>
		public override string GetFreeSpinsPaidText(long credits)
		{
			return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString(credits, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		public override string GetBonusPaidText(long credits)
		{
			return "Bonus Pays " + PhantomSlotUtil.GetCreditsString(credits, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		public override string GetLinePayText(int paylineIndex, long creditsWon)
		{
			// The payline index is inserted exactly as passed, with no offset applied here.
			return "Line " + paylineIndex + " Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		/// <summary>
		/// In this class m_iMaxRepeatPlayState becomes 2 after repeat or max bet, and 1 after any
		/// other bet change.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
			this.m_iMaxRepeatPlayState = 2;
		}
		public override void DoMaxBet()
		{
			base.DoMaxBet();
			this.m_iMaxRepeatPlayState = 2;
		}
		public override void DoBetOneCredit()
		{
			base.DoBetOneCredit();
			this.m_iMaxRepeatPlayState = 1;
		}

		/// <summary>
		/// Adds one band of 20 paylines, wrapping from 100 back to 20: 100 + 20 = 120 exceeds the
		/// limit, so the count becomes 20. It forces bet placement, shows solid paylines and plays
		/// line sample count / 4 - 1, which is 4 for 20 lines and 24 for 100.
		/// </summary>
		public override void DoBetOnePayline()
		{
			if (this.m_eGameState != GameStates.PLACING_BETS)
			{
				this.m_eGameState = GameStates.PLACING_BETS;
			}
			this.m_iPaylinesBetCount += 20;
			if (this.m_iPaylinesBetCount > this.m_iNumberOfPaylines)
			{
				this.m_iPaylinesBetCount = 20;
			}
			this.m_bIncreasedPaylineBetCount = true;
			this.m_bShowingSolidPaylines = true;
			this.SetAllSymbolsState(SymbolStates.IDLE);
			this.m_iMaxRepeatPlayState = 1;
			this.m_pLineBetSound = (PhantomSample)this.lineSamples[(this.m_iPaylinesBetCount / 4) - 1];
			this.m_pLineBetSound.Play();
		}
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			this.m_iMaxRepeatPlayState = 1;
		}
		/// <summary>
		/// Removes one band of 20, wrapping below 1 to 100: 20 - 20 = 0 becomes 100. The line
		/// sample is picked by the same count / 4 - 1 index as in DoBetOnePayline.
		/// </summary>
		public override void DoBetOneLessPayline()
		{
			if (this.m_eGameState != GameStates.PLACING_BETS)
			{
				this.m_eGameState = GameStates.PLACING_BETS;
			}
			this.m_iPaylinesBetCount -= 20;
			if (this.m_iPaylinesBetCount < 1)
			{
				this.m_iPaylinesBetCount = 100;
			}
			this.m_bIncreasedPaylineBetCount = true;
			this.m_bShowingSolidPaylines = true;
			this.SetAllSymbolsState(SymbolStates.IDLE);
			this.m_iMaxRepeatPlayState = 1;
			this.m_pLineBetSound = (PhantomSample)this.lineSamples[(this.m_iPaylinesBetCount / 4) - 1];
			this.m_pLineBetSound.Play();
		}
		/// <summary>
		/// Steps back one paychart, wrapping from the first to the last.
		/// </summary>
		public override void DoShowPreviousPaychart()
		{
			if (--this.m_iCurrentPaychartIndex < 0)
			{
				this.m_iCurrentPaychartIndex = this.m_iNumberOfPaycharts - 1;
			}
			this.m_pMenuPreviousButtonSound.Play();
		}
		/// <summary>
		/// The first press opens paycharts at index 0 and broadcasts the open event. Later presses
		/// advance, wrapping to 0 after the last paychart.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if (this.m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				this.m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				this.m_iCurrentPaychartIndex = 0;
				this.m_pMenuButtonSound.Play();
			}
			else
			{
				if (++this.m_iCurrentPaychartIndex >= this.m_iNumberOfPaycharts)
				{
					this.m_iCurrentPaychartIndex = 0;
				}
				this.m_pMenuNextButtonSound.Play();
			}
        }
		/// <summary>
		/// Broadcasts the close, returns to the reels view and resets the paychart index, so the
		/// next open starts at the first chart.
		/// </summary>
		public override void DoClosePaycharts()
		{
			SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
			this.m_eRenderState = RenderStates.SHOWING_REELS;
			this.m_iCurrentPaychartIndex = 0;
			this.m_pMenuExitButtonSound.Play();
		}
		/// <summary>
		/// Clears the symbol offset and saves special data, then sends a vetoable cash-out
		/// broadcast carrying the current credits and true as its last flag.
		/// </summary>
		public override void DoCashOut(bool bForceCashOut)
		{
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0f, 0f));
			SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(this.GetSpecialData()));
			SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(this.m_iCredits, (int)this.m_eCurrentDenomination, this.bDreamWorld, true));
		}

        /// <summary>
        /// Denomination change: clears winning lines, symbol states and solid paylines, and zeroes
        /// credits before saving data. The vetoable cash-out event therefore carries 0 credits,
        /// with false as its last flag.
        /// </summary>
        public override void DoCashOutForDenomChange()
		{
			this.ClearWinningLines();
			this.SetAllSymbolsState(SymbolStates.IDLE);
			this.m_iCredits = 0L;
			this.m_iWinAmount = 0L;
			this.m_bShowingSolidPaylines = false;
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0f, 0f));
			SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(this.GetSpecialData()));
			SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(this.m_iCredits, (int)this.m_eCurrentDenomination, this.bDreamWorld, false));
        }
		/// <summary>
		/// Ends a countup at once. It stops win sounds and the counter loop, restores free-spin
		/// music, and moves any pending payout into the free-spin total or credits, and always into
		/// the win amount. With nothing pending, it goes straight to CheckPayoutStatus.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			this.bDoingBangup = false;
			this.m_pSampleWinningSymbol.Stop();
			this.m_pSampleWinningWild.Stop();
			this.StopCreditCounterLoop();
			if (this.IsDoingFreeSpins)
			{
				this.m_bShouldDoFreeSpinMusicFadeIn = false;
				this.ContinueFreeSpinMusic();
			}
			if (this.m_i64CreditsToPayout > 0L)
			{
				if (this.IsDoingFreeSpins)
				{
					this.m_i64FreeSpinWinAmount += this.m_i64CreditsToPayout;
					this.m_bShownAllWinningPaylines = true;
				}
				else
				{
					this.m_iCredits += this.m_i64CreditsToPayout;
				}
				this.m_iWinAmount += this.m_i64CreditsToPayout;
				this.m_i64CreditsToPayout = 0L;
				this.m_bShownAllWinningPaylines = true;
			}
			else
			{
				this.CheckPayoutStatus();
			}
		}
		/// <summary>
		/// Runs after the reels settle. It records the anti-cheat bet check, computes line and
		/// scatter payouts, then picks a presentation. A total above 25 × bet per line × lines bet
		/// is a big win; otherwise the first five-symbol normal line consults
		/// NeedToShowFiveOfAKind. Example: 5 per line on 100 lines sets the big-win threshold at
		/// 12,500.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			this.m_bPaidOutThisSpin = true;
			this.m_bDoingSkillStop = false;
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				this.valueTracker_BetPerLine.DoComparisonOnValue(this.betPerLineTrackerHandle, this.m_iBetPerLine);
				this.slotAnalytics.RecordIsSpinClean(this.betPerLineTrackerHandle.GetIsSecure());
			}
			if (bDoPaylinePayouts)
			{
				this.DoPaylinePayouts();
			}
			if (bDoScatterPayouts)
			{
				this.SetScatterPayout();
			}
			if (!this.bInstaSpinsEnabled)
			{
				bool bNeedsFiveOfAKind = false;
				// The comparison is strict, so a win of exactly 25 times the total bet is not a
				// big win.
				if (this.GetTotalWinAmount() > ((long)((25L * this.m_iBetPerLine) * this.m_iPaylinesBetCount)))
				{
					this.bShowingBigWin = true;
					this.bigWinSound.Play();
					this.bigWinTimer = PhantomUtil.PhantomGetTimeMS();
					this.bigWinSoundDone = false;
					this.pCoinSpray.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				}
				else
				{
					for (int k = 0; k < this.currentWinningLines.Size(); k++)
					{
						if ((this.currentWinningLines[k].winningLineType == WinningLineTypes.NORMAL_PAYLINE) && (this.currentWinningLines[k].winningSymbolCount == 5))
						{
							bNeedsFiveOfAKind = this.NeedToShowFiveOfAKind();
							break;
						}
					}
				}
				// Without five-of-a-kind, the payout starts now. With it, StartCountup's work is
				// deferred to PostFiveOfAKind, and only the animation, line index and symbol
				// animations start here.
				if (!bNeedsFiveOfAKind)
				{
					this.StartCountup();
				}
				else
				{
					this.StartFiveOfAKindAnim();
					this.m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
					this.m_iCurrentWinningLineIndex = 0;
					this.m_bShownAllWinningPaylines = false;
					this.m_bChangedPaylines = true;
					this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					this.paylineRenderer.SetLastPaylineChangedTime();
					this.SetAllWinningSymbolsToAnimate();
					this.RestartSymbolAnimations();
					this.PlayWinningSymbolSound();
				}
				// After either branch, any win or winning line resets display to the first line
				// and broadcasts it.
				if ((this.GetTotalWinAmount() > 0L) || (this.currentWinningLines.Size() > 0))
				{
					this.m_iCurrentWinningLineIndex = 0;
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.currentWinningLines, this.m_iCurrentWinningLineIndex, false));
				}
			}
			else
			{
				// Insta-spins skip the big-win and five-of-a-kind presentations entirely.
				this.StartCountup();
			}
		}
		/// <summary>
		/// Books a finished spin and starts its presentation: ducks free-spin music, broadcasts the
		/// payout, adds the win to the pending amount, and runs the win or loss handler and session
		/// stats. A pending amount or winning line leads to SHOWING_PAYOUTS with line cycling
		/// reset. An empty free spin still enters that state; an empty base spin returns to
		/// PLACING_BETS.
		/// </summary>
		public override void StartCountup()
		{
			if (this.IsDoingFreeSpins)
			{
				if ((this.currentWinningLines.Size() > 0) && (this.m_pSampleFreeSpinMusic != null))
				{
					this.m_pSampleFreeSpinMusic.SetFade(250f, 100f, this.GetFreeSpinMusicVolumeDuringBangup());
					this.bDoingBangup = true;
				}
			}
			SlotEventDispatcher.Broadcast(new SlotEventPayout(this.GetTotalWinAmount(), this.GetTotalBetAmount(), (int)this.m_eCurrentDenomination, this.bDreamWorld, this.IsDoingFreeSpins, this.PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), null, false, null));
			float fWinnings = (float)this.GetTotalWinAmount();
			this.m_i64CreditsToPayout += (long)fWinnings;
			if (this.GetTotalWinAmount() > 0L)
			{
				this.HandleWinningSpin();
			}
			else if (this.GetTotalWinAmount() == 0)
			{
				this.HandleLosingSpin();
			}
			if (!this.IsDoingFreeSpins)
			{
				this.UpdateSessionStats(this.PaidForSpin());
			}
			if ((this.m_i64CreditsToPayout > 0L) || (this.currentWinningLines.Size() > 0))
			{
				this.m_eGameState = GameStates.SHOWING_PAYOUTS;
				this.m_iCurrentWinningLineIndex = 0;
				this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				this.m_bShownAllWinningPaylines = false;
				this.m_bChangedPaylines = true;
				this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				this.paylineRenderer.SetLastPaylineChangedTime();
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.currentWinningLines, this.m_iCurrentWinningLineIndex, false));
				this.SetAllWinningSymbolsToAnimate();
				this.RestartSymbolAnimations();
				this.PlayWinningSymbolSound();
				if (this.m_i64CreditsToPayout > 0L)
				{
					this.PlayPayingOutSound();
					// For big wins the payout music starts at volume 0; RenderGameOverlay fades it
					// in seven seconds later.
					if (this.bShowingBigWin)
					{
						this.payoutMusic.SetVolume(0);
					}
				}
			}
			else if (this.IsDoingFreeSpins)
			{
				this.m_eGameState = GameStates.SHOWING_PAYOUTS;
				this.m_bShownAllWinningPaylines = true;
			}
			else
			{
				this.m_eGameState = GameStates.PLACING_BETS;
				this.m_bShownAllWinningPaylines = true;
				this.CheckPayoutStatus();
			}
			// Stamped on every path, so waits measured from the state timer start at the end of
			// this call.
			this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		/// <summary>
		/// Shows the sprite and queues frames 0 to 14 and its sound, both starting now.
		/// UpdateFiveOfAKindState waits for these queued actions to complete.
		/// </summary>
		public override void StartFiveOfAKindAnim()
		{
			if (this.fiveOfAKindSprite != null)
			{
				this.fiveOfAKindSprite.SetVisible(true);
				this.fiveOfAKindSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 14, 16f);
				this.fiveOfAKindSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.fiveOfAKindSample, false);
			}
		}
		/// <summary>
		/// Cancels the queued animation and sound and hides the sprite, then finishes the payout
		/// immediately through PostFiveOfAKind.
		/// </summary>
		public override void StopFiveOfAKindAnim()
		{
			if (this.fiveOfAKindSprite != null)
			{
				this.fiveOfAKindSprite.ClearActionsQueue();
				this.fiveOfAKindSprite.SetVisible(false);
			}
			this.PostFiveOfAKind();
		}
		public override void PreSpinCleanUp()
		{
			// Clears skill-stop and big-win state before every spin, so the previous spin's
			// big-win panel stops drawing.
			base.PreSpinCleanUp();
			this.m_bDoingSkillStop = false;
			this.bShowingBigWin = false;
		}
		/// <summary>
		/// Only the reel-stop sound is mapped; every other type returns null, and the base call's
		/// result is discarded.
		/// </summary>
		public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
		{
			base.GetSlotSoundFilename(eSoundType);
			switch (eSoundType)
			{
				case SoundTypes.INTRO:
					return null;
				case SoundTypes.LEVER_PULL:
					return null;
				case SoundTypes.REEL_STOP:
					return this.pSample_ReelStop;
				case SoundTypes.SMALL_JACKPOT:
					return null;
				case SoundTypes.LARGE_JACKPOT:
					return null;
				default:
					return null;
			}
		}
		public override PhantomSample GetStoryboardMusicFilename()
		{
			// Random.Range with int bounds excludes the maximum, so 0 to 8 covers all nine tracks.
			return this.pSample_SpinMusic[UnityEngine.Random.Range(0, 9)];
		}
		/// <summary>
		/// During free spins nothing changes. Otherwise the current storyboard track stops and a
		/// randomly chosen one fades in.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if (!this.IsDoingFreeSpins)
			{
				this.m_pSampleStoryBoardMusic.Stop();
				this.m_pSampleStoryBoardMusic = this.pSample_SpinMusic[UnityEngine.Random.Range(0, 9)];
				this.m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100f, 2);
			}
		}
		/// <summary>
		/// Spins one reel toward a stop drawn from SDRandomSingleton; with insta-spins, it jumps
		/// straight to that position instead.
		/// </summary>
		public override void SetReelToSpin(int iReel)
		{
			if (!this.bInstaSpinsEnabled)
			{
				this.slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS(), this.GetReelSpinDuration(iReel), SDRandomSingleton.Instance.IntRange(0, this.slotReels[iReel].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
			}
			else
			{
				this.slotReels[iReel].SetReelPosition(SDRandomSingleton.Instance.IntRange(0, this.slotReels[iReel].GetNumberOfStops()));
			}
		}
		/// <summary>
		/// Spin time in ms: 60 percent 125, 30 percent a random whole value from 125 to 200, 10
		/// percent 200. Add 1500 for a slowing reel, 1000 for reel 0 and 1500 during anticipation;
		/// a skill stop returns 0. Example: reel 0, roll 70, picked 160, nothing else active gives
		/// 1160.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float toReturn = 0f;
			int randomNum = UnityEngine.Random.Range(0, 100);
			if (randomNum < 60)
			{
				toReturn = 125f;
			}
			else if (randomNum < 90)
			{
				toReturn = UnityEngine.Random.Range(125, 201);
			}
			else
			{
				toReturn = 200f;
			}
			if (this.slotReels[reel].bDoingReelSlowDown)
			{
				toReturn += 1500f;
			}
			if (reel == 0)
			{
				toReturn += 1000f;
			}
			// Checked after the slow-down and reel-0 additions, but returns 0 regardless of them.
			if (this.m_bDoingSkillStop)
			{
				return 0f;
			}
			if (this.bDoingAnticipation)
			{
				toReturn += 1500f;
			}
			return toReturn;
		}
		/// <summary>
		/// Starts a spin: broadcasts the bet details, starts music, then sets every unlocked reel.
		/// Insta-spins place reels directly and fire every landed event at once, locked reels
		/// included. Normal spins start each reel 150 ms after the one before (reel 3 starts 450 ms
		/// late), toward a random stop or the iCheatSymbols stop.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(this.m_iPaylinesBetCount, this.m_iNumberOfPaylines, this.m_iBetPerLine, this.m_iMaxBetPerLine, this.GetTotalBetAmount(true), this.GetMaxBet(), this.IsDoingFreeSpins || !this.PaidForSpin(), this.GetTotalFeatureBet(), this.m_iLinesPerBet));
			this.StartStoryboardMusic();
			if (this.bInstaSpinsEnabled)
			{
				for (int i = 0; i < this.m_iNumberOfReels; i++)
				{
					if (!this.IsReelLocked(i))
					{
						this.slotReels[i].SetReelPosition(UnityEngine.Random.Range(0, this.slotReels[i].iMaxReelStop));
					}
					this.HandleReelLandedEvent(i, 0);
				}
			}
			else
			{
				int randomStop = 0;
				for (int i = 0; i < this.m_iNumberOfReels; i++)
				{
					// A random stop is drawn for every reel, locked or not.
					randomStop = UnityEngine.Random.Range(0, this.slotReels[i].GetNumberOfStops());
					if (!this.IsReelLocked(i))
					{
						if (this.bShouldNextSpinBeCheat)
						{
							this.slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150 * (long)i), this.GetReelSpinDuration(i), this.iCheatSymbols[i], ReelSpinDirections.FORWARDS);
						}
						else
						{
							this.slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150 * (long)i), this.GetReelSpinDuration(i), randomStop, ReelSpinDirections.FORWARDS);
						}
					}
				}
			}
			// The cheat flag lasts one spin only; it is cleared whichever path ran.
			this.bShouldNextSpinBeCheat = false;
			this.PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
			int i2 = 0;
			while (i2 < 5)
			{
				this.slotReels[i2].bAlwaysAdjustWhenStopping = true;
				i2++;
			}
		}
		/// <summary>
		/// Sets all symbols idle, then marks the current line's winning symbols to animate. A
		/// normal payline walks its first winningSymbolCount positions from the band's starting
		/// reel, with wrap-around, animating symbols that match the win or are wild.
		/// Specific-symbol wins animate each listed position. Insta-spins skip all of this.
		/// </summary>
		public override void SetAllWinningSymbolsToAnimate()
		{
			if (this.bInstaSpinsEnabled)
			{
				return;
			}
			this.SetAllSymbolsState(SymbolStates.IDLE);
			if ((this.m_iCurrentWinningLineIndex >= 0) && (this.m_iCurrentWinningLineIndex < this.currentWinningLines.Size()))
			{
				int i;
				int j;
				SlotSymbolPosition currentSymbol;
				WinningLineInfo currentLine = this.currentWinningLines[this.m_iCurrentWinningLineIndex];
				if (currentLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
				{
					int payline = currentLine.paylineIndex;
					int reel0;
					if (payline < 20)
					{
						reel0 = 0;
					}
					else if (payline < 40)
					{
						reel0 = 1;
					}
					else if (payline < 60)
					{
						reel0 = 2;
					}
					else if (payline < 80)
					{
						reel0 = 3;
					}
					else if (payline < 100)
					{
						reel0 = 4;
					}
					else
					{
						reel0 = 0;
					}
					for (j = 0; j < currentLine.winningSymbolCount; j++)
					{
						// The row is read from the payline shape's paylineIndexes by position j,
						// matching the layout DoPaylinePayouts evaluates.
						i = SlotUtilityFunctions.GetPaylineShape(currentLine.paylineIndex, this.m_eSlotType).paylineIndexes[j];
						if (currentLine.IsWinningSymbolType(this.slotReels[(reel0 + j) % 5].GetReelSymbol(i)) || (this.slotReels[(reel0 + j) % 5].GetReelSymbol(i) == this.GetWildSymbol()))
						{
							this.slotReels[(reel0 + j) % 5].SetSymbolToAnimate(i);
						}
					}
				}
				else if (currentLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					for (j = 0; j < currentLine.symbolsOfInterest.Size(); j++)
					{
						currentSymbol = currentLine.symbolsOfInterest[j];
						this.slotReels[currentSymbol.reel].SetSymbolToAnimate(currentSymbol.row);
					}
				}
			}
		}
		public override void DoShowInsertMoney()
		{
			base.DoShowInsertMoney();
			this.bShowingBigWin = false;
		}
		public override void HandleChangeDenomButtonState(SlotEvent e)
		{
		}
		/// <summary>
		/// Maps a screen rect into coordinates relative to the reel plate, scaling x by 0.75 about
		/// the plate centre and leaving y unscaled. Example: a rect at the plate's left edge with
		/// the plate's full width maps to x 0.125 and width 0.75.
		/// </summary>
		public PhantomRect ScaleHelpRect(PhantomRect rect)
		{
			PhantomRect skittleRect = PhantomUtil.CreateRectFromCenterCoord(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x, SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).y, SlotUtilityFunctions.GetReelPlateDrawWidth(this.m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(this.m_eSlotType));
			float fScaleX = 0.75f;
			PhantomRect toReturn = new PhantomRect(((rect.x - skittleRect.x) / skittleRect.w - 0.5f) * fScaleX + 0.5f, (rect.y - skittleRect.y) / skittleRect.h, rect.w / skittleRect.w * fScaleX, rect.h / skittleRect.h);
			return toReturn;
		}
		/// <summary>
		/// Switches the credits, bet, win, message and status-bar positions between the base-game
		/// and free-spin layouts. The free-spin layout also turns on the remaining-spins text.
		/// </summary>
		public void SetDashboardTextAnchorPositions(bool bDoingFreeSpins)
		{
			if (!bDoingFreeSpins)
			{
				this.creditsText.SetAnchorPosition(new PhantomPoint(0.495f, 0.785f));
				this.betText.SetAnchorPosition(new PhantomPoint(0.397f, 0.785f));
				this.winText.SetAnchorPosition(new PhantomPoint(0.6622f, 0.8f));
				this.SetMessagePosition(0.5f, 0.715f);
				this.pSprStatusBarOverlays.SetMidPosition(0.50341797f, 0.70963544f);
			}
			else
			{
				this.creditsText.SetAnchorPosition(new PhantomPoint(0.302f, 0.775f));
				this.betText.SetAnchorPosition(new PhantomPoint(0.43f, 0.775f));
				this.winText.SetAnchorPosition(new PhantomPoint(0.659f, 0.773f));
				this.SetMessagePosition(0.5f, 0.706f);
				this.pSprStatusBarOverlays.SetMidPosition(0.5f, 0.70182294f);
			}
			this.bRenderFreeSpinText = bDoingFreeSpins;
		}
		/// <summary>
		/// Case buttons draw only in the base game on the reels view.
		/// </summary>
		public override void RenderReelPlateButtons()
		{
			if (!this.IsDoingFreeSpins && (this.m_eRenderState == RenderStates.SHOWING_REELS))
			{
				this.payTablesButton.Draw();
				this.changeDenomButton.Draw();
			}
		}
		public override void UpdateReelPlateButtons()
		{
			if (!this.IsDoingFreeSpins && (this.m_eRenderState == RenderStates.SHOWING_REELS))
			{
				this.payTablesButton.Update();
				// The denomination button is enabled only while input is active and cash-out is
				// allowed.
				this.changeDenomButton.SetEnabled(!this.bInputDisabled && this.OkToFireCashOut());
				this.changeDenomButton.Update();
			}
		}
		/// <summary>
		/// Colours the status bar by the current normal payline's band, tiles 0 to 4; any other
		/// state or line type shows tile 5. A normal payline at index 100 or above changes nothing
		/// and keeps the previous tile.
		/// </summary>
		public void SetStatusBarOverlayColor()
		{
			if (((this.m_eGameState == GameStates.SHOWING_PAYOUTS) && (this.currentWinningLines.Size() >= 1)) && (this.currentWinningLines[this.m_iCurrentWinningLineIndex].winningLineType == WinningLineTypes.NORMAL_PAYLINE))
			{
				if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 20)
				{
					this.pSprStatusBarOverlays.SetCurrentTile(0);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 40)
				{
					this.pSprStatusBarOverlays.SetCurrentTile(1);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 60)
				{
					this.pSprStatusBarOverlays.SetCurrentTile(2);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 80)
				{
					this.pSprStatusBarOverlays.SetCurrentTile(3);
				}
				else if (this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex < 100)
				{
					this.pSprStatusBarOverlays.SetCurrentTile(4);
				}
			}
			else
			{
				this.pSprStatusBarOverlays.SetCurrentTile(5);
			}
		}
		/// <summary>
		/// Draws the overlay of every band whose first line is below the bet count, then points the
		/// reel underlays at the highest such band. Example: 60 lines bet draws bands 0, 1 and 2
		/// and sets the underlay to reel 2; 5 lines draws only band 0.
		/// </summary>
		public void RenderPaylineOverlays()
		{
			for (int i = 0; i < 5; i++)
			{
				if ((i * 20) < this.m_iPaylinesBetCount)
				{
					this.pSprPaylineOverlay[i].Update();
					this.pSprPaylineOverlay[i].Draw();
				}
			}
			for (int i = 4; i >= 0; i--)
			{
				if ((i * 20) < this.m_iPaylinesBetCount)
				{
					this.pSprReelColorUnderlays.SetCurrentTile(i);
					this.pSprReelColorUnderlays.SetMidPosition(this.ppReelMidPositions[i]);
					this.pSprReelGoldFrameUnderlays.SetMidPosition(this.ppReelMidPositions[i]);
					break;
				}
			}
		}
		/// <summary>
		/// Moves the bet up a fixed ladder at 5 per line: totals under 5, 25, 100, 125, 150 and 200
		/// step to 1, 5, 20, 25, 30 and 40 lines. Example: 5 on 20 lines is 100, which steps to 25
		/// lines. Totals of 200 or more are unchanged. The line count is then capped at the payline
		/// count.
		/// </summary>
		public override void HandleIncreaseBetButton(ButtonEvent e)
		{
			long totalBet = this.m_iBetPerLine * this.m_iPaylinesBetCount;
			if (totalBet < 5)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 1L;
			}
			else if (totalBet < 25)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 5L;
			}
			else if (totalBet < 100)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 20L;
			}
			else if (totalBet < 125)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 25L;
			}
			else if (totalBet < 150)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 30L;
			}
			else if (totalBet < 200)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 40L;
			}
			if (this.m_iPaylinesBetCount > this.m_iNumberOfPaylines)
			{
				this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			}
			this.m_iMaxRepeatPlayState = 1;
		}
		/// <summary>
		/// Reverse ladder: totals above 150, 125, 100, 25 and 5 step to 30, 25, 20, 5 and 1 lines
		/// at 5 per line. Example: 5 on 40 lines is 200, which drops to 30 lines. A total of 5 or
		/// less is unchanged.
		/// </summary>
		public override void HandleDecreaseBetButton(ButtonEvent e)
		{
			long totalBet = this.m_iBetPerLine * this.m_iPaylinesBetCount;
			if (totalBet > 150)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 30L;
			}
			else if (totalBet > 125)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 25L;
			}
			else if (totalBet > 100)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 20L;
			}
			else if (totalBet > 25)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 5L;
			}
			else if (totalBet > 5)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 1L;
			}
			this.m_iMaxRepeatPlayState = 1;
		}
		/// <summary>
		/// Fades free-spin music out over 20 ms, but only if it exists and is playing.
		/// </summary>
		public override void StopFreeSpinMusic()
		{
			if (this.m_pSampleFreeSpinMusic != null && this.m_pSampleFreeSpinMusic.IsPlaying(0))
			{
				this.m_pSampleFreeSpinMusic.SetFadeOut(20f, 100f, 2);
			}
		}
		/// <summary>
		/// Fades existing free-spin music from its current volume to 100 over 1000 ms, or starts
		/// the music if none exists.
		/// </summary>
		public override void ContinueFreeSpinMusic()
		{
			if (this.m_pSampleFreeSpinMusic != null)
			{
				this.m_pSampleFreeSpinMusic.SetFade(1000f, this.m_pSampleFreeSpinMusic.GetVolume(), 100);
			}
			else
			{
				this.StartFreeSpinMusic();
			}
		}
		/// <summary>
		/// Picks the bang-up level for a countup and sets its pace. Total win divided by bet per
		/// line selects a level 1 to 19 from thresholds. The level goes up one if the total bet
		/// exceeds two thirds of the maximum on all lines, down one if below one third, then clamps
		/// to 1 to 19. The level selects countup duration, pitch and samples.
		/// </summary>
		public override void PlayPayingOutSound()
		{
			float fBangupScale = this.GetTotalWinAmount() / m_iBetPerLine;
			int iBangupLevel = 0;
			if (fBangupScale > 10000000)
			{
				//Enormous Bang up
				iBangupLevel = 19;
			}
			else if (fBangupScale > 1500)
			{
				iBangupLevel = 18;
			}
			else if (fBangupScale > 1250)
			{
				iBangupLevel = 17;
			}
			else if (fBangupScale > 1000)
			{
				iBangupLevel = 16;
			}
			else if (fBangupScale > 800)
			{
				iBangupLevel = 15;
			}
			else if (fBangupScale > 520)
			{
				iBangupLevel = 14;
			}
			else if (fBangupScale > 281)
			{
				iBangupLevel = 13;
			}
			else if (fBangupScale > 241)
			{
				iBangupLevel = 12;
			}
			else if (fBangupScale > 201)
			{
				iBangupLevel = 11;
			}
			else if (fBangupScale > 161)
			{
				iBangupLevel = 10;
			}
			else if (fBangupScale > 129)
			{
				iBangupLevel = 9;
			}
			else if (fBangupScale > 97)
			{
				iBangupLevel = 8;
			}
			else if (fBangupScale > 65)
			{
				iBangupLevel = 7;
			}
			else if (fBangupScale > 41)
			{
				iBangupLevel = 6;
			}
			else if (fBangupScale > 33)
			{
				iBangupLevel = 5;
			}
			else if (fBangupScale > 25)
			{
				//low end bang up
				iBangupLevel = 4;
			}
			else if (fBangupScale > 17)
			{
				//Light bang up
				iBangupLevel = 3;
			}
			else if (fBangupScale > 9)
			{
				//Light bang up
				iBangupLevel = 2;
			}
			else
			{
				//Light bang up
				iBangupLevel = 1;
			}
			// Example: 300 won at 5 per line gives 60, which is level 6. If the total bet lies
			// between the two thirds, it stays 6, giving 1500 ms, pitch 735, bang6 and stinger6.
			if (GetTotalBetAmount() > (m_iNumberOfPaylines * GetMaxBetPerLine() * 0.66666666666666663))
			{
				iBangupLevel++;
			}
			else if (GetTotalBetAmount() < (m_iNumberOfPaylines * GetMaxBetPerLine() * 0.33333333333333331))
			{
				iBangupLevel--;
			}
			if (iBangupLevel <= 0)
			{
				iBangupLevel = 1;
			}
			else if (iBangupLevel > 19)
			{
				iBangupLevel = 19;
			}
			float fBangUpPitch = 0f;
			switch (iBangupLevel)
			{
				case 1:
				default:
					// The countup duration reuses m_fFreeSpinsMusicFadeInDelay, which both
					// paying-out updates read as their interpolation length.
					m_fFreeSpinsMusicFadeInDelay = 0;
					break;
				case 2:
					m_fFreeSpinsMusicFadeInDelay = 0;
					break;
				case 3:
					m_fFreeSpinsMusicFadeInDelay = 450;
					break;
				case 4:
					m_fFreeSpinsMusicFadeInDelay = 900;
					break;
				case 5:
					m_fFreeSpinsMusicFadeInDelay = 1200;
					break;
				case 6:
					m_fFreeSpinsMusicFadeInDelay = 1500;
					break;
				case 7:
					m_fFreeSpinsMusicFadeInDelay = 2400;
					break;
				case 8:
					m_fFreeSpinsMusicFadeInDelay = 2800;
					break;
				case 9:
					m_fFreeSpinsMusicFadeInDelay = 3500;
					break;
				case 10:
					m_fFreeSpinsMusicFadeInDelay = 3700;
					break;
				case 11:
					m_fFreeSpinsMusicFadeInDelay = 5400;
					break;
				case 12:
					m_fFreeSpinsMusicFadeInDelay = 6800;
					break;
				case 13:
					m_fFreeSpinsMusicFadeInDelay = 9800;
					break;
				case 14:
					m_fFreeSpinsMusicFadeInDelay = 15500;
					break;
				case 15:
					m_fFreeSpinsMusicFadeInDelay = 22250;
					break;
				case 16:
					m_fFreeSpinsMusicFadeInDelay = 28000;
					break;
				case 17:
					m_fFreeSpinsMusicFadeInDelay = 34000;
					break;
				case 18:
					m_fFreeSpinsMusicFadeInDelay = 39500;
					break;
				case 19:
					m_fFreeSpinsMusicFadeInDelay = 48000;
					break;
			}
			switch (iBangupLevel)
			{
				case 1:
				default:
					fBangUpPitch = 0;
					break;
				case 2:
					fBangUpPitch = 0f;
					break;
				case 3:
					fBangUpPitch = 0f;
					break;
				case 4:
					fBangUpPitch = 300;
					break;
				case 5:
					fBangUpPitch = 435;
					break;
				case 6:
					fBangUpPitch = 735;
					break;
				case 7:
					fBangUpPitch = 800;
					break;
				case 8:
					fBangUpPitch = 400;
					break;
				case 9:
					fBangUpPitch = 883;
					break;
				case 10:
					fBangUpPitch = 932;
					break;
				case 11:
					fBangUpPitch = 900;
					break;
				case 12:
					fBangUpPitch = 850;
					break;
				case 13:
					fBangUpPitch = 540;
					break;
				case 14:
					fBangUpPitch = 780;
					break;
				case 15:
					fBangUpPitch = 725;
					break;
				case 16:
					fBangUpPitch = 535;
					break;
				case 17:
					fBangUpPitch = 520;
					break;
				case 18:
					fBangUpPitch = 500;
					break;
				case 19:
					fBangUpPitch = 668;
					break;
			}
			// Levels 1 to 3 play the bang alone; from level 4 the matching stinger plays as well.
			if (iBangupLevel < 4)
			{
				this.payoutMusic.Start(this.pSample_BangUp[iBangupLevel - 1], null, fBangUpPitch);
			}
			else
			{
				this.payoutMusic.Start(this.pSample_BangUp[iBangupLevel - 1], this.pSample_BangUpStinger[iBangupLevel - 1], fBangUpPitch);
			}
			// Records the start time, the start value (free-spin total or credits) and the win
			// size that the paying-out updates interpolate between, then arms the one-shot music
			// fade-in.
			this.m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
			if (this.IsDoingFreeSpins)
			{
				this.m_iCreditCounterStartValue = this.m_i64FreeSpinWinAmount;
			}
			else
			{
				this.m_iCreditCounterStartValue = this.m_iCredits;
			}
			this.m_iCreditCounterWinValue = this.GetTotalWinAmount();
			this.m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
			this.m_bShouldDoFreeSpinMusicFadeIn = true;
		}
		/// <summary>
		/// Stops the payout music except when free spins are in SHOWING_PAYOUTS with nothing left
		/// to pay; in that case it keeps playing.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if (!this.IsDoingFreeSpins || (this.m_eGameState != GameStates.SHOWING_PAYOUTS) || (this.m_i64CreditsToPayout != 0))
			{
				if (this.payoutMusic != null)
				{
					this.payoutMusic.Stop();
				}
			}
		}
		/// <summary>
		/// Renders the bonus round alone, or the slot layers back to front, so later layers paint
		/// over earlier ones. With paycharts open, the slot is drawn underneath only if
		/// drawSlotInPaycharts is set; otherwise only the overlay. Top pillars always draw last.
		/// </summary>
		public override void Draw()
		{
			if (this.m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				this.RenderBonusRound();
			}
            else
			{
				if (OBDERELFiveReelSlotGame.drawSlotInPaycharts || (this.m_eRenderState != RenderStates.SHOWING_PAYCHARTS))
				{
					this.RenderReelPlateLayer();
					this.RenderCaseDenomination();
					this.RenderGameLogoAndInfoBanners();
					this.RenderSlotCaseButtons();
					this.RenderPreSymbolLayer();
					this.RenderSymbolsLayer();
					this.RenderSavedSymbolsLayer();
					this.RenderSymbolOverlayLayer();
					this.RenderPaylineLayer();
					this.RenderPaylineOverlayLayer();
					this.RenderSymbolsSecondLayer();
					this.RenderCreditAndBetInformation();
					this.RenderDashboardInformationText();
					this.RenderGameOverlay();
				}
				else
				{
					this.RenderGameOverlay();
				}
				if (this.m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					// The current draw region is saved before switching to the help sub-region and
					// restored afterwards, so later drawing uses the full region again.
					PhantomRect pr = DrawUtils.GetUnscaledDrawRegionRect();
					if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(OBDERELFiveReelSlotGame.helpScreenSubRegion);
					}
					this.RenderPaycharts();
					if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(pr);
					}
				}
			}
			this.RenderTopPillars();
		}

        /// <summary>
        /// Starts anticipation on a reel unless a skill stop is in progress; the sound plays and
        /// storyboard music stops only in the base game. While the flag is set, GetReelSpinDuration
        /// adds 1500 ms, and the next reel landing clears it.
        /// </summary>
        public override void DoReelAnticipation(int reel)
		{
			if (!this.m_bDoingSkillStop)
			{
				this.bDoingAnticipation = true;
				this.anticipationReel = reel;
				this.pAnimAnticipationEffect.StartAnimating();
				if (!this.IsDoingFreeSpins)
				{
					this.anticipationSound.Play();
					this.StopStoryboardMusic(0f);
				}
			}
		}
		/// <summary>
		/// Draws the paychart at the current index over the reel-plate rect, with 0 to 10 mapping
		/// to payglass1 to payglass11. Any other index draws nothing.
		/// </summary>
		public override void RenderPaycharts()
		{
			PhantomRect pr = SlotUtilityFunctions.GetReelPlateDrawRect(this.m_eSlotType);
			if (this.m_iCurrentPaychartIndex == 0)
			{
				this.payglass1Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 1)
			{
				this.payglass2Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 2)
			{
				this.payglass3Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 3)
			{
				this.payglass4Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 4)
			{
				this.payglass5Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 5)
			{
				this.payglass6Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 6)
			{
				this.payglass7Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 7)
			{
				this.payglass8Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 8)
			{
				this.payglass9Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 9)
			{
				this.payglass10Drawable.Draw(pr);
			}
			else if (this.m_iCurrentPaychartIndex == 10)
			{
				this.payglass11Drawable.Draw(pr);
			}
		}
	}
}
