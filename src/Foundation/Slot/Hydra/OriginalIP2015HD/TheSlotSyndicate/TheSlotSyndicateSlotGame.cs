namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSlotSyndicate
{
#if UNITY_IOS
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]	
#endif
	public class TheSlotSyndicateSlotGame : OriginalIPSlotGame2015HD
	{	
		private TheSlotSyndicateAssetMap _assetMap_Game;
		
		private HydraSymbol[][] _symbols_Game = new HydraSymbol[2][];
		
		private PhantomSprite _sprite_BG_ReelPlate;
		
		private PhantomSprite _sprite_IntroMovie;
		private PhantomSprite _sprite_BG_ReelFrame;
		
		private PhantomSprite _sprite_ReplicatingWildsTransIn;
		private PhantomSprite _sprite_ReplicatingWilds;
		private PhantomSprite _sprite_ReplicatingWildsTransOut;
		private PhantomSprite _sprite_ReplicatingWildsLanding;
		
		private PhantomArrayList<HydraSymbol> _symbols_ReplicationSymbols;
		private PhantomArrayList<SlotSymbolPosition> _positions_ReplicationPositions;
		private PhantomSprite[][] _sprites_ReplicationBulletHoles;
		
		private PhantomSprite[]	_sprites_BonusSymbolLandings;
		private PhantomSprite[] _sprites_BonusSymbolTriggers;
		
		private PhantomSprite _sprite_BonusSymbolTriggerRedLights;
		
		private int _iCurrentHighestWinningSymbolID = -1;
		private int _iCurrentNumberOfLandedBonusSymbols = 0;
		private int _iCurrentMaxNumberOfSymbolsToReplace = 0;
		private int _iCurrentSymbolsIDToReplace = 0;
		
		private bool _bHasRetriggered = false;
		private bool _bHasSkippedReplicatingWilds = false;
		
		private readonly int[] _iBGReelRectCoordsIDs = {13,
														12,
														11,
														10,
														9};
														
		private readonly int[] _iFGReelRectCoordsIDs = {5,
														4, 
														3,
														2,
														1};		
		
		private PhantomSprite[] _sprites_ASymbolPays;
		private PhantomSprite[] _sprites_BonusTriggerSoundEFX;
		
		private PhantomSprite _sprite_ReplicatingWildsTransInTimer;
		private PhantomSprite _sprite_ReplicatingWildsTimer;
		private PhantomSprite _sprite_ReplicatingWildsTransOutTimer;
		
		private PhantomSprite _sprite_FreeSpinsTransInTimer;
		private PhantomSprite _sprite_FreeSpinsTransOutTimer;
		private PhantomSprite _sprite_FreeSpinsRetriggerTimer;
		
		private PhantomSprite _sprite_Anticipation;
		
		private PhantomSprite _sprite_FG_ReelPlate;
		private PhantomSprite _sprite_FG_ReelFrame;
		
		private PhantomSprite _sprite_FreeSpinsTransInEnter;
		private PhantomSprite _sprite_FreeSpinsTransInIdle;
		private PhantomSprite _sprite_FreeSpinsTransInExit;
		private PhantomSprite _sprite_FreeSpinsTransOutEnter;
		private PhantomSprite _sprite_FreeSpinsTransOutIdle;
		private PhantomSprite _sprite_FreeSpinsTransOutExit;
		private PhantomSprite _sprite_FreeSpinsTransOutMoney;
		private PhantomSprite _sprite_FreeSpinsRetrigger;
		private PhantomSprite[] _sprites_FreeSpinsRetriggerBreakingGlassParticles;
		
		private float fReelSetChangeTime = 0f;
		
		private System.Collections.Generic.List<PhantomSample>	_samples_Pool;
		
		private bool _bMathHasSwitchedToFSReelSet;
		private bool _bMathHasSwitchedToMainReelSet;
		
		private bool _bShouldUpdateIntro = true;
		
		public TheSlotSyndicateSlotGame()
		{
			
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			_sprite_BG_ReelPlate = _assetMap_Game.CreateSpriteBGBackground(_assetMap_Game.Coords.GetMidPoint(16));
			
			_sprite_IntroMovie = _assetMap_Game.CreateSpriteIntroMovie(_assetMap_Game.Coords.GetMidPoint(16));
			_sprite_BG_ReelFrame = _assetMap_Game.CreateSpriteBGReelFrame(_assetMap_Game.Coords.GetMidPoint(0));
			
			_sprite_ReplicatingWildsTransIn = _assetMap_Game.CreateSpriteReplicatingWildsTransIn(GetReelPlateDrawRect().Center());
			_sprite_ReplicatingWilds = _assetMap_Game.CreateSpriteReplicatingWildsLoop(GetReelPlateDrawRect().Center());
			_sprite_ReplicatingWildsTransOut = _assetMap_Game.CreateSpriteReplicatingWildsTransOut(GetReelPlateDrawRect().Center());
			_sprite_ReplicatingWildsLanding = _assetMap_Game.CreateSpriteReplicatingWildsLanding(GetReelPlateDrawRect().Center());
			
			_sprites_BonusSymbolLandings = _assetMap_Game.CreateSpritesSymbolBonusLanding();
			_sprites_BonusSymbolTriggers = _assetMap_Game.CreateSpritesSymbolBonusTrigger();
			_sprite_BonusSymbolTriggerRedLights = _assetMap_Game.CreateSpriteSymbolBonusTriggerRedLights(_assetMap_Game.Coords.GetMidPoint(0));
			
			_sprites_ASymbolPays = _assetMap_Game.CreateSpritesSymbolAPay();
			
			_sprites_BonusTriggerSoundEFX = new PhantomSprite[5];
			for(int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_BonusTriggerSoundEFX[iReel] = new PhantomSprite();
			}
			
			_sprite_ReplicatingWildsTransInTimer = new PhantomSprite();
			_sprite_ReplicatingWildsTimer = new PhantomSprite();
			_sprite_ReplicatingWildsTransOutTimer = new PhantomSprite();
			
			_sprite_FreeSpinsTransInTimer = new PhantomSprite();
			_sprite_FreeSpinsTransOutTimer = new PhantomSprite();
			_sprite_FreeSpinsRetriggerTimer = new PhantomSprite();
			
			_sprite_FG_ReelPlate = _assetMap_Game.CreateSpriteFGBackground(_assetMap_Game.Coords.GetMidPoint(8));
			_sprite_FG_ReelFrame = _assetMap_Game.CreateSpriteFGReelFrame(_assetMap_Game.Coords.GetMidPoint(8));
			
			_sprite_FreeSpinsTransInEnter = _assetMap_Game.CreateSpriteFGTransInEnter(_assetMap_Game.Coords.GetMidPoint(0));
			_sprite_FreeSpinsTransInIdle = _assetMap_Game.CreateSpriteFGTransInIdle(_assetMap_Game.Coords.GetMidPoint(0));
			_sprite_FreeSpinsTransInExit = _assetMap_Game.CreateSpriteFGTransInExit(_assetMap_Game.Coords.GetMidPoint(0));
			
			_sprite_FreeSpinsTransOutEnter = _assetMap_Game.CreateSpriteFGTransOutEnter(_assetMap_Game.Coords.GetMidPoint(0));
			_sprite_FreeSpinsTransOutIdle = _assetMap_Game.CreateSpriteFGTransOutIdle(_assetMap_Game.Coords.GetMidPoint(0));
			_sprite_FreeSpinsTransOutExit = _assetMap_Game.CreateSpriteFGTransOutExit(_assetMap_Game.Coords.GetMidPoint(0));	
			
			_sprite_FreeSpinsRetrigger = _assetMap_Game.CreateSpriteFGRetrigger(_assetMap_Game.Coords.GetMidPoint(0));
			_sprites_FreeSpinsRetriggerBreakingGlassParticles = _assetMap_Game.CreateSpritesFGRetriggerBreakingGlassParticle(10);
			
			_sprites_ReplicationBulletHoles = _assetMap_Game.CreateSpritesReplicationBulletHoles(pListReelSets[0]);
			_sprite_Anticipation = _assetMap_Game.CreateSpriteAnticipation();
		}
		
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = _assetMap_Game.paylineData_SlotSyndicate;
		}
	
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_Game = new TheSlotSyndicateAssetMap(pLoadedBundles["TheSlotSyndicate.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new TheSlotSyndicateMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_SlotSyndicate);
			mathModel.InitMathVars();
		}
		
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			pList_HydraBaseCoords.ReplaceAt(0, _assetMap_Game.Coords.GetRect(0));
		}
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 3);
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			int iPL = m_iNumberOfPaylines;
			
			int[] iWinAmounts = {0,
								 UnityEngine.Mathf.FloorToInt((float)(0.125f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(0.25f * iPL - 1f)),														
								 UnityEngine.Mathf.FloorToInt((float)(0.5f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(0.75f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(1f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(3f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(5f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(7.5f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(10f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(12.5f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(15f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(25f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(35f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(42.5f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(50f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(100f * iPL - 1f)),
								 UnityEngine.Mathf.FloorToInt((float)(6250f * iPL - 1f))};	
								 
			float[] fDurations = { 500f, 
								   500f, 
								   2826f, 
								   2826f, 
								   2826f, 
								   5650f, 
								   5650f, 
								   7090f, 
								   7090f, 
								   11294f, 
								   11294f, 
								   11294f, 
								   22588f, 
								   33882f, 
								   33882f, 
								   22588f, 
								   33882f, 
								   45176f};
			
			
			OriginalIPSlotCelebrationsSample sampleCollection1 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{_assetMap_Game.sample_TSSMicroPay}, null, false);
			OriginalIPSlotCelebrationsSample sampleCollection2 = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_SmallPays, null, false);
			
			OriginalIPSlotCelebrationsSample sampleCollection3 = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_CounterLoops, new PhantomSample[]{_assetMap_Game.sample_TSSCounterStinger}, true);
			OriginalIPSlotCelebrationsSample sampleCollection4 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{_assetMap_Game.sample_TSSSmallJackLoop}, new PhantomSample[]{_assetMap_Game.sample_TSSSmallJackStinger}, true);
			OriginalIPSlotCelebrationsSample sampleCollection5 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{_assetMap_Game.sample_TSSLargeJackLoop}, new PhantomSample[]{_assetMap_Game.sample_TSSLargeJackStinger}, true);
			
			OriginalIPSlotCelebrations2015HD pCelebMgr = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
			
			pCelebMgr.InitFreeSpinSamples(_assetMap_Game.sample_TSSBonusLoop, _assetMap_Game.sample_TSSBonusLoopBangUp, _assetMap_Game.sample_TSSBonus_Stinger);
			
			pCelebMgr.AddCelebrationSample(1, sampleCollection1);
			pCelebMgr.AddCelebrationSample(2, sampleCollection2);
			pCelebMgr.AddCelebrationSample(3, sampleCollection3);
			pCelebMgr.AddCelebrationSample(4, sampleCollection3);
			pCelebMgr.AddCelebrationSample(5, sampleCollection3);
			pCelebMgr.AddCelebrationSample(6, sampleCollection4);
			pCelebMgr.AddCelebrationSample(7, sampleCollection4);
			pCelebMgr.AddCelebrationSample(8, sampleCollection5);
			pCelebMgr.AddCelebrationSample(9, sampleCollection5);
			
			pCelebMgr.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			
			pCelebMgr.SetWinAmountsAndCountupDurations(iWinAmounts, fDurations);
			pCelebMgr.SetWinMeterCelebrationsActive(false);
		}
		
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect symbolDrawRect = _assetMap_Game.Coords.GetRect(14);
			int iReelSetID1, iReelSetID2;
			
			for(iReelSetID1 = 0; iReelSetID1 < 2; iReelSetID1++)
			{
				HydraSymbol[] tempSymbolSheet = new HydraSymbol[14];
				for(iReelSetID2 = 0; iReelSetID2 < 14; iReelSetID2++)
				{	
					HydraSymbol tempSym = new HydraSymbol(iReelSetID2, 
					                                      _assetMap_Game.animTileMaps_Symbols[iReelSetID1][iReelSetID2],
					                                      symbolDrawRect.w, 
					                                      symbolDrawRect.h);
					
					if(iReelSetID2 == 0)
						tempSym.SetRenderBehavior(true, true); 
					if(iReelSetID2 == 13)
						tempSym.SetRenderBehavior(true, true);
					if(iReelSetID2 == 12)
						tempSym.SetRenderBehavior(true, true);
						
					tempSym.SetSymbolPay(mathModel.GetHydraSymbolPays(iReelSetID2));
					
					tempSymbolSheet[iReelSetID2] = tempSym;
					
				}
				tempSymbolSheet[0].SetWildBehavior(true, true);
				tempSymbolSheet[0].SetAECompAsSymbolAnimation(_assetMap_Game.GetSymbolWildAEComp());
				tempSymbolSheet[12].SetWildBehavior(true, true);
				tempSymbolSheet[13].SetIsBonusSymbol(true);
				tempSymbolSheet[13].SetIsScatterSymbol(true);
				_symbols_Game[iReelSetID1] = tempSymbolSheet;
			}
		}
		
		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			for(int iReelSetID = 0; iReelSetID < 2; iReelSetID++)
			{
				InitReelSet(iReelSetID, 
				            m_iBetPerLine, 
				            _symbols_Game[iReelSetID], 
				            pPaylineConfigData.GetPaylineShapes(), 
				            pPaylineConfigData.GetPaylineColors(),
				           ((TheSlotSyndicateMathModel)mathModel).GetReelProbsForSet(iReelSetID));
			}
		}
		
		protected override void InitReelSet(int reelSetID, 
		                                    long betPerLine, 
		                                    HydraSymbol[] symbols, 
		                                    int[][] paylines, 
		                                    PhantomColor[] paylineColors, 
		                                    int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			int iReelID;
			PhantomRect thisReelDrawRect;
		
		
			HydraReelSet set = new HydraReelSet(true);
			set.SetNumberOfReels(5);
			set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			set.SetReelSetID(reelSetID);
			set.SetBetPerLine(betPerLine);
			set.SetPaylinesBetCount(m_iPaylinesBetCount);
			set.SetShouldStopAnimationsWhenCyclingPaylines(true);
			set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);
			
			for(iReelID = 0; iReelID < 5; iReelID++)
			{
				if(reelSetID == 0)
					thisReelDrawRect = _assetMap_Game.Coords.GetRect(_iBGReelRectCoordsIDs[iReelID]);
				else
					thisReelDrawRect = _assetMap_Game.Coords.GetRect(_iFGReelRectCoordsIDs[iReelID]);
					
				HydraSlotReel reel = new HydraSlotReel(iReelID, 
				                                       symbols, 
				                                       reelProbs[iReelID], 
				                                       3, 
				                                       thisReelDrawRect, 
				                                       true);
				reel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
				set.Add(reel);
			}
			
			
			set.AttachPaylineRenderer(GetPaylineRenderer());
			set.SetIsVisible(false);
			set.SetIsActive(false);
			set.SetDoBroadcastLineInfo(false);
			set.SetMathModel(mathModel as HydraPhantomMathModel);
			
			set.Init();
			
			pListReelSets.Add(set);
		}
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("TheSlotSyndicate");
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(15));
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			_samples_Pool = new System.Collections.Generic.List<PhantomSample>();
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			_symbols_ReplicationSymbols = new PhantomArrayList<HydraSymbol>();
			_positions_ReplicationPositions = new PhantomArrayList<SlotSymbolPosition>();
			
			SetRetriggerBreackingGlassParticlePositions();
			InitGameIntro();
		}
		
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();		
			StopAllBonusTriggerAnimations();
		}
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if(ShouldTriggerReplicationBonus())
			{
				AddReplicatingWildTransInBonusToQueue(theQueue);
				AddReplicatingWildBonusToQueue(theQueue);
				AddReplicatingWildTransOutBonusToQueue(theQueue);
			}
			
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins <= 0 && !_bHasRetriggered)
			{
				AddFreeSpinsTransOutAToQueue(theQueue);
				AddFreeSpinsTransOutBToQueue(theQueue);
			}
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			if(_sprite_IntroMovie != null)
			{
				_sprite_IntroMovie.Update();
			}
			
			if(_sprite_BG_ReelFrame != null)
			{
				_sprite_BG_ReelFrame.Update();
			}
			
			if(_sprite_BG_ReelPlate != null)
			{
				_sprite_BG_ReelPlate.Update();
			}
			
			if(_bShouldUpdateIntro)
			{
				UpdateGameIntro();
			}
			
			_sprite_ReplicatingWildsTransIn.Update();
			_sprite_ReplicatingWilds.Update();
			_sprite_ReplicatingWildsTransOut.Update();
			_sprite_ReplicatingWildsLanding.Update();
			
			_sprite_FG_ReelPlate.Update();
			_sprite_FG_ReelFrame.Update();
			
			_sprite_FreeSpinsTransInEnter.Update();
			_sprite_FreeSpinsTransInIdle.Update();
			_sprite_FreeSpinsTransInExit.Update();
			
			_sprite_FreeSpinsTransOutEnter.Update();
			_sprite_FreeSpinsTransOutIdle.Update();
			_sprite_FreeSpinsTransOutExit.Update();
			
			_sprite_FreeSpinsRetrigger.Update();
			
			if(_sprite_FreeSpinsTransOutMoney != null && _sprite_FreeSpinsTransOutEnter.ActionsComplete())
				_sprite_FreeSpinsTransOutMoney.Update();
			
			for(int iParticle = 0; iParticle < 10; iParticle++)
			{
				_sprites_FreeSpinsRetriggerBreakingGlassParticles[iParticle].Update();
			}
			
			_sprite_ReplicatingWildsTransInTimer.Update();
			_sprite_ReplicatingWildsTimer.Update();
			_sprite_ReplicatingWildsTransOutTimer.Update();
			
			_sprite_FreeSpinsTransInTimer.Update();
			_sprite_FreeSpinsTransOutTimer.Update();
			_sprite_FreeSpinsRetriggerTimer.Update();
			
			UpdateBonusSymbolOverlays();
			
			for(int iSample = 0; iSample < _samples_Pool.Count; iSample++)
			{
				_samples_Pool[iSample].Update();
			}
		}
		
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();

			for(int iReelID = 0; iReelID < 5; iReelID++)
			{
				_sprites_BonusSymbolLandings[iReelID].Update();
				_sprites_BonusSymbolTriggers[iReelID].Update();
				_sprites_ASymbolPays[iReelID].Update();
				_sprites_BonusTriggerSoundEFX[iReelID].Update();
				
				for(int iSymbol = 0; iSymbol < 3; iSymbol++)
				{
					_sprites_ReplicationBulletHoles[iReelID][iSymbol].Update();
				}
			}
			
			_sprite_BonusSymbolTriggerRedLights.Update();
			_sprite_Anticipation.Update();
		}
		
		private void UpdateBonusSymbolOverlays()
		{
			for(int iReelID = 0; iReelID < 5; iReelID++)
			{
				for(int iSymbol = 0; iSymbol < 3; iSymbol++)
				{
					_sprites_ReplicationBulletHoles[iReelID][iSymbol].Update();
				}
			}
		}
		
	
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			for(int iReelID = 0; iReelID < 5; iReelID++)
			{
				for(int iSymbol = 0; iSymbol < 3; iSymbol++)
				{
					_sprites_ReplicationBulletHoles[iReelID][iSymbol].Draw();
				}
			}		
		}
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			if(!_bShouldUpdateIntro)
			{
				_sprite_BG_ReelPlate.Draw();
				_sprite_BG_ReelFrame.Draw();
			}
			else
			{
				_sprite_IntroMovie.Draw();
			}
			
			_sprite_FG_ReelPlate.Draw();
			_sprite_FG_ReelFrame.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			for(int iReelID = 0; iReelID < 5; iReelID++)
			{
				_sprites_BonusSymbolLandings[iReelID].Draw();
				_sprites_BonusSymbolTriggers[iReelID].Draw();
				_sprites_ASymbolPays[iReelID].Draw();
				
				for(int iSymbol = 0; iSymbol < 3; iSymbol++)
				{
					_sprites_ReplicationBulletHoles[iReelID][iSymbol].Draw();
				}
			}
			
			_sprite_ReplicatingWildsLanding.Draw();
			_sprite_BonusSymbolTriggerRedLights.Draw();	
			_sprite_Anticipation.Draw();
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			if(GetCurrentBonusID() == 0 || GetCurrentBonusID() == 1 || GetCurrentBonusID() == 2)
			{
				RenderReplicatingWildsBonus();
			}

			
			_sprite_FreeSpinsTransInEnter.Draw();
			_sprite_FreeSpinsTransInIdle.Draw();
			_sprite_FreeSpinsTransInExit.Draw();
			_sprite_FreeSpinsTransOutEnter.Draw();
			_sprite_FreeSpinsTransOutIdle.Draw();
			_sprite_FreeSpinsTransOutExit.Draw();
			
			_sprite_FreeSpinsRetrigger.Draw();
			
			if(_sprite_FreeSpinsTransOutMoney != null && _sprite_FreeSpinsTransOutEnter.ActionsComplete())
				_sprite_FreeSpinsTransOutMoney.Draw();
			
			for(int iParticle = 0; iParticle < 10; iParticle++)
			{
				_sprites_FreeSpinsRetriggerBreakingGlassParticles[iParticle].Draw();
			}
		}
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			ResetAllBonusTriggerAnimations();
			
			_iCurrentNumberOfLandedBonusSymbols = 0;
			_bHasRetriggered = false;
			_bHasSkippedReplicatingWilds = false;
			_bMathHasSwitchedToFSReelSet = false;
			_bMathHasSwitchedToMainReelSet = false;
			
			ClearSamplePool();
		}
		
		/// <summary>
		/// Renderings are seperate because the clipping
		/// of this animation involves a clipping rect and screenspace clipping at the same time
		/// </summary>
		private void RenderReplicatingWildsBonus()
		{
			int iRow1 = pListReelSets[GetAppropriateReelSetID()].GetReel(2).GetSymbolRowOnReel(12);
			PhantomPoint ptSymbol1 = pListReelSets[GetAppropriateReelSetID()].GetReel(2).GetSymbolMidPosition(iRow1);
			
			float fHeight1 = _assetMap_Game.Coords.GetRect(19).h;
			float fHeight2 = _assetMap_Game.Coords.GetRect(18).h;
			
			float fX = _assetMap_Game.Coords.GetMidPoint(18).x - _assetMap_Game.Coords.GetMidPoint(18).x / 2f;
			float fY = ptSymbol1.y - _assetMap_Game.Coords.GetRect(18).h / 2f - (fHeight2 - fHeight1) / 2f;
			
			float fW = _assetMap_Game.Coords.GetRect(18).w;
			float fH = _assetMap_Game.Coords.GetRect(18).h;
			
			PhantomRect clipRect = new PhantomRect(fX, fY, fW, fH);
			
			DrawUtils.AddClipRect(clipRect);
			
				_sprite_ReplicatingWildsTransIn.Draw();
				_sprite_ReplicatingWilds.Draw();
				_sprite_ReplicatingWildsTransOut.Draw();
			
			DrawUtils.RemoveLastClipRectAdded();
		}
		
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			
			HydraReelSet reelSet = GetReelSet(reelSetID);
			bool bIsLastReel = (reelID == (reelSet.GetNumberOfReels() - 1));
			int iNextReelID = reelID + 1;
			
			HandleAnySymbolLanding(reelSet, reelID);
			
			if(_assetMap_Game.samples_Anticipations[reelID].IsPlaying())
			{
				_sprite_Anticipation.StopAnimation();
				_sprite_Anticipation.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 0f, 250f);
				m_bDoingAnticipation = false;
			}
			
			if(!bIsLastReel)
			{
				if(_iCurrentNumberOfLandedBonusSymbols >= 2)
				{
					_assetMap_Game.samples_Anticipations[iNextReelID].Play();
					DoReelAnticipation(iNextReelID);
				}
				else
				{
					reelSet.StopReel(iNextReelID, 0f);
				}
			}
		}
		
		private void DoReelAnticipation(int iReel)
		{
			if(m_bDoingSkillStop)
				return;
			
			m_bDoingAnticipation = true;
			
			float fDelay = 1f * 1000f;
			
			if(!bInstaSpinsEnabled)
			{
				_sprite_Anticipation.ClearActionsQueue();
				_sprite_Anticipation.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1f, 0f);
				_sprite_Anticipation.StartAnimation();
				_sprite_Anticipation.SetMidPosition(_assetMap_Game.Coords.GetRect((IsDoingFreeSpins ? _iFGReelRectCoordsIDs[iReel] : _iBGReelRectCoordsIDs[iReel])).Center());
			}
			
			GetReelSet(GetAppropriateReelSetID()).StopReel(iReel, fDelay);
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			if(_iCurrentNumberOfLandedBonusSymbols >= 3)
			{
				PlayBonusSymbolTriggerAnimations();
				
				if(IsDoingFreeSpins)
				{
					_bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
				else
				{
					_assetMap_Game.sample_TSSBonus_ZBells.Play();
					AddFreeSpinsTransInABonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
		}
		
		private void PlayBonusSymbolTriggerAnimations()
		{
			for(int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_BonusSymbolTriggers[iReel].StartAnimation();
				_sprites_BonusSymbolTriggers[iReel].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + _sprites_BonusSymbolTriggers[iReel].GetParticleSystem().GetAssetDuration() * 3f);
			}
			_sprite_BonusSymbolTriggerRedLights.StartAnimation();
			_sprite_BonusSymbolTriggerRedLights.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + _sprites_BonusSymbolTriggers[0].GetParticleSystem().GetAssetDuration() * 3f);
		}
		
		public override float GetPaylineCycleInterval()
		{
			return 1500f;
		}
		
		public override PhantomSample GetStoryboardMusicSample()
		{
			return _assetMap_Game.sample_TSSStoryboard;
		}
		
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
			base.StartStoryboardMusic(fFadeInTime);
		}
		
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_Game.sample_TSSIntro;
		}
		
		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return _assetMap_Game.sample_TSSStoryboard_Amb;
		}
		
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			
			HydraReelSet reelSet = pListReelSets[GetAppropriateReelSetID()];
			SlotEventShowWinningLine showEvent = e as SlotEventShowWinningLine;
			WinningLineInfo info = showEvent.winningLines.At(showEvent.currentShowingIndex);
			int iCurrentNumberOfSymbols = info.winningSymbolCount;
			PhantomSprite pSprite;
			
			for(int iSymbol = 0; iSymbol < iCurrentNumberOfSymbols; iSymbol++)
			{
				int iSymbolIndex = info.GetSymbolsInPayline().At(iSymbol).GetIndex();
				
				if(iSymbolIndex == 1)
				{
					pSprite = _sprites_ASymbolPays[iSymbol];
					pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iSymbol, info.GetSymbolsInPayline().At(iSymbol).SymbolPosition.row));
					pSprite.StartAnimation();
				}
				
				if(iSymbolIndex == 13)
				{			
					pSprite = _sprites_BonusSymbolTriggers[iSymbol];
					pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(info.GetSymbolsInPayline()[iSymbol].SymbolPosition.reel, info.GetSymbolsInPayline().At(iSymbol).SymbolPosition.row));
					pSprite.SetVisible(true);
					pSprite.StartAnimation();
				}
				else
				{
					StopAllBonusTriggerAnimations();
				}
			}
		}
		
		private void StopAllBonusTriggerAnimations()
		{
			for(int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_BonusSymbolTriggers[iReel].StopAnimation();
			}
		}
		
		private void ResetAllBonusTriggerAnimations()
		{
			for(int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_BonusSymbolTriggers[iReel].StopAnimation();
				_sprites_BonusSymbolTriggers[iReel].SetVisible(false);
			}
		}

		
		
		/////////////////////////
		// Game Intro
		////////////////////////
		
		private void InitGameIntro()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			
			_sprite_IntroMovie.StartAnimation();	
			pSprite_IntroMusicController.QueueDummyAction(fTime, _sprite_IntroMovie.GetAEComp().GetAnimationDuration(-1,-1,-1f));
		}
		
		private void UpdateGameIntro()
		{
			_sprite_IntroMovie.Update();
			
			if(pSprite_IntroMusicController.ActionsComplete() || PhantomUtil.IsMouseButtonDown() )
			{
				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				
				if(PhantomUtil.IsMouseButtonDown())
					FadeOutIntro(125f);
				
				if(!GetStoryboardMusicSample().IsPlaying())
				{
					StartAmbientAndStoryboardMusic(125f);
					bStartedAmbStoryboardMusic = true;
				}
				
				_bShouldUpdateIntro = false;
				pListReelSets[0].SetIsVisible(true);
				pListReelSets[0].SetIsActive(true);
				pListReelSets[0].SetDoBroadcastLineInfo(true);
				_sprite_BG_ReelPlate.StartAnimation();
				
				if(bInstaSpinsEnabled && PhantomGame.bHasInstaStarted)
				{
					FireAction(SlotActions.PLAY_REPEAT_BET);
				}
			}
		}
		
		
		
		
		/////////////////////////////
		// Game Bonus Rounds
		////////////////////////////
		
        
        public override void InitBonus()
		{
			switch(GetCurrentBonusID())
			{
				case 4:
					InitFreeSpinsTransInABonus();
					break;
				case 5:
					InitFreeSpinsTransInBBonus();
					break;	
				case 6:
					InitRetriggerBonus();
					break;
				case 7:
					InitFreeSpinsTransOutABonus();
					break;
				case 8:
					InitFreeSpinsTransOutBBonus();
					break;
				case 0:
					InitReplicatingWildBonusTransIn();
					break;
				case 1:
					InitReplicatingWildBonus();
					break;
				case 2:
					InitReplicatingWildBonusTransOut();
					break;
				default:
					base.InitBonus();
					break;
			}
		}
		
		public override void UpdateBonus()
		{
			switch(GetCurrentBonusID())
			{
				case 4:
					UpdateFreeSpinsTransInABonus();
					break;
				case 5:
					UpdateFreeSpinsTransInBBonus();
					break;	
				case 6:
					UpdateRetriggerBonus();
					break;
				case 7:
					UpdateFreeSpinsTransOutABonus();
					break;
				case 8:
					UpdateFreeSpinsTransOutBBonus();
					break;
				case 0:
					UpdateReplicatingWildBonusTransIn();
					break;
				case 1:
					UpdateReplicatingWildBonus();
					break;
				case 2:
					UpdateReplicatingWildBonusTransOut();
					break;
				default:
					base.UpdateBonus();
					break;
			}
		}
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			StopAmbientAndStoryboardMusic(125f);
		}
		
		private bool ShouldTriggerReplicationBonus()
		{
			int iReelSetID = GetAppropriateReelSetID();
			int iNumberOf;
			HydraReelSet reelSet;
			
			iNumberOf = GetNumberOfSymbols(iReelSetID, 12, true);
			reelSet = GetReelSet(iReelSetID);
			
			PhantomArrayList<WinningLineInfo> pLines = reelSet.GetDummyPaylines(GetTotalBetAmount(true), 
			                                                                    m_iBetPerLine, 
			                                                                    IsDoingFreeSpins);
			if(iNumberOf > 0)
			{
				for(int i = 0; i < pLines.Count; i++)
				{
					PhantomArrayList<HydraSymbol> pPaylineSymbols = pLines[i].GetPayingSymbolsInPayline();
					if(pPaylineSymbols[2].GetIndex() == 12)
					{
						return true;
					}
				}
			}
			else
			{
				return false;
			}
			return false;
		}

			
		/////////////////////
		// Replicating Wilds Bonus
		/////////////////////
		
		private void AddReplicatingWildTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 0;
			newBonus1.fTimeToShowTriggered = 500f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.line.winningLineType = WinningLineTypes.BONUS;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddReplicatingWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 1;
			newBonus1.fTimeToTransitionOutOf = 0f;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.m_bUsePayoutTaskQueue = false;
			newBonus1.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddReplicatingWildTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 2;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			
			BonusInformation newBonus2 = new BonusInformation();
			newBonus2.eTaskType = BonusRoundTasks.PAYOUT;
			newBonus2.bAddPaylinePayoutsEvent = true; 
			newBonus2.bAddScatterPayoutsEvent = true;
			newBonus2.bAddBonusOnlyPayoutEvent = false;
			
			AddBonusToQueue(newBonus1, theQueue);
			AddBonusToQueue(newBonus2, theQueue);
		}
		
		private void InitReplicatingWildBonusTransIn()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
			PhantomPoint ptReelMidPoint = reelSet.GetSymbolMidPosition(2, GetSymbolRowOnReel(GetAppropriateReelSetID(), 2, 12));
			
			pSlotCelebrationManager.FadeOutFreeSpinMusic(125f);
			
			reelSet.EndPaylineCycle(true);
			
			SetupReplicatingWildBonusPositions();
			
			_sprite_ReplicatingWildsTransIn.SetPosition(ptReelMidPoint.x, ptReelMidPoint.y);
			_sprite_ReplicatingWilds.SetPosition(ptReelMidPoint.x, ptReelMidPoint.y);
			_sprite_ReplicatingWildsTransOut.SetPosition(ptReelMidPoint.x, ptReelMidPoint.y);
			
			_iCurrentSymbolsIDToReplace = 0;
			
			if(!_bHasSkippedReplicatingWilds)
			{
				_sprite_ReplicatingWildsTransIn.SetVisible(true);
				_sprite_ReplicatingWildsTransIn.StartAnimation();
				
				_assetMap_Game.sample_TSSWildTransferLoop.Play();
				_assetMap_Game.sample_TSSWildSwitchOut.Play();
				
				_sprite_ReplicatingWildsTransInTimer.QueueDummyAction(fTime, 
				                                                      _sprite_ReplicatingWildsTransIn.GetAEComp().GetAnimationDuration(-1,-1,-1f));
			}
		}
		
		private void InitReplicatingWildBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			_sprite_ReplicatingWildsTransIn.SetVisible(false);
			
			if(!_bHasSkippedReplicatingWilds)
			{
				_sprite_ReplicatingWilds.SetVisible(true);
				_sprite_ReplicatingWilds.StartAnimation();
				
				_assetMap_Game.sample_TSSWildShootGun.Play();
				
				_sprite_ReplicatingWildsTimer.QueueDummyAction(fTime, 
				                                               _sprite_ReplicatingWilds.GetAEComp().GetAnimationDuration(-1,-1,-1f));
			}
		}
		
		
		private void InitReplicatingWildBonusTransOut()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			_sprite_ReplicatingWilds.SetVisible(false);
			_assetMap_Game.sample_TSSWildShootGun.SetFadeOut(125f);
			
			if(!_bHasSkippedReplicatingWilds)
			{
				_sprite_ReplicatingWildsTransOut.SetVisible(true);
				_sprite_ReplicatingWildsTransOut.StartAnimation();
				
				_sprite_ReplicatingWildsTransOutTimer.QueueDummyAction(fTime, 
				                                                       _sprite_ReplicatingWildsTransOut.GetAEComp().GetAnimationDuration(-1,-1,-1f));
			}
			else
			{
				_sprite_ReplicatingWildsTransOutTimer.QueueDummyAction(fTime, 130f);
			}
		}
		
		private void UpdateReplicatingWildBonusTransIn()
		{
			if(PhantomUtil.IsMouseButtonDown() || _bHasSkippedReplicatingWilds)
			{
				_bHasSkippedReplicatingWilds = true;
				CheckPayoutStatus();
			}
			
			if(_sprite_ReplicatingWildsTransInTimer.ActionsComplete() && !_bHasSkippedReplicatingWilds)
			{
				CheckPayoutStatus();
			}
		}
		
		private void UpdateReplicatingWildBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iReelSetID = GetAppropriateReelSetID();
			
			if(PhantomUtil.IsMouseButtonDown() || _bHasSkippedReplicatingWilds)
			{
				_bHasSkippedReplicatingWilds = true;
				
				ChangeAllReplicatingWildSymbols();
				
				_assetMap_Game.sample_TSSWildTransferLoop.SetFade(125f, 100f, 0);
				
				CheckPayoutStatus();
			}
			
			if(_sprite_ReplicatingWildsTimer.ActionsComplete() && !_bHasSkippedReplicatingWilds)
			{
				int iReelToChange;
				int iRowToChange;
				
				HydraSymbol symbolToAdd = _symbols_ReplicationSymbols[_iCurrentSymbolsIDToReplace];
				
				iReelToChange = _positions_ReplicationPositions[_iCurrentSymbolsIDToReplace].reel;
				iRowToChange = _positions_ReplicationPositions[_iCurrentSymbolsIDToReplace].row;
				
				_sprites_ReplicationBulletHoles[iReelToChange][iRowToChange-1].GetParticleSystem().StartAnimating();
				_sprites_ReplicationBulletHoles[iReelToChange][iRowToChange-1].QueuePlaySound(fTime, _assetMap_Game.samples_BulletRicochets[UnityEngine.Random.Range(0, 5)]);
				
				pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fTime + 350f, 0f, 0, iReelSetID, iReelToChange, iRowToChange, _iCurrentHighestWinningSymbolID));		
				
				_iCurrentSymbolsIDToReplace++;
				
				if(_iCurrentMaxNumberOfSymbolsToReplace > _iCurrentSymbolsIDToReplace)
				{
					_sprite_ReplicatingWilds.StartAnimation();
					_sprite_ReplicatingWildsTimer.QueueDummyAction(fTime, 
					                                               _sprite_ReplicatingWilds.GetAEComp().GetAnimationDuration(-1,-1,-1f));
				}
				else
				{
					CheckPayoutStatus();
				}
			}
		}
		
		private void UpdateReplicatingWildBonusTransOut()
		{
			if(_sprite_ReplicatingWildsTransOutTimer.ActionsComplete())
			{
				_sprite_ReplicatingWildsTransOut.SetVisible(false);
				
				if(IsDoingFreeSpins)
				{
					pSlotCelebrationManager.FadeInFreeSpinMusic(125f);
				}
				
				CheckPayoutStatus();
			}
		}
		
		private void SetupReplicatingWildBonusPositions()
		{
			HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
		
			PhantomArrayList<WinningLineInfo> pLines = reelSet.GetDummyPaylines(GetTotalBetAmount(true), 
			                                                                    	   m_iBetPerLine, 
			                                                                    	   IsDoingFreeSpins);
			
			PhantomArrayList<WinningLineInfo> pSortedLines = ResortWinningLines(pLines);
			WinningLineInfo pWinningLine = pSortedLines.At(0);
		    _iCurrentHighestWinningSymbolID = pWinningLine.GetWinningSymbol();
			
			int iRand = SDRandomSingleton.Instance.IntRange(50, 155);
			int iSymbolID;
			
			_symbols_ReplicationSymbols.Clear();
			_positions_ReplicationPositions.Clear();
			
			for(int iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				for(int iRow = 1; iRow < reelSet.GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++)
				{
					iSymbolID = reelSet.GetSymbolImageIndex(iReel, iRow);
					if(iSymbolID != _iCurrentHighestWinningSymbolID && iSymbolID != 0 && iSymbolID != 12)
					{
						_positions_ReplicationPositions.Add(new SlotSymbolPosition(iReel, iRow));
					}
				}
			}
			
			for(int i = 0; i < iRand; i++)
			{
				_positions_ReplicationPositions.Shuffle();
			}
			
			_iCurrentMaxNumberOfSymbolsToReplace = ((TheSlotSyndicateMathModel)mathModel).GetNumberOfSymbolsToAdd(GetAppropriateReelSetID(), _positions_ReplicationPositions.Size());
			
			SetupReplicationGraphics();
		}
		
		private void SetupReplicationGraphics()
		{
			HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
			
			for(int i = 0; i < _iCurrentMaxNumberOfSymbolsToReplace; i++)
			{
				int iReel = _positions_ReplicationPositions.At(i).reel;
				int iRow = _positions_ReplicationPositions.At(i).row;
				_symbols_ReplicationSymbols.Add(reelSet.GetHydraSymbolImage(iReel, iRow).Clone(false));
			}
		}
		
		private void ChangeAllReplicatingWildSymbols()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iReelSetID = GetAppropriateReelSetID();
			
			_iCurrentSymbolsIDToReplace = 0;
			while(_iCurrentSymbolsIDToReplace < _iCurrentMaxNumberOfSymbolsToReplace)
			{
				int iReelToChange;
				int iRowToChange;
				
				HydraSymbol symbolToAdd = _symbols_ReplicationSymbols[_iCurrentSymbolsIDToReplace];
				
				iReelToChange = _positions_ReplicationPositions[_iCurrentSymbolsIDToReplace].reel;
				iRowToChange = _positions_ReplicationPositions[_iCurrentSymbolsIDToReplace].row;
				
				pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fTime, 0f, 0, iReelSetID, iReelToChange, iRowToChange, _iCurrentHighestWinningSymbolID));		
				
				_iCurrentSymbolsIDToReplace++;
			}
		}
		

		
		
		///////////////////
		// Free Spins Bonuses
		//////////////////
		
		public override int GetMultiplierForPayout() 
		{
			if(IsDoingFreeSpins) return 2; 
			return base.GetMultiplierForPayout();
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration() 
		{ 
			return 0f; 
		}
		
		private void AddFreeSpinsTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 4;
			newBonus1.fTimeToShowTriggered = 1500f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			newBonus1.line.winningLineType = WinningLineTypes.BONUS;
			
			SetWinningLinesForBonus(newBonus1, GetReelSet(GetAppropriateReelSetID()));
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddFreeSpinsTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 5;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.bNeedsToShowPaylineInfo = true;
			newBonus1.bNeedToShowTriggeredText = true;
			newBonus1.eTaskType = BonusRoundTasks.FREE_SPINS;
			newBonus1.iUniqueID = 3;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			newBonus1.m_bUsePayoutTaskQueue = true;
			newBonus1.iFreeSpinCount = GetNumberOfFreeSpins();
			newBonus1.line.winningLineType = WinningLineTypes.BONUS;
			
			SetWinningLinesForBonus(newBonus1, GetReelSet(GetAppropriateReelSetID()));
			
			AddFreeSpinsTransInBBonusToQueue(newBonus1.m_TaskQueue);
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private int GetNumberOfFreeSpins()
		{
			switch(_iCurrentNumberOfLandedBonusSymbols)
			{
				case 3:
					return 10;
				case 4:
					return 20;
				case 5:
					return 40;
				default:
					return 0;
			}
		}
		
		private void AddFreeSpinsTransOutAToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 7;
			newBonus1.fTimeToShowTriggered = 1500f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddFreeSpinsTransOutBToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 8;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType = BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 6;
			newBonus1.fTimeToShowTriggered = 0f;
			newBonus1.fTimeToTransitionOutOf = 0f;
			
			AddBonusToQueue(newBonus1, theQueue);
		}
			
		private void InitFreeSpinsTransInABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTransInEnterAEDuration = _sprite_FreeSpinsTransInEnter.GetAEComp().GetAnimationDuration(-1, -1, -1f);
			
			// First part of the animation
			_sprite_FreeSpinsTransInEnter.SetFadeLevel(1f);
			_sprite_FreeSpinsTransInEnter.StartAnimation();	
			_sprite_FreeSpinsTransInEnter.QueuePlaySound(fTime, _assetMap_Game.sample_TSSBonusIntro, true);
			
			// Queue the tansitional animation.
			_sprite_FreeSpinsTransInIdle.QueueFadeFromCurrent(fTime + fTransInEnterAEDuration, 1f, 0f);
			_sprite_FreeSpinsTransInIdle.QueueStartAnimation(fTime + fTransInEnterAEDuration);
			
			_assetMap_Game.sample_TSSCarWhoosh1.Play();
			
			_sprite_FreeSpinsTransInEnter.QueueFadeFromCurrent(fTime + fTransInEnterAEDuration, 0f, 0f);
			
			// The change to the free spin reel set should happen in the transition anim after the screen is blacked out!
			fReelSetChangeTime = fTime + 513f;
			_sprite_FreeSpinsTransInTimer.QueueDummyAction(fTime, fTransInEnterAEDuration);
		}
		
		private void InitFreeSpinsTransInBBonus()
		{
			_sprite_FreeSpinsTransInIdle.SetFadeLevel(0f);
			_sprite_FreeSpinsTransInExit.SetFadeLevel(1f);
			_sprite_FreeSpinsTransInExit.StartAnimation();
			
			_sprite_FreeSpinsTransOutTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _sprite_FreeSpinsTransInExit.GetAEComp().GetAnimationDuration(-1,-1,-1f));
		}
		
		private void InitFreeSpinsTransOutABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTransInEnterAEDuration = _sprite_FreeSpinsTransOutEnter.GetAEComp().GetAnimationDuration(-1,-1,-1f);
			
			_assetMap_Game.sample_TSSCarWhoosh2.Play();
			
			AnimatingAEComposition enterComp = _sprite_FreeSpinsTransOutEnter.GetAEComp();
			AnimatingAEComposition idleComp = _sprite_FreeSpinsTransOutIdle.GetAEComp();
			AnimatingAEComposition exitComp = _sprite_FreeSpinsTransOutExit.GetAEComp();
			
			enterComp.GetLayer(14).GetReplacementSprite().SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
			idleComp.GetLayer(13).GetReplacementSprite().SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
			exitComp.GetLayer(13).GetReplacementSprite().SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
			
			pSlotCelebrationManager.StopFreeSpinMusic(125f);
			
			_sprite_FreeSpinsTransInEnter.QueuePlaySound(fTime, _assetMap_Game.sample_TSSBonusOutro);
			
			// First part of the animation
			_sprite_FreeSpinsTransOutEnter.SetFadeLevel(1f);
			_sprite_FreeSpinsTransOutEnter.StartAnimation();
			_sprite_FreeSpinsTransOutExit.StopAnimation();
			_sprite_FreeSpinsTransOutExit.QueueFadeFromCurrent(fTime + fTransInEnterAEDuration, 1f, 0f);
			_sprite_FreeSpinsTransOutMoney = enterComp.GetLayer(17).GetReplacementSprite();
			
			// Queue the tansitional animation.
			_sprite_FreeSpinsTransOutEnter.QueueFadeFromCurrent(fTime + fTransInEnterAEDuration, 0f, 0f);
			_sprite_FreeSpinsTransOutEnter.QueueStopAnimation(fTime + fTransInEnterAEDuration);
			
			_sprite_FreeSpinsTransOutMoney.QueueFadeFromCurrent(fTime + fTransInEnterAEDuration, 1f, 0f);
			
			// The change to the main reel set should happen in the transition anim after the screen is blacked out!
			fReelSetChangeTime = fTime + 225f;
			_sprite_FreeSpinsTransInTimer.QueueDummyAction(fTime, fTransInEnterAEDuration);
		}
		
		private void InitFreeSpinsTransOutBBonus()
		{
			_sprite_FreeSpinsTransOutIdle.SetFadeLevel(0f);
			_sprite_FreeSpinsTransOutExit.StartAnimation();
			
			_sprite_FreeSpinsTransOutTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _sprite_FreeSpinsTransOutExit.GetAEComp().GetAnimationDuration(-1,-1,-1f));
		}
		
		private void InitRetriggerBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			_sprite_FreeSpinsRetrigger.SetFadeLevel(1f);
			_sprite_FreeSpinsRetrigger.StartAnimation();
			
			SetupRetriggerAnimation();
			SetRetriggerBreackingGlassParticlePositions();
			
			_sprite_FreeSpinsRetriggerTimer.QueueDummyAction(fTime, _sprite_FreeSpinsRetrigger.GetAEComp().GetAnimationDuration(-1,-1,-1f));
		}
		
		private void SetRetriggerBreackingGlassParticlePositions()
		{
			for(int iParticle = 0; iParticle < 10; iParticle++)
			{
				_sprite_FreeSpinsRetrigger.GetAEComp().GetLayer(8 + iParticle).SetReplacementSprite(_sprites_FreeSpinsRetriggerBreakingGlassParticles[iParticle]);	
			}
		}
		
		private void SetupRetriggerAnimation()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iNumberOfAdditionalFreeSpins = GetNumberOfFreeSpins();
			int i;
			float fDelayTime;
			
			if(iNumberOfAdditionalFreeSpins == 10)
				fDelayTime = 250f;
			else if(iNumberOfAdditionalFreeSpins == 20)
				fDelayTime = 150f;
			else
				fDelayTime = 75f;
			
			_sprite_FreeSpinsRetrigger.GetAEComp().GetLayer(4).SetDisabled(iNumberOfAdditionalFreeSpins == 10 ? false : true);
			_sprite_FreeSpinsRetrigger.GetAEComp().GetLayer(5).SetDisabled(iNumberOfAdditionalFreeSpins == 20 ? false : true);
			_sprite_FreeSpinsRetrigger.GetAEComp().GetLayer(6).SetDisabled(iNumberOfAdditionalFreeSpins == 40 ? false : true);
			
			if(iNumberOfAdditionalFreeSpins >= 10)
			{
				for(i = 0; i < 10; i++)
				{
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueueStartAnimation(fTime + fDelayTime * i);
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueuePlaySound(fTime + fDelayTime * i, GetNewPooledSample(_assetMap_Game.samples_BulletRicochets));
				}
			}
			
			if(iNumberOfAdditionalFreeSpins >= 20)
			{
				for(i = 9; i >= 0; i--)
				{
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueueStartAnimation(fTime + fDelayTime * 10f + fDelayTime * (9 - i));
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueuePlaySound(fTime + fDelayTime * 10f + fDelayTime * (9 - i), GetNewPooledSample(_assetMap_Game.samples_BulletRicochets));
				}
			}
			
			if(iNumberOfAdditionalFreeSpins == 40)
			{
				for(i = 0; i < 10; i++)
				{
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueueStartAnimation(fTime + fDelayTime * 20f + fDelayTime * i);
					_sprites_FreeSpinsRetriggerBreakingGlassParticles[i].QueuePlaySound(fTime + fDelayTime * 20f + fDelayTime * i, GetNewPooledSample(_assetMap_Game.samples_BulletRicochets));
				}
			}
		}
		
		private void UpdateFreeSpinsTransInABonus()
		{	
			if(_sprite_FreeSpinsTransInTimer.ActionsComplete())
			{
				if(PhantomUtil.IsMouseButtonDown() || (bInstaSpinsEnabled && _bMathHasSwitchedToFSReelSet))
				{
					_assetMap_Game.sample_TSSBonusIntro.SetFadeOut(125f);
					pSlotCelebrationManager.StartFreeSpinMusic();
					assetMap_OIPBase.pSample_ClickToStart.Play();
					
					CheckPayoutStatus();
				}
			}
			if(PhantomUtil.PhantomGetTimeMS() >= fReelSetChangeTime || bInstaSpinsEnabled)
			{
				if(pListReelSets[0].GetIsActive())
				{	
					if(bInstaSpinsEnabled)
					{
						_bMathHasSwitchedToFSReelSet = true;
					}
					SwitchToFreeSpinsReelSet();
				}
			}
		}
		
		private void UpdateFreeSpinsTransInBBonus()
		{
			if(_sprite_FreeSpinsTransOutTimer.ActionsComplete())
			{
				_sprite_FreeSpinsTransInExit.SetFadeLevel(0f);
				CheckPayoutStatus();
			}
		}
		
		private void UpdateFreeSpinsTransOutABonus()
		{	
			if(_sprite_FreeSpinsTransInTimer.ActionsComplete())
			{
				if(PhantomUtil.IsMouseButtonDown() || (bInstaSpinsEnabled && _bMathHasSwitchedToMainReelSet))
				{
					_assetMap_Game.sample_TSSBonusOutro.SetFadeOut(125f);
					assetMap_OIPBase.pSample_ClickToStart.Play();
					StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
					
					CheckPayoutStatus();
				}
			}
			if(PhantomUtil.PhantomGetTimeMS() >= fReelSetChangeTime || bInstaSpinsEnabled)
			{
				if(pListReelSets[1].GetIsActive())
				{
					if(bInstaSpinsEnabled)
					{
						_bMathHasSwitchedToMainReelSet = true;
					}
					SwitchToMainReelSet();
				}
			}
		}
		
		private void UpdateFreeSpinsTransOutBBonus()
		{
			if(_sprite_FreeSpinsTransOutTimer.ActionsComplete())
			{
				_sprite_FreeSpinsTransOutExit.SetFadeLevel(0f);
				_sprite_FreeSpinsTransOutMoney.StopAnimation();
				
				CheckPayoutStatus();
			}
		}
		
		private void UpdateRetriggerBonus()
		{
			if(_sprite_FreeSpinsRetriggerTimer.ActionsComplete())
			{
				_sprite_FreeSpinsRetrigger.SetFadeLevel(0f);
				m_iNumberOfFreeSpins += GetNumberOfFreeSpins();
				CheckPayoutStatus();
			}
		}
		
		private void SwitchToFreeSpinsReelSet()
		{
			HydraReelSet fromSet = pListReelSets[0];
			HydraReelSet toSet = pListReelSets[1];
			
			fromSet.SetIsVisible(false);
			fromSet.SetIsActive(false);
			fromSet.SetDoBroadcastLineInfo(false);
			
			toSet.SetIsVisible(true);
			toSet.SetIsActive(true);
			toSet.SetDoBroadcastLineInfo(true);
			
			toSet.RandomizeReels();
			
			_sprite_BG_ReelPlate.SetFadeLevel(0f);
			_sprite_BG_ReelFrame.SetFadeLevel(0f);
			_sprite_FG_ReelPlate.SetFadeLevel(1f);
			_sprite_FG_ReelFrame.SetFadeLevel(1f);
			_sprite_FG_ReelPlate.StartAnimation();
			_sprite_FG_ReelFrame.StartAnimation();
		}
		
		private void SwitchToMainReelSet()
		{
			HydraReelSet fromSet = pListReelSets[0];
			HydraReelSet toSet = pListReelSets[1];
			
			fromSet.SetIsVisible(true);
			fromSet.SetIsActive(true);
			fromSet.SetDoBroadcastLineInfo(true);
			
			toSet.SetIsVisible(false);
			toSet.SetIsActive(false);
			toSet.SetDoBroadcastLineInfo(false);
			
			_sprite_BG_ReelPlate.SetFadeLevel(1f);
			_sprite_BG_ReelFrame.SetFadeLevel(1f);
			_sprite_FG_ReelPlate.SetFadeLevel(0f);
			_sprite_FG_ReelFrame.SetFadeLevel(0f);
			
			_sprite_BG_ReelPlate.StartAnimation();
			_sprite_BG_ReelFrame.StartAnimation();
		}
		
		
		
		
		
		
		///////////////////////////////////////
		// Slot Specific Methods I Pulled Out
		///////////////////////////////////////		

		private HydraPaylineRenderer GetPaylineRenderer()
		{
			HydraPaylineRendererHD paylineRenderer;
			paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			paylineRenderer.SetPaylineThickness(8);
			return paylineRenderer;
		}	
		
		protected int GetAppropriateReelSetID()
		{
			return IsDoingFreeSpins ? 1 : 0;
		}
		
		private void SetWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet)
		{
			/// Fill in the winning lines pay amount
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hsSym = null;
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = bonusInfo.line.winningLineType;
			
			for(int iReelID = 0; iReelID < reelSet.GetNumberOfReels(); iReelID++)
			{
				if(reelSet.GetNumberOfSymbolsOnReel(iReelID, 13) == 0)
					continue;
				
				/// Go through all the rows on the reels, if its a symbol for the payline, let the reelset know where they are.
				for(int iRow = 1; iRow < reelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; iRow++)
				{
					hsSym = reelSet.GetHydraSymbolImage(iReelID, iRow);
					if(hsSym.GetIndex() == 13)
					{
						line.AddSymbolOfInterest(iReelID, iRow);
						line.SetWinningHydraSymbol(hsSym);
						winningSymbols.Add(hsSym);
					}
				}
			}
			line.winningSymbolCount = winningSymbols.Size();
			
			//set the symbols to the winning paylines
			line.SetSymbolsInPayline(winningSymbols);
			line.iReelSet = reelSet.GetReelSetID();
			line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.00000000f, 1.00000000f);
			
			if(bonusInfo.bNeedsToShowPaylineInfo)
			{
				reelSet.AddWinningLine(line);
			}
			
			bonusInfo.line = line;
		}
		
		private void HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(reelSet.GetNumberOfSymbolsOnReel(iReelID, 12) > 0)
			{
				_sprite_ReplicatingWildsLanding.SetMidPosition(reelSet.GetReel(iReelID).GetSymbolMidPosition(reelSet.GetSymbolRowOnReel(iReelID, 12)));
				_sprite_ReplicatingWildsLanding.QueueVisible(fTime + 350, true);
				_sprite_ReplicatingWildsLanding.QueueStartAnimation(fTime + 350f);
				_sprite_ReplicatingWildsLanding.QueueVisible(fTime + 350f + _sprite_ReplicatingWildsLanding.GetAEComp().GetAnimationDuration(-1,-1,-1f), false);
				_sprite_ReplicatingWildsLanding.QueueStopAnimation(fTime + 350f + _sprite_ReplicatingWildsLanding.GetAEComp().GetAnimationDuration(-1,-1,-1f));
				
				DelayEndOfSpin = fTime + 350f + _sprite_ReplicatingWildsLanding.GetAEComp().GetAnimationDuration(-1,-1,-1f);
				
				if(ShouldTriggerReplicationBonus())
				{
					_assetMap_Game.sample_TSSSpecialSymbolLanding.Play();	
				}
			}
			
			if(reelSet.GetNumberOfSymbolsOnReel(iReelID, 13) > 0 && GetBonusIsPossible(iReelID))
			{
				_sprites_BonusSymbolLandings[_iCurrentNumberOfLandedBonusSymbols].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, reelSet.GetReel(iReelID).GetSymbolRowOnReel(13)));
				
				_sprites_BonusSymbolLandings[_iCurrentNumberOfLandedBonusSymbols].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 350f);
				
				_sprites_BonusSymbolTriggers[_iCurrentNumberOfLandedBonusSymbols].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, reelSet.GetReel(iReelID).GetSymbolRowOnReel(13)));
				
				_sprites_BonusTriggerSoundEFX[_iCurrentNumberOfLandedBonusSymbols].QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 350f, _assetMap_Game.samples_BonusTriggers[_iCurrentNumberOfLandedBonusSymbols]);
				
				DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + _sprites_BonusSymbolLandings[_iCurrentNumberOfLandedBonusSymbols].GetParticleSystem().GetAssetDuration();
				
				_iCurrentNumberOfLandedBonusSymbols++;
			}
		}
		
		private bool GetBonusIsPossible(int iReelID)
		{
			
			if(iReelID < 3)
			{
				return true;
			}
			else if(iReelID == 3)
			{
				if(_iCurrentNumberOfLandedBonusSymbols >= 1)
				{
					return true;
				}
				return false;
			}
			else
			{
				if(_iCurrentNumberOfLandedBonusSymbols >= 2)
				{
					return true;
				}
				return false;
			}
		}
		
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			CheatInitFreeSpins();
			pCheatWindow.AddCustomCheat("A Symbols", CheatASymbol, true);
			pCheatWindow.AddCustomCheat("Wild Symbols", CheatWildSymbol, true);
			pCheatWindow.AddCustomCheat("Wild Trigger", CheatReplicatingWildsSymbolTrigger, true);
			pCheatWindow.AddCustomCheat("1 Free Spin", CheatSetFreeSpinsToOne, true);
		}
		
		private void CheatWildSymbol(ButtonEvent e) {CheatSymbol(0);}
		private void CheatReplicatingWildsSymbolTrigger(ButtonEvent e) {CheatSymbol(12);}
		private void CheatASymbol(ButtonEvent e) {CheatSymbol(1);}
		private void CheatSetFreeSpinsToOne(ButtonEvent e)
		{
			m_iNumberOfFreeSpins = 1;
		}
		
		private void CheatSymbol(int iSymbolIndex)
		{
			
			int i;
			int[][] cheats = new int[5][];
			HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
			for(i = 0; i < reelSet.GetNumberOfReels(); i++)
			{
				cheats[i] = new int[1];
				cheats[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(iSymbolIndex);
				reelSet.GetReel(i).SetReelPosition(cheats[i][0]);
			}
			reelSet.CheatAllReels(cheats);
			reelSet.SetReelsToCheat();
		}
		
		private void CheatInitFreeSpins()
		{
			int i,j;
			HydraReelSet reelSet;
			
			int[][][] iCheats = new int[2][][];
			
			for(i = 0; i < 2; i++)
			{
				iCheats[i] = new int[5][];
				reelSet = GetReelSet(i);
				
				for(j = 0; j < iCheats[i].Length; j++)
				{
					iCheats[i][j] = new int[1];
					iCheats[i][j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(13);
				}
			}
			
			pCheatWindow.ActivateFreeSpinCheat(iCheats);
		}
		
		
		private PhantomSample GetNewPooledSample(PhantomSample[] samples)
		{
			int iRand = UnityEngine.Random.Range(0, samples.Length);
			
			_samples_Pool.Add(samples[iRand].CloneAsset() as PhantomSample);
			
			return _samples_Pool[_samples_Pool.Count - 1];
		}
		
		private void ClearSamplePool()
		{
			for(int i = 0; i < _samples_Pool.Count; i++)
			{
				_samples_Pool[i].Unload();
				_samples_Pool[i] = null;
			}
			
			_samples_Pool.Clear();
		}
	}
}
