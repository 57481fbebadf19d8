using RENNOTIA.Foundation.Anticheat;
using RENNOTIA.Foundation.SD;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.PRNG;
using RENNOTIA.Foundation.Slot.SaveState;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The base class for individual slot games. It holds shared settings, collectables, analytics
    /// hooks, anti-cheat trackers and random-number setup.
    /// </summary>
    public abstract class SlotGame : PhantomGame
    {
        protected bool bCheckForGetTotalBetAmountReturningNan = false;
        private SGCollectablesManager m_ClientCollectableManager;
        private CasinoControlledLayer _casinoControlledLayer;
        private SGSlotCollectablesManager m_pSlotCollectablesManager = new SGSlotCollectablesManager();
        public bool FitFullscreen;		// This determines if the slot/bonus will be zoomed to fit fullscreen or resized to ensure nothing is cropped.
        public bool UsePhantomSpriteMeshRenderablePixelHack;
        public bool UsePortraitOrientation;
        private bool m_bShowAsCash = true;

        /// <summary>
        /// These CONFIG values are static, so they are shared by every slot instance and persist
        /// across game loads unless they are reset.
        /// </summary>
        public static long CONFIG_defaultBetPerLine = 5;
        public static bool CONFIG_usingCredits = true;
        public static bool CONFIG_AntiCheatEnabled = true;
	    public static bool CONFIG_enableSkillStops = false;//when enabled, skill stops will always appear in non-scheduled slot games. Used for play testing bonus games.
        /// <summary>
        /// This is meant only for the first launch, because credits fetched from the server may
        /// already have been evaluated in an earlier offline game.
        /// </summary>
        public static bool CONFIG_waitingForServerResponse = false;//this is to be used only the first time the game is launched. We don't know if the credits fetched from server
                                                                 // are actual credits or were evaluated in the previous game as games can be launched disconnected
        public static bool CONFIG_handleCheatInputWithoutAltKey = false; //useful to set to true for testing without keyboard.
        public static bool CONFIG_byPassBonusRounds = false;
	
        #region Slot Game Info
        private SlotGameInfo _slotGameInfo;
        public static int iMaxNumberOfSpinsFromAutoSimulator = 0;
        public static int iUniqueInstanceFromAutoSimulator = 0;        

        #region Casino-Driven Event System settings
        private bool _bIsCasinoDrivenBonusEnabled;
        private bool _bSubmitSpinEarly;
        private bool _bIsPostSpinDataEnabled;
        #endregion
        #endregion

        #region Analytics

        protected HydraSlotAnalytics slotAnalytics;

        #endregion

        #region Anticheat

        protected HydraValueTracker valueTracker_FreeSpins;
        protected HydraValueTracker valueTracker_BetPerLine;

        #endregion

        #region Metrics
        private ISlotMathSeedProvider _slotMathSeedProvider;

        public Metrics metrics;

        #endregion

        #region Abstract Methods

        public abstract void SetCustomGameSettings();
        public abstract void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine);
        public abstract void AddBetPerLineAmount(long amount);
        public abstract bool IsAMaxBetSpin();
        public abstract long GetBankroll();
        protected abstract void InitSlotAnalytics();
        protected abstract void RecordSlotAnalyticsThisSpin();
        public abstract void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight);
        #endregion

        protected SlotGame() : base() { }

        /// <summary>
        /// Falls back to a null-object manager, so callers never receive null.
        /// </summary>
        protected ISGCollectablesManager pClientCollectableManager
        {
            get
            {
                if (m_ClientCollectableManager == null)
                {
                    m_ClientCollectableManager = SGCollectablesManager.CreateNull();
                }

                return m_ClientCollectableManager;
            }
        }

        public ISGSlotCollectablesManager pSlotCollectablesManager
        {
            get
            {
                return m_pSlotCollectablesManager;
            }
        }
        public CasinoControlledLayer CasinoControlledLayerManager
        {
            get
            {
                return _casinoControlledLayer;
            }
            set
            {
                _casinoControlledLayer = value;
            }
        }
        #region Properties

        public UnityEngine.Vector2 StageDimension
        {
            get
            {
                if (SlotInfo == null)
                {
                    PhantomLog.Error("SlotInfo object is not set for slot. Retrieval of stage dimensions failed.");
                    return new UnityEngine.Vector2(0, 0);
                }
                return SlotInfo.StageDimensions;
            }
        }

        public SlotGameInfo SlotInfo
        {
            get
            {
                return _slotGameInfo;
            }
            set
            {
                _slotGameInfo = value;
                // This only ever turns portrait on. Assigning an info without portrait leaves an
                // earlier true value in place. The value must not be null, or this line throws.
                if (_slotGameInfo.UsePortraitOrientation)
                {
                    UsePortraitOrientation = true;
                }
            }
        }

        public bool ShowAsCash
        {
            get { return m_bShowAsCash; }
            set { m_bShowAsCash = value; }
        }

        public bool bInstaSpinsEnabled
        {
            get { return PhantomUtil.bInstaSpinsEnabled; }
            set { PhantomUtil.bInstaSpinsEnabled = value; }
        }

        /// <summary>
        /// Flag asserting that this slot supports casino driven bonus rounds.
        /// </summary>
        public virtual bool HasCasinoDrivenBonusSupport
        {
            get { return false; }
        }

        /// <summary>
        /// truthy value of this slot's event system: casino driven (true) or slot driven (false)
        /// </summary>
        public bool IsCasinoDrivenBonusEnabled
        {
            get { return _bIsCasinoDrivenBonusEnabled; }
            set
            {
                // The flag is stored only if the subclass reports support, so setting true on an
                // unsupported slot still reads false.
                _bIsCasinoDrivenBonusEnabled = value && HasCasinoDrivenBonusSupport;
                PhantomLog.Debug("Slot Game - Setting Casino Driven Event System [Enabled=" + _bIsCasinoDrivenBonusEnabled + "]");
            }
        }

        /// <summary>
        /// Flag asserting that this slot supports submitting spin to casino before Slot evaluation
        /// </summary>
        public virtual bool HasEarlySpinSubmissionSupport
        {
            get { return false; }
        }

        /// <summary>
        /// Truthy value whether the slot should submit spin to casino for validation and get results before evaluation
        /// </summary>
        public bool SubmitSpinEarly
        {
            get { return _bSubmitSpinEarly; }
            set
            {
                // The flag is dropped unless HasEarlySpinSubmissionSupport is overridden to return
                // true.
                _bSubmitSpinEarly = value && HasEarlySpinSubmissionSupport;
                PhantomLog.Debug("Slot Game - Setting Early Spin Submission [Enabled=" + _bSubmitSpinEarly + "]");
            }
        }

        /// <summary>
        /// Flag asserting whether this slot uses a third-party data structure to provide gameplay data.
        /// </summary>
        public virtual bool HasPostSpinDataSupport
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the current slot uses specially-formatted data to drive the slot's gameplay.
        /// </summary>
        public bool IsPostSpinDataEnabled
        {
            get { return _bIsPostSpinDataEnabled; }
            set
            {
                // The flag is dropped unless HasPostSpinDataSupport is overridden to return true.
                _bIsPostSpinDataEnabled = (value && HasPostSpinDataSupport);
                PhantomLog.Debug("Slot Game - Setting Post Spin Data Submission [Enabled=" + _bIsPostSpinDataEnabled + "]");
            }
        }

        public bool HasExtendedBackgrounds
        {
            // Throws if SlotInfo has not been assigned.
            get { return SlotInfo.ExtendedBackgrounds; }
        }

        /// <summary>
        /// Gets the implementation of the SlotGameInterpreter interface used by the current SlotGame.
        /// </summary>
        public SlotGameInterpreter Interpreter
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets or sets the ISlotMathSeedProvider instance used be the SlotGame.
        /// </summary>
        public ISlotMathSeedProvider SlotMathSeedProvider
        {
            get
            {
                // Created lazily. Setting this to null makes the next read create a new default
                // provider.
                if (_slotMathSeedProvider == null)
                {
                    _slotMathSeedProvider = new DefaultSlotMathSeedProvider();
                }

                return _slotMathSeedProvider;
            }
            set
            {
                _slotMathSeedProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets the SlotSaveStateProvider instance used be the SlotGame.
        /// </summary>
        public SlotSaveStateProvider SaveStateProvider
        {
            get;
            set;
        }

        #endregion Properties

        /// <summary>
        /// Virtual function for use at the end of a spin to determine if a special award
        /// has been hit and should be awarded at the end of a spin.
        /// </summary>
        /// <returns>bool value stating whether this spin had a special award credited to it that will be awarded later</returns>
        public virtual bool HasSpecialAwardPending()
        {
            return false;
        }

        public virtual float GetYCoordForTheTopOfDashboard()
        {
            return 0;
        }

        public virtual PhantomRect GetWinMeterRect()
        {
            return new PhantomRect(0, 0, 1, 1);
        }

        public virtual void ApplyBetScaling(PhantomArrayList<long> newDenominations, long newDefaultBetPerLine)
        {

        }

        protected virtual void LoadDenominations(PhantomArrayList<long> denominations)
        {

        }

        /// <summary>
        /// The base returns 0. ValidateGetTotalBetAmountGivenLineBetIsActuallyANumber treats 0 as a
        /// sign that paylines were not set.
        /// </summary>
        public virtual long GetTotalBetAmountGivenLineBet(long m_iBetPerLine)
        {
            return 0;
        }

        protected void OnDisable()
        {
            Dispose();
        }

        /// <summary>
        /// Restores static defaults that a game may have changed, so the next game starts from
        /// them.
        /// </summary>
        protected virtual void Dispose()
        {
            WinningLineInfo.fDefaultAnimationDurationForSymbols = 1500;

            CONFIG_AntiCheatEnabled = true;
        }

        protected void OnDestroy()
        {
            OnDelayedCleanup();
        }

        /// <summary>
        /// Reads SlotInfo.Name, so SlotInfo must be set before the object is destroyed.
        /// </summary>
        protected virtual void OnDelayedCleanup()
        {
            PhantomLog.Debug("Destroying Game:  " + SlotInfo.Name);

            DeInitSlotAnalytics();

            pSlotCollectablesManager.OnSlotDestroy();
        }

        protected virtual void DeInitSlotAnalytics()
        {
            if (slotAnalytics != null)
            {
                slotAnalytics.DeInitSlotAnalytics();
            }
        }

        public virtual bool CollectablesEnabled()
        {
            return false;
        }

        /// <summary>
        /// To be called in Prelaunch before assets are loaded.
        /// </summary>
        /// <param name="collectablesManager"></param>
        public virtual void SetCollectablesManager(SGCollectablesManager collectablesManager)
        {
            if (CollectablesEnabled())
            {
                m_ClientCollectableManager = collectablesManager;
            }
        }

        /// <summary>
        /// Basically, the default Awake method, but I wanted them to have a specific spot to override.
        /// </summary>
        public virtual void InitializeGame()
        {
        }

        public override void Awake()
        {
            // Trackers are created after the base Awake, so base initialisation cannot see them.
            base.Awake();

            valueTracker_FreeSpins = new HydraValueTracker();
            valueTracker_BetPerLine = new HydraValueTracker();

            if (CollectablesEnabled() == false)
            {
                if (m_ClientCollectableManager != null)
                {
                    // Reads SlotInfo.Name, so SlotInfo must be assigned before Awake when a
                    // manager was set.
                    PhantomLog.Warning("A Collectables manager was found on " + SlotInfo.Name + " which has collectables disabled. Setting to Null Instance", this);
                }

                m_ClientCollectableManager = SGCollectablesManager.CreateNull();
            }
        }

        protected void ValidateGetTotalBetAmountGivenLineBetIsActuallyANumber()
        {
            // With the default bet per line of 5, a payline count of 0 gives a total of 0, which
            // triggers this warning.
            if (GetTotalBetAmountGivenLineBet(CONFIG_defaultBetPerLine) == 0)
            {
                PhantomLog.Warning("Number of Paylines is not being set in InitPreAssetVariables.");
            }
        }

        public void UseMersenneTwister()
        {
            // This swaps the shared random implementation, so every user of SDRandomSingleton is
            // affected. The seed should be set after this call.
            SDRandomSingleton.Instance.Implementation = new RandomMT19937();
        }

        public void DontUseMersenneTwister()
        {
            SDRandomSingleton.Instance.Implementation = new RandomDefault();
        }

        protected void InitializeRandomNumberGeneratorWithRandomSeed()
        {
            var randomImplementation = SDRandomSingleton.Instance;
            // The generator seeds itself from its own RandSeed value, so spins cannot be
            // reproduced unless the seed is recorded.
            randomImplementation.Seed(randomImplementation.RandSeed());
        }
    }
}
