/*
 * Runs a slot game as a fast, unattended simulation and writes its running statistics to text
 * files. Awake speeds up game time, lowers render quality, registers the slot event handlers and
 * prepares the output folder. Start builds the spin button and bet list, reads optional flags from
 * Simulation.config and picks the seed provider, and OnLoadComplete then fixes the report file
 * names. Update drives the slot each frame and starts instaspins once. Per spin, OnSpinStarted and
 * OnPayout collect the bet (kept negative) and the win into per-spin fields, and OnReadyForNewSpin
 * folds them through SubmitSpinData into lifetime totals, bankroll, variance and histograms,
 * rewriting the report files at a fixed spin interval before clearing the per-spin fields.
 */
using RENNOTIA.Foundation.Economies;
using RENNOTIA.Foundation.SD;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.PRNG;
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Game controller for controlling simulation games with instaspins
    /// </summary>
    [RequireComponent(typeof(SlotGame))]
    public abstract partial class SGSlotInstaspinsGameController<T>:SGSlotGameController<T> where T : SlotGame
    {
        //common vars
        protected bool GUI_ON = true;
        /// <summary>
        /// When true, Start limits game drawing to the right 70% of the screen, which leaves the
        /// left side for the statistics text drawn by OnGUI.
        /// </summary>
        protected bool SHIFT_GAME_RIGHT = true;
        protected bool bTrackWinningSpins = true;
        protected bool bTrackTotalPayData = true;
        /// <summary>
        /// Interval for rewriting every report file; each writer tests totalLifetimeSpins modulo
        /// this value, so it must not be zero, because integer modulo by zero throws
        /// DivideByZeroException.
        /// </summary>
        protected int iSpinsUntilResultSubmission = 10000;
        protected bool bTestDreamWorld = false;
        protected bool bSkipAnimations = false;
        protected bool bLoadedGameControllerAssets = false;
        //Cashout stuff
        protected double fBetsRemaining = 100;
        /// <summary>
        /// Holds the spin's bet as a negative number: OnSpinStarted subtracts the bet and
        /// SubmitSpinData negates it when adding it to the lifetime total, so a 5000-credit bet is
        /// stored as -5000.
        /// </summary>
        protected long totalCreditsBetForSpin = 0;
        /// <summary>
        /// Win of the current spin, summed only from payouts outside free spins;
        /// ResetVarsForNextSpin clears it after SubmitSpinData has used it.
        /// </summary>
        protected long totalCreditsWonForSpin = 0;
        protected int nWinningSpins = 0;
        /// <summary>
        /// Running sum of each spin's squared deviation of win/bet from the EV at that moment; the
        /// variance is this sum divided by the spin count and the deviation is its square root.
        /// </summary>
        protected double i64SumSquaredDifferences = 0.0;
        protected double i64TotalVariance = 0.0;
        protected double i64StandardDeviation = 0.0;
        /// <summary>
        /// Backing field for fBankrollResetValue; assigning through the property also refills
        /// fBetsRemaining right away.
        /// </summary>
        private double _fBankrollResetValue = 100.0d;

        //seed integreity test vars
        protected bool bDoingSeedIntegrityTest = false;
        private ISlotMathSeedProvider seedProvider = null;
        /// <summary>
        /// Set once Update has called InstaStart; it keeps the start from being repeated and turns
        /// on the timer resets in OnSpinStarted.
        /// </summary>
        private bool _bSimStarted;

        /// <summary>
        /// Random used to seed the game when majority of the simulation is taking place off of the seed
        /// used to verify mathematical integrity then later replayed over first seed
        /// </summary>
        public static RandomMT19937 otherRandom = null;
        //cashout stat vars
        protected int iSpinCountSinceBankrollReset = 0;
        /// <summary>
        /// Count of bankroll resets, and how many resets happened after each number of survived
        /// spins; the SortedDictionary keeps those spin counts ascending, which the median search
        /// relies on.
        /// </summary>
        protected int iNumBrokeInstances = 0;
        protected SortedDictionary<int, int> histogram_BrokeInstances = new SortedDictionary<int, int>();        
        //for debug
        protected bool bSubmitSingleSymbolResults = false;
        /// <summary>
        /// Credits won per reel set (10 rows) and per winning symbol index (256 columns), filled
        /// when whole paylines are not tracked; reel set indices must stay in 0..9.
        /// </summary>
        protected int[][] iSymbolPayTracker = new int[10][]
        {
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
            new int[256],
        };
        /// <summary>
        /// Lines played per reel set, increased once per payout event for each active set.
        /// </summary>
        protected int[] iLineCounter = new int[10];
        /// <summary>
        /// Lines per reel set, indexed by reel set number; it holds one entry, 50, which covers
        /// reel set 0.
        /// </summary>
        protected int[] ints_Lines = new int[1] { 50 };
        protected Texture2D STATS_BlackBGTexture2D = null;
        protected PhantomTexture blackBGTexture = null;
        private HydraPhantomButtonPalette pPalette_Dashboard;
        private HydraPhantomButton pButton_Spin;
        //track lifegime stats
        public int totalLifetimeSpins = 0;
        public long totalLifetimeCreditsBet = 0;
        public long totalLifetimeCreditsWon = 0;
        public int[] totalLifetimeBonusRounds = null;
        public long[] totalLifetimeBonusWinAmount = null;
        protected int iLifetimeFeatureBonusRounds = 0;
        protected long iLifetimeFeatureBonusWinAmount = 0;
        /// <summary>
        /// Passed to the SeedIntergritySeedProvider constructor when the seed integrity test is on.
        /// </summary>
        protected bool bStateBasedGame = false;
        /// <summary>
        /// Pay histogram: the key is a spin's win divided by the bet per line (integer division),
        /// and the value is how many spins landed in that bucket.
        /// </summary>
        protected Dictionary<long, int> pDict_TotalPayHistogram = new Dictionary<long,int>();
        
        /// <summary>
        /// Setting the reset value also resets the current bankroll, so changing it in the middle
        /// of a run starts a fresh bankroll.
        /// </summary>
        protected double fBankrollResetValue
        {
            get { return _fBankrollResetValue; }
            set 
            {
                _fBankrollResetValue = value;
                fBetsRemaining = _fBankrollResetValue;
            }
        }

        protected StringBuilder sBuilder_IndividualSymbolPayBuilder = new StringBuilder();
        protected bool bTrackAllSymbolsInPayline = false;
        /// <summary>
        /// Per reel set, the key is the tab-joined indices of a line's paying symbols, and the
        /// value holds the summed credits in [0] and the hit count in [1].
        /// </summary>
        protected Dictionary<string, int[]>[] dict_UniquePaylineTotals = new Dictionary<string, int[]>[10]
        {
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
            new Dictionary<string, int[]>(),
        };
        /// <summary>
        /// Keys are padded with tabs up to this many columns, so lines of different lengths line up
        /// in the output file.
        /// </summary>
        protected int iLongestLineLength = 5;

        /// <summary>
        /// Setting the bet per line replaces the bet list with that one value; the same value
        /// divides wins into histogram buckets in SubmitSpinData.
        /// </summary>
        protected int iBetPerLine
        {
            get { return _iBetPerline; }
            set 
            { 
                _iBetPerline = value;
                betPerLineAmounts.Clear();
                betPerLineAmounts.Add(_iBetPerline);
            }
        }
        private int _iBetPerline = 100;
        private PhantomArrayList<long> betPerLineAmounts = new PhantomArrayList<long>();
        /// <summary>
        /// When true, Update starts the simulation on its own; the first byte of Simulation.config
        /// overwrites this value in Start.
        /// </summary>
        protected bool bAutoStart
        {
            get { return _bAutoStart; }
            set { _bAutoStart = value; }
        }
        private bool _bAutoStart = true;
        /// <summary>
        /// Ref to text style used for GUI
        /// </summary>
        private GUIStyle guiTextStyle;

        protected string strGameId;
        protected string strClassName;
        protected string sTempPath;
        protected string sResultsFile;
        protected string sDetailsFile;
        protected string sPayHistogramFile;
        protected string sDummyTrackingFile;
        protected string sCrashLoadReportFile;
        protected string sCrashPlayReportFile;   
        protected string sHangPlayReportFile;
        protected string sTrackGameStatusPath;
        
        //seed test vars
        private BinaryReader brBytesFileReader;
        /// <summary>
        /// Path of the binary config file read in Start; it sits at the root of persistentDataPath,
        /// outside the per-game folder.
        /// </summary>
        private string sBytesFilePath;
        //stopwatch to track hanging
        private Stopwatch _hangTimer = new Stopwatch();
        private Stopwatch _updateTimer = new Stopwatch();
        /// <summary>
        /// Timestamp set once in Awake and used in every report file name, so all files of one run
        /// share it; the format has no slashes or colons, so it is valid in file names.
        /// </summary>
        protected string dateTimeString;

        protected SGSlotInstaspinsGameController() : base() { }
        /// <summary>
        /// In situations where the majority of the sim took place using the seed integrity then later modified
        /// with the RNG replayed with the original seed, other random may be used to test portions of code
        /// that are heavily RNG dependent, not seed dependent. (Such as A/B Feature testing)
        /// </summary>
        public static void SeedOtherRandom()
        {
            // Static and shared by all instances: a fresh Mersenne Twister for RNG-heavy checks
            // that run apart from the seed-driven math.
            otherRandom = new RandomMT19937();
            
            // Both seed words come from Unity's Random; the integer Range excludes its upper
            // bound, so each value is in 1..Int32.MaxValue-1.
            var rNewRandomSeed = new Seed((Int32)(UnityEngine.Random.Range(1, Int32.MaxValue)), (Int32)(UnityEngine.Random.Range(1, Int32.MaxValue)));
            otherRandom.Seed(rNewRandomSeed);
        }

        protected override void Awake()
        {
            try
            {
                base.Awake();

                // Game time runs 50 times faster so timed waits and animations finish sooner;
                // fixedDeltaTime is scaled by the same factor (0.02 * 50 = 1.0 game second per
                // step), which keeps the real-time physics rate at 50 steps a second.
                Time.timeScale = 50f;
                Time.fixedDeltaTime = 0.02f * Time.timeScale;
           
                // Cuts rendering cost: texture resolution, antialiasing, vsync, anisotropic
                // filtering and skin weights are reduced, and up to 50 frames may be queued.
                QualitySettings.masterTextureLimit = 1000;
                QualitySettings.antiAliasing = 0;
                QualitySettings.vSyncCount = 0;
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                QualitySettings.maxQueuedFrames = 50;
                QualitySettings.blendWeights = BlendWeights.OneBone;
            
                // A small window in either portrait or landscape shape, matching the slot's
                // orientation.
                if (Slot.UsePortraitOrientation)
                {
                    Screen.SetResolution(300,407, false);
                }
                else
                {
                    Screen.SetResolution(600, 150, false);
                }

                dateTimeString = System.DateTime.Now.ToString("MM-dd-yyyy_HH-mm-ss-tt");
                guiTextStyle = new GUIStyle();
                guiTextStyle.fontSize = 32;
                guiTextStyle.fontStyle = FontStyle.Bold;
                guiTextStyle.normal.textColor = Color.white;
                guiTextStyle.hover.textColor = Color.red;
                guiTextStyle.onHover.textColor = Color.red;
                // Audio is muted; only the numbers matter in this mode.
                AudioListener.volume = 0;

                DrawUtils.SetAspectRatio(1.7777778f);
                DrawUtils.SetStretchMode(StretchMode.NONE);

                PhantomGame.CONFIG_IsCheatingEnabled = true;
                // Every handler registered here has a matching removal in
                // RemoveSlotEventListeners; VetoShowInsertMoney vetoes the insert-money prompt
                // while HandleShowInsertMoney supplies the money.
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_INSERT_MONEY, HandleShowInsertMoney, VetoShowInsertMoney);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, OnPayout);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, OnReadyForNewSpin);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, OnSpinStarted);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, OnBonusStarted);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, OnBonusEnded);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinsEnded);
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SLOT_SPECIAL_EVENT, OnSpecialEvent);

                PhantomGame.CONFIG_IsCheatingEnabled = true;
                // The game plays without a credits meter and with skill stops enabled.
                SlotGame.CONFIG_usingCredits = false;
                SlotGame.CONFIG_enableSkillStops = true;
                // The bonus tables are indexed directly by the bonusID of bonus-ended and
                // free-spins-ended events, so IDs must fall in 0..2047.
                totalLifetimeBonusRounds = new int[2048];
                totalLifetimeBonusWinAmount = new long[2048];

                //Initialize file locations for game
                strClassName = Slot is HydraReelSlotGame ? (Slot as HydraReelSlotGame).GetType().Name : Regex.Replace(Slot.SlotInfo.Name, "[^a-zA-Z0-9_]", string.Empty);
                strGameId = Slot.SlotInfo.ID.ToString();
                // Makes sure Simulation/<gameId>/ exists before any report is written;
                // CreateDirectory also creates missing parent folders.
                var bFileExists = Directory.Exists(Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar);

                if (!bFileExists)
                {
                    Directory.CreateDirectory(Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar);
                }
                
                // Early crash-file path without the math document prefix; OnLoadComplete replaces
                // it with the prefixed name.
                sCrashPlayReportFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "CrashFilePlay_" + dateTimeString + ".txt";
                sBytesFilePath = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation.config";
            }
            catch (Exception e)
            {
                // Once PlayingException is set, Update returns at its first line, so a single
                // failure stops the whole simulation.
                PlayingException = e;
                File.AppendAllText(sCrashPlayReportFile, PlayingException.Message + Environment.NewLine + PlayingException.StackTrace);

                // If the auto simulator is in place, create a file in the FinishedGames directory
                // when there is a crash.  This will cause the auto simulator to finish
                // and be able to do a proper restart.
                if (SlotGame.iUniqueInstanceFromAutoSimulator > 0)
                {
                    // Only the marker file's existence matters, so it is created empty and closed
                    // at once to release the handle.
                    File.Create(sTrackGameStatusPath + SlotGame.iUniqueInstanceFromAutoSimulator.ToString() + " Crash.txt").Close();
                }
                PhantomLog.Debug("Crash in Awake method");
            }
        }

        /// <summary>
        /// Initializes the back config file used for the seed integrity test
        /// </summary>
        private void InitSimulationVarsFromConfig()
        {
            // Byte layout: byte 0 turns on instaspins and auto start, byte 1 turns on the seed
            // integrity test, and for Hydra games byte 2 sets free spin testing and byte 3 sets
            // auto click. Only a value of exactly 1 means true. A file that is too short makes
            // ReadByte throw EndOfStreamException, which Start's catch records.
            var bInstaSpin = brBytesFileReader.ReadByte() == 1;
            Slot.bInstaSpinsEnabled = bInstaSpin;
            bAutoStart = bInstaSpin;
            bDoingSeedIntegrityTest = brBytesFileReader.ReadByte() == 1;
            if (Slot is HydraReelSlotGame)
            {
                (Slot as HydraReelSlotGame).bTestFreeSpins = brBytesFileReader.ReadByte() == 1;
                (Slot as HydraReelSlotGame).bAutoClickEnabled = brBytesFileReader.ReadByte() == 1;
            }
        }

        /// <summary>
        /// Empty hook for SLOT_SPECIAL_EVENT, meant for subclasses to override.
        /// </summary>
        protected virtual void OnSpecialEvent(SlotEvent e)
        {
        }

        /// <summary>
        /// Initializes the vars to defaults, does simulaton initalization.
        /// </summary>
        protected override void Start()
        {
            try
            {
                base.Start();

                // Keeps the simulation running when the window loses focus, with the frame cap
                // raised to 300.
                Application.runInBackground = true;
                Application.targetFrameRate = 300;

                // Black backdrop texture loaded from Resources.
                STATS_BlackBGTexture2D = (Texture2D)Resources.Load("Black");
                blackBGTexture = new PhantomTexture(STATS_BlackBGTexture2D, 0.85f, 0.11805555f);

                if (SHIFT_GAME_RIGHT)
                {
                    DrawUtils.SetDrawRegion(new PhantomRect(0.3f, 0.0f, 0.7f, 1.0f));
                }

                //Initialize buttons
                InitButtons();
                // Buttons are built first, then the bet list is handed to the slot.
                InitBetAmounts();

                //For simulation looking to verify seed integrity

                if (File.Exists(sBytesFilePath))
                {
                    // The using block disposes the reader and its file stream once the flags are
                    // read, so the config is read only here.
                    using (brBytesFileReader = new BinaryReader(File.Open(sBytesFilePath, FileMode.Open)))
                    {
                        InitSimulationVarsFromConfig();
                    }
                }

                // Must run after the config is read, because the integrity flag comes from it;
                // without the flag the seed provider is set to null.
                Slot.SlotMathSeedProvider = bDoingSeedIntegrityTest ? new SeedIntergritySeedProvider(bStateBasedGame) : null;
            }
            catch (Exception e)
            {
                PlayingException = e;
                File.AppendAllText(sCrashPlayReportFile, PlayingException.Message + Environment.NewLine + PlayingException.StackTrace);

                // If the auto simulator is in place, create a file in the FinishedGames directory
                // when there is a crash.  This will cause the auto simulator to finish
                // and be able to do a proper restart.
                if (SlotGame.iUniqueInstanceFromAutoSimulator > 0)
                {
                    File.Create(sTrackGameStatusPath + SlotGame.iUniqueInstanceFromAutoSimulator.ToString() + " Crash.txt").Close();
                }
                PhantomLog.Debug("Crash in Start method");
            }
        }

        /// <summary>
        /// If extra file/class initilization is needed it can be done here.
        /// Needs to be called manually at the start of the instances Start function.
        /// </summary>
        public override void OnLoadComplete()
        {
            base.OnLoadComplete();

            // Prefixes the name with the math document name, so reports for different math
            // variants of one game do not overwrite each other.
            strClassName = SlotInterface.MathDocName + strClassName;

            // All reports share the per-game folder and the run's timestamp; the crash-play path
            // set in Awake is replaced here with the prefixed name.
            sResultsFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "Results_" + dateTimeString + ".txt";
            sDetailsFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "Details_" + dateTimeString + ".txt";
            sPayHistogramFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "TotalPayHistogram_" + dateTimeString + ".txt";
            sCrashLoadReportFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "CrashFileLoad_" + dateTimeString + ".txt";
            sCrashPlayReportFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "CrashFilePlay_" + dateTimeString + ".txt";
            sHangPlayReportFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "SimHangFile_" + dateTimeString + ".txt";
            // FinishedGames sits under the user's Documents folder; crash marker files named by
            // the auto-simulator instance are created there.
            sTrackGameStatusPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + "FinishedGames" + Path.DirectorySeparatorChar;
        }
        /// <summary>
        /// Init the bets for the particualar game.
        /// </summary>
        protected virtual void InitBetAmounts()
        {
            // Adds the current bet per line to the list and passes the list with its first entry
            // as the selected bet.
            betPerLineAmounts.Add(_iBetPerline);
            Slot.SetBetPerLineAmounts(betPerLineAmounts, betPerLineAmounts.First());
        }
        /// <summary>
        /// No longer are buttons neccessary, pressing space bar will spin. Buttons made can be (and are) used for
        /// instaspins.
        /// </summary>
        private void InitButtons()
        {
            // The spin button covers the bottom-right 20% by 20% of the draw region.
            PhantomRect buttonRect = new PhantomRect(0.8f, 0.8f, 0.2f, 0.2f);
            pPalette_Dashboard = new HydraPhantomButtonPalette();

            pButton_Spin = new HydraPhantomButton(buttonRect, buttonRect.Center(), null, null, null, null);
            pButton_Spin.SetControlName("Spin");
            pButton_Spin.SetEnabled(true);
            pButton_Spin.SetVisible(true);
            pButton_Spin.buttonEventHandler = HandleSpinButton;
            pPalette_Dashboard.AddButton(pButton_Spin, true);
            pPalette_Dashboard.SetActive(true);
            pPalette_Dashboard.SetVisible(true);          
        }

        /// <summary>
        /// Instaspin button click event. Sends a start event for respective platform.
        /// </summary>
        private void HandleSpinButton(ButtonEvent e)
        {
            // Asks the game to repeat the last bet, which starts a spin just as a player's repeat
            // request would.
            SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
        }

        protected override void Update()
        {
            // Skips the frame while the slot interface is missing, disabled or hidden, or after
            // any recorded exception.
            if (SlotInterface == null || !SlotInterface.Enabled || !SlotInterface.Visible || PlayingException != null) { return; }

            try
            {
                // Order per frame: capture input, update text and particles, open rendering in the
                // subregion, update the slot, handle input, draw it, then close the region and
                // clear input so it is not handled twice.
                PhantomUtil.SetInputInformation();

                PhantomText.UpdateAllObjects();
                PhantomParticleSystem.UpdateAllObjects();

                DrawUtils.StartRender();
                DrawUtils.SetDrawRegion(SubregionRect);

                Slot.UpdateGame();
                Slot.HandleInput();
                Slot.Draw();

                DrawUtils.UnSetDrawRegion();

                PhantomUtil.ResetInputData();

                // Runs once: starts instaspins and both timers on the first frame that reaches
                // here with auto start on.
                if (bAutoStart && !_bSimStarted)
                {
                    Slot.InstaStart();
                    _bSimStarted = true;
                    _hangTimer.Start();
                    _updateTimer.Start();
                }
            }
            catch (Exception e)
            {
                PlayingException = e;
                // The crash record starts with the last seed used, so the failing spin can be
                // found again.
                File.AppendAllText(sCrashPlayReportFile, "Last seed used : " + Slot.SlotMathSeedProvider.GetLastSeedUsed() + Environment.NewLine + PlayingException.Message + Environment.NewLine + PlayingException.StackTrace);
                if (SlotGame.iUniqueInstanceFromAutoSimulator > 0)
                {
                    File.Create(sTrackGameStatusPath + SlotGame.iUniqueInstanceFromAutoSimulator.ToString() + " Crash.txt").Close();
                }
                PhantomLog.Debug("Crash in Update method : " + Slot.SlotMathSeedProvider.GetLastSeedUsed());
            }
        }

        public void OnGUI()
        {
            if (GUI_ON)
            {
                // Lifetime payback, for example 9500 won over 10000 bet gives 95.
                float fPayback = totalLifetimeCreditsWon / ((float)totalLifetimeCreditsBet) * 100f;
                // Shows spins, payback and won/bet, with the platform's path separator character
                // between won and bet.
                GUI.Label(new Rect(0, 0, Screen.height, Screen.width), "\nSpins: " + totalLifetimeSpins + "\nPayback %: " + fPayback + "\n " + totalLifetimeCreditsWon + Path.DirectorySeparatorChar + totalLifetimeCreditsBet + "\n", guiTextStyle);
            }
        }

        /// <summary>
        /// Remove event listeners.
        /// </summary>
        protected override void RemoveSlotEventListeners()
        {
            // Mirrors each registration made in Awake; the base class removes its own listeners
            // last.
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_INSERT_MONEY, HandleShowInsertMoney);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, OnPayout);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, OnReadyForNewSpin);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, OnSpinStarted);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, OnBonusStarted);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, OnBonusEnded);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinsEnded);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SLOT_SPECIAL_EVENT, OnSpecialEvent);            
            base.RemoveSlotEventListeners();
        }

        /// <summary>
        /// On insert money pass amount given to DDR controller. Games will never prompt us to insert money as we do not
        /// use credits.
        /// </summary>
        /// <param name="e"></param>
        public virtual void HandleShowInsertMoney(SlotEvent e)
        {
            // Answers the prompt by inserting 100000000, passing bTestDreamWorld along with it.
            SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(100000000, 0, bTestDreamWorld));
        }

        public VetoVote VetoShowInsertMoney(SlotEvent e)
        {
            // Always votes DENY, so the insert-money prompt is never shown.
            return VetoVote.DENY;
        }
        /// <summary>
        /// On quite, cashout any outstanding credits
        /// </summary>
        public void OnApplicationQuit()
        {
            // Cashes out any credits still held when the application exits.
            SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
        }

        /// <summary>
        /// On a spin start handle bets and setup for payout
        /// </summary>
        /// <param name="se"></param>
        public virtual void OnSpinStarted(SlotEvent se)
        {
            // The handler is registered only for SPIN_STARTED, so the cast expects a
            // SlotEventSpinStarted.
            SlotEventSpinStarted spinStartEvent = (SlotEventSpinStarted)se;
            
            //Reset watchdog timer for hangs
            if (_bSimStarted)
            {
                _hangTimer.Reset();
                _hangTimer.Start();
                if (SlotGame.iUniqueInstanceFromAutoSimulator > 0)
                {
                    // TimeSpan.Minutes is the minutes part of the elapsed time, so ">1" means at
                    // least two whole minutes.
                    if (_updateTimer.Elapsed.Minutes > 1)
                    {
                        _updateTimer.Reset();
                        _updateTimer.Start();
                    }
                }
            }

            // Only paid spins drawn with the main RNG count: free spins and spins played with
            // otherRandom leave the bet and the bankroll unchanged.
            if (!SeedIntergritySeedProvider.usingOtherRandom && !spinStartEvent.bFreeSpin)
            {
                // Subtracting keeps the per-spin bet negative; several spin starts before one
                // submission add up.
                totalCreditsBetForSpin -= spinStartEvent.totalBetAmount;
                // Broke check: with a bankroll of 100 and no wins, spins 1..100 bring it down to
                // 0, and spin 101 records 100 in the histogram and refills the bankroll without
                // taking a bet.
                if (fBetsRemaining < 1)
                {
                    fBetsRemaining = fBankrollResetValue;
                    if (histogram_BrokeInstances.ContainsKey(iSpinCountSinceBankrollReset))
                    {
                        histogram_BrokeInstances[iSpinCountSinceBankrollReset]++;
                    }
                    else
                    {
                        histogram_BrokeInstances.Add(iSpinCountSinceBankrollReset, 1);
                    }
                    iNumBrokeInstances++;
                    iSpinCountSinceBankrollReset = 0;
                }
                else
                {
                    fBetsRemaining--;
                    iSpinCountSinceBankrollReset++;
                }
            }
        }

        /// <summary>
        /// On payout (payline being shown) Track amount won for the spin, this will be submitted at the completion
        /// of the spin.
        /// </summary>
        /// <param name="se"></param>
        public virtual void OnPayout(SlotEvent se)
        {
            SlotEventPayout slotEventPayout = (SlotEventPayout)se;
            if (!SeedIntergritySeedProvider.usingOtherRandom)
            {
                if (!slotEventPayout.bDoingFreeSpins)
                { //to not count fs amounts, winning amount is counter when fs end event is sent
                    // Payouts that occur during free spins are left out of this spin's win.
                    totalCreditsWonForSpin += slotEventPayout.creditsPaid;
                }

                //Track individual symbol pays
                if (bSubmitSingleSymbolResults)
                {
                    // Records per-symbol pay for the debug tables, when that tracking is on.
                    TrackIndividualSymbolPays();
                }              
            }

        }

        //Track activie sets for this spin
        public static List<int> iActiveSetsThisSpin = new List<int>();
        /// <summary>
        /// Needs a HydraReelSlotGame, since the cast is used without a check. The active-set list
        /// is read through the closed type SGSlotInstaspinsGameController&lt;SlotGame&gt;; static
        /// fields of a generic class exist once per closed type, so writers must use that same
        /// closed type.
        /// </summary>
        protected virtual void TrackIndividualSymbolPays()
        {
            //Mainly built to track symbols used in an integrity test. This polls winning lines and takes the number
            //of free spins awarded divided by the total number of reels to get a free spin occurence rate.
            //Modify this to track any singular symbol to check probabilities and other things.

            //Get messy lines for quick play count
            PhantomArrayList<PhantomArrayList<WinningLineInfo>> tempWinningLines = (Slot as HydraReelSlotGame).GetTempWinningLines();

            //Track active sets for the spin
            foreach (int set in SGSlotInstaspinsGameController<SlotGame>.iActiveSetsThisSpin)
            {
                // Each active reel set adds its line count, for example 50 for set 0, to that
                // set's played-lines total.
                iLineCounter[set] += ints_Lines[set];
            }

            // Each entry is itself a list of WinningLineInfo, all of which are read below.
            for (int iIndexForMessyLines = 0; iIndexForMessyLines < tempWinningLines.Size(); iIndexForMessyLines++)
            {
                PhantomArrayList<WinningLineInfo> winningLine = tempWinningLines.At(iIndexForMessyLines);

                if (bTrackAllSymbolsInPayline)
                {
                    for (int index = 0; index < winningLine.Size(); index++)
                    {
                        var lineInfo = winningLine.At(index);
                        int iReelSet = lineInfo.iReelSet;
                        PhantomArrayList<HydraSymbol> symbols = lineInfo.GetPayingSymbolsInPayline();
                        int nSymbolsInLine = symbols.Size();
                        StringBuilder sb = new StringBuilder();
                        var i = 0;
                        // Writes the paying symbol indices and then pads with tabs up to the
                        // longest line, so symbols 3, 3, 7 with length 5 give "3\t3\t7\t\t\t".
                        for (; i < nSymbolsInLine; i++)
                        {
                            sb.Append(symbols.At(i).GetIndex().ToString() + "\t");
                        }
                        for (; i < iLongestLineLength; i++)
                        {
                            sb.Append("\t");
                        }
                        var sSymbolString = sb.ToString();
                        // The first time a combination is seen, it gets a zeroed [credits, hits]
                        // pair.
                        if (!dict_UniquePaylineTotals[iReelSet].ContainsKey(sSymbolString))
                        {
                            dict_UniquePaylineTotals[iReelSet].Add(sSymbolString, new int[2]);
                        }
                        dict_UniquePaylineTotals[iReelSet][sSymbolString][0] += (int)lineInfo.creditsWon;
                        dict_UniquePaylineTotals[iReelSet][sSymbolString][1] += 1;
                    }
                }
                else
                {
                    for (int index = 0; index < winningLine.Size(); index++)
                    {
                        var symbol = winningLine.At(index);
                        int iReelSet = symbol.iReelSet;
                        // Shifts negative symbol values into range: -1 maps to 255, while 0..255
                        // stay unchanged.
                        iSymbolPayTracker[iReelSet][(symbol.GetWinningSymbol() + 256) % 256] += (int)symbol.creditsWon;
                    }
                }
            }
        }

        protected virtual void SubmitIndividualSymbolPaysData()
        {            
            // The single-symbol report is overwritten on each write, so it always shows the
            // cumulative totals.
            string outputFile = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + Path.DirectorySeparatorChar + strGameId + Path.DirectorySeparatorChar + strClassName + "Single_Symbol_Results_" + dateTimeString + ".txt";
            // Writes only on the submission interval and never at spin 0.
            if ((totalLifetimeSpins % iSpinsUntilResultSubmission) == 0 && totalLifetimeSpins > 0)
            {
                File.Delete(outputFile);
                sBuilder_IndividualSymbolPayBuilder = new StringBuilder();

                for (var iReelSet = 0; iReelSet < 10; iReelSet++)
                {
                    // Each reel set block starts with its played-lines count and a blank line.
                    sBuilder_IndividualSymbolPayBuilder.Append(iLineCounter[iReelSet] + "\r\n\r\n");
                    if (bTrackAllSymbolsInPayline)
                    {
                        foreach (var entry in dict_UniquePaylineTotals[iReelSet])
                        {
                            // Row: key, total credits, hits, and integer average credits per hit;
                            // hits is at least 1, because every entry is counted when it is
                            // created.
                            sBuilder_IndividualSymbolPayBuilder.Append(entry.Key + "\t" + entry.Value[0] + "\t" + entry.Value[1] + "\t" + entry.Value[0] / entry.Value[1] + "\r\n");
                        }
                    }
                    else
                    {
                        for (var i = 0; i < iSymbolPayTracker[iReelSet].Length; i++)
                        {
                            // Symbols that never paid are left out.
                            if (0 < iSymbolPayTracker[iReelSet][i])
                            {
                                sBuilder_IndividualSymbolPayBuilder.Append(i + "\t" + iSymbolPayTracker[iReelSet][i] + "\r\n");
                            }
                        }
                    }
                }
                File.AppendAllText(outputFile, sBuilder_IndividualSymbolPayBuilder.ToString());
            }
        }

        protected virtual string GetTotalPayHistogramData()
        {
            string buffer = string.Empty;

            // Dictionary enumeration order is not defined, so rows are not sorted by pay bucket.
            foreach (var entry in pDict_TotalPayHistogram)
            {
                buffer += entry.Key.ToString() + "\t" + entry.Value.ToString() + Environment.NewLine;
            }

            return buffer;
        }

        //overridable function to get the estimated value of bonus type / custom bonus amounts.
        public virtual long GetBonusValue(SlotEvent se)
        {
            // The base value is 0, so ShouldTrackBonus returns false and bonus-ended events record
            // nothing unless a subclass overrides this.
            return 0;
        }

        public virtual void OnBonusStarted(SlotEvent se)
        {

        }

        public virtual void OnBonusEnded(SlotEvent se)
        {
            if (!SeedIntergritySeedProvider.usingOtherRandom)
            {
                SlotEventBonusEnded bonusEndedEvent = (SlotEventBonusEnded)se;
                GetBonusValue(bonusEndedEvent);
                if (ShouldTrackBonus(bonusEndedEvent))
                {
                    // Bonuses that end during free spins are not counted here.
                    if (!bonusEndedEvent.bDoingFreeSpins)
                    {
                        totalLifetimeBonusRounds[bonusEndedEvent.bonusID] += 1;
                        totalLifetimeBonusWinAmount[bonusEndedEvent.bonusID] += bonusEndedEvent.creditsPaid;
                    }
                }
            }
        }

        protected virtual bool ShouldTrackBonus(SlotEvent se)
        {
            // bonuses are only tracked if they are valued (have a predefined value)
            return GetBonusValue(se) > 0;
        }

        public virtual void OnFreeSpinsEnded(SlotEvent se)
        {
            if (!SeedIntergritySeedProvider.usingOtherRandom)
            {
                SlotEventFreeSpinsEnded freeSpinEndedEvent = (SlotEventFreeSpinsEnded)se;
                // Free-spin sessions are always recorded under their bonus ID, with no valuation
                // check.
                totalLifetimeBonusRounds[freeSpinEndedEvent.bonusID] += 1;
                totalLifetimeBonusWinAmount[freeSpinEndedEvent.bonusID] += freeSpinEndedEvent.creditsPaid;
            }
        }

        
        public void ResetVarsForNextSpin()
        {
            // Called at the end of SubmitSpinData; clearing earlier would lose the spin's figures.
            totalCreditsBetForSpin = 0;
            totalCreditsWonForSpin = 0;
        }
        /// <summary>
        /// When the game is ready for a new spin (spin has completely finished) submit spin data.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnReadyForNewSpin(SlotEvent e)
        {
            // Spins played while otherRandom is in use are neither submitted nor counted.
            if (!SeedIntergritySeedProvider.usingOtherRandom)
            {
                SubmitSpinData();

                // The seed integrity test stops instaspins at exactly 100000 counted spins.
                if (bDoingSeedIntegrityTest && totalLifetimeSpins == 100000)
                {
                    Slot.bInstaSpinsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Result file is flushed at specified intervals, if the interval is currently reached the result for the spin will be displayed.
        /// </summary>
        /// <param name="data"></param>
        public virtual void HandleSubmittedSpinReturnData(string data)
        {
            //submit spin data 
            if ((totalLifetimeSpins % iSpinsUntilResultSubmission) == 0)
            {
                // Adds a header with the spin count and the current bankroll to the snapshot.
                data = "Spin results after " + totalLifetimeSpins.ToString() + " spins are: " + Environment.NewLine + data + Environment.NewLine + Environment.NewLine +
                    "Bankroll is: " + Slot.GetBankroll().ToString();
                // Deletes and then appends, so the results file holds only the latest snapshot.
                if (File.Exists(sResultsFile))
                {
                    File.Delete(sResultsFile);
                }
                File.AppendAllText(sResultsFile, data);
                // If the tracking file exists, its last-write time is set to now.
                if (File.Exists(sDummyTrackingFile))
                {
                    File.SetLastWriteTime(sDummyTrackingFile, System.DateTime.Now);
                }
            }
        }
        /// <summary>
        /// Submit specific details about wins to Details file
        /// </summary>
        /// <param name="sData"></param>
        public virtual void SubmitStructuralData(string sData)
        {
            // Built on every spin, but written only on the interval below.
            string data = "Spin results after " + totalLifetimeSpins.ToString() + sData;
            //submit spin data 
            if ((totalLifetimeSpins % iSpinsUntilResultSubmission) == 0)
            {
                // Overwrites the details file with the latest winning-spin and deviation figures.
                if (File.Exists(sDetailsFile))
                {
                    File.Delete(sDetailsFile);
                }
                File.AppendAllText(sDetailsFile, data);
            }
        }
        /// <summary>
        /// Submit pay histogram data to histogram file
        /// </summary>
        public virtual void SubmitPayHistogramData()
        {
            // The header holds the total spin count; the histogram rows follow it on the interval.
            string data = "Total Lifetime Spins: " + totalLifetimeSpins.ToString();
            if ((totalLifetimeSpins % iSpinsUntilResultSubmission) == 0)
            {
                if (File.Exists(sPayHistogramFile))
                {
                    File.Delete(sPayHistogramFile);
                }
                // Overwrites the histogram file with all buckets collected so far.
                data += Environment.NewLine + "TotalPay \t nSpinsWon" + Environment.NewLine +  GetTotalPayHistogramData();
                File.AppendAllText(sPayHistogramFile, data);
            }
        }
        public void HandleSubmittedSpinError(string error)
        {
            PhantomLog.Debug("SubmitSpin error: " + error);
        }

        /// <summary>
        /// Median game data. At the end of the sim, this is the number of spins executed to reach percentile
        /// </summary>
        /// <summary>
        /// The expected return per credit bet, estimated by the payback of every spin so far.
        /// </summary>
        protected virtual double GetEV()
        {
            // Returns 0 before any bet, so the first deviation is measured against 0.
            return totalLifetimeCreditsBet == 0 ? 0.0 : (double)totalLifetimeCreditsWon / totalLifetimeCreditsBet;
        }

        protected int GetMedianSpinsToGoBroke()
        {
            // Walks the spin counts in ascending order, adding up broke instances until half of
            // them are reached.
            int iTempNumBroke = 0;
            foreach (var spinsToGoBroke in histogram_BrokeInstances.Keys)
            {
                iTempNumBroke += histogram_BrokeInstances[spinsToGoBroke];
                // Integer half: for breaks at 30 (twice), 50 and 80 there are 4 instances and the
                // half is 2; the running count reaches 2 at key 30, so 30 is returned.
                if (iTempNumBroke >= iNumBrokeInstances / 2)
                {
                    return spinsToGoBroke;
                }
            }
            // With no broke instances the loop never runs, and the total spin count is reported.
            return totalLifetimeSpins;
        }

        /// <summary>
        /// Track all data about a spin/player.
        /// </summary>
        protected virtual void SubmitSpinData()
        {
            // The count goes up first, so the modulo checks in the writers see this spin; with an
            // interval of 10000, spin 10000 writes the files.
            totalLifetimeSpins++;

            // When the game supports early spin submission, the win collected from payout events
            // must equal the interpreter's total; a difference writes a report with the seed and
            // frames, then throws.
            if (Slot.HasEarlySpinSubmissionSupport && totalCreditsWonForSpin != Interpreter.TotalWinAmount)
            {
                string error = string.Format("SIMULATION MISMATCH : Interpreter win amount and simulated win amount are different. Simulated:{1} Expected:{2}\nSeed:{0}\n\n",Slot.SlotMathSeedProvider.GetLastSeedUsed(), totalCreditsWonForSpin.ToString(),Interpreter.TotalWinAmount.ToString());
                string frames = Interpreter.ToString();

                // remove the previous file, if any
                if (File.Exists(sCrashPlayReportFile)) { File.Delete(sCrashPlayReportFile); }
                
                // The crash file was deleted just before, so it holds only the latest mismatch.
                File.AppendAllText(sCrashPlayReportFile, error + Environment.NewLine + frames);

                // If the auto simulator is in place, create a file in the FinishedGames directory
                // when there is a crash.  This will cause the auto simulator to finish
                // and be able to do a proper restart.
                if (SlotGame.iUniqueInstanceFromAutoSimulator > 0)
                {
                    File.Create(sTrackGameStatusPath + SlotGame.iUniqueInstanceFromAutoSimulator.ToString() + " Crash.txt").Close();
                }

                // Only the exception text is shortened: it is cut at the first "Frame" at or after
                // character 12500, backed up to the preceding newline, and points to the crash
                // file for the full text.
                if (frames.Length > 12500)
                {
                    int nextIndex = frames.IndexOf("Frame", 12500);
                    frames = frames.Substring(0, frames.LastIndexOf("\n", nextIndex));
                    frames = string.Format("{0}\n... File length too long it display, data truncated. More informationed located at:{1}\n",frames, sCrashPlayReportFile);
                }

                throw new Exception(error + frames);

            }

            // Negating the negative per-spin bet adds it as a positive amount.
            totalLifetimeCreditsBet -= totalCreditsBetForSpin;
            totalLifetimeCreditsWon += totalCreditsWonForSpin;

            // The win is divided by the bet per line with integer division, so 250 won at 100 per
            // line goes to bucket 2.
            long ntotalPayHistagramIndex = totalCreditsWonForSpin / _iBetPerline;
            if (pDict_TotalPayHistogram.ContainsKey(ntotalPayHistagramIndex))
            {
                pDict_TotalPayHistogram[ntotalPayHistagramIndex]++;
            }
            else
            {
                pDict_TotalPayHistogram[ntotalPayHistagramIndex] = 1;
            }

            if (totalCreditsWonForSpin > 0)
            {
                nWinningSpins++;
            }

            // Both values have opposite signs, so this adds win/bet: a win of 10000 on a bet of
            // 5000 (stored as -5000) adds 2 bets.
            fBetsRemaining += -totalCreditsWonForSpin / (double)totalCreditsBetForSpin;

            // Win over bet, for example 10000 / 5000 = 2.0; against an EV of 0.95 its squared
            // deviation is 1.05 squared, which is 1.1025.
            double i64SpinProfitability = totalCreditsWonForSpin / (-1.0d * totalCreditsBetForSpin);
            double i64Difference = Math.Pow((i64SpinProfitability - GetEV()), 2.0);
            i64SumSquaredDifferences += i64Difference;

            // Each term uses the EV at its own time, so earlier terms are not recomputed when the
            // EV changes.
            i64TotalVariance = i64SumSquaredDifferences / totalLifetimeSpins;
            i64StandardDeviation = Math.Sqrt(i64TotalVariance);

            float fPayback = (totalLifetimeCreditsWon) / ((float)totalLifetimeCreditsBet) * 100f;

            var sbMain = new System.Text.StringBuilder();
            var sbBonus = new System.Text.StringBuilder();
            var sbWinningSpins = new System.Text.StringBuilder();

            // Main line: spin count, payback percentage and won/bet.
            sbMain.Append("{Spins: " + totalLifetimeSpins 
                    + " Payback %: " + fPayback
                    + " " + totalLifetimeCreditsWon + Path.DirectorySeparatorChar + totalLifetimeCreditsBet);

            sbMain.Append("}");

            // Winning-spin count, standard deviation and median spins to go broke, written to the
            // details file.
            sbWinningSpins.Append(Environment.NewLine + "{Winning Spins: " + nWinningSpins  +
                "  Standard Deviation: " + i64StandardDeviation + " Median Spins To Go Broke: " + GetMedianSpinsToGoBroke() +
                "}");
            var nBonusRounds = totalLifetimeBonusRounds;
            var nBonusWinAmount = totalLifetimeBonusWinAmount;
            // Lists only bonus IDs that have occurred, each with its win as a percentage of the
            // lifetime bet.
            for (int i = 0; i < nBonusRounds.Length; ++i)
            {
                int bonusRounds = nBonusRounds[i];

                if (bonusRounds > 0)
                {
                    long winAmount = nBonusWinAmount[i];
                    float payback = (winAmount / (float)totalLifetimeCreditsBet)*100f;

                    sbBonus.Append("{  Bonus Rounds(" + i + "): " + bonusRounds + "  Bonus Win Amount: " + winAmount + " Bonus Value: " + payback + "%");
                    sbBonus.Append("}");
                    sbBonus.Append(Environment.NewLine);
                }
            }

            // Every writer below checks the submission interval itself, so most spins write
            // nothing.
            HandleSubmittedSpinReturnData(sbMain.ToString() + Environment.NewLine + sbBonus.ToString() + Environment.NewLine + string.Empty);
            
            if (bTrackWinningSpins)
            {
                SubmitStructuralData(sbWinningSpins.ToString() + Environment.NewLine);
            }

            if (bTrackTotalPayData)
            {
                SubmitPayHistogramData();
            }

            if (bSubmitSingleSymbolResults)
            {
                SubmitIndividualSymbolPaysData();
            }

            // Clears the per-spin totals only after all reports have used them.
            ResetVarsForNextSpin();

            // Under the auto simulator, instaspins stop once the configured spin cap is reached.
            if ((SlotGame.iMaxNumberOfSpinsFromAutoSimulator > 0) && (totalLifetimeSpins >= SlotGame.iMaxNumberOfSpinsFromAutoSimulator))
            {
                Slot.bInstaSpinsEnabled = false;
                PhantomLog.Debug("Simulation finished");
            }
        }
    }
}
