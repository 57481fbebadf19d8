/*
 * Runs a five-reel, three-row slot game with two reel sets: set 0 for base spins and set 1 for
 * free spins. CalibrateNormalSpins and CalibrateFreeSpins swap the two sets, and
 * GetAppropriateReelSetID picks the current one everywhere else. Setup runs through the Init*
 * overrides (asset bundles, math model, symbols, sprites, celebrations, reel sets, infotexts,
 * cheat window). Reel-landed events then drive anticipation, wild-stack and bonus-landing effects.
 * After each spin the pre-pay and post-pay hooks queue bonus entries by integer ID (6 card pick, 2
 * free spins, 3 transition in, 4 transition out, 1 five of a kind), and InitBonus and UpdateBonus
 * dispatch on those IDs. Most bonus steps, including the card pick's own substate machine, wait on
 * the dummy actions queued on pSprite_BonusTimer before moving on.
 */
using System;
using System.Collections.Generic;
    namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD{

    using UnityEngine;

    using RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD;

    using System.Linq;

    using Facebook.Unity;

    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// This is the main class for this game. It will provide many callbacks to help manage the game.
    /// This game has a Free Spins bonus round and an FSPick bonus round.
    /// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ButterflySwordHDSlotGame : HydraReelSlotGame
	{
        /// <summary>
        /// ZERO and ONE serve as fade levels, scales and zero-length fade durations in the queued
        /// sprite actions across the class.
        /// </summary>
        const float ZERO = 0.0f;
        const float ONE = 1.0f;

        /// <summary>
        /// Jackpot amount shown during the card pick; EnterFSPickTransIn sets it to the prize
        /// suit's jackpot value times the bet per line.
        /// </summary>
        PhantomSprite pSprite_FSPickMeterText;
        /// <summary>
        /// Same amount for the winning outro; EnterFSPickTransOut fills it and fades it in only
        /// when the picked suit matches the prize suit.
        /// </summary>
        PhantomSprite pSprite_FSPickMeterTextOutro;

        /// <summary>
        /// Position (0 to 3) of the card whose suit equals the prize suit, recorded by
        /// GetRevealAECompForCard; the visibility cheat label shows it one-based.
        /// </summary>
        int iCheatCardMatchPos = 0;

        /// <summary>
        /// Cheat window button index of the prize-visibility toggle, used to recolour and relabel
        /// that button.
        /// </summary>
        int iCheatFSPickVisibilityIndex = 0;
        #region BonusVariables

        
	/// <summary>
	/// Makes FSTallySkillStop run at most once per tally: UpdateGame sets it before calling, and
	/// CalibrateFreeSpins clears it.
	/// </summary>
	bool bStringerPlay;

        /// <summary>
        /// Centre of the card that carries the prize suit; EnterFSPickRevealAll moves the match
        /// animation here when the pick succeeds.
        /// </summary>
        PhantomPoint pPickCardMatchPosition;

        /// <summary>
        /// Current card-pick substate: 0 to 7 for the normal flow, 8000 for the prize-visibility
        /// state, and -1 when no pick round is running (set by ResetSpinBasedVariables and by
        /// leaving substate 7).
        /// </summary>
        int iFSPickSubstate;
	    /// <summary>
	    /// The player gets two picks; AreFSPickPicksExhausted compares nFSPickCardsPicked against
	    /// this.
	    /// </summary>
	    const int nFSPickCardPickMax = 2;
	    /// <summary>
	    /// Suit (0 to 3) of the latest picked card, or -1 before any pick; DidPlayerPickCorrectSuit
	    /// compares it with iFSPickPrizeSuit.
	    /// </summary>
	    int iFSPickLastPickedSuit;
	    /// <summary>
	    /// Number of cards picked in the current round, reset to 0 in InitFSPickBonus.
	    /// </summary>
	    int nFSPickCardsPicked;

	    /// <summary>
	    /// Suit the player has to find, read from the math model in InitFSPickBonus before any card
	    /// or graphic is built.
	    /// </summary>
	    int iFSPickPrizeSuit;
	    /// <summary>
	    /// Card objects of the current pick round; SetupPickemObjects fills it and
	    /// EnterFSPickTransOut empties it.
	    /// </summary>
	    PhantomArrayList<HydraPickemObject> pList_FSPickPickems;

	    /// <summary>
	    /// Parallel to pList_FSPickPickems by index: true while that card is still unpicked; it
	    /// decides which cards stay enabled and which get the grey overlay at the end.
	    /// </summary>
	    PhantomArrayList<bool> pList_DevilsPickemRemainsUnpicked;



        #endregion

		#region CheatVariables

		/// <summary>
		/// When set, WillFSPickFeatureActivate starts the card pick on any base spin whatever the
		/// math model says.
		/// </summary>
		bool bIsCheatingPickDeck;
		/// <summary>
		/// When set, the prize-visibility substate shows each card's prize at 0.75 visibility
		/// instead of 0.
		/// </summary>
		bool bIsCheatingPickDeckVisibility;
        /// <summary>
        /// Button indices returned by the cheat window right after each AddCustomCheat, used later
        /// to recolour those buttons.
        /// </summary>
        int iCheatPickDeckIndex;
        int iCheatPickDeckVisibilityIndex;

		/// <summary>
		/// The five multiplier cheats are mutually exclusive: DoCheat clears all of them before
		/// switching one on.
		/// </summary>
		bool bIsCheating1x;
		int iCheat1xIndex;

        bool bIsCheating2x;
		int iCheat2xIndex;
		
		bool bIsCheating3x;
		int iCheat3xIndex;
		
		bool bIsCheating4x;
		int iCheat4xIndex;
		
		bool bIsCheating5x;
		int iCheat5xIndex;

		/// <summary>
		/// Multiplier handed to fsPicksBonus.AddBonus each spin; -1 means no multiplier is forced.
		/// </summary>
		int iCheatMultiplier;

        #endregion
        #region InitVariables

        /// <summary>
        /// Counts bonus-landing animations played this spin; it is the 1-based index into the
        /// anticipation samples, so the first landing plays sample 0.
        /// </summary>
        int _temp;
        /// <summary>
        /// Running count of bonus symbols (index 11) on reels that have already landed this spin;
        /// CheckForBonusLanding reads it before adding the landed reel's count.
        /// </summary>
        int iNumberOfBonusSymbols;
        /// <summary>
        /// Bonus symbols counted from the reel strips before the reels land; four or more starts
        /// the pre-cog anticipation on base spins.
        /// </summary>
        int m_nBonusCount;

		/// <summary>
		/// Multiplier chosen in the free-spin pick. Besides scaling payouts it selects the
		/// multiplier wild artwork as tile 12 + multiplier - 1, so a 3x multiplier uses tile 14.
		/// </summary>
		int iCurrentMultiplier;

        /// <summary>
        /// Tint applied to the free-game foreground reel frame in CalibrateFreeSpins.
        /// </summary>
        PhantomColor pColor_FreeGameBgColor;

        /// <summary>
        /// Locked-wild grid indexed [reel][row] with rows 1 to 3; row 0 is allocated but no loop
        /// reads or writes it.
        /// </summary>
        bool[][] bLockedSymbols;
        /// <summary>
        /// Overlay sprite per locked-wild cell, indexed like bLockedSymbols.
        /// </summary>
        PhantomSprite[][] pSprites_lockedSymbols;
        /// <summary>
        /// Per reel, whether the full-reel wild expansion has already played in the current
        /// free-spin round; CalibrateFreeSpins resets it, and it also mutes that reel's ordinary
        /// stop sound.
        /// </summary>
        bool[] bReelAlreadyPlayedFlame;

		HydraVelranexAssetMap pAssetMap_Velranex;
		ButterflySwordHDAssetMap assetMap_BFS;
        /// <summary>
        /// Free-spin multiplier pick. It is built in InitPostAssetVariables because it needs the
        /// math model and reel set 0.
        /// </summary>
        public ButterflySwordHDFSPick fsPicksBonus;

		// Stored Visual Elements

		HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// Free-spin copy of the 17 symbol definitions, built in InitSymbolLists with its own
		/// render flags.
		/// </summary>
		HydraSymbol[] pSymbols_Free;
        /// <summary>
        /// Symbols of the winning line currently shown; their AE animations are cleared before the
        /// next line is shown.
        /// </summary>
        List<HydraSymbol> ListOfWiningSymbols;

        /// <summary>
        /// Counts the free-spin total up on pSprite_TallyFont during the transition out; UpdateGame
        /// can finish it early through FSTallySkillStop.
        /// </summary>
        CreditAccumulator tallyCreditAccumulator;
        /// <summary>
        /// Keeps UpdateTransOutBonus from calling CalibrateNormalSpins more than once per
        /// transition out.
        /// </summary>
        bool bIsNormalSpinsCalibrated;

        PhantomSprite pSprites_PickCard_InfoMessage;
        PhantomSprite pSprites_PickCard_JackpotTexture;

        PhantomSprite pSprites_PickCardOutro_Jackpot_Type;
        PhantomSprite pSprites_PickCardOutro_Congo;
        PhantomSprite pSprites_PickCardOutro_Won;
        PhantomSprite pSprites_PickCardOutro_WonTextBKG;
        PhantomSprite pSprites_PickCardOutro_BlackTint;

        PhantomSprite pSprite_ReelPlateBG;
        PhantomSprite pSprite_ReelPlateFG;
        PhantomSprite pSprite_ReelFrameBG;
        PhantomSprite pSprite_ReelFrameFG;
        PhantomSprite pSprite_ReelFrameFGLine;
        PhantomSprite pSprite_ReelFrameFGOriginal;

        PhantomSprite pSprite_PickCard_Winner;
        PhantomSprite pSprite_PickCard_Match_Suit_Shine;
        PhantomSprite pSprite_PickCard_MatchAnim;
        PhantomSprite pSprites_PickCard_Jackpot_Type;
        PhantomSprite pSprites_PickCard_FindSuit_Icon_Onscreen;
        PhantomSprite[] pSprites_PickCard_SuitIcons_Onscreen;

        PhantomSprite pSprite_FSPickPickInstructions;
        PhantomSprite pSprite_FSRemaningCountText;

        PhantomSprite pSprite_PickCardPrizeMatchSuit;
        PhantomSprite pSprite_TransOutTimer;

        /// <summary>
        /// Each of these arrays holds one sprite per reel; the sprite is moved onto the triggering
        /// symbol's cell before it plays.
        /// </summary>
        PhantomSprite[] pSprite_BonusLandingAnticipation;
        PhantomSprite[] pSprite_BonusHitAnim;
        PhantomSprite[] pSprites_WildExpand;
        PhantomSprite[] pSprite_ParticleWildStack;
        PhantomSprite[] pSprites_PaylineMatch;
        PhantomSprite[] pSprites_WildPaylineMatch;
        PhantomSprite[] pSprites_WildPaylineMatchFG;

        PhantomSprite[] pSprites_FSPickUnpickedOverlays;
        PhantomSprite pSprite_FSPickBackground;

        PhantomSprite pSprite_FiveOfAKind;
        PhantomSprite pSprite_TransOut_Begining;
        PhantomSprite pSprite_TransOut_Outro;
        PhantomSprite pSprites_LastFS;
        PhantomSprite pSprite_ReelFrameAnticipation;
        PhantomSprite pSprite_ReelFrameAnticipParticle;
        PhantomSprite pSprite_BonusTimer;
        PhantomSprite pSprite_FSTallyTimer;
        /// <summary>
        /// Indexed [side, state]: side 0 left and 1 right, state 0 normal and 1 winning as stated
        /// in CalibrateNormalSpins.
        /// </summary>
        PhantomSprite[,] pSprites_Progressive_Jackpot;

        /// <summary>
        /// Left meter multipliers, taken from jackpot values 0 and 2; the displayed amount is
        /// multiplier times bet per line.
        /// </summary>
        int[] i64LeftProgressiveMultipliers = new int[2];
        /// <summary>
        /// Right meter multipliers, taken from jackpot values 1 and 3.
        /// </summary>
        int[] i64RightProgressiveMultipliers = new int[2];

        /// <summary>
        /// Each infotext alternates two entries per side, and its transition callback rewrites that
        /// side's meter text and artwork.
        /// </summary>
        HydraInfotext pInfotext_LeftProgressive;
		HydraInfotext pInfotext_RightProgressive;
        PhantomSprite pSprite_LeftProgressiveText;
        PhantomSprite pSprite_RightProgressiveText;

		PhantomSprite pSprite_TallyFont;

        #endregion

		#region InitCode


        /// <summary>
        /// Nothing is set up here; the Init* overrides do all the setup once the base class calls
        /// them.
        /// </summary>
        public ButterflySwordHDSlotGame()
		{
		}

        /// <summary>
        /// Allocates the arrays and sprites that later init steps write into or reconfigure. It
        /// runs from InitPreAssetVariables so everything exists before any asset-dependent step.
        /// </summary>
        void InitDeclareVariable() {
            // 17 symbol types, indices 0 to 16; index 0 is the wild, 11 the bonus scatter, and 12
            // to 16 the multiplier wild artwork.
            pSymbols_Main = new HydraSymbol[17];
            pSymbols_Free = new HydraSymbol[17];
            ListOfWiningSymbols = new List<HydraSymbol>();
            pSprite_ReelFrameBG = new PhantomSprite();
            pSprite_ReelFrameFG = new PhantomSprite();
            pSprite_ReelFrameFGLine = new PhantomSprite();
            pSprite_ReelFrameFGOriginal = new PhantomSprite();
            pSprite_PickCardPrizeMatchSuit = new PhantomSprite();
            pSprites_Progressive_Jackpot = new PhantomSprite[2, 2];
            pSprite_BonusLandingAnticipation = new PhantomSprite[5];
            pSprite_BonusHitAnim = new PhantomSprite[5];
            pSprites_WildExpand = new PhantomSprite[5];
            pSprite_ParticleWildStack = new PhantomSprite[5];
            pSprites_PaylineMatch = new PhantomSprite[5];
            pSprites_WildPaylineMatch = new PhantomSprite[5];
            pSprites_WildPaylineMatchFG = new PhantomSprite[5];
            pSprite_ReelFrameAnticipation = new PhantomSprite();
            pSprite_ReelFrameAnticipParticle = new PhantomSprite();
            pSprite_FSRemaningCountText = new PhantomSprite();
            pSprite_TallyFont = new PhantomSprite();
            pSprite_BonusTimer = new PhantomSprite();
            pSprite_FSTallyTimer = new PhantomSprite();
            pSprites_LastFS = new PhantomSprite();
            pSprite_FiveOfAKind = new PhantomSprite();
            pSprite_TransOutTimer = new PhantomSprite();
            // RGBA components in the 0 to 1 range, with alpha 0.65.
            pColor_FreeGameBgColor = new PhantomColor(0.5647059f, 0.19607843f, 0.7411765f, 0.65f);
            //Defining number of bonus symbols on first spin to zero.
            iNumberOfBonusSymbols = 0;
            m_nBonusCount = 0;
        }

        /// <summary>
        /// Replaces the base math model with the game's own. It reads from assetMap_BFS, so
        /// InitAssetBundles must already have run.
        /// </summary>
        public override void InitMathModel()
		{
			base.InitMathModel();

			mathModel = new ButterflySwordHDMathModel();
			// The loader has to be attached before InitMathVars so the variables are read from
			// this game's math data.
			mathModel.SetMathLoader(assetMap_BFS.pMathLoader);

			mathModel.InitMathVars();
		}

        /// <summary>
        /// Sets up the payline and bet variables before the assets are loaded.
        /// </summary>
        public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

            // 30 paylines, and every one of them is bet.
            m_iNumberOfPaylines = 30;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
			// Bet per line starts at the shared default and can change later through
			// SetBetPerLine.
			m_iBetPerLine = 		   SlotGame.CONFIG_defaultBetPerLine;

            // Allocation happens here so InitSymbolLists and InitPhantomSprites can fill the
            // arrays.
            InitDeclareVariable();
        }
        /// <summary>
        /// Runs after assets and reel sets exist: builds the multiplier pick, splits the jackpot
        /// values between the two meters, and clears the locked-wild state.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Jackpot values indexed 0 to 3; the card pick indexes the same array by prize suit.
            int[] i64ProgressiveValue = GetProgreesiveJackpotValues();
            // Needs reel set 0 from pListReelSets, so InitReelSets must have run first.
            // CheckPayoutStatus is passed in as a delegate.
            fsPicksBonus = new ButterflySwordHDFSPick(assetMap_BFS, (ButterflySwordHDMathModel)mathModel, pListReelSets.At(0), CheckPayoutStatus, bInstaSpinsEnabled);
            // The infotext index (0 or 1) selects within each pair, so the left meter alternates
            // values 0 and 2 and the right meter values 1 and 3.
            i64LeftProgressiveMultipliers[0] = i64ProgressiveValue[0];
            i64LeftProgressiveMultipliers[1] = i64ProgressiveValue[2];
            i64RightProgressiveMultipliers[0] = i64ProgressiveValue[1];
            i64RightProgressiveMultipliers[1] = i64ProgressiveValue[3];

            bReelAlreadyPlayedFlame = new bool[5];
            bLockedSymbols = new bool[5][];
            pList_DevilsPickemRemainsUnpicked = new PhantomArrayList<bool>();

            // Only rows 1 to 3 are cleared; row 0 keeps the default false.
            for (int reelID = 0; reelID < 5; reelID++)
            {
                bReelAlreadyPlayedFlame[reelID] = false;
                bLockedSymbols[reelID] = new bool[4];

                for (int symPos = 1; symPos <= 3; symPos++)
                {
                    bLockedSymbols[reelID][symPos] = false;
                }
            }

            // Starts empty; InitFSPickBonus fills it with four cards.
            pList_FSPickPickems = new PhantomArrayList<HydraPickemObject>();
        }

        /// <summary>
        /// Loads the game's asset maps from the loaded asset bundles.
        /// </summary>
        /// <param name="pLoadedBundles"></param>
        /// <param name="stageWidth"></param>
        /// <param name="stageHeight"></param>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// Both bundle keys must be present: the dictionary indexer throws KeyNotFoundException
			// for a missing key.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// load game AssetMap
			assetMap_BFS = new ButterflySwordHDAssetMap(pLoadedBundles["ButterflySwordHD.unity3d"], stageWidth, stageHeight);

            // Shared bundle that supplies the celebration particles used in InitCelebrations.
            pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);

        }

        /// <summary>
        /// Builds both 17-symbol lists with the same tiles and pays from the math model, then sets
        /// the wild, bonus and render flags.
        /// </summary>
        protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			int iLoop;
			// Rect 8 gives the symbol cell size shared by every symbol.
			PhantomRect pCoords = assetMap_BFS.pCoordLoader.GetNewRect(8);
			for (iLoop = 0; iLoop < 17; iLoop++)
			{
                HydraSymbol pSymbol = new HydraSymbol(iLoop, assetMap_BFS.pAnimTilemap_BG_Symbols[iLoop], pCoords.w, pCoords.h);

                pSymbol.SetSymbolPay(((ButterflySwordHDMathModel)mathModel).GetHydraSymbolPays(iLoop));

                pSymbols_Main[iLoop] = pSymbol;
			}

            // Second pass builds separate objects so flags set on one list do not touch the other.
            for (iLoop = 0; iLoop < 17; iLoop++)
            {
                HydraSymbol pSymbol = new HydraSymbol(iLoop, assetMap_BFS.pAnimTilemap_BG_Symbols[iLoop], pCoords.w, pCoords.h);

                pSymbol.SetSymbolPay(((ButterflySwordHDMathModel)mathModel).GetHydraSymbolPays(iLoop));

                pSymbols_Free[iLoop] = pSymbol;
            }

            // Symbol 0 is flagged wild; symbol 11 is flagged bonus and scatter, and that is the
            // index the free-spin trigger and anticipation code count.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[0].SetRenderBehavior(true, true);
            pSymbols_Main[1].SetRenderBehavior(true, true);
            pSymbols_Main[2].SetRenderBehavior(true, true);
            pSymbols_Main[3].SetRenderBehavior(true, true);
            pSymbols_Main[4].SetRenderBehavior(true, true);
            pSymbols_Main[11].SetRenderBehavior(true, true);
            pSymbols_Main[11].SetIsBonusSymbol(true);
            pSymbols_Main[11].SetIsScatterSymbol(true);

			pSymbols_Free[1].SetRenderBehavior(true, true);
            pSymbols_Free[2].SetRenderBehavior(true, true);
            pSymbols_Free[3].SetRenderBehavior(true, true);
            pSymbols_Free[4].SetRenderBehavior(true, true);
        }

        /// <summary>
        /// Creates every sprite from the asset map. Most start at fade 0 and are faded in later
        /// through their action queues; only the reel plates, the base frame, the meter textures
        /// and a few animations start visible.
        /// </summary>
        public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

            int iLoop;

			// Base and free-spin reel plates. spriteReelPlate points at whichever one is current,
			// and the two Calibrate methods swap it.
			pSprite_ReelPlateBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BG_ReelPlate, assetMap_BFS.pCoordLoader.GetRect(1).Center(), ONE);
			pSprite_ReelPlateFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_FG_ReelPlate, assetMap_BFS.pCoordLoader.GetRect(1).Center(), ONE);
            spriteReelPlate = pSprite_ReelPlateBG;

			// Cloned compositions give each sprite its own playback state, separate from the asset
			// map's copy.
			pSprite_TransOut_Begining = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BG_FSPickCard_Intro.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);
            pSprite_TransOut_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_FS_Outro.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);

            // Meter texts start empty; ChangeLeftProgressiveText and ChangeRightProgressiveText
            // fill them.
            pSprite_LeftProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMap_BFS.pFont_Progressive, assetMap_BFS.pCoordLoader.GetRect(10).Center(), 1f, string.Empty, 1f);
            pSprite_RightProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMap_BFS.pFont_Progressive, assetMap_BFS.pCoordLoader.GetRect(12).Center(), 1f, string.Empty, 1f);

			pSprite_FSRemaningCountText = PhantomSpriteFactory.CreateFontSprite(assetMap_BFS.pFont_FS_Count, assetMap_BFS.pCoordLoader.GetRect(29).Center(),0f, string.Empty, 1f);

			pSprite_ReelFrameBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BG_ReelFrame.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ONE);
			pSprite_ReelFrameFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_FG_ReelFrame.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(),ZERO);
			pSprite_ReelFrameFGOriginal = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_FG_ReelFrame.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);

			// Anticipation frame and particle share the centre of rect 0.
			pSprite_ReelFrameAnticipation 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGFS_PreCogAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ONE);
            pSprite_ReelFrameAnticipParticle    = PhantomSpriteFactory.CreateParticleSprite(assetMap_BFS.pParticle_PreCogParticle, assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO, true, true);
            // Layer 20 of the anticipation composition is replaced with the particle sprite so the
            // two play as one. The particle is still cleared and faded on its own in
            // Start/StopReelFramePreCogAnticipation.
            pSprite_ReelFrameAnticipation.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(20, pSprite_ReelFrameAnticipParticle, false);

			pSprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGFS_FiveOfaKind.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ONE);
			
			pSprites_LastFS = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_LastFG, assetMap_BFS.pCoordLoader.GetRect(31).Center(), ZERO);

			// Tally text starts hidden. Its width is capped to rect 32, and CreditAccumulator
			// writes the counting amount into it.
			pSprite_TallyFont.CreateFromText(string.Empty, assetMap_BFS.pFont_Outro);
			pSprite_TallyFont.SetMidPosition(assetMap_BFS.pCoordLoader.GetMidPoint(32));
			pSprite_TallyFont.SetDrawWithinWidth(assetMap_BFS.pCoordLoader.GetRect(32).w);
			pSprite_TallyFont.SetFadeLevel(0.0f);
			tallyCreditAccumulator = new CreditAccumulator(pSprite_TallyFont);
			// The tally shows abbreviated money strings, in cash or credits according to
			// ShowAsCash.
			tallyCreditAccumulator.SetUsesAbbreviatedMoneyString(true);
			tallyCreditAccumulator.ShowAsCash = ShowAsCash;


            // Progressive Jackpot
            for (int i = 0; i < 2; i++)
            {
                // Both states of a side sit at the same point, so only one should be visible at a
                // time.
                for (int j = 0; j < 2; j++)
                {
                    int iCoordNumber = (i == 0) ? 11 : 13; // This is our Left and Right Coordinates respectively for our Texture to be seated.
                    PhantomPoint pCoords = assetMap_BFS.pCoordLoader.GetMidPoint(iCoordNumber);
                    pSprites_Progressive_Jackpot[i, j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_JackpotMeter[i, j], pCoords, ONE);
                }
            }

            // One set of per-reel effects for each of the five reels, all starting hidden at rect
            // 0 until moved onto a symbol.
            for (iLoop = 0; iLoop < 5; iLoop++)
            {
                pSprite_BonusLandingAnticipation[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGSym_Scatter_LandingAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO);
                pSprite_BonusHitAnim[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGSym_Scatter_HitAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO);
                pSprites_WildExpand[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGFSSym_Wild_StackAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO);
                pSprite_ParticleWildStack[iLoop] = PhantomSpriteFactory.CreateParticleSprite(assetMap_BFS.pParticle_WildStack.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO, true, true);
                // Layer 4 of the wild stack composition is replaced with that reel's particle
                // sprite.
                pSprites_WildExpand[iLoop].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ParticleWildStack[iLoop], false);

                pSprites_WildPaylineMatch[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGSym_Wlid_NormalAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO);
                // Tile 12 artwork is the default here; InitTransInBonus rebuilds these sprites
                // with the chosen multiplier's artwork.
                pSprites_WildPaylineMatchFG[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_WildAnimFG[12].Clone(), assetMap_BFS.pCoordLoader.GetRect(0).Center(), ZERO);

                pSprites_PaylineMatch[iLoop] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BGFSSym_PaylineMatchAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);
                // Layer 8 of each payline match composition becomes a new particle sprite that
                // starts at fade 1 inside the composition.
                pSprites_PaylineMatch[iLoop].GetAEComp().ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(assetMap_BFS.pParticle_PaylineMatchAnim.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ONE, true, true), false);

            }

            // One overlay per cell over rows 1 to 3, placed at reel set 0's symbol positions;
            // InitTransInBonus rebuilds them with the multiplier artwork.
            pSprites_lockedSymbols = new PhantomSprite[5][];
            for (iLoop = 0; iLoop < 5; iLoop++) {
                pSprites_lockedSymbols[iLoop] = new PhantomSprite[4];
                for (int j = 1; j <= 3; j++) {
                    pSprites_lockedSymbols[iLoop][j] = new PhantomSprite();
                    pSprites_lockedSymbols[iLoop][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_WildAnimFG[12].Clone(), new PhantomPoint(), ONE);
                    pSprites_lockedSymbols[iLoop][j].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(iLoop, j));
                    // Overlays stay hidden until ResetSpinBasedVariables shows those of locked
                    // cells during free spins.
                    pSprites_lockedSymbols[iLoop][j].SetFadeLevel(ZERO);
                }
            }

			pSprite_FSPickMeterText = new PhantomSprite();
			pSprite_FSPickMeterTextOutro = new PhantomSprite();
			
            //FSPICK build METER UP (Outro)
			pSprite_FSPickMeterTextOutro = PhantomSpriteFactory.CreateFontSprite(assetMap_BFS.pFont_JackPotFont, assetMap_BFS.pCoordLoader.GetRect(48).Center(),1.0f, string.Empty, 1f);
			pSprite_FSPickMeterTextOutro.SetDrawWithinWidth(assetMap_BFS.pCoordLoader.GetRect(46).w);
			pSprite_FSPickMeterTextOutro.SetFadeLevel(0.0f);
			
            //FSPICK build METER UP
			pSprite_FSPickMeterText = PhantomSpriteFactory.CreateFontSprite(assetMap_BFS.pFont_JackPotFont, assetMap_BFS.pCoordLoader.GetRect(46).Center(), ONE, string.Empty, ONE);
			pSprite_FSPickMeterText.SetDrawWithinWidth(assetMap_BFS.pCoordLoader.GetRect(46).w);
			pSprite_FSPickMeterText.SetFadeLevel(ZERO);
			
            //FSPICK BG
			pSprite_FSPickBackground = new PhantomSprite();
			// Card pick background, hidden until EnterFSPickTransIn fades it in.
			pSprite_FSPickBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_BG_PickCard.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);
			
			//FSPICK are Unpicked Clouded BG
			pSprites_FSPickUnpickedOverlays = new PhantomSprite[4];
			// Four grey overlays, one per card slot at coordinates 39 to 42, scaled to cover a
			// card; EnterFSPickRevealAll fades those of unpicked cards to 0.75.
			for (int i = 0; i < pSprites_FSPickUnpickedOverlays.Length; i++)
			{
				pSprites_FSPickUnpickedOverlays[i] = new PhantomSprite();
				pSprites_FSPickUnpickedOverlays[i].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
				pSprites_FSPickUnpickedOverlays[i].SetMidPosition(assetMap_BFS.pCoordLoader.GetMidPoint(39+i));
				pSprites_FSPickUnpickedOverlays[i].SetFadeLevel(0.0f);
				pSprites_FSPickUnpickedOverlays[i].SetXScale(3.2f);
				pSprites_FSPickUnpickedOverlays[i].SetYScale(4.35f);
			}

			//FSPICK Suit Icons
            pSprites_PickCard_SuitIcons_Onscreen = new PhantomSprite[3];
            // Placeholders only; EnterFSPickTransIn recreates the three suit icons for the actual
            // prize suit at coordinates 43 to 45.
            for (int i = 0; i < pSprites_PickCard_SuitIcons_Onscreen.Length; i++)
            {
                pSprites_PickCard_SuitIcons_Onscreen[i] = new PhantomSprite();
            }

            //FSPICK Find Suit Text icon
            pSprites_PickCard_FindSuit_Icon_Onscreen = new PhantomSprite();
			
			//FSPICK Current Jackpot Text Icon.
			pSprites_PickCard_Jackpot_Type = new PhantomSprite();

            //FSPICK Chances Remaining
            pSprite_FSPickPickInstructions = new PhantomSprite();
			// Starts on the two-chances texture; PopInPickInstructions switches to one chance
			// after the first pick.
			pSprite_FSPickPickInstructions = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Chances_Two, assetMap_BFS.pCoordLoader.GetRect(38).Center(),ZERO);
			
			//FSPICK FG Line Texture
			pSprite_ReelFrameFGLine = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_FGLine, assetMap_BFS.pCoordLoader.GetRect(9).Center(),ZERO);
			
			//PICK CARD OUTRO STATE
			pSprites_PickCardOutro_Jackpot_Type = new PhantomSprite();
            pSprites_PickCard_InfoMessage = new PhantomSprite();
            pSprites_PickCard_JackpotTexture = new PhantomSprite();
            pSprites_PickCardOutro_Congo = new PhantomSprite();
            pSprites_PickCardOutro_Won = new PhantomSprite();
            pSprites_PickCardOutro_WonTextBKG = new PhantomSprite();
            pSprites_PickCardOutro_BlackTint = new PhantomSprite();


            // TRANS TO/IN NORMAL OUT
            pSprites_PickCard_InfoMessage = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_InfoMessage, assetMap_BFS.pCoordLoader.GetRect(33).Center(),ZERO);
			pSprites_PickCard_JackpotTexture = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_IconJackpotText, assetMap_BFS.pCoordLoader.GetRect(37).Center(),ZERO);

			// iFSPickPrizeSuit still holds its default of 0 here; EnterFSPickTransOut recreates
			// this sprite with the real prize suit before it is shown.
			pSprites_PickCardOutro_Jackpot_Type = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Suit_IconsOutro[iFSPickPrizeSuit], assetMap_BFS.pCoordLoader.GetRect(47).Center(),ZERO);
			pSprites_PickCardOutro_Congo = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_OutroCong, assetMap_BFS.pCoordLoader.GetRect(50).Center(),ZERO);
            pSprites_PickCardOutro_Congo.SetScale(2f);
            pSprites_PickCardOutro_Won = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_OutroWon, assetMap_BFS.pCoordLoader.GetRect(49).Center(),ZERO);
            pSprites_PickCardOutro_Won.SetScale(2f);
			pSprites_PickCardOutro_WonTextBKG = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_OutroFontBkg, assetMap_BFS.pCoordLoader.GetRect(48).Center(),ZERO);
			pSprites_PickCardOutro_WonTextBKG.SetXScale(10.0f);
			// A plain coloured box scaled by 200 serves as a full-screen tint; the winning outro
			// fades it to 0.5.
			pSprites_PickCardOutro_BlackTint = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, assetMap_BFS.pCoordLoader.GetRect(1).Center(),ZERO);
			pSprites_PickCardOutro_BlackTint.SetScale(200f);
			
			pSprite_PickCard_Match_Suit_Shine = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_PickCard_Match_Suit_Shine.Clone(), assetMap_BFS.pCoordLoader.GetRect(36).Center(), ZERO);
			pSprite_PickCard_Winner = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_PickCard_Winner.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);
			pSprite_PickCard_MatchAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_PickCard_Match.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), ZERO);
			// Layer 8 of the match animation becomes a particle sprite so the burst plays with it.
			pSprite_PickCard_MatchAnim.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(assetMap_BFS.pParticle_PickCard_Match.Clone(), assetMap_BFS.pCoordLoader.GetRect(1).Center(), 1.0f, true, true), false);

		}

		/// <summary>
		/// Sets up the game's celebration manager: count-up ramp, free-spin sounds, four tier
		/// thresholds, particles for tiers 1 to 3 and the big-win animation on tier 3.
		/// </summary>
		public override void InitCelebrations() {
            base.InitCelebrations();

            // Win amounts pair by index with countupDurations (nine entries each): a win at the 97
            // step gets 4381 ms of count-up, the top step 160922 ms.
            var winAmountsForRamp = new[] { 0,      25,     41,     97,     161,    241,    520,    1250,    10000000 };

            var countupDurations = new[] { 959.0f, 2180.0f, 2600.0f, 4381.0f, 9710.0f, 26200.0f, 34930.0f, 80172.0f, 160922.0f };

            pSlotCelebrationManager = new ButterflySwordHDCelebrations(ShowAsCash, assetMap_BFS);


            pSlotCelebrationManager.InitBaseSamples(assetMap_BFS.pSamples_Bangups);

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmountsForRamp, countupDurations);

            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_BFS.pSample_FGLoop, assetMap_BFS.pSample_FG_CreditBangup, assetMap_BFS.pSample_FG_CreditStopStinger);
            // Threshold values for tiers 0 to 3: 0, 10, 25 and 75.
            pSlotCelebrationManager.SetThreshold(0, 0.0f);
            pSlotCelebrationManager.SetThreshold(1, 10.0f);
            pSlotCelebrationManager.SetThreshold(2, 25.0f);
            pSlotCelebrationManager.SetThreshold(3, 75.0f);

            // Tiers 1 and 2 share the coin particles, and tier 3 adds gems.
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Velranex.pParticle_GlowCoins, 1);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Velranex.pParticle_GlowCoins, 2);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Velranex.pParticle_GlowCoinsAndGems, 3);

            // The tier particle systems loop, with 2000 ms delay for tier 1 and 2500 ms for tiers
            // 2 and 3.
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000.0f);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500.0f);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500.0f);


            ((ButterflySwordHDCelebrations)pSlotCelebrationManager).AttachCoordLoader(assetMap_BFS.pCoordLoader);
            ((ButterflySwordHDCelebrations)pSlotCelebrationManager).AddMainAreaAnimatingAEComposition(assetMap_BFS.pAEComp_BGFS_BigWinIntro,
                                                                                                        assetMap_BFS.pAEComp_BGFS_BigWinLoop,
                                                                                                        assetMap_BFS.pAEComp_BGFS_BigWinoutro,
                                                                                                        assetMap_BFS.pCoordLoader.GetMidPoint(1), 3);

        }

        public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			// our symbol shape / color data changes, from the previous base sizes, so lets override
			pPaylineConfigData = assetMap_BFS.paylineConfigData;
		}

		/// <summary>
		/// Both sets use pSymbols_Main and the same payline data and differ only in reel
		/// probabilities. Set 0 is added first, so pListReelSets.At(0) is base and At(1) is free
		/// spins.
		/// </summary>
		protected override void InitReelSets()
		{
			InitReelSet(0, m_iBetPerLine, pSymbols_Main,
				pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((ButterflySwordHDMathModel)mathModel).GetReelProbsForSet(0));

			InitReelSet(1, m_iBetPerLine, pSymbols_Main,
				pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((ButterflySwordHDMathModel)mathModel).GetReelProbsForSet(1));
		}

		/// <summary>
		/// Builds one five-reel set, wires this class's callbacks into it, and appends it to
		/// pListReelSets; the order of calls decides each set's list index.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet pReelSet;
			int iLoop = 0;
			// Only set 0 starts active, visible and broadcasting line info.
			bool bActive = (iSetID == 0);
			pReelSet = new HydraReelSet(ShowAsCash);

			// Landed events, the payout multiplier and the per-line multiplier test all come back
			// into this class through these delegates.
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.AttachPaylineUsesMultiplierForPayoutDelegate(PaylineUsesMultiplierForPayout);
			pReelSet.SetReelSetID(iSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.SetUseConstantPaylineCycleRate(false);
			
			for (iLoop = 0; iLoop < 5; iLoop++)
			{
				// Each reel shows 3 rows, uses its own probability strip and takes its rect from
				// GetRectForReel.
				HydraSlotReel pReel = new HydraSlotReel (iLoop, symbols, reelProbs [iLoop], 3, GetRectForReel(iLoop), true);
                // Secondary clip spans the reel's full height from x 0 with width 1.
                pReel.SetSecondaryClipRect(new PhantomRect(0, GetRectForReel(iLoop).y, 1, GetRectForReel(iLoop).h));
                pReelSet.Add (pReel);
			}
			
			pReelSet.SetIsActive(bActive);
			pReelSet.SetIsVisible(bActive);
            pReelSet.SetDoBroadcastLineInfo(bActive);
			
			// Only the inactive (free-spin) set gets the encouragement message.
			if (!bActive)
			{
				pReelSet.SetEncouragementMessage("Bonus Reels in Play!");
			}
			
			// Init runs after every reel and setting has been attached.
			pReelSet.Init();
			
			pListReelSets.Add(pReelSet);
		}

        /// <summary>
        /// Reads the chosen multiplier, then rewrites the current reel set's symbol lists: every
        /// wild or multiplier wild (indices 0 and 12 to 16) becomes a new index-0 wild that pays
        /// like symbol 0 but draws tile 12 + multiplier - 1. For example, a 2x multiplier gives
        /// every wild tile 13.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
            iCurrentMultiplier = fsPicksBonus.GetSelectedMultiplier();
            // The set comes from GetAppropriateReelSetID, so which list is rewritten depends on
            // IsDoingFreeSpins at this moment.
            HydraReelSet set = pListReelSets[GetAppropriateReelSetID()];
            //here we use wilds and multiplier and create the wild reels again here for our usage.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < set.GetReel(i).pListSymbols.Length; j++)
                {
                    HydraSymbol currentSymbol = set.GetReel(i).pListSymbols[j];
                    //if this symbol is a wild or a multiplier wild.
                    if (currentSymbol.GetIndex() == 12 ||
                        currentSymbol.GetIndex() == 0 ||
                        currentSymbol.GetIndex() == 13 ||
                        currentSymbol.GetIndex() == 15 ||
                        currentSymbol.GetIndex() == 14 ||
                        currentSymbol.GetIndex() == 16)
                    {
                        PhantomRect pCoords = assetMap_BFS.pCoordLoader.GetRect(8);
                        HydraSymbol pSymbol = new HydraSymbol(0, assetMap_BFS.pAnimTilemap_BG_Symbols[12 + iCurrentMultiplier - 1], pCoords.w, pCoords.h);
                        pSymbol.SetWildBehavior(true, true);
                        pSymbol.SetRenderBehavior(true, true);
                        pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
                        // Writes into the reel's own symbol array, so the change lasts for every
                        // following spin on that reel until ResetAnimAfterCompletingFG rewrites
                        // it.
                        set.GetReel(i).pListSymbols[j] = pSymbol;
                    }
                }
            }
        }

        /// <summary>
        /// Reels 0 to 4 map to coordinate rects 3 to 7; any other ID gets a 1 by 1 rect at the
        /// origin.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
		{
			switch (iReelID)
			{
			case 0:
				return assetMap_BFS.pCoordLoader.GetNewRect(3);
			
			case 1:
				return assetMap_BFS.pCoordLoader.GetNewRect(4);
			
			case 2:
				return assetMap_BFS.pCoordLoader.GetNewRect(5);
			
			case 3:
				return assetMap_BFS.pCoordLoader.GetNewRect(6);
			
			case 4:
				return assetMap_BFS.pCoordLoader.GetNewRect(7);
			}

            return new PhantomRect(0, 0, 1, 1);
		}
		
		#endregion

		/// <summary>
		/// During free spins the overlays of locked cells are shown first, and then the per-spin
		/// counters and effects are reset for the new spin.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{

			if (IsDoingFreeSpins)
            {
                    for (int reelID = 0; reelID < 5; reelID++)
                    {
                        for (int symPos = 1; symPos <= 3; symPos++)
                        {
                            if (bLockedSymbols[reelID][symPos])
                            {
                                 pSprites_lockedSymbols[reelID][symPos].SetFadeLevel(1.0f);
                            }
                        }
                    }
            }
            #region ResetSpinBasedVariables
            base.ResetSpinBasedVariables();

            // The counter text is visible only in free spins and shows the remaining free-spin
            // count.
            SetTextFSCount(IsDoingFreeSpins ? 1 : 0,GetCurrentFreeSpinID().ToString());

            // Both bonus counters restart at 0 so landing checks and anticipation count only this
            // spin's symbols.
            iNumberOfBonusSymbols = 0;
	     	m_nBonusCount = 0;
            _temp = 0;
            if (!IsDoingFreeSpins)
			{
				// Bonus hit animations persist through free spins and are cleared only on base
				// spins.
				StopBonusHitAnimation();
			}
			StopWildExpansions();
			
			// -1 marks that no card-pick substate is active.
			iFSPickSubstate = -1;
			
			#endregion
		}
        #region ButterflySwordHD

        /// <summary>
        /// Updates the remaining-spins counter. When it reaches 0 during free spins, it also fades
        /// in the last-free-spin banner.
        /// </summary>
        private void SetTextFSCount(float fadeTo, string currentSpin)
        {
            float fQueueOpenTime = PhantomUtil.PhantomGetTimeMS();

            pSprite_FSRemaningCountText.SetFadeLevel(fadeTo);
            pSprite_FSRemaningCountText.SetText(currentSpin);
            if (GetCurrentFreeSpinID()==0 && IsDoingFreeSpins)
            {
                pSprites_LastFS.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);
            }
        }
        #endregion
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
		}

		#region InfotextCode
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();

			// Both infotexts get two entries that share one sprite, so they alternate indices 0
			// and 1, and each transition callback rewrites the meter with that index.
			pInfotext_LeftProgressive  = new HydraInfotext(1, 3);
			pInfotext_RightProgressive = new HydraInfotext(1, 3);

            // Both sides refresh on SPIN_ENDED.
            pInfotext_LeftProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
            // LEFT PROGRESSIVE
			PhantomSprite pSprite =  new PhantomSprite();
			
			pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(pSprite, ChangeTileLeft, DoNothing);
			pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(pSprite, ChangeTileLeft, DoNothing);

            pInfotext_RightProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
            // RIGHT PROGRESSIVE
            pSprite = new PhantomSprite();
			pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(pSprite, ChangeTileRight, DoNothing);
			pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(pSprite, ChangeTileRight, DoNothing);
		}

        /// <summary>
        /// Transition-in callback: shows tile iIndex and rewrites the left meter for the same
        /// index; it returns ZERO, like DoNothing for the out transition.
        /// </summary>
        private float ChangeTileLeft(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			pSprite.SetCurrentTile(iIndex);
			
			ChangeLeftProgressiveText(iIndex);

			return ZERO;
		}

        private void ChangeLeftProgressiveText(int iIndex)
        {
            long win = i64LeftProgressiveMultipliers[iIndex] * m_iBetPerLine;
            int progressiveMeterSide = 0;
            pSprite_LeftProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies
                                               (win,
                                                true,
                                                m_iBetPerLine >= 100,
                                                false,
                                                1,
                                                ShowAsCash));

            // Side 0 is the left meter; the artwork shown matches the amount just written.
            SetProgressiveAeComp(pSprites_Progressive_Jackpot[progressiveMeterSide, iIndex], progressiveMeterSide);
           
        }

        private float ChangeTileRight(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            pSprite.SetCurrentTile(iIndex);

            ChangeRightProgressiveText(iIndex);

            return ZERO;
        }

        private void ChangeRightProgressiveText(int iIndex)
        {
            long win = i64RightProgressiveMultipliers[iIndex] * m_iBetPerLine;
            int progressiveMeterSide = 1;

            pSprite_RightProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies
                                                 (win,
                                                  true,
                                                  m_iBetPerLine >= 100,
                                                  false,
                                                  1,
                                                  ShowAsCash));

            SetProgressiveAeComp(pSprites_Progressive_Jackpot[progressiveMeterSide, iIndex], progressiveMeterSide);
        }

        /// <summary>
        /// Hides both state sprites of one side, then in the base game shows and starts the
        /// requested one; during free spins every state of the side stays hidden.
        /// </summary>
        private void SetProgressiveAeComp(PhantomSprite pSprite, int side)
        {
            if (IsDoingFreeSpins)
            {
                for (int progressiveMeterState = 0; progressiveMeterState < 2; progressiveMeterState++)
                {
                    pSprites_Progressive_Jackpot[side, progressiveMeterState].SetFadeLevel(ZERO);
                }

                pSprite.SetFadeLevel(ZERO);
            }
            else
            {
                for (int progressiveMeterState = 0; progressiveMeterState < 2; progressiveMeterState++)
                {
                    pSprites_Progressive_Jackpot[side, progressiveMeterState].SetFadeLevel(ZERO);
                }

                pSprite.SetFadeLevel(ONE);
                pSprite.StartAnimation();
            }
        }

        /// <summary>
        /// Out-transition callback that changes nothing and returns ZERO.
        /// </summary>
        private float DoNothing(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			return ZERO;
		}

        /// <summary>
        /// Keeps both meters in step with the bet: after the base update, each side is rewritten
        /// for the index its infotext currently shows.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            // The refresh is skipped until the meter texts and infotexts have been created by the
            // init steps.
            if (pSprite_LeftProgressiveText != null && pSprite_RightProgressiveText != null && pInfotext_LeftProgressive != null && pInfotext_RightProgressive != null)
            {
                // have to override this so we can update our progressive infotext's when bet per line changes
                ChangeLeftProgressiveText(pInfotext_LeftProgressive.GetCurrentlyShownInfotextIndex());
                ChangeRightProgressiveText(pInfotext_RightProgressive.GetCurrentlyShownInfotextIndex());
            }
        }

		#endregion

		#region Anticipations

		/// <summary>
		/// Returns the index of the first active set among sets 0 and 1, or -1 when neither is
		/// active.
		/// </summary>
		int GetCurrentlyActiveSet()
		{
			int i = 0;
			for (i = 0; i < 2; i++)
			{
				if (pListReelSets.At(i).GetIsActive())
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Counts symbol type iSymbolType on rows 1 to 3 of one reel, giving 0 to 3.
		/// </summary>
		int GetNumOfSymbolsOnReel(int iSetID, int iReelID, int iSymbolType)
		{
			int j = 0;
			int iCount = 0;
			
            for (j = 1; j <= 3; j++)
			{
				if (GetSymbolImageIndex(iSetID, iReelID, j) == iSymbolType)
				{
					iCount++;
				}
			}
			
			return iCount;
		}

		/// <summary>
		/// Sums GetNumOfSymbolsOnReel over the five reels, giving 0 to 15.
		/// </summary>
		int GetTotalNumberOfSymbolsOnReels(int iSetID, int iSymbolType)
		{
			int i = 0;
			int iCount = 0;
			
            for (i = 0; i < 5; i++)
			{
				iCount += GetNumOfSymbolsOnReel(iSetID, i, iSymbolType);
			}
			
			return iCount;
		}
		
		/*
		 * This function will check to see if the situation is right for anticipation to occur on wild Stacks
		 * There must be at least 5 wilds on the screen
		 * There must be a single reel with more than 2 wilds and the total win has to be at least 5x the total bet
		 */
		bool ShouldAnticipateForWildStacks()
		{
			HydraReelSet pReelSet = GetAppropriateReelSet();
			
			int j = 0;
			
			// Symbol 0 is the wild.
			int iSymbolToAnticipateOn = 0;

            // Computed once before the loops; GetTotalBetAmount returns 40 times the bet per line.
            bool bTotalWinisBigEnough = (GetDummyTotalWinAmount() >= (5 * GetTotalBetAmount(true)));
			
			//check if there is more than 4 wilds on the screen
			if (GetTotalNumberOfSymbolsOnReels(pReelSet.GetReelSetID(), iSymbolToAnticipateOn) > 4)
			{
				// Returns on the first reel with three wilds when the win is large enough;
				// otherwise falls through to false.
				for (j = 0; j < 5; j++)
				{
					if (GetNumOfSymbolsOnReel(pReelSet.GetReelSetID(), j, iSymbolToAnticipateOn) > 2)
					{
						//there are more than 2 wilds on a reel, if the other condition is true then play
						if (bTotalWinisBigEnough)
						{
							return true;
						}
					}
				}
			}
			
			return false;
		}

		bool ShouldAnticipateFourOrMoreBonusSymbols()
		{
			// m_nBonusCount is filled by CountBonusSymbolBeforeReelLand, which
			// SetupPostSpinVariables calls just before this check.
			return m_nBonusCount >= 4;
		}

		/// <summary>
		/// Fades in the anticipation frame and particle, starts both, holds reel 0 via Stop(3300)
		/// and plays the butterfly sound, all queued at the current time.
		/// </summary>
		void StartReelFramePreCogAnticipation()
		{
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();

            // Queues are cleared first so an earlier queued fade-out cannot override the new
            // fade-in.
            pSprite_ReelFrameAnticipation.ClearActionsQueue();
			pSprite_ReelFrameAnticipation.QueueFade(fQueueTime, ZERO, ONE, ZERO);
			pSprite_ReelFrameAnticipation.QueueStartAnimation(fQueueTime);

            pSprite_ReelFrameAnticipParticle.ClearActionsQueue();
            pSprite_ReelFrameAnticipParticle.QueueFade(fQueueTime, ZERO, ONE, ZERO);
            pSprite_ReelFrameAnticipParticle.QueueStartAnimation(fQueueTime);

			HydraReelSet pBaseGameReelSet = GetAppropriateReelSet();
			//stop the first reel with the preCog Anticipation.
			pBaseGameReelSet.GetReel(0).Stop(3300);

            pSprite_ReelFrameAnticipation.QueuePlaySound(fQueueTime, assetMap_BFS.pSample_BFS_PreCog_Butterfly);
        }

        /// <summary>
        /// Fades both anticipation sprites out and stops them at once; DoSkillStop and
        /// PostSpinCleanup call it.
        /// </summary>
        void StopReelFramePreCogAnticipation()
		{
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();

            pSprite_ReelFrameAnticipation.ClearActionsQueue();
			pSprite_ReelFrameAnticipation.QueueFade(fQueueTime, ONE, ZERO, ZERO);
			pSprite_ReelFrameAnticipation.QueueStopAnimation(fQueueTime);

            pSprite_ReelFrameAnticipParticle.ClearActionsQueue();
            pSprite_ReelFrameAnticipParticle.QueueFade(fQueueTime, ONE, ZERO, ZERO);
            pSprite_ReelFrameAnticipParticle.QueueStopAnimation(fQueueTime);
        }

		/// <summary>
		/// Plays the wild stack on one reel, 350 ms from now, centred on row 2. It plays when the
		/// reel shows three of iWildSymbolId or when bPlayAnyway is set. Free spins queue the two
		/// locking-wild sounds and the base game queues the stack sound. A dummy action is then
		/// queued on the bonus timer at the animation start plus 750 ms, and
		/// UpdateSpinningReelsState holds until that action completes.
		/// </summary>
		void PlayWildExpansion(int iSetID, int iReelID, int iWildSymbolId, bool bPlayAnyway)
		{
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
			fQueueTime += 350;

            HydraReelSet pReelSet = pListReelSets.At(iSetID);
            // The three-symbol test runs on the set passed in, but the sprites are placed using
            // GetAppropriateReelSetID.
            if (pReelSet.GetNumberOfSymbolsOnReel(iReelID, iWildSymbolId) == 3 || bPlayAnyway)
			{
				pSprites_WildExpand[iReelID].QueueFade(fQueueTime, ZERO, ONE, ZERO);
				pSprites_WildExpand[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, 2));
				pSprites_WildExpand[iReelID].QueueStartAnimation(fQueueTime);
                //Free spins play the locking wild sounds, the base game plays the wild stack sound.
                if (IsDoingFreeSpins)
                {
                    pSprites_WildExpand[iReelID].QueuePlaySound(fQueueTime, assetMap_BFS.pSample_LockWildNoFlame[iReelID], false);
                    pSprites_WildExpand[iReelID].QueuePlaySound(fQueueTime, assetMap_BFS.pSample_LockingWildMultiplier[iReelID], false);
                }
                else
                {
                    pSprites_WildExpand[iReelID].QueuePlaySound(fQueueTime, assetMap_BFS.pSample_WildStack[iReelID], false);
                }

                pSprite_ParticleWildStack[iReelID].QueueFade(fQueueTime, ZERO, ONE, ZERO);
                pSprite_ParticleWildStack[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, 2));
                pSprite_ParticleWildStack[iReelID].QueueStartAnimation(fQueueTime);
                // Clearing the timer first means only the latest expansion's hold is kept.
                pSprite_BonusTimer.ClearActionsQueue();
                pSprite_BonusTimer.QueueDummyAction(fQueueTime + 750, ONE);
            }

		}

		/// <summary>
		/// Stops and hides the five-of-a-kind banner and all five reels' wild stack, particle,
		/// payline match and wild match effects.
		/// </summary>
		void StopWildExpansions()
		{
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_FiveOfAKind.QueueFade(fQueueTime, ONE, ZERO, ZERO);
            // Each per-reel array holds five sprites, so one loop covers them all.
            for (int i = 0; i < pSprites_WildExpand.Length; i++)
			{
				pSprites_WildExpand[i].ClearActionsQueue();
				pSprites_WildExpand[i].QueueStopAnimation(fQueueTime);
				pSprites_WildExpand[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);

                pSprite_ParticleWildStack[i].ClearActionsQueue();
				pSprite_ParticleWildStack[i].QueueStopAnimation(fQueueTime);
                pSprite_ParticleWildStack[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);

                pSprites_PaylineMatch[i].ClearActionsQueue();
                pSprites_PaylineMatch[i].QueueStopAnimation(fQueueTime);
                pSprites_PaylineMatch[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);
      
            
                pSprites_WildPaylineMatch[i].ClearActionsQueue();
                pSprites_WildPaylineMatch[i].QueueStopAnimation(fQueueTime);
                pSprites_WildPaylineMatch[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);


                pSprites_WildPaylineMatchFG[i].ClearActionsQueue();
                pSprites_WildPaylineMatchFG[i].QueueStopAnimation(fQueueTime);
                pSprites_WildPaylineMatchFG[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);
            }
		}

		#endregion
        #region AllBonusRelatedCodes

		/// <summary>
		/// For bonus ID 5, every scatter on rows 1 to 3 plays its loop animation,
		/// iFreeSpinWinOffset is recomputed and the alarm sound plays.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

		    if (GetCurrentBonusID() == 5) {
		        for (int i = 0; i < 5; i++) {
		            for (int j = 1; j <=3; j++) {
		                if (GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 11) {
		                    PlayPaylineLoopAnim(i, j, 11);
		                }
		            }
		        }
		        // The recomputed offset is later added to the free-spin total that the tally shows
		        // in InitTransOutBonus.
		        ForRealSetTheFreeSpinWinOffsetBecauseTheBaseWontTakeTheFeatureBetIntoAccount();
		        float fOpenQueueTime = PhantomUtil.PhantomGetTimeMS();
                pSprite_BonusTimer.QueuePlaySound(fOpenQueueTime, assetMap_BFS.pSample_ProgressiveAlarm);

			}
		}

	    /// <summary>
	    /// Builds a scatter line: every bonus symbol on rows 1 to 3 of the five reels becomes a
	    /// symbol of interest and a winning position, and winningSymbolCount becomes the number
	    /// found.
	    /// </summary>
	    private void SetTriggerBonusPayline(WinningLineInfo line, int reelSetId) {
            PhantomArrayList<HydraSymbol> hydraSymbols = new PhantomArrayList<HydraSymbol>();
            // RGBA in the 0 to 1 range.
            line.payboxColor = new PhantomColor(.98f, 0, .482f, 1);
            line.AddWinningSymbol(11);
            //Lets find where the bonus symbols are and store their position.
            for (int i = 0; i < 5; i++){
                for (int j = 1; j <= 3;j ++){
                    HydraSymbol currentSymbol = pListReelSets.At(reelSetId).GetHydraSymbolImage(i, j);
                    if (currentSymbol.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(i, j);
                        line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
                        hydraSymbols.Add(pListReelSets.At(reelSetId).GetHydraSymbolImage(i, j));
                    }
                }
	        }
            //and now everything is in line so store it in
            line.SetSymbolsInPayline(hydraSymbols);
            line.winningSymbolCount = hydraSymbols.Size();
        }

	    /// <summary>
	    /// Resets iFreeSpinWinOffset to 0, then adds creditsWon of every scatter-only dummy payline
	    /// on each active reel set, using the 40-times-line total bet.
	    /// </summary>
	    public void ForRealSetTheFreeSpinWinOffsetBecauseTheBaseWontTakeTheFeatureBetIntoAccount() {
	        iFreeSpinWinOffset = 0;
	        for (int i = 0; i < pListReelSets.Size(); i++)
	        {
	            if (pListReelSets.At(i).GetIsActive())
	            {
	                PhantomArrayList<WinningLineInfo> hydra =
	                    pListReelSets.At(i).GetDummyScatterOnlyPaylines
	                        (GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
	                for (int index = 0; index < hydra.Size(); index++) {
	                    iFreeSpinWinOffset += hydra.At(index).creditsWon;
	                }
	            }
	        }
	    }

		/// <summary>
		/// Calls run in this order: card pick (base game only), locking wilds (free spins),
		/// multiplier pick, free games trigger, five of a kind. Locking wilds are applied before
		/// the free games and five-of-a-kind checks read the reels, so forced wilds count in both.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
            // FSPick
			if (WillFSPickFeatureActivate())
			{
				// WillFSPickFeatureActivate returns false whenever reel set 1 is current.
				AddFSPickBonusToQueue(theQueue);
			}
            // Locked Wilds
            if (IsDoingFreeSpins)
            {
                // Applies and records locked wilds on reel set 1 before the later checks read it.
                SetLockingWilds();    
            }
            // FreeSpins multiplier pick
   			fsPicksBonus.AddBonus(theQueue, iCheatMultiplier);
			// A trigger also queues during free spins, since the check reads only the symbol
			// count.
			AddFreeGamesBonusToQueue(theQueue);

            //Five of a kind
			AddFiveOfAKindBonusToQueue(theQueue);
		}

		/// <summary>
		/// After payouts, this adds the transition out; it is queued only once the last free spin
		/// has been played.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			base.AddPostPayBonusRoundsToQueue(theQueue);

            //This tally bonus will only appear when free spins are done.
			AddTransOutBonusToQueue(theQueue);
		}

		/// <summary>
		/// Runs the bonus-specific init for IDs 6, 1, 3 and 4; ID 2 (free spins) has no case here.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
			case 6:
				InitFSPickBonus();
				break;
			
			case 1:
				InitFiveOfAKindBonus();
				break;
			
			case 3:
				InitTransInBonus();
				break;
			
			case 4:
				InitTransOutBonus();
				break;
			}
		}

		/// <summary>
		/// Per-frame counterpart of InitBonus with the same ID mapping; each update method ends its
		/// bonus by calling CheckPayoutStatus.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
			case 6:
				UpdateFSPickBonus();
				break;
			
			case 1:
				UpdateFiveOfAKindBonus();
				break;
			
			case 3:
				UpdateTransInBonus();
				break;
			
			case 4:
				UpdateTransOutBonus();
				break;
			}
		}

		/// <summary>
		/// Three or more bonus symbols (index 11) on the current set queue 10 free spins. Every
		/// scatter position is recorded on the bonus line, the transition in is queued inside this
		/// bonus's own task queue, and the line is added to the reel set so it is shown as a win.
		/// </summary>
		protected virtual void AddFreeGamesBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			// More than 2 means three or more symbols, counted through the reel set's own overload
			// with its second argument true.
			if (pListReelSets.At(GetAppropriateReelSetID()).GetTotalNumberOfSymbolsOnReels(11, true) > 2)
			{
				BonusInformation pBonusInfo = new BonusInformation();
				pBonusInfo.bHideHUDItems = false;
				pBonusInfo.bNeedsToShowPaylineInfo = true;
				pBonusInfo.bNeedToShowTriggeredText = true;
				pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
				pBonusInfo.iUniqueID = 2;
				pBonusInfo.fTimeToShowTriggered = 0;
				pBonusInfo.fTimeToTransitionOutOf = 0;
				pBonusInfo.m_bUsePayoutTaskQueue = true;
				// Each trigger grants 10 free spins.
				pBonusInfo.iFreeSpinCount = 10;
                pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                pBonusInfo.line.AddWinningSymbol(11);

                for (int reelID = 0; reelID < 5; reelID++)
				{
					for (int symPos = 1; symPos <= 3; symPos++)
					{
                        HydraSymbol pCurrentSymbol = pListReelSets.At(GetAppropriateReelSetID()).GetHydraSymbolImage(reelID, symPos);
						if (pCurrentSymbol.GetIndex() == 11)
						{
                            winningSymbols.Add(pCurrentSymbol);
                            pBonusInfo.line.AddSymbolOfInterest(reelID, symPos);
                            // Called for every scatter found, so the last one found remains the
                            // line's winning symbol.
                            pBonusInfo.line.SetWinningHydraSymbol(pCurrentSymbol);
                        }
					}
				}
                pBonusInfo.line.winningSymbolCount = winningSymbols.Size();
                pBonusInfo.line.SetSymbolsInPayline(winningSymbols);
                pBonusInfo.line.payboxColor = new PhantomColor(0,0,1,1);

                // The transition in goes into this bonus's m_TaskQueue rather than the outer
                // queue.
                AddTransInBonusToQueue(pBonusInfo.m_TaskQueue);
                pListReelSets.At(GetAppropriateReelSetID()).AddWinningLine(pBonusInfo.line);

                AddBonusToQueue(pBonusInfo, theQueue);
			}
		}

        	 

		/// <summary>
		/// Returns to the base layout: set 0 is shown and broadcasting, and set 1 ends its payline
		/// cycle and is hidden. The base frame, meter texts and normal meter artwork come back, and
		/// the base reel plate becomes spriteReelPlate.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);

			// Set 1's payline cycle is ended before it is hidden.
			pListReelSets.At(1).EndPaylineCycle();
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
            
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);

			pSprite_ReelFrameBG.SetFadeLevel(1.0f);
			pSprite_ReelFrameFG.SetFadeLevel(0.0f);
            pSprite_ReelFrameFGLine.SetFadeLevel(0.0f);
            pSprite_ReelFrameFGOriginal.SetFadeLevel(0.0f);
            

			pSprite_LeftProgressiveText.SetFadeLevel(1.0f);
			pSprite_RightProgressiveText.SetFadeLevel(1.0f);


			spriteReelPlate = pSprite_ReelPlateBG;
			spriteReelPlate.SetFadeLevel(1.0f);

			for (int i = 0; i < 2; i++)
            {
                // Only state 0 (normal) is faded in on each side.
                for (int j = 0; j < 1; j++) // 0 is normal; 1 is winning. We can only show one at a time, so 1 
				{
					pSprites_Progressive_Jackpot[i, j].SetFadeLevel(1.0f);
				}
			}
						
		}

		/// <summary>
		/// Switches to the free-spin layout: set 0 is hidden, and set 1 is randomised, shown and
		/// broadcasting. The free-game frame gets its tint, meter texts and all meter artwork are
		/// hidden, and the flame flags are reset.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
		    bStringerPlay = false;

			StopBonusHitAnimation();
			
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);

            // Set 1 is randomised before it becomes visible.
            pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetIsVisible(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
		
			pSprite_ReelFrameBG.SetFadeLevel(0.0f);
			pSprite_ReelFrameFGOriginal.SetFadeLevel(1.0f);
			pSprite_ReelFrameFG.SetFadeLevel(1.0f);
            pSprite_ReelFrameFGLine.SetFadeLevel(1.0f);
			pSprite_ReelFrameFG.SetColor(pColor_FreeGameBgColor);
			
			pSprite_LeftProgressiveText.SetFadeLevel(0.0f);
			pSprite_RightProgressiveText.SetFadeLevel(0.0f);

			// The current plate (base) is faded out before spriteReelPlate is switched to the free
			// plate; this code does not touch the free plate's fade level.
			spriteReelPlate.SetFadeLevel(0.0f);
			spriteReelPlate = pSprite_ReelPlateFG;

            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    pSprites_Progressive_Jackpot[i, j].SetFadeLevel(0.0f);
                }
            }

            // Each reel can play its full-reel flame once per free-spin round.
            for (int i = 0; i < 5; i++)
            {
                bReelAlreadyPlayedFlame[i] = false;
            }
        }

        /// <summary>
        /// Walks every cell of reel set 1. A cell already locked is forced to symbol 0, and a cell
        /// that first shows a wild is locked for later spins. Its overlay is hidden because the
        /// forced symbol now shows itself. Example: a wild landing on reel 2 row 1 in spin 3 is
        /// locked, and from spin 4 on that cell is set to wild before the other bonus checks run.
        /// </summary>
        private void SetLockingWilds() {
            HydraReelSetIterator iter = new HydraReelSetIterator(pListReelSets.At(1), false);
            const int WILD = 0;
            while (iter.GetNext()) {
                if (bLockedSymbols[iter.iReelID][iter.iRowID])
                {
                    iter.pSet.SetSymbolType(iter.iReelID, iter.iRowID, WILD);
                }
                else if (iter.pSymbol.GetIndex() == WILD)
                {
                    //This is first instance of wild on this position during free spins.
                    bLockedSymbols[iter.iReelID][iter.iRowID] = true;
                }
                // ResetSpinBasedVariables shows the overlays again at the next spin start, so
                // locked cells keep their look while the reels spin.
                pSprites_lockedSymbols[iter.iReelID][iter.iRowID].SetFadeLevel(ZERO);
            }
        }

        #region Trans From Base Code

        /// <summary>
        /// Cleans up after free spins: the counter and free-spin wild animations fade out and every
        /// lock and overlay is cleared. On the current set, every index-0 symbol in the reel symbol
        /// lists is replaced with a new symbol of index 12 + multiplier - 1 drawing tile 0 and
        /// paying like symbol 0.
        /// </summary>
        private void ResetAnimAfterCompletingFG(float fTime)
        {
            pSprite_FSRemaningCountText.QueueFade(fTime, ONE, ZERO, ZERO);
            for (int j = 0; j < 5; j++)
            {
                pSprites_WildPaylineMatchFG[j].ClearActionsQueue();
                pSprites_WildPaylineMatchFG[j].QueueFade(fTime, ONE, ZERO, ZERO);
                for (int k = 1; k <= 3; k++)
                {
                    pSprites_lockedSymbols[j][k].SetFadeLevel(ZERO);
                    // Clearing the locks here keeps them from carrying into the next free-spin
                    // round.
                    bLockedSymbols[j][k] = false;
                }
                for (int i = 0; i < pListReelSets[GetAppropriateReelSetID()].GetReel(j).pListSymbols.Length; i++)
                {
                    HydraSymbol currentSymbol = pListReelSets[GetAppropriateReelSetID()].GetReel(j).pListSymbols[i];
                    if (currentSymbol.GetIndex() == 0)
                    {
                        PhantomRect pCoords = assetMap_BFS.pCoordLoader.GetRect(8);
                        HydraSymbol pSymbol = new HydraSymbol(12 + iCurrentMultiplier - 1, assetMap_BFS.pAnimTilemap_BG_Symbols[0], pCoords.w, pCoords.h);
                        pSymbol.SetWildBehavior(true, true);
                        pSymbol.SetRenderBehavior(true, true);
                        pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
                        pListReelSets[GetAppropriateReelSetID()].GetReel(j).pListSymbols[i] = pSymbol;
                    }
                }
            }
        }
        #endregion
        #region Transition In
        /// <summary>
        /// Transition-in entry (ID 3); AddFreeGamesBonusToQueue places it in the free-spin bonus's
        /// task queue.
        /// </summary>
        protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 3;
			pBonusInfo.fTimeToShowTriggered = 0.0f;
			pBonusInfo.fTimeToTransitionOutOf = 0.0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Holds the bonus timer for the transition and rebuilds each reel's free-spin wild
		/// animation and every locked-wild overlay with the chosen multiplier's artwork (tile 12 +
		/// multiplier - 1), then starts the free-spin music.
		/// </summary>
		void InitTransInBonus()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_BonusTimer.QueueDummyAction(fStartTime, 1000.0f);

            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    pSprites_WildPaylineMatchFG[i] = new PhantomSprite();
                    // Positions use reel set 0's cells, and every sprite starts hidden.
                    pSprites_WildPaylineMatchFG[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_WildAnimFG[12 + iCurrentMultiplier - 1].Clone(), new PhantomPoint(), ONE);
                    pSprites_WildPaylineMatchFG[i].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(i, j));
                    pSprites_WildPaylineMatchFG[i].SetFadeLevel(ZERO);

			        pSprites_lockedSymbols[i][j]= new PhantomSprite();
                    pSprites_lockedSymbols[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BFS.pAEComp_WildAnimFG[12 + iCurrentMultiplier - 1], new PhantomPoint(), ONE);
			        pSprites_lockedSymbols[i][j].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(i, j));
			        pSprites_lockedSymbols[i][j].SetFadeLevel(ZERO);
		        }
            }

			pSlotCelebrationManager.StartFreeSpinMusic();
		}
		
		/// <summary>
		/// Ends the transition once the bonus timer's queue has finished.
		/// </summary>
		protected void UpdateTransInBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		#endregion
        #region Transition Out Region
        /// <summary>
        /// Returns the number of free spins left, so 0 means the last free spin.
        /// </summary>
        int GetCurrentFreeSpinID()
        {
            return m_iNumberOfFreeSpins;
        }

        /// <summary>
        /// Queues the transition out (ID 4) only while in free spins with none left, that is after
        /// the last free spin has paid.
        /// </summary>
        void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
                BonusInformation pBonusInfo = new BonusInformation();
                pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
                pBonusInfo.iUniqueID = 4;
                pBonusInfo.fTimeToShowTriggered = 1000.0f;
                pBonusInfo.fTimeToTransitionOutOf = 0.0f;
                pBonusInfo.m_bUsePayoutTaskQueue = false;
                pBonusInfo.bNeedsToShowPaylineInfo = false;
                AddBonusToQueue(pBonusInfo, theQueue);
            }
		}

		/// <summary>
		/// Finishes the tally at once and replaces the long outro with a short one. The tally text
		/// fades out 1000 ms from now, the stinger is queued at now minus 200 ms (1000 - 1200), the
		/// outro composition fades out at +1500 and the transition animation restarts at +1000. The
		/// bonus timer's new end at +1000 lets UpdateTransOutBonus finish.
		/// </summary>
		void FSTallySkillStop()
		{
			float fQueueOpenTime = PhantomUtil.PhantomGetTimeMS();
			// Awarding first lets the accumulator stop adjusting before its text is faded out.
			tallyCreditAccumulator.AwardRemainingCredits();
			
			pSprite_TransOutTimer.ClearActionsQueue();
			pSprite_TallyFont.ClearActionsQueue();
            pSprite_TransOut_Outro.ClearActionsQueue();
            pSprite_TransOut_Begining.ClearActionsQueue();
            //this is to remove the bonus timer queue or the action will occur twice.
            pSprite_BonusTimer.ClearActionsQueue();

            assetMap_BFS.pSample_FGOutro.SetFadeOut(200);

			// A dummy action at the current time lets UpdateTransOutBonus calibrate the base game
			// on its next check.
			pSprite_TransOutTimer.QueueDummyAction(fQueueOpenTime, ONE);
            pSlotCelebrationManager.StopFreeSpinMusic(200);

			fQueueOpenTime += 1000.0f;
			pSprite_TallyFont.QueueFade(fQueueOpenTime, ONE, ZERO, ZERO);
			pSprite_TallyFont.QueueFadeInSound(fQueueOpenTime - 1200.0f, ZERO, assetMap_BFS.pSample_FG_CreditStopStinger, false, 100);

			pSprite_TransOut_Outro.QueueFade(fQueueOpenTime + 500.0f, ONE, ZERO, ZERO);
            pSprite_TransOut_Begining.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);
			pSprite_TransOut_Begining.QueueStartAnimation(fQueueOpenTime);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueOpenTime, assetMap_BFS.pSample_FSPick_Outro_SFX);

            // New end point for the bonus timer; UpdateTransOutBonus calls CheckPayoutStatus once
            // it completes.
            pSprite_BonusTimer.QueueDummyAction(fQueueOpenTime, ZERO);
        }

		/// <summary>
		/// Times the transition out from now (t). The opening transition and outro sound start at
		/// t, and at t+500 the last-spin banner fades out as the outro composition fades in. The
		/// tally follows the transition's length D: it fades in at t+D-200 and counts up over 5500
		/// ms from t+D+50. TransOutTimer fires at t+D+550, which recalibrates the base game, and
		/// the tally fades out at t+D+5550. With D = 2000: fade in at 1800, count-up from 2050,
		/// calibrate at 2600, fade out at 7550.
		/// </summary>
		void InitTransOutBonus()
        { 
			float fQueueOpenTime = PhantomUtil.PhantomGetTimeMS();
            // Clicks during the first 900 ms cannot skip the tally, because UpdateGame checks this
            // timer.
            pSprite_FSTallyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 900.0f);
            bIsNormalSpinsCalibrated = false;
			// Ends the payline cycle of the free set before the layout changes.
			pListReelSets.At(GetAppropriateReelSetID()).EndPaylineCycle(true);


			// Locks, overlays and wild symbols are reset before the base game is calibrated.
			ResetAnimAfterCompletingFG(fQueueOpenTime);


            pSprite_TransOut_Begining.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);
			pSprite_TransOut_Begining.QueueStartAnimation(fQueueOpenTime);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueOpenTime, assetMap_BFS.pSample_FSPick_Outro_SFX);

			pSprites_LastFS.QueueFade(fQueueOpenTime + 500.0f, ONE, ZERO, ZERO);

			pSprite_TransOut_Outro.QueueFade(fQueueOpenTime + 500.0f, ZERO, ONE, ZERO);
			pSprite_TransOut_Outro.QueueStartAnimation(fQueueOpenTime + 500.0f);

            //Fg.outro sound playing
            pSprite_TallyFont.QueuePlaySound(fQueueOpenTime, assetMap_BFS.pSample_FGOutro);

			// The tally appears 200 ms before the opening transition ends.
			fQueueOpenTime += pSprite_TransOut_Begining.GetAEComp().GetAnimationDuration() - 200.0f;
			pSprite_TallyFont.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);

			fQueueOpenTime += 50.0f;
			// The shown total adds the scatter offset to the free-spin win.
			tallyCreditAccumulator.Add(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 5500.0f, fQueueOpenTime + 200.0f);

			//make sure that the text goes down a little bit toward the end but before the bangup finishes
			fQueueOpenTime += 750.0f;
			
			// When this dummy action completes, UpdateTransOutBonus switches back to the base
			// layout while the tally is still on screen.
			pSprite_TransOutTimer.QueueDummyAction(fQueueOpenTime, ONE);

            pSlotCelebrationManager.StopFreeSpinMusic(500);
        
            fQueueOpenTime		+=		6000.0f;
			pSprite_TallyFont.QueueFade(fQueueOpenTime, ONE, ZERO, ZERO);
			// Stinger is queued 1200 ms before the tally fades out.
			pSprite_TallyFont.QueueFadeInSound(fQueueOpenTime - 1200.0f, ZERO, assetMap_BFS.pSample_FG_CreditStopStinger, false, 100);
			
			pSprite_TransOut_Outro.QueueFade(fQueueOpenTime + 500.0f, ONE, ZERO, ZERO);
            pSprite_TransOut_Begining.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);
			pSprite_TransOut_Begining.QueueStartAnimation(fQueueOpenTime);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueOpenTime, assetMap_BFS.pSample_FSPick_Outro_SFX);

            for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					pSprites_Progressive_Jackpot[i, j].SetFadeLevel(ZERO);
				}
			}
            // The bonus timer ends with the closing transition; UpdateTransOutBonus then resets
            // the tally and calls CheckPayoutStatus.
            pSprite_BonusTimer.QueueDummyAction(fQueueOpenTime, ZERO);
        }

       
		/// <summary>
		/// Runs in two stages: the first completion of TransOutTimer fades the wild animations and
		/// calibrates the base game once, and the completion of the bonus timer resets the tally
		/// and ends the bonus.
		/// </summary>
		void UpdateTransOutBonus()
		{
            if (!bIsNormalSpinsCalibrated)
            {
                if (pSprite_TransOutTimer.ActionsComplete())
                {
                    for (int j = 0; j < 5; j++)
                    {
                        pSprites_WildPaylineMatchFG[j].ClearActionsQueue();
                        pSprites_WildPaylineMatchFG[j].QueueFade(PhantomUtil.PhantomGetTimeMS(), ONE, ZERO, ZERO);
                    }
                    bIsNormalSpinsCalibrated = true;
                    CalibrateNormalSpins();
                }
		    
            }


			if (pSprite_BonusTimer.ActionsComplete())
			{
                for (int j = 0; j < 5; j++)
                {
                    pSprites_WildPaylineMatchFG[j].ClearActionsQueue();
                    pSprites_WildPaylineMatchFG[j].QueueFade(PhantomUtil.PhantomGetTimeMS(), ONE, ZERO, ZERO);
                }
                tallyCreditAccumulator.Reset();
				CheckPayoutStatus();
			}
		}
        #endregion
        #region Five Of A Kind
        /// <summary>
        /// Queues the five-of-a-kind bonus (ID 1) when GetIsFiveOfAKindOnReels finds one.
        /// </summary>
        void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (GetIsFiveOfAKindOnReels())
			{
				BonusInformation pBonusInfo = new BonusInformation();
				pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
				pBonusInfo.iUniqueID = 1;
				pBonusInfo.bNeedToShowTriggeredText = false;
				pBonusInfo.fTimeToShowTriggered = 0.0f;
				pBonusInfo.fTimeToTransitionOutOf = 0.0f;
				pBonusInfo.m_bUsePayoutTaskQueue = false;
				pBonusInfo.bNeedsToShowPaylineInfo = false;
				AddBonusToQueue(pBonusInfo, theQueue);
			}
		}

		/// <summary>
		/// True when any dummy payline of the current set has five winning symbols and is of type
		/// NORMAL, so scatter and specific-symbol lines do not count.
		/// </summary>
		bool GetIsFiveOfAKindOnReels()
		{
			HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSetID());
			PhantomArrayList<WinningLineInfo> pLines = pReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
            
			for (int i = 0; i < pLines.Size(); i++)
			{
				if (pLines.At(i).winningSymbolCount == 5 && pLines.At(i).winningLineType == WinningLineTypes.NORMAL)
                {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Plays the five-of-a-kind animation and sound now; the bonus timer's dummy action is
		/// queued at the animation's end, and UpdateFiveOfAKindBonus waits for it.
		/// </summary>
		void InitFiveOfAKindBonus()
		{
			float fQueueOpenTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_FiveOfAKind.QueueFade(fQueueOpenTime, ZERO, ONE, ZERO);
			pSprite_FiveOfAKind.QueueStartAnimation(fQueueOpenTime);
            pSprite_FiveOfAKind.QueuePlaySound(fQueueOpenTime, assetMap_BFS.pSample_BFS_5aK_01, false);

            fQueueOpenTime += pSprite_FiveOfAKind.GetAEComp().GetAnimationDuration();
            pSprite_BonusTimer.QueueDummyAction(fQueueOpenTime, ONE);

		}

		void UpdateFiveOfAKindBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
        #endregion
        #endregion
        #region SpinBaseCountRegion
        /// <summary>
        /// On skill stop, the pre-cog anticipation is faded out only while its butterfly sound is
        /// still playing, and the sound fades over 250 ms.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            //For the pre-Cog Anticipation
            if (assetMap_BFS.pSample_BFS_PreCog_Butterfly.IsPlaying()) {
                StopReelFramePreCogAnticipation();
                assetMap_BFS.pSample_BFS_PreCog_Butterfly.SetFadeOut(250);
            }
        }

        /// <summary>
        /// The spinning state is held while the bonus timer has actions, for example the hold
        /// queued by PlayWildExpansion.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                base.UpdateSpinningReelsState();
            }
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_BFS.pSample_GameIntro;
        }

        /// <summary>
        /// Counts bonus symbols from the strips before checking for anticipation, because
        /// ShouldAnticipateFourOrMoreBonusSymbols reads that count; anticipation runs only in the
        /// base game.
        /// </summary>
        public override void SetupPostSpinVariables()
		{
            base.SetupPostSpinVariables();
            CountBonusSymbolBeforeReelLand();
			if (!IsDoingFreeSpins)
			{
				if (ShouldAnticipateForWildStacks() || ShouldAnticipateFourOrMoreBonusSymbols())
				{
					StartReelFramePreCogAnticipation();
				}
			}
        }

	    /// <summary>
	    /// Handles each landed reel: stop sound, chained stop of the next reel, the full-reel wild
	    /// check in free spins, the bonus landing effects, and in the base game a possible wild
	    /// stack. Each stop triggers the next, so reels come to rest in order 0 to 4.
	    /// </summary>
	    public override void HandleReelLandedEvent(int iSetID, int iReelID)
	    {
	        base.HandleReelLandedEvent(iSetID, iReelID);
	        HydraReelSet reelSet = pListReelSets.At(iSetID);
	        HydraSlotReel reel = reelSet.GetReel(iReelID);
	        // Reel Stop sound
            if (iReelID == 4)
            {
                // Reel 4 has its own stop sound. In free spins, reels 0 to 3 play the shared sound
                // only while their flame has not played.
                assetMap_BFS.pSample_ReelStop5.Play();
            }
            else if (IsDoingFreeSpins && !bReelAlreadyPlayedFlame[iReelID])
            {
                assetMap_BFS.pSample_ReelStop1_4.Play();
            }
            else if (!IsDoingFreeSpins)
            {
                assetMap_BFS.pSample_ReelStop1_4.Play();
            }
            
            if (iReelID < 4) {
				float animationDelayTime = 50f;
				// Reel iReelID+1 is stopped with a 50 ms delay.
				pListReelSets[iSetID].StopReel(iReelID + 1, animationDelayTime);
			}

            if (IsDoingFreeSpins && !bReelAlreadyPlayedFlame[iReelID])
            {
                // scatterReelCount ends as the symbol index on the last row that is wild or locked
                // (-1 if none), and wildCount counts such rows, 0 to 3.
                int scatterReelCount = -1;
                int wildCount = 0;
                for (int j=1;j<4;j++) {
                    if (reel.slotSymbols[j].SymbolIsWild()|| bLockedSymbols[iReelID][j]) {
                        scatterReelCount = reel.GetHydraSymbolOnRow(j).GetIndex();
                        ++wildCount;
                    }
                }
                // Three wild or locked rows play the expansion once per reel per round on set 1;
                // otherwise the no-flame lock sound plays only when that last row holds symbol 0.
                if (wildCount == 3) {
                    //The whole reel is wild or locked wild.
                    bReelAlreadyPlayedFlame[iReelID] = true;
                    PlayWildExpansion(1, iReelID,0,true);
                }else if (scatterReelCount == 0) {
                    assetMap_BFS.pSample_LockWildNoFlame[iReelID].Play();
                }
            }

			// Runs in both modes; the wild stack below only in the base game, and there it still
			// needs three wilds on the reel.
			CheckForBonusLanding(iSetID, iReelID);
            if (!IsDoingFreeSpins) {
                PlayWildExpansion(iSetID, iReelID, 0, false);
            }
		
		}

        /// <summary>
        /// Dragging the reels also clears the bonus landing and hit animations.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			
			StopBonusHitAnimation();
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			StopReelFramePreCogAnticipation();
		}
		
		#endregion
		#region Multipliers / Symbol Wins

		int GetFreeSpinMultiplier()
		{
		    return iCurrentMultiplier;
		}

		/// <summary>
		/// In free spins the payout multiplier is the one picked for the round; otherwise it is the
		/// base class's value.
		/// </summary>
		public override int GetMultiplierForPayout() 
		{
				if (IsDoingFreeSpins)
				{
					return GetFreeSpinMultiplier();
				}
			
		       return base.GetMultiplierForPayout();
		}

        /// <summary>
        /// True when any symbol on the payline has index 0; for example, a line with a wild on reel
        /// 3 uses the multiplier and a line without one does not.
        /// </summary>
        private bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
        {
            HydraSymbol pSymbol;
            int iLoop = 0;

            for (iLoop = 0; iLoop < pList_PaylineSymbols.Count; iLoop++)
            {
                pSymbol = pList_PaylineSymbols.At(iLoop);
                if (pSymbol.GetIndex() == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Before showing a new line, the previous line's symbol animations are cleared. The shown
        /// line's first winningSymbolCount symbols are then recorded, and each one with a real reel
        /// position (reel not -1) plays its loop animation.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
		{
		    base.HandleShowWinningLine(e);
            var showWinningLineEvent = (SlotEventShowWinningLine)e;
		    var winningLines = showWinningLineEvent.winningLines;
		    var currentIndex = showWinningLineEvent.currentShowingIndex;
		    var currentWinningLine = winningLines.At(currentIndex);
		    var winningSymbols = currentWinningLine.GetSymbolsInPayline();
            foreach (var symbol in ListOfWiningSymbols) {
                symbol.ClearListOfAECompsAsSymbolsAnimations();
            }
            ListOfWiningSymbols.Clear();
		    for (int i=0;i<currentWinningLine.winningSymbolCount;i++) {
		        HydraSymbol actualSymbol = winningSymbols.At(i);
		        int reelLoc = actualSymbol.SymbolPosition.reel;
		        int rowLoc = actualSymbol.SymbolPosition.row;
		        int currentSym = actualSymbol.GetIndex();

		        ListOfWiningSymbols.Add(actualSymbol);

                if (actualSymbol.SymbolPosition.reel != -1) {
		            PlayPaylineLoopAnim(reelLoc, rowLoc, currentSym);
		        }
		    }
            
	    }

        /// <summary>
        /// Every symbol gets the general match animation on its cell. Wild indices 0 and 12 to 16
        /// add the wild animation in the base game, index 0 in free spins adds the free-spin wild
        /// animation, and index 11 adds the bonus hit animation.
        /// </summary>
        private void PlayPaylineLoopAnim(int iReelID, int iRowID, int iCurrentSym)
        {
            float fQueueTime = PhantomUtil.PhantomGetTimeMS();
            pSprites_PaylineMatch[iReelID].SetFadeLevel(ONE);
            pSprites_PaylineMatch[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, iRowID));
            pSprites_PaylineMatch[iReelID].StartAnimation();
            //These ifs are not exclusive to each other; the order of execution is important.
            if (iCurrentSym == 0 || iCurrentSym == 12 || iCurrentSym == 13 || iCurrentSym == 14 || iCurrentSym == 15 || iCurrentSym == 16) {
                // Our Wild Animation
                if (!IsDoingFreeSpins)
                {
                    pSprites_WildPaylineMatch[iReelID].SetFadeLevel(ONE);
                    pSprites_WildPaylineMatch[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, iRowID));
                    pSprites_WildPaylineMatch[iReelID].QueueStartAnimation(fQueueTime);
                }
            }

            // Our Wild Animation
            if (iCurrentSym == 0 && IsDoingFreeSpins) {
                pSprites_WildPaylineMatchFG[iReelID].SetFadeLevel(ONE);
                pSprites_WildPaylineMatchFG[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, iRowID));
                pSprites_WildPaylineMatchFG[iReelID].QueueStartAnimation(fQueueTime);

            }
            if (iCurrentSym == 11) {
                pSprite_BonusHitAnim[iReelID].SetFadeLevel(ONE);
                pSprite_BonusHitAnim[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReelID, iRowID));
                pSprite_BonusHitAnim[iReelID].QueueStartAnimation(fQueueTime);
            }

        }
        #endregion

        #region Get Bet Amount Methods

        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            return  m_iBetPerLine * 40;
        }

        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            return m_iMaxBetPerLine * 40;
        }

        #endregion
        #region CollectableSlotMethods

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Registers both reel sets with the collectables info: 15 for each, with -1 for set 0 and
        /// 0 for set 1.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 0);
        }
		#endregion
		
		#region FunctionTo Get Progressive Jackpot Values

        private int[] GetProgreesiveJackpotValues()
        {
            return ((ButterflySwordHDMathModel)mathModel).GetJackpotValues();
        }
		#endregion

		#region Bonus Symbol Animation

		/// <summary>
		/// Reads the target stops from the reel strips before the reels land and adds each bonus
		/// symbol (index 11) on rows 1 to 3 to m_nBonusCount; ResetSpinBasedVariables zeroes it
		/// every spin.
		/// </summary>
		private int CountBonusSymbolBeforeReelLand() {
		    HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSetID());
		    for (int i = 0; i < 5; i++) {
		        for (int j = 1; j <= 3; j++) {
		            if (reelSet.GetSymbolImageIndexOffReelStrip(i, j) == 11) {
		                m_nBonusCount++;
		            }
		        }
		    }
		    return m_nBonusCount;
		}

        
        
        /// <summary>
        /// Plays the landing animation when this reel shows a bonus symbol and reelID minus the
        /// bonus symbols already landed is below 3. Reel 3 after one earlier symbol gives 2 and
        /// animates; reel 4 after one gives 3 and does not. The reel's count is added afterwards
        /// either way.
        /// </summary>
        private void CheckForBonusLanding(int reelSetID, int reelID)
        {
            int bonusCount = pListReelSets.At(reelSetID).GetNumberOfSymbolsOnReel(reelID, 11);
            // Only the row reported by GetSymbolRowOnReel is animated, even if the reel shows
            // several bonus symbols.
            int symRow = pListReelSets.At(reelSetID).GetSymbolRowOnReel(reelID, 11);
            const int THRESHOLD = 3;
            if (bonusCount > 0)
            { // Butterfly symbol found
                if ((reelID - iNumberOfBonusSymbols) < THRESHOLD) { // Checking if a bonus symbol can still complete the trigger.
                    PhantomPoint pMidPosition = GetSymbolMidPosition(GetAppropriateReelSetID(), reelID, symRow);
                    PlayBonusSymbolAnimation(pMidPosition, reelID);
                }
            }

            iNumberOfBonusSymbols += bonusCount;
        }

        /// <summary>
        /// Moves the reel's landing sprite to the symbol and queues its fade-in 350 ms from now,
        /// starting the animation at once. It then plays the anticipation sample for this spin's
        /// count of landings, so the first plays sample 0 and the third sample 2.
        /// </summary>
        private void PlayBonusSymbolAnimation(PhantomPoint midPosition, int reelID)
        {
            float queueOpenTime = PhantomUtil.PhantomGetTimeMS();
            queueOpenTime += 350;

            pSprite_BonusLandingAnticipation[reelID].SetMidPosition(midPosition);
            pSprite_BonusLandingAnticipation[reelID].QueueFade(queueOpenTime, ZERO, ONE, ZERO);
            pSprite_BonusLandingAnticipation[reelID].StartAnimation();
            _temp++;
            queueOpenTime -= 350;
            if (_temp > 0)
            {
                assetMap_BFS.pSample_BFS_Ant[_temp - 1].Play();
            }
        }

		/// <summary>
		/// Clears, stops and fades out the landing and hit animations on all five reels at once.
		/// </summary>
		void StopBonusHitAnimation()
		{
            float fQueueTime = PhantomUtil.PhantomGetTimeMS();
            int i;
            for (i = 0; i < 5; i++) {
                pSprite_BonusLandingAnticipation[i].ClearActionsQueue();
                pSprite_BonusLandingAnticipation[i].QueueStopAnimation(fQueueTime);
                pSprite_BonusLandingAnticipation[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);
                pSprite_BonusHitAnim[i].ClearActionsQueue();
                pSprite_BonusHitAnim[i].QueueStopAnimation(fQueueTime);
                pSprite_BonusHitAnim[i].QueueFade(fQueueTime, ONE, ZERO, ZERO);
            }
        }

        #endregion
        #region reel Methods

        private HydraReelSet GetAppropriateReelSet() {
		    return pListReelSets.At(GetAppropriateReelSetID());
		}

        /// <summary>
        /// Reel set 1 during free spins, otherwise reel set 0; this matches the order in
        /// InitReelSets.
        /// </summary>
        private int GetAppropriateReelSetID() {
            const int BASE_Reel = 0;
            const int FREE_SPINS_Reel = 1;
            return IsDoingFreeSpins ? FREE_SPINS_Reel : BASE_Reel;
        }
		#endregion
		#region Paytable / Paycharts

		/// <summary>
		/// Builds the paychart and limits its payglass to rect 0.
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(assetMap_BFS.pCoordLoader.GetRect(0));
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
            return new HydraOnDemandPaychart("ButterflySwordHD");
        }


        /// <summary>
        /// Each paychart navigation handler plays the shared button click after the base handling.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		#endregion
		#region ButterflySwordHDRender

		/// <summary>
		/// Game layers are drawn during bonus rounds as well, so the card pick and transitions show
		/// over the bonus screen.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();

			RenderGameLayers();
		}

		#endregion

		#region GameRendering
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			// The tally accumulator is advanced here every frame, with the transition-out timer,
			// so the count-up runs while the overlay layer renders.
			tallyCreditAccumulator.Update(SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);
            pSprite_TransOutTimer.Update();
        }

		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
		}

		#endregion
		#region GameUpdatingRendering
		
		/// <summary>
		/// A mouse press while the tally is counting skips it, once per tally and only after the
		/// 900 ms FSTallyTimer hold. After that, every sprite, infotext, card and overlay owned by
		/// the class is updated.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
            if (PhantomUtil.IsMouseButtonDown())
            {
                // bStringerPlay is set before the call so later frames of the same press do not
                // skip again.
                if (tallyCreditAccumulator.IsAdjusting() && !bStringerPlay && pSprite_FSTallyTimer.ActionsComplete())
                {
                    bStringerPlay = true;
                    FSTallySkillStop();
                }
            }
            int i;
            int j;
            // Rows 1 to 3 of every reel, matching how the overlays were allocated.
            for (i = 0; i < 5; i++)
	        {
	            for (j = 1; j < 4; j++)
	                pSprites_lockedSymbols[i][j].Update();
            }

            for (i = 0; i < 2; i++)
                {
                    for (j = 0; j < 2; j++)
                    {
                        pSprites_Progressive_Jackpot[i, j].Update();
                    }
                }

			pSprites_PickCard_InfoMessage.Update();
			pSprites_PickCard_JackpotTexture.Update();
			pSprite_TransOut_Begining.Update();
			pSprite_TransOut_Outro.Update();
			pSprite_BonusTimer.Update();
			pSprite_LeftProgressiveText.Update();
			pSprite_RightProgressiveText.Update();
			pSprite_ReelFrameAnticipation.Update();
			pInfotext_LeftProgressive.Update();
			pInfotext_RightProgressive.Update();
			pSprite_FSRemaningCountText.Update();
			pSprite_TallyFont.Update();
			
			fsPicksBonus.Update();
			pSprite_FSTallyTimer.Update();
            pSprite_FSPickBackground.Update();
			for (i = 0; i < pList_FSPickPickems.Size(); i++)
            {
                HydraPickemObject picks = pList_FSPickPickems.At(i);
                picks.Update();
            }
			pSprite_FSPickMeterText.Update();
			pSprite_FSPickMeterTextOutro.Update();
			
			for (i = 0; i < pSprites_FSPickUnpickedOverlays.Length; i++)
			{
				pSprites_FSPickUnpickedOverlays[i].Update();
			}
			for (i = 0; i < pSprites_PickCard_SuitIcons_Onscreen.Length; i++)
			{
				pSprites_PickCard_SuitIcons_Onscreen[i].Update();
			}
			
			pSprites_PickCard_FindSuit_Icon_Onscreen.Update();
			pSprite_PickCardPrizeMatchSuit.Update();
			pSprites_PickCard_Jackpot_Type.Update();
			pSprites_PickCardOutro_Jackpot_Type.Update();
			pSprites_PickCardOutro_Congo.Update();
			pSprites_PickCardOutro_Won.Update();
			pSprites_PickCardOutro_WonTextBKG.Update();
			pSprites_PickCardOutro_BlackTint.Update();
			pSprite_FSPickPickInstructions.Update();
			pSprite_PickCard_MatchAnim.Update();
			pSprite_PickCard_Match_Suit_Shine.Update();
			pSprite_PickCard_Winner.Update();
		}

		/// <summary>
		/// Updates the reel frames, the per-reel effects on all five reels, the five-of-a-kind
		/// banner and the last-spin banner.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			pSprite_ReelFrameBG.Update();
			pSprite_ReelFrameFG.Update();
            pSprite_ReelFrameFGLine.Update();
            pSprite_ReelFrameFGOriginal.Update();

		    for (int i = 0; i < 5; i++)
            {
                pSprite_BonusLandingAnticipation[i].Update();
                pSprite_BonusHitAnim[i].Update();
                pSprites_WildExpand[i].Update();
                pSprites_PaylineMatch[i].Update();
                pSprites_WildPaylineMatch[i].Update();
                pSprites_WildPaylineMatchFG[i].Update();
            }

            pSprite_FiveOfAKind.Update();
			pSprites_LastFS.Update();
        }

		/// <summary>
		/// Draw order sets layering, with later calls on top. Locked overlays sit under the
		/// per-reel effects, and the frames and meters come above those. The card pick, its outro,
		/// the transition and the tally come next, and the multiplier pick overlays are drawn last.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			pSprite_FSRemaningCountText.Draw();

            pSprites_LastFS.Draw(); // Should be drawn right below the texture
            int i;
            int j;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j < 4; j++)
                    pSprites_lockedSymbols[i][j].Draw();
            }

            for (i = 0; i < 5; i++)
			{
				pSprite_BonusLandingAnticipation[i].Draw();
				pSprite_BonusHitAnim[i].Draw();

                // Wild stacks are clipped to rect 2 so the animation stays within the reel area.
                DrawUtils.SetClipRect(assetMap_BFS.pCoordLoader.GetNewRect(2));
				pSprites_WildExpand[i].Draw ();
				DrawUtils.UnSetClipRect();

                pSprites_WildPaylineMatchFG[i].Draw();
                pSprites_WildPaylineMatch[i].Draw();
                pSprites_PaylineMatch[i].Draw();
			}

			// Frame sprites draw over the per-reel effects.
			pSprite_ReelFrameFGLine.Draw();
			pSprite_ReelFrameBG.Draw();
            pSprite_ReelFrameFGOriginal.Draw();
			pSprite_ReelFrameFG.Draw();

            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    pSprites_Progressive_Jackpot[i, j].Draw();
                }
            }
            
			pInfotext_LeftProgressive.Draw();
			pInfotext_RightProgressive.Draw();
			pSprite_LeftProgressiveText.Draw();
			pSprite_RightProgressiveText.Draw();
			
			pSprite_ReelFrameAnticipation.Draw();
			pSprite_FiveOfAKind.Draw();
			
			pSprite_TransOut_Outro.Draw();
			pSprite_FSPickBackground.Draw();
			pSprite_FSPickMeterText.Draw();
            for (i = 0; i < pList_FSPickPickems.Size(); i++)
            {
                HydraPickemObject picks = pList_FSPickPickems.At(i);
                picks.Draw();
            }

            for (i = 0; i < pSprites_FSPickUnpickedOverlays.Length; i++)
			{
				pSprites_FSPickUnpickedOverlays[i].Draw();
			}
			for (i = 0; i < pSprites_PickCard_SuitIcons_Onscreen.Length; i++)
			{
				pSprites_PickCard_SuitIcons_Onscreen[i].Draw();
			}
			pSprites_PickCard_FindSuit_Icon_Onscreen.Draw();
			pSprites_PickCard_Jackpot_Type.Draw();
			pSprite_PickCardPrizeMatchSuit.Draw();
			pSprite_FSPickPickInstructions.Draw();
			pSprite_PickCard_MatchAnim.Draw();
			pSprite_PickCard_Match_Suit_Shine.Draw();
			pSprite_PickCard_Winner.Draw();
			pSprites_PickCardOutro_BlackTint.Draw();
			pSprites_PickCardOutro_Jackpot_Type.Draw();
			pSprites_PickCardOutro_Congo.Draw();
			pSprites_PickCardOutro_WonTextBKG.Draw();
			pSprites_PickCardOutro_Won.Draw();
			pSprite_FSPickMeterTextOutro.Draw();
			pSprites_PickCard_InfoMessage.Draw();
			pSprites_PickCard_JackpotTexture.Draw();
			pSprite_TransOut_Begining.Draw();
			pSprite_TallyFont.Draw();
			fsPicksBonus.DrawOverlays();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
		}

		#endregion

		#region ButterflySwordHD Cheat Methods

        #region Multiplier Cheats

        /*
		 * need to reset all multiplier cheats so only 1 can ever be active at a time
		 */
        private void ResetMultiplierCheats()
		{
			// -1 tells fsPicksBonus.AddBonus that no multiplier is forced; every flag and button
			// colour is cleared with it.
			iCheatMultiplier = -1;

			bIsCheating1x = false;
			bIsCheating2x = false;
			bIsCheating3x = false;
			bIsCheating4x = false;
			bIsCheating5x = false;
			
			pCheatWindow.SetCheatTextColor(iCheat1xIndex, bIsCheating1x);
			pCheatWindow.SetCheatTextColor(iCheat2xIndex, bIsCheating2x);
			pCheatWindow.SetCheatTextColor(iCheat3xIndex, bIsCheating3x);
			pCheatWindow.SetCheatTextColor(iCheat4xIndex, bIsCheating4x);
			pCheatWindow.SetCheatTextColor(iCheat5xIndex, bIsCheating5x);
		}

        /*
		 * Cheat a 1x multiplier
		 */
        private void Cheat1xMultiplier(ButtonEvent e)
		{
			// Each of these toggles works the same way: switching it on clears the others and sets
			// iCheatMultiplier to its value, and switching it off leaves -1.
			bIsCheating1x = DoCheat(iCheat1xIndex, bIsCheating1x);
			
			iCheatMultiplier = bIsCheating1x ? 1 : -1;
		}

        /*
		 * Cheat a 2x multiplier
		 */
        private void Cheat2xMultiplier(ButtonEvent e)
		{
			bIsCheating2x = DoCheat(iCheat2xIndex, bIsCheating2x);

			iCheatMultiplier = bIsCheating2x ? 2 : -1;
		}

        /*
		 * Cheat a 3x multiplier
		 */
        private void Cheat3xMultiplier(ButtonEvent e)
		{
			bIsCheating3x = DoCheat(iCheat3xIndex, bIsCheating3x);

			iCheatMultiplier = bIsCheating3x ? 3 : -1;
		}

        /*
		 * Cheat a 4x multiplier
		 */
        private void Cheat4xMultiplier(ButtonEvent e)
		{
			bIsCheating4x = DoCheat(iCheat4xIndex, bIsCheating4x);
			
			iCheatMultiplier = bIsCheating4x ? 4 : -1;
		}

        /*
		 * Cheat a 5x multiplier
		 */
        private void Cheat5xMultiplier(ButtonEvent e)
		{
			bIsCheating5x = DoCheat(iCheat5xIndex, bIsCheating5x);

			iCheatMultiplier = bIsCheating5x ? 5 : -1;
		}

        //DoCheat
        private bool DoCheat(int iIndex, bool bCurrentVal){
            // Flips the value, then clears every multiplier cheat and recolours only this button.
            // Example: with 2x on, pressing 3x clears 2x, returns true for 3x, and the caller sets
            // iCheatMultiplier to 3.
            bCurrentVal = !bCurrentVal;
            ResetMultiplierCheats();

            pCheatWindow.SetCheatTextColor(iIndex, bCurrentVal);

            return bCurrentVal;
        }

        /// <summary>
        /// With spins left, sets the remaining count to 1 so the next free spin is the last.
        /// </summary>
        private void CheatKillFS(ButtonEvent e)
		{
            if (FreeSpinsRemain())
            {
                SetNumberOfFreeSpins(1);
			}
		}

        #endregion
        /*
		 * Initialize all the cheats
		 */
        protected override void InitCheatWindow()
		{
			// Registers the game's cheats: a free-spin stop table, kill-free-spins, five
			// multiplier toggles, the forced card pick, and the prize visibility toggle. Each
			// button's index is stored right after it is added.
			base.InitCheatWindow();

            // Table shape is [reel set 0 or 1][reel 0 to 4][one value], passed to
            // ActivateFreeSpinCheat.
            int[][][] wildPaylineForAll= new int[2][][];
            for (int i=0;i<2;i++) {
                wildPaylineForAll[i]=new int[5][]; //for 5 reels.
                for (int j=0;j<5;j++) {
                    wildPaylineForAll[i][j]=new int[1]; //for 1 symbols.
                }
            }

            wildPaylineForAll[0][0][0] = 0;
            wildPaylineForAll[0][1][0] = 8;
            wildPaylineForAll[0][3][0] = 14;
            wildPaylineForAll[0][4][0] = 12;

            wildPaylineForAll[1][0][0] = 27;
            // Set 0, reel 2 is filled here, after set 1's first entry.
            wildPaylineForAll[0][2][0] = 18;

            wildPaylineForAll[1][1][0] = 14;
            wildPaylineForAll[1][2][0] = 6; 
            wildPaylineForAll[1][3][0] = 5; 
            wildPaylineForAll[1][4][0] = 13; 
           
            pCheatWindow.ActivateFreeSpinCheat(wildPaylineForAll);

            pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
			
			pCheatWindow.AddCustomCheat("Cheat 1x Multiplier", Cheat1xMultiplier, false);
			iCheat1xIndex = pCheatWindow.GetLastCustomButtonIndex();
			
			pCheatWindow.AddCustomCheat("Cheat 2x Multiplier", Cheat2xMultiplier, false);
			iCheat2xIndex = pCheatWindow.GetLastCustomButtonIndex();
			
			pCheatWindow.AddCustomCheat("Cheat 3x Multiplier", Cheat3xMultiplier, false);
			iCheat3xIndex = pCheatWindow.GetLastCustomButtonIndex();
			
			pCheatWindow.AddCustomCheat("Cheat 4x Multiplier", Cheat4xMultiplier, false);
			iCheat4xIndex = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Cheat 5x Multiplier", Cheat5xMultiplier, false);
			iCheat5xIndex = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Pick Deck Feature", CheatPickDeckFeature, false);
			iCheatPickDeckIndex = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(iCheatPickDeckIndex, bIsCheatingPickDeck);

            pCheatWindow.AddCustomCheat("Show Devil's Deck Prizes", CheatFSPickVisibility, true);
            iCheatFSPickVisibilityIndex = pCheatWindow.GetLastCustomButtonIndex();


            pCheatWindow.SetCheatTextColor(iCheatFSPickVisibilityIndex, bIsCheatingPickDeckVisibility);

			// Runs last because it recolours buttons through the indices assigned above.
			ResetMultiplierCheats();
		}

        /// <summary>
        /// Toggles prize visibility and relabels the button with the prize position, one-based, so
        /// position 0 shows as 1.
        /// </summary>
        private void CheatFSPickVisibility(ButtonEvent e)
        {
            bIsCheatingPickDeckVisibility = !bIsCheatingPickDeckVisibility;
            pCheatWindow.SetCheatTextColor(iCheatFSPickVisibilityIndex, bIsCheatingPickDeckVisibility);
            pCheatWindow.SetCheatText(iCheatFSPickVisibilityIndex, "Price at pos " + ((int)iCheatCardMatchPos + 1).ToString());
        }

        private void CheatPickDeckFeature(ButtonEvent e)
		{
			bIsCheatingPickDeck = !bIsCheatingPickDeck;
			pCheatWindow.SetCheatTextColor(iCheatPickDeckIndex, bIsCheatingPickDeck);
        }

		#region Fs Pick Cheat

        /// <summary>
        /// Only reel set 0 can start the card pick, either forced by the cheat or chosen by the
        /// math model.
        /// </summary>
        private bool WillFSPickFeatureActivate()
        {
            if (GetAppropriateReelSetID() == 0)
                return bIsCheatingPickDeck || ((ButterflySwordHDMathModel)mathModel).ShouldWeDoCardMatch();

            return false;
        }

        /// <summary>
        /// Prize suit 0 to 3, as used by the card ID ranges in GetSuitFromCardId.
        /// </summary>
        private int GetFSPickPrizeSuit()
        {
            return ((ButterflySwordHDMathModel)mathModel).GetCardMatchSuit();
        }

		private int GetFSPickCreditAward(int iPrizeSuit)
		{
            return ((ButterflySwordHDMathModel)mathModel).GetCardMatchPay();
        }

		private void ResetFSPickCheat()
		{
			bIsCheatingPickDeck = false;
			pCheatWindow.SetCheatTextColor(iCheatPickDeckIndex, bIsCheatingPickDeck);
        }

        
		#endregion
		#region FSPickBonusCode

        /// <summary>
        /// Queues the card pick as bonus ID 6 with triggered text and payline info.
        /// </summary>
        void AddFSPickBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
            BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowFreeSpinsRemainText = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.iUniqueID = 6;
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Order matters: the value table is prepared and the unpicked flags cleared, and the prize
		/// suit is set before the graphics and the cards. GetRevealAECompForCard compares each card
		/// with that suit to record the match position. Counters are reset before substate 0
		/// starts.
		/// </summary>
		void InitFSPickBonus()
		{
            ((ButterflySwordHDMathModel) mathModel).InItCardMatchValueTable();

				pList_DevilsPickemRemainsUnpicked.Clear();
			
			iFSPickPrizeSuit = GetFSPickPrizeSuit();
			SetupFSPickGraphics(iFSPickPrizeSuit);

			nFSPickCardsPicked = 0;
			iFSPickLastPickedSuit = -1;

			SetupPickemObjects();

			SwitchToFSPickSubstate(0);
		}

		/// <summary>
		/// Suits 0 to 3 each pick a hidden texture at rect 36; any other value leaves the previous
		/// sprite in place.
		/// </summary>
		private void SetupFSPickGraphics(int iPrizeSuit)
		{
			PhantomPoint pickCardPrizeMatchSuitPosition = assetMap_BFS.pCoordLoader.GetRect(36).Center();
			switch (iPrizeSuit)
			{
			case 0:
				pSprite_PickCardPrizeMatchSuit = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTexturePickMatchSuits[0], pickCardPrizeMatchSuitPosition, ZERO);
				break;
			case 1:
				pSprite_PickCardPrizeMatchSuit = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTexturePickMatchSuits[1], pickCardPrizeMatchSuitPosition, ZERO);
				break;
			case 2:
				pSprite_PickCardPrizeMatchSuit = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTexturePickMatchSuits[2], pickCardPrizeMatchSuitPosition, ZERO);
				break;
			case 3:
				pSprite_PickCardPrizeMatchSuit = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTexturePickMatchSuits[3], pickCardPrizeMatchSuitPosition, ZERO);
				break;
			}
		}
		
		/// <summary>
		/// Builds one card per value from GetFSPickCards at coordinates 39 onward, with slot index
		/// i as its prize ID. Each card starts unpicked and keeps its revealed face after the
		/// reveal.
		/// </summary>
		private void SetupPickemObjects()
		{
			int[] iCardsForDevilDeck = GetFSPickCards();
			for (int i = 0; i < iCardsForDevilDeck.Length; i++)
			{
			    HydraPickemObject pDeckPick;
				PhantomRect rect = assetMap_BFS.pCoordLoader.GetRect(39 + i);

                // HandleDevilDeckPicked receives the slot index and the card value when this card
                // is picked.
                pDeckPick = new HydraPickemObject(rect, HandleDevilDeckPicked, iCardsForDevilDeck[i], i);

                pDeckPick.SetInstaSpinsEnabled(bInstaSpinsEnabled);
                pDeckPick.AddOverlayAEComp(assetMap_BFS.pAnim_PickCard_Glow);
                pDeckPick.AddRevealAEComp(GetRevealAECompForCard(iCardsForDevilDeck[i], rect.Center(),i));
                pDeckPick.SetShowUnpickedToPlayRevealSprite(true);
                pDeckPick.SetRevealSpriteToFadeAfterReveal(false);
                pList_FSPickPickems.Add(pDeckPick);

                pList_DevilsPickemRemainsUnpicked.Add(true);
			}
		}
		
		/// <summary>
		/// Builds a card's reveal animation from its ID 0 to 51: hearts 0-12, spades 13-25,
		/// diamonds 26-38, clubs 39-51. The rank is the ID minus the suit base, and ranks 0, 10, 11
		/// and 12 use the royal suit icon. Example: 29 is a diamond of rank 3, with black numbers
		/// and the normal icon. Cards of the prize suit record their position, so with several such
		/// cards the last one built wins.
		/// </summary>
		private AnimatingAEComposition GetRevealAECompForCard(int iPrizeValueFromMath, PhantomPoint cardMatchPosition,int position)
		{
			AnimatingAEComposition pReveal = assetMap_BFS.pAnim_CardOpening.Clone();
		    PhantomSprite suitSprite = null;
		    PhantomSprite cardValSprite = null;
		    // For an ID outside 0 to 51 no branch runs and both sprites stay null.
		    if (iPrizeValueFromMath < 13)
		    {
		        // HEART
		        if (iFSPickPrizeSuit == 0)
		        {
		            pPickCardMatchPosition = cardMatchPosition;
                    iCheatCardMatchPos = position;
		        }

		        cardValSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_NumbersBlack_ForFlipAecomp[iPrizeValueFromMath]);
		        if (iPrizeValueFromMath == 0 || iPrizeValueFromMath == 10 || iPrizeValueFromMath == 11 || iPrizeValueFromMath == 12)
		        {
		            suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[0]);
		        }
		        else
		        {
		            suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[0]);
		        }
		    }
		    else if (iPrizeValueFromMath >= 13 && iPrizeValueFromMath < 26)
		    {
		        // SPADE
		        if (iFSPickPrizeSuit == 1)
		        {
		            pPickCardMatchPosition = cardMatchPosition;
                    iCheatCardMatchPos = position;
		        }
                int val = Mathf.Abs(iPrizeValueFromMath - 13);
				cardValSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_NumbersRed_ForFlipAecomp[val]);
				if (val == 0 || val == 10 || val == 11 || val == 12)
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[1]);
				}
				else
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[1]);
				}
			}
			else if (iPrizeValueFromMath >= 26 && iPrizeValueFromMath < 39)
			{
				// DIAMOND
				if (iFSPickPrizeSuit == 2)
				{
					pPickCardMatchPosition = cardMatchPosition;
                    iCheatCardMatchPos = position;
                }
                int val = Mathf.Abs(iPrizeValueFromMath - 26);
				cardValSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_NumbersBlack_ForFlipAecomp[val]);
				if (val == 0 || val == 10 || val == 11 || val == 12)
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[2]);
				}
				else
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[2]);
				}
			}
			else if (iPrizeValueFromMath >= 39 && iPrizeValueFromMath < 52)
			{
				// CLUBS
				if (iFSPickPrizeSuit == 3)
				{
					pPickCardMatchPosition = cardMatchPosition;
                    iCheatCardMatchPos = position;
                }
                int val = Mathf.Abs(iPrizeValueFromMath - 39);
				cardValSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_NumbersRed_ForFlipAecomp[val]);
				if (val == 0 || val == 10 || val == 11 || val == 12)
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[3]);
				}
				else
				{
					suitSprite = new PhantomSprite(assetMap_BFS.pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[3]);
				}
			}

            // Layer 1 takes the suit icon, and layers 2 and 3 both take the value sprite.
            pReveal.ReplaceLayerWithPhantomSprite(1, suitSprite, false);
            pReveal.ReplaceLayerWithPhantomSprite(2, cardValSprite, false);
            pReveal.ReplaceLayerWithPhantomSprite(3, cardValSprite, false);

            return pReveal;
		}

        private PhantomTexture GetPrizeTextureForCard(int iCardId)
        {
			return null;
        }
		
		/// <summary>
		/// Runs the update for the current substate; -1 and unknown values do nothing.
		/// </summary>
		private void UpdateFSPickBonus()
		{
			switch (iFSPickSubstate)
			{
			case 0:
				UpdateFSPickTransIn();
				break;
			
			case 1:
				UpdateFSPickCardsAppear();
				break;
			
			case 2:
				UpdateFSPickWaitForPick();
				break;
			
			case 8000:
			    UpdateCrappyHackStateToCheatThePrizes();
				break;
			
			case 3:
				UpdateFSPickRevealPick();
				break;
			
			case 4:
				UpdateFSPickEvaluateResults();
				break;
			
			case 5:
				UpdateFSPickRevealAll();
				break;
			
			case 6:
				UpdateFSPickEndGame();
				break;
			
			case 7:
				UpdateFSPickTransOut();
				break;
			}
		}

		/// <summary>
		/// Transition in: the pick screen, suit icons, jackpot icon and meter fade in 200 ms before
		/// the opening transition ends. The meter shows the prize suit's jackpot value times the
		/// bet per line, and the pick loop music fades in after 1000 ms. UpdateFSPickTransIn moves
		/// on once the timer's dummy action completes.
		/// </summary>
		private void EnterFSPickTransIn(int iPreviousSubstate, float fStartTime)
		{
			float fQueueTime = fStartTime;
			// Every element of the pick screen is timed from this one point.
			float transOutTime = fQueueTime + pSprite_TransOut_Begining.GetAEComp().GetAnimationDuration() - 200.0f;
            for (int i = 0; i < pSprites_PickCard_SuitIcons_Onscreen.Length; i++)
            {
                pSprites_PickCard_SuitIcons_Onscreen[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Suit_Icons[iFSPickPrizeSuit], assetMap_BFS.pCoordLoader.GetRect(43 + i).Center(), ZERO);
                pSprites_PickCard_SuitIcons_Onscreen[i].QueueFade(transOutTime, ZERO, ONE, ZERO);
            }

            pSprites_PickCard_FindSuit_Icon_Onscreen = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Suit_Icons[iFSPickPrizeSuit], assetMap_BFS.pCoordLoader.GetRect(34).Center(), ZERO);
            pSprites_PickCard_FindSuit_Icon_Onscreen.QueueFade(transOutTime, ZERO, ONE, ZERO);

            pSprite_FSPickMeterText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgreesiveJackpotValues()[iFSPickPrizeSuit] * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));

            pSprites_PickCard_Jackpot_Type = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Jackpot_Icons[iFSPickPrizeSuit], assetMap_BFS.pCoordLoader.GetRect(35).Center(), ZERO);
            pSprites_PickCard_Jackpot_Type.QueueFade(transOutTime, ZERO, ONE, ZERO);

            pSprite_TransOut_Begining.QueueFade(fQueueTime, ZERO, ONE, ZERO);
			pSprite_TransOut_Begining.QueueStartAnimation(fQueueTime);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueTime, assetMap_BFS.pSample_FSPick_Outro_SFX);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueTime, assetMap_BFS.pSample_PickCardIntro);
            pSprite_TransOut_Begining.QueueFadeInSound(fQueueTime + 1000f, 0, assetMap_BFS.pSample_Pick_Loop, true, 100);

            pSprites_PickCard_InfoMessage.QueueFade(transOutTime, ZERO, ONE, ZERO);
			pSprites_PickCard_JackpotTexture.QueueFade(transOutTime, ZERO, ONE, ZERO);
			pSprite_PickCardPrizeMatchSuit.QueueFade(transOutTime, ZERO, ONE, ZERO);

			pSprite_FSPickBackground.QueueFade(transOutTime, ZERO, ONE, ZERO);
			pSprite_FSPickMeterText.QueueFade(transOutTime, ZERO, ONE, ZERO);

			pSprite_BonusTimer.QueueDummyAction(fStartTime, ONE);
		}

		private void UpdateFSPickTransIn()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(1);
			}
		}

		private void ExitFSPickTransIn(int iSubstateToBecome, float fStartTime)
		{
		}

		/// <summary>
		/// Activates every card, after 750 ms unless insta spins are on, and holds the timer for
		/// one card-flip animation before substate 2.
		/// </summary>
		private void EnterFSPickCardsAppear(int iPreviousSubstate, float fStartTime)
		{
		 	// Flip length in ms is (1000 × end frame + 1) / frame rate: an end frame of 29 at 30
		 	// fps gives 29001 / 30, about 967 ms.
		 	float fFlipAnimDuration = (1000.0f * assetMap_BFS.pAnim_CardOpening.GetEndFrame() + 1) / assetMap_BFS.pAnim_CardOpening.GetFrameRate();
			float fQueueTime = fStartTime;

            for (int i=0;i<pList_FSPickPickems.Size();i++) {
                HydraPickemObject pPickems = pList_FSPickPickems.At(i);
                if (!bInstaSpinsEnabled) //cards are activated after a delay
                {
                    HydraTime.StartTimer(750, false, -1, pPickems.ActivateButton);
                }
                else
                { //otherwise they all show up at a time.
                    pPickems.ActivateButton();
                }
            }
			
			fQueueTime += fFlipAnimDuration;
			pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);
		}

		private void UpdateFSPickCardsAppear()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(2);
			}
		}

        

		private void ExitFSPickCardsAppear(int iSubstateToBecome, float fStartTime)
		{
		}

        /// <summary>
        /// Shows the pick instructions and enables only the cards that are still unpicked. Buttons
        /// are enabled directly, so waiting for a pick needs no timer.
        /// </summary>
        private void EnterFSPickWaitForPick(int iPreviousSubstate, float fStartTime)
        {
            float fQueueTime = fStartTime;
            int i;

            if (iPreviousSubstate != 0 || iPreviousSubstate != 8000)
            {
                fQueueTime += PopOutPickInstructions(fQueueTime);
            }

            // Enter methods run before iFSPickSubstate changes, so PopInPickInstructions sees the
            // previous substate: coming from 4 it shows one chance, coming from 1 it shows two.
            PopInPickInstructions(nFSPickCardsPicked, fQueueTime);
            for (i = 0; i < pList_FSPickPickems.Size(); i++)
            {
                var pPickems = pList_FSPickPickems.At(i);
                var bStillPickable = pList_DevilsPickemRemainsUnpicked.At(i);
                pPickems.SetButtonEnabled(bStillPickable);
            }
        }

        /// <summary>
        /// Shows every card face up, with its prize at 0.75 visibility when the visibility cheat is
        /// on and 0 otherwise; the remainder goes to opacity.
        /// </summary>
        private void EnterCrappyHackStateToCheatThePrizes(int iPreviousSubstate, float fStartTime)
        {
            float fBonusWinVisibility = bIsCheatingPickDeckVisibility ? 0.75f : 0.0f;
            float fBonusWinOpacity = 1.0f - fBonusWinVisibility;

            for (int i = 0; i < pList_FSPickPickems.Size(); i++)
            {
                var pPickems = pList_FSPickPickems.At(i);

                pPickems.ActivateButtonVisually(fStartTime);
                pPickems.ShowUnpicked(fStartTime);
                pPickems.SetPrizeVisibility(fBonusWinVisibility, fBonusWinOpacity);
            }
        }

		private void UpdateCrappyHackStateToCheatThePrizes()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(2);
			}
		}

        private void ExitCrappyHackStateToCheatThePrizes(int iSubstateToBecome, float fStartTime)
        {

        }

		private void UpdateFSPickWaitForPick()
		{
		}

		/// <summary>
		/// Plays the flip sound and disables every card so no second pick can land during the
		/// reveal.
		/// </summary>
		private void ExitFSPickWaitForPick(int iSubstateToBecome, float fStartTime)
		{
			int iLoop = 0;

            assetMap_BFS.pSample_CardFlip.Play();
            for (iLoop = 0; iLoop < pList_FSPickPickems.Size(); iLoop++)
			{
				HydraPickemObject pPickems = pList_FSPickPickems.At(iLoop);
				pPickems.SetButtonEnabled(false);
			}
		}

		private void EnterFSPickRevealPick(int iPreviousSubstate, float fStartTime)
		{
		}

		private void UpdateFSPickRevealPick()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(4);
			}
		}

		private void ExitFSPickRevealPick(int iSubstateToBecome, float fStartTime)
		{
		}

		/// <summary>
		/// One short timer hold before the result is evaluated.
		/// </summary>
		private void EnterFSPickEvaluateResults(int iPreviousSubstate, float fStartTime)
		{
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
			
			pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);
		}

		private void UpdateFSPickEvaluateResults()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// Substate 5 after a match or after the second pick, otherwise back to 2 for
				// another pick.
				int iStateToChangeTo = GetStateToChangeToAfterEvaluation();
				
				SwitchToFSPickSubstate(iStateToChangeTo);
			}
		}

		private void ExitFSPickEvaluateResults(int iSubstateToBecome, float fStartTime)
		{
		}

		/// <summary>
		/// Reveals every unpicked card under a 0.75 grey overlay and hides the find-suit prompts.
		/// On a match it places the match and shine animations on the prize card, plays the winner
		/// animation and sound, and fades out the pick music. The timer then ends after the match
		/// time, the last reveal, the 360 ms instruction pop-out and 1000 ms more.
		/// </summary>
		private void EnterFSPickRevealAll(int iPreviousSubstate, float fStartTime)
		{
            float fQueueTime = fStartTime;
            float duration = ZERO;

            for (int i = 0; i < pList_FSPickPickems.Size(); i++)
			{
				var pPickems = pList_FSPickPickems.At(i);
				var bStillUnpicked = pList_DevilsPickemRemainsUnpicked.At(i);
				// duration keeps the value from the last unpicked card revealed.
				if (bStillUnpicked)
				{
					duration = pPickems.ShowUnpicked(fQueueTime);
					pSprites_FSPickUnpickedOverlays[i].QueueFade(fQueueTime, 0, 0.75f, 0);
				}
			}
			
			
			pSprites_PickCard_InfoMessage.QueueFade(fQueueTime, ONE, ZERO, ZERO);
			pSprites_PickCard_FindSuit_Icon_Onscreen.QueueFade(fQueueTime, ONE, ZERO, ZERO);
			pSprites_PickCard_Jackpot_Type.QueueFade(fQueueTime, ONE, ZERO, ZERO);
			if (DidPlayerPickCorrectSuit())
			{
				pSprites_PickCard_JackpotTexture.QueueFade(fQueueTime, ONE, ZERO, ZERO);
				pSprite_PickCard_MatchAnim.QueueFade(fQueueTime, ZERO, ONE, ZERO);
                pSprite_PickCard_MatchAnim.SetMidPosition(pPickCardMatchPosition);
                pSprite_PickCard_MatchAnim.StartAnimation();
				
				pSprite_PickCard_Match_Suit_Shine.QueueFade(fQueueTime, ZERO, ONE, ZERO);
                pSprite_PickCard_Match_Suit_Shine.StartAnimation();
				
				pSprite_PickCard_Winner.QueueFade(fQueueTime, ZERO, ONE, ZERO);
                pSprite_PickCard_Winner.QueueStartAnimation(fQueueTime);
                // The winner animation is restarted at 0, 2730 and 4860 ms.
                pSprite_PickCard_Winner.QueueStartAnimation(fQueueTime + 2730.0f);
                pSprite_PickCard_Winner.QueueStartAnimation(fQueueTime + 4860.0f);
                pSprite_PickCard_Winner.QueuePlaySound(fQueueTime, assetMap_BFS.pSample_Pick_Outro_Winner); //sound

                //Sound for Pick Loop
                assetMap_BFS.pSample_Pick_Loop.SetFadeOut(500);
                // Only a match adds these 4500 ms.
                fQueueTime += 4500.0f;
            }

            fQueueTime += duration;
            // PopOutPickInstructions returns its own length, 360 ms, starting from fStartTime.
            fQueueTime += PopOutPickInstructions(fStartTime);
			fQueueTime += 1000.0f;
			pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);
		}

		private void UpdateFSPickRevealAll()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(6);
			}
		}

		private void ExitFSPickRevealAll(int iSubstateToBecome, float fStartTime)
		{
		}

		private void EnterFSPickEndGame(int iPreviousSubstate, float fStartTime)
		{
			float fQueueTime = fStartTime;
			
			pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);
		}

		private void UpdateFSPickEndGame()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(7);
			}
		}

		private void ExitFSPickEndGame(int iSubstateToBecome, float fStartTime)
		{
		}

		/// <summary>
		/// Transition out: the closing transition and sound start now. On a match, the outro
		/// amount, suit, congratulation, won text and 0.5 tint fade in near the end of the
		/// transition and fade out 4500 ms later. The cards are cleared, and every pick-screen
		/// element fades out. The timer then ends 6000 ms later on a match or 1000 ms later
		/// otherwise.
		/// </summary>
		private void EnterFSPickTransOut(int iPreviousSubstate, float fStartTime)
		{
		    float fQueueTime = fStartTime;
		    float fadeTime = 0.0f;
		    float actionToFadeTime = 0.0f;
            //Stopping the sound at the beginning
            assetMap_BFS.pSample_Pick_Loop.SetFadeOut(500);
		    pSprite_TransOut_Begining.QueueFade(fQueueTime, ZERO, ONE, ZERO);
		    pSprite_TransOut_Begining.QueueStartAnimation(fQueueTime);
            pSprite_TransOut_Begining.QueuePlaySound(fQueueTime, assetMap_BFS.pSample_FSPick_Outro_SFX);

		    if (DidPlayerPickCorrectSuit())
		    {
		        pSprites_PickCardOutro_Jackpot_Type = PhantomSpriteFactory.CreateTextureSprite(assetMap_BFS.pTextures_PickCard_Suit_IconsOutro[iFSPickPrizeSuit], assetMap_BFS.pCoordLoader.GetRect(47).Center(), ZERO);
                pSprites_PickCardOutro_Jackpot_Type.SetScale(2f);
		        // The outro waits until 200 ms before the transition ends.
		        fQueueTime += pSprite_TransOut_Begining.GetAEComp().GetAnimationDuration() - 200.0f;

                pSprite_FSPickMeterTextOutro.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgreesiveJackpotValues()[iFSPickPrizeSuit] * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
                pSprite_FSPickMeterTextOutro.QueueFade(fQueueTime, ZERO, ONE, ZERO);
                pSprites_PickCardOutro_Jackpot_Type.QueueFade(fQueueTime, ZERO, ONE, ZERO);
		        pSprites_PickCardOutro_Congo.QueueFade(fQueueTime, ZERO, ONE, ZERO);
		        pSprites_PickCardOutro_WonTextBKG.QueueFade(fQueueTime, ZERO, ONE, ZERO);
		        pSprites_PickCardOutro_Won.QueueFade(fQueueTime, ZERO, ONE, ZERO);
		        pSprites_PickCardOutro_BlackTint.QueueFade(fQueueTime, ZERO, 0.5f, ZERO);

		        // The outro stays up 4500 ms, then the transition sprite and the outro elements
		        // fade out.
		        actionToFadeTime = 4500;
		        pSprite_TransOut_Begining.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
                pSprite_FSPickMeterTextOutro.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
                pSprites_PickCardOutro_Jackpot_Type.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
		        pSprites_PickCardOutro_Congo.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
		        pSprites_PickCardOutro_WonTextBKG.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
		        pSprites_PickCardOutro_Won.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);
		        pSprites_PickCardOutro_BlackTint.QueueFade(fQueueTime + actionToFadeTime, ONE, ZERO, ZERO);

		        // After a match the card overlays fade 10 ms past the outro start; without one
		        // they fade 800 ms after the start.
		        actionToFadeTime = 10;
            }
		    else
		    {
		        actionToFadeTime = 800;
		    }

		    // Without insta spins the cards are removed after a 500 ms timer, so they stay drawn
		    // while the transition covers them.
		    if (!bInstaSpinsEnabled)
		    {
		        HydraTime.StartTimer(500, false, -1, pList_FSPickPickems.Clear);
		    }
		    else
		    {
		        pList_FSPickPickems.Clear();
		    }

		    for (int i = 0; i < pSprites_FSPickUnpickedOverlays.Length; i++)
		    {
		        pSprites_FSPickUnpickedOverlays[i].QueueFade(fQueueTime + actionToFadeTime, pSprites_FSPickUnpickedOverlays[i].GetFadeLevel(), ZERO, ZERO);
		    }

		    // Without a match the pick screen fades 500 ms later; with fadeTime 0, each fade below
		    // is instant at fQueueTime minus 100.
		    if (!DidPlayerPickCorrectSuit()) {
		        fQueueTime += 500;
		    }
		    fQueueTime -= (fadeTime + 100);

            pSprite_PickCardPrizeMatchSuit.QueueFade(fQueueTime, ONE, ZERO, fadeTime);

		    pSprites_PickCard_JackpotTexture.QueueFade(fQueueTime, ONE, ZERO, fadeTime);
		    pSprite_PickCard_Match_Suit_Shine.QueueFade(fQueueTime, ONE, ZERO, fadeTime);
		    pSprite_PickCard_MatchAnim.QueueFade(fQueueTime, ONE, ZERO, fadeTime);
		    pSprite_PickCard_Winner.QueueFade(fQueueTime, ONE, ZERO, ZERO);

		    pSprite_FSPickBackground.QueueFade(fQueueTime, ONE, ZERO,fadeTime);
		    pSprite_FSPickMeterText.QueueFade(fQueueTime, ONE, ZERO, fadeTime);

		    for (int i = 0; i < pSprites_PickCard_SuitIcons_Onscreen.Length; i++)
		    {
		        pSprites_PickCard_SuitIcons_Onscreen[i].QueueFade(fQueueTime, ONE, ZERO, fadeTime);
		    }

		    if (DidPlayerPickCorrectSuit())
		    {
		        fQueueTime += 6000; //This is here because the music takes longer to transition out.
		    }
		    else
		    {
		        fQueueTime += 1000;
		    }
		    // Example without a match: now + 500 - 100 + 1000 ends the timer at 1400 ms.
		    pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);
            
		}

		/// <summary>
		/// When the timer completes, the pick round ends by switching to -1, which runs
		/// ExitFSPickTransOut.
		/// </summary>
		private void UpdateFSPickTransOut()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToFSPickSubstate(-1);
			}
		}

		/// <summary>
		/// On a match, the line of the last bonus on m_CurrentBonusStack is added to reel set 0 so
		/// the win is shown; CheckPayoutStatus then ends the bonus either way.
		/// </summary>
		private void ExitFSPickTransOut(int iSubstateToBecome, float fStartTime)
		{
		    if (DidPlayerPickCorrectSuit()) {
		        BonusInformation pBonusToScreen = m_CurrentBonusStack.Last();
		        pListReelSets.At(0).AddWinningLine(pBonusToScreen.line);
		    }
			CheckPayoutStatus();
		}

		/// <summary>
		/// Exits the old substate and enters the new one with the same timestamp, then stores it.
		/// With insta spins, entering substate 2 clicks a random enabled card on the player's
		/// behalf.
		/// </summary>
		private void SwitchToFSPickSubstate(int iSubstateToBecome)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
            
            
			// Exit runs before Enter, and both run before iFSPickSubstate is updated.
			ExitCurrentSubstate(iFSPickSubstate, iSubstateToBecome, fTime);
			
			EnterSubstate(iFSPickSubstate, iSubstateToBecome, fTime);
			
			iFSPickSubstate = iSubstateToBecome;
			//With insta spins a random enabled card is picked automatically.
			if (bInstaSpinsEnabled && iFSPickSubstate == 2) {
				
                HydraPickemObject pDeckPick;
			    do {
			        // Random.Range with int arguments excludes the upper bound, so i runs from 0
			        // to size - 1.
			        int i = UnityEngine.Random.Range(0, pList_FSPickPickems.Size());
			        pDeckPick = pList_FSPickPickems.At(i);
			    } while (!pDeckPick.GetButtonEnabled());
			    pDeckPick.Handle_AutomatedClick();
			}
		}

		/// <summary>
		/// Calls the exit method of the substate being left; -1 has no exit.
		/// </summary>
		private void ExitCurrentSubstate(int iExitingSubstate, int iSubstateToBecome, float fTime)
		{
			switch (iExitingSubstate)
			{
			case 0:
				ExitFSPickTransIn(iSubstateToBecome, fTime);
				break;
			
			case 1:
				ExitFSPickCardsAppear(iSubstateToBecome, fTime);
				break;
			
			case 8000:
			    ExitCrappyHackStateToCheatThePrizes(iSubstateToBecome, fTime);
			    break;

			case 2:
				ExitFSPickWaitForPick(iSubstateToBecome, fTime);
				break;
			
			case 3:
				ExitFSPickRevealPick(iSubstateToBecome, fTime);
				break;
			
			case 4:
				ExitFSPickEvaluateResults(iSubstateToBecome, fTime);
				break;
			
			case 5:
				ExitFSPickRevealAll(iSubstateToBecome, fTime);
				break;
			
			case 6:
				ExitFSPickEndGame(iSubstateToBecome, fTime);
				break;
			
			case 7:
				ExitFSPickTransOut(iSubstateToBecome, fTime);
				break;
			}
		}

		/// <summary>
		/// Calls the enter method of the substate being entered; entering -1 does nothing.
		/// </summary>
		private void EnterSubstate(int iExitingSubstate, int iSubstateToBecome, float fTime)
		{
			switch (iSubstateToBecome)
			{
			case 0:
				EnterFSPickTransIn(iExitingSubstate, fTime);
				break;
			
			case 1:
				EnterFSPickCardsAppear(iExitingSubstate, fTime);
				break;
			
			case 8000:
			    EnterCrappyHackStateToCheatThePrizes(iExitingSubstate, fTime);
			    break;
			
			case 2:
				EnterFSPickWaitForPick(iExitingSubstate, fTime);
				break;
			
			case 3:
				EnterFSPickRevealPick(iExitingSubstate, fTime);
				break;
			
			case 4:
				EnterFSPickEvaluateResults(iExitingSubstate, fTime);
				break;
			
			case 5:
				EnterFSPickRevealAll(iExitingSubstate, fTime);
				break;
			
			case 6:
				EnterFSPickEndGame(iExitingSubstate, fTime);
				break;
			
			case 7:
				EnterFSPickTransOut(iExitingSubstate, fTime);
				break;
			}
		}

		private void HandleDevilDeckPicked(int iPrizeID, int iPrizeValue, float fRevealDuration)
		{
					pList_DevilsPickemRemainsUnpicked.ReplaceAt(iPrizeID, false);
				
				nFSPickCardsPicked++;

                // iPrizeValue is the card ID 0 to 51, turned into a suit 0 to 3.
                iFSPickLastPickedSuit = GetSuitFromCardId(iPrizeValue);
			
			SwitchToFSPickSubstate(3);
			
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
			fQueueTime += fRevealDuration;
			
			// UpdateFSPickRevealPick moves to evaluation once this reveal hold completes.
			pSprite_BonusTimer.QueueDummyAction(fQueueTime, ONE);

            if (DidPlayerPickCorrectSuit())
            {
                m_i64BonusWinAmount = GetProgreesiveJackpotValues()[iFSPickPrizeSuit] * m_iBetPerLine;
            }
		}

		/// <summary>
		/// Takes the first four prize values of the shuffled card list, one per card slot; the list
		/// needs at least four entries.
		/// </summary>
		private int[] GetFSPickCards()
		{
            PhantomPrizeList<PhantomPrize> pPrizes = new PhantomPrizeList<PhantomPrize>();

            pPrizes = ((ButterflySwordHDMathModel) mathModel).GetCardMatchList(true);

			// force 20 shuffles every time to increase randomness
			for (int i = 0; i < 20; i++) {
			    pPrizes.Shuffle();
			}

            // Four cards, matching the four overlays and slot coordinates 39 to 42.
            var iCardsForDevilDeck = new int[4];
			for (int i = 0; i < 4; i++)
			{
			    iCardsForDevilDeck[i] = (int) pPrizes.prizes[i].iPrizeValue;
			}

		    return iCardsForDevilDeck;
		}

		/// <summary>
		/// True once two picks have been made.
		/// </summary>
		private bool AreFSPickPicksExhausted()
		{
			return nFSPickCardsPicked >= nFSPickCardPickMax;
		}

		/// <summary>
		/// Before any pick iFSPickLastPickedSuit is -1, which never equals a suit from 0 to 3.
		/// </summary>
		private bool DidPlayerPickCorrectSuit()
		{
			return iFSPickLastPickedSuit == iFSPickPrizeSuit;
		}

        /// <summary>
        /// Example: a wrong first pick returns 2 for another pick; a wrong second pick or any match
        /// returns 5 to reveal all.
        /// </summary>
        private int GetStateToChangeToAfterEvaluation()
        {
            if (AreFSPickPicksExhausted() || DidPlayerPickCorrectSuit())
            {
                return 5;
            }

            return 2;
        }

		/// <summary>
		/// IDs above 51 fall through to clubs, and negative IDs to hearts.
		/// </summary>
		private int GetSuitFromCardId(int iCardId)
		{
            // Hearts 0 - 12
		    if (iCardId <= 12)
		        return 0;

            // Spades 13 - 25
            if (iCardId <= 25)
                return 1;

            //Diamonds 26 - 38
            if (iCardId <= 38)
                return 2;


			// Clubs 39 - 51
	        return 3;
		}

		/// <summary>
		/// Names suits 0 to 3; any other ID gives an empty string.
		/// </summary>
		private string GetSuitStringFromSuitId(int iSuitId)
		{
			string strName = string.Empty;

			switch (iSuitId)
			{
			case 0:
				strName = "Hearts";
				break;
			
			case 1:
				strName = "Spades";
				break;
			
			case 2:
				strName = "Diamonds";
				break;
			
			case 3:
				strName = "Clubs";
				break;
			}
			
			return strName;
		}

		#endregion

        #region pickInstructions

        /// <summary>
        /// Sets the instruction texture for the current substate, fades it in, scales it from 0 to
        /// 1.25 over 300 ms and back to 1 over 60 ms, and returns 360 ms.
        /// </summary>
        private float PopInPickInstructions(int iNumPicks, float fStartTime)
        {
            float fQueueTime = fStartTime;

            float fOutTime = 300.0f;
            float fScaleUpTo = 1.25f;

            // 300 - 300 / 1.25 = 300 - 240 = 60 ms for the settle back to normal size.
            float fScaleUpTime = fOutTime - fOutTime / fScaleUpTo;
            float fScaleTimeModifer = 1.0f;
            // put a fade in hear to allow for the inwards then outwards pop to not be jarring
            if (iFSPickSubstate >= 3)
            {
                // iFSPickSubstate still holds the previous substate here, so 3 or more means at
                // least one pick has been made.
                pSprite_FSPickPickInstructions.QueueChangeTexture(fQueueTime, assetMap_BFS.pTextures_PickCard_Chances_One);
            }
            else
            {
                pSprite_FSPickPickInstructions.QueueChangeTexture(fQueueTime, assetMap_BFS.pTextures_PickCard_Chances_Two);
            }
            pSprite_FSPickPickInstructions.QueueFade(fQueueTime, ZERO, ONE, ZERO);

            pSprite_FSPickPickInstructions.QueueScale(fQueueTime, ZERO, fScaleUpTo, fOutTime);
            fQueueTime += fOutTime;
            pSprite_FSPickPickInstructions.QueueScale(fQueueTime, fScaleUpTo, ONE, fScaleUpTime / fScaleTimeModifer);
            fQueueTime += fScaleUpTime / fScaleTimeModifer;

            return fQueueTime - fStartTime;
        }

        /// <summary>
        /// Scales the instructions from 1 to 1.25 over 60 ms, then down to 0 over 300 ms, hides
        /// them at the end, and returns 360 ms.
        /// </summary>
        private float PopOutPickInstructions(float fStartTime)
        {
            float fQueueTime = fStartTime;

            float fOutTime = 300.0f;
            float fScaleUpTo = 1.25f;

            float fScaleUpTime = fOutTime - fOutTime / fScaleUpTo;
            float fScaleTimeModifer = 1.0f;

            pSprite_FSPickPickInstructions.QueueScale(fQueueTime, ONE, fScaleUpTo, fScaleUpTime);
            fQueueTime += fScaleUpTime;
            pSprite_FSPickPickInstructions.QueueScale(fQueueTime, fScaleUpTo, ZERO, fOutTime / fScaleTimeModifer);
            fQueueTime += fOutTime / fScaleTimeModifer;
            pSprite_FSPickPickInstructions.QueueFade(fQueueTime, ONE, ZERO, ZERO);

            return fQueueTime - fStartTime;
        }

	    #endregion
        #endregion
    }
}
