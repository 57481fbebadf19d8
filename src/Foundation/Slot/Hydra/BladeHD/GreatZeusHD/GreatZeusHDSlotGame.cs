using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.GreatZeusHD
{
	public class GreatZeusHDSlotGame : HydraBladeSlotGameHD
	{
		// --
		// Members

		private NewWinstack _pWinstack;

		//Asset Related Members
		protected GreatZeusHDAssetMap pAssetMap_GZ;
		protected PaylineConfiguration pPaylineConfig;
		//Symbols
		protected HydraSymbol[] pSymbols_Main;
		protected HydraSymbol[] pSymbols_Free;
		//Reels
		private PhantomSprite _pSprite_MainFrame;		//Sprite that shows ontop of the reels, has a cut-out for the reels to go through
		private PhantomSprite _pSprite_FreeFrame;		//Sprite that shows ontop of the reels, has a cut-out for the reels to go through
		//Generics
		protected PhantomSprite pSprite_Dummy;			//Sprite that acts as a timer; invisible
		protected PhantomSprite pSprite_Sounds;			//Sprite that acts as a timer for sound playing; invisible
		protected PhantomSprite pSprite_BonusHitTimer;	//Sprite that acts as a timer for Bonus Symbol hit timing
		protected PhantomSprite pSprite_BonusGuarantee; //SPrite that shows when blah blah BONUS GUARANAGUTTTEEE
		protected PhantomSprite pSprite_BonusGuaranteeSmall;
		//Textual
		private PhantomSprite _pSprite_WinstackBonusTriggered; //YOU BONUSED
		private PhantomSprite _pSprite_WinstackFSAwarded; //YOU FREE SPINNED
		private PhantomSprite _pSprite_WinstackPressStart; //Press Start: And you win free spins. FREE SPINS FREE SPINS FREE SPINS.  FREEFREEFREEFREEFREE
		private PhantomSprite _pSprite_FSIntro;			//Free Spins Intro sprite that plays when doing that intro-thing. Glad they redid this. 
		private PhantomSprite _pSprite_FSOutro;			//Free Spins Outro sprite that plays when the fun is over in free spins.
		// Overlays
		protected PhantomSprite pSprite_ReelOverlay;	//White flash that appears over everything but the win text
		protected PhantomSprite[] pSprites_RedZeusOverlay; //Zeus Lightning sprite. SO MANY.  SO MANY SPRITES.
		protected PhantomSprite[] pSprites_FSRedZeusLightnings;
		protected PhantomArrayList<PhantomSprite> pList_FSZeusOverlays; //Dynamic sprite object for already Zeus'ified symbols
		protected PhantomArrayList<int> pList_ChangedRowOverlays;		//List of Rows That will change
		protected PhantomArrayList<SlotSymbolPosition> pList_SymbolPositionsToChange;
		//Bonus
		protected PhantomSprite[] pSprites_BonusHit;	//Sprite that plays when multiple Bonus symbols land at a time
		protected int iNumBonusSymbolsLanded;			//Number of Bonus symbols that landed at a time
		//Free Spins
		protected int iFreeSpinsTotal;					//Total Free Spins that will be played that round (Originally Awarded + Retriggered)
		protected bool bDidRetrigger;					//Did we retrigger this spin?
		protected bool bFreeSpinsOver;					//Are we done? I dunno.
		protected CreditAccumulator pAccum_FSAwarded;	//Credit accumulator for displaying Free Spins Earned in the Winstack win window
		protected CreditAccumulator pAccum_ZeusAdded;		//Credit accumulator for displaying Red Zeus Symbols earned in the Winstack win window
		//Extra Assets
		protected PhantomRect pRect_TransInUnderlay;	//Red sprite that comes out of beneath the other reels during the zeus intro
		protected int iTotalFreeSpinsZeusSymbols;
		protected PhantomArrayList<WinningLineInfo> pList_SpoofWinningLines; //List of Winning Lines to Spoof during the Spoofing hwee

		private PhantomSprite pSprite_ZeusAddedText = new PhantomSprite(); //Text of Red Zeus Symbols Added
		private PhantomSprite pSprite_WinstackFreeSpinsText = new PhantomSprite(); //Text of Free Spins Awarded
		protected PhantomSprite[] pSprites_BonusHitAttach = new PhantomSprite[5];
		PhantomPoint _pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
		//UX-hold on, don't place your bets yet!
		protected bool bWaitingForBonusGuaranteeToFade;


		// --
		// Funcs

		protected float fNormalReelStopTime = 250f;
		protected float fOverlayFade = 0.7f;

		public GreatZeusHDSlotGame() : base()
		{
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			pAssetMap_GZ = new GreatZeusHDAssetMap(pLoadedBundles["GreatZeusHD.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			fDashboardTextDefaultSize = 1f;
			iTotalFreeSpinsZeusSymbols = 0;

			//blank sprites as timers/containers for callbacks
			pSprite_Dummy = new PhantomSprite();
			pSprite_Sounds = new PhantomSprite();
			pSprite_BonusHitTimer = new PhantomSprite();

			bCountupFreeSpinsInstantly = true;

			pList_FSZeusOverlays = new PhantomArrayList<PhantomSprite>();
			pList_SymbolPositionsToChange = new PhantomArrayList<SlotSymbolPosition>();
			pList_SpoofWinningLines = new PhantomArrayList<WinningLineInfo>();

			//reel params
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			SetBasePaylineCycleRate(GetPaylineCycleInterval());
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
		}

		protected override void InitCoords()
		{
			base.InitCoords();

			CoordLoader pCoords = pAssetMap_GZ.pCoords;
			PhantomRect rReelRect = pCoords.GetRect(0);
			pList_HydraBladeCoords[0] = rReelRect.Clone();
			rReelRect.y += rReelRect.h;
			rReelRect.h = 0f;
			pList_HydraBladeCoords[1] = rReelRect.Clone();

			InitScalingVariables();
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			//Note: GreatZeusHDPaychart was for w53, but it wasn't being used. Switching to HydraOnDemandPaychart
			return new HydraOnDemandPaychart("GreatZeusHD");
		}
		
		public override void InitPaycharts()
		{
			m_pPaychartObject = GetNewHydraPaychart();
			//Set the Pay Glass DrawRect
			m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override PhantomRect GetPaychartDrawRect()
		{
			return pAssetMap_GZ.pCoords.GetRect(1);
		}
	
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			HydraBladeSlotCelebrationsHD pCelebrations = pSlotCelebrationManager as HydraBladeSlotCelebrationsHD;
			//Free Spins Sounds
			pCelebrations.InitFreeSpinSamples(pAssetMap_GZ.pSample_GreatZeusFSLoop, null, null);
			pCelebrations.SetFreeSpinMusicFadeInDuration(500f);
		}


		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
			pCheatWindow.AddCustomCheat("Red Zeus Symbols", CheatRedZeus, true);
			pCheatWindow.AddCustomCheat("Respin Symbol", CheatRespinSymbol, true);
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_Reel_BG_AECompData, _pPoint_WorldMid, 1f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_Reel_FG_AECompData, _pPoint_WorldMid, 0f);

			_pSprite_MainFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_Reel_BG_AECompData.Clone(), _pPoint_WorldMid, 1f);
			_pSprite_FreeFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_Reel_FG_AECompData.Clone(), _pPoint_WorldMid, 1f);
			
			for (int i = 0; i < 17; i++)
			{
				_pSprite_MainFrame.GetAEComp().SetLayerDisabled(i, true);
				_pSprite_FreeFrame.GetAEComp().SetLayerDisabled(i, true);
			}

			PhantomRect rClip = GetReelSet(0).GetClipRect();

			pSprite_BonusGuarantee = new PhantomSprite();
			pSprite_BonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
			pSprite_BonusGuarantee.SetMidPosition(rClip.Center());
			pSprite_BonusGuarantee.SetFadeLevel(0f);
			
			pSprite_BonusGuaranteeSmall = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Blade.pTexture_BonusGuarantee, pAssetMap_GZ.pCoords.GetMidPoint(42).Add(new PhantomPoint(0.28076172f,0f)), 0f);
			pSprite_BonusGuaranteeSmall.SetScale(0.25f);

			pSprite_WinstackFreeSpinsText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GZ.pFont_FSAwarded, pAssetMap_GZ.pCoords.GetMidPoint(40), 1f, string.Empty, 1f);
			_pSprite_WinstackBonusTriggered = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GZ.GetPhantomTextureFromJSON("WinStack_BonusTriggered"), pAssetMap_GZ.pCoords.GetMidPoint(43), 0f);
			_pSprite_WinstackFSAwarded = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GZ.GetPhantomTextureFromJSON("WinStack_FSAwarded"), pAssetMap_GZ.pCoords.GetMidPoint(43), 0f);
			_pSprite_WinstackPressStart = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GZ.GetPhantomTextureFromJSON("WinStack_PressStart"),  pAssetMap_GZ.pCoords.GetMidPoint(41), 1f);
			_pSprite_WinstackPressStart.SetVisible(false);
			_pSprite_FSIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_FG_Intro_AECompData, _pPoint_WorldMid, 0f);
			_pSprite_FSOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_FG_Outro_AECompData, _pPoint_WorldMid, 0f);

		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new GreatZeusHDMathModel();
			mathModel.SetMathLoader(pAssetMap_GZ.pMaths);
			mathModel.InitMathVars();
		}

		protected override void InitSymbolLists()
		{
			int i;
			float fSymWidth = 0.14453125f;
			float fSymHeight = 0.15885417f;

			//init Main Game symbols first
			pSymbols_Main = new HydraSymbol[15];
			pSymbols_Free = new HydraSymbol[15];
			HydraSymbol pNewSymbol = null;

			for (i = 0; i < 15; i++)
			{
				//All symbols in the main game
				pNewSymbol = new HydraSymbol(i, pAssetMap_GZ.pAnim_BaseSyms[i], fSymWidth, fSymHeight);
				pNewSymbol.SetSymbolPay( ((GreatZeusHDMathModel) mathModel).GetHydraSymbolPays(i) );
				pNewSymbol.SetWildOnlySymbolPay( ((GreatZeusHDMathModel) mathModel).GetHydraSymbolPays(0) );
				pSymbols_Main[i] = pNewSymbol;

				//same deal for free spins
				pSymbols_Free[i] = pNewSymbol;
			}

			//Replace Free Spins Wild with Red Zeus Wild
			pNewSymbol = new HydraSymbol(11, pAssetMap_GZ.pAnim_BaseSyms[14], fSymWidth, fSymHeight);
			pNewSymbol.SetSymbolPay( ((GreatZeusHDMathModel) mathModel).GetHydraSymbolPays(11) );
			pNewSymbol.SetWildOnlySymbolPay( ((GreatZeusHDMathModel) mathModel).GetHydraSymbolPays(0) );
			pSymbols_Free[11] = pNewSymbol;

			//Definitions of the unique symbols for each game
			//Bonus
			pSymbols_Free[11].SetWildBehavior(false, false);
			pSymbols_Free[11].SetRenderBehavior(true, true);
			pSymbols_Free[11].SetIsBonusSymbol(true);
			pSymbols_Main[11].SetIsBonusSymbol(true);
			pSymbols_Main[11].SetIsScatterSymbol(true);
			pSymbols_Main[11].SetWildBehavior(false, false);
			pSymbols_Main[11].SetRenderBehavior(true, true);

			//Wild
			pSymbols_Main[0].SetAECompAsSymbolAnimation(pAssetMap_GZ.ae_Sym_Wild_AECompData);
			pSymbols_Main[0].SetWildBehavior(true, true);

			//Red Zeus Wild
			pSymbols_Free[1].AddAnyPaySymbol(13);
			pSymbols_Free[1].AddAnyPaySymbol(12);
			pSymbols_Free[13].AddAnyPaySymbol(1);
			pSymbols_Free[13].AddAnyPaySymbol(12);
			pSymbols_Free[12].AddAnyPaySymbol(1);
			pSymbols_Free[12].AddAnyPaySymbol(13);
		}

		protected override void InitReelSets()
		{
			GreatZeusHDMathModel pMathModel = mathModel as GreatZeusHDMathModel;
			int[][] iReelProbs_Main = pMathModel.GetReelProbsForSet(0);
			int[][] iReelProbs_Free = pMathModel.GetReelProbsForSet(1);

			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelProbs_Main);
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelProbs_Free);

			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			
			pListReelSets[0].SetDoBroadcastLineInfo(true);
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet pNewReelSet = new HydraReelSet(true);
			pNewReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pNewReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			pNewReelSet.SetReelSetID(reelSetID);
			pNewReelSet.AttachPaylineShapes(paylines);
			pNewReelSet.AttachPaylineColors(paylineColors);
			pNewReelSet.SetBetPerLine(m_iBetPerLine);
			pNewReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			pNewReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
			HydraSlotReel pCurReel;
			for (int i = 0; i < 5; i++)
			{
				pCurReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetClipRectForReelOnSet(reelSetID, i), true);
				pCurReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
				pCurReel.SetMinimumScalePosition(pList_HydraBladeCoords[1].Center());
				pCurReel.SetUseDirectSymbolSizeOption(true);
				pNewReelSet.Add(pCurReel);
			}
			if(reelSetID == 0) //Only 1 set at a time. Set up
			{
				SetupWinStack();
			}


			//Shadows apply
			PhantomTexture pShadowSprite = pAssetMap_GZ.GetPhantomTextureFromJSON("SYM_XX_Shadow");
			PhantomTexture pOutlineSprite = pAssetMap_GZ.GetPhantomTextureFromJSON("SYM_XX_Shadow");
			PhantomTexture pVoidSprite = pAssetMap_GZ.GetPhantomTextureFromJSON("SYM_XX_Shadow");
			PhantomPoint pSymbolShadowOffsetScale = new PhantomPoint(0.003540039f, 0.006293403f);
			HydraSymbolScalingPaylineRenderer pPaylineRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.40f, pPoint_ReelframeMinCenter, pShadowSprite, pOutlineSprite, pVoidSprite, pSymbolShadowOffsetScale);
			//Configure Payboxes
			if(reelSetID == 0)
			{
				pPaylineRenderer.SetCustomOutlineTextureForSymbol(pSymbols_Main[11],  pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
				pPaylineRenderer.SetCustomShadowTextureForSymbol(pSymbols_Main[11],  pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
				pPaylineRenderer.SetCustomVoidTextureForSymbol(pSymbols_Main[11], pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
			}
			else
			{
				pPaylineRenderer.SetCustomOutlineTextureForSymbol(pSymbols_Free[11], pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
				pPaylineRenderer.SetCustomShadowTextureForSymbol(pSymbols_Free[11], pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
				pPaylineRenderer.SetCustomVoidTextureForSymbol(pSymbols_Free[11], pAssetMap_GZ.GetPhantomTextureFromJSON("Sym_Bonus_Shadow"));
			}

			pPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			pPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
			
			pNewReelSet.AttachPaylineRenderer(pPaylineRenderer);
			pNewReelSet.SetIsActive(false);
			pNewReelSet.SetIsVisible(false);

			pNewReelSet.SetDoBroadcastLineInfo(false);

			pNewReelSet.Init();
			
			pListReelSets.Add(pNewReelSet);
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			HidePaylineGuarantee();

			if (GetReelSet(0).GetCurrentWinningLineIndex() > -1)
			{
				if (!IsDoingFreeSpins && GetReelSet(0).GetCurrentWinningLines().At(GetReelSet(0).GetCurrentWinningLineIndex()).winningLineType == WinningLineTypes.BONUS)
				{
					if (bUseBonusGuarantee)
					{
						ShowPaylineGuarantee();
					}
				}
			}
		}

		private void SetupWinStack()
		{
			_pWinstack = new NewWinstack(pAssetMap_GZ, true);
			_pWinstack.MiniSymbolScale = 0.32f;
			for (int i = 0; i < 15; ++i)
			{
				bool useAE = false;

				if (i == 0)
				{
					useAE = true;
				}

				_pWinstack.AddSymbolUsesAECompForMiniSymbol(i, useAE);
			}
			_pWinstack.Reset(true);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			HydraReelSet pSet = pListReelSets.At(0);

			//BonusHit
			pSprites_BonusHit = new PhantomSprite[pSet.GetNumberOfReels()];
			
			//Set up attachments first (no sense in doing these over and over again)
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				pSprites_BonusHitAttach[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GZ.ae_ATTACH_BonusABlurAEComp_AECompData.Clone(), new PhantomPoint(), 1f);
				
				PhantomSprite pBonusHitSprite = new PhantomSprite();
				pBonusHitSprite.CreateFromAnimatingAEComposition(pAssetMap_GZ.ae_Sym_BonusAHit_AECompData.Clone());
				pSprites_BonusHit[i] = pBonusHitSprite;
				
				//Attach the blur to the symbol
				pSprites_BonusHit[i].GetAEComp().ReplaceLayerWithPhantomSprite(15, pSprites_BonusHitAttach[i], false);	//Layer 15: CLOSE UP HIDE YOUR KIDS
			}

			//Red Zeus Lightning strikes
			pSprites_FSRedZeusLightnings = new PhantomSprite[pSet.GetNumberOfVisibleRowsForReel(pSet.GetNumberOfReels() - 1) + 1]; //1-indexed reels and rows kept complicating things
			pSprites_RedZeusOverlay = new PhantomSprite[pSprites_FSRedZeusLightnings.Length];
			for (int i = 0; i < pSprites_FSRedZeusLightnings.Length; i++)
			{
				PhantomSprite pSprite = new PhantomSprite();
				pSprite.CreateFromAnimatingAEComposition(pAssetMap_GZ.ae_Sym_Reveal_AECompData.Clone());
				PhantomPoint pCenter = pSet.GetSymbolMidPosition(2, i);
				pSprite.SetMidPosition(pCenter);
				pSprite.SetFadeLevel(0f);
				pSprites_FSRedZeusLightnings[i] = pSprite;
				pSprite = new PhantomSprite();
				//This one is to be played when there IS a zeus symbol on a row.
				pSprite.CreateFromAnimatingTileMap(pAssetMap_GZ.pAnim_BaseSyms[12]);
				pCenter = pSet.GetSymbolMidPosition(pSet.GetNumberOfReels() - 1, i);
				pSprite.SetMidPosition(pCenter);
				pSprite.SetFadeLevel(0f);
				pSprites_RedZeusOverlay[i] = pSprite;
			}

			pSprite_ReelOverlay = new PhantomSprite();
			pSprite_ReelOverlay.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_ReelOverlay.SetMidPosition(GetReelSet(1).GetClipRect().Center());
			pSprite_ReelOverlay.SetXScale(GetReelSet(0).GetClipRect().w / pSprite_ReelOverlay.GetPhantomTexture().GetWidth());
			pSprite_ReelOverlay.SetYScale((0.0017361111f + GetReelSet(0).GetClipRect().h) / pSprite_ReelOverlay.GetPhantomTexture().GetHeight());
			pSprite_ReelOverlay.SetFadeLevel(0f);

			pRect_TransInUnderlay = pAssetMap_GZ.pCoords.GetRect(0);
			
			//Winstack
			pAccum_FSAwarded = new CreditAccumulator(pSprite_WinstackFreeSpinsText);
			pAccum_ZeusAdded = new CreditAccumulator(pSprite_ZeusAddedText);
			
			ResetBonusHitSpritesFadeLevels();

			pAssetMap_GZ.pSample_GreatZeusFSEnd.Play();
		}

		private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
		{
			PhantomRect rRect = pAssetMap_GZ.pCoords.GetRect(8-iReelID);
			rRect.y += 0.00086805556f;
			rRect.h -= 0.0017361111f;//0.00086805556f * 2;
			return rRect;
		}

		//Collectables
		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 92);
		}

		protected override void ResetSpinBasedVariables()
		{
			slotAnalytics.Reset(IsDoingFreeSpins);

			m_bNeedToCheckPayoutStatus = true;

			//Payouts & Celebrations
			m_bDoingSkillStop = false;

			//Reset multiplier, payout amount, and number of mystery modifiers this spin is causing for each, 
			//because a new gameplay event is starting
			//and any active celebrations will be forced into an early terminate state.
			//Again, note that this is not done in "HANDLE SPIN PRESSED", because we still need that 
			//data to calculate the win information, and that will be run in the same frame. This is the earliest
			//time we can safely reset these variables do to the frame ordering of the Controller.
			if(!IsDoingFreeSpins)
			{
				m_bFilledPrepayoutBonusQueueThisSpin = false;
				m_bFilledPostpayoutBonusQueueThisSpin = false;
				m_i64FreeSpinWinAmount = 0;		
				pSlotCelebrationManager.ResetWinAmount();	
			}

			m_bPaidOutThisSpin = false;

			//number of bonus sounds played during this spin
			m_nBonusTriggerSoundsPlayed = 0;

			//don't force payback if no winning lines
			m_bShownAllWinningPaylines = true;

			//set up for new FREE SPIN winning line
			if(_pWinstack != null)
			{
				_pWinstack.Reset(!IsDoingFreeSpins);
				MakeWinstackInvisible();
			}

			//Wait! Before we do anything, let's setup the cheat window for free spins stops if the player hits the next button
			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());

			bHasRetriggered = false;

			//Reset Bonus Symbols
			iNumBonusSymbolsLanded = 0;

			bDidRetrigger = false;	//this will be set IF the player does retrigger.

			if(bUseBonusGuarantee)
			{
				//If the user used Bonus Guarantee, reset the bonus guarantee
				bUseBonusGuarantee = false;
			}
		}

		private void ResetBonusHitSpritesFadeLevels()
		{
			//Resets the fade levels of the bonus hit sprites
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				pSprites_BonusHit[i].SetFadeLevel(0f);
			}
		}
		
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet pSet = pListReelSets.At(reelSetID);
			bool bIsLastReel = (reelID == pSet.GetNumberOfReels() - 1);

			float fStopTime = fNormalReelStopTime;
			
			if(!bIsLastReel)
			{
				// Reels stop in a chain: each landed reel asks the next one to stop after
				// fNormalReelStopTime, so the last reel only stops once all earlier reels have
				// landed.
				pSet.StopReel(reelID + 1, fStopTime);
			}

			// The main-game bonus count only grows on reels where three bonus symbols are still
			// reachable. Once that is impossible, later bonus symbols are not counted, and no hit
			// animation or sound plays for them.
			if(IsBonusPossible(reelID))
			{
				if(DidBonusSymbolLandOnReel(reelID))
				{
					//Bonus Symbols you did one on reel = FREE SPINS
					iNumBonusSymbolsLanded++;
					// Insta spins still count bonus symbols, so the trigger logic is unchanged,
					// but they skip the hit animation and sound.
					if(!bInstaSpinsEnabled)
					{
						PlayBonusHitAnimation(reelID, 350f);
						PlayBonusHitSound();
					}
				}
			}
		}

		private bool IsBonusPossible(int iReelID)
		{
			if(IsDoingFreeSpins)
			{
				return true; //Always possible in free spins
			}

			HydraReelSet pSet = pListReelSets[0];
			
			// Early exit for the main game: a reel can only matter if the reels left, counting
			// this one, plus the bonus symbols already landed can still reach three. With 5 reels
			// and none landed, reel 2 gives 5-2+0 = 3 and is checked, while reel 3 gives 2 and is
			// skipped. One landed on reel 0 keeps reel 3 live (5-3+1 = 3).
			return((pSet.GetNumberOfReels() - iReelID + iNumBonusSymbolsLanded) > 2);
		}

		private bool DidBonusSymbolLandOnReel(int iReelID)
		{
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());

			return (pSet.GetNumberOfSymbolsOnReel(iReelID, GetBonusSymbolIndex()) > 0);
		}

		private int GetBonusSymbolIndex()
		{
			return 11;
		}

		private void PlayBonusHitSound()
		{
			//Blade & Free Spins hit different sounds
			if(IsDoingFreeSpins)
			{
				pAssetMap_GZ.pSample_GZeusExtraSpin.Play();
			}
			else
			{
				//Main game plays more sounds
				int iIndex = 0;
				// Maps the running bonus count onto the trigger sample table. Indexes 0 and 3 are
				// never chosen here, so a count of 1 or more than 5 plays sample 0.
				switch (iNumBonusSymbolsLanded)
				{
					case 2:
						iIndex = 1;
						break;

					case 3:
						iIndex = 2;
						break;

					case 4:
						iIndex = 4;
						break;

					case 5:
						iIndex = 5;
						break;
					default:
						break;
				}
				pAssetMap_Blade.pSamples_BladeBonusTrigs[iIndex].Play();	//0,3 skipped intentionally
			}
		}


		private void PlayBonusHitAnimation(int iReelID, float fBounceDelay)
		{
			//Handles Stop Reel Bounces
			float fCurrTime = PhantomUtil.PhantomGetTimeMS() + fBounceDelay;
			float fTimeToExpandBonusFinishTimer = fCurrTime;
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
			// Rows are 1-based here, so the loop runs from 1 to the visible row count inclusive.
			for(int row = 1; row <= pSet.GetNumberOfVisibleRowsForReel(iReelID); row++)
			{
				if(pSet.GetSymbolImageIndex(iReelID, row) == GetBonusSymbolIndex())
				{
					if (IsDoingFreeSpins) 
					{
						//Top Layer animation
						DecoratedHydraSymbol pDecSym = pSet.GetHydraSymbolImage(iReelID, row) as DecoratedHydraSymbol;
						if (pDecSym != null) 
						{
							PhantomSprite pSprite = pDecSym.GetDecoratorSprite();
							if (pSprite != null) 
							{
								// The free spins bonus animation runs on the symbol's own
								// decorator sprite. The timer is then extended by 1000 ms so
								// payout waits for it to finish.
								pSprite.QueueTileMapAnimation(fCurrTime, 0, 16, 16f);
								fTimeToExpandBonusFinishTimer = fCurrTime + (1000f);
							}
						}
					} 
					else 
					{
						pSprites_BonusHit[iReelID].QueueFade(fCurrTime, 0f, 1f, 0f);
						pSprites_BonusHit[iReelID].QueueStartAnimation(fCurrTime);
						pSprites_BonusHit[iReelID].SetMidPosition(pSet.GetSymbolMidPosition(iReelID, row));
						pSprites_BonusHitAttach[iReelID].QueueStartAnimation(fCurrTime);
						pSprites_BonusHit[iReelID].QueueFade(fCurrTime + pSprites_BonusHit[iReelID].GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
						
						//Get rid of small half-clip box by expanding to full width
						PhantomAfterEffectsLayer pLayer = pSprites_BonusHit[iReelID].GetAEComp().GetLayer(15);
						// Layer 15 holds the attached blur sprite. Its clip rect is widened to the
						// full width of layer 0 so the blur is not cut to a half-width box.
						pLayer.SetAnchorClipRect(new PhantomRect().CreateRectFromCenterCoord(0.5f, 0.5f, pSprites_BonusHit[iReelID].GetAEComp().GetLayer(0).GetDrawWidth(), 0.16840278f));
						
						fTimeToExpandBonusFinishTimer = fCurrTime + 625f;
					}
					//set timer to expand bonus hit sprites. Strictly for payout flow
					pSprite_BonusHitTimer.ClearActionsQueue();
					pSprite_BonusHitTimer.QueueDummyAction(fTimeToExpandBonusFinishTimer, 1f);

				}
			}

		}

		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
			ResetBonusHitSpritesFadeLevels();
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// If hit animations are still running when payout begins (for example, fast spin
			// spamming), bonus 98 is queued so payout waits for them.
			if (!bInstaSpinsEnabled && iNumBonusSymbolsLanded > 0 && !pSprite_BonusHitTimer.ActionsComplete())
			{
				//If we had a bonus this spin, we should wait
				//	Note: Only matters on speedy spinning (e.g. spamming spin button w/ auto start enabled)
				AddAllowHitAnimsToCompleteBonusToQueue(theQueue);
			}

			//If not doing free spins currently
			if (!IsDoingFreeSpins)
			{
				// Three or more bonus symbols trigger free spins. The intro (99) is queued before
				// the award (200 wrapping 100).
				if(iNumBonusSymbolsLanded > 2)
				{
					//Free Spins Trigger!
					//Yes Apparently there's two free spins triggers, I didn't know either.
					AddFreeSpinsTransInBonusToQueue(theQueue);
					AddFreeSpinBonusToQueue(theQueue);
				}
			}
			else if(iNumBonusSymbolsLanded > 0)	//If already in free spins and 
			{
				//Retriggered free spins!
				AddExtraSpinBonusToQueue(theQueue);
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//If in free spins, and are at the end, add transition back at the very end after payouts complete
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bDidRetrigger)
			{
				AddTransitionOutBonusToQueue(theQueue);
			}

			//If in free spins, and there is any red space symbols, add some Zeus symbols after payouts complete
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins != 0) //Not the last round
			{
				HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
				// Symbol 12 on the last reel is the Red Zeus trigger that starts row conversion.
				if(pSet.GetNumberOfSymbolsOnReel(pSet.GetNumberOfReels()-1, 12) > 0)  //Last reel is dumb. 
				{
					AddRedZeusSymbolCreationBonusToQueue(theQueue);
				}
			}
		}

		private void AddAllowHitAnimsToCompleteBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//Used for stop reels that have not finished expanding their bonus after symbol
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			// The ids 98, 99, 100, 200, 300, 400, 500 and 600 must match the switch cases in
			// InitBonus, UpdateBonus and GetTimeToShowTriggeredForBonus.
			pBonusInfo.iUniqueID = 98;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.bNeedToShowTriggeredText = false;
			
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			//bonus info is always added to the front of the queue
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		private void AddFreeSpinsTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 99;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(99);
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			pBonusInfo.line.winningSymbolTypes.Add(11);

			SetWinningLinesForBonus(pBonusInfo, GetAppropriateReelSet());

			//bonus info is always added to the front of the queue
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 100;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 5f : 1000f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			
			BonusInformation pFSInfo = new BonusInformation();
			pFSInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pFSInfo.iUniqueID = 200;
			pFSInfo.bHideHUDItems = false;
			pFSInfo.bNeedsToShowPaylineInfo = false;
			pFSInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(200);
			pFSInfo.fTimeToTransitionOutOf = 0f;
			
			// The free spins task (200) runs the plain bonus 100 from its own task queue, so the
			// transition-in logic runs inside the free spins task.
			pFSInfo.m_bUsePayoutTaskQueue = true;
			pFSInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			pFSInfo.GetTaskQueue().Add(pBonusInfo);

			// we need to know how many Free Spins this instance, so that we may reload number of free spins upon retrigger.. 
			// we may thus need information stored in the BonusInformation class itself. (Like a FreeSpinInfo thingy)
			pFSInfo.line.winningLineType = WinningLineTypes.BONUS;

			// iFreeSpinsTotal starts from the initial award and is raised by one in
			// InitOneRespinBonus on each retrigger.
			iFreeSpinsTotal = GetNumberOfFreeSpinsAwarded();

			SetWinningLinesForBonus(pFSInfo, GetAppropriateReelSet());

			//bonus info is always added to the front of the queue
			AddBonusToQueue(pFSInfo, theQueue);

			// A 25-spin award sends the special event with id 25.
			if (pFSInfo.iFreeSpinCount == 25)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(25, 1));
				PhantomLog.Debug("Achievement Broadcast: #25 Hit the 25 Free Spins Bonus, ID = 25, Incr = 1");
			}
		}

		private void AddShowBonusGuaranteeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 600;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false; //We handle showing guarantee text on our own. I dunno.
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			//bonus info is always added to the front of the queue
			theQueue.PushFront(pBonusInfo);
		}

		private void AddExtraSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 400;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(400);
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			//The retriggered available FS is displayed when fTimeToShowTriggered <= 0, and we have not taken the timer into account (which does not happen).
			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			pBonusInfo.line.iReelSet = GetAppropriateReelSet();
			// This is set when queuing, not when the bonus runs, so AddPostPayBonusRoundsToQueue
			// on the same spin already sees the retrigger and holds back the transition out.
			bDidRetrigger = true;
			
			// nothing too drastic needs to be done here since 1 free spin is awarded sans winstack win.
			SetWinningLinesForBonus(pBonusInfo, GetAppropriateReelSet());
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		private void AddRedZeusSymbolCreationBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 500;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			
			pBonusInfo.bNeedToShowTriggeredText = false;	//we handle the credit accumulator directly, so there's no need.

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		private void AddTransitionOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 300;
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.bNeedToShowTriggeredText = false;	//we handle the credit accumulator directly, so there's no need.

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			float fTimeToShowTriggered = 0f;
			if (bInstaSpinsEnabled)
			{
				return 5f;
			}

			switch (iBonusID)
			{
				case 200:
					fTimeToShowTriggered = _pSprite_FSIntro.GetAEComp().GetAnimationDuration();
					break;

				case 400:
					fTimeToShowTriggered = 2000f;
					break;

				case 99:
					// The intro's show time covers the longest of three things: cycling all dummy
					// paylines at one interval each, the spoofed win countup, and 3000 ms. For
					// example, 4 lines at 1000 ms each give 4000 ms, which beats a 2500 ms
					// countup.
					PhantomArrayList<WinningLineInfo> pListOfWinningLines = this.pListReelSets.At(0).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
					float fDurationWinstackIsCycling = (float)pListOfWinningLines.Size() * GetPaylineCycleInterval();
					long iTotalPaid = 0L;
					for (int i = 0; i < pListOfWinningLines.Size(); i++)
					{
						iTotalPaid += pListOfWinningLines.At(i).creditsWon;
					}
					float fCountupDuration = (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).GetSpoofFreeSpinOffsetCountupDuration(GetTotalBetAmount(false), iTotalPaid);
					fTimeToShowTriggered = Mathf.Max(fCountupDuration, fDurationWinstackIsCycling);
					//Wait at least 3 seconds to make sure the bells ending sound can play, since it takes about 2.5s
					fTimeToShowTriggered = Mathf.Max(fTimeToShowTriggered, 3000f);
					break;


				default:
					fTimeToShowTriggered = 0f;
					break;
			}

			return fTimeToShowTriggered;
		}

		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			// The intro spoof is skipped with insta spins, matching the 5 ms show time returned
			// for that case.
			if(GetCurrentBonusID() == 99 && !bInstaSpinsEnabled)
			{
				StartPaylineCycling(GetAppropriateReelSet());

				//remove text interferences from winstack
				_pWinstack.FadePayText(false, 0f);
				_pWinstack.FadeMiniSymbolsArea(false, 0f);
				_pWinstack.FadeLogo(false, 0f);
				
				pSprite_Sounds.QueuePlaySound(fCurrTime, pAssetMap_Blade.pSample_Bells);

				SetFreeSpinWinOffset();
				
				// These dummy paylines are consumed one per cycle interval in
				// UpdateBonusTriggeredState.
				pList_SpoofWinningLines = pListReelSets.At(0).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, false);
				(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).DoSpoofFreeSpinOffsetCountup(iFreeSpinWinOffset, GetTotalBetAmount(false), fCurrTime);
				
				_pSprite_WinstackBonusTriggered.SetFadeLevel(1f);
				
				// This delays the first spoofed payline by one cycle interval.
				pSprite_Dummy.QueueDummyAction(fCurrTime + GetPaylineCycleInterval(), 1f);
			}
			else if (GetCurrentBonusID() == 400) 
			{
				//Add one additional spin.
				AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
			}
		}
		
		public override void UpdateBonusTriggeredState()
		{
			if(GetCurrentBonusID() == 99 && !bInstaSpinsEnabled)
			{
				HydraBladeSlotCelebrationsHD pCelebration = (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD);
				
				pCelebration.UpdateAccumulator();

				// A click during the countup sets the current bonus's show time to 0 and stops the
				// countup, which skips ahead.
				if(pCelebration.IsSpoofingFreeSpinOffsetCountup() && PhantomUtil.IsMouseButtonUp())
				{
					m_CurrentBonusStack.Last().fTimeToShowTriggered = 0f;
					pCelebration.StopSpoofFreeSpinOffsetCountup();
				}
				
				if(pSprite_Dummy.ActionsComplete() && pList_SpoofWinningLines.Size() > 0)
				{
					// Spoofed paylines are drawn one at a time; each one re-arms the dummy timer
					// for the next.
					WinningLineInfo pInfo = pList_SpoofWinningLines.PopFront();
					pListReelSets.At(0).CreatePayline(pInfo);
					
					float fTimeToQueueNext = PhantomUtil.PhantomGetTimeMS();
					
					fTimeToQueueNext += GetPaylineCycleInterval();

					pSprite_Dummy.QueueDummyAction(fTimeToQueueNext, 1f);
				}
			}

			// The base update runs after the changes above, so a zeroed show time takes effect
			// this frame.
			base.UpdateBonusTriggeredState();
		}

		public override void UpdateFreeSpinsTriggeredState()
		{
			base.UpdateFreeSpinsTriggeredState();

			// Free spins music starts only after the queued intro sounds finish, and only if the
			// loop is not already playing.
			if(pSprite_Sounds.ActionsComplete() && !pAssetMap_GZ.pSample_GreatZeusFSLoop.IsPlaying())
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}

		protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			// a while ago, HydraSlotGame.cs was coded to automatically check for winning symbols and to activate their accompanying reelframes. This was inconvenient in gz for a variety of reasons, but perhaps the workflow was constructed
			// to overload instead of just overriding... worry about both cases.
			if (GetCurrentBonusID() == 200)
			{
			}
			else if (GetCurrentBonusID() == 400)
			{
				base.SetTriggeredBonusSymbolsToAnimate(line);
			}
			else
			{
				base.SetTriggeredBonusSymbolsToAnimate(line);
			}
		}

		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> pListOfWinningSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pCurSym = null;
			HydraReelSet pCurSet = pListReelSets[iSetIDToQuery];

			//Gather win data Zeus style (Paylines are obfuscate)
			int iReel;
			int iRow;

			WinningLineInfo line = pBonusInfo.line;
			
			for(iReel = 0; iReel < pCurSet.GetNumberOfReels(); iReel++)
			{
				pCurSym = null;
				// Every visible cell, with rows 1 through the visible count, is scanned for bonus
				// symbols regardless of paylines. All of them go onto one bonus line, and the last
				// one found becomes its winning symbol.
				for(iRow = 1; iRow < pCurSet.GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++)
				{
					pCurSym = pCurSet.GetHydraSymbolImage(iReel, iRow);
					if (pCurSym.IsBonusSymbol())
					{
						line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReel, iRow));
						line.AddSymbolOfInterest(iReel, iRow);
						line.SetWinningHydraSymbol(pCurSym);

						pListOfWinningSymbols.Add(pCurSym);
					}
				}
			}
			
			line.winningSymbolCount = pListOfWinningSymbols.Size();
			line.SetSymbolsInPayline(pListOfWinningSymbols);
			line.payboxColor = GetColorForBonusPaybox();
			// Only bonuses that show payline info add the line to the reel set, so it is drawn and
			// cycled.
			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pCurSet.AddWinningLine(line);
			}
		}

		protected override int GetNumberOfFreeSpinsAwarded()
		{
			return mathModel.GetNumberOfInitialFreeSpins(iNumBonusSymbolsLanded);
		}

		public override float GetPaylineCycleInterval()
		{
			//Bypass pCWinStack and use pCpaychart to determine polypay cycling.
			return bInstaSpinsEnabled ? 5f : 1000f;
		}

 		//Bonusing
		public override void InitBonus()
		{
			// Bonus 98 is only a wait for hit animations and leaves the winstack logo alone.
			if(GetCurrentBonusID() != 98)
			{
				_pWinstack.FadeLogo(false, 0f);
			}

			switch (GetCurrentBonusID())
			{
				case 99:
					InitFSIntroBonus();
					break;

				case 100:
					InitTransInBonus();
					break;

				case 400:
					InitOneRespinBonus();
					break;

				case 500:
					InitZeusCreationBonus();
					break;
				
				case 300:
					InitTransOutBonus();
					break;
				
				case 600:
					InitShowBonusGuaranteeBonus();
					break;
			}	
		}

		public override void UpdateBonus()
		{
			UpdateGameLayers();
			UpdateSprites();

			switch (GetCurrentBonusID())
			{
				case 98:
					UpdateFinishHitAnimsBonus();
					break;

				case 99:
					UpdateFSIntroBonus();
					break;

				case 100:
					UpdateTransInBonus();
					break;

				case 400:
					UpdateOneRespinBonus();
					break;

				case 500:
					UpdateZeusCreationBonus();
					break;
				
				case 300:
					UpdateTransOutBonus();
					break;

				case 600:
					UpdateShowBonusGuaranteeBonus();
					break;
			}
		}

		private void UpdateFinishHitAnimsBonus()
		{
			//Wait for any hit animations 
			if(pSprite_BonusHitTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		private void InitFSIntroBonus()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			//Skip all this junk in Insta Spins mode
			if(!bInstaSpinsEnabled)
			{
				//Let's freaking animate this noob. HEYO. they're counting ima stop now
				pSprite_WinstackFreeSpinsText.QueueChangeText(fCurrTime, "0");
				pSprite_WinstackFreeSpinsText.QueueFade(fCurrTime, 0f, 1f, 0f);
				
				_pSprite_WinstackBonusTriggered.SetFadeLevel(0f);
				_pSprite_WinstackFSAwarded.SetFadeLevel(1f);

				float fDuration = GetFreeSpinCountupDuration(iNumBonusSymbolsLanded);
				
				pAccum_FSAwarded.Reset();
				int iFSWinAmount = GetNumberOfFreeSpinsAwarded();
				pAccum_FSAwarded.Add(iFSWinAmount, fDuration, fCurrTime);
				
				//Queue x # of sounds for countup. Each sound is about 350-300ms so, let's just go with it. THEY GONNA GETCHA NOW
				int i;
				float fSoundPlayTime = fCurrTime;
				// One tick sound is queued per free spin awarded, spread evenly over the countup.
				// For example, 3 symbols give 1875 ms. With 10 spins that is one tick every 187.5
				// ms.
				float fInterval = fDuration / (float) iFSWinAmount;
				for (i = 0; i < iFSWinAmount; i++)
				{
					fSoundPlayTime += fInterval;
					pSprite_Sounds.QueuePlaySound(fSoundPlayTime, assetMap_HydraBase.pSample_menuup);
				}
				
				fCurrTime += fDuration;
			}
			_pSprite_WinstackPressStart.QueueVisible(fCurrTime, true);
			pSprite_Dummy.QueueDummyAction(fCurrTime, 1f);
		}

		private float GetFreeSpinCountupDuration(int iNumBonusSymbols)
		{
			//Count up is favorable to speed than sound
			float fDurationMS = 0f;
			float fBonusCountupDampener = 0.75f; //really? 750? Why not just 0.75
			// Counts other than 3, 4 or 5 give a duration of 0.
			switch (iNumBonusSymbols)
			{
				case 3:
					// 2500 ms times 0.75 gives 1875 ms of countup.
					fDurationMS = 2500f * fBonusCountupDampener;
					break;
				case 4:
					fDurationMS = 3200f * fBonusCountupDampener;
					break;
				case 5:
					fDurationMS = 5000f * fBonusCountupDampener;
					break;
			}
			return fDurationMS;
		}

		private void UpdateFSIntroBonus()
		{
			pAccum_FSAwarded.Update();
			// The intro waits for the countup and a mouse-up, but insta spins pass through at
			// once.
			if( (pSprite_Dummy.ActionsComplete() && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
				if(!bInstaSpinsEnabled)
				{
					float fCurrTime = PhantomUtil.PhantomGetTimeMS();
					
					_pSprite_WinstackPressStart.ClearActionsQueue();
					_pSprite_WinstackPressStart.SetVisible(false);
					_pSprite_WinstackPressStart.SetFadeLevel(1f);
					_pSprite_WinstackFSAwarded.SetFadeLevel(0f);
					
					EndPaylineCycling();	//sharpen that saw, oh my oh.
					
					_pSprite_FSIntro.SetFadeLevel(1f);
					_pSprite_FSIntro.SetCurrentTile(0);
					_pSprite_FSIntro.QueueStartAnimation(fCurrTime);
					_pSprite_FSIntro.QueueFade(fCurrTime + _pSprite_FSIntro.GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
					FadeInTransInComponents();
					pSprite_Sounds.QueuePlaySound(fCurrTime, pAssetMap_GZ.pSample_GreatZeusFSIntro);
					// The dummy action on the sound sprite holds back the free spins music, which
					// only starts once pSprite_Sounds is idle, until the intro sound ends 3428 ms
					// later.
					pSprite_Sounds.QueueDummyAction(fCurrTime + 3428f, 1f);
				}
			}
		}

		private void FadeInTransInComponents()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			_pWinstack.Reset(false);
			pSprite_WinstackFreeSpinsText.ClearActionsQueue();
			pSprite_WinstackFreeSpinsText.QueueFade(fCurrTime, 1f, 0f, 0f); //Quickly Fade Out
		}

		private void InitTransInBonus() //Transition In is the actual Bonus itself. Which is really TransOut.  That's a lie. OR IS IT!
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			
			//logo was faded out and is now "free spin logo"
			if(!bInstaSpinsEnabled)
			{
				_pWinstack.FadeLogo(false, 0f);		
			}
			
			bFreeSpinsOver = false;	//ugh
			
			// The dummy timer is due now, so bonus 100 finishes on its first update once payout is
			// checked.
			pSprite_Dummy.QueueDummyAction(fCurrTime, 1f);
		}

		private void UpdateTransInBonus()
		{
			//Handle Updating reelplates		
			UpdateReelPlateLayer();

			if(pSprite_Sounds.ActionsComplete() && !pAssetMap_GZ.pSample_GreatZeusFSLoop.IsPlaying())
			{
				//Free Spins Loop
				pSlotCelebrationManager.StartFreeSpinMusic();
			}

			if(pSprite_Dummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void InitOneRespinBonus()
		{
			//There's not much to do here, other than say that we did a retrigger
			bDidRetrigger = true;
			iFreeSpinsTotal++; //That's it. there's FREE SPINS
		}

		private void UpdateOneRespinBonus()
		{
			//THEY'RE COMING BACK. THEY'RE COMING BACK. THEY'RE COMING BACK TO ME NOW.
			CheckPayoutStatus();
		}
		
		private void InitZeusCreationBonus()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pSet = pListReelSets[GetAppropriateReelSet()];

			//Get rowIds that will be changing
			PhantomArrayList<bool> pAbleToFireZeus = new PhantomArrayList<bool>();
			// Index 0 is a placeholder so this list lines up with the 1-based row numbers. Entry n
			// belongs to row n.
			pAbleToFireZeus.Add(false);
			pSet.EndPaylineCycle(true);
			pList_ChangedRowOverlays = new PhantomArrayList<int>();
			int iLastReel = pSet.GetNumberOfReels() - 1;
			for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iLastReel); iRow++)
			{
				bool bCanFire = false;
				//Check the last symbol for red zeus first
				int iSymbolID = pSet.GetSymbolImageIndex(iLastReel, iRow);
				if (iSymbolID == 12)
				{
					for (int iReel = 0; iReel < pSet.GetNumberOfReels() - 1; iReel++)
					{
						// A Red Zeus row fires only if at least one symbol on the reels before it
						// can still change.
						bCanFire |= !ShouldSymbolNotBeChanged(pSet, iReel, iRow);
					}
				}
				pAbleToFireZeus.Add(bCanFire);
			}
			bool bCanFireZeusAtAll = false;
			for (int i = 0; i < pAbleToFireZeus.Size(); i++)
			{
				bCanFireZeusAtAll |= pAbleToFireZeus.At(i);
			}
			//If we can't fire Zeus at all, probably there were no Red Zeus symbols left.
			if (!bCanFireZeusAtAll)
			{
				// Nothing to convert, so no timer is queued. The dummy sprite's earlier actions
				// decide when UpdateZeusCreationBonus moves on.
				return;
			}

			//Fire lightning bolts
			int iCounter = 1;

			for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iLastReel); iRow++)
			{
				if(pAbleToFireZeus.At(iCounter)) 
				{
					//Try firing too
					pList_ChangedRowOverlays.Add(iRow);
					// The overlay array is sized to the visible rows plus one, so it can be
					// indexed directly by the 1-based row.
					pSprites_RedZeusOverlay[iRow].QueueFade(fCurrTime, 0f, 1f, 0f);
				}
				iCounter++;
			}
			float fTimeToTransOutAnim = 0f; //Official storage for lightning animation duration.
			
			if(!bInstaSpinsEnabled)
			{
				//Do text countup from x->y zeus symbols
				//Animate and fade in
				FadeInZeusInformation(fCurrTime, 1000f); //Just bung the call out there. 
				
				//Start Overlay for 0fOverlayTransparency
				pSprite_ReelOverlay.QueueFade(fCurrTime, 0f, fOverlayFade, 1000f);
				
				fCurrTime += 1000f;
				
				//Play Zeust. Which is pant, I suppose. Depending on captialization, might be grimey Zeus socks.
				pSprite_Sounds.QueuePlaySound(fCurrTime, pAssetMap_GZ.pSample_wildanimation);
				
				//Go down the rows, and fire Zeus down where not needed
				for (int iRowCounter = 0; iRowCounter < pList_ChangedRowOverlays.Size(); iRowCounter++)
				{
					if(pAbleToFireZeus.At(pList_ChangedRowOverlays.At(iRowCounter)))
					{
						// Every lightning strike lasts the same 1000 ms, so keeping the last
						// returned duration is enough.
						fTimeToTransOutAnim = FireZeusLightningAtRow(pList_ChangedRowOverlays.At(iRowCounter), fCurrTime);
					}
				}
				
				// Symbols change three quarters of the way through the strike. The remaining
				// quarter is added after the countup is queued.
				fCurrTime += (fTimeToTransOutAnim * 0.75f); //Convert Symbols After Anim Halfway into their Animation
			}
				
			//While THIS shouldn't take time, let's yell out new symbols. Payout time!!!
			PhantomSprite pOverlay;
			PhantomPoint pCenter;

			int iZeusSymbolsBefore = iTotalFreeSpinsZeusSymbols;
			
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					//For every row that we're messing with, make a sprite and queue it up to show over the whole sha-bang
					//'If the row is changing'
					if (pList_ChangedRowOverlays.Contains(iRow))
					{
						//It got all fampired. 
						if(!ShouldSymbolNotBeChanged(pSet, iReel, iRow))
						{
							// Insta spins skip the overlay sprites and the count, but positions
							// are still recorded, so the real symbol swap always happens.
							if(!bInstaSpinsEnabled)
							{
								//new zeus sprite
								iTotalFreeSpinsZeusSymbols++;
								pOverlay = new PhantomSprite();
								pOverlay.CreateFromAnimatingTileMap(pAssetMap_GZ.pAnim_BaseSyms[13]);
								pCenter = pSet.GetSymbolMidPosition(iReel, iRow);
								pOverlay.SetMidPosition(pCenter);
								pOverlay.SetFadeLevel(0f);
								pOverlay.QueueFade(fCurrTime, 0f, 1f, 0f);
								
								//queue
								pList_FSZeusOverlays.Add(pOverlay);
							}
							
							//We'll prepare to change the symbol, mostly for if we retrigger? I'm not sure why this variable is storing data. Maybe the time is still there
							pList_SymbolPositionsToChange.Add(new SlotSymbolPosition(iReel, iRow));
						}
					}
				}
			}
			
			//Credit Accumulator for text display
			if(!bInstaSpinsEnabled)
			{
				// The countup shows only the symbols added on this spin.
				// iTotalFreeSpinsZeusSymbols keeps growing until free spins are reset.
				int iVal = iTotalFreeSpinsZeusSymbols - iZeusSymbolsBefore;
				float fDuration = GetCountupDurationForZeus(iVal);
				pAccum_ZeusAdded.Add(iVal, fDuration, fCurrTime);
				
				fCurrTime += (fTimeToTransOutAnim * 0.25f); //Finish Lightning Animation
				fCurrTime += fDuration;	//Countup duration offset.
				// The white overlay fades back out after the strike and the countup have finished.
				pSprite_ReelOverlay.QueueFade(fCurrTime, fOverlayFade, 0f, 1000f);
			}
			
			// This timer gates UpdateZeusCreationBonus, which makes the real symbol swap once it
			// expires.
			pSprite_Dummy.QueueDummyAction(fCurrTime, 1f);
		}

		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			HidePaylineGuarantee();
			if(IsDoingFreeSpins)
			{
				_pWinstack.FadeLogo(false, 0f);
			}
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			HidePaylineGuarantee();
		}

		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();

			if (IsDoingFreeSpins)
			{
				_pWinstack.FadeLogo(false, 0f);
			}
		}

		

		private float GetCountupDurationForZeus(int iZeusesAdded)
		{
			float fDurationMS = 0f;
			//Pace table
			if(iZeusesAdded < 5)
			{
				fDurationMS = 250f;
			}
			else if(iZeusesAdded < 9)
			{
				fDurationMS = 500f;
			}
			else if(iZeusesAdded < 13)
			{
				fDurationMS = 750f;
			}
			else
			{
				fDurationMS = 1000f;
			}
			return fDurationMS;
		}

		private float FadeInZeusInformation(float fStartTime, float fDuration)
		{
			float fCurrTime = fStartTime;
			return (fCurrTime - fStartTime);
		}

		private float FadeOutZeusInformation(float fStartTime, float fDuration)
		{
			//Well, there isn't any code here, so why do we bothered to write a nice counter?
			float fCurrTime = fStartTime;
			return (fCurrTime - fStartTime);
		}

		private bool ShouldSymbolNotBeChanged(HydraReelSet pSet, int iReelID, int iRowID)
		{
			//Blank, Wild, Red Space, and Red Zeus should be unaffected by Zeus
			int id = pSet.GetSymbolImageIndex(iReelID, iRowID);
			// Symbols 0, 1, 12 and 13 are never converted. Every other id can be turned into
			// symbol 13.
			return (id == 0 || id == 12 || id == 1 || id == 13);
		}

		private void UpdateZeusCreationBonus()
		{
			if(pSprite_Dummy.ActionsComplete())
			{
				HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
				
				//Hide all sprites.
				for(int i = 0; i < pSprites_RedZeusOverlay.Length; i++)
				{
					pSprites_RedZeusOverlay[i].SetFadeLevel(0f);
				}

				//Change each 'outdated space symbol' to a red zeus symbol NOW and call the PayLineUpdate funk
				for (int i = 0; i < pList_SymbolPositionsToChange.Size(); i++)
				{
					SlotSymbolPosition pInfo = pList_SymbolPositionsToChange.At(i);
					// The visible symbol and the math model's reels are both changed, so payouts
					// match what is on screen.
					pSet.SetSymbolType(pInfo.reel, pInfo.row, 13);
					((GreatZeusHDMathModel)mathModel).ChangeFSZeusSymbolsOnReels(pSet.GetAllReelPositions(), pInfo.reel, pInfo.row);
				}

				FadeOutZeusInformation(PhantomUtil.PhantomGetTimeMS(), 1000f);
				
				//no longer need lightning symbol or overlay list
				pList_SymbolPositionsToChange.Clear();
				pList_FSZeusOverlays.Clear();

				CheckPayoutStatus();
			}
		}

		private float FireZeusLightningAtRow(int iRowID, float fTime)
		{
			float fLightningAnimDur = 1000f; //prima facie evidence? nah
			
			//Clear out sprite and let's shoot something at the right time!
			pSprites_FSRedZeusLightnings[iRowID].ClearActionsQueue();
			pSprites_FSRedZeusLightnings[iRowID].QueueFade(fTime, 0f, 1f, 0f);
			pSprites_FSRedZeusLightnings[iRowID].SetCurrentTile(0);
			pSprites_FSRedZeusLightnings[iRowID].QueueStartAnimation(fTime);
			pSprites_FSRedZeusLightnings[iRowID].QueueFade(fTime + fLightningAnimDur, 1f, 0f, 0f);
			return fLightningAnimDur;
		}
		
		private void InitTransOutBonus()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			float fEndTime = 0f;
			//Skip if Insta Spins is on
			if(!bInstaSpinsEnabled)
			{
				//Big finale. Plays out.  Put a bow on it for the game's end!
				fEndTime = PlayLightningStrikeOutro(100f);
			}
			else
			{
				fEndTime = fCurrTime;
			}

			// The guarantee is set when the combined free spin win plus the qualifying bonus
			// offset is under 10 times the total bet. For example, with a 100 bet, a win of 300
			// plus an offset of 200 is under 1000.
			bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(false);
			if(_pWinstack != null && bUseBonusGuarantee)
			{
				AddShowBonusGuaranteeBonusToQueue(m_BonusQueue);
			}

			bFreeSpinsOver = true;
			//Free Spins Sound Off
			pSlotCelebrationManager.StopFreeSpinMusic(250f);
			pAssetMap_GZ.pSample_ZeusEndTransition.Play();

			// The next step is released 500 ms before the outro animation ends.
			pSprite_Dummy.QueueDummyAction(fEndTime-500f, 1f); //idk, 500ms for winlogo in?
		}

		private void UpdateTransOutBonus()
		{
			if(pSprite_Dummy.ActionsComplete())
			{
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(22, 1));
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(23, 1));
				PhantomLog.Debug("Achievement Broadcast: #22 Complete 15 Bonus Rounds Special Event, ID = 22, Incr = 1");
				PhantomLog.Debug("Achievement Broadcast: #23 Complete 30 Bonus Rounds Special Event, ID = 23, Incr = 1");
				_pWinstack.FadeLogo(true, 0f);
				// Both reel probability sets are restored after free spins, since the Zeus
				// conversion changed the free spins reels in the math model.
				mathModel.ResetReelProbs(false);
				mathModel.ResetReelProbs(true);
				CheckPayoutStatus();
			}
		}

		private float PlayLightningStrikeOutro(float fDelay)
		{
			//Pre-outro completed. 
			float fCurrTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
			_pSprite_FSOutro.QueueFade(fCurrTime, 0f, 1f, 0f);
			_pSprite_FSOutro.SetCurrentTile(0);
			_pSprite_FSOutro.QueueStartAnimation(fCurrTime);
			_pSprite_FSOutro.QueueFade(fCurrTime + _pSprite_FSOutro.GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
			_pSprite_FSOutro.QueuePlaySound(fCurrTime, pAssetMap_GZ.pSample_GreatZeusFSEnd);
			fCurrTime += _pSprite_FSOutro.GetAEComp().GetAnimationDuration();
			return fCurrTime;
		}

		private void InitShowBonusGuaranteeBonus()
		{
			//I WANNA SHOW BONUS. WILL WON'T WON'T YOU SHOW ME

			if (bUseBonusGuarantee)
			{
				float fCurrTime = PhantomUtil.PhantomGetTimeMS();
				float fShowDuration = 2500f;
				ShowBonusGuaranteeAsset(fCurrTime, fShowDuration);
				pAssetMap_GZ.pSample_BoxingBell.Play();
				pSprite_Dummy.QueueDummyAction(fCurrTime + fShowDuration, 1f);
			}
			else
			{
				//I WANNA SHOW BONUS. BUT YOU AIN'T GOLD ENOUGH YET. Instant advance
				CheckPayoutStatus();
			}
		}

		private void UpdateShowBonusGuaranteeBonus()
		{
			if(pSprite_Dummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		

		//Off-Menu Overrides
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return 1;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			// The offset is the bonus symbol's scatter pay for the count landed, times the total
			// bet. It counts toward the 10x guarantee.
			long Guarantee_FS_Qualification = pSymbols_Main[11].GetSymbolPay(iNumBonusSymbolsLanded) * GetTotalBetAmount(false);
			SetBonusGuaranteeOffset(Guarantee_FS_Qualification);

			pListReelSets.At(0).SetDoBroadcastLineInfo(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(true);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			//Override this function to add in a free spin guarantee
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(false))
			{
				m_i64FreeSpinWinAmount = 10L * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
			}
			line.creditsWon = m_i64FreeSpinWinAmount;
			line.text = GetFreeSpinsPaidText(line.creditsWon);
			pListReelSets.At(0).AddWinningLine(line);
		}

		private void ShowBonusGuaranteeAsset(float fTimeToStartShowing, float fDurationToShow)
		{
			pSprite_BonusGuarantee.QueueFade(fTimeToStartShowing, 0f, 1f, 0f);
			
			fTimeToStartShowing += fDurationToShow;
			pSprite_BonusGuarantee.QueueFade(fTimeToStartShowing, 1f, 0f, 0f);
		}
		
		private void ShowPaylineGuarantee()
		{
			pSprite_BonusGuaranteeSmall.SetFadeLevel(1f);
		}

		private void HidePaylineGuarantee()
		{
			pSprite_BonusGuaranteeSmall.SetFadeLevel(0f);
		}

		public override void ResetFreeSpinSpecificVariables()
		{
			base.ResetFreeSpinSpecificVariables();

			//Reset zeus numbers
			iTotalFreeSpinsZeusSymbols = 0;
			pAccum_ZeusAdded.Reset();
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			//No reason for accumulator to longer run, can guarantee that text won't retrigger
			pAccum_ZeusAdded.Update();

			//Prevent the soft lock:
			//Make sure that if the player has racked up enough free spins while free spins was still going on, we're not going to have no game music playing.
			if (IsDoingFreeSpins && !bFreeSpinsOver && pSprite_Sounds.ActionsComplete() && !pAssetMap_GZ.pSample_GreatZeusFSLoop.IsPlaying())
			{
				//Free Spins Music Begin Loop
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}


 		//Update and Rendering
		protected override void UpdateSprites()
		{
			base.UpdateSprites();
			
			pSprite_Dummy.Update();
			pSprite_Sounds.Update();
			pSprite_BonusHitTimer.Update();
			pSprite_WinstackFreeSpinsText.Update();

			//Changing Bonus Symbols
			UpdateZeusCreationBackdropOverlay();
			
			pSprite_BonusGuarantee.Update();
			pSprite_BonusGuaranteeSmall.Update();

			//BonusHit
			int i;
			for (i = 0; i < pSprites_BonusHit.Length; i++)
			{
				pSprites_BonusHit[i].Update();
			}

			//Red Zeus Lightning Strikes
			for (i = 0; i < pSprites_FSRedZeusLightnings.Length; i++)
			{
				pSprites_FSRedZeusLightnings[i].Update();
			}

			//Red Zeus Strike Overlays
			for (i = 0; i < pSprites_RedZeusOverlay.Length; i++)
			{
				pSprites_RedZeusOverlay[i].Update();
			}

			//Red Zeus Dynamic Symbol Overlays
			for (i=0; i < pList_FSZeusOverlays.Size(); i++)
			{
				pList_FSZeusOverlays.At(i).Update();
			}
		}

		private void UpdateZeusCreationBackdropOverlay()
		{
			pSprite_ReelOverlay.Update();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			_pWinstack.Update();
			_pWinstack.Draw();
			_pSprite_WinstackBonusTriggered.Draw();
			_pSprite_WinstackFSAwarded.Draw();
			pSprite_WinstackFreeSpinsText.Draw();
			_pSprite_WinstackPressStart.Draw();
			pSprite_BonusGuaranteeSmall.Draw();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			//Clipping Frames under Bonus Logo Fades
			_pSprite_MainFrame.SetFadeLevel(spriteReelPlate.GetFadeLevel());
			_pSprite_FreeFrame.SetFadeLevel(spriteFreeSpinReelPlate.GetFadeLevel());

			//Update First so that the clip rect updates
			_pSprite_MainFrame.Update();
			_pSprite_FreeFrame.Update();

			//Then Do the render
			_pSprite_MainFrame.Draw();
			_pSprite_FreeFrame.Draw();
			
			//BonusHit
			int i;
			for (i = 0; i < pSprites_BonusHit.Length; i++)
			{
				pSprites_BonusHit[i].Draw();
			}

			//Red Zeus Strike Overlay Sprites
			for (i = 0; i < pList_FSZeusOverlays.Size(); i++)
			{
				pList_FSZeusOverlays.At(i).Draw();
			}

			//Red Zeus Dynamic Symbol Overlays
			pSprite_ReelOverlay.Draw();

			//Red Zeus Strike Overlays
			for (i = 0; i < pSprites_RedZeusOverlay.Length; i++)
			{
				pSprites_RedZeusOverlay[i].Draw();
			}

			//Red Zeus Lightning Strikes
			for (i = 0; i < pSprites_FSRedZeusLightnings.Length; i++)
			{
				pSprites_FSRedZeusLightnings[i].Draw();
			}
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			_pSprite_FSIntro.Draw();
			_pSprite_FSOutro.Draw();
			pSprite_BonusGuarantee.Draw();
		}
		
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();


			//Won't Won't Won't YOU SHOW MEEE
			_pSprite_WinstackBonusTriggered.Update();
			_pSprite_WinstackFSAwarded.Update();

			// While the Press Start text is visible, it keeps pulsing: 750 ms fading out, then 750
			// ms fading back in, queued again each time it finishes.
			if(_pSprite_WinstackPressStart.GetVisible())
			{
				if(_pSprite_WinstackPressStart.ActionsComplete())
				{
					_pSprite_WinstackPressStart.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 750f);
					_pSprite_WinstackPressStart.QueueFade(PhantomUtil.PhantomGetTimeMS() + 750f, 0f, 1f, 750f);
				}
			}

			_pSprite_WinstackPressStart.Update();
			_pSprite_FSIntro.Update();
			_pSprite_FSOutro.Update();
		}
		
		//[Cheat] helpers
		protected PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
		{
			PhantomArrayList<SlotSymbolPosition> pList = new PhantomArrayList<SlotSymbolPosition>();

			if (iPaylineIndex > -1) 
			{
				int[][] iShapes = pPaylineConfig.GetPaylineShapes();
				int[] iPayline = iShapes[iPaylineIndex];
				
				for (int i = 0; i < iPayline.Length; i++) 
				{
					pList.Add(new SlotSymbolPosition(i, iPayline[i]));
				}
			}
			
			return pList;
		}

		private int[][][] GenerateRandomFreeSpinStops()
		{
			//stops[0] = base game cheat, based on accurate reel ids
			//stops[1] = free spins cheat, based on inaccurate stop positions of reel ids
			int[][][] stops = new int[2][][];
			
			for(int reelSet = 0; reelSet < 2; reelSet++)
			{
				stops[reelSet] = new int[5][];
				for(int reeldId = 0; reeldId < 5; reeldId++)
				{
					//Get a random stop position for FU changing symbol, if not, get a random stop position for everything else
					stops[reelSet][reeldId] = new int[1];
					// In the base game, reels 0 to 2 aim for symbol 11 and reels 3 and 4 aim for
					// symbol 14. Free spins aim for 14 on every reel.
					stops[reelSet][reeldId][0] = GetReelSet(reelSet).GetReel(reeldId).GetRandomReelStopForDesiredLandingSymbol(reelSet == 0 ? (reeldId < 3 ? 11 : 14) : 14);
				}	
			}
			return stops;
		}

		private void CheatRedZeus(ButtonEvent e)
		{
			if (!IsDoingFreeSpins)
			{
				return;
			}

			int[][] stops = new int[5][];
			stops[0] = new int[1];
			stops[1] = new int[1];
			stops[2] = new int[1];
			stops[3] = new int[1];
			stops[4] = new int[1];
			//Just start the occurrence of the symbol at the rightmost reel
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
			// Only the last reel is forced to land symbol 12. The other reels keep a stop of 0 in
			// the cheat array.
			stops[4][0] = pSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(12);
			for (int reel = 4; reel < 5; reel++)
			{
				pSet.GetReel(reel).SetReelPosition(stops[reel][0]);
			}
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(stops);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
		}

		private void CheatRespinSymbol(ButtonEvent e)
		{
			if (!IsDoingFreeSpins)
			{
				return;
			}

			int[][] stops = new int[5][];
			stops[0] = new int[1];
			stops[1] = new int[1];
			stops[2] = new int[1];
			stops[3] = new int[1];
			stops[4] = new int[1];
			//Just start the occurrence of the symbol at the rightmost reel
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
			// Only the last reel is forced to land symbol 11, which is enough for a free spins
			// retrigger.
			stops[4][0] = pSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(11);
			for (int reel = 4; reel < 5; reel++)
			{
				pSet.GetReel(reel).SetReelPosition(stops[reel][0]);
			}
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(stops);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
		}

		private void CheatLightningStrike(ButtonEvent e)
		{
			PlayLightningStrikeOutro(100f);
		}

		private void CheatRedZeusLightning(ButtonEvent e)
		{
			//For some reason, only these stay. What up with dat?
			for (int i = 0; i < pSprites_FSRedZeusLightnings.Length; i++)
			{
				pSprites_FSRedZeusLightnings[i].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			}
		}
		
		protected override void Dispose()
		{
			base.Dispose();
			if(_pWinstack != null)
			{
				_pWinstack.Destroy();
			}
		}
	}
}
