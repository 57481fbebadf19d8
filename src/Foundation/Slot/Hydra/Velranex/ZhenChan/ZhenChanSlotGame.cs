/*
 * Runs a five-reel any-way slot with a main and a free-spin reel set, adding its symbols, sprites,
 * jackpot meters and several bonus rounds to the HydraReelSlotGame base. The init hooks depend on
 * each other: InitMathModel and all sprite setup read the asset map built in InitAssetBundles, and
 * InitPostAssetVariables needs the reel sets and the frog and jackpot sprites to exist already. On
 * each spin, SetupPostSpinVariables predicts big wins and the free-spin and envelope triggers, and
 * it times the first reel stop. HandleReelLandedEvent then stops the other reels one after
 * another. After payout, the Add...BonusRoundsToQueue overrides queue rounds by unique id, and
 * InitBonus, UpdateBonus and RenderBonusRound dispatch on that id. Timed effects are queued on
 * _sprite_Timer, and the update methods wait for its ActionsComplete; with insta spins most
 * queuing is skipped, so those rounds finish almost at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Unity.IL2CPP.CompilerServices;
using GameLogic;

using RENNOTIA.Foundation.Slot.Hydra.Velranex;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan;

using RENNOTIA.Constant.Slots;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	/// <summary>
	/// Turns off IL2CPP divide-by-zero, null and array-bounds checks for the whole class. The fixed
	/// sizes of the sprite arrays below are therefore limits that every indexing caller must keep.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ZhenChanSlotGame : HydraReelSlotGame
	{
        // Symbol indices used by this game.
        enum SymbolIDs
        {
            /// <summary>
            /// Indices into the twenty-entry symbol arrays built in InitSymbolLists. ID_BONUS is
            /// the symbol counted for free spins and retriggers. ID_JACK, ID_TEN, ID_LEFT_NINE and
            /// ID_RIGHT_NINE are the four that SetWillWeTriggerEnvelopeTrickery counts.
            /// </summary>
            ID_EXPANDING_WILD = 2,
            ID_SYMBOLA = 4,
            ID_SYMBOLB = 5,
            ID_SYMBOLC = 6,
            ID_SYMBOLD = 7,
            ID_JACK = 14,
            ID_TEN = 15,
            ID_LEFT_NINE = 16,
            ID_RIGHT_NINE = 17,
            ID_BONUS = 19
        }

        // Unique ids of the bonus rounds of this game.
        enum BonusIDs
        {
            /// <summary>
            /// Each value becomes BonusInformation.iUniqueID, and InitBonus, UpdateBonus and
            /// RenderBonusRound switch on it. ID_FREESPIN_BONUS has no case in those switches.
            /// </summary>
            ID_NUDGE_BONUS = 0,
            ID_REVEAL_BONUS = 1,
            ID_PICEM_BONUS = 2,
            ID_REDENVELOPE_BONUS = 3,
            ID_FREESPIN_RETRIGGER_BONUS = 4,
            ID_FREESPIN_TRANSIN_BONUS = 5,
            ID_FREESPIN_BONUS = 6,
            ID_FREESPIN_TRANSOUT_BONUS = 7,
            ID_WILD_REVEAL = 9
        }

        /// <summary>
        /// _FLOAT0 and _FLOAT1 are the fade levels 0 and 1 passed to SetFadeLevel throughout, so
        /// sprites here are mostly switched between hidden and fully shown.
        /// </summary>
        float        _FLOAT0 = 0;

        /// <summary>
        /// Both arrays are indexed by symbol id 0 to 19. The free-spin entries are clones made in
        /// InitSymbolLists.
        /// </summary>
        HydraSymbol[]   _symbols_Main;      // An array of symbols that are Hydra Symbol Images  
        HydraSymbol[]   _symbols_FreeSpin;  // An array of freespin symbols that are Hydra Symbol Images

        /// <summary>
        /// Both maps are built in InitAssetBundles. Nearly every later init step reads
        /// _assetMap_ZC, so it must exist before them.
        /// </summary>
        ZhenChanAssetMap _assetMap_ZC;
		HydraVelranexAssetMap _assetMap_VelranexBase;

        /// <summary>
        /// _bonusInfo_Pickem keeps the BonusInformation queued by AddPicemBonusToQueue, so
        /// InitBonusPicEm can fill in its winning line when the round begins.
        /// </summary>
        ZhenChanPicEm               _pickem_ZC;
        BonusInformation            _bonusInfo_Pickem;

		/// <summary>
		/// _reveal_ZC points at either the base or the free-spin instance, chosen in
		/// InitBonusReveal. All reveal update and draw calls during the round go through it.
		/// </summary>
		ZhenChanReveal              _reveal_ZC;
        ZhenChanReveal              _reveal_Base_ZC;
        ZhenChanReveal              _reveal_Free_ZC;

        ZhenChanNudgingWild         _nudging_ZC;

		/// <summary>
		/// _bonusInfo_RedEnvelope is kept in the same way, so InitBonusRedEnvelope can add its line
		/// to reel set 0.
		/// </summary>
		ZhenChanRedEnvelope         _redEnvelope_ZC;
        BonusInformation            _bonusInfo_RedEnvelope;

        // PHANTOM SPRITES =====================================================
        PhantomSprite       _sprite_Timer;
        /// <summary>
        /// These sprites have no image and serve only as action timelines. _sprite_SoundTimer
        /// queues the precognition and wait-loop sounds; _sprite_Timer is the clock that the bonus
        /// update methods poll with ActionsComplete.
        /// </summary>
        PhantomSprite       _sprite_SoundTimer;
		PhantomSprite       _sprite_FreeSpinsIntroTransIn;
		PhantomSprite       _sprite_FreeSpinsIntroTransOut;
		PhantomSprite       _sprite_FreeSpinsButtonLoop;
		PhantomSprite       _sprite_FreeSpinsTallyIntro;
		PhantomSprite       _sprite_FreeSpinsTallyOutro;

        // Small Phantom Sprites
        PhantomSprite       _sprite_ButtonExplosion;
		/// <summary>
		/// Each spark, trail and explosion array is filled once in InitPhantomSprites, and its
		/// entries are bound to fixed layers of the free-game intro, outro and credit compositions.
		/// The indices used later to start and stop them must match that binding.
		/// </summary>
		PhantomSprite[]     _sprites_YellowSparks;
		PhantomSprite[]     _sprites_WhiteSparks;
        PhantomSprite[]     _sprites_DragonFireTrails;
        PhantomSprite[]     _sprites_GreenExplosion;
		PhantomSprite[]     _sprites_CreditExplosion;
		PhantomSprite[]     _spriteArray_CreditDrop;
		PhantomSprite[]     _sprite_ReelParticles;

		/// <summary>
		/// Three retrigger symbol sprites and three count textures. InitRetriggerBonus indexes the
		/// sprites by row on the last free-spin reel and the textures by retrigger count minus one.
		/// </summary>
		PhantomSprite[]     _sprites_RetrigerOne;
		PhantomSprite       _sprite_RetrigerMain;
		PhantomSprite[]     _sprites_RetrigerFonts;

		PhantomSprite       _sprite_Ambient_RandomWild;
		/// <summary>
		/// Nine landing sprites. InitWildDrop uses one per random wild position, so a single drop
		/// can cover at most nine positions.
		/// </summary>
		PhantomSprite[]     _sprite_SymbolWild_Landing;
		PhantomSprite       _sprite_Frog_CoinSpit;
		PhantomSprite       _sprite_Frog_Coins;

		// Jackpot and Lantern Sprites
		PhantomSprite       _sprite_Maxi;
		PhantomSprite       _sprite_Major;
		PhantomSprite       _sprite_Minor;
		PhantomSprite       _sprite_Mini;
        PhantomSprite       _sprite_JPText_Right;
        PhantomSprite       _sprite_JPText_Left;
        /// <summary>
        /// SetJackpotMeterAward moves this sprite onto the left or right jackpot text and starts
        /// it; EndPaylineCycling stops it.
        /// </summary>
        PhantomSprite       pSprite_JackPot_AwardMeter;
        PhantomSprite       _sprite_Lantern_Right;
        PhantomSprite       _sprite_Lantern_Left;

        // Frog and Static Sprites
        public PhantomSprite       _sprite_PicEmFrog;
        /// <summary>
        /// The Calibrate...Internal methods keep only one of the base and free-spin static frogs
        /// visible at a time. The pick'em frog and the base static frog are handed to the nudging
        /// bonus.
        /// </summary>
        public PhantomSprite       _sprite_BG_StaticFrog;
        public PhantomSprite       _sprite_FS_StaticFrog;

        /// <summary>
        /// Per-symbol overlay pools of fifteen entries each, allocated in InitPreAssetVariables.
        /// HandleShowWinningLine picks an entry by the symbol's position in the winning line, and
        /// _spriteList_OL holds the entries currently shown.
        /// </summary>
        PhantomSprite[]     _sprite_FishBoy_OL;
        PhantomSprite[]     _sprite_Ingot_OL;
        PhantomSprite[]     _sprite_Lanterns_OL;
        PhantomSprite[]     _sprite_Orange_OL;
        PhantomSprite[]     _sprite_Wild_OL;
        PhantomSprite[]     _sprite_Bonus_OL;
        PhantomSprite       _sprite_NudgeWild_OL;
        List<PhantomSprite> _spriteList_OL;

        /// <summary>
        /// Reel symbols hidden under an overlay are listed here, so ClearSymbolAnimation can fade
        /// them back in.
        /// </summary>
        List<HydraSymbol>   _symbols_Animation;

        // Big Sprites
        PhantomSprite       _sprite_FuBabies;
        PhantomSprite       _sprite_FuBabies_Static;
        /// <summary>
        /// _sprite_BaseTimer is another timeline sprite. It carries the reel-one and reel-five
        /// anticipation sounds and advances in UpdateSymbolOverlayLayer.
        /// </summary>
        PhantomSprite       _sprite_BaseTimer;

        // Frames
        PhantomSprite       _sprite_BG_ReelFrame;
        /// <summary>
        /// Base and free-spin reel frames. The Calibrate...Internal methods show one and hide the
        /// other.
        /// </summary>
        PhantomSprite       _sprite_FG_ReelFrame;
        // =====================================================================

        // INGAME UI APPROPRIATE ===============================================
        CreditAccumulator   _accumulator_FS_Tally;

        // Bool to determine if this is a freespin retrigger
        bool                _bRetriggered;
        /// <summary>
        /// _sprite_TallyFont shows the free-spin total while the accumulator counts up. The two
        /// count fonts show the spins played and the spins remaining.
        /// </summary>
        PhantomSprite       _sprite_TallyFont;
        PhantomSprite       _sprite_PlayedFSCount_Font;
        PhantomSprite       _sprite_RemainingFSCount_Font;
        PhantomSprite       _sprite_ReelStrip;

        /// <summary>
        /// Gets one shake sprite per reel that lands a bonus symbol, in landing order. This list
        /// and _iNumrOfBonusSymLanded are reset together at the start of each spin.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> _spritesList_BonusTriggerAnims;
        // =====================================================================
        PhantomRect			_rect_MainReels;
		PhantomRect			_rect_Fubabies;

		protected bool     _bIsABigWinGonnaHappen;          // Bool that determins if a bigwin is going to happen - SETUP POSTTSPINVARIABLES
		protected bool     _bWillWeTriggerFreespins;        // Bool that determins if the freespins are going to be triggered - SETUP POSTTSPINVARIABLES
		/// <summary>
		/// When _bGonnaDoAPrecognition is set, SetupPostSpinVariables lengthens the first reel's
		/// spin by the FuBabies animation duration.
		/// </summary>
		protected bool     _bGonnaDoAPrecognition;          // Bool that determins if a precognition trigger is going to occur, precog is for bigwins/bonus/wild - SETUP POSTTSPINVARIABLES

        /// <summary>
        /// Index i holds the math model's progressive prize value for argument i + 1.
        /// SetJackpotMeter copies two of these into the left and right current prizes, which are
        /// multiplied by bet per line when drawn.
        /// </summary>
        long[]             _lJackpotPrizeValues;            // Stores jackpot reward amounts for displaying on the screen.
       	long               _lCurrentLeftJackpotPrize;
        long               _lCurrentRightJackpotPrize;

        // Bool that determines if a Pickem is triggered.
        bool               _bIsPicEmTriggered;

        // Bool that determines if reel one has started.
        bool               _bIsReel1AnticipationStarted;
        /// <summary>
        /// DoSkillStop sets this while the FuBabies precognition is animating. UpdateGameObjects
        /// combines it with the envelope and reel-one flags to cut the reel-one anticipation sound
        /// short.
        /// </summary>
        bool               _bIsClickedDuringReel1Anticipation;  

        // Number of played free spins.
		int                _iFreeSpinsPlayed;              // Number of free spins played so far - RESETSPINBASEDVARIABLES

		// Whether or not the reel stop time for moving the reels should be determined by number of free spins or not.
        protected float   _fBaseReelStopTime;                  // Free Spins reel 2-5's stopping time (since reel1 is constant) - POSTTTSPINVARIABLES
        /// <summary>
        /// Counts reels, not symbols: HandleBonusSymbolLanding adds one for each landed reel that
        /// shows any bonus symbol.
        /// </summary>
        int                _iNumrOfBonusSymLanded;         // used for bonus trigger - RESETSPINBASEDVARIABLES

        /// <summary>
        /// Counts base spins. ResetSpinBasedVariables swaps the visible jackpot pair when the count
        /// reaches three, then sets it back to zero.
        /// </summary>
        int                _iProgressiveSwitchCounter;     // Switches the progressives to different levels

        int                _iPicEmID;                      // Index for the picem cheat button.
        int                _iMystrySym;                    // Index for the mystry symbol cheat button.

		/// <summary>
		/// Refilled from the math model on each free spin in AddPrePayBonusRoundsToQueue.
		/// InitWildDrop animates these positions and ChangeSymbolToWild turns them into symbol 0.
		/// </summary>
		PhantomPrizeList<TypedSymbolPosition>	_prizeList_RandomWildPositions = new PhantomPrizeList<TypedSymbolPosition>();
		PhantomArrayList<PhantomSprite>			_spritesList_RandomWildsDropped = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// UpdateRetriggerBonus sets this when it adds a retrigger line. DoPaylinePayouts then
		/// reverses the free-spin winning lines once and clears the flag.
		/// </summary>
		bool                    				_bCanResortWinningLines;

        /// <summary>
        /// Starts as true but is recomputed on every spin by SetWillWeTriggerEnvelopeTrickery.
        /// While it is true, reels stop 500 ms apart and the anticipation sounds play from reel 0.
        /// </summary>
        protected bool _bTriggerEnvelopeBonus = true;
        PhantomPoint		_CENTER = new PhantomPoint(0.5f, 0.5f);
        float 				_FLOAT1 = 1;
        string 				_STRING_ZERO = "0";
        /// <summary>
        /// Both strings reset the lantern counts when free spins begin. "8" matches the
        /// iFreeSpinCount set in AddFreeSpinsBonusToQueue.
        /// </summary>
        string 				_STRING_MAXFS = "8";
        /// <summary>
        /// Vertical scale applied to both jackpot text fonts in InitPhantomSprites.
        /// </summary>
        float               _fJPMeterHeight = 0.35f;
        /// <summary>
        /// Standard spin speed that InitReelSet gives to every reel of both sets.
        /// </summary>
        float fReelspinSpeed = 0.0034f;
        /// <summary>
        /// Default constructor for the class ZhenChanSlotGame.
        /// </summary>
        public ZhenChanSlotGame ():base()
		{
		}

		public override void Awake ()
		{
			base.Awake ();
		}

        /// REQUIRED VST OVERRIDES ----------------------------------------------
		/// <summary>
		/// This method is called to get the Intro Music sample for the slot game.
		/// </summary>
		/// 
		/// <returns>PhantomSample representing the intro music track.</returns> 
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_ZC.sample_ZNCN_GameIntro;
		}

		/// <summary>
		/// This method is called to init the game to set it up in pre asset boundl initialization order.
		/// </summary>
		/// 
		/// <returns>NA</returns> 
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables ();

            // Call Paylines Before Reel Sets
            m_iNumberOfPaylines = 243;
            // InitReelSet copies m_iPaylinesBetCount into each reel set, so both values must be
            // set before InitReelSets runs. The bet count equals the number of paylines.
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            // The overlay pools are allocated here, before assets load, and InitPhantomSprites
            // fills them entry by entry. That method also replaces _sprite_NudgeWild_OL with a
            // composition sprite.
            _sprite_FishBoy_OL = new PhantomSprite[15];
            _sprite_Ingot_OL = new PhantomSprite[15];
            _sprite_Lanterns_OL = new PhantomSprite[15];
            _sprite_Orange_OL = new PhantomSprite[15];
            _sprite_Wild_OL = new PhantomSprite[15];
            _sprite_Bonus_OL = new PhantomSprite[15];
            _sprite_NudgeWild_OL = new PhantomSprite();
            _spriteList_OL = new List<PhantomSprite>();
            _symbols_Animation = new List<HydraSymbol>();

		}

        /// <summary>
		/// This method is called to init the game to set it up in post asset bundle initialization order.
		/// </summary>
		/// 
		/// <returns>NA</returns> 
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables ();

			// The bonus helpers are built here because they need the asset map, the math model as
			// ZhenChanMathModel and the reel sets from InitReelSets. The reveal gets one instance
			// per reel set; the envelope and nudging helpers work on set 0.
			_pickem_ZC = new ZhenChanPicEm( _assetMap_ZC,  mathModel as ZhenChanMathModel, bInstaSpinsEnabled);
			_reveal_Base_ZC = new ZhenChanReveal( _assetMap_ZC, pListReelSets[0], mathModel as ZhenChanMathModel, bInstaSpinsEnabled);
            _reveal_Free_ZC = new ZhenChanReveal(_assetMap_ZC, pListReelSets[1], mathModel as ZhenChanMathModel, bInstaSpinsEnabled);

			_redEnvelope_ZC = new ZhenChanRedEnvelope( _assetMap_ZC, pListReelSets[0], bInstaSpinsEnabled);
			// The nudging bonus receives the pick'em frog and the base static frog, so
			// InitPhantomSprites must have created both before this point.
			_nudging_ZC = new ZhenChanNudgingWild( _assetMap_ZC, pListReelSets[0], _sprite_PicEmFrog, _sprite_BG_StaticFrog, bInstaSpinsEnabled);

            // Four progressive prize values are read once, by arguments 1 to 4 into indices 0 to
            // 3. Example: index 2 holds GetProgressivePrizeValue(3).
            _lJackpotPrizeValues = new long[4];

            for (int i = 0; i < _lJackpotPrizeValues.Length; ++i)
            {
                long temp = (mathModel as ZhenChanMathModel).GetProgressivePrizeValue(i + 1);
                _lJackpotPrizeValues[i] = temp;
            }

            // Starts in the base-game state: the high jackpot pair (Maxi and Major) is shown and
            // the lanterns are hidden.
            SetJackpotMeter(true, true);
            SetLanterns(false);
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);

			// The keys must match the names of the loaded bundles. A missing key throws from the
			// dictionary indexer.
			_assetMap_ZC = new ZhenChanAssetMap( pLoadedBundles["ZhenChan.unity3d"], stageWidth, stageHeight);
			_assetMap_VelranexBase = new HydraVelranexAssetMap (pLoadedBundles ["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
			base.InitMathModel ();
			// The math model reads its data through the loader in _assetMap_ZC, so
			// InitAssetBundles must run first. SetMathLoader has to come before InitMathVars.
			mathModel = new ZhenChanMathModel ();
			mathModel.SetMathLoader (_assetMap_ZC.mathLoader_Zhenchan);
			mathModel.InitMathVars ();
		}
        
		/////// CHEATWINDOW METHODS /////////////////////////////////////////////
        #region CHEAT WINDOW METHODS
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

            HydraReelSet  pReelSet1                   = pListReelSets[0];

	        // Builds stops for the free-spin cheat: each of the five reels of set 0 gets a random
	        // stop that lands symbol 19 in view.
	        int[][][] active_cheat_stops = HydraUtil.CreateActiveReelStops(2, 5);
	        for (int i = 0; i < 5; ++i)
	        {
	            active_cheat_stops[0][i][0] = pReelSet1.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(19);
	        }
	        pCheatWindow.ActivateFreeSpinCheat(active_cheat_stops);
            pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins), true);

			pCheatWindow.AddCustomCheat( "Pickem", new HydraPhantomButton.HandleButtonEvent( DoPickem ), true );
			// The index of the button just added is kept, so the click handlers can recolour and
			// relabel that button.
			_iPicEmID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iPicEmID, false);

			pCheatWindow.AddCustomCheat( "Mystry", new HydraPhantomButton.HandleButtonEvent( MystrySymbol ), true );
			_iMystrySym = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iPicEmID, false);
		}
        #endregion
        
        #region CHEAT BUTTON METHODS
		/// <summary>
		/// While any reel is spinning, the remaining free-spin count is set to 0. Otherwise it is
		/// set to 1.
		/// </summary>
		void Cheat_KillFreeSpins (ButtonEvent e)
		{
			if( AreAnyReelsSpinning() )
			{
				SetNumberOfFreeSpins( 0 );
			}
			else
			{
				SetNumberOfFreeSpins( 1 );
			}
		}

		/// <summary>
		/// Cycles the forced progressive level. From -1, one press gives 0, which is raised to 1;
		/// later presses give 2, 3 and 4, and the press past 4 returns it to -1 with the plain
		/// label. A positive level makes ShouldWeTriggerThePickem return true when cheating is
		/// enabled, and AddPrePayBonusRoundsToQueue clears it to -1 once a pick'em is queued.
		/// </summary>
		void DoPickem (ButtonEvent e)
		{
			(mathModel as ZhenChanMathModel).CheatProgressiveLevel += 1;

			if( (mathModel as ZhenChanMathModel).CheatProgressiveLevel == 0 )
			{
				(mathModel as ZhenChanMathModel).CheatProgressiveLevel = 1;
			}

			if( (mathModel as ZhenChanMathModel).CheatProgressiveLevel > 4)
			{
				(mathModel as ZhenChanMathModel).CheatProgressiveLevel = -1;
				pCheatWindow.SetCheatTextColor(_iPicEmID, false);
				pCheatWindow.SetCheatText(_iPicEmID, "Pickem");
			}
			else
			{
				pCheatWindow.SetCheatTextColor(_iPicEmID, true);
				pCheatWindow.SetCheatText(_iPicEmID, "Pickem - " + (mathModel as ZhenChanMathModel).CheatProgressiveLevel );
			}
		}

		/// <summary>
		/// Cycles the forced reveal symbol. From -1, one press gives 0, which is raised to 4; later
		/// presses climb to 13, and the next press gives 14, which resets it to -1 and restores the
		/// plain label.
		/// </summary>
		void MystrySymbol (ButtonEvent e)
		{
			(mathModel as ZhenChanMathModel).CheatRevealSymbol += 1;

			if( (mathModel as ZhenChanMathModel).CheatRevealSymbol < 4)
			{
				(mathModel as ZhenChanMathModel).CheatRevealSymbol = 4;
			}

			if( (mathModel as ZhenChanMathModel).CheatRevealSymbol > 13)
			{
				(mathModel as ZhenChanMathModel).CheatRevealSymbol = -1;
				pCheatWindow.SetCheatTextColor(_iMystrySym, false);
				pCheatWindow.SetCheatText(_iMystrySym, "Mystry");
			}
			else
			{
				pCheatWindow.SetCheatTextColor(_iMystrySym, true);
				pCheatWindow.SetCheatText(_iMystrySym, "Mystry sym - " + (mathModel as ZhenChanMathModel).CheatRevealSymbol );
			}
		}

		/// <summary>
		/// Runs after each spin through PostSpinCleanup. It clears the forced reveal symbol and
		/// relabels both buttons; the forced progressive level is cleared only when a pick'em is
		/// queued.
		/// </summary>
		void ResetCheatButtons()
		{
			pCheatWindow.SetCheatTextColor(_iPicEmID, false);
			pCheatWindow.SetCheatText(_iPicEmID, "Pickem");
			(mathModel as ZhenChanMathModel).CheatRevealSymbol = -1;
			pCheatWindow.SetCheatTextColor(_iMystrySym, false);
			pCheatWindow.SetCheatText(_iMystrySym, "Mystry");
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
		/// This method is called when the reels are stopped and need to finish the payout logic of the slot game.
		/// </summary>
		/// 
		/// <param name="bDoPaylinePayouts">Bool value that lets the payout script know that a payout has occured and 
		/// that we have to do payline payouts (also known as asymmetric payouts). </param>
		/// 
		/// <param name="bDoScatterPayouts">Bool value that lets the payout script know that a payout has occured and 
		/// that we have to do scatter payouts (also known as anywhere pay payouts). </param>
		/// 
		/// <returns>NA</returns> 
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{			
			// Marks the spin as paid and ends skill-stop mode before any payout is counted.
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			
			// Payline payouts run before scatter payouts, and both run before GetTotalWinAmount,
			// so the total includes both.
			if( bDoPaylinePayouts )
			{	
				DoPaylinePayouts();
			}
			
			if( bDoScatterPayouts )
			{
				SetScatterPayout();
			}
			// When enabled, compares the bet per line with its tracked copy and records in
			// analytics whether the spin passed.
			if( SlotGame.CONFIG_AntiCheatEnabled )
			{
				valueTracker_BetPerLine.DoComparisonOnValue( betPerLineTrackerHandle, m_iBetPerLine );
				slotAnalytics.RecordIsSpinClean( betPerLineTrackerHandle.GetIsSecure() );
			}

			long lWinAmount = GetTotalWinAmount();
		
			// A spin already submitted early is not submitted again here.
			if( !SubmitSpinEarly )
			{
				SubmitPayout( lWinAmount, SetupPostSpinResults(lWinAmount) );
			}
			
			// Session stats are updated only for base-game spins, not for free spins.
			if (!IsDoingFreeSpins)
            {
				UpdateSessionStats(PaidForSpin());
			}
			
			// A retrigger takes the winning path even with zero credits. Payline cycling therefore
			// starts, and the retrigger line can be shown.
			if( lWinAmount > 0 || _bRetriggered  )
			{
				HandleWinningSpin( lWinAmount );
			}
			else
			{
				HandleLosingSpin();
			}
			// The state timer restarts from the current time once the payout has been handled.
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
        /// ---------------------------------------------------------------------
        /// INIT STAGE METHODS --------------------------------------------------
        #region INIT STAGE METHODS
        //INITSETDATA ---------------------------------------------------------------------
		/// <summary>
		/// This method inits all the slot symbols needed for the game.
		/// </summary>
		/// 
		/// <returns>NA</returns>		
		protected override void InitSymbolLists()
		{
			int iSymID;

            // Both arrays hold ids 0 to 19. The width and height of coordinate rect 7 give the
            // size of every symbol.
            _symbols_Main      = new HydraSymbol[20];
            _symbols_FreeSpin  = new HydraSymbol[20];

            for( iSymID = 0; iSymID < 20; iSymID++)
			{
                HydraSymbol baseSym = new HydraSymbol(iSymID, _assetMap_ZC.animTileMap_StaticSymbols[iSymID], _assetMap_ZC.coordLoader_Zhenchan.GetRect(7).w, _assetMap_ZC.coordLoader_Zhenchan.GetRect(7).h);
				baseSym.SetSymbolPay( mathModel.GetHydraSymbolPays( iSymID ) );
                _symbols_Main[iSymID] = baseSym; 
				// The free-spin copy is cloned before the settings below are applied. Later calls
				// on _symbols_Main therefore reach only the main objects, and the free-spin set
				// gets its own calls at the end.
				_symbols_FreeSpin[iSymID] = baseSym.Clone();
			}
			// Links symbols as tall pieces: 13 with 16 and 17, 11 with 14, and 12 with 15. Each
			// link is also added in the reverse direction, so both halves know each other.
			_symbols_Main[13].AddTallSymbolPiece( 16 );
			_symbols_Main[13].AddTallSymbolPiece( 17 );

			_symbols_Main[11].AddTallSymbolPiece( 14 );
			_symbols_Main[12].AddTallSymbolPiece( 15 );

			_symbols_Main[16].AddTallSymbolPiece( 13 );
			_symbols_Main[17].AddTallSymbolPiece( 13 );

			_symbols_Main[14].AddTallSymbolPiece( 11 );
			_symbols_Main[15].AddTallSymbolPiece( 12 );

			// In the main set, ids 0 to 3 and 19 act as wilds. Id 19 is also marked as the bonus
			// and scatter symbol.
			_symbols_Main[0].SetWildBehavior(true, true);
			_symbols_Main[1].SetWildBehavior(true, true);
			_symbols_Main[2].SetWildBehavior(true, true);
            _symbols_Main[2].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_ExpandingWild );
			_symbols_Main[3].SetWildBehavior(true, true);
			_symbols_Main[19].SetWildBehavior(true, true);
			_symbols_Main[19].SetIsBonusSymbol(true);
			_symbols_Main[19].SetIsScatterSymbol(true);

			// Symbols given an AE composition play it as their win animation. Ids 14 to 17 use the
			// red-envelope dragon compositions.
			_symbols_Main[0].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolWild );
			_symbols_Main[8].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolE );
			_symbols_Main[9].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolF );
			_symbols_Main[10].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolG );
			_symbols_Main[11].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolH );
			_symbols_Main[12].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolI );
			_symbols_Main[13].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolJ );
			_symbols_Main[14].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartRight_JACK );
			_symbols_Main[15].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartRight_TEN );
			_symbols_Main[16].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartLeft_NINE );
			_symbols_Main[17].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartRight_NINE );

			// In the free-spin set only ids 0 and 19 are wild, and id 19 is not marked as bonus or
			// scatter here.
			_symbols_FreeSpin[0].SetWildBehavior(true, true);
			_symbols_FreeSpin[19].SetWildBehavior(true, true);

            _symbols_FreeSpin[0].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolWild );
			_symbols_FreeSpin[4].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolA );
			_symbols_FreeSpin[5].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolB );
			_symbols_FreeSpin[6].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolC );
			_symbols_FreeSpin[7].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolD );
			_symbols_FreeSpin[8].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolE );
			_symbols_FreeSpin[9].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolF );
			_symbols_FreeSpin[10].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolG );
			_symbols_FreeSpin[11].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolH );
			_symbols_FreeSpin[12].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolI );
			_symbols_FreeSpin[13].SetAECompAsSymbolAnimation( _assetMap_ZC.aeComp_SymAnim_SymbolJ );
		}

		/// <summary>
		/// This method inits all the reelsets needed for the slot game.
		/// </summary>
		/// 
		/// <returns>NA</returns>		
		protected override void InitReelSets()
		{
			// Set 0 uses the main symbols and set 1 the free-spin symbols. InitReelSet appends in
			// call order, so the call order fixes the indices that GetAppropriateReelSet and
			// pListReelSets rely on.
			InitReelSet(0, (long)m_iBetPerLine, _symbols_Main, null, null, (mathModel as ZhenChanMathModel).GetReelProbsForSet(0)); //no paylines
			InitReelSet(1, (long)m_iBetPerLine, _symbols_FreeSpin, null, null, (mathModel as ZhenChanMathModel).GetReelProbsForSet(1)); //no paylines
		}

		/// <summary>
		/// This method inits a single reelset needed for the slot game.
		/// </summary>
		/// 
		/// <param name="iSetID">The reelset ID asociated with this specific reelset.</param>
		/// 
		/// <param name="betPerLine">The betPerLine credit amount for the slot game.</param>
		/// 
		/// <param name="symbols">The HydraSymbol array for the reels on the reelset.</param>
		/// 
		/// <param name="paylines">The payline array for the reelset.</param>
		/// 
		/// <param name="paylineColors">The payline color array for the reelset.</param>
		/// 
		/// <param name="reelProbs">The reelprobability array for the reelset.</param>
		/// 
		/// <returns>NA</returns>		
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			HydraReelSet reelSet = new HydraReelSet( true );
			// Every reel landing calls back into HandleReelLandedEvent, which schedules the chain
			// of reel stops.
			reelSet.AttachHandleReelLandedEventDelegate( new HydraReelSet.DelegateHandleReelLandedEvent( this.HandleReelLandedEvent ) );
			reelSet.AttachGetMultiplierForPayoutDelegate( new HydraReelSet.DelegateGetMultiplierForPayout( this.GetMultiplierForPayout ) );
			reelSet.SetReelSetID( iSetID );
			reelSet.SetBetPerLine( betPerLine );
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount);
			reelSet.SetUsePaylineColorOnMessageText(false);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

			int i;
			// Five reels, each placed in the rect GetRectForReel returns for its index and given
			// this set's probability row for that reel.
			for (i = 0; i < 5; i++)
			{
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel( i ), true);
				reel.SetStandardReelSpinSpeed(fReelspinSpeed);
				reelSet.Add(reel);
			}

			// The set pays as an any-way game, which is why no payline array is passed.
			reelSet.SetIsAnywayPayGame (true, true, false);

            HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(null, null );
            reelSet.AttachPaylineRenderer(paylineRenderer);

			// Only set 0 starts active and visible. When bTestFreeSpins is set, both sets start
			// hidden. ToggleReelSet later switches these three settings together.
			if( iSetID == 1 || bTestFreeSpins == true )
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

			// Init runs after all reels and settings are attached, and the set is then appended,
			// so its list index equals the order of the InitReelSet calls.
			reelSet.Init();  
			pListReelSets.Add(reelSet);
		}

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            ClearSymbolAnimation();
            // InitWildDrop hides the free-spin static frog; it is shown again here once the wins
            // have finished cycling.
            if (IsDoingFreeSpins && this._sprite_FS_StaticFrog.GetFadeLevel() == 0)
            {
                this._sprite_FS_StaticFrog.SetFadeLevel(_FLOAT1);
            }
            // Also stops any jackpot award animation started by SetJackpotMeterAward.
            pSprite_JackPot_AwardMeter.StopAnimation();
        }

        /// <summary>
        /// Active, visible and line broadcasting are always switched together. A hidden set is then
        /// skipped by SpinActiveReels and does not broadcast line info.
        /// </summary>
        void ToggleReelSet( int iSetID, bool isEnabled )
		{
			pListReelSets.At( iSetID ).SetIsActive( isEnabled );
			pListReelSets.At( iSetID ).SetIsVisible( isEnabled );
			pListReelSets.At( iSetID ).SetDoBroadcastLineInfo( isEnabled );
		}

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
        }

        /// <summary>
        /// Calibrates the main reelset's visibility and settings
        /// </summary>
        public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
		}

        /// <summary>
        /// Calibrates the free spins reelset's visibility and settings. Internal
        /// </summary>
        private void CalibrateFreeSpinsInternal()
		{
			// Called from InitFSTransInBonus. It randomises the free-spin reels, drops leftover
			// overlays and bonus trigger sprites, and switches to set 1 with the free-spin frame,
			// frog and lanterns. It also hides the jackpot meters.
			pListReelSets[ 1 ].RandomizeReels();
            ClearSymbolAnimation();
			if ( _spritesList_BonusTriggerAnims != null )
			{
				_spritesList_BonusTriggerAnims.Clear();
			}

			ToggleReelSet( 0, false );
			ToggleReelSet( 1, true );

            _sprite_FG_ReelFrame.SetFadeLevel( _FLOAT1 );
            _sprite_BG_ReelFrame.SetFadeLevel( _FLOAT0 );
            _sprite_FuBabies.SetFadeLevel(_FLOAT0);
            _sprite_FuBabies_Static.SetFadeLevel(_FLOAT0);

            _sprite_BG_StaticFrog.SetFadeLevel(_FLOAT0);
            _sprite_FS_StaticFrog.SetFadeLevel(_FLOAT1);

            // Need to set to zero the played/remaining numbers.
            if( !bInstaSpinsEnabled )
            {
                // The count fonts start at 0 played and 8 remaining. With insta spins the fonts
                // are not set at all.
                _sprite_PlayedFSCount_Font.SetText(_STRING_ZERO);
                _sprite_RemainingFSCount_Font.SetText(_STRING_MAXFS);
            }
            SetJackpotMeter(false, false);
            SetLanterns(true);
        }

        /// <summary>
        /// Calibrates the main reelset's visibility and settings. Internal
        /// </summary>
        private void CalibrateNormalSpinsInternal()
		{
			// The reverse of CalibrateFreeSpinsInternal, called from UpdateFSTransOutBonus. Set 0,
			// the base frame, the static FuBabies and the base frog come back, and the high
			// jackpot pair is shown. The animated FuBabies stays hidden until
			// PlayFuBabiesAnimation runs.
			ToggleReelSet( 0, true );
			ToggleReelSet( 1, false );

            _sprite_FG_ReelFrame.SetFadeLevel( _FLOAT0 );
            _sprite_BG_ReelFrame.SetFadeLevel( _FLOAT1 );
            _sprite_FuBabies.SetFadeLevel(_FLOAT0);
            _sprite_FuBabies_Static.SetFadeLevel(_FLOAT1);

            _sprite_BG_StaticFrog.SetFadeLevel(_FLOAT1);
            _sprite_FS_StaticFrog.SetFadeLevel(_FLOAT0);

            SetJackpotMeter(true, true);
            SetLanterns(false);
        }

        /// <summary>
        /// Reels 0 to 4 map to coordinate rects 2 to 6. Any other index returns a default
        /// PhantomRect.
        /// </summary>
        protected PhantomRect GetRectForReel( int iReelID )
		{
			PhantomRect reelRect = new PhantomRect();
			switch(iReelID)
			{
				case 0:
					reelRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect(2);
					break;
				case 1:
					reelRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect(3);
					break;
				case 2:
					reelRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect(4);
					break;
				case 3:
					reelRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect(5);
					break;
				case 4:
					reelRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect(6);
					break;
				default:
					break;
			}

			return reelRect;
		}

		public override void HandleReelLandedEvent( int iSetID, int iReelID )
		{
			base.HandleReelLandedEvent( iSetID, iReelID );

			// The bonus landing is recorded before the next reel's stop is scheduled.
			HandleBonusSymbolLanding( iSetID, iReelID );

			HandleEnvelopAnticipationSound( iReelID );

			_assetMap_ZC.sample_ZNCN_Reelstop.Play();
			
			// Stops are chained: each of reels 0 to 3, on landing, schedules the next reel, so
			// SetupPostSpinVariables only has to stop reel 0. The gap is 500 ms while an envelope
			// bonus is pending and _fBaseReelStopTime otherwise. Example: reel 2 lands, and reel 3
			// is stopped with a 500 ms argument.
			if( iReelID < 4 )
			{
				if(_bTriggerEnvelopeBonus )
				{
					pListReelSets.At( iSetID ).StopReel( iReelID + 1, 500 );
				}
				else
				{
					pListReelSets.At( iSetID ).StopReel( iReelID + 1, _fBaseReelStopTime );
				}
			}
		}

		private void HandleEnvelopAnticipationSound(int reelID)
        {

            // Acts only when reel 0 lands with an envelope bonus pending. The reel-one
            // anticipation sound plays now and the reel-five one 3400 ms later, both on
            // _sprite_BaseTimer. The started flag is set even with insta spins, so
            // UpdateGameObjects can still react to a tap.
            float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
            if ( _bTriggerEnvelopeBonus && reelID == 0 )
			{
                if( !bInstaSpinsEnabled )
                {
                    _sprite_BaseTimer.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_BG_Reel1Anticipation);
                    _sprite_BaseTimer.QueuePlaySound(fNowTimeMS + 3400, _assetMap_ZC.sample_ZNCN_BG_Reel5Anticipation);
                }
                _bIsReel1AnticipationStarted = true;
            }
		}

        private void HandleBonusSymbolLanding(int iSetID, int iReelID)
        {
            // Counts the reel once if it shows any symbol 19. It then places a hidden shake
            // animation over the row that GetSymbolRowOnReel returns for that symbol.
            if( GetNumberOfSymbolsOnReel(iSetID, iReelID, 19) > 0)
			{
                _iNumrOfBonusSymLanded++;

                PhantomSprite temp = new PhantomSprite();
                temp.CreateFromAnimatingAEComposition(_assetMap_ZC.aeComp_SymAnim_SymbolFGShake);
                temp.SetFadeLevel(0);
                temp.SetCurrentTile(0);

                _spritesList_BonusTriggerAnims.Add(temp);

                PhantomPoint pSymbolCenterPos = pListReelSets.At(iSetID).GetSymbolMidPosition(iReelID, GetSymbolRowOnReel(iSetID, iReelID, 19));

				// The newest sprite sits at count minus one because the list and the counter both
				// restart from zero in ResetSpinBasedVariables.
				_spritesList_BonusTriggerAnims.At(_iNumrOfBonusSymLanded - 1).SetMidPosition(pSymbolCenterPos);
			}
        }
        /// ---------------------------------------------------------------------
        /// CELEBRATION METHODS -------------------------------------------------
        #region INGAME UI APPROPRIATE METHODS
        /// <summary>
		/// This method calls methods to init the phantom textures used in the game.  It is important
		/// to create the textures here before trying to init the phantom sprites.
		/// </summary>
        public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}

        /// <summary>
		/// This method actually inits the phantom sprites used within the game. 
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// For effects
			PhantomSprite effectsSprite;

			// Looping Int
			int i = 0;

			// The bonus trigger list and the free-spin tally accumulator are created first. The
			// landing and reset code null-checks the list.
			_spritesList_BonusTriggerAnims = new PhantomArrayList<PhantomSprite>();
			_accumulator_FS_Tally = new CreditAccumulator();


			// Complete Graphics ================================================
            // Background Layer ------------------------------------------------
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_BG_Base,
				this._CENTER,
				_FLOAT1 );

            // The base background plate starts fully shown and the free-spin plate hidden.
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_BG_FG,
				this._CENTER,
                _FLOAT0);
			// End of Background Layer -----------------------------------------

            // Reelplate Layer -------------------------------------------------
            _sprite_BG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_ZC.aeComp_ReelFrame_Base,
                this._CENTER,
                _FLOAT1 );

            _sprite_FG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_ZC.aeComp_ReelFrame_FG,
                this._CENTER,
                _FLOAT0 );
            // End of Reelplate Layer ------------------------------------------

            // Symbol Overlay Layer --------------------------------------------
            #region INIT FROGS AND SPECIFIC AECOMPS
            // Clone aecomps to guarantee mutliple bonus instances.
			AnimatingAEComposition aeComp_FreeGames_Intro = _assetMap_ZC.aeComp_FreeGames_Intro.Clone();
			// These compositions are cloned so the particle layers attached below belong to these
			// instances. Later in this method they become the free-game transition sprites.
			AnimatingAEComposition aeComp_FreeGames_Outro = _assetMap_ZC.aeComp_FreeGames_Outro.Clone();
			AnimatingAEComposition aeComp_FreeGames_CreditsIntro = _assetMap_ZC.aeComp_FreeGames_CreditsIntro.Clone();
			AnimatingAEComposition aeComp_FreeGames_CreditsOutro = _assetMap_ZC.aeComp_FreeGames_CreditsOutro.Clone();

			// Frog Coin Spit
			AnimatingAEComposition aeComp_Frog_CoinSwallow = _assetMap_ZC.aeComp_Frog_CoinSwallow;

			// The frog composition is taken from the asset map without cloning. It gets the
			// coin-spit and coin-stack particles in two of its layers.
			PhantomSprite particle_FrogMouth_Coins = PhantomSpriteFactory.CreateParticleSprite( 
				_assetMap_ZC.particle_CoinSpit, 
				this._CENTER, 
				_FLOAT1, 
				true,
				true );

			PhantomSprite particle_Frog_CoinStack = PhantomSpriteFactory.CreateParticleSprite( 
				_assetMap_ZC.particle_CoinSwallowing, 
				this._CENTER, 
				_FLOAT1, 
				false,
				false );
            #endregion

			// Frog Static
			aeComp_Frog_CoinSwallow.ReplaceLayerWithPhantomSprite( 44, particle_FrogMouth_Coins, false );
			aeComp_Frog_CoinSwallow.ReplaceLayerWithPhantomSprite( 43, particle_Frog_CoinStack, false );
			_sprite_PicEmFrog = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_Frog_CoinSwallow,
				this._CENTER,
				_FLOAT0 );
			// Attached particle layers animate together with the frog composition instead of
			// separately.
			_sprite_PicEmFrog.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );

            // BG Static Frog
            _sprite_BG_StaticFrog = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_Base_FrogStatic,
				this._CENTER,
                _FLOAT1 );
			// Both static frogs are animated from the start; afterwards only their fade levels
			// change.
			_sprite_BG_StaticFrog.StartAnimation();

            // FS Static Frog
            _sprite_FS_StaticFrog = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_FS_FrogStatic,
				this._CENTER,
                _FLOAT0 );
			_sprite_FS_StaticFrog.StartAnimation();


            //Phantom Sprites from other Game Objects



			_sprite_Ambient_RandomWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_Ambient.Clone(),
				this._CENTER,
                _FLOAT0);

			// Nine landing sprites, each with its own composition clone, so several wilds can
			// animate at once.
			_sprite_SymbolWild_Landing = new PhantomSprite[9];
			for( i = 0; i < 9; i++)
			{
				_sprite_SymbolWild_Landing[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolWild_Landing.Clone(),
					this._CENTER,
                    _FLOAT0);
			}

			_sprite_Frog_CoinSpit = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_Frog_CoinSpit.Clone(),
				this._CENTER,
                _FLOAT0);

			_sprite_Frog_Coins = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_Frog_Coins.Clone(),
				this._CENTER,
                _FLOAT0);

			// Button Explode, x1
			_sprite_ButtonExplosion = PhantomSpriteFactory.CreateParticleSprite( 
				_assetMap_ZC.particle_ButtonExplosion.Clone(), 
				this._CENTER, 
				1f, 
				true,
				true );
			// The button explosion sits inside the outro composition. UpdateFSTransInBonus starts
			// it when the player taps to begin free spins.
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 16, _sprite_ButtonExplosion, false );

			// Yellow Sparks, x8
			_sprites_YellowSparks = new PhantomSprite[8];

			// Yellow sparks 0 and 1 go into the intro, 2 and 3 into the outro, and 4 to 7 into the
			// credits outro. The free-spin bonus methods start and stop them by these indices.
			for( i = 0; i < 8; i++ )
			{
				_sprites_YellowSparks[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_YellowSparks.Clone(),
					this._CENTER,
                    _FLOAT1,
					false,
					true);
			}

			// Two trails in introout
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 1, _sprites_YellowSparks[0], false );
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 3, _sprites_YellowSparks[1], false );

			// Two trails in out
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 1, _sprites_YellowSparks[2], false );
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 3, _sprites_YellowSparks[3], false );

			// Four circles in creditout
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 6, _sprites_YellowSparks[4], false );
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 7, _sprites_YellowSparks[5], false );
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 11, _sprites_YellowSparks[6], false );
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 12, _sprites_YellowSparks[7], false );

			// White Sparks, x4
			_sprites_WhiteSparks = new PhantomSprite[4];
			// White sparks 0 and 1 go into the intro and 2 and 3 into the outro.
			for( i = 0; i < 4; i++ )
			{
				_sprites_WhiteSparks[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_WhiteSparks.Clone(),
					this._CENTER,
                    _FLOAT1,
					false,
					true);
			}

			// Two whitesparks in introout
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 2, _sprites_WhiteSparks[0], false);
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 4, _sprites_WhiteSparks[1], false);

			// Two whitesparks in out
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 2, _sprites_WhiteSparks[2], false);
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 4, _sprites_WhiteSparks[3], false);

			// FireTrail, x6
			_sprites_DragonFireTrails = new PhantomSprite[6];

			// Fire trails are paired the same way: 0 and 1 in the intro, 2 and 3 in the outro, and
			// 4 and 5 in the credits outro.
			for(i = 0; i < 6; i++)
			{
				_sprites_DragonFireTrails[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_RedTrail.Clone(),
					this._CENTER,
                    _FLOAT1,
					false,
					true);
			}

			// Two trails in introout
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 5, _sprites_DragonFireTrails[0], false);
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 6, _sprites_DragonFireTrails[1], false);
			
			// Two trails in out
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 5, _sprites_DragonFireTrails[2], false);
			aeComp_FreeGames_Outro.ReplaceLayerWithPhantomSprite( 6, _sprites_DragonFireTrails[3], false);

			// Two trails in out
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 8, _sprites_DragonFireTrails[4], false);
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 13, _sprites_DragonFireTrails[5], false);

			// Green Explosions, x4
			_sprites_GreenExplosion = new PhantomSprite[4];
			// Green explosions 0 and 1 go into the intro, and 2 and 3 into the credits outro.
			for( i = 0; i < 4; i++ )
			{
				_sprites_GreenExplosion[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_GreenExplosion.Clone(), 
					this._CENTER,
					1f,
					true,
					true);
			}

			// Two explosions in introout
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 15, _sprites_GreenExplosion[0], false);
			aeComp_FreeGames_Intro.ReplaceLayerWithPhantomSprite( 16, _sprites_GreenExplosion[1], false);
			
			// Two explosions in outout
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 15, _sprites_GreenExplosion[2], false);
			aeComp_FreeGames_CreditsOutro.ReplaceLayerWithPhantomSprite( 16, _sprites_GreenExplosion[3], false);

			// Credit Explosion, x1
			_sprites_CreditExplosion = new PhantomSprite[1];

			// One credit explosion and one credit drop, both placed in the credits intro.
			// InitFSTransOutBonus starts them and UpdateFSTransOutBonus stops them.
			for( i = 0; i < 1; i++ )
			{
				_sprites_CreditExplosion[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_CreditExplosion.Clone(),
					this._CENTER,
					1f,
					true,
					true);
			}

			// One explosion in creditsintro
			aeComp_FreeGames_CreditsIntro.ReplaceLayerWithPhantomSprite( 1, _sprites_CreditExplosion[0], false);

			// Credit Drop, x1
			_spriteArray_CreditDrop = new PhantomSprite[1];

			for( i = 0; i < 1; i++ )
			{
				_spriteArray_CreditDrop[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_CreditDrop.Clone(),
					this._CENTER,
					1f,
					true,
					true);
			}

			// One drop in creditsintro
			aeComp_FreeGames_CreditsIntro.ReplaceLayerWithPhantomSprite( 2, _spriteArray_CreditDrop[0], false);
            // ------------------------------------------------------------------

			// Timing Sprites ---------------------------------------------------
			_sprite_Timer = new PhantomSprite();
            _sprite_BaseTimer = new PhantomSprite();
            _sprite_SoundTimer = new PhantomSprite();
			// Create main rect
			_rect_MainReels = GetRectForAllReels();
			
            // For JP Meters
            _rect_Fubabies = GetRectForAllReels();
			// The FuBabies rect is the reel area made 0.15 taller and then centred at (0.5, 0.45).
			// Example: a reel area 0.5 high becomes 0.65 high before it is re-centred.
			_rect_Fubabies.h += 0.15f;
            PhantomPoint fubabiesmove = new PhantomPoint(0.5f, 0.45f);
            _rect_Fubabies.SetCenter(fubabiesmove);

			// Credits On Screen Meter
			PhantomPoint tf_Point = new PhantomPoint(_FLOAT1, _FLOAT1);
			float tf_Width = 0;

			// Each font sprite is centred in a coordinate rect and given that rect's width: 14 for
			// the tally, 12 for the played count, 11 for the remaining count, and 15 and 16 for
			// the left and right jackpot text.
			tf_Point = _assetMap_ZC.coordLoader_Zhenchan.GetRect(14).Center();
			tf_Width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(14).w;

			_sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(
				_assetMap_ZC.font_CreditMeter,
				tf_Point,
				_FLOAT0,
				string.Empty,
				tf_Width
			);

            // Played FS Sprite
			tf_Point = _assetMap_ZC.coordLoader_Zhenchan.GetRect(12).Center();
			tf_Width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(12).w;

			_sprite_PlayedFSCount_Font = PhantomSpriteFactory.CreateFontSprite(
				_assetMap_ZC.font_FSCount,
				tf_Point,
				_FLOAT0,
				string.Empty,
				tf_Width
            );

            // Remaining FS Sprite
			tf_Point = _assetMap_ZC.coordLoader_Zhenchan.GetRect(11).Center();
			tf_Width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(11).w;

			_sprite_RemainingFSCount_Font = PhantomSpriteFactory.CreateFontSprite(
				_assetMap_ZC.font_FSCount,
				tf_Point,
				_FLOAT0,
				string.Empty,
				tf_Width
            );

            // Jp Left/Right Text
			tf_Point = _assetMap_ZC.coordLoader_Zhenchan.GetRect(15).Center();
			tf_Width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(15).w;

			_sprite_JPText_Left = PhantomSpriteFactory.CreateFontSprite(
				_assetMap_ZC.font_PickWin,
				tf_Point,
				_FLOAT0,
				string.Empty,
				tf_Width
            );

            // The jackpot text is squashed vertically by _fJPMeterHeight and kept within its rect
            // width.
            _sprite_JPText_Left.SetYScale(_fJPMeterHeight);
            _sprite_JPText_Left.SetDrawWithinWidth(tf_Width);

			tf_Point = _assetMap_ZC.coordLoader_Zhenchan.GetRect(16).Center();
			tf_Width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(16).w;

			_sprite_JPText_Right = PhantomSpriteFactory.CreateFontSprite(
				_assetMap_ZC.font_PickWin,
				tf_Point,
				_FLOAT0,
				string.Empty,
				tf_Width
            );

            _sprite_JPText_Right.SetYScale(_fJPMeterHeight);
            _sprite_JPText_Right.SetDrawWithinWidth(tf_Width);

			_sprite_FreeSpinsIntroTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_FreeGames_Intro,
				this._CENTER,
                _FLOAT0);

			_sprite_FreeSpinsIntroTransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_FreeGames_Outro,
				this._CENTER,
                _FLOAT0);

			_sprite_FreeSpinsButtonLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_FreeGames_ButtonLoop,
				this._CENTER,
                _FLOAT0);

			_sprite_FreeSpinsTallyIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_FreeGames_CreditsIntro,
				this._CENTER,
                _FLOAT0);

			_sprite_FreeSpinsTallyOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_FreeGames_CreditsOutro,
				this._CENTER,
                _FLOAT0);

			// Particle Reels
			_sprite_ReelParticles = new PhantomSprite[3];
			for( i = 0; i < 3; i++ )
			{
				PhantomPoint particleCenter = GetRectForReel( i + 1 ).Center();
				_sprite_ReelParticles[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_MysteryReel.Clone(),
					particleCenter, 
					_FLOAT0, 
					true,
					true);
			}
            // ------------------------------------------------------------------
		
			// Normal Reelplate
			PhantomPoint pReelPos = new PhantomPoint(_FLOAT1, _FLOAT1);

            // Maxi AECOMP
			pReelPos = _assetMap_ZC.coordLoader_Zhenchan.GetRect(9).Center();

			// Maxi and Minor share rect 9's centre, and Major and Mini share rect 10's.
			// SetJackpotMeter shows only one pair at a time.
			_sprite_Maxi = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_JackPotMeter_Maxi.Clone(),
				pReelPos,
                _FLOAT0);

			// Major AECOMP
			pReelPos = _assetMap_ZC.coordLoader_Zhenchan.GetRect(10).Center();

			_sprite_Major = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_JackPotMeter_Major.Clone(),
				pReelPos,
                _FLOAT0);

            // Minor AECOMP
			pReelPos = _assetMap_ZC.coordLoader_Zhenchan.GetRect(9).Center();

			_sprite_Minor = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_JackPotMeter_Minor.Clone(),
				pReelPos,
                _FLOAT0);

			// Mini AECOMP
			pReelPos = _assetMap_ZC.coordLoader_Zhenchan.GetRect(10).Center();

			_sprite_Mini = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_JackPotMeter_Mini.Clone(),
				pReelPos,
                _FLOAT0);

            // JP Award
            pSprite_JackPot_AwardMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_ZC.aeComp_JpAward.Clone(),
                pReelPos,
                _FLOAT0);

            // Lanterns

            _sprite_Lantern_Left = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_ZC.aeComp_FG_Remaining,
                this._CENTER,
                _FLOAT0
                );

            // The left lantern uses the remaining-count composition and the right one the
            // played-count composition. SetLanterns toggles both together with their fonts.
            _sprite_Lantern_Right = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_ZC.aeComp_FG_Played,
                this._CENTER,
                _FLOAT0
                );

			// Three retrigger sprites, each with its own composition clone and two particle
			// layers, plus a count texture taken from texture_FSCount[i].
			_sprites_RetrigerOne = new PhantomSprite[3];
			_sprites_RetrigerFonts = new PhantomSprite[3];
            // Init 3 retriggers
			for( i = 0; i < 3; i++ )
			{
				_sprites_RetrigerOne[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_FreeGames_SYM_Retrigger.Clone(),
					this._CENTER,
                    _FLOAT0);

				_sprites_RetrigerFonts[i] = PhantomSpriteFactory.CreateTextureSprite(
					_assetMap_ZC.texture_FSCount[ i ],
					this._CENTER,
                    _FLOAT1);

				effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Retrigger.Clone(), this._CENTER, _FLOAT1, true, true);
				_sprites_RetrigerOne[i].GetAEComp().ReplaceLayerWithPhantomSprite( 0, effectsSprite, false );

				effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_RetriggerBkg_A.Clone(), this._CENTER, _FLOAT1, true, true);
				_sprites_RetrigerOne[i].GetAEComp().ReplaceLayerWithPhantomSprite( 2, effectsSprite, false );

				_sprites_RetrigerOne[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
			}
            
            // Main Retrigger Text
			_sprite_RetrigerMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_FreeGames_RetriggerMain.Clone(),
				this._CENTER,
                _FLOAT0);

			effectsSprite = PhantomSpriteFactory.CreateParticleSprite(
				_assetMap_ZC.particle_RetriggerMain.Clone(),
				this._CENTER,
                _FLOAT1,
				true,
				true);

			_sprite_RetrigerMain.GetAEComp().ReplaceLayerWithPhantomSprite( 0, effectsSprite, false );

			effectsSprite = PhantomSpriteFactory.CreateParticleSprite(
				_assetMap_ZC.particle_RetriggerMainBkg_A.Clone(),
				this._CENTER,
                _FLOAT1,
				true,
				true);

			_sprite_RetrigerMain.GetAEComp().ReplaceLayerWithPhantomSprite( 3, effectsSprite, false );
			_sprite_RetrigerMain.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );

			// Fills the fifteen-entry overlay pools. Each entry is cloned, so overlays at
			// different positions of a line animate independently.
			for( i = 0; i < 15; i++)
			{
				// Making some code shorter
				_sprite_FishBoy_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolA,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(
					_assetMap_ZC.particle_Sym_FishBoy,
					true);

				effectsSprite = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ZC.particle_Sym_FishBoy,
					this._CENTER,
                    _FLOAT1,
					false,
					false);
				_sprite_FishBoy_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 2, effectsSprite.Clone(), false);
				_sprite_FishBoy_OL[i].GetAnimatingAEComp().SetAttachedLayersToAnimateSimultaneously(true);


				// Ingot Symbol Overlay
				_sprite_Ingot_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolB,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(
					_assetMap_ZC.particle_Sym_Glitch,
					true);

				_sprite_Ingot_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, effectsSprite, false);

				_sprite_Ingot_OL[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

				//Lanterns Symbol Overlay
				_sprite_Lanterns_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolC,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(
					_assetMap_ZC.particle_Sym_Glitch,
					true);

				_sprite_Lanterns_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, effectsSprite, false);
				_sprite_Lanterns_OL[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);


				//Orange Symbol Overlay
				_sprite_Orange_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolD,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(
					_assetMap_ZC.particle_Sym_Glitch,
					true);

				_sprite_Orange_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 3, effectsSprite, false);
				_sprite_Orange_OL[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);


				//Wild Symbol Overlay
				_sprite_Wild_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolFGWild,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(
					_assetMap_ZC.particle_Sym_Wild,
					true);

				_sprite_Wild_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 2, effectsSprite, false);
				_sprite_Wild_OL[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);


				//Bonus Symbol Overlay
				_sprite_Bonus_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_ZC.aeComp_SymAnim_SymbolFGBonus,
					this._CENTER,
					_FLOAT0).Clone();

				effectsSprite = CreateParticleSprite(_assetMap_ZC.particle_Sym_Wild, true);

				_sprite_Bonus_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite( 2, effectsSprite, false);
				_sprite_Bonus_OL[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}
			// For Nudging the 2C symbol

			PhantomPoint spos_S1_R2 = GetReelSet( 0 ).GetSymbolMidPosition(2, 2);
			_sprite_NudgeWild_OL = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
				_assetMap_ZC.aeComp_SymAnim_ExpandingWild.Clone(), 
				spos_S1_R2,
				_FLOAT0);

			effectsSprite = CreateParticleSprite(_assetMap_ZC.particle_Sym_ExpWild, true);
			// The same particle feeds three layers: cloned for the first two, used directly for
			// the third.
			_sprite_NudgeWild_OL.GetAEComp().ReplaceLayerWithPhantomSprite( 14, effectsSprite.Clone(), false);
			_sprite_NudgeWild_OL.GetAEComp().ReplaceLayerWithPhantomSprite( 15, effectsSprite.Clone(), false);
			_sprite_NudgeWild_OL.GetAEComp().ReplaceLayerWithPhantomSprite( 16, effectsSprite, false);
			_sprite_NudgeWild_OL.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			// Info for the fubabiy
			_sprite_FuBabies = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_FuBabies.Clone(), this._CENTER, _FLOAT0);
			_sprite_FuBabies_Static = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_FuBabies_Static.Clone(), this._CENTER, _FLOAT1);

			AnimatingAEComposition aeComp_FuBabies = _sprite_FuBabies.GetAEComp();

			// Attach the particle layers
            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_FogParticles, pReelPos, 1, true, true);
            // These particles are placed at pReelPos, which at this point still holds rect 10's
            // centre from the jackpot setup.
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite( 1, effectsSprite, false );

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_GirltrailStart.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(3, effectsSprite, false);

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_BoytrailStart.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(6, effectsSprite, false);

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Swipe_Particle.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(15, effectsSprite, false);

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Swipe_Particle.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(21, effectsSprite, false);

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Endtrail.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(22, effectsSprite, false);

            effectsSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Endtrail.Clone(), pReelPos, 1, false, true);
            aeComp_FuBabies.ReplaceLayerWithPhantomSprite(23, effectsSprite, false);


			// Strip on reels
			_sprite_ReelStrip = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_ZC.aeComp_Reel_Strip.Clone(),
				this._CENTER,
                _FLOAT1);
            // ------------------------------------------------------------------
            #endregion
        }
       
		private PhantomRect GetRectForAllReels()
		{
			// The rect runs from reel 0's top-left corner to reel 4's far corner. Example: reel 0
			// at x 0.1, y 0.2 and reel 4 at x 0.7, w 0.15, y 0.2, h 0.5 give a rect at (0.1, 0.2)
			// sized 0.75 by 0.5.
			PhantomRect rect0 = GetRectForReel( 0 );
			PhantomRect rect4 = GetRectForReel( 4 );

			PhantomPoint p1 = new PhantomPoint(rect4.x + rect4.w, rect4.y + rect4.h);
			PhantomPoint p2 = new PhantomPoint(rect0.x, rect0.y);

			float mainReelsWidth = p1.x - p2.x;
			float mainReelsHeight = p1.y - p2.y;

			PhantomRect mainReelsRect = new PhantomRect(rect0.x, rect0.y, mainReelsWidth, mainReelsHeight);
			
			return mainReelsRect;
		}

		/// <summary>
		/// This method resets the variables that are set per spin.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// Per-spin trigger state returns to its defaults before the next spin's landings and
			// predictions fill it in again.
			_iNumrOfBonusSymLanded = 0;
			m_bDoingAnticipation = false;
			_bWillWeTriggerFreespins = false;
			_bGonnaDoAPrecognition = false;
			_bIsReel1AnticipationStarted = false;

			// The dropped-wild sprites and bonus shake sprites from the last spin are removed, and
			// the ambient wild is hidden.
			_spritesList_RandomWildsDropped.Clear();
			_sprite_Ambient_RandomWild.SetFadeLevel(_FLOAT0);

			if ( _spritesList_BonusTriggerAnims != null )
			{
				_spritesList_BonusTriggerAnims.Clear();
			}

			// Update the played/remaining free spin counts
			if ( IsDoingFreeSpins )
			{
				// Runs at the start of each free spin. Because UpdateFSTransInBonus zeroes the
				// played count, the first free spin shows 1 played. The remaining text shows
				// m_iNumberOfFreeSpins as it stands when this runs.
				_iFreeSpinsPlayed++;
				if ( !bInstaSpinsEnabled )
				{
					_sprite_PlayedFSCount_Font.SetText(_iFreeSpinsPlayed.ToString());
					_sprite_RemainingFSCount_Font.SetText(m_iNumberOfFreeSpins.ToString());
				}
				_bRetriggered = false;
			}

			// Switch the jackpot meters every third base spin
			if ( !IsDoingFreeSpins )
			{
				// Every third base spin swaps the visible jackpot pair. If Maxi and Major are both
				// fully shown, the low pair is shown instead; otherwise the high pair. Example:
				// spins 1 and 2 only count up, and on spin 3 the meters swap and the counter
				// returns to 0.
				_iProgressiveSwitchCounter++;
				if ( _iProgressiveSwitchCounter >= 3 )
				{
					if ( _sprite_Maxi.GetFadeLevel() == 1 && _sprite_Major.GetFadeLevel() == 1 )
					{
						SetJackpotMeter(true, false);
					}
					else
					{
						SetJackpotMeter(true, true);
					}
					_iProgressiveSwitchCounter = 0;
				}
			}

			// Overlays left from the previous spin's winning lines are removed, and the symbols
			// they hid are shown again.
			ClearSymbolAnimation();
		}


		/// <summary>
		/// This method is called during Initialization to force the creation of the particle sprite due to issues with being unable
		/// to clone the Particle System sometimes.
		/// </summary>
		/// <param name="pPhantomParticle">The particle sprite to be cloned</param>
		/// <param name="isCloneRequired">Whether the particle system is cloned before creating the sprite</param>
		/// <returns></returns>
		private PhantomSprite CreateParticleSprite(PhantomParticleSystem pPhantomParticle, bool isCloneRequired = false)
		{
			PhantomSprite effectsSprite = null;

			// With isCloneRequired the sprite is built on pPhantomParticle.Clone(); otherwise it
			// is built on the object passed in. Either way it sits at a default point and is fully
			// shown.
			if(isCloneRequired)
			{
				effectsSprite = PhantomSpriteFactory.CreateParticleSprite(
					pPhantomParticle.Clone(),
					new PhantomPoint(),
					_FLOAT1,
					true,
					true);
			}
			else
			{
                effectsSprite = PhantomSpriteFactory.CreateParticleSprite(
                    pPhantomParticle,
                    new PhantomPoint(),
                    _FLOAT1,
                    true,
                    true);
            }

			return effectsSprite;
		}

		/// <summary>
		/// This method inits all the celebration managers for the special bang-up and big win effects.
		/// </summary>
		/// 
		/// <returns>NA</returns> 
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			pSlotCelebrationManager  = new ZhenChanCelebrations( ShowAsCash , bInstaSpinsEnabled);
            // aryBigWins is sized from the bang-up sample count, but its first nine entries are
            // written, so at least nine samples are required. It is passed together with the
            // nine-entry aryBangups to SetWinAmountsAndCountupDurations below.
            float[] aryBigWins = new float[_assetMap_ZC.samples_BangUps.Length];
            aryBigWins[0] = 914;
            aryBigWins[1] = 2868;
            aryBigWins[2] = 3017;
            aryBigWins[3] = 4800f;
            aryBigWins[4] = 8936f;
            aryBigWins[5] = 26200;
            aryBigWins[6] = 37749;
            aryBigWins[7] = 79972;
            aryBigWins[8] = 160600f;

            int[] aryBangups = { 0, 9, 25, 97, 161, 281, 520, 800, 10000000 };
			
            pSlotCelebrationManager.InitBaseSamples(_assetMap_ZC.samples_BangUps, null);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(aryBangups, aryBigWins);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_ZC.sample_ZNCN_FG_Loop, _assetMap_ZC.sample_ZNCN_FG_CreditSync, _assetMap_ZC.sample_ZNCN_FG_CreditStop);

            pSlotCelebrationManager.SetThreshold(0, 0 );
            pSlotCelebrationManager.SetThreshold(1, 10 );
            pSlotCelebrationManager.SetThreshold(2, 25 );
            pSlotCelebrationManager.SetThreshold(3, 75 );

            (pSlotCelebrationManager as ZhenChanCelebrations).AddMainParticleSystem( _assetMap_VelranexBase.pParticle_GlowCoins, 1 );
			(pSlotCelebrationManager as ZhenChanCelebrations).AddMainParticleSystem( _assetMap_VelranexBase.pParticle_GlowCoins, 2 );
			(pSlotCelebrationManager as ZhenChanCelebrations).AddMainParticleSystem( _assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3 );

			// Big Win Cords
            (pSlotCelebrationManager as ZhenChanCelebrations).AddBigWinAssetsForZhenChan(_assetMap_ZC.aeComps_BigWinCords, _assetMap_ZC.particles_BWFireWorks, _assetMap_ZC.particle_BigWinExplosion.Clone(), _assetMap_ZC.aeComp_BigWin_Awarded);
			(pSlotCelebrationManager as ZhenChanCelebrations).AddBigWinSamples( _assetMap_ZC.sample_ZNCN_BigWin );
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////

        /// SPIN SPECIFIC OVERRIDES ---------------------------------------------
		/// <summary>
		/// This method is called internally at the end of the slot game's post spin cleanup, 
		/// so that we can reset any variables that are set per spin or per bonus.
		/// </summary>

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			// For Cheats 
			ResetCheatButtons();
		}
		
		/// <summary>
		/// This method is called before a spin is initiated on the reels but after the game has done any optional pre-spin activities.
		/// This is the earliest that reel calibrations should occur (i.e. setting up the reel set's settings).
		/// </summary>
		/// <returns>NA</returns>
		public override void SetupPostSpinVariables()
		{
            base.SetupPostSpinVariables();
			float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();

            // Both predictions must be ready before the precognition check below, which reads
            // _bWillWeTriggerFreespins and _bTriggerEnvelopeBonus.
            SetWillWeTriggerFreeSpins();
            SetWillWeTriggerEnvelopeTrickery();

            // Set bool that determins if a bigwin is gonna be awarded
            _bIsABigWinGonnaHappen = false;
            int iLoop, iLoop1;
            long BiggestWin = 0;
            PhantomArrayList<WinningLineInfo> dummywinningLines;
            dummywinningLines = new PhantomArrayList<WinningLineInfo>();
            // Adds up the credits of every dummy payline on each active set. A total of at least
            // ten times the total bet marks a big win. Example: a bet per line of 10 gives a total
            // bet of 380, so 3800 credits or more counts.
            for (iLoop = 0; iLoop < pListReelSets.Size(); iLoop++)
            {
                if (pListReelSets.At(iLoop).GetIsActive())
                {
                    dummywinningLines = pListReelSets.At(iLoop).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
                    for (iLoop1 = 0; iLoop1 < dummywinningLines.Size(); iLoop1++)
                    {
                        BiggestWin = BiggestWin + (dummywinningLines[iLoop1].creditsWon);
                    }
                }
            }

            if (BiggestWin >= (GetTotalBetAmount(true) * 10))
            {
                _bIsABigWinGonnaHappen = true;
            }

            // A predicted big win, free-spin trigger or envelope bonus plays the FuBabies
            // precognition and, outside insta spins, its sound.
            if (_bIsABigWinGonnaHappen || _bWillWeTriggerFreespins || _bTriggerEnvelopeBonus)
            {
                PlayFuBabiesAnimation();
                _bGonnaDoAPrecognition = true;
                if(!bInstaSpinsEnabled)
                {
                    _sprite_SoundTimer.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_BG_Precog);
                }
            }
            // With precognition, the first reel spins for the whole FuBabies animation plus 500
            // ms; without it, for 500 ms. Example: a 2500 ms animation gives a 3000 ms first stop.
            if( _bGonnaDoAPrecognition )
            {
                float fPrecogDuration = _sprite_FuBabies.GetAEComp().GetAnimationDuration();
				fFirstReelSpinDuration = fPrecogDuration + 500;
            }
			else if( !_bGonnaDoAPrecognition )
			{
				fFirstReelSpinDuration = 500;
			}

            bool bHasSetFirstReel = true;
            int i = 0;
            // Only reel 0 of the first active set is stopped here; HandleReelLandedEvent stops the
            // remaining reels in turn.
            for (i = 0; i < pListReelSets.Size(); ++i)
            {
                pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if(pListReelSets.At(i).GetIsActive() && bHasSetFirstReel)
                {
                    bHasSetFirstReel = false;
                    pListReelSets.At(i).StopReel( 0, fFirstReelSpinDuration );
                }
            }
        }

		/// <summary>
		/// This method starts the reels spinning and plays the spin audio.
		/// </summary>
		/// <returns>NA</returns>
		public override void SpinActiveReels()
        {
			// Spins every reel of each active set with the math model, then records analytics once
			// for the spin.
			bool hasSetFirstReel = true;
			int i = 0;

			for( i = 0; i < pListReelSets.Size(); ++i )
			{
				pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if( pListReelSets.At(i).GetIsActive() )
				{
					if( hasSetFirstReel )
					{
						hasSetFirstReel = false;
						pListReelSets.At(i).SpinAllReels( -1, mathModel );
					}
					else
					{
						pListReelSets.At(i).SpinAllReels( -1, mathModel );
					}
				}
			}
			RecordSlotAnalyticsThisSpin();
		}
		

        public void PlayFuBabiesAnimation()
        {
            // Hides the static FuBabies and shows the animated one. With insta spins the animation
            // is not queued, so only the fade levels change.
            _sprite_FuBabies_Static.SetFadeLevel(_FLOAT0);
            float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
            float fDuration = _sprite_FuBabies.GetAEComp().GetAnimationDuration();
            _sprite_FuBabies.SetFadeLevel(1);
            if(!bInstaSpinsEnabled)
            {
                _sprite_FuBabies.QueueStartAnimation(fNowTimeMS);
                _sprite_FuBabies.QueueStopAnimation(fNowTimeMS + fDuration);
            }
        }

        protected void SetWillWeTriggerFreeSpins()
		{
			// Counts reels, not symbols, that show symbol 19 in rows 1 through the visible count;
			// the loop variable walks the reels, and break stops at the first hit on each reel.
			// Three or more reels predicts free spins. Example: bonus symbols on reels 0, 2 and 4
			// give 3 and true; two on reel 1 and one on reel 3 give 2 and false.
			int iScatterCount = 0;

			HydraReelSet pReelSet = this.pListReelSets[GetAppropriateReelSet()];

			for( int iSymID = 0; iSymID < pReelSet.GetNumberOfReels(); iSymID++ )
			{
				for( int iRow = 1; iRow <= pReelSet.GetNumberOfVisibleRowsForReel( iSymID ); iRow++ )
				{
					if( pReelSet.GetSymbolImageIndex( iSymID, iRow ) == (int)ZhenChanSlotGame.SymbolIDs.ID_BONUS ) //Bonus
					{
						iScatterCount++;
						break;
					}
				}
			}

			_bWillWeTriggerFreespins = ( iScatterCount >=3 ) ? true : false;
		}
        ///////////////////////////////////////////////////////////////////////

        /// SPIN SKILL OVERRIDES ------------------------------------------------
		/// <summary>
		/// This method is called internally by our Skill Stop System to do the Skill Stop effect
		/// on the reels.
		/// </summary>
		/// <returns>NA</returns>
		public override void DoSkillStop()
		{
			base.DoSkillStop();
            float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();

            // A tap while the precognition is still animating stops it and fades its sound out
            // over 2000 ms. It also flags the click, so UpdateGameObjects cuts the reel
            // anticipation short.
            if (_sprite_FuBabies.GetAEComp().IsAnimating())
            {
                _sprite_FuBabies.GetAEComp().StopAnimating();
                if (!bInstaSpinsEnabled)
                {
                    _sprite_SoundTimer.QueueFadeOutSound(fNowTimeMS, 2000, _assetMap_ZC.sample_ZNCN_BG_Precog);
                }
                _bIsClickedDuringReel1Anticipation = true;
            }
		}
        ///////////////////////////////////////////////////////////////////////

		#region BONUS METHODS
		/// BONUS PRETRANSITION METHODS -----------------------------------------
		/// <summary>
		/// Method called after we have given the rundown on what bonus rounds are going to be added
		/// to the bonus rounds queue.  This is called prior to any transitions of the game state, and allows
		/// the developer to add any bonus rounds before or possibly on top of the any bonuses that were
		/// given in the rundown.
		/// </summary>
		/// 
		/// <param name="theQueue">PhantomArrayList with BonusInformations reference for the bonus queue to add pre-pay bonus</param>
		/// 
		/// <returns>NA</returns>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{	
			base.AddPrePayBonusRoundsToQueue( theQueue );
            int sub_ret = 0;
            #region Retrigger Check
            if (IsDoingFreeSpins)
            {
                // During free spins, the bonus symbols on the last free-spin reel can cause a
                // retrigger even when fewer than three reels landed one.
                sub_ret = GetNumberOfRetriggerSpinsFromFinalReel();
            }
            #endregion
            #region Free Spins
            // With three or more bonus reels in the base game, the trigger animation plays and the
            // transition-in is queued ahead of the free spins themselves. During free spins the
            // same condition counts as a retrigger.
            if (CanTriggerFreeSpin())
			{
                if (!IsDoingFreeSpins)
                {
                    TriggerBonusSymbolsToAnimateAllAtOnce();
                    AddFSTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else
                {
                    AddFreeRetriggerBonusToQueue(theQueue);
                    _bRetriggered = true;
                }
            }
            else if (sub_ret > 0 && IsDoingFreeSpins)
            {
                _bRetriggered = true;
                AddFreeRetriggerBonusToQueue(theQueue);
            }
            #endregion
            #region Bonus Wild Drop
            // Random Wild Symbols if Freespins ========================
            if( IsDoingFreeSpins )
			{
				// During free spins the math model supplies the random wild positions. A drop
				// round is queued only when there is at least one.
				_prizeList_RandomWildPositions = ( mathModel as ZhenChanMathModel ).GetListRandomWilds();
				if (_prizeList_RandomWildPositions.prizes.Count > 0)
				{
					AddWildDropBonusToQueue( theQueue );
				}
			}
            #endregion
            #region Nudging and Pickems
            // Nudging & Pickem
            if (_nudging_ZC.TriggeredBonus() && !IsDoingFreeSpins)
            {
                // The nudge is queued only in the base game, when the nudging helper reports a
                // trigger. The pick'em follows it in the queue when the math model says so, and
                // the forced cheat level is cleared once it has been used.
                AddNudgeBonusToQueue(theQueue);
                if ((mathModel as ZhenChanMathModel).ShouldWeTriggerThePickem())
                {
                    _bIsPicEmTriggered = true;
                    AddPicemBonusToQueue(theQueue);
                    (mathModel as ZhenChanMathModel).CheatProgressiveLevel = -1;
                }
            }

            #endregion
            #region Mystry, Reveal, RedEnvelopes
            // Mystry, Reveal, RedEnvelopes
            if (_reveal_Base_ZC.TriggeredBonus() || _reveal_Free_ZC.TriggeredBonus())
			{
				// The reveal is queued if either the base or the free-spin helper reports a
				// trigger; InitBonusReveal then picks the instance for the current mode.
				AddRevealBonusToQueue( theQueue );
			}
			
			// Red Envelopes
			if ( ShouldTriggerRedEnvelope() )
			{
				// The red envelope is queued last, and only outside free spins, since
				// ShouldTriggerRedEnvelope returns false during them.
				AddRedEnvelopeBonusToQueue( theQueue );
			}
            #endregion
        }

        protected virtual void TriggerBonusSymbolsToAnimateAllAtOnce()
        {

            // Fades every bonus shake sprite in over 10 ms.
            if (_spritesList_BonusTriggerAnims != null)
            {
                float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
                int i;

                for ( i = 0; i < _spritesList_BonusTriggerAnims.Size(); i++ )
                {
                    _spritesList_BonusTriggerAnims.At(i).ClearActionsQueue();
                    if(!bInstaSpinsEnabled)
                    {
                        _spritesList_BonusTriggerAnims.At(i).QueueFade(fNowTimeMS, _spritesList_BonusTriggerAnims.At(i).GetFadeLevel(), 1, 10);
                    }
                }

                // Only with exactly three sprites, and not in insta mode, does the gong play and
                // all three start together three times, at 0, 2000 and 4000 ms.
                if ( _spritesList_BonusTriggerAnims.Size() == 3 && !bInstaSpinsEnabled)
                {
                    _spritesList_BonusTriggerAnims.At(0).QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_BG_Gong);
                    _spritesList_BonusTriggerAnims.At(0).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(1).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(2).QueueStartAnimation(fNowTimeMS);
                    fNowTimeMS += 2000;

                    _spritesList_BonusTriggerAnims.At(0).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(1).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(2).QueueStartAnimation(fNowTimeMS);
                    fNowTimeMS += 2000;

                    _spritesList_BonusTriggerAnims.At(0).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(1).QueueStartAnimation(fNowTimeMS);
                    _spritesList_BonusTriggerAnims.At(2).QueueStartAnimation(fNowTimeMS);
                }
            }
        }
        
        #region FREESPIN METHODS
        /// <summary>
        /// Logic to determine if freespins can be triggered.
        /// </summary>
        /// 
        /// <returns>True if enough bonus symbols landed.</returns>
        /// 

        private bool CanTriggerFreeSpin()
        {
            // True once three or more reels have landed a bonus symbol this spin, as counted by
            // HandleBonusSymbolLanding.
            if (_iNumrOfBonusSymLanded >= 3)
            {
                return true;
            }
            return false;
        }

        private int GetNumberOfRetriggerSpinsFromFinalReel()
        {
            // Counts symbol 19 on reel 4 of set 1. The count serves both as the number of
            // retrigger spins and as the selector for the retrigger font.
            int TriggerCount = 0;
            HydraReelSet pBaseSet = pListReelSets.At(1);
            HydraSlotReel lastReel = pBaseSet.GetReel(4);
            TriggerCount = lastReel.GetSymbolCountOnReel((int)ZhenChanSlotGame.SymbolIDs.ID_BONUS, false);
            return TriggerCount;
        }
        private bool ShouldWeTriggerThePickem()
        {
            // True when cheating is enabled and a forced progressive level above 0 is set;
            // otherwise the math model's progressive pick'em check decides.
            if( PhantomGame.CONFIG_IsCheatingEnabled && (mathModel as ZhenChanMathModel).CheatProgressiveLevel > 0 )
            {
                return true;
            }
            if( (mathModel as ZhenChanMathModel).ShouldWeTriggerProgressivePickem() )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method called after we have given the rundown on what bonus rounds are going to be added
        /// to the bonus rounds queue.  This is called prior to any transitions of the game state, and allows
        /// the developer to add any bonus rounds before or possibly on top of the any bonuses that were
        /// given in the rundown.
        /// </summary>
        /// 
        /// <param name="theQueue">PhantomArrayList with BonusInformations reference for the bonus queue to add post-pay bonus</param>
        /// 
        /// <returns>NA</returns>
        protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
            base.AddPostPayBonusRoundsToQueue( theQueue );

			// Find out if we are entering freespins vs retrigger spins via total
			int iRemainingFreeSpins = GetNumberOfRetriggerSpinsFromFinalReel() + m_iNumberOfFreeSpins;

			// Do a freespin out that uses the final banked up winnnings
            // Free Spins Tally Rollup
			if( IsDoingFreeSpins && iRemainingFreeSpins == 0 && !_bRetriggered  )
            {
				// The exit is queued only on the spin that leaves nothing: remaining spins plus
				// last-reel bonus symbols equal zero and no retrigger happened. Example: 0
				// remaining with one bonus symbol on the last reel gives 1, so the exit waits.
				AddFSTransOutBonusToQueue( theQueue );
			}
		}

        private void AddFSTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_FREESPIN_TRANSIN_BONUS;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			// The triggered display time is 5 with insta spins and 5000 otherwise.
			pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled ? 5f : 5000f);
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pBonusInfo, theQueue );
		}

		private void InitFSTransInBonus()
		{
			// Switches to the free-spin reel set first, so the intro plays over the free-spin
			// reels and frame.
			CalibrateFreeSpinsInternal();
            float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();

            // Grab a win offset so on the transOut we dont lose all of the time

            SetFreeSpinWinOffset();

			// Yellow sparks
			if( !bInstaSpinsEnabled )
            {
                _sprite_FreeSpinsIntroTransIn.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_RPAlarm, false);
                _sprite_SoundTimer.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_WaitLoop, true);
            
                // The intro fades in at once, and its fire trails and sparks 0 and 1 start with
                // it.
                _sprite_FreeSpinsIntroTransIn.QueueFade(fNowTimeMS, 0, 1,  0);
                _sprite_FreeSpinsIntroTransIn.QueueStartAnimation(fNowTimeMS);

                _sprites_DragonFireTrails[ 0 ].QueueStartAnimation( fNowTimeMS );
                _sprites_DragonFireTrails[ 1 ].QueueStartAnimation( fNowTimeMS );
            }
			for(int i = 0; i < 2; i++)
			{
                if(!bInstaSpinsEnabled)
                {
                    _sprites_YellowSparks[i].QueueStartAnimation(fNowTimeMS);
				    _sprites_WhiteSparks[i].QueueStartAnimation(fNowTimeMS);
                }
			}

			// UPdate TimeMS to also include the duration of the animation
            if(!bInstaSpinsEnabled)
            {
                // Start music after the introtransibn is complete so the music can blend with trans music
                _sprite_Timer.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_TransIn);
                // Moves the clock to the intro's end, at end frame times 1000 divided by the frame
                // rate. Example: end frame 90 at 30 fps adds 3000 ms. The trails and sparks stop
                // at that point.
                fNowTimeMS = fNowTimeMS + (_sprite_FreeSpinsIntroTransIn.GetAnimatingComposition().GetEndFrame() * 1000f / _sprite_FreeSpinsIntroTransIn.GetAnimatingComposition().GetFrameRate());

                _sprites_DragonFireTrails[ 0 ].QueueStopAnimation( fNowTimeMS );
                _sprites_DragonFireTrails[ 1 ].QueueStopAnimation( fNowTimeMS );
                _sprites_DragonFireTrails[ 0 ].QueueKillParticles( fNowTimeMS );
                _sprites_DragonFireTrails[ 1 ].QueueKillParticles( fNowTimeMS );
            }
			for(int i = 0; i < 2; i++)
			{
                if(!bInstaSpinsEnabled)
                {
                    _sprites_YellowSparks[i].QueueStopAnimation(fNowTimeMS);
					_sprites_YellowSparks[i].QueueKillParticles(fNowTimeMS);

					_sprites_WhiteSparks[i].QueueStopAnimation(fNowTimeMS);
					_sprites_WhiteSparks[i].QueueKillParticles(fNowTimeMS);
                }
			}
            
            if(!bInstaSpinsEnabled)
            {
                // The button loop starts when the intro ends. The dummy action on _sprite_Timer
                // marks the same moment, which UpdateFSTransInBonus waits for.
                _sprite_FreeSpinsButtonLoop.QueueFade(fNowTimeMS, 0, 1, 0);
                _sprite_FreeSpinsButtonLoop.QueueStartAnimation(fNowTimeMS);
                _sprite_Timer.QueueDummyAction(fNowTimeMS, 0);
            }
        }

		private void UpdateFSTransInBonus()
		{
            float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
            // Waits for a mouse-button release, or insta spins, and for the intro timeline to
            // finish. A release before the intro ends is ignored because the timer check fails.
            if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
            {
			    if( _sprite_Timer.ActionsComplete())
			    {
				    // The played count restarts at 0; ResetSpinBasedVariables raises it at the
				    // start of each free spin.
				    _iFreeSpinsPlayed = 0;
                    if (!bInstaSpinsEnabled)
                    {
                        _sprite_SoundTimer.QueueStopSound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_WaitLoop, false);

                        _sprite_FreeSpinsIntroTransIn.QueueFade(fNowTimeMS, 1, 0, 0);

                        _sprite_FreeSpinsIntroTransOut.QueueFade(fNowTimeMS, 0, 1, 0);
                        // The outro shows at once and fades out over 667 ms, starting 2000 ms
                        // later.
                        _sprite_FreeSpinsIntroTransOut.QueueFade(fNowTimeMS + 2000, 1, 0, 667);
                        _sprite_FreeSpinsIntroTransOut.QueueStartAnimation(fNowTimeMS);
                        _sprite_FreeSpinsIntroTransOut.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_TransToFG);

                        _sprite_ButtonExplosion.QueueStartAnimation(fNowTimeMS);

                        _sprites_DragonFireTrails[2].QueueStartAnimation(fNowTimeMS);
                        _sprites_DragonFireTrails[3].QueueStartAnimation(fNowTimeMS);
                    }
					for(int i = 2; i < 4; i++)
					{
                        if(!bInstaSpinsEnabled)
                        {
                            _sprites_YellowSparks[i].QueueStartAnimation(fNowTimeMS);
                            _sprites_WhiteSparks[i].QueueStartAnimation(fNowTimeMS);
                        }
					}

					for(int i = 0; i < 2; i++)
					{
                        if(!bInstaSpinsEnabled)
                        {
                            _sprites_YellowSparks[i].QueueStopAnimation(fNowTimeMS);
                            _sprites_YellowSparks[i].QueueKillParticles(fNowTimeMS);

                            _sprites_WhiteSparks[i].QueueStopAnimation(fNowTimeMS);
                            _sprites_WhiteSparks[i].QueueKillParticles(fNowTimeMS);
                        }
					}
                    if (!bInstaSpinsEnabled)
                     {
                        _sprite_FreeSpinsButtonLoop.QueueFade(fNowTimeMS, 1, 0, 0);
                        _sprite_FreeSpinsButtonLoop.QueueStopAnimation(fNowTimeMS);
                     }

                    // Update TimeMS Based on AnimationDuration
                    fNowTimeMS = fNowTimeMS + (_sprite_FreeSpinsIntroTransOut.GetAnimatingComposition().GetEndFrame() * 1000f / _sprite_FreeSpinsIntroTransOut.GetAnimatingComposition().GetFrameRate());

                    // The outro trails run 1500 ms past the outro's end, while the outro sparks
                    // stop exactly at its end.
                    if (!bInstaSpinsEnabled)
                    {
                        _sprites_DragonFireTrails[2].QueueStopAnimation(fNowTimeMS + 1500);
                        _sprites_DragonFireTrails[3].QueueStopAnimation(fNowTimeMS + 1500);
                        _sprites_DragonFireTrails[2].QueueKillParticles(fNowTimeMS + 1500);
                        _sprites_DragonFireTrails[3].QueueKillParticles(fNowTimeMS + 1500);
                    }

                    for (int i = 2; i < 4; i++)
					{
                        if (!bInstaSpinsEnabled)
                        {
                            _sprites_YellowSparks[i].QueueStopAnimation(fNowTimeMS);
                            _sprites_YellowSparks[i].QueueKillParticles(fNowTimeMS);

                            _sprites_WhiteSparks[i].QueueStopAnimation(fNowTimeMS);
                            _sprites_WhiteSparks[i].QueueKillParticles(fNowTimeMS);
                        }
					}

					// Free-spin music starts. CheckPayoutStatus is called at the end of every
					// bonus round in this class, and the outro's queued effects go on playing
					// after it.
					pSlotCelebrationManager.StartFreeSpinMusic();
					
					CheckPayoutStatus();
			    }
            }
		}

		private void AddFSTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_FREESPIN_TRANSOUT_BONUS;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled ? 5f : 1500.0f);
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue( pBonusInfo, theQueue );
		}

		private void InitFSTransOutBonus()
		{
			ClearSymbolAnimation();       //OL COMPONENT
			float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
			// The tally accumulator restarts, so the count-up begins from zero.
			_accumulator_FS_Tally.Reset();

            if(!bInstaSpinsEnabled)
            {
                _sprite_FreeSpinsTallyIntro.QueueFade(fNowTimeMS, 0, 1, 0);
			    _sprite_FreeSpinsTallyIntro.QueueStartAnimation(fNowTimeMS);
			    _sprite_FreeSpinsTallyIntro.QueuePlaySound(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_TransOut);

            }
			pSlotCelebrationManager.StopFreeSpinMusic();
			foreach( PhantomSprite s in _sprites_CreditExplosion )
			{
                if(!bInstaSpinsEnabled)
                {
                    s.QueueStartAnimation(fNowTimeMS);
                }
			}

			foreach( PhantomSprite s in _spriteArray_CreditDrop )
			{
                if(!bInstaSpinsEnabled)
                {
                    s.QueueStartAnimation(fNowTimeMS);
                }
			}

			// The tally counts up to the free-spin win plus the offset saved at the transition-in.
			// The count runs over 5092 ms and starts 500 ms from now; UpdateFSTransOutBonus shows
			// its value every frame.
			_accumulator_FS_Tally.Add( (long)(m_i64FreeSpinWinAmount + iFreeSpinWinOffset), 5092f, fNowTimeMS + 500 );
            if(!bInstaSpinsEnabled)
            {
                _sprite_TallyFont.QueueFade(fNowTimeMS + 1000, 0, 1, 0);
			    fNowTimeMS += _sprite_FreeSpinsTallyIntro.GetAnimatingComposition().GetAnimationDuration();
            }
			//Wait at the end for the transOut then go back to base
            if(!bInstaSpinsEnabled)
            {
                // The timeline ends after the tally intro plus the trans-out sample length minus
                // 6000 ms. With insta spins nothing is queued, so the round finishes on its next
                // update.
                _sprite_Timer.QueueDummyAction(fNowTimeMS, _assetMap_ZC.sample_ZNCN_FG_TransOut.GetSampleLength() - 6000);
            }
        }

		private void UpdateFSTransOutBonus()
		{
            float    fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                // The total is formatted from pennies; the third argument is true when the bet per
                // line is 100 or more.
                _sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_accumulator_FS_Tally.GetCurrentValue(), true, (m_iBetPerLine >= 100), true));
            }
			if( _sprite_Timer.ActionsComplete() )
			{
				int i = 0;
				for( i = 0; i < _sprites_CreditExplosion.Length; i++ )
				{
                    if(!bInstaSpinsEnabled)
                    {
                        _sprites_CreditExplosion[i].QueueStopAnimation(fNowTimeMS);
                        _sprites_CreditExplosion[i].QueueKillParticles(fNowTimeMS);
                    }
				}
				for( i = 0; i < _spriteArray_CreditDrop.Length; i++ )
				{
                    if(!bInstaSpinsEnabled)
                    {
                        _spriteArray_CreditDrop[i].QueueStopAnimation(fNowTimeMS);
                        _spriteArray_CreditDrop[i].QueueKillParticles(fNowTimeMS);
                    }
				}

                if(!bInstaSpinsEnabled)
                {
                    _sprite_FreeSpinsTallyIntro.QueueFade(fNowTimeMS, 1, 0, 0);
				    _sprite_FreeSpinsTallyOutro.QueueFade(fNowTimeMS, 0, 1, 0);
				    _sprite_FreeSpinsTallyOutro.QueueStartAnimation(fNowTimeMS);

                    // The credits outro uses fire trails 4 and 5.
                    _sprites_DragonFireTrails[4].QueueStartAnimation(fNowTimeMS);
                    _sprites_DragonFireTrails[5].QueueStartAnimation(fNowTimeMS);
                }

                // The credits outro uses yellow sparks from index 4 up to, but not including, 7.
                for (i = 4; i < 7; i++)
				{
                    if(!bInstaSpinsEnabled)
                    {
                        _sprites_YellowSparks[i].QueueStartAnimation(fNowTimeMS);
                    }
				}

				float fDuration = _sprite_FreeSpinsTallyOutro.GetAnimatingComposition().GetAnimationDuration();
                if(!bInstaSpinsEnabled)
                {
                    // The tally text fades out 1000 ms before the outro ends, and the outro
                    // effects stop at its end.
                    _sprite_TallyFont.QueueFade(fNowTimeMS + (fDuration - 1000), 1, 0, 0);
				    fNowTimeMS += fDuration;
                }
				//Tie the end of the credit tally with the aecomps

                if(!bInstaSpinsEnabled)
                {
                    for (i = 4; i < 7; i++)
				    {
					    _sprites_YellowSparks[i].QueueStopAnimation(fNowTimeMS);
					    _sprites_YellowSparks[i].QueueKillParticles(fNowTimeMS);
				    }
                    
                    _sprites_DragonFireTrails[4].QueueStopAnimation(fNowTimeMS);
                    _sprites_DragonFireTrails[5].QueueStopAnimation(fNowTimeMS);
                    _sprites_DragonFireTrails[4].QueueKillParticles(fNowTimeMS);
                    _sprites_DragonFireTrails[5].QueueKillParticles(fNowTimeMS);
                }

                // Switches back to the base reel set before CheckPayoutStatus, so the base game is
                // in place when the round ends.
                CalibrateNormalSpinsInternal();
				CheckPayoutStatus();
			}
		}

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonusInfo.fTimeToShowTriggered = ( bInstaSpinsEnabled ? 5f : 1000f );
			pBonusInfo.fTimeToTransitionOutOf = 1f;
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_FREESPIN_BONUS;
			pBonusInfo.m_bUsePayoutTaskQueue = true;
			// The first free spin queues its own payout tasks (the triggering spin's bonus symbols
			// must not count as a retrigger).
			pBonusInfo.m_bSetPayoutTasks = true;
			// Awards 8 free spins, matching the "8" put on the remaining-count font when free
			// spins start.
			pBonusInfo.iFreeSpinCount = 8;
			// The bonus line is built from the bonus symbols of the set in play, which is set 0
			// when this is queued from the base game.
			SetWinningLinesForBonus( pBonusInfo, GetAppropriateReelSet() );
			AddBonusToQueue( pBonusInfo, theQueue );
		}

		protected virtual int GetAppropriateReelSet()
		{
			// Returns 1 during free spins and 0 otherwise. Callers use it to read the reel set
			// currently in play.
			if( IsDoingFreeSpins )
			{
				return 1;
			}
			return 0;
		}

		private bool CreateFSBonusPayline()
		{
			int i = 1;
			int iNumScatters = 0;
			PhantomArrayList<HydraSymbol> hydSymScattersLocation = new PhantomArrayList<HydraSymbol>();

			HydraReelSet pFreeSpinSet = pListReelSets.At(1);

			//Looking for bonus/retrigger symbols
			for( i = 1; i <= 3; ++i )
			{
				// Checks rows 1 to 3 of the last free-spin reel for symbol 19.
				if( pFreeSpinSet.GetReel(4).GetSymbolImageIndex(i) == (int)SymbolIDs.ID_BONUS )
				{
                    hydSymScattersLocation.Add(pFreeSpinSet.GetReel(4).GetReelSymbol(i));
					iNumScatters += 1;
				}    
			}

			//If a bonus/retrigger symbol was found, Create an instance of this new win and add to winning lines.
			if( iNumScatters >= 1 )
			{
				// Builds a zero-credit BONUS line with payline index -1 that lists the found
				// symbols, so the retrigger symbols cycle with the wins. The first symbol found
				// becomes the winning symbol.
				WinningLineInfo dummyRetriggerLine = new WinningLineInfo();

				dummyRetriggerLine.winningSymbolCount = iNumScatters;
				dummyRetriggerLine.paylineIndex = -1;
	           	dummyRetriggerLine.SetSymbolsInPayline(hydSymScattersLocation);
	            dummyRetriggerLine.SetWinningHydraSymbol(hydSymScattersLocation.At(0));
	            dummyRetriggerLine.creditsWon = 0;
	            dummyRetriggerLine.winningLineType = WinningLineTypes.BONUS;
	            
				pListReelSets.At(1).AddWinningLine(dummyRetriggerLine);

				return true;
			}
			return false;
		}

		protected override void HandleWinningSpin( long lWinAmount )
		{
			m_bBroadcastedFinishedPayout = false;
			m_bShownAllWinningPaylines = false;

			// Advances the game to showing payouts, then starts payline cycling on each active
			// reel set and plays the winning-symbol sound.
			AdvanceGameToShowingPayouts();
			
			for ( int i = 0; i < this.pListReelSets.Size(); i++)
			{
				if (this.pListReelSets[i].GetIsActive())
				{
					StartPaylineCycling( i );
				}
			}
			
			PlayWinningSymbolSound();
		}

        private void AddFreeRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_FREESPIN_RETRIGGER_BONUS;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			AddBonusToQueue( pBonusInfo, theQueue );
		}

		private void InitRetriggerBonus()
		{
			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pBaseSet = pListReelSets.At(1);

			int i = 0;
			float fDelayOffset = fNowTimeMS;
            //Assign freegame count
            for ( i = 0; i < 3; i++ )
			{
                // Rows 1 to 3 of reel 4 map to retrigger sprites 0 to 2. Each bonus symbol found
                // starts its sprite and gong 400 ms after the previous one. Example: bonus symbols
                // on rows 1 and 3 start at +0 and +400.
                if( pBaseSet.GetReel(4).slotSymbols[i+1].GetIndex() == (int)SymbolIDs.ID_BONUS )
                {
                    //Retriggers play in reverse chronological order so need to locate layers relevent to the final reel and then attach to the animation.
                    _sprites_RetrigerOne[i].SetMidPosition(pBaseSet.GetSymbolMidPosition( 4, i+1 ));
                    if(!bInstaSpinsEnabled)
                    {
                        _sprites_RetrigerOne[i].QueueFade(fDelayOffset, 0, 1, 0);
				        _sprites_RetrigerOne[i].QueueStartAnimation(fDelayOffset);
				        _sprite_Timer.QueuePlaySound(fDelayOffset, _assetMap_ZC.samples_ZNCN_FG_SFX_RetriggerGong[i]);
				        fDelayOffset += 400;
                    }
                }
			}       
			
			// Main Aecomp text
			int iFontcount = 0;
			// The count must be between 1 and 3. It selects _sprites_RetrigerFonts[count - 1] for
			// layer 2 of the main retrigger text.
			iFontcount = GetNumberOfRetriggerSpinsFromFinalReel();
			_sprite_RetrigerMain.GetAEComp().ReplaceLayerWithPhantomSprite( 2, _sprites_RetrigerFonts[iFontcount-1], false );
			// The main text starts half a retrigger-symbol animation after the last gong. It fades
			// out 500 ms after its own animation ends.
			fDelayOffset += _assetMap_ZC.aeComp_FreeGames_SYM_Retrigger.GetAnimationDuration() / 2;
            if(!bInstaSpinsEnabled)
            {
                _sprite_RetrigerMain.QueueFade(fDelayOffset, 0, 1, 0);
			    _sprite_RetrigerMain.QueueStartAnimation(fDelayOffset);
            }
			float fDelayOffsetEnd = _sprite_RetrigerMain.GetAEComp().GetAnimationDuration();

            if(!bInstaSpinsEnabled)
            {
                _sprite_Timer.QueuePlaySound(fDelayOffset, _assetMap_ZC.sample_ZNCN_FG_SFX_Retrigger_rack);
                fDelayOffset = fDelayOffset + fDelayOffsetEnd + 500;
                _sprite_RetrigerMain.QueueFade(fDelayOffset, 1, 0, 0);
            }
			// Adds the retrigger count to the remaining spins and queues one count-up tick with a
			// ding per added spin, 500 ms apart; the ding array must have an entry for each added
			// spin. Example: 3 remaining plus 2 retriggers shows 4, then 5, and leaves
			// m_iNumberOfFreeSpins at 5.
			int remaining_freespins = iFontcount + m_iNumberOfFreeSpins;
            int text_freespins = m_iNumberOfFreeSpins;
            int j = 0;
            for (i = m_iNumberOfFreeSpins; i < remaining_freespins; i++ )
            {
                text_freespins += 1;
                if(!bInstaSpinsEnabled)
                {
                    _sprite_RemainingFSCount_Font.QueueChangeText(fDelayOffset, text_freespins.ToString());
				    _sprite_Timer.QueuePlaySound(fDelayOffset, _assetMap_ZC.samples_ZNCN_FG_SFX_RetriggerDing[j]);
				    fDelayOffset += 500;
                }
                j++;
			}

			// The stored count changes at once, while the displayed count catches up through the
			// queued text changes.
			m_iNumberOfFreeSpins = remaining_freespins;

			if(!bInstaSpinsEnabled)
            {
                _sprite_Timer.QueueDummyAction(fDelayOffset, 0);
            }
		}

		protected override void DoPaylinePayouts()
		{
			base.DoPaylinePayouts();
			// Happens only once after a retrigger line was created. During free spins, the
			// free-spin set's winning lines are then reversed in place.
			if ( _bCanResortWinningLines )
			{
				_bCanResortWinningLines = false;
				if ( IsDoingFreeSpins )
				{
					pListReelSets[ 1 ].GetCurrentWinningLines().Reverse();
				}
			}
		}

		private void UpdateRetriggerBonus()
		{
			if( _sprite_Timer.ActionsComplete() )
			{
				// Once the retrigger timeline finishes, the bonus line is added before
				// CheckPayoutStatus. The flag lets DoPaylinePayouts reorder the lines only if a
				// line was actually added.
				bool isBonusLineCreated = CreateFSBonusPayline();
				CheckPayoutStatus();
				_bCanResortWinningLines = isBonusLineCreated;
			}
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region PICEM METHODS
        private void AddPicemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_PICEM_BONUS;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			// Kept so InitBonusPicEm can fill in this same line object.
			_bonusInfo_Pickem = pBonusInfo;
			AddBonusToQueue(pBonusInfo, theQueue );
        }

        private void InitBonusPicEm()
        {
            PhantomArrayList<HydraSymbol> listPaySymbols = new PhantomArrayList<HydraSymbol>();
			HydraReelSet pReelSet = pListReelSets.At( GetAppropriateReelSet() );
			// The pick'em line lists all three rows of reel index 2 of the set in play. It is
			// added to that set before the pick'em starts with the bet per line.
			listPaySymbols.Add( pReelSet.GetHydraSymbolImage(2, 1));
			listPaySymbols.Add( pReelSet.GetHydraSymbolImage(2, 2));
			listPaySymbols.Add( pReelSet.GetHydraSymbolImage(2, 3));

			_bonusInfo_Pickem.line.winningSymbolCount = listPaySymbols.Count;
			_bonusInfo_Pickem.line.SetSymbolsInPayline(listPaySymbols);
			pReelSet.AddWinningLine(_bonusInfo_Pickem.line);

            _pickem_ZC.InitBonus(m_iBetPerLine);
        }

        private void UpdateBonusPicEm()
        {
            // Each frame updates the pick'em graphics first, then its logic.
            _pickem_ZC.UpdateBonusGraphics();
            _pickem_ZC.UpdateBonus();

            // Set the Local Prize if there is a jackpot event has been earned.
            if( _pickem_ZC.CanUpdateJackpotMeter() )
            {
                // When the pick'em reports a jackpot, the award meter is moved onto it. The
                // helper's flag is cleared here so this happens only once.
                SetJackpotMeterAward( _pickem_ZC.FinalPrizeID );
                _pickem_ZC._bCanUpdateJackpotMeter = false;
            }

            if(_pickem_ZC.IsFinished())
            {
	            // When the pick'em finishes, the value returned by EndBonus becomes the bonus win
	            // before CheckPayoutStatus.
	            m_i64BonusWinAmount = _pickem_ZC.EndBonus();
                _bIsPicEmTriggered = false;
                CheckPayoutStatus();
            }
        }

        private void SetJackpotMeterAward(int PrizeID)
        {
            PhantomPoint center = new PhantomPoint(_FLOAT1, _FLOAT1);
            pSprite_JackPot_AwardMeter.SetFadeLevel(_FLOAT1);
            // Prize ids above 2 need the high pair shown; other ids need the low pair. Ids 4 and 2
            // put the award on the left text (rect 15), and any other id on the right (rect 16),
            // matching how SetJackpotMeter fills left and right. Example: id 3 shows Maxi and
            // Major and moves the award over the right text, which holds _lJackpotPrizeValues[2].
            if (PrizeID > 2)
            {
                SetJackpotMeter( true, true );
            }
            else
            {
                SetJackpotMeter( true, false );
            }

            // Align the award to the meter text showing the won prize
            if (PrizeID == 4 || PrizeID == 2)
            {
                center = _assetMap_ZC.coordLoader_Zhenchan.GetRect(15).Center();
                center.y = center.y - 0.005f;
            }
            else
            {
                center = _assetMap_ZC.coordLoader_Zhenchan.GetRect(16).Center();
                center.y = center.y - 0.005f;
            }

            pSprite_JackPot_AwardMeter.SetMidPosition(center);
            pSprite_JackPot_AwardMeter.StartAnimation();
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region REVEAL METHODS
        private void AddRevealBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.iUniqueID = (int)BonusIDs.ID_REVEAL_BONUS;
            pBonusInfo.fTimeToShowTriggered = 0;
            pBonusInfo.fTimeToTransitionOutOf = 0;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private void InitBonusReveal()
        {
			// Picks the helper bound to the set in play. Later update and draw calls use
			// _reveal_ZC, so this choice holds for the whole round.
			if ( IsDoingFreeSpins )
			{
				_reveal_ZC = _reveal_Free_ZC;
			}
			else
			{
				_reveal_ZC = _reveal_Base_ZC;
			}
			_reveal_ZC.InitBonus();
        }

        private void UpdateBonusReveal()
        {
            _reveal_ZC.UpdateBonusGraphics();
            _reveal_ZC.UpdateBonus();
            // The reveal ends with CheckPayoutStatus alone; this method sets no bonus win.
            if ( _reveal_ZC.IsFinished() )
			{
				CheckPayoutStatus();
			}
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region NUDGE METHODS
        private void AddNudgeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_NUDGE_BONUS;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			AddBonusToQueue(pBonusInfo, theQueue );
		}

		private void InitNudgeBonus()
		{
			// The nudge is told whether a pick'em follows it. AddPrePayBonusRoundsToQueue set
			// _bIsPicEmTriggered before queuing both rounds.
			_nudging_ZC.InitBonus( _bIsPicEmTriggered );
		}

		private void UpdateNudgeBonus()
		{
			_nudging_ZC.UpdateBonusGraphics();
			_nudging_ZC.UpdateBonus();
			if(_nudging_ZC.IsFinished())
			{
				// The helper is ended and reset before CheckPayoutStatus, so it is ready for its
				// next trigger.
				_nudging_ZC.EndBonus();
				_nudging_ZC.ResetBonus();
				CheckPayoutStatus();
			}
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region REDENVELOPE METHODS
        private void AddRedEnvelopeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusIDs.ID_REDENVELOPE_BONUS;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// Kept so InitBonusRedEnvelope can add this line to set 0.
			_bonusInfo_RedEnvelope = pBonusInfo;
			AddBonusToQueue(pBonusInfo, theQueue );
		}

		protected void SetWillWeTriggerEnvelopeTrickery()
		{
			HydraReelSet pReelSet;
			int j, i;
			int count = 0;
			// Starts as false, then counts every visible position in the set in play that shows id
			// 14, 15, 16 or 17. With two or more, the math model's WillTriggerEnvelopeFeature
			// decides; with fewer, the flag stays false. Example: one id 14 and one id 17 give 2,
			// so the model decides.
			_bTriggerEnvelopeBonus = false;


			pReelSet = pListReelSets.At( GetAppropriateReelSet() );

			//LOOK THROUGH ALL SYMBOLS FIND DRAGON SYMBS
			for ( j = 0; j < pReelSet.GetNumberOfReels(); j++ )
			{
				//Checks Rows for the Dragon Symbols.
				for ( i = 1; i < (pReelSet.GetNumberOfVisibleRowsForReel( j ) + 1 ); i++ )
				{
					if ( pReelSet.GetSymbolImageIndex( j, i ) == (int)SymbolIDs.ID_JACK || 
						pReelSet.GetSymbolImageIndex( j, i ) == (int)SymbolIDs.ID_RIGHT_NINE ||
						pReelSet.GetSymbolImageIndex( j, i ) == (int)SymbolIDs.ID_TEN ||
						pReelSet.GetSymbolImageIndex( j, i ) == (int)SymbolIDs.ID_LEFT_NINE )
					{
						count = count + 1;
					}
				}
			}
			//If we have 2 or more Dragons then there is a chance to trigger the bonus
			if ( count >= 2 )
			{
				_bTriggerEnvelopeBonus = (mathModel as ZhenChanMathModel).WillTriggerEnvelopeFeature;
			}
			else
			{
				_bTriggerEnvelopeBonus = false;
			}
		}

        protected bool ShouldTriggerRedEnvelope()
        {
            if( IsDoingFreeSpins )
            {
                return false;
            }
            return _bTriggerEnvelopeBonus;
        }

		private void InitBonusRedEnvelope()
		{
			HydraReelSet pReelSet = pListReelSets.At( 0 );
			// The envelope line is added to set 0 with a symbol count of 0.
			WinningLineInfo line = _bonusInfo_RedEnvelope.line;
			line.winningSymbolCount = 0;
			pReelSet.AddWinningLine(line);

			// The envelope prize is the math model's bank progressive prize times the bet per
			// line. Example: 40 with a bet per line of 25 gives 1000.
			_redEnvelope_ZC.InitBonus( GetEnvelopeWinAmount() * m_iBetPerLine, m_iBetPerLine);
		}

		public long GetEnvelopeWinAmount()
		{
			// Returns the prize unscaled; both callers multiply it by the bet per line.
			return (mathModel as ZhenChanMathModel).GetBankProgressivePrize();
		}

        private void UpdateBonusRedEnvelope()
        {
			UpdateGameObjects();
			_redEnvelope_ZC.UpdateBonus();
			_redEnvelope_ZC.UpdateBonusGraphics();
			if( _redEnvelope_ZC.IsFinished() )
			{
				_redEnvelope_ZC.EndBonus();
				// When the envelope finishes, the same product becomes the bonus win.
				m_i64BonusWinAmount = GetEnvelopeWinAmount() * m_iBetPerLine;
				CheckPayoutStatus();
			}
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////

        protected virtual void SetWinningLinesForBonus( BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			// Builds one BONUS line from every visible position whose symbol reports
			// IsBonusSymbol, and the last one found becomes the winning symbol. The line is always
			// stored on pBonusInfo but added to the reel set only when payline info is shown. If
			// nothing is found, the line has a count of 0.
			PhantomArrayList<HydraSymbol> dummySymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol = null;
			int iSetID = iSetIDToQuery;
			int iReelID, iRow;

			WinningLineInfo dummyBonussLine = new WinningLineInfo();
			dummyBonussLine.winningLineType = WinningLineTypes.BONUS;

			for( iReelID = 0; iReelID < pListReelSets.At( iSetID ).GetNumberOfReels(); iReelID++ )
			{
				for( iRow = 1; iRow < pListReelSets.At( iSetID ).GetNumberOfVisibleRowsForReel( iReelID ) + 1 ; iRow++ )
				{
					pSymbol = pListReelSets.At( iSetID ).GetHydraSymbolImage( iReelID, iRow ) ;
						
					if(pSymbol.IsBonusSymbol())
					{
						dummyBonussLine.AddSymbolOfInterest( iReelID, iRow  );
						dummyBonussLine.SetWinningHydraSymbol( pSymbol );
						dummySymbols.Add( pSymbol );
					}
				}
			}
				
			dummyBonussLine.winningSymbolCount = dummySymbols.Size();
			dummyBonussLine.SetSymbolsInPayline( dummySymbols );
            // Orange pay box: RGB 253, 140, 0, scaled to the 0 to 1 range.
            dummyBonussLine.payboxColor = new PhantomColor(253.0f / 255.0f, 140.0f / 255.0f, 0.0f / 255.0f, 1.0f);

			if( pBonusInfo.bNeedsToShowPaylineInfo )
			{
				pListReelSets.At( iSetID ).AddWinningLine( dummyBonussLine );
			}

			pBonusInfo.line = dummyBonussLine;
		}
		
		/// BONUS MANAGER METHODS -----------------------------------------------
		/// <summary>
		/// Method to tell child slot types to init the bonus round.  This is pretty much the only code that should reside in 
		/// the Init method for any concrete class of this class hierarchy.  The method should be overridden to call the method with the 
		/// bonus round game layers (i.e. light effects, song book games, etc).  These custom methods need to be called 
		/// based on the game state of the bonus round game state.
		/// </summary>
		/// 
		/// <returns>NA</returns>
		public override void InitBonus()
		{
			base.InitBonus();
			
			// initialize bonus data here
			switch( GetCurrentBonusID() ) 
			{
				// Each case sets up its round once, when the round begins. Ids without a case,
				// such as ID_FREESPIN_BONUS, get no game-specific setup.
				case (int)BonusIDs.ID_WILD_REVEAL:
                    InitWildDrop();
					break;
				case (int)BonusIDs.ID_FREESPIN_TRANSIN_BONUS:
                    InitFSTransInBonus();
					break;
                case (int)BonusIDs.ID_FREESPIN_TRANSOUT_BONUS:
                    InitFSTransOutBonus();
                    break;
				case (int)BonusIDs.ID_FREESPIN_RETRIGGER_BONUS:
					InitRetriggerBonus();
					break;
				case (int)BonusIDs.ID_NUDGE_BONUS:
                    InitNudgeBonus();
					break;
				case (int)BonusIDs.ID_PICEM_BONUS:
                    InitBonusPicEm();
					break;
				case (int)BonusIDs.ID_REVEAL_BONUS:
					InitBonusReveal();
					break;
				case (int)BonusIDs.ID_REDENVELOPE_BONUS:
                    InitBonusRedEnvelope();
					break;
			}
		}
		
		/// <summary>
		/// This method gets called repeatedly (thanks to the slot machine's update).  Any bonus round symbol animations and/or 
		/// math model selections should happen in here.
		/// </summary>
		/// 
		/// <returns>NA</returns>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Game layers update on every bonus frame, before the round's own update.
			UpdateGameLayers();

			switch ( GetCurrentBonusID() )
			{
				case (int)BonusIDs.ID_WILD_REVEAL:
					UpdateWildDrop();
					break;
				case (int)BonusIDs.ID_FREESPIN_TRANSIN_BONUS:
                    UpdateFSTransInBonus();
					break;
                case (int)BonusIDs.ID_FREESPIN_TRANSOUT_BONUS:
                    UpdateFSTransOutBonus();
                    break;
				case (int)BonusIDs.ID_FREESPIN_RETRIGGER_BONUS:
					UpdateRetriggerBonus();
					break;
				case (int)BonusIDs.ID_NUDGE_BONUS:
					UpdateNudgeBonus();
					break;
				case (int)BonusIDs.ID_PICEM_BONUS:
					UpdateBonusPicEm();
					break;
				case (int)BonusIDs.ID_REVEAL_BONUS:
					UpdateBonusReveal();
					break;
				case (int)BonusIDs.ID_REDENVELOPE_BONUS:
                    UpdateBonusRedEnvelope();
					break;


			}
		}
		
		/// <summary>
		/// This method does the rendering of the bonus round.  Custom render calls should go into this method for the concrete classes.
		/// </summary>
		/// 
		/// <returns>NA</returns>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			
			RenderGameLayers();

			// _sprite_Timer advances here. The rounds that wait on its ActionsComplete therefore
			// depend on this render call.
			_sprite_Timer.Update();
			
			// Only the pick'em, reveal and red envelope draw their own graphics here; nudge
			// graphics are drawn in RenderSymbolOverlayLayer.
			switch (GetCurrentBonusID())
			{
				case (int)BonusIDs.ID_PICEM_BONUS:
                    _pickem_ZC.DrawBonusGraphics();
					break;
				case (int)BonusIDs.ID_REVEAL_BONUS:
					_reveal_ZC.DrawBonusGraphics();
					break;
				case (int)BonusIDs.ID_REDENVELOPE_BONUS:
                    _redEnvelope_ZC.DrawBonusGraphics();
					break;
			}
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region RENDERING METHODS
        /// <summary>
        /// This method is called by the game to update all graphics that are in the game overlay
        /// This layer is an overlay layer on all other layers so it will draw on top of all other layers.
        /// </summary>
        /// 
        /// <returns>NA</returns>
        public override void UpdateGameOverlayLayer()
		{
			// MUST KEEP TO FOLLOW SUPER ELSE OUT OF DRAW ORDER
			base.UpdateGameOverlayLayer();
			
			// The accumulator updates every frame, so UpdateFSTransOutBonus reads a value that
			// keeps counting.
			_accumulator_FS_Tally.Update();
			_sprite_TallyFont.Update();

			int i = 0;
			//Overlay the retigger symbol for freespins
			if ( IsDoingFreeSpins )
			{
				// Retrigger sprites update, and are drawn, only during free spins.
				for (i = 0; i < _sprites_RetrigerOne.Length; i++)
				{
					_sprites_RetrigerOne[ i ].Update();
				}
				_sprite_RetrigerMain.Update();
			}

			
			//Symbol clarify overlay
			for (i = 0; i < _spriteList_OL.Count; i++)
			{
				_spriteList_OL[ i ].Update();
			}
		}

        /// <summary>
        /// This method is called by the game to draw the graphics that are overlayed on top of all other images
        /// in the game.
        /// </summary>
        /// 
        /// <returns>NA</returns>
        public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			//1-st order results
			_sprite_TallyFont.Draw();

			if (IsDoingFreeSpins)
			{
				for (int i = 0; i < _sprites_RetrigerOne.Length; i++)
				{
					_sprites_RetrigerOne[ i ].Draw();
				}
				_sprite_RetrigerMain.Draw();
			}

			//Draws the clarified symbol overlay sprites.
			for (int i = 0; i < _spriteList_OL.Count; i++)
			{
                // Each overlay is clipped to the main reel area while it is drawn.
                DrawUtils.SetClipRect(_rect_MainReels);
                _spriteList_OL[i].Draw();
                DrawUtils.UnSetClipRect();
            }
           
		}

        /// <summary>
        /// This method is called by the game to draw the graphics that are on the reel plate layer, 
        /// which is just above the layer with the base/free spin background graphics in the game.
        /// </summary>
        /// 
        /// <returns>NA</returns>
        public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();

			_sprite_Lantern_Right.Update();
			_sprite_Lantern_Left.Update();

			_sprite_Ambient_RandomWild.Update();
			_sprite_BG_ReelFrame.Update();
			_sprite_FG_ReelFrame.Update();
		}

        /// <summary>
        /// This method is called by the game to draw the graphics that are on the reel plate layer, 
        /// which is just above the layer with the base/free spin background graphics in the game.
        /// </summary>
        /// 
        /// <returns>NA</returns>
        public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// The lanterns and the ambient wild are drawn before the reel frames, so the frames
			// sit above them.
			_sprite_Lantern_Right.Draw();
			_sprite_Lantern_Left.Draw();

			_sprite_Ambient_RandomWild.Draw();
			_sprite_BG_ReelFrame.Draw();
			_sprite_FG_ReelFrame.Draw();
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
		/// This method performs any specific updates for the slot game.  This method gets called before the
		/// game objects get updated.  
		/// </summary>
		/// 
		/// <returns>NA</returns> 
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

            // _sprite_SoundTimer advances only here.
            _sprite_SoundTimer.Update();
            float tFloat = PhantomUtil.PhantomGetTimeMS();
            // Interrupt part of the anticipation aecomp if we click when we are in the waiting for reel5 part of the aecomp.
            if (_bTriggerEnvelopeBonus && _bIsReel1AnticipationStarted && _bIsClickedDuringReel1Anticipation)
            {
                if (!bInstaSpinsEnabled)
                {
                    _sprite_BaseTimer.QueueFadeOutSound(tFloat, 200, _assetMap_ZC.sample_ZNCN_BG_Reel1Anticipation);
                }
                // Clearing the queue drops the reel-five sound queued 3400 ms ahead, and that
                // sound is played immediately instead. Both flags reset, so this happens at most
                // once per spin.
                _sprite_BaseTimer.ClearActionsQueue();

                if (!bInstaSpinsEnabled)
                {
                    _sprite_BaseTimer.QueuePlaySound(tFloat, _assetMap_ZC.sample_ZNCN_BG_Reel5Anticipation);
                }
                _bIsReel1AnticipationStarted = false;
                _bIsClickedDuringReel1Anticipation = false;
            }
		}

		/// <summary>
		/// This method is called by the game to update all graphics that are in the symbol overlay layer.
		/// This layer is an overlay layer on the symbols and symbol masks, and below the reel plates.
		/// </summary>
		/// 
		/// <returns>NA</returns>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();

			// _sprite_BaseTimer advances here, which drives the anticipation sounds.
			_sprite_BaseTimer.Update();

			int i = 0;
			//Overlay the retigger symbol
			if ( _spritesList_BonusTriggerAnims != null )
			{
				for (i = 0; i < _spritesList_BonusTriggerAnims.Size(); i++)
				{
					_spritesList_BonusTriggerAnims.At( i ).Update();
				}
			}

			_sprite_PlayedFSCount_Font.Update();
			_sprite_RemainingFSCount_Font.Update();

			_sprite_Maxi.Update();
			_sprite_Major.Update();
			_sprite_Minor.Update();
			_sprite_Mini.Update();

			_sprite_JPText_Right.Update();
			_sprite_JPText_Left.Update();

			_sprite_FuBabies_Static.Update();
			_sprite_FuBabies.Update();

			if (IsDoingFreeSpins)
			{
				// Dropped wilds and reel particles update only during free spins.
				for (i = 0; i < _spritesList_RandomWildsDropped.Count; i++ )
				{
					_spritesList_RandomWildsDropped[ i ].Update();
				}

				for (i = 0; i < _sprite_ReelParticles.Length; i++ )
				{
					_sprite_ReelParticles[ i ].Update();
				}
			}

			// Frogs
			_sprite_NudgeWild_OL.Update();
			_sprite_FS_StaticFrog.Update();
			_sprite_BG_StaticFrog.Update();
			_sprite_PicEmFrog.Update();

			// FS Intro Animations
			_sprite_FreeSpinsIntroTransIn.Update();
			_sprite_FreeSpinsButtonLoop.Update();
			_sprite_FreeSpinsIntroTransOut.Update();
			_sprite_FreeSpinsTallyIntro.Update();
			_sprite_FreeSpinsTallyOutro.Update();

			_sprite_ReelStrip.Update();

			// Jackpot Awards
			pSprite_JackPot_AwardMeter.Update();
		}

        /// <summary>
        /// This method is called by the game to draw the graphics that make up the symbol overlay layer.
        /// This layer is an overlay layer on the symbols and symbol masks, and below the reel plates.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            int i = 0;
            if (this._spritesList_BonusTriggerAnims != null)
            {
                for (i = 0; i < _spritesList_BonusTriggerAnims.Size(); ++i)
                {
                    // Each bonus shake sprite is clipped to the main reels.
                    DrawUtils.SetClipRect(_rect_MainReels);
                    _spritesList_BonusTriggerAnims.At(i).Draw();
                    DrawUtils.UnSetClipRect();
                }
            }

            _sprite_PlayedFSCount_Font.Draw();
            _sprite_RemainingFSCount_Font.Draw();

            // Jackpots
            _sprite_Maxi.Draw();
            _sprite_Major.Draw();
            _sprite_Minor.Draw();
            _sprite_Mini.Draw();


            _sprite_JPText_Right.Draw();
            if (!bInstaSpinsEnabled)
            {
                // The jackpot text is rebuilt every frame from the current prize times the bet per
                // line. With insta spins the text is left as it was.
                _sprite_JPText_Left.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentLeftJackpotPrize * m_iBetPerLine, true, (m_iBetPerLine >= 100), false));
            }
            _sprite_JPText_Left.Draw();
            if (!bInstaSpinsEnabled)
            {
                _sprite_JPText_Right.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentRightJackpotPrize * m_iBetPerLine, true, (m_iBetPerLine >= 100), false));
            }
            _sprite_ReelStrip.Draw();


            //Fu Babies overlay
            DrawUtils.SetClipRect(_rect_Fubabies);
            // The animated FuBabies is clipped to the taller FuBabies rect; the static one is
            // drawn unclipped.
            _sprite_FuBabies.Draw();
            DrawUtils.UnSetClipRect();
            _sprite_FuBabies_Static.Draw();

            if (IsDoingFreeSpins)
            {
                for (i = 0; i < _spritesList_RandomWildsDropped.Count; i++)
                {
                    DrawUtils.SetClipRect(_rect_Fubabies);
                    _spritesList_RandomWildsDropped[i].Draw();
                    DrawUtils.UnSetClipRect();
                }

                for (i = 0; i < _sprite_ReelParticles.Length; i++)
                {
                    _sprite_ReelParticles[i].Draw();
                }
            }

            // Frogs
            _sprite_NudgeWild_OL.Draw();

            // The nudging graphics and the pick'em frog are drawn only during the nudge or pick'em
            // round.
            if (GetCurrentBonusID() == (int)BonusIDs.ID_NUDGE_BONUS || GetCurrentBonusID() == (int)BonusIDs.ID_PICEM_BONUS)
            {
                _nudging_ZC.DrawBonusGraphics();
                _sprite_PicEmFrog.Draw();
            }

            _sprite_BG_StaticFrog.Draw();
            _sprite_FS_StaticFrog.Draw();

            // Main Game Transitions
            _sprite_FreeSpinsIntroTransIn.Draw();
            // The transitions are drawn after the frogs and jackpot meters, so they cover them.
            _sprite_FreeSpinsButtonLoop.Draw();
            _sprite_FreeSpinsIntroTransOut.Draw();
            _sprite_FreeSpinsTallyIntro.Draw();
            _sprite_FreeSpinsTallyOutro.Draw();

            // The award meter is drawn last, on top of everything in this layer.
            pSprite_JackPot_AwardMeter.Draw();

        }
        ///////////////////////////////////////////////////////////////////////

        #region COLLECTABLE METHODS
        protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
        {
            base.SetupCollectablesInfo( collectableInfo );

            collectableInfo.SetReelSetInfo( 0, 15, -1 );
            collectableInfo.SetReelSetInfo( 1, 15, 6);
        }

		public override bool CollectablesEnabled()
		{
			return true;
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region PAYCHART METHODS
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The paychart opens without a sound of its own; HandleOpenPaycharts plays the button
			// click instead.
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

        protected override HydraPaychart GetNewHydraPaychart()
		{ 
			return new HydraOnDemandPaychart( "ZhenChan" ); 
		}

		/// <summary>
		/// This method returns the rect that should be drawn on for the SlotGame.  The rect positions/size can
		/// go out of normal screen bounds.
		/// </summary>
		/// 
		/// <returns>PhantomRect.</returns>
		public override PhantomRect GetPaychartDrawRect()
		{
			// Coordinate rect 0 is the paychart drawing area.
			return _assetMap_ZC.coordLoader_Zhenchan.GetRect(0);
		}

		public override void HandleOpenPaycharts ()
		{			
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

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			// The total bet is the bet per line times 38, whether or not includeFeatureBet is set.
			// Example: 25 per line gives 950.
			return m_iBetPerLine * 38;
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			// The maximum uses the same factor on the maximum bet per line.
			return GetMaxBetPerLine() * 38;
		}
		#endregion
        ///////////////////////////////////////////////////////////////////////

        #region ASSETS METHODS
		private void SetJackpotMeter(bool status, bool highPay)
		{
			// When status is false, all four meters and both texts are hidden. Otherwise both
			// texts are shown and highPay picks the pair. The high pair shows Maxi and Major, with
			// _lJackpotPrizeValues[3] on the left and [2] on the right. The low pair shows Minor
			// and Mini, with [1] on the left and [0] on the right.
			if( status == false )
			{
				_sprite_Maxi.SetFadeLevel(_FLOAT0);
				_sprite_Major.SetFadeLevel(_FLOAT0);
				_sprite_Minor.SetFadeLevel(_FLOAT0);
				_sprite_Mini.SetFadeLevel(_FLOAT0);

				_sprite_JPText_Right.SetFadeLevel(_FLOAT0);
				_sprite_JPText_Left.SetFadeLevel(_FLOAT0);
			}
			else if(status == true)
			{
				_sprite_JPText_Right.SetFadeLevel(_FLOAT1);
				_sprite_JPText_Left.SetFadeLevel(_FLOAT1);
				if( highPay == false )
				{
					_sprite_Maxi.SetFadeLevel(_FLOAT0);
					_sprite_Major.SetFadeLevel(_FLOAT0);
					_sprite_Minor.SetFadeLevel(_FLOAT1);
					_sprite_Mini.SetFadeLevel(_FLOAT1);
					_lCurrentLeftJackpotPrize = _lJackpotPrizeValues[ 1 ];
					_lCurrentRightJackpotPrize = _lJackpotPrizeValues[ 0 ];
				}
				else if ( highPay == true )
				{
					_sprite_Maxi.SetFadeLevel(_FLOAT1);
					_sprite_Major.SetFadeLevel(_FLOAT1);
					_sprite_Minor.SetFadeLevel(_FLOAT0);
					_sprite_Mini.SetFadeLevel(_FLOAT0);
					_lCurrentLeftJackpotPrize = _lJackpotPrizeValues[ 3 ];
					_lCurrentRightJackpotPrize = _lJackpotPrizeValues[ 2 ];
				}
			}
		}

		/// <summary>
		/// Shows or hides the free spin lanterns and their count fonts.
		/// </summary>
		/// 
		/// <returns>Nothing</returns>
		/// 

		private void SetLanterns(bool enable)
		{
			if( enable )
			{
				_sprite_Lantern_Left.SetFadeLevel(_FLOAT1);
				_sprite_Lantern_Right.SetFadeLevel(_FLOAT1);
				_sprite_RemainingFSCount_Font.SetFadeLevel(_FLOAT1);
				_sprite_PlayedFSCount_Font.SetFadeLevel(_FLOAT1);              
			}
			else
			{
				_sprite_Lantern_Left.SetFadeLevel(_FLOAT0);
				_sprite_Lantern_Right.SetFadeLevel(_FLOAT0);
				_sprite_RemainingFSCount_Font.SetFadeLevel(_FLOAT0);
				_sprite_PlayedFSCount_Font.SetFadeLevel(_FLOAT0);
			}
		}


		protected void InitWildDrop()
		{
			// Timing follows the frog animation. Wild landings start at the frog length minus the
			// landing length, so both end together, and the round's timer ends 850 ms before the
			// frog does. Example: a 3000 ms frog and a 1200 ms landing start the landings at +1800
			// and end the timer at +2150.
			float fFrogAnimLength = _assetMap_ZC.aeComp_Frog_CoinSwallow.GetAnimationDuration();
			float fSymWildLengthAnim = _assetMap_ZC.aeComp_SymAnim_SymbolWild_Landing.GetAnimationDuration();
			float fAnimDiff = fFrogAnimLength - fSymWildLengthAnim;

			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fTransitionTimeMS = fNowTimeMS + (fFrogAnimLength - 850);

			int iReelSet = GetAppropriateReelSet();
			HydraReelSet pReelSet = pListReelSets.At( iReelSet );

			// Let the random wild show up
			_sprite_Ambient_RandomWild.SetFadeLevel(_FLOAT1);
			_sprite_Ambient_RandomWild.StartAnimation();

			// The static free-spin frog is hidden while the coin-spitting frog plays;
			// EndPaylineCycling shows it again.
			_sprite_FS_StaticFrog.SetFadeLevel(_FLOAT0);

			int i;
			// Do particle trail
			for ( i = 0; i < _sprite_ReelParticles.Length; i++ )
			{
				_sprite_ReelParticles[ i ].SetFadeLevel(_FLOAT1);
                if(!bInstaSpinsEnabled)
                {
                    _sprite_ReelParticles[ i ].QueueStartAnimation( fNowTimeMS + fAnimDiff );
                }
			}

			// Get All Wilds and line their positions
			TypedSymbolPosition posTemp = null;
			HydraSymbol pSymToTransform;
			PhantomPoint pSymPos;
			// Each random wild position fades its symbol out and puts landing sprite i over it, so
			// the list must hold at most nine positions. The symbol itself changes only later, in
			// ChangeSymbolToWild.
			for ( i = 0; i < _prizeList_RandomWildPositions.prizes.Count; i++ )
			{
				posTemp = _prizeList_RandomWildPositions.prizes[ i ];
				
				pSymToTransform = pReelSet.GetHydraSymbolImage( posTemp.reel, posTemp.row );
				
				// Fade
                if(!bInstaSpinsEnabled)
                {
                    pSymToTransform.pSprite_Controller.QueueFade(fNowTimeMS + fAnimDiff, _FLOAT1, _FLOAT0, _FLOAT0);
                }
				// Match the pos to that of the active symbol
				pSymPos = pSymToTransform.GetMidPosition();
				// Turn the symbols into the landing animation
                if(!bInstaSpinsEnabled)
                {
                    _sprite_SymbolWild_Landing[i].QueueFade(fNowTimeMS + fAnimDiff, 0, 1, 0);
                }
                _sprite_SymbolWild_Landing[i].SetMidPosition(pSymPos);
                if(!bInstaSpinsEnabled)
                {
                    _sprite_SymbolWild_Landing[i].QueueStartAnimation(fNowTimeMS + fAnimDiff);
                    _sprite_SymbolWild_Landing[i].QueueFade(fTransitionTimeMS + 500, 0, 0, 0);
                }
                // Adding a sprite to _spritesList_RandomWildsDropped makes it update and draw
                // during free spins. The list is cleared at the start of each spin.
                _spritesList_RandomWildsDropped.Add(_sprite_SymbolWild_Landing[i]);

			}

			_sprite_Frog_CoinSpit.SetFadeLevel(_FLOAT1);
			_spritesList_RandomWildsDropped.Add(_sprite_Frog_CoinSpit);
			_sprite_Frog_CoinSpit.StartAnimation();
			
			//Assign the sample to the drop
			if (_prizeList_RandomWildPositions.prizes.Count >= 6)
			{
				// Six or more wilds play the bigger coin sound.
				_assetMap_ZC.sample_ZNCN_FG_Frog_BigMagicCoinVomit.Play();
			}
			else
			{
				_assetMap_ZC.sample_ZNCN_FG_Frog_MagicCoinVomit.Play();
			}

			_sprite_Frog_Coins.SetFadeLevel(_FLOAT1);
			_spritesList_RandomWildsDropped.Add(_sprite_Frog_Coins);
			_sprite_Frog_Coins.StartAnimation();
            
            // Set to transition after x amount of time
            if(!bInstaSpinsEnabled)
            {
                // With insta spins no timer action is queued, so UpdateWildDrop changes the
                // symbols on its next update.
                _sprite_Timer.QueueDummyAction(fTransitionTimeMS, _FLOAT0);
            }
		}

		/// <summary>
		/// Update logic for the wild drop bonus, this actually performs the major action of changing symbols.
		/// </summary>
		/// <returns>Nothing</returns>


		private void ChangeSymbolToWild()
		{
			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			int iReelSet = GetAppropriateReelSet();
			HydraReelSet pReelSet = pListReelSets.At( iReelSet );
			
			HydraSymbol pSymToTransform;
			
			int i;
			// Fades each target symbol back in. The symbol is set to id 0 unless it is already
			// wild.
			for ( i = 0; i < _prizeList_RandomWildPositions.prizes.Count; i++ )
			{
				TypedSymbolPosition posTemp = _prizeList_RandomWildPositions.prizes[ i ];

				pSymToTransform = pReelSet.GetHydraSymbolImage( posTemp.reel, posTemp.row );
                if(!bInstaSpinsEnabled)
                {		
                    pSymToTransform.pSprite_Controller.QueueFade(fNowTimeMS, _FLOAT0, _FLOAT1, _FLOAT0);
                }
				if ( !pSymToTransform.SymbolIsWild() )
				{
					pReelSet.SetSymbolType( posTemp.reel, posTemp.row, 0 );
				}
			}
		}

		/// <summary>
		/// Update method of the random wild bonus. Calls the respective event methods.
		/// </summary>
		/// <returns>nothing</returns>
		protected void UpdateWildDrop()
		{
			// Symbols change only after the drop timeline completes; the round then calls
			// CheckPayoutStatus.
			if ( _sprite_Timer.ActionsComplete() )
			{
				ChangeSymbolToWild();
				CheckPayoutStatus();
			}
		}

		private void AddWildDropBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation bInformation = new BonusInformation ();

			bInformation.eTaskType = BonusRoundTasks.BONUS;
			bInformation.iUniqueID = (int)BonusIDs.ID_WILD_REVEAL;
			bInformation.bHideHUDItems = false;
			bInformation.bNeedsToShowPaylineInfo = false;
			bInformation.bNeedToShowTriggeredText = false;
			bInformation.fTimeToShowTriggered = 0;
			bInformation.fTimeToTransitionOutOf = 0;
			bInformation.m_bUsePayoutTaskQueue = false;
			bInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue( bInformation, theQueue );
		}
        #endregion
        ///////////////////////////////////////////////////////////////////////

        #region PAYLINE METHODS
		protected override void HandleShowWinningLine( SlotEvent e )
		{
			base.HandleShowWinningLine( e );
			// Overlays from the previous line are cleared first, so only one line's overlays are
			// shown at a time.
			ClearSymbolAnimation();
			int j = 0;
			HydraSymbol symTemp;

			SlotEventShowWinningLine showLuckyDuck = e as SlotEventShowWinningLine;

			// The line shown is the one at the event's current index.
			WinningLineInfo pWinInfo = showLuckyDuck.winningLines.At( showLuckyDuck.currentShowingIndex );
			//Overlay the symbol on the payline worth clarifying
			for (j = 0; j < pWinInfo.GetSymbolsInPayline().Count; j++)
			{
				symTemp = pWinInfo.GetSymbolsInPayline().At(j);

				// Fish Boy
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_SYMBOLA)
				{
					// For ids 4 to 7, the reel symbol is hidden and overlay j of the matching pool
					// is placed over it. The symbol is recorded in _symbols_Animation so
					// ClearSymbolAnimation can show it again.
					symTemp.pSprite_Controller.SetFadeLevel(_FLOAT0);

					// New concept is to overlay a sprite with the animation instead
					_sprite_FishBoy_OL[j].SetMidPosition(symTemp.GetMidPosition());
					_sprite_FishBoy_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_FishBoy_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_FishBoy_OL[j]);
					_symbols_Animation.Add(symTemp);
				}

				// Ingot
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_SYMBOLB)
				{
					symTemp.pSprite_Controller.SetFadeLevel(_FLOAT0);

					// New concept is to overlay a sprite with the animation instead
					_sprite_Ingot_OL[j].SetMidPosition(symTemp.GetMidPosition());
					_sprite_Ingot_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_Ingot_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_Ingot_OL[j]);
					_symbols_Animation.Add(symTemp);
				}

				// Lanterns
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_SYMBOLC)
				{
					symTemp.pSprite_Controller.SetFadeLevel(_FLOAT0);

					// New concept is to overlay a sprite with the animation instead
					_sprite_Lanterns_OL[j].SetMidPosition(symTemp.GetMidPosition());
					_sprite_Lanterns_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_Lanterns_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_Lanterns_OL[j]);
					_symbols_Animation.Add(symTemp);
				}

				// Orange
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_SYMBOLD)
				{
					symTemp.pSprite_Controller.SetFadeLevel(_FLOAT0);

					// New concept is to overlay a sprite with the animation instead
					_sprite_Orange_OL[j].SetMidPosition(symTemp.GetMidPosition());
					_sprite_Orange_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_Orange_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_Orange_OL[j]);
					_symbols_Animation.Add(symTemp);
				}
				// Bonus symbol on a bonus line
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_BONUS && pWinInfo.winningLineType == WinningLineTypes.BONUS)
				{
					// New concept is to overlay a sprite with the animation instead
					_sprite_Bonus_OL[j].SetMidPosition(symTemp.GetMidPosition());
					// A bonus symbol keeps its reel sprite. On a BONUS line it gets the bonus
					// overlay; on a SPECIFIC_SYMBOLS line it gets the wild overlay.
					_sprite_Bonus_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_Bonus_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_Bonus_OL[j]);
				}

				// Bonus symbol acting as wild on a symbol line
				if(symTemp.GetIndex() == (int)SymbolIDs.ID_BONUS && pWinInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					// New concept is to overlay a sprite with the animation instead
					_sprite_Wild_OL[j].SetMidPosition(symTemp.GetMidPosition());
					_sprite_Wild_OL[j].SetFadeLevel(_FLOAT1);
					_sprite_Wild_OL[j].StartAnimation();

					_spriteList_OL.Add(_sprite_Wild_OL[j]);
				}

				// For Nudging Symbol C, JiC the animation play's for the symbol its hard to tell something happened
				if( symTemp.GetIndex() == (int)SymbolIDs.ID_EXPANDING_WILD )
				{
					// Starting the 2C wild 'blowing' animation, the overlay actually trails off and boxes the check to be played after
					_sprite_NudgeWild_OL.SetMidPosition(symTemp.GetMidPosition());
					// There is only one nudge overlay, so when a line holds several expanding
					// wilds it ends up on the last one.
					_sprite_NudgeWild_OL.SetFadeLevel(_FLOAT1);
					_sprite_NudgeWild_OL.StartAnimation();
				}
			}
		}

        private void ClearSymbolAnimation()
        {
			int i = 0;
			// Turn off the overlay symbol if the 'animated' sprite if present.
			_sprite_NudgeWild_OL.SetFadeLevel(_FLOAT0);



			// Emptying the overlay list stops those overlays from updating and drawing.
			if (_spriteList_OL.Count != 0)
			{
				_spriteList_OL.Clear();
			}

			if (_symbols_Animation.Count != 0)
			{
				for( i = 0; i < _symbols_Animation.Count; i++ )
				{
					// Every symbol hidden under an overlay is faded back to 1, and then the list
					// is cleared.
					_symbols_Animation[ i ].pSprite_Controller.SetFadeLevel(_FLOAT1);
				}
				_symbols_Animation.Clear();
			}
        }
		#endregion
	}
}
