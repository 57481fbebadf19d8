/*
 * Runs the win-celebration presentation for a slot game, driven by slot events. When payouts
 * start, it picks a celebration level from the win-to-bet ratio and a count-up band from the
 * win-per-line multiple. It then feeds the credits into a CreditAccumulator, starts that level's
 * textures, particles and samples, and plays bangup, counter-loop or free-spin audio. When the
 * payout finishes, it stops them. iCurrentCelebrationLevel and iBangupSampleIndex are set at
 * payout and read by the later stop calls. The Init and Add methods should run before events
 * arrive. Each frame, Update refreshes state and then the Draw methods render it.
 */
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Every per-level array here has 10 slots, indexed by the celebration level 0 to 9 that
    /// GetPayoutThreshold returns, so a level with a null slot simply shows nothing.
    /// </summary>
    public class HydraSlotCelebrations : HydraSlotCelebrationsManager
    {
        /// <summary>
        /// Times in this class are milliseconds, matching PhantomUtil.PhantomGetTimeMS, so this
        /// constant is one second in those units.
        /// </summary>
        public const float CONST_FLOAT_ONE_SECOND = 1000.0f;
        /// <summary>
        /// Celebration levels of the big-win tiers (indices into fThresholds).
        /// </summary>
        public const int CELEBRATION_LEVEL_BIG_WIN = 1;
        public const int CELEBRATION_LEVEL_SUPER_BIG_WIN = 2;
        public const int CELEBRATION_LEVEL_MEGA_BIG_WIN = 3;

        protected PhantomFont pFont_WinAmount;
        protected PhantomFont pFont_FS_WinAmount; 
        protected PhantomFont pFont_CelebrationCountup;
        
        protected PhantomSprite pSprite_WinAmount; 
        protected PhantomSprite pSprite_CelebrationCountup; 
        protected PhantomSprite pSprite_Timer;
        protected PhantomSprite pSprite_WinAmountControl;

        /// <summary>
        /// Per-level textures for the main area; each one fades in at payout and fades out when
        /// celebrations stop.
        /// </summary>
        protected PhantomSprite[] pSprite_MainAreaTexture = new PhantomSprite[10]; 
        /// <summary>
        /// Per-level particle systems for the main area, started at payout and optionally restarted
        /// after a delay by UpdateMainAreaParticleSystems.
        /// </summary>
        protected PhantomSprite[] pMainAreaAward_Sprite = new PhantomSprite[10]; 
        /// <summary>
        /// When true, GetBangupSampleIndex moves the chosen count-up band one step up or down,
        /// depending on the bet compared with the maximum total bet.
        /// </summary>
        private bool bAllowBangUpIndexToChangeBecauseOfBetLevel = true;
        
        /// <summary>
        /// Rect that each main texture is centred on; it is reapplied when a celebration starts and
        /// when free spins end.
        /// </summary>
        protected PhantomRect[] pRect_MainAreaTexture = new PhantomRect[10]; 

        /// <summary>
        /// Bangup samples, chosen by scaling iBangupSampleIndex proportionally onto this array's
        /// length, so the array can be shorter than the band table.
        /// </summary>
        protected PhantomSample[] pSamples_BaseCounters;
        /// <summary>
        /// Stingers, selected with the same proportional scaling as the bangup samples.
        /// </summary>
        protected PhantomSample[] pSamples_BaseStingers;

        protected PhantomSample pSample_CounterLoop;
        protected PhantomSample pSample_CounterLoopStinger;
        /// <summary>
        /// These controller sprites carry no visuals; they act as timers whose queued dummy actions
        /// keep ActionsComplete false while a count-up or stinger is still running.
        /// </summary>
        protected PhantomSprite pSprite_BaseCountersController;
        protected PhantomSprite pSprite_BaseStingersController;


        protected PhantomSample pSample_FreeSpinsMusic;
        protected PhantomSample pSample_FreeSpinsCounter;
        protected PhantomSample pSample_FreeSpinsStinger;
        protected PhantomSprite pSprite_FreeSpinMusicController;
        protected PhantomSprite pSprite_FreeSpinCounterController;
        protected PhantomSprite pSprite_FreeSpinStingerController;

        /// <summary>
        /// While one of these flags is set, UpdateFreeSpinMusicVolume copies the matching
        /// controller's fade level into the sample volume each frame.
        /// </summary>
        protected bool bFadingCountup = false;
        protected bool bFadingFSMusic = false;
        /// <summary>
        /// Volumes on the 0 to 100 scale, applied when the corresponding fade finishes.
        /// </summary>
        protected float fFinalFSCounterVolume = 0f;
        protected float fFinalFreeSpinVolume = 0f;
        /// <summary>
        /// Duration of the last count-up passed to AddToAccumulator; 0 means an instant add, which
        /// blocks bangup playback and skips the bangup fade-out at stop.
        /// </summary>
        protected float fCurrentCountUpDuration = 0f;
        /// <summary>
        /// Selects which rule CanResetAccumulatorOnSpinStarted uses: the stored free-spin flag when
        /// false, or the spin event's own free-spin flag when true.
        /// </summary>
        private bool bResetWinAmountListensToSlotEventSpinStarted = false;
        protected SlotCounterLoop m_pSlotCounterLoop;
        protected CreditAccumulator m_Accumulator_winAmount;
        public bool bInstaSpinsEnabled = false;
        protected bool m_bShowWinAsCash;
        /// <summary>
        /// Bet per line from the latest SPIN_STARTED event; it is the divisor for the win multiple
        /// and drives the under-100 flag used in the credit strings.
        /// </summary>
        protected long m_iBetPerLine;
        private long m_iTotalBetAmount;

        private long m_iMaxTotalBetAmount; 
        /// <summary>
        /// Credits already counted up through DoPrePayCountup; the next payout subtracts them so
        /// they are not added twice.
        /// </summary>
        protected long lPrePayOffset;
        protected bool m_bDoingFreeSpins;

        private float m_fFreeSpinMusicFadeInDuration = 1000f;
        private float m_fFreeSpinVolumeDuringCountup = 100f;
        private int m_iFreeSpinFadeVolumeDuringBangup = 100;

        private float _fFreeSpinsCounterFadeInDuration = 50f;
        private float _fFreeSpinsMusicFadeOutDuration = 500f;

        private bool bShowCelebrations = true;
        /// <summary>
        /// Set at every payout by GetPayoutThreshold; the stop methods read the value from the last
        /// payout, so it must stay within 0 to 9.
        /// </summary>
        protected int iCurrentCelebrationLevel = 0;
        
        protected PhantomSprite[] pWinMeterAward_Sprite = new PhantomSprite[10]; 
        protected bool bWinMeterCelebrationActive = true;

        protected PhantomSprite[] pWinTypeExclamation_Sprite = new PhantomSprite[10]; 
        private bool _bWinTypeExclamationSamplesEnabled = true;
        protected PhantomSample[] samples_WinTypeExclamation = new PhantomSample[10]; 

        /// <summary>
        /// Rects indexed by CelebrationAreaRect values; InitCoords fills six placeholder entries so
        /// the indexer assignments in the Init methods have a slot to write to.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_CelebrationRects = new PhantomArrayList<PhantomRect>();
       
        /// <summary>
        /// Win-to-bet ratio boundaries compared in ascending order by GetPayoutThreshold;
        /// SetThreshold writes them by index.
        /// </summary>
        protected float[] fThresholds = new float[10]; 
        /// <summary>
        /// Count-up band currently in use, an index into iWinAmounts and fCountupDurations; it
        /// stays -1 until GetCountupDuration first runs.
        /// </summary>
        protected int iBangupSampleIndex = -1;
        /// <summary>
        /// Ascending lower bounds of the win multiple (win divided by bet per line); band i is
        /// chosen when the multiple strictly exceeds iWinAmounts[i]. The default table has 18
        /// bands.
        /// </summary>
        protected int[] iWinAmounts = new int[] { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 10000000 };
        
        /// <summary>
        /// Count-up time in ms for each band, matched by position to iWinAmounts; for example, band
        /// 4 (multiple above 33) counts up for 1500 ms.
        /// </summary>
        protected float[] fCountupDurations = new float[] { 0, 450, 900, 1200, 1500, 2400, 2800, 3500, 3700, 5400, 6800, 9800, 15500, 22250, 28000, 34000, 39500, 48000 };

        protected PhantomSprite[] pSprite_ParticleLoopController = new PhantomSprite[10];
        protected PhantomSample[] pSample_ParticleLoopSamples = new PhantomSample[10];
        /// <summary>
        /// When set for a level, its particle system restarts after fParticleSystemDelayDuration
        /// each time the loop controller's queue empties.
        /// </summary>
        protected bool[] bDoesParticleSystemLoopWithDelay = new bool[10];
        /// <summary>
        /// True from the moment a level's particles start until StopWinMeterCelebrations; the
        /// delayed-loop restart only fires while this is true.
        /// </summary>
        protected bool[] bIsParticleSystemAnimating = new bool[10];
        protected float[] fParticleSystemDelayDuration = new float[10];
        /// <summary>
        /// Per level, whether StopCelebrations also fades out that level's particle loop sample.
        /// </summary>
        private bool[] bForceStopLoopingParticleSample = new bool[10];
        /// <summary>
        /// When true, the bangup sample is faded out at stop only while the accumulator is still
        /// counting, so a finished count-up lets the sample play out.
        /// </summary>
        protected bool playTrailingAudioForBangups;
        /// <summary>
        /// Fade-out time in ms applied to the bangup sample when the credit counter loop stops.
        /// </summary>
        protected float fBangupFadeOutDuration = 150f;
        protected bool bUsesCounterLoop;
        protected bool bDoesBangupLoop;

        /// <summary>
        /// Cleared by PlayCelebrationSample and set once a stinger is queued, which limits the base
        /// game to one stinger per payout.
        /// </summary>
        private bool _bHasStingerPlayed = false;
        private bool _bShouldPlayStinger = true;
        /// <summary>
        /// Scale pulse applied to the win amount sprite, and only while bPulsing is true.
        /// </summary>
        protected PhantomSineScaleModifier pSinScaleMod;
        protected bool bPulsing = false;

        public HydraSlotCelebrations(bool showingCash)
        {
            // The virtual listener registration runs before InitVariables, so the handlers exist
            // before any of the sprites or the accumulator are created.
            AddSlotEventListeners();
            m_bShowWinAsCash = showingCash;

            InitVariables();
        }

        public float FreeSpinMusicFadeInDuration
        {
            get { return m_fFreeSpinMusicFadeInDuration; }
        }

        public float FreeSpinVolumeDuringCountup
        {
            get
            {
                return m_fFreeSpinVolumeDuringCountup;
            }
            set
            {
                m_fFreeSpinVolumeDuringCountup = value;
            }
        }

        public int FreeSpinFadeVolumeDuringBangup
        {
            get
            {
                return m_iFreeSpinFadeVolumeDuringBangup;
            }
            set
            {
                m_iFreeSpinFadeVolumeDuringBangup = value;
            }
        }

        /* Unlike the regular Music Fade in/out Durations, which is defined by the user, these variables are only used within this script.
         * These control how the actual music is faded in/out when a bangup occurs, and the fade speed of the countup sample itself,
         * so using it in multiple games, with diverse countup timings, the rate of fade can be controlled throughout all games.
         */
        public float fFreeSpinsCounterFadeInDuration
        {
            get
            {
                return _fFreeSpinsCounterFadeInDuration;
            }
            set
            {
                _fFreeSpinsCounterFadeInDuration = value;
            }
        }

        public float fFreeSpinsMusicFadeOutDuration
        {
            get
            {
                return _fFreeSpinsMusicFadeOutDuration;
            }
            set
            {
                _fFreeSpinsMusicFadeOutDuration = value;
            }
        }

        public virtual bool WinTypeExclamationSamplesEnabled
        {
            get
            {
                return _bWinTypeExclamationSamplesEnabled;
            }
            set
            {
                _bWinTypeExclamationSamplesEnabled = value;
            }
        }

        // Generally, this is meant to mute the stinger that plays at the end of the countup, because it weirdly loops sometimes.
        public bool ShouldPlayStinger
        {
            get
            {
                return _bShouldPlayStinger;
            }
            set
            {
                _bShouldPlayStinger = value;
            }
        }

        /// <summary>
        /// Read and set by StopCreditCounterLoop and reset by PlayCelebrationSample to gate the
        /// base-game stinger.
        /// </summary>
        protected bool HasStingerPlayed
        {
            get
            {
                return _bHasStingerPlayed;
            }
            set
            {
                _bHasStingerPlayed = value;
            }
        }

        public void SetBangupFadeOutDuration(float fDuration)
        {
            fBangupFadeOutDuration = fDuration;
        }

        public float GetBangupFadeOutDuration()
        {
            return fBangupFadeOutDuration;
        }

        /// <summary>
        /// This method sets the modifier that creates the pulsing countup string effect in the middle of the screen
        /// </summary>
        /// <param name="fWaveCycleTime">Overall the amount of time it will take the pulse to go from that top of the pulse,
        /// down to the bottom, back to the start</param>
        /// <param name="fLowScale">The scale of the font when its at the bottom of the pulse (generally 1)</param>
        /// <param name="fHighScale">The scale of the font when its at the top of the pulse.
        /// Generally 1 + fBangupFontScale - the Yaml value. Using the Yaml value at the top of the pulse keeps font well within bounds</param>
        public void SetSinScaleModifier(float fWaveCycleTime, float fLowScale, float fHighScale)
        {
            // A new modifier replaces any previous one; the arguments go to the constructor with
            // the high scale before the low scale, and StartPulse resets it.
            pSinScaleMod = new PhantomSineScaleModifier(fWaveCycleTime, fHighScale, fLowScale);
        }

        /// <summary>
        /// Five event types share HandleSlotEvent, which ignores PAYOUT and FINISHED_LOADING.
        /// Free-spin start and end have their own handlers.
        /// </summary>
        public override void AddSlotEventListeners()
        {   
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, HandleSlotEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleSlotEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleSlotEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSlotEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
        }

        /// <summary>
        /// Unregisters exactly the delegates added in AddSlotEventListeners, so the two lists must
        /// be kept in step.
        /// </summary>
        public override void RemoveSlotEventListeners()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, HandleSlotEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleSlotEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleSlotEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSlotEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
        }

        protected virtual void InitVariables()
        {
            // InitCoords must run first because the font and texture Init methods write into the
            // rect list it creates.
            InitCoords();
            InitThresholdLevels();
            // The accumulator is given the win amount sprite's current value at this point, before
            // InitWinFonts assigns that sprite.
            this.m_Accumulator_winAmount = new CreditAccumulator(this.pSprite_WinAmount);
            m_pSlotCounterLoop = new SlotCounterLoop();
            bShowCelebrations = true;
            m_bDoingFreeSpins = false;
            this.pSprite_Timer = new PhantomSprite();
            this.pSprite_WinAmountControl = new PhantomSprite();
            // The control sprite starts fully opaque; DrawWinMeterCelebrations copies its fade
            // onto the win amount sprite every frame.
            this.pSprite_WinAmountControl.SetFadeLevel(1f);
        }

        protected virtual void InitThresholdLevels()
        {
            // Levels 1 through 8 start at float.MaxValue, so no ratio reaches them until
            // configured; indices 0 and 9 keep the array's default 0.
            for (int i = 1; i < 9; ++i)
            {
                SetThreshold(i, float.MaxValue);
            }
        }

        public virtual void SetThreshold(int iCelebLevel, float fThreshold)
        {
            // There is no bounds check: an index outside 0 to 9 throws IndexOutOfRangeException.
            fThresholds[iCelebLevel] = fThreshold;
        }

        public void SetThreshold(SlotCelebrationLevels eCelebLevel, float fThreshold)
        {
            SetThreshold((int)eCelebLevel, fThreshold);
        }

        /// <summary>
        /// Sets the thresholds of levels 0 up to the length of the array.
        /// </summary>
        public virtual void SetThresholds(float[] fThresholdValues)
        {
            // Writes from index 0 upward, so a shorter array leaves the higher thresholds
            // unchanged and an array longer than 10 throws.
            for (int i = 0; i < fThresholdValues.Length; i++)
            {
                SetThreshold(i, fThresholdValues[i]);
            }
        }

        public virtual void SetPlayTrailingAudioForBangups(bool playTrailingAudio)
        {
            playTrailingAudioForBangups = playTrailingAudio;
        }

        public virtual void InitFreeSpinSamples(PhantomSample pSample_FSMusic,
            PhantomSample pSample_Bangup = null,
            PhantomSample pSample_Stinger = null)
        {
            // Any of the three samples may be null; every later use checks for null before
            // touching them.
            pSample_FreeSpinsMusic = pSample_FSMusic;
            pSample_FreeSpinsCounter = pSample_Bangup;
            pSample_FreeSpinsStinger = pSample_Stinger;

            // These controllers must exist for free-spin fades to run; without them the fade
            // methods only record the target volume.
            pSprite_FreeSpinMusicController = new PhantomSprite();
            pSprite_FreeSpinCounterController = new PhantomSprite();
            pSprite_FreeSpinStingerController = new PhantomSprite();
        }

        // Pass a list of the samples used for the 9 levels (NULL for those without a bangup or you want the stinger to handle it)
        public virtual void InitBaseSamples(PhantomSample[] pSamples_Bangups, PhantomSample[] pSamples_Stingers = null)
        {
            this.pSamples_BaseCounters = pSamples_Bangups;
            this.pSamples_BaseStingers = pSamples_Stingers;

            // Creating the controllers here is what enables the base-game branch of
            // StopCreditCounterLoop and the timing in PlayCelebrationSample.
            pSprite_BaseCountersController = new PhantomSprite();
            pSprite_BaseStingersController = new PhantomSprite();
        }

        public virtual void SetWinAmountsAndCountupDurations(int[] iWinAmounts, float[] fCountupDurations)
        {
            // Null arguments keep the current table, so the two tables can be replaced
            // independently.
            if (iWinAmounts != null)
            {
                this.iWinAmounts = iWinAmounts;
            }
            if (fCountupDurations != null)
            {
                this.fCountupDurations = fCountupDurations;
            }

            // Align Win Amounts and Countup Durations
            if (this.fCountupDurations.Length != this.iWinAmounts.Length)
                PhantomLog.Debug("ERROR: Countup Durations and Win Amounts arrays must be the same length");
        }

        public virtual void SetFreeSpinsMusic(PhantomSample pSample_FSMusic)
        {
            pSample_FreeSpinsMusic = pSample_FSMusic;
        }

        public virtual void SetFreeSpinsCounter(PhantomSample pSample_Bangup)
        {
            pSample_FreeSpinsCounter = pSample_Bangup;
        }

        public virtual void SetFreeSpinStinger(PhantomSample pSample_Input)
        {
            pSample_FreeSpinsStinger = pSample_Input;
        }

        /// <summary>
        /// Both rects are stored even when both fonts are null; in that case no win amount sprite
        /// is created.
        /// </summary>
        public virtual void InitWinFonts(PhantomFont pWinFont, PhantomFont pFSWinFont, PhantomRect pRect_WinFont, PhantomRect pRect_FSWinFont)
        {
            pFont_WinAmount = pWinFont;
            pFont_FS_WinAmount = pFSWinFont;

            this.pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT] = pRect_WinFont;
            this.pList_CelebrationRects[(int)CelebrationAreaRect.FREE_SPIN_WIN_AMOUNT] = pRect_FSWinFont;

            if (pFont_WinAmount != null)
            {
                pSprite_WinAmount = new PhantomSprite(string.Empty, pFont_WinAmount);
                this.pSprite_WinAmount.SetMidPosition(pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT].Center());
                this.pSprite_WinAmount.SetDrawWithinWidth(pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT].w);
                pSprite_WinAmount.SetFadeLevel(1f);
            }
            else if (pFont_FS_WinAmount != null)
            {
                pSprite_WinAmount = new PhantomSprite(string.Empty, pFont_FS_WinAmount);
                this.pSprite_WinAmount.SetMidPosition(pList_CelebrationRects.At((int)CelebrationAreaRect.WIN_AMOUNT).Center());
                this.pSprite_WinAmount.SetDrawWithinWidth(pList_CelebrationRects.At((int)CelebrationAreaRect.WIN_AMOUNT).w);
                pSprite_WinAmount.SetFadeLevel(1f);
            }
        }

        public virtual void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
        {
            pFont_CelebrationCountup = pCountupFont;
            this.pList_CelebrationRects[(int)CelebrationAreaRect.CELEBRATION_COUNTUP] = pRect;

            if (pFont_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup = new PhantomSprite(string.Empty, pFont_CelebrationCountup);
                this.pSprite_CelebrationCountup.SetMidPosition(pList_CelebrationRects[(int)CelebrationAreaRect.CELEBRATION_COUNTUP].Center());
                this.pSprite_CelebrationCountup.SetDrawWithinWidth(pList_CelebrationRects[(int)CelebrationAreaRect.CELEBRATION_COUNTUP].w);
                // The count-up text starts invisible and only appears when HandleMainAreaTextures
                // fades it in at payout.
                pSprite_CelebrationCountup.SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Change the normal Win font and the rect it draws to at anytime.
        /// </summary>
        /// <param name="pFont_Win"></param>
        /// <param name="pRect"></param>
        public virtual void SetWinFontInfo(PhantomFont pFont_Win, PhantomRect pRect)
        {
            if (pFont_Win != null)
            {
                pFont_WinAmount = pFont_Win;
            }

            // The rect is only stored here; the sprite is moved onto it later by
            // HandleFreeSpinsEnded, and this method expects the win amount sprite to exist.
            this.pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT] = pRect;
            pSprite_WinAmount.SetFont(pFont_WinAmount);
        }

        /// <summary>
        /// Change the Free Spin Win font and the rect it draws to at anytime.
        /// </summary>
        /// <param name="pFont_FSWin"></param>
        /// <param name="pRect"></param>
        public virtual void SetFSWinFont(PhantomFont pFont_FSWin, PhantomRect pRect)
        {
            if (pFont_FSWin != null)
            {
                pFont_FS_WinAmount = pFont_FSWin;
            }

            this.pList_CelebrationRects[(int)CelebrationAreaRect.FREE_SPIN_WIN_AMOUNT] = pRect;

            // Outside free spins the font is only stored, and HandleFreeSpinsStarted applies it
            // when free spins begin.
            if (pFont_FS_WinAmount != null && pSprite_WinAmount != null && m_bDoingFreeSpins)
            {
                pSprite_WinAmount.SetFont(pFont_FS_WinAmount);
            }
        }

        // Pass a particle system for each celebration level.
        public virtual void AddWinMeterParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
        {
            // The centred position is provisional, because HandleWinMeterCelebrations moves the
            // sprite onto the win amount position at payout.
            this.pWinMeterAward_Sprite[celebrationLevel] = new PhantomSprite(pParticle);
            pWinMeterAward_Sprite[celebrationLevel].SetMidPosition(.5f, .5f);
        }

        // Pass a particle system for each celebration level.
        public virtual void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
        {
            this.pMainAreaAward_Sprite[celebrationLevel] = new PhantomSprite(pParticle);
            pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(.5f, .5f);

            // Resets the loop controller and delay to 0, so
            // SetMainAreaParticleSystemToLoopWithDelay should be called after this method for the
            // delay to survive.
            pSprite_ParticleLoopController[celebrationLevel] = new PhantomSprite();
            bIsParticleSystemAnimating[celebrationLevel] = false;
            fParticleSystemDelayDuration[celebrationLevel] = 0f;
        }

        // Pass a texture for each celebration level.
        public virtual void AddMainTexture(PhantomTexture pTexture, int celebrationLevel, PhantomRect pRect)
        {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
            // The texture starts hidden at fade 0 and is faded in by HandleMainAreaTextures.
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTexture);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0f);
            
        }

        // Pass a sample for each celebration level.
        public virtual void SetWinExclamationSample(PhantomSample sample, int iCelebrationLevel)
        {
            samples_WinTypeExclamation[iCelebrationLevel] = sample;
        }

        // Pass a particle system for each celebration level.
        public virtual void SetWinExclamationParticleSystem(PhantomParticleSystem pParticle, int iCelebrationLevel)
        {
            pWinTypeExclamation_Sprite[iCelebrationLevel] = new PhantomSprite(pParticle);
            pWinTypeExclamation_Sprite[iCelebrationLevel].SetMidPosition(.5f, .5f);
        }

        protected virtual void InitCoords()
        {
            // Six zeroed rects, one per CelebrationAreaRect slot; any enum value at 6 or above
            // would fall outside this list.
            this.pList_CelebrationRects = new PhantomArrayList<PhantomRect>();
            for (int i = 0; i < 6; i++)
            {
                this.pList_CelebrationRects.Add(new PhantomRect(0f, 0f, 0f, 0f));
            }
        }

        public void SetBetPerLine(long LBet)
        {
            m_iBetPerLine = LBet;
        }

        public override void Update()
        {
            // Sprites are updated before UpdateWinAmount writes new text, so that text is drawn on
            // the next Draw.
            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.Update();
            }
            if (pSprite_WinAmount != null)
            {
                pSprite_WinAmount.Update();
            }

            // Text is refreshed from the accumulator's current value; the accumulator itself only
            // advances when UpdateAccumulator is called.
            UpdateWinAmount();

            UpdateMainAreaParticleSystems();

            for (int i = 0; i < 10; ++i)
            {
                if (pSprite_MainAreaTexture[i] != null)
                {
                    pSprite_MainAreaTexture[i].Update();
                }
                
                if (pWinMeterAward_Sprite[i] != null)
                {
                    pWinMeterAward_Sprite[i].Update();
                }
                
                if (pWinTypeExclamation_Sprite[i] != null)
                {
                    pWinTypeExclamation_Sprite[i].Update();
                }
            }

            // The counter loop is updated every frame so it can keep its beat timing and stinger
            // between loops.
            if (m_pSlotCounterLoop != null)
                m_pSlotCounterLoop.Update();

            if (pSprite_Timer != null)
                pSprite_Timer.Update();

            if (pSprite_BaseCountersController != null)
            {
                pSprite_BaseCountersController.Update();
            }
            if (pSprite_BaseStingersController != null)
            {
                pSprite_BaseStingersController.Update();
            }

            if (pSprite_FreeSpinMusicController != null)
            {
                pSprite_FreeSpinMusicController.Update();
            }
            if (pSprite_FreeSpinCounterController != null)
            {
                pSprite_FreeSpinCounterController.Update();
            }

            if (pSprite_FreeSpinStingerController != null)
            {
                pSprite_FreeSpinStingerController.Update();
            }

            // Volume is recomputed only after the controllers have advanced this frame, so the
            // volume follows the latest fade level.
            if (pSprite_FreeSpinCounterController != null || pSprite_FreeSpinMusicController != null)
            {
                UpdateFreeSpinMusicVolume();
            }

            // Expects the control sprite created in InitVariables to exist.
            pSprite_WinAmountControl.Update();
        }

        /// <summary>
        /// Turns the controller fade level into a sample volume: a controller at fade 0.35 sets the
        /// volume to 35. When the controller's queue is empty, the volume snaps to the stored final
        /// value and the fading flag clears.
        /// </summary>
        protected void UpdateFreeSpinMusicVolume()
        {
            float fFadeLevel = 0f;
            if (bFadingCountup)
            {
                if (pSprite_FreeSpinCounterController != null && !pSprite_FreeSpinCounterController.ActionsComplete())
                {
                    fFadeLevel = (pSprite_FreeSpinCounterController.GetFadeLevel()) * 100f;
                    // Values at or below zero clamp to 0, so the sample volume never goes
                    // negative.
                    if (fFadeLevel <= 0f)
                    {
                        fFadeLevel = 0f;
                    }
                    if (pSample_FreeSpinsCounter != null)
                    {
                        pSample_FreeSpinsCounter.SetVolume(fFadeLevel);
                    }
                }
                else
                {
                    bFadingCountup = false;
                    if (pSample_FreeSpinsCounter != null)
                        pSample_FreeSpinsCounter.SetVolume(fFinalFSCounterVolume);
                }
            }

            if (bFadingFSMusic)
            {
                if (pSprite_FreeSpinMusicController != null && !pSprite_FreeSpinMusicController.ActionsComplete())
                {
                    fFadeLevel = (pSprite_FreeSpinMusicController.GetFadeLevel()) * 100f;
                    if (fFadeLevel <= 0f)
                    {
                        fFadeLevel = 0f;
                    }
                    if (pSample_FreeSpinsMusic != null)
                    {
                        pSample_FreeSpinsMusic.SetVolume(fFadeLevel);
                    }
                }
                else
                {
                    bFadingFSMusic = false;
                    if (pSample_FreeSpinsMusic != null)
                        pSample_FreeSpinsMusic.SetVolume(fFinalFreeSpinVolume);
                }
            }
        }

        public void FadeInFreeSpinMusicWithDelay(float fTime, float fFadeInDuration, bool bClearActionsQueue)
        {
            // The target is set even when no controller exists, and it is only applied through
            // UpdateFreeSpinMusicVolume.
            fFinalFreeSpinVolume = 100f;
            if (pSprite_FreeSpinMusicController != null)
            {
                bFadingFSMusic = true;
                if (bClearActionsQueue)
                {
                    pSprite_FreeSpinMusicController.ClearActionsQueue();
                }
                // The fade starts from the current level, and its duration is scaled by the
                // distance left: from 0.4 with 1000 ms, it fades to 1 over 600 ms.
                pSprite_FreeSpinMusicController.QueueFade(fTime, pSprite_FreeSpinMusicController.GetFadeLevel(), 1f, fFadeInDuration * (1f - pSprite_FreeSpinMusicController.GetFadeLevel()));
            }
        }

        public void FadeInFreeSpinMusic()
        {
            // Uses the configured fade-in duration, which defaults to 1000 ms.
            FadeInFreeSpinMusic(m_fFreeSpinMusicFadeInDuration);
        }

        // Input in MS, fades to 1f.
        public void FadeInFreeSpinMusic(float fFadeInDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            FadeInFreeSpinMusicWithDelay(fTime, fFadeInDuration, true);
        }

        public virtual void FadeOutFreeSpinMusicWithDelay(float fTime, float fFadeOutDuration, int endingVolume, bool bClearActionsQueue)
        {
            // endingVolume is on the 0 to 100 scale and becomes the volume applied when the fade
            // completes.
            fFinalFreeSpinVolume = (float)endingVolume;
            if (pSprite_FreeSpinMusicController != null)
            {
                bFadingFSMusic = true;
                if (bClearActionsQueue)
                {
                    pSprite_FreeSpinMusicController.ClearActionsQueue();
                }
                // Always fades from 1 regardless of the current level: an endingVolume of 30 fades
                // from 1 to 0.3 and then settles at volume 30.
                pSprite_FreeSpinMusicController.QueueFade(fTime, 1f, ((float)endingVolume / 100f), fFadeOutDuration);
            }
        }

        /// <summary>
        /// Starts immediately and clears any queued music fades first.
        /// </summary>
        public void FadeOutFreeSpinMusic(float fFadeOutDuration, int endingVolume = 0)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            FadeOutFreeSpinMusicWithDelay(fTime, fFadeOutDuration, endingVolume, true);
        }

        public void FadeInFreeSpinMusicCounter(float fFadeInDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // The counter fade always clears the queue, unlike the music fade, where clearing the
            // queue is optional.
            fFinalFSCounterVolume = 100f;
            if (pSprite_FreeSpinCounterController != null)
            {
                bFadingCountup = true;
                pSprite_FreeSpinCounterController.ClearActionsQueue();
                // Uses the same remaining-distance scaling as the music fade-in, so a counter
                // already at full fade gets a zero-length fade.
                pSprite_FreeSpinCounterController.QueueFade(fTime, pSprite_FreeSpinCounterController.GetFadeLevel(), 1f, fFadeInDuration * (1f - pSprite_FreeSpinCounterController.GetFadeLevel()));
            }
        }

        public void FadeOutFreeSpinMusicCounter(float fFadeOutDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            fFinalFSCounterVolume = 0f;
            if (pSprite_FreeSpinCounterController != null)
            {
                bFadingCountup = true;
                pSprite_FreeSpinCounterController.ClearActionsQueue();
                // Always fades from 1 to 0, regardless of where an interrupted fade-in had
                // reached.
                pSprite_FreeSpinCounterController.QueueFade(fTime, 1f, 0f, fFadeOutDuration);
            }
        }

        public void SetWinAmountFadeLevel(float fadeLevel)
        {
            // This sets the control sprite rather than the text sprite, because drawing copies the
            // control sprite's fade onto the text.
            this.pSprite_WinAmountControl.SetFadeLevel(fadeLevel);
        }

        public void QueueFadeWinAmount(float startTime, float startFade, float endFade, float duration)
        {
            this.pSprite_WinAmountControl.QueueFade(startTime, startFade, endFade, duration);
        }

        protected virtual void UpdateMainAreaParticleSystems()
        {
            // Every slot's sprite and loop controller is advanced, not only the current level's.
            int i = 0;
            for (i = 0; i < 10; ++i)
            {
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].Update();
                    
                    if (pSprite_ParticleLoopController[i] != null)
                    {
                        pSprite_ParticleLoopController[i].Update();
                        // Particle System is set to loop w/ a delay
                        if (bDoesParticleSystemLoopWithDelay[i] && bIsParticleSystemAnimating[i] && pSprite_ParticleLoopController[i].ActionsComplete())
                        {
                            // When the delay timer empties while particles are animating,
                            // HandleMainAreaParticles restarts the current level's particles and
                            // queues another delay, which forms the loop.
                            HandleMainAreaParticles();
                        }
                    }
                }
            }
        }

        protected virtual void DrawMainAreaParticleSystems()
        {
            for (int i = 0; i < 10; ++i)
            {
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].Draw();
                }
            }
        }

        public virtual bool IsWinAmountAdjusting()
        {
            // True while the accumulator is still counting toward its target;
            // StopCreditCounterLoop uses this to decide whether to fade the bangup sample.
            return m_Accumulator_winAmount.IsAdjusting();
        }

        /// <summary>
        /// This is the only place the accumulator is advanced, so the owner must call it each frame
        /// for the count-up to progress.
        /// </summary>
        public virtual void UpdateAccumulator()
        {
            m_Accumulator_winAmount.Update();
        }

        protected virtual void UpdateWinAmount()
        {
            if (pSprite_CelebrationCountup != null)
            {
                // Both texts show the same accumulator value in penny denomination; the under-100
                // test on the bet per line selects one of the string options.
                pSprite_CelebrationCountup.SetText(PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(),
                    SlotMachineDenominations.PENNY, m_bShowWinAsCash, false, (m_iBetPerLine < 100L), m_iBetPerLine));
            }
            if (pSprite_WinAmount != null)
            {
                pSprite_WinAmount.SetText(PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(),
                    SlotMachineDenominations.PENNY, m_bShowWinAsCash, false, (m_iBetPerLine < 100L), m_iBetPerLine));
            }

            // The pulse scales only the win amount sprite, not the count-up text.
            if (pSinScaleMod != null && pSprite_WinAmount != null && bPulsing == true)
            {
                pSinScaleMod.Update(pSprite_WinAmount);
            }
        }

        public virtual void ResetWinAmount()
        {
            // Sets the displayed win back through the accumulator; the pre-pay offset is cleared
            // separately by ResetWinOffset.
            this.m_Accumulator_winAmount.Reset();
        }


        public void ResetWinOffset()
        {
            lPrePayOffset = 0;
        }

        protected virtual void SetDoingFreeSpins(bool doingFreeSpins)
        {
            m_bDoingFreeSpins = doingFreeSpins;
        }

        // Main Area Celebrations are ALWAYS present after payout, so they are not based on isPlayers or not.
        public override void DrawMainAreaCelebrations()
        {
            // Textures and exclamations are drawn first, then the count-up text over them, and the
            // main particle systems last, on top.
            for (int i = 0; i < 10; ++i)
            {
                if (pSprite_MainAreaTexture[i] != null)
                {
                    pSprite_MainAreaTexture[i].Draw();
                }
                if (pWinTypeExclamation_Sprite[i] != null)
                {
                    pWinTypeExclamation_Sprite[i].Draw();
                }
            }

            if (pSprite_CelebrationCountup != null)
                pSprite_CelebrationCountup.Draw();

            DrawMainAreaParticleSystems();
        }

        public override void DrawWinMeterCelebrations()
        {
            for (int i = 0; i < 10; ++i)
            {
                // Win Meter celebration is drawn whether Regular Payout or Celebration Countup
                if (pWinMeterAward_Sprite[i] != null)
                {
                    pWinMeterAward_Sprite[i].Draw();
                }                
            }

            if (pSprite_WinAmount != null)
            {
                // The text sprite's own fade is overwritten with the control sprite's fade each
                // frame, so fades set directly on the text only last until the next draw.
                pSprite_WinAmount.SetFadeLevel(pSprite_WinAmountControl.GetFadeLevel());
                pSprite_WinAmount.Draw();
            }
        }

        protected override void HandleSlotEvent(SlotEvent e)
        {
            switch (e.eventType)
            {
                case SlotEventTypes.PAYOUT:
                    {
                        break;
                    }
                case SlotEventTypes.START_PAYOUTS:
                    {
                        SlotEventStartPayouts castedEvent = (SlotEventStartPayouts)e;

                        // gameType is always -1 from this path, and the base HandleSlotPaidOut
                        // ignores it.
                        HandleSlotPaidOut(-1, castedEvent.creditsPaid, castedEvent.creditsBet, (SlotMachineDenominations)castedEvent.denom,
                            castedEvent.bDreamWorldOdds, castedEvent.bDoingFreeSpins, castedEvent.bPaidForSpin);


                        break;
                    }
                case SlotEventTypes.FINISHED_PAYOUT:
                    {
                        // Ends every celebration of the last payout, using the level stored when
                        // that payout began.
                        StopCelebrations();
                        break;
                    }
                case SlotEventTypes.SPIN_STARTED:
                    {
                        SlotEventSpinStarted spinStarted = (SlotEventSpinStarted)e;
                        // The bet figures are captured before any payout in this spin, because the
                        // band and threshold calculations at payout depend on them.
                        m_iBetPerLine = spinStarted.creditsPerLine;
                        m_iTotalBetAmount = spinStarted.totalBetAmount;
                        m_iMaxTotalBetAmount = spinStarted.totalMaxBetAmount;
                        
                        if (CanResetAccumulatorOnSpinStarted(spinStarted))
                        {
                            m_Accumulator_winAmount.Reset();
                        }

                        // A virtual hook that does nothing in this class.
                        StopNonCounterLoopSounds();

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private bool CanResetAccumulatorOnSpinStarted(SlotEventSpinStarted seSpinStarted)
        {
            // With the flag off, the win resets on any spin outside free spins as tracked here;
            // with it on, the spin event decides, resetting unless it marks itself a free spin.
            return !this.bResetWinAmountListensToSlotEventSpinStarted && !m_bDoingFreeSpins ||
                this.bResetWinAmountListensToSlotEventSpinStarted && !seSpinStarted.bFreeSpin;
        }

        protected virtual void HandleFreeSpinsStarted(SlotEvent e)
        {
            SlotEventFreeSpinsStarted castedEvent = (SlotEventFreeSpinsStarted)e;
            SetDoingFreeSpins(true);
            // The free-spin win offset is added instantly (duration 0) so the meter starts from
            // the amount already won.
            AddToAccumulator(castedEvent.iFreeSpinWinOffset, 0f, PhantomUtil.PhantomGetTimeMS());

            if (pSprite_WinAmount != null)
            {
                if (pFont_FS_WinAmount != null)
                {
                    pSprite_WinAmount.SetFont(pFont_FS_WinAmount);
                    pSprite_WinAmount.SetFadeLevel(1f);
                }
                // The sprite moves to the free-spin rect even when no free-spin font is set.
                this.pSprite_WinAmount.SetMidPosition(this.pList_CelebrationRects[(int)CelebrationAreaRect.FREE_SPIN_WIN_AMOUNT].Center());
                this.pSprite_WinAmount.SetDrawWithinWidth(this.pList_CelebrationRects[(int)CelebrationAreaRect.FREE_SPIN_WIN_AMOUNT].w);
            }
        }

        protected virtual void HandleFreeSpinsEnded(SlotEvent e)
        {
            SetDoingFreeSpins(false);

            if (pSprite_WinAmount != null)
            {
                if (pFont_WinAmount != null)
                {
                    pSprite_WinAmount.SetFont(pFont_WinAmount);
                }
                else
                {
                    // Without a normal font the text is hidden, although DrawWinMeterCelebrations
                    // later reapplies the control sprite's fade.
                    pSprite_WinAmount.SetFadeLevel(0f);
                }
                this.pSprite_WinAmount.SetMidPosition(this.pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT].Center());


                this.pSprite_WinAmount.SetDrawWithinWidth(this.pList_CelebrationRects[(int)CelebrationAreaRect.WIN_AMOUNT].w); 
            }

            if (pFont_CelebrationCountup != null)
            {
                // Recentres the count-up text on rect slot 4.
                this.pSprite_CelebrationCountup.SetMidPosition(this.pList_CelebrationRects[4].Center());
            }

            for (int i = 0; i < 10; ++i)
            {
                if (pSprite_MainAreaTexture[i] != null)
                {
                    // Resets each texture to its own rect, since free spins may have moved it.
                    pSprite_MainAreaTexture[i].SetMidPosition(pRect_MainAreaTexture[i].Center());
                }
            }
        }

        public void DoPrePayCountup(long lCredits, float fDuration, float fStartTime)
        {
            // The offset accumulates across calls: prepaying 200 and then a payout of 1000 makes
            // the payout add only 800.
            this.lPrePayOffset += lCredits;
            AddToAccumulator(lCredits, fDuration, fStartTime);
        }

        protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            // The level uses the full payout, while the count-up below uses only the part not yet
            // prepaid.
            iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // GetCountupDuration also sets iBangupSampleIndex, which the audio selection in
            // PlayPayingOutSound reads next.
            AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fTime);
            this.lPrePayOffset = 0;
            // The accumulator is credited even when celebrations are hidden; only the visuals are
            // skipped, and the payout sound still plays.
            if (GetShowCelebrations())
            {
                HandleMainAreaCelebrations();
                HandleWinMeterCelebrations();
            }

            PlayPayingOutSound(bDoingFreeSpins);
        }

        protected virtual void AddToAccumulator(long credits, float fDuration, float fStartTime)
        {
            // Stored so later audio decisions know whether a count-up is in progress.
            fCurrentCountUpDuration = fDuration;
            m_Accumulator_winAmount.Add(credits, fCurrentCountUpDuration, fStartTime);
        }

        public virtual void StopCelebrations()
        {
            StopWinMeterCelebrations();
            StopMainAreaCelebrations();
            StopCreditCounterLoop();

            // Checks only the current level's flag, so other levels' loop samples are left to
            // their own settings.
            if (bForceStopLoopingParticleSample[iCurrentCelebrationLevel])
            {
                ForceStopLoopingParticleSample();
            }
        }

        protected override void StopWinMeterCelebrations()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            // Stopping the pulse here means the win amount stops scaling as soon as celebrations
            // end.
            StopPulse();
            for (i = 0; i < 10; ++i)
            {
                if (pWinMeterAward_Sprite[i] != null)
                {
                    pWinMeterAward_Sprite[i].QueueStopAnimation(fTime);
                }

                // Main area particles are also stopped here, and clearing the animating flag and
                // loop queue prevents the delayed-loop restart from firing again.
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].QueueStopAnimation(fTime);

                    if (pSprite_ParticleLoopController[i] != null)
                    {
                        pSprite_ParticleLoopController[i].ClearActionsQueue();
                    }
                    bIsParticleSystemAnimating[i] = false;
                }
            }
        }

        protected virtual void StopMainAreaCelebrations()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            bool bMadeActions = false;

            // Only the current level's texture fades out; the count-up text fades with it only
            // when that texture exists.
            if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
            {
                pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
                // The fade time is proportional to visibility: 250 ms from full, 125 ms from half,
                // so partly faded art leaves at the same rate.
                pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(), 0f, 250f * pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel());
                bMadeActions = true;

                if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
                {
                    pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250f);
                }
            }

            if (bMadeActions && pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fTime, pSprite_CelebrationCountup.GetFadeLevel(), 0f, 250f * pSprite_CelebrationCountup.GetFadeLevel());
            }
        }

        public virtual void StopCreditCounterLoop()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (m_pSlotCounterLoop != null)
                m_pSlotCounterLoop.Stop();

            // In free spins the counter sample fades out while the music fades back in, each over
            // 500 ms.
            if (m_bDoingFreeSpins)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    FadeOutFreeSpinMusicCounter(500f);
                    FadeInFreeSpinMusic(500f);

                    if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null)
                    {
                        // The stinger is queued 250 ms later, and only when the controller is
                        // idle, so it is not stacked on a pending one.
                        if (pSprite_FreeSpinStingerController.ActionsComplete())
                        {
                            pSprite_FreeSpinStingerController.QueuePlaySound(fTime + 250f, pSample_FreeSpinsStinger);
                        }
                    }
                }
            }
            else if (pSprite_BaseCountersController != null)
            {
                PhantomSample sample_Celebration = GetCelebrationSample(iCurrentCelebrationLevel);
                PhantomSample sample_Stinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                // With trailing audio on, the bangup sample is faded only while the count-up is
                // still running; otherwise it always fades when a count-up took place.
                if (sample_Celebration != null && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()))
                {
                    if (fCurrentCountUpDuration > 0f)
                    {
                        pSprite_Timer.QueueFadeOutSound(fTime, fBangupFadeOutDuration, sample_Celebration);
                    }
                }

                // The stinger plays only if allowed, not yet played for this payout, the previous
                // one has finished on the controller, and this sample is not already sounding.
                if (ShouldPlayStinger && !HasStingerPlayed && this.pSprite_BaseStingersController != null)
                {
                    if (sample_Stinger != null)
                    {
                        if (pSprite_BaseStingersController.ActionsComplete())
                        {
                            if (!sample_Stinger.IsPlaying())
                            {
                                pSprite_Timer.QueuePlaySound(fTime, sample_Stinger);

                                // The dummy action lasts the sample's length, which keeps the
                                // stinger controller busy and blocks a second stinger until it
                                // ends.
                                pSprite_BaseStingersController.QueueDummyAction(fTime, sample_Stinger.GetSampleLength());
                                HasStingerPlayed = true;
                            }
                        }
                    }
                }
            }
        }

        protected void ForceStopLoopingParticleSample()
        {
            if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
            {
                // Fades the current level's loop sample over 250 ms, the same fade used when main
                // area celebrations stop.
                pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250f);
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the event's free-spin flag decides
        /// here rather than the stored one.
        /// </summary>
        protected virtual void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins)
            {
                PlayFreeSpinsPayingOutSound();
            }
            else if (IsCounterLoop(iCurrentCelebrationLevel))
            {
                PlayCounterLoopAndSetStinger();
            }
            else
            {
                PlayCelebrationSample();
            }
        }

        protected virtual void PlayCounterLoopAndSetStinger()
        {
            PhantomSample pSample_CounterLoop = GetCounterLoop(iCurrentCelebrationLevel);
            PhantomSample pSample_CounterLoopStinger = GetStinger(iCurrentCelebrationLevel);

            // The beat time comes from GetCounterLoopBeatTime, which is 0 in this class.
            if (m_pSlotCounterLoop != null && pSample_CounterLoop != null)
                m_pSlotCounterLoop.Start(pSample_CounterLoop, pSample_CounterLoopStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
        }

        protected virtual void PlayCelebrationSample()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            PhantomSample sample_Celebration = GetCelebrationSample(iCurrentCelebrationLevel);
            // Cleared before playback so this payout may trigger one stinger when the counter loop
            // stops.
            HasStingerPlayed = false;

            if (sample_Celebration != null)
            {
                // No sample starts for an instant payout or while the same sample is still
                // playing.
                if (ShouldPlayCelebrationSample(sample_Celebration))
                {
                    if (!bDoesBangupLoop)
                        sample_Celebration.Play();
                    else
                        sample_Celebration.Loop();
                }
                if (pSprite_BaseCountersController != null)
                {
                    // Clearing both controllers lets a new stinger queue, and the dummy action
                    // marks the count-up's length on the counters controller.
                    pSprite_BaseCountersController.ClearActionsQueue();
                    if (pSprite_BaseStingersController != null)
                    {
                        pSprite_BaseStingersController.ClearActionsQueue();
                    }
                    pSprite_BaseCountersController.QueueDummyAction(fTime, fCurrentCountUpDuration);
                }
            }
        }

        public virtual void PlayFreeSpinsPayingOutSound()
        {
            FadeInFreeSpinMusicCounter(fFreeSpinsCounterFadeInDuration);
            // The music volume during count-up defaults to 100; a setting of 30 fades the music
            // down to 30 while the counter rises. The cast truncates fractions.
            FadeOutFreeSpinMusic(fFreeSpinsMusicFadeOutDuration, (int)GetFreeSpinMusicVolumeDuringCountup());
        }

        protected virtual bool ShouldPlayCelebrationSample(PhantomSample sample_Celebration)
        {
            // Requires a real count-up, so a zero-duration add never starts a bangup.
            return fCurrentCountUpDuration > 0f && !sample_Celebration.IsPlaying();
        }

        public void SetFreeSpinMusicFadeInDuration(float fFadeInTime)
        {
            m_fFreeSpinMusicFadeInDuration = fFadeInTime;
        }

        public virtual void StartFreeSpinMusic()
        {
            // Nothing happens if the music is already playing, so repeated calls do not restart
            // it.
            if (pSample_FreeSpinsMusic != null && !pSample_FreeSpinsMusic.IsPlaying())
            {
                pSample_FreeSpinsMusic.Stop();
                pSample_FreeSpinsMusic.SetSampleType(PhantomSample.PhantomAudioType.AUDIO_TYPE_BGM);
                if (m_fFreeSpinMusicFadeInDuration != 0f)
                {
                    pSample_FreeSpinsMusic.SetFadeIn(m_fFreeSpinMusicFadeInDuration, 100f);
                }
                else // No Fade
                {
                    pSample_FreeSpinsMusic.Loop(100f);
                }

                if (pSample_FreeSpinsCounter != null)
                {
                    // The counter sample loops silently from the start so later fades only change
                    // its volume.
                    pSample_FreeSpinsCounter.Loop(0f);
                    pSample_FreeSpinsCounter.SetVolume(0f);
                }
            }
        }

        public void StopFreeSpinMusic()
        {
            StopFreeSpinMusic(_fFreeSpinsMusicFadeOutDuration);
        }

        public virtual void StopFreeSpinMusic(float fadeOutDuration)
        {
            if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
            {
                // A zero duration stops the music at once; otherwise it fades out. The counter
                // sample is always cut immediately.
                if (fadeOutDuration != 0)
                {
                    pSample_FreeSpinsMusic.SetFadeOut(fadeOutDuration, 100.0f);
                }
                else
                {
                    pSample_FreeSpinsMusic.Stop();
                }
            }
            if (pSample_FreeSpinsCounter != null && pSample_FreeSpinsCounter.IsPlaying())
            {
                pSample_FreeSpinsCounter.Stop();
            }
        }

        protected virtual PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            // The base version ignores the level and returns the single counter loop set by
            // SetCounterLoopAndStinger.
            return pSample_CounterLoop;
        }

        protected virtual PhantomSample GetStinger(int iCelebrationLevel)
        {
            return pSample_CounterLoopStinger;
        }

        protected virtual PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // iBangupSampleIndex starts at -1 and is only set by GetCountupDuration: before the
            // first count-up there is no bangup sample.
            if (pSamples_BaseCounters != null && iBangupSampleIndex >= 0)
            {
                // Scales the bangup index onto the sample array by proportion. With the default 18
                // win bands and 9 samples, index 12 maps to 12 / 18 * 9 = 6.
                int index = (int)((float)iBangupSampleIndex / ((float)iWinAmounts.Length * 1f) * (float)pSamples_BaseCounters.Length);
                if (pSamples_BaseCounters[index] != null)
                {
                    return pSamples_BaseCounters[index];
                }
            }
            return null;
        }

        protected virtual PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if (pSamples_BaseStingers != null && iBangupSampleIndex >= 0)
            {
                // Example: band 17 of 18 with 9 stingers gives 17 / 18 * 9 = 8.5, truncated to
                // slot 8, so the top band uses the last stinger.
                int index = (int)((float)iBangupSampleIndex / ((float)iWinAmounts.Length * 1f) * (float)pSamples_BaseStingers.Length);
                if (pSamples_BaseStingers[index] != null)
                {
                    return pSamples_BaseStingers[index];
                }
            }
            return null;
        }

        protected virtual bool IsCounterLoop(int celebrationLevel)
        {
            // The base version ignores the level and uses the single switch set by
            // SetUsesCounterloop.
            return bUsesCounterLoop;
        }

        /// <summary>
        /// Sets if Slot ever uses A Counter Loop during Bangup
        /// </summary>
        /// <param name="bUsesCounterLoop">if Slot ever uses A Counter Loop during Bangup</param>
        public virtual void SetUsesCounterloop(bool bUsesCounterLoop)
        {
            this.bUsesCounterLoop = bUsesCounterLoop;
        }

        /// <summary>
        /// This is the float in SECONDS to wait between loops of the counter loop sample.
        /// </summary>
        protected virtual float GetCounterLoopBeatTime(int celebrationLevel)
        {
            // 0 means no wait between loops.
            return 0f;
        }

        protected long GetBetPerLine()
        {
            return this.m_iBetPerLine;
        }

        protected long GetTotalMaxBet()
        {
            return this.m_iMaxTotalBetAmount;
        }

        protected long GetTotalBetAmount()
        {
            return this.m_iTotalBetAmount;
        }


        public virtual int GetCurrentCelebrationLevel()
        {
            return iCurrentCelebrationLevel;
        }

        public virtual float CurrentCountUpDuration
        {
            get
            {
                return fCurrentCountUpDuration;
            }
        }

        protected virtual float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // This updates the shared band index as a side effect, and the sample and stinger
            // lookups depend on that.
            iBangupSampleIndex = GetBangupSampleIndex(betAmount, totalWinAmount);
            return fCountupDurations[iBangupSampleIndex];
        }

        protected virtual int GetBangupSampleIndex(long lBetAmount, long lTotalWinAmount)
        {
            // Integer division truncates: a 449-credit win at 50 per line gives a multiple of 8.
            long winMultiple = lTotalWinAmount / GetBetPerLine();

            int bangupIndex = 0;
            // Scans from the top band down and keeps the first bound strictly below the multiple.
            // With the defaults, multiple 40 gives band 4 (above 33, not above 41). A multiple of
            // 0 keeps band 0.
            for (int i = iWinAmounts.Length - 1; i >= 0; i--)
            {
                if (winMultiple > iWinAmounts[i])
                {
                    bangupIndex = i;
                    break;
                }
            }

            // Adjust to BetLevel
            if (GetAllowBangUpIndexToChangeBecauseOfBetLevel())
            {
                // Bets above two-thirds of the maximum raise the band by one and bets below
                // one-third lower it, each clamped to the table's ends; band 4 at a high bet
                // becomes 5 (2400 ms).
                if (lBetAmount > GetTotalMaxBet() * 0.666f && bangupIndex != iWinAmounts.Length - 1)
                {
                    bangupIndex += 1;
                }
                else if (lBetAmount < GetTotalMaxBet() * 0.333f && bangupIndex != 0)
                {
                    bangupIndex -= 1;
                }
            }
            return bangupIndex;
        }

        protected virtual int GetPayoutThreshold(long betAmount, long winAmount)
        {
            int value = 0;
            // Float division: a zero bet makes the ratio infinite for any positive win, or NaN for
            // zero, and both fall through every comparison to level 9.
            float threshold = (float)winAmount / (float)betAmount;

            // Ratios below the first two thresholds both give level 0; from there each threshold
            // passed raises the level by one, up to 9.
            if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_0])
            {
                value = 0;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_1])
            {
                value = 0;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_2])
            {
                value = 1;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_3])
            {
                value = 2;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_4])
            {
                value = 3;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_5])
            {
                value = 4;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_6])
            {
                value = 5;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_7])
            {
                value = 6;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_8])
            {
                value = 7;
            }
            else if (threshold < fThresholds[(int)SlotCelebrationLevels.PAY_LEVEL_9])
            {
                value = 8;
            }
            else
            {
                value = 9;
            }
            return value;
        }

        public virtual long GetCurrentValue()
        {
            return m_Accumulator_winAmount.GetCurrentValue();
        }

        public virtual long AwardRemainingCredits() 
        {
            // Delegates to the accumulator, which returns a long for the credits awarded.
            return m_Accumulator_winAmount.AwardRemainingCredits();
        }

        public virtual void StopNonCounterLoopSounds()
        {
            //This is required in cases where another loop is already being played before a spin.
        }

        public virtual void SetShowCelebrations(bool showCelebrations)
        {
            bShowCelebrations = showCelebrations;
        }

        public bool GetShowCelebrations()
        {
            return bShowCelebrations;
        }

        protected virtual void HandleMainAreaCelebrations()
        {
            // I have this because there might be some games that only one a particle or something
            HandleMainAreaTextures();
            // Textures run first so the count-up text is positioned before the particles and
            // samples start.
            HandleMainAreaParticles();
            HandleMainAreaSamples();
        }

        protected virtual void HandleWinMeterCelebrations()
        {
            if (!bWinMeterCelebrationActive)
            {
                return;
            }

            bool bMadeActions = false;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // The award sprite follows the win amount's current position, so it sits on whichever
            // meter, normal or free-spin, is active.
            if (pWinMeterAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                bMadeActions = true;
                pWinMeterAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);

                if (pSprite_WinAmount != null)
                {
                    pWinMeterAward_Sprite[iCurrentCelebrationLevel].SetMidPosition(pSprite_WinAmount.GetMidPosition());
                }
            }

            // The pulse starts only when this level has a win meter sprite, and then only if a
            // modifier was set.
            if (bMadeActions)
            {
                // Not all Games Support this...
                StartPulse();
            }
        }

        protected void StartPulse()
        {
            if (pSinScaleMod != null)
            {
                bPulsing = true;
                pSinScaleMod.Reset();
            }
        }

        protected void StopPulse()
        {
            bPulsing = false;
        }

        protected virtual void HandleMainAreaTextures()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            bool bMadeActions = false;

            // Clearing the queue drops any pending fade-out from the previous stop, and the
            // texture fades in over 250 ms from zero.
            if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
            {
                pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
                pSprite_MainAreaTexture[iCurrentCelebrationLevel].SetMidPosition(pRect_MainAreaTexture[iCurrentCelebrationLevel].Center());
                pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fTime, 0f, 1f, 250f);
                bMadeActions = true;
            }

            if (bMadeActions && pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.ClearActionsQueue();
                // The count-up text is recentred and faded in with the texture, and only when a
                // texture exists for this level.
                pSprite_CelebrationCountup.SetMidPosition(pList_CelebrationRects[((int)CelebrationAreaRect.CELEBRATION_COUNTUP)].Center());
                pSprite_CelebrationCountup.QueueFade(fTime, 0f, 1f, 250f);
            }
        }

        protected virtual void HandleMainAreaSamples()
        {
            // The exclamation sample plays each payout unless disabled through
            // WinTypeExclamationSamplesEnabled.
            if (WinTypeExclamationSamplesEnabled && samples_WinTypeExclamation[iCurrentCelebrationLevel] != null)
            {
                samples_WinTypeExclamation[iCurrentCelebrationLevel].Play();
            }
        }

        protected virtual void HandleMainAreaParticles()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);

                if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
                {
                    // The dummy action lasts the configured delay; when it completes,
                    // UpdateMainAreaParticleSystems can restart this routine for a looping level.
                    pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueDummyAction(fTime, fParticleSystemDelayDuration[iCurrentCelebrationLevel]);
                    if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
                        pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Play();
                }
                bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
            }

            if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
            {
                pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
            }
        }

        public virtual float GetFreeSpinMusicVolumeDuringCountup()
        {
            return FreeSpinVolumeDuringCountup;
        }

        public void SetWinMeterCelebrationsActive(bool bWinMeterActive)
        {
            bWinMeterCelebrationActive = bWinMeterActive;
        }

        public override PhantomRect GetWinMeterRect()
        {
            // Picks the free-spin or normal rect from the stored mode; the base rect is used only
            // when the list is null.
            if (this.pList_CelebrationRects != null)
            {
                if (!m_bDoingFreeSpins)
                {
                    return this.pList_CelebrationRects.At((int)CelebrationAreaRect.WIN_AMOUNT);
                }
                else if (m_bDoingFreeSpins)
                {
                    return this.pList_CelebrationRects.At((int)CelebrationAreaRect.FREE_SPIN_WIN_AMOUNT);
                }
            }
            return base.GetWinMeterRect();
        }

        public virtual void SetMainAreaParticleSystemMidPosition(PhantomPoint pMidPos, int iCelebLevel)
        {
            // Expects AddMainParticleSystem to have created this level's sprite.
            this.pMainAreaAward_Sprite[iCelebLevel].SetMidPosition(pMidPos);
        }

        /// <summary>
        /// Use this function to set a Main Area Particle System to Loop
        /// </summary>
        /// <param name="iCelebLevel">Celebration Level to set this behavior to</param>
        /// <param name="bDoesLoop">Whether the System should just loop (Rather than play once, then animate a loop)</param>
        /// <param name="fDelayDuration">A delay between each loop iteration, if applicable (in MS)</param>
        /// <param name="sample">Optional sample to play on loop</param>
        public virtual void SetMainAreaParticleSystemToLoopWithDelay(int iCelebLevel, bool bDoesLoop, float fDelayDuration, PhantomSample sample = null)
        {
            // A fresh controller replaces any one made by AddMainParticleSystem, discarding its
            // queue.
            this.pSprite_ParticleLoopController[iCelebLevel] = new PhantomSprite();
            bDoesParticleSystemLoopWithDelay[iCelebLevel] = bDoesLoop;
            fParticleSystemDelayDuration[iCelebLevel] = fDelayDuration;
            pSample_ParticleLoopSamples[iCelebLevel] = sample;
        }

        public void SetForceStopLoopingParticleSample(bool bForceStop, int nCelebrationLevel)
        {
            bForceStopLoopingParticleSample[nCelebrationLevel] = bForceStop;
        }

        protected virtual int GetFreeSpinFadeVolumeDuringBangup()
        {
            return FreeSpinFadeVolumeDuringBangup;
        }

        // Set this if a game has a Looped Bangup with a stinger that plays after each loop.
        public void SetDoesBangupLoop(bool bLoops)
        {
            bDoesBangupLoop = bLoops;
        }

        public bool GetDoesBangupLoop()
        {
            return bDoesBangupLoop;
        }

        public void SetCounterLoopAndStinger(PhantomSample pSample_CLoop, PhantomSample pSample_CLoopStinger)
        {
            this.pSample_CounterLoop = pSample_CLoop;
            this.pSample_CounterLoopStinger = pSample_CLoopStinger;
        }

        /// <summary>
        /// On games which get new CelebrationLevels based on BetLevel, this allows you to change CelebrationLevelThreshold rules
        /// </summary>
        /// <param name="bUseAdjustment">False if you don't want CelebrationLevel to change</param>
        public void SetAllowBangUpIndexToChangeBecauseOfBetLevel(bool bUseAdjustment = true)
        {
            this.bAllowBangUpIndexToChangeBecauseOfBetLevel = bUseAdjustment;
        }

        protected bool GetAllowBangUpIndexToChangeBecauseOfBetLevel()
        {
            return this.bAllowBangUpIndexToChangeBecauseOfBetLevel;
        }

        public void SetClearWinningLineListensToSlotEventSpinStarted(bool bSetListenToSlotEventSpinStarted = false)
        {
            // Sets the flag that decides which rule CanResetAccumulatorOnSpinStarted uses.
            this.bResetWinAmountListensToSlotEventSpinStarted = bSetListenToSlotEventSpinStarted;
        }
    }
}
