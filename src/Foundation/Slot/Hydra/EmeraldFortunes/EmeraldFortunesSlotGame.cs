/*
 * Runs a five-reel, three-row slot with three paylines and two reel sets: set 0 for the base game
 * and set 1 for free spins. For each spin it counts how many of each symbol 1–5 has landed. Reels
 * stop one after another: each landing event adds to those counts, may light anticipation
 * highlights, lengthens the next reel's stop, and then stops that reel. After the spin,
 * AddPrePayBonusRoundsToQueue queues bonus rounds by numeric ID, and InitBonus and UpdateBonus
 * dispatch on those IDs to run a gold-scatter prize, a pre-paid line tally, a press-to-start
 * screen or a free-spin retrigger. Sprite timers with queued actions pace each bonus, and
 * ResetSpinBasedVariables must clear the shared per-spin counters before every spin.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
	using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class EmeraldFortunesSlotGame : HydraReelSlotGame
	{
		#region constants
		private const int _NUM_REELS = 5;
		private const int _NUM_VISIBLE_ROWS = 3;
		/// <summary>
		/// Thresholds for how many of one symbol among IDs 1–5 have landed this spin. Five reels of
		/// three visible rows give 15 positions, so the grand value of 15 means every visible
		/// position shows that symbol. Since each reel adds at most 3, a count of 6 can first be
		/// reached after two reels and 8 after three.
		/// </summary>
		private const int _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION = 6;
		private const int _MIN_NUM_OF_SAME_GOLD_SYM_FOR_SCATTER_BONUS = 8;
		private const int _NUM_SAME_GOLD_SYMS_FOR_MINI_JACKPOT = 13;
		private const int _NUM_SAME_GOLD_SYMS_FOR_MAJOR_JACKPOT = 14;
		private const int _NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT = 15;
		/// <summary>
		/// Durations in milliseconds, either added to PhantomGetTimeMS values or passed as stop,
		/// fade and countup times. While anticipation is active, the three anticipation stop times
		/// replace the standard 150 for zero-based reels 2, 3 and 4.
		/// </summary>
		private const float _STANDARD_REEL_STOP_TIME = 150.0f;
		private const float _FADE_OUT_FS_DURATION = 250.0f;
		private const float _REEL_BOUNCE = 400.0f;
		private const float _FS_TRANSITION_FADE = 500.0f;
		private const float _GOLD_SCATTER_TALLY_FADE = 500.0f;
		private const float _BLINK_PAUSE = 500.0f;
		private const float _LENGTH_AFTER_GOLD_SCATTER_SOUND_START_ANIM = 600.0f;
		private const float _GOLD_SCATTER_HIGHLIGHTS_DURATION = 1250.0f;
		private const float _ANTICIPATION_STOP_TIME_REEL_3 = 1899.0f;
		private const float _ANTICIPATION_STOP_TIME_REEL_4 = 2182.0f;
		private const float _ANTICIPATION_STOP_TIME_REEL_5 = 2567.0f;
		private const float _PAYLINE_CYCLE_RATE = 3000.0f;
        #endregion

        #region private_variables
        /// <summary>
        /// Midpoint of coordinate entry 1, set in InitCoords and used as the anchor for the
        /// backgrounds and the centred bonus overlays.
        /// </summary>
        protected PhantomPoint _CENTER_POINT;
		/// <summary>
		/// Ten symbol definitions indexed by symbol ID for the base reel set. The free-spin array
		/// shares entries 1–9 with this one and holds its own wild at index 0.
		/// </summary>
		private HydraSymbol[] _pSymbols_Main;
		private HydraSymbol[] _pSymbols_Free;
		private EmeraldFortunesAssetMap _assetMap_EF;
        private PhantomSprite _sprite_ReelsBackground;
        private PhantomSprite _sprite_PressToStart;
        private PhantomSprite _sprite_GrandJackpot_TopScreenFont;
        private PhantomSprite _sprite_MajorJackpot_TopScreenFont;
        private PhantomSprite _sprite_MiniJackpot_TopScreenFont;
        private PhantomSprite _sprite_GoldScatter_CreditsWonTally;
        private PhantomSprite _sprite_GoldScatter_CreditsWonTallyFont;
        private PhantomSprite _sprite_GoldScatter_MiniJackpotTally;
        private PhantomSprite _sprite_GoldScatter_MajorJackpotTally;
        private PhantomSprite _sprite_GoldScatter_GrandJackpotTally;
        private PhantomSprite _sprite_ParticleFor_MiniJackpotTally;
        private PhantomSprite _sprite_ParticleFor_MajorJackpotTally;
        private PhantomSprite _sprite_ParticleFor_GrandJackpotTally;
        /// <summary>
        /// Holds queued dummy actions and sounds and acts as a clock: bonus updates poll
        /// ActionsComplete on it to learn when a step is over.
        /// </summary>
        private PhantomSprite _sprite_Timer;
		/// <summary>
		/// A separate clock for the first line shown by the pre-pay payout. A click can cut that
		/// bonus short only after this timer has run out.
		/// </summary>
		private PhantomSprite _sprite_DummyScatterPayoutTimer;
		/// <summary>
		/// Highlights created during the current spin. ResetSpinBasedVariables empties the list, so
		/// the highlights are rebuilt for each spin.
		/// </summary>
		private List<PhantomSprite> _sprites_AnticipationHighlights;
        /// <summary>
        /// Symbol sprites blinking for the dummy line now on screen. They are kept so a skip can
        /// clear their actions and restore them to full opacity.
        /// </summary>
        private List<PhantomSprite> _sprites_symbolControllersForCurrentDummyLine;
        /// <summary>
        /// Handle of the timer that starts free-spin music. It is -1 before the first StartTimer
        /// call and is then passed back into StartTimer and StopTimer.
        /// </summary>
        private int iTimerID = -1;
		/// <summary>
		/// Counts reels, not symbols: it rises once for each reel that shows at least one bonus or
		/// wild symbol this spin. Three or more triggers free spins, or retriggers them during free
		/// spins.
		/// </summary>
		private int _iNumBonusSymbolsLanded;
		/// <summary>
		/// Indexed by symbol ID. Only indexes 1–5 are ever added to, so index 0 stays 0.
		/// </summary>
		private int[] _iCountOfEachGoldSymbolLanded = new int[6] {0, 0, 0, 0, 0, 0};
		/// <summary>
		/// Dummy winning lines that the pre-pay and press-to-start bonuses show one at a time.
		/// Lines are popped off as they are shown.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> _pList_DummyLines;
        /// <summary>
        /// Sum of the credits of the pre-paid dummy lines, set by InitDummyPayoutBonus.
        /// CalibrateFreeSpins adds it to the free-spin win offset.
        /// </summary>
        private long _lBonusOffset;
        #endregion

        public EmeraldFortunesSlotGame() : base()
		{
		}

		public override void Awake()
		{
			base.Awake();
		}

		/// <summary>
		/// Returns the y of coordinate rect 0 plus that rect's height. It needs _assetMap_EF, so it
		/// is valid only after InitAssetBundles has run.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard()
		{
			float fHeight = _assetMap_EF.Coords.GetRect( 0 ).y;
            fHeight += _assetMap_EF.Coords.GetRect( 0 ).h;
			return fHeight;
		}
		
		#region init_functions
		/// <summary>
		/// Three paylines exist and all three are bet on, starting from the configured default bet
		/// per line.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
            m_iNumberOfPaylines = 3;
			m_iPaylinesBetCount = 3;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            m_iFeatureBet = 2;
		}

		/// <summary>
		/// The jackpot labels need the math model, so they are filled here after assets load and
		/// again whenever the bet per line changes.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
            SetTextForJackpotsAtTopOfScreen();
		}
		
		public override void InitAssetBundles(	Dictionary< string, PhantomAssetBundle > pLoadedBundles,
		                                      	int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Every later init step reads coordinates, sprites and sounds from this asset map, so
			// it must be built before them.
			_assetMap_EF = new EmeraldFortunesAssetMap( pLoadedBundles[ "EmeraldFortunes.unity3d" ], stageWidth, stageHeight );
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			// The math loader comes from the asset map, so this must follow InitAssetBundles.
			// InitMathVars then reads the loaded data.
			mathModel = new EmeraldFortunesMathModel();
			mathModel.SetMathLoader( _assetMap_EF.mathLoader );
			mathModel.InitMathVars();
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			_CENTER_POINT = _assetMap_EF.Coords.GetMidPoint( 1 );
		}
		
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			pPaylineConfigData = new PaylineConfigData( _assetMap_EF.GetTextAssetData( "EmeraldFortunesPaylineConfig_3_Lines_5x3" ) );
		}
		
		/// <summary>
		/// Builds both symbol arrays. The rect of coordinate entry 10 sets the width and height of
		/// every symbol.
		/// </summary>
		protected override void InitSymbolLists()
		{
			PhantomRect slotRect = _assetMap_EF.Coords.GetRect( 10 );
			
			_pSymbols_Main = new HydraSymbol[10];
			_pSymbols_Free = new HydraSymbol[10];
			
			#region init_main_symbols
			for( int iSymbol = 0; iSymbol < _pSymbols_Main.Length; iSymbol++ )
			{
				if( iSymbol == 0 )
				{
					// Main Wild
					HydraSymbol pSymb = new HydraSymbol( iSymbol, null, slotRect.w, slotRect.h );
					pSymb.SetAECompAsSymbolAnimation( _assetMap_EF.aeComp_SYM_Wild );
					_pSymbols_Main[iSymbol] = pSymb;
				}
                else if(iSymbol == 9)
				{
					// Main Bonus Symbol
					HydraSymbolUnclipped pSymb = new HydraSymbolUnclipped( iSymbol, null, slotRect.w, slotRect.h, false, new PhantomRect() );
					pSymb.SetAECompAsSymbolAnimation( _assetMap_EF.aeComp_SYM_Bonus );
					_pSymbols_Main[iSymbol] = pSymb;
				}
				else
				{
					// All other symbols (Not Wild, Not Bonus)
					HydraSymbol pSymb = new HydraSymbol( iSymbol, _assetMap_EF.animTileMaps_MainSymbols[iSymbol], slotRect.w, slotRect.h );
					_pSymbols_Main[iSymbol] = pSymb;
				}
				
				// Pays are fetched from the math model by symbol ID, so array index and math-model
				// symbol ID must match.
				_pSymbols_Main[iSymbol].SetSymbolPay( mathModel.GetHydraSymbolPays( iSymbol ) );
			}
			
			//set wild behavior
			_pSymbols_Main[0].SetWildBehavior( true, true );
			// The wild is also flagged as a scatter. Separately, HandleReelLandedEvent counts wild
			// (ID 0) and bonus (ID 9) alike toward the bonus-reel tally.
			_pSymbols_Main[0].SetIsScatterSymbol( true );
			
			//set bonus symbol behavior
            _pSymbols_Main[9].SetIsBonusSymbol(true);
            _pSymbols_Main[9].SetIsScatterSymbol( true );
			_pSymbols_Main[9].SetRenderBehavior( true, true );
            #endregion

            #region init_free_symbols
            // The loop bound uses the main array's length, which equals the free array's length of
            // 10.
            for ( int iSymbol = 0; iSymbol < _pSymbols_Main.Length; iSymbol++ )
			{
                if(iSymbol != 0)
                {
                    // IDs 1–9 reuse the same symbol objects, so the pays and behaviour set above
                    // apply in both reel sets.
                    _pSymbols_Free[iSymbol] = _pSymbols_Main[iSymbol];
                }
                else
                {
                    //only symbol that is different during free spins is the wild symbol
                    // Free Wild
                    HydraSymbol pSymb = new HydraSymbol( 0, null, slotRect.w, slotRect.h );
                    // The free-spin wild gets a cloned AE comp rather than sharing the one held by
                    // the base wild.
                    pSymb.SetAECompAsSymbolAnimation( _assetMap_EF.aeComp_SYM_Wild.Clone() );
                    pSymb.SetSymbolPay( mathModel.GetHydraSymbolPays( iSymbol ) );
                    _pSymbols_Free[iSymbol] = pSymb;
                    _pSymbols_Free[0].SetWildBehavior( true, true );
                    _pSymbols_Free[0].SetIsScatterSymbol( true );
                    // A payline multiplier of 2 is what sets the free-spin wild apart from the
                    // base wild.
                    _pSymbols_Free[0].SetPaylineMultiplierBehavior( 2, false );
                }
            }
            #endregion
		}
		
		protected override void InitReelSets()
        {
            // Set IDs 0 (base) and 1 (free) must match GetAppropriateReelSetID. Each set takes its
            // own reel strips from the math model, and only set 0 is enabled at start.
            InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EmeraldFortunesMathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EmeraldFortunesMathModel).GetReelProbsForSet(1));
            ToggleReelSet(0, true);
		}

        /// <summary>
        /// Activity, visibility and line broadcasting are switched together, so only the enabled
        /// set takes part in spins and payouts.
        /// </summary>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }

		/// <summary>
		/// Wires the landing and multiplier callbacks into a new reel set, then builds its five
		/// reels. The set stays inactive and hidden until ToggleReelSet enables it.
		/// </summary>
		protected override void InitReelSet( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors,
			int[][] reelProbs )
		{
			EmeraldFortunesReelSet pReelSet = new EmeraldFortunesReelSet();
			// HandleReelLandedEvent receives each reel's landing and stops the next reel from
			// there.
			pReelSet.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
			pReelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
			pReelSet.SetReelSetID(iSetID);
			
			pReelSet.AttachPaylineShapes( paylines );
			pReelSet.AttachPaylineColors( paylineColors );
			
			pReelSet.SetBetPerLine( betPerLine );
			pReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			
			pReelSet.AttachPaylineRenderer( new HydraPaylineRendererHD( assetMap_HydraBase.paylineDrawable, null ) );
			pReelSet.GetPaylineRenderer().SetPaylineThickness( 8.0f );
			pReelSet.SetIsActive( false );
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);

            // Each reel gets its screen rect from GetRectForReel, which maps the reels to
            // coordinate entries in reverse order.
            for (int reelID = 0; reelID < _NUM_REELS; reelID++)
			{
				HydraSlotReel pReel = new HydraSlotReel( reelID, symbols, reelProbs[reelID], _NUM_VISIBLE_ROWS, GetRectForReel(reelID), true );

				// Reel 4 gets no stop sound of its own. HandleReelLandedEvent plays that sound on
				// landing unless the gold-scatter condition described there holds.
				if( reelID != 4 )
				{
					pReel.SetReelStopSound( _assetMap_EF.sample_reel_stop );
				}
				
				pReelSet.Add( pReel );
			}
			
			// Init runs only after all five reels have been added.
			pReelSet.Init();
			pListReelSets.Add( pReelSet );
		}
		
		/// <summary>
		/// Overlays created with 0.0 as their third argument are the ones later shown by queued
		/// fades or by SetFadeLevel.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			_sprite_Timer = new PhantomSprite();
			_sprite_DummyScatterPayoutTimer = new PhantomSprite();
			_sprites_AnticipationHighlights = new List<PhantomSprite>();
			_sprites_symbolControllersForCurrentDummyLine = new List<PhantomSprite>();
			
			// de base bkgd
			spriteReelPlate = PhantomSpriteFactory.CreateTextureSprite( _assetMap_EF.texture_Basebackground, _CENTER_POINT, 1.0f );
	
			// free spins reel plate
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateTextureSprite( _assetMap_EF.texture_FreespinsBackground, _CENTER_POINT, 0.0f );
			
			// reels bkgd
			_sprite_ReelsBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_ReelsBackground, _CENTER_POINT, 1.0f );
			
			// 3 jackpots
			_sprite_GrandJackpot_TopScreenFont = PhantomSpriteFactory.CreateFontSprite( _assetMap_EF.font_JackpotTally,
				_assetMap_EF.Coords.GetMidPoint( 2 ), 1.0f, string.Empty, 
				_assetMap_EF.Coords.GetRect( 2 ).w );
			
			_sprite_MajorJackpot_TopScreenFont = PhantomSpriteFactory.CreateFontSprite( _assetMap_EF.font_JackpotTally,
				_assetMap_EF.Coords.GetMidPoint( 3 ), 1.0f, string.Empty, 
				_assetMap_EF.Coords.GetRect( 3 ).w );
			
			_sprite_MiniJackpot_TopScreenFont = PhantomSpriteFactory.CreateFontSprite( _assetMap_EF.font_JackpotTally,
				_assetMap_EF.Coords.GetMidPoint( 4 ), 1.0f, string.Empty, 
				_assetMap_EF.Coords.GetRect( 4 ).w );
			
			// gold scatter ae comps
			_sprite_GoldScatter_CreditsWonTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_GoldScatter_CreditsWonTally, _CENTER_POINT, 0.0f );
			_sprite_GoldScatter_CreditsWonTallyFont = PhantomSpriteFactory.CreateFontSprite( _assetMap_EF.font_FeatureCreditTally,
				_assetMap_EF.Coords.GetMidPoint( 11 ), 0.0f, string.Empty,
				_assetMap_EF.Coords.GetRect( 11 ).w );
            // Only the credit tally font is scaled up, by a factor of 1.45.
            _sprite_GoldScatter_CreditsWonTallyFont.SetScale(1.45f);
			
			_sprite_GoldScatter_MiniJackpotTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_GoldScatter_MiniJackpotTally, _CENTER_POINT, 0.0f );
			_sprite_GoldScatter_MajorJackpotTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_GoldScatter_MajorJackpotTally, _CENTER_POINT, 0.0f );
			_sprite_GoldScatter_GrandJackpotTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_GoldScatter_GrandJackpotTally, _CENTER_POINT, 0.0f );
			
			// gold scatter particles
			_sprite_ParticleFor_MiniJackpotTally = PhantomSpriteFactory.CreateParticleSprite( _assetMap_EF.particle_MiniJackpotTally, _CENTER_POINT, 0.0f, true, true );
			_sprite_ParticleFor_MajorJackpotTally = PhantomSpriteFactory.CreateParticleSprite( _assetMap_EF.particle_MajorJackpotTally, _CENTER_POINT, 0.0f, true, true );
			_sprite_ParticleFor_GrandJackpotTally = PhantomSpriteFactory.CreateParticleSprite( _assetMap_EF.particle_GrandJackpotTally, _CENTER_POINT, 0.0f, true, true );
			
			_sprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite( _assetMap_EF.texture_PressToStart,
				_assetMap_EF.Coords.GetMidPoint( 12 ), 0.0f );
		}
		
		public override void InitCelebrations()
		{
			// The celebration manager receives the ShowAsCash flag at construction.
			EmeraldFortunesCelebrations pCelebrationMgr = new EmeraldFortunesCelebrations ( ShowAsCash );
			
			// Two parallel 18-entry tables, win amounts and countup durations, paired by index
			// when passed to SetWinAmountsAndCountupDurations.
			int[] iMaxWinPayouts = new int[18] {
                0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 1750
            };
			float[] iMaxTimePayouts = new float[18] { 
                310.0f, 770.0f, 1030.0f, 1880.0f, 2300.0f, 3340.0f, 4290.0f,
                6280.0f, 6625.0f, 7130.0f, 8350.0f, 9730.0f, 12920.0f, 14800.0f, 18248.0f, 19800.0f,
                29800.0f, 44800.0f
             };
			
			pCelebrationMgr.SetPlayTrailingAudioForBangups( true );
			pCelebrationMgr.SetWinAmountsAndCountupDurations( iMaxWinPayouts, iMaxTimePayouts );
			// Only the loop sample is supplied for free-spin music; the intro sample is set
			// separately just below.
			pCelebrationMgr.InitFreeSpinSamples( _assetMap_EF.sample_bonus_loop, null, null );
			pCelebrationMgr.SetFreeSpinMusicFadeInDuration( 0.0f ); // start free spin music immediately
			pCelebrationMgr.InitFSIntroMusic( _assetMap_EF.sample_bonus_intro );
			pCelebrationMgr.InitBaseSamples( _assetMap_EF.samples_Bangups, null );
			pCelebrationMgr.SetBangupFadeOutDuration( 500.0f );
			
			pSlotCelebrationManager = pCelebrationMgr;
		}
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart( "EmeraldFortunes" );
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The payglass draws in coordinate rect 1, whose midpoint is also _CENTER_POINT.
			m_pPaychartObject.SetPayglassDrawRect( _assetMap_EF.Coords.GetRect( 1 ) );
            m_pPaychartObject.SetPaychartOpenSound(null);
        }
		#endregion
		
		#region event_handlers
		
		/// <summary>
		/// The paychart navigation handlers only play the button click and do not call their base
		/// handlers.
		/// </summary>
		public override void HandleShowPaycharts( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleReturnToGamePaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		#endregion

		/// <summary>
		/// With insta spins, lines cycle every 5 ms instead of 3000. This also shortens the
		/// dummy-line waits, which take the larger of a countup and this interval.
		/// </summary>
		public override float GetPaylineCycleInterval()
        {
            return bInstaSpinsEnabled ? 5.0f : _PAYLINE_CYCLE_RATE;
        }
		
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_EF.sample_EF_GameIntro;
		}
		
		/// <summary>
		/// Scatter pays are calculated with the feature bet included.
		/// </summary>
		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}
		
		public override string GetEncouragementText()
		{
			// Returns a single space, not an empty string.
			return " ";
		}
		
		/// <summary>
		/// Picks the prize label from the landed count of the gold-scatter symbol. For example, a
		/// count of 14 gives "Major Jackpot Paid: ...", while counts of 8–12, or no gold scatter at
		/// all, keep "Bonus". Credit mode formats through GetCreditsString at penny denomination;
		/// cash mode formats pennies and passes whether the bet per line is at least 100.
		/// </summary>
		public override string GetBonusPaidText(long credits)
		{
			string sBonus = "Bonus";
			int iGoldSymbolID = GetSymbolIDForGoldScatterBonus();
			
			if( iGoldSymbolID != -1 )
			{
				switch( _iCountOfEachGoldSymbolLanded[iGoldSymbolID] )
				{
					case _NUM_SAME_GOLD_SYMS_FOR_MINI_JACKPOT: sBonus = "Mini Jackpot"; break;
					case _NUM_SAME_GOLD_SYMS_FOR_MAJOR_JACKPOT: sBonus = "Major Jackpot"; break;
					case _NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT: sBonus = "Grand Jackpot"; break;
				}
			}
			
			if( !ShowAsCash )
			{
                return sBonus + " Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
			}
			
			return sBonus + " Paid: " + HydraUtil.GetFormattedNumberStringFromPennies( credits, true, (m_iBetPerLine >= 100), false, 1, true );
		}
		
		//need reelSetID, reelID
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			// Runs once per landed reel, in order 0 to 4, because each call is what stops the next
			// reel.
			HydraReelSet pSet = GetReelSet( reelSetID );
            // Taken before this reel's symbols are added, so at reel 4 the reel-stop sound test
            // uses counts from reels 0–3 only.
            List<int> iSymbolIDsAffectedByAnticipation = GetSymbolIDsForReelAnticipation();
			
			// Adds this reel's counts of symbols 1–5 to the spin totals that every anticipation
			// and gold-scatter check reads.
			_iCountOfEachGoldSymbolLanded[1] += GetNumberOfSymbolsOnReel( reelSetID, reelID, 1 );
			_iCountOfEachGoldSymbolLanded[2] += GetNumberOfSymbolsOnReel( reelSetID, reelID, 2 );
			_iCountOfEachGoldSymbolLanded[3] += GetNumberOfSymbolsOnReel( reelSetID, reelID, 3 );
			_iCountOfEachGoldSymbolLanded[4] += GetNumberOfSymbolsOnReel( reelSetID, reelID, 4 );
			_iCountOfEachGoldSymbolLanded[5] += GetNumberOfSymbolsOnReel( reelSetID, reelID, 5 );
			
			// Only reels 0–3 stop a successor; reel 4 is the last of the five.
			if( reelID < pSet.GetNumberOfReels() - 1 )
			{
                if (ShouldDoReelAnticipation())
                {
                    if (!m_bDoingSkillStop)
                    {
                        // Highlights appear only when this reel itself shows a qualifying symbol.
                        // They light matching positions on reels 0 through this one and start
                        // after the 400 ms bounce delay.
                        if (ShouldPlayGoldScatterAnticipation(reelID))
                        {
                            PlaceAnticipationHighlights(GetSymbolIDsForReelAnticipation(), reelID, PhantomUtil.PhantomGetTimeMS() + _REEL_BOUNCE);

                            if (!bInstaSpinsEnabled)
                            {
                                _sprite_Timer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + _REEL_BOUNCE, _assetMap_EF.sample_glow_hit);
                            }
                        }
                       
                        // Each sample goes with the reel about to take a long stop: landing reel 1
                        // precedes reel 2's 1899 ms stop, and so on. Reel 0 cannot reach here,
                        // because one reel holds at most 3 of a symbol and anticipation needs 6.
                        switch (reelID)
                        {
                            case 1: _assetMap_EF.sample_hyper_spin_1_9.Play(); break;
                            case 2: _assetMap_EF.sample_hyper_spin_2_2.Play(); break;
                            case 3: _assetMap_EF.sample_hyper_spin_2_5.Play(); break;
                        }
                    }
                }
				
				// For example, if symbol 2 reached 6 over reels 0 and 1, reel 2 is stopped with
				// 1899 ms instead of 150.
				pSet.StopReel( reelID + 1, GetReelAnticipationStopTime( reelID + 1 ) );
			}
			
			// Supplies reel 4's stop sound, which it never received in InitReelSet. The sound is
			// skipped when a gold-scatter bonus is set and anticipation was already active before
			// this reel.
			if( reelID == 4 )
			{
                if (GetSymbolIDForGoldScatterBonus() == -1 || iSymbolIDsAffectedByAnticipation.Count <= 0)
				    _assetMap_EF.sample_reel_stop.Play();
			}

			// A wild or bonus symbol anywhere on the reel counts the reel once, however many of
			// them it shows.
			if( GetNumberOfSymbolsOnReel( reelSetID, reelID, 9 ) > 0
                || GetNumberOfSymbolsOnReel(reelSetID, reelID, 0) > 0)
			{
				_iNumBonusSymbolsLanded++;
				// Counted after the increment. For example, with bonus symbols on reels 0 and 4
				// only, the count at reel 4 is 2, so no gong plays there. Reels 0–2 always gong.
				if( ShouldPlayBonusSymbolLandingSound( reelID ) )
				{
					switch( reelID )
					{
						case 0: _assetMap_EF.sample_gong_reel_1.Play(); break;
						case 1: _assetMap_EF.sample_gong_reel_2.Play(); break;
						case 2: _assetMap_EF.sample_gong_reel_3.Play(); break;
						case 3: _assetMap_EF.sample_gong_reel_4.Play(); break;
						case 4: _assetMap_EF.sample_gong_reel_5.Play(); break;
					}
				}
			}
		}

        /// <summary>
        /// Cuts off the anticipation samples. Later landings also skip them while m_bDoingSkillStop
        /// is set.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();

            _assetMap_EF.sample_hyper_spin_1_9.Stop();
            _assetMap_EF.sample_hyper_spin_2_2.Stop();
            _assetMap_EF.sample_hyper_spin_2_5.Stop();
        }
		
		/// <summary>
		/// After the base handling, every non-wild, non-bonus symbol in the displayed line blinks
		/// in step with the payline.
		/// </summary>
		protected override void HandleShowWinningLine( SlotEvent e )
		{
			base.HandleShowWinningLine( e );
			
			SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
			WinningLineInfo pWinningLine = pEvent.winningLines.At( pEvent.currentShowingIndex );
			
			int iWinningIndex;
			HydraSymbol pSymb;
			float fTime = PhantomUtil.PhantomGetTimeMS();

			for (iWinningIndex = 0; iWinningIndex < pWinningLine.winningSymbolCount; iWinningIndex++)
			{
			    pSymb = pWinningLine.GetSymbolsInPayline().At(iWinningIndex);
			    if (!pSymb.SymbolIsWild() && !pSymb.IsBonusSymbol())
			    {
			        BlinkSymbol(pSymb.pSprite_Controller, GetReelSet(GetAppropriateReelSetID()).GetPaylineRenderer().pSprite_Controller, fTime );
			        pSymb.SetSymbolAsDirty();
			    }
			}
		}
		
		#region bonus_stuff
		/// <summary>
		/// Clears all per-spin state read by the landing events. Highlights from the previous spin
		/// leave the list and are no longer drawn or updated.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			_iNumBonusSymbolsLanded = 0;
			
			_sprites_AnticipationHighlights.Clear();
			
			for( int iGoldSym = 0; iGoldSym < _iCountOfEachGoldSymbolLanded.Length; iGoldSym++ )
			{
				_iCountOfEachGoldSymbolLanded[iGoldSym] = 0;
			}
		}

        /// <summary>
        /// Keeps the top-of-screen jackpot amounts in step with the new bet.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            SetTextForJackpotsAtTopOfScreen();
        }
		
		/// <summary>
		/// Applies scatter pays, then payline pays, then the anti-cheat comparison of bet per line,
		/// and submits the total win unless it was already submitted early. Session stats update
		/// only outside free spins. The state timer is stamped last.
		/// </summary>
		public override void SetSlotToPayout( bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout )
		{
			m_bPaidOutThisSpin = true;
            m_bDoingSkillStop = false;

			if( bDoScatterPayouts )
			{
				SetScatterPayout();
			}
			
			if( bDoPaylinePayouts )
			{
				DoPaylinePayouts();
			}
			
			if( SlotGame.CONFIG_AntiCheatEnabled )
			{
				valueTracker_BetPerLine.DoComparisonOnValue( betPerLineTrackerHandle, m_iBetPerLine );
				slotAnalytics.RecordIsSpinClean( betPerLineTrackerHandle.GetIsSecure() );
			}
			
			long i64BonusAmount = GetTotalWinAmount();
			
			if( !SubmitSpinEarly )
				SubmitPayout( i64BonusAmount, SetupPostSpinResults( i64BonusAmount ), false );
			
			if( !IsDoingFreeSpins ) 
				UpdateSessionStats( PaidForSpin() );
		
			//set bonus info
			if( i64BonusAmount > 0 )
				HandleWinningSpin( i64BonusAmount );
			else
				HandleLosingSpin();
			
			//set state to update
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Two override stop sets for five reels, one under each comment below. Only the first
			// entry of each reel is filled.
			int[][][] iReelOverrideReelStops = HydraUtil.CreateActiveReelStops( 2, 5 );
			
			// free spins ,retrigger
			iReelOverrideReelStops[0][0][0] = 85;
			iReelOverrideReelStops[0][1][0] = 144;
			iReelOverrideReelStops[0][2][0] = 41;
			iReelOverrideReelStops[0][3][0] = 35;
			iReelOverrideReelStops[0][4][0] = 67;

			// grand jackpot anticipation
			iReelOverrideReelStops[1][0][0] = 64;
			iReelOverrideReelStops[1][1][0] = 79;
			iReelOverrideReelStops[1][2][0] = 4;
			iReelOverrideReelStops[1][3][0] = 12;
			iReelOverrideReelStops[1][4][0] = 64;
			
			pCheatWindow.ActivateFreeSpinCheat( iReelOverrideReelStops );
			
			pCheatWindow.AddCustomCheat( "Kill Free Spins", Cheat_KillFreeSpins, true );
		}
		
		private void Cheat_KillFreeSpins( ButtonEvent e )
		{
			// Sets the remaining free spins to 1, so the feature ends after the next spin.
			SetNumberOfFreeSpins( 1 );
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			
			// IDs 91, 92, 94 and 95 come from the Add methods below. The free-spin task, ID 93, is
			// not dispatched here.
			if( GetCurrentBonusID() == 92 )
			{
				InitDummyPayoutBonus();
			}
			else if( GetCurrentBonusID() == 91 )
			{
				InitPressToStartBonus();
			}
			else if( GetCurrentBonusID() == 94 )
			{
				InitFSRetrigger();
			}
			else if( GetCurrentBonusID() == 95 )
			{
				InitGoldScatterBonus();
			}
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();
            // UpdateGameLayers and the win accumulator run on every bonus frame, before the update
            // for the current ID.
            UpdateGameLayers();

            pSlotCelebrationManager.UpdateAccumulator();
            
			if( GetCurrentBonusID() == 92 )
			{
				UpdateDummyPayoutBonus();
			}
			else if( GetCurrentBonusID() == 91 )
			{
				UpdatePressToStartBonus();
			}
			else if( GetCurrentBonusID() == 94 )
			{
				UpdateFSRetrigger();
			}
			else if( GetCurrentBonusID() == 95 )
			{
				UpdateGoldScatterBonus();
			}
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0.0f;
		}
		
		/// <summary>
		/// Queue order: the gold-scatter prize comes first. Then, if at least three reels showed a
		/// bonus or wild, the base game adds pre-pay payout, press-to-start and free spins in that
		/// order, while free spins add only a retrigger.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			// first check for gold scatter prize
			if( GetSymbolIDForGoldScatterBonus() != -1 )
			{
				AddGoldScatterPrizeBonusToQueue( theQueue );
			}
			
			// check for FS trigger or retrigger
			if( _iNumBonusSymbolsLanded >= 3 )
			{
				if( !IsDoingFreeSpins )
				{
					AddPrePayDummyPayout( theQueue );
					AddPressToStartBonus( theQueue );
					AddBonus_FreeSpins( theQueue );
				}
				else
				{
					AddRetriggerBonusToQueue( theQueue );
				}
			}
		}
		
		public override void CalibrateFreeSpins()
		{
			// music should already be playing since it starts after intro by default
			base.CalibrateFreeSpins();
            // The dummy-line credits already counted up in the pre-pay bonus become part of the
            // free-spin win offset before the reel sets swap to set 1.
            iFreeSpinWinOffset += _lBonusOffset;
            pSlotCelebrationManager.ResetWinOffset();
            ToggleReelSet(0, false);
            ToggleReelSet(1, true);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

            ToggleReelSet(1, false);
			ToggleReelSet(0, true);
			
			// Stops the timer set in InitPressToStartBonus, whose callback starts free-spin music,
			// then fades the music out over 250 ms.
			HydraTime.StopTimer( iTimerID, false );
			pSlotCelebrationManager.StopFreeSpinMusic( _FADE_OUT_FS_DURATION );
		}
		
		public override void FadeToFreeSpinReelPlate( float fDuration )
		{
            // The requested duration is ignored, and a fixed 500 ms is used for the fade.
            base.FadeToFreeSpinReelPlate(_FS_TRANSITION_FADE);
        }
		
		public override void FadeBackToBaseReelPlate( float fDuration )
		{
            base.FadeBackToBaseReelPlate(_FS_TRANSITION_FADE);
        }
		
		private void AddBonus_FreeSpins( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation pBonus_FreeSpins = new BonusInformation();
			
			pBonus_FreeSpins.bHideHUDItems = false;
			pBonus_FreeSpins.bNeedsToShowPaylineInfo = true;
			pBonus_FreeSpins.bNeedToShowTriggeredText = true;
			pBonus_FreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonus_FreeSpins.iUniqueID = 93;
			pBonus_FreeSpins.fTimeToShowTriggered = 0.0f;
			pBonus_FreeSpins.fTimeToTransitionOutOf = 0.0f;
			pBonus_FreeSpins.m_bUsePayoutTaskQueue = true;
			// The initial spin count comes from the math model, keyed on how many reels showed a
			// bonus or wild.
			pBonus_FreeSpins.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins( _iNumBonusSymbolsLanded );
			
			SetWinningLinesForBonus( pBonus_FreeSpins, GetAppropriateReelSetID() );
			
			AddBonusToQueue( pBonus_FreeSpins, theQueue );
		}
		
		private void AddPrePayDummyPayout( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation pBonusInfo = new BonusInformation();
			
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			// ID 92 is dispatched to InitDummyPayoutBonus and UpdateDummyPayoutBonus.
			pBonusInfo.iUniqueID = 92;
			pBonusInfo.fTimeToShowTriggered = 0.0f;
			pBonusInfo.fTimeToTransitionOutOf = 0.0f;
			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			
			AddBonusToQueue( pBonusInfo, theQueue );
		}
		
		private void AddGoldScatterPrizeBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation pBonusInfo = new BonusInformation();
			
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 95;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.fTimeToShowTriggered = 0.0f;
			pBonusInfo.fTimeToTransitionOutOf = 0.0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SCATTER;
			
			// Builds the line from every visible position showing the single gold-scatter symbol
			// ID. That line is added to the reel set's winning lines because
			// bNeedsToShowPaylineInfo is true.
			SetWinningLinesForBonus( pBonusInfo, GetAppropriateReelSetID(), new int[] { GetSymbolIDForGoldScatterBonus() } );
			
			AddBonusToQueue( pBonusInfo, theQueue );
		}
		
		private void AddRetriggerBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation pBonusInformation = new BonusInformation();
			
			pBonusInformation.bHideHUDItems = false;
			// With bNeedsToShowPaylineInfo false, SetWinningLinesForBonus builds the line but does
			// not add it to the reel set.
			pBonusInformation.bNeedsToShowPaylineInfo = false;
			pBonusInformation.bNeedToShowTriggeredText = true;
			pBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			pBonusInformation.iUniqueID = 94;
			pBonusInformation.fTimeToShowTriggered = 0.0f;
			pBonusInformation.fTimeToTransitionOutOf = 0.0f;
			pBonusInformation.m_bUsePayoutTaskQueue = false;
			
			SetWinningLinesForBonus( pBonusInformation, GetAppropriateReelSetID() );
			
			AddBonusToQueue( pBonusInformation, theQueue );
		}
		
		private void AddPressToStartBonus( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation pBonusInfo = new BonusInformation();
			
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			// ID 91 is dispatched to the press-to-start init and update methods.
			pBonusInfo.iUniqueID = 91;
			pBonusInfo.fTimeToShowTriggered = 0.0f;
			pBonusInfo.fTimeToTransitionOutOf = 0.0f;
			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			
			AddBonusToQueue( pBonusInfo, theQueue );
		}
		
		private void InitDummyPayoutBonus()
		{
			// Asks the active reel set for dummy lines at the total bet and current bet per line.
			// Everything below runs only when at least one line comes back.
			_pList_DummyLines = GetReelSet( GetAppropriateReelSetID() ).GetDummyPaylines( GetTotalBetAmount( true ), m_iBetPerLine, IsDoingFreeSpins );
			
			//gen the overall bonus for pre-payout
			_lBonusOffset = 0L;
            if (_pList_DummyLines.Size() > 0)
            {
                // Sums the credits of all lines so the whole amount counts up at once as a
                // pre-payment.
                for (int i = 0; i < _pList_DummyLines.Size(); i++)
                {
                    _lBonusOffset += _pList_DummyLines.At(i).creditsWon;
                }

                float countUpTime = (pSlotCelebrationManager as EmeraldFortunesCelebrations).GetCountupDurationPublic(GetTotalBetAmount(true), _lBonusOffset);
                pSlotCelebrationManager.DoPrePayCountup(_lBonusOffset, countUpTime, PhantomUtil.PhantomGetTimeMS());
                (pSlotCelebrationManager as EmeraldFortunesCelebrations).PlayPayingOutSoundPublic(IsDoingFreeSpins);

                // The last line is shown first. UpdateDummyPayoutBonus takes the rest from the
                // front of the list.
                WinningLineInfo pLine = _pList_DummyLines.PopBack();
                pLine.SetAllWinningSymbolsToAnimate();
                _assetMap_EF.sample_feature_trigger.Play();
                GetReelSet(GetAppropriateReelSetID()).CreatePayline(pLine);
                SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pLine.text));

                // The line stays up for the longer of its own countup and the cycle interval; for
                // example, a 1880 ms countup against 3000 ms gives 3000 ms.
                float iTime = Mathf.Max((pSlotCelebrationManager as EmeraldFortunesCelebrations).GetCountupDurationPublic(GetTotalBetAmount(true), pLine.creditsWon), GetPaylineCycleInterval());

                //queue up the first payline action
                if (!bInstaSpinsEnabled)
                    _sprite_DummyScatterPayoutTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), iTime);
            }
		}
		
		private void UpdateDummyPayoutBonus()
		{
			// A click, or insta spins, drops all remaining lines, restores symbol opacity and
			// hides the payline. This happens only once the first line's timer is done.
			if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
            {
                if( _sprite_DummyScatterPayoutTimer.ActionsComplete() )
				{
					_pList_DummyLines.Clear();
                    _sprite_Timer.ClearActionsQueue();

                    for ( int i = 0; i < _sprites_symbolControllersForCurrentDummyLine.Count; i++ )
                    {
                        _sprites_symbolControllersForCurrentDummyLine[i].ClearActionsQueue();
                        _sprites_symbolControllersForCurrentDummyLine[i].SetFadeLevel(1.0f);
                    }

                    GetReelSet( GetAppropriateReelSetID() ).GetPaylineRenderer().pSprite_Controller.ClearActionsQueue();
                    GetReelSet( GetAppropriateReelSetID() ).GetPaylineRenderer().pSprite_Controller.SetFadeLevel( 0.0f );
                }
            }

			float fTime = PhantomUtil.PhantomGetTimeMS();

            // A new line is shown only when both clocks are idle. When the list is empty, the
            // countup is forced to finish and the payout check runs.
            if (_sprite_Timer.ActionsComplete() && _sprite_DummyScatterPayoutTimer.ActionsComplete())
			{
				if( _pList_DummyLines.Size() > 0 )
				{
					WinningLineInfo pLine = _pList_DummyLines.PopFront();
					pLine.SetAllWinningSymbolsToAnimate();
                    _sprites_symbolControllersForCurrentDummyLine.Clear();

                    HydraSymbol pSym;

                    for (int i = 0; i < pLine.winningSymbolCount; i++)
                    {
                        pSym = pLine.GetSymbolsInPayline().At(i);
                        if (!pSym.SymbolIsWild() && !pSym.IsBonusSymbol())
                        {
                            _sprites_symbolControllersForCurrentDummyLine.Add(pSym.pSprite_Controller);
                            BlinkSymbol(pSym.pSprite_Controller, GetReelSet(GetAppropriateReelSetID()).GetPaylineRenderer().pSprite_Controller, fTime);
                            pSym.SetSymbolAsDirty();
                        }
                    }

                    GetReelSet(GetAppropriateReelSetID()).CreatePayline(pLine);
                    SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pLine.text));

                    float iTime = Mathf.Max((pSlotCelebrationManager as EmeraldFortunesCelebrations).GetCountupDurationPublic(GetTotalBetAmount(true), pLine.creditsWon), GetPaylineCycleInterval());

                    if (!bInstaSpinsEnabled)
                    {
                        _sprite_Timer.QueueDummyAction(fTime, iTime);
                    }
				}
				else
				{
					// Any countup still running is stopped and its remaining credits are awarded
					// before moving on.
					if( pSlotCelebrationManager.IsWinAmountAdjusting() )
					{
						(pSlotCelebrationManager as EmeraldFortunesCelebrations).StopAllBangups();
						pSlotCelebrationManager.AwardRemainingCredits();
					}
					
					CheckPayoutStatus();
				}
			}
		}
		
		private void InitPressToStartBonus()
		{
			_sprite_PressToStart.SetFadeLevel( 1.0f );
			
			_assetMap_EF.sample_bonus_intro.Play();
			// The timer calls StartFreeSpinMusic 50 ms before the intro sample ends, so the loop
			// follows the intro directly.
			iTimerID = HydraTime.StartTimer( _assetMap_EF.sample_bonus_intro.GetSampleLength() - 50, false, iTimerID, pSlotCelebrationManager.StartFreeSpinMusic );

            // Index 0 of this scatter-only list is the line that UpdatePressToStartBonus animates.
            _pList_DummyLines = GetReelSet(GetAppropriateReelSetID()).GetDummyScatterOnlyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
		}
		
		private void UpdatePressToStartBonus()
		{
			// While the overlay waits, the first scatter line re-animates every 3000 ms.
			if( _sprite_Timer.ActionsComplete() )
			{
				_pList_DummyLines[0].SetAllWinningSymbolsToAnimate();
				
				if( !bInstaSpinsEnabled )
                    _sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _PAYLINE_CYCLE_RATE);
			}
			
			// Input or insta spins hides the overlay, stops the animation, empties the list and
			// hands control to CheckPayoutStatus.
			if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
			{
				_sprite_PressToStart.SetFadeLevel( 0.0f );
				_sprite_Timer.ClearActionsQueue();
				_pList_DummyLines[0].StopSymbolAnimations();
                _pList_DummyLines.Clear();
				CheckPayoutStatus();
			}
		}
		
		private void InitGoldScatterBonus()
		{
			// The timeline starts with highlights at t. The prize sound plays at t+250 and the
			// tally at t+850. Particles follow after the tally animation's length, and the fades
			// follow after the particles' estimated duration.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			int iSymbolID = GetSymbolIDForGoldScatterBonus();
			List<int> iSymsToLight = new List<int>();
			iSymsToLight.Add( GetSymbolIDForGoldScatterBonus() );
			
			pSlotCelebrationManager.FadeOutFreeSpinMusic( _FADE_OUT_FS_DURATION, 0 );
			
			// Passing reel 4 lights matches on all five reels and holds each highlight for 1250
			// ms.
			PlaceAnticipationHighlights( iSymsToLight, 4, fStartTime );
			fStartTime += _FADE_OUT_FS_DURATION;
			
			// Counts of 13–15 use the jackpot sound; counts of 8–12 use the credit sound.
			if( _iCountOfEachGoldSymbolLanded[iSymbolID] >= _NUM_SAME_GOLD_SYMS_FOR_MINI_JACKPOT )
			{
				if( !bInstaSpinsEnabled ) 
					_sprite_Timer.QueuePlaySound( fStartTime, _assetMap_EF.sample_jackpot_feature_jackpot_prize );
			}
			else
			{
				if( !bInstaSpinsEnabled ) 
                    _sprite_Timer.QueuePlaySound( fStartTime, _assetMap_EF.sample_jackpot_feature_credit_prize );
			}
			
			fStartTime += _LENGTH_AFTER_GOLD_SCATTER_SOUND_START_ANIM;
			
			// The math model's pay for the landed count, times the bet per line, becomes the bonus
			// win amount, whether or not insta spins skip the visuals.
			int iPay = (mathModel as EmeraldFortunesMathModel).GetGoldSymbolScatterPay( _iCountOfEachGoldSymbolLanded[GetSymbolIDForGoldScatterBonus()] );
			m_i64BonusWinAmount = iPay * m_iBetPerLine;
			
			// The exact counts 15, 14 and 13 choose the grand, major and mini tallies; any other
			// count from 8 upward shows the credit tally.
			if( _iCountOfEachGoldSymbolLanded[iSymbolID] == _NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT )
			{
				if( !bInstaSpinsEnabled )
				{
				    _sprite_GoldScatter_GrandJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_GoldScatter_GrandJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_GoldScatter_GrandJackpotTally.GetAEComp().GetAnimationDuration();

                if( !bInstaSpinsEnabled ) 
				{
				    _sprite_ParticleFor_GrandJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_ParticleFor_GrandJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_ParticleFor_GrandJackpotTally.GetPhantomParticleSystem().GetEstimatedDuration();
				
				if( !bInstaSpinsEnabled ) 
				{
					_sprite_GoldScatter_GrandJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
					_sprite_ParticleFor_GrandJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
				}
			}
			else if( _iCountOfEachGoldSymbolLanded[iSymbolID] == _NUM_SAME_GOLD_SYMS_FOR_MAJOR_JACKPOT )
			{
				if( !bInstaSpinsEnabled ) 
                {
                    _sprite_GoldScatter_MajorJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
                    _sprite_GoldScatter_MajorJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_GoldScatter_MajorJackpotTally.GetAEComp().GetAnimationDuration();

                if( !bInstaSpinsEnabled ) 
				{
				    _sprite_ParticleFor_MajorJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_ParticleFor_MajorJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_ParticleFor_MajorJackpotTally.GetPhantomParticleSystem().GetEstimatedDuration();

                if( !bInstaSpinsEnabled ) 
				{
					_sprite_GoldScatter_MajorJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
					_sprite_ParticleFor_MajorJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
				}
			}
			else if( _iCountOfEachGoldSymbolLanded[iSymbolID] == _NUM_SAME_GOLD_SYMS_FOR_MINI_JACKPOT )
			{
				if( !bInstaSpinsEnabled ) 
				{
				    _sprite_GoldScatter_MiniJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_GoldScatter_MiniJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_GoldScatter_MiniJackpotTally.GetAEComp().GetAnimationDuration();

                if( !bInstaSpinsEnabled ) 
				{
				    _sprite_ParticleFor_MiniJackpotTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_ParticleFor_MiniJackpotTally.QueueStartAnimation( fStartTime );
				}
				
				fStartTime += _sprite_ParticleFor_MiniJackpotTally.GetPhantomParticleSystem().GetEstimatedDuration();
				
				if( !bInstaSpinsEnabled ) 
				{
					_sprite_GoldScatter_MiniJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
					_sprite_ParticleFor_MiniJackpotTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
				}
			}
			else
			{
				if( !bInstaSpinsEnabled ) 
				{
				    _sprite_GoldScatter_CreditsWonTally.QueueFade( fStartTime, 0.0f, 1.0f, 0.0f );
				    _sprite_GoldScatter_CreditsWonTally.QueueStartAnimation( fStartTime );

                    // Only the credit tally fades its font in over 500 ms, and its text is set to
                    // the formatted win amount.
                    _sprite_GoldScatter_CreditsWonTallyFont.QueueFade(fStartTime, 0.0f, 1.0f, _GOLD_SCATTER_TALLY_FADE);
					_sprite_GoldScatter_CreditsWonTallyFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, true ) );
				}
				
				fStartTime += _sprite_GoldScatter_CreditsWonTally.GetAEComp().GetAnimationDuration();

                if( !bInstaSpinsEnabled ) 
				{
					_sprite_GoldScatter_CreditsWonTally.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
					_sprite_GoldScatter_CreditsWonTallyFont.QueueFade( fStartTime, 1.0f, 0.0f, _GOLD_SCATTER_TALLY_FADE );
				}
			}

			// This final action marks the start of the fade-outs. UpdateGoldScatterBonus pays out
			// once _sprite_Timer has finished. With insta spins nothing is queued.
			if( !bInstaSpinsEnabled ) 
                _sprite_Timer.QueueDummyAction(fStartTime, 0.0f);
		}
		
		private void UpdateGoldScatterBonus()
		{
			if( _sprite_Timer.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		}

        private void InitFSRetrigger()
        {
            _assetMap_EF.sample_feature_trigger.Play();
            // Adds the retrigger spins that the math model gives for the number of bonus reels.
            AdjustNumberOfFreeSpins( mathModel.GetNumberOfRetriggerFreeSpins( _iNumBonusSymbolsLanded ), true );
        }

        private void UpdateFSRetrigger()
        {
            CheckPayoutStatus();
        }
		#endregion
		
		#region updates_and_renders
		/// <summary>
		/// Reel background and jackpot labels. RenderGameLayers calls this before
		/// RenderSymbolsLayer.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			_sprite_ReelsBackground.Draw();
			_sprite_GrandJackpot_TopScreenFont.Draw();
			_sprite_MajorJackpot_TopScreenFont.Draw();
			_sprite_MiniJackpot_TopScreenFont.Draw();
		}
		
		protected override void RenderGameLayers()
		{
			// The order of these calls sets the layering, from reel plate up to border.
			RenderReelPlateLayer();
			
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			
			RenderCreditAndBetInformation();
			
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

        public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// Anticipation highlights, gold-scatter tallies and particles, and the press-to-start
			// overlay are drawn after the base overlay.
			for( int i = 0; i < _sprites_AnticipationHighlights.Count; i++ )
			{
				_sprites_AnticipationHighlights[i].Draw();
			}
			
			_sprite_GoldScatter_CreditsWonTally.Draw();
			_sprite_GoldScatter_CreditsWonTallyFont.Draw();
			_sprite_GoldScatter_MiniJackpotTally.Draw();
			_sprite_GoldScatter_MajorJackpotTally.Draw();
			_sprite_GoldScatter_GrandJackpotTally.Draw();
			_sprite_ParticleFor_MiniJackpotTally.Draw();
			_sprite_ParticleFor_MajorJackpotTally.Draw();
			_sprite_ParticleFor_GrandJackpotTally.Draw();
			
			_sprite_PressToStart.Draw();
		}
		
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
            // Draws the full game layers during bonuses, so reels and overlays stay on screen.
            RenderGameLayers();
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			UpdateSprites();
		}
		
		/// <summary>
		/// Each sprite with queued actions must be updated here for its fades and sounds to
		/// advance. The two timer sprites are the clocks that bonus updates poll.
		/// </summary>
		private void UpdateSprites()
		{
			_sprite_ReelsBackground.Update();
			_sprite_GrandJackpot_TopScreenFont.Update();
			_sprite_MajorJackpot_TopScreenFont.Update();
			_sprite_MiniJackpot_TopScreenFont.Update();
			_sprite_GoldScatter_CreditsWonTally.Update();
			_sprite_GoldScatter_CreditsWonTallyFont.Update();
			_sprite_GoldScatter_MiniJackpotTally.Update();
			_sprite_GoldScatter_MajorJackpotTally.Update();
			_sprite_GoldScatter_GrandJackpotTally.Update();
			_sprite_ParticleFor_MiniJackpotTally.Update();
			_sprite_ParticleFor_MajorJackpotTally.Update();
			_sprite_ParticleFor_GrandJackpotTally.Update();
			
			_sprite_PressToStart.Update();
			
			_sprite_Timer.Update();
			_sprite_DummyScatterPayoutTimer.Update();
			
			for( int i = 0; i < _sprites_AnticipationHighlights.Count; i++ )
			{
				_sprites_AnticipationHighlights[i].Update();
			}
		}
		
		public override void UpdatePaylineLayer()
        {
            base.UpdatePaylineLayer();
			// Advancing the renderer's controller sprite plays out the payline fades queued by
			// BlinkSymbol.
			GetReelSet( GetAppropriateReelSetID() ).GetPaylineRenderer().pSprite_Controller.Update();
            GetReelSet(GetAppropriateReelSetID()).GetPaylineRenderer().UpdatePaylines();
        }
		#endregion
		
		#region collectables
        public override bool CollectablesEnabled()
        {
            // Collectables are off while insta spins are enabled.
            return bInstaSpinsEnabled ? false : true;
        }
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo( collectableInfo );
			// Both reel sets report 15, the grand-jackpot count. Set 1 is tagged with 93, the
			// free-spin bonus ID.
			collectableInfo.SetReelSetInfo( 0, _NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT, -1 );
			collectableInfo.SetReelSetInfo( 1, _NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT, 93 );
		}
		#endregion

        #region private_methods
        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect rect = new PhantomRect();

            // Reel 0 uses rect 9 and reel 4 uses rect 5. Any other ID returns a default rect.
            switch (iReelID)
            {
                case 0: rect = _assetMap_EF.Coords.GetRect( 9 ); break;
                case 1: rect = _assetMap_EF.Coords.GetRect( 8 ); break;
                case 2: rect = _assetMap_EF.Coords.GetRect( 7 ); break;
                case 3: rect = _assetMap_EF.Coords.GetRect( 6 ); break;
                case 4: rect = _assetMap_EF.Coords.GetRect( 5 ); break;
            }

            return rect;
        }
		
		private void SetTextForJackpotsAtTopOfScreen()
        {
            // Skips the update until the math model exists. Each label shows the pay for count 15,
            // 14 or 13 times the bet per line, formatted from pennies.
            if(mathModel != null)
            {
                _sprite_GrandJackpot_TopScreenFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((mathModel as EmeraldFortunesMathModel).GetGoldSymbolScatterPay(_NUM_SAME_GOLD_SYMS_FOR_GRAND_JACKPOT) * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, true));
                _sprite_MajorJackpot_TopScreenFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((mathModel as EmeraldFortunesMathModel).GetGoldSymbolScatterPay(_NUM_SAME_GOLD_SYMS_FOR_MAJOR_JACKPOT) * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, true));
                _sprite_MiniJackpot_TopScreenFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((mathModel as EmeraldFortunesMathModel).GetGoldSymbolScatterPay(_NUM_SAME_GOLD_SYMS_FOR_MINI_JACKPOT) * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, true));
            }
        }
		
		/// <summary>
		/// Scans the visible positions of a reel set for the given symbol IDs, which default to 9
		/// and 0 (bonus and wild). It builds one bonus line from every match and stores it on the
		/// bonus info.
		/// </summary>
		private void SetWinningLinesForBonus( BonusInformation pBonusInfo, int iSetIDToQuery, int[] iSymbolIndexesToAdd = null )
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymb = null;
			int iSet = iSetIDToQuery;
			
			if( iSymbolIndexesToAdd == null )
				iSymbolIndexesToAdd = new int[] { 9, 0 };
			
			int iReel, iRow;
			
			WinningLineInfo pWinner = new WinningLineInfo();
			pWinner.winningLineType = WinningLineTypes.BONUS;
			
			for (iReel = 0; iReel < pListReelSets[iSet].GetNumberOfReels(); iReel++)
			{
				// Rows run from 1 up to the visible-row count, so three visible rows read rows
				// 1–3.
				for (iRow = 1; iRow < pListReelSets[iSet].GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++)
				{
					pSymb = pListReelSets[iSet].GetHydraSymbolImage(iReel, iRow);

					for( int j = 0; j < iSymbolIndexesToAdd.Length; j++ )
					{
						if( pSymb.GetIndex() == iSymbolIndexesToAdd[j] )
						{
							pWinner.AddSymbolOfInterest( iReel, iRow );
							// Each match overwrites the winning symbol, so the last match found is
							// the one kept.
							pWinner.SetWinningHydraSymbol( pSymb );
							symbolsInPayline.Add( pSymb );
						}
					}
				}
			}
			
			pWinner.winningSymbolCount = symbolsInPayline.Size();
			pWinner.SetSymbolsInPayline( symbolsInPayline );

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets[iSet].AddWinningLine(pWinner);
            }
            
			pBonusInfo.line = pWinner;
		}
		
		/// <summary>
		/// Returns 1 during free spins and 0 otherwise, matching the reel-set IDs used in
		/// InitReelSets.
		/// </summary>
		private int GetAppropriateReelSetID()
		{
			if( IsDoingFreeSpins )
			{
				return 1;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Clears both sprites' actions, then toggles them every 500 ms. From ftime the values go
		/// 1, 0, 1, 0, 1, 0, and the symbol alone returns to 1 at ftime+3000. The symbol ends
		/// visible and the payline ends hidden. With insta spins only the clears happen.
		/// </summary>
		private void BlinkSymbol( PhantomSprite sprite_Symbol, PhantomSprite sprite_PaylineRenderer, float ftime )
		{
			sprite_Symbol.ClearActionsQueue();
			sprite_PaylineRenderer.ClearActionsQueue();
			
			if( !bInstaSpinsEnabled ) 
			{
			    sprite_Symbol.QueueFade( ftime, sprite_Symbol.GetFadeLevel(), 1.0f, 0.0f );
			    sprite_PaylineRenderer.QueueFade( ftime, sprite_PaylineRenderer.GetFadeLevel(), 1.0f, 0.0f );
			}
			
			ftime += _BLINK_PAUSE;
			
			if( !bInstaSpinsEnabled ) 
			{
			    sprite_Symbol.QueueFade( ftime, 1.0f, 0.0f, 0.0f );
			    sprite_PaylineRenderer.QueueFade( ftime, 1.0f, 0.0f, 0.0f );
			}
			
			ftime += _BLINK_PAUSE;
			
			if( !bInstaSpinsEnabled ) 
			{
			    sprite_Symbol.QueueFade( ftime, 0.0f, 1.0f, 0.0f );
			    sprite_PaylineRenderer.QueueFade( ftime, 0.0f, 1.0f, 0.0f );
			}

            ftime += _BLINK_PAUSE;

            if (!bInstaSpinsEnabled)
            {
                sprite_Symbol.QueueFade(ftime, 1.0f, 0.0f, 0.0f);
                sprite_PaylineRenderer.QueueFade(ftime, 1.0f, 0.0f, 0.0f);
            }

            ftime += _BLINK_PAUSE;
			
			if( !bInstaSpinsEnabled ) 
			{
			    sprite_Symbol.QueueFade( ftime, 0.0f, 1.0f, 0.0f );
			    sprite_PaylineRenderer.QueueFade( ftime, 0.0f, 1.0f, 0.0f );
			}

            ftime += _BLINK_PAUSE;

            if (!bInstaSpinsEnabled)
            {
                sprite_Symbol.QueueFade(ftime, 1.0f, 0.0f, 0.0f);
                sprite_PaylineRenderer.QueueFade(ftime, 1.0f, 0.0f, 0.0f);
            }

            ftime += _BLINK_PAUSE;
			
			if( !bInstaSpinsEnabled )
			{
                sprite_Symbol.QueueFade( ftime, 0.0f, 1.0f, 0.0f );
            }
		}
		
		private void PlaceAnticipationHighlights( List<int> iSymbolIDsToLight, int iReelIDToGoTo, float fStartTime )
		{
			int iReel, iRow;
			HydraSymbol pTargetSymb;
			float fReelStopDuration = GetReelAnticipationStopTime( iReelIDToGoTo + 1 );
			// While reels are spinning, the highlight stays on for half the next reel's stop time;
			// for example, moving to reel 1 uses 1899 / 2 = 949.5 ms. Reel 4 uses the fixed 1250
			// ms.
			float fTimeOn = iReelIDToGoTo == 4 ? _GOLD_SCATTER_HIGHLIGHTS_DURATION : fReelStopDuration / 2.0f;
			
			for( iReel = 0; iReel < iReelIDToGoTo + 1; iReel++ )
			{
				// Rows 1–3 are the three visible rows; reels 0 through iReelIDToGoTo are scanned.
				for( iRow = 1; iRow < 4; iRow++ )
				{
					pTargetSymb = pListReelSets[ GetAppropriateReelSetID() ].GetHydraSymbolImage( iReel, iRow );
					
					for( int i = 0; i < iSymbolIDsToLight.Count; i++ )
					{
						if( pTargetSymb.GetIndex() == iSymbolIDsToLight[i] )
						{
							PhantomSprite sprite_HighLight = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_EF.aeComp_AnticipationHighlight, GetSymbolMidPosition( GetAppropriateReelSetID(), iReel, iRow ), 0.0f );
							
							if( !bInstaSpinsEnabled ) 
							{
								sprite_HighLight.QueueStartAnimation( fStartTime );
								// Each highlight fades in over 125 ms at the start time and fades
								// out over 125 ms after the on time.
								sprite_HighLight.QueueFade( fStartTime, 0.0f, 1.0f, 125.0f );
								sprite_HighLight.QueueFade( fStartTime + fTimeOn, 1.0f, 0.0f, 125.0f );
							}
							
							_sprites_AnticipationHighlights.Add( sprite_HighLight );
						}
					}
				}
			}
		}

        /// <summary>
        /// Lists, in ascending order, every symbol ID 1–5 that has reached 6 this spin. More than
        /// one ID can qualify.
        /// </summary>
        private List<int> GetSymbolIDsForReelAnticipation()
        {
            List<int> symbolIDsToLight = new List<int>();

            if (_iCountOfEachGoldSymbolLanded[1] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION)
            {
                symbolIDsToLight.Add(1);
            }

            if (_iCountOfEachGoldSymbolLanded[2] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION)
            {
                symbolIDsToLight.Add(2);
            }

            if (_iCountOfEachGoldSymbolLanded[3] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION)
            {
                symbolIDsToLight.Add(3);
            }

            if (_iCountOfEachGoldSymbolLanded[4] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION)
            {
                symbolIDsToLight.Add(4);
            }

            if (_iCountOfEachGoldSymbolLanded[5] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_ANTICIPATION)
            {
                symbolIDsToLight.Add(5);
            }

            return symbolIDsToLight;
        }

        private bool ShouldDoReelAnticipation()
        {
            return GetSymbolIDsForReelAnticipation().Count > 0;
        }

        /// <summary>
        /// Returns the lowest ID that has reached 8, or -1 when none has. For example, counts of 9
        /// for symbol 2 and 6 for symbol 3 list both IDs and return 2.
        /// </summary>
        private int GetSymbolIDForGoldScatterBonus()
        {
            List<int> symbolIDsAffectedByAnticipation = GetSymbolIDsForReelAnticipation();

            for (int i = 0; i < symbolIDsAffectedByAnticipation.Count; i++)
            {
                if (_iCountOfEachGoldSymbolLanded[symbolIDsAffectedByAnticipation[i]] >= _MIN_NUM_OF_SAME_GOLD_SYM_FOR_SCATTER_BONUS)
                {
                    return symbolIDsAffectedByAnticipation[i];
                }
            }

            return -1;
        }

        /// <summary>
        /// Reels 0–2 always allow the gong. Reel 3 needs at least 2 bonus reels and reel 4 at least
        /// 3, with the current reel already counted.
        /// </summary>
        private bool ShouldPlayBonusSymbolLandingSound( int reelID )
        {
            if( reelID == 3 && _iNumBonusSymbolsLanded < 2 )
                return false;
            else if( reelID == 4 && _iNumBonusSymbolsLanded < 3 )
                return false;

            return true;
        }

        /// <summary>
        /// True when the given reel, in the active set, shows at least one symbol that is already
        /// in anticipation.
        /// </summary>
        private bool ShouldPlayGoldScatterAnticipation( int reelID )
        {
            List<int> symbolIDsAffectedByAnticipation = GetSymbolIDsForReelAnticipation();

            for( int i = 0; i < symbolIDsAffectedByAnticipation.Count; i++ )
            {
                if( GetNumberOfSymbolsOnReel( GetAppropriateReelSetID(), reelID, symbolIDsAffectedByAnticipation[i] ) > 0 )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns 150 ms unless anticipation is active. When it is, reels 2, 3 and 4 get 1899,
        /// 2182 and 2567 ms, and every other reel ID keeps 150.
        /// </summary>
        private float GetReelAnticipationStopTime( int iReelID )
        {
            float fStopTime = _STANDARD_REEL_STOP_TIME;

            if( !ShouldDoReelAnticipation() )
                return fStopTime;

            switch( iReelID )
            {
                case 2:
                    fStopTime = _ANTICIPATION_STOP_TIME_REEL_3;
                    break;
                case 3:
                    fStopTime = _ANTICIPATION_STOP_TIME_REEL_4;
                    break;
                case 4:
                    fStopTime = _ANTICIPATION_STOP_TIME_REEL_5;
                    break;
            }

            return fStopTime;
        }
		#endregion
	}
}
