/*
 * Runs a six-reel, 192-line slot with two reel sets: set 0 for base spins and a mirrored set 1 for
 * free spins. AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue queue numbered bonus
 * tasks, and InitBonus and UpdateBonus dispatch on the current ID until a step calls
 * CheckPayoutStatus. Timed steps queue fade or dummy actions on helper sprites, poll
 * ActionsComplete each frame, and keep the transition stage in m_eSubGameState.
 * UpdateControlSprite copies the scaling control sprite into rt_ControlSprite and onto the frame,
 * tally and pay-detail sprites so they zoom together. The heat meter grows one 1/192 slice per
 * winning line, split into colour bands.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD
{
	using System.Collections.Generic;

	using UnityEngine;

	public class HydraReelBoostSlotGameHD : HydraReelSlotGame
	{
		/// <summary>
		/// Trimmed from every reel clip rect in InitCoords. The height shrinks by this amount and y
		/// shifts by half of it, so half the trim comes off each edge and the rect keeps its
		/// centre.
		/// </summary>
		public const float REEL_CLIP_RECT_ADJUST = 0.0034722222F;

		protected const bool bUsingNewHeatMeterFunctionality = true;

		/// <summary>
		/// Anticipation glow sprites indexed [reel set][reel], 2 by 6, built from particle systems.
		/// DoReelAnticipation fades one in; StopReelAnticipation or StopAllAnticipations hides it
		/// again.
		/// </summary>
		protected PhantomSprite[][] pSprite_AnticipationFramesBase;
		/// <summary>
		/// One sprite per heat-meter tile, all placed at the same point. Each is drawn clipped to
		/// the rect at the same index, so the visible meter is a stack of clipped colour bands
		/// rather than a single scaled bar.
		/// </summary>
		protected PhantomSprite[] pSprite_HeatMeters = new PhantomSprite[6];
		/// <summary>
		/// Five six-of-a-kind animations. Init6OAKBonus picks one by how many six-symbol lines won,
		/// capped at the fifth.
		/// </summary>
		protected PhantomSprite[] pSprite_6ofAKindComps;

		/// <summary>
		/// Carries only the queued six-of-a-kind sound. UpdateGame updates it every frame so the
		/// queued sound fires on time.
		/// </summary>
		protected PhantomSprite pSprite_6ofAKindSoundController = new PhantomSprite();

		/// <summary>
		/// Index in pList_CurrentWinningLinesFound reached on the previous heat-meter frame. The
		/// gap to currentPaylineShown decides how many slices are added in the current frame.
		/// </summary>
		protected int previousPaylineShown;
		protected int previousWinningSymbolCount;

		/// <summary>
		/// Alias for either pSprite_HeatMeterSparkleMain or pSprite_HeatMeterSparkleFree.
		/// UpdateTransInBBonus and UpdateTransOutBonus swap it, and all other code draws and
		/// animates through this alias.
		/// </summary>
		protected PhantomSprite pSprite_HeatMeterSparkle;
		/// <summary>
		/// Fraction of the sparkle height used to lift the sparkle above the meter top. With height
		/// h the sparkle sits at heatMeterY - 0.2 * h.
		/// </summary>
		protected float heatMeterSparkleAdjuster = 0.2F;
		protected float heatMeterSparkleYBottom;
		protected float heatMeterSparkleHeight;
		protected float heatMeterSparkleY;

		protected HydraReelBoostSlotCelebrationsHD pCelebrations_ReelBoost;

		/// <summary>
		/// Origins of the pay-details label for the base game and for free spins.
		/// SwitchToPayDetails reassigns both whenever the label changes.
		/// </summary>
		protected PhantomPoint pPoint_PayDetailsSprite_Origin;
		protected PhantomPoint pPoint_FSPayDetailsSrite_Origin;
		protected PhantomSprite pSprite_PayDetailsSprite;
		protected PhantomPoint pPoint_PayDetails_OfAKind;
		protected PhantomPoint pPoint_PayDetails_LinesText;
		protected PhantomPoint pPoint_PayDetails_FreeSpinText;
		protected PhantomPoint pPoint_PayDetails_FreeSpinsText;
		/// <summary>
		/// Never drawn. InitHeatMeterBonus animates its fade level from 0 to 1, and UpdateHeatMeter
		/// reads that level as the progress through the winning lines.
		/// </summary>
		protected PhantomSprite pSprite_HeatMeterDummyInterpolationCalculator = new PhantomSprite();
		/// <summary>
		/// (winning lines - 1) / 192. For example, 49 winning lines give 48 / 192 = 0.25, which
		/// scales the 3000 ms fill down to 750 ms.
		/// </summary>
		protected float fPercentOfWinningLinesForHeatMeter;

		/// <summary>
		/// For each position in the winning-line list, its 1-based rank within its run of equal
		/// symbol counts. Counts 3,3,4,4,4 give ranks 1,2,1,2,3, and the readout shows these ranks
		/// while the meter fills.
		/// </summary>
		protected PhantomArrayList<int> pList_nthOfAKindPayline = new PhantomArrayList<int>();

		/// <summary>
		/// Symbol count whose heat-shield loop is playing, so UpdateHeatMeter can stop that loop
		/// before starting the next colour. The value -1 means no loop has started yet.
		/// </summary>
		protected int iHeatMeterSoundTracker = -1;

		/// <summary>
		/// Kept index-aligned with pList_SymbolsWithOverlays: sprite i is drawn over symbol i. Both
		/// lists are added to, removed from and cleared together.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_SymbolOverlaySprites = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<HydraSymbol> pList_SymbolsWithOverlays = new PhantomArrayList<HydraSymbol>();

		protected PhantomSprite pSprite_FSButtonUnderlay;
		protected PhantomSprite pSprite_FSButtonOverlay;
		protected PhantomSprite pSprite_FSButtonHit;

		protected PhantomPoint pPoint_BigWinBackground;
		protected PhantomPoint pPoint_MenuOrig;

		protected PhantomPoint pPoint_TallyFrameOrig;
		protected PhantomPoint pPoint_CreditsWonTallyOrig;
		protected PhantomPoint pPoint_CreditsWonTextOrig;

		/// <summary>
		/// Winning lines the heat meter walks through, stored in the reverse of the order
		/// GetDummyPaylines returned. Init6OAKBonus reuses this field to count the six-symbol
		/// lines.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> pList_CurrentWinningLinesFound;

		/// <summary>
		/// Set when bonus symbols land again during free spins. While it is set,
		/// AddPostPayBonusRoundsToQueue does not queue the trans-out on that spin, even if the
		/// free-spin count reached zero.
		/// </summary>
		protected bool bHasRetriggered;

		/// <summary>
		/// Set once the heat meter reaches its last line. UpdateHeatMeter then waits for
		/// pSprite_PaylineTimer to report complete before calling CheckPayoutStatus, and clears the
		/// flag.
		/// </summary>
		protected bool bHasPaylineTimerStarted;
		/// <summary>
		/// True while reel set 1 is shown. RenderReelFrameLayer uses it to pick the free-spin meter
		/// position, coord 44, over the base position, coord 15.
		/// </summary>
		protected bool bReelsReversedForFreeSpins;
		protected int currentPaylineShown;

		/// <summary>
		/// Free spins awarded at trans-in. It is kept so the trans-out can show the original award
		/// after the free-spin count has run down or been raised by retriggers.
		/// </summary>
		protected int iNumberOfFreeSpinsWonReminder;

		protected PhantomSprite pSprite_HeatMeterSparkleMain = new PhantomSprite();
		protected PhantomSprite pSprite_HeatMeterSparkleFree = new PhantomSprite();

		protected PhantomSprite pSprite_PayDetails_OfAKind = new PhantomSprite();
		protected PhantomSprite pSprite_PayDetails_LinesText = new PhantomSprite();
		protected PhantomSprite pSprite_PayDetails_FreeSpinText = new PhantomSprite();
		protected PhantomSprite pSprite_PayDetails_FreeSpinsText = new PhantomSprite();

		protected PhantomSprite[] pSprite_PayDetailsFontSprite = new PhantomSprite[3];
		protected PhantomPoint[] pPoint_PayDetailsFont_Origin = new PhantomPoint[3];
		protected PhantomPoint[] pPoint_FSPayDetailsFont_Origin = new PhantomPoint[3];

		/// <summary>
		/// Full meter area read from coords. The two Bottom rects are zero-height copies sitting on
		/// its bottom edge, and every band starts from one of them.
		/// </summary>
		protected PhantomRect heatMeterRect;
		protected PhantomRect heatMeterRectBottom;
		protected PhantomRect pRect_FSHeatMeterRect;
		protected PhantomRect heatMeterRectFSBottom;

		/// <summary>
		/// Current clip rect per base-game band. UpdateHeatMeter writes index symbolCount - 3, so
		/// 3-of-a-kind lines grow band 0 and 6-of-a-kind lines grow band 3.
		/// </summary>
		protected PhantomRect[] heatMeterRects = new PhantomRect[6];
		/// <summary>
		/// Copy of heatMeterRects taken at trans-in and written back at trans-out, so the base-game
		/// meter reappears as it stood before free spins.
		/// </summary>
		protected PhantomRect[] storedHeatMeterRects = new PhantomRect[6];
		protected PhantomRect[] pRect_FSHeatMeterRects = new PhantomRect[6];

		protected PhantomSprite pSprite_PaylineTimer = new PhantomSprite();

		/// <summary>
		/// Current top edge of the filled meter. It starts at the bottom edge and moves up one
		/// slice for each line shown.
		/// </summary>
		protected float heatMeterY;
		protected float heatMeterH;
		/// <summary>
		/// Wait in ms queued between lines of equal length when a tap skips the fill. Where the
		/// length changes, 250 ms is queued instead.
		/// </summary>
		protected float heatMeterTimePerLine = 26f;

		/// <summary>
		/// Stage of the free-spin transitions: 200 is idle, 202 to 205 are the way in, and 208 to
		/// 209 are the way out. Each Update method acts only on its own stages and only once the
		/// transition dummy has finished.
		/// </summary>
		protected int m_eSubGameState = 200;

		protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();
		protected PhantomSprite pSprite_WhiteBox = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinBackground = new PhantomSprite();
		protected PhantomSprite pSprite_6OAKindTimer = new PhantomSprite();

		protected PhantomSprite pSprite_FSAwarded = new PhantomSprite();
		protected PhantomSprite pSprite_FSA_Text = new PhantomSprite();

		protected PhantomSprite pSprite_TallyFrame = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWonTally = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWonText = new PhantomSprite();

		protected PhantomSprite pSprite_RetriggerFrame = new PhantomSprite();
		protected PhantomSprite pSprite_RetriggerText = new PhantomSprite();

		protected PhantomSprite pSprite_TransitionDummy = new PhantomSprite();
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		/// <summary>
		/// Never shown. The transitions animate its scale, x-scale, y-scale and mid position, and
		/// those values are read every frame as the zoom for the reels, frame, meters and HUD text.
		/// </summary>
		protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();

		/// <summary>
		/// Payline shapes built in InitPaylineRenderer. Each holds six row numbers, one per reel,
		/// counted from 1. fsPaylines holds the same 192 lines with the reel order reversed.
		/// </summary>
		protected int[][] paylines;
		protected int[][] fsPaylines;
		/// <summary>
		/// Indexed by winning symbol count, so only entries 3 to 6 carry distinct colours.
		/// </summary>
		protected PhantomColor[] paylineColors;

		/// <summary>
		/// Lines won per symbol count, indexed count - 1. It is reset each spin and read by the
		/// readout and by HandleShowNewWinningLine.
		/// </summary>
		protected int[] iTotalPaylinesOfAKind = new int[6];

		/// <summary>
		/// Copy of iTotalPaylinesOfAKind taken at trans-in and restored at trans-out.
		/// </summary>
		protected int[] iSavedPaylinesOfAKind = new int[6];

		/// <summary>
		/// Render transform handed to every reel set for its symbols. UpdateControlSprite fills it
		/// from pControlSprite_ReelScaling each frame.
		/// </summary>
		protected RenderTransform rt_ControlSprite = new RenderTransform();

		/// <summary>
		/// Bonus symbols counted as landed this spin, at most one per reel. ResetSpinBasedVariables
		/// sets it back to 0.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;

		protected HydraReelBoostAssetMapHD assetMap_ReelBoost;
		/// <summary>
		/// Clip rects per [reel set][reel], read through GetClipRectForReelOnSet.
		/// </summary>
		protected PhantomRect[][] pRects_ReelRects;

		/// <summary>
		/// Created only when GetStoryboardSampleArray returns an array. It picks the next base-game
		/// music index without repeating the last one.
		/// </summary>
		protected RandomWithoutRepeat pRandom_StoryboardMusicSelector;
		protected int iLastRandomReelSpinMusic;

		public bool bFix = false;

		public HydraReelBoostSlotGameHD() : base()
		{
		}

		/// <summary>
		/// Sets all 192 lines as the bet count, plus the cycle rate, before assets load. An
		/// iLastRandomReelSpinMusic of -1 means no storyboard track has been chosen yet.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			SetBasePaylineCycleRate(250f);

			m_iNumberOfPaylines = 192;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			iLastRandomReelSpinMusic = -1;
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// The line count is fixed at 192, so the player cannot change lines.
			bAllowLineChanging = false;

			if(GetStoryboardSampleArray() != null)
			{
				// The selector ranges over every index of the sample array. It stays null when the
				// array is null, and StartStoryboardMusic checks for that.
				pRandom_StoryboardMusicSelector = new RandomWithoutRepeat(0, GetStoryboardSampleArray().Length);
			}
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles,
																					int stageWidth,
																					int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// A Dictionary indexer throws KeyNotFoundException for a missing key, so this bundle
			// must be among pLoadedBundles before the asset map can be built.
			assetMap_ReelBoost = new HydraReelBoostAssetMapHD(pLoadedBundles["HydraReelBoostHD.unity3d"],
                                                                                                                                  stageWidth,
                                                                                                                                  stageHeight);
		}

		protected override void InitCoords()
		{
			base.InitCoords();

			CoordLoader coords = assetMap_ReelBoost.coordLoader_ReelBoost;

			pPoint_TallyFrameOrig = coords.GetNewMidPoint(23);
			pPoint_CreditsWonTallyOrig = coords.GetNewMidPoint(24);
			pPoint_CreditsWonTextOrig = coords.GetNewMidPoint(25);
			pPoint_PayDetailsFont_Origin[0] = coords.GetNewMidPoint(12);
			pPoint_PayDetailsFont_Origin[1] = coords.GetNewMidPoint(11);
			pPoint_PayDetailsFont_Origin[2] = coords.GetNewMidPoint(10);

			pPoint_FSPayDetailsFont_Origin[0] = coords.GetNewMidPoint(41);
			pPoint_FSPayDetailsFont_Origin[1] = coords.GetNewMidPoint(40);
			pPoint_FSPayDetailsFont_Origin[2] = coords.GetNewMidPoint(39);

			pPoint_PayDetailsSprite_Origin = coords.GetNewMidPoint(9);
			pPoint_FSPayDetailsSrite_Origin = coords.GetNewMidPoint(38);
			pPoint_BigWinBackground = coords.GetNewMidPoint(50);

			heatMeterRect = coords.GetNewRect(15);
			pRect_FSHeatMeterRect = coords.GetNewRect(44);

			// Moving y down by h and zeroing h leaves an empty rect on the bottom edge. For
			// example, y 0.6 and h 0.3 become y 0.9 and h 0.
			heatMeterRectBottom = heatMeterRect.Clone();
			heatMeterRectBottom.y += heatMeterRect.h;
			heatMeterRectBottom.h = 0f;

			heatMeterRectFSBottom = pRect_FSHeatMeterRect.Clone();
			heatMeterRectFSBottom.y += heatMeterRect.h;
			heatMeterRectFSBottom.h = 0f;

			// Each band gets its own clone, so growing one band's rect never moves another's.
			for(var i = 0; i < 6; i++)
			{
				heatMeterRects[i] = heatMeterRectBottom.Clone();
				pRect_FSHeatMeterRects[i] = heatMeterRectFSBottom.Clone();
			}

			// The meter top starts on the bottom edge, where nothing is filled yet.
			heatMeterY = heatMeterRects[0].y;

			// Two reel sets of six reels each. Set 0 reads coord rects 1 to 6 and set 1 reads 31
			// to 36.
			pRects_ReelRects = new PhantomRect[2][];

			pRects_ReelRects[0] = new PhantomRect[6];
			pRects_ReelRects[1] = new PhantomRect[6];

			// REEL SET ZERO

			pRects_ReelRects[0][0] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(1);
			pRects_ReelRects[0][1] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(2);
			pRects_ReelRects[0][2] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(3);
			pRects_ReelRects[0][3] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(4);
			pRects_ReelRects[0][4] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(5);
			pRects_ReelRects[0][5] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(6);

			// REEL SET ONE

			pRects_ReelRects[1][0] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(31);
			pRects_ReelRects[1][1] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(32);
			pRects_ReelRects[1][2] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(33);
			pRects_ReelRects[1][3] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(34);
			pRects_ReelRects[1][4] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(35);
			pRects_ReelRects[1][5] = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(36);

			for(var i = 0; i < 2; i++)
			{
				//Each rect must be adjusted slightly to prevent bleeding, even at 1536x2048
				for(var k = 0; k < 6; k++)
				{
					// Trace: h 0.5 becomes about 0.49653, and y moves by about 0.00174, half of
					// the trim. The rect keeps its centre.
					pRects_ReelRects[i][k].h -= REEL_CLIP_RECT_ADJUST;
					pRects_ReelRects[i][k].y += REEL_CLIP_RECT_ADJUST / 2f;
				}
			}
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// The graphics for the very base of the reels
			pSprite_ReelFrame.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_BaseReelFrame);
			pSprite_ReelFrame.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(0));

			// Anticipation
			pSprite_AnticipationFramesBase = new PhantomSprite[2][];
            for(var j = 0; j < 2; j++)
			{
				pSprite_AnticipationFramesBase[j] = new PhantomSprite[6];
                for(var k = 0; k < 6; k++)
				{
					pSprite_AnticipationFramesBase[j][k] = new PhantomSprite();
					// Anticipation sprites start fully faded, so nothing shows until
					// DoReelAnticipation fades one in.
					pSprite_AnticipationFramesBase[j][k].SetMidPositionXY(0.5f, 0.5f);
					pSprite_AnticipationFramesBase[j][k].CreateFromParticleSystem(assetMap_ReelBoost.pSystem_ReelGlow[j][k]);
					pSprite_AnticipationFramesBase[j][k].SetFadeLevel(0f);
				}
			}

			// Create the Heat Meter Sprites first
            for(var i = 0; i < 6; i++)
			{
				pSprite_HeatMeters[i] = new PhantomSprite();
                pSprite_HeatMeters[i].CreateFromTileMap(assetMap_ReelBoost.pTileMap_HeatMeter);
				// Tile i gives band i its own colour. All six share one position and differ only
				// in tile and in clip rect.
				pSprite_HeatMeters[i].SetCurrentTile(i);
				pSprite_HeatMeters[i].SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(15));
				pSprite_HeatMeters[i].SetFadeLevel(1f);
				pSprite_HeatMeters[i].SetHorizontalFlip(false);
			}

			// Heat meter sparkle animation
			heatMeterSparkleYBottom = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(16).y;
			heatMeterSparkleHeight = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(17).y - heatMeterSparkleYBottom;
			// The height from coords 16 and 17 is kept, but the bottom value is replaced by a
			// point centred on 0.5. The coord 16 reading only serves to work out the height.
			heatMeterSparkleYBottom = (0.5f - (heatMeterSparkleHeight * 0.5f));

			pSprite_HeatMeterSparkleMain.CreateFromParticleSystem(assetMap_ReelBoost.pParticle_HeatMeterBase);
			pSprite_HeatMeterSparkleMain.SetAdditive(true);
			pSprite_HeatMeterSparkleFree.CreateFromParticleSystem(assetMap_ReelBoost.pParticle_HeatMeterFS);
			pSprite_HeatMeterSparkleFree.SetAdditive(true);

			// The base-game sparkle is active until free spins swap in the other one.
			pSprite_HeatMeterSparkle = pSprite_HeatMeterSparkleMain;

			// Payline Detail pay line images
			pSprite_PayDetails_OfAKind.CreateFromTileMap(assetMap_ReelBoost.pTileMap_PayDetailsGfx);
			pSprite_PayDetails_OfAKind.SetFadeLevel(1f);

			pSprite_PayDetails_LinesText.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_LinesText);
			pSprite_PayDetails_LinesText.SetFadeLevel(1f);

			pSprite_PayDetails_FreeSpinText.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_FreeSpinText);
			pSprite_PayDetails_FreeSpinText.SetFadeLevel(1f);

			pSprite_PayDetails_FreeSpinsText.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_FreeSpinsText);
			pSprite_PayDetails_FreeSpinsText.SetFadeLevel(1f);

			// Payline Detail font images
			pSprite_PayDetailsFontSprite[0] = new PhantomSprite();
			pSprite_PayDetailsFontSprite[1] = new PhantomSprite();
			pSprite_PayDetailsFontSprite[2] = new PhantomSprite();

			pSprite_PayDetailsFontSprite[0].CreateFromText(string.Empty, assetMap_ReelBoost.pFont_WhiteText);
			pSprite_PayDetailsFontSprite[1].CreateFromText(string.Empty, assetMap_ReelBoost.pFont_WhiteText);
			pSprite_PayDetailsFontSprite[2].CreateFromText(string.Empty, assetMap_ReelBoost.pFont_WhiteText);

			// These reassign the font origins also written in InitCoords.
			// UpdatePayDetailsControlSprite reads whichever values were written last.
			pPoint_PayDetailsFont_Origin[0] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(20);
			pPoint_PayDetailsFont_Origin[1] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(19);
			pPoint_PayDetailsFont_Origin[2] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(18);

			pPoint_FSPayDetailsFont_Origin[0] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(49);
			pPoint_FSPayDetailsFont_Origin[1] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(48);
			pPoint_FSPayDetailsFont_Origin[2] = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(47);

			// Starts on the lines label, with the three digit sprites showing 192 in yellow.
			SwitchToPayDetails(0);

			SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(249f / 255f, 224f / 255f, 79f / 255f));

			// Big Win Background
			pSprite_BigWinBackground.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_BigWinBackground);
			pSprite_BigWinBackground.SetMidPosition(pPoint_BigWinBackground);
			pSprite_BigWinBackground.SetFadeLevel(0f);
			pSprite_BigWinBackground.SetYScale(1.10F);


			/* sprite where scaling/positioning information is stored */
			pControlSprite_ReelScaling.CreateFromText(string.Empty, assetMap_ReelBoost.pFont_WhiteText);
			pControlSprite_ReelScaling.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(0));

			// Six of a kind compositions
			pSprite_6ofAKindComps = new PhantomSprite[5];
			for(var i = 0; i < 5; i++)
			{
				pSprite_6ofAKindComps[i] = new PhantomSprite();
				pSprite_6ofAKindComps[i].CreateFromAnimatingAEComposition(assetMap_ReelBoost.aeComp_6ofAKinds[i]);
				pSprite_6ofAKindComps[i].SetMidPositionXY(0.5f, 0.5f);
				pSprite_6ofAKindComps[i].SetFadeLevel(0f);
			}

			// Create a white Box for transitions
			pSprite_WhiteBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_WhiteBox.SetFadeLevel(0f);
			pSprite_WhiteBox.SetMidPosition(pPoint_BigWinBackground);
			pSprite_WhiteBox.SetScale(32f);

			// FreeSpinsAwarded
			pSprite_FSAwarded.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_FreeSpinsAwarded);
			pSprite_FSAwarded.SetFadeLevel(0f);
			pSprite_FSAwarded.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(27));

			// FreeSpinsAwarded Amount
			pSprite_FSA_Text.CreateFromText(string.Empty, assetMap_ReelBoost.pFont_FreeSpinsFont);
			pSprite_FSA_Text.SetFadeLevel(0f);
			pSprite_FSA_Text.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(28));

			// FreeSpins Button
			pSprite_FSButtonUnderlay = CreateTextureSprite(assetMap_ReelBoost.pTexture_TouchToStartButton01, 21);
			pSprite_FSButtonOverlay = CreateTextureSprite(assetMap_ReelBoost.pTexture_TouchToStartButton02, 21);
			pSprite_FSButtonHit = CreateTextureSprite(assetMap_ReelBoost.pTexture_TouchToStartButton03, 21);

			// Tally PNG, Credits Won Png, Credits Word Png
			pSprite_TallyFrame.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_TallyFrame);
			pSprite_TallyFrame.SetMidPosition(pPoint_TallyFrameOrig);
			pSprite_TallyFrame.SetFadeLevel(0f);

			pSprite_CreditsWonTally.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_CreditsWon);
			pSprite_CreditsWonTally.SetMidPosition(pPoint_CreditsWonTallyOrig);
			pSprite_CreditsWonTally.SetFadeLevel(0f);

			pSprite_CreditsWonText.CreateFromText(string.Empty, assetMap_ReelBoost.pFont_CreditsWon);
			pSprite_CreditsWonText.SetMidPosition(pPoint_CreditsWonTextOrig);
			pSprite_CreditsWonText.SetFadeLevel(0f);
			// The credits text is limited to the width of coord rect 25.
			pSprite_CreditsWonText.SetDrawWithinWidth(assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(25).w);

			// Retrigger
			pSprite_RetriggerFrame.CreateFromPhantomTexture(assetMap_ReelBoost.pTexture_MoreSpins);
			pSprite_RetriggerFrame.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(22));
			pSprite_RetriggerFrame.SetFadeLevel(0f);

			pSprite_RetriggerText.CreateFromText(string.Empty, assetMap_ReelBoost.pFont_FreeSpinsFont);
			pSprite_RetriggerText.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(26));
			pSprite_RetriggerText.SetFadeLevel(0f);
		}

		/// <summary>
		/// Builds a texture sprite centred on coordinate index coord. The default arguments give
		/// natural scale and zero fade, so callers must fade it in before it shows.
		/// </summary>
		private PhantomSprite CreateTextureSprite(PhantomTexture tex, int coord, float scale = 1f, float fadeLevel = 0f)
		{
			var spr = new PhantomSprite();

			spr.CreateFromPhantomTexture(tex);
			spr.SetMidPosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetNewMidPoint(coord));
			spr.SetScale(scale);
			spr.SetFadeLevel(fadeLevel);

			return spr;
		}

		/// <summary>
		/// The nested loops give 2 x 3 x 4 x 2 = 48 bases, and each base expands into four lines.
		/// That fills exactly 192 entries, matching m_iNumberOfPaylines. Entry k of a line is the
		/// row on reel k.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			int reel1Row, reel1Offset, reel2Offset, reel2Row;

			var paylineListPos = 0;

			paylines = new int[m_iNumberOfPaylines][];

			fsPaylines = new int[m_iNumberOfPaylines][];

			for(var REEL1_ROW = 1; REEL1_ROW <= 2; REEL1_ROW++)
			{
				for(var REEL2_ROW = 1; REEL2_ROW <= 3; REEL2_ROW++)
				{
					for(reel1Offset = 1; reel1Offset <= 4; reel1Offset++)
					{
						for(reel2Offset = 0; reel2Offset <= 1; reel2Offset++)
						{
							reel1Row = REEL1_ROW;
							reel2Row = REEL2_ROW;

							// Row Through + Row Up + Row Up (+1/+2 Row Up)
							paylines[paylineListPos] = new int[] {reel1Row, reel2Row, reel1Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset};
							paylines[paylineListPos + 1] = new int[] {reel1Row, reel2Row, reel1Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset + 1};
							paylines[paylineListPos + 2] = new int[] {reel1Row, reel2Row, reel1Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset + 1, reel1Offset + reel2Offset + 1};
							paylines[paylineListPos + 3] = new int[] {reel1Row, reel2Row, reel1Offset, reel1Offset + reel2Offset, reel1Offset + reel2Offset + 1, reel1Offset + reel2Offset + 2};

							paylineListPos = paylineListPos + 4;
						}
					}
				}
			}

			// Free-spin lines read the same shape backwards, so {1,1,1,1,2,3} becomes
			// {3,2,1,1,1,1}. This matches set 1, whose reels are built with 7 - reelID where set 0
			// uses reelID + 2.
			for(var i = 0; i < m_iNumberOfPaylines; i++)
			{
				fsPaylines[i] = new int[6];
				for(var paylinePos = 0; paylinePos < 6; paylinePos++)
				{
					fsPaylines[i][paylinePos] = paylines[i][5 - paylinePos];
				}
			}

			// Colours by symbol count: 3 green, 4 yellow, 5 orange and 6 red, the same order as
			// the heat-shield samples. Entries 0 to 2 are black.
			paylineColors = new[]
					{
						new PhantomColor(0f / 255f, 0f / 255f, 0f / 255f),
						new PhantomColor(0f / 255f, 0f / 255f, 0f / 255f),
						new PhantomColor(0f / 255f, 0f / 255f, 0f / 255f),
						new PhantomColor(0f / 255f, 255f / 255f, 0f / 255f),
						new PhantomColor(255f / 255f, 255f / 255f, 0f / 255f),
						new PhantomColor(255f / 255f, 126f / 255f, 0f / 255f),
						new PhantomColor(0xFF / 255f, 0x00 / 255f, 0x00 / 255f)
					};
		}

		/// <summary>
		/// Besides returning the interval, this also resets the base cycle rate on each call: 250
		/// ms during free spins and 1500 ms otherwise.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			if(IsDoingFreeSpins)
			{
				SetBasePaylineCycleRate(250f);

				return 250f;
			}

			SetBasePaylineCycleRate(1500f);

			return 1500f;
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();

			// Replaces the first base-game coordinate with coord rect 50 from this game's loader.
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_ReelBoost.coordLoader_ReelBoost.GetNewRect(50));
		}

		/// <summary>
		/// Builds the celebration object through the overridable factory. It then wires tiers 1 to
		/// 3 to their big, super and mega textures and particles, plus sounds and shared sprites.
		/// At the end it becomes pSlotCelebrationManager, so base-class calls reach this instance.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pCelebrations_ReelBoost = CreateNewReelBoostCelebrationsHD();

			pCelebrations_ReelBoost.SetCoordLoader(assetMap_ReelBoost.coordLoader_ReelBoost);

			pCelebrations_ReelBoost.AddTallyMeter(assetMap_ReelBoost.pTileMap_BigWinMeter, assetMap_ReelBoost.pFont_CreditsWon);
			pCelebrations_ReelBoost.AddBigWinBorders(assetMap_ReelBoost.pTexture_BigWinBoarder, assetMap_ReelBoost.pTexture_BigWinBoarderMeter);

			pCelebrations_ReelBoost.AddMainTexture(assetMap_ReelBoost.pTexture_BigWin, 1, assetMap_ReelBoost.coordLoader_ReelBoost.GetNewRect(57));
			pCelebrations_ReelBoost.AddMainTexture(assetMap_ReelBoost.pTexture_SuperBigWin, 2, assetMap_ReelBoost.coordLoader_ReelBoost.GetNewRect(59));
			pCelebrations_ReelBoost.AddMainTexture(assetMap_ReelBoost.pTexture_MegaBigWin, 3, assetMap_ReelBoost.coordLoader_ReelBoost.GetNewRect(58));

			pCelebrations_ReelBoost.AddMainParticleSystem(assetMap_ReelBoost.pParticle_BigWinStar, 1);
			pCelebrations_ReelBoost.AddMainParticleSystem(assetMap_ReelBoost.pParticle_BigWinCoins, 2);
			pCelebrations_ReelBoost.AddMainParticleSystem(assetMap_ReelBoost.pParticle_BigWinGems, 3);

			pCelebrations_ReelBoost.SetBigWinBackgroundSprite(pSprite_BigWinBackground);
			pCelebrations_ReelBoost.SetWhiteBoxForFlash(pSprite_WhiteBox);

			pCelebrations_ReelBoost.SetBigWinBorderTexture(assetMap_ReelBoost.pTexture_BWBorderWhiteRight);

			pCelebrations_ReelBoost.SetControlSpriteForScaling(pControlSprite_ReelScaling);

			pCelebrations_ReelBoost.SetBigWinSounds(assetMap_ReelBoost.pSample_REVISEDBigWinwFX, assetMap_ReelBoost.pSample_REVISEDSuperWinwFX, assetMap_ReelBoost.pSample_REVISEDMegaWinwFX);
			pCelebrations_ReelBoost.SetExclamations(assetMap_ReelBoost.pSamples_Exclamations);
			pCelebrations_ReelBoost.SetBangups(assetMap_ReelBoost.pSample_BangUps);
			pCelebrations_ReelBoost.SetStingers(assetMap_ReelBoost.pSample_Stingers);

			pCelebrations_ReelBoost.SetFreeSpinMusicFadeInDuration(GetFreeSpinMusicFadeInDuration());

			// Free-spin music and the bonus-end sample are set only when a subclass supplies them,
			// since the defaults below return null.
			if(GetFreeSpinMusicSample() != null)
			{
				pCelebrations_ReelBoost.InitFreeSpinSamples(GetFreeSpinMusicSample(), null, null);
			}

			if(GetBonusEndSample() != null)
			{
				pCelebrations_ReelBoost.SetBonusEndSample(GetBonusEndSample(), GetBonusEndSampleDuration());
			}

			pSlotCelebrationManager = pCelebrations_ReelBoost;
		}

		/// <summary>
		/// Factory hook so a subclass can supply its own celebration type. InitCelebrations
		/// configures whatever this returns.
		/// </summary>
		protected virtual HydraReelBoostSlotCelebrationsHD CreateNewReelBoostCelebrationsHD()
		{
			return (new HydraReelBoostSlotCelebrationsHD(ShowAsCash));
		}

		/// <summary>
		/// Returns null by default, so InitCelebrations skips SetBonusEndSample.
		/// </summary>
		protected virtual PhantomSample GetBonusEndSample()
		{
			return null;
		}

		protected virtual float GetBonusEndSampleDuration()
		{
			return 0f;
		}

		/// <summary>
		/// Returns null by default, so no free-spin music samples are registered.
		/// </summary>
		protected virtual PhantomSample GetFreeSpinMusicSample()
		{
			return null;
		}

		/// <summary>
		/// Fade-in time for free-spin music passed to the celebrations; 150 by default.
		/// </summary>
		protected virtual float GetFreeSpinMusicFadeInDuration()
		{
			return 150f;
		}

		/// <summary>
		/// Every reel uses the shared reel-stop sample unless a subclass chooses one per set and
		/// reel.
		/// </summary>
		protected virtual PhantomSample GetReelStopSample(int iSetID, int iReelID)
		{
			return assetMap_HydraBase.pSample_reelstop;
		}

		/// <summary>
		/// Builds one six-reel set per call and appends it to pListReelSets. The rest of the class
		/// reads the sets by position, 0 for base and 1 for free spins.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			var reelID = 0;

			var reelSet = new HydraReelBoostReelSetHD(ShowAsCash);

			// Landing events come back to HandleReelLandedEvent, which chains the stop of each
			// next reel.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			reelSet.SetReelSetID(iSetID);

			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);

			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			for(reelID = 0; reelID < 6; reelID++)
			{
				HydraSlotReel reel;
				if(iSetID == 0)
				{
					// The fourth argument runs 2 to 7 across set 0 and 7 to 2 across set 1, so the
					// second set mirrors the first. It lines up with the row ranges in paylines
					// and fsPaylines.
					reel = new HydraSlotReel(reelID, symbols, reelProbs[reelID], reelID + 2, GetClipRectForReelOnSet(iSetID, reelID), true);
				}
				else
				{
					reel = new HydraSlotReel(reelID, symbols, reelProbs[reelID], 7 - reelID, GetClipRectForReelOnSet(iSetID, reelID), true);
				}
				reel.SetMinimumScalePosition(assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(0));
				reel.SetReelStopSound(GetReelStopSample(iSetID, reelID));
				reel.SetDoesReelWindUpBeforeSpinning(false);
				reel.SetUseDirectSymbolSizeOption(true);
				reelSet.Add(reel);
			}

			reelSet.SetRenderTransformForSymbols(rt_ControlSprite);
			reelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));

			// Only set 0 starts active, visible and broadcasting line info. The trans-in and
			// trans-out steps swap these flags between the sets.
			reelSet.SetIsActive(iSetID == 0);
			reelSet.SetIsVisible(iSetID == 0);
			reelSet.SetDoBroadcastLineInfo(iSetID == 0);
			reelSet.Init(); // Must come after all the reels have been added
			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Each call makes a new renderer tied to the shared scaling control sprite, so payline
		/// drawing follows the reel zoom.
		/// </summary>
		public virtual HydraPaylineRendererHD GetPaylineRenderer(int iSetID)
		{
			var renderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, null);

			renderer.SetControlSpriteForReelScaling(pControlSprite_ReelScaling);
			renderer.SetPaylineThickness(12);

			return renderer;
		}

		/// <summary>
		/// Indices outside 0 to 5 log a warning and return a centred half-size rect instead of
		/// reading the array.
		/// </summary>
		public PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
		{
			if((iSetID < 0) || (iSetID > 5) || (iReelID < 0) || (iReelID > 5))
			{
				PhantomLog.Warning("Bad iSetID or iReelID given for GetClipRectForReelOnSet (" + iSetID + "," + iReelID + ")");
				return (new PhantomRect(0.25f, 0.25f, 0.5f, 0.5f));
			}

			return (pRects_ReelRects[iSetID][iReelID]);
		}

		/// <summary>
		/// Counts bonus symbols over visible rows 1 to N of one reel, with rows numbered from 1.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			var iNumberOfBonusSymbols = 0;

            for(var i = 1; i <= pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				var symbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, i);

				if(symbol.IsBonusSymbol())
				{
					iNumberOfBonusSymbols++;
				}
			}
			return (iNumberOfBonusSymbols);
		}

		/// <summary>
		/// Counts over all reels of the set, so the adjacency rule below applies to the whole set.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			var numberOfBonusSymbols = 0;

            numberOfBonusSymbols = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, pListReelSets.At(iSetID).GetNumberOfReels());

			return (numberOfBonusSymbols);
		}

		/// <summary>
		/// Sums bonus symbols on reels 0 to iCurReelID - 1. In adjacent mode it stops at the first
		/// reel where the running total is not exactly one per reel so far. Per-reel counts 1,1,0,1
		/// give totals 1, 2, then 2 at reel 2, which breaks and returns 2. Counts 1,2 break at reel
		/// 1 and return 3, because the breaking reel's count is still added.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
		{
			var iNumberOfBonusSymbols = 0;

            for(var j = 0; j < iCurReelID; j++)
			{
				iNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, j);

				if(GameDoesAdjacentBonusTriggers())
				{
					if(j + 1 != iNumberOfBonusSymbols)
					{
						break;
					}
				}
			}
			return (iNumberOfBonusSymbols);
		}

		/// <summary>
		/// By default bonus symbols count on any reel. An override returning true requires one on
		/// each reel from the left.
		/// </summary>
		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return (false);
		}

		/// <summary>
		/// Counts at most one landed bonus symbol per reel, because the scan breaks at the first
		/// match, and it skips the first and last slotSymbols entries. Once two or more have landed
		/// it asks for anticipation on the next reel. In adjacent mode it does so only when every
		/// reel so far gave one: if reels 0 and 1 each land one, then after reel 1 the check 1 + 1
		/// == 2 passes and reel 2 anticipates.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
            var i = 0;

			if(GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
                var reelSet = GetReelSet(iSetID);
				var reel = reelSet.GetReel(iReelID);

				for(i = 1; i < reel.slotSymbols.Length - 1; i++)
				{
					var pSymbol = reel.slotSymbols[i];

					if(pSymbol.IsBonusSymbol())
					{
						PlayBonusLanding(iSetID, iReelID, pSymbol);
						iNumberOfBonusSymbolsLanded++;

						break;
					}
				}
			}

			if(iNumberOfBonusSymbolsLanded > 1)
			{
				if(GameDoesAdjacentBonusTriggers())
				{
					if(iReelID + 1 == iNumberOfBonusSymbolsLanded)
					{
						DoReelAnticipation(iSetID, iReelID + 1);
					}
				}
				else
				{
					DoReelAnticipation(iSetID, iReelID + 1);
				}
			}
		}

		/// <summary>
		/// Skipped for insta spins, skill stops, an index past the last reel, and the last reel
		/// during free spins. PlayAnticipationSound runs before m_bDoingAnticipation is set, so the
		/// sound starts only on the first anticipated reel of a spin. The reel is then told to stop
		/// after GetAnticipationStopDelay ms, 1000 by default.
		/// </summary>
		protected virtual void DoReelAnticipation(int iSetID, int iReelID)
		{
            var iMaxReelAnticipationAllowed = pListReelSets.At(iSetID).GetNumberOfReels() - 1;

            var showAnticipation = true;

			if(bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iMaxReelAnticipationAllowed || (IsDoingFreeSpins && iReelID == iMaxReelAnticipationAllowed))
			{
				showAnticipation = false;
			}

			if(showAnticipation == true)
			{
				var timeNow = PhantomUtil.PhantomGetTimeMS();

				PlayAnticipationSound();

				m_bDoingAnticipation = true;

				pSprite_AnticipationFramesBase[iSetID][iReelID].QueueFade(timeNow, 0f, 1f, 1f);
				pSprite_AnticipationFramesBase[iSetID][iReelID].QueueStartAnimation(timeNow);
				pListReelSets.At(iSetID).StopReel(iReelID, GetAnticipationStopDelay());
			}
		}

		protected virtual float GetAnticipationStopDelay()
		{
			return (1000);
		}

		protected virtual void PlayBonusLanding(int iSetID, int iReelID, HydraSymbol pSymbol)
		{
			// Does nothing if not overriden
		}

		/// <summary>
		/// Chains the stops. Each landing stops the next reel after 250 ms, or at once from the
		/// third reel on if AreAnyMorePaysPossible finds no dummy line longer than the landed reel
		/// index. It also clears the glow on the reel that just landed.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			var stopTime = 250f;
			if(iReelID > 1)
			{
				if(AreAnyMorePaysPossible(iSetID, iReelID) == false)
				{
					stopTime = 0;
				}
			}

			if(m_bDoingAnticipation)
			{
				StopReelAnticipation(iSetID, iReelID);
			}

			if(iReelID < pListReelSets.At(iSetID).GetNumberOfReels() - 1)
			{
				pListReelSets.At(iSetID).StopReel(iReelID + 1, stopTime);
			}

            // Reels not yet past plus bonus symbols already landed. With 6 reels, reel 3 landed
            // and one bonus landed, this is 6 - 3 + 1 = 4, which exceeds 2 in the base game and 3
            // in free spins, so the landing check runs.
            var iBonusReelsRemaining = pListReelSets.At(iSetID).GetNumberOfReels() - iReelID + iNumberOfBonusSymbolsLanded;
            if (iBonusReelsRemaining > (IsDoingFreeSpins ? 3 : 2))
			{
				HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
		}

		/// <summary>
		/// Clears queued fades and hides the glow at once. Skipped for insta spins, where no glow
		/// was started.
		/// </summary>
		protected virtual void StopReelAnticipation(int iSetID, int iReelID)
		{
			var currentTime = PhantomUtil.PhantomGetTimeMS();

			if(!bInstaSpinsEnabled)
			{
				pSprite_AnticipationFramesBase[iSetID][iReelID].ClearActionsQueue();

				pSprite_AnticipationFramesBase[iSetID][iReelID].SetFadeLevel(0);

				pSprite_AnticipationFramesBase[iSetID][iReelID].QueueStopAnimation(currentTime);
			}
		}

		/// <summary>
		/// Asks the set for its dummy paylines at the current bet and returns true if any has more
		/// matching symbols than iReelID. An empty list returns false.
		/// </summary>
		protected virtual bool AreAnyMorePaysPossible(int iSetID, int iReelID)
		{
		    var reelSet = pListReelSets.At(iSetID);

			var listOfPayLines = reelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			for(var i = 0; i < listOfPayLines.Size(); i++)
			{
				var payLine = listOfPayLines.At(i);

				if(payLine.winningSymbolCount > iReelID)
				{
					return (true);
				}
			}

			return (false);
		}

		protected virtual PhantomSample GetAnticipationSound()
		{
			return (assetMap_ReelBoost.pSample_ANTICIPATION);
		}

		/// <summary>
		/// Plays only while nothing is anticipating yet, so chained anticipations do not restart
		/// the sound.
		/// </summary>
		protected virtual void PlayAnticipationSound()
		{
			if(GetAnticipationSound() != null && (m_bDoingAnticipation == false))
			{
				GetAnticipationSound().Play();
			}
		}

		protected virtual void StopAnticipationSound()
		{
			if(GetAnticipationSound() != null)
			{
				GetAnticipationSound().Stop();
			}
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		/// <summary>
		/// Clears the glow on every reel of the current set, then stops the sound. PostSpinCleanup
		/// calls this only when anticipation ran during the spin.
		/// </summary>
		protected virtual void StopAllAnticipations()
		{
			var currentTime = PhantomUtil.PhantomGetTimeMS();

            var i = 0;

			for(i = 0; i < pSprite_AnticipationFramesBase[GetAppropriateReelSet()].Length; i++)
			{
                var index = GetAppropriateReelSet();

				pSprite_AnticipationFramesBase[index][i].ClearActionsQueue();

				pSprite_AnticipationFramesBase[index][i].QueueStopAnimation(currentTime);

				pSprite_AnticipationFramesBase[index][i].SetFadeLevel(0f);
			}

			StopAllAnticipationSounds();
		}

		protected virtual void StopAllAnticipationSounds()
		{
			StopAnticipationSound();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
		}

		/// <summary>
		/// Skipped for insta spins. Draws the big-win background, white box and frame, then each
		/// heat-meter band clipped to its own rect. When the global scale is not 1, both the band
		/// position and its clip rect are scaled about coord 0, so the meter zooms with the reels.
		/// </summary>
		public virtual void RenderReelFrameLayer()
		{
			if(!bInstaSpinsEnabled)
			{
				pCelebrations_ReelBoost.RenderBigWinBackgroundLayer();

				pSprite_WhiteBox.Update();
				pSprite_WhiteBox.Draw();

				pSprite_ReelFrame.Update();
				pSprite_ReelFrame.Draw();

				for(var i = 0; i < 6; i++)
				{
					var centerPoint = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(0);
					PhantomPoint myPoint;
					if(bReelsReversedForFreeSpins)
					{
						myPoint = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(44);
					}
					else
					{
						myPoint = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(15);
					}

					// Scaling control
					PhantomRect renderRect = heatMeterRects[i];

					// During free spins the free-spin rects clip the bands.
					if(IsDoingFreeSpins)
					{
						renderRect = pRect_FSHeatMeterRects[i];
					}

					var scaledPosition = myPoint;

					if(rt_ControlSprite.globalScale != 1f)
					{
						scaledPosition = PhantomUtil.InterpolatePointsGlobally(myPoint, centerPoint, rt_ControlSprite.globalScale);
						if(!IsDoingFreeSpins)
						{
							renderRect = PhantomUtil.GetGlobalScaledRect(heatMeterRects[i], centerPoint, rt_ControlSprite.globalScale);
						}
						else
						{
							renderRect = PhantomUtil.GetGlobalScaledRect(pRect_FSHeatMeterRects[i], centerPoint, rt_ControlSprite.globalScale);
						}
					}
					pSprite_HeatMeters[i].SetMidPosition(scaledPosition);

					pSprite_HeatMeters[i].SetScale(rt_ControlSprite.globalScale);

					// The clip is set for this one band and removed before the next, so each band
					// shows only its own slice.
					DrawUtils.SetClipRect(renderRect);
					pSprite_HeatMeters[i].Update();
					pSprite_HeatMeters[i].Draw();
					DrawUtils.UnSetClipRect();
				}

				pSprite_HeatMeterSparkle.Update();
				pSprite_HeatMeterSparkle.Draw();
			}
		}

		/// <summary>
		/// Draws the pay-details label, then its three digit sprites.
		/// </summary>
		public override void RenderDashboardInformationText()
		{
			base.RenderDashboardInformationText();

			pSprite_PayDetailsSprite.Update();
			pSprite_PayDetailsSprite.Draw();

			for(var i = 0; i < 3; i++)
			{
				pSprite_PayDetailsFontSprite[i].Update();
				pSprite_PayDetailsFontSprite[i].Draw();
			}
		}

		/// <summary>
		/// The transition and timer dummies are updated here so their queued actions advance, but
		/// they are not drawn.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			pSprite_TransitionDummy.Update();
			pSprite_DummyTimer.Update();

			pCelebrations_ReelBoost.RenderBigWinForegroundLayer();

			// Glows for both reel sets are drawn every frame; hidden ones stay at zero fade.
			for(var i = 0; i < 2; i++)
			{
				for(var j = 0; j < 6; j++)
				{
					pSprite_AnticipationFramesBase[i][j].Update();
					pSprite_AnticipationFramesBase[i][j].Draw();
				}
			}
			for(var j = 0; j < 5; j++)
			{
				pSprite_6ofAKindComps[j].Update();
				pSprite_6ofAKindComps[j].Draw();
			}
			pSprite_6OAKindTimer.Update();

			pSprite_FSAwarded.Update();
			pSprite_FSAwarded.Draw();
			pSprite_FSA_Text.Update();
			pSprite_FSA_Text.Draw();

			pSprite_FSButtonUnderlay.Update();
			pSprite_FSButtonUnderlay.Draw();

			pSprite_FSButtonOverlay.Update();
			pSprite_FSButtonOverlay.Draw();

			pSprite_FSButtonHit.Update();
			pSprite_FSButtonHit.Draw();

			pSprite_TallyFrame.Update();
			pSprite_TallyFrame.Draw();

			pSprite_CreditsWonTally.Update();
			pSprite_CreditsWonTally.Draw();

			pSprite_CreditsWonText.Update();
			pSprite_CreditsWonText.Draw();

			pSprite_RetriggerFrame.Update();
			pSprite_RetriggerFrame.Draw();

			pSprite_RetriggerText.Update();
			pSprite_RetriggerText.Draw();
		}

		/// <summary>
		/// Returns one list per reel set, with inactive sets left empty. Lines of active sets are
		/// grouped by length 3, 4, 5, then 6, keeping their order within each length. Lines of any
		/// other length are left out.
		/// </summary>
		public override PhantomArrayList<PhantomArrayList<WinningLineInfo>> GetWinningPaylines()
		{
			var allLists = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();

			allLists.Clear();

			var reelSetIndex = 0;

			var i = 0;

			while(reelSetIndex < pListReelSets.Size())
			{
				allLists.Add(new PhantomArrayList<WinningLineInfo>());

				if(pListReelSets.At(reelSetIndex).GetIsActive())
				{
					var curList = pListReelSets.At(reelSetIndex).GetCurrentWinningLines();
                    for(var j = 3; j <= 6; j++)
					{
                        for(i = 0; i < curList.Size(); i++)
						{
							var pLine = curList.At(i);

							if(pLine.winningSymbolCount == j)
							{
								allLists.At(reelSetIndex).Add(pLine);
							}
						}
					}
				}

				reelSetIndex++;
			}
			return (allLists);
		}

		/// <summary>
		/// Per-spin reset: restores free-spin music to full volume, clears the bonus-landing count
		/// and retrigger flag, empties the heat meter and drops overlays.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			if(IsDoingFreeSpins)
			{
				pCelebrations_ReelBoost.SetFreeSpinMusicVolume(100f);
			}

			iNumberOfBonusSymbolsLanded = 0;
			bHasRetriggered = false;

			ResetHeatMeterVariables();
			ClearSymbolOverlays();
		}

		/// <summary>
		/// Returns every band to a fresh zero-height rect on the bottom edge and zeroes the
		/// per-length counts. It also stops the sparkle and sets the readout back to the yellow
		/// 192-lines display.
		/// </summary>
		protected void ResetHeatMeterVariables()
		{
            for(var i = 0; i < 6; i++)
			{
				heatMeterRects[i] = heatMeterRectBottom.Clone();
				pRect_FSHeatMeterRects[i] = heatMeterRectFSBottom.Clone();
				iTotalPaylinesOfAKind[i] = 0;
		   }

			heatMeterY = heatMeterRects[0].y;

			pSprite_HeatMeterSparkle.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());

			currentPaylineShown = 0;
			SwitchToPayDetails(0);
			SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(249f / 255f, 224f / 255f, 79f / 255f));
		}

		/// <summary>
		/// Anticipation glows and sound are stopped only when the spin used them.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			if(m_bDoingAnticipation)
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}
		}

		/// <summary>
		/// Builds a SPECIFIC_SYMBOLS line from the bonus symbols on set iSetIDToQuery. In adjacent
		/// mode a symbol on reel i counts only when reels 0 to i-1 hold i bonus symbols between
		/// them, meaning the run from reel 0 is unbroken. The line is added to the reel set only
		/// when the bonus shows payline info, but it is always stored in pBonusInfo.line.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			var symbolsWon = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;

            var setID = iSetIDToQuery;

            var i = 0;
            var j = 0;
			int numberOfBonusSymbols;

			var line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for(i = 0; i < pListReelSets.At(setID).GetNumberOfReels(); i++)
			{
				numberOfBonusSymbols = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(setID, i);

                // Rows are numbered 1 to N, hence the + 1 bound.
                for(j = 1; j < pListReelSets.At(setID).GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					symbol = pListReelSets.At(setID).GetHydraSymbolImage(i, j);

					if(symbol.IsBonusSymbol())
					{
						if(GameDoesAdjacentBonusTriggers())
						{
							if(numberOfBonusSymbols == i)
							{
								line.AddSymbolOfInterest(i, j);
								line.SetWinningHydraSymbol(symbol);
								symbolsWon.Add(symbol);
							}
						}
						else
						{
							line.AddSymbolOfInterest(i, j);
							line.SetWinningHydraSymbol(symbol);
							symbolsWon.Add(symbol);
						}
					}
				}
			}

			line.winningSymbolCount = symbolsWon.Size();
			line.SetSymbolsInPayline(symbolsWon);

			// Bonus lines get an orange paybox.
			line.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0f / 255f);

			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(setID).AddWinningLine(line);
			}

			pBonusInfo.line = line;
		}

		/// <summary>
		/// Three or more bonus symbols on the current set, counted under the adjacency rule,
		/// trigger the bonus.
		/// </summary>
		protected virtual bool HasBonusTriggered()
		{
			return (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= 3);
		}

		/// <summary>
		/// Task 95, the first free-spin intro step. Its bonus line is always read from set 0.
		/// </summary>
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var transIn = new BonusInformation();

			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = true;
			transIn.eTaskType = BonusRoundTasks.BONUS;
			transIn.iUniqueID = 95;
			transIn.m_bUsePayoutTaskQueue = false;
			transIn.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			SetWinningLinesForBonus(transIn, 0);

			transIn.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(transIn.iUniqueID);
			transIn.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(transIn.iUniqueID);

			AddBonusToQueue(transIn, theQueue);
		}

		/// <summary>
		/// Task 100, the second intro step. AddFreeSpinsBonusToQueue queues it inside the
		/// free-spins task rather than the main queue.
		/// </summary>
		protected virtual void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var transIn = new BonusInformation();

			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = true;
			transIn.eTaskType = BonusRoundTasks.BONUS;
			transIn.iUniqueID = 100;
			transIn.m_bUsePayoutTaskQueue = false;
			transIn.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			SetWinningLinesForBonus(transIn, 0);

			transIn.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(transIn.iUniqueID);
			transIn.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(transIn.iUniqueID);

			AddBonusToQueue(transIn, theQueue);
		}

		/// <summary>
		/// Free-spins task 94 carries the award count and the bonus line from the current set. It
		/// uses its own payout task queue, and task 100 is queued into that queue, so the reel-set
		/// swap runs as part of this task.
		/// </summary>
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var fs = new BonusInformation();

			fs.bHideHUDItems = false;
			fs.bNeedsToShowPaylineInfo = true;
			fs.bNeedToShowTriggeredText = true;
			fs.eTaskType = BonusRoundTasks.FREE_SPINS;
			fs.iUniqueID = 94;

			fs.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(fs.iUniqueID);
			fs.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(fs.iUniqueID);

			fs.m_bUsePayoutTaskQueue = true;
			fs.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			fs.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			SetWinningLinesForBonus(fs, GetAppropriateReelSet());

			AddTransInBBonusToQueue(fs.m_TaskQueue);

			AddBonusToQueue(fs, theQueue);
		}

		/// <summary>
		/// Retrigger task 97 has no bonus line built here; InitRetriggerBonus adds the extra spins.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var retrig = new BonusInformation();

			retrig.bHideHUDItems = false;
			retrig.bNeedsToShowPaylineInfo = false;
			retrig.bNeedToShowTriggeredText = true;
			retrig.eTaskType = BonusRoundTasks.BONUS;
			retrig.iUniqueID = 97;

			retrig.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(retrig.iUniqueID);
			retrig.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(retrig.iUniqueID);

			retrig.m_bUsePayoutTaskQueue = false;
			retrig.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(retrig, theQueue);
		}

		/// <summary>
		/// Task 96 leaves free spins. AddPostPayBonusRoundsToQueue queues it only on the last free
		/// spin.
		/// </summary>
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var transOut = new BonusInformation();

			transOut.bHideHUDItems = false;
			transOut.bNeedsToShowPaylineInfo = false;
			transOut.bNeedToShowTriggeredText = false;
			transOut.eTaskType = BonusRoundTasks.BONUS;
			transOut.iUniqueID = 96;

			transOut.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(transOut.iUniqueID);
			transOut.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(transOut.iUniqueID);

			transOut.m_bUsePayoutTaskQueue = false;
			transOut.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(transOut, theQueue);
		}

		/// <summary>
		/// Task 93 waits for symbol overlays to finish, with short fixed times of 20. It is not
		/// queued for insta spins.
		/// </summary>
		protected virtual void AddSymbolOverlayCleanupToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var theBonusInfo = new BonusInformation();

			theBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			theBonusInfo.iUniqueID = 93;

			theBonusInfo.fTimeToShowTriggered = 20f;
			theBonusInfo.fTimeToTransitionOutOf = 20f;

			theBonusInfo.m_bUsePayoutTaskQueue = false;
			theBonusInfo.bHideHUDItems = false;
			theBonusInfo.bNeedsToShowPaylineInfo = false;
			theBonusInfo.bNeedToShowTriggeredText = false;

			if(bInstaSpinsEnabled == false)
			{
				AddBonusToQueue(theBonusInfo, theQueue);
			}
		}

		/// <summary>
		/// Task 99 runs the heat-meter fill. It is not queued for insta spins.
		/// </summary>
		protected virtual void AddHeatMeterBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var theBonusInfo = new BonusInformation();

			theBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			theBonusInfo.iUniqueID = 99;

			theBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(theBonusInfo.iUniqueID);
			theBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(theBonusInfo.iUniqueID);

			theBonusInfo.m_bUsePayoutTaskQueue = false;
			theBonusInfo.bHideHUDItems = false;
			theBonusInfo.bNeedsToShowPaylineInfo = false;
			theBonusInfo.bNeedToShowTriggeredText = false;

			if(bInstaSpinsEnabled == false)
			{
				AddBonusToQueue(theBonusInfo, theQueue);
			}
		}

		/// <summary>
		/// Task 98 plays the six-of-a-kind animation. It is not queued for insta spins.
		/// </summary>
		protected virtual void Add6OAKBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var theBonusInfo = new BonusInformation();

			theBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			theBonusInfo.iUniqueID = 98;

			theBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(theBonusInfo.iUniqueID);
			theBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(theBonusInfo.iUniqueID);

			theBonusInfo.m_bUsePayoutTaskQueue = false;
			theBonusInfo.bHideHUDItems = false;
			theBonusInfo.bNeedsToShowPaylineInfo = false;
			theBonusInfo.bNeedToShowTriggeredText = false;

			if(bInstaSpinsEnabled == false)
			{
				AddBonusToQueue(theBonusInfo, theQueue);
			}
		}

		/// <summary>
		/// Queue order: heat meter first, then either the free-spin intro with the free-spins task
		/// (base game) or a retrigger (free spins) when three or more bonus symbols count, then
		/// six-of-a-kind, then overlay cleanup.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddHeatMeterBonusToQueue(theQueue);

			if(GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= 3)
			{
				if(!IsDoingFreeSpins)
				{
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
				else
				{
					bHasRetriggered = true;

					AddRetriggerBonusToQueue(theQueue);
				}
			}

			// Six-of-a-kind is queued only at payout level 0 and when no bonus triggered on this
			// spin.
			var payoutLevel = pCelebrations_ReelBoost.GetPayoutLevel(GetTotalBetAmount(true), GetDummyTotalWinAmount());

			if((payoutLevel == 0) && !HasBonusTriggered())
			{
				Add6OAKBonusToQueue(theQueue);
			}

			AddSymbolOverlayCleanupToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			// TRANSITION OUT of FREE SPINS
			if(IsDoingFreeSpins == true && m_iNumberOfFreeSpins == 0 && bHasRetriggered == false)
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// For trans-in and retrigger, plays the triggered effect on the first bonus symbol of each
		/// reel, then the bell. ShiftToNextReel moves on after a hit, so a reel holding two bonus
		/// symbols plays once.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			if(GetCurrentBonusID() == 95 || GetCurrentBonusID() == 97)
			{
				var iterator = new HydraReelSetIterator(GetReelSet(GetAppropriateReelSet()), false);

				while(iterator.GetNext())
				{
					if(iterator.pSymbol.IsBonusSymbol())
					{
						PlayBonusTriggeredOnSymbol(iterator.pSymbol, GetAppropriateReelSet());

						iterator.ShiftToNextReel();
					}
				}

				PlayBonusTriggeredSample();
			}
		}

		protected virtual void PlayBonusTriggeredSample()
		{
			assetMap_HydraBase.pSAmple_ZBELL_03a2.Play();
		}

		/// <summary>
		/// IDs with no case here, 93 and 94, need no setup.
		/// </summary>
		public override void InitBonus()
		{
			if(GetCurrentBonusID() == 95)
			{
				InitTransInBonus();
			}
			else if(GetCurrentBonusID() == 100)
			{
				InitTransInBBonus();
			}
			else if(GetCurrentBonusID() == 96)
			{
				InitTransOutBonus();
			}
			else if(GetCurrentBonusID() == 97)
			{
				InitRetriggerBonus();
			}
			else if(GetCurrentBonusID() == 99)
			{
				InitHeatMeterBonus();
			}
			else if(GetCurrentBonusID() == 98)
			{
				Init6OAKBonus();
			}
		}

		protected virtual void InitHeatMeterBonus()
		{
			var currentTime = PhantomUtil.PhantomGetTimeMS();

            var iSetIndex = GetAppropriateReelSet();

            pList_CurrentWinningLinesFound = pListReelSets.At(iSetIndex).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			// Computed before the empty check. With no lines it would be -1/192, but the method
			// returns before using it.
			fPercentOfWinningLinesForHeatMeter = ((pList_CurrentWinningLinesFound.Size() - 1) / (float) m_iNumberOfPaylines);

			// No lines, or a single line that is not a normal line such as the bonus line, skip
			// the meter.
			if(pList_CurrentWinningLinesFound.Size() == 0)
			{
				CheckPayoutStatus();

				return;
			}
			if(pList_CurrentWinningLinesFound.Size() == 1 && pList_CurrentWinningLinesFound.First().winningLineType != WinningLineTypes.NORMAL_LINE)
			{
				CheckPayoutStatus();

				return;
			}

			// Walks the lines in the reverse of the order GetDummyPaylines returned.
			var reversedPaylines = new PhantomArrayList<WinningLineInfo>();
			reversedPaylines.Clear();

			for(var i = pList_CurrentWinningLinesFound.Size() - 1; i >= 0; i--)
			{
				var payLine = pList_CurrentWinningLinesFound.At(i);
				reversedPaylines.Add(payLine);
			}

			pList_CurrentWinningLinesFound = reversedPaylines;

			pSprite_PayDetailsSprite.SetFadeLevel(1f);

			pList_nthOfAKindPayline.Clear();

			previousWinningSymbolCount = 0;
			previousPaylineShown = 0;

			// The first line's length picks the opening heat-shield loop.
			var length = pList_CurrentWinningLinesFound.At(0);

			PhantomSample transitionSample = new PhantomSample();

            switch(length.winningSymbolCount)
			{
                case 3:
                    transitionSample = assetMap_ReelBoost.pSample_HEATSHIELD_GREEN;
                    break;
                case 4:
                    transitionSample = assetMap_ReelBoost.pSample_HEATSHIELD_YELLOW;
                    break;
                case 5:
                    transitionSample = assetMap_ReelBoost.pSample_HEATSHIELD_ORANGE;
                    break;
                case 6:
                    transitionSample = assetMap_ReelBoost.pSample_HEATSHIELD_RED;
                    break;
			}

			// Records the starting colour so UpdateHeatMeter can stop this loop when the length
			// changes.
			iHeatMeterSoundTracker = length.winningSymbolCount;
			transitionSample.Play();

			// Fill time scales with the share of lines. All 192 lines take 191/192 x 3000, about
			// 2984 ms, and a single line takes 0 ms.
			var totalTime = 3000.0f;

			var calculatedTime = fPercentOfWinningLinesForHeatMeter * totalTime;
			pSprite_HeatMeterDummyInterpolationCalculator.SetFadeLevel(0.0f);
			pSprite_HeatMeterDummyInterpolationCalculator.QueueFade(currentTime, 0.0f, 1.0f, calculatedTime);

			heatMeterY = heatMeterRects[0].y;

			var paylineCounter = 0;
			var oldSymbolCount = 0;

            // Counts lines per length and ranks each line within its run. The rank resets only
            // when the length differs from the previous line, so lines of equal length must be
            // contiguous for the ranks to hold.
            for(var i = 0; i < pList_CurrentWinningLinesFound.Size(); i++)
			{
				var symbolCount = pList_CurrentWinningLinesFound.At(i).winningSymbolCount;

				if(symbolCount != oldSymbolCount)
				{
					paylineCounter = 0;
				}
				oldSymbolCount = symbolCount;
				iTotalPaylinesOfAKind[symbolCount - 1]++;
				paylineCounter++;
				pList_nthOfAKindPayline.Add(paylineCounter);
			}

			currentPaylineShown = 0;

			// Starts a 250 ms timer and restarts the sparkle with no particles. Insta spins skip
			// this because UpdateHeatMeter ends at once.
			if(!bInstaSpinsEnabled)
			{
				pSprite_PaylineTimer.QueueDummyAction(currentTime, 250.0f);
				pSprite_HeatMeterSparkle.QueueKillParticles(currentTime);
				pSprite_HeatMeterSparkle.QueueStartAnimation(currentTime);
			}

			bHasPaylineTimerStarted = false;
		}

		/// <summary>
		/// Skipped when the win reaches any payout level. Otherwise it counts six-symbol lines: n
		/// lines pick animation n - 1, capped at 4, so 1 line plays animation 0 and 7 lines play
		/// animation 4. Update6OAKBonus ends the step after the 1 ms timer queued at +1250 ms
		/// completes.
		/// </summary>
		protected virtual void Init6OAKBonus()
		{
			var currentTime = PhantomUtil.PhantomGetTimeMS();

			var numberOf6OAKFound = 0;

            var currentPayout = pCelebrations_ReelBoost.GetPayoutLevel(GetTotalBetAmount(true), GetDummyTotalWinAmount());
			if(currentPayout > 0)
			{
				CheckPayoutStatus();
				return;
			}

			pList_CurrentWinningLinesFound = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            for(var i = 0; i < pList_CurrentWinningLinesFound.Size(); i++)
			{
				if(pList_CurrentWinningLinesFound.At(i).winningSymbolCount == 6)
				{
					numberOf6OAKFound++;
				}
			}

			// No six-of-a-kind line: the step ends at once.
			if(numberOf6OAKFound < 1)
			{
				CheckPayoutStatus();
			}
			else
			{
				numberOf6OAKFound--;
				if(numberOf6OAKFound > 4)
				{
					numberOf6OAKFound = 4;
				}

				pSprite_6ofAKindSoundController.QueuePlaySound(currentTime, assetMap_ReelBoost.pSample_6_OF_A_KIND);
				pSprite_6ofAKindComps[numberOf6OAKFound].QueueFade(currentTime, 0f, 1f, 250f);
				pSprite_6ofAKindComps[numberOf6OAKFound].QueueStartAnimation(currentTime);
				currentTime += 1250f;
				pSprite_6OAKindTimer.QueueDummyAction(currentTime, 1f);
			}
		}

		/// <summary>
		/// Enters stage 202, which waits for a touch. The readout shows the award in cyan, the
		/// start button fades in and blinks, and the reels shrink to 0.55 over 1200 ms. The
		/// transition dummy completes when the shrink ends.
		/// </summary>
		protected virtual void InitTransInBonus()
		{
			var currentTime = PhantomUtil.PhantomGetTimeMS();

			if(!bInstaSpinsEnabled)
			{
				// Storing previous heat meter rect info to restore when coming back from free spins
				PlayBonusIntroLoopSample();
				pListReelSets.At(0).EndPaylineCycle(false);

                for(var i = 0; i < 6; i++)
				{
					storedHeatMeterRects[i] = heatMeterRects[i];
				}
			}

			// Stored even for insta spins, because the trans-out reads it in all cases.
			iNumberOfFreeSpinsWonReminder = GetNumberOfFreeSpinsAwarded();

			if(!bInstaSpinsEnabled)
			{
				SwitchToPayDetails(6);
				SetPayDetailsFont(GetNumberOfFreeSpinsAwarded().ToString(), new PhantomColor(43f / 255f, 223f / 255f, 1f));

				pSprite_FSAwarded.QueueFade(currentTime, 0f, 1f, 250f);

				pSprite_FSA_Text.SetText(GetNumberOfFreeSpinsAwarded().ToString());
				pSprite_FSA_Text.QueueFade(currentTime, 0f, 1f, 250f);

				pSprite_FSButtonUnderlay.ClearActionsQueue();
				pSprite_FSButtonOverlay.ClearActionsQueue();

				pSprite_FSButtonUnderlay.QueueFade(currentTime, 0f, 1f, 250f);
				// One blink cycle: the overlay shows at once, hides at +750 ms, and a dummy holds
				// until +1500 ms. UpdateTransInBonus repeats the cycle whenever the overlay's
				// queue empties.
				pSprite_FSButtonOverlay.QueueFade(currentTime, 0f, 1f, 0f);
				pSprite_FSButtonOverlay.QueueFade(currentTime + 750, 1f, 0f, 0f);
				pSprite_FSButtonOverlay.QueueDummyAction(currentTime + 750, 750f);

				pControlSprite_ReelScaling.QueueScale(currentTime, 1f, 0.55f, 1200f);
				currentTime += 1200f;
				pSprite_TransitionDummy.QueueDummyAction(currentTime, 1f);
			}

			SetFreeSpinWinOffset();

			// Set 0 stops broadcasting line info; UpdateTransInBonus starts set 1 broadcasting.
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);

			// Saves per-length counts for the trans-out to restore.
			SavePaylinesOfAKind();
			m_eSubGameState = 202;
		}

		protected virtual void InitTransInBBonus()
		{
		}

		/// <summary>
		/// Element-wise copy; both arrays have six entries.
		/// </summary>
		protected virtual void SavePaylinesOfAKind()
		{
            for(var i = 0; i < iSavedPaylinesOfAKind.Length; i++)
			{
				iSavedPaylinesOfAKind[i] = iTotalPaylinesOfAKind[i];
			}
		}

		protected virtual void RestorePaylinesOfAKind()
		{
			for(var i = 0; i < iSavedPaylinesOfAKind.Length; i++)
			{
				iTotalPaylinesOfAKind[i] = iSavedPaylinesOfAKind[i];
			}
		}

		protected virtual void PlayBonusIntroLoopSample()
		{
			// Does nothing if not overriden
		}

		protected virtual void PlayBonusTriggeredOnSymbol(HydraSymbol pSymbol, int iSetID)
		{
			// Does nothing if not overriden
		}

		protected virtual void StopBonusIntroLoopSample()
		{
			// Does nothing if not overriden
		}

		protected virtual void PlayBonusTallySample()
		{
			// Does nothing if not overriden
		}

		/// <summary>
		/// At 202, after the shrink, a mouse-up (or insta spins) flashes the hit layer in over 125
		/// ms and out over the next 125 ms while the other layers fade, then moves to 203. At 203,
		/// once the dummy is done, it sets 204 and ends the step so task 100 can continue.
		/// </summary>
		protected virtual void UpdateTransInBonus()
		{
			float duration;
			var timeNow = PhantomUtil.PhantomGetTimeMS();

			if(m_eSubGameState == 202 && pSprite_TransitionDummy.ActionsComplete())
			{
				if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					pSprite_FSButtonUnderlay.ClearActionsQueue();
					pSprite_FSButtonOverlay.ClearActionsQueue();

					pSprite_FSButtonHit.QueueFade(timeNow, 0f, 1f, 125f);

					timeNow += 125f;

					pSprite_FSButtonUnderlay.QueueFadeFromCurrent(timeNow, 0f, 125f);
					pSprite_FSButtonOverlay.QueueFadeFromCurrent(timeNow, 0f, 125f);
					pSprite_FSButtonHit.QueueFade(timeNow, 1f, 0f, 125f);

					m_eSubGameState = 203;

					StopBonusIntroLoopSample();

					if(!bInstaSpinsEnabled)
					{
						assetMap_ReelBoost.pSample_StartButton.Play();
						pListReelSets.At(1).SetDoBroadcastLineInfo(true);
						SwitchToPayDetails(0);

						SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(249f / 255f, 224f / 255f, 79f / 255f));

						pCelebrations_ReelBoost.StartFreeSpinMusic();

						pCelebrations_ReelBoost.SetFreeSpinMusicVolume(100f);

						pSprite_FSAwarded.SetFadeLevel(0f);
						pSprite_FSA_Text.SetText(string.Empty);
						pSprite_FSA_Text.SetFadeLevel(0f);

						// Squeezes the reels to x-scale 0 over 600 ms and hides meters and pay
						// details at the start of the squeeze. The white box then fades in over
						// 150 ms, and the dummy queued at that moment gates stage 203.
						duration = 600f;
						pControlSprite_ReelScaling.QueueXScale(timeNow, pControlSprite_ReelScaling.GetXScale(), 0f, duration);
						FadePayDetails(timeNow, 1f, 0f, 0f);
						FadeHeatMeters(timeNow, 1f, 0f, 0f);

						timeNow += duration;

						pSprite_WhiteBox.QueueFade(timeNow, 0f, 1f, 150f);
						timeNow += 150f;
						pSprite_TransitionDummy.QueueDummyAction(timeNow, 1f);
					}
				}
				else if(pSprite_FSButtonOverlay.ActionsComplete())
				{
					pSprite_FSButtonOverlay.QueueFade(timeNow, 0f, 1f, 0f);
					pSprite_FSButtonOverlay.QueueFade(timeNow + 750, 1f, 0f, 0f);
					pSprite_FSButtonOverlay.QueueDummyAction(timeNow + 750, 750f);
				}
			}
			else if(m_eSubGameState == 203 && pSprite_TransitionDummy.ActionsComplete())
			{
				// Stage 204 is picked up by UpdateTransInBBonus under task 100.
				m_eSubGameState = 204;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// At 204, under the white flash, swaps to set 1: it flips the frame and bands, switches
		/// the sparkle, randomises set 1 and hides set 0. It then fades the flash out and grows the
		/// reels back to scale 1 over 600 ms, showing meters and pay details 100 ms later. Stage
		/// 205 returns to 200 once the dummy is done.
		/// </summary>
		protected virtual void UpdateTransInBBonus()
		{
			var timeNow = PhantomUtil.PhantomGetTimeMS();

            if(m_eSubGameState == 204 && pSprite_TransitionDummy.ActionsComplete())
			{
				bReelsReversedForFreeSpins = true;
				pSprite_HeatMeterSparkle = pSprite_HeatMeterSparkleFree;

				pSprite_ReelFrame.SetHorizontalFlip(true);

				float duration = 0f;

				if(!bInstaSpinsEnabled)
				{
					pSprite_WhiteBox.QueueFade(timeNow, 1f, 0f, 150f);

					timeNow += 150f;

					for(var i = 0; i < 6; i++)
					{
						pSprite_HeatMeters[i].SetHorizontalFlip(true);
					}

					duration = 600;

					pControlSprite_ReelScaling.QueueXScale(timeNow, pControlSprite_ReelScaling.GetXScale(), 1f, duration);
					pControlSprite_ReelScaling.QueueScale(timeNow, pControlSprite_ReelScaling.GetScale(), 1f, duration);
				}

				pListReelSets.At(0).EndPaylineCycle(false);
				pListReelSets.At(0).SetIsActive(false);
				pListReelSets.At(0).SetIsVisible(false);

				pListReelSets.At(1).RandomizeReels();
				pListReelSets.At(1).EndPaylineCycle(true);
				pListReelSets.At(1).SetIsActive(true);
				pListReelSets.At(1).SetIsVisible(true);

				if(!bInstaSpinsEnabled)
				{
					timeNow += duration;

					FadePayDetails(timeNow + 100, 0f, 1f, 0f);
					FadeHeatMeters(timeNow + 100, 0f, 1f, 0f);

					pSprite_TransitionDummy.QueueDummyAction(timeNow, 1f);
				}

				m_eSubGameState = 205;
			}
			else if(m_eSubGameState == 205 && pSprite_TransitionDummy.ActionsComplete())
			{
				m_eSubGameState = 200;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Fades the three digit sprites and the current label together; a zero duration acts as an
		/// instant show or hide.
		/// </summary>
		protected virtual void FadePayDetails(float fStartTime, float fStartFade, float fEndFade, float fDuration)
		{
            for(var i = 0; i < 3; i++)
			{
				pSprite_PayDetailsFontSprite[i].QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
			}
			pSprite_PayDetailsSprite.QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
		}

		/// <summary>
		/// Fades all six bands together.
		/// </summary>
		protected virtual void FadeHeatMeters(float fStartTime, float fStartFade, float fEndFade, float fDuration)
		{
			for(var i = 0; i < pSprite_HeatMeters.Length; i++)
			{
				pSprite_HeatMeters[i].QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
			}
		}

		/// <summary>
		/// Stops free-spin music, shows the tally, then zooms out. The tally holds for 1500 ms
		/// while the reels shrink to 0.65 over 1000 ms. At +2400 the text fades and the reels
		/// squeeze to x-scale 0 over 300 ms. The white box fades in from +2600 to +2800, when the
		/// dummy completes stage 208.
		/// </summary>
		protected virtual void InitTransOutBonus()
		{
			var timeNow = PhantomUtil.PhantomGetTimeMS();
			var time = timeNow;

			if(pSlotCelebrationManager != null)
			{
				pCelebrations_ReelBoost.StopFreeSpinMusic(100);
			}

			EndPaylineCycling();

			if(!bInstaSpinsEnabled)
			{
				// The free-spin total is the saved offset plus the amount won during free spins.
				// It is formatted with a flag for whether m_iBetPerLine is at least 100.
				var totalWin = iFreeSpinWinOffset + m_i64FreeSpinWinAmount;

				var creditsWon = HydraUtil.GetFormattedNumberStringFromPennies(totalWin,
                                                                                    true,
                                                                                    m_iBetPerLine >= 100,
                                                                                    false,
                                                                                    1,
                                                                                    ShowAsCash);

				pSprite_CreditsWonText.SetText(creditsWon);

				pSprite_HeatMeterSparkle.ClearActionsQueue();

				pSprite_HeatMeterSparkle.QueueStopAnimation(timeNow);

				pControlSprite_ReelScaling.ClearActionsQueue();

				pSprite_TallyFrame.QueueFade(timeNow, 0f, 1f, 250f);
				pSprite_CreditsWonTally.QueueFade(timeNow, 0f, 1f, 250f);
				pSprite_CreditsWonText.QueueFade(timeNow, 0f, 1f, 250f);

				timeNow = timeNow + 1500f;
				pControlSprite_ReelScaling.QueueScale(timeNow, pControlSprite_ReelScaling.GetScale(), 0.65f, 1000f);

				timeNow = timeNow + 900f;
				pSprite_CreditsWonText.QueueFade(timeNow, 1f, 0f, 125f);
				pControlSprite_ReelScaling.QueueXScale(timeNow, pControlSprite_ReelScaling.GetScale(), 0f, 300f);
				FadeHeatMeters(timeNow, 1f, 0f, 0f);
				FadePayDetails(timeNow, 1f, 0f, 0f);

				timeNow += 400f;
				time = timeNow;
				pSprite_WhiteBox.QueueFade(timeNow - 200, 0f, 1f, 200f);

				timeNow += 1000f;
				pSprite_TransitionDummy.QueueDummyAction(time, 1f);
			}

			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			pListReelSets.At(1).EndPaylineCycle(true);

			m_eSubGameState = 208;
			PlayBonusTallySample();
		}

		/// <summary>
		/// Short wait for insta spins, otherwise 1100 ms.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return (bInstaSpinsEnabled ? 10 : 1100);
		}

		/// <summary>
		/// At 208, under the flash, restores base-game state: frame and band flips, sparkle,
		/// per-length counts, band rects, and active set 0. The readout shows the award kept at
		/// trans-in, starting hidden. The flash clears, the reels grow back to 1 over 1000 ms, and
		/// meters and pay details fade back at +1400 ms. Stage 209 returns to 200.
		/// </summary>
		protected virtual void UpdateTransOutBonus()
		{
			var timeNow = PhantomUtil.PhantomGetTimeMS();

			if(m_eSubGameState == 208 && pSprite_TransitionDummy.ActionsComplete())
			{
				bReelsReversedForFreeSpins = false;

				pSprite_ReelFrame.SetHorizontalFlip(false);
				pSprite_HeatMeterSparkle = pSprite_HeatMeterSparkleMain;

				RestorePaylinesOfAKind();

				SwitchToPayDetails(6);
				SetPayDetailsFont(iNumberOfFreeSpinsWonReminder.ToString(), new PhantomColor(43f / 255f, 223f / 255f, 1.0f));

				if(!bInstaSpinsEnabled)
				{
					FadePayDetails(timeNow, 0f, 0f, 0f);
				}

                var i = 0;

				for(i = 0; i < 6; i++)
				{
					// Puts back the band rects saved at trans-in.
					heatMeterRects[i] = storedHeatMeterRects[i];
				}

				pListReelSets.At(0).SetDoBroadcastLineInfo(true);

				if(!bInstaSpinsEnabled)
				{
					for(i = 0; i < 6; i++)
					{
						pSprite_HeatMeters[i].SetHorizontalFlip(false);
					}
				}

				pListReelSets.At(0).EndPaylineCycle(false);
				pListReelSets.At(0).SetIsActive(true);
				pListReelSets.At(0).SetIsVisible(true);

				pListReelSets.At(1).EndPaylineCycle(true);
				pListReelSets.At(1).SetIsActive(false);
				pListReelSets.At(1).SetIsVisible(false);

				// Announces the end of free spins with the free-spin win and task ID 94.
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, 94));

				pSprite_TallyFrame.SetFadeLevel(0f);
				pSprite_CreditsWonTally.SetFadeLevel(0f);
				pSprite_CreditsWonText.SetFadeLevel(0f);

				if(!bInstaSpinsEnabled)
				{
					pSprite_WhiteBox.QueueFade(timeNow, 1f, 0f, 200f);

					pControlSprite_ReelScaling.ClearActionsQueue();
					pControlSprite_ReelScaling.QueueScale(timeNow, pControlSprite_ReelScaling.GetScale(), 1f, 1000f);
					pControlSprite_ReelScaling.QueueXScale(timeNow, pControlSprite_ReelScaling.GetXScale(), 1f, 1000f);

					pSprite_TransitionDummy.QueueDummyAction(timeNow, 1f);

					timeNow += 1400f;

					FadeHeatMeters(timeNow, 0f, 1f, 0f);
					FadePayDetails(timeNow, 0f, 1f, 0f);
				}

				m_eSubGameState = 209;
			}
			else if(m_eSubGameState == 209 && pSprite_TransitionDummy.ActionsComplete())
			{
				m_eSubGameState = 200;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Adds the retrigger spins straight away, then shows the frame and count: 300 ms in, held
		/// until 3000 ms, 300 ms out. The dummy queued at 3000 ms ends the step.
		/// </summary>
		protected virtual void InitRetriggerBonus()
		{
			var timeNow = PhantomUtil.PhantomGetTimeMS();

			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);

			pSprite_RetriggerText.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());

			if(!bInstaSpinsEnabled)
			{
				pSprite_RetriggerFrame.QueueFade(timeNow, 0f, 1f, 300f);
				pSprite_RetriggerText.QueueFade(timeNow, 0f, 1f, 300f);

				timeNow = timeNow + 3000f;

				pSprite_RetriggerFrame.QueueFade(timeNow, 1f, 0f, 300f);
				pSprite_RetriggerText.QueueFade(timeNow, 1f, 0f, 300f);
				pSprite_TransitionDummy.QueueDummyAction(timeNow, 1f);
			}
		}

		protected virtual void UpdateRetriggerBonus()
		{
			if(pSprite_TransitionDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		/// <summary>
		/// Layers are drawn back to front in this order, so later layers sit over earlier ones.
		/// </summary>
		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderReelFrameLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		/// <summary>
		/// Besides the base update, this refreshes the zoom, the six-of-a-kind sound carrier, and
		/// every symbol overlay.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			UpdateControlSprite();
			pSprite_6ofAKindSoundController.Update();

            // Walks backwards so RemoveAt does not skip the next entry. Finished overlays leave
            // both parallel lists at the same index. Live ones follow their symbol and the control
            // sprite's scales.
            for(var i = pList_SymbolOverlaySprites.Size() - 1; i >= 0; i--)
			{
				var overlaySprite = pList_SymbolOverlaySprites.At(i);
				if(overlaySprite.ActionsComplete())
				{
					overlaySprite = null;
					pList_SymbolOverlaySprites.RemoveAt(i);
					pList_SymbolsWithOverlays.RemoveAt(i);
				}
				else
				{
					var sym = pList_SymbolsWithOverlays.At(i);
					overlaySprite.SetMidPosition(sym.GetMidPosition());
					overlaySprite.SetScale(pControlSprite_ReelScaling.GetScale());
					overlaySprite.SetXScale(pControlSprite_ReelScaling.GetXScale());
					overlaySprite.SetYScale(pControlSprite_ReelScaling.GetYScale());
					overlaySprite.Update();
				}
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			for(var i = pList_SymbolOverlaySprites.Size() - 1; i >= 0; i--)
			{
				pList_SymbolOverlaySprites.At(i).Draw();
			}
		}

		/// <summary>
		/// Copies the control sprite's scales into rt_ControlSprite, which the reel sets use for
		/// symbols, and onto the frame. Tally and credits sprites are placed by pulling their
		/// original points toward the control sprite's mid point by the global scale.
		/// </summary>
		protected virtual void UpdateControlSprite()
		{
			var aspectAdjuster = 0.5f * 4096;

			if(pControlSprite_ReelScaling != null)
			{
				pControlSprite_ReelScaling.Update();

				rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
				rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
				rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
			}

			pSprite_ReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_ReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_ReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());

			PhantomPoint newFrameSpritePosition;
			var offsetAdjustment = Mathf.Abs(pControlSprite_ReelScaling.GetXScale() - 1f) * pControlSprite_ReelScaling.GetScale() * (pPoint_MenuOrig.x - pControlSprite_ReelScaling.GetMidPosition().x);

			if(bReelsReversedForFreeSpins)
			{
				newFrameSpritePosition = PhantomUtil.InterpolatePointsGlobally(new PhantomPoint(aspectAdjuster - pPoint_MenuOrig.x, pPoint_MenuOrig.y), pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale);
				newFrameSpritePosition.x += offsetAdjustment;
			}
			else
			{
				newFrameSpritePosition = PhantomUtil.InterpolatePointsGlobally(pPoint_MenuOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale);
				newFrameSpritePosition.x -= offsetAdjustment;
			}

			UpdatePayDetailsControlSprite();

			pSprite_TallyFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_TallyFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_TallyFrame.SetScale(pControlSprite_ReelScaling.GetScale());
			pSprite_TallyFrame.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_TallyFrameOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

			pSprite_CreditsWonTally.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_CreditsWonTally.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_CreditsWonTally.SetScale(pControlSprite_ReelScaling.GetScale());
			pSprite_CreditsWonTally.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_CreditsWonTallyOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

			pSprite_CreditsWonText.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_CreditsWonText.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_CreditsWonText.SetScale(pControlSprite_ReelScaling.GetScale());
			pSprite_CreditsWonText.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_CreditsWonTextOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

			pSprite_ReelFrame.Update();
		}

		/// <summary>
		/// Applies the control sprite's scales to the label and digits. Positions come from the
		/// base-game origins or the free-spin origins, depending on the mode.
		/// </summary>
		protected void UpdatePayDetailsControlSprite()
		{
            if (!IsDoingFreeSpins)
			{
				for(var i = 0; i < 3; i++)
				{
					pSprite_PayDetailsFontSprite[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pSprite_PayDetailsFontSprite[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pSprite_PayDetailsFontSprite[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pSprite_PayDetailsFontSprite[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_PayDetailsFont_Origin[i], pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
				}

				pSprite_PayDetailsSprite.SetXScale(pControlSprite_ReelScaling.GetXScale());
				pSprite_PayDetailsSprite.SetYScale(pControlSprite_ReelScaling.GetYScale());
				pSprite_PayDetailsSprite.SetScale(pControlSprite_ReelScaling.GetScale());
				pSprite_PayDetailsSprite.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_PayDetailsSprite_Origin, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
			}
			else
			{
				for(var i = 0; i < 3; i++)
				{
					pSprite_PayDetailsFontSprite[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pSprite_PayDetailsFontSprite[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pSprite_PayDetailsFontSprite[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pSprite_PayDetailsFontSprite[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_FSPayDetailsFont_Origin[i], pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
				}

				pSprite_PayDetailsSprite.SetXScale(pControlSprite_ReelScaling.GetXScale());
				pSprite_PayDetailsSprite.SetYScale(pControlSprite_ReelScaling.GetYScale());
				pSprite_PayDetailsSprite.SetScale(pControlSprite_ReelScaling.GetScale());
				pSprite_PayDetailsSprite.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_FSPayDetailsSrite_Origin, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
			}
		}

		/// <summary>
		/// Task 93 needs only this update step; task 94 has none here.
		/// </summary>
		public override void UpdateBonus()
		{
			if(GetCurrentBonusID() == 95)
			{
				UpdateTransInBonus();
			}
			else if(GetCurrentBonusID() == 100)
			{
				UpdateTransInBBonus();
			}
			else if(GetCurrentBonusID() == 96)
			{
				UpdateTransOutBonus();
			}
			else if(GetCurrentBonusID() == 97)
			{
				UpdateRetriggerBonus();
			}
			else if(GetCurrentBonusID() == 99)
			{
				UpdateHeatMeter();
			}
			else if(GetCurrentBonusID() == 98)
			{
				Update6OAKBonus();
			}
			else if(GetCurrentBonusID() == 93)
			{
				UpdateBonusCleanup();
			}
		}

		/// <summary>
		/// Drives the fill with three outcomes. Insta spins end at once. A tap rebuilds the final
		/// meter in one pass. Otherwise, progress read from the dummy interpolator picks how far
		/// through the list to draw.
		/// </summary>
		protected virtual void UpdateHeatMeter()
		{
			pSprite_HeatMeterDummyInterpolationCalculator.Update();

            var oldSymbolCount = 0;
			var symbolCount = 0;
			var i = 0;

			// One slice per possible line, heat meter height / 192, so a full meter means every
			// line won.
			var rectSection = heatMeterRect.h / m_iNumberOfPaylines;

			var paylinePercentCounter = pSprite_HeatMeterDummyInterpolationCalculator.GetFadeLevel();

			heatMeterH = rectSection;

			pSprite_PaylineTimer.Update();

			if(bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
				return;
			}

			if(PhantomUtil.IsMouseButtonDown())
			{
				assetMap_ReelBoost.pSample_HEATSHIELD_BLUE.Stop();
				assetMap_ReelBoost.pSample_HEATSHIELD_GREEN.Stop();
				assetMap_ReelBoost.pSample_HEATSHIELD_ORANGE.Stop();
				assetMap_ReelBoost.pSample_HEATSHIELD_RED.Stop();
				assetMap_ReelBoost.pSample_HEATSHIELD_YELLOW.Stop();

				pSprite_HeatMeterSparkle.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());

				for(i = 0; i < 6; i++)
				{
					heatMeterRects[i] = heatMeterRectBottom.Clone();
					pRect_FSHeatMeterRects[i] = heatMeterRectFSBottom.Clone();
					iTotalPaylinesOfAKind[i] = 0;
				}
				heatMeterY = heatMeterRects[0].y;

				currentPaylineShown = 0;
				// Replays every normal line at once: recounts lengths, draws each payline and
				// grows the bands to their final heights before ending the step.
				while(currentPaylineShown < pList_CurrentWinningLinesFound.Size())
				{
                    if(pList_CurrentWinningLinesFound.At(currentPaylineShown).winningLineType == WinningLineTypes.NORMAL_LINE)
					{
						symbolCount = pList_CurrentWinningLinesFound.At(currentPaylineShown).winningSymbolCount;
						iTotalPaylinesOfAKind[symbolCount - 1]++;

						if(currentPaylineShown > 0)
						{
							oldSymbolCount = pList_CurrentWinningLinesFound.At(currentPaylineShown - 1).winningSymbolCount;
						}
						pListReelSets.At(GetAppropriateReelSet()).CreatePayline(pList_CurrentWinningLinesFound.At(currentPaylineShown));

						// When the length rises, the new band's top is first placed where the
						// meter currently stands.
						if(symbolCount > oldSymbolCount && oldSymbolCount != 0)
						{
							if(!IsDoingFreeSpins)
                            {
                                heatMeterRects[symbolCount - 3].y = heatMeterY;
                            }
							else
                            {
                                pRect_FSHeatMeterRects[symbolCount - 3].y = heatMeterY;
                            }
						}

						if(currentPaylineShown < pList_CurrentWinningLinesFound.Size() - 1)
						{
							if(symbolCount < pList_CurrentWinningLinesFound.At(currentPaylineShown + 1).winningSymbolCount)
							{
								pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 250f);
							}
							else
							{
								pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), heatMeterTimePerLine);
							}
						}

						heatMeterY -= rectSection;

						if(!IsDoingFreeSpins)
						{
							heatMeterRects[symbolCount - 3].y = heatMeterY;
							heatMeterRects[symbolCount - 3].h += rectSection;
						}
						else
						{
							pRect_FSHeatMeterRects[symbolCount - 3].y = heatMeterY;
							pRect_FSHeatMeterRects[symbolCount - 3].h += rectSection;
						}

						// Lengths 3 to 6 map to of-a-kind tiles 1 to 4. Any other length leaves 0,
						// the lines label.
						var payDetailSprite = 0;

                        switch(symbolCount)
						{
                            case 3:
                                payDetailSprite = 1;
                                break;
                            case 4:
                                payDetailSprite = 2;
                                break;
                            case 5:
                                payDetailSprite = 3;
                                break;
                            case 6:
                                payDetailSprite = 4;
                                break;
						}

						SwitchToPayDetails(payDetailSprite);

						// In the tap path the readout shows the total for that length rather than
						// the running rank.
						SetPayDetailsFont(iTotalPaylinesOfAKind[symbolCount - 1].ToString(), GetPayDetailsColor(symbolCount));
					}

					currentPaylineShown++;
				}

				CheckPayoutStatus();
			}
			else
			{
				var pHeatMeterSet = pListReelSets.At(GetAppropriateReelSet());

				previousPaylineShown = currentPaylineShown;
				currentPaylineShown = (int) (paylinePercentCounter * (pList_CurrentWinningLinesFound.Size() - 1));

				rectSection = (rectSection * (currentPaylineShown - previousPaylineShown));

				if(currentPaylineShown < pList_CurrentWinningLinesFound.Size())
				{
					var currentPayLine = pList_CurrentWinningLinesFound.At(currentPaylineShown);
					var previousPaylineInfo = pList_CurrentWinningLinesFound.At(previousPaylineShown);

					if(currentPayLine.winningLineType == WinningLineTypes.NORMAL_LINE)
					{
						oldSymbolCount = previousPaylineInfo.winningSymbolCount;
						symbolCount = currentPayLine.winningSymbolCount;

						// Switches the loop sample when the length changes, or when stepping off a
						// line that is not normal.
						if((symbolCount != oldSymbolCount && oldSymbolCount != 0) || (currentPaylineShown > 0 && previousPaylineInfo.winningLineType != WinningLineTypes.NORMAL_LINE))
						{
							switch(iHeatMeterSoundTracker)
							{
                                case 3:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_GREEN.Stop();
                                    break;
                                case 4:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_YELLOW.Stop();
                                    break;
                                case 5:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_ORANGE.Stop();
                                    break;
                                case 6:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_RED.Stop();
                                    break;
							}
							switch(symbolCount)
							{
                                case 3:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_GREEN.Play();
                                    break;
                                case 4:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_YELLOW.Play();
                                    break;
                                case 5:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_ORANGE.Play();
                                    break;
                                case 6:
                                    assetMap_ReelBoost.pSample_HEATSHIELD_RED.Play();
                                    break;
							}
							iHeatMeterSoundTracker = symbolCount;
						}

						// Draws and grows only when the index moved, so a frame with no progress
						// adds nothing.
						if(previousPaylineShown != currentPaylineShown)
						{
							pHeatMeterSet.CreatePayline(currentPayLine);
							heatMeterY -= rectSection;

							if(!IsDoingFreeSpins)
							{
								heatMeterRects[symbolCount - 3].y = heatMeterY;
								heatMeterRects[symbolCount - 3].h += rectSection;
							}
							else
							{
								pRect_FSHeatMeterRects[symbolCount - 3].y = heatMeterY;
								pRect_FSHeatMeterRects[symbolCount - 3].h += rectSection;
							}

							// The sparkle rides just above the current top of the meter.
							pSprite_HeatMeterSparkle.SetMidPositionXY(0.5f, heatMeterY - heatMeterSparkleHeight * heatMeterSparkleAdjuster);

							var payDetailIndex = 0;
                            switch(symbolCount)
							{
                                case 3:
                                    payDetailIndex = 1;
                                    break;
                                case 4:
                                    payDetailIndex = 2;
                                    break;
                                case 5:
                                    payDetailIndex = 3;
                                    break;
                                case 6:
                                    payDetailIndex = 4;
                                    break;
							}

							SwitchToPayDetails(payDetailIndex);

							// Shows the line's rank within its length, so the digits count up per
							// band.
							SetPayDetailsFont(pList_nthOfAKindPayline.At(currentPaylineShown).ToString(), GetPayDetailsColor(symbolCount));
						}
					}
                    else
					{
						oldSymbolCount = 1;
					}
				}

                // Reaching the last index ends the fill once: loops and sparkle stop, the flag is
                // set, and the timer's queued waits are dropped. The step then ends when the timer
                // reports complete.
                if(currentPaylineShown >= pList_CurrentWinningLinesFound.Size() - 1 && !bHasPaylineTimerStarted)
				{
					assetMap_ReelBoost.pSample_HEATSHIELD_BLUE.Stop();
					assetMap_ReelBoost.pSample_HEATSHIELD_GREEN.Stop();
					assetMap_ReelBoost.pSample_HEATSHIELD_ORANGE.Stop();
					assetMap_ReelBoost.pSample_HEATSHIELD_RED.Stop();
					assetMap_ReelBoost.pSample_HEATSHIELD_YELLOW.Stop();

					pSprite_HeatMeterSparkle.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());

					bHasPaylineTimerStarted = true;

					pSprite_PaylineTimer.ClearActionsQueue();
				}

				if(bHasPaylineTimerStarted && pSprite_PaylineTimer.ActionsComplete())
				{
					bHasPaylineTimerStarted = false;

					CheckPayoutStatus();
				}
			}
		}

		/// <summary>
		/// Ends as soon as no overlays remain. A tap clears them all, so the following frame ends
		/// the step.
		/// </summary>
		protected virtual void UpdateBonusCleanup()
		{
			if(pList_SymbolOverlaySprites.Size() == 0)
			{
				CheckPayoutStatus();
			}

			if(PhantomUtil.IsMouseButtonDown())
			{
				ClearSymbolOverlays();
			}
		}

		protected virtual void Update6OAKBonus()
		{
			if(pSprite_6OAKindTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The total bet is 100 times the bet per line, regardless of includeFeatureBet and of the
		/// 192-line count; 5 per line gives 500.
		/// </summary>
		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			var amount = 0L;

			amount = 100L * m_iBetPerLine;

			return (amount);
		}

		/// <summary>
		/// The maximum total bet uses the same factor of 100, applied to the maximum bet per line.
		/// </summary>
		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			var amount = 0L;

			amount = 100L * GetMaxBetPerLine();

			return (amount);
		}

		/// <summary>
		/// Left-pads to three characters and puts one character in each digit sprite: "7" becomes "
		/// 7", and "192" fills all three. Longer text shows only its first three characters. A
		/// zero-duration colour shift applies the colour at once.
		/// </summary>
		protected virtual void SetPayDetailsFont(string textInput, PhantomColor colorInput)
		{
            while(textInput.Length < 3)
			{
				textInput = " " + textInput;
			}

			var count = 0;

            for(; count < 3; count++)
			{
				pSprite_PayDetailsFontSprite[count].SetText(textInput.Substring(count, 1));

                pSprite_PayDetailsFontSprite[count].QueueColorShift(PhantomUtil.PhantomGetTimeMS(),
                                                                                        colorInput,
                                                                                        colorInput,
                                                                                        0f);
			}
		}

		/// <summary>
		/// matchingSymbolCount indexes paylineColors, so it must be 0 to 6.
		/// </summary>
		protected virtual PhantomColor GetPayDetailsColor(int matchingSymbolCount)
		{
			return (paylineColors[matchingSymbolCount]);
		}

		/// <summary>
		/// Tasks 98, 99 and 100 show nothing, 94, 96 and 97 wait 10, and any other ID waits 3000,
		/// or 10 for insta spins.
		/// </summary>
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			switch(iBonusID)
			{
				case 100:
					return (0);
				case 99:
					return (0);
				case 98:
					return (0);
				case 94:
					return (10);
				case 97:
					return (10);
				case 96:
					return (10);
				default:
					return bInstaSpinsEnabled ? 10 : 3000;
			}
		}

		/// <summary>
		/// Tasks 94 and 100 leave after 10; others take 3000, or 10 for insta spins.
		/// </summary>
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch(iBonusID)
			{
				case 100:
				case 94:
					return (10);
				default:
					return (bInstaSpinsEnabled ? 10 : 3000);
			}
		}

		/// <summary>
		/// The award comes from the math model, keyed by the bonus symbols counted on the current
		/// set under the adjacency rule.
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded()
		{
		    var currentIndex = GetAppropriateReelSet();

            var freeSpinAwardTable = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(currentIndex);

			return (mathModel.GetNumberOfInitialFreeSpins(freeSpinAwardTable));
		}

		/// <summary>
		/// Same count as the initial award, but looked up in the model's retrigger table.
		/// </summary>
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
		    var currentIndex = GetAppropriateReelSet();

            var retriggerSpinAwardTable = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(currentIndex);

            return (mathModel.GetNumberOfRetriggerFreeSpins(retriggerSpinAwardTable));
		}

		/// <summary>
		/// Returns 1 during free spins and 0 otherwise; most reel-set lookups go through this.
		/// </summary>
		protected virtual int GetAppropriateReelSet()
		{
			if(IsDoingFreeSpins)
			{
				return (1);
			}
            
            return (0);
		}

		/// <summary>
		/// Searches the set chosen by GetAppropriateReelSet, not iSetID, and returns a default
		/// point when the reel shows no bonus symbol.
		/// </summary>
		protected virtual PhantomPoint GetBonusSymbolMidPositionForReelOnReelSet(int iSetID, int iReelID)
		{
		    var currentSet = pListReelSets.At(GetAppropriateReelSet());

			var i = 0;

			for(i = 1; i < currentSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				var symbol = currentSet.GetHydraSymbolImage(iReelID, i);

				if(symbol.IsBonusSymbol())
				{
					return (symbol.GetMidPosition());
				}
			}

			return (default(PhantomPoint));
		}

		/// <summary>
		/// Returns null by default, which leaves storyboard music off and the selector unbuilt.
		/// </summary>
		protected virtual PhantomSample[] GetStoryboardSampleArray()
		{
			return (null);
		}

		/// <summary>
		/// Base game only. Advances the no-repeat selector and plays that track;
		/// StopStoryboardMusic later fades the same index.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			base.StartStoryboardMusic(fFadeInTime);

			if(!IsDoingFreeSpins)
			{
				if(pRandom_StoryboardMusicSelector != null)
				{
					iLastRandomReelSpinMusic = pRandom_StoryboardMusicSelector.GetNextIndex();
				}

				if(GetStoryboardSampleArray() != null)
				{
					GetStoryboardSampleArray()[iLastRandomReelSpinMusic].Play();
				}
			}
		}

		/// <summary>
		/// Does nothing for insta spins. Otherwise it fades the track last started by
		/// StartStoryboardMusic.
		/// </summary>
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if(!bInstaSpinsEnabled)
			{
				base.StopStoryboardMusic(fFadeOutTime);

				if(!IsDoingFreeSpins)
				{
					if(GetStoryboardSampleArray() != null)
					{
						GetStoryboardSampleArray()[iLastRandomReelSpinMusic].SetFadeOut(fFadeOutTime);
					}
				}
			}
		}

		/// <summary>
		/// Waits the transition duration, or 5 ms for insta spins, after m_fStateUpdateTimer, then
		/// leaves free-spin mode. It resets stats, lines and win amount before ending the step.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			var animationDuration = GetTransitionOutOfFreeSpinModeDuration();

			if(bInstaSpinsEnabled)
			{
				animationDuration = 5f;
			}

			if(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > animationDuration)
			{
				IsDoingFreeSpins = false;
				AdjustFreeSpinStats();
				ClearWinningLines();
				CalibrateNormalSpins();
				pSlotCelebrationManager.ResetWinAmount();
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The same four listeners are removed in RemoveSlotEventListeners, so the two must stay
		/// paired.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowNewWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandlePayGlassButtonClick);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePayGlassButtonClick);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandlePayGlassButtonClick);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();

			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowNewWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandlePayGlassButtonClick);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePayGlassButtonClick);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandlePayGlassButtonClick);
		}

		/// <summary>
		/// Plays entry 1 of the matching help sample array. Any event other than next or previous
		/// plays the return sound.
		/// </summary>
		public void HandlePayGlassButtonClick(SlotEvent e)
		{
			if(e.eventType == SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL)
			{
				assetMap_HydraBase.pSample_helpNext[1].Play();
			}
			else if(e.eventType == SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL)
			{
				assetMap_HydraBase.pSample_helpPrevious[1].Play();
			}
			else
			{
				assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
			}
		}

		/// <summary>
		/// Updates the readout for the line now shown. A bonus line shows spin counts: retrigger
		/// spins in free spins, initial spins otherwise. A normal line shows the total won for its
		/// length. An index past the list end changes nothing.
		/// </summary>
		protected virtual void HandleShowNewWinningLine(SlotEvent e)
		{
	        var convertedEvent = (SlotEventShowWinningLine) e;

            var payDetailIndex = 0;
            
            var symbolCount = 0;

            WinningLineInfo payLineInfo;

            var paylines = convertedEvent.winningLines;

            var currentIndex = convertedEvent.currentShowingIndex;

            if (currentIndex < paylines.Size())
			{
                payLineInfo = paylines.At(currentIndex);

                symbolCount = payLineInfo.winningSymbolCount;

                switch(symbolCount)
				{
				    case 3:
					    payDetailIndex = 1;
					    break;
				    case 4:
					    payDetailIndex = 2;
					    break;
				    case 5:
					    payDetailIndex = 3;
					    break;
				    case 6:
					    payDetailIndex = 4;
					    break;
				}

                pSprite_PayDetailsSprite.SetFadeLevel(1f);

                if(payLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					SwitchToPayDetails(6);

					if(IsDoingFreeSpins)
					{
						SetPayDetailsFont(GetNumberOfRetriggerSpinsAwarded().ToString(), new PhantomColor(43f / 255f, 223f / 255f, 1f));
					}
					else
					{
						SetPayDetailsFont(GetNumberOfFreeSpinsAwarded().ToString(), new PhantomColor(43f / 255f, 223f / 255f, 1f));
					}
				}
				else
				{
                    SwitchToPayDetails(payDetailIndex);

                    SetPayDetailsFont(iTotalPaylinesOfAKind[symbolCount - 1].ToString(), GetPayDetailsColor(symbolCount));
				}
			}
		}

		/// <summary>
		/// Adds the symbol and its sprite at the same index of the parallel lists. Each overlay
		/// gets its own clone of the composition and starts on the symbol's mid point.
		/// </summary>
		protected virtual PhantomSprite CreateAnimatedSymbolOverlay(AnimatingAEComposition graphic, HydraSymbol hydraSymbol)
		{
			pList_SymbolsWithOverlays.Add(hydraSymbol);
			var sprite = new PhantomSprite();
			sprite.CreateFromAnimatingAEComposition(graphic.Clone());
			sprite.SetMidPosition(hydraSymbol.GetMidPosition());
			pList_SymbolOverlaySprites.Add(sprite);
			return sprite;
		}

		//field used to avoid doing lookups on each frame
		private int previousPayDetailsIndex = -1;

		/// <summary>
		/// Skips the work when the index is unchanged. Index 0 is the lines label, 5 and 6 are the
		/// free-spin labels, and 1 to 4 pick of-a-kind tiles 0 to 3. The old label's fade level
		/// carries over to the new one, and the label is repositioned at once. On the first call
		/// there is no old label, so the fade level is 1.
		/// </summary>
		protected void SwitchToPayDetails(int payDetailsIndex)
		{
			if(previousPayDetailsIndex == payDetailsIndex)
			{
				return;
			}

			var spriteSwap = 1f;
			if(pSprite_PayDetailsSprite != null)
			{
				spriteSwap = pSprite_PayDetailsSprite.GetFadeLevel();
			}

			if(payDetailsIndex == 0)
			{
				pSprite_PayDetailsSprite = pSprite_PayDetails_LinesText;
				pPoint_PayDetailsSprite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(8);
				pPoint_FSPayDetailsSrite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(37);
			}
			else if(payDetailsIndex == 5)
			{
				pSprite_PayDetailsSprite = pSprite_PayDetails_FreeSpinText;
				pPoint_PayDetailsSprite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(14);
				pPoint_FSPayDetailsSrite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(43);
			}
			else if(payDetailsIndex == 6)
			{
				pSprite_PayDetailsSprite = pSprite_PayDetails_FreeSpinsText;
				pPoint_PayDetailsSprite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(13);
				pPoint_FSPayDetailsSrite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(42);
			}
			else
			{
				var indexPos = payDetailsIndex - 1;
				pSprite_PayDetails_OfAKind.SetCurrentTile(indexPos);
				pSprite_PayDetailsSprite = pSprite_PayDetails_OfAKind;
				pPoint_PayDetailsSprite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(9);
				pPoint_FSPayDetailsSrite_Origin = assetMap_ReelBoost.coordLoader_ReelBoost.GetMidPoint(38);
			}

			pSprite_PayDetailsSprite.SetFadeLevel(spriteSwap);
			previousPayDetailsIndex = payDetailsIndex;
			UpdatePayDetailsControlSprite();
		}

		/// <summary>
		/// Empties both overlay lists together so their indices stay aligned. With two or more
		/// sprites, each is stopped and hidden first.
		/// </summary>
		private void ClearSymbolOverlays()
		{
			if(pList_SymbolOverlaySprites.Size() > 1)
			{
				for(var i = 0; i < pList_SymbolOverlaySprites.Size(); i++)
				{
					var sprite = pList_SymbolOverlaySprites.At(i);
					sprite.ClearActionsQueue();
					sprite.SetFadeLevel(0f);
				}
			}
			pList_SymbolOverlaySprites.Clear();
			pList_SymbolsWithOverlays.Clear();
		}
	}
}
