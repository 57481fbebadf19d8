/*
 * Runs a five-reel, three-row anyway-pay slot game on top of the Hydra reel framework, with a base
 * reel set at index 0 and a free-spin reel set at index 1 that are swapped by flipping their
 * active, visible and broadcast flags together. Setup happens in stages: asset bundles and math
 * model, variables before and after assets, symbols, the two reel sets, sprites and celebrations.
 * On each spin, SetupPostSpinVariables reads the active set's symbols to set the free-spin,
 * envelope and big-win flags. Those flags drive the precognition effects, the first reel's spin
 * length and the cascade of reel stops in HandleReelLandedEvent. After the reels land, the pre-pay
 * and post-pay queue methods choose which BonusInformation records to queue. InitBonus and
 * UpdateBonus then dispatch on the current bonus ID, either to a feature object or to sprite
 * timelines, and call CheckPayoutStatus when that bonus finishes.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    using Unity.IL2CPP.CompilerServices;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using System.Linq;

    /// <summary>
    /// These IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for
    /// this class. A bad index or a null field here is therefore not guaranteed to raise the usual
    /// managed exception on IL2CPP builds.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FuDaoLeSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Reel count used when building each reel set. HandleReelLandedEvent also uses it to
        /// decide whether a landed reel has a next reel to stop. InitPreAssetVariables assigns it
        /// again.
        /// </summary>
        protected int iNumberOfReels = 5;

        /// <summary>
        /// Rows per reel, passed to every HydraSlotReel built in InitReelSet.
        /// </summary>
        protected int iNumberOfRows = 3;

        /// <summary>
        /// Game asset map, created in InitAssetBundles. Nearly every other method reads samples,
        /// compositions, particle systems or slot coordinates from it, so those methods fail if
        /// they run before InitAssetBundles.
        /// </summary>
        private FuDaoLeAssetMap assetMap_FDL;

        /// <summary>
        /// Second asset map, loaded from the Velranex bundle. In this class it supplies only the
        /// glow particle system given to the celebration showers.
        /// </summary>
        private HydraVelranexAssetMap assetMap_VelranexBase;

        /// <summary>
        /// Base-game symbol prototypes, indexed by FuDaoLeMathModel.SymbolIndices and SYMBOL_COUNT
        /// long. Clones of its first entries, up to MERKUR, become the paying symbols of both reel
        /// sets.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;

        /// <summary>
        /// Free-game symbol prototypes, the same length as the main array. The free reel set's
        /// reels are built from these, and they carry different wild flags and animations.
        /// </summary>
        private HydraSymbol[] pSymbols_Free;

        /// <summary>
        /// Shake animations spawned over MERKUR symbols as they land on reels 2, 3 and 4 in order.
        /// The k-th entry belongs to the k-th counted landing. The list is cleared at each
        /// base-game spin reset and when free spins are triggered.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_BonusTriggerAnims;

        /// <summary>
        /// Delay passed to StopReel for the next reel when no base-game big win is expected. It is
        /// not assigned in this class.
        /// </summary>
        protected float fBaseReelStopTime;

        /// <summary>
        /// Recomputed every spin by SetWillWeTriggerEnvelopeTrickery before it is read, so its
        /// initial true only matters if it is read before the first spin setup.
        /// </summary>
        protected bool bTriggerEnvelopeBonus = true;

        /// <summary>
        /// True when the active set's dummy paylines for this spin add up to at least ten times the
        /// total bet. It slows the reel-stop cascade and starts the precognition effects.
        /// </summary>
        protected bool bIsABigWinGonnaHappen;

        protected bool bIsAFiveOfAKindGonnaHappen;

        /// <summary>
        /// True when at least three reels of the active set show a MERKUR in a visible row. It
        /// feeds anticipation and DoSkillStop, not the actual queueing decision.
        /// </summary>
        protected bool bWillWeTriggerFreespins;

        // Variable to determine whether or not we'll show anticipation on any reel (even the first reel).
        protected bool bGonnaDoAPrecognition;

        // Baby Big Win Precognition Anticipation Animation Stuff
        private PhantomSprite pSprite_ARTTEST = new PhantomSprite();

        /// <summary>
        /// Precognition transition sprite. It is built from the transition composition after that
        /// composition's particle layers are replaced, and it is drawn clipped to pClipRect_Precog.
        /// </summary>
        private PhantomSprite pSprite_BabyBigWinPrecog = new PhantomSprite();

        // Set as array to make code writing easier.
        private PhantomSprite[] pSprite_EFX_Precog_FireWorkSparks = new PhantomSprite[4];

        /// <summary>
        /// Ambience particle emitter that replaces layer 1 of the transition composition. It is
        /// faded in, started and later faded out by the anticipation methods.
        /// </summary>
        private PhantomSprite pSprite_EFX_Precog_TransitionAmbiance = new PhantomSprite();

        /// <summary>
        /// Clip rectangle taken from the PRECOG slot coordinate. RenderGameOverlay applies it only
        /// around the precognition sprite.
        /// </summary>
        private PhantomRect pClipRect_Precog;

        /// <summary>
        /// Holds whichever delegate GetHandlerFunctionForReelSet last chose. For a set ID other
        /// than 0 or 1, the method returns the previously stored value, which is null if nothing
        /// was chosen yet.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;

        /// <summary>
        /// Nudging-wild feature bound to base reel set 0. It is reset at every spin start and again
        /// after it finishes in UpdateBonus.
        /// </summary>
        private FuDaoLeNudgingWild _pBonus_FuDaoLeNudge;

        /// <summary>
        /// Queue record for the nudging wild, with unique ID 0 and no payline display.
        /// </summary>
        private BonusInformation _pBonusInfo_FuDaoLeNudge;

        /// <summary>
        /// Whichever reveal instance InitBonus picked for the current game mode. It stays null
        /// until the first reveal bonus starts, which is why the per-frame update and draw calls
        /// test it.
        /// </summary>
        private FuDaoLeReveal pBonus_CurrentReveal;


        /// <summary>
        /// Reveal feature running on base reel set 0.
        /// </summary>
        private FuDaoLeReveal pBonus_FuDaoLeReveal_Base;

        /// <summary>
        /// Reveal feature running on free reel set 1. It shares pBonusInfo_FuDaoLeReveal with the
        /// base instance.
        /// </summary>
        private FuDaoLeReveal pBonus_FuDaoLeReveal_Free;

        /// <summary>
        /// One queue record serves both reveal instances. The choice between them is made only when
        /// InitBonus runs.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLeReveal;

        /// <summary>
        /// Envelope feature on base reel set 0. Its prize comes from the math model's bank
        /// progressive prize scaled by bet per line.
        /// </summary>
        private FuDaoLeEnvelopeFeature _pBonus_FuDaoLeEnvelopeFeature;

        /// <summary>
        /// Envelope queue record, unique ID 3. InitBonus adds its stored line to set 0 when the
        /// feature starts.
        /// </summary>
        private BonusInformation _pBonusInfo_FuDaoLeEnvelopeFeature;

        /// <summary>
        /// Pick'em feature. It takes no reel set and is given only the bet per line when it starts.
        /// </summary>
        private FuDaoLePickem pBonus_FuDaoLe_Pickem;

        /// <summary>
        /// Pick'em queue record, ID 2. InitBonus fills its line from the middle reel before the
        /// feature starts.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLePickem;

        /// <summary>
        /// Free-spin intro record, ID 5. It is queued just before the free-spins record when a base
        /// spin triggers free spins.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLeTransIn;

        /// <summary>
        /// Free-spins record, ID 6, awarding eight spins per trigger.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLeFreeSpins;

        /// <summary>
        /// Retrigger record, ID 4, queued when free spins are earned again during free spins.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLeRetrigger;

        /// <summary>
        /// Free-spin exit record, ID 7, queued after payout once the free-spin count reaches zero
        /// without a retrigger.
        /// </summary>
        private BonusInformation pBonusInfo_FuDaoLeTransOut;

        // Timer sprite used to time events, parameter-less animations.
        private PhantomSprite pSprite_Timer;

        /// <summary>
        /// Particle sprite placed into layer 16 of the cloned free-spin outro composition. It
        /// starts when the player dismisses the intro.
        /// </summary>
        private PhantomSprite pSprite_ButtonExplosion;

        /// <summary>
        /// Six red trail emitters. Entries 0 and 1 fill intro layers 5 and 6, entries 2 and 3 fill
        /// outro layers 5 and 6, and entries 4 and 5 fill tally-outro layers 7 and 12.
        /// </summary>
        private PhantomSprite[] pSpriteArray_DragonFireTrails;

        /// <summary>
        /// Twelve yellow spark emitters used in groups of four. Entries 0 to 3 fill intro layers 1
        /// to 4, entries 4 to 7 fill outro layers 1 to 4, and entries 8 to 11 fill tally-outro
        /// layers 5, 6, 10 and 11.
        /// </summary>
        private PhantomSprite[] pSpriteArray_YellowSparks;

        /// <summary>
        /// Two green explosion emitters placed in intro layers 17 and 18.
        /// </summary>
        private PhantomSprite[] pSpriteArray_GreenExplosion;

        /// <summary>
        /// Built from a clone of the intro composition, so its replaced layers do not change the
        /// asset map's own copy.
        /// </summary>
        private PhantomSprite pSprite_FreeSpinsIntroTransIn; // Animation intstance from the Start.

        private PhantomSprite pSprite_FreeSpinsIntroTransOut; // Animation instance from the outro.

        /// <summary>
        /// Shown once the intro animation's length has elapsed, and hidden when the player
        /// dismisses the intro.
        /// </summary>
        private PhantomSprite pSprite_FreeSpinsButtonLoop; // Waiting animation until we're ready to click.

        private PhantomSprite pSprite_FreeSpinsTallyIntro; // Credit Tally Intro.

        private PhantomSprite pSprite_FreeSpinsTallyOutro; // Credit Tally Outro.

        /// <summary>
        /// Two credit explosion emitters placed in tally-intro layers 1 and 2. They start with the
        /// tally and are stopped when the tally ends.
        /// </summary>
        private PhantomSprite[] pSpriteArray_CreditExplosion;

        /// <summary>
        /// Credit shower emitter placed in layer 8 of the cloned tally-intro composition.
        /// </summary>
        private PhantomSprite pSprite_CreditShower;

        /// <summary>
        /// Text sprite showing the accumulator's running value during the tally. It is centred on
        /// and width-limited to the FREESPIN_TALLY rectangle.
        /// </summary>
        private PhantomSprite pSprite_TallyFont;

        /// <summary>
        /// One "extra spin" sprite per MERKUR found on reel 5 of the free set during a retrigger.
        /// The list is cleared at each free-spin reset.
        /// </summary>
        private List<PhantomSprite> pSpriteList_RetriggerSprites;

        /// <summary>
        /// Counts the free-spin win up for the tally display. It advances once per frame in
        /// UpdateGameOverlayLayer.
        /// </summary>
        private CreditAccumulator pAccumulator_FS_Tally;

        // If we got more free games, increment and pause while the retrigger sprite pops up.
        private bool bRetriggered = false;

        /// <summary>
        /// Empty constructor. All setup is done by the Init overrides and Awake.
        /// </summary>
        public FuDaoLeSlotGame()
        {
        }

        /// <summary>
        /// Calls the base Awake first, then enables the pixel workaround flag for sprite mesh
        /// rendering.
        /// </summary>
        public override void Awake()
        {
            base.Awake();

            //Use this option to fix Unity re-ordering their pixel buffer data...
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        /// <summary>
        /// Reads from assetMap_FDL, so it is valid only after InitAssetBundles.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_FDL.pSample_FDL_FG_GameIntro;
        }

        /// <summary>
        /// Sets the grid and payline counts before any assets are loaded.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            iNumberOfReels = 5;
            iNumberOfRows = 3;

            // The effective end state of this method is: payline bet count equal to the payline
            // count, which is 243, and bet per line at the shared default.
            m_iNumberOfPaylines = 243;
            m_iPaylinesBetCount = 1;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            // Six paychart pages.
            m_iNumberOfPaycharts = 6;
        }

        /// <summary>
        /// Builds the queue records and feature objects. It needs the asset map, the math model and
        /// both reel sets to exist already, because it indexes pListReelSets[0] and [1] and casts
        /// mathModel.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Setup BonusInformation VO.
            _pBonusInfo_FuDaoLeNudge = new BonusInformation();
            // The unique IDs assigned in this method are all distinct: 0 nudge, 1 reveal, 2
            // pick'em, 3 envelope, 4 retrigger, 5 intro, 6 free spins, 7 exit.
            _pBonusInfo_FuDaoLeNudge.iUniqueID = 0;
            _pBonusInfo_FuDaoLeNudge.fTimeToShowTriggered = 0.0f;
            _pBonusInfo_FuDaoLeNudge.fTimeToTransitionOutOf = 0.0f;
            _pBonusInfo_FuDaoLeNudge.bNeedsToShowPaylineInfo = false;
            // Envelope Feature BonusInformation
            _pBonusInfo_FuDaoLeEnvelopeFeature = new BonusInformation();
            _pBonusInfo_FuDaoLeEnvelopeFeature.bHideHUDItems = false;
            _pBonusInfo_FuDaoLeEnvelopeFeature.bNeedsToShowPaylineInfo = true;
            _pBonusInfo_FuDaoLeEnvelopeFeature.bNeedToShowTriggeredText = false;
            _pBonusInfo_FuDaoLeEnvelopeFeature.eTaskType = BonusRoundTasks.BONUS;
            _pBonusInfo_FuDaoLeEnvelopeFeature.iUniqueID = 3;
            _pBonusInfo_FuDaoLeEnvelopeFeature.fTimeToShowTriggered = 0.0f;
            _pBonusInfo_FuDaoLeEnvelopeFeature.fTimeToTransitionOutOf = 0.0f;
            _pBonusInfo_FuDaoLeEnvelopeFeature.m_bUsePayoutTaskQueue = false;
            // Marks the envelope line as a specific-symbols line. InitBonus later adds this stored
            // line to set 0.
            _pBonusInfo_FuDaoLeEnvelopeFeature.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Setup BonusInformation Reveals.
            pBonusInfo_FuDaoLeReveal = new BonusInformation();
            pBonusInfo_FuDaoLeReveal.iUniqueID = 1;
            pBonusInfo_FuDaoLeReveal.fTimeToShowTriggered = 0.0f;
            pBonusInfo_FuDaoLeReveal.fTimeToTransitionOutOf = 0.0f;
            pBonusInfo_FuDaoLeReveal.bNeedsToShowPaylineInfo = false;
            // Setup BonusInformation Pickem.
            pBonusInfo_FuDaoLePickem = new BonusInformation();
            pBonusInfo_FuDaoLePickem.iUniqueID = 2;
            pBonusInfo_FuDaoLePickem.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_FuDaoLePickem.bNeedsToShowPaylineInfo = true;
            pBonusInfo_FuDaoLePickem.fTimeToShowTriggered = 0.0f;
            pBonusInfo_FuDaoLePickem.fTimeToTransitionOutOf = 0.0f;
            // Setup BonusInformation TransIn.
            pBonusInfo_FuDaoLeTransIn = new BonusInformation();
            pBonusInfo_FuDaoLeTransIn.iUniqueID = 5;
            pBonusInfo_FuDaoLeTransIn.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_FuDaoLeTransIn.bNeedsToShowPaylineInfo = true;
            // With InstaSpins the triggered display time is 0 ms; otherwise it is 5000 ms.
            pBonusInfo_FuDaoLeTransIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 5000.0f;
            pBonusInfo_FuDaoLeTransIn.fTimeToTransitionOutOf = 0.0f;
            pBonusInfo_FuDaoLeTransIn.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Setup BonusInformation FreeSpins.
            pBonusInfo_FuDaoLeFreeSpins = new BonusInformation();
            pBonusInfo_FuDaoLeFreeSpins.iUniqueID = 6;
            pBonusInfo_FuDaoLeFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo_FuDaoLeFreeSpins.bNeedsToShowPaylineInfo = true;
            // 1000 ms before the free-spins record moves on, or 0 ms with InstaSpins.
            pBonusInfo_FuDaoLeFreeSpins.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 1000.0f; // 750ms is probably very generous.
            pBonusInfo_FuDaoLeFreeSpins.fTimeToTransitionOutOf = 0.0f;
            // Eight free spins are awarded per trigger. Retriggers add spins separately, counted
            // from reel 5.
            pBonusInfo_FuDaoLeFreeSpins.iFreeSpinCount = 8;
            pBonusInfo_FuDaoLeFreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Setup Retrigger BonusInformation.
            pBonusInfo_FuDaoLeRetrigger = new BonusInformation();
            pBonusInfo_FuDaoLeRetrigger.iUniqueID = 4;
            pBonusInfo_FuDaoLeRetrigger.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_FuDaoLeRetrigger.bNeedsToShowPaylineInfo = false;
            pBonusInfo_FuDaoLeRetrigger.fTimeToShowTriggered = 0.0f;
            pBonusInfo_FuDaoLeRetrigger.fTimeToTransitionOutOf = 0.0f;
            // Setup BonusInformation TransOut.
            pBonusInfo_FuDaoLeTransOut = new BonusInformation();
            pBonusInfo_FuDaoLeTransOut.iUniqueID = 7;
            pBonusInfo_FuDaoLeTransOut.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_FuDaoLeTransOut.bNeedsToShowPaylineInfo = false;
            pBonusInfo_FuDaoLeTransOut.fTimeToShowTriggered = 0.0f;
            pBonusInfo_FuDaoLeTransOut.fTimeToTransitionOutOf = 0.0f;

            // The nudge, base reveal and envelope features are tied to set 0, the free reveal to
            // set 1, and the pick'em to no reel set. The casts fail if mathModel is not a
            // FuDaoLeMathModel.
            _pBonus_FuDaoLeNudge = new FuDaoLeNudgingWild(assetMap_FDL, (HydraReelSet) pListReelSets[0], bInstaSpinsEnabled);
            pBonus_FuDaoLeReveal_Base = new FuDaoLeReveal(assetMap_FDL, (HydraReelSet) pListReelSets[0], (FuDaoLeMathModel)mathModel, bInstaSpinsEnabled);
            pBonus_FuDaoLeReveal_Free = new FuDaoLeReveal(assetMap_FDL, (HydraReelSet) pListReelSets[1], (FuDaoLeMathModel)mathModel, bInstaSpinsEnabled);
            _pBonus_FuDaoLeEnvelopeFeature = new FuDaoLeEnvelopeFeature(assetMap_FDL, (HydraReelSet) pListReelSets[0], bInstaSpinsEnabled);
            pBonus_FuDaoLe_Pickem = new FuDaoLePickem(assetMap_FDL, (FuDaoLeMathModel)mathModel, bInstaSpinsEnabled);

            // Cached once here and reused by every precognition draw.
            pClipRect_Precog = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.PRECOG);
        }

        /// <summary>
        /// Registers debug cheats: a free-spin stop table and two custom buttons.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // 0 - This set will never hit the wild on reel 5, because we need to specifically force bonus symbols to trigger the bonus if they're not all lined up.
            // Also forcing them on reel5 looks really ugly, so we're not doing that even though we'll hit a tonne of them and hit the nudge bonus.
            /** THIS FREESPIN SET WILL TRIGGER THE ENVELOPE BONUS. REEL 5: 44, 42, 47 */
            int i, j;
            int[][][] FG_Cheat = new int[2][][]; // @1st Dimension: (0/1) = Free/Base
            // Each reel gets a one-element array holding one stop position. Entries that are never
            // assigned keep the default 0.
            for (i = 0; i < 2; i++)
            {
                FG_Cheat[i] = new int[5][];
                for (j = 0; j < 5; j++)
                {
                    FG_Cheat[i][j] = new int[1];
                }
            }

            // Only the first table is filled with positions. The second keeps default values for
            // every reel.
            FG_Cheat[0][0][0] = 45;  // Reel 1
            FG_Cheat[0][1][0] = 44;  // Reel 2
            FG_Cheat[0][2][0] = 42;  // Reel 3
            FG_Cheat[0][3][0] = 47;  // Reel 4
            FG_Cheat[0][4][0] = 57;  // Reel 5

            // Hands the whole three-level table to the cheat window, then adds the pick'em and
            // big-win buttons with their handlers.
            pCheatWindow.ActivateFreeSpinCheat(FG_Cheat);
            pCheatWindow.AddCustomCheat("Trigger Pickem", HandleTriggerPickemCheat, true);
            pCheatWindow.AddCustomCheat("BigWin", DoBigWin, true);
        }

        /// <summary>
        /// Cycles the math model's progressive level through 0, 1, 2, 3, 4 and back to 0. For
        /// example, 4 becomes 0 and 2 becomes 3.
        /// </summary>
        private void HandleTriggerPickemCheat(ButtonEvent e)
        {
            // Mod up to a value between 0-3 if in the super range of 1-4.
            if (((FuDaoLeMathModel)mathModel).ProgressiveLevel == 4)
            {
                ((FuDaoLeMathModel)mathModel).ProgressiveLevel = 0;
            }
            else
            {
                ((FuDaoLeMathModel)mathModel).ProgressiveLevel++;
            }

            // Logs the new level so the next spin's pick'em condition can be checked against it.
            PhantomLog.Debug("Triggering Pickem if this number is greater than zero: " + ((FuDaoLeMathModel)mathModel).ProgressiveLevel);
        }

        /// <summary>
        /// Only acts in the base game. It sets a fixed stop position on each reel of the active
        /// set.
        /// </summary>
        private void DoBigWin(ButtonEvent e)
        {
            if (IsDoingFreeSpins == false)
            {
                HydraReelSet currSet = (HydraReelSet)pListReelSets[GetAppropriateReelSet()];

                int j;
                // The table has five rows, so this requires the active set to have at most five
                // reels, matching the fixed assignments below.
                int[][] Base_Cheat = new int[5][];
                for (j = 0; j < currSet.GetNumberOfReels(); j++)
                {
                    Base_Cheat[j] = new int[1];
                }

                Base_Cheat[0][0] = 43;  // Reel 1
                Base_Cheat[1][0] = 43;  // Reel 2
                Base_Cheat[2][0] = 56;  // Reel 3
                Base_Cheat[3][0] = 13;  // Reel 4
                Base_Cheat[4][0] = 38;  // Reel 5

                // Positions are applied directly to each reel, and the same table is also passed
                // to CheatAllReels before SetReelsToCheat.
                for (j = 0; j < currSet.GetNumberOfReels(); j++)
                {
                    currSet.GetReel(j).SetReelPosition(Base_Cheat[j][0]);
                }

                (pListReelSets[GetAppropriateReelSet()]).CheatAllReels(Base_Cheat);
                ((HydraReelSet)pListReelSets[GetAppropriateReelSet()]).SetReelsToCheat();
            }
        }

        /// <summary>
        /// Creates both asset maps from the loaded bundles. A missing bundle key makes the
        /// Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            assetMap_FDL = new FuDaoLeAssetMap(pLoadedBundles["FuDaoLe.unity3d"], stageWidth, stageHeight);
            assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// The math loader data comes from assetMap_FDL, so InitAssetBundles must have run before
        /// this.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new FuDaoLeMathModel();
            mathModel.SetMathLoader(assetMap_FDL.pMaths);
            mathModel.InitMathVars();
        }

        protected override void InitSymbolRanks()
        {
            base.InitSymbolRanks();
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
        }

        /// <summary>
        /// Builds both symbol arrays from the same static tile map and SYM_MASK size, then gives
        /// each symbol its game-specific wild, bonus, scatter and animation settings.
        /// </summary>
        protected override void InitSymbolLists()
        {
            int iSymbolIdx = 0;
            pSymbols_Main = new HydraSymbol[(int)FuDaoLeMathModel.SymbolIndices.SYMBOL_COUNT];
            pSymbols_Free = new HydraSymbol[(int)FuDaoLeMathModel.SymbolIndices.SYMBOL_COUNT];

            // **************** MAIN GAME SYMBOLS BELOW ****************
            for (iSymbolIdx = 0; iSymbolIdx < (int)FuDaoLeMathModel.SymbolIndices.SYMBOL_COUNT; iSymbolIdx++)
            {
                // Each symbol is sized to the SYM_MASK rectangle, and its pays are taken from the
                // math model for that index.
                HydraSymbol hydraSymbol = new HydraSymbol(iSymbolIdx, assetMap_FDL.pAnimTileMap_MainStaticSymbols[iSymbolIdx], assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.SYM_MASK).w, assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.SYM_MASK).h);
                hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbolIdx));
                pSymbols_Main[iSymbolIdx] = hydraSymbol;

            }

            // **************** FREE GAME SYMBOLS BELOW ****************
            for (iSymbolIdx = 0; iSymbolIdx < (int)FuDaoLeMathModel.SymbolIndices.SYMBOL_COUNT; iSymbolIdx++)
            {
                HydraSymbol hydraSymbol = new HydraSymbol(iSymbolIdx, assetMap_FDL.pAnimTileMap_MainStaticSymbols[iSymbolIdx], assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.SYM_MASK).w, assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.SYM_MASK).h);
                hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbolIdx));
                pSymbols_Free[iSymbolIdx] = hydraSymbol;

            }
            PhantomSprite wssg = new PhantomSprite();
            wssg.CreateFromPhantomTexture(assetMap_FDL.pTexture_CardMiniGlow);
            wssg.SetFadeLevel(1.0f);

            PhantomSprite hydraAnimatingAEComp = new PhantomSprite();
            hydraAnimatingAEComp.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_SymAnim_SymbolH_AECompData);
            hydraAnimatingAEComp.SetFadeLevel(1.0f);

            PhantomSprite iAnimatingAEComp = new PhantomSprite();
            iAnimatingAEComp.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_SymAnim_SymbolI_AECompData);
            iAnimatingAEComp.SetFadeLevel(1.0f);

            PhantomSprite jAnimatingAEComp = new PhantomSprite();
            jAnimatingAEComp.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_SymAnim_SymbolJ_AECompData);
            jAnimatingAEComp.SetFadeLevel(1.0f);

            // In the main set, WILD, C, GEMS_BLUE, WILD_B and MERKUR are flagged as wild.
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.WILD].SetWildBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.WILD].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolWild_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.C].SetWildBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GEMS_BLUE].SetWildBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GEMS_BLUE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_MysteryPay_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GEMS_BLUE].SetRenderBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.WILD_B].SetWildBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetWildBehavior(true, true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetRenderBehavior(true, true);
            // MERKUR is made a bonus and scatter symbol. Its pay is replaced by the math model's
            // bonus pay, overriding the pay set in the loop above.
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetIsBonusSymbol(true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetSymbolPay(((FuDaoLeMathModel)mathModel).GetBonusSymbolPay());
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetIsScatterSymbol(true);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.J].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolA_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.Q].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolB_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.K].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolC_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GEMS_GREEN].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolD_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GEMS_WHITE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolE_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.SLOT_MACHINE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolF_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.COINS].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolG_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolH_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GOLD_COINS].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolI_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.JADE_VASE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolJ_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_TOP].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_TOP_RIGHT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.REVEAL].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_ModReveal_AECompData);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolFGWild_AECompData);
            // When MERKUR is part of a BONUS-type line, it plays a separate cloned animation
            // instead of the default one set just above.
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].AddSymbolAnimationOverrideforLineType(WinningLineTypes.BONUS, assetMap_FDL.pAEComp_SymAnim_SymbolFGBonus_AECompData.Clone());

            // These calls link the pieces of tall symbols in both directions. For example,
            // ENVELOPE_RIGHT_BOTTOM names ENVELOPE and ENVELOPE names ENVELOPE_RIGHT_BOTTOM.
            // JADE_VASE is linked to two envelope pieces.
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_BOTTOM].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.ENVELOPE);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_TOP].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.GOLD_COINS);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_BOTTOM].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.JADE_VASE);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_TOP_RIGHT_BOTTOM].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.JADE_VASE);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_BOTTOM);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.GOLD_COINS].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_TOP);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.JADE_VASE].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_BOTTOM);
            pSymbols_Main[(int)FuDaoLeMathModel.SymbolIndices.JADE_VASE].AddTallSymbolPiece((int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_TOP_RIGHT_BOTTOM);

            // **************** FREE SYMBOLS BELOW ****************


            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.WILD].SetWildBehavior(true, true);
            // In the free set, WILD, A, B and MERKUR are wild. A and B get the 2x and 3x wild
            // animations, which match the multipliers returned by GetMultiplierForPayout.
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.A].SetWildBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.B].SetWildBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetWildBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetRenderBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetIsBonusSymbol(true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetIsScatterSymbol(true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.WILD].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolWild_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.A].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolWild2x_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.B].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolWild3x_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.WILD].SetRenderBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.A].SetRenderBehavior(true, true);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.B].SetRenderBehavior(true, true);

            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.J].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolA_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.Q].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolB_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.K].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolC_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.GEMS_GREEN].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolD_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.GEMS_WHITE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolE_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.SLOT_MACHINE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolF_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.COINS].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolG_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolH_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.GOLD_COINS].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolI_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.JADE_VASE].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolJ_AECompData);
            // Free-set envelope pieces use the "start" dragon animations rather than the static
            // ones used in the main set. No tall-piece links are added for the free set.
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartRight_JACK_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_TOP].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartRight_TEN_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartLeft_NINE_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_TOP_RIGHT_BOTTOM].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartRight_NINE_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.REVEAL].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_ModReveal_AECompData);
            pSymbols_Free[(int)FuDaoLeMathModel.SymbolIndices.MERKUR].SetAECompAsSymbolAnimation(assetMap_FDL.pAEComp_SymAnim_SymbolFGWild_AECompData);

        }

        /// <summary>
        /// Builds one complete reel set and appends it to pListReelSets. InitReelSets calls it for
        /// set 0 and then set 1, and that order fixes the indices used everywhere else.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            // Both sets route reel landings to the same HandleReelLandedEvent, which drives the
            // stop cascade and the reel sounds.
            HydraReelSet.DelegateHandleReelLandedEvent handleReelLandedEventDelegate = this.HandleReelLandedEvent;
            HydraReelSet reelSet = new HydraReelSet(true);

            //we must queue up the event handler for our reel code
            reelSet.AttachHandleReelLandedEventDelegate(handleReelLandedEventDelegate);

            //we must attach the delegate for dynamic multiplier in this reel set
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);


            //continue setting up the reelset
            reelSet.SetReelSetID(iSetID);
            // Total paylines bet is the value set in InitPreAssetVariables.
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetUsePaylineColorOnMessageText(false);
            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

            //ensure our list of payable symbols for the set has a proper 'copy' of each symbol -- don't hold a pointer to it
            int j = 0;
            PhantomArrayList<HydraSymbol> pSymbolsForReelSets = new PhantomArrayList<HydraSymbol>();
            // Both sets receive clones of the main-set symbols from index 0 through MERKUR
            // inclusive as their paying symbols, including the free set.
            for (j = 0; j <= (int)FuDaoLeMathModel.SymbolIndices.MERKUR; j++)
            {
                pSymbolsForReelSets.Add(pSymbols_Main[j].Clone());
            }
            reelSet.SetPayingSymbols(pSymbolsForReelSets);


            //add a reel for each one in our slot game
            for (j = 0; j < this.iNumberOfReels; j++)
            {
                // Each reel uses the set's own symbol array and its own strip data reelProbs[j].
                // reelProbs must therefore hold at least iNumberOfReels entries.
                HydraSlotReel reel = new HydraSlotReel(j, symbols, reelProbs[j], this.iNumberOfRows, GetRectForReel(iSetID, j), true);
                reel.SetUseDirectSymbolSizeOption(true);

                //add the reel
                reelSet.Add(reel);
            }

            //set up anywaypay
            reelSet.SetIsAnywayPayGame(true, true, false);


            // Fu DaoLe uses the offset Payline anim coordinates.
            HydraPaylineRendererHD renderer = new HydraPaylineRendererHD();

            // Add renderer
            reelSet.AttachPaylineRenderer(renderer);

            // With bTestFreeSpins both sets start inactive here. InitReelSets then sets the flags
            // again, so the final state is decided there.
            if (iSetID == 1 || bTestFreeSpins == true)
            {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
                reelSet.SetDoBroadcastLineInfo(false);
            }
            else
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);
            }

            //Set up reel set
            reelSet.Init();

            //add the reel to our list of reel sets
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Swaps the active set, assuming exactly one of the two is active. SwitchActivateSets
        /// flips flags rather than setting them, so each call must be paired with the swap back at
        /// the end of the tally.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            // Toggle Sets. Base was true.
            SwitchActivateSets();
        }

        /// <summary>
        /// Always reads reel 3 (index 2) of the free set. In free spins, any B there gives 3,
        /// otherwise any A gives 2, otherwise the base multiplier. With both present the result is
        /// 3.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            HydraReelSet currSet = pListReelSets[1];
            HydraSlotReel currReel = currSet.GetReel(2);

            if (IsDoingFreeSpins == false)
            {
                return base.GetMultiplierForPayout();
            }
            if (currReel.GetSymbolCountOnReel((int)FuDaoLeMathModel.SymbolIndices.B) > 0)
            {
                return 3;
            }
            if (currReel.GetSymbolCountOnReel((int)FuDaoLeMathModel.SymbolIndices.A) > 0)
            {
                return 2;
            }
            return base.GetMultiplierForPayout();
        }

        protected override void InitReelSets()
        {
            // Set 0 must be created before set 1, because other code indexes the list by these
            // positions.
            base.InitReelSets();

            //Base Game
            this.InitReelSet(0, m_iBetPerLine, pSymbols_Main, null, null, ((FuDaoLeMathModel)mathModel).GetReelProbsForSet(0));

            //Free Game
            this.InitReelSet(1, m_iBetPerLine, pSymbols_Free, null, null, ((FuDaoLeMathModel)mathModel).GetReelProbsForSet(1));

            // Base
            pListReelSets[0].SetIsActive(true);
            pListReelSets[0].SetIsVisible(true);
            pListReelSets[0].SetDoBroadcastLineInfo(true);

            // Free
            pListReelSets[1].SetIsActive(false);
            pListReelSets[1].SetIsVisible(false);
            pListReelSets[1].SetDoBroadcastLineInfo(false);

            // Because the flags above leave base active and free inactive, the toggle in
            // CalibrateFreeSpins starts a free-spin test with only the free set active.
            if (bTestFreeSpins == true)
            {
                CalibrateFreeSpins();
            }
        }

        /// <summary>
        /// Both reel sets share the same rectangles, because iSetID does not change the result. An
        /// unknown reel ID falls back to a unit rectangle.
        /// </summary>
        protected PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            PhantomRect thisReel;

            switch (iReelID)
            {
                case 0:
                    thisReel = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.REEL1);
                    break;
                case 1:
                    thisReel = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.REEL2);
                    break;
                case 2:
                    thisReel = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.REEL3);
                    break;
                case 3:
                    thisReel = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.REEL4);
                    break;
                case 4:
                    thisReel = assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.REEL5);
                    break;
                default:
                    thisReel = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
                    break;
            }

            // Moves the top down by 0.5/512 and shortens the height by 2/576. For example, y 0.1
            // and h 0.6 become about 0.100977 and 0.596528.
            thisReel.y = thisReel.y + (0.5f / 512.0f);
            thisReel.h = thisReel.h - (2.0f / 576.0f);

            return thisReel;
        }

        /// <summary>
        /// Returns the main-set handler for 0 and the free-set handler for 1. Both handlers forward
        /// to HandleReelLandedEvent.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            switch (reelSetID)
            {
                case 0:
                    handler = this.HandleReelLandedEventForMainSet;
                    break;
                case 1:
                    handler = this.HandleReelLandedEventForFreeSet;
                    break;
            }
            return handler;
        }

        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent(iSetID, iReelID);
        }

        /// <summary>
        /// Each landing stops the next reel, so only reel 0 needs an explicit stop, queued in
        /// SetupPostSpinVariables. The last reel stops nothing. A reel-specific stop sound plays
        /// for each reel.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);

            // Tick to kick off anticipation.
            if (iReelID < iNumberOfReels - 1)
            {
                // A base-game big win spaces the stops at 750 ms. Otherwise fBaseReelStopTime is
                // used, which also applies in free spins even with a big win.
                if (bIsABigWinGonnaHappen == true && IsDoingFreeSpins == false)
                {
                    (pListReelSets[iSetID]).StopReel(iReelID + 1, 750f);
                }
                else
                {
                    (pListReelSets[iSetID]).StopReel(iReelID + 1, fBaseReelStopTime);
                }
            }
            // A reel ID outside the five ReelIndices values plays no sound.
            switch ((FuDaoLeMathModel.ReelIndices)iReelID)
            {
                case FuDaoLeMathModel.ReelIndices.REEL_1:
                    {
                        assetMap_FDL.pSample_FDL_Reelstop_01.Play();
                        break;
                    }
                case FuDaoLeMathModel.ReelIndices.REEL_2:
                    {
                        assetMap_FDL.pSample_FDL_Reelstop_02.Play();
                        break;
                    }
                case FuDaoLeMathModel.ReelIndices.REEL_3:
                    {
                        assetMap_FDL.pSample_FDL_Reelstop_03.Play();
                        break;
                    }
                case FuDaoLeMathModel.ReelIndices.REEL_4:
                    {
                        assetMap_FDL.pSample_FDL_Reelstop_04.Play();
                        break;
                    }
                case FuDaoLeMathModel.ReelIndices.REEL_5:
                    {
                        assetMap_FDL.pSample_FDL_Reelstop_05.Play();
                        break;
                    }
            }
        }

        /// <summary>
        /// Spawns a shake animation only when MERKUR lands on reels 2, 3 and 4 in sequence. The
        /// shared counter must equal 0, 1 and 2 respectively. For example, MERKUR on reels 2 and 4
        /// but not 3 leaves the counter at 1, so reel 4 spawns nothing.
        /// </summary>
        protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
            bool bWeNeedToDisplayTriggerAnim1 = false;
            bool bWeNeedToDisplayTriggerAnim2 = false;
            bool bWeNeedToDisplayTriggerAnim3 = false;
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)FuDaoLeMathModel.SymbolIndices.MERKUR) > 0)
            {
                // Merkur Left on Reel 02. First on Reel 02 since we're on FuDaoLe for this zero indexed reelnumber.
                if (iReelID == (int)FuDaoLeMathModel.ReelIndices.REEL_2 && m_nBonusTriggerSoundsPlayed == 0)
                {
                    bWeNeedToDisplayTriggerAnim1 = true;
                }
                if (iReelID == (int)FuDaoLeMathModel.ReelIndices.REEL_3 && m_nBonusTriggerSoundsPlayed == 1)
                {
                    bWeNeedToDisplayTriggerAnim2 = true;
                }
                if (iReelID == (int)FuDaoLeMathModel.ReelIndices.REEL_4 && m_nBonusTriggerSoundsPlayed == 2)
                {
                    bWeNeedToDisplayTriggerAnim3 = true;
                }
                // Spawn the Dragon Curl / Trigger Animation overtop of the Bonus Symbol.
                    if (bWeNeedToDisplayTriggerAnim1 || bWeNeedToDisplayTriggerAnim2 || bWeNeedToDisplayTriggerAnim3)
                    {
                        // The counter is advanced before the sprite is added, so index counter
                        // minus 1 addresses the new sprite as long as the list and counter grow
                        // together.
                        m_nBonusTriggerSoundsPlayed++;
                        PhantomSprite triggerDragonPulse = new PhantomSprite();
                        triggerDragonPulse.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_SymAnim_SymbolFGShake_AECompData);
                        // The sprite is added invisible at tile 0.
                        // TriggerBonusSymbolsToAnimateAllAtOnce later fades it in and starts it.
                        triggerDragonPulse.SetFadeLevel(0.0f);
                        triggerDragonPulse.SetCurrentTile(0);
                        pList_BonusTriggerAnims.Add(triggerDragonPulse);

                        // Positions the sprite at the middle of the row holding MERKUR on this
                        // reel.
                        PhantomPoint mid = ((HydraReelSet)pListReelSets[iSetID]).GetSymbolMidPosition(iReelID, GetSymbolRowOnReel(iSetID, iReelID, (int)FuDaoLeMathModel.SymbolIndices.MERKUR));
                        pList_BonusTriggerAnims[m_nBonusTriggerSoundsPlayed - 1].SetMidPosition(mid);
                    }
            }
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
        }

        /// <summary>
        /// Must run before any reel lands, because HandlePossibilityOfBonusSymbolLanding adds to
        /// this list. InitPhantomSprites calls it first for that reason.
        /// </summary>
        public virtual void InitPhantomArrayLists()
        {
            pList_BonusTriggerAnims = new PhantomArrayList<PhantomSprite>();
        }

        /// <summary>
        /// Creates every overlay sprite and places particle emitters into composition layers.
        /// Compositions are built into sprites only after their layers are replaced.
        /// </summary>
        public override void InitPhantomSprites()
        {
            //First we init our arrays then instance our sprites.
            InitPhantomArrayLists();

            pAccumulator_FS_Tally = new CreditAccumulator();

            pSprite_Timer = new PhantomSprite();

            pSpriteList_RetriggerSprites = new List<PhantomSprite>();

            // A test sprite using the shake composition. RenderGameOverlay updates it.
            pSprite_ARTTEST.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_SymAnim_SymbolFGShake_AECompData);
            pSprite_ARTTEST.SetFadeLevel(1.0f);
            pSprite_ARTTEST.SetMidPosition(0.5f, 0.5f);
            pSprite_ARTTEST.SetCurrentTile(0);

            this.spriteReelPlate = new PhantomSprite();
            this.spriteReelPlate.CreateFromAnimatingAEComposition(this.assetMap_FDL.pAEComp_ReelPlate_Base_AECompData);
            this.spriteReelPlate.SetMidPosition(0.5f, 0.5f);

            this.spriteFreeSpinReelPlate = new PhantomSprite();
            this.spriteFreeSpinReelPlate.CreateFromAnimatingAEComposition(this.assetMap_FDL.pAEComp_ReelPlate_FG_AECompData);
            this.spriteFreeSpinReelPlate.SetMidPosition(0.5f, 0.5f);
            this.spriteFreeSpinReelPlate.SetFadeLevel(0f);

            // A colored box scaled by 20 and fully faded, centred on screen.
            pSprite_BlackBox = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_BlackBox.SetFadeLevel(0f);
            pSprite_BlackBox.SetMidPositionXY(0.5f, 0.5f);
            pSprite_BlackBox.SetScale(20f);

            //init our border reel plates
            this.pSprites_ReelPlateBorders = new PhantomSprite[4];

            int i = 0;
            // Four empty border reel-plate sprites are allocated. No texture is assigned here.
            for (i = 0; i < 4; i++)
            {
                this.pSprites_ReelPlateBorders[i] = new PhantomSprite();
            }

            pSprite_IntroMusicController = new PhantomSprite();

            // Set up multiple firework particle sprites.
            for (int firetotal = 0; firetotal < pSprite_EFX_Precog_FireWorkSparks.Length; firetotal++)
            {
                pSprite_EFX_Precog_FireWorkSparks[firetotal] = new PhantomSprite();
                pSprite_EFX_Precog_FireWorkSparks[firetotal].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_FireworkSparks.Clone());
                pSprite_EFX_Precog_FireWorkSparks[firetotal].SetFadeLevel(0f);
            }

            pSprite_EFX_Precog_TransitionAmbiance.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_TransitionAmbience.Clone()); // This is a single Object.
            pSprite_EFX_Precog_TransitionAmbiance.SetFadeLevel(0f);

            // Replace Layers in Big Win Precog with the Particle Systems.
            assetMap_FDL.pAEComp_Transition_Anim_AECompData.ReplaceLayerWithPhantomSprite(1, pSprite_EFX_Precog_TransitionAmbiance);
            assetMap_FDL.pAEComp_Transition_Anim_AECompData.ReplaceLayerWithPhantomSprite(2, pSprite_EFX_Precog_FireWorkSparks[0]);
            assetMap_FDL.pAEComp_Transition_Anim_AECompData.ReplaceLayerWithPhantomSprite(3, pSprite_EFX_Precog_FireWorkSparks[1]);
            assetMap_FDL.pAEComp_Transition_Anim_AECompData.ReplaceLayerWithPhantomSprite(21, pSprite_EFX_Precog_FireWorkSparks[2]);
            assetMap_FDL.pAEComp_Transition_Anim_AECompData.ReplaceLayerWithPhantomSprite(22, pSprite_EFX_Precog_FireWorkSparks[3]);

            // Built after the layer replacements so it includes the particle emitters. It starts
            // faded out until anticipation begins.
            pSprite_BabyBigWinPrecog.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_Transition_Anim_AECompData);
            pSprite_BabyBigWinPrecog.SetFadeLevel(0f);
            pSprite_BabyBigWinPrecog.SetMidPosition(0.5f, 0.5f);



            // Clones so I can replace the layers (Precog or Somehow a bug. Replaced layers disappear permanently.
            // Going to clone these so their layers are reset.
            AnimatingAEComposition introClone = assetMap_FDL.pAEComp_FreeGames_Intro_AECompData.Clone();
            AnimatingAEComposition outroClone = assetMap_FDL.pAEComp_FreeGames_Outro_AECompData.Clone();
            AnimatingAEComposition tallyIntroClone = assetMap_FDL.pAEComp_FreeGames_CreditsIntro_AECompData.Clone();
            AnimatingAEComposition tallyOutroClone = assetMap_FDL.pAEComp_FreeGames_CreditsOutro_AECompData.Clone();

            pSprite_ButtonExplosion = new PhantomSprite();
            pSprite_ButtonExplosion.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_ButtonExplosion.Clone());
            pSprite_ButtonExplosion.SetMidPosition(0.5f, 0.5f);
            // The button explosion goes into layer 16 of the cloned outro.
            outroClone.ReplaceLayerWithPhantomSprite(16, pSprite_ButtonExplosion);

            // Zones minigames and HydraDefault minigames have firetrails override images. We're doing the same.
            pSpriteArray_GreenExplosion = new PhantomSprite[2];

            for (i = 0; i < 2; i++)
            {
                pSpriteArray_GreenExplosion[i] = new PhantomSprite();
                pSpriteArray_GreenExplosion[i].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_GreenExplosion.Clone());

                // Green explosions fill intro layers 17 and 18.
                introClone.ReplaceLayerWithPhantomSprite(17 + i, pSpriteArray_GreenExplosion[i]);
            }

            // Zones minigames and HydraDefault minigames have firetrails override images. We're doing the same.
            pSpriteArray_DragonFireTrails = new PhantomSprite[6];

            for (i = 0; i < 6; i++)
            {
                pSpriteArray_DragonFireTrails[i] = new PhantomSprite();
                pSpriteArray_DragonFireTrails[i].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_RedTrail.Clone());
            }
            // The six trail emitters are split in pairs across intro, outro and tally outro,
            // following the index map described on the array field.
            introClone.ReplaceLayerWithPhantomSprite(5, pSpriteArray_DragonFireTrails[0]);
            introClone.ReplaceLayerWithPhantomSprite(6, pSpriteArray_DragonFireTrails[1]);
            outroClone.ReplaceLayerWithPhantomSprite(5, pSpriteArray_DragonFireTrails[2]);
            outroClone.ReplaceLayerWithPhantomSprite(6, pSpriteArray_DragonFireTrails[3]);
            tallyOutroClone.ReplaceLayerWithPhantomSprite(7, pSpriteArray_DragonFireTrails[4]);
            tallyOutroClone.ReplaceLayerWithPhantomSprite(12, pSpriteArray_DragonFireTrails[5]);

            pSpriteArray_YellowSparks = new PhantomSprite[12];
            for (i = 0; i < 12; i++)
            {
                pSpriteArray_YellowSparks[i] = new PhantomSprite();
                pSpriteArray_YellowSparks[i].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_YellowSparks.Clone());
            }

            // For i from 1 to 4, intro layer i gets spark i-1 and outro layer i gets spark i+3.
            // For example, i = 1 uses sparks 0 and 4.
            for (i = 1; i < 5; i++)
            {
                introClone.ReplaceLayerWithPhantomSprite(i, pSpriteArray_YellowSparks[i - 1]);
                outroClone.ReplaceLayerWithPhantomSprite(i, pSpriteArray_YellowSparks[i + 3]);
            }
            tallyOutroClone.ReplaceLayerWithPhantomSprite(5, pSpriteArray_YellowSparks[8]);
            tallyOutroClone.ReplaceLayerWithPhantomSprite(6, pSpriteArray_YellowSparks[9]);
            tallyOutroClone.ReplaceLayerWithPhantomSprite(10, pSpriteArray_YellowSparks[10]);
            tallyOutroClone.ReplaceLayerWithPhantomSprite(11, pSpriteArray_YellowSparks[11]);

            // Credit Tally intro has credit explosion too. Create a dual instance sprite.
            pSpriteArray_CreditExplosion = new PhantomSprite[2];
            for (int explosion = 0; explosion < pSpriteArray_CreditExplosion.Length; explosion++)
            {
                pSpriteArray_CreditExplosion[explosion] = new PhantomSprite();
                pSpriteArray_CreditExplosion[explosion].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_CreditExplosion.Clone());
                // Credit explosion 0 goes to tally-intro layer 1 and explosion 1 to layer 2.
                tallyIntroClone.ReplaceLayerWithPhantomSprite(1 + explosion, pSpriteArray_CreditExplosion[explosion]);
            }
            pSprite_CreditShower = new PhantomSprite();
            pSprite_CreditShower.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_CreditsShower.Clone());
            tallyIntroClone.ReplaceLayerWithPhantomSprite(8, pSprite_CreditShower);

            pSprite_TallyFont = new PhantomSprite();
            // Starts with empty text. UpdateBonus sets the text every frame during the tally.
            pSprite_TallyFont.CreateFromText(string.Empty, assetMap_FDL.pFont_CreditMeterFont);
            pSprite_TallyFont.SetMidPosition(assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.FREESPIN_TALLY).Center());
            pSprite_TallyFont.SetDrawWithinWidth(assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.FREESPIN_TALLY).w);
            pSprite_TallyFont.SetFadeLevel(0.0f);

            // All free-spin transition sprites start fully faded. InitBonus and UpdateBonus queue
            // their fade-ins at the right moments.
            pSprite_FreeSpinsIntroTransIn = new PhantomSprite();
            pSprite_FreeSpinsIntroTransIn.CreateFromAnimatingAEComposition(introClone);
            pSprite_FreeSpinsIntroTransIn.SetMidPosition(0.5f, 0.5f);
            pSprite_FreeSpinsIntroTransIn.SetFadeLevel(0.0f);

            pSprite_FreeSpinsIntroTransOut = new PhantomSprite();
            pSprite_FreeSpinsIntroTransOut.CreateFromAnimatingAEComposition(outroClone);
            pSprite_FreeSpinsIntroTransOut.SetMidPosition(0.5f, 0.5f);
            pSprite_FreeSpinsIntroTransOut.SetFadeLevel(0.0f);

            pSprite_FreeSpinsButtonLoop = new PhantomSprite();
            pSprite_FreeSpinsButtonLoop.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_FreeGames_ButtonLoop_AECompData.Clone());
            pSprite_FreeSpinsButtonLoop.SetMidPosition(0.5f, 0.5f);
            pSprite_FreeSpinsButtonLoop.SetFadeLevel(0.0f);

            pSprite_FreeSpinsTallyIntro = new PhantomSprite();
            pSprite_FreeSpinsTallyIntro.CreateFromAnimatingAEComposition(tallyIntroClone);
            pSprite_FreeSpinsTallyIntro.SetMidPosition(0.5f, 0.5f);
            pSprite_FreeSpinsTallyIntro.SetFadeLevel(0.0f);

            pSprite_FreeSpinsTallyOutro = new PhantomSprite();
            pSprite_FreeSpinsTallyOutro.CreateFromAnimatingAEComposition(tallyOutroClone);
            pSprite_FreeSpinsTallyOutro.SetMidPosition(0.5f, 0.5f);
            pSprite_FreeSpinsTallyOutro.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Resets per-spin state before a spin. Trigger animations are cleared only in the base
        /// game, and retrigger state only in free spins.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            if (IsDoingFreeSpins == false)
            {
                pList_BonusTriggerAnims.Clear();
            }

            // The nudge is reset every spin, whatever the game mode.
            this._pBonus_FuDaoLeNudge.ResetBonus();
            m_bDoingAnticipation = false;
            bWillWeTriggerFreespins = false;
            bGonnaDoAPrecognition = false;

            // Default on each spin. This is also reset in the celebrators when we determine an amount.
            ((FuDaoLeCelebrations)pSlotCelebrationManager).SetBigWinBooleans(false);

            if (IsDoingFreeSpins)
            {
                bRetriggered = false;
                pSpriteList_RetriggerSprites.Clear();
            }
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // Opening the paychart plays no dedicated sound. The open handler plays the shared
            // button click instead.
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paychart pages are loaded on demand under the game's name key.
            return new HydraOnDemandPaychart("FuDaoLe");
        }

        public override PhantomRect GetPaychartDrawRect()
        {
            return assetMap_FDL.pSlotCoords.GetRect((int)FuDaoLeSlotCoords.SlotCoords.PAYCHART);
        }

        /// <summary>
        /// Sets up the celebration manager with win thresholds, count-up durations, samples and
        /// big-win assets.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            PhantomSample[] pSamples_BigWins = this.assetMap_FDL.pSamples_BangUps;

            // The array has one slot more than the number of bang-up samples, and indices up to 9
            // are written. pSamples_BangUps must therefore hold at least nine samples.
            float[] winAmountCountupDurations = new float[pSamples_BigWins.Length + 1];
            winAmountCountupDurations[0] = 914f;
            winAmountCountupDurations[1] = 2908f;
            winAmountCountupDurations[2] = 2912f; // UMW 21 BL&7H timing for zones minigames. Think we'll use the same.
            winAmountCountupDurations[3] = 4835f;
            winAmountCountupDurations[4] = 8935f;
            winAmountCountupDurations[5] = 26216f;
            winAmountCountupDurations[6] = 37753f;
            winAmountCountupDurations[7] = 120000f;
            winAmountCountupDurations[8] = 240632f;
            // Index 8 is written twice. The value 160632 is the one that stays.
            winAmountCountupDurations[8] = 160632f; // Try this.
            winAmountCountupDurations[9] = 160632f; // Try this.

            // Ten ascending win thresholds, matching the ten duration slots written above.
            int[] winAmountThresholds = new int[]
            {
                0,			// Any winnings, Sample 1
                9,			// 450/50. Anything under gets sample 1
                25,			// UMW .50 Zones. Anything over 25paid gets sample 2
                97,			// 4850/50. Anything over 97 paid gets sample 3
                161,
                281,
                520,
                800,
                1000,
                10000000,
            };
            this.pSlotCelebrationManager = new FuDaoLeCelebrations(ShowAsCash);
            this.pSlotCelebrationManager.InitBaseSamples(this.assetMap_FDL.pSamples_BangUps, this.assetMap_FDL.pSamples_Stingers);
            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmountThresholds, winAmountCountupDurations);
            this.pSlotCelebrationManager.InitFreeSpinSamples(this.assetMap_FDL.pSample_FDL_FG_Loop, this.assetMap_FDL.pSample_FDL_FG_CreditSync, this.assetMap_FDL.pSample_FDL_FG_CreditStop);

            // Sets four celebration tiers with thresholds 0, 10, 25 and 75.
            this.pSlotCelebrationManager.SetThreshold(0, 0.0f);
            this.pSlotCelebrationManager.SetThreshold(1, 10.0f); // Set to same as UMW21.
            this.pSlotCelebrationManager.SetThreshold(2, 25.0f);
            this.pSlotCelebrationManager.SetThreshold(3, 75.0f);

            ((FuDaoLeCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 1);

            // Adding the same particle system reference to celebration shower 3 and 4 as they use the same geom.
            ((FuDaoLeCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 2);
            ((FuDaoLeCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3);

            ((FuDaoLeCelebrations)pSlotCelebrationManager).AddBigWinAssetsForFuDaoLe(assetMap_FDL.pAEComps_BigWinCords, assetMap_FDL.pPartSys_BWFireWorks, assetMap_FDL.pParticleSystem_BigWinExplosion.Clone(), assetMap_FDL.pAEComp_BigWin_Awarded_AECompData);
            ((FuDaoLeCelebrations)pSlotCelebrationManager).AddBigWinSamples(assetMap_FDL.pSample_FDL_FG_BigWin, assetMap_FDL.pSample_Set3_CoinsAndGems);
        }

        /// <summary>
        /// Runs after the spin result is known and before the reels stop. It sets the trigger
        /// flags, predicts the payout, decides on anticipation and then starts the stop cascade.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            // Trigger free spins BL anticipation when necessary.
            SetWillWeTriggerFreeSpins();

            // Trigger the Envelope Feature.
            SetWillWeTriggerEnvelopeTrickery();

            //determine whether or not a big win will be included in our spin
            int i, j;
            long totalPayouts = 0;
            bIsABigWinGonnaHappen = false;

            // Get our payout amount and see if it'll be a longer spin.
            PhantomArrayList<WinningLineInfo> pDummyPaylines = new PhantomArrayList<WinningLineInfo>();
            for (i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() == false) { continue; }

                pDummyPaylines = pListReelSets[i].GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
                for (j = 0; j < pDummyPaylines.Size(); j++)
                {
                    totalPayouts += pDummyPaylines[j].creditsWon;
                }
            }
            if (totalPayouts >= GetTotalBetAmount(true) * 10)
            {
                bIsABigWinGonnaHappen = true;
            }

            // Any of the three conditions starts the firework anticipation. SetPrecogVariable sets
            // bGonnaDoAPrecognition to true whatever argument it is given.
            if (bIsABigWinGonnaHappen == true || bWillWeTriggerFreespins == true || bTriggerEnvelopeBonus == true)
            {
                ((FuDaoLeCelebrations)pSlotCelebrationManager).SetBigWinBooleans(bIsABigWinGonnaHappen);
                PlayBigWinAnticipationBeforeSpinFinishes();
                SetPrecogVariable(true);
                // Play the master precog sample contextually.
                this.assetMap_FDL.pSample_FDL_BG_Precog.Play();
            }

            // A precognition spin holds the first reel for 8000 ms. Otherwise the first reel stops
            // after 500 ms.
            if (bGonnaDoAPrecognition == true)
            {
                fFirstReelSpinDuration = 8000f;
            }
            else if (bGonnaDoAPrecognition == false)
            {
                fFirstReelSpinDuration = 500f;
            }

            //Start the reels off so that they're all spinning (using the helper class), start with the first reel
            bool bFirstActiveReel = true;
            // Every set gets the InstaSpins flag. Only reel 0 of the first active set receives a
            // stop, and the remaining reels follow through HandleReelLandedEvent.
            for (i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive() == true && bFirstActiveReel == true)
                {
                    bFirstActiveReel = false;
                    (pListReelSets[i]).StopReel(0, fFirstReelSpinDuration);
                }
            }
        }

        /// <summary>
        /// Sets the precognition flag to true. ResetSpinBasedVariables clears it again before the
        /// next spin.
        /// </summary>
        public void SetPrecogVariable(bool bEnable)
        {
            // Default this variable to true to create Scenario where it stays false. Expensive to change it back to true every time we spin.
            // This variable will be true constantly after a Base Game Progressive Trigger. Conditions will not be met anyway.
            // "Clock Starts" on the very first 1- Anticipation. Once we get a small win/or a win that ends in a number that
            // is measured by fMin_Precog_SmallWinPennies we'll disable it. Everytime we get to any loss we'll reenable it.
            // Using a variable because we're constantly comparing and reusing values.
            bGonnaDoAPrecognition = true;
        }

        /// <summary>
        /// Every active set is spun with the same arguments. Analytics are recorded once after all
        /// sets have started.
        /// </summary>
        public override void SpinActiveReels()
        {
            //Start the reels off so that they're all spinning (using the helper class), start with the first reel
            bool bFirstActiveReel = true;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive() == true)
                {
                    if (bFirstActiveReel == true)
                    {
                        bFirstActiveReel = false;
                        pListReelSets[i].SpinAllReels(-1.0f, mathModel);
                    }
                    else
                    {
                        pListReelSets[i].SpinAllReels(-1.0f, mathModel);
                    }
                }
            }
            RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Queues the anticipation effects against one timestamp in milliseconds. Fireworks fade in
        /// over 150 ms and their particles die at +5900 ms. The ambience fades out at +7190 ms.
        /// With InstaSpins nothing visual is queued.
        /// </summary>
        public void PlayBigWinAnticipationBeforeSpinFinishes()
        {
            var currTime = PhantomUtil.PhantomGetTimeMS();

            // Don't do precog anims if in InstaSpins, just play the audio sample.
            if (bInstaSpinsEnabled == false)
            {
                // Use 4 firework sprites now. Just turn them all on for the big win anims. to Full.
                for (int i = 0; i < pSprite_EFX_Precog_FireWorkSparks.Length; i++)
                {
                    pSprite_EFX_Precog_FireWorkSparks[i].QueueFade(pSprite_EFX_Precog_FireWorkSparks[i].GetFadeLevel(), 1.0f, 150f);
                    pSprite_EFX_Precog_FireWorkSparks[i].QueueStartAnimation(currTime);
                    pSprite_EFX_Precog_FireWorkSparks[i].QueueKillParticles(currTime + 5900f); // Should tweak this due to range fette.
                }

                pSprite_EFX_Precog_TransitionAmbiance.SetFadeLevel(1.0f); // This is an animated sprite so we have to wait for the intro cant queue it in yet.
                pSprite_EFX_Precog_TransitionAmbiance.QueueStartAnimation(currTime);
                pSprite_EFX_Precog_TransitionAmbiance.QueueFade(currTime + 7190f, pSprite_EFX_Precog_TransitionAmbiance.GetFadeLevel(), 0f, 250f);

                pSprite_BabyBigWinPrecog.SetFadeLevel(1.0f);
                pSprite_BabyBigWinPrecog.QueueStartAnimation(currTime);
            }
        }

        /// <summary>
        /// Clears each sprite's pending actions first, so the later timed kill and fade queued by
        /// the anticipation method cannot fire after teardown. Each sprite then fades out over 250
        /// ms.
        /// </summary>
        public void StopBigWinAnimationBecuaseSomeoneSkillStopped()
        {
            if (bInstaSpinsEnabled == false)
            {
                // We have to also init the animation track first on play sample.
                assetMap_FDL.pSample_FDL_BG_Precog.SetFadeOut(250f);

                // Use 4 firework sprites now. Make sure to teardown any fireworks doing their intro animations.
                for (int i = 0; i < pSprite_EFX_Precog_FireWorkSparks.Length; i++)
                {
                    pSprite_EFX_Precog_FireWorkSparks[i].ClearActionsQueue();
                    pSprite_EFX_Precog_FireWorkSparks[i].QueueFade(pSprite_EFX_Precog_FireWorkSparks[i].GetFadeLevel(), 0.0f, 250f);
                    pSprite_EFX_Precog_FireWorkSparks[i].QueueKillParticles(PhantomUtil.PhantomGetTimeMS());
                }

                pSprite_EFX_Precog_TransitionAmbiance.ClearActionsQueue();
                pSprite_EFX_Precog_TransitionAmbiance.QueueFade(pSprite_EFX_Precog_TransitionAmbiance.GetFadeLevel(), 0.0f, 250f);

                pSprite_BabyBigWinPrecog.ClearActionsQueue();
                pSprite_BabyBigWinPrecog.QueueFade(pSprite_BabyBigWinPrecog.GetFadeLevel(), 0.0f, 250f);
            }
        }

        /// <summary>
        /// Cuts the anticipation short when the player skill-stops during a spin that had any
        /// anticipation flag set.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();

            if (bIsABigWinGonnaHappen == true || bGonnaDoAPrecognition == true || bWillWeTriggerFreespins == true)
            {
                StopBigWinAnimationBecuaseSomeoneSkillStopped();
            }
        }

        /// <summary>
        /// Counts reels, not symbols. Each reel adds at most 1 because of the break after its first
        /// MERKUR in visible rows 1 through the row count. For example, MERKUR on reels 1 and 3 and
        /// twice on reel 5 counts 3, which is enough.
        /// </summary>
        protected void SetWillWeTriggerFreeSpins()
        {
            int iNumToTrigger = 0;
            HydraReelSet thisSet = (HydraReelSet)pListReelSets[GetAppropriateReelSet()];
            for (int i = 0; i < thisSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j <= thisSet.GetNumberOfVisibleRowsForReel(i); j++)
                {
                    if (thisSet.GetSymbolImageIndex(i, j) == (int)FuDaoLeMathModel.SymbolIndices.MERKUR)
                    {
                        iNumToTrigger++;
                        break;
                    }
                }
            }
            bWillWeTriggerFreespins = (iNumToTrigger >= 3) ? true : false;
        }

        /// <summary>
        /// Reports the flag computed by SetWillWeTriggerFreeSpins for this spin.
        /// </summary>
        protected virtual bool FreeSpinTriggerConditionsMet()
        {
            return bWillWeTriggerFreespins;
        }

        /// <summary>
        /// Index of the set in play: 1 during free spins, otherwise 0.
        /// </summary>
        protected virtual int GetAppropriateReelSet()
        {
            if (IsDoingFreeSpins == true)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Builds a BONUS-type line from every visible bonus symbol in the given set. The winning
        /// symbol ends up as the last one found. The line is always stored on pBonusInfo, but it is
        /// shown on the reels only if that record asks for payline info.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();

            HydraSymbol hydraSymbol = null;
            int currSet = iSetIDToQuery;
            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.BONUS;

            for (int i = 0; i < pListReelSets[currSet].GetNumberOfReels(); i++)
            {
                for (int j = 1; j < (pListReelSets[currSet].GetNumberOfVisibleRowsForReel(i) + 1); j++)
                {
                    hydraSymbol = pListReelSets[currSet].GetHydraSymbolImage(i, j);
                    if (hydraSymbol.IsBonusSymbol() == true)
                    {
                        line.AddSymbolOfInterest(i, j);
                        line.SetWinningHydraSymbol(hydraSymbol);
                        pSymbols.Add(hydraSymbol);
                    }
                }
            }
            // With no bonus symbols visible, the line has a count of 0 and an empty symbol list.
            line.winningSymbolCount = pSymbols.Size();
            line.SetSymbolsInPayline(pSymbols);
            line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f); // Orange.
            if (pBonusInfo.bNeedsToShowPaylineInfo == true)
            {
                pListReelSets[currSet].AddWinningLine(line);
            }
            pBonusInfo.line = line;

        }

        /// <summary>
        /// Queue order is: free-spin intro and free spins (or retrigger), then nudge and optional
        /// pick'em, then reveal, then envelope. The retrigger count always reads the free set's
        /// reel 5, but it is used only in free spins.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            int numRetriggerSpins = GetNumberOfRetriggerSpinsFromFinalReel();
            // This is a symbol count through the reel's overload with true. It can differ from the
            // reel count used for anticipation.
            if (DidWeTriggerFreeSpins() == true)
            {
                if (IsDoingFreeSpins == false)  // If we're not already playing free spins, add them to the queue
                {
                    // Free spins are always entered from the base game, so the bonus line is built
                    // from set 0.
                    SetWinningLinesForBonus(pBonusInfo_FuDaoLeFreeSpins, 0);
                    TriggerBonusSymbolsToAnimateAllAtOnce();
                    theQueue.Add(pBonusInfo_FuDaoLeTransIn);
                    theQueue.Add(pBonusInfo_FuDaoLeFreeSpins);
                }
                else // if the bonus triggered during free spins, then add the retrigger to the queue
                {
                    // A full trigger during free spins queues the retrigger presentation, adds the
                    // final-reel spins and sets bRetriggered only when spins were added.
                    theQueue.Add(pBonusInfo_FuDaoLeRetrigger);
                    m_iNumberOfFreeSpins = m_iNumberOfFreeSpins + numRetriggerSpins;
                    bRetriggered = numRetriggerSpins > 0;
                }
            }
            else if (numRetriggerSpins > 0 && IsDoingFreeSpins == true)  // If retriggered on Last Reel.
            {
                theQueue.Add(pBonusInfo_FuDaoLeRetrigger);
                m_iNumberOfFreeSpins = m_iNumberOfFreeSpins + numRetriggerSpins;
            }
            // Add the FuDaoLe nudging wild as necessary
            if (_pBonus_FuDaoLeNudge.TriggeredBonus() && (IsDoingFreeSpins == false))
            {
                theQueue.Add(_pBonusInfo_FuDaoLeNudge);
                // Add the pickem after the nudge bonus is added
                if (ShouldWeTriggerThePickem())
                {
                    theQueue.Add(pBonusInfo_FuDaoLePickem);
                }
            }

            // Add the enhancer right after the nudging wild
            if (pBonus_FuDaoLeReveal_Base.TriggeredBonus() || pBonus_FuDaoLeReveal_Free.TriggeredBonus())
            {
                theQueue.Add(pBonusInfo_FuDaoLeReveal);
            }

            // If a bonus round was triggered that awards an envelope, put the envelope right before the surprise feature
            if (ShouldWeTriggerTheEnvelopeFeature() == true)
            {
                theQueue.Add(_pBonusInfo_FuDaoLeEnvelopeFeature);
            }
        }

        /// <summary>
        /// Makes every trigger sprite visible within 10 ms. Only with exactly three sprites does it
        /// play the gong and start all three together at 0, +2000 and +4000 ms.
        /// </summary>
        protected virtual void TriggerBonusSymbolsToAnimateAllAtOnce()
        {
            if (pList_BonusTriggerAnims != null && bInstaSpinsEnabled == false)
            {
                float currTime = PhantomUtil.PhantomGetTimeMS();
                for (int i = 0; i < pList_BonusTriggerAnims.Size(); i++)
                {
                    pList_BonusTriggerAnims[i].ClearActionsQueue();
                    // The fade targets 1.0 over 10 ms, starting from each sprite's current level.
                    pList_BonusTriggerAnims[i].QueueFade(currTime, pList_BonusTriggerAnims[i].GetFadeLevel(), 1.0f + 0.0f, 0.0f + 10.0f);
                }
                if (pList_BonusTriggerAnims.Size() == 3)
                {
                    pList_BonusTriggerAnims[0].QueuePlaySound(currTime, assetMap_FDL.pSample_FDL_BG_Gong);
                    pList_BonusTriggerAnims[0].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[1].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[2].QueueStartAnimation(currTime);

                    currTime += 2000.0f;
                    pList_BonusTriggerAnims[0].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[1].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[2].QueueStartAnimation(currTime);

                    currTime += 2000.0f;
                    pList_BonusTriggerAnims[0].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[1].QueueStartAnimation(currTime);
                    pList_BonusTriggerAnims[2].QueueStartAnimation(currTime);
                }
            }
        }

        /// <summary>
        /// Drops the trigger animations once free spins begin, after the base initialization has
        /// run.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();
            pList_BonusTriggerAnims.Clear();
        }

        private bool ShouldWeTriggerThePickem()
        {
            // The pick'em decision belongs entirely to the math model, so the cheat's progressive
            // level change affects it only through the model.
            return ((FuDaoLeMathModel)mathModel).ShouldWeTriggerProgressivePickem();
        }

        private int GetNumberOfRetriggerSpinsFromFinalReel()
        {
            int ret = 0;
            // Reel index 4 of the free set. Each MERKUR there is worth one extra spin. For
            // example, two MERKUR give 2 spins.
            ret = pListReelSets[1].GetReel(4).GetSymbolCountOnReel((int)FuDaoLeMathModel.SymbolIndices.MERKUR);
            return ret;
        }

        /// <summary>
        /// True when the active set shows at least three MERKUR symbols in total across all reels.
        /// </summary>
        private bool DidWeTriggerFreeSpins()
        {
            bool ret = false;

            HydraReelSet thisSet = (HydraReelSet)pListReelSets[GetAppropriateReelSet()];
            int numMerkur = 0;
            for (int i = 0; i < thisSet.GetNumberOfReels(); i++)
            {
                numMerkur = numMerkur + thisSet.GetReel(i).GetSymbolCountOnReel((int)FuDaoLeMathModel.SymbolIndices.MERKUR, true);
            }
            if (numMerkur >= 3)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// After payout, queues the free-spin exit only when the free-spin count has reached zero
        /// and this spin set no retrigger.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins == true && m_iNumberOfFreeSpins == 0 && bRetriggered == false)
            {
                theQueue.Add(pBonusInfo_FuDaoLeTransOut);
            }
        }

        /// <summary>
        /// Counts visible envelope-piece symbols of any of the four kinds on the active set. Two or
        /// more defer to the math model's envelope flag. With one or none the feature is off,
        /// whatever the math model says.
        /// </summary>
        protected void SetWillWeTriggerEnvelopeTrickery()
        {
            bTriggerEnvelopeBonus = false;

            // Count the alpha numeric symbols on the active reelset
            int i = 0;
            int j = 0;
            int numHyperSymbols = 0;
            HydraReelSet activeSet = ((HydraReelSet)pListReelSets[GetAppropriateReelSet()]);
            for (i = 0; i < activeSet.GetNumberOfReels(); i++)
            {
                for (j = 1; j < (activeSet.GetNumberOfVisibleRowsForReel(i) + 1); j++)
                {
                    if (activeSet.GetSymbolImageIndex(i, j) == (int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_BOTTOM || activeSet.GetSymbolImageIndex(i, j) == (int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_RIGHT_TOP || activeSet.GetSymbolImageIndex(i, j) == (int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_BOTTOM || activeSet.GetSymbolImageIndex(i, j) == (int)FuDaoLeMathModel.SymbolIndices.ENVELOPE_LEFT_TOP_RIGHT_BOTTOM) { numHyperSymbols++; }
                }
            }
            // Symbol combos that would trigger it.
            if (numHyperSymbols >= 2)
            {
                bTriggerEnvelopeBonus = ((FuDaoLeMathModel)mathModel).WillTriggerEnvelopeFeature;
            }
            else
            {
                bTriggerEnvelopeBonus = false;
            }
        }

        // If we need to trigger this bonus, then we should (no overlapping issues with others)
        protected bool ShouldWeTriggerTheEnvelopeFeature()
        {
            // Blocks the envelope in free spins regardless of the flag computed for the spin.
            if (IsDoingFreeSpins == true) // Don't trigger the hyper hopper during free spins.
            {
                return false;
            }
            return bTriggerEnvelopeBonus;
        }

        public long GetEnvelopeWinAmount()
        {
            return ((FuDaoLeMathModel)mathModel).GetBankProgressivePrize();
        }

        /// <summary>
        /// Starts the current queued bonus. The timeline cases queue sprite actions against
        /// gameStartRecordingTime and advance it by composition length, computed as end frame times
        /// 1000 divided by frame rate. For example, 90 frames at 30 fps is 3000 ms.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            int iBonusID = GetCurrentBonusID();
            var gameStartRecordingTime = PhantomUtil.PhantomGetTimeMS();
            switch (iBonusID)
            {
                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_NUDGING_WILD):
                    this._pBonus_FuDaoLeNudge.InitBonus();
                    break;

                // The reveal instance is chosen here and kept in pBonus_CurrentReveal for
                // UpdateBonus and the per-frame calls.
                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_REVEAL):
                    if (IsDoingFreeSpins == true)
                    {
                        pBonus_CurrentReveal = pBonus_FuDaoLeReveal_Free;
                    }
                    else
                    {
                        pBonus_CurrentReveal = pBonus_FuDaoLeReveal_Base;
                    }
                    pBonus_CurrentReveal.InitBonus();
                    break;

                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_ENVELOPE_FEATURE):
                    // The envelope line always goes to set 0, and the feature receives the prize
                    // already scaled by bet per line.
                    pListReelSets[0].AddWinningLine(_pBonusInfo_FuDaoLeEnvelopeFeature.line);
                    _pBonus_FuDaoLeEnvelopeFeature.InitBonus(GetEnvelopeWinAmount() * m_iBetPerLine, m_iBetPerLine);
                    break;

                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_PICKEM):
                    // Set the winning line for our purposes
                    PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();
                    // Takes rows 1 to 3 of the middle reel of the active set as the pick'em line's
                    // symbols. The line itself is always added to set 0.
                    pSymbols.Add(pListReelSets[GetAppropriateReelSet()].GetReel(2).slotSymbols[1]);
                    pSymbols.Add(pListReelSets[GetAppropriateReelSet()].GetReel(2).slotSymbols[2]);
                    pSymbols.Add(pListReelSets[GetAppropriateReelSet()].GetReel(2).slotSymbols[3]);
                    pBonusInfo_FuDaoLePickem.line.winningSymbolCount = 3;
                    pBonusInfo_FuDaoLePickem.line.SetSymbolsInPayline(pSymbols);
                    pListReelSets[0].AddWinningLine(pBonusInfo_FuDaoLePickem.line);

                    // Initialise Pickem Math
                    pBonus_FuDaoLe_Pickem.InitBonus(m_iBetPerLine);
                    break;

                // Queues the intro: bell and looping wait sample, instant fade-in, intro
                // particles, and the trans-in sound. After the intro length, the particles stop
                // and the button loop appears. The final dummy action on the timer marks the point
                // where the intro may be dismissed.
                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_INTRO):
                    if (bInstaSpinsEnabled == false)
                    {
                        SetFreeSpinWinOffset();

                        // Won Symbol TransIn Bell
                        (pSprite_FreeSpinsIntroTransIn).QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMap_FDL.pSample_UWinBell, false);

                        // Start the transition sample. This is looped. Looks for a wait sound marker to loop from.
                        (pSprite_FreeSpinsIntroTransIn).QueuePlaySound(gameStartRecordingTime, this.assetMap_FDL.pSample_FDL_FG_WaitLoop, true);

                        pSprite_FreeSpinsIntroTransIn.QueueFade(gameStartRecordingTime, 0.0f, 1.0f, 0.0f);
                        pSprite_FreeSpinsIntroTransIn.QueueStartAnimation(gameStartRecordingTime);

                        pSpriteArray_DragonFireTrails[0].QueueStartAnimation(gameStartRecordingTime);
                        pSpriteArray_DragonFireTrails[1].QueueStartAnimation(gameStartRecordingTime);

                        for (int i = 0; i < 4; i++)
                        {
                            pSpriteArray_YellowSparks[i].QueueStartAnimation(gameStartRecordingTime);
                        }

                        foreach (PhantomSprite emitter in pSpriteArray_GreenExplosion)
                        {
                            emitter.QueueStartAnimation(gameStartRecordingTime);
                        }

                        pSprite_Timer.QueuePlaySound(gameStartRecordingTime, assetMap_FDL.pSample_FDL_FG_TransIn);

                        gameStartRecordingTime += (pSprite_FreeSpinsIntroTransIn.GetAnimatingComposition().GetEndFrame() * 1000.0f / (float)pSprite_FreeSpinsIntroTransIn.GetAnimatingComposition().GetFrameRate());

                        pSpriteArray_DragonFireTrails[0].QueueStopAnimation(gameStartRecordingTime);
                        pSpriteArray_DragonFireTrails[1].QueueStopAnimation(gameStartRecordingTime);
                        pSpriteArray_DragonFireTrails[0].QueueKillParticles(gameStartRecordingTime);
                        pSpriteArray_DragonFireTrails[1].QueueKillParticles(gameStartRecordingTime);

                        for (int i = 0; i < 4; i++)
                        {
                            pSpriteArray_YellowSparks[i].QueueStopAnimation(gameStartRecordingTime);
                            pSpriteArray_YellowSparks[i].QueueKillParticles(gameStartRecordingTime);
                        }

                        foreach (PhantomSprite emitter in pSpriteArray_GreenExplosion)
                        {
                            emitter.QueueStopAnimation(gameStartRecordingTime);
                            emitter.QueueKillParticles(gameStartRecordingTime);
                        }

                        pSprite_FreeSpinsButtonLoop.QueueFade(gameStartRecordingTime, 0.0f, 1.0f, 0.0f);
                        pSprite_FreeSpinsButtonLoop.QueueStartAnimation(gameStartRecordingTime);

                        pSprite_Timer.QueueDummyAction(gameStartRecordingTime, 0f);
                    }
                    break;

                // Resets the tally and queues the tally-intro animation and sound. Free-spin music
                // stops at once.
                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_TALLY_INTRO):
                    if (bInstaSpinsEnabled == false)
                    {
                        pAccumulator_FS_Tally.Reset();

                        // TransOut Last Free Game Tally.
                        pSprite_FreeSpinsTallyIntro.QueueFade(gameStartRecordingTime, 0.0f, 1.0f, 0.0f);
                        pSprite_FreeSpinsTallyIntro.QueueStartAnimation(gameStartRecordingTime);
                        pSprite_FreeSpinsTallyIntro.QueuePlaySound(gameStartRecordingTime, assetMap_FDL.pSample_FDL_FG_TransOut);

                        pSlotCelebrationManager.StopFreeSpinMusic();

                        foreach (PhantomSprite emitter in pSpriteArray_CreditExplosion)
                        {
                            emitter.QueueStartAnimation(gameStartRecordingTime);

                        }

                        (pAccumulator_FS_Tally).Add(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 5092f, gameStartRecordingTime += 450f);
                        pSprite_TallyFont.QueueFade(gameStartRecordingTime += 450f, 0.0f, 1.0f, 0.0f);
                        gameStartRecordingTime += (pSprite_FreeSpinsTallyIntro.GetAnimatingComposition().GetEndFrame() * 1000.0f / (float)pSprite_FreeSpinsTallyIntro.GetAnimatingComposition().GetFrameRate());

                        // The timer waits for the sample length minus 6000 ms after the
                        // tally-intro composition ends. UpdateBonus waits on this timer before the
                        // sets are swapped back.
                        pSprite_Timer.QueueDummyAction(gameStartRecordingTime, this.assetMap_FDL.pSample_FDL_FG_TransOut.GetSampleLength() - 6000f);
                    }



                    break;

                // For each MERKUR in rows 1 to 3 of free-set reel 5, adds an extra-spin sprite
                // that fades in over 250 ms with a gong, spaced 1800 ms apart. The sprites then
                // fade out 250 ms apart. For example, two symbols at T fade in at T and T+1800 and
                // fade out at T+3600 and T+3850, and the timer ends at T+4100.
                case ((int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_RETRIGGER):
                    if (bInstaSpinsEnabled == false)
                    {
                        HydraReelSet activeReelSet = pListReelSets[1];
                        PhantomSprite retriggerSprite;
                        float playRetriggerSample = gameStartRecordingTime;

                        // Set the sprite position.
                        for (int i = 0; i < 3; i++)
                        {
                            if (activeReelSet.GetReel(4).slotSymbols[i + 1].GetIndex() == (int)FuDaoLeMathModel.SymbolIndices.MERKUR)
                            {
                                retriggerSprite = new PhantomSprite();
                                retriggerSprite.CreateFromPhantomTexture(assetMap_FDL.pTexture_ExtraSpinOne);
                                retriggerSprite.SetMidPosition(activeReelSet.GetSymbolMidPosition(4, i + 1));

                                retriggerSprite.SetFadeLevel(0.0f);
                                retriggerSprite.QueueFade(playRetriggerSample, 0.0f, 1.0f, 250f);

                                (pSprite_Timer).QueuePlaySound(playRetriggerSample, this.assetMap_FDL.pSample_FDL_FG_SFX_RetriggerGong);
                                playRetriggerSample += 1800.0f;

                                pSpriteList_RetriggerSprites.Add(retriggerSprite);
                            }
                        }

                        foreach (PhantomSprite emitter in pSpriteList_RetriggerSprites)
                        {
                            emitter.QueueFade(playRetriggerSample, 1.0f, 0.0f, 250f);
                            playRetriggerSample += 250f;
                        }

                        pSprite_Timer.QueueDummyAction(playRetriggerSample, 0.0f);
                    }
                    break;

                // Unknown bonus IDs are only logged, so nothing is started for them.
                default:
                    PhantomLog.Debug("Initting a bonus who's not setup yet. Bonus ID: " + iBonusID);
                    break;
            }
        }

        /// <summary>
        /// Advances the current bonus each frame and calls CheckPayoutStatus once, on the frame its
        /// completion condition is met.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            UpdateGameLayers();

            int iBonusID = GetCurrentBonusID();
            bool bCheckPayout = false;
            var gameUpdateRecordingTime = PhantomUtil.PhantomGetTimeMS();
            switch (iBonusID)
            {
                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_NUDGING_WILD:
                    this._pBonus_FuDaoLeNudge.UpdateBonus();
                    // The nudge is ended and reset before payout, so the next base spin starts
                    // from a clean nudge state.
                    if (this._pBonus_FuDaoLeNudge.IsFinished())
                    {
                        this._pBonus_FuDaoLeNudge.EndBonus();
                        this._pBonus_FuDaoLeNudge.ResetBonus();
                        bCheckPayout = true;
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_REVEAL:
                    pBonus_CurrentReveal.UpdateBonus();
                    if (pBonus_CurrentReveal.IsFinished())
                    {
                        bCheckPayout = true;
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_ENVELOPE_FEATURE:
                    // The bonus win is set to the prize times bet per line before
                    // CheckPayoutStatus runs.
                    UpdateGameObjects();
                    _pBonus_FuDaoLeEnvelopeFeature.UpdateBonus();
                    if (_pBonus_FuDaoLeEnvelopeFeature.IsFinished())
                    {
                        _pBonus_FuDaoLeEnvelopeFeature.EndBonus();
                        m_i64BonusWinAmount = GetEnvelopeWinAmount() * m_iBetPerLine;
                        bCheckPayout = true;
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_PICKEM:
                    // Update the pickem bonus
                    pBonus_FuDaoLe_Pickem.UpdateBonus();
                    // Wait for that bonus to finish
                    if (pBonus_FuDaoLe_Pickem.IsFinished())
                    {
                        // Grab the winnings
                        m_i64BonusWinAmount = pBonus_FuDaoLe_Pickem.EndBonus();
                        bCheckPayout = true;
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_INTRO:
                    // The intro advances only on a frame where the mouse button is reported up (or
                    // InstaSpins is on) and all of the timer's queued actions are complete.
                    if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled == true)
                    {
                        if (pSprite_Timer.ActionsComplete())
                        {
                            if (bInstaSpinsEnabled == false)
                            {
                                // TransIn off.
                                pSprite_FreeSpinsIntroTransIn.QueueStopSound(gameUpdateRecordingTime, this.assetMap_FDL.pSample_FDL_FG_WaitLoop, false); // Call false here to stop. Reel Spin music handles the drony hum .
                                pSprite_FreeSpinsIntroTransIn.QueueFade(gameUpdateRecordingTime, 1.0f, 0.0f, 0.0f);

                                // TransOut mid anims, sounds and wait start.
                                pSprite_FreeSpinsIntroTransOut.QueueFade(gameUpdateRecordingTime, 0.0f, 1.0f, 0.0f);
                                pSprite_FreeSpinsIntroTransOut.QueueStartAnimation(gameUpdateRecordingTime);
                                pSprite_FreeSpinsIntroTransOut.QueuePlaySound(gameUpdateRecordingTime, this.assetMap_FDL.pSample_FDL_FG_TransToFG);

                                pSprite_ButtonExplosion.QueueStartAnimation(gameUpdateRecordingTime);

                                pSpriteArray_DragonFireTrails[2].QueueStartAnimation(gameUpdateRecordingTime);
                                pSpriteArray_DragonFireTrails[3].QueueStartAnimation(gameUpdateRecordingTime);

                                for (int i = 4; i < 8; i++)
                                {
                                    pSpriteArray_YellowSparks[i].QueueStartAnimation(gameUpdateRecordingTime);
                                }
                                for (int i = 0; i < 4; i++)
                                {
                                    pSpriteArray_YellowSparks[i].QueueStopAnimation(gameUpdateRecordingTime);
                                    pSpriteArray_YellowSparks[i].QueueKillParticles(gameUpdateRecordingTime);
                                }

                                pSprite_FreeSpinsButtonLoop.QueueFade(gameUpdateRecordingTime, 1.0f, 0.0f, 0.0f);
                                pSprite_FreeSpinsButtonLoop.QueueStopAnimation(gameUpdateRecordingTime);

                                // The outro trails are killed 1500 ms after the outro length.
                                // Sparks 4 to 7 are killed exactly at its end.
                                gameUpdateRecordingTime += (pSprite_FreeSpinsIntroTransOut.GetAnimatingComposition().GetEndFrame() * 1000.0f / (float)pSprite_FreeSpinsIntroTransOut.GetAnimatingComposition().GetFrameRate());
                                pSpriteArray_DragonFireTrails[2].QueueStopAnimation(gameUpdateRecordingTime + 1500f);
                                pSpriteArray_DragonFireTrails[3].QueueStopAnimation(gameUpdateRecordingTime + 1500f);
                                pSpriteArray_DragonFireTrails[2].QueueKillParticles(gameUpdateRecordingTime + 1500f);
                                pSpriteArray_DragonFireTrails[3].QueueKillParticles(gameUpdateRecordingTime + 1500f);

                                for (int i = 4; i < 8; i++)
                                {
                                    pSpriteArray_YellowSparks[i].QueueStopAnimation(gameUpdateRecordingTime);
                                    pSpriteArray_YellowSparks[i].QueueKillParticles(gameUpdateRecordingTime);
                                }
                                // Free-spin music starts as the outro begins, still only when
                                // InstaSpins is off.
                                pSlotCelebrationManager.StartFreeSpinMusic();
                            }
                            bCheckPayout = true;
                        }
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_TALLY_INTRO:
                    // The displayed tally is refreshed every frame from the accumulator. The
                    // formatting call receives whether bet per line is at least 100.
                    pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pAccumulator_FS_Tally.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));
                    if (pSprite_Timer.ActionsComplete())
                    {
                        // Swaps back to the base set when the tally timer completes. It pairs with
                        // the swap in CalibrateFreeSpins.
                        SwitchActivateSets();
                        if (bInstaSpinsEnabled == false)
                        {
                            foreach (PhantomSprite emitter in pSpriteArray_CreditExplosion)
                            {
                                emitter.QueueStopAnimation(gameUpdateRecordingTime);
                                emitter.QueueKillParticles(gameUpdateRecordingTime);
                            }

                            pSprite_FreeSpinsTallyIntro.QueueFade(gameUpdateRecordingTime, 1.0f, 0.0f, 0.0f);
                            pSprite_FreeSpinsTallyOutro.QueueFade(gameUpdateRecordingTime, 0.0f, 1.0f, 0.0f);
                            pSprite_FreeSpinsTallyOutro.QueueStartAnimation(gameUpdateRecordingTime);
                            pSpriteArray_DragonFireTrails[4].QueueStartAnimation(gameUpdateRecordingTime);
                            pSpriteArray_DragonFireTrails[5].QueueStartAnimation(gameUpdateRecordingTime);
                            for (int i = 8; i < 12; i++)
                            {
                                pSpriteArray_YellowSparks[i].QueueStartAnimation(gameUpdateRecordingTime);
                            }
                            pSprite_TallyFont.QueueFade(gameUpdateRecordingTime, 1.0f, 0.0f, 250f);

                            gameUpdateRecordingTime += (pSprite_FreeSpinsTallyOutro.GetAnimatingComposition().GetEndFrame() * 1000.0f / (float)pSprite_FreeSpinsTallyOutro.GetAnimatingComposition().GetFrameRate());

                            for (int i = 8; i < 12; i++)
                            {
                                pSpriteArray_YellowSparks[i].QueueStopAnimation(gameUpdateRecordingTime);
                                pSpriteArray_YellowSparks[i].QueueKillParticles(gameUpdateRecordingTime);
                            }
                            pSpriteArray_DragonFireTrails[4].QueueStopAnimation(gameUpdateRecordingTime);
                            pSpriteArray_DragonFireTrails[5].QueueStopAnimation(gameUpdateRecordingTime);
                            pSpriteArray_DragonFireTrails[4].QueueKillParticles(gameUpdateRecordingTime);
                            pSpriteArray_DragonFireTrails[5].QueueKillParticles(gameUpdateRecordingTime);
                        }
                        bCheckPayout = true;
                    }
                    break;

                case (int)FuDaoLeBonusIDs.FUDAOLE_BONUS_FREE_SPINS_RETRIGGER:
                    // The retrigger ends when the timer's final dummy action has run.
                    if (pSprite_Timer.ActionsComplete())
                    {
                        bCheckPayout = true;
                    }
                    break;

                    default:
                    PhantomLog.Debug("Updating a bonus who's not setup yet. Bonus ID: " + iBonusID);
                    break;
            }

            if (bCheckPayout)
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Flips active, visible and broadcast flags on every set. With one set on and one off this
        /// swaps them, but two calls in a row restore the original state.
        /// </summary>
        private void SwitchActivateSets()
        {
            foreach (HydraReelSet set in pListReelSets)
            {
                set.SetIsActive(!set.GetIsActive());
                set.SetIsVisible(!set.GetIsVisible());
                set.SetDoBroadcastLineInfo(!set.GetDoBroadcastLineInfo());
            }
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// <summary>
        /// Per-frame update of overlay state. The tally accumulator and timer advance here, so the
        /// bonus timelines depend on this method running every frame.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            pAccumulator_FS_Tally.Update();
            pSprite_Timer.Update();

            this._pBonus_FuDaoLeNudge.UpdateBonusGraphics();
            if (this.pBonus_CurrentReveal != null)
            {
                this.pBonus_CurrentReveal.UpdateBonusGraphics();
            }
            this._pBonus_FuDaoLeEnvelopeFeature.UpdateBonusGraphics();
            this.pBonus_FuDaoLe_Pickem.UpdateBonusGraphics();

            // Retrigger sprites are updated only during free spins, and the same condition applies
            // when they are drawn.
            if (IsDoingFreeSpins == true)
            {
                foreach (PhantomSprite spriteToUpdate in pSpriteList_RetriggerSprites)
                {
                    spriteToUpdate.Update();
                }
            }

            pSprite_FreeSpinsIntroTransIn.Update();
            pSprite_FreeSpinsButtonLoop.Update();
            pSprite_FreeSpinsIntroTransOut.Update();
            pSprite_FreeSpinsTallyIntro.Update();
            pSprite_FreeSpinsTallyOutro.Update();
            pSprite_ButtonExplosion.Update();

            pSprite_TallyFont.Update();
        }

        /// <summary>
        /// Trigger animations are updated and drawn on the symbol overlay layer, above the symbols.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            if (pList_BonusTriggerAnims != null)
            {
                for (int i = 0; i < pList_BonusTriggerAnims.Size(); i++)
                {
                    pList_BonusTriggerAnims[i].Update();
                    pList_BonusTriggerAnims[i].Draw();
                }
            }
        }

        /// <summary>
        /// Draw order sets stacking: precognition first, then the features, retrigger sprites,
        /// transition sprites and tally text. The clip rect is unset right after the precognition
        /// sprite so nothing later is clipped.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            pSprite_ARTTEST.Update();
            
            // Precog.
            DrawUtils.SetClipRect(pClipRect_Precog);
            pSprite_BabyBigWinPrecog.Update();
            pSprite_BabyBigWinPrecog.Draw();
            DrawUtils.UnSetClipRect();

            this._pBonus_FuDaoLeNudge.DrawBonusGraphics();
            if (this.pBonus_CurrentReveal != null)
            {
                this.pBonus_CurrentReveal.DrawBonusGraphics();
            }
            this._pBonus_FuDaoLeEnvelopeFeature.DrawBonusGraphics();
            this.pBonus_FuDaoLe_Pickem.DrawBonusGraphics();

            if (IsDoingFreeSpins == true)
            {
                foreach (PhantomSprite spriteToDraw in pSpriteList_RetriggerSprites)
                {
                    spriteToDraw.Draw();
                }
            }

            pSprite_FreeSpinsIntroTransIn.Draw();
            pSprite_FreeSpinsButtonLoop.Draw();
            pSprite_FreeSpinsIntroTransOut.Draw();
            pSprite_FreeSpinsTallyIntro.Draw();
            pSprite_FreeSpinsTallyOutro.Draw();
            pSprite_ButtonExplosion.Draw();
            pSprite_TallyFont.Draw();
        }

        public override void HandleOpenPaycharts()
        {
            // Each paychart action runs its base behavior, then plays the shared click sample.
            base.HandleOpenPaycharts();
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



        /// <summary>
        /// Total bet is bet per line times 38, whatever the argument. For example, 25 gives 950.
        /// </summary>
        public override long GetTotalBetAmount(bool includeFeatureBet = false)
        {
            return m_iBetPerLine * 38;
        }

        /// <summary>
        /// The same factor of 38 applied to the maximum bet per line.
        /// </summary>
        public override long GetMaxTotalBetAmount(bool includeFeatureBet = false)
        {
            // Regular total  bet is already max total bet. No extra costs.
            return GetMaxBetPerLine() * 38;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Registers collectables settings for the base and free modes, each with the value 15
            // and a different symbol index.
            collectableInfo.SetReelSetInfo(GAME_MODE.GAME_MODE_BASE, 15, (int)FuDaoLeMathModel.SymbolIndices.WILD);
            collectableInfo.SetReelSetInfo(GAME_MODE.GAME_MODE_FREE, 15, (int)FuDaoLeMathModel.SymbolIndices.J);
        }

        /// <summary>
        /// Collectables are always on for this game.
        /// </summary>
        public override bool CollectablesEnabled()
        {
            return true;
        }
    }
}
