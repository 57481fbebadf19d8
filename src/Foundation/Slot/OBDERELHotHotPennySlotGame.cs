/*
 * Runs the shared rules, assets and screens for a five-reel slot with a toggleable "hot hot" mode,
 * a hold-and-respin bonus, a pick-a-tile bonus that leads into free spins, and an optional wild
 * reel during free spins. The Init overrides load the asset bundle and then build textures, tile
 * maps, fonts, sprites and buttons, and InitPostAssetVariables switches the mode on. After each
 * spin AddPrePayBonusRoundsToQueue picks a path from the scatter count. In hot hot mode two or
 * more scatters queue the respin bonus, whose result can queue the pickem. Otherwise three or more
 * scatters queue a short free-spin banner plus the free spins, or add spins when free spins are
 * already running. InitBonus, UpdateBonus and RenderBonusRound switch on the current bonus ID, and
 * mhhp_bonusState steps the pickem through PickemEntry, Picking, FsEntryFromPickem and back to
 * Idle. The nested math model supplies pays per mode and the wild reel for each free spin.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base class that contains common functionality between all Hot Hot Penny Slot Games 
	/// </summary>
	public abstract class OBDERELHotHotPennySlotGame : OBDERELFiveReelSlotGame
	{
		/**
		 * MathModel api. math model will vary by jurisdiction and some other implementation differences
		 *  
		*  
		 */
		public abstract class ObderelHotHotPennyMathAbstractClass : LegacyMathModel
		{
			/**
			 * Sets the probabilities for the symbols on the reels
			 *  
			*  
			 */
			public abstract void InitReelProbs(SlotReel[] slotReels);

			/**
			 * Sets paytable amounts that a symbol pays for 1-5 symbols on a payline
			 *  
			*  
			 */
			public abstract void InitSymbolPays(int[,] symbolPays, bool hotHotModeActive);

			/**
			 * Chooses a random wild reel for this spin
			 *  
			*  
			 */
			public abstract int GetRandomWildReel(bool hotHotModeActive);
		}

		// game specific variables 
		public ObderelHotHotPennyMathAbstractClass mathModel;
		/// <summary>
		/// Symbol IDs run from 0 to 8. They are the values returned by GetSymbolImageIndex and the
		/// row indexes into iSymbolRank and symbolPays. Wild is 0 and the bonus/scatter is 8.
		/// </summary>
		protected const int SYMBOL_FIRST = 0;
		protected const int SYMBOL_WILD = SYMBOL_FIRST;
		protected const int SYMBOL_A_LION = SYMBOL_FIRST + 1;
		protected const int SYMBOL_B_LEOPARD = SYMBOL_FIRST + 2;
		protected const int SYMBOL_C_ELEPHANT = SYMBOL_FIRST + 3;
		protected const int SYMBOL_C_IMPALA = SYMBOL_FIRST + 4;
		protected const int SYMBOL_D_ZEBRA = SYMBOL_FIRST + 5;
		protected const int SYMBOL_E_NECKLACE = SYMBOL_FIRST + 6;
		protected const int SYMBOL_E_SHIELD = SYMBOL_FIRST + 7;
		protected const int SYMBOL_BONUS = SYMBOL_FIRST + 8;
		/// <summary>
		/// SYMBOL_LAST equals SYMBOL_BONUS, so GetLastSymbol reports the scatter as the top of the
		/// lineup.
		/// </summary>
		protected const int SYMBOL_LAST = SYMBOL_FIRST + 8;
		/// <summary>
		/// GAME_SYMBOL_COUNT also sets animatingSymbolCount, which is how many animatingSymbols
		/// entries UpdateGameObjects updates each frame.
		/// </summary>
		protected const int SYMBOL_BASE_COUNT = 9;
		protected const int GAME_SYMBOL_COUNT = 9;
		/// <summary>
		/// Sizes every per-reel and per-row array in this class. UpdateGameObjects,
		/// SetHeldSymbolsHidden, HighlightSpecifiedSymbol, RenderHhpRespinBonus and the respin
		/// cleanup loop use the literal 5 and 3 instead, so these values and those loops belong
		/// together.
		/// </summary>
		protected const int HHP_REEL_COUNT = 5;
		protected const int HHP_ROW_COUNT = 3;
		/// <summary>
		/// Layout positions are pixel values divided by these sizes to get screen fractions. For
		/// example, 183 / 1280 ≈ 0.143 is the width of a paychart button.
		/// </summary>
		protected const float SCREEN_WIDTH = 1280f;
		protected const float SCREEN_HEIGHT = 720f;
		/// <summary>
		/// Only 101 and 102 are dispatched by InitBonus, UpdateBonus and RenderBonusRound. The
		/// free-spin ID 100 is attached to the free-spin task built in AddFreespinBonusToQueue.
		/// </summary>
		public const int BONUS_ID_FS = 100;
		protected const int BONUS_ID_HHP_RESPIN = 101;
		protected const int BONUS_ID_FS_PICKEM = 102;
		/// <summary>
		/// Used in two ways: as the number of spins between info banner tile changes, and,
		/// multiplied by 1000, as a 3000 ms hold time in the pickem and free-spin entry sequences.
		/// </summary>
		protected const int INFO_BANNER_TRANSITION_AMT = 3;
		/// <summary>
		/// Frame lengths in milliseconds: 1000 / 16 = 62.5 and 1000 / 15 ≈ 66.67. They serve as
		/// fade durations matched to the animation frame rates.
		/// </summary>
		public const float FPS16_FRAME = 62.5f;
		public const float FPS15_FRAME = 66.666664f;
		/// <summary>
		/// Passed to mhhp_infoBannerTimer when the game starts. The banner tile itself is advanced
		/// by infoBannerCounter, not by this timer.
		/// </summary>
		protected const float HHP_BANNER_TRANS_TIME = 6000f;
		/// <summary>
		/// Runs the pickem entry animation. UpdateMainPickemFsBonus moves from PickemEntry to
		/// Picking once it is done.
		/// </summary>
		private PhantomSimpleTimer mhhp_stateTimer = new PhantomSimpleTimer();
		/// <summary>
		/// Started for 3000 ms by TransitionOutOfFreeSpins. UpdateTransitionOutOfFreeSpinMode
		/// clears the free-spin win offset only after it finishes.
		/// </summary>
		protected PhantomSimpleTimer mhhp_clearOffsetTimer = new PhantomSimpleTimer();
		protected PhantomSimpleTimer mhhp_infoBannerTimer = new PhantomSimpleTimer();
		/// <summary>
		/// Restarted for 1500 ms at the start of picking and after every tap. When it expires,
		/// UpdatePickingSubState plays the voice line for the number of picks left.
		/// </summary>
		protected PhantomSimpleTimer selectATileVoiceTimer = new PhantomSimpleTimer();
		/// <summary>
		/// Repeating nag timer. It is first started for 9000 ms, restarted for 5000 ms after each
		/// pick voice, and plays one of two random prompts whenever it is done.
		/// </summary>
		protected PhantomSimpleTimer promptUserVoiceTimer = new PhantomSimpleTimer();
		/// <summary>
		/// Incremented once per spin by ResetSpinBasedVariables. Reset to zero whenever the info
		/// banner advances a tile.
		/// </summary>
		protected int infoBannerCounter;
		/// <summary>
		/// Eight spins are the starting tally for the pickem and the award for base-game and
		/// retrigger free spins.
		/// </summary>
		protected int mhhp_baseNumberOfFreeSpins = 8;
		protected float mhhp_reelplateWidth;
		protected float mhhp_reelplateHeight;
		protected PhantomPoint mhhp_reelplateCoord;
		/// <summary>
		/// Running free-spin total during the pickem. It is reset to the base count on entry and
		/// increased by NumberOfFreeSpinsFromPick on each pick.
		/// </summary>
		protected int mhhp_numberOfFreeSpins;
		/// <summary>
		/// Set only by ToggleHotHotMode. It picks the pay table, the feature bet, the bonus path in
		/// AddPrePayBonusRoundsToQueue, and whether the game label or the info banner is shown.
		/// </summary>
		protected bool mhhp_hotHotModeActive;
		/// <summary>
		/// True from InitHhpRespinBonus until UpdateHhpRespinBonus sees all reels stopped. While
		/// true, reel anticipation is suppressed and the held-symbol overlays and fire sprites are
		/// drawn.
		/// </summary>
		protected bool mhhp_DoingHotHotRespin;
		/// <summary>
		/// Marks which reels the current respin spins again. These get the extra 500 ms in
		/// GetReelSpinDuration. Cleared to false when the respin finishes.
		/// </summary>
		protected bool[] mhhp_respinThisReel = new bool[HHP_REEL_COUNT];
		/// <summary>
		/// Copy of the picks granted when the pickem was queued. InitPickemBonus uses it to decide
		/// which voice slot gets the opening "select a tile" line.
		/// </summary>
		protected int mhhp_numberOfTilePicksAwarded;
		/// <summary>
		/// Set when the pickem is queued and decremented once per pick. Reaching zero ends the
		/// picking phase in UpdatePickingSubState.
		/// </summary>
		protected int mhhp_numberOfTilePicksLeft;
		/// <summary>
		/// Reset to zero in InitPickemBonus and incremented for each penny tile. It selects both
		/// the spin award and which collected-penny box is lit.
		/// </summary>
		protected int mhhp_numberOfPenniesFound;
		/// <summary>
		/// Indexed by the respin scatter count from 0 to 5. Three, four and five scatters give 3, 4
		/// and 5 picks. Lower counts give 0, and no pickem is queued for them.
		/// </summary>
		protected int[] scattersToTilePicks = new int[] {0, 0, 0, 3, 4, 5};
		/// <summary>
		/// Indexed by the penny count after it is incremented. The first and second pennies add 5
		/// spins each and the third adds 20, so three pennies total 30. Indexes 4 and 5 give 0.
		/// </summary>
		protected int[] mhhp_pennyToSpinsLookup = new int[] {0, 5, 5, 20, 0, 0};
		/// <summary>
		/// Never assigned in this class, so it stays false unless a subclass sets it. While false,
		/// the wild-reel selection, its sprite and the IsReelWild override are all skipped.
		/// </summary>
		protected bool mhhp_featureWildReelInFs;
		protected Texture2D mhhp_fsRemainingFontTexture2D;
		protected PhantomFont mhhp_fsRemainingFont;
		protected PhantomSprite mhhp_fsRemainingSpinsValueSprite;
		protected PhantomTexture mhhp_fsRemainingLabelTexture;
		protected PhantomSprite mhhp_fsRemainingLabelSprite;
		protected PhantomTexture mhhp_fsNumberGlowTexture;
		protected PhantomSprite mhhp_fsNumberGlowSprite;
		protected PhantomTexture mhhp_gameLabelTexture;
		protected PhantomSprite mhhp_gameLabelSprite;
		protected Texture2D mhhp_infoBannersTexture2D;
		protected PhantomTileMap mhhp_infoBannersTileMap;
		protected PhantomSprite mhhp_infoBannersSprite;
		/// <summary>
		/// One overlay per reel and visible row. It shows a frozen copy of a held reel's symbols
		/// during a respin.
		/// </summary>
		protected PhantomSprite[,] mhhp_respinOverlaySprite = new PhantomSprite[HHP_REEL_COUNT, HHP_ROW_COUNT];
		protected PhantomTileMap mhhp_wildReelTileMap;
		protected AnimatingTileMap mhhp_wildReelAnimatingTileMap;
		protected PhantomSprite[] mhhp_wildReelSprite = new PhantomSprite[HHP_REEL_COUNT];
		/// <summary>
		/// Reel index chosen for the current free spin. It is read by IsReelWild and used to index
		/// mhhp_wildReelSprite.
		/// </summary>
		protected int mhhp_wildReelNum;
		protected int mhhp_TextureSymbolsArrayCount;
		protected Texture2D[] mhhp_textureSymbolsArray;
		/// <summary>
		/// Filled in InitAssetBundles with ten bundle textures and their names, suffixed 0 to 9.
		/// </summary>
		protected Texture2D[] JsonTexture = new Texture2D[10];
		protected string[] JsonText = new string[10];
		protected PhantomTileMap mhhp_symbolsTileMap;
		// custom HHP pickem stuff (I wanted to maintain the structure of the slot, so I decided to add the custom pickem 'frontend' seperately)
		protected Texture2D obderelPaylineTexture2D;
		protected Texture2D obderelInnerPayboxTexture2D;
		protected Texture2D obderelOuterPayboxTexture2D;
		protected Texture2D obderelPaylineSurroundTexture2D;
		protected Texture2D obderelPaylineAnimation1Texture2D;
		protected Texture2D obderelPaylineAnimation2Texture2D;
		protected Texture2D mhhp_tallyBonusWonAndSpinsFont67x122Texture2D;
		protected PhantomFont mhhp_tallyBonusWonAndSpinsFont;
		protected PhantomSprite mhhp_freeSpinsAwardedFontSprite;
		protected PhantomSprite mhhp_tallyBonusWonFontSprite;
		protected PhantomSprite mhhp_freeSpinsAwardedWithPicksFontSprite;
		protected Texture2D mhhp_tallyCreditFontTexture2D;
		protected PhantomFont mhhp_tallyCreditFont;
		protected PhantomSprite mhhp_tallyCreditFontSprite;
		protected Texture2D mhhp_tallyPicksFont67x122Texture2D;
		protected PhantomFont mhhp_tallyPicksFont;
		protected PhantomSprite mhhp_tallyPicksFontSprite;
		protected PhantomSprite mhhp_pickemMeterPicksLeftFontSprite;
		protected PhantomSprite mhhp_pickemMeterTotalBetFontSprite;
		protected PhantomSprite mhhp_pickemMeterFreeSpinsFontSprite;
		protected PhantomSprite mhhp_pickemMeterBonusWonFontSprite;
		protected Texture2D mhhp_bonusAssetsTexture2D;
		protected Texture2D mhhp_pickemBonusBgTexture2D;
		protected PhantomTexture mhhp_pickemBonusBgDrawable;
		protected PhantomTileMap mhhp_pickAssetsTileMap;
		protected PhantomTileMap mhhp_pickSpinsTileMap;
		protected AnimatingTileMap mhhp_pickSpinsAnimatingTileMap;
		protected PhantomTileMap mhhp_pickPennyTileMap;
		protected AnimatingTileMap mhhp_pickPennyAnimatingTileMap;
		protected PhantomTileMap mhhp_pennyBoxesTileMap;
		/// <summary>
		/// Three stacked boxes, one per penny that can be found. Their tiles come from
		/// BoxStateToBoxColor and BoxIndexToBlueTile.
		/// </summary>
		protected PhantomSprite[] mhhp_collectedPenniesBoxSprite = new PhantomSprite[3];
		protected PhantomSprite[] mhhp_collectedPennyBoxOverlaySprite = new PhantomSprite[3];
		/// <summary>
		/// Maps a BoxStateEnum value to a tile in the penny-box tile map: Available → 6 (Gold),
		/// Unavailable → 7 (Gray), Selected → 8 (Blue), following the BoxTileEnum order.
		/// </summary>
		protected int[] BoxStateToBoxColor = new int[] {6, 7, 8};
		/// <summary>
		/// The integer value of each state is used as an index into BoxStateToBoxColor, so the
		/// order of the states must match that array.
		/// </summary>
		protected enum BoxStateEnum
		{
			Available, 
			Unavailable, 
			Selected
		}

		/// <summary>
		/// Overlay tile for each box: box 0 → 4 (Fs5Blue), box 1 → 0 (Fs10Blue), box 2 → 2
		/// (Fs30Blue). Adding 1 gives the gray version of the same label.
		/// </summary>
		protected int[] BoxIndexToBlueTile = new int[] {4, 0, 2};
		/// <summary>
		/// Positions match the tile indexes hard-coded in the two arrays above, so each gray
		/// variant must come directly after its blue one.
		/// </summary>
		protected enum BoxTileEnum
		{
			Fs10Blue, 
			Fs10Gray, 
			Fs30Blue, 
			Fs30Gray, 
			Fs5Blue, 
			Fs5Gray, 
			Gold, 
			Gray, 
			Blue
		}

		/// <summary>
		/// Tile grid for the pickem. HandleBonusInput asks it which tile was tapped, and the
		/// instant-spin path draws random tiles from it.
		/// </summary>
		protected HhpPickemBonusGrid mhhp_pickemBonusGrid;
		protected PhantomTexture mhhp_coinTexture_1;
		protected PhantomTexture mhhp_coinTexture_1_Gray;
		protected PhantomTexture mhhp_coinTexture_2;
		protected PhantomTexture mhhp_coinTexture_2_Gray;
		protected PhantomTexture mhhp_coinTexture_3;
		protected PhantomTexture mhhp_coinTexture_3_Gray;
		protected PhantomTexture mhhp_equalFsTexture;
		protected PhantomTexture mhhp_equalFsTexture_Gray;
		protected PhantomTexture mhhp_collectedPenniesBoxTexture;
		protected PhantomTexture mhhp_collectedPenniesBoxTexture_Gray;
		protected PhantomTexture mhhp_collectedPenniesBoxTexture_Lit;
		protected PhantomTexture mhhp_pennyTileTexture;
		protected PhantomTexture mhhp_pennyTileTexture_Gray;
		protected PhantomTexture mhhp_pickemTopBannerTexture;
		protected PhantomTexture mhhp_spinsPlusTexture1;
		protected PhantomTexture mhhp_spinsPlusTexture2;
		protected PhantomTexture mhhp_spinsPlusTexture3;
		protected PhantomTexture mhhp_spinsTileTexture;
		protected PhantomTexture mhhp_spinsTileTexture_Gray;
		protected PhantomTexture mhhp_tallyAndPicksAwardedTexture;
		protected PhantomTexture mhhp_tallyBonusWonTexture;
		protected PhantomTexture mhhp_tallyFsAwardedTexture;
		protected PhantomTexture mhhp_tallyMoreFsAwardedTexture;
		protected PhantomTexture mhhp_tallyPlusTexture;
		protected PhantomTexture mhhp_tallySpinsTexture;
		// interactive sprites
		protected PhantomSprite mhhp_coin1Sprite;
		protected PhantomSprite mhhp_coin1GraySprite;
		protected PhantomSprite mhhp_coin2Sprite;
		protected PhantomSprite mhhp_coin2GraySprite;
		protected PhantomSprite mhhp_coin3Sprite;
		protected PhantomSprite mhhp_coin3GraySprite;
		protected PhantomSprite mhhp_equalFsSprite;
		protected PhantomSprite mhhp_equalFsGraySprite;
		protected PhantomSprite mhhp_pennyTileSprite;
		protected PhantomSprite mhhp_pennyTileSprite_Gray;
		protected PhantomSprite mhhp_pickemTopBannerSprite;
		protected PhantomSprite mhhp_spinsPlusSprite1;
		protected PhantomSprite mhhp_spinsPlusSprite2;
		protected PhantomSprite mhhp_spinsPlusSprite3;
		protected PhantomSprite mhhp_spinsTileSprite;
		protected PhantomSprite mhhp_spinsTileSprite_Gray;
		protected PhantomSprite mhhp_tallyAndPicksAwardedSprite;
		protected PhantomSprite mhhp_tallyBonusWonSprite;
		protected PhantomSprite mhhp_tallyFsAwardedSprite;
		protected PhantomSprite mhhp_tallyMoreFsAwardedSprite;
		protected PhantomSprite mhhp_tallyPlusSprite;
		protected PhantomSprite mhhp_tallySpinsSprite;
		/// <summary>
		/// Tally panel animation. Its playback direction is flipped before some plays, so the same
		/// animation opens and closes the panel. UpdateMainPickemFsBonus waits for its queued
		/// actions to finish before leaving the free-spin entry states.
		/// </summary>
		protected AnimatingAEComposition mhhp_tallyAppearsNoPennyAnim;
		protected PhantomSprite mhhp_tallyAppearsNoPennyAnimSprite;
		protected AnimatingAEComposition mhhp_tallyToPicksExplosionAnim;
		protected PhantomSprite mhhp_tallyToPicksExplosionAnimSprite;
		protected AnimatingAEComposition mhhp_hotHotModeActivationAnim;
		protected PhantomSprite mhhp_hotHotModeActivationAnimSprite;
		protected PhantomTileMap mhhp_hotHotPennyModeBannerTilemap;
		protected PhantomSprite mhhp_hotHotPennyModeBannerSprite;
		protected AnimatingAEComposition mhhp_pennyToTallyAnim;
		protected PhantomSprite mhhp_pennyToTallyAnimSprite;
		protected AnimatingAEComposition mhhp_pennyIdleLoopTallyAnim;
		protected PhantomSprite mhhp_pennyIdleLoopTallyAnimSprite;
		protected AnimatingAEComposition mhhp_pennyIdleLoopPickAnim;
		protected PhantomSprite mhhp_pennyIdleLoopPickAnimSprite;
		protected AnimatingAEComposition mhhp_pennyIdleReelsAnim;
		protected PhantomSprite mhhp_pennyIdleReelsAnimSprite;
		protected AnimatingAEComposition mhhp_pennyPickCircleAnim;
		protected PhantomSprite mhhp_pennyPickCircleAnimSprite;
		protected AnimatingAEComposition mhhp_pennyPickReturnAnim;
		protected Texture2D textureHelpButtonsAtlas;
		protected PhantomButton prevButton;
		protected PhantomButton exitButton;
		protected PhantomButton nextButton;
		/// <summary>
		/// Five slots per button, of which InitPhantomTextures fills indexes 0–3. Those four are
		/// passed to each PhantomButton.
		/// </summary>
		protected PhantomTexture[] prevButtonTextures = new PhantomTexture[5];
		protected PhantomTexture[] exitButtonTextures = new PhantomTexture[5];
		protected PhantomTexture[] nextButtonTextures = new PhantomTexture[5];
		protected PhantomSprite mhhp_pennyPickReturnAnimSprite;
		// respin stuff 
		protected PhantomTileMap mhhp_respinReelFireTilemap;
		protected AnimatingTileMap mhhp_respinReelFireAnimatingTilemap;
		/// <summary>
		/// One fire animation per reel, shown on reels held during a respin.
		/// </summary>
		protected PhantomSprite[] mhhp_respinReelFireSprite = new PhantomSprite[HHP_REEL_COUNT];
		protected PhantomTileMap mhhp_respinTextTileMap;
		protected AnimatingTileMap mhhp_respinTextAnimatingTileMap;
		protected PhantomSprite mhhp_respinTextSprite;
		// tally fire 
		protected PhantomTileMap mhhp_tallyFireTileMap;
		protected AnimatingTileMap mhhp_tallyFireAnimatingTileMap;
		/// <summary>
		/// All three fire sprites share one AnimatingTileMap. The pickem entry starts them 625 ms
		/// apart.
		/// </summary>
		protected PhantomSprite mhhp_tallyFireTopSprite;
		protected PhantomSprite mhhp_tallyFireMiddleSprite;
		protected PhantomSprite mhhp_tallyFireBottomSprite;
		// sounds
		protected PhantomSample mhhp_gameWelcomeSample;
		protected PhantomSample mhhp_freeSpinMusic;
		protected PhantomSample mhhp_poofSample;
		protected PhantomSample mhhp_douseSample;
		/// <summary>
		/// Indexed by the number of reels with a scatter so far, minus one, so the first through
		/// fifth scatter reel each get their own landing sound.
		/// </summary>
		protected PhantomSample[] mhhp_bonusLandSamples = new PhantomSample[HHP_REEL_COUNT];
		protected PhantomSample mhhp_reelStopSample;
		protected PhantomSample mhhp_flash1Sample;
		protected PhantomSample mhhp_SlamSample;
		protected PhantomSample mhhp_pickemMusicLoop;
		protected PhantomSample mhhp_touchSample;
		protected PhantomSample mhhp_retriggerSample;
		protected PhantomSample mhhp_respinScatterLandSample;
		protected PhantomSample mhhp_respinSample;
		protected PhantomSample mhhp_pickemIntroSample;
		protected PhantomSample mhhp_pickemOutroSample;
		protected PhantomSample mhhp_pennyNiceJobSample;
		/// <summary>
		/// Two interchangeable nag prompts. UpdatePickingSubState plays one at random and stops
		/// both before any other pick voice.
		/// </summary>
		protected PhantomSample[] mhhp_pennyPromptUserSelectATileAwardSample = new PhantomSample[2];
		protected PhantomSample mhhp_pennySelectATileSample;
		protected PhantomSample mhhp_pennySelectAgainSample;
		protected PhantomSample mhhp_pennyPickAgainSample;
		protected PhantomSample mhhp_pennyLastPickSample;
		/// <summary>
		/// Indexed by picks left minus one. InitPickemBonus refills it at the start of every
		/// pickem.
		/// </summary>
		protected PhantomSample[] mhhp_pennyVoicesPickSampleArray = new PhantomSample[HHP_REEL_COUNT];
		/// <summary>
		/// The pickem close plays one of these three at random.
		/// </summary>
		protected PhantomSample[] mhhp_pennyVoicesCongratsArray = new PhantomSample[3];
		protected PhantomSample mhhp_pennyLetsGoToYourFsBonusSample;
		protected PhantomSample mhhp_pennyYouAreRedHotSample;
		protected PhantomSample mhhp_pennyNiceJobThanksSample;
		/// <summary>
		/// Never drawn. It only carries the queued respin sound, and RenderGameOverlay updates it
		/// every frame so that queued sound actually fires.
		/// </summary>
		private PhantomSprite dummySprite;
		private PhantomAssetBundle bundle;
		/// <summary>
		/// Selects 10 or 11 paycharts and which payglass slots receive the two game info pages.
		/// </summary>
		public static bool CONFIG_mobile = false;

		/// <summary>
		/// Sub-state of the pickem bonus (ID 102). It is set when the bonus is queued and advanced
		/// by UpdateMainPickemFsBonus and UpdatePickingSubState.
		/// </summary>
		public BonusState mhhp_bonusState { get; private set; }

		/// <summary>
		/// Only ID 0 has a name. Every other ID returns an empty string.
		/// </summary>
		public static string GetBonusStatsName(int iUniqueID)
		{
			if (iUniqueID == 0)
			{
				return "Free Spins";
			}
			return string.Empty;
		}

		/// <summary>
		/// Runs the base setup first, then pays, reels, reel probabilities, saved reels and bonus
		/// coordinates. The pays come first so later setup reads a filled table.
		/// </summary>
		public override void Init()
		{
			base.Init();
			// pays, rank, reels, probs
			InitSymbolPays();
			InitReels();
			InitReelProbs();
			SetSavedReels();
			InitBonusCoords();
		}

		/// <summary>
		/// Maps reel-strip codes to symbol IDs in a 248-entry table. Codes 0 and 8–14 map to wild
		/// and the seven regular symbols, and code 42 maps to the bonus. Every other entry keeps
		/// the default 0, which equals SYMBOL_WILD.
		/// </summary>
		public override void InitMathModel()
		{
			// bind the symbols in the reel strips with the right images in the art 
			// these are indices in the reel strips
			int[] symbolToImageIndex = new int[248];
			symbolToImageIndex[0] = SYMBOL_WILD;
			symbolToImageIndex[8] = SYMBOL_A_LION;
			symbolToImageIndex[9] = SYMBOL_B_LEOPARD;
			symbolToImageIndex[10] = SYMBOL_C_ELEPHANT;
			symbolToImageIndex[11] = SYMBOL_C_IMPALA;
			symbolToImageIndex[12] = SYMBOL_D_ZEBRA;
			symbolToImageIndex[13] = SYMBOL_E_NECKLACE;
			symbolToImageIndex[14] = SYMBOL_E_SHIELD;
			// skip fs icon for now
			symbolToImageIndex[42] = SYMBOL_BONUS;
			// The mapping is handed to the math model, which then reports reel contents as symbol
			// IDs.
			mathModel.SetSymbolImageIndices(symbolToImageIndex);
		}

		/// <summary>
		/// Calls the base version first, then gives the wild and the seven regular symbols a rank
		/// equal to their ID. The bonus symbol is left out of the rank loop. Finally the math model
		/// fills the pays for the current mode.
		/// </summary>
		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			// the rank of each symbol is its own index
			for (int symbol = SYMBOL_WILD; symbol <= SYMBOL_E_SHIELD; symbol++)
			{
				iSymbolRank[symbol] = symbol;
			}
			mathModel.InitSymbolPays(symbolPays, mhhp_hotHotModeActive);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			useBaseClassFunctionality = true;
			animatingSymbolCount = GAME_SYMBOL_COUNT;
			// Twenty paylines, all counted in the bet, so the total bet is 20 times the bet per
			// line.
			m_iNumberOfPaylines = 20;
			// Mobile builds have one fewer paychart, matching the payglass slots chosen in
			// InitAssetBundles.
			if (CONFIG_mobile)
			{
				m_iNumberOfPaycharts = 10;
			}
			else
			{
				m_iNumberOfPaycharts = 11;
			}
			m_iPaylinesBetCount = 20;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			// Reel plate center and size are cached here, before assets load, so
			// InitPhantomTextures can size the plate drawables.
			mhhp_reelplateCoord = new PhantomPoint(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y);
			mhhp_reelplateWidth = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
			mhhp_reelplateHeight = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);
			// The mode is forced off here so that the toggle in InitPostAssetVariables always
			// turns it on at startup.
			mhhp_hotHotModeActive = false;
			mhhp_DoingHotHotRespin = false;
			mhhp_bonusState = BonusState.Idle;
		}

		/**
		 * Inits any game in the bundle asset list
		 *  
		*  
		*  
		 */
		public override void InitAssetBundles(Dictionary<String, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// Loads every asset from the game bundle. The dictionary indexer throws
			// KeyNotFoundException if the bundle name is missing from pLoadedBundles.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The bundle is kept in the field as well as in the local variable.
			PhantomAssetBundle phantomGameData = bundle = pLoadedBundles["OBDERELHotHotPennySlotGame.unity3d"];
			// textures 
			mhhp_pickemBonusBgTexture2D = (Texture2D)phantomGameData.Load("HHP_Background", typeof(Texture2D));
			// Raw textures for the fonts and the payline colors. InitPhantomFonts later slices the
			// font textures into glyphs.
			mhhp_tallyBonusWonAndSpinsFont67x122Texture2D = (Texture2D)phantomGameData.Load("Tally_BonusWonAndSpinsFont_67x122", typeof(Texture2D));
			mhhp_tallyCreditFontTexture2D = (Texture2D)phantomGameData.Load("Tally_Credit_Font", typeof(Texture2D));
			mhhp_tallyPicksFont67x122Texture2D = (Texture2D)phantomGameData.Load("Tally_Picks_Font_67x122", typeof(Texture2D));
			obderelPaylineTexture = (Texture2D)phantomGameData.Load("PaylineColorsHHP", typeof(Texture2D));
			// Ten numbered bundle textures, with their names stored side by side in JsonText at
			// the same index.
			JsonTexture[0] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame0", typeof(Texture2D));
			JsonTexture[1] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame1", typeof(Texture2D));
			JsonTexture[2] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame2", typeof(Texture2D));
			JsonTexture[3] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame3", typeof(Texture2D));
			JsonTexture[4] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame4", typeof(Texture2D));
			JsonTexture[5] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame5", typeof(Texture2D));
			JsonTexture[6] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame6", typeof(Texture2D));
			JsonTexture[7] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame7", typeof(Texture2D));
			JsonTexture[8] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame8", typeof(Texture2D));
			JsonTexture[9] = (Texture2D)phantomGameData.Load("OBDERELHotHotPennySlotGame9", typeof(Texture2D));
			JsonText[0] = "OBDERELHotHotPennySlotGame0";
			JsonText[1] = "OBDERELHotHotPennySlotGame1";
			JsonText[2] = "OBDERELHotHotPennySlotGame2";
			JsonText[3] = "OBDERELHotHotPennySlotGame3";
			JsonText[4] = "OBDERELHotHotPennySlotGame4";
			JsonText[5] = "OBDERELHotHotPennySlotGame5";
			JsonText[6] = "OBDERELHotHotPennySlotGame6";
			JsonText[7] = "OBDERELHotHotPennySlotGame7";
			JsonText[8] = "OBDERELHotHotPennySlotGame8";
			JsonText[9] = "OBDERELHotHotPennySlotGame9";
			// Each named region is cut from the bundle's JSON atlas data, scaled against a
			// 1280×720 screen.
			mhhp_coinTexture_1 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_1", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_coinTexture_1_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_1_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_coinTexture_2 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_2", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_coinTexture_2_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_2_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_coinTexture_3 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_3", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_coinTexture_3_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_coinTexture_3_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_equalFsTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_equalFsTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_equalFsTexture_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_equalFsTexture_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_collectedPenniesBoxTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_collectedPenniesBoxTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_collectedPenniesBoxTexture_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_collectedPenniesBoxTexture_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_collectedPenniesBoxTexture_Lit = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_collectedPenniesBoxTexture_Lit", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_pennyTileTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_pennyTileTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_pennyTileTexture_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_pennyTileTexture_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_pickemTopBannerTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_pickemTopBannerTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_spinsPlusTexture1 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_spinsPlusTexture1", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_spinsPlusTexture2 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_spinsPlusTexture2", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_spinsPlusTexture3 = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_spinsPlusTexture3", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_spinsTileTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_spinsTileTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_spinsTileTexture_Gray = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_spinsTileTexture_Gray", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallyAndPicksAwardedTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallyAndPicksAwardedTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallyBonusWonTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallyBonusWonTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallyFsAwardedTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallyFsAwardedTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallyMoreFsAwardedTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallyMoreFsAwardedTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallyPlusTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallyPlusTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_tallySpinsTexture = new PhantomTexture(phantomGameData.GetJsonData(), "mhhp_tallySpinsTexture", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			// Tile maps for the fire, respin text, hot hot banner and pickem pieces.
			// InitAnimatingTileMaps wraps several of these.
			mhhp_tallyFireTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "Tally_Fire", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_respinReelFireTilemap = new PhantomTileMap(phantomGameData.GetJsonData(), "Respin_Reel_Fire", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_respinTextTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "Respin_Text_Anim", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_hotHotPennyModeBannerTilemap = new PhantomTileMap(phantomGameData.GetJsonData(), "HotBet_Title", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);

			mhhp_pickSpinsTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "Picked_Spins", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_pickAssetsTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "HHP_Pick_Assets", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			mhhp_pickPennyTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "Picked_Coin", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			// On mobile the two info pages take payglass slots 9 and 10. Otherwise they take 10
			// and 11, which matches the paychart count set in InitPreAssetVariables.
			if (CONFIG_mobile)
			{
				payglass9Drawable = new PhantomTexture(phantomGameData.GetJsonData(), "HHP_INFO_1", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
				payglass10Drawable = new PhantomTexture(phantomGameData.GetJsonData(), "HHP_INFO_2", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			}
			else
			{
				payglass10Drawable = new PhantomTexture(phantomGameData.GetJsonData(), "HHP_INFO_1", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
				payglass11Drawable = new PhantomTexture(phantomGameData.GetJsonData(), "HHP_INFO_2", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			}

			mhhp_pennyBoxesTileMap = new PhantomTileMap(phantomGameData.GetJsonData(), "PennyOverlays", (int)SCREEN_WIDTH, (int)SCREEN_HEIGHT);
			// Each sample object is created before LoadSound is called. mhhp_freeSpinMusic,
			// mhhp_gameWelcomeSample and the bonus-land samples get no LoadSound call in this
			// class, but they are still non-null when played.
			mhhp_freeSpinMusic = new PhantomSample();
			mhhp_gameWelcomeSample = new PhantomSample();
			for (int i = 0; i < mhhp_bonusLandSamples.Length; i++)
			{
				mhhp_bonusLandSamples[i] = new PhantomSample();
			}
			mhhp_poofSample = new PhantomSample();
			mhhp_douseSample = new PhantomSample();
			mhhp_reelStopSample = new PhantomSample();
			mhhp_flash1Sample = new PhantomSample();
			mhhp_SlamSample = new PhantomSample();
			mhhp_retriggerSample = new PhantomSample();
			mhhp_respinScatterLandSample = new PhantomSample();
			mhhp_respinSample = new PhantomSample();
			mhhp_pickemIntroSample = new PhantomSample();
			mhhp_pickemOutroSample = new PhantomSample();
			mhhp_pennyNiceJobSample = new PhantomSample();
			mhhp_pennyPromptUserSelectATileAwardSample[0] = new PhantomSample();
			mhhp_pennyPromptUserSelectATileAwardSample[1] = new PhantomSample();
			mhhp_pennySelectATileSample = new PhantomSample();
			mhhp_pennySelectAgainSample = new PhantomSample();
			mhhp_pennyPickAgainSample = new PhantomSample();
			mhhp_pennyLastPickSample = new PhantomSample();
			mhhp_pennyLetsGoToYourFsBonusSample = new PhantomSample();
			mhhp_pennyYouAreRedHotSample = new PhantomSample();
			mhhp_pennyNiceJobThanksSample = new PhantomSample();
			mhhp_pickemMusicLoop = new PhantomSample();
			mhhp_touchSample = new PhantomSample();
			// bigWinSound is an inherited sample, reloaded here with this game's clip.
			bigWinSound.LoadSound(phantomGameData, "hhp_bangupwinbig");
			mhhp_poofSample.LoadSound(phantomGameData, "hhp_poof");
			mhhp_douseSample.LoadSound(phantomGameData, "douse1");
			mhhp_flash1Sample.LoadSound(phantomGameData, "flash1");
			mhhp_respinScatterLandSample.LoadSound(phantomGameData, "hhp_respin_win");
			mhhp_respinSample.LoadSound(phantomGameData, "hhp_respin2");
			mhhp_reelStopSample.LoadSound(phantomGameData, "REEL_STOP_01");
			mhhp_pennyNiceJobSample.LoadSound(phantomGameData, "en_US_end_02");
			mhhp_pennyPromptUserSelectATileAwardSample[0].LoadSound(phantomGameData, "en_US_instruct_01");
			mhhp_pennyPromptUserSelectATileAwardSample[1].LoadSound(phantomGameData, "en_US_instruct_02");
			mhhp_pennySelectATileSample.LoadSound(phantomGameData, "en_US_instruct_03");
			mhhp_pennySelectAgainSample.LoadSound(phantomGameData, "en_US_instruct_04");
			mhhp_pennyPickAgainSample.LoadSound(phantomGameData, "en_US_instruct_05");
			mhhp_pennyLastPickSample.LoadSound(phantomGameData, "en_US_instruct_06");
			mhhp_pennyLetsGoToYourFsBonusSample.LoadSound(phantomGameData, "en_US_outro_01");
			// The congratulation set is the outro line, the "red hot" line and the nice-job line.
			// UpdatePickingSubState picks one of these three at random.
			mhhp_pennyVoicesCongratsArray[0] = mhhp_pennyLetsGoToYourFsBonusSample;
			mhhp_pennyYouAreRedHotSample.LoadSound(phantomGameData, "en_US_penny_speech_02");
			mhhp_pennyVoicesCongratsArray[1] = mhhp_pennyYouAreRedHotSample;
			mhhp_pennyNiceJobThanksSample.LoadSound(phantomGameData, "en_US_end_02");
			mhhp_pennyVoicesCongratsArray[2] = mhhp_pennyNiceJobSample;
			mhhp_retriggerSample.LoadSound(phantomGameData, "hhp_magic_up");
			mhhp_touchSample.LoadSound(phantomGameData, "hhp_touch");
			mhhp_SlamSample.LoadSound(phantomGameData, "hhp_slam3");
			mhhp_pickemIntroSample.LoadSound(phantomGameData, "hhsj_music_intro");
			mhhp_pickemOutroSample.LoadSound(phantomGameData, "hhp_music_outro");
			mhhp_pickemMusicLoop.LoadSound(phantomGameData, "hhp_music_loop");
			// Timed animation compositions, each built from its definition plus the shared JSON
			// atlas.
			mhhp_tallyAppearsNoPennyAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Tally_Appears_No_PennyAECompData"), phantomGameData.GetJsonData());
			mhhp_tallyToPicksExplosionAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Tally_To_Picks_ExplosionAECompData"), phantomGameData.GetJsonData());
			mhhp_hotHotModeActivationAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Hot_Hot_Mode_ActivateAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyToTallyAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_To_TallyAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyIdleLoopTallyAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_Idle_Loop_TallyAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyIdleLoopPickAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_Idle_Loop_PickAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyIdleReelsAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_Idle_Loop_ReelsAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyPickCircleAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_Pick_CircleAECompData"), phantomGameData.GetJsonData());
			mhhp_pennyPickReturnAnim = new AnimatingAEComposition(phantomGameData.GetAnimatingAeCompositionDef("Penny_Pick_ReturnAECompData"), phantomGameData.GetJsonData());
		}

		/// <summary>
		/// The reel plate, free-spin plate and pickem background all use the same cached draw size
		/// and the same source sub-rectangle, so they line up exactly.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = new PhantomTexture(reelPlateTexture, mhhp_reelplateWidth, mhhp_reelplateHeight, new PhantomRect(0f, 0f, 0.78125f, 0.5859375f));
			freeSpinReelPlateDrawable = new PhantomTexture(freeSpinReelPlateTexture, mhhp_reelplateWidth, mhhp_reelplateHeight, new PhantomRect(0f, 0f, 0.78125f, 0.5859375f));
			mhhp_pickemBonusBgDrawable = new PhantomTexture(mhhp_pickemBonusBgTexture2D, mhhp_reelplateWidth, mhhp_reelplateHeight, new PhantomRect(0f, 0f, 0.78125f, 0.5859375f));
			// The three arrays are created with their field declarations, so this check only
			// matters if a subclass replaces them.
			if (null != exitButtonTextures && null != nextButtonTextures && null != prevButtonTextures)
			{
				// Atlas positions are given in pixels of a 1024-pixel texture and divided by 1024.
				// Each button state is one 182-wide, 268-tall cell.
				exitButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(546f / 1024f, 264f / 1024f, 182f / 1024f, 268f / 1024f));
				exitButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(728f / 1024f, 264f / 1024f, 182f / 1024f, 268f / 1024f));
				exitButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(0f / 1024f, 528f / 1024f, 182f / 1024f, 268f / 1024f));
				exitButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(182f / 1024f, 528f / 1024f, 182f / 1024f, 268f / 1024f));
				nextButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(0f / 1024f, 0f / 1024f, 182f / 1024f, 268f / 1024f));
				nextButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(182f / 1024f, 0f / 1024f, 182f / 1024f, 268f / 1024f));
				nextButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(364f / 1024f, 0f / 1024f, 182f / 1024f, 268f / 1024f));
				nextButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(546f / 1024f, 0f / 1024f, 182f / 1024f, 268f / 1024f));
				prevButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(728f / 1024f, 0f / 1024f, 182f / 1024f, 268f / 1024f));
				prevButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(0f / 1024f, 268f / 1024f, 182f / 1024f, 268f / 1024f));
				prevButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(182f / 1024f, 264f / 1024f, 182f / 1024f, 268f / 1024f));
				prevButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, 183f / SCREEN_WIDTH, 68f / SCREEN_HEIGHT, new PhantomRect(364f / 1024f, 264f / 1024f, 182f / 1024f, 268f / 1024f));
			}
		}

		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();
			// Cuts the anticipation texture into a 5×3 grid of 202×341-pixel tiles and draws each
			// one 183×393 screen pixels.
			anticipationTileMap = PhantomTileMap.CreateUniformMap(anticipationTexture, 183f / SCREEN_WIDTH, 393f / SCREEN_HEIGHT, 202f, 341f, HHP_REEL_COUNT, HHP_ROW_COUNT, 0, 1024f, 1024f);
		}

		/// <summary>
		/// Each animating map runs at 16 fps. The pick-spins and pick-penny maps have 20 and 16
		/// frames, and the respin text and reel fire have 8 frames each.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			// Nine slots, one per symbol ID. They are read by UpdateGameObjects and by
			// SetHeldSymbolsAndMakeVisible.
			animatingSymbols = new AnimatingTileMap[9];
			mhhp_pickSpinsAnimatingTileMap = new AnimatingTileMap(mhhp_pickSpinsTileMap, 0, 20, 16f, false) ;
			mhhp_pickPennyAnimatingTileMap = new AnimatingTileMap(mhhp_pickPennyTileMap, 0, 16, 16f, false) ;
			mhhp_respinTextAnimatingTileMap = new AnimatingTileMap(mhhp_respinTextTileMap, 0, 8, 16f, true) ;
			mhhp_respinReelFireAnimatingTilemap = new AnimatingTileMap(mhhp_respinReelFireTilemap, 0, 8, 16f, true) ;
			mhhp_tallyFireAnimatingTileMap = new AnimatingTileMap(mhhp_tallyFireTileMap, 0, 9, 16f, false) ;
		}

		/// <summary>
		/// Builds the three tally fonts. The two fixed-grid fonts register each character with its
		/// own pixel width. The credit font registers each character with an explicit rectangle as
		/// a fraction of its texture width.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
			mhhp_tallyBonusWonAndSpinsFont = new PhantomFont(mhhp_tallyBonusWonAndSpinsFont67x122Texture2D, 67, 120, 13, 1024f, 128f);
			mhhp_tallyBonusWonAndSpinsFont.SetPixelPerScreenDimensions(SCREEN_WIDTH, SCREEN_HEIGHT);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('$', 53);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter(',', 34);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('.', 37);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('0', 64);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('1', 49);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('2', 63);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('3', 63);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('4', 66);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('5', 64);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('6', 60);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('7', 62);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('8', 62);
			mhhp_tallyBonusWonAndSpinsFont.AddCharacter('9', 59);
			mhhp_tallyCreditFont = new PhantomFont(mhhp_tallyCreditFontTexture2D, 372f, 44f);
			mhhp_tallyCreditFont.SetPixelPerScreenDimensions(SCREEN_WIDTH, SCREEN_HEIGHT);
			mhhp_tallyCreditFont.AddCharacter('$', new PhantomRect(0f, 0f, 0.0323f, 1f));
			mhhp_tallyCreditFont.AddCharacter(',', new PhantomRect(0.0323f, 0f, 0.0188f, 1f));
			mhhp_tallyCreditFont.AddCharacter('.', new PhantomRect(0.0511f, 0f, 0.0188f, 1f));
			mhhp_tallyCreditFont.AddCharacter('0', new PhantomRect(0.0699f, 0f, 0.0538f, 1f));
			mhhp_tallyCreditFont.AddCharacter('1', new PhantomRect(0.1237f, 0f, 0.0323f, 1f));
			mhhp_tallyCreditFont.AddCharacter('2', new PhantomRect(0.1559f, 0f, 0.0511f, 1f));
			mhhp_tallyCreditFont.AddCharacter('3', new PhantomRect(0.207f, 0f, 0.0511f, 1f));
			mhhp_tallyCreditFont.AddCharacter('4', new PhantomRect(0.2581f, 0f, 0.0565f, 1f));
			mhhp_tallyCreditFont.AddCharacter('5', new PhantomRect(0.3145f, 0f, 0.0538f, 1f));
			mhhp_tallyCreditFont.AddCharacter('6', new PhantomRect(0.3683f, 0f, 0.0484f, 1f));
			mhhp_tallyCreditFont.AddCharacter('7', new PhantomRect(0.4167f, 0f, 0.0511f, 1f));
			mhhp_tallyCreditFont.AddCharacter('8', new PhantomRect(0.4677f, 0f, 0.0484f, 1f));
			mhhp_tallyCreditFont.AddCharacter('9', new PhantomRect(0.5161f, 0f, 0.0484f, 1f));
			mhhp_tallyCreditFont.AddCharacter(' ', new PhantomRect(0.5645f, 0f, 0.0296f, 1f));
			mhhp_tallyCreditFont.AddCharacter('=', new PhantomRect(0.5941f, 0f, 0.0323f, 1f));
			// 'X' and 'Y' are picture glyphs, not letters. BuildPlusBoxString writes one 'Y' per
			// scatter and appends 'X' when showing credits.
			mhhp_tallyCreditFont.AddCharacter('X', new PhantomRect(0.6263f, 0f, 0.2473f, 1f));
			mhhp_tallyCreditFont.AddCharacter('Y', new PhantomRect(0.8737f, 0f, 0.1237f, 1f));
			mhhp_tallyPicksFont = new PhantomFont(mhhp_tallyPicksFont67x122Texture2D, 67, 112, 13, 1024f, 128f);
			mhhp_tallyPicksFont.SetPixelPerScreenDimensions(SCREEN_WIDTH, SCREEN_HEIGHT);
			mhhp_tallyPicksFont.AddCharacter('$', 53);
			mhhp_tallyPicksFont.AddCharacter(',', 34);
			mhhp_tallyPicksFont.AddCharacter('.', 37);
			mhhp_tallyPicksFont.AddCharacter('0', 64);
			mhhp_tallyPicksFont.AddCharacter('1', 49);
			mhhp_tallyPicksFont.AddCharacter('2', 63);
			mhhp_tallyPicksFont.AddCharacter('3', 63);
			mhhp_tallyPicksFont.AddCharacter('4', 66);
			mhhp_tallyPicksFont.AddCharacter('5', 64);
			mhhp_tallyPicksFont.AddCharacter('6', 60);
			mhhp_tallyPicksFont.AddCharacter('7', 62);
			mhhp_tallyPicksFont.AddCharacter('8', 62);
			mhhp_tallyPicksFont.AddCharacter('9', 59);
		}

		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();
		}

		/// <summary>
		/// Every sprite starts hidden at fade level 0. The bonus sequences later reveal them with
		/// queued fades.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// respin sprites 
			for (int reel = 0; reel < HHP_REEL_COUNT; reel++)
			{
				// Row index 0–2 is the overlay's visible row. Reel coordinates use rows 1–3, hence
				// the row + 1 below and in SetHeldSymbolsAndMakeVisible.
				for (int row = 0; row < mhhp_respinOverlaySprite.GetLength(1); row++)
				{
					mhhp_respinOverlaySprite[reel, row] = new PhantomSprite(mhhp_symbolsTileMap);
					mhhp_respinOverlaySprite[reel, row].SetCurrentTile(0);
					mhhp_respinOverlaySprite[reel, row].SetFadeLevel(0f);
					mhhp_respinOverlaySprite[reel, row].SetMidPosition( SlotUtilityFunctions.GetSymbolMidPosition(reel, row+1, m_eSlotType) );
				}
				mhhp_respinReelFireSprite[reel] = new PhantomSprite(mhhp_respinReelFireAnimatingTilemap);
				mhhp_respinReelFireSprite[reel].SetFadeLevel(0f);
				// Fire, and later the wild-reel sprite, are centered on reel row 2, the middle
				// visible row, so one sprite covers the whole reel.
				mhhp_respinReelFireSprite[reel].SetMidPosition( SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, m_eSlotType) );
			}
			mhhp_respinTextSprite = new PhantomSprite(mhhp_respinTextAnimatingTileMap);
			mhhp_respinTextSprite.SetFadeLevel(0f);
			mhhp_respinTextSprite.SetMidPosition(new PhantomPoint(0.4904f, 0.1193f));
			// pennybox and overlays 
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				mhhp_collectedPenniesBoxSprite[i] = new PhantomSprite(mhhp_pennyBoxesTileMap);
				mhhp_collectedPenniesBoxSprite[i].SetFadeLevel(0f);
				// Tile 6 is the Gold (Available) box, the state every box has at the start of a
				// pickem.
				mhhp_collectedPenniesBoxSprite[i].SetCurrentTile(6);
				// Boxes are stacked 47 px apart starting at 267 px, so their centers sit at 267,
				// 314 and 361 px out of 720.
				mhhp_collectedPenniesBoxSprite[i].SetMidPosition(new PhantomPoint(0.7074219f, (267f + i * 47f) / SCREEN_HEIGHT));
				mhhp_collectedPennyBoxOverlaySprite[i] = new PhantomSprite(mhhp_pennyBoxesTileMap);
				mhhp_collectedPennyBoxOverlaySprite[i].SetFadeLevel(0f);
				mhhp_collectedPennyBoxOverlaySprite[i].SetMidPosition(new PhantomPoint(0.7074219f, (267f + i * 47f) / SCREEN_HEIGHT));
			}
			// other non tilemap sprites 
			mhhp_coin1Sprite = new PhantomSprite(mhhp_coinTexture_1);
			mhhp_coin1Sprite.SetFadeLevel(0f);
			mhhp_coin1GraySprite = new PhantomSprite(mhhp_coinTexture_1_Gray);
			mhhp_coin1GraySprite.SetFadeLevel(0f);
			mhhp_coin2Sprite = new PhantomSprite(mhhp_coinTexture_2);
			mhhp_coin2Sprite.SetFadeLevel(0f);
			mhhp_coin2GraySprite = new PhantomSprite(mhhp_coinTexture_2_Gray);
			mhhp_coin2GraySprite.SetFadeLevel(0f);
			mhhp_coin3Sprite = new PhantomSprite(mhhp_coinTexture_3);
			mhhp_coin3Sprite.SetFadeLevel(0f);
			mhhp_coin3GraySprite = new PhantomSprite(mhhp_coinTexture_3_Gray);
			mhhp_coin3GraySprite.SetFadeLevel(0f);
			mhhp_equalFsSprite = new PhantomSprite(mhhp_equalFsTexture);
			mhhp_equalFsSprite.SetFadeLevel(0f);
			mhhp_equalFsGraySprite = new PhantomSprite(mhhp_equalFsTexture_Gray);
			mhhp_equalFsGraySprite.SetFadeLevel(0f);
			mhhp_pennyTileSprite = new PhantomSprite(mhhp_pennyTileTexture);
			mhhp_pennyTileSprite.SetFadeLevel(0f);
			mhhp_pennyTileSprite_Gray = new PhantomSprite(mhhp_pennyTileTexture_Gray);
			mhhp_pennyTileSprite_Gray.SetFadeLevel(0f);
			mhhp_pickemTopBannerSprite = new PhantomSprite(mhhp_pickemTopBannerTexture);
			mhhp_pickemTopBannerSprite.SetFadeLevel(0f);
			mhhp_pickemTopBannerSprite.SetMidPosition(new PhantomPoint(0.415625f, 0.07638889f));
			mhhp_spinsPlusSprite1 = new PhantomSprite(mhhp_spinsPlusTexture1);
			mhhp_spinsPlusSprite1.SetFadeLevel(0f);
			mhhp_spinsPlusSprite2 = new PhantomSprite(mhhp_spinsPlusTexture2);
			mhhp_spinsPlusSprite2.SetFadeLevel(0f);
			mhhp_spinsPlusSprite3 = new PhantomSprite(mhhp_spinsPlusTexture3);
			mhhp_spinsPlusSprite3.SetFadeLevel(0f);
			mhhp_spinsTileSprite = new PhantomSprite(mhhp_spinsTileTexture);
			mhhp_spinsTileSprite.SetFadeLevel(0f);
			mhhp_spinsTileSprite_Gray = new PhantomSprite(mhhp_spinsTileTexture_Gray);
			mhhp_spinsTileSprite_Gray.SetFadeLevel(0f);
			mhhp_tallyAndPicksAwardedSprite = new PhantomSprite(mhhp_tallyAndPicksAwardedTexture);
			mhhp_tallyAndPicksAwardedSprite.SetFadeLevel(0f);
			mhhp_tallyAndPicksAwardedSprite.SetMidPosition(new PhantomPoint(0.5277344f, 0.4201389f));
			mhhp_tallyBonusWonSprite = new PhantomSprite(mhhp_tallyBonusWonTexture);
			mhhp_tallyBonusWonSprite.SetFadeLevel(0f);
			mhhp_tallyBonusWonSprite.SetMidPosition(new PhantomPoint(0.49960938f, 0.26041666f));
			mhhp_tallyFsAwardedSprite = new PhantomSprite(mhhp_tallyFsAwardedTexture);
			mhhp_tallyFsAwardedSprite.SetFadeLevel(0f);
			mhhp_tallyFsAwardedSprite.SetMidPosition(new PhantomPoint(0.5f, 0.521f));
			mhhp_tallyMoreFsAwardedSprite = new PhantomSprite(mhhp_tallyMoreFsAwardedTexture);
			// This sprite is shown and hidden through visibility, not fade, so AddFreeSpins uses
			// QueueVisible for it.
			mhhp_tallyMoreFsAwardedSprite.SetVisible(false);
			mhhp_tallyMoreFsAwardedSprite.SetMidPosition(new PhantomPoint(0.5019531f, 0.45069444f));
			mhhp_tallyPlusSprite = new PhantomSprite(mhhp_tallyPlusTexture);
			mhhp_tallyPlusSprite.SetFadeLevel(0f);
			mhhp_tallyPlusSprite.SetMidPosition(new PhantomPoint(0.4988281f, 0.6020833f));
			mhhp_tallySpinsSprite = new PhantomSprite(mhhp_tallySpinsTexture);
			mhhp_tallySpinsSprite.SetFadeLevel(0f);
			mhhp_tallySpinsSprite.SetMidPosition(new PhantomPoint(0.5503906f, 0.24930556f));
			// animating sprites 
			mhhp_tallyAppearsNoPennyAnimSprite = new PhantomSprite(mhhp_tallyAppearsNoPennyAnim);
			mhhp_tallyAppearsNoPennyAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_tallyAppearsNoPennyAnimSprite.SetFadeLevel(0f);
			// The tally animation starts with its playback direction flipped. AddFreeSpins,
			// InitFreeSpinEntryBonus and TransitionOutOfFreeSpins flip it again before each play.
			mhhp_tallyAppearsNoPennyAnimSprite.FlipAnimationPlayback();
			mhhp_tallyToPicksExplosionAnimSprite = new PhantomSprite(mhhp_tallyToPicksExplosionAnim);
			mhhp_tallyToPicksExplosionAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_tallyToPicksExplosionAnimSprite.SetFadeLevel(0f);
			mhhp_hotHotModeActivationAnimSprite = new PhantomSprite(mhhp_hotHotModeActivationAnim);
			mhhp_hotHotModeActivationAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_hotHotModeActivationAnimSprite.SetFadeLevel(0f);
			mhhp_hotHotPennyModeBannerSprite = new PhantomSprite(mhhp_hotHotPennyModeBannerTilemap);
			mhhp_hotHotPennyModeBannerSprite.SetFadeLevel(0f);
			// The hot hot banner is fixed on tile 10 of its tile map.
			mhhp_hotHotPennyModeBannerSprite.SetCurrentTile(10);
			mhhp_hotHotPennyModeBannerSprite.SetMidPosition(0.4875f, 0.1333f);
			mhhp_pennyToTallyAnimSprite = new PhantomSprite(mhhp_pennyToTallyAnim);
			mhhp_pennyToTallyAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyToTallyAnimSprite.SetFadeLevel(0f);
			mhhp_pennyIdleLoopTallyAnimSprite = new PhantomSprite(mhhp_pennyIdleLoopTallyAnim);
			mhhp_pennyIdleLoopTallyAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyIdleLoopTallyAnimSprite.SetFadeLevel(0f);
			mhhp_pennyIdleLoopPickAnimSprite = new PhantomSprite(mhhp_pennyIdleLoopPickAnim);
			mhhp_pennyIdleLoopPickAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyIdleLoopPickAnimSprite.SetFadeLevel(0f);
			mhhp_pennyIdleReelsAnimSprite = new PhantomSprite(mhhp_pennyIdleReelsAnim);
			mhhp_pennyIdleReelsAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyIdleReelsAnimSprite.SetFadeLevel(0f);
			mhhp_pennyPickCircleAnimSprite = new PhantomSprite(mhhp_pennyPickCircleAnim);
			mhhp_pennyPickCircleAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyPickCircleAnimSprite.SetFadeLevel(0f);
			mhhp_pennyPickReturnAnimSprite = new PhantomSprite(mhhp_pennyPickReturnAnim);
			mhhp_pennyPickReturnAnimSprite.SetMidPosition(0.5f, 0.5f);
			mhhp_pennyPickReturnAnimSprite.SetFadeLevel(0f);
			// fonts 
			mhhp_freeSpinsAwardedFontSprite = new PhantomSprite("number of spins awarded w/out pickem (no HHP)", mhhp_tallyBonusWonAndSpinsFont);
			// The texts given to these font sprites are placeholders. Each is replaced through
			// SetText before the sprite is faded in.
			mhhp_freeSpinsAwardedFontSprite.SetFadeLevel(0f);
			mhhp_freeSpinsAwardedFontSprite.SetMidPosition(new PhantomPoint(0.49f, 0.28f));
			mhhp_tallyBonusWonFontSprite = new PhantomSprite("amount won after FS", mhhp_tallyBonusWonAndSpinsFont);
			mhhp_tallyBonusWonFontSprite.SetFadeLevel(0f);
			mhhp_tallyBonusWonFontSprite.SetMidPosition(new PhantomPoint(0.50039065f, 0.4888889f));
			mhhp_freeSpinsAwardedWithPicksFontSprite = new PhantomSprite("number of spins awarded on entry to pickem", mhhp_tallyBonusWonAndSpinsFont);
			mhhp_freeSpinsAwardedWithPicksFontSprite.SetFadeLevel(0f);
			mhhp_freeSpinsAwardedWithPicksFontSprite.SetMidPosition(new PhantomPoint(0.38476562f, 0.24583334f));
			mhhp_tallyCreditFontSprite = new PhantomSprite("=", mhhp_tallyCreditFont);
			mhhp_tallyCreditFontSprite.SetFadeLevel(0f);
			mhhp_tallyCreditFontSprite.SetMidPosition(new PhantomPoint(0.5011719f, 0.62083334f));
			mhhp_tallyPicksFontSprite = new PhantomSprite("number of picks awarded", mhhp_tallyPicksFont);
			mhhp_tallyPicksFontSprite.SetFadeLevel(0f);
			mhhp_tallyPicksFontSprite.SetMidPosition(new PhantomPoint(0.38476562f, 0.39583334f));
			// The pickem meters use the inherited payInfoFont. UpdatePickemStuff rewrites their
			// text every frame.
			mhhp_pickemMeterPicksLeftFontSprite = new PhantomSprite("that's what she said", payInfoFont);
			mhhp_pickemMeterPicksLeftFontSprite.SetFadeLevel(0f);
			mhhp_pickemMeterPicksLeftFontSprite.SetMidPosition(new PhantomPoint(0.6503906f, 0.6020833f));
			mhhp_pickemMeterTotalBetFontSprite = new PhantomSprite("the TotalBet", payInfoFont);
			mhhp_pickemMeterTotalBetFontSprite.SetFadeLevel(0f);
			mhhp_pickemMeterTotalBetFontSprite.SetScale(0.8f);
			mhhp_pickemMeterTotalBetFontSprite.SetMidPosition(new PhantomPoint(0.7332031f, 0.6020833f));
			mhhp_pickemMeterFreeSpinsFontSprite = new PhantomSprite("the FreeSpins", payInfoFont);
			mhhp_pickemMeterFreeSpinsFontSprite.SetFadeLevel(0f);
			mhhp_pickemMeterFreeSpinsFontSprite.SetMidPosition(new PhantomPoint(0.6503906f, 0.67569447f));
			mhhp_pickemMeterBonusWonFontSprite = new PhantomSprite("the  BonusWon", payInfoFont);
			mhhp_pickemMeterBonusWonFontSprite.SetFadeLevel(0f);
			mhhp_pickemMeterBonusWonFontSprite.SetScale(0.8f);
			mhhp_pickemMeterBonusWonFontSprite.SetMidPosition(new PhantomPoint(0.7332031f, 0.67569447f));
			mhhp_tallyFireTopSprite = new PhantomSprite(mhhp_tallyFireAnimatingTileMap);
			mhhp_tallyFireTopSprite.SetFadeLevel(0f);
			mhhp_tallyFireTopSprite.SetMidPosition(new PhantomPoint(0.49f, 0.28f));
			mhhp_tallyFireMiddleSprite = new PhantomSprite(mhhp_tallyFireAnimatingTileMap);
			mhhp_tallyFireMiddleSprite.SetFadeLevel(0f);
			mhhp_tallyFireMiddleSprite.SetMidPosition(new PhantomPoint(0.50039065f, 0.40555555f));
			mhhp_tallyFireBottomSprite = new PhantomSprite(mhhp_tallyFireAnimatingTileMap);
			mhhp_tallyFireBottomSprite.SetFadeLevel(0f);
			mhhp_tallyFireBottomSprite.SetMidPosition(new PhantomPoint(0.4988281f, 0.6020833f));
			// fs ui sprites
			mhhp_fsNumberGlowSprite = new PhantomSprite(mhhp_fsNumberGlowTexture);
			mhhp_fsNumberGlowSprite.SetFadeLevel(0f);
			mhhp_fsNumberGlowSprite.SetMidPosition(new PhantomPoint(0.34804687f, 0.08680555f));
			mhhp_fsRemainingLabelSprite = new PhantomSprite(mhhp_fsRemainingLabelTexture);
			mhhp_fsRemainingLabelSprite.SetFadeLevel(0f);
			mhhp_fsRemainingLabelSprite.SetMidPosition(new PhantomPoint(0.51523435f, 0.083333336f));
			mhhp_gameLabelSprite = new PhantomSprite(mhhp_gameLabelTexture);
			mhhp_gameLabelSprite.SetFadeLevel(0f);
			mhhp_gameLabelSprite.SetMidPosition(new PhantomPoint(0.276f, 0.08f));
			// dynamic text sprites
			mhhp_infoBannersSprite = new PhantomSprite(mhhp_infoBannersTileMap);
			mhhp_infoBannersSprite.SetFadeLevel(0f);
			mhhp_infoBannersSprite.SetMidPosition(new PhantomPoint(0.49921876f, 0.090277776f));
			// The "00042" placeholder is replaced every frame during free spins with the spins
			// remaining.
			mhhp_fsRemainingSpinsValueSprite = new PhantomSprite("00042", mhhp_fsRemainingFont);
			mhhp_fsRemainingSpinsValueSprite.SetFadeLevel(0f);
			mhhp_fsRemainingSpinsValueSprite.SetMidPosition(new PhantomPoint(0.35078126f, 0.08125f));
			// One wild-reel sprite per reel. Only the one at mhhp_wildReelNum is updated or drawn.
			for (int i = 0; i < mhhp_wildReelSprite.Length; i++)
			{
				mhhp_wildReelSprite[i] = new PhantomSprite(mhhp_wildReelAnimatingTileMap);
				mhhp_wildReelSprite[i].SetFadeLevel(0f);
				mhhp_wildReelSprite[i].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 2, m_eSlotType));
			}
			// dummySprite only needs a texture to exist. It is used to carry a queued sound and is
			// never drawn.
			dummySprite = new PhantomSprite(mhhp_gameLabelTexture);
		}

		public override void InitButtons()
		{
			base.InitButtons();
			PhantomPoint reelPlateCenter = new PhantomPoint(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y);
			float reelPlateWidth = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
			// Previous and next sit 32% of the reel plate width to either side of the plate
			// center, with exit in the middle. Each button gets two rectangles at slightly
			// different heights plus its four state textures.
			prevButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x - reelPlateWidth * 0.32f, 0.76458335f, 183f / SCREEN_WIDTH, 86f / SCREEN_WIDTH), PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x - reelPlateWidth * 0.32f, 0.79097223f, 183f / SCREEN_WIDTH, 66f / SCREEN_WIDTH), 
				prevButtonTextures[0], prevButtonTextures[1], prevButtonTextures[2], prevButtonTextures[3]);
			prevButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePrevButtonEvent);
			exitButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x, 0.76458335f, 183f / SCREEN_WIDTH, 86f / SCREEN_WIDTH), PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x, 0.79097223f, 183f / SCREEN_WIDTH, 66f / SCREEN_WIDTH), 
				exitButtonTextures[0], exitButtonTextures[1], exitButtonTextures[2], exitButtonTextures[3]);
			exitButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleExitButtonEvent);
			nextButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x + reelPlateWidth * 0.32f, 0.76458335f, 183f / SCREEN_WIDTH, 86f / SCREEN_WIDTH), PhantomUtil.CreateRectFromCenterCoord(reelPlateCenter.x + reelPlateWidth * 0.32f, 0.79097223f, 183f / SCREEN_WIDTH, 66f / SCREEN_WIDTH), 
				nextButtonTextures[0], nextButtonTextures[1], nextButtonTextures[2], nextButtonTextures[3]);
			nextButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleNextButtonEvent);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Starts the banner timer, then turns hot hot mode on through the toggle, which also
			// sets the feature bet and the mode visuals.
			mhhp_infoBannerTimer.StartTimer(HHP_BANNER_TRANS_TIME);
			// toggle to put in the proper mode, HHP mode becomes active here 
			ToggleHotHotMode();
			// setup buttons 
			paychartPrevButtonMORect = new PhantomRect(0, 0, 0, 0);
			// The base paychart button rectangles are set to zero size. The paychart controls used
			// by this game are the three buttons built in InitButtons.
			paychartReturnButtonMORect = new PhantomRect(0, 0, 0, 0);
			paychartNextButtonMORect = new PhantomRect(0, 0, 0, 0);
			nextPaychartRect = new PhantomRect(0, 0, 0, 0);
			previousPaychartRect = new PhantomRect(0, 0, 0, 0);
			closePaychartRect = new PhantomRect(0, 0, 0, 0);
		}

		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			// special wilds reel stuff
			KillReelAnticipation();
			// Once free spins are over, the wild-reel sprite left on screen from the last free
			// spin is hidden before the next base spin.
			if ((!IsDoingFreeSpins) && mhhp_featureWildReelInFs)
			{
				mhhp_wildReelSprite[mhhp_wildReelNum].SetFadeLevel(0f);
			}
		}

		public override int GetSymbolImageIndex(int reel, int row)
		{
			int image = base.GetSymbolImageIndex(reel, row);
			// A wild reel reports wild for every row. Scatter highlighting and anything else that
			// reads symbols through this method see that reel as all wilds.
			if (IsReelWild(reel))
			{
				image = GetWildSymbol();
			}
			return image;
		}

		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
		{
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayouts);
		}

		public override void StartCountup()
		{
			base.StartCountup();
		}

		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
		}

		/**
		 * basic wild support for this slot.
		 *   
		 * override to provide original behaviors for your slot.
		 */
		public override void SetAllReelsToSpin()
		{
			// On each free spin the previous wild reel fades out over 150 ms. A new reel is then
			// drawn from the math model, and its sprite fades in over 25 ms from 151 ms, just
			// after the old fade ends. With instant spins only the reel number changes.
			if (IsDoingFreeSpins && mhhp_featureWildReelInFs)
			{
				float now = PhantomUtil.PhantomGetTimeMS();
				if (!bInstaSpinsEnabled)
				{
					mhhp_wildReelSprite[mhhp_wildReelNum].QueueStopAnimation(now);
					mhhp_wildReelSprite[mhhp_wildReelNum].QueueFadeFromCurrent(now, 0f, 150f);
				}
				// Drawn before base.SetAllReelsToSpin, so the new wild reel applies to this spin's
				// results and landing events.
				mhhp_wildReelNum = mathModel.GetRandomWildReel(mhhp_hotHotModeActive);
				if (!bInstaSpinsEnabled)
				{
					mhhp_wildReelSprite[mhhp_wildReelNum].QueueFade((now + 151f), 0f, 1f, 25f);
					mhhp_wildReelSprite[mhhp_wildReelNum].QueueStartAnimation(now + 151f);
					PlayWildReelSound();
				}
			}
			base.SetAllReelsToSpin();
		}

		/// <summary>
		/// Hook for subclasses, called each time a new wild reel is revealed without instant spins.
		/// </summary>
		public virtual void PlayWildReelSound()
		{
			// implement this in subclasses to engage some useful sounds 
		}

		public override void UpdateGame()
		{
			base.UpdateGame();
		}

		// paychart buttons 
		public virtual void HandlePrevButtonEvent(ButtonEvent e)
		{
			// Ignored while the menu button is being clicked, so one click does not count for both
			// buttons.
			if (!menuButton.IsBeingClicked())
			{
				FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
			}
		}

		public virtual void HandleExitButtonEvent(ButtonEvent e)
		{
			FireAction(SlotActions.CLOSE_PAYCHARTS);
		}

		public void HandleNextButtonEvent(ButtonEvent e)
		{
			FireAction(SlotActions.SHOW_NEXT_PAYCHART);
		}

		/**
		 * returns the symbol associated with the wild 
		 *  
		*  
		 */
		public override int GetWildSymbol()
		{
			// The wild is symbol 0. GetSymbolImageIndex uses it to replace a whole wild reel.
			return SYMBOL_WILD;
		}

		/**
		 * returns the symbol associated with the scatter
		 *  
		*  
		 */
		public override int GetScatterSymbol()
		{
			// Scatter, free-spin and bonus symbol are all the same ID 8. Every scatter count and
			// highlight in this class refers to that one symbol.
			return SYMBOL_BONUS;
		}

		/**
		 * returns the symbol associated with FreeSpins
		 *  
		*  
		 */
		public override int GetFreeSpinSymbol()
		{
			return SYMBOL_BONUS;
		}

		/**
		 * returns the highest symbol for this game's lineup
		 *  
		*  
		 */
		public override int GetLastSymbol()
		{
			return SYMBOL_LAST;
		}

		/**
		 * returns the number of symbols in game. (as reported by the game data file)
		 *  
		*  
		 */
		public override int GetSymbolCount()
		{
			return GAME_SYMBOL_COUNT;
		}

		/**
		 * sets the animating symbols for respin stuff. wilds are static on the mountain.
		 *  
		*  
		 */
		protected virtual void SetRespinAnimatingSymbols()
		{
			// Called by InitHhpRespinBonus when at least one reel respins. Subclasses override it.
			PhantomLog.DebugWarning("SetRespinAnimatingSymbols not implemented");
		}

		/**
		 * sets the animating symbols for non-respin stuff.
		 *  
		*  
		 */
		protected virtual void setBaseAnimatingSymbols()
		{
			// Called when the respin bonus ends, to restore the normal animating symbols.
			PhantomLog.DebugWarning("SetBaseAnimatingSymbols not implemented");
		}

		/// <summary>
		/// Returns the sample object itself, not a file name.
		/// </summary>
		public override PhantomSample GetFreeSpinMusicSoundFilename()
		{
			return mhhp_freeSpinMusic;
		}

		/** Turn Hot Hot mode on and off by updating the code
 */
		protected virtual void ToggleHotHotMode()
		{
			// Does nothing during free spins, so the mode and pay table stay fixed for the whole
			// free-spin round.
			if (!IsDoingFreeSpins)
			{
				// Pending fades from an earlier toggle are cleared first, so quick repeated
				// toggles cannot leave an old fade running on top of the new one.
				mhhp_infoBannersSprite.ClearActionsQueue();
				mhhp_hotHotModeActivationAnimSprite.ClearActionsQueue();
				mhhp_hotHotPennyModeBannerSprite.ClearActionsQueue();
				mhhp_pennyIdleReelsAnimSprite.ClearActionsQueue();
				mhhp_gameLabelSprite.ClearActionsQueue();
				float now = PhantomUtil.PhantomGetTimeMS();
				// The flag flips before the pays are reloaded, so the math model receives the new
				// mode.
				mhhp_hotHotModeActive = !mhhp_hotHotModeActive;
				mathModel.InitSymbolPays(symbolPays, mhhp_hotHotModeActive);
				if (mhhp_hotHotModeActive)
				{
					// The feature bet is 10 while the mode is on and 0 when it is off.
					m_iFeatureBet = 10;
					if (!bInstaSpinsEnabled)
					{
						mhhp_infoBannersSprite.QueueFade(now, 1f, 0f, 250f);
					}
					else
					{
						mhhp_infoBannersSprite.SetFadeLevel(0f);
					}
					if (!bInstaSpinsEnabled)
					{
						mhhp_hotHotModeActivationAnimSprite.SetCurrentTile(0);
						mhhp_hotHotModeActivationAnimSprite.QueueStartAnimation(now);
					}
					// Turning on: the banner fades out, the activation animation plays, the hot
					// hot banner fades in at 600 ms and the idle penny fades in at 562.5 ms with a
					// poof sound. With instant spins each of these is set to its final fade level
					// straight away.
					mhhp_hotHotModeActivationAnimSprite.SetFadeLevel(1f);
					if (!bInstaSpinsEnabled)
					{
						mhhp_hotHotPennyModeBannerSprite.QueueFade(now + 600f, 0f, 1f, FPS15_FRAME);
					}
					else
					{
						mhhp_hotHotPennyModeBannerSprite.SetFadeLevel(1f);
					}
					mhhp_gameLabelSprite.SetFadeLevel(1f);
					if (!bInstaSpinsEnabled)
					{
						mhhp_pennyIdleReelsAnimSprite.QueueFade(now + 562.5f, 0f, 1f, 125f);
						mhhp_pennyIdleReelsAnimSprite.QueueStartAnimation(now + 562.5f);
						mhhp_poofSample.Play();
					}
					else
					{
						mhhp_pennyIdleReelsAnimSprite.SetFadeLevel(1f);
					}
				}
				else
				{
					// Turning off reverses the visuals over 250 ms and plays the douse sound. The
					// info banner fades back in because it is drawn whenever neither free spins
					// nor the mode is active.
					m_iFeatureBet = 0;
					if (!bInstaSpinsEnabled)
					{
						mhhp_hotHotModeActivationAnimSprite.QueueFade(now, 1f, 0f, 250f);
						mhhp_hotHotPennyModeBannerSprite.QueueFade(now, 1f, 0f, 250f);
						mhhp_pennyIdleReelsAnimSprite.QueueFade(now, 1f, 0f, 250f);
						mhhp_gameLabelSprite.QueueFade(now, 1f, 0f, 250f);
						mhhp_infoBannersSprite.QueueFade(now, 0f, 1f, 250f);
						mhhp_douseSample.Play();
					}
					else
					{
						mhhp_hotHotModeActivationAnimSprite.SetFadeLevel(0f);
						mhhp_hotHotPennyModeBannerSprite.SetFadeLevel(0f);
						mhhp_pennyIdleReelsAnimSprite.SetFadeLevel(0f);
						mhhp_gameLabelSprite.SetFadeLevel(0f);
						mhhp_infoBannersSprite.SetFadeLevel(1f);
					}
				}
			}
		}

		/**
		 * handles input from user button to turn on payline 1
		 *  
		*  
		 */
		public override void DoBetOnePayline()
		{
			// Any payline change made outside free spins while the mode is on switches the mode
			// off.
			base.DoBetOnePayline();
			if (mhhp_hotHotModeActive && !IsDoingFreeSpins)
			{
				ToggleHotHotMode();
			}
		}

		/**
		 * handles player input to reduce count on enabled paylines
		 *  
		 */
		public override void DoBetOneLessPayline()
		{
			// Reducing paylines turns the mode off in the same way as DoBetOnePayline.
			base.DoBetOneLessPayline();
			if (mhhp_hotHotModeActive && !IsDoingFreeSpins)
			{
				ToggleHotHotMode();
			}
		}

		/**
		 * derived classes should figure out how many spins to give
		 *  other than 8.
		 *  
		 
		 */
		protected virtual int NumberOfFreeSpinsFromPick(HhpPickemBonusGrid.TileKindEnum kind)
		{
			// Returns the spins won by one picked tile. Spin tiles give 1, 2 or 3. A penny
			// increments mhhp_numberOfPenniesFound and looks up the award, which makes the result
			// depend on how many pennies were found before. Call it once per pick. NOT_SET and any
			// other kind return 0.
			int numberOfFreeSpins = 0;
			switch (kind)
			{
				case HhpPickemBonusGrid.TileKindEnum.oneSpin:
					numberOfFreeSpins = 1;
					break;
				case HhpPickemBonusGrid.TileKindEnum.twoSpins:
					numberOfFreeSpins = 2;
					break;
				case HhpPickemBonusGrid.TileKindEnum.threeSpins:
					numberOfFreeSpins = 3;
					break;
				case HhpPickemBonusGrid.TileKindEnum.penny:
					mhhp_numberOfPenniesFound++;
					// The special event is broadcast on the third penny and again on any later
					// one.
					if (mhhp_numberOfPenniesFound >= 3)
					{
						SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent((int)SlotEventsEnum.HOTSHOTPICKEM_PENNY5, 1));
					}
					// Worked example: the first penny makes the count 1 and adds 5, the second
					// adds 5, and the third makes it 3 and adds 20.
					numberOfFreeSpins = mhhp_pennyToSpinsLookup[mhhp_numberOfPenniesFound];
					break;
				default:
					return 0;
			}
			return numberOfFreeSpins;
		}

		/**
		 * Sets the BoxState and overlay tile for the 3 sided box.
		 *   
		 
		 */
		protected virtual void UpdateCollectedBoxState()
		{
			// Recomputes the three penny boxes from picks left and pennies found. Box found - 1 is
			// Selected. Boxes below it are Unavailable, and so are boxes beyond what the remaining
			// picks could still reach. For example, with 2 picks left and 1 penny, box 0 is
			// Selected and boxes 1 and 2 are Available. With 0 picks left and 1 penny, boxes 1 and
			// 2 turn Unavailable.
			int overlay = 0;
			int numberOfAvailable = mhhp_numberOfTilePicksLeft;
			int numberOfFound = mhhp_numberOfPenniesFound;
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				BoxStateEnum state = BoxStateEnum.Available;
				if ((numberOfFound - 1) == i)
				{
					state = BoxStateEnum.Selected;
				}
				else if ((((numberOfAvailable - 1) + numberOfFound) < i) || ((numberOfFound - 1) > i))
				{
					state = BoxStateEnum.Unavailable;
				}
				// The state picks the box color through BoxStateToBoxColor.
				mhhp_collectedPenniesBoxSprite[i].SetCurrentTile(BoxStateToBoxColor[(int)state]);
				if (state == BoxStateEnum.Unavailable)
				{
					overlay = 1;
				}
				else
				{
					overlay = 0;
				}
				// Unavailable boxes get the gray label (blue tile + 1). All other boxes keep the
				// blue label.
				mhhp_collectedPennyBoxOverlaySprite[i].SetCurrentTile(BoxIndexToBlueTile[i] + overlay);
			}
		}

		/**
		 * Calls tap on the specialized selector when in picksMode.
		 *   
		 
		 */
		public override void HandleBonusInput()
		{
			// Acts only while the pickem bonus is current and its state is Picking. Taps during
			// the entry animation or the closing tally are ignored.
			int current_bonus = GetCurrentBonusID();
			if (current_bonus != BONUS_ID_FS_PICKEM)
			{
				return;
			}
			BonusState state = mhhp_bonusState;
			if (state != BonusState.Picking)
			{
				return;
			}
			// The grid returns NOT_SET when the input did not uncover a tile. Only an actual pick
			// changes the counts.
			HhpPickemBonusGrid.TileKindEnum tileKind = mhhp_pickemBonusGrid.HandleInput();
			if (HhpPickemBonusGrid.TileKindEnum.NOT_SET != tileKind)
			{
				// tap 
				mhhp_touchSample.Play();
				// Each pick restarts the 1.5 s delay before the next pick voice.
				selectATileVoiceTimer.StartTimer(1500f);
				//Calculate Number of Free Spins the user won 
				mhhp_numberOfFreeSpins = (mhhp_numberOfFreeSpins + NumberOfFreeSpinsFromPick(tileKind));
				// The spins are added before the pick is counted. Nothing stops here at zero;
				// UpdatePickingSubState ends the picking once picks left drops below 1.
				mhhp_numberOfTilePicksLeft--;
				if (HhpPickemBonusGrid.TileKindEnum.penny == tileKind)
				{
					// Penny timeline from the tap: the circle animation appears at 150 ms and
					// moves to the tapped point over 600 ms from 200 ms. It fades with a poof at
					// about 733 ms and stops at 800 ms. The return animation plays from about 867
					// ms to 1400 ms, and the idle penny fades back in at about 1000 ms.
					float now = PhantomUtil.PhantomGetTimeMS();
					PhantomPoint pickCoin = PhantomUtil.GetCurrentMouseCoord();
					// 0.078125 of the 1280 px width is a 100 px shift to the right of the tapped
					// point.
					pickCoin.x += 0.078125f;
					mhhp_pennyIdleLoopPickAnimSprite.ClearActionsQueue();
					mhhp_pennyIdleLoopPickAnimSprite.QueueFade(now, 1f, 0f, 20f);
					mhhp_pennyPickCircleAnimSprite.ClearActionsQueue();
					mhhp_pennyPickCircleAnimSprite.SetCurrentTile(0);
					mhhp_pennyPickCircleAnimSprite.SetMidPosition(0.5f, 0.5f);
					mhhp_pennyPickCircleAnimSprite.QueueFade(now + 150f, 0f, 1f, 0f);
					mhhp_pennyPickCircleAnimSprite.QueueStartAnimation(now);
					mhhp_pennyPickCircleAnimSprite.QueueMoveFromCurrentPosition(now + 200f, pickCoin, 600f);
					mhhp_pennyPickCircleAnimSprite.QueueFade(now + 733.3333f, 1f, 0f, FPS15_FRAME);
					mhhp_pennyPickCircleAnimSprite.QueuePlaySound(now + 733.3333f, mhhp_poofSample);
					mhhp_pennyPickCircleAnimSprite.QueueStopAnimation(now + 800f);
					mhhp_pennyPickReturnAnimSprite.ClearActionsQueue();
					mhhp_pennyPickReturnAnimSprite.SetCurrentTile(0);
					mhhp_pennyPickReturnAnimSprite.QueueFade(now + 800f, 0f, 1f, FPS15_FRAME);
					mhhp_pennyPickReturnAnimSprite.QueueStartAnimation(now + 866.6666f);
					mhhp_pennyPickReturnAnimSprite.QueueFade(now + 1400f, 1f, 0f, 10f);
					mhhp_pennyPickReturnAnimSprite.QueueStopAnimation(now + 1400f);
					mhhp_pennyIdleLoopPickAnimSprite.QueueFade(now + 999.99994f, 0f, 1f, FPS15_FRAME);
				}
				else
				{
					// poof 
					mhhp_poofSample.Play();
				}
				// Called after both counters change, so the boxes show the state after this pick.
				UpdateCollectedBoxState();
				//Debug: 
				PhantomLog.Debug("Uncovered Tile Kind is : " + tileKind);
				PhantomLog.Debug("Number of Free Spins is Now: " + mhhp_numberOfFreeSpins);
			}
		}

		/**
		 * Counts scatters that have appeared on reels so far
		 *  
		 
		 */
		protected virtual int CountScattersOnReelsSoFar(int reel)
		{
			// Counts reels, not symbols, from reel 0 up to and including the given reel that show
			// at least one scatter. Two scatters on one reel still count as 1.
			int count = 0;
			for (int r = 0; r <= reel; r++)
			{
				if (GetNumberOfSymbolsOnReel(r, GetScatterSymbol(), false) > 0)
				{
					count++;
				}
			}
			return count;
		}

		/**
		 * custom reel landed event handler. 
		 *  
		 
		 * @param reel int
		 
		 * @param row int
		 *  
		*  
		 */
		public override void HandleReelLandedEvent(int reel, int row)
		{
			// The base handler always runs. With instant spins the per-reel sounds and
			// anticipation below are skipped.
			base.HandleReelLandedEvent(reel, row);
			if (bInstaSpinsEnabled)
			{
				return;
			}
			// For the last reel, reel + 1 is 5. IsReelWild only compares against mhhp_wildReelNum,
			// so there is no array access here.
			bool nextReelWild = IsReelWild(reel + 1);
			int scattersSoFar = CountScattersOnReelsSoFar(reel);
			// get us some sounds on a scatter land event 
			bool scatterPresent = GetNumberOfSymbolsOnReel(reel, GetScatterSymbol(), false) > 0;
			// scattersSoFar includes this reel, so it is at least 1 here and the sample index
			// below stays between 0 and 4.
			if (scatterPresent)
			{
				// only while enough scatters have landed to still reach the bonus 
				if (reel <= 2 || (reel == 3 && scattersSoFar >= 2) || (reel == 4 && scattersSoFar >= 3))
				{
					// Reels 0–2 always play the landing sound. Reel 3 plays it only with 2 or more
					// scatter reels so far, and reel 4 only with 3 or more.
					mhhp_bonusLandSamples[scattersSoFar - 1].Play();
				}
			}
			// anticipate the next reel 
			if (!mhhp_DoingHotHotRespin && scattersSoFar > 1 && reel < 4 && !nextReelWild)
			{
				// Anticipation is added when 2 or more scatter reels have landed, the landed reel
				// is not the last, no respin is running and the next reel is not wild. The flag
				// set here makes GetReelSpinDuration add 1500 ms.
				DoReelAnticipation(reel + 1);
				bDoingAnticipation = true;
			}
			// During a respin, a scatter landing on a respun reel plays an extra sound.
			if (mhhp_respinThisReel[reel] && mhhp_DoingHotHotRespin)
			{
				if (scatterPresent)
				{
					mhhp_respinScatterLandSample.Play();
				}
			}
			// Every landed reel plays the stop sound, whatever else happened.
			mhhp_reelStopSample.Play();
		}

		public override float GetReelSpinDuration(int reel)
		{
			// Adds 1500 ms while anticipation is on and 500 ms for a reel being respun. With both,
			// a reel with a base duration of 1000 ms spins for 3000 ms.
			float spinDuration = base.GetReelSpinDuration(reel);
			if (bDoingAnticipation)
			{
				spinDuration += 1500f;
			}
			if (mhhp_respinThisReel[reel])
			{
				spinDuration += 500f;
			}
			return spinDuration;
		}

		/**
		 * adds the pen nee fs entry bonus stuffers.
		 *  
		 
		 */
		protected virtual void AddPickemFsEntryBonusToQueue(bool showPickemScreen, int numberOfPicks, PhantomArrayList<BonusInformation> theQueue)
		{
			// Builds the bonus task that opens the pickem (ID 102) and puts it first in the queue.
			// With theQueue null it uses GetRelevantTaskQueue.
			PhantomArrayList<BonusInformation> taskQueue;
			if (null == theQueue)
			{
				taskQueue = GetRelevantTaskQueue();
			}
			else
			{
				taskQueue = theQueue;
			} // get us setup for a picks bonus, key the picks bonus id 
			// The task runs outside the payout queue and lights only bonus symbols through
			// SPECIFIC_SYMBOLS.
			BonusInformation picksBonusInfo = new BonusInformation();
			picksBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			picksBonusInfo.iUniqueID = BONUS_ID_FS_PICKEM;
			// The pick counts are set when the task is queued, not when it starts, so
			// InitPickemEntryBonus can already show them.
			mhhp_numberOfTilePicksLeft = numberOfPicks;
			mhhp_numberOfTilePicksAwarded = numberOfPicks;
			// should use false for the payout queue 
			picksBonusInfo.m_bUsePayoutTaskQueue = false;
			// most of this stuff is useless, shows the scatter connector lines, but now it only lights the bonus 
			picksBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// Only the bonus symbol counts as winning, which lights the scatter symbols rather
			// than a payline.
			picksBonusInfo.line.AddWinningSymbol(SYMBOL_BONUS);
			picksBonusInfo.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			picksBonusInfo.bNeedsToShowPaylineInfo = true;
			// The full pickem shows its trigger for 1500 ms and holds 3000 ms on the way out, and
			// starts the intro music. The base-game route goes straight to the free-spin banner
			// after 500 ms. The state chosen here decides what InitBonus runs.
			if (showPickemScreen)
			{
				picksBonusInfo.fTimeToShowTriggered = 1500f;
				picksBonusInfo.fTimeToTransitionOutOf = INFO_BANNER_TRANSITION_AMT * 1000f;
				mhhp_bonusState = BonusState.PickemEntry;
				mhhp_pickemIntroSample.Play();
			}
			else
			{
				picksBonusInfo.fTimeToShowTriggered = 500f;
				mhhp_bonusState = BonusState.FsEntryFromBaseGame;
			}
			// Instant spins cut both times to 10 ms.
			if (bInstaSpinsEnabled)
			{
				picksBonusInfo.fTimeToShowTriggered = 10f;
				picksBonusInfo.fTimeToTransitionOutOf = 10f;
			}
			// Scatter positions are read after the trigger times are set and before the task is
			// queued.
			HighlightSpecifiedSymbol(picksBonusInfo, GetScatterSymbol());
			// PushFront places this task ahead of the free-spin task that
			// AddPrePayBonusRoundsToQueue appends after it.
			taskQueue.PushFront(picksBonusInfo);
		}

		/// <summary>
		/// Builds the free-spin task (ID 100) with the given spin count. pushFront puts it next in
		/// line, which the pickem uses on completion. Otherwise it goes through AddBonusToQueue. A
		/// null queue means GetRelevantTaskQueue.
		/// </summary>
		protected virtual void AddFreespinBonusToQueue(int numberOfSpins, PhantomArrayList<BonusInformation> theQueue, bool pushFront)
		{
			PhantomArrayList<BonusInformation> taskQueue;
			if (null == theQueue)
			{
				taskQueue = GetRelevantTaskQueue();
			}
			else
			{
				taskQueue = theQueue;
			} // We don't want the payline info to transition back to the main idle screen right away. 
			// Shows its trigger for 800 ms and leaves after 10 ms, and it does use the payout task
			// queue.
			BonusInformation freeSpinBonusInfo = new BonusInformation();
			freeSpinBonusInfo.bNeedsToShowPaylineInfo = true;
			freeSpinBonusInfo.fTimeToShowTriggered = 800f;
			freeSpinBonusInfo.fTimeToTransitionOutOf = 10f;
			freeSpinBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinBonusInfo.iUniqueID = BONUS_ID_FS;
			freeSpinBonusInfo.iFreeSpinCount = numberOfSpins;
			freeSpinBonusInfo.m_bUsePayoutTaskQueue = true;
			// this gives us a line lighting 
			freeSpinBonusInfo.bAddPaylinePayoutsEvent = true;
			// this gives us tiki plus counter lighting 
			freeSpinBonusInfo.bAddScatterPayoutsEvent = true;
			freeSpinBonusInfo.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			freeSpinBonusInfo.line.AddWinningSymbol(GetBonusSymbol());
			freeSpinBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			HighlightSpecifiedSymbol(freeSpinBonusInfo, GetScatterSymbol());
			// Only the pickem completion path passes true. The base-game path appends, so the
			// free-spin banner queued just before it runs first.
			if (pushFront)
			{
				taskQueue.PushFront(freeSpinBonusInfo);
			}
			else
			{
				AddBonusToQueue(freeSpinBonusInfo, taskQueue);
			}
		}



		/**
		 * adds number of free spins to game state machine, outstside of bonus queue.
		 *  
		 
		 */
		protected virtual void AddFreeSpins(int numberOfFreeSpins)
		{
			// Retrigger inside free spins: the spins are added right away with
			// AdjustNumberOfFreeSpins, and the rest only animates the award.
			AdjustNumberOfFreeSpins(numberOfFreeSpins, true);
			// The tally opens at once. The spin count appears at 400 ms, the plus sign and
			// retrigger sound at 600 ms and the scatter-win line at 800 ms. Everything closes at
			// 2000 ms.
			if (!bInstaSpinsEnabled)
			{
				float delaySpinMore = 2000f;
				float now = PhantomUtil.PhantomGetTimeMS();
				mhhp_tallyAppearsNoPennyAnimSprite.QueueFlipAnimationPlayback(now);
				mhhp_tallyAppearsNoPennyAnimSprite.SetFadeLevel(1f);
				mhhp_tallyAppearsNoPennyAnimSprite.QueueStartAnimation(now);
				mhhp_freeSpinsAwardedFontSprite.SetText(numberOfFreeSpins.ToString() + "");
				mhhp_freeSpinsAwardedFontSprite.QueueFade(now + 400f, 0f, 1f, 100f);
				mhhp_tallyMoreFsAwardedSprite.QueueVisible(now + 400f, true);
				mhhp_tallyPlusSprite.QueueFade(now + 600f, 0f, 1f, 100f);
				mhhp_tallyAppearsNoPennyAnimSprite.QueuePlaySound(now + 600f, mhhp_retriggerSample);
				// The text is built now from the current reels' scatter count and win.
				mhhp_tallyCreditFontSprite.SetText(BuildPlusBoxString());
				mhhp_tallyCreditFontSprite.QueueFade(now + 800f, 0f, 1f, 100f);
				// Flipped 1 ms before the second start, so the tally plays in the opposite
				// direction to close.
				mhhp_tallyAppearsNoPennyAnimSprite.QueueFlipAnimationPlayback(now + delaySpinMore - 1f);
				mhhp_tallyAppearsNoPennyAnimSprite.QueueStartAnimation(now + delaySpinMore);
				mhhp_tallyAppearsNoPennyAnimSprite.QueueFade(now + delaySpinMore + 100f, 1f, 0f, 500f);
				mhhp_freeSpinsAwardedFontSprite.QueueFade(now + delaySpinMore, 1f, 0f, 100f);
				mhhp_tallyMoreFsAwardedSprite.QueueVisible(now + delaySpinMore, false);
				mhhp_tallyPlusSprite.QueueFade(now + delaySpinMore, 1f, 0f, 100f);
				mhhp_tallyCreditFontSprite.QueueFade(now + delaySpinMore, 1f, 0f, 100f);
			}
		}

		/// <summary>
		/// Decides the bonus path from the scatter count on the result.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// In hot hot mode, 2 or more scatters start the respin bonus. A 3+ scatter result in
			// this mode also goes through the respin, and UpdateHhpRespinBonus decides the pickem
			// from the respin's scatter count.
			if (mhhp_hotHotModeActive)
			{
				// if we are in HHP mode (and not redoing a respin already) 
				if (!mhhp_DoingHotHotRespin)
				{
					// Skipped while a respin is already running, so a respin's own result cannot
					// queue another respin.
					if (GetTotalNumberOfSymbolsOnReels(GetScatterSymbol()) > 1)
					{
						// The respin shows no trigger delay and keeps the HUD visible.
						BonusInformation bi = new BonusInformation();
						bi.iUniqueID = BONUS_ID_HHP_RESPIN;
						bi.fTimeToShowTriggered = 0f;
						bi.bHideHUDItems = false;
						AddBonusToQueue(bi, theQueue);
					}
				}
				// we are not in HHP mode, so start a fs bonus 
			}
			else if (!mhhp_hotHotModeActive && GetTotalNumberOfSymbolsOnReels(GetScatterSymbol()) > 2)
			{
				// Outside the mode, 3 or more scatters pay 8 spins. During free spins they are
				// added directly, and in the base game a one-pick banner task and the free-spin
				// task are queued.
				if (IsDoingFreeSpins)
				{
					AddFreeSpins(mhhp_baseNumberOfFreeSpins);
				}
				else
				{
					// standard fs bonus 
					AddPickemFsEntryBonusToQueue(false, 1, theQueue);
					// The banner task is pushed to the front, and this free-spin task is appended
					// after it, so the banner plays first.
					AddFreespinBonusToQueue(mhhp_baseNumberOfFreeSpins, theQueue, false);
					// Five or more scatters also broadcast the special event.
					if (GetTotalNumberOfSymbolsOnReels(GetScatterSymbol()) >= 5)
					{
						SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent((int)SlotEventsEnum.HOTSHOTPICKEM_3SCATTERS, 1));
					}
				}
			}
		}

		/**
		 * inits freespin entry bonus, after pickem is won
		 *  
		 
		 */
		protected virtual void InitFreeSpinEntryBonus(int numberOfFreespins, float transitionDelay)
		{
			// Shows the "free spins awarded" tally. With a 2300 ms delay, the tally starts at 2300
			// ms, the count fades in at 2800 ms and everything closes at 5300 ms (delay + 3000),
			// when the free-spin counters fade in. The pickem music fades over 500 ms and the
			// outro starts at 500 ms.
			float now = PhantomUtil.PhantomGetTimeMS();
			float startTime = now + transitionDelay;
			float fadeMusicTime = 500f;
			float delayTime = INFO_BANNER_TRANSITION_AMT * 1000f;
			// Only the music fade and outro depend on instant spins here. The tally sprite is
			// still made visible with its text set below.
			if (!bInstaSpinsEnabled)
			{
				mhhp_pickemMusicLoop.SetFadeOut(fadeMusicTime);
				mhhp_tallyAppearsNoPennyAnimSprite.QueuePlaySound(now + fadeMusicTime, mhhp_pickemOutroSample);
			}
			// Sets the tally to its final frame with its direction flipped, so the queued start
			// plays it in the opposite direction to open.
			mhhp_tallyAppearsNoPennyAnimSprite.FlipAnimationPlayback();
			mhhp_tallyAppearsNoPennyAnimSprite.SetCurrentTileToFinalFrame();
			mhhp_tallyAppearsNoPennyAnimSprite.SetFadeLevel(1f);
			if (!bInstaSpinsEnabled)
			{
				mhhp_tallyAppearsNoPennyAnimSprite.QueueStartAnimation(startTime);
			}
			mhhp_freeSpinsAwardedFontSprite.SetText(numberOfFreespins.ToString() + "");
			if (!bInstaSpinsEnabled)
			{
				mhhp_freeSpinsAwardedFontSprite.QueueFade(startTime + 500f, 0f, 1f, 200f);
				mhhp_tallyFsAwardedSprite.QueueFade(startTime + 500f, 0f, 1f, 200f);
				// Flipped 1 ms before the closing start, so the close plays the other way.
				mhhp_tallyAppearsNoPennyAnimSprite.QueueFlipAnimationPlayback(startTime + delayTime - 1f);
				mhhp_tallyAppearsNoPennyAnimSprite.QueueFade(startTime + delayTime, 1f, 0f, 500f);
				mhhp_tallyAppearsNoPennyAnimSprite.QueueStartAnimation(startTime + delayTime);
				mhhp_freeSpinsAwardedFontSprite.QueueFade(startTime + delayTime, 1f, 0f, 100f);
				mhhp_tallyFsAwardedSprite.QueueFade(startTime + delayTime, 1f, 0f, 100f);
				// The idle penny on the reels comes back only if hot hot mode is on.
				if (mhhp_hotHotModeActive)
				{
					mhhp_pennyIdleReelsAnimSprite.QueueFade(startTime + delayTime, 0f, 1f, 25f);
					mhhp_pennyIdleReelsAnimSprite.QueueStartAnimation(startTime + delayTime);
				}
				// The free-spin counters fade in as the tally closes. UpdateGameLogoAndInfoBanners
				// keeps the count current from then on.
				mhhp_fsNumberGlowSprite.QueueFade(startTime + delayTime, 0f, 1f, 25f);
				mhhp_fsRemainingLabelSprite.QueueFade(startTime + delayTime, 0f, 1f, 25f);
				mhhp_fsRemainingSpinsValueSprite.QueueFade(startTime + delayTime, 0f, 1f, 25f);
			}
		}

		/// <summary>
		/// Holds every reel that shows a scatter and respins the rest. A wild reel is held even
		/// without a scatter.
		/// </summary>
		protected virtual void InitHhpRespinBonus()
		{
			mhhp_DoingHotHotRespin = true;
			int numNonScatterReels = 0;
			float now = PhantomUtil.PhantomGetTimeMS();
			// Anticipation and the spin music are stopped before the respin's own effects start.
			KillReelAnticipation();
			if (spinMusic.IsPlaying() )
			{
				spinMusic.SetFadeOut(100f);
			}
			// figure out which reels to respin 
			for (int reel = 0; reel < m_iNumberOfReels; reel++)
			{
				// The flag is reset for every reel first, so nothing from an earlier respin
				// carries over.
				mhhp_respinThisReel[reel] = false;
				// Only reels with no scatter that are not wild are respun. They skip the hold
				// steps below.
				if (GetNumberOfSymbolsOnReel(reel, GetScatterSymbol(), false) == 0 && !IsReelWild(reel))
				{
					mhhp_respinThisReel[reel] = true;
					numNonScatterReels++;
					continue;
				}
				// keep the value of the current reel for hot hot 
				SetHeldSymbolsAndMakeVisible(reel);
				// Held reels show their frozen symbols, and their fire sprite is shown
				// immediately.
				mhhp_respinReelFireSprite[reel].SetFadeLevel(1f);
				if (!bInstaSpinsEnabled)
				{
					mhhp_respinReelFireSprite[reel].QueueStartAnimation(now);
				}
			}
			// activate the reels we want updated 
			if (numNonScatterReels > 0)
			{
				// With every reel held, nothing spins, and UpdateHhpRespinBonus finishes on its
				// next update.
				SetRespinAnimatingSymbols();
				mhhp_respinTextSprite.SetFadeLevel(1f);
				if (!bInstaSpinsEnabled)
				{
					mhhp_respinTextSprite.QueueStartAnimation(now);
				}
				// fire reels now 
				float reelSpinStartTime = now + 1000f;
				// Spins start at 1000 ms. The first respun reel is given 1800 ms with a slowdown
				// at 3800 ms, and each later respun reel is given the previous slowdown time with
				// its own slowdown 2000 ms later.
				float reelSpinDuration = 1800f;
				float reelSpinStaggerTime = 2000f;
				// play the respin sample 
				if (!bInstaSpinsEnabled)
				{
					// The respin sound is queued on the hidden dummySprite to start at 1000 ms,
					// together with the reels.
					dummySprite.QueueFadeInSound(now + 1000f, 0f, mhhp_respinSample, false, BONUS_ID_FS);
				}
				// Reels are handled left to right, so later respun reels stop later.
				for (int reel = 0; reel < m_iNumberOfReels; reel++)
				{
					if (!mhhp_respinThisReel[reel])
					{
						continue;
					}
					if (!bInstaSpinsEnabled)
					{
						// Each respun reel lands on a random stop from the shared random source.
						slotReels[reel].SpinReel(reelSpinStartTime, reelSpinDuration, SDRandomSingleton.Instance.IntRange(0, slotReels[reel].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
						reelSpinDuration += reelSpinStaggerTime;
						slotReels[reel].StartSlowDown(reelSpinDuration);
					}
					else
					{
						// Instant spins skip the animation and just set each respun reel's
						// position.
						slotReels[reel].SetReelPosition(SDRandomSingleton.Instance.IntRange(0, slotReels[reel].GetNumberOfStops()));
					}
				}
			}
		}

		/**
		 * inits the pen nee fs entry bonus
		 *  
		 
		 */
		protected virtual void InitPickemEntryBonus()
		{
			// Plays the pickem intro tally. The spin count and fire appear at 625 ms, the picks at
			// 1250 ms and the plus and scatter win at 1875 ms. Everything fades out at 4000 ms
			// over 300 ms, and the explosion starts at 4300 ms.
			float now = PhantomUtil.PhantomGetTimeMS();
			float spinBonusDuration = 4000f;
			float staggerConstant = 625f;
			float fadeOutTime = 300f;
			// The running tally restarts at 8 base spins, and every pick adds to it.
			mhhp_numberOfFreeSpins = mhhp_baseNumberOfFreeSpins;
			// The idle penny on the reels is hidden and replaced by the penny-to-tally animation.
			mhhp_pennyIdleReelsAnimSprite.SetFadeLevel(0f);
			mhhp_pennyIdleReelsAnimSprite.QueueStopAnimation(now);
			mhhp_pennyToTallyAnimSprite.SetFadeLevel(1f);
			mhhp_pennyToTallyAnimSprite.QueueStartAnimation(now);
			if (!bInstaSpinsEnabled)
			{
				// The tally idle penny fades in at 812.5 ms. The pickem music loop starts at 1000
				// ms.
				mhhp_pennyIdleLoopTallyAnimSprite.QueueFade(now + 812.5f, 0f, 1f, FPS16_FRAME);
				mhhp_pennyIdleLoopTallyAnimSprite.QueueStartAnimation(now + 875f);
				mhhp_pennyToTallyAnimSprite.QueuePlaySound(now + 1000f, mhhp_pickemMusicLoop, true);
			}
			// The texts are set even with instant spins, but their fades are queued only without
			// them.
			mhhp_freeSpinsAwardedWithPicksFontSprite.SetText(mhhp_baseNumberOfFreeSpins.ToString() + "");
			if (!bInstaSpinsEnabled)
			{
				mhhp_freeSpinsAwardedWithPicksFontSprite.QueueFade(now + staggerConstant, 0f, 1f, staggerConstant);
				mhhp_tallySpinsSprite.QueueFade(now + staggerConstant, 0f, 1f, staggerConstant);
				mhhp_tallyFireTopSprite.QueuePlaySound(now + staggerConstant, mhhp_SlamSample);
				mhhp_tallyFireTopSprite.QueueStartAnimation(now + staggerConstant);
				mhhp_tallyFireTopSprite.QueueFade(now + staggerConstant, 0f, 1f, 20f);
				mhhp_tallyFireTopSprite.QueueFade(now + staggerConstant * 2f, 1f, 0f, 50f);
			}
			// Shows the pick count already stored by AddPickemFsEntryBonusToQueue.
			mhhp_tallyPicksFontSprite.SetText(mhhp_numberOfTilePicksLeft + "");
			if (!bInstaSpinsEnabled)
			{
				mhhp_tallyPicksFontSprite.QueueFade(now + staggerConstant * 2f, 0f, 1f, staggerConstant);
				mhhp_tallyAndPicksAwardedSprite.QueueFade(now + staggerConstant * 2f, 0f, 1f, staggerConstant);
				mhhp_tallyFireMiddleSprite.QueuePlaySound(now + staggerConstant * 2f, mhhp_SlamSample);
				mhhp_tallyFireMiddleSprite.QueueStartAnimation(now + staggerConstant * 2f);
				mhhp_tallyFireMiddleSprite.QueueFade(now + staggerConstant * 2f, 0f, 1f, 20f);
				mhhp_tallyFireMiddleSprite.QueueFade(now + staggerConstant * 3f, 1f, 0f, 50f);
				mhhp_tallyPlusSprite.QueueFade(now + staggerConstant * 3f, 0f, 1f, staggerConstant);
			}
			// Built from the scatters and win on the reels at this point.
			mhhp_tallyCreditFontSprite.SetText(BuildPlusBoxString());
			if (!bInstaSpinsEnabled)
			{
				mhhp_tallyCreditFontSprite.QueueFade(now + staggerConstant * 3f, 0f, 1f, staggerConstant);
				mhhp_tallyFireBottomSprite.QueuePlaySound(now + staggerConstant * 3f, mhhp_SlamSample);
				mhhp_tallyFireBottomSprite.QueueStartAnimation(now + staggerConstant * 3f);
				mhhp_tallyFireBottomSprite.QueueFade(now + staggerConstant * 3f, 0f, 1f, 20f);
				mhhp_tallyFireBottomSprite.QueueFade(now + staggerConstant * 4f, 1f, 0f, 50f);
				// All tally parts fade out together at 4000 ms.
				mhhp_freeSpinsAwardedWithPicksFontSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_tallySpinsSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_tallyPicksFontSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_tallyAndPicksAwardedSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_tallyPlusSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_tallyCreditFontSprite.QueueFade(now + spinBonusDuration, 1f, 0f, fadeOutTime);
				mhhp_pennyIdleLoopTallyAnimSprite.QueueFade(now + spinBonusDuration, 1f, 0f, 50f);
				// The explosion fades in at 4300 ms, its flash sound plays 133 ms later, and it
				// fades out after 312.5 ms more.
				mhhp_tallyToPicksExplosionAnimSprite.QueueFade(now + spinBonusDuration + fadeOutTime, 0f, 1f, FPS16_FRAME);
				mhhp_tallyToPicksExplosionAnimSprite.QueueStartAnimation(now + spinBonusDuration + fadeOutTime);
				mhhp_tallyToPicksExplosionAnimSprite.QueuePlaySound(now + spinBonusDuration + fadeOutTime + 133.33333f, mhhp_flash1Sample);
				mhhp_pennyToTallyAnimSprite.QueueFade(now + spinBonusDuration + fadeOutTime, 1f, 0f, FPS16_FRAME);
				mhhp_tallyToPicksExplosionAnimSprite.QueueFade(now + spinBonusDuration + fadeOutTime + 312.5f, 1f, 0f, 300f);
			}
			// Picking becomes possible at 4550 ms (4000 + 300 + 250), or after 10 ms with instant
			// spins.
			float pickTimer = spinBonusDuration + fadeOutTime + 250f;
			if (bInstaSpinsEnabled)
			{
				pickTimer = 10f;
			}
			// UpdateMainPickemFsBonus switches to Picking and calls InitPickemBonus once this
			// timer is done.
			mhhp_stateTimer.StartTimer(pickTimer);
		}

		/**
		 * Starts the bonus, hides the paylines,
		 *  
		 
		 */
		protected virtual void InitPickemBonus()
		{
			// Prepares one round of picking: resets pennies, shuffles the grid, shows the pickem
			// overlay and sets the voice order.
			float now = PhantomUtil.PhantomGetTimeMS();
			mhhp_numberOfPenniesFound = 0;
			// Each pickem gets a fresh random tile layout.
			mhhp_pickemBonusGrid.ResetAndRandomizeTiles();
			// show the bonus 
			SetPickemBonusFadeLevel(1f);
			if (!bInstaSpinsEnabled)
			{
				mhhp_pennyIdleLoopPickAnimSprite.QueueStartAnimation(now);
			}
			// All boxes start as Gold/Available, and their labels are reset to the blue tiles 4, 0
			// and 2 from BoxIndexToBlueTile.
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				mhhp_collectedPenniesBoxSprite[i].SetCurrentTile(6);
			}
			mhhp_collectedPennyBoxOverlaySprite[0].SetCurrentTile(4);
			mhhp_collectedPennyBoxOverlaySprite[1].SetCurrentTile(0);
			mhhp_collectedPennyBoxOverlaySprite[2].SetCurrentTile(2);
			// Voice slot = picks left - 1. Slot 0 is the last-pick line, and the others alternate
			// between "select again" and "pick again".
			mhhp_pennyVoicesPickSampleArray[0] = mhhp_pennyLastPickSample;
			mhhp_pennyVoicesPickSampleArray[1] = mhhp_pennySelectAgainSample;
			mhhp_pennyVoicesPickSampleArray[2] = mhhp_pennyPickAgainSample;
			mhhp_pennyVoicesPickSampleArray[3] = mhhp_pennySelectAgainSample;
			mhhp_pennyVoicesPickSampleArray[4] = mhhp_pennyPickAgainSample;
			// The slot for the first pick is overwritten with "select a tile". For example, with 4
			// picks the first prompt is "select a tile", then "pick again", "select again" and
			// finally the last-pick line. Picks never exceed 5, so the index stays within the
			// array.
			mhhp_pennyVoicesPickSampleArray[mhhp_numberOfTilePicksAwarded - 1] = mhhp_pennySelectATileSample;
			// The first pick voice plays 1.5 s after picking starts.
			selectATileVoiceTimer.StartTimer(1500f);
		}

		public override void InitBonus()
		{
			// Starts the current bonus task. The respin plays its landing sound and sets up the
			// reels. The pickem sets the free-spin win offset, then runs the entry matching the
			// state chosen when it was queued.
			switch ((int)GetCurrentBonusID())
			{
				// hhp respin bonus round
				case BONUS_ID_HHP_RESPIN:
					mhhp_respinScatterLandSample.Play();
					InitHhpRespinBonus();
					break;
				// FS Pickem bonus
				case BONUS_ID_FS_PICKEM:
					// start the offset 
					SetFreeSpinWinOffset();
					// PickemEntry comes from a respin with 3+ scatters. FsEntryFromBaseGame comes
					// from a base game with 3+ scatters outside the mode, and shows only the
					// 8-spin banner after 2.3 s.
					if (mhhp_bonusState == BonusState.PickemEntry)
					{
						InitPickemEntryBonus();
					}
					else if (mhhp_bonusState == BonusState.FsEntryFromBaseGame)
					{
						// this is the entry bonus for direct 3 scatter wins from base state 
						InitFreeSpinEntryBonus(mhhp_baseNumberOfFreeSpins, 2300f);
					}
					break;
				default:
					break;
			}
		}

		public override void TransitionOutOfFreeSpins()
		{
			// Shows the total bonus won over 2500 ms, then closes the free-spin counters.
			base.TransitionOutOfFreeSpins();
			float now = PhantomUtil.PhantomGetTimeMS();
			float totalTransitionOutTime = 2500f;
			// The total is the free-spin win plus the offset set when the pickem started.
			long totalWinAmount = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
			string totalWinString = PhantomSlotUtil.GetCreditsString(totalWinAmount, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
			// The tally opens. The "bonus won" label appears at 500 ms, and the amount and fire at
			// 800 ms, with the fire fading out 625 ms later.
			mhhp_tallyAppearsNoPennyAnimSprite.QueueFlipAnimationPlayback(now);
			mhhp_tallyAppearsNoPennyAnimSprite.SetFadeLevel(1f);
			mhhp_tallyAppearsNoPennyAnimSprite.QueueStartAnimation(now);
			mhhp_tallyBonusWonSprite.QueueFade(now + 500f, 0f, 1f, 200f);
			mhhp_tallyBonusWonFontSprite.SetText(totalWinString);
			mhhp_tallyBonusWonFontSprite.QueueFade(now + 800f, 0f, 1f, 300f);
			mhhp_tallyFireMiddleSprite.QueueStartAnimation(now + 800f);
			mhhp_tallyFireMiddleSprite.QueueFade(now + 800f, 0f, 1f, 100f);
			mhhp_tallyFireMiddleSprite.QueueFade(now + 800f + 625f, 1f, 0f, 100f);
			// Flipped 1 ms before close so the tally plays the other way. The counters also fade
			// out at 2500 ms.
			mhhp_tallyAppearsNoPennyAnimSprite.QueueFlipAnimationPlayback(now + totalTransitionOutTime - 1f);
			mhhp_tallyAppearsNoPennyAnimSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 50f);
			mhhp_tallyToPicksExplosionAnimSprite.QueueStartAnimation(now + totalTransitionOutTime);
			mhhp_tallyBonusWonSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 100f);
			mhhp_tallyBonusWonFontSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 100f);
			mhhp_fsNumberGlowSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 100f);
			mhhp_fsRemainingLabelSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 100f);
			mhhp_fsRemainingSpinsValueSprite.QueueFade(now + totalTransitionOutTime, 1f, 0f, 100f);
			// The wild-reel sprite fades out over the whole 2500 ms.
			if (mhhp_featureWildReelInFs)
			{
				mhhp_wildReelSprite[mhhp_wildReelNum].QueueFadeFromCurrent(now, 0f, totalTransitionOutTime);
			}
			// The offset is cleared 3000 ms from now, after this animation ends.
			mhhp_clearOffsetTimer.StartTimer(3000f);
		}


		public override void UpdateBonus()
		{
			// Only the respin and pickem bonuses are updated here. Other IDs do nothing.
			switch ((int)GetCurrentBonusID())
			{
				case BONUS_ID_HHP_RESPIN:
					UpdateHhpRespinBonus();
					break;
				case BONUS_ID_FS_PICKEM:
					UpdateMainPickemFsBonus();
					break;
				default:
					break;
			}
		}

		protected virtual void UpdateFreeSpinEntryBonus()
		{
			// Updates only the three pieces of the free-spin banner. UpdateMainPickemFsBonus
			// watches the tally's queue to know when it has finished.
			mhhp_tallyAppearsNoPennyAnimSprite.Update();
			mhhp_freeSpinsAwardedFontSprite.Update();
			mhhp_tallyFsAwardedSprite.Update();
		}

		protected virtual void UpdateHhpRespinBonus()
		{
			// Each frame, the held overlays, fire, respin text and idle penny are updated. The
			// bonus ends on the first frame with no reel spinning.
			for (int reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (int row = 0; row < mhhp_respinOverlaySprite.GetLength(1); row++)
				{
					mhhp_respinOverlaySprite[reel, row].Update();
				}
				mhhp_respinReelFireSprite[reel].Update();
			}
			mhhp_respinTextSprite.Update();
			mhhp_pennyIdleReelsAnimSprite.Update();
			// bonus done 
			bool doneSpinning = !AreAnyReelsSpinning();
			if (doneSpinning)
			{
				// The scatter count picks the number of tiles. For example, 4 scatter reels give 4
				// picks.
				int scatterCount = GetRespinScatterCount();
				// Scatter counts below 3 look up 0, and the pickem is not queued in that case.
				int tilePicksToGive = scattersToTilePicks[scatterCount];
				if (!bInstaSpinsEnabled)
				{
					mhhp_respinSample.SetFadeOut(200f);
				}
				//3+ scatters; 
				// setup the 'general' pickem bonus, which leads to the fs 
				if (scatterCount > 2)
				{
					// During free spins, 3+ scatters add 8 spins directly. In the base game the
					// full pickem is pushed to the front of the queue with the looked-up picks.
					if (IsDoingFreeSpins)
					{
						AddFreeSpins(mhhp_baseNumberOfFreeSpins);
					}
					else
					{
						AddPickemFsEntryBonusToQueue(true, tilePicksToGive, null);
						if (scatterCount >= 5)
						{
							SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent((int)SlotEventsEnum.HOTSHOTPICKEM_3SCATTERS, 1));
						}
					}
				}
				// tell reels to stop 
				for (int reel = 0; reel < 5; reel++)
				{
					// The fire is hidden and all respin flags are cleared, which also removes the
					// extra 500 ms from GetReelSpinDuration.
					mhhp_respinReelFireSprite[reel].SetFadeLevel(0f);
					mhhp_respinThisReel[reel] = false;
				}
				// Normal animating symbols come back and the held overlays are hidden before the
				// respin flag is cleared.
				setBaseAnimatingSymbols();
				SetHeldSymbolsHidden();
				mhhp_DoingHotHotRespin = false;
				// Winning paylines are marked as already shown, and CheckPayoutStatus then settles
				// the result.
				m_bShownAllWinningPaylines = true;
				// display results since we are done picking 
				CheckPayoutStatus();
			}
		}

		public override void UpdateGameObjects()
		{
			// Updates every reel and saved reel. Reels are allowed to stop strictly left to right:
			// reel 0 always may, and each next reel may only once the one before it is done
			// spinning.
			int i = 0;
			for (; i < 5; i++)
			{
				if (slotReels[i] != null)
				{
					slotReels[i].Update();
				}
				if (null != m_SavedReels[i])
				{
					m_SavedReels[i].Update();
				}
			}
			// eventually we might need to make spin times on reels variable, modify this then 
			slotReels[0].SetOKToStopSpinning(true);
			// For example, with reels 0 and 1 done and reel 2 still spinning, reels 0 to 2 may
			// stop, and the loop breaks before releasing reels 3 and 4.
			i = 0;
			for (; i < 4; i++)
			{
				if (slotReels[i].IsDoneSpinning())
				{
					slotReels[i + 1].SetOKToStopSpinning(true);
				}
				else
				{
					break;
				}
			}
			// end reel spins 
			for (i = 0; i < animatingSymbolCount; i++)
			{
				// Updates animatingSymbolCount entries, so every one of the nine animatingSymbols
				// slots has to be filled.
				animatingSymbols[i].Update();
			}
		}

		protected virtual void UpdatePickemStuff()
		{
			// Updates the pickem screen and rewrites the four meters every frame: picks left,
			// total bet, running spins and the current scatter win.
			mhhp_pennyIdleLoopPickAnimSprite.Update();
			mhhp_pickemTopBannerSprite.Update();
			mhhp_pickemBonusGrid.Update();
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				mhhp_collectedPenniesBoxSprite[i].Update();
				mhhp_collectedPennyBoxOverlaySprite[i].Update();
			}
			mhhp_pennyPickCircleAnimSprite.Update();
			mhhp_pennyPickReturnAnimSprite.Update();
			mhhp_pickemMeterPicksLeftFontSprite.SetText(mhhp_numberOfTilePicksLeft.ToString() + "");
			mhhp_pickemMeterPicksLeftFontSprite.Update();
			mhhp_pickemMeterTotalBetFontSprite.SetText(PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(), m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
			mhhp_pickemMeterTotalBetFontSprite.Update();
			// The money meters are limited to 0.1 of the screen width after each text change.
			mhhp_pickemMeterTotalBetFontSprite.SetDrawWithinWidth(0.1f);
			mhhp_pickemMeterFreeSpinsFontSprite.SetText(mhhp_numberOfFreeSpins.ToString() + "");
			mhhp_pickemMeterFreeSpinsFontSprite.Update();
			mhhp_pickemMeterBonusWonFontSprite.SetText(PhantomSlotUtil.GetCreditsString(GetCurrentScatterWin(), m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
			mhhp_pickemMeterBonusWonFontSprite.Update();
			mhhp_pickemMeterBonusWonFontSprite.SetDrawWithinWidth(0.1f);
			mhhp_tallyToPicksExplosionAnimSprite.Update();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			// Updates the same sprites that RenderSymbolOverlayLayer draws, under the same
			// conditions.
			base.UpdateSymbolOverlayLayer();
			// figure it out what special reel to show over the reels - FS only for HHP 
			if (IsDoingFreeSpins && mhhp_featureWildReelInFs)
			{
				mhhp_wildReelSprite[mhhp_wildReelNum].Update();
			}
			// show hot hot text anim 
			mhhp_hotHotModeActivationAnimSprite.Update();
			// The hot hot banner is frozen during free spins, when it is also not drawn.
			if (!IsDoingFreeSpins)
			{
				mhhp_hotHotPennyModeBannerSprite.Update();
			}
		}

		protected virtual void UpdatePickemEntryBonus()
		{
			// Updates every part of the pickem intro tally. Also called during picking, so the
			// closing explosion and fades can finish.
			mhhp_pennyToTallyAnimSprite.Update();
			mhhp_tallyToPicksExplosionAnimSprite.Update();
			mhhp_freeSpinsAwardedWithPicksFontSprite.Update();
			mhhp_tallySpinsSprite.Update();
			mhhp_tallyPicksFontSprite.Update();
			mhhp_tallyAndPicksAwardedSprite.Update();
			mhhp_tallyPlusSprite.Update();
			mhhp_tallyCreditFontSprite.Update();
			mhhp_pennyIdleLoopTallyAnimSprite.Update();
			mhhp_tallyFireTopSprite.Update();
			mhhp_tallyFireMiddleSprite.Update();
			mhhp_tallyFireBottomSprite.Update();
		}

		/**
		 * updates the pickem sub state
		 *  
		 
		 */
		protected virtual void UpdatePickingSubState()
		{
			// Each frame of picking: the screen is updated, voice prompts are managed, and the
			// pickem closes when the picks run out. With instant spins only the close runs.
			if (!bInstaSpinsEnabled)
			{
				UpdatePickemStuff();
				UpdatePickemEntryBonus();
			}
			//Voice Stuff: 
			if (!bInstaSpinsEnabled && selectATileVoiceTimer.IsDone())
			{
				// A pick voice plays only when picks left fit the voice array. It stops any nag
				// prompt first, and the nag timer restarts for 5 s.
				if (mhhp_numberOfTilePicksLeft <= mhhp_pennyVoicesPickSampleArray.Length)
				{
					mhhp_pennyPromptUserSelectATileAwardSample[0].Stop();
					mhhp_pennyPromptUserSelectATileAwardSample[1].Stop();
					mhhp_pennyVoicesPickSampleArray[mhhp_numberOfTilePicksLeft - 1].Play();
				}
				promptUserVoiceTimer.StartTimer(5000f);
			}
			// On first use the nag timer is started for 9 s. After that, each time it is done a
			// random prompt plays.
			if (!bInstaSpinsEnabled && !promptUserVoiceTimer.IsStarted())
			{
				promptUserVoiceTimer.StartTimer(9000f);
			}
			else if (!bInstaSpinsEnabled && promptUserVoiceTimer.IsDone())
			{
				int voiceIndex = UnityEngine.Random.Range(0, 2);
				//default is Exclusive on max value so 0 or 1. 
				mhhp_pennyPromptUserSelectATileAwardSample[voiceIndex].Play();
			}
			//uncover all tiles if the last tile has been uncovered (mhhp_numberOfTilePicksLeft <1) 
			if (mhhp_numberOfTilePicksLeft < 1)
			{
				// With no picks left, all tiles are revealed 2 s later and the state changes right
				// away, so this branch runs only once.
				if (!bInstaSpinsEnabled)
				{
					mhhp_pickemBonusGrid.QueueUncoverAllTiles(2000f);
				}
				mhhp_bonusState = BonusState.FsEntryFromPickem;
				// The free-spin banner and the random congratulation both start 2300 ms from now.
				float delayFS = 2300f;
				if (!bInstaSpinsEnabled)
				{
					// Random.Range with integers excludes the upper bound, so the index is 0, 1 or
					// 2, matching the three congratulation samples.
					int congratsArrayIndex = UnityEngine.Random.Range(0, 3);
					mhhp_pennyPromptUserSelectATileAwardSample[0].Stop();
					mhhp_pennyPromptUserSelectATileAwardSample[1].Stop();
					mhhp_tallyAppearsNoPennyAnimSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + delayFS, mhhp_pennyVoicesCongratsArray[congratsArrayIndex]);
				}
				// Uses the running total, for example 8 base spins plus the picks' awards.
				InitFreeSpinEntryBonus(mhhp_numberOfFreeSpins, delayFS);
			}
		}

		/// <summary>
		/// Steps the pickem through its states. PickemEntry waits for its timer, Picking takes
		/// taps, FsEntryFromPickem shows the total and queues the free spins, and
		/// FsEntryFromBaseGame only shows the banner.
		/// </summary>
		protected virtual void UpdateMainPickemFsBonus()
		{
			// for this sub state,  just update visual items because they run async to reels stuff 
			switch (mhhp_bonusState)
			{
				// are we on entry for the main pickem? 
				case BonusState.PickemEntry:
					// The entry animation keeps updating until mhhp_stateTimer expires, then
					// picking begins.
					UpdatePickemEntryBonus();
					if (mhhp_stateTimer.IsDone())
					{
						mhhp_bonusState = BonusState.Picking;
						InitPickemBonus();
					}
					break;
				// is the pickem up for active tap? 
				case BonusState.Picking:
					// for insta go, choose an option from lookup 
					if (bInstaSpinsEnabled)
					{
						// Instant spins take all remaining picks at once from random grid tiles.
						// UpdatePickingSubState then closes the pickem on the same frame.
						while (mhhp_numberOfTilePicksLeft > 0)
						{
							HhpPickemBonusGrid.TileKindEnum pickedKind = mhhp_pickemBonusGrid.GetRandomTile().kind;
							mhhp_numberOfFreeSpins = (mhhp_numberOfFreeSpins + NumberOfFreeSpinsFromPick(pickedKind));
							mhhp_numberOfTilePicksLeft--;
						}
					}
					UpdatePickingSubState();
					break;
				// tally goes up just after pick from 3 boxes 
				case BonusState.FsEntryFromPickem:
					// The pickem screen stays visible under the banner until the tally's queue is
					// empty.
					UpdatePickemStuff();
					UpdateFreeSpinEntryBonus();
					// Only then is the free-spin task pushed to the front with the pickem total.
					if (mhhp_tallyAppearsNoPennyAnimSprite.ActionsComplete())
					{
						PhantomLog.Debug("Queuing FS Bonus with " + mhhp_numberOfFreeSpins + " free spins");
						// we need to queue a freespins tasks, slotmachine will figure out the rest 
						AddFreespinBonusToQueue(mhhp_numberOfFreeSpins, null, true);
						// The state returns to Idle, and CheckPayoutStatus moves the game on.
						mhhp_bonusState = BonusState.Idle;
						CheckPayoutStatus();
					}
					break;
				// The free-spin task was already queued by AddPrePayBonusRoundsToQueue, so this
				// state only waits for the banner and returns to Idle.
				case BonusState.FsEntryFromBaseGame:
					// this bonus just gives direct FS from base game wins of 3 if any 
					UpdateFreeSpinEntryBonus();
					if (mhhp_tallyAppearsNoPennyAnimSprite.ActionsComplete())
					{
						mhhp_bonusState = BonusState.Idle;
						CheckPayoutStatus();
					}
					break;
				default:
					break;
			}
		}

		public override void UpdateGameOverlayLayer()
		{
			// These are the overlay sprites shared by the base game and the bonuses, updated in
			// the same order RenderGameOverlay draws them.
			base.UpdateGameOverlayLayer();
			mhhp_pennyIdleReelsAnimSprite.Update();
			mhhp_tallyAppearsNoPennyAnimSprite.Update();
			mhhp_tallyBonusWonSprite.Update();
			mhhp_tallyMoreFsAwardedSprite.Update();
			mhhp_tallyPlusSprite.Update();
			mhhp_freeSpinsAwardedFontSprite.Update();
			mhhp_tallyBonusWonFontSprite.Update();
			mhhp_tallyCreditFontSprite.Update();
			mhhp_tallyPicksFontSprite.Update();
		}

		public override void UpdateGameLogoAndInfoBanners()
		{
			// Free spins show the spins-left counter, the hot hot mode shows the game label, and
			// otherwise the info banner rotates.
			if (IsDoingFreeSpins)
			{
				// display the fs updater 
				mhhp_fsNumberGlowSprite.Update();
				// The counter text is refreshed from m_iNumberOfFreeSpins every frame.
				mhhp_fsRemainingSpinsValueSprite.SetText(m_iNumberOfFreeSpins.ToString() + "");
				mhhp_fsRemainingSpinsValueSprite.Update();
				mhhp_fsRemainingLabelSprite.Update();
			}
			else if (mhhp_hotHotModeActive)
			{
				mhhp_gameLabelSprite.Update();
			}
			else
			{
				// manage and display the infobanner 
				if (infoBannerCounter >= INFO_BANNER_TRANSITION_AMT)
				{
					// Advances one tile every INFO_BANNER_TRANSITION_AMT spins and wraps to 0.
					// With 4 tiles the order is 0, 1, 2, 3, 0.
					infoBannerCounter = 0;
					int nextTile = mhhp_infoBannersSprite.GetCurrentTile() + 1;
					if (nextTile >= mhhp_infoBannersSprite.GetNumberOfTiles())
					{
						nextTile = 0;
					}
					mhhp_infoBannersSprite.SetCurrentTile(nextTile);
				}
				mhhp_infoBannersSprite.Update();
			}
		}

		/**
		 * clears the remaining offset once the freespins mode is over
		 *  
		 
		 */
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			// Clears the win offset once, after the 3000 ms timer ends and only if an offset is
			// still set.
			base.UpdateTransitionOutOfFreeSpinMode();
			if (mhhp_clearOffsetTimer.IsDone() && bHasFreeSpinWinOffset)
			{
				ClearFreeSpinWinOffset();
			}
		}


		/// <summary>
		/// Draws the normal slot screen back to front. The bonus renders call it first because they
		/// replace the normal draw.
		/// </summary>
		public void RenderReelStuff()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderGameLogoAndInfoBanners();
			RenderSlotCaseButtons();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
		}

		protected virtual void RenderPickemStuff()
		{
			// The pickem background uses the reel plate's current scale and offset, so it covers
			// the plate exactly.
			RenderTransform renderTransform = new RenderTransform();
			renderTransform.xScale = reelPlateXScale;
			renderTransform.yScale = reelPlateYScale;
			mhhp_pickemBonusBgDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, renderTransform);
			mhhp_pennyIdleLoopPickAnimSprite.Draw();
			mhhp_pickemTopBannerSprite.Draw();
			// The cheat flag is passed to the grid draw.
			mhhp_pickemBonusGrid.Draw(PhantomGame.CONFIG_IsCheatingEnabled);
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				mhhp_collectedPenniesBoxSprite[i].Draw();
				mhhp_collectedPennyBoxOverlaySprite[i].Draw();
			}
			mhhp_pennyPickCircleAnimSprite.Draw();
			mhhp_pennyPickReturnAnimSprite.Draw();
			mhhp_pickemMeterPicksLeftFontSprite.Draw();
			mhhp_pickemMeterTotalBetFontSprite.Draw();
			mhhp_pickemMeterFreeSpinsFontSprite.Draw();
			mhhp_pickemMeterBonusWonFontSprite.Draw();
			mhhp_tallyToPicksExplosionAnimSprite.Draw();
		}

		/// <summary>
		/// Draws every part of the pickem intro tally, in the same order UpdatePickemEntryBonus
		/// updates them.
		/// </summary>
		protected virtual void RenderPickemEntryBonus()
		{
			mhhp_pennyToTallyAnimSprite.Draw();
			mhhp_tallyToPicksExplosionAnimSprite.Draw();
			mhhp_freeSpinsAwardedWithPicksFontSprite.Draw();
			mhhp_tallySpinsSprite.Draw();
			mhhp_tallyPicksFontSprite.Draw();
			mhhp_tallyAndPicksAwardedSprite.Draw();
			mhhp_tallyPlusSprite.Draw();
			mhhp_tallyCreditFontSprite.Draw();
			mhhp_pennyIdleLoopTallyAnimSprite.Draw();
			mhhp_tallyFireTopSprite.Draw();
			mhhp_tallyFireMiddleSprite.Draw();
			mhhp_tallyFireBottomSprite.Draw();
		}

		/// <summary>
		/// Each state draws the reels first and then its own layers. Picking keeps the entry tally
		/// drawn so its closing explosion can finish over the grid. Idle draws nothing.
		/// </summary>
		protected virtual void RenderMainPickemFsBonus()
		{
			switch (mhhp_bonusState)
			{
				// are we on entry for the main pickem? 
				case BonusState.PickemEntry:
					RenderReelStuff();
					RenderPickemEntryBonus();
					break;
				// is the pickem up for active tap? 
				case BonusState.Picking:
					RenderReelStuff();
					RenderPickemStuff();
					RenderPickemEntryBonus();
					break;
				// tally goes up just after pick from 3 boxes 
				case BonusState.FsEntryFromPickem:
					RenderReelStuff();
					RenderPickemStuff();
					RenderFreeSpinEntryBonus();
					break;
				// direct entry from 3 scatters on base game results  
				case BonusState.FsEntryFromBaseGame:
					RenderReelStuff();
					RenderFreeSpinEntryBonus();
					break;
				default:
					break;
			}
		}

		protected virtual void RenderRespinSymbolOverlayLayer()
		{
			// draw the reel item if its hot hot respin time 
			if (mhhp_DoingHotHotRespin)
			{
				// Held reels' frozen symbols are drawn only while the respin runs.
				for (int reel = 0; reel < m_iNumberOfReels; reel++)
				{
					for (int row = 0; row < mhhp_respinOverlaySprite.GetLength(1); row++)
					{
						mhhp_respinOverlaySprite[reel, row].Draw();
					}
				}
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			// The order is respin overlays, wild reel, activation animation, and then the hot hot
			// banner outside free spins.
			base.RenderSymbolOverlayLayer();
			// draw stuff over the reels 
			RenderRespinSymbolOverlayLayer();
			// figure it out what special reel to show over the reels - FS only for HHP 
			if (IsDoingFreeSpins && mhhp_featureWildReelInFs)
			{
				mhhp_wildReelSprite[mhhp_wildReelNum].Draw();
			}
			// show hot hot text anim 
			mhhp_hotHotModeActivationAnimSprite.Draw();
			if (!IsDoingFreeSpins)
			{
				mhhp_hotHotPennyModeBannerSprite.Draw();
			}
		}

		protected virtual void RenderHhpRespinBonus()
		{
			// Draws the reels, then the fire, respin text and idle penny while the respin is
			// running.
			RenderReelStuff();
			if (mhhp_DoingHotHotRespin)
			{
				for (int i = 0; i < 5; i++)
				{
					mhhp_respinReelFireSprite[i].Draw();
				}
				mhhp_respinTextSprite.Draw();
				mhhp_pennyIdleReelsAnimSprite.Draw();
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			mhhp_pennyIdleReelsAnimSprite.Draw();
			mhhp_tallyAppearsNoPennyAnimSprite.Draw();
			mhhp_tallyBonusWonSprite.Draw();
			mhhp_tallyMoreFsAwardedSprite.Draw();
			mhhp_tallyPlusSprite.Draw();
			mhhp_freeSpinsAwardedFontSprite.Draw();
			mhhp_tallyBonusWonFontSprite.Draw();
			mhhp_tallyCreditFontSprite.Draw();
			mhhp_tallyPicksFontSprite.Draw();
			// dummySprite is updated here, not drawn, so the respin sound queued on it plays.
			dummySprite.Update();
		}

		protected virtual void RenderFreeSpinEntryBonus()
		{
			mhhp_tallyAppearsNoPennyAnimSprite.Draw();
			mhhp_freeSpinsAwardedFontSprite.Draw();
			mhhp_tallyFsAwardedSprite.Draw();
			// The picking penny is added only in hot hot mode.
			if (mhhp_hotHotModeActive)
			{
				mhhp_pennyIdleLoopPickAnimSprite.Draw();
			}
		}

		/// <summary>
		/// Draws the free-spin counter, the game label or the info banner under the same conditions
		/// used in UpdateGameLogoAndInfoBanners.
		/// </summary>
		public override void RenderGameLogoAndInfoBanners()
		{
			if (IsDoingFreeSpins)
			{
				// display the fs updater 
				mhhp_fsNumberGlowSprite.Draw();
				mhhp_fsRemainingSpinsValueSprite.Draw();
				mhhp_fsRemainingLabelSprite.Draw();
			}
			else if (mhhp_hotHotModeActive)
			{
				mhhp_gameLabelSprite.Draw();
			}
			else
			{
				// manage and display the infobanner 
				mhhp_infoBannersSprite.Draw();
			}
		}

		/// <summary>
		/// Does not call the base version. It only counts spins for the info banner rotation.
		/// </summary>
		public override void ResetSpinBasedVariables()
		{
			// this variable is only updated in derived classes 
			infoBannerCounter++;
		}

		/**
		 * dispatch bonus rendering appropriately
		 *  
		 
		 */
		public override void RenderBonusRound()
		{
			// Dispatches drawing for the respin and pickem bonuses. Other IDs draw nothing here.
			int currentBonus = GetCurrentBonusID();
			switch (currentBonus)
			{
				case BONUS_ID_HHP_RESPIN:
					RenderHhpRespinBonus();
					break;
				case BONUS_ID_FS_PICKEM:
					RenderMainPickemFsBonus();
					break;
				default:
					break;
			}
		}

		/**
		 * locks in the reels and resets held symbols visible in overlay
		 *  
		 
		 */
		protected void SetHeldSymbolsAndMakeVisible(int reel)
		{
			// Freezes one held reel by copying its three visible symbols, from reel rows 1–3, into
			// the overlays and showing them.
			for (int row = 0; row < 3; row++)
			{
				int tileIndex = slotReels[reel].GetReelSymbol(row + 1);
				// The symbol ID selects an animatingSymbols entry, and the overlay uses that
				// entry's static frame image. Every symbol that can land therefore needs its entry
				// filled.
				mhhp_respinOverlaySprite[reel, row].SetCurrentTile(animatingSymbols[tileIndex].GetStaticFrameImageIndex());
				mhhp_respinOverlaySprite[reel, row].SetFadeLevel(1f);
			}
		}

		/**
		 * sets the fade level for the pickem overlays whenever possible
		 *  
		 
		 */
		protected void SetPickemBonusFadeLevel(float fadeLevel)
		{
			// Shows or hides the pickem overlay pieces: boxes, top banner, meters and picking
			// penny.
			for (int i = 0; i < mhhp_collectedPenniesBoxSprite.Length; i++)
			{
				mhhp_collectedPenniesBoxSprite[i].SetFadeLevel(fadeLevel);
				mhhp_collectedPennyBoxOverlaySprite[i].SetFadeLevel(fadeLevel);
			}
			mhhp_pickemTopBannerSprite.SetFadeLevel(fadeLevel);
			mhhp_pickemMeterBonusWonFontSprite.SetFadeLevel(fadeLevel);
			mhhp_pickemMeterPicksLeftFontSprite.SetFadeLevel(fadeLevel);
			mhhp_pickemMeterTotalBetFontSprite.SetFadeLevel(fadeLevel);
			mhhp_pickemMeterFreeSpinsFontSprite.SetFadeLevel(fadeLevel);
			mhhp_pennyIdleLoopPickAnimSprite.SetFadeLevel(fadeLevel);
		}

		/**
		 * disables held symbols overlay
		 *  
		 
		 */
		protected void SetHeldSymbolsHidden()
		{
			// Hides all 15 held-symbol overlays, whether or not their reel was held.
			for (int reel = 0; reel < 5; reel++)
			{
				for (int row = 0; row < 3; row++)
				{
					mhhp_respinOverlaySprite[reel, row].SetFadeLevel(0f);
				}
			}
		}

		/**
		 * counts the scatter on the reel stops at the rule reel stop
		 *  
		 
		 */
		protected int GetRespinScatterCount()
		{
			// Counts scatter reels after a respin. A held reel that is not wild counts without
			// another check, since it was held because it showed a scatter. A respun or wild reel
			// counts if it now shows a scatter.
			int count = 0;
			for (int r = 0; r < m_iNumberOfReels; r++)
			{
				if (!mhhp_respinThisReel[r] && !IsReelWild(r))
				{
					count++;
				}
				else if (GetNumberOfSymbolsOnReel(r, GetScatterSymbol(), false) > 0)
				{
					// For example, with reels 0 and 2 held and reel 4 respun onto a scatter, the
					// count is 3, which gives 3 picks.
					count++;
				}
			}
			return count;
		}

		/**
		 * computes scatter win amount bassed on GetTotalBet
		 *  
		 
		 */
		protected virtual long GetCurrentScatterWin()
		{
			// Scatter win = the pay for the current scatter count times the total bet. For
			// example, 3 scatters use symbolPays[8, 2].
			int count = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
			// The pay table row depends on the mode, since ToggleHotHotMode reloads symbolPays.
			long win = symbolPays[GetScatterSymbol(), count - 1] * GetTotalBetAmount(false);
			return win;
		}

		/**
		 * build a different plus box message
		 *  
		 
		 */
		protected virtual string BuildPlusBoxString()
		{
			// Builds the scatter-win line for the credit font: one 'Y' glyph per scatter, " = ",
			// then the amount. 'X' is added when showing credits.
			string returnMe = string.Empty;
			int numScatters = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
			long scatterAmountWon = GetCurrentScatterWin();
			for (int i = 0; i < numScatters; i++)
			{
				returnMe += "Y";
			}
			// For example, 3 scatters give "YYY = " followed by the formatted win.
			returnMe = returnMe + " = " + PhantomSlotUtil.GetCreditsString(scatterAmountWon, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
			if (SlotGame.CONFIG_usingCredits)
			{
				returnMe += "X";
			}
			return returnMe;
		}

		/**
		 * Highlights all symbols of the given type currently showing on the reels.
		 *  
		 *  
		 * @param symbol
		 */
		protected virtual void HighlightSpecifiedSymbol(BonusInformation bonusInfo, int symbol )
		{
			// Checks rows 1–3 of each reel, the visible rows in reel coordinates.
			for (int reel = 0; reel < 5; reel++)
			{
				for (int row = 1; row < 4; row++)
				{
					// Uses GetSymbolImageIndex, so a wild reel's scatters are not highlighted.
					if (GetSymbolImageIndex(reel, row) == symbol)
					{
						bonusInfo.line.AddSymbolOfInterest(reel, row);
					}
				}
			}
		}

		/// <summary>
		/// A reel is wild only during free spins, with the feature on, when it is the selected
		/// reel. In the base game no reel is wild.
		/// </summary>
		protected virtual bool IsReelWild(int reel)
		{
			bool isItWild = IsDoingFreeSpins && (reel == mhhp_wildReelNum) && mhhp_featureWildReelInFs;
			return isItWild;
		}

		/**
		 * handle input needs to update paychart button 
		 *  
		 
		 */
		public override void HandleInput()
		{
			base.HandleInput();
			// The paychart buttons take input only while paycharts are shown.
			if (RenderStates.SHOWING_PAYCHARTS == m_eRenderState)
			{
				prevButton.Update();
				exitButton.Update();
				nextButton.Update();
			}
		}

		protected override void SetCaseButtonsEnabled(bool bEnabled)
		{
			base.SetCaseButtonsEnabled(bEnabled);
			// The three paychart buttons follow bInputDisabled.
			prevButton.SetEnabled(!bInputDisabled);
			exitButton.SetEnabled(!bInputDisabled);
			nextButton.SetEnabled(!bInputDisabled);
		}

		/**
		 * add paychart buttons 
		 *  
		 
		 */
		public override void RenderPaycharts()
		{
			// The three buttons are drawn on top of the base paycharts.
			base.RenderPaycharts();
			prevButton.Draw();
			exitButton.Draw();
			nextButton.Draw();
		}

		protected override void OnGUI()
		{
			base.OnGUI();
			// add some more guis 
			if (PhantomGame.CONFIG_IsCheatingEnabled && GetCurrentBonusID() == BONUS_ID_FS_PICKEM)
			{
				// With cheats enabled during the pickem, the running spins and picks left are
				// shown at the top left, a third of the screen wide and a twentieth high.
				string pickemCheatText = ("FreeSpins: " + mhhp_numberOfFreeSpins + ",  Picks: " + mhhp_numberOfTilePicksLeft + ",   right click to add more picks");
				GUI.Label(new Rect(0f, 10f, Screen.width / 3f, Screen.height / 20f), pickemCheatText );
			}
		}

		/// <summary>
		/// Same symbol as the scatter and free-spin symbol.
		/// </summary>
		public override int GetBonusSymbol()
		{
			return SYMBOL_BONUS;
		}

		/// <summary>
		/// Pickem sub-states. Idle means no pickem activity. PickemEntry and FsEntryFromBaseGame
		/// are set when the bonus is queued, Picking follows the entry timer, and FsEntryFromPickem
		/// follows the last pick.
		/// </summary>
		public enum BonusState
		{
			Idle, 
			PickemEntry, 
			Picking, 
			FsEntryFromPickem, 
			FsEntryFromBaseGame
		}
	}
}
