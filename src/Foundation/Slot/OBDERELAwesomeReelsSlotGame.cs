/*
 * Provides the shared base for a six-reel slot that pays by symbol combinations instead of fixed
 * paylines. The Init overrides load one asset bundle and then build textures, tile maps, animated
 * tile maps and sprites from it. Each step reads fields the step before it set, so the base class
 * must call them in that order. Symbols, the reel frame and the clip rect all take their position
 * and scale from pControlSprite, so animating its scale squeezes the whole reel area in a flip
 * between base and free-spin reels. The free-spin intro, exit and retrigger are frame-polled state
 * machines. Each step waits for a sprite's queued actions to finish before it queues the next
 * step.
 */
using System.Collections.Generic;
using RENNOTIA.Analytics;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Subclasses supply the paying symbol count, pay table, sounds, wild multiplier and reel-strip
	/// swap through the virtual members below. This class supplies the layout, the rendering and
	/// the transition flow.
	/// </summary>
	public abstract class OBDERELAwesomeReelsSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Phases of the free-spin entry sequence polled by UpdateFreeSpinsTriggeredState. The exit
		/// sequence in UpdateBonus reuses only Flipping_First_Half, Flipping_Second_Half and END.
		/// </summary>
		public enum FS_Transition_States
		{
			Initial = 0,
			Flipping_First_Half = 1,
			Flipping_Second_Half = 2,
			PlayFSAwarded = 3,
			PlayTouchToStart = 4,
			WaitingForClick = 5,
			PlayBackwardsAnimations = 6,
			END = 7
		}

		/// <summary>
		/// Shared by the entry path and the exit path. Start resets it to Initial, and
		/// InitFreeSpinsTriggered and InitBonus set it to Flipping_First_Half.
		/// </summary>
		public FS_Transition_States FS_State;
		/// <summary>
		/// Milliseconds of idle time queued on pSprTimer before the flip starts, so 3000 gives a
		/// three-second pause.
		/// </summary>
		public float fFreeSpinsTriggeredTime = 3000f;
		/// <summary>
		/// Symbol-set ids passed to ChangeReelStripSymbols. NORMAL_SYMBOL_SET keeps the int default
		/// of 0 and is used when leaving free spins; FREE_SPIN_SYMBOL_SET is used when entering.
		/// </summary>
		protected static int NORMAL_SYMBOL_SET;
		protected static int FREE_SPIN_SYMBOL_SET = 1;
		/// <summary>
		/// Index into pSprBigWin and pSprBigWinShimmer, chosen by BigWinHelperMethod and read by
		/// the big-win animation and sound-duration methods.
		/// </summary>
		protected int m_iBigWinTracker;
		/// <summary>
		/// Bonus ids compared against GetCurrentBonusID in InitBonus and UpdateBonus to pick the
		/// exit sequence or the retrigger sequence.
		/// </summary>
		protected static int AWESOME_REELS_TRANSITION_OUT = 645;
		protected static int AWESOME_REELS_RETRIGGER = 646;
		/// <summary>
		/// Indices into the big-win arrays. BIG_WIN_STANDARD keeps the default of 0, and
		/// BIG_WIN_COUNT sizes the arrays. The Init methods fill only the STANDARD and SUPER
		/// entries.
		/// </summary>
		protected static int BIG_WIN_STANDARD;
		protected static int BIG_WIN_SUPER = 1;
		protected static int BIG_WIN_MEGA = 2;
		protected static int BIG_WIN_COUNT = 3;
		/// <summary>
		/// Set in InitAssetBundles and read by every later Init method, so those methods must run
		/// after it.
		/// </summary>
		protected PhantomAssetBundle awesomeReelsBundle;
		protected Texture2D t2dAwesomeReelsFont;
		protected PhantomTexture pTextureReelframe;
		protected PhantomTexture[] pTextureBigWin;
		protected PhantomTexture pTextureHelpScreenBackground;
		protected PhantomTileMap pTilemapBaseHighlighter;
		protected PhantomTileMap pTilemapRedHighlighter;
		protected PhantomTileMap[] pTilemapBigWinShimmer;
		protected PhantomTileMap pTilemapAllWinsMultiplied;
		protected PhantomTileMap pTilemapClickToStart;
		protected PhantomTileMap pTilemapCreditsWonBackground;
		protected PhantomTileMap pTilemapRetriggerBackground;
		protected AnimatingTileMap pAnimBaseHighlighter;
		protected AnimatingTileMap pAnimRedHighlighter;
		protected AnimatingTileMap[] pAnimBigWinShimmer;
		protected PhantomFont pFont_FreeSpinsNumbers;
		protected PhantomFont pFont_GIDigitsLarge;
		protected PhantomFont pFont_CreditsWon;
		protected PhantomSprite pSprReelframe;
		/// <summary>
		/// Never drawn. Its only use is as a timer: code queues dummy actions on it and later polls
		/// ActionsComplete. RenderReelPlateLayer updates it every frame, and that is what advances
		/// its queue.
		/// </summary>
		private PhantomSprite pSprTimer;
		protected PhantomSprite[] pSprBigWin;
		protected PhantomSprite[] pSprBigWinShimmer;
		protected PhantomSprite pSprAllWinsMultiplied;
		protected PhantomSprite pSprInitialFreeSpinNumber;
		protected PhantomSprite pSprInitialFreeSpinMultiplieNumber;
		protected PhantomSprite pSprClickToStart;
		protected PhantomSprite pSprFreeSpinTransitionTimer;
		protected PhantomSprite pSprCreditsWonBackground;
		protected PhantomSprite pSprCreditsWonFont;
		protected PhantomSprite pSprRetriggerBackground;
		protected PhantomSprite pSprRetriggerFont;
		protected PhantomSprite pSprHelpScreenBackground;
		protected PhantomTexture pTexturePreviousMO;
		protected PhantomTexture pTextureNextMO;
		protected PhantomTexture pTextureReturnDraw;
		protected PhantomTexture pTextureReturnMO;
		protected PhantomButton pButtonPrevious;
		protected PhantomButton pButtonNext;
		protected PhantomButton pButtonReturn;
		/// <summary>
		/// Number of consecutive reels, counted from the first, that hold a bonus symbol.
		/// FindNumberOfBonusTrigs sets it, and the retrigger branch of InitBonus maps it to extra
		/// spins.
		/// </summary>
		protected int iAdjacentBonusSymbolCounter;
		/// <summary>
		/// While true, RenderGameOverlay re-queues the looping part of the touch-to-start animation
		/// each time its queue empties.
		/// </summary>
		protected bool bLoopTouchToStart;
		/// <summary>
		/// Invisible transform source for the reel area. Its mid position and scales place the reel
		/// frame and every symbol. The flip animates its x-scale between 1 and 0.
		/// </summary>
		protected PhantomSprite pControlSprite;
		/// <summary>
		/// One list of highlight sprites per winning line, kept in the same order as
		/// currentWinningLines. This lets OBDERELAnywayPayPaylineRenderer index it with
		/// m_iCurrentWinningLineIndex.
		/// </summary>
		protected PhantomArrayList<PhantomArrayList<PhantomSprite>> pMasterList = new PhantomArrayList<PhantomArrayList<PhantomSprite>>();
		/// <summary>
		/// Cached copies of pControlSprite's scales, refreshed by UpdateScales.
		/// GetSymbolMidPosition and GetReelsAreaClipRect read them.
		/// </summary>
		private float currentXScale = 1f;
		private float currentYScale = 1f;
		private float currentGlobalScale = 1f;
		/// <summary>
		/// Unscaled reel-area size as screen fractions. GetReelsAreaClipRect multiplies it by the
		/// cached scales.
		/// </summary>
		protected float reelWidth = 0.6796875f;
		protected float reelHeight = 0.65416664f;

		protected OBDERELAwesomeReelsSlotGame()
		{
		}

		/// <summary>
		/// Sizes every per-reel and per-symbol array from m_iNumberOfReels, so the reel count must
		/// be set first.
		/// </summary>
		public override void Start()
		{
			string name = GetType().Name;
			CheatWindow.Init(name);
			// The six-reel layout set here must match SetCustomClassicReelCount(6) and the six pay
			// columns in AddSymbolPay.
			m_iNumberOfReels = 6;
			iCheatSymbols = new int[m_iNumberOfReels];
			nextSymbolUpdateTime = PhantomUtil.PhantomGetTimeMS();
			slotReels = new SlotReel[m_iNumberOfReels];
			m_SavedReels = new SlotReel[m_iNumberOfReels];
			symbolPays = new int[MAX_SYMBOL_COUNT, m_iNumberOfReels];
			iSymbolRank = new int[MAX_SYMBOL_COUNT];
			FS_State = FS_Transition_States.Initial;
			// A rank of -1 marks a symbol with no rank. SetSymbolPayout broadcasts this value as
			// the pay level.
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
			{
				iSymbolRank[i] = -1;
			}
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				slotReels[i] = new SlotReel(i, 0, this);
				// The saved reels hold the base-game symbols while free spins run. They start
				// invisible and are shown only while fading in or out.
				m_SavedReels[i] = new SlotReel(i, 0, this);
				m_SavedReels[i].SetInvisible();
			}
			nextPaychartRect = SlotUtilityFunctions.GetNextPaychartRect(m_eSlotType);
			previousPaychartRect = SlotUtilityFunctions.GetPreviousPaychartRect(m_eSlotType);
			closePaychartRect = SlotUtilityFunctions.GetClosePaychartRect(m_eSlotType);
			currentWinningLines = new PhantomArrayList<WinningLineInfo>();
			m_bNeedToCheckPayoutStatus = true;
			// Runs last, because it may rely on the reels and arrays built above.
			InitPreAssetVariables();
		}

		/// <summary>
		/// Loads three digit fonts that share one font texture from the game's bundle. The
		/// dictionary indexer throws KeyNotFoundException if that bundle was not loaded.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The 1280x720 reference resolution lets asset pixel sizes be turned into screen
			// fractions.
			int baseResolutionHorizontalPixels = 1280;
			int baseResolutionVerticalPixels = 720;
			awesomeReelsBundle = pLoadedBundles["OBDERELAwesomeReelsBase.unity3d"];
			t2dAwesomeReelsFont = (Texture2D) awesomeReelsBundle.Load("Fonts", typeof(Texture2D));
			pFont_FreeSpinsNumbers = new PhantomFont(awesomeReelsBundle, "Fonts", string.Empty, "FreeSpinsNumbers_", t2dAwesomeReelsFont, baseResolutionHorizontalPixels, baseResolutionVerticalPixels);
			pFont_GIDigitsLarge = new PhantomFont(awesomeReelsBundle, "Fonts", string.Empty, "GIDigitsLarge_", t2dAwesomeReelsFont, baseResolutionHorizontalPixels, baseResolutionVerticalPixels);
			pFont_CreditsWon = new PhantomFont(awesomeReelsBundle, "Fonts", string.Empty, "CreditsWonNumbers_", t2dAwesomeReelsFont, baseResolutionHorizontalPixels, baseResolutionVerticalPixels);
		}

		/// <summary>
		/// Builds the reel frame, big-win banners, help background and paychart button art from the
		/// bundle's JSON data. The base class runs first, so these values can replace any it set.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			int horizontalPixelsBeforeDivide = 1280;
			int verticalPixelsBeforeDivide = 720;
			pTextureReelframe = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "Reelframe", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTextureBigWin = new PhantomTexture[BIG_WIN_COUNT];
			pTextureBigWin[BIG_WIN_STANDARD] = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "Winning", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTextureBigWin[BIG_WIN_SUPER] = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "BigWin", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			// Rects are x, y, width and height as fractions of the 1280x720 screen. For example,
			// 0.07734375 × 1280 = 99 px wide and 0.08611111 × 720 = 62 px tall.
			paychartPrevButtonMORect = new PhantomRect(0.3640625f, 0.6611111f, 0.07734375f, 0.08611111f);
			paychartReturnButtonMORect = new PhantomRect(0.45078126f, 0.65833336f, 0.096875f, 0.08611111f);
			paychartNextButtonMORect = new PhantomRect(0.5578125f, 0.6611111f, 0.07734375f, 0.08611111f);
			pTextureHelpScreenBackground = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "HelpBackground", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTexturePreviousMO = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "PrevNextHighlight", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTextureNextMO = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "PrevNextHighlight", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTextureReturnDraw = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "HelpButtons", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTextureReturnMO = new PhantomTexture(awesomeReelsBundle.GetJsonData(), "ReturnHighlight", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pButtonPrevious = new PhantomButton(paychartPrevButtonMORect, paychartPrevButtonMORect, null, null, pTexturePreviousMO, null);
			pButtonNext = new PhantomButton(paychartNextButtonMORect, paychartNextButtonMORect, null, null, pTextureNextMO, null);
			pButtonReturn = new PhantomButton(paychartReturnButtonMORect, paychartReturnButtonMORect, pTextureReturnDraw, pTextureReturnDraw, pTextureReturnMO, null);
		}

		/// <summary>
		/// Builds the frame-sheet tile maps, each found by its name prefix in the bundle JSON.
		/// InitAnimatingTileMaps and InitCollaspableReelsStuff read these, so this must run before
		/// them.
		/// </summary>
		public override void InitPhantomTileMaps()
		{
			int horizontalPixelsBeforeDivide = 1280;
			int verticalPixelsBeforeDivide = 720;
			base.InitPhantomTileMaps();
			pTilemapBaseHighlighter = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "GoldFrame_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapRedHighlighter = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "RedBox_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapAllWinsMultiplied = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "AllWinsMultiplied_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapClickToStart = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "TouchToStart_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapBaseHighlighter = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "GoldFrame_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapRedHighlighter = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "RedBox_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapCreditsWonBackground = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "CreditsWon_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapRetriggerBackground = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "Retrigger_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			// The shimmer array is sized to BIG_WIN_COUNT, but only the standard and super entries
			// get a tile map.
			pTilemapBigWinShimmer = new PhantomTileMap[BIG_WIN_COUNT];
			pTilemapBigWinShimmer[BIG_WIN_STANDARD] = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "Winning_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
			pTilemapBigWinShimmer[BIG_WIN_SUPER] = new PhantomTileMap(awesomeReelsBundle.GetJsonData(), "BigWin_", horizontalPixelsBeforeDivide, verticalPixelsBeforeDivide);
		}

		/// <summary>
		/// Wraps tile maps as animations given a start frame, an end frame and a rate. For example,
		/// the gold frame plays frames 0 to 8 at 16 fps.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			// GetHighlighterAnimForSymbol returns this one unless a subclass overrides it.
			pAnimBaseHighlighter = new AnimatingTileMap(pTilemapBaseHighlighter, 0, 8, 16f);
			pAnimRedHighlighter = new AnimatingTileMap(pTilemapRedHighlighter, 0, 14, 16f);
			pAnimBigWinShimmer = new AnimatingTileMap[BIG_WIN_COUNT];
			pAnimBigWinShimmer[BIG_WIN_STANDARD] = new AnimatingTileMap(pTilemapBigWinShimmer[BIG_WIN_STANDARD], 0, 15, 16f);
			pAnimBigWinShimmer[BIG_WIN_SUPER] = new AnimatingTileMap(pTilemapBigWinShimmer[BIG_WIN_SUPER], 0, 15, 16f);
		}

		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
		}

		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();
		}

		/// <summary>
		/// Places each overlay by its centre, in screen fractions. Most start at fade level 0, so
		/// they stay hidden until a QueueFade raises them.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pSprReelframe = new PhantomSprite(pTextureReelframe);
			// CustomUpdate overwrites this position every frame with pControlSprite's, which is
			// placed at the same point.
			pSprReelframe.SetMidPositionXY(0.5f, 0.36842105f);
			pSprAllWinsMultiplied = new PhantomSprite(pTilemapAllWinsMultiplied);
			pSprAllWinsMultiplied.SetMidPositionXY(0.5f, 0.23f);
			pSprAllWinsMultiplied.SetFadeLevel(0f);
			pSprClickToStart = new PhantomSprite(pTilemapClickToStart);
			pSprClickToStart.SetMidPositionXY(0.5f, 0.56f);
			pSprClickToStart.SetFadeLevel(0f);
			pSprInitialFreeSpinNumber = new PhantomSprite(string.Empty, pFont_FreeSpinsNumbers);
			pSprInitialFreeSpinNumber.SetMidPositionXY(0.5f, 0.1f);
			pSprInitialFreeSpinNumber.SetFadeLevel(0f);
			pSprInitialFreeSpinMultiplieNumber = new PhantomSprite(string.Empty, pFont_GIDigitsLarge);
			pSprInitialFreeSpinMultiplieNumber.SetMidPositionXY(0.64f, 0.29f);
			pSprInitialFreeSpinMultiplieNumber.SetFadeLevel(0f);
			pSprCreditsWonBackground = new PhantomSprite(pTilemapCreditsWonBackground);
			pSprCreditsWonBackground.SetMidPositionXY(0.5f, 0.35f);
			pSprCreditsWonBackground.SetFadeLevel(0f);
			pSprCreditsWonFont = new PhantomSprite(string.Empty, pFont_CreditsWon);
			pSprCreditsWonFont.SetMidPositionXY(0.5f, 0.4f);
			pSprCreditsWonFont.SetFadeLevel(0f);
			pSprCreditsWonFont.SetDrawWithinWidth(0.3888889f);
			pSprRetriggerBackground = new PhantomSprite(pTilemapRetriggerBackground);
			pSprRetriggerBackground.SetMidPositionXY(0.5f, 0.35f);
			pSprRetriggerBackground.SetFadeLevel(0f);
			pSprRetriggerFont = new PhantomSprite(string.Empty, pFont_CreditsWon);
			pSprRetriggerFont.SetMidPositionXY(0.5f, 0.26f);
			pSprRetriggerFont.SetFadeLevel(0f);
			// Built from the reel frame texture but only updated, never drawn, so only its action
			// queue matters.
			pSprTimer = new PhantomSprite(pTextureReelframe);
			// Also only updated, never drawn. PlayTouchToStartAnimation uses it to time the intro
			// length.
			pSprFreeSpinTransitionTimer = new PhantomSprite(pTilemapClickToStart);
			pSprBigWin = new PhantomSprite[BIG_WIN_COUNT];
			pSprBigWinShimmer = new PhantomSprite[BIG_WIN_COUNT];
			// Builds only the first two big-win tiers, which match the two filled texture and
			// tile-map entries.
			for (int i = 0; i < 2; i++)
			{
				pSprBigWin[i] = new PhantomSprite(pTextureBigWin[i]);
				pSprBigWin[i].SetFadeLevel(0f);
				pSprBigWinShimmer[i] = new PhantomSprite(pTilemapBigWinShimmer[i]);
				pSprBigWinShimmer[i].SetFadeLevel(0f);
			}
			pSprBigWin[0].SetMidPositionXY(0.5f, 0.2f);
			pSprBigWinShimmer[0].SetMidPositionXY(0.5f, 0.2f);
			pSprBigWin[1].SetMidPositionXY(0.5f, 0.3f);
			pSprBigWinShimmer[1].SetMidPositionXY(0.5f, 0.3f);
			pSprHelpScreenBackground = new PhantomSprite(pTextureHelpScreenBackground);
			pSprHelpScreenBackground.SetMidPositionXY(0.5f, 0.5f);
			// Must come after InitPhantomTileMaps, because the control sprite is built from
			// pTilemapBaseHighlighter.
			InitCollaspableReelsStuff();
		}

		public override void InitButtons()
		{
			base.InitButtons();
		}

		/// <summary>
		/// Rebuilds only the live reels. The saved reels made in Start are left as they are.
		/// </summary>
		public override void InitReels()
		{
			slotReels = new SlotReel[m_iNumberOfReels];
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				slotReels[i] = new SlotReel(i, 0, this);
			}
		}

		/// <summary>
		/// The reel frame copies pControlSprite's transform, so it squeezes together with the
		/// symbols during a flip. Updating pSprTimer here is what drives every wait on it.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			CustomUpdate(pSprReelframe);
			pSprReelframe.Draw();
			pSprTimer.Update();
		}

		/// <summary>
		/// No win highlights are drawn while insta-spins are on.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			OBDERELAnywayPayPaylineRenderer();
		}

		/// <summary>
		/// Draws the highlight sprites stored for the currently shown winning line, but only while
		/// payouts are being shown. pMasterList must have an entry at m_iCurrentWinningLineIndex.
		/// </summary>
		public void OBDERELAnywayPayPaylineRenderer()
		{
			int i = 0;
			PhantomArrayList<PhantomSprite> winningSprites = new PhantomArrayList<PhantomSprite>();
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					winningSprites = pMasterList[m_iCurrentWinningLineIndex];
					if (winningSprites != null)
					{
						for (i = 0; i < winningSprites.Size(); i++)
						{
							winningSprites[i].Update();
							winningSprites[i].Draw();
						}
					}
				}
			}
		}

		/// <summary>
		/// Advances pControlSprite and the transition timer without drawing them. It then draws the
		/// banners, numbers, touch-to-start and credits-won layers in that order, so later layers
		/// appear on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pControlSprite.Update();
			pSprFreeSpinTransitionTimer.Update();
			for (int i = 0; i < 2; i++)
			{
				pSprBigWin[i].Update();
				pSprBigWin[i].Draw();
				pSprBigWinShimmer[i].Update();
				pSprBigWinShimmer[i].Draw();
			}
			pSprAllWinsMultiplied.Update();
			pSprAllWinsMultiplied.Draw();
			pSprRetriggerBackground.Update();
			pSprRetriggerBackground.Draw();
			pSprRetriggerFont.Update();
			pSprRetriggerFont.Draw();
			pSprInitialFreeSpinNumber.Update();
			pSprInitialFreeSpinNumber.Draw();
			pSprInitialFreeSpinMultiplieNumber.Update();
			pSprInitialFreeSpinMultiplieNumber.Draw();
			// Each time the loop's queue empties, it queues frames 7 to 24 at 30 fps, then a 1000
			// ms pause. The pause starts 17000 / 30 ≈ 566.7 ms later, when the frames finish, so
			// one loop lasts about 1566.7 ms.
			if (bLoopTouchToStart)
			{
				if (pSprClickToStart.ActionsComplete())
				{
					float fTime = PhantomUtil.PhantomGetTimeMS();
					float iFPS = 30f;
					pSprClickToStart.QueueTileMapAnimation(fTime, 7, 24, iFPS);
					float loopDuration = 17000f / iFPS;
					fTime += loopDuration;
					pSprClickToStart.QueueDummyAction(fTime, 1000f);
				}
			}
			pSprClickToStart.Update();
			pSprClickToStart.Draw();
			pSprCreditsWonBackground.Update();
			pSprCreditsWonBackground.Draw();
			pSprCreditsWonFont.Update();
			pSprCreditsWonFont.Draw();
		}

		/// <summary>
		/// A bonus round replaces the slot entirely. The help pages draw over the slot when
		/// drawSlotInPaycharts is set; otherwise only the highlighter advances. The top pillars are
		/// drawn in every state.
		/// </summary>
		public override void Draw()
		{
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				RenderBonusRound();
			}
			else
			{
				if (OBDERELFiveReelSlotGame.drawSlotInPaycharts || m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
				{
					RenderReelPlateLayer();
					RenderCaseDenomination();
					RenderGameLogoAndInfoBanners();
					RenderSlotCaseButtons();
					RenderPreSymbolLayer();
					RenderSymbolsLayer();
					RenderSavedSymbolsLayer();
					RenderSymbolsSecondLayer();
					RenderSymbolOverlayLayer();
					RenderPaylineLayer();
					RenderPaylineOverlayLayer();
					RenderCreditAndBetInformation();
					RenderDashboardInformationText();
					RenderGameOverlay();
				}
				else
				{
					highlighter.Update();
				}
				if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					// Keeps the full draw region so it can be restored after the help screen draws
					// inside its sub-region.
					PhantomRect unscaledDrawRegionRect = DrawUtils.GetUnscaledDrawRegionRect();
					if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(OBDERELFiveReelSlotGame.helpScreenSubRegion);
					}
					RenderPaycharts();
					if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(unscaledDrawRegionRect);
					}
				}
			}
			RenderTopPillars();
		}

		/// <summary>
		/// Pages 0 to 10 each draw their own pay glass. Any other index draws only the background
		/// and the three buttons.
		/// </summary>
		public override void RenderPaycharts()
		{
			pSprHelpScreenBackground.Update();
			pSprHelpScreenBackground.Draw();
			if (m_iCurrentPaychartIndex == 0)
			{
				payglass1Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 1)
			{
				payglass2Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 2)
			{
				payglass3Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 3)
			{
				payglass4Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 4)
			{
				payglass5Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 5)
			{
				payglass6Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 6)
			{
				payglass7Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 7)
			{
				payglass8Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 8)
			{
				payglass9Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 9)
			{
				payglass10Drawable.Draw(paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 10)
			{
				payglass11Drawable.Draw(paychartDrawRect);
			}
			pButtonPrevious.Update();
			pButtonPrevious.Draw();
			pButtonNext.Update();
			pButtonNext.Draw();
			pButtonReturn.Update();
			pButtonReturn.Draw();
		}

		/// <summary>
		/// Stretches the anticipation effect to 1.22 times its height, centres it on row 2 of
		/// anticipationReel, then shifts it by half a symbol height less 1/720.
		/// </summary>
		public override void RenderAnticipationTileMap()
		{
			RenderTransform renderTransform = new RenderTransform();
			renderTransform.yScale = 1.22f;
			anticipationAnimatingTileMap.Update();
			PhantomPoint symbolMidPosition = GetSymbolMidPosition(anticipationReel, 2);
			symbolMidPosition.y += GetSymbolHeight() / 2f - 0.0013888889f;
			anticipationAnimatingTileMap.DrawMid(symbolMidPosition, renderTransform);
		}

		/// <summary>
		/// Reel-plate geometry in screen fractions: six reels, four rows, symbols 143/1280 wide and
		/// 59/360 tall. Recalibrating last rebuilds the clip rect from these values.
		/// </summary>
		public override void SetCustomGameSettings()
		{
			SlotUtilityFunctions.SetCustomClassicReelPlateWidth(0.75f);
			SlotUtilityFunctions.SetCustomClassicReelPlateHeight(5f / 6f);
			SlotUtilityFunctions.SetCustomClassicDistanceBetweenReels(29f / 256f);
			SlotUtilityFunctions.SetCustomClassicReelCount(6);
			SlotUtilityFunctions.SetCustomClassicRowCount(4);
			SlotUtilityFunctions.SetCustomClassicSymbolHeight(59f / 360f);
			SlotUtilityFunctions.SetCustomClassicSymbolWidth(143f / 1280f);
			SlotUtilityFunctions.SetCustomClassicPayboxHeight(23f / 144f);
			SlotUtilityFunctions.SetCustomClassicPayboxWidth(127f / 1280f);
			SlotUtilityFunctions.SetCustomClassicTopLeftSymbolMidposition(new PhantomPoint(0.21679688f, 0.12222222f));
			SlotUtilityFunctions.RecalibrateCustomClassicClipRect();
		}

		/// <summary>
		/// Returns 0, so DoPaylinePayouts scores no symbols unless a subclass gives a count.
		/// </summary>
		public virtual int GetNumberOfPayingSymbols()
		{
			return 0;
		}

		/// <summary>
		/// Doubles every win while free spins run or bTestFreeSpins is set. SetSymbolPayout
		/// multiplies it into creditsWon, and GetCombinationPayText prints it.
		/// </summary>
		protected virtual int GetFreeSpinMultiplierForPayout()
		{
			if (IsDoingFreeSpins || bTestFreeSpins)
			{
				return 2;
			}
			return 1;
		}

		protected virtual int GetAwesomeWildMultiplierForPayout()
		{
			return 1;
		}

		/// <summary>
		/// Builds the win message as base pay × combinations × any non-1 multipliers × bet per line
		/// = credits won. The wild multiplier comes before the free-spin one. For example, 5 × 4 ×
		/// 2 in free spins gives "Combination Pays 5x4x2x&lt;bet&gt; = &lt;won&gt;". creditsWon
		/// also includes m_iPowerMultiplier, which has no factor of its own in the text.
		/// </summary>
		public string GetCombinationPayText(long creditsWon, int numUniquePaylines, int basePayAmount)
		{
			if (GetFreeSpinMultiplierForPayout() != 1 && GetAwesomeWildMultiplierForPayout() != 1)
			{
				return "Combination Pays " + basePayAmount + "x" + numUniquePaylines + "x" + GetAwesomeWildMultiplierForPayout() + "x" + GetFreeSpinMultiplierForPayout() + "x" + PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine) + " = " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine);
			}
			// Only one multiplier differs from 1 here, so only that factor is printed.
			if (GetFreeSpinMultiplierForPayout() != 1)
			{
				return "Combination Pays " + basePayAmount + "x" + numUniquePaylines + "x" + GetFreeSpinMultiplierForPayout() + "x" + PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine) + " = " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine);
			}
			if (GetAwesomeWildMultiplierForPayout() != 1)
			{
				return "Combination Pays " + basePayAmount + "x" + numUniquePaylines + "x" + GetAwesomeWildMultiplierForPayout() + "x" + PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine) + " = " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine);
			}
			return "Combination Pays " + basePayAmount + "x" + numUniquePaylines + "x" + PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine) + " = " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine);
		}

		/// <summary>
		/// The default gives every symbol the gold-frame highlight.
		/// </summary>
		public virtual AnimatingTileMap GetHighlighterAnimForSymbol(int symbolType)
		{
			return pAnimBaseHighlighter;
		}

		/// <summary>
		/// A value of -1 gives no frame count; subclasses may return one per symbol.
		/// </summary>
		public virtual int GetTotalFramesForSymbolHighlight(int symbol)
		{
			return -1;
		}

		public virtual float GetFPSForSymbolHighlight(int symbol)
		{
			return 16f;
		}

		/// <summary>
		/// Starts the entry sequence at its first flip phase. Outside insta-spins it queues the
		/// fFreeSpinsTriggeredTime wait. With insta-spins nothing is queued here, so the first
		/// phase moves on once pSprTimer has nothing pending.
		/// </summary>
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			FS_State = FS_Transition_States.Flipping_First_Half;
			if (!bInstaSpinsEnabled)
			{
				pSprTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fFreeSpinsTriggeredTime);
			}
		}

		/// <summary>
		/// Polled every frame. Each branch waits for a sprite's action queue to empty, then queues
		/// the next step and advances FS_State. Insta-spins skip the visuals but still walk through
		/// every state.
		/// </summary>
		public override void UpdateFreeSpinsTriggeredState()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (FS_State == FS_Transition_States.Flipping_First_Half)
			{
				if (pSprTimer.ActionsComplete())
				{
					if (!bInstaSpinsEnabled)
					{
						// First half of the flip: shrink to 0.8 over 250 ms, then narrow x-scale
						// from 1 to 0 over 500 ms.
						pControlSprite.QueueScale(time, 1f, 0.8f, 250f);
						time += 250f;
						pControlSprite.QueueXScale(time, 1f, 0f, 500f);
						time += 500f;
						// A 1 ms dummy action starting 750 ms later keeps pSprTimer busy until the
						// reel area is fully narrowed.
						pSprTimer.QueueDummyAction(time, 1f);
					}
					FS_State = FS_Transition_States.Flipping_Second_Half;
				}
			}
			else if (FS_State == FS_Transition_States.Flipping_Second_Half)
			{
				if (pSprTimer.ActionsComplete())
				{
					// Runs when pSprTimer empties, when the control sprite's x-scale has reached
					// 0. The reel contents switch over while the reel area has no width.
					GetFreeSpinIntroMusic().Loop();
					SetAllSymbolsState(SymbolStates.IDLE);
					ClearWinningLines();
					// The base reels must be copied into the saved reels before the saved set
					// fades out and the live set fades in with the free-spin strips.
					SetSavedReels();
					InitFreeSpinReelProbs();
					IsDoingFreeSpins = true;
					SetSavedReelsToFadeOut();
					SetReelsToFadeIn();
					ChangeReelStripSymbols(FREE_SPIN_SYMBOL_SET);
					if (!bInstaSpinsEnabled)
					{
						// Second half of the flip mirrors the first: x-scale from 0 to 1 over 500
						// ms, then scale from 0.8 to 1 over 250 ms.
						pControlSprite.QueueXScale(time, 0f, 1f, 500f);
						time += 500f;
						pControlSprite.QueueScale(time, 0.8f, 1f, 250f);
						time += 250f;
					}
					FS_State = FS_Transition_States.PlayFSAwarded;
					if (!bInstaSpinsEnabled)
					{
						// The awarded banner is queued at the time the flip finishes, 750 ms after
						// now.
						PlayFreeSpinsAwarded(time);
					}
				}
			}
			else if (FS_State == FS_Transition_States.PlayFSAwarded)
			{
				// Waits for the banner's fade and frame animation to drain.
				if (pSprAllWinsMultiplied.ActionsComplete())
				{
					FS_State = FS_Transition_States.PlayTouchToStart;
					if (!bInstaSpinsEnabled)
					{
						PlayTouchToStartAnimation(time);
					}
				}
			}
			else if (FS_State == FS_Transition_States.PlayTouchToStart)
			{
				// Waits for the dummy action that matches the touch-to-start intro, which is 24
				// frames at 30 fps, or 800 ms.
				if (pSprFreeSpinTransitionTimer.ActionsComplete())
				{
					FS_State = FS_Transition_States.WaitingForClick;
					// Insta-spins skip the wait for a click.
					if (bInstaSpinsEnabled)
					{
						FS_State = FS_Transition_States.PlayBackwardsAnimations;
					}
				}
			}
			else if (FS_State == FS_Transition_States.WaitingForClick)
			{
				// Input.GetMouseButtonUp(0) is true only on the frame the primary button is
				// released.
				if (Input.GetMouseButtonUp(0))
				{
					FS_State = FS_Transition_States.PlayBackwardsAnimations;
					PlayFreeSpinsAwardedBackwards(time);
					PlayTouchToStartAnimationBackwards(time);
					GetFreeSpinClickSound().Play();
				}
			}
			else if (FS_State == FS_Transition_States.PlayBackwardsAnimations)
			{
				// Both reverse sequences must finish before the END state.
				if (pSprClickToStart.ActionsComplete() && pSprAllWinsMultiplied.ActionsComplete())
				{
					FS_State = FS_Transition_States.END;
				}
			}
			else if (FS_State == FS_Transition_States.END && PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				StartFreeSpinMusic();
				GetFreeSpinIntroMusic().SetFadeOut(500f);
				IsDoingFreeSpins = true;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = time;
				m_fCreditPaidOutTimer = time;
			}
		}

		/// <summary>
		/// The banner fades in and plays frames 0 to 13 at 30 fps, which takes 13000 / 30 ≈ 433.3
		/// ms. The spin count and the multiplier text fade in over 25 ms after that.
		/// </summary>
		public void PlayFreeSpinsAwarded(float fTime)
		{
			float iFPS = 30f;
			pSprAllWinsMultiplied.SetCurrentTile(0);
			pSprAllWinsMultiplied.QueueFade(fTime, 0f, 1f);
			pSprAllWinsMultiplied.QueueTileMapAnimation(fTime, 0, 13, iFPS);
			float animDuration = 13000f / iFPS;
			fTime += animDuration;
			pSprInitialFreeSpinNumber.SetText(m_iNumberOfFreeSpins.ToString());
			pSprInitialFreeSpinMultiplieNumber.SetText("2");
			pSprInitialFreeSpinNumber.QueueFade(fTime, 0f, 1f, 25f);
			pSprInitialFreeSpinMultiplieNumber.QueueFade(fTime, 0f, 1f, 25f);
		}

		/// <summary>
		/// Plays frames 0 to 24 at 30 fps (800 ms) and mirrors that length on
		/// pSprFreeSpinTransitionTimer for the state machine to poll. Setting the loop flag hands
		/// the animation over to RenderGameOverlay once the intro ends.
		/// </summary>
		public void PlayTouchToStartAnimation(float fTime)
		{
			float iFPS = 30f;
			pSprClickToStart.SetCurrentTile(0);
			pSprClickToStart.SetFadeLevel(1f);
			pSprClickToStart.QueueTileMapAnimation(fTime, 0, 24, iFPS);
			float animDuration = 24000f / iFPS;
			pSprFreeSpinTransitionTimer.QueueDummyAction(fTime, animDuration);
			bLoopTouchToStart = true;
		}

		/// <summary>
		/// The numbers fade out at once over 25 ms while the banner reverses through frames 13 to 0
		/// (≈ 433.3 ms), and the banner fades out after that.
		/// </summary>
		public void PlayFreeSpinsAwardedBackwards(float fTime)
		{
			float iFPS = 30f;
			pSprAllWinsMultiplied.QueueBackwardsTileMapAnimation(fTime, 0, 13, iFPS);
			pSprInitialFreeSpinNumber.QueueFade(fTime, 1f, 0f, 25f);
			pSprInitialFreeSpinMultiplieNumber.QueueFade(fTime, 1f, 0f, 25f);
			float animDuration = 13000f / iFPS;
			fTime += animDuration;
			pSprAllWinsMultiplied.QueueFade(fTime, 1f, 0f, 25f);
		}

		/// <summary>
		/// The loop's queued actions are cleared first so the reverse does not wait behind them.
		/// Clearing the flag stops RenderGameOverlay from queuing more. Frames 7 to 0 at 30 fps
		/// take about 233.3 ms before the 25 ms fade.
		/// </summary>
		public void PlayTouchToStartAnimationBackwards(float fTime)
		{
			pSprClickToStart.ClearActionsQueue();
			bLoopTouchToStart = false;
			float iFPS = 30f;
			pSprClickToStart.QueueBackwardsTileMapAnimation(fTime, 0, 7, iFPS);
			float animDuration = 7000f / iFPS;
			fTime += animDuration;
			pSprClickToStart.QueueFade(fTime, 1f, 0f, 25f);
		}

		/// <summary>
		/// Sets up one of two bonus sequences, and UpdateBonus then drives it. For the exit, the
		/// credits-won timeline runs: background in at 0, text in at 1000 ms, text out at 4750 ms,
		/// background reversed at 5000 ms and faded at 6000 ms. The flip waits on that last point.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			float time = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == AWESOME_REELS_TRANSITION_OUT)
			{
				if (!bInstaSpinsEnabled)
				{
					ResetExpandedSymbols();
					StopFreeSpinMusic();
					GetFreeSpinOutroMusic().Play();
					pSprCreditsWonBackground.QueueFade(time, 0f, 1f);
					// Frames 0 to 15 at 16 fps take about one second, which matches the 1000 ms
					// steps around them.
					pSprCreditsWonBackground.QueueTileMapAnimation(time, 0, 15, 16f);
					time += 1000f;
					pSprCreditsWonFont.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine));
					pSprCreditsWonFont.QueueFade(time, 0f, 1f, 250f);
					time += 3750f;
					pSprCreditsWonFont.QueueFade(time, 1f, 0f, 250f);
					time += 250f;
					pSprCreditsWonBackground.QueueBackwardsTileMapAnimation(time, 0, 15, 16f);
					time += 1000f;
					pSprCreditsWonBackground.QueueFade(time, 1f, 0f);
					pSprTimer.QueueDummyAction(time, 1f);
				}
				FS_State = FS_Transition_States.Flipping_First_Half;
			}
			else if (GetCurrentBonusID() == AWESOME_REELS_RETRIGGER)
			{
				int numRetriggerSpins = 0;
				// Maps leading bonus reels to extra spins: 3 gives 7, 4 gives 15, 5 gives 50 and 6
				// gives 100. Any other count leaves 0.
				switch (iAdjacentBonusSymbolCounter)
				{
				case 3:
					numRetriggerSpins = 7;
					break;
				case 4:
					numRetriggerSpins = 15;
					break;
				case 5:
					numRetriggerSpins = 50;
					break;
				case 6:
					numRetriggerSpins = 100;
					break;
				}
				AdjustNumberOfFreeSpins(numRetriggerSpins, true);
				if (!bInstaSpinsEnabled)
				{
					GetRetriggerSound().Play();
					pSprRetriggerBackground.SetFadeLevel(1f);
					pSprRetriggerBackground.QueueTileMapAnimation(time, 0, 13, 16f);
					// Each 868 ms step covers the 14-frame background run at 16 fps. The whole
					// retrigger display lasts 868 + 1500 + 500 + 868 = 3736 ms before pSprTimer's
					// final action.
					time += 868f;
					pSprRetriggerFont.SetText(numRetriggerSpins.ToString());
					pSprRetriggerFont.QueueFade(time, 0f, 1f, 500f);
					time += 1500f;
					pSprRetriggerFont.QueueFade(time, 1f, 0f, 500f);
					time += 500f;
					pSprRetriggerBackground.QueueBackwardsTileMapAnimation(time, 0, 13, 16f);
					time += 868f;
					pSprRetriggerBackground.QueueFade(time, 1f, 0f);
					pSprTimer.QueueDummyAction(time, 1f);
				}
			}
		}

		/// <summary>
		/// Polled every frame while a bonus runs. For the exit it waits on pSprTimer at each step:
		/// first half of the flip, then the reel restore and second half, then payout checks once
		/// in END. A retrigger only waits for its display to finish.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			float time = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == AWESOME_REELS_TRANSITION_OUT)
			{
				if (pSprTimer.ActionsComplete())
				{
					if (FS_State == FS_Transition_States.Flipping_First_Half)
					{
						if (!bInstaSpinsEnabled)
						{
							pControlSprite.QueueScale(time, 1f, 0.8f, 250f);
							time += 250f;
							pControlSprite.QueueXScale(time, 1f, 0f, 500f);
							time += 500f;
							pSprTimer.QueueDummyAction(time, 1f);
						}
						FS_State = FS_Transition_States.Flipping_Second_Half;
					}
					else if (FS_State == FS_Transition_States.Flipping_Second_Half)
					{
						// Mirror of the entry swap: the saved base reels come back and fade in
						// while the free-spin reels fade out, all while the reel area has no
						// width.
						SetAllSymbolsState(SymbolStates.IDLE);
						RestoreSavedReels();
						IsDoingFreeSpins = false;
						SetSavedReelsToFadeIn();
						SetReelsToFadeOut();
						ChangeReelStripSymbols(NORMAL_SYMBOL_SET);
						if (!bInstaSpinsEnabled)
						{
							pControlSprite.QueueXScale(time, 0f, 1f, 500f);
							time += 500f;
							pControlSprite.QueueScale(time, 0.8f, 1f, 250f);
							time += 250f;
						}
						FS_State = FS_Transition_States.END;
						if (!bInstaSpinsEnabled)
						{
							pSprTimer.QueueDummyAction(time, 1f);
						}
					}
					else if (FS_State == FS_Transition_States.END)
					{
						// Called on every frame in END once pSprTimer is idle.
						CheckPayoutStatus();
					}
				}
			}
			else if (GetCurrentBonusID() == AWESOME_REELS_RETRIGGER && pSprTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Ends free spins by switching state, clearing free-spin variables and lines, and stamping
		/// m_fStateUpdateTimer as the start time.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			ResetFreeSpinSpecificVariables();
			ClearWinningLines();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Returns null by default. Code here calls Loop, Play and SetFadeOut on these results
		/// without a null check, so a subclass that reaches those paths must return a sample.
		/// </summary>
		public virtual PhantomSample GetFreeSpinIntroMusic()
		{
			return null;
		}

		public virtual PhantomSample GetFreeSpinOutroMusic()
		{
			return null;
		}

		public virtual PhantomSample GetFreeSpinClickSound()
		{
			return null;
		}

		public virtual PhantomSample GetRetriggerSound()
		{
			return null;
		}

		/// <summary>
		/// No-op hook. InitBonus calls it before the free-spin exit display.
		/// </summary>
		public virtual void ResetExpandedSymbols()
		{
		}

		/// <summary>
		/// Places the control sprite at the reel frame's centre. It borrows the gold-frame tile map
		/// only so a sprite exists; it is updated but never drawn.
		/// </summary>
		public void InitCollaspableReelsStuff()
		{
			pControlSprite = new PhantomSprite(pTilemapBaseHighlighter);
			pControlSprite.SetMidPositionXY(0.5f, 0.36842105f);
		}

		/// <summary>
		/// Only the x gap between these two rects is used, as the spacing between reels: 0.27421874
		/// − 0.1609375 ≈ 0.11328, about 145 px at 1280 wide.
		/// </summary>
		public PhantomRect GetReel1Row0SymbolRect()
		{
			return new PhantomRect(0.1609375f, 0.04027778f, 0.11171875f, 0.16388889f);
		}

		public PhantomRect GetReel2Row0SymbolRect()
		{
			return new PhantomRect(0.27421874f, 0.04027778f, 0.11171875f, 0.16388889f);
		}

		public float GetSymbolHeight()
		{
			return 0.16319445f;
		}

		public float GetSymbolWidth()
		{
			return 143f / 1280f;
		}

		/// <summary>
		/// Advances the control sprite's queued scale actions, then caches its current scales for
		/// this frame's layout math.
		/// </summary>
		public void UpdateScales()
		{
			pControlSprite.Update();
			currentXScale = pControlSprite.GetXScale();
			currentYScale = pControlSprite.GetYScale();
			currentGlobalScale = pControlSprite.GetScale();
		}

		/// <summary>
		/// Lays the 6 × 6 symbol grid out around the control sprite, with reel and row 2.5 at its
		/// centre. At scale 1, reel 0 sits 2.5 × 0.11328 ≈ 0.283 left of centre and reel 5 the same
		/// distance right. At x-scale 0 every reel falls onto the centre. Rows use the scaled
		/// symbol height plus a fixed −1/360 offset.
		/// </summary>
		public PhantomPoint GetSymbolMidPosition(int reel, int row)
		{
			UpdateScales();
			PhantomRect reel1Row0SymbolRect = GetReel1Row0SymbolRect();
			PhantomRect reel2Row0SymbolRect = GetReel2Row0SymbolRect();
			float controlMidX = pControlSprite.GetMidPosition().x;
			float controlMidY = pControlSprite.GetMidPosition().y;
			float reelCenterOffset = 2.5f;
			float rowCenterOffset = 2.5f;
			float reel1X = reel1Row0SymbolRect.x;
			float reel2X = reel2Row0SymbolRect.x;
			float reelSpacing = reel2X - reel1X;
			reelSpacing *= currentXScale * currentGlobalScale;
			float scaledSymbolHeight = GetSymbolHeight() * currentYScale * currentGlobalScale;
			float midX = controlMidX + ((float)reel - reelCenterOffset) * reelSpacing;
			float midY = controlMidY + (((float)row - rowCenterOffset) * scaledSymbolHeight + -0.0027777778f);
			return new PhantomPoint(midX, midY);
		}

		/// <summary>
		/// Uses the scales cached by the most recent UpdateScales, so its result follows the last
		/// GetSymbolMidPosition call. At x-scale 0 the clip rect has no width.
		/// </summary>
		public virtual PhantomRect GetReelsAreaClipRect()
		{
			PhantomRect result = PhantomUtil.CreateRectFromCenterCoord(pControlSprite.GetMidPosition().x, pControlSprite.GetMidPosition().y + -0.0027777778f, reelWidth * currentXScale * currentGlobalScale, reelHeight * currentYScale * currentGlobalScale);
			return result;
		}

		/// <summary>
		/// Draws the live reels in two passes so second-layer symbols land above the rest. The
		/// first pass draws ordinary static symbols and animations that stay on the first layer.
		/// The second draws second-layer statics and animations. Reels with fade state NONE are
		/// skipped.
		/// </summary>
		public override void RenderSymbolsLayer(bool bIsOverSymbolOverlayLayer)
		{
			int reel = 0;
			int row = 0;
			float x = 0f;
			float y = 0f;
			RenderTransform renderTransform = new RenderTransform();
			if (pControlSprite != null)
			{
				pControlSprite.Update();
				renderTransform.xScale = pControlSprite.GetXScale();
				renderTransform.yScale = pControlSprite.GetYScale();
				renderTransform.globalScale = pControlSprite.GetScale();
			}
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				// Six rows per reel are walked. Only rows 1 up to the slot row count may show an
				// animation, and the other rows always draw static.
				for (row = 0; row < 6; row++)
				{
					if (slotReels[reel].iFadeState == ReelFadeStates.NONE || slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						// Alpha is the fraction of the fade that has elapsed, clamped below to the
						// range 0 to 1. For example, with a 500 ms fade, 250 ms gives 0.5 both
						// when fading in and when fading out.
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0f)
					{
						renderTransform.color.a = 0f;
					}
					PhantomPoint symbolMidPosition = GetSymbolMidPosition(reel, row);
					x = symbolMidPosition.x;
					y = symbolMidPosition.y + slotReels[reel].fCurrentYOffset;
					if (slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING && row >= 1 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						if (!SymbolAnimatesOnSecondLayer(slotReels[reel].slotSymbolTypes[row]))
						{
							RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[row], reel, row);
						}
					}
					else if (!RenderSymbolOnSecondLayer(slotReels[reel].slotSymbolTypes[row]))
					{
						// Each static symbol is clipped to the scaled reel area, so symbols moving
						// in from off-grid rows are cut at the frame.
						DrawUtils.SetClipRect(GetReelsAreaClipRect());
						animatingSymbols[slotReels[reel].slotSymbolTypes[row]].DrawMid(x, y, false, renderTransform);
						DrawUtils.UnSetClipRect();
					}
				}
			}
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (row = 0; row < 6; row++)
				{
					if (slotReels[reel].iFadeState == ReelFadeStates.NONE || slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0f)
					{
						renderTransform.color.a = 0f;
					}
					PhantomPoint symbolMidPosition2 = GetSymbolMidPosition(reel, row);
					x = symbolMidPosition2.x;
					y = symbolMidPosition2.y + slotReels[reel].fCurrentYOffset;
					if (slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING && row >= 1 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						if (SymbolAnimatesOnSecondLayer(slotReels[reel].slotSymbolTypes[row]))
						{
							RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[row], reel, row);
						}
					}
					else
					{
						if (!RenderSymbolOnSecondLayer(slotReels[reel].slotSymbolTypes[row]))
						{
							continue;
						}
						bool useClipRect = true;
						if (useClipRect)
						{
							DrawUtils.SetClipRect(GetReelsAreaClipRect());
						}
						// Draws only rows 0 through the row count plus one, which the six-row loop
						// always meets when the row count is four.
						if (row >= 0 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1)
						{
							animatingSymbols[slotReels[reel].slotSymbolTypes[row]].DrawMid(x, y, false, renderTransform);
						}
						if (useClipRect)
						{
							DrawUtils.UnSetClipRect();
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same scale and fade-alpha rules as the static path, but passes true to DrawMid
		/// to draw the animated form. It sets no clip itself; RenderSymbolsSecondLayer wraps its
		/// calls in one.
		/// </summary>
		public override void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
			RenderTransform renderTransform = new RenderTransform();
			if (pControlSprite != null)
			{
				pControlSprite.Update();
				renderTransform.xScale = pControlSprite.GetXScale();
				renderTransform.yScale = pControlSprite.GetYScale();
				renderTransform.globalScale = pControlSprite.GetScale();
			}
			if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
			{
				renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
			{
				renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else
			{
				renderTransform.color.a = 1f;
			}
			if (renderTransform.color.a > 1f)
			{
				renderTransform.color.a = 1f;
			}
			else if (renderTransform.color.a < 0f)
			{
				renderTransform.color.a = 0f;
			}
			PhantomPoint symbolMidPosition = GetSymbolMidPosition(reel, row);
			float x = symbolMidPosition.x;
			float y = symbolMidPosition.y + slotReels[reel].fCurrentYOffset;
			animatingSymbols[symbolType].DrawMid(x, y, true, renderTransform);
		}

		/// <summary>
		/// Draws only animating symbols flagged for the second layer, clipped to the reel area. It
		/// runs after RenderSavedSymbolsLayer in Draw, so these animations sit above both reel
		/// sets.
		/// </summary>
		public override void RenderSymbolsSecondLayer()
		{
			int reel = 0;
			int row = 0;
			RenderTransform renderTransform = new RenderTransform();
			if (pControlSprite != null)
			{
				pControlSprite.Update();
				renderTransform.xScale = pControlSprite.GetXScale();
				renderTransform.yScale = pControlSprite.GetYScale();
				renderTransform.globalScale = pControlSprite.GetScale();
			}
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (row = 0; row < 6; row++)
				{
					if (slotReels[reel].iFadeState == ReelFadeStates.NONE || slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0f)
					{
						renderTransform.color.a = 0f;
					}
					if (slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING && row >= 1 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						DrawUtils.SetClipRect(GetReelsAreaClipRect());
						if (SymbolAnimatesOnSecondLayer(slotReels[reel].slotSymbolTypes[row]))
						{
							RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[row], reel, row);
						}
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}

		/// <summary>
		/// Draws m_SavedReels at the same grid positions as the live reels. During a crossfade both
		/// sets appear with opposite alphas. The second pass redraws second-layer symbols so they
		/// sit above the first pass.
		/// </summary>
		public override void RenderSavedSymbolsLayer()
		{
			int reel = 0;
			int row = 0;
			float x = 0f;
			float y = 0f;
			RenderTransform renderTransform = new RenderTransform();
			if (pControlSprite != null)
			{
				pControlSprite.Update();
				renderTransform.xScale = pControlSprite.GetXScale();
				renderTransform.yScale = pControlSprite.GetYScale();
				renderTransform.globalScale = pControlSprite.GetScale();
			}
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (row = 0; row < 6; row++)
				{
					if (m_SavedReels[reel].iFadeState == ReelFadeStates.NONE || m_SavedReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer) / m_SavedReels[reel].fFadeLength;
					}
					else if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer) / m_SavedReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0f)
					{
						renderTransform.color.a = 0f;
					}
					PhantomPoint symbolMidPosition = GetSymbolMidPosition(reel, row);
					x = symbolMidPosition.x;
					y = symbolMidPosition.y + m_SavedReels[reel].fCurrentYOffset;
					if (m_SavedReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING && row >= 1 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						RenderSymbolAnimation(m_SavedReels[reel].slotSymbolTypes[row], reel, row);
					}
					else
					{
						DrawUtils.SetClipRect(GetReelsAreaClipRect());
						animatingSymbols[m_SavedReels[reel].slotSymbolTypes[row]].DrawMid(x, y, false, renderTransform);
						DrawUtils.UnSetClipRect();
					}
				}
			}
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (row = 0; row < 6; row++)
				{
					if (!RenderSymbolOnSecondLayer(m_SavedReels[reel].slotSymbolTypes[row]))
					{
						continue;
					}
					if (m_SavedReels[reel].iFadeState == ReelFadeStates.NONE || m_SavedReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer) / m_SavedReels[reel].fFadeLength;
					}
					else if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer) / m_SavedReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0f)
					{
						renderTransform.color.a = 0f;
					}
					PhantomPoint symbolMidPosition2 = GetSymbolMidPosition(reel, row);
					x = symbolMidPosition2.x;
					y = symbolMidPosition2.y + m_SavedReels[reel].fCurrentYOffset;
					if (m_SavedReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING && row >= 1 && row <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						RenderSymbolAnimation(m_SavedReels[reel].slotSymbolTypes[row], reel, row);
					}
					else
					{
						DrawUtils.SetClipRect(GetReelsAreaClipRect());
						animatingSymbols[m_SavedReels[reel].slotSymbolTypes[row]].DrawMid(x, y, false, renderTransform);
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}

		/// <summary>
		/// Adds an empty highlight list for each winning line already present, so pMasterList stays
		/// aligned with currentWinningLines. It then scores each paying symbol in turn.
		/// </summary>
		public override void DoPaylinePayouts()
		{
			for (int i = 0; i < currentWinningLines.Size(); i++)
			{
				PhantomArrayList<PhantomSprite> placeholderList = new PhantomArrayList<PhantomSprite>();
				pMasterList.Add(placeholderList);
			}
			for (int i = 0; i < GetNumberOfPayingSymbols(); i++)
			{
				SetSymbolPayout(i);
			}
		}

		/// <summary>
		/// Scores one symbol as a left-to-right combination. For example, counts of 2, 1 and 3 on
		/// reels 0 to 2 with none on reel 3 give matchingReels = 3 and combinations = 6. The base
		/// win is then symbolPays[symbol, 2] × 6 × bet per line, before the free-spin, wild and
		/// power multipliers.
		/// </summary>
		public void SetSymbolPayout(int iSymbol)
		{
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			long baseWin = 0L;
			int[] symbolCounts = new int[m_iNumberOfReels];
			int matchingReels = 0;
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				if (GetNumberOfSymbolsOnReel(i, iSymbol, true) > 0)
				{
					matchingReels++;
				}
				else
				{
					// Counting stops at the first reel without the symbol, so a gap ends the
					// combination.
					break;
				}
			}
			// Returns early when the first reel has no match or the pay for that many reels is not
			// positive.
			if (matchingReels <= 0 || symbolPays[iSymbol, matchingReels - 1] <= 0)
			{
				return;
			}
			for (int i = 0; i < matchingReels; i++)
			{
				symbolCounts[i] = GetNumberOfSymbolsOnReel(i, iSymbol, true);
			}
			int combinations = symbolCounts[0];
			for (int i = 1; i < matchingReels; i++)
			{
				combinations *= symbolCounts[i];
			}
			int payAmount = symbolPays[iSymbol, matchingReels - 1];
			baseWin = payAmount * combinations * m_iBetPerLine;
			if (baseWin <= 0)
			{
				return;
			}
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLineInfo.paylineIndex = iSymbol;
			winningLineInfo.creditsWon = baseWin * GetFreeSpinMultiplierForPayout() * GetAwesomeWildMultiplierForPayout() * m_iPowerMultiplier;
			winningLineInfo.text = GetCombinationPayText(winningLineInfo.creditsWon, combinations, payAmount);
			winningLineInfo.payboxColor = new PhantomColor(1f, 1f, 1f, 0f);
			winningLineInfo.AddWinningSymbol(iSymbol);
			winningLineInfo.winningSymbolCount = matchingReels;
			PhantomArrayList<PhantomSprite> highlightSprites = new PhantomArrayList<PhantomSprite>();
			// Builds highlights for rows 1 to 4 on each reel where the cell is this symbol or a
			// wild. It stops at the first reel with no such cell. These sprites use fixed slot
			// positions, not the control sprite's layout.
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				bool noMatchOnReel = true;
				for (int j = 1; j < 5; j++)
				{
					if (GetSymbolImageIndex(i, j) == iSymbol || GetSymbolImageIndex(i, j) == GetWildSymbol() || SymbolIsWild(GetSymbolImageIndex(i, j)))
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						int symbolImageIndex = GetSymbolImageIndex(i, j);
						PhantomSprite phantomSprite = new PhantomSprite(GetHighlighterAnimForSymbol(symbolImageIndex));
						phantomSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType));
						phantomSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
						phantomSprite.SetScale(0.93f);
						highlightSprites.Add(phantomSprite);
						noMatchOnReel = false;
					}
				}
				if (noMatchOnReel)
				{
					break;
				}
			}
			// Added just before AddWinningLine so each highlight list shares its index with its
			// winning line.
			pMasterList.Add(highlightSprites);
			int pay_level = iSymbolRank[iSymbol];
			SlotEventDispatcher.Broadcast(new SlotEventLinePay(pay_level, winningLineInfo.winningSymbolCount, IsDoingFreeSpins));
			AddWinningLine(winningLineInfo);
		}

		/// <summary>
		/// Column k holds the pay for a match across k + 1 reels. Each write is guarded by the reel
		/// count, so unused columns stay unset.
		/// </summary>
		public void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5, int pay6)
		{
			if (m_iNumberOfReels > 0)
			{
				symbolPays[symbol, 0] = pay1;
			}
			if (m_iNumberOfReels > 1)
			{
				symbolPays[symbol, 1] = pay2;
			}
			if (m_iNumberOfReels > 2)
			{
				symbolPays[symbol, 2] = pay3;
			}
			if (m_iNumberOfReels > 3)
			{
				symbolPays[symbol, 3] = pay4;
			}
			if (m_iNumberOfReels > 4)
			{
				symbolPays[symbol, 4] = pay5;
			}
			if (m_iNumberOfReels > 5)
			{
				symbolPays[symbol, 5] = pay6;
			}
		}

		/// <summary>
		/// Clearing pMasterList together with the lines keeps their indices aligned for the next
		/// payout pass.
		/// </summary>
		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			pMasterList.Clear();
		}

		/// <summary>
		/// Counts consecutive reels, starting at reel 0, that hold at least one bonus symbol. For
		/// example, bonus symbols on reels 0 to 2 but not reel 3 give 3, which InitBonus turns into
		/// 7 retrigger spins.
		/// </summary>
		public void FindNumberOfBonusTrigs()
		{
			int reel = 0;
			iAdjacentBonusSymbolCounter = 0;
			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				if (GetNumberOfSymbolsOnReel(reel, GetBonusSymbol(), false) > 0)
				{
					iAdjacentBonusSymbolCounter++;
				}
				else
				{
					break;
				}
			}
		}

		/// <summary>
		/// Copies pControlSprite's scales and mid position onto another sprite and advances it, so
		/// that sprite follows the flip.
		/// </summary>
		public void CustomUpdate(PhantomSprite pSprite)
		{
			pSprite.SetXScale(pControlSprite.GetXScale());
			pSprite.SetYScale(pControlSprite.GetYScale());
			pSprite.SetScale(pControlSprite.GetScale());
			pSprite.SetMidPosition(pControlSprite.GetMidPosition());
			pSprite.Update();
		}

		/// <summary>
		/// No-op default called with NORMAL_SYMBOL_SET or FREE_SPIN_SYMBOL_SET.
		/// </summary>
		public virtual void ChangeReelStripSymbols(int symbolType)
		{
		}

		public override float GetTransitionOutOfFreeSpinsDuration()
		{
			return 0f;
		}

		/// <summary>
		/// Compares the total win against a threshold times bet per line times lines bet. The long
		/// casts keep that product from overflowing int. For example, with 10 per line on 50 lines,
		/// super needs 250 × 500 = 125000 and standard needs 75 × 500 = 37500.
		/// </summary>
		public override void BigWinHelperMethod()
		{
			if (GetTotalWinAmount() >= (long)GetSuperBigWinThreshold() * (long)m_iBetPerLine * m_iPaylinesBetCount)
			{
				m_iBigWinTracker = BIG_WIN_SUPER;
			}
			else if (GetTotalWinAmount() >= (long)GetBigWinThreshold() * (long)m_iBetPerLine * m_iPaylinesBetCount)
			{
				m_iBigWinTracker = BIG_WIN_STANDARD;
			}
			if (m_iBigWinTracker >= 0)
			{
				PlayBigWinAnimation();
				bShowingBigWin = true;
				bigWinSound = GetBigWinSound();
				if (bigWinSound != null)
				{
					bigWinSound.Play();
				}
				bigWinTimer = PhantomUtil.PhantomGetTimeMS();
				bigWinSoundDone = false;
			}
		}

		/// <summary>
		/// Fades the banner in over 250 ms, then starts the shimmer. A second shimmer run begins
		/// 1000 ms before the sound ends, and both fade out after it. For the standard tier, 8371
		/// ms of sound puts the fade-out 8621 ms after the start.
		/// </summary>
		public virtual void PlayBigWinAnimation()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			pSprBigWin[m_iBigWinTracker].QueueFade(time, 0f, 1f, 250f);
			time += 250f;
			pSprBigWinShimmer[m_iBigWinTracker].QueueFade(time, 0f, 1f);
			pSprBigWinShimmer[m_iBigWinTracker].QueueTileMapAnimation(time, 0, 15, 16f);
			time += GetBigWinSoundDuration() - 1000f;
			pSprBigWinShimmer[m_iBigWinTracker].QueueTileMapAnimation(time, 0, 15, 16f);
			time += 1000f;
			pSprBigWin[m_iBigWinTracker].QueueFade(time, 1f, 0f, 250f);
			pSprBigWinShimmer[m_iBigWinTracker].QueueFade(time, 1f, 0f, 250f);
		}

		/// <summary>
		/// Empties both queues and hides the sprites at once, for the tier in m_iBigWinTracker.
		/// </summary>
		public virtual void StopBigWinAnimation()
		{
			pSprBigWin[m_iBigWinTracker].ClearActionsQueue();
			pSprBigWinShimmer[m_iBigWinTracker].ClearActionsQueue();
			pSprBigWin[m_iBigWinTracker].SetFadeLevel(0f);
			pSprBigWinShimmer[m_iBigWinTracker].SetFadeLevel(0f);
		}

		public virtual PhantomSample GetBigWinSound()
		{
			return null;
		}

		/// <summary>
		/// Sound length in milliseconds per tier, which also sets the length of the big-win
		/// animation. Any other tier gives 0.
		/// </summary>
		public override float GetBigWinSoundDuration()
		{
			if (m_iBigWinTracker == BIG_WIN_STANDARD)
			{
				return 8371f;
			}
			if (m_iBigWinTracker == BIG_WIN_SUPER)
			{
				return 8511f;
			}
			return 0f;
		}

		/// <summary>
		/// Threshold for the standard tier, in multiples of the total bet in BigWinHelperMethod.
		/// </summary>
		public virtual int GetBigWinThreshold()
		{
			return 75;
		}

		/// <summary>
		/// Threshold for the super tier, in multiples of the total bet in BigWinHelperMethod.
		/// </summary>
		public virtual int GetSuperBigWinThreshold()
		{
			return 250;
		}

		public virtual int GetMegaBigWinThreshold()
		{
			return 500;
		}

		/// <summary>
		/// Each reel spins 250 ms, or 1750 ms while anticipation is on. A skill stop makes it 0.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float duration = 250f;
			if (m_bDoingSkillStop)
			{
				return 0f;
			}
			if (bDoingAnticipation)
			{
				duration += 1500f;
			}
			return duration;
		}

		private int GetRandomMultiplierSymbol()
		{
			int result = -1;
			return result;
		}

		/// <summary>
		/// Denies every external request to change the line count.
		/// </summary>
		public override VetoVote VetoRequestLineIncrementExternal(SlotEvent e)
		{
			return VetoVote.DENY;
		}
	}
}
