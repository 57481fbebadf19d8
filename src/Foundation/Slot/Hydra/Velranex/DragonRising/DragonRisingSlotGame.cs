/*
 * Runs a five-reel, three-row, 40-line slot game on two reel sets: set 0 for the base game and set
 * 1 for free spins, with their active, visible and broadcast flags swapped by SwitchActivateSets.
 * After each spin, SetupPostSpinVariables scans the landed symbols and sets flags for free spins
 * (a bonus symbol on three or more reels), the red-envelope feature (two or more envelope symbols)
 * and a precognition effect. HandleReelLandedEvent stops the reels one after another, and
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue turn the flags into
 * BonusInformation entries. InitBonus and UpdateBonus dispatch on the current bonus ID to small
 * step machines driven by m_eSubgameState and by timed actions queued on a dummy sprite. Each step
 * machine ends by calling CheckPayoutStatus.
 */
using App.Data;
using Com.Fenlaria.RemoteConfig;
using UnityEngine;
using System.Collections.Generic;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising {
	/// <summary>
	/// These IL2CPP options drop the generated null, array-bounds and divide-by-zero checks for
	/// this class. The fixed indexes used below (symbol slots 0–13, reels 0–4, per-position
	/// animation arrays) must therefore stay inside their arrays, because a bad index will not
	/// raise the usual managed exception.
	/// </summary>
	[Il2CppSetOption( Option.NullChecks, false)]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption( Option.DivideByZeroChecks, false)]
	public class DragonRisingSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Built in InitAssetBundles. Nearly every Init*, bonus and render method dereferences it,
		/// so InitAssetBundles must come before InitMathModel, InitSymbolLists,
		/// InitPostAssetVariables and InitPhantomSprites.
		/// </summary>
		private DragonRisingAssetMap assetMap_DR;
		/// <summary>
		/// Shared asset map. In this class it is read only for the coin particle systems added in
		/// InitCelebrations.
		/// </summary>
		private HydraVelranexAssetMap assetMap_VelranexBase;
		/// <summary>
		/// Fourteen symbols, with the array slot equal to the symbol index. This array feeds reel
		/// set 0, and InitReelSet clones it as the paying-symbol list for both reel sets.
		/// </summary>
		private HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// A second, separately built set of 14 symbols with the same setup, used by reel set 1, so
		/// the two reel sets never share HydraSymbol instances.
		/// </summary>
		private HydraSymbol[] pSymbols_Free;
		/// <summary>
		/// One sprite per paychart page, created in InitPaycharts in page order.
		/// </summary>
		private PhantomSprite[] pSprites_Paycharts;
		
		/// <summary>
		/// Holds whichever delegate GetHandlerFunctionForReelSet picked last.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		/// <summary>
		/// Used only as a timer: each bonus step queues a dummy action on it and the next step
		/// waits for ActionsComplete(). It is updated in RenderBonusRound and never drawn.
		/// </summary>
		private PhantomSprite pSprite_Dummy4Bonuses = new PhantomSprite();
		/// <summary>
		/// Carries the queued play and fade-out actions for the free-spin intro loop sounds. Like
		/// the dummy bonus sprite, it is only updated in RenderBonusRound.
		/// </summary>
		private PhantomSprite pSprite_Dummy4SFX = new PhantomSprite();

		/// <summary>
		/// The iUniqueID values given in InitPostAssetVariables are what InitBonus and UpdateBonus
		/// switch on: 2 trans-in, 3 trans-out, 4 free spins, 7 retrigger, 8 red envelope, 9 scatter
		/// pay, 10 big win, 11 jackpot.
		/// </summary>
		private BonusInformation pBonusInfo_HR_TransIn;
		private BonusInformation pBonusInfo_HR_FreeSpins;
		private BonusInformation pBonusInfo_HR_TransOut;
		private BonusInformation pBonusInfo_HR_FiveOfAKind;
		private BonusInformation pBonusInfo_HR_ScatterPay;
		private BonusInformation pBonusInfo_HR_Retrigger;
		private BonusInformation bonus_Jackpot;
		private BonusInformation bonus_BigWin;

		/// <summary>
		/// Taken from slot coordinate rect 11. It is applied only while the bonus trigger
		/// animations are drawn in RenderSymbolOverlayLayer.
		/// </summary>
		private PhantomRect pRect_HorizontalClipRectForBonusTriggers;
		/// <summary>
		/// One landing or retrigger animation per bonus symbol counted this spin. The element at
		/// index n was added when the counter m_nBonusTriggerSoundsPlayed became n+1. The list is
		/// cleared at each spin reset, when free spins are triggered, and when a winning line with
		/// a bonus symbol is shown.
		/// </summary>
		protected PhantomArrayList< PhantomSprite >		pList_BonusTriggerAnims;
		private PhantomSprite pSprite_TransitionEFX;
		private PhantomSprite pSprite_ReelPlateBackground;
		private PhantomSprite pSprite_PrecogAnim;
		private PhantomSprite pSprite_PrecogDarkness;
		private PhantomSprite pSprite_FiveFG_TransIn;
		private PhantomSprite pSprite_PressToStartLoopAnim;
		private PhantomSprite pSprite_PressToStartClickAnim;
		private PhantomSprite pSprite_TallyInAnim;
		private PhantomSprite pSprite_TallyOutAnim;
		private PhantomSprite pSprite_TallyCountup;
		private PhantomSprite pSprite_TallyFont;
		private PhantomSprite pSprite_Retrigger;
		private PhantomSprite pSprite_BigWin;
		private PhantomSprite pSprite_Jackpot;

		/// <summary>
		/// Delay passed to StopReel for the next reel in the normal case of HandleReelLandedEvent.
		/// The slow-down case uses 1700 instead.
		/// </summary>
		protected float fBaseReelStopTime;
		/// <summary>
		/// Set in SetupPostSpinVariables when the dummy paylines pay at least ten times the total
		/// bet. It is only handed to the celebration manager when free spins are about to trigger.
		/// </summary>
		protected bool bIsABigWinGonnaHappen;
		/// <summary>
		/// Set after each base-game spin. It is cleared at spin reset and again in
		/// AddPrePayBonusRoundsToQueue once the free-spin rounds are queued. While true it also
		/// slows the last reel and blocks skill stop.
		/// </summary>
		protected bool bWillWeTriggerFreespins;
		/// <summary>
		/// Picks a 4000 ms or a 500 ms first-reel spin in SetupPostSpinVariables and blocks
		/// DoSkillStop while true.
		/// </summary>
		protected bool bGonnaDoAPrecognition;
		/// <summary>
		/// Starts as true, but SetWillWeTriggerEnvelopeTrickery rewrites it after every spin before
		/// the reels begin to stop. The reel-landed slow-down therefore sees the value for the
		/// current spin.
		/// </summary>
		protected bool bTriggerEnvelopeBonus = true;

		/// <summary>
		/// Created in InitPostAssetVariables with method-group callbacks, so it reads the prize and
		/// bet at the moment it needs them rather than when it is constructed.
		/// </summary>
		private RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope.RedEnvelopeBonusRound redEnvelopeBonus;
		/// <summary>
		/// Per-spin state for the envelope anticipation sounds. ResetSpinBasedVariables clears both
		/// fields.
		/// </summary>
		protected bool	bJustLandedLeftEnvelopeSymbol;
		protected int	iJustLandedEnvelope;

		/// <summary>
		/// Step counter shared by the transition sequences: 1–4 for trans-in, 5–8 for trans-out, 0
		/// when idle. Only one of these sequences may run at a time.
		/// </summary>
		protected int m_eSubgameState;
		/// <summary>
		/// Both timers carry CheckPayoutStatus as their action. UpdateBonus has no branch for bonus
		/// IDs 10 or 11, so the big-win and jackpot rounds move on through these timers.
		/// </summary>
		private int iTimer_BigWin;
		private int iTimer_Jackpot;
		/// <summary>
		/// Multiplied by bet per line and line count in WonEnoughToTriggerBigWin. For example, 25 ×
		/// 1 × 40 = 1000 credits.
		/// </summary>
		private long longBigWinThreshold;
		/// <summary>
		/// Set when a retrigger is queued. It stops AddPostPayBonusRoundsToQueue from queuing the
		/// trans-out in the same spin, even if the spin count reached zero. It is cleared at each
		/// free-spin reset.
		/// </summary>
		private bool bRetriggered;
		/// <summary>
		/// While true, RenderGameOverlay draws the reel plate over the overlay sprites.
		/// </summary>
		private bool bHelpPagesOpen;
		/// <summary>
		/// Counts up the free-spin total during the trans-out sequence, and RenderGameOverlay
		/// advances it every frame.
		/// </summary>
		private CreditAccumulator pAccumulator_FS_Tally;
		
		/// <summary>
		/// These defaults match the values set again in InitPreAssetVariables. InitScatterPayBonus
		/// uses the literals 5 and 3 rather than these fields.
		/// </summary>
		protected int 	iNumberOfReels = 5;
		protected int 	iNumberOfRows = 3;
		
		/// <summary>
		/// All setup happens in the Init* overrides, not here.
		/// </summary>
		public DragonRisingSlotGame()
		{
		}
		
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_DR.pSample_DR_GameIntro;
		}
		/// <summary>
		/// Sets only numbers and timers and touches no asset map, so it can run before
		/// InitAssetBundles.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// Each call creates a distinct timer handle. The two timers are started separately in
			// InitBonus for bonus IDs 11 and 10.
			iTimer_Jackpot 			= HydraTime.InitializeTimer( -1, new System.Action( CheckPayoutStatus ) );
			iTimer_BigWin 			= HydraTime.InitializeTimer( -1, new System.Action( CheckPayoutStatus ) );
			
			iNumberOfReels 			= 5;
			iNumberOfRows 			= 3;
			// With 40 lines this threshold equals 25 times a full line bet; see
			// WonEnoughToTriggerBigWin.
			longBigWinThreshold 	= 25;
			m_iBetPerLine 			= SlotGame.CONFIG_defaultBetPerLine;
			m_iNumberOfPaylines 	= 40;
			m_iPaylinesBetCount 	= 40;
			m_iFeatureBet 			= 15;
			m_iNumberOfPaycharts 	= 5;
		}
		
		/// <summary>
		/// Requires assetMap_DR and a reel set at index 0 of pListReelSets, because
		/// redEnvelopeBonus is bound to that set.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// Index 0 is the base-game set, so the envelope feature always works on base-game
			// reels.
			HydraReelSet mainReelSet = pListReelSets.At( 0 );
			
			// Rect 11 of the slot coordinates bounds where the bonus landing animations may draw.
			pRect_HorizontalClipRectForBonusTriggers = assetMap_DR.pSlotCoords.GetRect( 11 ); 
			pBonusInfo_HR_TransIn	 			= new BonusInformation();
			pBonusInfo_HR_TransIn.iUniqueID 	= 2;
			pBonusInfo_HR_TransIn.eTaskType 	= BonusRoundTasks.BONUS;
			pBonusInfo_HR_TransIn.bNeedsToShowPaylineInfo		= true;
			// With insta spins the triggered display time drops to zero; otherwise it is 5000 ms.
			pBonusInfo_HR_TransIn.fTimeToShowTriggered	= ( bInstaSpinsEnabled ? 0f : 5000f );
			pBonusInfo_HR_TransIn.fTimeToTransitionOutOf = 0;
			pBonusInfo_HR_TransIn.line.winningLineType 	= WinningLineTypes.SPECIFIC_SYMBOLS;

			pBonusInfo_HR_FreeSpins	 			= new BonusInformation();
			pBonusInfo_HR_FreeSpins.iUniqueID 	= 4;
			pBonusInfo_HR_FreeSpins.eTaskType 	= BonusRoundTasks.FREE_SPINS;
			pBonusInfo_HR_FreeSpins.bNeedsToShowPaylineInfo		= true;
			pBonusInfo_HR_FreeSpins.fTimeToShowTriggered	= ( bInstaSpinsEnabled ? 0f : 1000f );
			pBonusInfo_HR_FreeSpins.fTimeToTransitionOutOf = 0;
			// Grants five free spins when this round is queued.
			pBonusInfo_HR_FreeSpins.iFreeSpinCount 		= 5;
			pBonusInfo_HR_FreeSpins.line.winningLineType 	= WinningLineTypes.SPECIFIC_SYMBOLS;

			pBonusInfo_HR_TransOut	 			= new BonusInformation();
			pBonusInfo_HR_TransOut.iUniqueID 	= 3;
			pBonusInfo_HR_TransOut.eTaskType 	= BonusRoundTasks.BONUS;
			pBonusInfo_HR_TransOut.bNeedsToShowPaylineInfo		= false;
			pBonusInfo_HR_TransOut.fTimeToShowTriggered	= 0;
			pBonusInfo_HR_TransOut.fTimeToTransitionOutOf = 0;

			pBonusInfo_HR_Retrigger	 			= new BonusInformation();
			pBonusInfo_HR_Retrigger.iUniqueID 	= 7;
			pBonusInfo_HR_Retrigger.eTaskType 	= BonusRoundTasks.BONUS;
			pBonusInfo_HR_Retrigger.bNeedsToShowPaylineInfo	    = false;
			pBonusInfo_HR_Retrigger.fTimeToShowTriggered	= 0;		
			pBonusInfo_HR_Retrigger.fTimeToTransitionOutOf = 0;	

			pBonusInfo_HR_ScatterPay			    = new BonusInformation();
			pBonusInfo_HR_ScatterPay.eTaskType 		= BonusRoundTasks.BONUS;
			pBonusInfo_HR_ScatterPay.iUniqueID 	    = 9;
			pBonusInfo_HR_ScatterPay.bNeedsToShowPaylineInfo= true;
			pBonusInfo_HR_ScatterPay.line.winningLineType= WinningLineTypes.SCATTER;
			pBonusInfo_HR_ScatterPay.fTimeToShowTriggered= 0;	
			pBonusInfo_HR_ScatterPay.fTimeToTransitionOutOf = 0;	

			// Passing GetEnvelopeWinAmountFromMath and BetPerLineGetter as delegates means a later
			// bet change is seen when the feature runs.
			redEnvelopeBonus = new Foundation.Slot.Hydra.Velranex.RedEnvelope.RedEnvelopeBonusRound( assetMap_DR.RedTallyTextSetter, assetMap_DR.RedEnvelopeBonusActions, 
				GetEnvelopeWinAmountFromMath, BetPerLineGetter, mainReelSet, assetMap_DR.LeftEnvelopeSprite, assetMap_DR.RightEnvelopeSprite, true );

			// The envelope round keeps the HUD visible and skips the triggered text. It also opts
			// out of the payout task queue, and its payout is set by UpdateRedEnvelopeBonus when
			// the feature finishes.
			BonusInformation redEnvelopeBonusInformation = new BonusInformation();
			redEnvelopeBonusInformation.bHideHUDItems = false;
			redEnvelopeBonusInformation.bNeedsToShowPaylineInfo = true;
			redEnvelopeBonusInformation.bNeedToShowTriggeredText  = false;
			redEnvelopeBonusInformation.eTaskType = BonusRoundTasks.BONUS;
			redEnvelopeBonusInformation.iUniqueID = 8;
			redEnvelopeBonusInformation.fTimeToShowTriggered = 0;
			redEnvelopeBonusInformation.fTimeToTransitionOutOf = 0;
			// With this false, the win for the envelope round comes from m_i64BonusWinAmount set
			// at the end of the feature.
			redEnvelopeBonusInformation.m_bUsePayoutTaskQueue = false;
			redEnvelopeBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			redEnvelopeBonus.BonusInfo = redEnvelopeBonusInformation;

			// Big win and jackpot rounds set only their ID, task type and zero show time. Their
			// sprites and timers are driven from InitBonus.
			bonus_BigWin  			                  = new BonusInformation();
			bonus_BigWin.fTimeToShowTriggered	      = 0;			
			bonus_BigWin.eTaskType 		              = BonusRoundTasks.BONUS;
			bonus_BigWin.iUniqueID 	                  = 10;
			
			bonus_Jackpot  			                  = new BonusInformation();
			bonus_Jackpot.fTimeToShowTriggered	      = 0;			
			bonus_Jackpot.eTaskType 		          = BonusRoundTasks.BONUS;
			bonus_Jackpot.iUniqueID 	              = 11;
		}

		/// <summary>
		/// Registers one entry per reel set ID, 0 and 1; the inline comments name the two numbers.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 
				15, // Bet level symbol value count
				0 );// circle symval count offset           
			
			collectableInfo.SetReelSetInfo(1, 
				15, 
				4);
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}
		/// <summary>
		/// Builds a 2 × reels × 1 arrangement for the free-spin cheat. Only the first layer gets
		/// stop positions; the second keeps the default zeros of a new int array.
		/// </summary>
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			
			int i,j;

			int [][][] freeSpinCheatReelArrangment = new int [2][][];
			for (i = 0; i < 2; i++)
			{
				freeSpinCheatReelArrangment[i] = new int [iNumberOfReels][];
				for (j = 0; j < iNumberOfReels; j++)
				{
					freeSpinCheatReelArrangment[i][j] = new int[1];
				}
			}
			
			// One stop position per reel for the first cheat layer.
			freeSpinCheatReelArrangment[0][0][0] = 6;
			freeSpinCheatReelArrangment[0][1][0] = 31;
			freeSpinCheatReelArrangment[0][2][0] = 10;
			freeSpinCheatReelArrangment[0][3][0] = 23;
			freeSpinCheatReelArrangment[0][4][0] = 15;

			// The two custom buttons below only act outside free spins; see their handlers.
			pCheatWindow.ActivateFreeSpinCheat(freeSpinCheatReelArrangment);
			pCheatWindow.AddCustomCheat("Red Env", new HydraPhantomButton.HandleButtonEvent( DoRedEnvelope ), true );
			pCheatWindow.AddCustomCheat("Full Scatter", new HydraPhantomButton.HandleButtonEvent( DoFullScatter ), true );

		}

		/// <summary>
		/// Does nothing during free spins. It first moves each reel of the current set to a fixed
		/// position, then registers the same positions as that set's cheat for the next spin.
		/// </summary>
		private void DoRedEnvelope(ButtonEvent e)
		{
			if ( !IsDoingFreeSpins ) {	
				HydraReelSet set = pListReelSets.At( GetAppropriateReelSet() );
				int i;

				// The outer array is fixed at 5 entries and filled up to GetNumberOfReels, so the
				// set must not report more than five reels.
				int [][] tempCheatReelArrangment = new int [5][];
				for (i = 0; i < set.GetNumberOfReels(); i++)
				{
					tempCheatReelArrangment[i] = new int[1];
				}
				
				tempCheatReelArrangment[0][0] = 2;
				tempCheatReelArrangment[1][0] = 8;
				tempCheatReelArrangment[2][0] = 24;
				tempCheatReelArrangment[3][0] = 7;
				tempCheatReelArrangment[4][0] = 29;

				// The reels are positioned before CheatAllReels, so the display and the cheated
				// result agree.
				for (i = 0; i < set.GetNumberOfReels(); i++) {
					set.GetReel(i).SetReelPosition( tempCheatReelArrangment[i][0] );
				}
				
				// GetAppropriateReelSet returns 0 here because of the free-spins guard above.
				pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(tempCheatReelArrangment);
				pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			}
		}
		
		/// <summary>
		/// Same pattern as DoRedEnvelope, with a different set of fixed stop positions.
		/// </summary>
		private void DoFullScatter(ButtonEvent e)
		{
			if ( !IsDoingFreeSpins ) {	
				HydraReelSet set = pListReelSets.At( GetAppropriateReelSet() );
 				int i;
				
				int [][] tempCheatReelArrangment = new int [5][];
				for (i = 0; i < set.GetNumberOfReels(); i++)
				{
					tempCheatReelArrangment[i] = new int[1];
				}
				
				tempCheatReelArrangment[0][0] = 27;
				tempCheatReelArrangment[1][0] = 15;
				tempCheatReelArrangment[2][0] = 0;
				tempCheatReelArrangment[3][0] = 18;
				tempCheatReelArrangment[4][0] = 11;
				
				for (i = 0; i < set.GetNumberOfReels(); i++) {
					set.GetReel(i).SetReelPosition( tempCheatReelArrangment[i][0] );
				}
				
				pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(tempCheatReelArrangment);
				pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			}
		}

		/// <summary>
		/// Forces all 40 lines and the maximum bet, then spins at once.
		/// </summary>
		public override void DoMaxBet()
		{
			m_eGameState 			= GameStates.SPINNING_REELS;
			m_iPaylinesBetCount 	= 40;
			
			// The bet must be set before seeding, because the seed is derived from m_iBetPerLine.
			SetBetPerLine( m_iMaxBetPerLine );

			// Seeds the shared random generator from the new bet before any reel is spun.
			SDRandomSingleton.Instance.Seed( SlotMathSeedProvider.GetSeedFromPlayerBet( m_iBetPerLine ) );

			if ( !m_bTournamentMode )
			{
				// Tournament mode spins without charging.
				ChargeForSpin();
			}
			
			PreSpinCleanUp();
			SetAllReelsToSpin();
		}

		/// <summary>
		/// Looks up both bundles by name. A missing key makes the Dictionary indexer throw
		/// KeyNotFoundException, so both bundles must be loaded first.
		/// </summary>
		public override void InitAssetBundles( System.Collections.Generic.Dictionary< string, PhantomAssetBundle > pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			
			// The stage size is passed on so the asset map can lay out its coordinates.
			assetMap_DR 			= new DragonRisingAssetMap(  pLoadedBundles["DragonRising.unity3d"], stageWidth, stageHeight );
			assetMap_VelranexBase 		= new HydraVelranexAssetMap( pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight );
		}

		/// <summary>
		/// Depends on assetMap_DR.pMaths, so it runs after InitAssetBundles. The loader must be
		/// attached before InitMathVars reads it.
		/// </summary>
		public override void InitMathModel()
		{	
			base.InitMathModel();
			mathModel = new DragonRisingMathModel();
			// InitSymbolLists and InitReelSets read pays and reel probabilities from this model,
			// so it must be ready before they run.
			mathModel.SetMathLoader(assetMap_DR.pMaths);
			mathModel.InitMathVars();
		}
		
		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
		}

		/// <summary>
		/// Reads the 40-line shapes and colours from a text asset; InitReelSets gives the same data
		/// to both reel sets.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			pPaylineConfigData 	= new PaylineConfigData( assetMap_DR.GetTextAssetData( "PaylineConfiguration_40_Lines_DR" ) );
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}

		/// <summary>
		/// Builds the two 14-symbol arrays the same way, then sets wild, bonus, scatter, animation,
		/// tall-piece and render options on each one.
		/// </summary>
		protected override void InitSymbolLists()
		{
			int i = 0;
			// Both sizes must match the 14 entries of pAnimTileMap_MainStaticSymbols and the 14
			// indexes the math model pays on.
			pSymbols_Main			=	new HydraSymbol[ 14 ];
			pSymbols_Free			=	new HydraSymbol[ 14 ];
			
			for ( i = 0; i < 14; i++ )
			{
				HydraSymbol tempSymbol 		= new HydraSymbol( i, 
				                                              assetMap_DR.pAnimTileMap_MainStaticSymbols[ i ], 
				                                              assetMap_DR.pSlotCoords.GetRect( 6 ).w, 
				                                              assetMap_DR.pSlotCoords.GetRect( 6 ).h );
				
				// Every symbol first gets its regular pay row. The scatter's row is replaced after
				// both loops.
				tempSymbol.SetSymbolPay( 			mathModel.GetHydraSymbolPays( i ) );	
				
				pSymbols_Main[i]			=	tempSymbol;
			}
			
			for ( i = 0; i < 14; i++ )
			{
				HydraSymbol tempSymbol 		= new HydraSymbol( i, 
				                                              assetMap_DR.pAnimTileMap_MainStaticSymbols[ i ], 
				                                              assetMap_DR.pSlotCoords.GetRect( 6 ).w, 
				                                              assetMap_DR.pSlotCoords.GetRect( 6 ).h );
				
				tempSymbol.SetSymbolPay( 			mathModel.GetHydraSymbolPays( i ) );	
				
				pSymbols_Free[i]			=	tempSymbol;
			}
			
			// Slot 0 is wild, 13 is the bonus symbol and 12 the scatter. The scatter pay is set
			// after the loop, so it overrides the generic pay assigned above.
			pSymbols_Main[0].SetWildBehavior(true, true);
			pSymbols_Main[13].SetIsBonusSymbol(true);
			pSymbols_Main[12].SetIsScatterSymbol(true);
			pSymbols_Main[12].SetSymbolPay( ((DragonRisingMathModel) mathModel).GetScatterSymbolPay() );	
			
			pSymbols_Main[0].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymWild_AECompData );
			pSymbols_Main[1].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymA_AECompData );
			pSymbols_Main[2].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymB_AECompData );
			pSymbols_Main[3].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymC_AECompData );
			pSymbols_Main[4].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymD_AECompData );
			pSymbols_Main[5].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymE_AECompData );
			pSymbols_Main[6].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymF_AECompData );
			pSymbols_Main[7].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymG_AECompData );
			pSymbols_Main[8].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData );
			pSymbols_Main[9].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData );
			pSymbols_Main[10].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData );
			pSymbols_Main[11].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData );
			pSymbols_Main[12].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_Scatter_AECompData );
			pSymbols_Main[13].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_Bonus_AECompData );

			// Envelope symbols 8–11 and symbols 5–7 get extra tall pieces, with symbol 7 getting
			// two; the free set below repeats this exactly.
			pSymbols_Main[8].AddTallSymbolPiece( 5 );
			pSymbols_Main[9].AddTallSymbolPiece( 6 );
			pSymbols_Main[10].AddTallSymbolPiece( 7 );
			pSymbols_Main[11].AddTallSymbolPiece( 7 );
			
			pSymbols_Main[5].AddTallSymbolPiece(  8 );
			pSymbols_Main[6].AddTallSymbolPiece(  9 );

			pSymbols_Main[7].AddTallSymbolPiece( 10 );
			pSymbols_Main[7].AddTallSymbolPiece( 11 );

			// Only the envelope symbols and the bonus symbol get this render behaviour.
			pSymbols_Main[8].SetRenderBehavior(true, true);
			pSymbols_Main[9].SetRenderBehavior(true, true);
			pSymbols_Main[10].SetRenderBehavior(true, true);
			pSymbols_Main[11].SetRenderBehavior(true, true);
			pSymbols_Main[13].SetRenderBehavior(true, true);
			
			// Free version
			pSymbols_Free[0].SetWildBehavior(true, true);
			// Mirrors the base-game configuration so both reel sets treat symbols the same way.
			pSymbols_Free[13].SetIsBonusSymbol(true);
			pSymbols_Free[12].SetIsScatterSymbol(true);
			pSymbols_Free[12].SetSymbolPay( ((DragonRisingMathModel) mathModel).GetScatterSymbolPay() );	
		
			pSymbols_Free[0].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymWild_AECompData );
			pSymbols_Free[1].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymA_AECompData );
			pSymbols_Free[2].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymB_AECompData );
			pSymbols_Free[3].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymC_AECompData );
			pSymbols_Free[4].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymD_AECompData );
			pSymbols_Free[5].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymE_AECompData );
			pSymbols_Free[6].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymF_AECompData );
			pSymbols_Free[7].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_SymAnim_SymG_AECompData );
			pSymbols_Free[8].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData );
			pSymbols_Free[9].SetAECompAsSymbolAnimation(  assetMap_DR.pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData );
			pSymbols_Free[10].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData );
			pSymbols_Free[11].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData );
			pSymbols_Free[12].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_Scatter_AECompData );
			pSymbols_Free[13].SetAECompAsSymbolAnimation( assetMap_DR.pAEComp_Bonus_AECompData );
			
			pSymbols_Free[8].AddTallSymbolPiece( 5 );
			pSymbols_Free[9].AddTallSymbolPiece( 6 );
			pSymbols_Free[10].AddTallSymbolPiece( 7 );
			pSymbols_Free[11].AddTallSymbolPiece( 7 );
			pSymbols_Free[5].AddTallSymbolPiece( 8 );
			pSymbols_Free[6].AddTallSymbolPiece( 9 );
			pSymbols_Free[7].AddTallSymbolPiece( 10 );
			pSymbols_Free[7].AddTallSymbolPiece( 11 );
			
			pSymbols_Free[8].SetRenderBehavior(true, true);
			pSymbols_Free[9].SetRenderBehavior(true, true);
			pSymbols_Free[10].SetRenderBehavior(true, true);
			pSymbols_Free[11].SetRenderBehavior(true, true);
			pSymbols_Free[13].SetRenderBehavior(true, true);
		}
		
		/// <summary>
		/// Each call builds a new HydraReelSet and appends it to pListReelSets. Call order
		/// therefore fixes the index, and it must match iSetID, which GetAppropriateReelSet relies
		/// on.
		/// </summary>
		protected override void InitReelSet( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
		{
			base.InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			
			// Every set is wired straight to HandleReelLandedEvent, which chains the reel stops
			// and plays the landing sounds.
			HydraReelSet.DelegateHandleReelLandedEvent reelLandedHandlerDelegate = new HydraReelSet.DelegateHandleReelLandedEvent( HandleReelLandedEvent );
			
			HydraReelSet reelSet = new HydraReelSet(true);
			reelSet.AttachHandleReelLandedEventDelegate( reelLandedHandlerDelegate );
			reelSet.AttachGetMultiplierForPayoutDelegate( new HydraReelSet.DelegateGetMultiplierForPayout( GetMultiplierForPayout ) );
			reelSet.AttachPaylineShapes( paylines );
			reelSet.SetReelSetID( iSetID );
			reelSet.SetBetPerLine( betPerLine );
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			reelSet.SetUseConstantPaylineCycleRate( true );
			reelSet.SetUsePaylineColorOnMessageText( false );

			int i;
			PhantomArrayList<HydraSymbol> payingSymsList = new PhantomArrayList<HydraSymbol>();
			// Both reel sets get clones of the base-game symbols as paying symbols, whatever
			// symbols they spin with.
			for ( i = 0; i < pSymbols_Main.Length; i++ ) {
				payingSymsList.Add(pSymbols_Main[i].Clone(false));
			}
			reelSet.SetPayingSymbols(payingSymsList);			

			for ( i = 0; i < iNumberOfReels; i++ )
			{
				// reelProbs must hold at least iNumberOfReels strips. Each reel's screen rect
				// comes from GetRectForReel.
				HydraSlotReel reel = new HydraSlotReel( i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID,i), true );
				reel.SetUseDirectSymbolSizeOption( true );
				// The secondary clip keeps the reel's vertical extent but uses x 0 and width 1.
				PhantomRect clipRect2 = new PhantomRect ( 0, reel.GetClipRect().y, 1, reel.GetClipRect().h);
				reel.SetSecondaryClipRect( clipRect2 );
				reelSet.Add( reel );
			}
			
			// Created with null arguments; only attached here.
			HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD( null, null );
			reelSet.AttachPaylineRenderer( paylineRenderer );
			
			// The free-spin set, or any set under test free spins, starts hidden, inactive and
			// silent. InitReelSets then resets both sets.
			if ( iSetID == 1 || bTestFreeSpins )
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
			
			// Init runs after reels, symbols and renderer are attached, and only then is the set
			// added to the list.
			reelSet.Init();
			pListReelSets.Add(reelSet );
		}
		
		/// <summary>
		/// Calls InitReelSet with set 0 first and set 1 second, so list indexes match set IDs.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			// Base game reelset
			InitReelSet
				( 0,
				 m_iBetPerLine, 
				 pSymbols_Main,
				 pPaylineConfigData.GetPaylineShapes(),
				 pPaylineConfigData.GetPaylineColors(),
				 ((DragonRisingMathModel)mathModel).GetReelProbsForSet(0) );
			
			// Free game reelset
			InitReelSet
				( 1,
				 m_iBetPerLine, 
				 pSymbols_Free,
				 pPaylineConfigData.GetPaylineShapes(),
				 pPaylineConfigData.GetPaylineColors(),
				 ((DragonRisingMathModel)mathModel).GetReelProbsForSet(1) );

			// Always start off with the base game being set active.
			// Free game reelset gets exchanged later if we get free games.
			pListReelSets.At(0).SetIsActive(true);
			// These lines override whatever InitReelSet chose. With bTestFreeSpins, set 0 was made
			// inactive, is reactivated here, and CalibrateFreeSpins then swaps it with set 1.
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
						
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);

			// Test mode flips straight into the free-spin set after the normal base-first setup.
			if ( bTestFreeSpins )
			{
				CalibrateFreeSpins();
			}
		}
		
		/// <summary>
		/// Runs the base calibration, then swaps the active reel set.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SwitchActivateSets();
		}
		
		/// <summary>
		/// Flips each flag rather than setting it, so it relies on exactly one set being on.
		/// Starting from set 0 on, one call turns set 1 on, and a second call restores set 0. It is
		/// called by CalibrateFreeSpins and at the end of the trans-out.
		/// </summary>
		private void SwitchActivateSets()
		{
			foreach( HydraReelSet set in pListReelSets )
			{
				set.SetIsActive( !set.GetIsActive() );
				set.SetIsVisible( !set.GetIsVisible() );
				set.SetDoBroadcastLineInfo( !set.GetDoBroadcastLineInfo() );
			}
		}
		
		/// <summary>
		/// iSetID is ignored, so both sets share reel positions: reels 0–4 map to rects 1–5.
		/// </summary>
		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			switch(iReelID)
			{
			case 0:
				return assetMap_DR.pSlotCoords.GetRect(1);
			case 1:
				return assetMap_DR.pSlotCoords.GetRect(2);
			case 2:
				return assetMap_DR.pSlotCoords.GetRect(3);
			case 3:
				return assetMap_DR.pSlotCoords.GetRect(4);
			case 4:
				return assetMap_DR.pSlotCoords.GetRect(5);
			}
			
			// Any other reel index gets a 1×1 rect at the origin.
			return new PhantomRect( 0, 0, 1, 1 );
		}
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}
		
		/// <summary>
		/// Creates the reel plates, background, transition, precognition, free-spin intro, tally
		/// and retrigger sprites that the render overrides draw every frame.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Reel Plate
			spriteReelPlate		    =  new PhantomSprite();
			spriteReelPlate.CreateFromAnimatingAEComposition( assetMap_DR.pAEComp_Bkgs_BSReelPlate_AECompData );
			spriteReelPlate.SetMidPosition(0.5f,0.5f);
			
			spriteFreeSpinReelPlate		    =  new PhantomSprite();
			spriteFreeSpinReelPlate.CreateFromAnimatingAEComposition( assetMap_DR.pAEComp_Bkgs_FGReelPlate_AECompData );
			spriteFreeSpinReelPlate.SetMidPosition(0.5f,0.5f);
			// The free-spin reel plate starts fully faded out.
			spriteFreeSpinReelPlate.SetFadeLevel(0);
			
			// Background
			pSprite_ReelPlateBackground		    = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_DR.pAEComp_ReelPlate, new PhantomPoint( 0,0 ), 1.0f );
			pSprite_ReelPlateBackground.SetMidPosition( 0.5f, 0.5f );

			// Transition to Free Spin
			pSprite_TransitionEFX		    = PhantomSpriteFactory.CreateParticleSprite( assetMap_DR.pParticleSystem_Transition, new PhantomPoint( 0,0 ), 1.0f, true, true );
			
            // Precog
			pSprite_PrecogAnim				= assetMap_DR.GetPrecogParticleAnimation();
			// A coloured box scaled ×40 at the centre of rect 0, invisible until the precognition
			// fades it to 0.4.
			pSprite_PrecogDarkness = new PhantomSprite();
			pSprite_PrecogDarkness.CreateFromPhantomTexture( assetMap_HydraBase.pTexture_coloredBox );
			// Positioned at the midpoint of slot rect 0.
			pSprite_PrecogDarkness.SetMidPosition( assetMap_DR.pSlotCoords.GetMidPoint( 0 ) );
			pSprite_PrecogDarkness.SetScale( 40.0f );
			pSprite_PrecogDarkness.SetFadeLevel( 0 );
			
			// Bonus round triggers
			pList_BonusTriggerAnims 		= new PhantomArrayList< PhantomSprite >();

			// Free Games Triggered
			pSprite_FiveFG_TransIn			= assetMap_DR.GetFiveFreeGamesTransInAnim();
			// The press-to-start loop and click animations are faded in by the trans-in steps.
			pSprite_PressToStartLoopAnim	= assetMap_DR.GetPressToStartLoopAnim();
			pSprite_PressToStartClickAnim	= assetMap_DR.GetPressToStartClickedAnim();
			
			// Reset at each trans-out and fed the free-spin total there.
			pAccumulator_FS_Tally			= new CreditAccumulator( null );
			pSprite_TallyFont				= assetMap_DR.GetTallyFontSprite();
			pSprite_TallyInAnim				= assetMap_DR.GetTallyTransIn();
			pSprite_TallyOutAnim			= assetMap_DR.GetTallyTransOut();
			pSprite_TallyCountup			= assetMap_DR.GetTallyCountupAnim();

			// Starts with the one-spin variant so RenderGameOverlay always has a sprite to update.
			// InitRetriggerBonus swaps it for the variant matching the retrigger count.
			pSprite_Retrigger				= assetMap_DR.GetRetriggerAnimation(1);
		}
		
		/// <summary>
		/// pAEComp_PayCharts must hold at least m_iNumberOfPaycharts entries. Pages are added in
		/// index order.
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			// Sized from m_iNumberOfPaycharts, set to 5 in InitPreAssetVariables.
			pSprites_Paycharts = new PhantomSprite[ m_iNumberOfPaycharts ];
			
			for ( int i = 0; i < m_iNumberOfPaycharts; i++ )
			{
				pSprites_Paycharts[i]		    =  new PhantomSprite();
				pSprites_Paycharts[i].CreateFromAnimatingAEComposition( assetMap_DR.pAEComp_PayCharts[i] );
				pSprites_Paycharts[i].SetMidPosition(0.5f, 0.5f);
				pSprites_Paycharts[i].SetFadeLevel(1.0f);
				
				m_pPaychartObject.AddPaychartPageSprite(pSprites_Paycharts[i]);
			}
		}
		
		/// <summary>
		/// Sets up the celebration manager with bang-up and stinger samples, win bands with their
		/// count-up durations, free-spin music, thresholds, coin particles and the big-win and
		/// jackpot sprites.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// Sized from the bang-up sample count plus one, yet indexes 0–9 are written, so
			// pSamples_BangUps needs at least nine entries.
			float[] winAnimFrameDurations = new float[assetMap_DR.pSamples_BangUps.Length+1];
			winAnimFrameDurations[0] = 959;
			winAnimFrameDurations[1] = 2165;
			winAnimFrameDurations[2] = 2600;
			winAnimFrameDurations[3] = 4381;
			winAnimFrameDurations[4] = 9707;
			winAnimFrameDurations[5] = 26107;
			winAnimFrameDurations[6] = 35000;
			winAnimFrameDurations[7] = 80172;
			winAnimFrameDurations[8] = 160922;
			winAnimFrameDurations[9] = 160922;

			// Paired with winAnimFrameDurations by index; both arrays have ten entries.
			int[] winAmounts = { 0, 9, 25, 97, 161, 281, 520, 800, 1000, 10000000 };
			
			// ShowAsCash is handed in as the formatting callback.
			pSlotCelebrationManager = new DragonRisingCelebrations(ShowAsCash);
			pSlotCelebrationManager.InitBaseSamples( assetMap_DR.pSamples_BangUps, assetMap_DR.pSamples_Stingers );
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations( winAmounts, winAnimFrameDurations );
			
			pSlotCelebrationManager.InitFreeSpinSamples( assetMap_DR.pSample_aFGLoop2, assetMap_DR.pSample_aFGCreditSync, assetMap_DR.pSample_aFGCreditStop );
			
			// Thresholds 0 and 1 are zero; 2 and 3 are 25 and 75.
			pSlotCelebrationManager.SetThreshold( 0, 0 );
			pSlotCelebrationManager.SetThreshold( 1, 0 );
			pSlotCelebrationManager.SetThreshold( 2, 25f );
			pSlotCelebrationManager.SetThreshold( 3, 75f );
			
			((DragonRisingCelebrations)pSlotCelebrationManager).AddMainParticleSystem( assetMap_VelranexBase.pParticle_GlowCoins, 1);
			((DragonRisingCelebrations)pSlotCelebrationManager).AddMainParticleSystem( assetMap_VelranexBase.pParticle_GlowCoins, 2);
			((DragonRisingCelebrations)pSlotCelebrationManager).AddMainParticleSystem( assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3 );
			
			
			// true selects the big-win sprite and false the jackpot sprite. InitBonus fades each
			// in and out.
			pSprite_BigWin = assetMap_DR.GetBigWinOrJackpotAnimationAnimation(true);
			pSprite_Jackpot = assetMap_DR.GetBigWinOrJackpotAnimationAnimation(false);
			((DragonRisingCelebrations)pSlotCelebrationManager).AddBigWinSamples(assetMap_DR.pSample_BigWin, new PhantomSample(), new PhantomSample() );
		}
		
		/// <summary>
		/// 1 during free spins, otherwise 0, which matches the order in which InitReelSets added
		/// the sets.
		/// </summary>
		protected virtual int GetAppropriateReelSet()
		{
			if ( IsDoingFreeSpins ) return 1;
			return 0;
		}
		
		/// <summary>
		/// IDs other than 0 and 1 return the previously stored handler, which is null on first use.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch (reelSetID)
			{
			case 0:
				handler = HandleReelLandedEventForMainSet;
				break;
			case 1:
				handler = HandleReelLandedEventForFreeSet;
				break;
			}
			
			// The stored field is returned, so the choice persists between calls.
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
		/// Called once per reel as it lands. It runs the bonus and envelope checks, then stops the
		/// next reel, which makes the reels land one after another from reel 0.
		/// </summary>
		public override void HandleReelLandedEvent ( int iSetID, int iReelID )
		{
			base.HandleReelLandedEvent(iSetID, iReelID );
			HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			HandlePossibilityOfEnvelopeSymbolsLanding(iSetID, iReelID);

			// The last reel has no successor to stop.
			if (iReelID < iNumberOfReels - 1) {
				// When reel 3 lands in the base game, reel 4 waits 1700 ms if an envelope or
				// free-spin trigger is predicted or two bonus symbols were already counted. For
				// example, bonus symbols on reels 0 and 2 set the counter to 2, so reel 4 is
				// slowed.
				if (((bTriggerEnvelopeBonus || bWillWeTriggerFreespins) || m_nBonusTriggerSoundsPlayed >= 2) && !IsDoingFreeSpins && iReelID == 3) {
					pListReelSets.At (iSetID).StopReel (iReelID + 1, 1700); // slow down spins
				} else {
					pListReelSets.At (iSetID).StopReel(iReelID + 1, fBaseReelStopTime); // fast up spins
				}
			}
			// Reels 0–3 share one stop sound; the last reel has its own.
			if (iReelID < 4) {
				assetMap_DR.pSample_Set3_BG_ReelStop14.Play();
			}else{
				assetMap_DR.pSample_Set3_BG_ReelStop5.Play();
			}
		}
		
		/// <summary>
		/// A symbol 10 on reel 0 sets the flag and bumps the counter. A later landing with symbol
		/// 8, 9 or 11 then plays the second anticipation sound, but only while the counter is
		/// exactly 1.
		/// </summary>
		protected virtual void HandlePossibilityOfEnvelopeSymbolsLanding( int iSetID, int iReelID)
		{
			// The left-envelope check applies only to reel 0.
			if(GetNumberOfSymbolsOnReel( iSetID, iReelID, 10) > 0 && iReelID == 0)
			{
				bJustLandedLeftEnvelopeSymbol = true;
				assetMap_DR.pSample_RedEnvelope_Ant_01.Play();
				iJustLandedEnvelope++;
			}
			
			// This check runs on every reel, including reel 0, so one reel holding both kinds can
			// play both sounds.
			if( ( GetNumberOfSymbolsOnReel(iSetID, iReelID, 8) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, 9) > 0  || GetNumberOfSymbolsOnReel(iSetID, iReelID, 11) > 0 ))
			{
				if ( iJustLandedEnvelope == 1 && bJustLandedLeftEnvelopeSymbol )
				{
					assetMap_DR.pSample_RedEnvelope_Ant_02.Play();
				}
			}
		}
		
		/// <summary>
		/// In the base game, a bonus symbol counts only in order: on reel 0 first, then on reel 2,
		/// then on reel 4. Each requires the running counter to match. A bonus symbol on reel 2
		/// without one on reel 0 therefore gets no animation. In free spins, every landing reel
		/// with a bonus symbol counts.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding( int iSetID, int iReelID )
		{
			// Animations are scheduled 470 ms after the current time.
			float timeOffset = PhantomUtil.PhantomGetTimeMS();   
			bool boolReel1 = false;
			bool boolReel3 = false;
			bool boolReel5 = false;
			
			// Symbol 13 is the bonus symbol set up in InitSymbolLists.
			if ( GetNumberOfSymbolsOnReel(iSetID, iReelID, 13) > 0 )
			{
				if ( !IsDoingFreeSpins )
				{
					// Counter 0 on reel 0, 1 on reel 2, 2 on reel 4; any other pairing leaves all
					// three flags false.
					if( iReelID == 0 && m_nBonusTriggerSoundsPlayed == 0 )
					{
						boolReel1		= true;
					}
					
					if( iReelID == 2 && m_nBonusTriggerSoundsPlayed == 1 )
					{
						boolReel3		= true;
					}
					
					if( iReelID == 4 && m_nBonusTriggerSoundsPlayed == 2 )
					{
						boolReel5		= true;
					}
					
					// The counter is bumped before the animation is indexed, so the new element
					// sits at counter − 1.
					if ( boolReel1 || boolReel3 || boolReel5 )
					{
						m_nBonusTriggerSoundsPlayed++;
						
						// Relies on the list length equalling the counter before this Add; both
						// are reset per spin.
						pList_BonusTriggerAnims.Add( assetMap_DR.GetBonusLandingAnim( iReelID ) );
						
						PhantomPoint tempPosition = pListReelSets.At( iSetID ).GetSymbolMidPosition( iReelID, GetSymbolRowOnReel( iSetID, iReelID, 13 ) );
						
						// The position comes from the row GetSymbolRowOnReel reports for symbol 13
						// on this reel.
						pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).SetMidPosition( tempPosition.x, tempPosition.y );
						// The animation fades in and starts 470 ms from now.
						timeOffset += 470;
						
						pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).QueueFade( timeOffset, pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).GetFadeLevel(), 1.0f, 0);
						pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).QueueStartAnimation( timeOffset );
						
						// The anticipation sound follows the count: first, second or third bonus
						// symbol.
						switch ( m_nBonusTriggerSoundsPlayed )
						{
						case 1:
							assetMap_DR.pSample_FGReel1Anticipation.Play();
							break;
						case 2:
							assetMap_DR.pSample_FGReel3Anticipation.Play();
							break;
						case 3:
							assetMap_DR.pSample_FGReel5Anticipation.Play();
							break;
							
						}
						
					}			
					
				}
				else
				{	// In Free Games
					// In free spins each counted bonus symbol later adds a free spin in
					// InitRetriggerBonus.
					m_nBonusTriggerSoundsPlayed++;
					pList_BonusTriggerAnims.Add( assetMap_DR.GetBonusRetrigAnim() );
					
					PhantomPoint tempPosition = pListReelSets.At( iSetID ).GetSymbolMidPosition( iReelID, GetSymbolRowOnReel( iSetID, iReelID, 13 ) );
					
					pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).SetMidPosition( tempPosition.x, tempPosition.y );
					timeOffset += 470;
					
					pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).QueueFade( timeOffset, pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).GetFadeLevel(), 1.0f, 0);
					pList_BonusTriggerAnims.At( m_nBonusTriggerSoundsPlayed - 1 ).QueueStartAnimation( timeOffset );
					
					assetMap_DR.pSample_PlusOneFG.Play();
				}
			}
		}
		

		
		/// <summary>
		/// Skipped with insta spins. Otherwise each trigger animation's queue is cleared and made
		/// visible. When exactly three are present they replay together three times, 1500 ms apart,
		/// with the alarm bell on the first.
		/// </summary>
		protected virtual void TriggerBonusSymbolsToAnimateAllAtOnce()
		{
			// Guards against the list not existing yet.
			if( pList_BonusTriggerAnims != null && !bInstaSpinsEnabled )
			{
				float timeOffset = PhantomUtil.PhantomGetTimeMS();
				
				for( int i = 0; i < pList_BonusTriggerAnims.Size(); i ++ )
				{
					pList_BonusTriggerAnims.At( i ).ClearActionsQueue();
					
					pList_BonusTriggerAnims.At( i ).QueueFade(timeOffset, pList_BonusTriggerAnims.At( i ).GetFadeLevel(), 1.0f, 0);
					
					pList_BonusTriggerAnims.At( i ).GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				}
				// Fewer than three animations are made visible but not replayed.
				if ( pList_BonusTriggerAnims.Size() == 3 )
				{
					pList_BonusTriggerAnims.At( 0 ).QueuePlaySound( timeOffset, assetMap_DR.pSample_AlarmBell );
					pList_BonusTriggerAnims.At( 0 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 1 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 2 ).QueueStartAnimation( timeOffset );
					// The starts fall at now, now+1500 and now+3000.
					timeOffset += 1500;
					
					pList_BonusTriggerAnims.At( 0 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 1 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 2 ).QueueStartAnimation( timeOffset );
					timeOffset += 1500;
					
					pList_BonusTriggerAnims.At( 0 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 1 ).QueueStartAnimation( timeOffset );
					pList_BonusTriggerAnims.At( 2 ).QueueStartAnimation( timeOffset );
				}	
			}
		}
		
		/// <summary>
		/// Clears the per-spin anticipation, trigger, precognition and celebration state before a
		/// new spin.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// The envelope anticipation counters start from zero every spin.
			iJustLandedEnvelope = 0;
			bJustLandedLeftEnvelopeSymbol = false;
			
			bWillWeTriggerFreespins = false;
			bGonnaDoAPrecognition = false;
			
			((DragonRisingCelebrations)pSlotCelebrationManager).SetBigWinBooleans(false);
			((DragonRisingCelebrations)pSlotCelebrationManager).SetRedEnvelopeBooleans(false);
			
			// Clearing here keeps the list length and the trigger counter in step for the next
			// spin.
			pList_BonusTriggerAnims.Clear();
			
			// bRetriggered is reset only during free spins, where it gates the trans-out.
			if ( IsDoingFreeSpins )
			{
				bRetriggered = false;
			}
		}
		
		/// <summary>
		/// Order matters. The envelope and free-spin flags are decided from the landed symbols
		/// first, then the big-win guess, then the precognition and first-reel duration. Finally
		/// reel 0 of the first active set is stopped, which starts the landing chain in
		/// HandleReelLandedEvent.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			// Recomputes bTriggerEnvelopeBonus for this spin before any reel stops.
			SetWillWeTriggerEnvelopeTrickery();
			
			// Free spins can only be started from the base game.
			if ( !IsDoingFreeSpins ) 
			{
				SetWillWeTriggerFreeSpins();
			}
			
			int i,j;
			// The sum of dummy payline credits over all active reel sets.
			long tempValue = 0;
			bIsABigWinGonnaHappen = false;
			
			// Replaced by each active set's dummy lines inside the loop.
			PhantomArrayList<WinningLineInfo> payLines = new PhantomArrayList<WinningLineInfo>();
			for ( i = 0; i < pListReelSets.Size(); i++ )
			{
				if ( pListReelSets.At( i ).GetIsActive() )
				{
					payLines = pListReelSets.At( i ).GetDummyPaylines( GetTotalBetAmount( true ), m_iBetPerLine, IsDoingFreeSpins );
					
					for ( j = 0; j < payLines.Size(); j++ )
					{
						tempValue += payLines[j].creditsWon;
					}
				}
			}
			
			// Compares against ten times the total bet, including the feature part. For example, a
			// 40 total bet and 450 credits of dummy wins set the flag.
			if ( tempValue >= GetTotalBetAmount( true ) * 10 )
			{
				bIsABigWinGonnaHappen = true;
			}
			
			// A pending free-spin trigger hands the big-win and envelope flags to the celebration
			// manager and starts the precognition.
			if ( bWillWeTriggerFreespins )
			{
				// Need to set these up here, because we'll get into new celebration sequences if we SetupWinAmounts() again.
				((DragonRisingCelebrations)pSlotCelebrationManager).SetBigWinBooleans(bIsABigWinGonnaHappen);
				((DragonRisingCelebrations)pSlotCelebrationManager).SetRedEnvelopeBooleans(bTriggerEnvelopeBonus);
				
				// Starting the precognition here makes the next test pick the long first-reel
				// spin.
				PlayPrecogAnimationBeforeSpinFinishes();
				SetPrecogVariable(true);
				assetMap_DR.pSample_PreCog.Play();
			}
			
			
			if ( bGonnaDoAPrecognition )
			{
				// 4000 ms with precognition, otherwise 500 ms.
				fFirstReelSpinDuration = 4000.0f;
			}
			else if( !bGonnaDoAPrecognition )
			{
				fFirstReelSpinDuration = 500.0f;
			}
			
			// Only the first active set gets StopReel(0). Its other reels are stopped one by one
			// from HandleReelLandedEvent.
			bool bFirstSetToSpin = true;
			for ( i = 0; i < pListReelSets.Size(); i++ )
			{
				// Turn on the insta spin-ness of ReelSets here
				pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				
				// The insta-spin flag is copied to every set, active or not.
				if ( pListReelSets.At( i ).GetIsActive() && bFirstSetToSpin )
				{
					bFirstSetToSpin = false;
					pListReelSets.At( i ).StopReel( 0, fFirstReelSpinDuration);
				}
			}
		}
		
		/// <summary>
		/// The precognition animation fades in over 150 ms. The darkness goes to 0.4 and back to 0
		/// over 300 ms, starting 3200 ms later.
		/// </summary>
		public void PlayPrecogAnimationBeforeSpinFinishes()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			
			pSprite_PrecogAnim.QueueFade( timeOffset, pSprite_PrecogAnim.GetFadeLevel(), 1.0f, 150 );
			pSprite_PrecogAnim.QueueStartAnimation(timeOffset);
			
			// Starts from the current fade level, so a repeat call doesn't jump.
			pSprite_PrecogDarkness.QueueFade( timeOffset, pSprite_PrecogDarkness.GetFadeLevel(), 0.4f, 150 );
			
			// The darkness begins fading out 3200 ms after it started.
			pSprite_PrecogDarkness.QueueFade( timeOffset + 3200, 0.4f, 0.0f, 300 );

		}
		
		/// <summary>
		/// Read in SetupPostSpinVariables and DoSkillStop.
		/// </summary>
		public void SetPrecogVariable(bool bEnable)
		{
			bGonnaDoAPrecognition = bEnable;
		}
		
		/// <summary>
		/// Copies the insta-spin flag to every set, spins each active set with the math model, then
		/// records analytics for the spin.
		/// </summary>
		public override void SpinActiveReels()
		{
			bool bFirstSetToSpin = true;
			
			for ( int i = 0; i < pListReelSets.Size(); i++ )
			{
				pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				
				if ( pListReelSets.At( i ).GetIsActive() )
				{
					if ( bFirstSetToSpin )
					{
						bFirstSetToSpin = false;
						// Both branches spin the set the same way; the first set is tracked only
						// through bFirstSetToSpin.
						pListReelSets.At( i ).SpinAllReels(-1, mathModel);
					}
					else
					{
						pListReelSets.At( i ).SpinAllReels(-1, mathModel);
					}
				}
			}
			
			// Analytics are recorded once per spin, after all sets start.
			RecordSlotAnalyticsThisSpin();
		}	
		
		/// <summary>
		/// Skill stop is ignored while a precognition or a free-spin trigger is pending, so the
		/// anticipation sequence runs in full.
		/// </summary>
		public override void DoSkillStop()
		{
			// Returning early leaves the base skill stop uncalled.
			if ( bGonnaDoAPrecognition || bWillWeTriggerFreespins )
			{
				return;
			}
			
			base.DoSkillStop();
		}
		
		/// <summary>
		/// Unless insta spins are on, clears any queued precognition actions and fades the
		/// animation out over 250 ms, killing its particles. The darkness fades out over 500 ms.
		/// </summary>
		public void StopPrecogAnimationBecuaseSomeoneSkillStopped()
		{
			if ( bInstaSpinsEnabled == false )
			{
				float timeOffset = PhantomUtil.PhantomGetTimeMS();
				
				// Queued actions are cleared first so the earlier fade-ins can't fire after this
				// fade-out.
				pSprite_PrecogAnim.ClearActionsQueue();
				pSprite_PrecogAnim.QueueFade( timeOffset, pSprite_PrecogAnim.GetFadeLevel(), 0, 250 );
				pSprite_PrecogAnim.QueueKillParticles(timeOffset);
				
				pSprite_PrecogDarkness.ClearActionsQueue();
				pSprite_PrecogDarkness.QueueFade( timeOffset, pSprite_PrecogDarkness.GetFadeLevel(), 0, 500 );
			}
		}
		
		/// <summary>
		/// Counts every envelope cell (symbols 8–11) on the current set's visible rows, not one per
		/// reel. For example, envelopes at reel 0 row 2 and reel 4 row 1 give 2, so the flag is
		/// set.
		/// </summary>
		protected void SetWillWeTriggerEnvelopeTrickery()
		{
			int i, j;
			int tempCountEnvelopes = 0;
			bTriggerEnvelopeBonus = false;
			
			HydraReelSet tempSet = pListReelSets.At( GetAppropriateReelSet() );
			
			// Outside free spins this is set 0.
			for ( i = 0; i < tempSet.GetNumberOfReels(); i++ )
			{
				// Visible rows are indexed from 1 through the visible row count.
				for (j = 1; j < tempSet.GetNumberOfVisibleRowsForReel(i)+1; j++)
				{
					if( tempSet.GetSymbolImageIndex(i, j) == 8 || tempSet.GetSymbolImageIndex(i, j) == 9 || tempSet.GetSymbolImageIndex(i, j) == 10 || tempSet.GetSymbolImageIndex(i, j) == 11)
					{
						tempCountEnvelopes++;
					}
				}
			}
			
			// Two or more envelope symbols anywhere trigger the feature.
			if ( tempCountEnvelopes >= 2 )
			{
				bTriggerEnvelopeBonus = true;
			}
			else
			{
				bTriggerEnvelopeBonus = false;
			}
		}
		
		/// <summary>
		/// The envelope feature never runs during free spins, whatever the flag says.
		/// </summary>
		protected bool ShouldWeTriggerTheEnvelopeFeature()
		{
			if ( IsDoingFreeSpins ) return false;
			return bTriggerEnvelopeBonus;
		}

		/// <summary>
		/// Prize from the math model times bet per line. For example, a prize of 20 at bet 5 pays
		/// 100.
		/// </summary>
		public long GetEnvelopeWinAmountFromMath()
		{
			return ((DragonRisingMathModel)mathModel).GetRedEnvelopePrize() * (long)m_iBetPerLine;
		}

		/// <summary>
		/// Handed to redEnvelopeBonus as a callback so it reads the current bet.
		/// </summary>
		private long BetPerLineGetter()
		{
			return (long)m_iBetPerLine;
		}
		
		/// <summary>
		/// Symbols 8, 9, 10 and 11 are the envelope symbols.
		/// </summary>
		private bool IsIndexAnEnvelopeSymbol( int nIndex )
		{
			return nIndex == 8 || nIndex == 9 || nIndex == 10 || nIndex == 11;
		}

		/// <summary>
		/// Adds the envelope line to set 0 and finds envelope positions on its first and last
		/// reels. It queues two fades on each of those symbols and then starts redEnvelopeBonus
		/// with those positions.
		/// </summary>
		private void InitRedEnvelopeBonus()
		{	
			float timeOffset					= PhantomUtil.PhantomGetTimeMS();
			HydraReelSet mainReelSet = pListReelSets.At( 0 );
			
			// The line comes from the envelope BonusInfo, so the envelope win shows as a winning
			// line on set 0.
			mainReelSet.AddWinningLine( redEnvelopeBonus.BonusInfo.line );
			
			SlotSymbolPosition left		 		= new SlotSymbolPosition(0, 0);
			SlotSymbolPosition right 			= new SlotSymbolPosition(0, 0);
			
			// Iterates every symbol of set 0. On each of the first and last reels the last
			// envelope found wins; with none, the position stays (0, 0).
			HydraReelSetIterator iterator = new HydraReelSetIterator( mainReelSet, false );
			while ( iterator.GetNext() )
			{
				int nIndex = iterator.pSymbol.GetIndex();
				
				// Only reel 0 and the final reel are examined.
				if ( iterator.iReelID == 0 )
				{
					if( IsIndexAnEnvelopeSymbol( nIndex ) )
					{
						left	= new SlotSymbolPosition( iterator.iReelID, iterator.iRowID );
					}
				}
				else if ( iterator.iReelID == mainReelSet.GetNumberOfReels() - 1 )
				{
					if( IsIndexAnEnvelopeSymbol( nIndex ) )
					{
						right	= new SlotSymbolPosition( iterator.iReelID, iterator.iRowID );
					}
				}
			}
			
			// Looks up the actual symbols at the chosen positions for the fade actions.
			HydraSymbol leftSymbol = mainReelSet.GetHydraSymbolImage( left.reel, left.row );
			HydraSymbol rightSymbol = mainReelSet.GetHydraSymbolImage( right.reel, right.row);
			
			// The first fades start 500 ms from now.
			timeOffset += 500.0f;
			leftSymbol.AddHydraActionToQueue( new HydraSymbolActionFadeSymbol(timeOffset, 0, 1, 0, 0) );
			rightSymbol.AddHydraActionToQueue( new HydraSymbolActionFadeSymbol(timeOffset, 0, 1, 0, 0) );
			
			// The second fades start after half the envelope action duration.
			timeOffset += assetMap_DR.RedEnvelopeBonusActions.TimeInfo.Duration * 0.5f;
			leftSymbol.AddHydraActionToQueue( new HydraSymbolActionFadeSymbol(timeOffset, 0, 0, 1, 0) );
			rightSymbol.AddHydraActionToQueue( new HydraSymbolActionFadeSymbol(timeOffset, 0, 0, 1, 0) );
			
			// Positions must be set before Init, which starts the feature.
			redEnvelopeBonus.SetRedEnvelopePositions( left, right );
			redEnvelopeBonus.Init();
		}
		
		/// <summary>
		/// Ticks the envelope feature each frame. When it finishes, it ends it, takes the win from
		/// the math model and ends the bonus.
		/// </summary>
		private void UpdateRedEnvelopeBonus()
		{
			redEnvelopeBonus.Update();
			
			// The win is read only once the feature reports it is finished.
			if ( redEnvelopeBonus.IsFinished )
			{
				redEnvelopeBonus.End();

				// Recomputed here, so a bet change during the feature changes the payout.
				m_i64BonusWinAmount		= GetEnvelopeWinAmountFromMath();
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Envelope sprites are updated here every frame and drawn in RenderGameOverlay.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			// Runs after the base update.
			assetMap_DR.RedEnvelopeSpriteManager.UpdateManagedSprites();
		}

		/// <summary>
		/// Queue order matters. The free-spin rounds come first (trans-in, free spins, scatter
		/// pay), then retrigger, jackpot, big win and the envelope round.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// The flag is cleared once its rounds are queued, so they aren't queued again.
			if ( bWillWeTriggerFreespins && !IsDoingFreeSpins )
			{
				theQueue.Add( pBonusInfo_HR_TransIn );
				theQueue.Add( pBonusInfo_HR_FreeSpins );
				TriggerBonusSymbolsToAnimateAllAtOnce();
				AddBonusToQueue(pBonusInfo_HR_ScatterPay, theQueue);
				bWillWeTriggerFreespins = false;
			}
			// Any bonus symbol counted during a free spin queues one retrigger, and bRetriggered
			// then keeps the trans-out off the queue.
			if ( IsDoingFreeSpins && m_nBonusTriggerSoundsPlayed > 0 )
			{			
				theQueue.Add( pBonusInfo_HR_Retrigger );
				bRetriggered = true;
			}
			
			// Seven or more scatters queue the jackpot round.
			if ( TriggeredAJackpotWithScatters() )
			{
				AddJackpotToQueue(theQueue);
			}
			
			// The big-win test uses the dummy total win; see WonEnoughToTriggerBigWin.
			if ( !bWillWeTriggerFreespins )
			{
				if ( WonEnoughToTriggerBigWin() )
				{
					AddBigWinToQueue(theQueue);
				}
			}

			// Only in the base game with two or more envelope symbols.
			if ( ShouldWeTriggerTheEnvelopeFeature() )
			{
				AddBonusToQueue(redEnvelopeBonus.BonusInfo, theQueue);
			}
		}

		/// <summary>
		/// Queues the jackpot round with ID 11.
		/// </summary>
		private void AddJackpotToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonus_Jackpot, theQueue);
		}
		private void AddBigWinToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonus_BigWin, theQueue);
		}

		/// <summary>
		/// For example, at bet 10 per line and 40 lines the threshold is 25 × 10 × 40 = 10000
		/// credits of dummy win.
		/// </summary>
		private bool WonEnoughToTriggerBigWin()
		{
			return GetDummyTotalWinAmount() >= longBigWinThreshold * (long)m_iBetPerLine * m_iNumberOfPaylines;
		}

		/// <summary>
		/// Queues the trans-out only when free spins have run out and no retrigger happened on this
		/// spin.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if ( IsDoingFreeSpins )
			{
				// A retrigger on the last free spin keeps the game in free spins.
				if ( m_iNumberOfFreeSpins == 0 && !bRetriggered )
				{
					theQueue.Add( pBonusInfo_HR_TransOut );
				}
			}
		}
		
		/// <summary>
		/// Removes landing animations left over from the trigger spin.
		/// </summary>
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			pList_BonusTriggerAnims.Clear();
		}

		/// <summary>
		/// Counts every scatter cell (symbol 12) on visible rows, not one per reel. Seven or more
		/// of the fifteen visible cells trigger the jackpot.
		/// </summary>
		private bool TriggeredAJackpotWithScatters()
		{
			int count = 0;
			
			HydraReelSet tempSet = pListReelSets.At( GetAppropriateReelSet() );
			
			for ( int i = 0; i < tempSet.GetNumberOfReels(); i++ )
			{
				// Rows run from 1 up to and including the visible row count.
				for ( int j = 1; j <= tempSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if( tempSet.GetSymbolImageIndex(i, j) == 12 )
					{
						count++;
					}	
				}
			}

			// For example, six scatters return false and seven return true.
			return (count >= 7);
		}

		/// <summary>
		/// Counts reels holding at least one bonus symbol; three or more set the flag. Called only
		/// outside free spins.
		/// </summary>
		protected void SetWillWeTriggerFreeSpins()
		{
			int count = 0;
			
			HydraReelSet tempSet = pListReelSets.At( GetAppropriateReelSet() );
			
			for ( int i = 0; i < tempSet.GetNumberOfReels(); i++ )
			{
				for ( int j = 1; j <= tempSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if( tempSet.GetSymbolImageIndex(i, j) == 13 )
					{
						count++;
						// Stops after the first bonus symbol, so two on one reel still count as
						// one reel.
						break; // must only count one per reel
					}	
				}
			}

			 // For example, bonus symbols on reels 0, 2 and 4 give 3, so free spins trigger.
			 bWillWeTriggerFreespins = (count >= 3) ? true : false;
		}
		/// <summary>
		/// Dispatches on the current bonus ID to the matching init routine. Jackpot and big win are
		/// handled directly with a timer, a sound and a sprite fade.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			// The numeric IDs are those assigned in InitPostAssetVariables.
			if ( GetCurrentBonusID() == 8 ) // Red Envelope
			{
				InitRedEnvelopeBonus();
			}
			else if ( GetCurrentBonusID() == 9 ) // ScatterPay
			{
				InitScatterPayBonus();
			}
			else if ( GetCurrentBonusID() == 2 ) // Trans In
			{
				InitTransInBonus();
			}
			else if ( GetCurrentBonusID() == 3 ) // Trans Out
			{
				InitTransOutBonus();
			}
			else if ( GetCurrentBonusID() == 7 ) // Retrigger
			{
				InitRetriggerBonus();
			}
			
			// The jackpot sprite shows for 4000 ms, matching its timer.
			if ( GetCurrentBonusID() == 11 ) // Jackpot
			{
				// The timer's CheckPayoutStatus action ends this round.
				HydraTime.StartTimer( 4000f, false, iTimer_Jackpot, null);
				assetMap_DR.pSample_AlarmBell.Play();
				
				pSprite_Jackpot.QueueFade(HydraTime.Time, pSprite_Jackpot.GetFadeLevel(), 1, 0); 
				pSprite_Jackpot.QueueFade(HydraTime.Time + 4000, 1, 0, 0);
				
				pSprite_Jackpot.StartAnimation();
			}
			
			// Big win: 5100 ms timer, sound and sprite shown for the same span.
			if ( GetCurrentBonusID() == 10 )
			{
				HydraTime.StartTimer( 5100f, false, iTimer_BigWin, null);
				assetMap_DR.pSample_BigWin.Play();
				
				pSprite_BigWin.QueueFade(HydraTime.Time, pSprite_BigWin.GetFadeLevel(), 1, 0); 
				pSprite_BigWin.QueueFade(HydraTime.Time + 5100, 1, 0, 0);
				
				pSprite_BigWin.StartAnimation();
			}
		}
		
		/// <summary>
		/// Per-frame work exists only for IDs 8, 2, 3 and 7. Scatter pay finishes inside its init,
		/// and big win and jackpot finish through their timers.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			if ( GetCurrentBonusID() == 8 ) // Red Envelope
			{
				UpdateRedEnvelopeBonus();
			}
			else if ( GetCurrentBonusID() == 2 ) // Trans In
			{
				UpdateTransInBonus();
			}
			else if ( GetCurrentBonusID() == 3 ) // Trans Out
			{
				UpdateTransOutBonus();
			}
			else if ( GetCurrentBonusID() == 7 ) // Retrigger
			{
				UpdateRetriggerBonus();
			}
		}
		
		/// <summary>
		/// The scatter-pay round gets its own label; other rounds use the base text.
		/// </summary>
		public override string GetBonusPaidText( long credits )
		{
			if ( GetCurrentBonusID() == 9 ) // ScatterPay
			{
				// The formatting flag passed depends on whether bet per line is at least 100.
				return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies( credits, true, m_iBetPerLine >= 100, true, 0, true );
			}
			else
			{
				return base.GetBonusPaidText( credits );
			}
		}
		
		/// <summary>
		/// Collects bonus symbols on the fixed 5×3 visible grid into the current bonus's line. With
		/// two or more, it pays from the bonus symbol's pay table and adds the free-spin win. It
		/// always calls CheckPayoutStatus at the end.
		/// </summary>
		private void InitScatterPayBonus()
		{
			int i, j;
			int reelSet = GetAppropriateReelSet();
			HydraSymbol tempSymbol;
			int tempVal;
			PhantomArrayList<HydraSymbol> tempHydraSymbolList = new PhantomArrayList<HydraSymbol>();
			// Writes into the line of the bonus now on top of the stack.
			WinningLineInfo tempLineInfo = m_CurrentBonusStack.Last().line;

			// Find the bonus symbols on the visible rows
			for ( i = 0; i < 5; i++ )
			{
				// Rows 1–3 are the visible rows.
				for ( j = 1; j <= 3; j++)
				{
					tempSymbol = pListReelSets[reelSet].GetHydraSymbolImage( i, j );
					tempVal = tempSymbol.GetIndex();
					if ( tempVal == 13 ) // bonus symbols
					{
						tempHydraSymbolList.Add( tempSymbol );
						tempLineInfo.AddSymbolOfInterest( i, j );
					}
				}
			}
			// With fewer than two bonus symbols no line is added and m_i64BonusWinAmount is left
			// unchanged.
			if ( tempHydraSymbolList.Size() >= 2 )
			{
				tempLineInfo.SetSymbolsInPayline( tempHydraSymbolList );
				tempLineInfo.winningSymbolCount = tempHydraSymbolList.Size();
				
				int [] payLookUpTable = ((DragonRisingMathModel)mathModel).GetHydraSymbolPays( 13 );// feature symval look up for bonus symbol
				// Pay is indexed by count − 1 and scaled by total bet. For example, three symbols
				// use table[2]; with table[2] = 5 and a total bet of 40 that gives 200.
				m_i64BonusWinAmount = payLookUpTable[ tempHydraSymbolList.Size() - 1 ] * (long)GetTotalBetAmount( true );
				// The free-spin win is added on top of the scatter pay.
				m_i64BonusWinAmount += m_i64FreeSpinWinAmount;
				
				pListReelSets.At( GetAppropriateReelSet() ).AddWinningLine( tempLineInfo );
			}
			// Ends the round immediately, so UpdateBonus needs no scatter branch.
			CheckPayoutStatus();
		}
		
		/// <summary>
		/// Step 1 of the trans-in. It plays the intro sound, queues the loop sounds at +4000 ms,
		/// and shows the five-free-games animation until +4000 ms. The dummy wait ends at +3800 ms.
		/// </summary>
		private void InitTransInBonus()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			m_eSubgameState = 1;
			
			// Sets the free-spin win offset for this run.
			SetFreeSpinWinOffset();
			
			assetMap_DR.pSample_aFGPushToStartIntro.Play();
			// Both loop sounds are queued on the SFX dummy at +4000 ms.
			pSprite_Dummy4SFX.QueuePlaySound( timeOffset + 4000, assetMap_DR.pSample_aFGPushToStartLoop, true );
			pSprite_Dummy4SFX.QueuePlaySound( timeOffset + 4000, assetMap_DR.pSample_aFGPushToStartLoopAddOn, false );
			
			pSprite_FiveFG_TransIn.QueueFade( timeOffset, pSprite_FiveFG_TransIn.GetFadeLevel(), 1, 250);
			pSprite_FiveFG_TransIn.QueueStartAnimation( timeOffset );
			pSprite_FiveFG_TransIn.QueueFade( timeOffset + 4000, 1, 0, 500 );
			// The dummy action gates step 2 to 3800 ms from now.
			timeOffset += 3800;
			
			// With insta spins no dummy wait is queued, so the next step doesn't wait on a timer.
			if ( !bInstaSpinsEnabled ) 
			{
				pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 0L );
			}
		}
		/// <summary>
		/// Steps 1→2 show the press-to-start loop. Step 2→3 waits for a mouse button release, or
		/// goes straight on with insta spins. Steps 3→4 play the click animation and 4→0 ends the
		/// round.
		/// </summary>
		private void UpdateTransInBonus()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			
			// Each step runs only once the previous dummy action is complete.
			if ( m_eSubgameState == 1 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				pSprite_PressToStartLoopAnim.QueueFade( timeOffset, 0, 1, 0 );
				pSprite_PressToStartLoopAnim.QueueStartAnimation( timeOffset );
				timeOffset += 250;
				
				if ( !bInstaSpinsEnabled ) 
				{
					pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 250 );
				}
				m_eSubgameState = 2;
			}
			else if ( m_eSubgameState == 2 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Outside insta spins, this step holds until the mouse button is released.
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
				{
					assetMap_DR.pSample_aFGPushToStartOutro2.Play();
					int [] payLookUp = ((DragonRisingMathModel)mathModel).GetHydraSymbolPays( 13 );// feature symval look up for bonus symbol
					// Index 2 is the three-symbol pay in the count − 1 indexing used by
					// InitScatterPayBonus. At a total bet of 40 and a table value of 5, the offset
					// is 200.
					iFreeSpinWinOffset = payLookUp[2] * (long)GetTotalBetAmount( true );
					
					pSprite_TransitionEFX.QueueFade( timeOffset, 0f, 1.0f, 0f );
					pSprite_TransitionEFX.StartAnimation();
					
					assetMap_DR.pSample_FGFireBreathIntro.Play();
					pSprite_PressToStartLoopAnim.QueueFade( timeOffset, 1, 0, 1500);
					pSprite_PressToStartLoopAnim.QueueStopAnimation( timeOffset + 250 );
					((DragonRisingCelebrations)pSlotCelebrationManager).StartFreeSpinMusic();
					
					// No dummy action is queued here, so step 3 runs on the next update.
					m_eSubgameState = 3;
				}
			}
			else if ( m_eSubgameState == 3 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Fades out the looping push-to-start sound over 250 ms.
				pSprite_Dummy4SFX.QueueFadeOutSound(HydraTime.Time, 250, assetMap_DR.pSample_aFGPushToStartLoop, false );
				
				pSprite_PressToStartClickAnim.QueueFade( timeOffset, 0, 1, 0 );
				pSprite_PressToStartClickAnim.QueueStartAnimation( timeOffset );
				pSprite_PressToStartClickAnim.QueueFade( timeOffset + 3000, 1, 0, 500 );
				// The click animation stops at +4250 ms, after its 500 ms fade that starts at
				// +3000 ms.
				pSprite_PressToStartClickAnim.QueueStopAnimation( timeOffset + 3000 + 500 + 750 );
				timeOffset += 1000;
				
				if ( !bInstaSpinsEnabled ) 
				{
					pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 0L );
				}
				m_eSubgameState = 4;
			}
			else if ( m_eSubgameState == 4 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Resets the step counter before ending, so the trans-out can start cleanly from
				// step 5.
				m_eSubgameState = 0;
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Resets the tally, fades out the free-spin music over 500 ms, plays the outro and starts
		/// the tally-in animation. It then enters step 5 without a new dummy wait.
		/// </summary>
		private void InitTransOutBonus()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			
			pAccumulator_FS_Tally.Reset();
			// The music fade runs in parallel with the tally animation.
			pSlotCelebrationManager.StopFreeSpinMusic( 500f );
			assetMap_DR.pSample_FGOutro.Play();

			pSprite_TallyInAnim.QueueFade( timeOffset, 0, 1, 250 );
			pSprite_TallyInAnim.QueueStartAnimation( timeOffset );	
			
			// Step 5 runs as soon as the dummy sprite has no pending actions.
			m_eSubgameState = 5;
		}
		/// <summary>
		/// Refreshes the tally text every frame, then advances steps 5→8. The last step swaps back
		/// to the base reel set and ends the round.
		/// </summary>
		private void UpdateTransOutBonus()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			
			// Shows the accumulator's current value, so the count-up appears while step 6 waits.
			pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies( pAccumulator_FS_Tally.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true ) );
			
			// Step 5 feeds the tally and schedules the font fade.
			if ( m_eSubgameState == 5 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				pSprite_TallyFont.SetText("$0.00");
				pSprite_TallyFont.QueueFade( timeOffset + 1540, 0, 1, 500 );
				
				// The count-up covers the free-spin win plus the trans-in offset over 7000 ms. The
				// += makes it start at now+450. For example, from time T the count starts at
				// T+450, the font fades at T+1540, and the wait ends at T+1990.
				pAccumulator_FS_Tally.Add( m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 7000, timeOffset += 450);
				timeOffset += 1540;
				
				if ( !bInstaSpinsEnabled ) 
				{
					pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 0L );
				}
				m_eSubgameState = 6;
			}
			else if ( m_eSubgameState == 6 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Step 6 swaps the tally-in for the count-up animation and waits 6000 ms.
				pSprite_TallyInAnim.QueueFade( timeOffset, 1, 0, 100 );
				pSprite_TallyCountup.QueueFade( timeOffset, 0, 1, 0 );
				pSprite_TallyCountup.QueueStartAnimation( timeOffset );
				timeOffset += 6000;
				
				if ( !bInstaSpinsEnabled ) 
				{
					pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 0L );
				}
				m_eSubgameState = 7;
			}
			else if ( m_eSubgameState == 7 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Step 7 starts its fades 1500 ms after it runs.
				timeOffset += 1500;
				
				pSprite_TallyCountup.QueueFade( timeOffset, 1, 0, 0 );
				pSprite_TallyCountup.QueueStopAnimation( timeOffset );
				
				pSprite_TallyFont.QueueFade( timeOffset, 1, 0, 250 );
				pSprite_TallyOutAnim.QueueFade( timeOffset, 0, 1, 0 );
				pSprite_TallyOutAnim.QueueStartAnimation( timeOffset );
				
				if ( !bInstaSpinsEnabled ) 
				{
					pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 100 );
				}
				m_eSubgameState = 8;
			}
			else if ( m_eSubgameState == 8 && pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				// Step 8 restores the base reel set and ends the round.
				SwitchActivateSets();			
				CheckPayoutStatus();
				m_eSubgameState = 0;
			}
		}
		
		/// <summary>
		/// Adds one free spin per bonus symbol counted this spin and picks the matching retrigger
		/// animation. The animation shows from +2000 to +6000 ms and stops at +8000 ms; the dummy
		/// wait ends at +5000 ms.
		/// </summary>
		private void InitRetriggerBonus()
		{
			float timeOffset = PhantomUtil.PhantomGetTimeMS();
			timeOffset += 2000;
			
			// The count comes from HandlePossibilityOfBonusSymbolLanding during the free spin.
			AdjustNumberOfFreeSpins( m_nBonusTriggerSoundsPlayed, true );
			
			// Replaces the sprite drawn by RenderGameOverlay with the variant for this count.
			pSprite_Retrigger = assetMap_DR.GetRetriggerAnimation( m_nBonusTriggerSoundsPlayed );
			pSprite_Retrigger.QueueFade( timeOffset, 0, 1, 250 );
			pSprite_Retrigger.QueueStartAnimation( timeOffset );

			pSprite_Retrigger.QueuePlaySound( timeOffset, assetMap_DR.pSample_ExtraFG );
			
			// The fade-out starts 4000 ms after the fade-in.
			pSprite_Retrigger.QueueFade( timeOffset + 4000, 1, 0, 250 );
			pSprite_Retrigger.QueueStopAnimation( timeOffset + 6000 );
			// The dummy wait ends 3000 ms after the fade-in, before the animation leaves.
			timeOffset += 3000;
			
			if ( !bInstaSpinsEnabled ) 
			{
				pSprite_Dummy4Bonuses.QueueDummyAction( timeOffset, 0L );
			}
		}
		
		/// <summary>
		/// Ends the retrigger once its dummy wait is done.
		/// </summary>
		private void UpdateRetriggerBonus()
		{
			if ( pSprite_Dummy4Bonuses.ActionsComplete() )
			{
				CheckPayoutStatus();
			}
		
		}
		
		/// <summary>
		/// Draws the background before the base layers, so it sits underneath them.
		/// </summary>
		protected override void RenderGameLayers()
		{
			pSprite_ReelPlateBackground.Update();
			pSprite_ReelPlateBackground.Draw();
			
			// Base layers come after the background.
			base.RenderGameLayers();
		}
		
		/// <summary>
		/// Ticks the two dummy sprites first, so bonus steps checking ActionsComplete see
		/// up-to-date queues.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			
			// Update all our timing and action queues
			pSprite_Dummy4Bonuses.Update();
			// The SFX dummy must be updated for its queued sounds to play.
			pSprite_Dummy4SFX.Update();
			
			// Draws the game layers, including the background, during bonus rounds.
			RenderGameLayers();
		}
		
		/// <summary>
		/// Draws the bonus trigger animations clipped to rect 11, after the base overlay.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if(pList_BonusTriggerAnims != null)
			{
				// The clip applies only to these animations and is removed afterward.
				DrawUtils.SetClipRect( pRect_HorizontalClipRectForBonusTriggers );
				for( int i = 0; i < pList_BonusTriggerAnims.Size(); i ++ )
				{
					pList_BonusTriggerAnims.At( i ).Update();
					pList_BonusTriggerAnims.At( i ).Draw();
					
				}
				// Unsetting the clip keeps later drawing unclipped.
				DrawUtils.UnSetClipRect();
			}
		}
		
		/// <summary>
		/// Draw order sets stacking: precognition, free-spin intro, tally, retrigger, jackpot and
		/// big win, then the reel plate while help is open, then the envelope sprites on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// Accumulator
			pAccumulator_FS_Tally.Update();
			
			// Precogs
			pSprite_PrecogDarkness.Update();
			pSprite_PrecogDarkness.Draw();
			pSprite_PrecogAnim.Update();
			pSprite_PrecogAnim.Draw();

			// FG Triggered
			pSprite_FiveFG_TransIn.Update();
			pSprite_FiveFG_TransIn.Draw();

			pSprite_PressToStartLoopAnim.Update();
			pSprite_PressToStartLoopAnim.Draw();

			pSprite_PressToStartClickAnim.Update();
			pSprite_PressToStartClickAnim.Draw();

			pSprite_TallyInAnim.Update();
			pSprite_TallyInAnim.Draw();

			pSprite_TallyOutAnim.Update();
			pSprite_TallyOutAnim.Draw();

			pSprite_TallyCountup.Update();
			pSprite_TallyCountup.Draw();

			pSprite_TallyFont.Update();
			pSprite_TallyFont.Draw();

			// Always updated and drawn; its fades keep it hidden between retriggers.
			pSprite_Retrigger.Update();
			pSprite_Retrigger.Draw();

			pSprite_Jackpot.Update();
			pSprite_Jackpot.Draw();

			pSprite_BigWin.Update();
			pSprite_BigWin.Draw();
			
			// The reel plate is drawn over the overlay only while paycharts are open.
			if ( bHelpPagesOpen )
			{
				spriteReelPlate.Update();
				spriteReelPlate.Draw();
			}
			
			// Envelope sprites are drawn last, above everything else here.
			assetMap_DR.RedEnvelopeSpriteManager.DrawManagedSprites();
		}
		
		/// <summary>
		/// When the displayed winning line changes, first resets the scatter and wild symbols of
		/// the previous line to blank animations. It then gives the scatter, wild and bonus symbols
		/// of the current line their win animations.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			
			SlotEventShowWinningLine winningline =(SlotEventShowWinningLine) e;
			
			// The per-position animation arrays are indexed by a symbol's place in the line, so
			// each needs at least winningSymbolCount entries.
			WinningLineInfo tempSymbolInfoObject		= winningline.winningLines.At( winningline.currentShowingIndex );
			
			// fixes celebration of multiple scatters
			WinningLineInfo tempSymbolInfoObjectPrevious       = winningline.winningLines.At( winningline.currentShowingIndex - 1 < 0 ? winningline.winningLines.Size() - 1 : winningline.currentShowingIndex - 1 );
			
			int i;
			PhantomArrayList<HydraSymbol> tempSymbols	= tempSymbolInfoObject.GetSymbolsInPayline();
			PhantomArrayList<HydraSymbol> tempSymbolsPrevious = tempSymbolInfoObjectPrevious.GetSymbolsInPayline();
			// Resets scatters and wilds from the previous line before the new one animates.
			for (i = 0; i < tempSymbolInfoObjectPrevious.winningSymbolCount; i++)
			{
				int symbol = tempSymbolInfoObjectPrevious.GetSymbolsInPayline().At( i ).GetIndex();
				if (symbol == 12 )
				{
					HydraSymbol singleSymbol = tempSymbolsPrevious.At( i );
					singleSymbol.ClearListOfAECompsAsSymbolsAnimations();

					assetMap_DR.pSprites_ScatterSymbol_Sparkles[i].ClearActionsQueue();
					
					singleSymbol.SetSymbolAsDirty();
					singleSymbol.SetAECompAsSymbolAnimation( assetMap_DR.pAEComps_ScatterSymbolBlank[i] );
					singleSymbol.Update();
					KillParticleSprites();
					assetMap_DR.pSprites_ScatterSymbol_Sparkles[i].Update();
					singleSymbol.Update();
				}
				if (symbol == 0 )
				{
					HydraSymbol singleSymbol = tempSymbolsPrevious.At( i );
					singleSymbol.ClearListOfAECompsAsSymbolsAnimations();
					singleSymbol.SetSymbolAsDirty();
					singleSymbol.SetAECompAsSymbolAnimation( assetMap_DR.pAEComps_WildSymbolAnimsBlank[i] );
					singleSymbol.Update();
					KillParticleSprites();
					singleSymbol.Update();
				}
			}
			// Assigns fresh win animations for the current line by position.
			for ( i = 0; i < tempSymbolInfoObject.winningSymbolCount; i ++ )
			{				
				int symbol = tempSymbolInfoObject.GetSymbolsInPayline().At( i ).GetIndex();
				
				if (symbol == 12 )
				{
					HydraSymbol singleSymbol = tempSymbols.At( i ); 
					singleSymbol.ClearListOfAECompsAsSymbolsAnimations();
					singleSymbol.SetSymbolAsDirty();
					singleSymbol.SetAECompAsSymbolAnimation( assetMap_DR.pAEComps_ScatterSymbolAnims[i] );
					singleSymbol.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
				}
				
				if (symbol == 0 )
				{
					HydraSymbol singleSymbol = tempSymbols.At( i ); 
					singleSymbol.ClearListOfAECompsAsSymbolsAnimations();
					singleSymbol.Update();
					singleSymbol.SetSymbolAsDirty();
					singleSymbol.SetAECompAsSymbolAnimation( assetMap_DR.pAEComps_WildSymbolAnims[i] );
					singleSymbol.Update();
					singleSymbol.Update();
					singleSymbol.GetAECompSymbolAnimations().At( 0 ).QueueStartAnimation( HydraTime.Time + 50);
				}
				
				// Showing a bonus line clears the landing animations so they don't draw over the
				// symbol's own animation.
				if (symbol == 13 )
				{
					pList_BonusTriggerAnims.Clear();
					HydraSymbol singleSymbol = tempSymbols.At( i ); 
					singleSymbol.ClearListOfAECompsAsSymbolsAnimations();
					singleSymbol.SetSymbolAsDirty();
					singleSymbol.SetAECompAsSymbolAnimation( assetMap_DR.pAEComps_BonusSymbolAnims[i] );
					singleSymbol.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
				}
			}
		}
		
		/// <summary>
		/// Stops and kills all nine scatter sparkle sprites; pSprites_ScatterSymbol_Sparkles needs
		/// at least nine entries.
		/// </summary>
		private void KillParticleSprites()
		{
			for( int i = 0; i < 9; i ++ )
			{
				assetMap_DR.pSprites_ScatterSymbol_Sparkles[i].StopAnimation();
				assetMap_DR.pSprites_ScatterSymbol_Sparkles[i].KillParticles();
			}
		}

		/// <summary>
		/// Plays the click sound and marks help open, so RenderGameOverlay draws the reel plate.
		/// </summary>
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			assetMap_HydraBase.pSample_ButtonClick.Play();
			bHelpPagesOpen = true;
		}
		
		/// <summary>
		/// Closing help stops the reel plate overlay.
		/// </summary>
		public override void HandleReturnToGamePaychart( SlotEvent e )
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
			bHelpPagesOpen = false;
		}
		
		public override void HandleNextPaychart( SlotEvent e )
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart( SlotEvent e )
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/// <summary>
		/// Scatter pays are computed with the feature bet included.
		/// </summary>
		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}
		
		/// <summary>
		/// Mirrors the cheat flag onto the math model after the base toggle.
		/// </summary>
		public override void HandleToggleCheating(SlotEvent e)
		{	
			base.HandleToggleCheating(e);

			// The null check covers a toggle before InitMathModel has run.
			if (mathModel != null) {
				((DragonRisingMathModel) mathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
			}
		}
	}
}
