/*
 * Runs one slot game on a Hydra reel-slot base: it builds asset maps, a math model, a base and a
 * free-spin reel set with their symbols, and a pick'em bonus. Each landed reel plays scatter, wild
 * and quick-hit sounds, then stops the next reel, sometimes after an extra anticipation delay.
 * After each spin, three or more scatters in the base game queue a pick'em round, the free spins
 * it decides, and a transition back out. During free spins the same count queues a retrigger,
 * capped at 50 spins in total. InitBonus and UpdateBonus run each queued bonus by its ID and swap
 * which reel set is shown, while shared counters track spins, anticipation symbols and free spins
 * awarded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;



namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
	/// <summary>
	/// These IL2CPP options turn off the divide-by-zero, null and array-bounds checks the generated
	/// code would otherwise add for every member of the class.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class QuickHitPBWSSlotGame : HydraReelSlotGame
	{
		#region CLASS VARIABLES
		/// <summary>
		/// Caps the free spins a feature can award, counting the first award and all retriggers.
		/// AddPrePayBonusRoundsToQueue, InitBonus and AdjustNumberOfFreeSpins all test against it.
		/// </summary>
		const int MAX_NUMBER_OF_FREESPINS = 50;

		QuickHitPBWSAssetMap		_pAssetMap;
		QuickHitPBWSMathModel		_pMathModel;
		HydraVelranexAssetMap			_pAssetMap_Velranex;
		/// <summary>
		/// Created in InitPostAssetVariables. Its prize list decides the free-spin count for both
		/// the first award and each retrigger, and its EndBonus result is the free-spin payout
		/// multiplier.
		/// </summary>
		QuickHitPBWSPickemBonusRound	_QHPickembonusRound;
		QuickHitPBWSPickemMediaController	_QHPickemMediaController;
		/// <summary>
		/// Assigned in InitBaseGameCoords. The sprite, symbol and reel setup methods read
		/// rectangles from it, so it must be set before any of them runs.
		/// </summary>
		CoordLoader					cl_pCoords;
		HydraRandomWithoutRepeat	_rwor_CurrentReelSpinIndex;
		/// <summary>
		/// Both arrays have 12 slots, but SetUpSymbols fills only indexes 0 to 10.
		/// </summary>
		HydraSymbol[]				pSymbols_Main	= new HydraSymbol[12];
		HydraSymbol[]				pSymbols_Free	= new HydraSymbol[12];
		/// <summary>
		/// Starts as an empty sample so StopStoryboardMusic can call IsPlaying before any spin has
		/// chosen a real sample.
		/// </summary>
		PhantomSample				_pSample_CurrentStoryboardSound = new PhantomSample();
		/// <summary>
		/// Six pay multipliers filled in InitMathModel. Indexes 0 to 4 are quick-hit pays and index
		/// 5 is a wild pay. SetInfoTextFont multiplies one by the total bet for display.
		/// </summary>
		long[]						_lPaysList;
		/// <summary>
		/// Pair of indexes into _lPaysList shown by the two info-text fonts. ChangeOutInfoText
		/// steps it (0,1) → (2,3) → (4,5) → (0,1).
		/// </summary>
		int[]						_pCurrentInfoText;
		/// <summary>
		/// Index of the background info sprite that is faded in, wrapping over _pSprites_InfoText.
		/// </summary>
		int	iCurrentInfoText;

		public		PhantomSprite[]		_pSprites_PayCharts;
		public		PhantomSprite[]		_pSprites_InfoText;
		public		PhantomSprite[]		_pSprites_InfoTextFont;	
		public		PhantomSprite		_pSprite_Banner;
		public		PhantomSprite		_pSprite_FreeBanner;
		public		PhantomSprite		_pSprite_PaidFont;
		public		PhantomSprite		_pSprite_Timer;
		public		PhantomSprite		_pSprite_Trans;
		/// <summary>
		/// Counts resets since the last info-text rotation. ResetSpinBasedVariables rotates on
		/// every fourth call.
		/// </summary>
		int	iNumberOfSpins;
		int	_iCheatPickem;
		/// <summary>
		/// Running scatter count for the current spin, used by PlayAnticaptionSound.
		/// </summary>
		int iNumberOfSymbols;
		/// <summary>
		/// Running WILD count for the current spin, used by PlayPlatinumAntSound.
		/// </summary>
		int iNumberOfASymbols;
		/// <summary>
		/// Total free spins awarded in the current feature, including any part of a retrigger
		/// clipped by the cap. It is set in AddFreeSpinsToQueue and grows in
		/// AdjustNumberOfFreeSpins.
		/// </summary>
		int _iNumberOfFreeSpinSpun;
		/// <summary>
		/// Set by the pick'em cheat so that the next trigger keeps the prize list the cheat already
		/// built.
		/// </summary>
		bool bCheatedPickem;
		/// <summary>
		/// Set once a retrigger has been clipped at the cap. After that AdjustNumberOfFreeSpins
		/// adds no more spins until AddFreeSpinsToQueue clears it.
		/// </summary>
		bool bHitLimitOfRetriggers;

		#endregion

		#region CHEATS

		/// <summary>
		/// Adds a free-spin cheat built from scatter-landing reel stops, then a pick'em cheat
		/// button whose index is kept so its label can be rewritten later.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			GenerateFreeSpins();
			pCheatWindow.AddCustomCheat("Cheat Pickem", new HydraPhantomButton.HandleButtonEvent(CheatPickem), false);
			_iCheatPickem = pCheatWindow.GetLastCustomButtonIndex();
		}

		/// <summary>
		/// Builds the prize list now and sets the flag so AddPickemBonusToQueue does not build it
		/// again. The label shown is therefore the result the next pick'em will give.
		/// </summary>
		private void CheatPickem(ButtonEvent e)
		{
			bCheatedPickem = true;
			_QHPickembonusRound.InitBonusPrizeList();
			pCheatWindow.SetCheatText(_iCheatPickem, GetItemCheatedString(_QHPickembonusRound.PickemList));
		}

		/// <summary>
		/// Builds the cheat label from the math model's winning scenario (0 to 5), then adds " +
		/// Wild" once per wild prize. For example, scenario 2 with one wild prize gives "11 Free
		/// Spins At 2x + Wild". Any other scenario starts from an empty string.
		/// </summary>
		private string GetItemCheatedString(PhantomPickemPrizeList pList)
		{
			// Prize type 6 is the one this label counts as a wild.
			const int PRIZE_TYPE_WILD = 6;

			string sItems = string.Empty;

			switch(_pMathModel.GetWinningFreeSpinScenario())
			{
				case(0):
					sItems = "20 Free Spins At 3x";
				break;
				case(1):
					sItems = "15 Free Spins At 3x";
				break;
				case(2):
					sItems = "11 Free Spins At 2x";
				break;
				case(3):
					sItems = "10 Free Spins At 2x";
				break;
				case(4):
					sItems = "7 Free Spins At 2x";
				break;
				case(5):
					sItems = "5 Free Spins At 2x";
				break;
				default:
				break;
			}

		    for(int i = 0; i < pList.prizes.Count; i++)
		    {
		        if(pList.prizes[i].iPrizeType == PRIZE_TYPE_WILD)
		        {
		            sItems += " + Wild";
		        }
		    }

		    return sItems;
		}

		/// <summary>
		/// Builds a stop table indexed by reel set, then by reel, with one stop per reel. Each stop
		/// is asked of the reel so that SCATTER lands at the given position 2, and the table is
		/// handed to the free-spin cheat.
		/// </summary>
		private void GenerateFreeSpins()
		{
			// Picks reel set 1 while free spins are running and reel set 0 otherwise.
			int iReelSetID  = (IsDoingFreeSpins == true) ? 1 : 0;	
			int[][][] pReelStops;

			pReelStops = new int[pListReelSets.Size()][][];

			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				pReelStops[i] = new int[pListReelSets.At(iReelSetID).GetNumberOfReels()][];

				for(int j = 0; j < pListReelSets.At(iReelSetID).GetNumberOfReels(); j++)
				{
					pReelStops[i][j] = new int[1];

					pReelStops[i][j][0] = pListReelSets.At(iReelSetID).GetReel(j).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitPBWSMathModel.Symbol.SCATTER, 2);
				}
			}

			pCheatWindow.ActivateFreeSpinCheat(pReelStops);
		}
		#endregion

		
		#region OVERRIDDEN FUNCTIONS - OVERVIEW
		/// <summary>
		/// Builds the game's asset map and the Velranex asset map from bundles looked up by name. A
		/// missing key makes the Dictionary indexer throw KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<String, PhantomAssetBundle> pLoadedBundles, Int32 stageWidth, Int32 stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);			

			//@CUSTOM ASSET MAP
			_pAssetMap = new QuickHitPBWSAssetMap(pLoadedBundles["QuickHitPBWS.unity3d"], stageWidth, stageHeight);

			//Velranex Asset Maps
			_pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Needs _pAssetMap for the spin samples and passes the current _pMathModel to the pick'em
		/// round, so InitAssetBundles and InitMathModel must run first.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// The range runs from 0 up to the number of reel-spin samples, and
			// StartStoryboardMusic uses the returned value as an index into that array.
			_rwor_CurrentReelSpinIndex = new HydraRandomWithoutRepeat(0, _pAssetMap.pSamples_ReelSpin.Length);
			_QHPickemMediaController = new QuickHitPBWSPickemMediaController(_pAssetMap);
			_QHPickembonusRound = new QuickHitPBWSPickemBonusRound(_QHPickemMediaController, _pMathModel, bInstaSpinsEnabled);
			iNumberOfSpins = 0;
		}

		/// <summary>
		/// Mutes the paychart open sound and adds each help-page sprite made in InitPhantomSprites.
		/// That method must have run first, or _pSprites_PayCharts is null.
		/// </summary>
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			m_pPaychartObject.SetPaychartOpenSound(null);
			

			//@CUSTOM
			for(int i = 0; i < _pSprites_PayCharts.Length; i++)
			{
				m_pPaychartObject.AddPaychartPageSprite(_pSprites_PayCharts[i]);
			}
		}

		/// <summary>
		/// Replaces the celebration manager with the platinum variant and gives it base and
		/// free-spin win sounds. It sets three thresholds and two looping main-area particle
		/// systems, coins as index 1 and coins-and-bills as index 2.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			PhantomSample[] pBaseWinLoopSamples = new	 PhantomSample[]{_pAssetMap.pSample_credit};
			PhantomSample[] pBaseWinEndSamples = new	 PhantomSample[]{_pAssetMap.pSample_credit_end};

			// HandleCheatInput, AwardRemainingCredits and PlayPlantinumLandedSound cast the
			// manager to this type, so replacing it with another type would make those casts throw
			// InvalidCastException.
			pSlotCelebrationManager = new QuickHitPlatinumBWSCelebrations(true);
			((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumWinProgAlarm = _pAssetMap.pSample_ProgressiveAlarm;
		    ((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumJackpotSound = _pAssetMap.pSample_jackpot_celebration;
			((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumSoundsShouldPlay = false;

			pSlotCelebrationManager.InitBaseSamples(pBaseWinLoopSamples, pBaseWinEndSamples);
			pSlotCelebrationManager.InitFreeSpinSamples(_pAssetMap.pSample_QH_FullGroove, 
											_pAssetMap.pSample_credit_short, _pAssetMap.pSample_credit_end);
			// Threshold indexes 0, 1 and 2 get the values 10, 100 and 150.
			pSlotCelebrationManager.SetThreshold(0, 10.0f);
			pSlotCelebrationManager.SetThreshold(1, 100.0f);
			pSlotCelebrationManager.SetThreshold(2, 150.0f);
			_pAssetMap_Velranex.pParticle_Coins.SetLoopFlag(true);
			_pAssetMap_Velranex.pParticle_CoinsAndBills.SetLoopFlag(true);
			pSlotCelebrationManager.AddMainParticleSystem(_pAssetMap_Velranex.pParticle_Coins, 1);
			pSlotCelebrationManager.AddMainParticleSystem(_pAssetMap_Velranex.pParticle_CoinsAndBills, 2);
			// Each particle system loops after a delay (3250 and 3750) paired with its own hopper
			// sample.
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 3250, _pAssetMap.pSample_HopperCoins);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 3750, _pAssetMap.pSample_Hopper);
		}

		/// <summary>
		/// Reads _lPaysList and cl_pCoords, so InitMathModel and InitBaseGameCoords must run before
		/// it.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			_pSprite_Timer = new PhantomSprite();
			_pSprite_Trans = _pAssetMap.GetTranstionSprite();

			_pSprites_PayCharts = new PhantomSprite[_pAssetMap.pAeComps_HelpPages.Length];
			for(int i = 0; i < _pSprites_PayCharts.Length; i++)
			{
				_pSprites_PayCharts[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_pAssetMap.pAeComps_HelpPages[i], cl_pCoords.GetRect(0).Center(), 1.0f);
			}

			_pSprites_InfoText = new PhantomSprite[_pAssetMap.pAecomps_BGInfoText.Length];
			for(int i = 0; i < _pSprites_InfoText.Length; i++)
			{
				_pSprites_InfoText[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_pAssetMap.pAecomps_BGInfoText[i], cl_pCoords.GetRect(0).Center(), 0.0f);
			}
			// All info backgrounds start transparent except index 0, which matches the starting
			// value 0 of iCurrentInfoText.
			_pSprites_InfoText[0].SetFadeLevel(1.0f);

			_pSprites_InfoTextFont = new PhantomSprite[2];
			// The two fonts start with _lPaysList[0] and [1] times the total bet, matching the
			// starting pair (0,1) in _pCurrentInfoText.
			_pSprites_InfoTextFont[0] = PhantomSpriteFactory.CreateFontSprite(_pAssetMap.pFont_ScatterPays, cl_pCoords.GetRect(51).Center(), 1.0f, SetInfoTextFont(_lPaysList[0]), cl_pCoords.GetRect(51).w);
			_pSprites_InfoTextFont[1] = PhantomSpriteFactory.CreateFontSprite(_pAssetMap.pFont_ScatterPays, cl_pCoords.GetRect(50).Center(), 1.0f, SetInfoTextFont(_lPaysList[1]), cl_pCoords.GetRect(50).w);


			_pSprite_Banner = _pAssetMap.GetBannerForBonus(0);
			_pSprite_FreeBanner = _pAssetMap.GetBannerForBonus(2);
			// The free-spin banner stays hidden until CalibrateFreeSet fades it in.
			_pSprite_FreeBanner.SetFadeLevel(0.0f);

			// Each reel plate gets its own clone of the same composition so the two can animate
			// and fade apart. The free-spin plate starts invisible.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_pAssetMap.pAEComp_BackgroundReelPlate_ReelPlate_AECompData.Clone(), _pAssetMap.GetCenterPoint(), 1.0f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_pAssetMap.pAEComp_BackgroundReelPlate_ReelPlate_AECompData.Clone(), _pAssetMap.GetCenterPoint(), 0.0f);
			// The payline font starts empty and transparent. HandleShowWinningLine fills and fades
			// it in.
			_pSprite_PaidFont = PhantomSpriteFactory.CreateFontSprite(_pAssetMap.pFont_PaylineFont, _pAssetMap.GetCenterPoint(), 0.0f, string.Empty, cl_pCoords.GetRect(49).w);
		}

		/// <summary>
		/// Puts the game's rectangle 0 in place of the base coordinate 0 and caches the game's
		/// coordinate loader for later rectangle lookups.
		/// </summary>
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			pList_HydraBaseCoords.ReplaceAt(0, _pAssetMap.cl_pCoords.GetRect(0));
			cl_pCoords = _pAssetMap.cl_pCoords;
		}
		
		#region INIT MATH MODEL
		/// <summary>
		/// Creates and loads the game's math model, then copies the display pays out of it.
		/// InitPhantomSprites relies on _lPaysList, so this must run before sprite setup.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			mathModel = new QuickHitPBWSMathModel();
			mathModel.SetMathLoader(_pAssetMap.ml_pMath);
			mathModel.InitMathVars();

			_pMathModel = mathModel as QuickHitPBWSMathModel;
			_lPaysList = new long[6];
			// QuickHit
			_lPaysList[0] = _pMathModel.GetQuickHitPay()[(int)QuickHitPBWSMathModel.MediaOrder.QuickHit5];
			_lPaysList[1] = _pMathModel.GetQuickHitPay()[(int)QuickHitPBWSMathModel.MediaOrder.QuickHit4];
			_lPaysList[2] = _pMathModel.GetQuickHitPay()[(int)QuickHitPBWSMathModel.MediaOrder.QuickHit3];
			_lPaysList[3] = _pMathModel.GetQuickHitPay()[(int)QuickHitPBWSMathModel.MediaOrder.Quickhit2Back];
			_lPaysList[4] = _pMathModel.GetQuickHitPay()[(int)QuickHitPBWSMathModel.MediaOrder.Quickhit2Front];
			// Index 4 of the wild's pay array is the sixth info-text value.
			_lPaysList[5] = _pMathModel.GetHydraSymbolPays((int)QuickHitPBWSMathModel.Symbol.WILD)[4];
			
			_pCurrentInfoText = new int[2];
			_pCurrentInfoText[0] = 0;
			_pCurrentInfoText[1] = 1;
		}
		#endregion INIT MATH MODEL
		
		#region INIT SYMBOLS, REELS, PAYLINES
		/// <summary>
		/// Takes the symbol size from rectangle 49 and builds the symbols for both the basic and
		/// the upgrade reel sets.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			float fSymbolWidth  = cl_pCoords.GetRect(49).w;
			float fSymbolHeight = cl_pCoords.GetRect(49).h;
			
			//@CUSTOM
			SetUpSymbols((int)QuickHitPBWSMathModel.ReelSet.BASIC, fSymbolWidth, fSymbolHeight);
			SetUpSymbols((int)QuickHitPBWSMathModel.ReelSet.BASIC_UPGRADE, fSymbolWidth, fSymbolHeight);
		}

		/// <summary>
		/// BASIC uses the main tile maps, base compositions and pSymbols_Main. Any other ID uses
		/// the free-spin assets and pSymbols_Free.
		/// </summary>
		private void SetUpSymbols(int iReelSetID, float fSymbolWidth, float fSymbolHeight)
		{
			int i;
			AnimatingTileMap[] pAnimTileMap = (iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pAnimTileMap_MainStaticSymbols : _pAssetMap.pAnimTileMap_FreeStaticSymbols;
			AnimatingAEComposition[] pAeComps = (iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pAeComps_BaseSymbols : _pAssetMap.pAeComps_FGSymbols;
			HydraSymbol[] pSymbols = (iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? pSymbols_Main : pSymbols_Free;
			HydraSymbol pSymbol = null;

			// Builds symbol indexes 0 to 10, so slot 11 of the target array stays null.
			for(i = 0; i < 11; i++)
			{
				pSymbol = new HydraSymbol(i, pAnimTileMap[i], fSymbolWidth, fSymbolHeight);
				pSymbol.SetRenderBehavior(true, true);
				pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));


				// The scatter's composition gets star-trail particle sprites in layers 0, 2 and 4,
				// animated together with the symbol. It is the only symbol marked as a bonus
				// symbol, which GetWinningSymbols relies on.
				if(i == (int)QuickHitPBWSMathModel.Symbol.SCATTER)
				{
					PhantomSprite[] tempSprite = new PhantomSprite[3];
					tempSprite[0] = PhantomSpriteFactory.CreateParticleSprite(((iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pParticleSystem_StarTrail : _pAssetMap.pParticleSystem_FGStarTrail), _pAssetMap.GetCenterPoint(), 1.0f, false, true);
					tempSprite[1] = PhantomSpriteFactory.CreateParticleSprite(((iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pParticleSystem_StarTrail : _pAssetMap.pParticleSystem_FGStarTrail), _pAssetMap.GetCenterPoint(), 1.0f, false, true);
					tempSprite[2] = PhantomSpriteFactory.CreateParticleSprite(((iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pParticleSystem_StarTrail : _pAssetMap.pParticleSystem_FGStarTrail), _pAssetMap.GetCenterPoint(), 1.0f, false, true);

					pAeComps[i].ReplaceLayerWithPhantomSprite(0, tempSprite[0], true);
					pAeComps[i].ReplaceLayerWithPhantomSprite(2, tempSprite[1], true);
					pAeComps[i].ReplaceLayerWithPhantomSprite(4, tempSprite[2], true);
					pAeComps[i].SetAttachedLayersToAnimateSimultaneously(true);

					pSymbol.SetIsBonusSymbol(true);
					pSymbol.SetIsScatterSymbol(true);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.WILD)
				{
					// WILD gets its own SetWildBehavior call here and is kept out of the shared
					// call below. It is also flagged as a scatter so it can pay outside paylines.
					pSymbol.SetWildBehavior(false, false);
					pSymbol.SetIsScatterSymbol(true);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.SEVEN1)
				{
					// Each seven lists the other two sevens as any-pay partners and shares the
					// mixed-sevens pay table.
					SetSymbolMixedPay(pSymbol, _pMathModel.GetMixedSevensPay(), (int)QuickHitPBWSMathModel.Symbol.SEVEN2, (int)QuickHitPBWSMathModel.Symbol.SEVEN3);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.SEVEN2)
				{
					SetSymbolMixedPay(pSymbol, _pMathModel.GetMixedSevensPay(), (int)QuickHitPBWSMathModel.Symbol.SEVEN1, (int)QuickHitPBWSMathModel.Symbol.SEVEN3);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.SEVEN3)
				{
					SetSymbolMixedPay(pSymbol, _pMathModel.GetMixedSevensPay(), (int)QuickHitPBWSMathModel.Symbol.SEVEN1, (int)QuickHitPBWSMathModel.Symbol.SEVEN2);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.BAR2)
				{
					// Each bar lists only the other bar, so -1 is passed to mean no second
					// partner.
					SetSymbolMixedPay(pSymbol, _pMathModel.GetMixedBarPay(), (int)QuickHitPBWSMathModel.Symbol.BAR1, -1);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.BAR1)
				{
					SetSymbolMixedPay(pSymbol, _pMathModel.GetMixedBarPay(), (int)QuickHitPBWSMathModel.Symbol.BAR2, -1);
				}
				else if(i == (int)QuickHitPBWSMathModel.Symbol.SCATTER_1)
				{
					pSymbol.SetIsScatterSymbol(true);
				}

				// Every symbol except WILD gets this call, with the first flag true only for
				// WHITE_SEVEN and the second true for every index below SCATTER.
				if(i != (int)QuickHitPBWSMathModel.Symbol.WILD)
				{
					pSymbol.SetWildBehavior(i == (int)QuickHitPBWSMathModel.Symbol.WHITE_SEVEN, (i < (int)QuickHitPBWSMathModel.Symbol.SCATTER));
				}
				
				// Adds a fresh clone of the reel-plate hit animation for each symbol, then the
				// symbol's own composition from the asset map, which is not cloned.
				pSymbol.SetAECompAsSymbolAnimation((iReelSetID == (int)QuickHitPBWSMathModel.ReelSet.BASIC) ? _pAssetMap.pAEComp_BGReelPlateHit_BGReelPlateHit_AECompData.Clone() : _pAssetMap.pAEComp_FGReelPlateHit_FGReelPlateHit_AECompData.Clone());
				pSymbol.SetAECompAsSymbolAnimation(pAeComps[i]);
				
				pSymbols[i] = pSymbol;
			}
			// QH Symbol
			pSymbols[(int)QuickHitPBWSMathModel.Symbol.SCATTER_1].SetSymbolPay(_pMathModel.GetQuickHitPay());
		}
		
		/// <summary>
		/// InitReelSet appends to pListReelSets, so the base set must be built before the free-spin
		/// set. Later lookups by index depend on this order.
		/// </summary>
		protected override void InitReelSets()
		{
			int[][] iReelsProbs_Set0 = _pMathModel.GetReelProbsForSet((int)QuickHitPBWSMathModel.ReelSets.BASE);
			int[][] iReelsProbs_Set1 = _pMathModel.GetReelProbsForSet((int)QuickHitPBWSMathModel.ReelSets.FREE_SPINS);

			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelsProbs_Set0);
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelsProbs_Set1);
		}

		/// <summary>
		/// Builds a multi-scatter-pay reel set with 7-unit payline strokes and no payboxes. The
		/// reel-landed and payout-multiplier delegates send its events back to this class. Only
		/// reel set 0 starts active and visible.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			float fPaylineThickness = 7.0f;
			bool bDoResetState = (reelSetID==0)?true:false;
			MultiScatterPayReelSet reelSet;

			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			reelSet = new MultiScatterPayReelSet(true, true);

			// Each reel landing comes back to HandleReelLandedEvent, which chains the remaining
			// reel stops, and payouts ask GetMultiplierForPayout.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			//setup current reel set
			reelSet.SetReelSetID(reelSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			//init the payline renderer to the correct thickness
			HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			paylineRenderer.SetPaylineThickness(fPaylineThickness);
			paylineRenderer.SetDisplayPayboxes(false);
			
			reelSet.AttachPaylineRenderer(paylineRenderer);

			for (int i = 0; i < (int)QuickHitPBWSMathModel.ReelID.NUMBER_OF_REELS; i++)
			{
				//setting up reel
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetClipRectForReel(i), true);
				reel.SetReelStopSound(_pAssetMap.pSample_reelstop);
				reelSet.Add(reel);
			}

			// Reel set 1 stays hidden and inactive until CalibrateFreeSet(true) switches it on.
			reelSet.SetIsActive(bDoResetState);
			reelSet.SetIsVisible(bDoResetState);

			reelSet.SetDoBroadcastLineInfo(true);
			reelSet.Init();

			pListReelSets.Add(reelSet);
		}


			/// <summary>
			/// Loads payline shapes and colours from a text asset and bets on every payline.
			/// InitReelSets reads pPaylineConfigData, so this must run before it.
			/// </summary>
			public override void InitPaylineRenderer()
			{
				base.InitPaylineRenderer();

				pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("QuickHitPlatinumPaylineConfiguration"));

				m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}
		#endregion INIT SYMBOLS, REELS, PAYLINES
		
		//@CUSTOM -- override logic to start game with different music to match first storyboard
		public override PhantomSample GetIntroMusic() { return _pAssetMap.pSample_QH_Tag; }

		//#REELSTOP - This function is called every time a reel stops
		//It plays the landing sounds and stops the next reel, adding extra anticipation time when needed
		//reelSetID = id of the current reel set
		//reelID    = reel that landed
		public override void HandleReelLandedEvent(Int32 reelSetID, Int32 reelID)
		{
		    // The next reel waits 150 ms, plus the anticipation sample length when
		    // PlayPlatinumAntSound starts it. For example, when the third WILD arrives on reel 2,
		    // reel 3 waits 150 plus that length. During a skill stop no sounds play and the delay
		    // stays 150.
		    Single				fExtraReelDelay		= 150.0f;
            const       int     MAX_REEL_INDEX      = 4;

			int					iReels = reelID + 1;
		
			// The counters are not updated during a skill stop, so anticipation cues do not fire
			// for that spin.
			if(!m_bDoingSkillStop)
			{
				PlayQuickHitSymbolSound(reelSetID, reelID, (int)QuickHitPBWSMathModel.Symbol.SCATTER_1);
				PlayAnticaptionSound(reelSetID, reelID, (int)QuickHitPBWSMathModel.Symbol.SCATTER);
				fExtraReelDelay += PlayPlatinumAntSound(reelSetID, reelID, (int)QuickHitPBWSMathModel.Symbol.WILD);
			}
			//Next reel stops automatically
			if(reelID < MAX_REEL_INDEX)
			{
				pListReelSets.At(reelSetID).StopReel(iReels, fExtraReelDelay);
			}

			// Once the last reel lands, the total WILD count decides whether platinum celebration
			// sounds are enabled.
			if(reelID == MAX_REEL_INDEX)
			{
				PlayPlantinumLandedSound(reelSetID, reelID);
			}
		}

		//#STORYBOARD MUSIC - Kicks the storyboard music off
		//when the reels start spinning
		public override void StartStoryboardMusic(Single fFadeInTime)
		{
			// Draws an index on every call, but plays a reel-spin sample only in the base game.
			// The intro always fades out over 500.
			Int32 iSampleIndex = _rwor_CurrentReelSpinIndex.GetNextIndex();

			if(IsDoingFreeSpins == false)
			{
				_pSample_CurrentStoryboardSound = _pAssetMap.pSamples_ReelSpin[iSampleIndex];
				_pSample_CurrentStoryboardSound.Play();
			}
			FadeOutIntro(500.0f);
		}

		//#STORYBOARD MUSIC - Fades out the storyboard music
		public override void StopStoryboardMusic(Single fFadeOutTime)
		{
			// Fades only a sample that is still playing, using a fixed 0.1 fade.
			if(_pSample_CurrentStoryboardSound.IsPlaying())
			{
				_pSample_CurrentStoryboardSound.SetFadeOut(0.1f);
			}
		}

		//render the backgrounds
		public override void RenderGameOverlay()
		{
			// Draws banners, payline text and info text over the base layers, then the pick'em
			// graphics. The transition sprite is clipped to rectangle 1, and the clip is cleared
			// afterwards so later drawing is not clipped.
			base.RenderGameOverlay();
			//add overlay graphics here.  Will be rendered on top of paytable, reels, and backgrounds
			_pSprite_Banner.Draw();
			_pSprite_FreeBanner.Draw();
			_pSprite_PaidFont.Draw();
			
			for(int i = 0; i < _pSprites_InfoText.Length; i++)
			{
				_pSprites_InfoText[i].Draw();
			}
			
			for(int i = 0; i < _pSprites_InfoTextFont.Length; i++)
			{
				_pSprites_InfoTextFont[i].Draw();
			}
			_QHPickembonusRound.DrawGraphics();
			DrawUtils.SetClipRect(cl_pCoords.GetRect(1));
			
			_pSprite_Trans.Draw();
			
			DrawUtils.UnSetClipRect();
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			// Also renders the normal game layers along with the bonus round.
			RenderGameLayers();
		}

		//update the backgrounds
		public override void UpdateGameOverlayLayer()
		{
			// Updates the same overlay sprites RenderGameOverlay draws, plus the transition. The
			// pick'em graphics are updated in UpdateGameLayers.
			base.UpdateGameOverlayLayer();
			//Add update logic for your overlay
			_pSprite_Banner.Update();
			_pSprite_FreeBanner.Update();
			_pSprite_PaidFont.Update();
			_pSprite_Trans.Update();
			for(int i = 0; i < _pSprites_InfoText.Length; i++)
			{
				_pSprites_InfoText[i].Update();
			}
			
			for(int i = 0; i < _pSprites_InfoTextFont.Length; i++)
			{
				_pSprites_InfoTextFont[i].Update();
			}
		}

		protected override void UpdateGameLayers()
		{
			// Pick'em graphics update before the base layers each frame.
			_QHPickembonusRound.UpdateGraphics();
			base.UpdateGameLayers();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			// The paychart navigation handlers each only play the click sample.
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			assetMap_HydraBase.pSample_Click.Play();
		}

		protected override void ResetSpinBasedVariables()
		{
			// Stops alarm, anticipation and jackpot samples left over from the last spin and
			// clears the per-spin symbol counters.
			base.ResetSpinBasedVariables();
			_pAssetMap.pSample_ProgressiveAlarm.Stop();
			_pAssetMap.pSample_AnticipationSpin.Stop();
			_pAssetMap.pSample_jackpot_celebration.Stop();
			iNumberOfSymbols = 0;
			iNumberOfASymbols = 0;
			for(int i = 0; i < _pAssetMap.pSamples_FGAnticipation.Length; i++)
			{
				_pAssetMap.pSamples_FGAnticipation[i].Stop();
			}
			//@CUSTOM
			if(iNumberOfSpins > 2)
			{
				ChangeOutInfoText();
				iNumberOfSpins = 0;
			}
			else
			{
				iNumberOfSpins++;
			}
		}

		/// <summary>
		/// Fades out the two pay fonts and the current background, moves both index pairs on, swaps
		/// the text and fades the new items in. Every step is queued from the same start time and
		/// relies on the sprites' action queues to run them in order.
		/// </summary>
		private void ChangeOutInfoText()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			_pSprites_InfoTextFont[0].QueueFade(fTimeNow, 1.0f, 0.0f, 0);
			_pSprites_InfoTextFont[1].QueueFade(fTimeNow, 1.0f, 0.0f, 0);
			_pSprites_InfoText[iCurrentInfoText].QueueFade(fTimeNow, 1.0f, 0.0f, 0);
			
			// The pair steps (0,1) → (2,3) → (4,5). At (4,5) the second index is no longer below
			// 5, so it returns to (0,1).
			if(_pCurrentInfoText[1] < 5)
			{
				_pCurrentInfoText[0] = _pCurrentInfoText[0] + 2;
				_pCurrentInfoText[1]= _pCurrentInfoText[1] + 2;
			}
			else
			{
				_pCurrentInfoText[0] = 0;
				_pCurrentInfoText[1] = 1;
			}
			
			if(iCurrentInfoText < _pSprites_InfoText.Length - 1)
			{
				iCurrentInfoText++;
			}
			else
			{
				iCurrentInfoText = 0;
			}
			
			// The new text is worked out from the updated indexes and the current total bet.
			_pSprites_InfoTextFont[0].QueueChangeText(fTimeNow, SetInfoTextFont(_lPaysList[_pCurrentInfoText[0]]));
			_pSprites_InfoTextFont[1].QueueChangeText(fTimeNow, SetInfoTextFont(_lPaysList[_pCurrentInfoText[1]]));
			
			_pSprites_InfoTextFont[0].QueueFade(fTimeNow, 0.0f, 1.0f, 0.0f);
			_pSprites_InfoTextFont[1].QueueFade(fTimeNow, 0.0f, 1.0f, 0.0f);
			_pSprites_InfoText[iCurrentInfoText].QueueFade(fTimeNow, 0.0f, 1.0f, 0.0f);
		}

		#region CHEATS	

		/// <summary>
		/// Any cheat input marks the platinum celebration as ended early.
		/// </summary>
		public override void HandleCheatInput()
		{
			base.HandleCheatInput();
		    ((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumCelebrationEndedEarly = true;
		}

		public override void AwardRemainingCredits()
		{
			// The flag is set only while the win counter is still running, before the base class
			// pays the rest.
			if(pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumCelebrationEndedEarly = true;
			}

			base.AwardRemainingCredits();
		}
		#endregion CHEATS

		/// <summary>
		/// Shows the credits won for the current line in the payline font, 100 ms from now. A bonus
		/// line puts the text one symbol width left of its first symbol, a specific-symbols line
		/// centres it on rectangle 48, and any other line uses its first symbol's centre.
		/// </summary>
		protected override void HandleShowWinningLine (SlotEvent e)
		{
			SlotEventShowWinningLine payoutInfo = e as SlotEventShowWinningLine;
			WinningLineInfo line = payoutInfo.winningLines.At(payoutInfo.currentShowingIndex);

			float fTimeNow = PhantomUtil.PhantomGetTimeMS() + 100;
			PhantomArrayList<HydraSymbol> vSymbolsInPayline = line.GetSymbolsInPayline();

			// Clears queued actions and hides the font first, so fades left from the previous line
			// cannot replay over this one.
			ResetPaylineInfo();

			float fFadeEnd = 1.0f;
			float fFadeStart = 0.0f;
			float fDelay = 0.0f;

			if ((line.winningLineType == WinningLineTypes.BONUS) || (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS))
			{
				line.SetUsesPayboxes(false);
			}

			// The formatter gets its fourth argument true only when the bet per line is at least
			// 100.
			_pSprite_PaidFont.QueueChangeText(fTimeNow, HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, (m_iBetPerLine >= 100),  false, 1, true));

			if (line.winningLineType == WinningLineTypes.BONUS)
			{

				PhantomPoint pCenterSpot = new PhantomPoint(vSymbolsInPayline[0].GetMidPosition().x -  vSymbolsInPayline[0].GetSymbolWidth(), vSymbolsInPayline[0].GetMidPosition().y);
				_pSprite_PaidFont.SetMidPosition(pCenterSpot);
			}
			else if (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				_pSprite_PaidFont.SetMidPosition(cl_pCoords.GetRect(48).Center());
			}
			else
			{
				_pSprite_PaidFont.SetMidPosition(vSymbolsInPayline[0].GetMidPosition());
			}

			_pSprite_PaidFont.QueueFade(fTimeNow, fFadeStart, fFadeEnd, fDelay);

			int iShowWinsForNumberOfLoops = 5;
			float fDurationPerFade = 450.0f;

			for (int iCurrentLoop = 0; iCurrentLoop < iShowWinsForNumberOfLoops; iCurrentLoop++)
			{
				fTimeNow += fDurationPerFade;
			}
		}

		/// <summary>
		/// Hides the payline font once the lines stop cycling.
		/// </summary>
		protected override void EndPaylineCycling ()
		{
			base.EndPaylineCycling ();
			ResetPaylineInfo();
		}

		//After the win banner is done cycling and right before the bonus queue is constructed, this function is called.
		//This is useful if you need to award a base game multiplier
		public override Int32 GetMultiplierForPayout()
		{
			// During free spins the payout multiplier comes from the pick'em round's EndBonus. In
			// the base game it comes from the base class. This is reached through the reel set
			// delegate.
			if(IsDoingFreeSpins)
			{
				return(_QHPickembonusRound.EndBonus());
			}
			return base.GetMultiplierForPayout();
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A bonus needs more than 2 scatters, so 3 or more. They are counted on BASIC_UPGRADE
			// during free spins and on BASIC otherwise.
			int iSymbolCount = 2;
			int iNumberOfScatterSymbols = GetNumberOfSymbols(IsDoingFreeSpins?(int)QuickHitPBWSMathModel.ReelSet.BASIC_UPGRADE:(int)QuickHitPBWSMathModel.ReelSet.BASIC, (int)QuickHitPBWSMathModel.Symbol.SCATTER, true);
			bool bAwardBonus = iNumberOfScatterSymbols > iSymbolCount;
			
			if(bAwardBonus)
			{
				// The base-game order matters: AddPickemBonusToQueue builds the prize list that
				// AddFreeSpinsToQueue reads for the spin count, and the transition out is queued
				// last.
				if(!IsDoingFreeSpins)
				{

					AddPickemBonusToQueue(theQueue);
					AddFreeSpinsToQueue(theQueue);
					AddTransOutOfFreeSpinsToQueue(theQueue);
				}
				else if(m_iNumberOfFreeSpins < MAX_NUMBER_OF_FREESPINS && _iNumberOfFreeSpinSpun < MAX_NUMBER_OF_FREESPINS)
				{
					AddRetriggerToQueue(theQueue);
				}
			}
		}
		
		private void AddTransOutOfFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)QuickHitPBWSMathModel.Bonus.TRANSOUT_OF_FREESPINS;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void AddRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)QuickHitPBWSMathModel.Bonus.RETRIGGERED;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(pBonus, theQueue);
		}
		
		/// <summary>
		/// Queues the free spins with the count the pick'em prize list decides. Show and transition
		/// times are 0 with insta-spins and 500 otherwise. It also clears the retrigger limit and
		/// sets the awarded total to this first count.
		/// </summary>
		private void AddFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonus.iUniqueID = (int)QuickHitPBWSMathModel.Bonus.TRANSITIONED_INTO_FREESPINS;
			pBonus.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 0.0f : 500.0f;
			pBonus.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 0.0f : 500.0f;
			pBonus.iFreeSpinCount = _QHPickembonusRound.GetFinalFreeSpinsCount();
			pBonus.line.winningLineType = WinningLineTypes.BONUS;
			pBonus.m_bUsePayoutTaskQueue = true;
			pBonus.bNeedsToShowPaylineInfo = true;
			bHitLimitOfRetriggers = false;
			_iNumberOfFreeSpinSpun = pBonus.iFreeSpinCount;
			

			// Adds the positions of the triggering symbols to the bonus line before it is queued.
			GetWinningSymbols(pBonus);

			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)QuickHitPBWSMathModel.Bonus.TRANSITIONED_INTO_PICKEM_FROM_BASE;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.bNeedsToShowPaylineInfo = false;

			// A normal trigger builds a fresh prize list. After a cheat the existing list is kept,
			// the flag is cleared and the button label is restored.
			if(!bCheatedPickem)
			{
				_QHPickembonusRound.InitBonusPrizeList();
			}
			else
			{
				bCheatedPickem = !bCheatedPickem;
				pCheatWindow.SetCheatText(_iCheatPickem, "Cheat Pickem");
			}

			AddBonusToQueue(pBonus, theQueue);
		}

		/// <summary>
		/// Scans every reel from TOP_ROW to BOTTOM_ROW of the base reel set and collects each bonus
		/// symbol and its position into the bonus line. It sets the winning count to the number
		/// found and adds the line to the basic reel set.
		/// </summary>
		private void GetWinningSymbols(BonusInformation pBonus)
		{
			int i = 0;
			int j = 0;
			HydraSymbol pTempSymbol;
			PhantomArrayList<HydraSymbol> pTempSymbolList = new PhantomArrayList<HydraSymbol>();

			for(i = 0; i < (int)QuickHitPBWSMathModel.ReelID.NUMBER_OF_REELS; i++)
			{
				for(j = (int)QuickHitPBWSMathModel.Row.TOP_ROW;  j <= (int)QuickHitPBWSMathModel.Row.BOTTOM_ROW; j++)
				{
					pTempSymbol = pListReelSets.At((int)QuickHitPBWSMathModel.ReelSets.BASE).GetHydraSymbolImage(i, j);
					if(pTempSymbol.IsBonusSymbol())
					{					
						pBonus.line.AddSymbolOfInterest(i, j);
						pTempSymbolList.Add(pTempSymbol);
					}
				}
			}

			pBonus.line.SetSymbolsInPayline(pTempSymbolList);
			pBonus.line.winningSymbolCount = pTempSymbolList.Size();
			pListReelSets.At((int)QuickHitPBWSMathModel.ReelSet.BASIC).AddWinningLine(pBonus.line);
		}

		// This is where the 3 bonus rounds are handled
		public override void InitBonus()
		{
			// Branches on the current bonus ID. Pick'em starts the round with the bet per line and
			// total bet. A retrigger adds spins and plays the alarm. The transition out plays the
			// tag music and the transition animation.
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			base.InitBonus();
			int iCurrentBonusID = GetCurrentBonusID();
			RenderGameLayers();
			if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.TRANSITIONED_INTO_PICKEM_FROM_BASE)
			{
				_QHPickembonusRound.InitBonus(fTimeNow, m_iBetPerLine, GetTotalBetAmount(false));
				// The += moves fTimeNow forward, so the base banner fades out the drum-fill length
				// plus 500 ms after the pick'em starts.
				_pSprite_Banner.QueueFade(fTimeNow += _pAssetMap.pSample_DrumFill.GetSampleLength() + 500.0f, _pSprite_Banner.GetFadeLevel(), 0, 0);
			}
			else if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.RETRIGGERED && !bHitLimitOfRetriggers && _iNumberOfFreeSpinSpun < MAX_NUMBER_OF_FREESPINS)
			{
				// A retrigger adds the same count the pick'em round gave. In the base game the
				// timer then waits for the whole alarm so UpdateBonus holds until it ends.
				AdjustNumberOfFreeSpins(_QHPickembonusRound.GetFinalFreeSpinsCount(), true);
				_pAssetMap.pSample_ProgressiveAlarm.Play();
				
				if(!bInstaSpinsEnabled)
				{
					_pSprite_Timer.QueueDummyAction(fTimeNow, _pAssetMap.pSample_ProgressiveAlarm.GetSampleLength());
				}
			}
			else if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.TRANSOUT_OF_FREESPINS)
			{
				_pSprite_Trans.QueueFade(fTimeNow, _pSprite_Trans.GetFadeLevel(), 1, 0);
				pSlotCelebrationManager.StopFreeSpinMusic(0.0f);
				_pAssetMap.pSample_QH_Tag.Play();
				_pSprite_Trans.QueueStartAnimation(fTimeNow);
				
				if(!bInstaSpinsEnabled)
				{
					// UpdateBonus waits on the timer for half the transition animation, and the
					// transition fades out when the full animation ends.
					_pSprite_Timer.QueueDummyAction(fTimeNow, _pSprite_Trans.GetAEComp().GetAnimationDuration(-1, -1, -1.0f) / 2.0f);
				}
				_pSprite_Trans.QueueFade(fTimeNow + _pSprite_Trans.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), _pSprite_Trans.GetFadeLevel(), 0, 0);
			}
		}

		/// <summary>
		/// Clips added spins so the feature awards at most 50. With 45 awarded and 10 added, only 5
		/// are added, the total becomes 55 and the limit flag is set, so later calls add nothing.
		/// With 40 and 10 the total is exactly 50 and all 10 are added.
		/// </summary>
		public override void AdjustNumberOfFreeSpins(int adjustment, bool bIncrease)
		{
			int iExcess = 0;

			if(_iNumberOfFreeSpinSpun + adjustment > MAX_NUMBER_OF_FREESPINS && _iNumberOfFreeSpinSpun < MAX_NUMBER_OF_FREESPINS)
			{
				iExcess = MAX_NUMBER_OF_FREESPINS - _iNumberOfFreeSpinSpun;
			}
			_iNumberOfFreeSpinSpun += adjustment;
			if(!bHitLimitOfRetriggers)
			{
				if(iExcess > 0)
				{
					m_iNumberOfFreeSpins += iExcess;
					bHitLimitOfRetriggers = true;
				}
				else
				{
					m_iNumberOfFreeSpins += adjustment;
				}
			}
		}
		
		public override void UpdateBonus()
		{
			// The timer sprite updates every frame, so the waits queued in InitBonus can complete.
			base.UpdateBonus();
			int iCurrentBonusID = GetCurrentBonusID();
			_pSprite_Timer.Update();
			UpdateGameLayers();
			if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.TRANSITIONED_INTO_PICKEM_FROM_BASE)
			{
				_QHPickembonusRound.UpdateLogic();
				_QHPickembonusRound.UpdateGraphics();
				// When the pick'em transition in finishes, the base reel set is hidden. The flag
				// is cleared so this happens only once.
				if(_QHPickembonusRound.TransInIsFinished)
				{
					CalibrateBaseSet(false);
					_QHPickembonusRound.TransInIsFinished = false;
				}
			
				// When the pick'em ends, the free-spin reel set is shown and the free-spin music
				// starts before the payout check moves the queue on.
				if(_QHPickembonusRound.IsFinished)
				{
					CalibrateFreeSet(true);
					pSlotCelebrationManager.StartFreeSpinMusic();
					CheckPayoutStatus();
				}
			}
			else if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.RETRIGGERED)
			{
				if(_pSprite_Timer.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
			else if(iCurrentBonusID == (int)QuickHitPBWSMathModel.Bonus.TRANSOUT_OF_FREESPINS)
			{
				// Once the timer finishes, the base banner fades back in and the base reel set
				// replaces the free one.
				if(_pSprite_Timer.ActionsComplete())
				{
					float fTimeNow = PhantomUtil.PhantomGetTimeMS();
					_pSprite_Banner.QueueFade(fTimeNow, _pSprite_Banner.GetFadeLevel(), 1, 250);
					CalibrateReelSet(false);
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// Requeues both info texts so the pay amounts match the new total bet.
		/// </summary>
		public override void SetBetPerLine( Int64 lNewBetPerLineAmount )
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			base.SetBetPerLine(lNewBetPerLineAmount);
			
			_pSprites_InfoTextFont[0].QueueChangeText(fTimeNow, SetInfoTextFont(_lPaysList[_pCurrentInfoText[0]]));
			_pSprites_InfoTextFont[1].QueueChangeText(fTimeNow, SetInfoTextFont(_lPaysList[_pCurrentInfoText[1]]));
		}
		
		/// <summary>
		/// true shows the free-spin set and hides the base set; false does the reverse. The
		/// free-spin helper always runs first.
		/// </summary>
		public void CalibrateReelSet(bool bEntering)
		{
			CalibrateFreeSet(bEntering);
			CalibrateBaseSet(!bEntering);
		}
		
		/// <summary>
		/// Switches the base set's activity, visibility and line broadcasting together, and queues
		/// the free-spin banner to fade out over 250.
		/// </summary>
		private void CalibrateBaseSet(bool bEntering)
		{
			HydraReelSet pTempReelSet = pListReelSets.At((int)QuickHitPBWSMathModel.ReelSets.BASE);
			pTempReelSet.SetIsActive(bEntering);
			pTempReelSet.SetIsVisible(bEntering);
			pTempReelSet.SetDoBroadcastLineInfo(bEntering);
			_pSprite_FreeBanner.QueueFade(PhantomUtil.PhantomGetTimeMS(), _pSprite_FreeBanner.GetFadeLevel(), 0, 250);
		}
		
		/// <summary>
		/// Switches the free-spin set the same way, and queues the free-spin banner to fade in over
		/// 250.
		/// </summary>
		private void CalibrateFreeSet(bool bEntering)
		{
			HydraReelSet pTempReelSet = pListReelSets.At((int)QuickHitPBWSMathModel.ReelSets.FREE_SPINS);
			pTempReelSet.SetIsActive(bEntering);
			pTempReelSet.SetIsVisible(bEntering);
			pTempReelSet.SetDoBroadcastLineInfo(bEntering);
			_pSprite_FreeBanner.QueueFade(PhantomUtil.PhantomGetTimeMS(), _pSprite_FreeBanner.GetFadeLevel(), 1, 250);
		}
		
		#region Utilities
		
		/// <summary>
		/// Reels 0 to 4 map to clip rectangles 48 down to 44. Any other ID gets rectangle 52.
		/// </summary>
		private PhantomRect GetClipRectForReel(int iReelID)
		{
			PhantomRect rect;
			switch(iReelID)
			{
			case (int)QuickHitPBWSMathModel.ReelID.REEL0:
				rect = cl_pCoords.GetRect(48);
				break;
			case (int)QuickHitPBWSMathModel.ReelID.REEL1:
				rect = cl_pCoords.GetRect(47);
				break;
			case (int)QuickHitPBWSMathModel.ReelID.REEL2:
				rect = cl_pCoords.GetRect(46);
				break;
			case (int)QuickHitPBWSMathModel.ReelID.REEL3:
				rect = cl_pCoords.GetRect(45);
				break;
			case (int)QuickHitPBWSMathModel.ReelID.REEL4:
				rect = cl_pCoords.GetRect(44);
				break;
			default:
				rect = cl_pCoords.GetRect(52);
				break;
			}
			return rect;
		}
		
		/// <summary>
		/// Gives the symbol the mixed pay table and one or two partner symbols. A second partner of
		/// -1 or below is skipped.
		/// </summary>
		private void SetSymbolMixedPay(HydraSymbol pSymbol, int[] iMixedPays, int AnyPaySymbol1, int AnyPaySymbol2)
		{
			pSymbol.SetAnySymbolPay(iMixedPays);
			pSymbol.AddAnyPaySymbol(AnyPaySymbol1);
			
			if(AnyPaySymbol2 > -1)
			{
				pSymbol.AddAnyPaySymbol(AnyPaySymbol2);
			}
		}
		

		/// <summary>
		/// Adds this reel's scatter count to the spin total and plays anticipation sample k when
		/// reel k+1 lands with exactly k+1 scatters so far. For example, one scatter on reel 0
		/// plays sample 0 after reel 1, and another on reel 2 then plays sample 1.
		/// </summary>
		private void PlayAnticaptionSound(int iReelSetID, int iReelID, int iSymbolID)
		{
			iNumberOfSymbols += GetNumberOfSymbolsOnReel(iReelSetID, iReelID, iSymbolID);
			if(iReelID == (int)QuickHitPBWSMathModel.ReelID.REEL1 && iNumberOfSymbols == 1)
			{
				_pAssetMap.pSamples_FGAnticipation[0].Play();
			}
			else if(iReelID == (int)QuickHitPBWSMathModel.ReelID.REEL2 && iNumberOfSymbols == 2)
			{
				_pAssetMap.pSamples_FGAnticipation[1].Play();
			}
			else if(iReelID == (int)QuickHitPBWSMathModel.ReelID.REEL3 && iNumberOfSymbols == 3)
			{
				_pAssetMap.pSamples_FGAnticipation[2].Play();
			}
		}
		
		/// <summary>
		/// Adds this reel's WILD count to the spin total. After reel 2 with exactly 3, or reel 3
		/// with exactly 4, it plays the anticipation spin and returns its length as extra delay for
		/// the next reel. Otherwise it returns 0.
		/// </summary>
		private float PlayPlatinumAntSound(int reelSetID, int iReelID, int iSymbolID)
		{
			float fDuration = 0;
			iNumberOfASymbols += GetNumberOfSymbolsOnReel(reelSetID, iReelID, iSymbolID);
			if(iReelID == (int)QuickHitPBWSMathModel.ReelID.REEL2 && iNumberOfASymbols == 3)
			{
				fDuration = _pAssetMap.pSample_AnticipationSpin.GetSampleLength();
				_pAssetMap.pSample_AnticipationSpin.Play();
			}
			else if(iReelID == (int)QuickHitPBWSMathModel.ReelID.REEL3 && iNumberOfASymbols == 4)
			{
				fDuration = _pAssetMap.pSample_AnticipationSpin.GetSampleLength();
				_pAssetMap.pSample_AnticipationSpin.Play();
			}
			return fDuration;
		}
		
		private void PlayQuickHitSymbolSound(int reelSetID, int iReelID, int iSymbolID)
		{
			// Plays the hit sample once if the given symbol shows anywhere on the landed reel.
			if(IsAQHSymbolOnReel(reelSetID, iReelID, iSymbolID))
			{
				_pAssetMap.pSample_hit8.Play();
			}
		}
		
		private bool IsAQHSymbolOnReel(int iReelSetID, int iReelID, int iSymbolID)
		{
			HydraReelSet pReelSet = pListReelSets.At(iReelSetID);
			// Checks reel positions 1 up to the visible row count, skipping position 0. With 3
			// visible rows it checks 1, 2 and 3.
			for(int i = 1; i < pReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				HydraSymbol pReelSymbol = pReelSet.GetReel(iReelID).GetReelSymbol(i);
				if(pReelSymbol.GetIndex() == iSymbolID)
				{
					return true;
				}
			}
			return false;
		}

		private void PlayPlantinumLandedSound(int reelSetID, int reelID)
		{
			// Number of symbols needed to trigger the platinum sound
			const int NUMBER_TO_TRIGGER_SOUND = 5;

			int iTotalSevens =	0;

			// Counts WILD symbols across the whole reel set. Only exactly 5 enables the platinum
			// sounds.
			iTotalSevens =	GetNumberOfSymbols(reelSetID, (int)QuickHitPBWSMathModel.Symbol.WILD, true);
			
			if(iTotalSevens == NUMBER_TO_TRIGGER_SOUND)
			{
				((QuickHitPlatinumBWSCelebrations)pSlotCelebrationManager).PlatinumSoundsShouldPlay = true;
			}
		}

		/// <summary>
		/// Clears any queued payline-font actions and makes the font transparent right away.
		/// </summary>
		private void ResetPaylineInfo()
		{
			_pSprite_PaidFont.ClearActionsQueue();
			_pSprite_PaidFont.SetFadeLevel(0.0f);
		}
		
		private string SetInfoTextFont(long pNumber)
		{
			// Multiplies the pay by the total bet before formatting. For example, a pay of 20 with
			// a total bet of 50 passes 1000 to the formatter.
			long pPayPayment = pNumber * GetTotalBetAmount(false);
			return HydraUtil.GetFormattedNumberStringFromPennies(pPayPayment, true, (m_iBetPerLine >= 100), false, 1, true);
		}
		
		#endregion Utilities

		#region Collectables

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Registers both reel sets for collectables, with 15 for each and -1 and 2 as third
			// arguments.
			collectableInfo.SetReelSetInfo((int)QuickHitPBWSMathModel.ReelSet.BASIC, 15, -1);
			collectableInfo.SetReelSetInfo((int)QuickHitPBWSMathModel.ReelSet.BASIC_UPGRADE, 15, 2);
		}

		#endregion
		#endregion
	}
}
