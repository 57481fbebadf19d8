/*
 * Runs a reel-slot game as a per-frame state machine over a list of reel sets. Player buttons and
 * external slot events go through FireAction and the vetoer GetVetoVote, which check the shared
 * credit, bet-per-line and payline-count fields before they charge credits and spin. Once the
 * reels stop, CheckPayoutStatus runs the spin's payout, free spins and bonus rounds. It does so
 * through a stack of current tasks and a queue of pending ones. UpdateGame advances the game state
 * and then the layers of the current render state, and Draw renders the same layers in a fixed
 * back-to-front order. Init builds everything in a fixed order, because later steps read what
 * earlier ones made. Dispose removes the listeners and puts the static CONFIG fields back to their
 * defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// A concrete game overrides the empty virtual hooks (coordinates, symbols, reel sets,
    /// graphics, bonus queue filling) and keeps the base flow of spin, payout and bonus handling
    /// defined here.
    /// </summary>
    public abstract class HydraReelSlotGame : SlotGame
    {
        /// <summary>
        /// When set, layouts nudge some art by a few pixels to make up for the spacing built into
        /// the older asset sheets.
        /// </summary>
        public static bool CONFIG_CompensateForAssetSpacing = false;

        /// <summary>
        /// Symbol slots of the template layout the Hydra asset maps index their symbol tile maps
        /// by: the wild first, the ten lettered symbols, the feature symbol (the compass change),
        /// the bonus, and last the free-game form of the feature symbol.
        /// </summary>
        public enum SP
        {
            /// <summary>
            /// WILD is 0, so A to J take 1 to 10, CHANGE_COMPASS 11, BONUS 12 and CHANGE_COMPASS_FS
            /// 13.
            /// </summary>
            WILD,
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            I,
            J,
            CHANGE_COMPASS,
            BONUS,
            CHANGE_COMPASS_FS
        }

        /// <summary>
        /// The eight wild positions (directions) of the template layout, 0 to 7.
        /// </summary>
        public enum WP
        {
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H
        }

        /// <summary>
        /// Reel sets of the template layout: the base game and the free games.
        /// </summary>
        public enum REEL_SET
        {
            /// <summary>
            /// MAIN is 0 and FREE is 1.
            /// </summary>
            MAIN,
            FREE
        }

        /// <summary>
        /// The Math Model for getting symbols
        /// </summary>
        public PhantomMathModel mathModel;

        /// <summary>
        /// When true, CheckPayoutStatus fires PLAY_REPEAT_BET each time a spin fully settles, so
        /// spins chain without player input.
        /// </summary>
        private bool _bAutoClickEnabled;

        public bool bAutoClickEnabled
        {
            get { return _bAutoClickEnabled; }
            set { _bAutoClickEnabled = value; }
        }

        /// <summary>
        /// Its running value is the win shown on screen. UpdatePayingOutState moves each frame's
        /// increase of that value into credits. The payout, bet-change and free-spin paths call it
        /// without a null check, so a game must assign it before play starts.
        /// </summary>
        public HydraSlotCelebrations pSlotCelebrationManager;
        protected EncouragementTextGenerator pEncouragementTextGenerator;

        /// <summary>
        /// Created by InitChangeBetWarningInterface and set to null in OnDelayedCleanup. While it
        /// is visible, HandleInput feeds only it and GetVetoVote denies every request.
        /// </summary>
        protected HydraChangeBetWarningInterface pSlotChangeBetWarningInterface;

        public static bool CONFIG_UsingSubregionRects = false;
        public static bool CONFIG_UsingInGameDashboard = false;
        public static bool CONFIG_UsingMouseOvers = false;
        /// <summary>
        /// When true, Draw renders the reel layers under the paycharts, and
        /// RenderCelebrationWinMeters keeps drawing the win meters while paycharts show.
        /// </summary>
        public static bool CONFIG_ShouldRenderGameBehindPaycharts = false;
        /// <summary>
        /// When true, RenderPaycharts also draws the celebration win meters on top of the
        /// paycharts.
        /// </summary>
        public static bool CONFIG_DashboardControlsPaycharts = false;

        /// <summary>
        /// Read once in InitPreAssetVariables to pick a 50 ms or a 150 ms skill stop delay.
        /// </summary>
        public static bool CONFIG_UseFastSkillStopping = true;

        public static bool CONFIG_playBetChangeSamples = true;
        /// <summary>
        /// When true, UpdatePaycharts, HandleInputOnPaycharts and Draw narrow the draw region to
        /// CONFIG_HelpScreenSubregion around all paychart work and restore the previous region
        /// afterwards.
        /// </summary>
        public static bool CONFIG_UseHelpScreenSubregion = false;
        /// <summary>
        /// Normalized rectangle (x, y, width, height); the default covers the whole screen.
        /// </summary>
        public static PhantomRect CONFIG_HelpScreenSubregion = new PhantomRect(0, 0, 1.0f, 1.0f);

        public static bool CONFIG_bShouldDisplayBetPerLineAsCredit = false;

        /// <summary>
        /// Copied into bDreamWorld at construction and again in InitPreAssetVariables.
        /// DoChangePaybackOdds writes the toggled value back here, and Dispose resets it to false.
        /// </summary>
        public static bool CONFIG_isInDreamWorldOdds = false;
        public static bool CONFIG_allowCashCreditsToggle = true;
        /// <summary>
        /// Gates the 't' key in HandleCheatInput that toggles the testing helpers.
        /// </summary>
        public static bool CONFIG_ShowTestingHelpers = true;

        protected PaylineConfiguration pPaylineConfiguration;
        protected PaylineConfigData pPaylineConfigData;
        /// <summary>
        /// Backing field for paylineRenderer. Assign through the property so the free spin mode
        /// carries over.
        /// </summary>
        private PaylineRenderer m_paylineRenderer;

        /// <summary>
        /// The setter copies m_freeSpinMode from the old renderer to the new one, so swapping
        /// renderers during free spins keeps free-spin drawing. If either renderer is null, nothing
        /// is copied.
        /// </summary>
        protected PaylineRenderer paylineRenderer
        {
            get { return m_paylineRenderer; }
            set
            {
                if (m_paylineRenderer != null && value != null)
                {
                    value.m_freeSpinMode = m_paylineRenderer.m_freeSpinMode;
                }
                m_paylineRenderer = value;
            }
        }
     
        /// <summary>
        /// Holds one of the GraphicsMode constants; the default and the value Dispose restores is 2
        /// (HD).
        /// </summary>
        public static int CONFIG_GraphicsMode = 2;

        /// <summary>
        /// The values of CONFIG_GraphicsMode.
        /// </summary>
        public static class GraphicsMode
        {
            public const int MobileLow = 0;
            public const int MobileHigh = 1;
            public const int HD = 2;
        }

        /// <summary>
        /// Cleared in InitPostAssetVariables when a feature bet is set. While false, GetVetoVote
        /// denies external line increment and decrement requests.
        /// </summary>
        protected bool bAllowLineChanging = true;

        //////////////////////////
        //Variables
        protected const int MAX_SYMBOL_COUNT = 256;

        /// <summary>
        /// Built by InitCheatWindow. HandleCheatInput updates it and RenderCheatWindow draws it,
        /// both only while cheating is enabled.
        /// </summary>
        protected HydraCheatWindow pCheatWindow;
        protected bool m_bShowTestingHelpers;
        /// <summary>
        /// In tournament mode no credits are charged. A repeat bet forces all paylines at the
        /// maximum bet per line, and only a positive bet and a completed countup are needed to
        /// spin.
        /// </summary>
        protected bool m_bTournamentMode;

        /// <summary>
        /// Normalized draw region set around the cheat window's input and drawing. The default
        /// covers the full screen.
        /// </summary>
        protected PhantomRect pRect_CheatSubregion = new PhantomRect(0, 0, 1.0f, 1.0f);

        /// <summary>
        /// Selects which layers UpdateGameState updates and Draw renders: reels, paycharts or
        /// bonus.
        /// </summary>
        protected RenderStates m_eRenderState;
        /// <summary>
        /// Main state machine value, dispatched in UpdateGameState. It starts in PLACING_BETS so
        /// that bets can be placed at once.
        /// </summary>
        protected GameStates m_eGameState = GameStates.PLACING_BETS;

        /// <summary>
        /// When true, SetupPredeterminedSpin neither builds SpinData nor forwards cheated reel
        /// stops to the Interpreter. ForceQuitFreeSpins also skips its Interpreter reset.
        /// </summary>
        bool _bUseLegacyInterpreter = false;
        protected bool UseLegacyInterpreter
        {
            get { return _bUseLegacyInterpreter; }
            set
            {
                _bUseLegacyInterpreter = value;
            }
        }

        /// <summary>
        /// Cleared at the start of each spin in SetAllReelsToSpin. It is rebuilt either up front in
        /// SetupPredeterminedSpin or after the spin in SetupPostSpinResults, and is then handed to
        /// payout and spin-started events.
        /// </summary>
        protected RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData SpinData { get; private set; }

        /// <summary>
        /// Set in SubmitPayout for every payout that is not a free-spin one. SetupPredeterminedSpin
        /// clears it only when a new frame sequence begins, so early submission happens at most
        /// once per sequence.
        /// </summary>
        private bool _bSpinSubmitted = false;
        /// <summary>
        /// Win amount reported by the last counted submission. Once the spin settles,
        /// CheckPayoutStatus subtracts it from the frame sequence's total to find any correction.
        /// </summary>
        private long _lSubmittedWinAmount = 0;

        /// <summary>
        /// When true, every spin first runs SetupPredeterminedSpin, which takes its results from
        /// the Interpreter's frame sequence.
        /// </summary>
        public bool UsesPayoutEvaluator { get; set; }

        /// <summary>
        /// True only during the two Add*BonusRoundsToQueue calls made by ForceQuitFreeSpins, so
        /// overrides can tell a forced exit from normal queue filling.
        /// </summary>
        protected bool IsForceQuittingFreeSpins { get; private set; }

        private bool _bDoingFreeSpins;
        private bool _bWaitForClient;
        /// <summary>
        /// Only passed on in the dash info event broadcast each frame.
        /// </summary>
        private bool _bIsFeatureBasedFreeSpin;

        /// <summary>
        /// Returns/sets whether or not we are in free spins.
        /// This also affects the paylineRenderer and the reelsets' paylineRenderers
        /// </summary>
        protected virtual bool IsDoingFreeSpins 
        {
            get 
            { 
                return _bDoingFreeSpins; 
            }
            set 
            { 
                // The flag is pushed to the main payline renderer and to every reel set's
                // renderer, so all paylines switch free-spin mode together. Change the mode
                // through this setter and not through the field.
                _bDoingFreeSpins = value;
                if (paylineRenderer != null) 
                {
                    paylineRenderer.m_freeSpinMode = value;
                }
                if (pListReelSets != null) 
                {
                    foreach (HydraReelSet reelSet in pListReelSets) 
                    {
                        HydraPaylineRenderer renderer = reelSet.GetPaylineRenderer();
                        if (renderer != null) 
                        {
                            renderer.m_freeSpinMode = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True while reels spin indefinitely waiting for a casino-driven bonus response.
        /// OkayToDoSkillStop refuses while it is set, and HandleCasinoDrivenBonus clears it when it
        /// stops the reels.
        /// </summary>
        protected bool WaitForClient
        {
            get { return _bWaitForClient; }
            set { _bWaitForClient = value; }
        }

        protected bool IsFeatureBasedFreeSpin
        {
            get { return _bIsFeatureBasedFreeSpin; }
            set { _bIsFeatureBasedFreeSpin = value; }
        }

        /// <summary>
        /// Benchmarking opportunity:
        /// the duration in ms that will be spent skill stopping a reel, if skill stopping occurs
        /// </summary>
        protected float m_fSkillStopDelay = 50.0f;

        /// <summary>
        /// Set as soon as any reel set accepts a skill stop. It is cleared in SetSlotToPayout and
        /// ResetSpinBasedVariables, which blocks a second skill stop in the same spin.
        /// </summary>
        protected bool m_bDoingSkillStop;

        //Amount of feature bet being played in feature
        protected long m_iFeatureBet;

        /// <summary>
        /// Total number of paylines; DoBetOnePayline and DoBetOneLessPayline wrap the bet count
        /// within 1 to this value.
        /// </summary>
        protected int m_iNumberOfPaylines = 25;
        /// <summary>
        /// Number of paylines bet, the multiplier in every total-bet formula.
        /// </summary>
        protected long m_iPaylinesBetCount;

        /// <summary>
        /// Recomputed as the last entry of m_iBetPerLineAmounts whenever that list changes.
        /// </summary>
        protected long m_iMaxBetPerLine = 5;

        /// <summary>
        /// Divisor in every total-bet formula; the integer division happens after multiplying, so
        /// it must be non-zero.
        /// </summary>
        protected long m_iLinesPerBet = 1;

        /// <summary>
        /// Takes the value of the static CONFIG_defaultBetPerLine when the instance is created, not
        /// when the default later changes.
        /// </summary>
        private long __m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

        /// <summary>
        /// The bet per line. Setting it restarts the anti-cheat tracking of the value.
        /// </summary>
        protected long m_iBetPerLine
        {
            get { return __m_iBetPerLine; }
            set
            {
                // The value is stored before BeginTrackingBetPerLine runs, because that method
                // reads the new value through this property.
                __m_iBetPerLine = value;
                BeginTrackingBetPerLine();
            }
        }

        /// <summary>
        /// Read as an ordered list: Last is taken as the maximum, First as the lowest, and next and
        /// previous step through it with wrap-around.
        /// </summary>
        protected PhantomArrayList<long> m_iBetPerLineAmounts = new PhantomArrayList<long>(new long[] {1, 2, 3, 4, 5});

        protected long m_iCredits;
        /// <summary>
        /// Denomination taken from insert-money events and denom changes, and sent with payout and
        /// cash-out events.
        /// </summary>
        protected int m_eCurrentDenomination;

        protected int m_iFreeSpinMultiplier = 1;
        /// <summary>
        /// Accumulated win of the current free spins run. TriggerFreeSpins zeroes it, as does
        /// ResetSpinBasedVariables outside free spins. CheckPayoutStack copies it into the finished
        /// free-spins line.
        /// </summary>
        protected long m_i64FreeSpinWinAmount;
        protected long m_iInGameWinAmount;
        /// <summary>
        /// Zeroed in TriggerBonus. CheckPayoutStack multiplies it by m_iPowerMultiplier to get the
        /// bonus line's credits.
        /// </summary>
        protected long m_i64BonusWinAmount;
        protected long m_iPostPayoutWinAmount;

        private int __m_iNumberOfFreeSpins;

        /// <summary>
        /// This tracks the number of free spins using anti-cheat tracking.
        /// </summary>
        protected int m_iNumberOfFreeSpins
        {
            get
            {
                return __m_iNumberOfFreeSpins;
            }
            set
            {
                // With anti-cheat on, a fresh tracker starts when there is no handle or the handle
                // is no longer valid. Otherwise only the change is reported, for example 10 to 9
                // reports -1.
                if (CONFIG_AntiCheatEnabled) 
                {
                    if (freeSpinsTrackerHandle == null) 
                    {
                        freeSpinsTrackerHandle = valueTracker_FreeSpins.BeginTrackingValue(value); 
                    }
                    else if (!freeSpinsTrackerHandle.GetIsValid()) 
                    {
                        freeSpinsTrackerHandle = valueTracker_FreeSpins.BeginTrackingValue(value); 
                    }
                    else 
                    {
                        int delta = value - __m_iNumberOfFreeSpins;
                        valueTracker_FreeSpins.UpdateTrackedValue(freeSpinsTrackerHandle, delta);
                    }
                }
                // Assigned last, because the delta above needs the old value.
                __m_iNumberOfFreeSpins = value;
            }
        }

        /// <summary>
        /// Reset to zero per spin in ResetSpinBasedVariables.
        /// </summary>
        protected int m_nBonusTriggerSoundsPlayed;
        protected bool m_bAllowBangupSound = true;

        protected bool m_bIncreasedPaylineBetCount;

        /// <summary>
        /// -1 means no line selected. AdvanceWinningLines increments it and sets it back to 0 once
        /// every active reel set has shown all its lines.
        /// </summary>
        protected int m_iCurrentWinningLineIndex = -1;

        /// <summary>
        /// False while a winning spin still has lines to show. Payouts wait for it (or for a delay)
        /// before moving on, and losing spins set it true at once.
        /// </summary>
        protected bool m_bShownAllWinningPaylines = false;

        /// <summary>
        /// Set when a spin's payout has run, so CheckPayoutStatus does not queue a second base
        /// PAYOUT task for the same spin.
        /// </summary>
        protected bool m_bPaidOutThisSpin;

        protected bool m_bDoingAnticipation;

        /// <summary>
        /// Active tasks: Last is the one running, and a bonus inside free spins sits above the
        /// free-spins entry. Most bonus methods call Last without a size check, so they need a
        /// non-empty stack.
        /// </summary>
        protected PhantomArrayList<BonusInformation> m_CurrentBonusStack = new PhantomArrayList<BonusInformation>();
        /// <summary>
        /// Pending base-game tasks for this spin, taken front to back by CheckPayoutStatus and
        /// CheckPayoutQueue.
        /// </summary>
        protected PhantomArrayList<BonusInformation> m_BonusQueue = new PhantomArrayList<BonusInformation>();
        protected PhantomArrayList<WinningLineInfo> m_SavedBonusWinnings = new PhantomArrayList<WinningLineInfo>();

        protected int m_iNumberOfPaycharts;

        /// <summary>
        /// Time in ms of the last state change. The per-state updates subtract it from the current
        /// time and compare the result with their durations.
        /// </summary>
        protected float m_fStateUpdateTimer;
        /// <summary>
        /// Time in ms when the winning payline display last advanced.
        /// </summary>
        protected float m_fPaylineChangedTimer;
        /// <summary>
        /// Overwritten with 1500 by InitPreAssetVariables through SetBasePaylineCycleRate.
        /// </summary>
        protected float m_fPaylineCycleRate = 2000.0f;

        /// <summary>
        /// Starts at 1 and changes by the amount in each ADJUST_POWER_MULTIPLIER event. It
        /// multiplies the bonus win in CheckPayoutStack.
        /// </summary>
        protected int m_iPowerMultiplier = 1;

        /// <summary>
        /// Absolute time in ms before which UpdateGameState does not advance the spinning state.
        /// </summary>
        private float m_fDelayEndOfSpin;
        protected float DelayEndOfSpin
        {
            get { return m_fDelayEndOfSpin; }
            set
            {
                // The delay can only grow or be cleared. With 5000 stored, setting 3000 is
                // ignored, setting 6000 replaces it, and setting 0 clears it.
                if ((value == 0.0f) || (value > m_fDelayEndOfSpin))
                {
                    m_fDelayEndOfSpin = value;
                }
            }
        }

        /// <summary>
        /// Chosen at spin start in PreSpinCleanUp, sent with spin-started and dash info events, and
        /// emptied in HandleSpinEnded.
        /// </summary>
        protected string m_strEncouragementText;

        /// <summary>
        /// Cheat toggle. When true, CheckPayoutStack does not fire the next free spin by itself.
        /// </summary>
        protected bool m_bPauseBetweenFreeSpins;
        /// <summary>
        /// Counts spins within a free spins run; TriggerFreeSpins zeroes it and each free spin
        /// increments it.
        /// </summary>
        protected int m_iStatsFreeSpinCount;

        /// <summary>
        /// Unique ID of the last finished free spins run, sent with the free spins ended event.
        /// </summary>
        protected int m_iLastFreeSpinsID;

        /// <summary>
        /// Spin duration given only to the first active reel set; the others get -1. It is also the
        /// stop time used after a casino-driven bonus response.
        /// </summary>
        protected float fFirstReelSpinDuration = 500.0f;
        protected PhantomRect m_prPauseBetweenFreeSpins = new PhantomRect(0.13f, 0f, 0.078125f, 0.1388889f);
        protected PhantomRect[] pRects_ChangeBetWarningInterfaceCoords = new PhantomRect[3];

        //////////////////////////
        //Graphics
        protected PhantomTexture reelPlateDrawable;
        /// <summary>
        /// When null, no free-spin reel plate sprite exists and both reel plate fades do nothing.
        /// </summary>
        protected PhantomTexture freeSpinReelPlateDrawable;

        /// <summary>
        /// Static scale and offset of the reel plate. RenderReelPlateLayer applies the scales every
        /// frame, and Dispose sets all four back to identity.
        /// </summary>
        public static float reelPlateXScale = 1;
        public static float reelPlateYScale = 1;
        public static float reelPlateXOffset = 0;
        public static float reelPlateYOffset = 0;

        protected PhantomTexture[] payglassDrawables = new PhantomTexture[11];

        protected PhantomSprite spriteReelPlate;
        protected PhantomSprite spriteFreeSpinReelPlate;

        /// <summary>
        /// Full-screen overlay made from the colored box texture. It starts invisible, centered and
        /// scaled 20 times.
        /// </summary>
        protected PhantomSprite pSprite_BlackBox;

        protected float nextSymbolUpdateTime;
        protected int animatingSymbolCount;

        /// <summary>
        /// Rank per symbol ID, 256 slots, each -1 until a game sets ranks.
        /// </summary>
        protected int[] iSymbolRank;

        //Cheating
        protected bool bIsCheatingReels;
        /// <summary>
        /// Mouse y at the last applied cheat drag. It is only moved forward when a row shift
        /// happens, so small movements add up.
        /// </summary>
        protected float fCheatLastYPos;
        /// <summary>
        /// Reel being dragged by the cheat: index 0 is the reel set and index 1 the reel within it.
        /// Both are -1 when none is picked.
        /// </summary>
        protected int[] cheatReel = new int[2];
        /// <summary>
        /// Set by HandleForceReelStops so the next spin uses the forced stops.
        /// </summary>
        protected bool bShouldNextSpinBeCheat;

        /// <summary>
        /// Index of the "Casino Info" cheat button, used to recolor it when toggled.
        /// </summary>
        int _iCasinoInfoLoggerCheatButtonId;

        /// <summary>
        /// When true, spin data is written to the debug log at predetermined and post-spin points.
        /// </summary>
        bool _bCheatInfoLoggerEnabled;

        //Queues
        protected HydraActionQueue pHydraActionQueue = new HydraActionQueue();

        /// <summary>
        /// These two flags let the pre-pay and post-pay bonus queue filling run once per base spin.
        /// ResetSpinBasedVariables clears them only outside free spins.
        /// </summary>
        protected bool m_bFilledPrepayoutBonusQueueThisSpin = false;
        protected bool m_bFilledPostpayoutBonusQueueThisSpin = false;
        /// <summary>
        /// True from spin start until CheckPayoutStatus settles the spin. IsCountupAndSpinCompleted
        /// reads it to allow betting while still in SHOWING_PAYOUTS.
        /// </summary>
        protected bool m_bNeedToCheckPayoutStatus;

        /// <summary>
        /// Makes the finished payout event go out once per winning spin; HandleWinningSpin clears
        /// it.
        /// </summary>
        protected bool m_bBroadcastedFinishedPayout;

        //Collectables
        protected int cheat_CollectablesToggleIndex;
        /// <summary>
        /// Index of the "Force Collectables" cheat button, used to recolor it when toggled.
        /// </summary>
        protected int cheat_CollectablesForceFullReelIndex;

        ////////////////////////
        //Sounds
        protected PhantomSample m_pSampleLeverPull;
        /// <summary>
        /// Looping base-game music, faded in when reels start and faded out when they stop.
        /// </summary>
        protected PhantomSample m_pSampleStoryBoardMusic;
        //Should we need more than 1 slot sound, rename to something less base-specific
        protected PhantomSample m_pSampleCurrentSlotSound;
        /// <summary>
        /// Not used by the base class.
        /// </summary>
        protected PhantomSample m_pSampleInsertBill;
        protected PhantomSample m_pSampleTriggeredFeature;
        /// <summary>
        /// Not used by the base class.
        /// </summary>
        protected PhantomSample genericCreditCounterSample;
        /// <summary>
        /// Played through pSprite_IntroMusicController when loading finishes, and faded out when
        /// the first spin starts.
        /// </summary>
        protected PhantomSample m_pSampleIntro;
        /// <summary>
        /// Empty sprite used only to queue play, fade and stop of the intro music.
        /// </summary>
        protected PhantomSprite pSprite_IntroMusicController;
        /// <summary>
        /// True while the intro should be considered playing. FadeOutIntro clears it so the fade is
        /// queued once.
        /// </summary>
        protected bool bSampleIntroPlaying = false;
        /// <summary>
        /// Not used by the base class.
        /// </summary>
        protected int m_iNumberOfReelSpinSamples;

        ////////////////////////
        //Coordinates
        protected PhantomArrayList<PhantomRect> pList_HydraBaseCoords;
        /// <summary>
        /// Four rectangles, filled by InitPaychartCoords: indices 0 to 2 place the previous, return
        /// and next buttons.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_HydraPaychartCoords;
        /// <summary>
        /// COORDS_HYDRA_COUNT zero rectangles, filled by InitCelebrationCoords.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_HydraCelebrationCoords;

        //Game Base
        protected const int COORDS_HYDRA_REELPLATE = 0;
        /// <summary>
        /// Indices into pList_HydraBaseCoords; COORDS_HYDRA_COUNT (6) is the list length.
        /// </summary>
        protected const int COORDS_HYDRA_DASHBOARD_MESSAGE_MAIN = 1;
        protected const int COORDS_HYDRA_DASHBOARD_MESSAGE_MINI_TOP = 2;
        protected const int COORDS_HYDRA_DASHBOARD_MESSAGE_MINI_MID = 3;
        protected const int COORDS_HYDRA_DASHBOARD_MESSAGE_MINI_BOT = 4;
        protected const int COORDS_HYDRA_DASHBOARD_MESSAGE_FREE = 5;
        protected const int COORDS_HYDRA_COUNT = 6;

        //Borders
        public const int BORDER_FIRST = 0;
        /// <summary>
        /// BORDER_FIRST and BORDER_TOP share index 0; BORDER_COUNT (4) sizes
        /// pSprites_ReelPlateBorders.
        /// </summary>
        public const int BORDER_TOP = 0;
        public const int BORDER_LEFT = 1;
        public const int BORDER_BOTTOM = 2;
        public const int BORDER_RIGHT = 3;
        public const int BORDER_COUNT = 4;

        /// <summary>
        /// One sprite per border index, created empty in InitPhantomSprites and filled through
        /// InitBorderSprite.
        /// </summary>
        protected PhantomSprite[] pSprites_ReelPlateBorders;

        /// <summary>
        /// Created in Start, so InitReelSets must run after it. The list index is the reel set ID
        /// that every per-set lookup here uses.
        /// </summary>
        protected PhantomArrayList<HydraReelSet> pListReelSets;
        protected int[][][] iReelProbs;
        protected int[][] iSymbolPay;

        /// <summary>
        /// Dummy payline credits at free spin start. UpdatePayingOutState subtracts it from the
        /// celebration value to get the free-spin win.
        /// </summary>
        protected long iFreeSpinWinOffset;
        /// <summary>
        /// Not used by the base class.
        /// </summary>
        protected bool bShowFreeSpinsRemText;

        /// <summary>
        /// Built by InitPaycharts from GetNewHydraPaychart and updated, drawn and fed input only
        /// while paycharts show.
        /// </summary>
        protected HydraPaychart m_pPaychartObject;

        /// <summary>
        /// Optional; updated and drawn only when a game assigns it.
        /// </summary>
        protected HydraInfotextManager pInfotextManager;

        //////////////////////////
        //I/O
        protected bool bDreamWorld = CONFIG_isInDreamWorldOdds;

        //////////////////////////
        //Game Asset Management

        public HydraReelSet.DelegateResortWinningLines resortWinningLines;

        //assetmaps and medicontrollers for almost all common crap (i.e. door buttons, belc/bass, etc is in hbase
        protected HydraBaseAssetMap assetMap_HydraBase;

        /// <summary>
        /// The first media controller in pList_MediaControllers, added by CreateMediaControllers.
        /// </summary>
        protected HydraMediaController pMediaController_HydraBase;

        /// <summary>
        /// Every controller in it is initialized in Init and updated each frame in
        /// UpdateMediaControllers.
        /// </summary>
        protected PhantomArrayList<HydraMediaController> pList_MediaControllers;

        //Data needed by the winning lines that are on non-active reelsets during the payout stage. It is required to ensure 
        //that those winning lines are displayed correctly during UpdatePayingOutState. PLEASE NOTE: THIS IS AN
        //OUTER-ARRAY. ITS A LIST OF A LIST, WHERE EACH INNER ARRAY BELONGS TO A UNIQUE REELSET.
        private PhantomArrayList<PhantomArrayList<WinningLineInfo>> palTempWinningLineInfo;

        /// <summary>
        /// When true, each SubmitPayout first rebuilds the temporary winning-line cache with
        /// SetTempWinningLines.
        /// </summary>
        public bool bDoWeNeedToSetTempWinningLines = false;

        /// <summary>
        /// Anti-cheat handle for the free spin count. It is replaced when invalid, checked when a
        /// free spins run ends, and removed in TransitionOutOfFreeSpins.
        /// </summary>
        protected RENNOTIA.Foundation.Anticheat.ValueTrackerHandle freeSpinsTrackerHandle;
        /// <summary>
        /// Anti-cheat handle for the bet per line. It is restarted on every bet change and compared
        /// in SetSlotToPayout.
        /// </summary>
        protected RENNOTIA.Foundation.Anticheat.ValueTrackerHandle betPerLineTrackerHandle;

        /// <summary>
        /// Drawn last in Draw with no draw region, when a game assigns it.
        /// </summary>
        protected ExtendedPillars TopPillars { get; set; }

        #region Initialization
        /// <summary>
        /// Runs before InitializeGame: the base setup first, then the variables and listeners that
        /// need no assets, then one timer tick.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            FitFullscreen = true;
            InitPreAssetVariables();
            HydraTime.Update();
        }

        /// <summary>
        /// Runs from Awake before any asset loads. Event listeners are registered here, so handlers
        /// can receive events before InitializeGame.
        /// </summary>
        public virtual void InitPreAssetVariables()
        {
            bDreamWorld = CONFIG_isInDreamWorldOdds;
            SetDreamworld(bDreamWorld);
            AddSlotEventListeners();
            nextSymbolUpdateTime = PhantomUtil.PhantomGetTimeMS();
            iSymbolRank = new int[MAX_SYMBOL_COUNT];
            // Every rank starts at -1; InitSymbolRanks later builds the array again in the same
            // way.
            for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
            {
                iSymbolRank[i] = -1;
            }
            m_bNeedToCheckPayoutStatus = true;
            SetBasePaylineCycleRate(1500.0f);
            // Picks the skill stop length from the static config at this moment; later config
            // changes do not affect it.
            m_fSkillStopDelay = CONFIG_UseFastSkillStopping ? 50.0f : 150.0f;
        }

        /// <summary>
        /// Each event gets a handler. Bet, line, repeat, max bet, paychart, insert money,
        /// casino-driven bonus, denom, coin and payline changes also get GetVetoVote as vetoer, and
        /// HAND_PAY gets GetVetoResult. Both cash out types share HandleDoCashout, which switches
        /// on the type. RemoveSlotEventListeners must list the same pairs.
        /// </summary>
        public virtual void AddSlotEventListeners()
        {
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSERT_MONEY, new SlotEventDispatcher.EventHandler(HandleInsertMoneyEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ENABLE_INPUT, new SlotEventDispatcher.EventHandler(HandleEnableInputEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DISABLE_INPUT, new SlotEventDispatcher.EventHandler(HandleDisableInputEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.HAND_PAY, new SlotEventDispatcher.EventHandler(HandleHandPay), new SlotEventDispatcher.EventVetoer(GetVetoResult));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, new SlotEventDispatcher.EventHandler(HandleDoCashout));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_FORCE_CASHOUT, new SlotEventDispatcher.EventHandler(HandleDoCashout));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_PAYBACK_ODDS, new SlotEventDispatcher.EventHandler(HandlePaybackOddsChanged), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ADJUST_POWER_MULTIPLIER, new SlotEventDispatcher.EventHandler(HandleAdjustPowerMultiplier));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.HANDLE_POWER_DATA, new SlotEventDispatcher.EventHandler(HandlePowerData));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM_BUTTON_STATE, new SlotEventDispatcher.EventHandler(HandleChangeDenomButtonState));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler(HandleSpinStarted));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, new SlotEventDispatcher.EventHandler(HandleSpinEnded));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestBetIncrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestLineIncrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestBetDecrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestLineDecrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestMaxBetExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestRepeatBetExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestPayglassExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_SHOW_INSERT_MONEY_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestShowInsertMoneyExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_CASINO_DRIVEN_BONUS, new SlotEventDispatcher.EventHandler(HandleCasinoDrivenBonus), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WARNING_DECISION, new SlotEventDispatcher.EventHandler(HandleWarningDecision));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, new SlotEventDispatcher.EventHandler(HandleFinishedLoading));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, new SlotEventDispatcher.EventHandler(HandleClosePaycharts));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, new SlotEventDispatcher.EventHandler(HandleShowPaycharts));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleNextPaychart));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, new SlotEventDispatcher.EventHandler(HandlePreviousPaychart));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleReturnToGamePaychart));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FORCE_REEL_STOPS, new SlotEventDispatcher.EventHandler(HandleForceReelStops));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.TOGGLE_CHEATING, new SlotEventDispatcher.EventHandler(HandleToggleCheating));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(HandleShowWinningLine));
        }

        /// <summary>
        /// Resets the payout check flag, creates the empty reel set list that InitReelSets fills,
        /// and points resortWinningLines at ResortWinningLines.
        /// </summary>
        public virtual void Start()
        {
            m_bNeedToCheckPayoutStatus = true;
            pListReelSets = new PhantomArrayList<HydraReelSet>();
            resortWinningLines = new HydraReelSet.DelegateResortWinningLines(ResortWinningLines);
        }

        /// <summary>
        /// The stage size comes from StageDimension and not from the parameters. The dictionary
        /// indexer throws if the "HydraBase.unity3d" bundle is missing.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            assetMap_HydraBase = new HydraBaseAssetMap(pLoadedBundles["HydraBase.unity3d"], (int)StageDimension.x, (int)StageDimension.y);
        }

        /// <summary>
        /// Runs in InitializeGame before Init. Overrides that add controllers must keep this list,
        /// because InitMediaControllers initializes whatever it holds.
        /// </summary>
        protected virtual void CreateMediaControllers()
        {
            pList_MediaControllers = new PhantomArrayList<HydraMediaController>();
            pMediaController_HydraBase = new HydraMediaController();
            pList_MediaControllers.Add(pMediaController_HydraBase);
        }

        /// <summary>
        /// Order: base setup, media controllers, Init, then a check of the line-bet total. The
        /// loaded event is broadcast next, which queues the intro through HandleFinishedLoading,
        /// and the insert money dialog is shown last.
        /// </summary>
        public override void InitializeGame()
        {
            base.InitializeGame();
            CreateMediaControllers();
            Init();
            ValidateGetTotalBetAmountGivenLineBetIsActuallyANumber();
            SlotEventDispatcher.Broadcast(new SlotEventFinishedLoading());
            DoShowInsertMoney();
        }

        /// <summary>
        /// The order matters. Coordinates come before sprites, because InitPhantomSprites centers
        /// on them. Paylines come before reel sets. Reel sets come before InitPostAssetVariables
        /// (analytics per set), InitCollectables and InitCheatWindow. The save state comes last,
        /// because it is keyed by the bet total.
        /// </summary>
        protected virtual void Init()
        {
            InitializeRandomNumberGeneratorWithRandomSeed();
            InitMediaControllers();
            InitCoords();
            InitMathModel();
            InitInterpreterData();
            InitSymbolPays();
            InitSymbolRanks();
            InitPaylines();
            InitSymbolLists();
            InitReelSets();
            InitGraphics();
            InitAllOtherAssets();
            InitPostAssetVariables();
            InitCollectables();
            InitCheatWindow();
            if (SaveStateProvider != null)
            {
                InitSaveState(SaveStateProvider.GetSlotSaveStateFromPlayerBet(GetTotalBetAmount(true)));
            }
        }

        /// <summary>
        /// Initializes the controllers in list order.
        /// </summary>
        private void InitMediaControllers()
        {
            for (int i = 0; i < pList_MediaControllers.Size(); i++)
            {
                pList_MediaControllers.At(i).InitializeMediaController();
            }
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// This function initializes each reel set and tells it what 
        /// position on the screen it should be.
        /// </summary>
        protected virtual void InitCoords()
        {
            // Each step builds its own list, so an override may replace one step and keep the
            // others.
            InitBaseGameCoords();
            InitPaychartCoords();
            InitCelebrationCoords();
            InitBonusCoords();
            InitChangeBetWarningInterfaceCoords();
        }

        /// <summary>
        /// This function initializes the coordinates for the base game.
        /// </summary>
        protected virtual void InitBaseGameCoords()
        {
            // COORDS_HYDRA_COUNT zero rectangles; games overwrite the entries they use before
            // InitPhantomSprites reads the reel plate entry.
            pList_HydraBaseCoords = new PhantomArrayList<PhantomRect>();
            for (int i = 0; i < COORDS_HYDRA_COUNT; i++)
            {
                pList_HydraBaseCoords.Add(new PhantomRect(0, 0, 0, 0));
            }
        }

        /// <summary>
        /// This function initializes the coordinates for the paycharts.
        /// </summary>
        protected virtual void InitPaychartCoords()
        {
            pList_HydraPaychartCoords = new PhantomArrayList<PhantomRect>();
            for (int i = 0; i < 4; i++)
            {
                pList_HydraPaychartCoords.Add(new PhantomRect(0, 0, 0, 0));
            }
        }

        /// <summary>
        /// This function initializes the coordinates for the celebrations.
        /// </summary>
        protected virtual void InitCelebrationCoords()
        {
            pList_HydraCelebrationCoords = new PhantomArrayList<PhantomRect>();
            for (int i = 0; i < COORDS_HYDRA_COUNT; i++)
            {
                pList_HydraCelebrationCoords.Add(new PhantomRect(0, 0, 0, 0));
            }
        }

        /// <summary>
        /// This function initializes the coordinates for the bonus rounds.
        /// </summary>
        protected virtual void InitBonusCoords()
        {
        }

        /// <summary>
        /// This function initializes the coordinates for the change bet warning interfaces.
        /// </summary>
        protected virtual void InitChangeBetWarningInterfaceCoords()
        {
            // Fills the three slots of pRects_ChangeBetWarningInterfaceCoords with zero
            // rectangles.
            for (int i = 0; i < 3; i++)
            {
                pRects_ChangeBetWarningInterfaceCoords[i] = new PhantomRect(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// This function initalizes our chosen math model. 
        /// This gets relaced by whatever math model we create em chose to go with
        /// </summary>
        public virtual void InitMathModel()
        {

        }

        public virtual void InitInterpreterData()
        {
            // If a slot is using an interpreter, it should override
            // this method and load the assets it needs for the interpreter.
            // Nothing else should use this function.
        }

        #endregion

        protected virtual void InitSymbolPays()
        {
        }

        protected virtual void InitSymbolRanks()
        {
            // Builds a new array, so ranks set before Init are lost; overrides should fill ranks
            // after calling this.
            iSymbolRank = new int[MAX_SYMBOL_COUNT];
            for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
            {
                iSymbolRank[i] = -1;
            }
        }

        void InitPaylines()
        {
            long checkMultiplier1 = GetTotalBetAmount(true);
            long checkMultiplier2 = GetTotalBetAmount(false);
            long checkMultiplier3 = GetMaxTotalBetAmount(true);
            long checkMultiplier4 = GetMaxTotalBetAmount(false);

            // Payline config data comes before the renderer, so the renderer can be built from it.
            InitPaylineConfigData();
            InitPaylineRenderer();
        }

        protected virtual void InitPaylineConfigData()
        {
        }

        public virtual void InitPaylineRenderer()
        {
        }

        protected virtual void InitSymbolLists()
        {
        }

        protected virtual void InitReelSets()
        {
        }

        /// <summary>
        /// Textures and tile maps load before the sprites, texts and buttons that are built from
        /// them.
        /// </summary>
        protected virtual void InitGraphics()
        {
            InitPhantomTextures();
            InitPhantomTileMaps();
            InitAnimatingTileMaps();
            InitPhantomFonts();
            InitPhantomTexts();
            InitPhantomSprites();
            InitPhantomSamples();
            InitButtons();
        }

        public virtual void InitPhantomTextures()
        {
        }

        public virtual void InitPhantomTileMaps()
        {
        }

        public virtual void InitAnimatingTileMaps()
        {
        }

        public virtual void InitPhantomFonts()
        {
        }

        public virtual void InitPhantomTexts()
        {
        }

        public virtual void InitPhantomSprites()
        {
            // With a texture, the reel plate sprite is centered on the reel plate rectangle.
            // Without one, an empty sprite is made so the update and draw calls still work.
            if (reelPlateDrawable != null)
            {
                spriteReelPlate = new PhantomSprite(reelPlateDrawable);
                spriteReelPlate.SetMidPosition(pList_HydraBaseCoords[COORDS_HYDRA_REELPLATE].Center());
            }
            else
            {
                spriteReelPlate = new PhantomSprite();
            }

            if (freeSpinReelPlateDrawable != null)
            {
                spriteFreeSpinReelPlate = new PhantomSprite(freeSpinReelPlateDrawable);
                spriteFreeSpinReelPlate.SetMidPosition(pList_HydraBaseCoords[COORDS_HYDRA_REELPLATE].Center());
                // The free-spin plate starts fully transparent; FadeToFreeSpinReelPlate fades it
                // in over the base plate.
                spriteFreeSpinReelPlate.SetFadeLevel(0);
            }
            else
            {
                // Null here tells the render, update and fade code to skip the free-spin plate.
                spriteFreeSpinReelPlate = null;
            }

            // Needs assetMap_HydraBase, so InitAssetBundles must have run.
            pSprite_BlackBox = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_BlackBox.SetFadeLevel(0);
            pSprite_BlackBox.SetMidPositionXY(0.5f, 0.5f);
            pSprite_BlackBox.SetScale(20.0f);

            // Empty border sprites let RenderBorderLayer draw all four even if a game fills only
            // some through InitBorderSprite.
            pSprites_ReelPlateBorders = new PhantomSprite[BORDER_COUNT];
            for (int i = 0; i < BORDER_COUNT; i++)
            {
                pSprites_ReelPlateBorders[i] = new PhantomSprite();
            }

            pSprite_IntroMusicController = new PhantomSprite();
        }

        public virtual void InitPhantomSamples()
        {
            // Only fetched when unset, so a subclass may assign the intro earlier.
            if (m_pSampleIntro == null)
            {
                m_pSampleIntro = GetIntroMusic();
            }

            PhantomSample storyboardMusic = GetStoryboardMusicSample();
            // A null from the override keeps any music already assigned.
            if (storyboardMusic != null)
            {
                m_pSampleStoryBoardMusic = storyboardMusic;
            }
        }

        public virtual void InitButtons()
        {
        }

        public virtual void InitAllOtherAssets()
        {
        }

        /// <summary>
        /// Paycharts and celebrations are built before InitSlotAnalytics, which needs the reel
        /// sets.
        /// </summary>
        public virtual void InitPostAssetVariables()
        {
            InitEncouragementText();
            InitPaycharts();
            InitCelebrations();
            InitInfotexts();
            InitChangeBetWarningInterface();
            InitSlotAnalytics();

            if (bInstaSpinsEnabled)
            {
                // With insta spins on, the celebration setting is flipped from its current value,
                // not set to a fixed value.
                pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
            }

            if (m_iFeatureBet > 0)
            {
                // A game with a feature bet fixes the number of lines.
                bAllowLineChanging = false;
            }
        }

        public virtual void InitEncouragementText()
        {
            pEncouragementTextGenerator = new EncouragementTextGenerator();
        }

        /// <summary>
        /// Navigation button index 0 is previous, 1 is return to game and 2 is next, each placed on
        /// the paychart rectangle with the same index.
        /// </summary>
        public virtual void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
            m_pPaychartObject.ActivateNavigationButton(0, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton(1, assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton(2, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
        }

        public virtual void InitCelebrations()
        {
        }

        public virtual void InitInfotexts()
        {
        }

        protected virtual void InitChangeBetWarningInterface()
        {
            pSlotChangeBetWarningInterface = new HydraChangeBetWarningInterface(assetMap_HydraBase.pTexture_whiteBox);
        }

        /// <summary>
        /// Sized by the number of reel sets, then each set registers its reel counts. The reset
        /// call passes false for a base-game start.
        /// </summary>
        protected override void InitSlotAnalytics()
        {
            int iNumReelSets = pListReelSets.Size();
            slotAnalytics = new HydraSlotAnalytics(iNumReelSets);
            for (int i = 0; i < iNumReelSets; i++)
            {
                HydraReelSet reelSet = pListReelSets.At(i);
                reelSet.InitReelAndSubreelCountForAnalytics(slotAnalytics);
            }
            slotAnalytics.Reset(false);
        }

        /// <summary>
        /// Runs when InitializeGame broadcasts the finished loading event, so the intro starts only
        /// once everything is built.
        /// </summary>
        protected virtual void HandleFinishedLoading(SlotEvent e)
        {
            if (m_pSampleIntro != null)
            {
                pSprite_IntroMusicController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), m_pSampleIntro);
                bSampleIntroPlaying = true;
            }
            StartGameIntro();
        }

        protected virtual void StartGameIntro()
        {
        }

        /// <summary>
        /// Returns early when no reel sets exist. Otherwise each reel is tied to its reel set index
        /// and its visible rows are recorded, so the info object mirrors the reel layout.
        /// </summary>
        protected virtual void InitCollectables()
        {
            if (pListReelSets.Size() == 0)
            {
                return;
            }

            pSlotCollectablesManager.SetClientCollectablesManager(pClientCollectableManager);
            pSlotCollectablesManager.Init();

            CollectablesSlotInfo collectablesInfo = new CollectablesSlotInfo(pListReelSets.Size());
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                HydraReelSet reelSet = pListReelSets.At(i);
                for (int j = 0; j < reelSet.GetNumberOfReels(); j++)
                {
                    HydraSlotReel reel = reelSet.GetReel(j);
                    reel.SetupReelForCollectables(pSlotCollectablesManager, i, -1);
                    collectablesInfo.SetReelInfo(i, j, reel.GetNumberOfVisibleRows());
                }
            }

            SetupCollectablesInfo(collectablesInfo);
            pSlotCollectablesManager.SetCollectablesSlotInfoObject(collectablesInfo);
        }

        protected virtual void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
        }

        /// <summary>
        /// Needs the reel sets and assetMap_HydraBase, because the window is built from both.
        /// </summary>
        protected virtual void InitCheatWindow()
        {
            pCheatWindow = GetNewHydraCheatWindow();
            pCheatWindow.ActivatePauseFreeSpinsCheat(new HydraPhantomButton.HandleButtonEvent(HandleFreeSpinsPausedToggle));

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].SetReelStopFont(assetMap_HydraBase.pFont_BaseText, assetMap_HydraBase.pTexture_coloredBox);
            }

            pCheatWindow.AddCustomCheat("DeviceData", new HydraPhantomButton.HandleButtonEvent(ToggleShowDeviceData), true);

            if (CollectablesEnabled())
            {
                pCheatWindow.AddCustomCheat("Collectables On", new HydraPhantomButton.HandleButtonEvent(Cheat_ToggleCollectables), true);
                cheat_CollectablesToggleIndex = pCheatWindow.GetLastCustomButtonIndex();
                pCheatWindow.SetCheatTextColor(cheat_CollectablesToggleIndex, pSlotCollectablesManager.bEnabled);

                pCheatWindow.AddCustomCheat("Force Collectables", new HydraPhantomButton.HandleButtonEvent(Cheat_ToggleForceCollectables), true);
                cheat_CollectablesForceFullReelIndex = pCheatWindow.GetLastCustomButtonIndex();
                pCheatWindow.SetCheatTextColor(cheat_CollectablesForceFullReelIndex, false);
            }

            // The casino info cheat is offered only when spin data is produced: post-spin data, or
            // the payout evaluator without the legacy interpreter.
            if (IsPostSpinDataEnabled || (UsesPayoutEvaluator && !UseLegacyInterpreter))
            {
                pCheatWindow.AddCustomCheat("Casino Info", new HydraPhantomButton.HandleButtonEvent(HandleCasinoInfoLoggerCheat), true);
                _iCasinoInfoLoggerCheatButtonId = pCheatWindow.GetLastCustomButtonIndex();
                pCheatWindow.SetCheatTextColor(_iCasinoInfoLoggerCheatButtonId, _bCheatInfoLoggerEnabled);
            }
        }

        private void HandleCasinoInfoLoggerCheat(ButtonEvent e)
        {
            // Only flips the log flag and button color; the logging itself happens where SpinData
            // is built.
            _bCheatInfoLoggerEnabled = !_bCheatInfoLoggerEnabled;
            pCheatWindow.SetCheatTextColor(_iCasinoInfoLoggerCheatButtonId, _bCheatInfoLoggerEnabled);
        }

        public virtual void InitReelSymbols()
        {
        }

        /// <summary>
        /// DoPlayRepeatBet sets bHasInstaStarted, so this starts a spin only once per run.
        /// </summary>
        public override void InstaStart()
        {
            if (!PhantomGame.bHasInstaStarted)
            {
                FireAction(SlotActions.PLAY_REPEAT_BET);
            }
        }

        protected virtual void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
        }

        /// <summary>
        /// Tears down listeners and owned objects, then resets the static CONFIG fields and reel
        /// plate scaling, so the next game instance starts from defaults. CONFIG_defaultBetPerLine
        /// goes back to 5.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            HydraTime.DestroyTimers();
            BonusInformationFactory.bInstaSpinsEnabled = false;

            if (SaveStateProvider != null)
            {
                SaveStateProvider.Clear();
            }
            if (pSlotCelebrationManager != null)
            {
                pSlotCelebrationManager.RemoveSlotEventListeners();
            }
            if (pInfotextManager != null)
            {
                pInfotextManager.RemoveSlotEventHandlers();
            }
            if (m_pPaychartObject != null)
            {
                m_pPaychartObject.RemoveSlotEventListeners();
            }
            if (pCheatWindow != null)
            {
                pCheatWindow.Deinit();
            }
            if (CasinoControlledLayerManager != null)
            {
                CasinoControlledLayerManager.Dispose();
            }

            SlotGameEventDispatcher.Dispose();
            RemoveSlotEventListeners();
            StopAllAmbientSounds();

            reelPlateXScale = 1;
            reelPlateYScale = 1;
            reelPlateXOffset = 0;
            reelPlateYOffset = 0;
            CONFIG_UseHelpScreenSubregion = false;

            if (pListReelSets != null)
            {
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    pListReelSets[i].Dispose();
                }
            }

            SlotGame.CONFIG_defaultBetPerLine = 5;
            CONFIG_playBetChangeSamples = true;
            CONFIG_UseHelpScreenSubregion = false;
            CONFIG_HelpScreenSubregion = new PhantomRect(0, 0, 1.0f, 1.0f);
            CONFIG_bShouldDisplayBetPerLineAsCredit = false;
            reelPlateXScale = 1;
            reelPlateYScale = 1;
            reelPlateXOffset = 0;
            reelPlateYOffset = 0;
            CONFIG_isInDreamWorldOdds = false;
            CONFIG_allowCashCreditsToggle = true;
            CONFIG_ShowTestingHelpers = true;
            CONFIG_UsingInGameDashboard = false;
            CONFIG_UsingSubregionRects = false;
            CONFIG_UsingMouseOvers = false;
            CONFIG_ShouldRenderGameBehindPaycharts = false;
            CONFIG_GraphicsMode = 2;
            CONFIG_UseFastSkillStopping = true;
        }

        /// <summary>
        /// Mirrors AddSlotEventListeners entry for entry, with the same event, handler and vetoer
        /// for each.
        /// </summary>
        public virtual void RemoveSlotEventListeners()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSERT_MONEY, new SlotEventDispatcher.EventHandler(HandleInsertMoneyEvent));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ENABLE_INPUT, new SlotEventDispatcher.EventHandler(HandleEnableInputEvent));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DISABLE_INPUT, new SlotEventDispatcher.EventHandler(HandleDisableInputEvent));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.HAND_PAY, new SlotEventDispatcher.EventHandler(HandleHandPay), new SlotEventDispatcher.EventVetoer(GetVetoResult));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, new SlotEventDispatcher.EventHandler(HandleDoCashout));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_FORCE_CASHOUT, new SlotEventDispatcher.EventHandler(HandleDoCashout));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_PAYBACK_ODDS, new SlotEventDispatcher.EventHandler(HandlePaybackOddsChanged), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ADJUST_POWER_MULTIPLIER, new SlotEventDispatcher.EventHandler(HandleAdjustPowerMultiplier));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.HANDLE_POWER_DATA, new SlotEventDispatcher.EventHandler(HandlePowerData));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM_BUTTON_STATE, new SlotEventDispatcher.EventHandler(HandleChangeDenomButtonState));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler(HandleSpinStarted));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, new SlotEventDispatcher.EventHandler(HandleSpinEnded));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestBetIncrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestLineIncrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestBetDecrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestLineDecrementExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestMaxBetExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestRepeatBetExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestPayglassExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_SHOW_INSERT_MONEY_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleRequestShowInsertMoneyExternal), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_CASINO_DRIVEN_BONUS, new SlotEventDispatcher.EventHandler(HandleCasinoDrivenBonus), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WARNING_DECISION, new SlotEventDispatcher.EventHandler(HandleWarningDecision));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, new SlotEventDispatcher.EventHandler(HandleSlotEvent), new SlotEventDispatcher.EventVetoer(GetVetoVote));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING, new SlotEventDispatcher.EventHandler(HandleFinishedLoading));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, new SlotEventDispatcher.EventHandler(HandleClosePaycharts));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, new SlotEventDispatcher.EventHandler(HandleShowPaycharts));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleNextPaychart));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, new SlotEventDispatcher.EventHandler(HandlePreviousPaychart));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, new SlotEventDispatcher.EventHandler(HandleReturnToGamePaychart));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FORCE_REEL_STOPS, new SlotEventDispatcher.EventHandler(HandleForceReelStops));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.TOGGLE_CHEATING, new SlotEventDispatcher.EventHandler(HandleToggleCheating));
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(HandleShowWinningLine));
        }

        /// <summary>
        /// Stops the intro only while it is marked playing. Update is called right away, because no
        /// later frame is assured after Dispose.
        /// </summary>
        protected virtual void StopAllAmbientSounds()
        {
            if (bSampleIntroPlaying && m_pSampleIntro != null && pSprite_IntroMusicController != null)
            {
                pSprite_IntroMusicController.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), m_pSampleIntro);
                pSprite_IntroMusicController.Update();
            }
        }

        protected override void OnDelayedCleanup()
        {
            base.OnDelayedCleanup();
            pSlotChangeBetWarningInterface = null;
        }

        #region Cheats
        /// <summary>
        /// With the log open, this closes it; otherwise it opens it with the device metrics text.
        /// </summary>
        protected void ToggleShowDeviceData(ButtonEvent e)
        {
            if (pCheatWindow.IsLogEnabled())
            {
                pCheatWindow.DisableLog();
            }
            else
            {
                List<string> deviceData = metrics.GetDataStringList();
                pCheatWindow.EnableLog(deviceData);
            }
        }

        /// <summary>
        /// Flips collectable spawning on the manager and recolors the button to match.
        /// </summary>
        protected void Cheat_ToggleCollectables(ButtonEvent e)
        {
            pSlotCollectablesManager.bEnabled = !pSlotCollectablesManager.bEnabled;
            pCheatWindow.SetCheatTextColor(cheat_CollectablesToggleIndex, pSlotCollectablesManager.bEnabled);
        }

        protected void Cheat_ToggleForceCollectables(ButtonEvent e)
        {
            pSlotCollectablesManager.forceCollectableSpawning = !pSlotCollectablesManager.forceCollectableSpawning;
            pCheatWindow.SetCheatTextColor(cheat_CollectablesForceFullReelIndex, pSlotCollectablesManager.forceCollectableSpawning);
        }

        /// <summary>
        /// Acts only during free spins while bets can be placed. It needs m_CurrentBonusStack to
        /// hold the free spins task, because it reads Last.
        /// </summary>
        protected virtual void ForceQuitFreeSpins(ButtonEvent e)
        {
            if (IsDoingFreeSpins && m_eGameState == GameStates.PLACING_BETS)
            {
                // The count goes through the tracked setter, so anti-cheat sees the drop to zero.
                m_iNumberOfFreeSpins = 0;

                if (!UseLegacyInterpreter)
                {
                    Interpreter.ResetSpinBasedVariables(IsDoingFreeSpins);
                    Interpreter.Cheat();
                    // With early submission and nothing yet submitted, the remaining free spin
                    // frames are set up now so their total can be submitted as a forced payout.
                    if (SubmitSpinEarly && !_bSpinSubmitted)
                    {
                        Interpreter.SetFrameSequence(IsDoingFreeSpins, true);
                        if (!Interpreter.IsInterpreting() && Interpreter.CanSubmitSpin())
                        {
                            SubmitPayout(Interpreter.TotalWinAmount, null, true);
                        }
                    }
                }

                // Marks the payout tasks as set, so CheckPayoutStack does not add another
                // free-spin PAYOUT; then the game may queue its bonus rounds with
                // IsForceQuittingFreeSpins set.
                m_CurrentBonusStack.Last().PayoutTasksSet(true);
                IsForceQuittingFreeSpins = true;
                AddPrePayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);
                AddPostPayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);
                IsForceQuittingFreeSpins = false;
                // With a zero count and an empty task queue, CheckPayoutStack pops the free spins
                // entry and starts the transition out.
                CheckPayoutStatus();
            }
        }

        protected virtual void Remove(ButtonEvent e)
        {
        }

        protected virtual void Set(ButtonEvent e)
        {
        }

        /// <summary>
        /// Steps the cheat window one page forward.
        /// </summary>
        protected virtual void Next(ButtonEvent e)
        {
            pCheatWindow.AdvanceActiveWindow(1);
        }

        /// <summary>
        /// Steps the cheat window one page back.
        /// </summary>
        protected virtual void Prev(ButtonEvent e)
        {
            pCheatWindow.AdvanceActiveWindow(-1);
        }

        /// <summary>
        /// The alt-key rule follows the event. Cheating is only switched off here, never on. The
        /// toggle call then forces the free-spin pause off, because cheating is now disabled.
        /// </summary>
        public virtual void HandleToggleCheating(SlotEvent e)
        {
            SlotEventToggleCheating toggleEvent = (SlotEventToggleCheating)e;
            SlotGame.CONFIG_handleCheatInputWithoutAltKey = toggleEvent.bIsCheating;
            if (PhantomGame.CONFIG_IsCheatingEnabled && !toggleEvent.bIsCheating)
            {
                PhantomGame.CONFIG_IsCheatingEnabled = toggleEvent.bIsCheating;
                HandleFreeSpinsPausedToggle(null);
            }
        }

        /// <summary>
        /// reelStops is indexed by reel set. Sets that are inactive, or have no entry or a null
        /// entry, are skipped. Every other set gets its reels cheated in order and is then told to
        /// use the cheat stops.
        /// </summary>
        public virtual void HandleForceReelStops(SlotEvent e)
        {
            SlotEventForceReelStops forceEvent = (SlotEventForceReelStops)e;
            bShouldNextSpinBeCheat = true;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() && forceEvent.reelStops.Size() > i && forceEvent.reelStops[i] != null)
                {
                    for (int j = 0; j < forceEvent.reelStops[i].Size(); j++)
                    {
                        pListReelSets[i].CheatReel(j, forceEvent.reelStops[i][j]);
                    }
                    pListReelSets[i].SetReelsToCheat();
                }
            }
        }

        /// <summary>
        /// With cheating disabled, the pause is forced off instead of toggled, so no game can stay
        /// paused between free spins.
        /// </summary>
        protected virtual void HandleFreeSpinsPausedToggle(ButtonEvent e)
        {
            if (!PhantomGame.CONFIG_IsCheatingEnabled)
            {
                m_bPauseBetweenFreeSpins = false;
            }
            else
            {
                m_bPauseBetweenFreeSpins = !m_bPauseBetweenFreeSpins;
            }
            pCheatWindow.SetFreeSpinsPaused(m_bPauseBetweenFreeSpins);
        }
        #endregion

        /// <summary>
        /// Turns a pixel rectangle laid out for a target size into normalized stage coordinates and
        /// centers it horizontally when the stage is wider. With target 1024x768, stage width 1366
        /// and scalebox (100, 50, 200, 100): the offset is (1366-1024)*0.5=171,
        /// fX=(171+100)/1366≈0.198, fWidth=200/1366≈0.146, fY=50/768≈0.065. On a narrower stage
        /// there is no offset.
        /// </summary>
        protected virtual PhantomRect GetStageDimensionAdjustedRect(Rect scalebox, Vector2 target, Vector2 stageDimensions)
        {
            float fStageWidth = Mathf.Max(target.x, stageDimensions.x);
            float fX = ((fStageWidth - target.x) * 0.5f + scalebox.x) / fStageWidth;
            // Vertical values always use the target height, so only the horizontal axis is
            // adjusted for the stage.
            float fY = scalebox.y / target.y;
            float fWidth = scalebox.width / fStageWidth;
            float fHeight = scalebox.height / target.y;
            return new PhantomRect(fX, fY, fWidth, fHeight);
        }
        
        #region I/O
        public override void HandleInput()
        {
            base.HandleInput();

            // The warning interface gets input first, and while it is visible nothing else does.
            if (pSlotChangeBetWarningInterface != null)
            {
                pSlotChangeBetWarningInterface.HandleInput();
            }

            if (IsChangeBetWarningInterfaceVisible())
            {
                return;
            }

            // During a bonus, cheat input still runs unless already handled, and the bonus input
            // runs every frame.
            if (m_eRenderState == RenderStates.SHOWING_BONUS)
            {
                if (!bHaveHandledInputEvent)
                {
                    HandleCheatInput();
                }
                HandleBonusInput();
            }
            else if (!bHaveHandledInputEvent && m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // HandleInputOnPaycharts always returns false, so the flag stays clear after
                // paychart input.
                bHaveHandledInputEvent = HandleInputOnPaycharts();
            }
            else if (!bHaveHandledInputEvent && m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                HandleCheatInput();
            }
        }

        /// <summary>
        /// Runs only with cheating enabled and insta spins off. It handles cheat window input,
        /// mouse-dragging of reels and the 'c' and 't' debug keys.
        /// </summary>
        public virtual void HandleCheatInput()
        {
            if (PhantomGame.CONFIG_IsCheatingEnabled && !bInstaSpinsEnabled)
            {
                // The draw region is narrowed for the window's input and then restored, so the
                // rest of the game keeps its region.
                PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();

                //Enable the rect around the cheat window for cheating input only
                //Does not affect rendering of the cheat window
                DrawUtils.SetDrawRegion(pRect_CheatSubregion);
                pCheatWindow.Update();

                //Restore draw region for the rest of the game
                DrawUtils.SetDrawRegion(returnDrawRegion);
                
                PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();

                // Releasing the mouse ends any reel drag. A click during the countup finishes it
                // at once, as spinning is not allowed while credits are still being awarded.
                if (PhantomUtil.IsMouseButtonUp())
                {
                    bIsCheatingReels = false;

                    //We are not allowing spinning during credit awarding, so we need to
                    //award credits here.
                    if (NeedToAwardRemainingCredits())
                    {
                        AwardRemainingCredits();
                        bHaveHandledInputEvent = true;
                        ClearWinningLines();
                        EndPaylineCycling();
                    }
                    else if (IsCountupAndSpinCompleted())
                    {
                        ClearWinningLines();
                        EndPaylineCycling();
                    }
                }

                // A press picks the reel under the cursor as the drag target.
                if (PhantomUtil.IsMouseButtonDown())
                {
                    HandleDraggingReels(mousePos);
                }

                if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
                {
                    // Every 0.025 of normalized vertical movement is one row. A move of 0.06 gives
                    // (int)2.4=2 rows, so the reel shifts by -2; a move of 0.02 shifts nothing
                    // yet.
                    float fVerticalDistance = mousePos.y - fCheatLastYPos;
                    if (fVerticalDistance >= 0.025f || fVerticalDistance <= -0.025f)
                    {
                        int iRowsMoved = (int)(fVerticalDistance / 0.025f);
                        // Shifts only when a valid reel set is picked; cheatReel[0] is -1 when the
                        // press missed every reel.
                        if(cheatReel[0]>=0 && cheatReel[0]<pListReelSets.Count)
                            pListReelSets[cheatReel[0]].CheatShiftReel(cheatReel[1], -1 * iRowsMoved, fCheatLastYPos);

                        // The dragged set takes the shifted stops. Every other active set pins its
                        // current positions, so its reels do not change on the next spin.
                        for(int i = 0; i < pListReelSets.Size(); i++)
                        {
                            if (pListReelSets[i] != null && pListReelSets[i].GetIsActive())
                            {
                                if (i == cheatReel[0])
                                {
                                    pListReelSets[i].SetReelsToCheat();
                                }
                                else
                                {
                                    pListReelSets[i].SetReelsToCheatCurrentReelPositions();
                                }
                            }
                        }

                        // The reference point moves only after a shift, so the fraction of a row
                        // left over is not lost.
                        fCheatLastYPos = mousePos.y;
                        bHaveHandledInputEvent = true;
                    }
                }

                //Toggle Celebrations
                if (PhantomUtil.GetKeyReleased() == (uint)'c')
                {
                    // Toggles whether win celebrations show.
                    if (pSlotCelebrationManager != null)
                    {
                        pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
                    }
                }
                else if (PhantomUtil.GetKeyReleased() == (uint)'t' && CONFIG_ShowTestingHelpers)
                {
                    ToggleTestingHelpers();
                }
            }
        }

        /// <summary>
        /// Searches active reel sets that are not spinning for a reel clip rectangle containing the
        /// mouse. The break ends only the inner loop, so a hit in a later reel set replaces an
        /// earlier one.
        /// </summary>
        protected virtual void HandleDraggingReels(PhantomPoint mousePos)
        {
            bool foundAReel = false;

            fCheatLastYPos = mousePos.y;
            cheatReel[0] = -1;
            cheatReel[1] = -1;

            for (int j = 0; j < pListReelSets.Size(); j++)
            {
                if (pListReelSets[j].GetIsActive() && !pListReelSets[j].AnyReelIsSpinning())
                {
                    for (int i = 0; i < pListReelSets[j].GetNumberOfReels(); i++)
                    {
                        if (pListReelSets[j].GetClipRectForReel(i).Contains(mousePos))
                        {
                            cheatReel[0] = j;
                            cheatReel[1] = i;
                            foundAReel = true;
                            break;
                        }
                    }
                }
            }

            if (foundAReel)
            {
                bIsCheatingReels = true;
                fCheatLastYPos = mousePos.y;
            }
        }

        public virtual void HandleBonusInput()
        {
        }
    
        public void HandleEnableInputEvent(SlotEvent e)
        {
            // Cleared by the enable input event; IsCountupAndSpinCompleted and the dash flags read
            // it.
            bInputDisabled = false;
        }

        public void HandleDisableInputEvent(SlotEvent e)
        {
            // Set by the disable input event; while set, spins, bet changes and cash out report
            // not ready.
            bInputDisabled = true;
        }

        /// <summary>
        /// The Interpreter processes the frames first. Each reel set then gets its own new reel set
        /// data, plus only the bonus data whose trigger ID equals its list index. With null spin
        /// data, each set gets nulls.
        /// </summary>
        protected virtual void InterpretFrames(List<Frame> frames, RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData interpreterSpinData)
        {
            Interpreter.InterpretFrames(frames, interpreterSpinData);

            for (int i = 0; i < this.pListReelSets.Count; i++)
            {
                RENNOTIA.Foundation.Slot.Interpreter.InterpreterReelSetData interpreterReelSetData = null;
                List<RENNOTIA.Foundation.Slot.Interpreter.InterpreterBonusData> relevantInterpreterBonusData = null;
                if (interpreterSpinData != null)
                {
                    interpreterReelSetData = interpreterSpinData.CreateNewReelSetData(i);

                    relevantInterpreterBonusData = new List<RENNOTIA.Foundation.Slot.Interpreter.InterpreterBonusData>();
                    foreach (RENNOTIA.Foundation.Slot.Interpreter.InterpreterBonusData bonusData in interpreterSpinData.BonusData)
                    {
                        if (bonusData.ReelSetTriggerID == i)
                        {
                            relevantInterpreterBonusData.Add(bonusData);
                        }
                    }
                }

                this.pListReelSets[i].InterpretFrames(frames, interpreterReelSetData, relevantInterpreterBonusData);
            }

            if (interpreterSpinData != null)
            {
                // The free-spin flag is stamped after the per-set data is built.
                interpreterSpinData.IsFreeSpinsSpin = this.IsDoingFreeSpins;
            }

            // Submits at most once per frame sequence, and only when early submission is on and
            // the Interpreter says the spin can be submitted.
            if (!_bSpinSubmitted && Interpreter.CanSubmitSpin() && SubmitSpinEarly)
            {
                SubmitPayout(Interpreter.TotalWinAmount, SpinData, true);
            }
        }

        /// <summary>
        /// Returns null when insta spins are on or post-spin data is disabled. With early
        /// submission support it returns the SpinData already built in SetupPredeterminedSpin.
        /// Otherwise it builds new data from the active reel sets and stamps the free-spin flag and
        /// total win.
        /// </summary>
        protected virtual RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData SetupPostSpinResults(long lTotalWinAmount)
        {
            if (bInstaSpinsEnabled || !IsPostSpinDataEnabled)
            {
                return null;
            }

            if (HasEarlySpinSubmissionSupport)
            {
                if (_bCheatInfoLoggerEnabled)
                {
                    PhantomLog.Debug(string.Format("<color=#00FF00>Post Spin - Casino spin data:</color>\n{0}", SpinData.ToString()));
                }
                return SpinData;
            }

            SpinData = new RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData();

            RENNOTIA.Foundation.Slot.Interpreter.InterpreterReelSetData interpreterReelSetData = null;
            for (int i = 0; i < pListReelSets.Count; ++i)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    // Only active reel sets add data, keyed by their list index.
                    interpreterReelSetData = SpinData.CreateNewReelSetData(i);
                    pListReelSets[i].SetUpPostSpinResults(ref interpreterReelSetData);
                }
            }

            SpinData.IsFreeSpinsSpin = this.IsDoingFreeSpins;
            SpinData.TotalWinAmount = lTotalWinAmount;

            if (_bCheatInfoLoggerEnabled)
            {
                PhantomLog.Debug(string.Format("<color=#00FF00>Post Spin - Casino spin data:</color>\n{0}", SpinData.ToString()));
            }

            return SpinData;
        }

        /// <summary>
        /// Hook given the save state for the current bet at the end of Init; empty here.
        /// </summary>
        protected virtual void InitSaveState(RENNOTIA.Foundation.Slot.SaveState.SlotSaveStateReceiver slotSaveStateReceiver)
        {}

        /// <summary>
        /// Hook called after max bet and bet-per-line changes with the save state for the new total
        /// bet.
        /// </summary>
        protected virtual void UpdateSaveStateForBetAmount(RENNOTIA.Foundation.Slot.SaveState.SlotSaveStateReceiver slotSaveStateReceiver)
        {}

        /// <summary>
        /// Supplies this game's state for SaveStateProvider when a payout or ready-for-new-spin
        /// event is built. Null here.
        /// </summary>
        protected virtual RENNOTIA.Foundation.Slot.SaveState.SlotSaveStateSender GetNextSaveState()
        {
            return null;
        }
        #endregion

        #region Base Slot Update Methods
        /// <summary>
        /// Each frame: queued actions, timers, state machine and layers, then a dash info
        /// broadcast, border sprites and the intro music controller.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

            pHydraActionQueue.Update(this);

            UpdateTimers();
            UpdateSlot();

            long displayWinAmount = 0;
            // The displayed win is the celebration manager's running value, or 0 without a
            // manager.
            if (pSlotCelebrationManager != null)
            {
                displayWinAmount = pSlotCelebrationManager.GetCurrentValue();
            }
            // Input is reported as available only when input is enabled and reels show. Skill stop
            // is reported available while no skill stop is running. Cash out is reported available
            // when input is enabled, OkToFireCashOut agrees and reels show.
            SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount,
                                                                m_iBetPerLine,
                                                                GetTotalBetAmount(true),
                                                                m_iCredits,
                                                                displayWinAmount,
                                                                m_iNumberOfFreeSpins,
                                                                (!bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS),
                                                                (m_eRenderState == RenderStates.SHOWING_REELS),
                                                                false,
                                                                m_strEncouragementText,
                                                                (!m_bDoingSkillStop),
                                                                !bInputDisabled && OkToFireCashOut() && (m_eRenderState == RenderStates.SHOWING_REELS),
                                                                (m_eGameState == GameStates.SPINNING_REELS),
                                                                m_iNumberOfPaylines,
                                                                _bIsFeatureBasedFreeSpin)
                                                                );

            for (int i = 0; i < BORDER_COUNT; i++)
            {
                pSprites_ReelPlateBorders[i].Update();
            }
            pSprite_IntroMusicController.Update();
        }

        /// <summary>
        /// Advances the HydraTime timers once per frame.
        /// </summary>
        protected virtual void UpdateTimers()
        {
            HydraTime.Update();
        }

        public virtual void UpdateGameObjects()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].Update();
            }
        }

        /// <summary>
        /// The state machine runs before the reel sets update, so a state change made this frame
        /// reaches the reels in the same frame.
        /// </summary>
        public virtual void UpdateSlot()
        {
            UpdateGameState();
            UpdateGameObjects();
            PhantomSample.UpdateAllSounds();
            if (pSlotCelebrationManager != null)
            {
                pSlotCelebrationManager.Update();
            }
            UpdateInfotext();
        }

        /// <summary>
        /// Follows the same back-to-front order as RenderGameLayers, so each layer updates before
        /// it is drawn.
        /// </summary>
        protected virtual void UpdateGameLayers()
        {
            UpdateReelPlateLayer();
            UpdatePreSymbolLayer();
            UpdateSymbolsLayer();
            UpdateSymbolOverlayLayer();
            UpdateCasinoLayer();
            UpdatePaylineLayer();
            UpdatePaylineOverlayLayer();
            UpdateGameLogoAndInfoBanners();
            UpdateGameOverlayLayer();
            UpdateChangeBetWarningInterface();
            UpdateMediaControllers();
            UpdateCelebrationsOverlayLayer();
        }

        /// <summary>
        /// First advances the game state, then updates the layers for the render state. Paycharts
        /// still update the reel layers underneath, and a bonus updates only itself.
        /// </summary>
        public virtual void UpdateGameState()
        {
            switch (m_eGameState)
            {
                case GameStates.INSERTING_MONEY:
                    break;
                case GameStates.PLACING_BETS:
                    UpdatePlacingBetsState();
                    break;
                case GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED:
                    UpdateFinishFreeSpinsTriggeredState();
                    break;
                case GameStates.SHOWING_PAYOUTS:
                    UpdatePayingOutState();
                    break;
                case GameStates.SPINNING_REELS:
                    // A spin cannot end before the absolute DelayEndOfSpin time, except with insta
                    // spins.
                    if ((bInstaSpinsEnabled || PhantomUtil.PhantomGetTimeMS() >= m_fDelayEndOfSpin))
                    {
                        UpdateSpinningReelsState();
                    }
                    break;
                case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
                    UpdateFreeSpinsTriggeredState();
                    break;
                case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
                    UpdateTransitionOutOfFreeSpinMode(); 
                    break;
                case GameStates.TRANSITION_OUT_OF_BONUS:
                    UpdateTransitionOutOfBonusRound(); 
                    break;
                case GameStates.SHOWING_BONUS_TRIGGERED:
                    UpdateBonusTriggeredState();
                    break;
                default:
                    break;
            }

            switch (m_eRenderState)
            {
                case RenderStates.SHOWING_REELS:
                    UpdateGameLayers();
                    break;
                case RenderStates.SHOWING_PAYCHARTS:
                    UpdateGameLayers();
                    UpdatePaycharts();
                    break;
                case RenderStates.SHOWING_BONUS:
                    UpdateBonus();
                        break;
                default:
                    break;
            }
        }

        public virtual void UpdateChangeBetWarningInterface()
        {
            if (pSlotChangeBetWarningInterface != null)
            {
                pSlotChangeBetWarningInterface.Update();
            }
        }

        public virtual void UpdatePlacingBetsState()
        {
        }

        /// <summary>
        /// Waits until the first task of the relevant queue has had its trigger display time, or
        /// the queue is empty. It then settles the win accumulator and moves on through
        /// CheckPayoutStatus. With insta spins the wait time is zero.
        /// </summary>
        public virtual void UpdateFinishFreeSpinsTriggeredState()
        {
            float fTimeCurrentMS = PhantomUtil.PhantomGetTimeMS();
            if (bInstaSpinsEnabled)
            {
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0;
            }

            if (m_bNeedToCheckPayoutStatus)
            {
                float fTimeToShowTriggered = 0;
                if (!bInstaSpinsEnabled && GetRelevantTaskQueue().Size() > 0)
                {
                    // Uses the display time of the next pending task.
                    fTimeToShowTriggered = GetRelevantTaskQueue().First().fTimeToShowTriggered;
                }
                //Handle free spins triggered on scatter
                if (GetRelevantTaskQueue().Size() == 0 || fTimeCurrentMS - m_fStateUpdateTimer > fTimeToShowTriggered)
                {
                    pSlotCelebrationManager.UpdateAccumulator();
                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Runs every frame while payouts show. It advances the countup, books each frame's
        /// increase, and once counting stops it broadcasts the finished payout and decides when to
        /// leave the state.
        /// </summary>
        public virtual void UpdatePayingOutState()
        {
            if (bInstaSpinsEnabled)
            {
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0;
            }
            // The value before this frame's step, so the difference is exactly what the step
            // added.
            long previousCreditsValue = pSlotCelebrationManager.GetCurrentValue();
            if (!bInstaSpinsEnabled)
            {
                pSlotCelebrationManager.UpdateAccumulator();
                if (IsDoingFreeSpins)
                {
                    // In free spins the win is recomputed as a total and not added to credits.
                    // With an offset of 40 and a running value of 140, the free spin win is 100.
                    m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset;
                }
                else
                {
                    // Outside free spins only the increase is booked. A value going from 120 to
                    // 150 adds 30 credits this frame.
                    long fCreditGross = pSlotCelebrationManager.GetCurrentValue() - previousCreditsValue;
                    m_iCredits += fCreditGross;
                }
            }

            if (!pSlotCelebrationManager.IsWinAmountAdjusting() || bInstaSpinsEnabled)
            {
                if (!m_bBroadcastedFinishedPayout)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, pSlotCelebrationManager.GetCurrentValue(), GetTotalBetAmount(true),
                                                                                         m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()
                                                                                     ));
                    }
                    m_bBroadcastedFinishedPayout = true;
                }
                // The timer keeps being reset while lines are still showing, so the post-pay delay
                // counts from the moment all lines were shown.
                if (!m_bShownAllWinningPaylines)
                {
                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }
                if (m_bNeedToCheckPayoutStatus)
                {
                    float fPostPayDelayTime = GetPostPayDelayTime();
                    if (bInstaSpinsEnabled)
                    {
                        fPostPayDelayTime = 0;
                    }
                    if (NeedToFinishPayoutState(fPostPayDelayTime))
                    {
                        CheckPayoutStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Leave payouts when nothing is queued, or when the next task is a PAYOUT and every line
        /// has been shown, or when fDelay ms have passed since the timer was last reset.
        /// </summary>
        protected virtual bool NeedToFinishPayoutState(float fDelay)
        {
            return (m_BonusQueue.Size() == 0
                     || (m_BonusQueue.First().eTaskType == BonusRoundTasks.PAYOUT && m_bShownAllWinningPaylines)
                     || PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > fDelay);
        }

        protected virtual float GetPostPayDelayTime()
        {
            return 2000;
        }

        protected virtual float GetTransitionOutOfFreeSpinModeDuration()
        {
            return bInstaSpinsEnabled ? 10 : 3000f; 
        }

        /// <summary>
        /// Waits the transition duration from when TransitionOutOfFreeSpins set the timer, then
        /// leaves free spins. Insta spins use 5 ms whatever the getter returns.
        /// </summary>
        public virtual void UpdateTransitionOutOfFreeSpinMode()
        {
            float fTransitionOutOfFreeSpinModeDuration = GetTransitionOutOfFreeSpinModeDuration();
            if(bInstaSpinsEnabled)
            {
                fTransitionOutOfFreeSpinModeDuration = 5;
            }
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > fTransitionOutOfFreeSpinModeDuration)
            {
                IsDoingFreeSpins = false;
                AdjustFreeSpinStats();
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
                ClearWinningLines();
                // Calibration for normal spins clears the free spin win offset before the win
                // display is reset.
                CalibrateNormalSpins();
                pSlotCelebrationManager.ResetWinAmount();
                m_bPaidOutThisSpin = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The free-spin plate updates only if it exists, so its queued fades run.
        /// </summary>
        public virtual void UpdateReelPlateLayer()
        {
            spriteReelPlate.Update();
            if (spriteFreeSpinReelPlate != null)
            {
                spriteFreeSpinReelPlate.Update();
            }
        }

        public virtual void UpdatePreSymbolLayer()
        {
        }

        public virtual void UpdateSymbolsLayer()
        {
        }

        public virtual void UpdateSymbolOverlayLayer()
        {
        }

        /// <summary>
        /// The casino layer updates only while a casino-driven bonus event is active.
        /// </summary>
        public virtual void UpdateCasinoLayer()
        {
            if (IsCasinoDrivenBonusEnabled && CasinoControlledLayerManager != null && CasinoControlledLayerManager.CasinoEventActive)
            {
                CasinoControlledLayerManager.Update();
            }
        }

        /// <summary>
        /// With insta spins, nothing is cycled. During payouts the shown line advances when the
        /// cycle interval has passed or every line has been shown.
        /// </summary>
        public virtual void UpdatePaylineLayer()
        {
            if(bInstaSpinsEnabled)
            {
                return;
            }
            if (m_eGameState == GameStates.SHOWING_PAYOUTS)
            {
                float timeCurrentMS = PhantomUtil.PhantomGetTimeMS();
                if (bInstaSpinsEnabled || (timeCurrentMS - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines()))
                {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = timeCurrentMS;
                }
            }
        }

        public virtual void UpdatePaylineOverlayLayer()
        {
        }

        public virtual void UpdateGameOverlayLayer()
        {
        }

        /// <summary>
        /// Updates every controller's sprites, including those the game added.
        /// </summary>
        public virtual void UpdateMediaControllers()
        {
            for (int i = 0; i < pList_MediaControllers.Size(); i++)
            {
                pList_MediaControllers.At(i).UpdateAllSprites();
            }
        }

        public virtual void UpdateCelebrationsOverlayLayer()
        {
        }

        public override void UpdateOverSlotBar()
        {
            base.UpdateOverSlotBar();
        }

        public virtual void UpdateGameLogoAndInfoBanners()
        {
        }

        /// <summary>
        /// Does nothing without a paychart object; otherwise it updates the paychart inside the
        /// help screen subregion when that is configured.
        /// </summary>
        public virtual void UpdatePaycharts()
        {
            if (m_pPaychartObject == null)
            {
                return;
            }

            PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
            if (CONFIG_UseHelpScreenSubregion)
            {
                DrawUtils.SetDrawRegion(CONFIG_HelpScreenSubregion);
            }

            m_pPaychartObject.Update();

            if (CONFIG_UseHelpScreenSubregion)
            {
                DrawUtils.SetDrawRegion(returnDrawRegion);
            }
        }

        protected virtual void UpdateInfotext()
        {
            if (pInfotextManager != null)
            {
                pInfotextManager.Update();
            }
        }

        /// <summary>
        /// Same subregion handling as UpdatePaycharts. The return value is always false, so
        /// paychart input never marks the frame's input as handled.
        /// </summary>
        public virtual bool HandleInputOnPaycharts()
        {
            if (m_pPaychartObject == null)
            {
                return false;
            }

            PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
            if (CONFIG_UseHelpScreenSubregion)
            {
                DrawUtils.SetDrawRegion(CONFIG_HelpScreenSubregion);
            }

            m_pPaychartObject.HandleInput();

            if (CONFIG_UseHelpScreenSubregion)
            {
                DrawUtils.SetDrawRegion(returnDrawRegion);
            }

            return false;
        }

        /// <summary>
        /// The reel plate rectangle, also the default area where paycharts are drawn.
        /// </summary>
        public PhantomRect GetReelPlateDrawRect()
        {
            return pList_HydraBaseCoords[COORDS_HYDRA_REELPLATE];
        }

        public virtual PhantomRect GetPaychartDrawRect()
        {
            return GetReelPlateDrawRect();
        }
        #endregion

        #region Reel Spinning
        /// <summary>
        /// Override this function in any derived classes that use moving reels.
        /// </summary>
        /// <param name="fSpinDuration"></param>
        protected virtual void SetFirstReelSpinDuration(float fSpinDuration)
        {
            // Stored and used as the spin length of the first active reel set in SpinActiveReels.
            fFirstReelSpinDuration = fSpinDuration;
        }

        /// <summary>
        /// This function spins all the reels after setting the order of the symbols.
        /// </summary>
        public virtual void SetAllReelsToSpin()
        {
            // Cleared first, so a spin that builds no data does not report the previous spin's
            // data.
            SpinData = null;

            if (UsesPayoutEvaluator)
            {
                // Predetermined results are set up before the insta branch, so both paths spin
                // from the same frames.
                SetupPredeterminedSpin();
            }

            if (bInstaSpinsEnabled)
            {
                InstaSpinReels(true);
                return ;
            }

            // Outside free spins with casino-driven bonuses enabled, the reels spin with no end
            // until the client answers. Skill stop is refused meanwhile.
            WaitForClient = IsCasinoDrivenBonusEnabled && !IsDoingFreeSpins;
            SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, 
                                                                   m_iNumberOfPaylines,
                                                                   m_iBetPerLine, 
                                                                   m_iMaxBetPerLine, 
                                                                   GetTotalBetAmount(true), 
                                                                   GetMaxTotalBetAmount(true), 
                                                                   (IsDoingFreeSpins || !PaidForSpin()),
                                                                   GetTotalFeatureBet(),
                                                                   m_iLinesPerBet,
                                                                   true,
                                                                   m_strEncouragementText,
                                                                   WaitForClient,
                                                                   SpinData));            

            if (WaitForClient)
            {
                // No storyboard music or analytics here; HandleCasinoDrivenBonus starts the music
                // and stops the reels.
                SpinReelsIndefinitely();
            }
            else
            {
                StartStoryboardMusic(GetStartStoryboardDuration());
                SpinActiveReels();
            }
            
            // Runs after the reels start on both paths; the insta path calls it from
            // InstaSpinReels.
            SetupPostSpinVariables();

            if (m_pSampleLeverPull != null)
            {
                //Spin the reels
                m_pSampleLeverPull.Play();
            }
        }

        /// <summary>
        /// Forwards any cheated reel stops to the Interpreter, then starts a new frame sequence
        /// when none is running or modifies the running one. The next frames are interpreted into
        /// fresh SpinData, unless insta or legacy mode leaves SpinData null.
        /// </summary>
        protected virtual void SetupPredeterminedSpin()
        {
            if (!bInstaSpinsEnabled && !UseLegacyInterpreter)
            {
                foreach (HydraReelSet reelSet in pListReelSets)
                {
                    if (reelSet.HasCheatedReelStops)
                    {
                        Interpreter.Cheat(reelSet.GetReelSetID(), reelSet.CheatedReelStops);
                    }
                }

                SpinData = new RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData();
            }

            if (Interpreter.IsInterpreting() == false)
            {
                // A new sequence clears the early submission record, so its payout can be
                // submitted again.
                _bSpinSubmitted = false;
                _lSubmittedWinAmount = 0;
                Interpreter.SetFrameSequence(IsDoingFreeSpins, false);
            }
            else if (Interpreter.HasModifiedSpin)
            {
                Interpreter.ModifyFrameSequence(IsDoingFreeSpins);
            }

            if (!bInstaSpinsEnabled && !UseLegacyInterpreter)
            {
                // The spin's total win comes from the Interpreter before the frames are split
                // across the reel sets.
                SpinData.TotalWinAmount = Interpreter.GetTotalWinForSpin();
            }
            InterpretFrames(Interpreter.GetNextFrames(), SpinData);

            if (_bCheatInfoLoggerEnabled && SpinData != null)
            {
                // Logs here only when post-spin data is off or early submission is on; otherwise
                // SetupPostSpinResults logs later.
                if (!IsPostSpinDataEnabled || SubmitSpinEarly)
                {
                    PhantomLog.Debug(string.Format("<color=#00FF00>Predetermined - Casino spin data:</color>\n{0}", SpinData.ToString()));
                }
            }
        }

        /// <summary>
        /// Starts every active reel and lands it in the same call by running the landed and
        /// bounce-finished handlers per reel in order, so the spinning state ends on the next
        /// update.
        /// </summary>
        public virtual void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, 
                                                                   m_iNumberOfPaylines,
                                                                   m_iBetPerLine, 
                                                                   m_iMaxBetPerLine, 
                                                                   GetTotalBetAmount(true), 
                                                                   GetMaxTotalBetAmount(true), 
                                                                   (IsDoingFreeSpins || !PaidForSpin()),
                                                                   GetTotalFeatureBet(),
                                                                   m_iLinesPerBet));
                                                                
            }

            SpinActiveReels();
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        
                        pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
                        pListReelSets[i].HandleReelLandedEvent(j);
                        pListReelSets[i].OnBounceFinished(j);
                    }
                }
            }
            SetupPostSpinVariables();
        }

        /// <summary>
        /// The first active reel set spins for fFirstReelSpinDuration and the others get -1. Every
        /// set, active or not, gets the current insta flag, and the spin is recorded for analytics.
        /// </summary>
        public virtual void SpinActiveReels()
        {
            bool bIsFirstSpinningReelSet = true;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive())
                {
                    if (bIsFirstSpinningReelSet)
                    {
                        bIsFirstSpinningReelSet = false;
                        pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
                    }
                    else
                    {
                        pListReelSets[i].SpinAllReels(-1, mathModel);
                    }
                }
            }

            RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Spin the reels indifinitely. This can be used when an external source is required to stop the reels
        /// </summary>
        protected void SpinReelsIndefinitely()
        {
            // Every active set spins with -1 and no analytics are recorded here; reels stop only
            // through HandleCasinoDrivenBonus.
            PhantomLog.Debug("Slot Game - SB - Spinning reels indefinantly, waiting for client response.");
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].SpinAllReels(-1, mathModel);
                }
            }
        }

        /// <summary>
        /// The math model sends the spin data when there is one; otherwise the Interpreter sends
        /// its analytics.
        /// </summary>
        protected virtual void DispatchSpinData()
        {
            if (mathModel != null)
            {
                //Dispatch game data before checking for free spins
                mathModel.DispatchSpinData();
            }
            else
            {
                Interpreter.DispatchAnalyticsData();
            }
        }

        public virtual void SetupPostSpinVariables()
        {}

        /// <summary>
        /// Determines if any reel in any reelset is still spinning
        /// </summary>
        /// <returns>true, if one or more reels are still spinning, false otherwise</returns>
        protected virtual bool AreAnyReelsSpinning()
        {
            // Checks every set without stopping at the first hit; inactive sets never count as
            // spinning.
            bool bReelSpinning = false;
            for(int i=0;i<pListReelSets.Size();i++)
            {
                if (pListReelSets[i].GetIsActive() && pListReelSets[i].AnyReelIsSpinning())
                {
                    bReelSpinning = true;
                }
            }
            return bReelSpinning;
        }

        /// <summary>
        /// Update the spinning state, handling any overlays or animations that required for
        /// spinning
        /// </summary>
        public virtual void UpdateSpinningReelsState()
        {
            // Once no active reel is spinning: clean up, announce the spin end, fade the music
            // over 250 ms, move to SHOWING_PAYOUTS, then let CheckPayoutStatus queue and run the
            // spin's PAYOUT task.
            if (!AreAnyReelsSpinning())
            {
                //we're all done reel spinning, move to the next state
                PostSpinCleanup();
                SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());

                if (!bInstaSpinsEnabled)
                {
                    StopStoryboardMusic(250);
                }
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                ClearWinningLines();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Cleanup operations that need to occur after the reel spin and hardstops have occurred.
        /// </summary>
        protected virtual void PostSpinCleanup()
        {
            // The only post-spin step here; overrides can add more.
            ClearOverlaysAndSetSymbolTypes();
        }

        /// <summary>
        /// Clears the spin animations and sets the symbol types back to thier default (i.e. returning
        /// X symbols back to their random state, removing overlays, etc.)
        /// </summary>
        public virtual void ClearOverlaysAndSetSymbolTypes()
        {
        }

        /// <summary>
        /// Tells all reel sets to calculate the winning lines
        /// </summary>
        protected virtual void DoPaylinePayouts()
        {
            // Each active reel set works out its own winning lines.
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].DoPaylinePayouts();
                }
            }
        }

        /// <summary>
        /// Sums creditsWon over the current winning lines of active reel sets only.
        /// </summary>
        public virtual long GetTotalWinAmount()
        {
            long winAmt = 0;
          
            for (int j = 0; j < pListReelSets.Size(); ++j)
            {
                if (pListReelSets[j].GetIsActive())
                {
                    for (int i = 0; i < pListReelSets[j].GetCurrentWinningLines().Size(); i++)
                    {
                        WinningLineInfo info = pListReelSets[j].GetCurrentWinningLines()[i];
                        winAmt += info.creditsWon;
                    }
                }
            }
            return winAmt;
        }
   
        /// <summary>
        /// Clear and re-cache the temporary winning lines for all active reel sets.
        /// </summary>
        protected virtual void SetTempWinningLines()
        {
            // One entry per active reel set in list order, so an entry's position equals the reel
            // set ID only when every earlier set is active. With insta spins the active set IDs
            // are also recorded for the insta spin controller.
            palTempWinningLineInfo = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();

            for (int j = 0; j < pListReelSets.Size(); ++j)
            {
                if (pListReelSets[j].GetIsActive())
                {
                    AddTempWinningLines(pListReelSets[j].GetCurrentWinningLines());
                    if(bInstaSpinsEnabled)
                    {
                        SGSlotInstaspinsGameController<SlotGame>.iActiveSetsThisSpin.Add(j);
                    }
                }
            }
        }

        public PhantomArrayList<PhantomArrayList<WinningLineInfo>> GetTempWinningLines()
        {
            return palTempWinningLineInfo;
        }

        private void AddTempWinningLines(PhantomArrayList<WinningLineInfo> palTempLineInfoIn)
        {
            palTempWinningLineInfo.Add(palTempLineInfoIn);
        }       
        
        /// <summary>
        /// Gets the total of the dummy payline wins on all active reel sets.
        /// </summary>
        public virtual long GetDummyTotalWinAmount()
        {
            // The dummy paylines are asked for with the total bet including the feature bet.
            long winAmt = 0;

            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                if (pListReelSets[i].GetIsActive())
                {   
                       foreach (WinningLineInfo info in pListReelSets[i].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins))
                      {
                          winAmt += info.creditsWon;
                      }
                }
            }

            return winAmt;
        }

        /// <summary>
        /// Default false, so scatter pays and the free spin offset use the line bet without the
        /// feature bet.
        /// </summary>
        public virtual bool DoesScatterIncludeFeatureBet()
        {
            return false;
        }

        /// <summary>
        /// Each active reel set computes scatter pays from the total bet chosen by
        /// DoesScatterIncludeFeatureBet and the bet per line.
        /// </summary>
        public virtual void SetScatterPayout()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].SetScatterPayout(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, IsDoingFreeSpins);
                }
            }
        }

        /// <summary>
        /// Insta spins cycle lines every 5 ms instead of 2000 ms.
        /// </summary>
        public virtual float GetPaylineCycleInterval()
        {
            return bInstaSpinsEnabled ? 5.0f : 2000.0f;
        }

        public PhantomPoint GetSymbolMidPosition(int IReelSetID, int reel, int row)
        {
            return pListReelSets[IReelSetID].GetSymbolMidPosition(reel, row);
        }

        public int GetSymbolImageIndex(int iReelSetID, int reel, int row)
        {
            return pListReelSets[iReelSetID].GetSymbolImageIndex(reel, row);
        }

        public int GetSymbolImageIndexOffReelStrip(int iReelSetID, int reel, int row)
        {
            return pListReelSets[iReelSetID].GetSymbolImageIndexOffReelStrip(reel, row);
        }

        /// <summary>
        /// Adds the dummy payline credits of every active set into the offset. UpdatePayingOutState
        /// subtracts it during free spins, so that amount is not counted in the free spin win.
        /// </summary>
        public void SetFreeSpinWinOffset()
        {
            iFreeSpinWinOffset = 0;
            PhantomArrayList<WinningLineInfo> dummyLines = new PhantomArrayList<WinningLineInfo>();
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    dummyLines = pListReelSets[i].GetDummyPaylines(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, IsDoingFreeSpins);
                    for (int j = 0; j < dummyLines.Size(); j++)
                    {
                        iFreeSpinWinOffset += dummyLines[j].creditsWon;
                    }
                }
            }
        }

        public void ClearFreeSpinWinOffset()
        {
            iFreeSpinWinOffset = 0;
        }

        public void ClearWinningLinesOnActiveSets()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].ClearWinningLines();
                }
            }
        }

        /// <summary>
        /// Asks every active reel set that accepts a skill stop to stop over m_fSkillStopDelay ms,
        /// and marks the skill stop as running once one set accepts.
        /// </summary>
        public virtual void DoSkillStop()
        {
            HydraReelSet reelSet = null;
            if (OkayToDoSkillStop())
            {
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    reelSet = pListReelSets.At(i);
                    if (reelSet != null && reelSet.GetIsActive() && reelSet.OkayToDoSkillStop())
                    {
                        m_bDoingSkillStop = true;
                        reelSet.DoSkillStop(m_fSkillStopDelay);
                    }
                }
            }
        }

        public virtual bool IsSymbolWild(int reelSet, int reel, int row)
        {
            return pListReelSets[reelSet].IsSymbolWild(reel, row);
        }

        public virtual bool IsSymbolBonus(int reelSet, int reel, int row)
        {
            return pListReelSets[reelSet].IsSymbolBonus(reel, row);
        }

        public virtual bool IsSymbolScatter(int reelSet, int reel, int row)
        {
            return pListReelSets[reelSet].IsSymbolScatter(reel, row);
        }

        /// <summary>
        /// Counts only on active reel sets; onePerReel is passed through to each set.
        /// </summary>
        public virtual int GetTotalNumberOfSymbolsOnAllReelSets(int symbolType, bool onePerReel)
        {
            int iCount = 0;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    iCount += pListReelSets[i].GetTotalNumberOfSymbolsOnReels(symbolType, onePerReel);
                }
            }
            return iCount;
        }

        public virtual int GetSymbolRowOnReel(int iSetID, int reel, int symbolType)
        {
            return pListReelSets[iSetID].GetSymbolRowOnReel(reel, symbolType);
        }

        public virtual int GetNumberOfSymbolsOnReel(int reelSetID, int reelID, int symbolType)
        {
            return pListReelSets[reelSetID].GetNumberOfSymbolsOnReel(reelID, symbolType);
        }

        /// <summary>
        /// Returns 0 for an inactive set instead of counting its symbols.
        /// </summary>
        public virtual int GetNumberOfSymbols(int reelSetID, int symbolType, bool onePerReel = false)
        {
            int iCount = 0;
            if (pListReelSets[reelSetID].GetIsActive())
            {
                iCount += pListReelSets[reelSetID].GetTotalNumberOfSymbolsOnReels(symbolType, onePerReel);
            }
            return iCount;
        }

        public void SetSymbolType(int reelSetID, int reelID, int row, int symbolType)
        {
            pListReelSets[reelSetID].SetSymbolType(reelID, row, symbolType);
        }

        /// <summary>
        /// Ends line cycling, and broadcasts and switches to paycharts only if they are not already
        /// showing.
        /// </summary>
        public virtual void HandleOpenPaycharts()
        {
            EndPaylineCycling();
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
                m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
            }
        }

        /// <summary>
        /// Only active reel sets end their cycles.
        /// </summary>
        protected virtual void EndPaylineCycling()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].EndPaylineCycle();
                }
            }
        }

        /// <summary>
        /// Cycling stops and a cash out for all credits is broadcast as vetoable; credits are not
        /// zeroed here.
        /// </summary>
        protected virtual void DoCashOut(bool bForceCashOut)
        {
            EndPaylineCycling();
            SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, m_eCurrentDenomination, bDreamWorld, true));
        }

        /// <summary>
        /// After the last bonus task's trigger display time, enters free spins: calibrates, sets
        /// the flag (which also switches the renderers) and restarts the timer for the finish
        /// state.
        /// </summary>
        public virtual void UpdateFreeSpinsTriggeredState()
        {
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
            {
                m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
                ClearWinningLines();
                CalibrateFreeSpins();
                IsDoingFreeSpins = true;
                if (ShouldBroadCastFreeSpins())
                {
                    SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));
                }
                // Marked shown so the finish state does not wait for line display.
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        public virtual void CalibrateFreeSpins()
        {
        }

        public virtual void CalibrateNormalSpins()
        {
            ClearFreeSpinWinOffset();
        }

        /// <summary>
        /// True only when every active reel set has shown all its winning lines; with no active
        /// sets it is true.
        /// </summary>
        public bool HasShownAllWinningPaylines()
        {
            bool bShownAll = true;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() && !pListReelSets[i].HasShownAllWinningPaylines())
                {
                    bShownAll = false;
                }
            }
            return bShownAll;
        }

        /// <summary>
        /// Once all lines are shown, the index wraps to 0 and cycling restarts on every active set
        /// that has winning lines, so lines repeat until payouts end.
        /// </summary>
        public virtual void AdvanceWinningLines()
        {
            m_iCurrentWinningLineIndex++;
            if (HasShownAllWinningPaylines())
            {
                m_iCurrentWinningLineIndex = 0;
                m_bShownAllWinningPaylines = true;
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    if (pListReelSets[i].GetIsActive() && pListReelSets[i].GetCurrentWinningLines().Size() > 0)
                    {
                        StartPaylineCycling(i);
                    }
                }
            }
        }

        protected virtual HydraPaychart GetNewHydraPaychart()
        {
            return new HydraPaychart();
        }

        protected virtual HydraCheatWindow GetNewHydraCheatWindow()
        {
            // Portrait orientation gets the portrait cheat window; both use the base asset map and
            // the reel sets.
            return UsePortraitOrientation ? new HydraCheatWindowPortrait(assetMap_HydraBase, pListReelSets) : new HydraCheatWindow(assetMap_HydraBase, pListReelSets);
        }

        /// <summary>
        /// Free spins started events are broadcast only when the flag is set; overrides may
        /// suppress them.
        /// </summary>
        protected virtual bool ShouldBroadCastFreeSpins()
        {
            return IsDoingFreeSpins;
        }
        #endregion

        #region Render Methods
        /// <summary>
        /// Draws the layers of the current render state. Paycharts may draw over the game inside
        /// the help subregion. The cheat window follows unless the warning is visible, and the top
        /// pillars come last.
        /// </summary>
        public override void Draw()
        {
            base.Draw();

            switch (m_eRenderState)
            {
                case RenderStates.SHOWING_REELS:
                    RenderGameLayers();
                    break;
                case RenderStates.SHOWING_PAYCHARTS:
                    PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                    if (CONFIG_UseHelpScreenSubregion)
                    {
                        DrawUtils.SetDrawRegion(CONFIG_HelpScreenSubregion);
                    }

                    if (CONFIG_ShouldRenderGameBehindPaycharts)
                    {
                        RenderGameLayers();
                    }

                    RenderPaycharts();

                    if (CONFIG_UseHelpScreenSubregion)
                    {
                        DrawUtils.SetDrawRegion(returnDrawRegion);
                    }
                    break;
                case RenderStates.SHOWING_BONUS:
                    RenderBonusRound();
                    break;
                default:
                    break;
            }

            // The cheat window is drawn inside its own subregion, and the previous region is
            // restored afterwards.
            if (!IsChangeBetWarningInterfaceVisible())
            {
                PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                DrawUtils.SetDrawRegion(pRect_CheatSubregion);
                RenderCheatWindow();
                DrawUtils.SetDrawRegion(returnDrawRegion);
            }

            RenderTopPillars();
        }

        /// <summary>
        /// The draw region is removed so the pillars can cover the whole screen, then restored.
        /// </summary>
        protected virtual void RenderTopPillars()
        {
            if (TopPillars != null)
            {
                PhantomRect returnDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                DrawUtils.UnSetDrawRegion();
                TopPillars.Draw();
                DrawUtils.SetDrawRegion(returnDrawRegion);
            }
        }

        protected virtual bool IsChangeBetWarningInterfaceVisible()
        {
            if (pSlotChangeBetWarningInterface != null && pSlotChangeBetWarningInterface.IsVisible())
            {
                return true;
            }
            return false;
        }

        public virtual void RenderChangeBetWarningInterface()
        {
            if (pSlotChangeBetWarningInterface != null)
            {
                pSlotChangeBetWarningInterface.Draw();
            }
        }

        /// <summary>
        /// Only denies hand pays while insta spins run; every other event is allowed.
        /// </summary>
        public VetoVote GetVetoResult(SlotEvent e)
        {
            if (e.eventType == SlotEventTypes.HAND_PAY && bInstaSpinsEnabled)
            {
                return VetoVote.DENY;
            }
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoChangeBetEvent(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        /// <summary>
        /// Turns payline and coin change events into the matching FireAction, and handles a denom
        /// change by cashing out all credits before the new denom is stored.
        /// </summary>
        public virtual void HandleSlotEvent(SlotEvent e)
        {
            if (e.eventType == SlotEventTypes.CHANGE_PAYLINES_BET)
            {
                SlotEventChangePaylinesBet eCBPL = (SlotEventChangePaylinesBet)e;
                if (eCBPL.bIncreasedBet)
                {
                    FireAction(SlotActions.BET_ONE_PAYLINE);
                }
                else
                {
                    FireAction(SlotActions.BET_ONE_LESS_PAYLINE);
                }
            }
            else if (e.eventType == SlotEventTypes.CHANGE_DENOM)
            {
                DoCashOutForDenomChange();
                SlotEventChangeDenom eCD = (SlotEventChangeDenom)e;
                SetCurrentDenom(eCD.denom);
            }
            else if (e.eventType == SlotEventTypes.CHANGE_COINS_BET)
            {
                SlotEventChangeCoinsBet eCBC = (SlotEventChangeCoinsBet)e;
                if (eCBC.bIncreasedBet)
                {
                    FireAction(SlotActions.BET_ONE_CREDIT);
                }
                else
                {
                    FireAction(SlotActions.BET_ONE_LESS_CREDIT);
                }
            }
        }

        /// <summary>
        /// Back-to-front order: each call draws over the ones before it, so the warning interface
        /// and borders end on top.
        /// </summary>
        protected virtual void RenderGameLayers()
        {
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderCasinoLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrations();
            RenderCelebrationsOverlayLayer();
            RenderChangeBetWarningInterface();
            RenderBorderLayer();
        }

        /// <summary>
        /// Render method for the border layer. Derived classes will typically
        /// override this to allow them to do updating at the right time.
        /// Because the border layer is rendered last, updating in the render function
        /// is okay here.
        /// </summary>
        public virtual void RenderBorderLayer()
        {
            for (int i = 0; i < BORDER_COUNT; i++)
            {
                pSprites_ReelPlateBorders[i].Draw();
            }
        }

        /// <summary>
        /// Initializes a specific border sprite with the PhantomTexture. Borders are
        /// positioned by default, and rendered last.
        /// </summary>
        protected void InitBorderSprite(int borderIndex, PhantomTexture borderTexture, PhantomPoint borderCoord)
        {
            // The sprite is filled from the texture and centered on the given point.
            pSprites_ReelPlateBorders[borderIndex].CreateFromPhantomTexture(borderTexture);
            pSprites_ReelPlateBorders[borderIndex].SetMidPosition(borderCoord);
        }

        /// <summary>
        /// Applies the static reel plate scales every frame. The free-spin plate is drawn over the
        /// base one, and which shows is set by their fades.
        /// </summary>
        public virtual void RenderReelPlateLayer()
        {
            spriteReelPlate.SetXScale(reelPlateXScale);
            spriteReelPlate.SetYScale(reelPlateYScale);
            spriteReelPlate.Draw();
            if (spriteFreeSpinReelPlate != null)
            {
                spriteFreeSpinReelPlate.SetXScale(reelPlateXScale);
                spriteFreeSpinReelPlate.SetYScale(reelPlateYScale);
                spriteFreeSpinReelPlate.Draw();
            }
        }

        public virtual void RenderGameLogoAndInfoBanners()
        {
            if (pInfotextManager != null)
            {
                pInfotextManager.Draw();
            }
        }

        /// <summary>
        /// Skipped with insta spins; only active sets draw this layer.
        /// </summary>
        public virtual void RenderPreSymbolLayer()
        {
            if(bInstaSpinsEnabled)
            {
                return;
            }
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].RenderPreSymbolLayer();
                }
            }
        }

        /// <summary>
        /// Every reel set draws its symbols, whether or not it is active.
        /// </summary>
        public virtual void RenderSymbolsLayer()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets[i].Render();
            }
        }

        public virtual void RenderSymbolOverlayLayer()
        {
        }

        /// <summary>
        /// Drawn only while a casino-driven bonus event is active.
        /// </summary>
        public virtual void RenderCasinoLayer()
        {
            if (IsCasinoDrivenBonusEnabled && CasinoControlledLayerManager != null && CasinoControlledLayerManager.CasinoEventActive)
            {
                CasinoControlledLayerManager.Draw();
            }
        }

        /// <summary>
        /// Skipped with insta spins; only active sets draw their paylines.
        /// </summary>
        public virtual void RenderPaylineLayer()
        {
            if(bInstaSpinsEnabled)
            {
                return;
            }
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].RenderPaylineLayer();
                }
            }
        }

        public virtual void RenderPaylineOverlayLayer()
        {
        }

        public virtual void RenderCreditAndBetInformation()
        {
        }

        public virtual void RenderDashboardInformationText()
        {
        }

        public virtual void RenderGameOverlay()
        {
        }

        /// <summary>
        /// Main area celebrations are hidden while paycharts show.
        /// </summary>
        protected virtual void RenderCelebrations()
        {
            if (pSlotCelebrationManager != null && m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                pSlotCelebrationManager.DrawMainAreaCelebrations();
            }
        }

        public virtual void RenderCelebrationsOverlayLayer()
        {
        }

        public override void DrawOverSlotBar()
        {
            base.DrawOverSlotBar();
        }

        /// <summary>
        /// Draws the paychart object, and the win meters too when the dashboard controls paycharts.
        /// </summary>
        public virtual void RenderPaycharts()
        {
            if (m_pPaychartObject != null)
            {
                m_pPaychartObject.Draw();
            }

            if (CONFIG_DashboardControlsPaycharts)
            {
                RenderCelebrationWinMeters();
            }
        }
        #endregion

        #region Event Handling & Input methods
        /// <summary>
        /// This function is a callback from the HydraSymbol telling us that 
        /// a reel stopped. When all the reels are finished stopping, we need
        /// to transition to the next game state.
        /// </summary>
        public virtual void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            
        }

        public virtual void OnBounceFinished(int iReelSetID, int iReelID)
        {

        }
        #endregion

        /// <summary>
        /// Toggles the display of the testing helpers.
        /// </summary>
        protected virtual void ToggleTestingHelpers()
        {
            m_bShowTestingHelpers = !m_bShowTestingHelpers;
        }

        /// <summary>
        /// Gets a copy of the current winning lines, one list per reel set. Inactive
        /// reel sets get an empty list.
        /// </summary>
        public virtual PhantomArrayList<PhantomArrayList<WinningLineInfo>> GetWinningPaylines()
        {
            // One new list per reel set, in list order, so the index equals the reel set ID.
            // Inactive sets stay empty, and the entries are the reel sets' line objects.
            PhantomArrayList<PhantomArrayList<WinningLineInfo>> returnList = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();
            returnList.Clear();
            for(int i=0;i<pListReelSets.Size();i++)
            {
                returnList.Add(new PhantomArrayList<WinningLineInfo>());
                if(pListReelSets[i].GetIsActive())
                {
                    PhantomArrayList<WinningLineInfo> winningLines = pListReelSets[i].GetCurrentWinningLines();
                    for(int j=0;j<winningLines.Size();j++)
                    {
                        returnList[i].Add(winningLines[j]);
                    }
                }
            }
            return returnList;
        }

        public virtual string GetFreeSpinsPaidText(long credits)
        {
            // Bet per lines of 100 or more pass true as the third formatting argument.
            return "Free Spins Paid: " + (HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
        }

        public virtual string GetBonusPaidText(long credits)
        {
            return "Bonus Paid: " + (HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
        }

        public virtual int GetMultiplierForPayout()
        {
            return 1;
        }

        public override long GetBankroll()
        {
            return m_iCredits;
        }

        #region Win Cycling

        /// <summary>
        /// This function clears the winning paylines from the reelsets as well as
        /// resetting any variables related to winning paylines.
        /// </summary>
        public virtual void ClearWinningLines()
        {
            // Resets the line index and broadcasts the clear event for listeners that show winning
            // lines.
            m_iCurrentWinningLineIndex = -1;
            SlotEventDispatcher.Broadcast(new SlotEventClearWinningLines());
        }

        /// <summary>
        /// Acts only in SHOWING_PAYOUTS once the countup has stopped: back to placing bets with the
        /// win display cleared.
        /// </summary>
        public virtual void TransitionToPlacingBetsWhenPayoutsComplete()
        {
            if (m_eGameState == GameStates.SHOWING_PAYOUTS)
            {
                if (!pSlotCelebrationManager.IsWinAmountAdjusting())
                {
                    m_eGameState = GameStates.PLACING_BETS;
                    ClearWinningLines();
                    pSlotCelebrationManager.ResetWinAmount();
                }
            }
        }
        #endregion

        #region Button Handling
        /// <summary>
        /// Denied during free spins or while any bonus task is running or queued.
        /// </summary>
        public virtual bool OkToShowInsertMoneyDiaglogue()
        {
            //Cannot handle hand pay or cash out during free spins and between bonus rounds.
            if (IsDoingFreeSpins ||
               m_CurrentBonusStack.Size() > 0 ||
               m_BonusQueue.Size() > 0)
            {
                return false;
            }

            return IsCountupAndSpinCompleted();
        }

        /// <summary>
        /// In free spins a bonus on top of the stack blocks spinning; otherwise a spin needs free
        /// spins left. Tournament play needs a positive bet and lines. Base play needs no pending
        /// bonus work and enough credits. Every branch also needs IsCountupAndSpinCompleted.
        /// </summary>
        public virtual bool OkToFireRepeatBet()
        {
            if (IsDoingFreeSpins)
            {
                if (m_CurrentBonusStack.Size() > 0 &&
                   m_CurrentBonusStack.Last().eTaskType != BonusRoundTasks.FREE_SPINS)
                {
                    return false;
                }
                else
                {
                    return FreeSpinsRemain() && IsCountupAndSpinCompleted();
                }
            }
            else if (m_bTournamentMode)
            {
                return m_iBetPerLine > 0 && m_iPaylinesBetCount > 0 && IsCountupAndSpinCompleted();
            }
            else
            {
                if (m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0)
                {
                    return false;
                }
                else
                {
                    return HaveEnoughCreditsToBet() && IsCountupAndSpinCompleted();
                }
            }

        }

        /// <summary>
        /// True when the bet per line and line count are positive and credits cover the total bet
        /// including the feature bet.
        /// </summary>
        protected virtual bool HaveEnoughCreditsToBet()
        {
            return (m_iBetPerLine > 0 && m_iPaylinesBetCount > 0 && m_iCredits >= GetTotalBetAmount(true));
        }

        /// <summary>
        /// Denied during free spins or any bonus work. Tournament play needs only a completed
        /// countup; otherwise credits must cover the maximum total bet.
        /// </summary>
        public virtual bool OkToFireMaxBet()
        {
            bool bOkToFire = false;
            if (IsDoingFreeSpins ||
               m_CurrentBonusStack.Size() > 0 ||
               m_BonusQueue.Size() > 0)
            {
                return false;
            }

            if (m_bTournamentMode)
            {
                bOkToFire = IsCountupAndSpinCompleted();
            }
            else
            {
                long maxBet = GetMaxTotalBetAmount(true);
                if (m_iCredits >= maxBet && IsCountupAndSpinCompleted())
                {
                    bOkToFire = true;
                }
            }

            return bOkToFire;
        }

        /// <summary>
        /// The four bet and line changes share this rule: never during free spins, otherwise once
        /// the countup and spin are complete.
        /// </summary>
        public virtual bool OkToFireBetOneCredit()
        {
            if (IsDoingFreeSpins)
            {
                return false;
            }
            return IsCountupAndSpinCompleted();
        }

        public virtual bool OkToFireBetOnePayline()
        {
            if (IsDoingFreeSpins)
            {
                return false;
            }
            return IsCountupAndSpinCompleted();
        }

        public virtual bool OkToFireBetOneLessCredit()
        {
            if (IsDoingFreeSpins)
            {
                return false;
            }
            return IsCountupAndSpinCompleted();
        }

        public virtual bool OkToFireBetOneLessPayline()
        {
            if (IsDoingFreeSpins)
            {
                return false;
            }
            return IsCountupAndSpinCompleted();
        }

        /// <summary>
        /// Allowed while paycharts already show, for paging, or once the countup and spin are
        /// complete.
        /// </summary>
        public virtual bool OkToShowOrChangePaychart()
        {
            return (m_eRenderState == RenderStates.SHOWING_PAYCHARTS || IsCountupAndSpinCompleted());
        }

        /// <summary>
        /// Cash out is never allowed during free spins.
        /// </summary>
        public virtual bool OkToFireCashOut()
        {
            if (IsDoingFreeSpins)
            {
                return false;
            }

            return IsCountupAndSpinCompleted();
        }

        /// <summary>
        /// Allowed only while reels spin, when no skill stop is running, when skill stops are
        /// enabled and when no client response is awaited.
        /// </summary>
        public virtual bool OkayToDoSkillStop()
        {
            bool okayToDoSkillStop = true;
            if (m_eGameState != GameStates.SPINNING_REELS || m_bDoingSkillStop || !CONFIG_enableSkillStops || WaitForClient)
            {
                okayToDoSkillStop = false;
            }
            return okayToDoSkillStop;
        }

        /// <summary>
        /// FireAction declares some standard semantics for most external buttons. It doesn't
        /// dispatch a vetoable event, if an event needs to be sent from here a new one must
        /// be created. FireAction allows you to use a slot action to determine which button
        /// was pressed. It also does some more advanced logic depending on what the game state
        /// is, these semantics can be overwritten or supplimented by a derived class in their 
        /// own FireAction implementation (for the most part that logic is handled in the body of
        /// the InputEventHandler objects.)
        /// </summary>
        /// <param name="action">An enum value used to decide what method on the slot to call next</param>
        public virtual void FireAction(SlotActions action)
        {
            // Each action falls back in order: do it if allowed, else skill stop a spin, else
            // finish an ongoing countup. Insufficient funds is reported when credits cannot cover
            // the bet.
            switch (action)
            {
                case SlotActions.MAX_BET:
                    {
                        long maxTotalBetAmount = GetMaxTotalBetAmount(true);
                        // During free spins, max bet acts as a spin button, because the bet cannot
                        // change.
                        if (IsDoingFreeSpins)
                        {
                            if (OkToFireRepeatBet())
                            {
                                DoPlayRepeatBet();
                            }
                            else if (OkayToDoSkillStop())
                            {
                                DoSkillStop();
                            }
                            else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                            {
                                AwardRemainingCredits();
                            }
                        }
                        else if (OkToFireMaxBet())
                        {
                            DoMaxBet();
                        }
                        else if (OkayToDoSkillStop())
                        {
                            DoSkillStop();
                        }
                        else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                        {
                            AwardRemainingCredits();

                            // Checked after the remaining credits are awarded, so the win just
                            // booked counts toward the maximum bet.
                            if (m_iCredits < maxTotalBetAmount)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                            }
                        }
                        else if ((m_iCredits < maxTotalBetAmount) && m_eGameState == GameStates.PLACING_BETS)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                        }
                        break;
                    }
                case SlotActions.PLAY_REPEAT_BET:
                    {
                        if (OkToFireRepeatBet())
                        {
                            DoPlayRepeatBet();
                        }
                        else if (OkayToDoSkillStop())
                        {
                            DoSkillStop();
                        }
                        else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                        {
                            AwardRemainingCredits();

                            if (m_iCredits < GetTotalBetAmount(true) && !IsDoingFreeSpins)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                            }
                        }
                        else if ((m_iCredits < GetTotalBetAmount(true)) && m_eGameState == GameStates.PLACING_BETS)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                        }

                        break;
                    }
                case SlotActions.BET_ONE_CREDIT:
                    if (OkToFireBetOneCredit())
                    {
                        DoBetOneCredit();
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
                case SlotActions.BET_ONE_PAYLINE:
                    if (OkToFireBetOnePayline())
                    {
                        // A payline change cancels the win display at once and returns to placing
                        // bets.
                        m_eGameState = GameStates.PLACING_BETS;
                        ClearWinningLines();
                        pSlotCelebrationManager.ResetWinAmount();
                        DoBetOnePayline();
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
                case SlotActions.BET_ONE_LESS_CREDIT:
                    if (OkToFireBetOneLessCredit())
                    {
                        DoBetOneLessCredit();
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
                case SlotActions.BET_ONE_LESS_PAYLINE:
                    if (OkToFireBetOneLessPayline())
                    {
                        m_eGameState = GameStates.PLACING_BETS;
                        ClearWinningLines();
                        pSlotCelebrationManager.ResetWinAmount();
                        DoBetOneLessPayline();
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
                case SlotActions.SHOW_PAYCHART:
                    if (OkToShowOrChangePaychart())
                    {
                        HandleOpenPaycharts();
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
                case SlotActions.SHOW_INSERT_MONEY:
                    if (OkToShowInsertMoneyDiaglogue())
                    {
                        DoShowInsertMoney();
                    }
                    break;
                case SlotActions.FINISH_PAYOUTS:
                    AwardRemainingCredits();
                    break;
                case SlotActions.CASH_OUT:
                // Both cash out kinds share the checks; the force flag goes on to DoCashOut.
                case SlotActions.FORCE_CASH_OUT:
                    if (OkToFireCashOut())
                    {
                        DoCashOut(action == SlotActions.FORCE_CASH_OUT);
                    }
                    else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts a spin with the current bet. The state becomes SPINNING_REELS before charging, so
        /// other requests fail their checks.
        /// </summary>
        public virtual void DoPlayRepeatBet()
        {
            if (!PhantomGame.bHasInstaStarted)
            {
                PhantomGame.bHasInstaStarted = true;
            }

            m_eGameState = GameStates.SPINNING_REELS;

            if (IsDoingFreeSpins)
            {
                // Goes through the tracked setter, so anti-cheat sees each free spin used; free
                // spins charge nothing.
                m_iNumberOfFreeSpins--;
                m_iStatsFreeSpinCount++;
            }
            else
            {
                if (m_bTournamentMode)
                {
                    // Tournament spins always use all lines at the maximum bet per line.
                    m_iPaylinesBetCount = m_iNumberOfPaylines;
                    m_iBetPerLine = m_iMaxBetPerLine;
                }
                UpdatePlacingBetsState();
                // The RNG is seeded from the bet per line before charging and spinning, so the
                // seed matches the bet placed.
                SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
                if (!m_bTournamentMode)
                {
                    ChargeForSpin();
                }
            }

            PreSpinCleanUp();
            SetAllReelsToSpin();
        }

        /// <summary>
        /// Deducts the total bet including the feature bet; the callers check credits before
        /// calling.
        /// </summary>
        public virtual void ChargeForSpin()
        {
            m_iCredits -= GetTotalBetAmount(true);
        }

        /// <summary>
        /// Sets all lines and the maximum bet per line, updates the save state for the new total,
        /// seeds, charges (except in tournaments) and spins.
        /// </summary>
        public virtual void DoMaxBet()
        {
            m_eGameState = GameStates.SPINNING_REELS;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            SetBetPerLine(m_iMaxBetPerLine);

            if (SaveStateProvider != null)
            {
                UpdateSaveStateForBetAmount(SaveStateProvider.GetSlotSaveStateFromPlayerBet(GetTotalBetAmount(true)));
            }

            SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
            if (!m_bTournamentMode)
            {
                ChargeForSpin();
            }

            PreSpinCleanUp();
            SetAllReelsToSpin();
        }

        /// <summary>
        /// Steps to the next listed bet, wrapping from the last to the first. If the current bet is
        /// not in the list, the next amount is 0.
        /// </summary>
        public virtual void DoBetOneCredit()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }

            SetBetPerLine(GetNextBetPerLineAmount());

            if (SaveStateProvider != null)
            {
                UpdateSaveStateForBetAmount(SaveStateProvider.GetSlotSaveStateFromPlayerBet(GetTotalBetAmount(true)));
            }
        }

        /// <summary>
        /// With anti-cheat on, any previous handle is dropped and tracking restarts from the
        /// current bet per line.
        /// </summary>
        protected void BeginTrackingBetPerLine()
        {
            if (CONFIG_AntiCheatEnabled)
            {
                if (betPerLineTrackerHandle != null)
                {
                    valueTracker_BetPerLine.RemoveTrackedValue(betPerLineTrackerHandle);
                }
                betPerLineTrackerHandle = valueTracker_BetPerLine.BeginTrackingValue(m_iBetPerLine);
            }
        }

        /// <summary>
        /// The property setter restarts tracking; the new value then goes to each reel set, the
        /// celebration manager and the Interpreter.
        /// </summary>
        public virtual void SetBetPerLine(long lNewBetPerLineAmount)
        {
            m_iBetPerLine = lNewBetPerLineAmount;
            SetBetPerLineForAllReelsets();

            if (pSlotCelebrationManager != null)
            {
                pSlotCelebrationManager.SetBetPerLine(m_iBetPerLine);
            }

            if (Interpreter != null)
            {
                Interpreter.BetPerLine = m_iBetPerLine;
            }
        }

        protected virtual void SetPaylinesBetCount(long paylinesBetCount)
        {
            m_iPaylinesBetCount = paylinesBetCount;
            SetPaylinesBetCountForAllReelsets();
        }

        /// <summary>
        /// Adds one line, wrapping past the maximum back to 1. With 25 lines, 25 becomes 1.
        /// </summary>
        public virtual void DoBetOnePayline()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }

            m_iPaylinesBetCount++;
            if (m_iPaylinesBetCount > m_iNumberOfPaylines)
            {
                m_iPaylinesBetCount = 1;
            }

            SetPaylinesBetCount(m_iPaylinesBetCount);
            m_bIncreasedPaylineBetCount = true;
        }

        /// <summary>
        /// Steps to the previous listed bet, wrapping from the first to the last.
        /// </summary>
        public virtual void DoBetOneLessCredit()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }

            SetBetPerLine(GetPreviousBetPerLineAmount());

            if (SaveStateProvider != null)
            {
                UpdateSaveStateForBetAmount(SaveStateProvider.GetSlotSaveStateFromPlayerBet(GetTotalBetAmount(true)));
            }
        }

        /// <summary>
        /// Removes one line, wrapping below 1 up to the maximum. With 25 lines, 1 becomes 25.
        /// </summary>
        public virtual void DoBetOneLessPayline()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }

            m_iPaylinesBetCount--;
            if (m_iPaylinesBetCount < 1)
            {
                m_iPaylinesBetCount = m_iNumberOfPaylines;
            }

            SetPaylinesBetCount(m_iPaylinesBetCount);
            m_bIncreasedPaylineBetCount = true;
        }

        public virtual void HandleClosePaycharts(SlotEvent e)
        {
            DoClosePaycharts();
        }

        /// <summary>
        /// Only switches the render state back to the reels.
        /// </summary>
        public virtual void DoClosePaycharts()
        {
            m_eRenderState = RenderStates.SHOWING_REELS;
        }

        /// <summary>
        /// Cashes out every credit for the odds change, then clears the win display and zeroes
        /// credits.
        /// </summary>
        public virtual void DoCashOutForPaybackOddsChange()
        {
            SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, m_eCurrentDenomination, bDreamWorld, false));
            ClearWinningLines();
            m_iCredits = 0;
            pSlotCelebrationManager.ResetWinAmount();
        }

        /// <summary>
        /// Same as the payback odds cash out, used before a new denom is stored.
        /// </summary>
        public virtual void DoCashOutForDenomChange()
        {
            SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, m_eCurrentDenomination, bDreamWorld, false));
            ClearWinningLines();
            m_iCredits = 0;
            pSlotCelebrationManager.ResetWinAmount();
        }

        /// <summary>
        /// Index of the current bet in the list. Without cash display it is reduced modulo 5, so
        /// index 7 gives 2 and -1 stays -1. With cash display, a missing index or one above 4
        /// becomes 0.
        /// </summary>
        public int GetBetPerLineRestrictedIndex()
        {
            int iIndex = m_iBetPerLineAmounts.IndexOf(m_iBetPerLine);
            if (!ShowAsCash)
            {
                iIndex %= 5;
            }
            else if (iIndex == -1 || iIndex > 4)
            {
                iIndex = 0;
            }
            return iIndex;
        }

        /// <summary>
        /// Replaces the whole bet list, recomputes the maximum, and makes the new default the
        /// current bet (restarting tracking). The RNG is reseeded for that bet and every reel set
        /// gets it.
        /// </summary>
        public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
        {
            m_iBetPerLineAmounts.Clear();
            for (int i = 0; i < amountsArray.Size(); i++)
            {
                m_iBetPerLineAmounts.Add(amountsArray[i]);
            }
            m_iMaxBetPerLine = GetMaxBetPerLine();
            CONFIG_defaultBetPerLine = newDefaultBetPerLine;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
            SetBetPerLineForAllReelsets();
        }

        /// <summary>
        /// Duplicates are ignored. New amounts are appended, so the last entry is the maximum even
        /// if a smaller amount is added last.
        /// </summary>
        public override void AddBetPerLineAmount(long amount)
        {
            if (!m_iBetPerLineAmounts.Contains(amount))
            {
                m_iBetPerLineAmounts.Add(amount);
            }
            m_iMaxBetPerLine = GetMaxBetPerLine();
        }

        /// <summary>
        /// The last listed amount, or 0 for an empty list.
        /// </summary>
        public virtual long GetMaxBetPerLine()
        {
            long maxBetPerLine = 0;
            if (m_iBetPerLineAmounts.Size() > 0)
            {
                maxBetPerLine = m_iBetPerLineAmounts.Last();
            }
            return maxBetPerLine;
        }

        /// <summary>
        /// Steps forward from the matching entry. With {1,2,3,4,5}, bet 3 gives 4 and bet 5 wraps
        /// to 1. The loop does not stop at a match, so with duplicates the last match decides.
        /// </summary>
        public virtual long GetNextBetPerLineAmount()
        {
            long nextAmount = 0;
            for (int i = 0; i < m_iBetPerLineAmounts.Size(); i++)
            {
                if (m_iBetPerLine == m_iBetPerLineAmounts[i])
                {
                    if (i < m_iBetPerLineAmounts.Size() - 1)
                    {
                        nextAmount = m_iBetPerLineAmounts[i + 1];
                    }
                    else
                    {
                        nextAmount = m_iBetPerLineAmounts.First();
                    }
                }
            }
            return nextAmount;
        }

        /// <summary>
        /// Steps back from the matching entry. With {1,2,3,4,5}, bet 3 gives 2 and bet 1 wraps to
        /// 5; a bet not in the list gives 0.
        /// </summary>
        public virtual long GetPreviousBetPerLineAmount()
        {
            long previousAmount = 0;
            for (int i = 0; i < m_iBetPerLineAmounts.Size(); i++)
            {
                if (m_iBetPerLine == m_iBetPerLineAmounts[i])
                {
                    if (i > 0)
                    {
                        previousAmount = m_iBetPerLineAmounts[i - 1];
                    }
                    else
                    {
                        previousAmount = m_iBetPerLineAmounts.Last();
                    }
                }
            }
            return previousAmount;
        }

        public virtual long GetLowestBetPerLineAmount()
        {
            return m_iBetPerLineAmounts.First();
        }

        /// <summary>
        /// True while payouts show and the countup is still running.
        /// </summary>
        public virtual bool NeedToAwardRemainingCredits()
        {
            return m_eGameState == GameStates.SHOWING_PAYOUTS && pSlotCelebrationManager.IsWinAmountAdjusting();
        }

        /// <summary>
        /// Skips the countup. The unpaid remainder goes to the free spin win or to credits, and all
        /// lines are marked shown. With no countup running, it moves straight on to
        /// CheckPayoutStatus. Insta spins move on at once in both cases.
        /// </summary>
        public virtual void AwardRemainingCredits()
        {
            if (pSlotCelebrationManager.IsWinAmountAdjusting())
            {
                pSlotCelebrationManager.StopCelebrations();
                long remainingCredits = pSlotCelebrationManager.AwardRemainingCredits();
                if (IsDoingFreeSpins)
                {
                    m_i64FreeSpinWinAmount += remainingCredits;
                }
                else
                {
                    m_iCredits += remainingCredits;
                }
                m_bShownAllWinningPaylines = true;

                if (bInstaSpinsEnabled)
                {
                    CheckPayoutStatus();
                }
            }
            else
            {
                CheckPayoutStatus();
            }
        }

        protected virtual void HandleCasinoDrivenBonus(SlotEvent e)
        {
            PhantomLog.Debug("Slot Game - SB - Stopping spinning reels from client response.");
            // Acts only while waiting for the client, so a late or duplicate response does
            // nothing.
            if (WaitForClient)
            {
                WaitForClient = false;
                
                StartStoryboardMusic(GetStartStoryboardDuration());

                // Symbols are replaced only when the response names a bonus type other than NONE.
                if ((e as SlotEventRequestCasinoDrivenBonus).Type != SlotEventRequestCasinoDrivenBonus.BonusType.NONE)
                {
                    ReplaceCasinoDrivenBonusSymbols();
                }

                // Only the first active reel set is told to stop, starting from reel 0, using
                // fFirstReelSpinDuration.
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                    if (pListReelSets[i].GetIsActive())
                    {
                        pListReelSets[i].StopReel(0, fFirstReelSpinDuration);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Every symbol the casino layer replaced is animated on its reel set into the game's
        /// replacement symbol IDs.
        /// </summary>
        protected virtual void ReplaceCasinoDrivenBonusSymbols()
        {
            List<RENNOTIA.Foundation.Slot.Interpreter.InterpreterSymbolData> replacedSymbols = CasinoControlledLayerManager.GetReplacedSymbols();

            List<int> replacementSymbols = GetCasinoDrivenBonusReplacementSymbolIDs();

            foreach (RENNOTIA.Foundation.Slot.Interpreter.InterpreterSymbolData replacedSymbolData in replacedSymbols)
            {
                SetSymbolAnimationsOnAReelSet(replacedSymbolData.ReelSet, replacedSymbolData, replacementSymbols);
            }
        }

        protected void SetSymbolAnimationsOnAReelSet(int iReelSetID, RENNOTIA.Foundation.Slot.Interpreter.InterpreterSymbolData symbolData, List<int> list_iSymbolIdsToReplaceWith)
        {
            pListReelSets.At(iReelSetID).SetSymboAnimation(symbolData, list_iSymbolIdsToReplaceWith);
        }

        /// <summary>
        /// Empty by default, so no replacement symbols are offered.
        /// </summary>
        protected virtual List<int> GetCasinoDrivenBonusReplacementSymbolIDs()
        {
            return new List<int>();
        }

        /// <summary>
        /// The vetoer for bet, line, spin, paychart and denom requests. While the warning interface
        /// is visible, every request is denied. Requests that cannot run now are denied, after
        /// finishing any countup. Allowed ones may first leave a settled payout, and a bet change
        /// may be turned into a warning instead.
        /// </summary>
        public virtual VetoVote GetVetoVote(SlotEvent e)
        {
            if (IsChangeBetWarningInterfaceVisible())
            {
                return VetoVote.DENY;
            }

            //If we are showing warnings after a cash out for a certain bet change, we need to set it here
            SlotBetChangeTypes changeType = SlotBetChangeTypes.NONE;
            long changeValue = 0;

            if (e.eventType == SlotEventTypes.CHANGE_PAYBACK_ODDS)
            {
                changeType = SlotBetChangeTypes.PAYBACK_ODDS;
            }
            else if (e.eventType == SlotEventTypes.CHANGE_PAYLINES_BET)
            {
                // Denied when neither direction can change; a running countup is finished in the
                // same step.
                if (!OkToFireBetOnePayline() && !OkToFireBetOneLessPayline())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    return VetoVote.DENY;
                }
                else if (OkToFireBetOnePayline() || OkToFireBetOneLessPayline())
                {
                    // The request goes ahead, so a payout that has finished counting moves to
                    // placing bets first.
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;
                changeValue = ((SlotEventChangePaylinesBet)e).paylinesBet;
            }
            else if (e.eventType == SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL)
            {
                // Line count changes from outside are refused in games with a feature bet.
                if (!bAllowLineChanging)
                {
                    return VetoVote.DENY;
                }
                changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;

            }
            else if (e.eventType == SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL)
            {
                if (!bAllowLineChanging)
                {
                    return VetoVote.DENY;
                }
                changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;

            }
            else if (e.eventType == SlotEventTypes.CHANGE_COINS_BET)
            {
                if (!OkToFireBetOneCredit() && !OkToFireBetOneLessCredit())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    return VetoVote.DENY;
                }
                else if (OkToFireBetOneCredit() || OkToFireBetOneLessCredit())
                {
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                changeType = SlotBetChangeTypes.BET_PER_LINE;
                changeValue = ((SlotEventChangeCoinsBet)e).coinsBet;
            }
            else if (e.eventType == SlotEventTypes.CHANGE_DENOM)
            {
                changeType = SlotBetChangeTypes.DENOM;
                // The new denom is the change value checked by the warning rule.
                changeValue = (int)((SlotEventChangeDenom)e).denom;
            }
            else if (e.eventType == SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL)
            {
                if (!OkToFireBetOneLessCredit())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    return VetoVote.DENY;
                }
                else
                {
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                changeType = SlotBetChangeTypes.BET_PER_LINE;
                // The change value is the bet that the decrement would select.
                changeValue = GetPreviousBetPerLineAmount();
            }
            else if (e.eventType == SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL)
            {
                if (!OkToFireBetOneCredit())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }
                    return VetoVote.DENY;
                }
                else
                {
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                changeType = SlotBetChangeTypes.BET_PER_LINE;
                // The change value is the bet that the increment would select.
                changeValue = GetNextBetPerLineAmount();
            }
            else if (e.eventType == SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL)
            {
                // Even when no spin is possible, the request passes if a skill stop is, so its
                // handler can stop the reels.
                if (!OkToFireRepeatBet())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }

                    if (m_iCredits < GetTotalBetAmount(true) && IsCountupAndSpinCompleted())
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                    }

                    if (!OkayToDoSkillStop())
                    {
                        return VetoVote.DENY;
                    }
                }
                else
                {
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                // A repeat bet changes no bet, so it never shows a warning.
                changeType = SlotBetChangeTypes.NONE;
            }
            else if (e.eventType == SlotEventTypes.REQUEST_MAX_BET_EXTERNAL)
            {
                if (!OkToFireMaxBet())
                {
                    if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                    {
                        AwardRemainingCredits();
                    }

                    long maxBet = GetMaxTotalBetAmount(true);
                    if (m_iCredits < maxBet && IsCountupAndSpinCompleted())
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                    }
                    // As with repeat bet, a running spin lets the request through so it can skill
                    // stop.
                    if (!OkayToDoSkillStop())
                    {
                        return VetoVote.DENY;
                    }
                }
                else
                {
                    TransitionToPlacingBetsWhenPayoutsComplete();
                }

                changeType = SlotBetChangeTypes.MAX_BET;
            }
            else if (e.eventType == SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL)
            {
                // Opening paycharts is denied until the countup and spin are complete.
                if (!IsCountupAndSpinCompleted())
                {
                    return VetoVote.DENY;
                }
            }

            // The warning shows only for a bet change (a repeat bet changes nothing), when an override
            // asks for it and the interface exists. The original request is always denied, and the
            // player's decision comes back as a WARNING_DECISION event.
            if (changeType != SlotBetChangeTypes.NONE && WarnOnBetChangeTypeRequest(changeType, changeValue) && pSlotChangeBetWarningInterface != null)
            {
                ShowChangeBetWarningInterface(changeType, changeValue);
                return VetoVote.DENY;
            }

            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestBetIncrementExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestBetDecrementExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestLineIncrementExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestLineDecrementExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestMaxBetExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }
  
        public virtual VetoVote VetoRequestRepeatBetExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestPayglassExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        public virtual VetoVote VetoRequestSetReelsExternal(SlotEvent e)
        {
            return VetoVote.ALLOW;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetWarningPopupTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// change bet button
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetChangeButtonBaseTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// change bet button's moused over state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetChangeButtonMOTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// change bet button's clicked state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetChangeButtonOnClickedTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// change bet button's disabled state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetChangeButtonDisabledTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// do not change bet button
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetDoNotChangeButtonBaseTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// do not change bet button's moused over state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetDoNotChangeButtonMOTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// do not change bet button's clicked state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetDoNotChangeButtonOnClickedTexture()
        {
            return null;
        }

        /// <summary>
        /// Gets the texture to use for out of bounds spins warning interface's 
        /// do not change bet button's disabled state
        /// </summary>
        /// <returns></returns>
        public virtual PhantomTexture GetDoNotChangeButtonDisabledTexture()
        {
            return null;
        }

        public virtual void HandleDenomChanged(SlotEvent e)
        {
            DoCashOutForDenomChange();
            SlotEventChangeDenom eCD = (SlotEventChangeDenom)e;
            SetCurrentDenom(eCD.denom);
        }

        /// <summary>
        /// Default false, so no bet change shows a warning unless a game overrides this.
        /// </summary>
        public virtual bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
        {
            return false;
        }

        /// <summary>
        /// True only for a max bet request when the current bet per line is not already the
        /// maximum. With max 5 and bet 3 it warns; with bet 5 it does not.
        /// </summary>
        protected bool WarnOnMaxBetRequest(SlotBetChangeTypes type)
        {
            bool bWarn = false;
            if (type == SlotBetChangeTypes.MAX_BET && m_iBetPerLine != GetMaxBetPerLine())
            {
                bWarn = true;
            }
            return bWarn;
        }

        public virtual void ResetSavedData()
        {
        }

        // Warning Popup HANDLERS
        public virtual void HandleWarningDecision(SlotEvent e)
        {
            // Acts only on WARNING_DECISION events where the player chose to change. The saved
            // data is reset, then the change is applied by its type.
            SlotEventTypes eventType = e.eventType;
            switch (eventType)
            {
                case SlotEventTypes.WARNING_DECISION:

                    if (((SlotEventChangeBetWarningDecision)e).bChange)
                    {
                        ResetSavedData();

                        if (((SlotEventChangeBetWarningDecision)e).betChangeType == SlotBetChangeTypes.DENOM)
                        {
                            HandleChangeDenomDecision(e);
                        }
                        else if (((SlotEventChangeBetWarningDecision)e).betChangeType == SlotBetChangeTypes.PAYLINE_BET_COUNT)
                        {
                            HandleChangePaylineBetCountDecision(e);
                        }
                        else if (((SlotEventChangeBetWarningDecision)e).betChangeType == SlotBetChangeTypes.BET_PER_LINE)
                        {
                            HandleChangeBetPerLineDecision(e);
                        }
                        else if (((SlotEventChangeBetWarningDecision)e).betChangeType == SlotBetChangeTypes.MAX_BET)
                        {
                            HandleMaxBetDecision(e);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// This function broadcasts the denom change event following the user choosing to change their
        /// denominations and do a cash out
        /// </summary>
        /// <param name="e"></param>
        public virtual void HandleChangeDenomDecision(SlotEvent e)
        {
            // Broadcasts a new denom change with the chosen value.
            SlotEventDispatcher.Broadcast(new SlotEventChangeDenom((int)((SlotEventChangeBetWarningDecision)e).newBetValue));
        }

        /// <summary>
        /// This function changes updates the lines bet count following the user choosing to choose that and
        /// update the paylines bet count.
        /// </summary>
        /// <param name="e"></param>
        public virtual void HandleChangePaylineBetCountDecision(SlotEvent e)
        {
            // Stores the chosen line count and marks the line count as increased.
            m_iPaylinesBetCount = ((SlotEventChangeBetWarningDecision)e).newBetValue;
            m_bIncreasedPaylineBetCount = true;
        }

        /// <summary>
        /// This function changes updates the bet amount bet following the user choosing to choose that and
        /// update the bet amount bet.
        /// </summary>
        /// <param name="e"></param>
        public virtual void HandleChangeBetPerLineDecision(SlotEvent e)
        {
            // Applies the chosen bet through SetBetPerLine, so reel sets, celebrations and the
            // Interpreter get it.
            SetBetPerLine(((SlotEventChangeBetWarningDecision)e).newBetValue);
        }

        /// <summary>
        /// This function changes the bet max following the user choosing to choose that and
        /// update the bet max.
        /// </summary>
        /// <param name="e"></param>
        public virtual void HandleMaxBetDecision(SlotEvent e)
        {
            // Re-sends the max bet request as a vetoable broadcast.
            SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestMaxBetExternal());
        }

        /// <summary>
        /// This function sets up and draws the warning interface if the
        /// veto manager vetoes an event. This can have edge cases and so
        /// most logic in here is specifically designed for handling the 
        /// warning messages correctly.
        /// </summary>
        public virtual void ShowChangeBetWarningInterface(SlotBetChangeTypes changeType, long changeValue)
        {
            // Shows the warning for the pending change, then announces that a veto happened.
            pSlotChangeBetWarningInterface.Show(changeType, changeValue);
            SlotEventDispatcher.Broadcast(new SlotEventVetoHasBeenCalled());
        }

        #endregion

        #region Payouts
        /// <summary>
        /// Returns the lines unchanged; overrides can reorder them. Start wires it into
        /// resortWinningLines.
        /// </summary>
        public virtual PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            return pList_Lines;
        }

        /// <summary>
        /// Works out the spin's wins and sends them on. Payline and scatter pays are computed as
        /// asked, and the bet is checked against anti-cheat tracking. The payout is submitted
        /// unless early submission already handled it, and then the flow branches to the winning or
        /// losing path.
        /// </summary>
        public virtual void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            m_bPaidOutThisSpin = true;
            m_bDoingSkillStop = false;

            if (bDoPaylinePayouts)
            {
                DoPaylinePayouts();
            }

            if (bDoScatterPayouts)
            {
                SetScatterPayout();
            }

            if (CONFIG_AntiCheatEnabled)
            {
                // The tracked bet is compared with the live value, and the result is recorded as
                // the spin's clean flag.
                valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            long totalWinAmount = GetTotalWinAmount();
            // With early submission the payout already went out from InterpretFrames or
            // ForceQuitFreeSpins; insta spins always submit here.
            if (bInstaSpinsEnabled || !SubmitSpinEarly)
            {
                SubmitPayout(totalWinAmount, SetupPostSpinResults(totalWinAmount), false);
            }

            // Session stats count base-game spins only.
            if (!IsDoingFreeSpins)
            {
                UpdateSessionStats(PaidForSpin());
            }

            if (totalWinAmount > 0)
            {
                HandleWinningSpin(totalWinAmount);
            }
            else
            {
                HandleLosingSpin();
            }

            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// A payout made during free spins counts as a free-spin payout unless forced. Only
        /// non-free-spin payouts are recorded as the spin's submission. With early submission, the
        /// next save state goes with it.
        /// </summary>
        protected virtual void SubmitPayout(long lWinAmount, RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData spinData = null, bool bForceSubmit = false)
        {
            string saveState = null;
            bool bIsFreeSpinPayout = !bForceSubmit && IsDoingFreeSpins;

            if (SubmitSpinEarly && SaveStateProvider != null)
            {
                saveState = SaveStateProvider.GetNextSlotSaveState(GetNextSaveState(), GetTotalBetAmount(true));
            }

            if (!bIsFreeSpinPayout)
            {
                _bSpinSubmitted = true;
                _lSubmittedWinAmount = lWinAmount;
            }

            SlotEventPayout payoutEvent = new SlotEventPayout(lWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, bIsFreeSpinPayout, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), saveState, SubmitSpinEarly, spinData);

            if (bDoWeNeedToSetTempWinningLines)
            {
                SetTempWinningLines();
            }

            SlotEventDispatcher.Broadcast(payoutEvent);
        }

        /// <summary>
        /// Normally broadcasts the start of the countup. With insta spins the win is booked
        /// directly, into the free spin win or into credits.
        /// </summary>
        public virtual void StartCountup(long winAmount)
        {
            if (!bInstaSpinsEnabled)
            {
                SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(winAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
            }
            else if (IsDoingFreeSpins)
            {
                m_i64FreeSpinWinAmount += winAmount;
            }
            else
            {
                m_iCredits += winAmount;
            }
        }

        /// <summary>
        /// Feature bet lines times bet per line; a feature bet of 2 at 5 per line is 10.
        /// </summary>
        public long GetTotalFeatureBet()
        {
            return m_iFeatureBet * m_iBetPerLine;
        }

        /// <summary>
        /// bIsBonus: whether the feature (bonus) bet is included.
        /// </summary>
        public virtual long GetTotalBetAmount(bool bIsBonus = true)
        {
            long totalBet = 0;
            if (bIsBonus)
            {
                // Feature bet plus lines times bet per line divided by lines per bet. The division
                // comes last and drops remainders: 25 lines at 5 with 1 line per bet is 125, plus
                // a feature bet of 10 gives 135. With 2 lines per bet, 125/2 gives 62.
                totalBet = GetTotalFeatureBet() + m_iPaylinesBetCount * m_iBetPerLine / m_iLinesPerBet;
            }
            else
            {
                totalBet = m_iPaylinesBetCount * m_iBetPerLine / m_iLinesPerBet;
            }
            return totalBet;
        }

        /// <summary>
        /// With multiplyByPaylinesBetCount false, the bet of one line (and the feature bet when
        /// bIsBonus) instead of that of all lines bet.
        /// </summary>
        public long GetTotalBetAmount(bool multiplyByPaylinesBetCount, bool bIsBonus = true)
        {
            // Without the line multiplier this is the cost of one line: at 5 per line with 1 line
            // per bet that is 5, plus the feature bet when included.
            long lLinesBet = multiplyByPaylinesBetCount ? m_iPaylinesBetCount : 1;
            return (bIsBonus ? GetTotalFeatureBet() : 0) + lLinesBet * m_iBetPerLine / m_iLinesPerBet;
        }

        /// <summary>
        /// Briefly sets the asked line bet, reads the total and restores the old bet. Each
        /// SetBetPerLine restarts anti-cheat tracking and pushes the bet to the reel sets and the
        /// Interpreter.
        /// </summary>
        public override long GetTotalBetAmountGivenLineBet(long lineBet)
        {
            long previousBetPerLine = m_iBetPerLine;
            long totalBet = 0;
            SetBetPerLine(lineBet);
            totalBet = GetTotalBetAmount(true);
            SetBetPerLine(previousBetPerLine);
            return totalBet;
        }

        /// <summary>
        /// With the feature bet, this is the total for all paylines at the listed maximum bet.
        /// Without it, the current line count at m_iMaxBetPerLine is used. For example, with 25
        /// lines, max 5 and a feature bet of 2: 10+125=135.
        /// </summary>
        public virtual long GetMaxTotalBetAmount(bool includeFeatureBet = true)
        {
            long maxTotalBet = 0;
            if (includeFeatureBet)
            {
                maxTotalBet = m_iFeatureBet * GetMaxBetPerLine() + m_iNumberOfPaylines * GetMaxBetPerLine() / m_iLinesPerBet;
            }
            else
            {
                maxTotalBet = m_iPaylinesBetCount * m_iMaxBetPerLine / m_iLinesPerBet;
            }
            return maxTotalBet;
        }

        /// <summary>
        /// Enters the payout state and starts the countup of all winning line credits.
        /// </summary>
        public virtual void AdvanceGameToShowingPayouts()
        {
            m_eGameState = GameStates.SHOWING_PAYOUTS;
            long winAmount = GetTotalWinAmount();
            StartCountup(winAmount);
        }

        /// <summary>
        /// Resets the payout flags so lines must be shown and the finished event goes out again. It
        /// then starts the countup and cycles lines on every active set before playing the winning
        /// symbol sound.
        /// </summary>
        protected virtual void HandleWinningSpin(long lWinAmount)
        {
            if (lWinAmount > 0)
            {
                m_bBroadcastedFinishedPayout = false;
                m_bShownAllWinningPaylines = false;
                AdvanceGameToShowingPayouts();

                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    if (pListReelSets[i].GetIsActive())
                    {
                        StartPaylineCycling(i);
                    }
                }

                PlayWinningSymbolSound();
            }
        }

        /// <summary>
        /// Cycles at GetPaylineCycleInterval, which is shorter for insta spins.
        /// </summary>
        protected virtual void StartPaylineCycling(int iSetID)
        {
            pListReelSets[iSetID].SetPaylinesToCycle(GetPaylineCycleInterval());
        }

        /// <summary>
        /// Nothing to show: back to placing bets with lines marked shown, and the payout check runs
        /// at once.
        /// </summary>
        protected virtual void HandleLosingSpin()
        {
            m_eGameState = GameStates.PLACING_BETS;
            m_bShownAllWinningPaylines = true;
            CheckPayoutStatus();
        }

        /// <summary>
        /// Runs before each spin: attract mode stops, new encouragement text is chosen, the win
        /// lines clear, per-spin state resets and line cycling ends.
        /// </summary>
        public virtual void PreSpinCleanUp()
        {
            StopAttractMode();
            m_strEncouragementText = GetEncouragementText();
            ClearWinningLines();
            ResetSpinBasedVariables();
            EndPaylineCycling();
        }

        public virtual void HandlePostSpinMathVariables()
        {
        }

        /// <summary>
        /// Resets the reel sets and the math model or Interpreter for the coming spin type. The
        /// analytics are reset and the payout check is re-armed. Outside free spins the bonus queue
        /// filling and the free spin win start over, and the win display resets.
        /// </summary>
        protected virtual void ResetSpinBasedVariables()
        {
            for (int i = 0; i < pListReelSets.Count; i++)
            {
                pListReelSets.At(i).ResetSpinBasedVariables();
            }

            if (mathModel != null)
            {
                mathModel.ResetReelProbs(IsDoingFreeSpins || bTestFreeSpins);
            }
            else
            {
                Interpreter.ResetSpinBasedVariables(IsDoingFreeSpins || bTestFreeSpins);
            }

            slotAnalytics.Reset(IsDoingFreeSpins);
            m_bNeedToCheckPayoutStatus = true;
            m_bDoingSkillStop = false;

            if (!IsDoingFreeSpins)
            {
                m_bFilledPrepayoutBonusQueueThisSpin = false;
                m_bFilledPostpayoutBonusQueueThisSpin = false;
                m_i64FreeSpinWinAmount = 0;
                pSlotCelebrationManager.ResetWinAmount();
            }

            m_bPaidOutThisSpin = false;
            m_nBonusTriggerSoundsPlayed = 0;
            m_bShownAllWinningPaylines = true;

            // Insta spins start each spin with an empty list of active sets.
            if (bInstaSpinsEnabled)
            {
                SGSlotInstaspinsGameController<SlotGame>.iActiveSetsThisSpin.Clear();
            }
        }

        /// <summary>
        /// Skipped for a null line; with insta spins nothing is animated or played.
        /// </summary>
        protected virtual void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            if (line == null)
            {
                return;
            }

            if (!bInstaSpinsEnabled)
            {
                // The line's reel set animates its trigger symbols, then the trigger sound for the
                // winning symbol plays.
                pListReelSets[line.iReelSet].SetTriggeredBonusSymbolsToAnimate(line);
                PlayTriggeredFeatureSound(line.GetWinningSymbol());
            }
        }
        #endregion

        #region Free Spins & Bonus Rounds
        public virtual bool FreeSpinsRemain()
        {
            // True while the tracked count is positive.
            return m_iNumberOfFreeSpins > 0;
        }

        public virtual void SetNumberOfFreeSpins(int value)
        {
            m_iNumberOfFreeSpins = value;
        }

        /// <summary>
        /// Both directions go through the tracked setter, so anti-cheat sees each change.
        /// </summary>
        public virtual void AdjustNumberOfFreeSpins(int adjustment, bool bIncrease = true)
        {
            if (bIncrease)
            {
                m_iNumberOfFreeSpins += adjustment;
            }
            else
            {
                m_iNumberOfFreeSpins -= adjustment;
            }
        }

        public virtual void StartAttractMode()
        {
        }

        public virtual void StopAttractMode()
        {
        }

        public virtual string GetFreeSpinsTriggeredText()
        {
            return "Free Spins Activated";
        }

        public virtual string GetBonusTriggeredText()
        {
            return "Bonus Game Activated";
        }

        public virtual string GetEncouragementText()
        {
            // Asks the generator for text with argument 2.
            return pEncouragementTextGenerator.GetText(2);
        }

        public virtual bool PaidForSpin()
        {
            // Default true, so every spin counts as paid in events and stats.
            return true;
        }

        public virtual void ResetFreeSpinSpecificVariables()
        {
        }

        public virtual void UpdateSessionStats(bool paid)
        {
        }

        public virtual void AdjustFreeSpinStats()
        {
        }

        /// <summary>
        /// Enters the bonus trigger state for the task on top of the stack. The task's frames are
        /// interpreted if it asks, the bonus win is zeroed, and the trigger symbols animate for the
        /// trigger display time. With no display time, the check runs at once.
        /// </summary>
        public virtual void TriggerBonus()
        {
            m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;

            if (m_CurrentBonusStack.Last().InterpretFrames)
            {
                RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData interpreterSpinData = null;
                // No spin data is built for bonus frames, so reel sets get null reel set data.
                InterpretFrames(Interpreter.GetNextFrames(), interpreterSpinData);
            }

            m_i64BonusWinAmount = 0;
            InitBonusTriggered();

            if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
            {
                SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack.Last().line);
            }
            else
            {
                // A zero timer makes the elapsed time exceed a display time of zero, so the bonus
                // can start in this call.
                m_fStateUpdateTimer = 0;
                UpdateBonusTriggeredState();
            }

            // The timers are restarted after the immediate check, so later states count from the
            // trigger.
            m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Enters the free spin trigger state with the top task's spin count. The free-spin reel
        /// plate fades in over the display time. The trigger symbols animate, or the state moves on
        /// at once when the display time is zero.
        /// </summary>
        public virtual void TriggerFreeSpins()
        {
            m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
            m_i64FreeSpinWinAmount = 0;
            SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);
            InitFreeSpinsTriggered();
            FadeToFreeSpinReelPlate(m_CurrentBonusStack.Last().fTimeToShowTriggered);

            if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
            {
                SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].line);
            }
            else
            {
                m_fStateUpdateTimer = 0;
                UpdateFreeSpinsTriggeredState();
            }

            SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(m_CurrentBonusStack.Last().fTimeToShowTriggered,
                                                                          m_CurrentBonusStack.Last().iUniqueID,
                                                                          m_CurrentBonusStack.Last().bNeedToShowTriggeredText,
                                                                          m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText,
                                                                          m_CurrentBonusStack.Last().sBonusTriggerEncouragementText));

            m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
            // Marked as paid, so CheckPayoutStatus does not add a base PAYOUT while free spins
            // run.
            m_bPaidOutThisSpin = true;
            m_iStatsFreeSpinCount = 0;
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Cross-fades the base plate out and the free-spin plate in over the same time; this does
        /// nothing without a free-spin plate.
        /// </summary>
        public virtual void FadeToFreeSpinReelPlate(float fDuration)
        {
            float fTimeCurrentMS = PhantomUtil.PhantomGetTimeMS();
            if (spriteFreeSpinReelPlate != null)
            {
                spriteReelPlate.QueueFade(fTimeCurrentMS, 1.0f, 0, fDuration);
                spriteFreeSpinReelPlate.QueueFade(fTimeCurrentMS, 0, 1.0f, fDuration);
            }
        }

        /// <summary>
        /// The reverse cross-fade, 500 ms by default.
        /// </summary>
        public virtual void FadeBackToBaseReelPlate(float fDuration = 500.0f)
        {
            float fTimeCurrentMS = PhantomUtil.PhantomGetTimeMS();
            if (spriteFreeSpinReelPlate != null)
            {
                spriteReelPlate.QueueFade(fTimeCurrentMS, 0, 1.0f, fDuration);
                spriteFreeSpinReelPlate.QueueFade(fTimeCurrentMS, 1.0f, 0, fDuration);
            }
        }

        public virtual void InitFreeSpinsTriggered()
        {
            // The win display starts from zero for the free spins run.
            pSlotCelebrationManager.ResetWinAmount();
        }

        public virtual void InitBonusTriggered()
        {
        }

        protected virtual float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 2500.0f;
        }

        /// <summary>
        /// Enters the transition state and starts the plate fade back. The timer is restarted for
        /// UpdateTransitionOutOfFreeSpinMode, and with anti-cheat on the free spin tracker is
        /// dropped.
        /// </summary>
        public virtual void TransitionOutOfFreeSpins()
        {
            m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
            ResetFreeSpinSpecificVariables();
            ClearWinningLines();
            FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

            if (CONFIG_AntiCheatEnabled)
            {
                valueTracker_FreeSpins.RemoveTrackedValue(freeSpinsTrackerHandle);
            }
        }

        public virtual void TransitionOutOfBonus()
        {
        }

        /// <summary>
        /// Waits the bonus transition duration from the last timer reset, then continues the payout
        /// flow.
        /// </summary>
        public virtual void UpdateTransitionOutOfBonusRound()
        {
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > GetTransitionOutOfBonusRoundDuration())
            {
                CheckPayoutStatus();
            }
        }

        protected virtual float GetTransitionOutOfBonusRoundDuration()
        {
            return bInstaSpinsEnabled ? 5.0f : 3000.0f;
        }

        /// <summary>
        /// After the trigger display time, and once the game allows it, the bonus starts: the game
        /// state becomes DOING_BONUS, the render state switches to the bonus, the start is
        /// broadcast and the bonus is initialized.
        /// </summary>
        public virtual void UpdateBonusTriggeredState()
        {
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered && bOkToStartBonus())
            {
                m_eGameState = GameStates.DOING_BONUS;
                m_eRenderState = RenderStates.SHOWING_BONUS;

                BonusInformation currentBonus = m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1];
                string encouragementText = string.Empty;
                // A null encouragement text is sent as empty.
                if (currentBonus.sBonusTriggerEncouragementText != null)
                {
                    encouragementText = currentBonus.sBonusTriggerEncouragementText;
                }

                SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(currentBonus.bHideHUDItems, GetCurrentBonusID(), currentBonus.bNeedToShowTriggeredText, encouragementText));
                ClearWinningLines();
                InitBonus();
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        public virtual float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return bInstaSpinsEnabled ? 10 : 1000f;
        }

        public virtual bool bOkToStartBonus()
        {
            return true;
        }

        public virtual void RenderBonusRound()
        {
        }

        public virtual void InitBonus()
        {
        }

        public virtual void UpdateBonus()
        {
            UpdateMediaControllers();
        }

        /// <summary>
        /// Continues the task on top of the stack and returns true when it handled the step. Its
        /// own queued tasks run first. Free spins then queue their pay and bonus tasks once per
        /// spin, and the stack is popped when the count reaches zero. A finished bonus records its
        /// win and pops, handing control to the entry below.
        /// </summary>
        public virtual bool CheckPayoutStack()
        {
            if (m_CurrentBonusStack.Last().m_TaskQueue.Size() > 0)
            {
                CheckPayoutQueue(m_CurrentBonusStack.Last().m_TaskQueue);
                return true;
            }

            if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS)
            {
                if (!m_CurrentBonusStack.Last().m_bSetPayoutTasks)
                {
                    // The free-spin task queue gets the pre-pay bonuses, one PAYOUT for lines and
                    // scatters, then the post-pay bonuses. The flag stops this from repeating
                    // within the spin.
                    AddPrePayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);

                    BonusInformation payoutTask = new BonusInformation();
                    payoutTask.eTaskType = BonusRoundTasks.PAYOUT;
                    payoutTask.bAddPaylinePayoutsEvent = true;
                    payoutTask.bAddScatterPayoutsEvent = true;
                    payoutTask.bAddBonusOnlyPayoutEvent = false;
                    m_CurrentBonusStack.Last().m_TaskQueue.PushBack(payoutTask);

                    AddPostPayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);
                    m_CurrentBonusStack.Last().PayoutTasksSet(true);
                }

                if (m_CurrentBonusStack.Last().m_TaskQueue.Size() == 0)
                {
                    if (NeedToDoPostSpinEvent())
                    {
                        FirePostSpinEvent();
                    }
                    else if (m_iNumberOfFreeSpins == 0)
                    {
                        // The count has reached zero, so the free spins entry is popped and its
                        // line records the total free spin win.
                        BonusInformation finishedFreeSpins = m_CurrentBonusStack.PopBack();

                        if (CONFIG_AntiCheatEnabled)
                        {
                            // The tracked count is compared with the real count and the result is
                            // recorded as the spin's clean flag.
                            valueTracker_FreeSpins.DoComparisonOnValue(freeSpinsTrackerHandle, m_iNumberOfFreeSpins);
                            slotAnalytics.RecordIsSpinClean(freeSpinsTrackerHandle.GetIsSecure());
                        }

                        AddFreeSpinWinInfoToRelevantPaylineList(finishedFreeSpins.line);

                        // Only the outermost free spins run leaves free-spin mode; a nested one
                        // returns to the entry below on the next check.
                        if (m_CurrentBonusStack.Size() == 0)
                        {
                            m_iLastFreeSpinsID = finishedFreeSpins.iUniqueID;
                            SlotEventDispatcher.Broadcast(new SlotEventTransitionOutOfFreeSpins(finishedFreeSpins.bHideHUDItems, finishedFreeSpins.fTimeToTransitionOutOf, finishedFreeSpins.iUniqueID, finishedFreeSpins.bNeedToShowTriggeredText));
                            TransitionOutOfFreeSpins();
                            return true;
                        }
                    }
                    else
                    {
                        // Spins remain: back to placing bets, and the payout tasks are marked not
                        // set so the next spin queues them again. The next spin fires by itself
                        // unless paused.
                        m_eGameState = GameStates.PLACING_BETS;
                        m_CurrentBonusStack.Last().PayoutTasksSet(false);
                        if (!IsPausedBetweenFreeSpins())
                        {
                            FireAction(SlotActions.PLAY_REPEAT_BET);
                        }
                    }
                }
                else
                {
                    CheckPayoutQueue(m_CurrentBonusStack.Last().m_TaskQueue);
                    return true;
                }
            }
            else if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS)
            {
                // The bonus line gets the bonus win times the power multiplier; its text is empty
                // unless the task shows payline info.
                m_CurrentBonusStack.Last().line.creditsWon = m_i64BonusWinAmount * m_iPowerMultiplier;
                m_CurrentBonusStack.Last().line.text = m_CurrentBonusStack.Last().bNeedsToShowPaylineInfo ? GetBonusPaidText(m_CurrentBonusStack.Last().line.creditsWon) : string.Empty;
                ExitBonusRound();

                // A bonus that asks for payouts pops first and puts a PAYOUT task at the front of
                // the relevant queue, so the payout runs before any other pending task.
                if (m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent || m_CurrentBonusStack.Last().bAddScatterPayoutsEvent || m_CurrentBonusStack.Last().bAddBonusOnlyPayoutEvent)
                {
                    BonusInformation payoutTask = new BonusInformation();
                    payoutTask.eTaskType = BonusRoundTasks.PAYOUT;
                    payoutTask.bAddPaylinePayoutsEvent = m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent;
                    payoutTask.bAddScatterPayoutsEvent = m_CurrentBonusStack.Last().bAddScatterPayoutsEvent;
                    payoutTask.bAddBonusOnlyPayoutEvent = m_CurrentBonusStack.Last().bAddBonusOnlyPayoutEvent;
                    m_CurrentBonusStack.PopBack();
                    GetRelevantTaskQueue().PushFront(payoutTask);
                    CheckPayoutStatus();
                    return true;
                }

                // With no payout asked, the bonus pops and the check continues on the entry below,
                // if any.
                m_CurrentBonusStack.PopBack();
                if (m_CurrentBonusStack.Size() > 0)
                {
                    return CheckPayoutStack();
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the front task of the given queue onto the stack and starts it. PAYOUT tasks are
        /// popped again at once and paid through SetSlotToPayout, so they never stay on the stack.
        /// </summary>
        public void CheckPayoutQueue(PhantomArrayList<BonusInformation> pQueue)
        {
            ClearWinningLines();
            m_CurrentBonusStack.PushBack(pQueue.PopFront());

            if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS)
            {
                TriggerFreeSpins();
            }
            else if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS)
            {
                TriggerBonus();
            }
            else if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.PAYOUT)
            {
                BonusInformation payoutTask = m_CurrentBonusStack.PopBack();
                SetSlotToPayout(payoutTask.bAddPaylinePayoutsEvent, payoutTask.bAddScatterPayoutsEvent, payoutTask.bAddBonusOnlyPayoutEvent);
            }
        }

        protected virtual bool ShouldBroadcastReadyForNewSpin()
        {
            return true;
        }

        /// <summary>
        /// Central step that moves a spin forward after each stage. A running stack task goes
        /// first. Otherwise the base queue is filled once per spin with pre-pay bonuses, the spin's
        /// PAYOUT (unless already paid) and post-pay bonuses, and the next task starts. When
        /// nothing remains, the spin settles and the ready-for-new-spin event goes out.
        /// </summary>
        public void CheckPayoutStatus()
        {
            bool bHandledByStack = false;
            if (m_CurrentBonusStack.Size() > 0)
            {
                bHandledByStack = CheckPayoutStack();
            }

            if (bHandledByStack)
            {
                return;
            }

            if (m_CurrentBonusStack.Size() == 0)
            {
                // Tasks already queued run before any refilling.
                if (m_BonusQueue.Size() > 0)
                {
                    CheckPayoutQueue(m_BonusQueue);
                }
                else
                {
                    if (!m_bFilledPrepayoutBonusQueueThisSpin)
                    {
                        // With bonus rounds bypassed, the flag is still set, so the queue is not
                        // filled later in the spin.
                        if (!CONFIG_byPassBonusRounds)
                        {
                            AddPrePayBonusRoundsToQueue(m_BonusQueue);
                        }
                        m_bFilledPrepayoutBonusQueueThisSpin = true;
                    }

                    if (!m_bPaidOutThisSpin)
                    {
                        BonusInformation payoutTask = new BonusInformation();
                        payoutTask.eTaskType = BonusRoundTasks.PAYOUT;
                        payoutTask.bAddPaylinePayoutsEvent = true;
                        payoutTask.bAddScatterPayoutsEvent = true;
                        payoutTask.bAddBonusOnlyPayoutEvent = false;
                        m_BonusQueue.PushBack(payoutTask);
                    }

                    if (!m_bFilledPostpayoutBonusQueueThisSpin)
                    {
                        if (!CONFIG_byPassBonusRounds)
                        {
                            AddPostPayBonusRoundsToQueue(m_BonusQueue);
                        }
                        m_bFilledPostpayoutBonusQueueThisSpin = true;
                    }

                    if (m_BonusQueue.Size() == 0)
                    {
                        // A pending post-spin event runs before the spin can settle.
                        if (!NeedToDoPostSpinEvent())
                        {
                            // The settle steps run once per spin; the flag is cleared here and
                            // re-armed in ResetSpinBasedVariables.
                            if (m_bNeedToCheckPayoutStatus)
                            {
                                // States other than payouts and placing bets are forced back to
                                // placing bets; a spin that settles while payouts show keeps that
                                // state.
                                if (m_eGameState != GameStates.SHOWING_PAYOUTS && m_eGameState != GameStates.PLACING_BETS)
                                {
                                    m_eGameState = GameStates.PLACING_BETS;
                                }
                                m_bNeedToCheckPayoutStatus = false;

                                if (ShouldBroadcastReadyForNewSpin())
                                {
                                    SlotEventDispatcher.Broadcast(new SlotEventRecordSlotAnalytics(slotAnalytics));
                                    slotAnalytics.ClearRetainedData();

                                    if (UsesPayoutEvaluator && !bInstaSpinsEnabled)
                                    {
                                        if (SubmitSpinEarly)
                                        {
                                            // The correction is the frame sequence's total minus
                                            // what was submitted. A sequence paying 500 after 300
                                            // was submitted gives 200, and nothing is broadcast
                                            // when they match.
                                            long spinCorrection = Interpreter.GetTotalPayResultFromFrameSequence() - _lSubmittedWinAmount;
                                            if (spinCorrection != 0)
                                            {
                                                PhantomLog.Debug("Frame Sequenced - Spin Correction : {0}", spinCorrection);
                                                SlotEventDispatcher.Broadcast(new SlotEventSpinCorrection(spinCorrection));
                                            }
                                        }
                                        Interpreter.ClearFrameSequenceData(true);
                                    }

                                    string saveState = null;
                                    // Without early submission, the save state goes with this
                                    // event instead of the payout.
                                    if (!SubmitSpinEarly && SaveStateProvider != null)
                                    {
                                        saveState = SaveStateProvider.GetNextSlotSaveState(GetNextSaveState(), GetTotalBetAmount(true));
                                    }

                                    SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, m_eCurrentDenomination, SlotMathSeedProvider.GetLastSeedUsed(), saveState, SubmitSpinEarly));

                                    if (UsesPayoutEvaluator && bInstaSpinsEnabled)
                                    {
                                        Interpreter.ClearFrameSequenceData(true);
                                    }
                                }

                                // Insta spins and auto click chain the next spin here.
                                if (bInstaSpinsEnabled || bAutoClickEnabled)
                                {
                                    FireAction(SlotActions.PLAY_REPEAT_BET);
                                }
                            }
                        }
                        else
                        {
                            FirePostSpinEvent();
                        }
                        return;
                    }

                    // Starts the next base task, in the same way as CheckPayoutQueue.
                    m_CurrentBonusStack.PushBack(m_BonusQueue.PopFront());
                    if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS)
                    {
                        TriggerFreeSpins();
                    }
                    else if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS)
                    {
                        TriggerBonus();
                    }
                    else if (m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.PAYOUT)
                    {
                        BonusInformation nextPayoutTask = m_CurrentBonusStack.PopBack();
                        SetSlotToPayout(nextPayoutTask.bAddPaylinePayoutsEvent, nextPayoutTask.bAddScatterPayoutsEvent, nextPayoutTask.bAddBonusOnlyPayoutEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Default false, so no post-spin event delays the end of a spin.
        /// </summary>
        protected virtual bool NeedToDoPostSpinEvent()
        {
            return false;
        }

        protected virtual void FirePostSpinEvent()
        {
        }

        protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
        }

        protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
        }

        /// <summary>
        /// The top task's unique ID, or -1 when no bonus is running.
        /// </summary>
        public virtual int GetCurrentBonusID()
        {
            if (m_CurrentBonusStack.Size() > 0)
            {
                return m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].iUniqueID;
            }
            return -1;
        }

        public virtual void AddBonusToQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushBack(bonusInfo);
        }

        /// <summary>
        /// The queue of the topmost stack task that uses its own payout queue, searching from the
        /// top; with none, the base queue.
        /// </summary>
        public PhantomArrayList<BonusInformation> GetRelevantTaskQueue()
        {
            for (int i = m_CurrentBonusStack.Size() - 1; i >= 0; i--)
            {
                if (m_CurrentBonusStack[i].m_bUsePayoutTaskQueue)
                {
                    return m_CurrentBonusStack[i].GetTaskQueue();
                }
            }
            return m_BonusQueue;
        }

        /// <summary>
        /// The finished free spins line takes the accumulated free spin win and the paid text.
        /// </summary>
        protected virtual void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            line.creditsWon = m_i64FreeSpinWinAmount;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
        }

        /// <summary>
        /// Returns rendering to the reels and broadcasts the bonus end with the bonus win and the
        /// current bonus ID.
        /// </summary>
        public virtual void ExitBonusRound()
        {
            m_eRenderState = RenderStates.SHOWING_REELS;
            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, GetCurrentBonusID()));
        }
        #endregion

        #region Settings & Sounds
        public virtual void DoDenomChange()
        {
        }

        protected virtual void HandlePaybackOddsChanged(SlotEvent e)
        {
            DoChangePaybackOdds();
        }

        /// <summary>
        /// Flips the odds mode, stores it in the static config, rebuilds the math model and reels,
        /// and restarts the state timer.
        /// </summary>
        public virtual void DoChangePaybackOdds()
        {
            bDreamWorld = !bDreamWorld;
            CONFIG_isInDreamWorldOdds = bDreamWorld;
            InitMathModel();
            ReInitSlotReels();
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        protected virtual void ReInitSlotReels()
        {
        }

        /// <summary>
        /// Milliseconds since the last state change.
        /// </summary>
        public float GetLastStateUpdateTimeMS()
        {
            return PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer;
        }

        public virtual string GetTriggeredBonusText()
        {
            return "Bonus Round Triggered!";
        }

        public virtual string GetTriggeredFreeSpinsText()
        {
            return "Free Spins Triggered!";
        }

        /// <summary>
        /// A delta adds credits and returns to placing bets; otherwise credits are replaced and the
        /// state is left as it is. Either way the odds mode and denom are taken from the event.
        /// </summary>
        public virtual void HandleInsertMoneyEvent(SlotEvent se)
        {
            SlotEventInsertMoney insertMoneyEvent = (SlotEventInsertMoney)se;
            if (insertMoneyEvent.bIsDelta)
            {
                m_iCredits += insertMoneyEvent.credits;
                m_eGameState = GameStates.PLACING_BETS;
            }
            else
            {
                m_iCredits = insertMoneyEvent.credits;
            }
            bDreamWorld = insertMoneyEvent.bDreamWorld;
            m_eCurrentDenomination = insertMoneyEvent.denom;
        }

        /// <summary>
        /// True only with all lines bet at the maximum bet per line.
        /// </summary>
        public override bool IsAMaxBetSpin()
        {
            return m_iPaylinesBetCount == m_iNumberOfPaylines && m_iBetPerLine == m_iMaxBetPerLine;
        }

        public bool IsPlayingMaxLines()
        {
            return m_iPaylinesBetCount == m_iNumberOfPaylines;
        }

        public virtual PhantomSample GetStoryboardMusicSample()
        {
            return null;
        }

        public virtual PhantomSample GetIntroMusic()
        {
            return null;
        }

        public virtual PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
        {
            return null;
        }

        /// <summary>
        /// Finds the highest-paying line across the active sets and plays its symbol's win sound.
        /// With ties, the first set keeps the line, because the comparison is strict. A paying wild
        /// on that line also plays its own sound.
        /// </summary>
        public virtual void PlayWinningSymbolSound()
        {
            WinningLineInfo highestLine = new WinningLineInfo();
            long lHighestWin = 0;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    WinningLineInfo line = pListReelSets[i].GetHighestPayingPayline();
                    if (line.creditsWon > lHighestWin)
                    {
                        lHighestWin = line.creditsWon;
                        highestLine = line;
                    }
                }
            }

            if (highestLine.creditsWon > 0 && highestLine.GetWinningHydraSymbol() != null)
            {
                PhantomSample winningSound = highestLine.GetWinningHydraSymbol().GetWinningSymbolSound();
                if (winningSound != null)
                {
                    winningSound.Play();
                }
            }

            HydraSymbol payingWild = highestLine.GetPayingWildSymbol();
            if (payingWild != null)
            {
                PhantomSample wildSound = payingWild.GetWinningSymbolSound();
                if (wildSound != null)
                {
                    wildSound.Play();
                }
            }
        }

        /// <summary>
        /// A non-null trigger sample is kept as the current one and played.
        /// </summary>
        public virtual void PlayTriggeredFeatureSound(int triggeringSymbol)
        {
            PhantomSample triggeredSample = GetTriggeredFeatureSample(triggeringSymbol);
            if (triggeredSample != null)
            {
                m_pSampleTriggeredFeature = triggeredSample;
                m_pSampleTriggeredFeature.Play();
            }
        }

        /// <summary>
        /// The music fades in only outside free spins; the intro fades out either way.
        /// </summary>
        public virtual void StartStoryboardMusic(float fFadeInTime)
        {
            if (!IsDoingFreeSpins && m_pSampleStoryBoardMusic != null)
            {
                m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100.0f, 2);
            }
            FadeOutIntro(fFadeInTime);
        }

        /// <summary>
        /// The flag is cleared first, so the fade is queued only once.
        /// </summary>
        protected virtual void FadeOutIntro(float fFadeTime)
        {
            if (bSampleIntroPlaying)
            {
                bSampleIntroPlaying = false;
                pSprite_IntroMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fFadeTime, m_pSampleIntro, true);
            }
        }

        /// <summary>
        /// Fades out only if the music is playing.
        /// </summary>
        public virtual void StopStoryboardMusic(float fFadeOutTime)
        {
            if (m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying(0))
            {
                m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1.0f, 4);
            }
        }

        public void SetTournamentMode(bool bTourn)
        {
            m_bTournamentMode = bTourn;
        }

        public bool GetTournamentMode()
        {
            return m_bTournamentMode;
        }

        public virtual PhantomFont GetBasicFont()
        {
            return null;
        }

        /// <summary>
        /// Does nothing while already inserting money. Otherwise it offers an insert limit of
        /// 10000, or 100000000 with insta spins. Only when nobody vetoes does it enter the insert
        /// state and clear the win display.
        /// </summary>
        public virtual void DoShowInsertMoney()
        {
            if (m_eGameState != GameStates.INSERTING_MONEY)
            {
                long maxInsertAmount = 10000;
                if (bInstaSpinsEnabled)
                {
                    maxInsertAmount = 100000000;
                }

                if (SlotEventDispatcher.VetoableBroadcast(new SlotEventShowInsertMoney(m_iCredits, m_eCurrentDenomination, bDreamWorld, maxInsertAmount)) == VetoResult.ALLOWED)
                {
                    m_eGameState = GameStates.INSERTING_MONEY;
                    ClearWinningLines();
                    pSlotCelebrationManager.ResetWinAmount();
                }
            }
        }

        /// <summary>
        /// Any credits are cashed out and zeroed before the insert money dialog is offered again.
        /// </summary>
        public void HandleHandPay(SlotEvent e)
        {
            if (m_iCredits > 0)
            {
                SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, m_eCurrentDenomination, bDreamWorld, false));
                m_iCredits = 0;
            }
            DoShowInsertMoney();
        }

        /// <summary>
        /// Turns both cash out events into the matching FireAction, so the usual cash out checks
        /// apply; any other event type is logged as an error.
        /// </summary>
        public void HandleDoCashout(SlotEvent e)
        {
            switch (e.eventType)
            {
                case SlotEventTypes.DO_CASHOUT:
                    FireAction(SlotActions.CASH_OUT);
                    break;
                case SlotEventTypes.DO_FORCE_CASHOUT:
                    FireAction(SlotActions.FORCE_CASH_OUT);
                    break;
                default:
                    PhantomLog.Error("Invalid cash out event: " + e.eventType.ToString());
                    break;
            }
        }

        /// <summary>
        /// The amount is added, so repeated events add up and negative amounts lower it.
        /// </summary>
        public void HandleAdjustPowerMultiplier(SlotEvent e)
        {
            m_iPowerMultiplier += ((SlotEventAdjustPowerMultiplier)e).amount;
        }

        /// <summary>
        /// Hyperspins being active triggers a skill stop; DoSkillStop applies its own checks.
        /// </summary>
        public void HandlePowerData(SlotEvent e)
        {
            SlotEventPowerData powerData = (SlotEventPowerData)e;
            if (powerData.hyperspinsActive)
            {
                DoSkillStop();
            }
        }

        public virtual void SetCurrentDenom(int newDenom)
        {
            m_eCurrentDenomination = newDenom;
        }

        public override void SetDreamworld(bool newDreamworld)
        {
            bDreamWorld = newDreamworld;
        }

        public override bool GetDreamworld()
        {
            return bDreamWorld;
        }

        public virtual void HandleChangeDenomButtonState(SlotEvent e)
        {
        }

        /// <summary>
        /// Clears the encouragement text and passes the event to the math model or to the
        /// Interpreter. A math model with the legacy interpreter also clears the frame sequence.
        /// </summary>
        public virtual void HandleSpinEnded(SlotEvent e)
        {
            m_strEncouragementText = string.Empty;
            if (mathModel != null)
            {
                mathModel.HandleSpinEnded(e);
                if (UseLegacyInterpreter)
                {
                    Interpreter.ClearFrameSequenceData(true);
                }
            }
            else
            {
                Interpreter.HandleSpinEnded(e);
            }
        }

        /// <summary>
        /// Passes the event to the math model when there is one, otherwise to the Interpreter.
        /// </summary>
        public virtual void HandleSpinStarted(SlotEvent e)
        {
            if (mathModel != null)
            {
                mathModel.HandleSpinStarted(e);
            }
            else
            {
                Interpreter.HandleSpinStarted(e);
            }
        }

        public virtual void HandleRequestBetIncrementExternal(SlotEvent e)
        {
            FireAction(SlotActions.BET_ONE_CREDIT);
        }

        public virtual void HandleRequestBetDecrementExternal(SlotEvent e)
        {
            FireAction(SlotActions.BET_ONE_LESS_CREDIT);
        }

        public virtual void HandleRequestLineIncrementExternal(SlotEvent e)
        {
            FireAction(SlotActions.BET_ONE_PAYLINE);
        }

        public virtual void HandleRequestLineDecrementExternal(SlotEvent e)
        {
            FireAction(SlotActions.BET_ONE_LESS_PAYLINE);
        }

        public virtual void HandleRequestMaxBetExternal(SlotEvent e)
        {
            // Clears any pending spin-end delay before the action runs.
            DelayEndOfSpin = 0;
            FireAction(SlotActions.MAX_BET);
        }

        public virtual void HandleRequestRepeatBetExternal(SlotEvent e)
        {
            DelayEndOfSpin = 0;
            FireAction(SlotActions.PLAY_REPEAT_BET);
        }

        public virtual void HandleRequestPayglassExternal(SlotEvent e)
        {
            FireAction(SlotActions.SHOW_PAYCHART);
        }

        public virtual void HandleRequestShowInsertMoneyExternal(SlotEvent e)
        {
            FireAction(SlotActions.SHOW_INSERT_MONEY);
        }
        #endregion

        #region Event Handlers

        public override void OnApplicationFocus(bool focus)
        {
            base.OnApplicationFocus(focus);
        }

        #endregion

        #region Payout Evaluation Methods
        public virtual int GetAnyPaySymbolRank(int payingSymbolType)
        {
            return -1;
        }

        /// <summary>
        /// Returns the total number of paylines of the game.
        /// </summary>
        /// <returns>The total number of paylines</returns>
        public int GetNumberOfPaylines()
        {
            return (int)m_iNumberOfPaylines;
        }

        /// <summary>
        /// Sets the paycycle rate(how fast it cycles through paylines)
        /// to the new rate. 
        /// </summary>
        public virtual void SetBasePaylineCycleRate(float fCycleRate)
        {
            // Only stored; UpdatePaylineLayer compares elapsed time with it.
            m_fPaylineCycleRate = fCycleRate;
        }

        #endregion

        #region Virtual Event Handlers (Paycharts)

        public virtual void HandleShowPaycharts(SlotEvent e)
        {
        }

        public virtual void HandleNextPaychart(SlotEvent e)
        {
        }

        public virtual void HandlePreviousPaychart(SlotEvent e)
        {
        }

        public virtual void HandleReturnToGamePaychart(SlotEvent e)
        {
        }
        #endregion

        protected virtual PhantomColor GetBonusPayboxColor()
        {
            return new PhantomColor(253.0f / 255, 140.0f / 255, 0f, 1);
        }
        /// <summary>
        /// Betting is allowed in PLACING_BETS or once the spin has settled, and never while input
        /// is disabled.
        /// </summary>
        protected virtual bool IsCountupAndSpinCompleted()
        {
            return (m_eGameState == GameStates.PLACING_BETS || !m_bNeedToCheckPayoutStatus) && !bInputDisabled;
        }

        protected virtual bool IsPausedBetweenFreeSpins()
        {
            // Overrides can add other pause reasons.
            return m_bPauseBetweenFreeSpins;
        }

        protected void SetBetPerLineForAllReelsets()
        {
            // Returns when the reel set list does not exist yet, which happens for bet changes
            // made before Start.
            if (pListReelSets == null)
            {
                return;
            }
            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                pListReelSets[i].SetBetPerLine(m_iBetPerLine);
            }
        }

        protected void SetPaylinesBetCountForAllReelsets()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                pListReelSets.At(i).SetPaylinesBetCount(m_iPaylinesBetCount);
            }
        }

        /// <summary>
        /// This function renders the win meters if we are on a reel game and are not viewing paycharts.
        /// </summary>
        protected virtual void RenderCelebrationWinMeters()
        {
            // The meters draw on reels, and over paycharts only when the game renders behind them.
            if (pSlotCelebrationManager != null && (m_eRenderState != RenderStates.SHOWING_PAYCHARTS || CONFIG_ShouldRenderGameBehindPaycharts))
            {
                pSlotCelebrationManager.DrawWinMeterCelebrations();
            }
        }

        protected void RenderCheatWindow()
        {
            // Drawn only while cheating is enabled.
            if (PhantomGame.CONFIG_IsCheatingEnabled)
            {
                pCheatWindow.Draw();
            }
        }

        public override PhantomRect GetWinMeterRect()
        {
            if (pSlotCelebrationManager != null)
            {
                // The celebration manager's meter rectangle is used when one exists.
                return pSlotCelebrationManager.GetWinMeterRect();
            }
            return base.GetWinMeterRect();
        }

        /// <summary>
        /// Every active reel set records the spin. Base-game spins then also record and send the
        /// model's spin data, so free spins are not sent separately.
        /// </summary>
        protected override void RecordSlotAnalyticsThisSpin()
        {
            int i = 0;
            int iNumReelSets = pListReelSets.Size();
            for (; i < iNumReelSets; i++)
            {
                HydraReelSet reelSet = pListReelSets.At(i);
                if (reelSet.GetIsActive())
                {
                    reelSet.RecordSlotAnalyticsThisSpin(slotAnalytics);
                }
            }

            if (!IsDoingFreeSpins)
            {
                if (mathModel != null)
                {
                    mathModel.SetSpinData(slotAnalytics);
                }
                else
                {
                    Interpreter.SetAnalyticsData(slotAnalytics);
                }
                
                DispatchSpinData();
            }
        }

        public bool DoesAWinningPaylineTouchSymbolSpot(int iReelSetID, int iReelID, int iRowID, bool bCheckScatterLines)
        {
            //are we touching a symbol along those winning paylines?
            HydraReelSet korToCheck = pListReelSets.At(iReelSetID);
            // The active total bet is passed so the reel set can test scatter lines against it.
            return korToCheck.DoesAWinningPaylineTouchSymbolSpot(iReelID, iRowID, bCheckScatterLines, GetTotalBetAmount(true));
        }

        protected virtual void HandleShowWinningLine(SlotEvent e)
        {
        }

        protected virtual float GetStartStoryboardDuration()
        {
            // Music fade-in length in ms at spin start.
            return 800;
        }

        #region Override The Slot
        /// <summary>
        /// Loads the new amounts and raises the bet per line to the lowest amount if it falls below
        /// it. The default bet changes only when it differs: to the new default if listed,
        /// otherwise to the lowest amount. The current bet is not set to the new default.
        /// </summary>
        public override void ApplyBetScaling(PhantomArrayList<long> newDenominations, long newDefaultBetPerLine)
        {
            LoadDenominations(newDenominations);
            if (m_iBetPerLine < m_iBetPerLineAmounts.First())
            {
                m_iBetPerLine = m_iBetPerLineAmounts.First();
            }

            if (newDefaultBetPerLine != CONFIG_defaultBetPerLine)
            {
                if (m_iBetPerLineAmounts.Contains(newDefaultBetPerLine))
                {
                    CONFIG_defaultBetPerLine = newDefaultBetPerLine;
                }
                else
                {
                    CONFIG_defaultBetPerLine = m_iBetPerLineAmounts.First();
                }
            }
        }

        public HydraReelSet GetReelSet(int iReelSet)
        {
            return pListReelSets.At(iReelSet);
        }
        #endregion
        
        /// <summary>
        /// Replaces the bet list with the given amounts in order and makes the last one the
        /// maximum.
        /// </summary>
        protected override void LoadDenominations(PhantomArrayList<long> denominations)
        {
            m_iBetPerLineAmounts.Clear();
            for (int i = 0; i < denominations.Size(); ++i)
            {
                m_iBetPerLineAmounts.Add(denominations[i]);
            }
            m_iMaxBetPerLine = GetMaxBetPerLine();
        }

        public override void SetCustomGameSettings()
        {
        }
    }
}
