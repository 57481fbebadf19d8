/*
 * Runs the Winning Times slot, five reels and twenty lines, on top of HydraReelSlotGame. The init
 * overrides build the asset map from the "WinningTimes.unity3d" bundle, the math model, ten
 * symbols with three multiplying wilds and mixed-pay groups, and one reel set whose reels are
 * stopped one after another as each lands. Each shown winning line moves a highlight onto every
 * winning symbol, clones that symbol into an animated sprite drawn in the payline overlay, and
 * shows the line's win on the first symbol. Spin, payout and storyboard events drive the sounds,
 * and each storyboard start picks one of four reel-spin loops.
 */
using System.Collections.Generic;
using UnityEngine;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] 
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WinningTimesSlotGame : HydraReelSlotGame
	{
		//sprites:
		private PhantomSprite[]	pSpriteArray_ReelFrames;
		
		//random stuff:
		protected HydraRandomWithoutRepeat rwor_reelSpinSelector;
		
		/// <summary>
		/// Created in InitAssetBundles. The other init methods read it, so that method must run
		/// first.
		/// </summary>
		protected WinningTimesAssetMap	pAssetMap_WinningTimes;
		
		//symbols:
		protected HydraSymbol[] pSymbols_Main;
		
		//coords:
		protected PhantomArrayList< PhantomRect > pList_WinningTimesCoords;
		
		/// <summary>
		/// Index into pSample_ReelSpins. It stays -1 until StartStoryboardMusic sets it, and
		/// StopStoryboardMusic relies on that having happened.
		/// </summary>
		protected int iCurrentReelSpin = -1;
		
		/// <summary>
		/// Eighteen countup durations, given to the celebration manager with no win thresholds. The
		/// values repeat in pairs and triples.
		/// </summary>
		protected float[] fCountupDurations = new float[]
				{	0,		0,
					300, 	300,
					700,	700,
					12500,	12500,
					18000, 	18000,
					26500,	26500,	26500,
					32000,	32000,	32000,
					40057,	40057	};
		
		/// <summary>
		/// Never drawn. It only queues sample plays and stops, and it is updated each frame in
		/// UpdateGameLayers.
		/// </summary>
		private PhantomSprite pSprite_Sounds;
		/// <summary>
		/// One highlight per reel, five in all, assigned to winning symbols by position in the
		/// line.
		/// </summary>
		private PhantomSprite[] pWinningSymbolChargers;
		/// <summary>
		/// The current line's win amount. It is drawn in the game overlay and hidden by
		/// ResetPaylineInfo.
		/// </summary>
		private PhantomSprite pWinAmountText;
		
		public WinningTimesSlotGame()
		{
		}
		
        public override bool CollectablesEnabled()
        {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Collectables run on reel set 0 with a count of 15 spins; fixedReelIndex is passed as
            // -1.
            const int MAIN_SLOT_REEL_SET_INDEX = 0;

            const int NUM_SPINS_TILL_COLLECTABLES_END_ON_REEL = 15;
            const int fixedReelIndex = -1;
            collectableInfo.SetReelSetInfo(MAIN_SLOT_REEL_SET_INDEX, NUM_SPINS_TILL_COLLECTABLES_END_ON_REEL, fixedReelIndex);
        }

		protected override void UpdateGameLayers()
		{
			base.UpdateGameLayers();
			
			// Both sprites are created in InitPhantomSprites, which must run before the first
			// update.
			pSprite_Sounds.Update();
			pWinAmountText.Update();
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// Drawn here, over the game, rather than in the payline layers.
			pWinAmountText.Draw(); //not by default.
		}
		
		public override void InitAssetBundles( Dictionary< string, PhantomAssetBundle > pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			
			// The dictionary indexer throws KeyNotFoundException if the bundle is not stored under
			// this exact name.
			pAssetMap_WinningTimes = new WinningTimesAssetMap( pLoadedBundles[ "WinningTimes.unity3d" ], stageWidth, stageHeight );
		}
		
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			//main:
			HydraSymbol pHydraSymbol_Temp;
			// All symbols share the width and height of COORDS_SymbolSize.
			PhantomRect spriteRect_Symbols = pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_SymbolSize );
			
			pSymbols_Main = new HydraSymbol[ WinningTimesSlotEnums.SYMBOL_COUNT ];
			for( int iCurrentSymbol = 0; iCurrentSymbol < pSymbols_Main.Length; iCurrentSymbol++ )
			{
				// Symbols 0–4 get a null static composition from the asset map; they receive AE
				// animations below instead.
				pHydraSymbol_Temp = new HydraSymbol( iCurrentSymbol,
													pAssetMap_WinningTimes.pAnimTileMap_MainStaticSymbols[ iCurrentSymbol ],
													spriteRect_Symbols.w,
													spriteRect_Symbols.h );
				// Needs mathModel, so InitMathModel must already have run.
				pHydraSymbol_Temp.SetSymbolPay( mathModel.GetHydraSymbolPays( iCurrentSymbol ) );
				
				pSymbols_Main[ iCurrentSymbol ] = pHydraSymbol_Temp;
			}
			
			//wilds:
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_TWO_X ].SetWildBehavior( true, true );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_THREE_X ].SetWildBehavior( true, true );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_FIVE_X ].SetWildBehavior( true, true );
			
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_TWO_X ].SetPaylineMultiplierBehavior( 2, true );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_THREE_X ].SetPaylineMultiplierBehavior( 3, true );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_FIVE_X ].SetPaylineMultiplierBehavior( 5, true );
			
			//animations:
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_TWO_X ].SetAECompAsSymbolAnimation( pAssetMap_WinningTimes.pAEComp_SymbolWildAAECompData );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_THREE_X ].SetAECompAsSymbolAnimation( pAssetMap_WinningTimes.pAEComp_SymbolWildBAECompData );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_WILD_FIVE_X ].SetAECompAsSymbolAnimation( pAssetMap_WinningTimes.pAEComp_SymbolWildCAECompData );
			
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_A ].SetAECompAsSymbolAnimation( pAssetMap_WinningTimes.pAEComp_SymbolAAECompData );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_B ].SetAECompAsSymbolAnimation( pAssetMap_WinningTimes.pAEComp_SymbolBAECompData );
			
			//two seven combos:
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_A ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_B );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_B ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_A );
			
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_E ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_F );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_E ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_G );
			
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_F ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_E );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_F ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_G );
			
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_G ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_E );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_G ].AddAnyPaySymbol( WinningTimesSlotEnums.SYMBOL_F );
			
			// The cast needs mathModel to be the WinningTimesMathModel created in InitMathModel.
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_A ].SetAnySymbolPay( ((WinningTimesMathModel)mathModel).GetSevensMixedPay() );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_B ].SetAnySymbolPay( ((WinningTimesMathModel)mathModel).GetSevensMixedPay() );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_E ].SetAnySymbolPay( ((WinningTimesMathModel)mathModel).GetBarsMixedPay() );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_F ].SetAnySymbolPay( ((WinningTimesMathModel)mathModel).GetBarsMixedPay() );
			pSymbols_Main[ WinningTimesSlotEnums.SYMBOL_G ].SetAnySymbolPay( ((WinningTimesMathModel)mathModel).GetBarsMixedPay() );
		}
		
		protected override void InitReelSets()
		{
			// Builds reel set 0 from pSymbols_Main, the payline data from InitPaylineConfigData
			// and the main reel probabilities of the math model.
			base.InitReelSets();
			
			//main game reels:
			InitReelSet( WinningTimesSlotEnums.REELSET_MAIN, 
						m_iBetPerLine, 
						pSymbols_Main, 
						pPaylineConfigData.GetPaylineShapes(), 
						pPaylineConfigData.GetPaylineColors(), 
						((HydraPhantomMathModel)mathModel).GetReelProbsForSet( WinningTimesSlotEnums.REELSET_MAIN ) );
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// spriteReelPlate is inherited. The frames come from the asset map at coords 1–5.
			spriteReelPlate = pAssetMap_WinningTimes.GetReelPlateSprite();
			pSpriteArray_ReelFrames = pAssetMap_WinningTimes.GetReelFrames();
			
			pSprite_Sounds = new PhantomSprite();
			
			// Created here, so HandleSpinStarted and the overlay layers depend on this having run.
			pList_Winners = new List< PhantomSprite >();
			
			pWinAmountText = new PhantomSprite(); //not used by default
			pWinAmountText.CreateFromText( "", pAssetMap_WinningTimes.pFont_PayFont );
			// The text is limited to one symbol's width, because it is drawn over the first
			// winning symbol.
			pWinAmountText.SetDrawWithinWidth( pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_SymbolSize ).w );
			
			pWinningSymbolChargers = new PhantomSprite[ WinningTimesSlotEnums.REEL_SET_NUMREELS ];
			for( int i = 0; i < pWinningSymbolChargers.Length; i++ )
			{
				// All five highlights share one texture and are recoloured for each line.
				pWinningSymbolChargers[ i ] = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_WinningTimes.pTexture_Highlight, new PhantomPoint( 0.5f, 0.5f ), 0 );
			}
		}
		
		protected override void InitReelSet( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs  )
		{
			base.InitReelSet( reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			
			HydraReelSet pReelSet = new HydraReelSet( ShowAsCash );
			
			// Paylines are drawn with the base asset map's drawable at a thickness of 9.
			HydraPaylineRendererHD pPaylines = new HydraPaylineRendererHD( assetMap_HydraBase.paylineDrawable, null );
			pPaylines.SetPaylineThickness( 9 );
			
			// Landing events come back to HandleReelLandedEvent, which stops the next reel in
			// turn.
			pReelSet.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
			pReelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
			pReelSet.AttachPaylineRenderer( pPaylines );
			pReelSet.AttachPaylineShapes( paylines );
			pReelSet.AttachPaylineColors( paylineColors );
			
			pReelSet.SetReelSetID( reelSetID );
			pReelSet.SetBetPerLine( betPerLine );
			pReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			pReelSet.SetUseConstantPaylineCycleRate( false );
			
			// Reel i gets its probabilities from reelProbs[i] and its rect from GetRectForReel, so
			// reelProbs needs at least five rows.
			for( int iCurrentReel = 0; iCurrentReel < WinningTimesSlotEnums.REEL_SET_NUMREELS; iCurrentReel++ )
			{
				HydraSlotReel pNewReel = new HydraSlotReel( iCurrentReel,
															symbols,
															reelProbs[ iCurrentReel ],
															3,
															GetRectForReel( iCurrentReel ), true );
				
				pNewReel.SetBounceEnabled( true );
				pNewReel.SetReelStopSound( pAssetMap_WinningTimes.pSample_reelstop );
				pNewReel.SetStandardReelSpinSpeed( 0.0045f );
				pNewReel.SetUseDirectSymbolSizeOption( true );
				
				pNewReel.fBouncePixelsPerSecond = 0.00006f;
				pNewReel.SetBounceHeight( 0.0375f, 0.034722224f, 0.020833334f );
				
				pReelSet.Add( pNewReel );
			}
			
			// Init runs only after all five reels have been added.
			pReelSet.Init();
			pReelSet.SetDoBroadcastLineInfo( true );
			// HandleReelLandedEvent looks sets up by reelSetID, so this set's position in
			// pListReelSets must equal its ID.
			pListReelSets.Add( pReelSet );
		}
		
		public PhantomRect GetRectForReel( int reelID )
		{
			// Reels 0–4 map to COORDS_ReelHack1–5 (11–15); for example, reel 2 gives coord 13. Any
			// other ID falls back to ReelHack5.
			switch( reelID )
			{
				case 0:
					return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack1 );
				case 1:
					return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack2 );
				case 2:
					return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack3 );
				case 3:
					return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack4 );
				case 4:
					return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack5 );
			}
			
			return pAssetMap_WinningTimes.pCoordLoader_WinningTimes.GetRect( WinningTimesSlotEnums.COORDS_ReelHack5 );
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// Replaces the model set by base. The loader must be attached before InitMathVars
			// reads the keys registered in the WinningTimesMathModel constructor.
			mathModel = new WinningTimesMathModel();
			mathModel.SetMathLoader( pAssetMap_WinningTimes.pMathLoader_WinningTimes );
			
			mathModel.InitMathVars();
		}
		
		protected override void InitPaylineConfigData()
		{
			// Does not call base; the payline shapes and colours used by InitReelSets come only
			// from this text asset.
			pPaylineConfigData = new PaylineConfigData( pAssetMap_WinningTimes.GetTextAssetData( "WinningTimesPaylineData" ) );
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// Both the bet line count and the drawn line count are fixed at 20.
			m_iPaylinesBetCount = 20; //20 paylines
			m_iNumberOfPaylines = 20; //20 paylines
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// Picks loop indexes given the bounds 0 and the loop count, which is 4. The returned
			// index goes straight into pSample_ReelSpins.
			rwor_reelSpinSelector = new HydraRandomWithoutRepeat( 0, pAssetMap_WinningTimes.pSample_ReelSpins.Length );
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			pSlotCelebrationManager = new HydraSlotCelebrations( ShowAsCash );
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations( null, fCountupDurations ); //we don't have big win thresholds
		}
		
		public override void HandleReelLandedEvent( int reelSetID, int reelID )
		{
			base.HandleReelLandedEvent( reelSetID, reelID );
			
			// When reel n lands, reel n + 1 is told to stop with the argument 30. For example,
			// reel 2 landing stops reel 3. Reel 4 is last, so nothing follows it.
			if( reelID + 1 < WinningTimesSlotEnums.REEL_SET_NUMREELS )
			{
				pListReelSets.At( reelSetID ).StopReel( reelID + 1, 30 );
			}
			
			// Each landing queues the reel-stop sample at the current time.
			pSprite_Sounds.QueuePlaySound( PhantomUtil.PhantomGetTimeMS(), pAssetMap_WinningTimes.pSample_reelstop );
		}
		
		public override void UpdatePreSymbolLayer()
		{
			base.UpdatePreSymbolLayer();
			
			// Frames and highlights are updated and drawn in the pre-symbol layer.
			foreach( PhantomSprite reelFrame in pSpriteArray_ReelFrames )
			{
				reelFrame.Update();
			}
			
			foreach( PhantomSprite winSymbolCharger in pWinningSymbolChargers )
			{
				winSymbolCharger.Update();
			}
		}
		
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			
			foreach( PhantomSprite reelFrame in pSpriteArray_ReelFrames )
			{
				reelFrame.Draw();
			}
			
			foreach( PhantomSprite winSymbolCharger in pWinningSymbolChargers )
			{
				winSymbolCharger.Draw();
			}
		}
		
		public override void UpdatePaylineOverlayLayer()
		{
			base.UpdatePaylineOverlayLayer();
			
			//temp skip code
            if (PhantomGame.CONFIG_IsCheatingEnabled && PhantomUtil.IsMouseButtonDown())
            {
            	for( int i = 0; i < pListReelSets.Size(); i++ )
				{
                	pListReelSets.At( i ).ClearWinningLines();
                	pListReelSets.At( i ).EndPaylineCycle();
                }
                
                foreach( PhantomSprite winSymbolCharger in pWinningSymbolChargers )
				{
                	winSymbolCharger.SetFadeLevel( 0 );
                }
                
                pList_Winners.Clear();
			}
			
			if( pList_Winners.Count > 0 )
			{
				foreach( PhantomSprite winningSymbol in pList_Winners )
				{
					winningSymbol.Update();
				}
			}
		}
		
		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
			
			if( pList_Winners.Count > 0 )
			{
				foreach( PhantomSprite winningSymbol in pList_Winners )
				{
					winningSymbol.Draw();
				}
			}
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			// The paychart glass covers the whole rect from 0 to 1.
			m_pPaychartObject.SetPayglassDrawRect( new PhantomRect( 0, 0, 1, 1 ) );
			m_pPaychartObject.SetPaychartOpenSound( assetMap_HydraBase.pSample_ButtonClick );
			
			// Adds four pages, matching the four entries of the asset map's pay chart array.
			for( int i = 0; i < 4; i++ )
			{
				m_pPaychartObject.AddPaychartPageSprite( pAssetMap_WinningTimes.GetPayChartPage( i ) );
			}
		}

		/// <summary>
		/// Counts the shown lines that have had the Mult sound check since the last spin start.
		/// HandleSpinStarted resets it.
		/// </summary>
		int iWinningLinesPlayed;
		
		/// <summary>
		/// Animated copies of the current line's winning symbols. They are rebuilt for each shown
		/// line and emptied when a spin starts.
		/// </summary>
		private List< PhantomSprite > pList_Winners;
		
        public override void StartStoryboardMusic(float fFadeInTime)
        {
        	base.StartStoryboardMusic( fFadeInTime );
        	
        	// The chosen index is kept so that StopStoryboardMusic stops the same loop.
        	iCurrentReelSpin = rwor_reelSpinSelector.GetNextIndex();
        	pAssetMap_WinningTimes.pSample_ReelSpins[ iCurrentReelSpin ].Loop();
        }
        
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
        	base.StopStoryboardMusic( fFadeOutTime );
        	
        	pAssetMap_WinningTimes.pSample_ReelSpins[ iCurrentReelSpin ].Stop();
        }
        
        protected override void HandleShowWinningLine( SlotEvent e )
		{
			base.HandleShowWinningLine( e );
			
            // Expects e to be a SlotEventShowWinningLine; currentShowingIndex picks the line being
            // shown.
            SlotEventShowWinningLine showWinningLineEvent = e as SlotEventShowWinningLine;
            
            int iWinningLines = showWinningLineEvent.winningLines.Size();
            
			WinningLineInfo winningLine_temp = showWinningLineEvent.winningLines.At( showWinningLineEvent.currentShowingIndex );
			
			// Clears the previous line's winner sprites, highlights and text before building the
			// new line.
			pList_Winners.Clear();
			ResetPaylineInfo();
			
			// Every highlight fade and the Mult sound share this one start time, 150 ms from now.
			float fAnimTime = PhantomUtil.PhantomGetTimeMS() + 150; //150ish miliseconds to time everything. So setting it to a fixed value for simplicity
			PhantomArrayList< HydraSymbol > pWinSymbols = winningLine_temp.GetSymbolsInPayline();
			
			// Symbol i of the line uses highlight i, so winningSymbolCount must not exceed the
			// five highlights.
			for( int i = 0; i < winningLine_temp.winningSymbolCount; i++ )
			{
               	pWinningSymbolChargers[ i ].SetMidPosition( pWinSymbols.At(i).GetMidPosition() );
               	pWinningSymbolChargers[ i ].QueueFade( fAnimTime, 0, 1, 0 );
               	
               	pWinningSymbolChargers[ i ].SetColor( winningLine_temp.payboxColor );
               	
            	HydraSymbol pSwap = pWinSymbols.At(i).Clone( false );
            	
                PhantomSprite pNew = new PhantomSprite();
                
                // Symbols that have an AE animation, such as the wilds, A and B, get a clone of
                // their first AE composition. All others use their static composition.
                if( pSwap.GetAECompSymbolAnimations().Size() > 0 )
                {
					pNew.CreateFromAnimatingAEComposition( pSwap.GetAECompSymbolAnimations().At( 0 ).GetAEComp().Clone() );
                }
                else
                {
					pNew.CreateFromAnimatingComposition( pSwap.GetAnimatingComposition() );
                }
                
                pNew.SetMidPosition( pSwap.GetMidPosition() );
                pNew.StartAnimation();
                pNew.SetFadeLevel( 1 );
                
                pList_Winners.Add( pNew );
			}
			
            // The Mult sound for a line with a paying wild is queued only during the first Size
            // shows after a spin. For example, with 3 winning lines, shows 1 to 3 pass while the
            // counter is 0 to 2, and later repeats of the cycle stay silent.
            if (iWinningLinesPlayed <= showWinningLineEvent.winningLines.Size() - 1)
            {
                if(winningLine_temp.ContainsAPayingWildSymbol())
                    pSprite_Sounds.QueuePlaySound(fAnimTime, pAssetMap_WinningTimes.pSample_Mult);
                iWinningLinesPlayed++;
            }

            // creditsWon is formatted as pennies, and the test of bet per line ≥ 100 is passed as
            // one of the flags.
            pWinAmountText.SetText( HydraUtil.GetFormattedNumberStringFromPennies( winningLine_temp.creditsWon, true, ( m_iBetPerLine >= 100 ), false, 1, ShowAsCash ) );
			pWinAmountText.SetMidPosition( pWinSymbols.At( 0 ).GetMidPosition() );
			pWinAmountText.SetFadeLevel( 1 );
		}
		
		/// <summary>
		/// Called for every shown line and at the end of payline cycling.
		/// </summary>
		private void ResetPaylineInfo()
		{
			// Clears queued actions before fading to 0, so a fade queued for an earlier line
			// cannot show a highlight again.
			pWinAmountText.SetFadeLevel( 0 );
			
			for( int i = 0; i < pWinningSymbolChargers.Length; i++ )
			{
               	pWinningSymbolChargers[ i ].ClearActionsQueue();
               	pWinningSymbolChargers[ i ].SetFadeLevel( 0 );
			}
		}
		
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			
			ResetPaylineInfo();
		}
		
		public override void HandleNextPaychart( SlotEvent e )
		{
			// Paychart navigation only plays the click sound; base is not called.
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
		
		public override void HandleSpinStarted( SlotEvent e )
		{
			// The counter and winner sprites are reset before base handles the spin.
			iWinningLinesPlayed = 0;
			
			pList_Winners.Clear();
			
			base.HandleSpinStarted( e );
			
			// Stops any Mult sound left over from the last spin, then queues the maxcoin sample at
			// time 0.
			pAssetMap_WinningTimes.pSample_Mult.Stop();
			
            pSprite_Sounds.QueuePlaySound( 0, pAssetMap_WinningTimes.pSample_maxcoin );
		}
		
		public override void AddSlotEventListeners()
		{
        	base.AddSlotEventListeners();
            
            // Both payout events go to HandleSlotEvent, and RemoveSlotEventListeners must remove
            // the same pair.
            SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent );
            SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.START_PAYOUTS, HandleSlotEvent );
		}
		
		public override void RemoveSlotEventListeners()
		{
            base.RemoveSlotEventListeners();
            
            SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent );
            SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.START_PAYOUTS, HandleSlotEvent );
		}
		
		public override void HandleSlotEvent( SlotEvent e )
		{
			base.HandleSlotEvent( e );
			
			// When a payout starts, the credit sample plays. When it finishes, the credit sample
			// stops and credit-end plays.
			if( e.eventType == SlotEventTypes.FINISHED_PAYOUT )
			{
				pSprite_Sounds.QueueStopSound( 0, pAssetMap_WinningTimes.pSample_credit );
				
	            pSprite_Sounds.QueuePlaySound( 0, pAssetMap_WinningTimes.pSample_credit_end );
			}
			else if( e.eventType == SlotEventTypes.START_PAYOUTS )
			{
	        	pSprite_Sounds.QueuePlaySound( 0, pAssetMap_WinningTimes.pSample_credit );
			}
		}
		
		public override PhantomSample GetIntroMusic()
		{
			// The outro sample is returned as the intro music.
			return pAssetMap_WinningTimes.pSample_outro;
		}
	}
}
