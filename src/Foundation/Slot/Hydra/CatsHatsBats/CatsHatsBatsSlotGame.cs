/*
 * Runs a five-reel, three-row slot game with three reel sets: 0 is the base game, 1 is free spins
 * and 2 is the bat splat respin feature. After each spin, bonus entries are queued: free spins or
 * a retrigger when three or more bonus symbols land, a scatter pay, and in the base game one or
 * more bat splat rounds. Each bonus is started by InitBonus and then advanced once per frame by
 * UpdateBonus through integer substates (iFreeSpinSubState, iBatSplatSubstate). Those substates
 * wait on PhantomSprites that serve only as timers, and each bonus calls CheckPayoutStatus when it
 * is done. GetCurrentReelSet chooses the active set from IsDoingFreeSpins and bDoingBatSplat, and
 * most helpers act on that set.
 */
using System.Collections.Generic;
using System;
using SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class CatsHatsBatsSlotGame : HydraReelSlotGame
	{
		//asset map
		private CatsHatsBatsAssetMap assetMap_CHB;
		
		//coordinates
		private CoordLoader 			cl_CHB;
		
		//symbols
		private HydraSymbol[] 			pSymbols_Main;
		/// <summary>
		/// Eleven symbols each, indices 0–10, for the bat splat and free spin sets. The main list
		/// has 22, where 11–21 are web-overlaid versions of 0–10.
		/// </summary>
		private HydraSymbol[]			pSymbols_BatSplat;
		private HydraSymbol[]			pSymbols_FS;
		
		//reelsets
		private bool					bDoingBatSplat;
		
		//sprites
		private PhantomSprite 			pSprite_BaseReelFrame;
		/// <summary>
		/// Three reel frames share one position; SetReelFrameFadeLevels shows the one that matches
		/// the current reel set. FSReelFrame is for set 1 and FGReelFrame (grey texture) is for set
		/// 2.
		/// </summary>
		private PhantomSprite 			pSprite_FSReelFrame;
		private PhantomSprite			pSprite_FGReelFrame;
		private PhantomSprite 			pSprite_FreeGames;
		private PhantomSprite 			pSprite_SpiberWebOverLay;
		private PhantomSprite 			pSprite_HouseTrans;
		private PhantomSprite 			pSprite_GreenSpider;
		private PhantomSprite 			pSprite_RedSpider;
		private PhantomSprite 			pSprite_PurpleSpider;
		private PhantomSprite 			pSprite_BlueSpider;
		/// <summary>
		/// The sprites with names ending in Timer never draw. Actions queued on them with
		/// QueueDummyAction make ActionsComplete report false until the time has passed, and the
		/// substate machines poll that.
		/// </summary>
		private PhantomSprite 			pSprite_RetriggerTimer;
		private PhantomSprite 			pSprite_MiniJackpotMeter;
		private PhantomSprite 			pSprite_MajorJackPotMeter;
		private PhantomSprite 			pSprite_BatParticle;
		private PhantomSprite 			pSprite_BatHitsGlass;
		private PhantomSprite 			pSprite_BatsTransIn;
		private PhantomSprite 			pSprite_TallyScreen;
		private PhantomSprite 			pSprite_CreditText;
		private PhantomSprite 			pSprite_MajorJackpotTally;
		private PhantomSprite 			pSprite_MiniJackPotTally;
		private PhantomSprite 			pSprite_MiniPlusJackpotTally;
		private PhantomSprite 			pSprite_BlackBoxFrame;
		private PhantomSprite 			pSprite_ClickToContinue;
		private PhantomSprite 			pSprite_BlackBoxFS;
		private PhantomSprite 			pSprite_TallyFont;
		private PhantomSprite 			pSprite_MajorJackpotFont;
		private PhantomSprite 			pSprite_MiniJackpotFont;
		private PhantomSprite 			pSprite_BatCounterFont;
		private PhantomSprite			pSprite_BatCounterTimer;
		private PhantomSprite			pSprite_RespinTimer;
		private PhantomSprite			pSprite_BatTransInTimer;
		private PhantomSprite			pSprite_BatSplatAnimTimer;
		private PhantomSprite			pSprite_BatHitsTimer;
		private PhantomSprite			pSprite_TallyScreenTimer;
		private PhantomSprite			pSprite_HouseTimer;
		private PhantomSprite			pSprite_SoundTimer;

		//sprite arrays
		private PhantomSprite[][]		pSprites_LockedSymbolsOverlay;
		/// <summary>
		/// Six background patches per mode. HandleShowWinningLine moves one behind each symbol on a
		/// winning payline and fades it in.
		/// </summary>
		private PhantomSprite[] 		pSprites_BlankSymbolBG;
		private PhantomSprite[] 		pSprites_FSBlankSymbolBG; 	
		
		//game variables
		private int[][]  				iLockedSymbols;
		/// <summary>
		/// Count of cells locked during bat splat, from 0 to 15 on the 5×3 grid. Values 13, 14 and
		/// 15 pick the mini, mini+ and major jackpot tallies.
		/// </summary>
		private int 					iBatCount;
		/// <summary>
		/// Counters that pick escalating voice samples in GetBatDrawSample; both are set back to 0
		/// when a bat splat ends.
		/// </summary>
		private int 					iAnotherBatSpinCounter;
		private int 					iMoreBatSpinsCounter;
		/// <summary>
		/// Set from the cheat window. When true, it forces at least one bat splat round on the next
		/// base-game spin, and InitBatSplatIntro clears it.
		/// </summary>
		private bool 					bCheatBatSplat;
		private bool					bDoneBatSplatReelRandomization;
		/// <summary>
		/// Bat splat stage. 13 waits for the intro, 10 is ready to respin, 11 and 12 wait for the
		/// reels (12 after the last spin), 18 waits for lock animations, 17 waits for the counter
		/// and then shows the tally, 19 waits for the tally screen, and 4 is done.
		/// </summary>
		private int 					iBatSplatSubstate = 20;
		/// <summary>
		/// Cheat window button indices start at -1 and are filled in InitCheatWindow. At most one
		/// of the three jackpot flags is true at a time; see ToggleJackpots.
		/// </summary>
		private int 					iCheatJackpotMajorID = -1;
		private bool 					bDoMajorJackpot;
		private int 					iCheatJackpotMiniID = -1;
		private bool 					bDoMiniJackpot;
		private int 					iCheatJackpotMiniPlusID = -1;
		private bool 					bDoMiniPlusJackpot;
		/// <summary>
		/// Last bat count shown on the counter. Starting at -1 means the first comparison in state
		/// 18 always updates the display.
		/// </summary>
		private int 					iPreviousBatCount = -1;
		private int 					iCheatBatSplatTriggerID = -1;
		/// <summary>
		/// Free spin intro stage: 5 waits for a click, 6 waits for the house transition, and 4 is
		/// idle.
		/// </summary>
		private int						iFreeSpinSubState = 4;
		/// <summary>
		/// Set by SetMultiplier after each free spin to 2, 4, 8 or 16. It multiplies line pays
		/// through GetMultiplierForPayout and scatter pays in InitScatterPayBonus.
		/// </summary>
		private int						iFreeSpinMultiplier; 
		/// <summary>
		/// Bat respins left. It is set to 5 when the feature starts, drops by 1 per respin and
		/// rises by 1 for each extra-bat symbol.
		/// </summary>
		private int						iBatSpinsRemaining;
			
		public CatsHatsBatsSlotGame()
			: base()
		{
		}

		public override void Awake()
		{
			base.Awake();
			// Turns on a renderer flag from the base class for this game's PhantomSprite meshes.
			UsePhantomSpriteMeshRenderablePixelHack = true;		
		}

		public override void InitAssetBundles(  System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, 
											 	int stageWidth, 
											 	int stageHeight )
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The indexer throws KeyNotFoundException if the CatsHatsBats bundle was not loaded,
			// so this game cannot start without it.
			assetMap_CHB = new CatsHatsBatsAssetMap( pLoadedBundles["CatsHatsBats.unity3d"], stageWidth, stageHeight );
		}
		
		protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Builds cheat stops from pListReelSets, so the reel sets must already be populated
            // when this runs.
            GenerateFreeSpinCheatArray();
			pCheatWindow.AddCustomCheat("Trigger Bat Splat", CheatBatSplat, false);
			// Each button's index is read right after AddCustomCheat, because
			// GetLastCustomButtonIndex refers to the most recently added button. Reordering these
			// pairs would recolour the wrong buttons.
			iCheatBatSplatTriggerID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatBatSplatTriggerID, bCheatBatSplat);
			pCheatWindow.AddCustomCheat("Major Jackpot", CheatMajorJackpot, true);
			iCheatJackpotMajorID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatJackpotMajorID, bDoMajorJackpot);
			pCheatWindow.AddCustomCheat("Mini Jackpot", CheatMiniJackpot, true);
			iCheatJackpotMiniID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatJackpotMiniID, bDoMiniJackpot);
			pCheatWindow.AddCustomCheat("Mini+ Jackpot", CheatMiniPlusJackpot, true);
			iCheatJackpotMiniPlusID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatJackpotMiniPlusID, bDoMiniPlusJackpot);
        }
		
		private void CheatMiniPlusJackpot( ButtonEvent e)
        {
			// Flips this cheat, then ToggleJackpots(1) switches off the other two jackpot cheats
			// so only one rigging path in SpinNonLockedReels can apply.
			bDoMiniPlusJackpot = !bDoMiniPlusJackpot;
			ToggleJackpots(1);
			pCheatWindow.SetCheatTextColor(iCheatJackpotMiniPlusID, bDoMiniPlusJackpot);
		}  
		
		private void CheatMiniJackpot( ButtonEvent e)
        {
			bDoMiniJackpot = !bDoMiniJackpot;
			ToggleJackpots(0);
			pCheatWindow.SetCheatTextColor(iCheatJackpotMiniID, bDoMiniJackpot);
        }  
		
        private void CheatMajorJackpot(ButtonEvent e)
        {
			bDoMajorJackpot = !bDoMajorJackpot;
			ToggleJackpots(2);
			pCheatWindow.SetCheatTextColor(iCheatJackpotMajorID, bDoMajorJackpot);
        }   
		
        private void CheatBatSplat(ButtonEvent e)
		{
            bCheatBatSplat = !bCheatBatSplat;
			pCheatWindow.SetCheatTextColor(iCheatBatSplatTriggerID, bCheatBatSplat);
		}
		
		/// <summary>
		/// Keeps the jackpot cheats mutually exclusive. The argument names the cheat to keep (0
		/// mini, 1 mini+, 2 major); the other two are cleared and their button colours refreshed.
		/// </summary>
		private void ToggleJackpots( int iToggle )
		{
			switch ( iToggle )
			{
				case 0:
				{
					bDoMiniPlusJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMiniPlusID, bDoMiniPlusJackpot);
					bDoMajorJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMajorID, bDoMajorJackpot);
					break;
				}
				case 1:
				{
					bDoMajorJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMajorID, bDoMajorJackpot);
					bDoMiniJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMiniID, bDoMiniJackpot);
					break;
				}
				case 2:
				{
					bDoMiniJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMiniID, bDoMiniJackpot);
					bDoMiniPlusJackpot = false;
					pCheatWindow.SetCheatTextColor(iCheatJackpotMiniPlusID, bDoMiniPlusJackpot);
					break;
				}
			}
		}
        private void GenerateFreeSpinCheatArray()
        {
            // One array per reel set, with one stop per reel, chosen so that symbol 10 lands. If
            // there are no reel sets, the result is empty.
            int[][][] aFreeSpinTriggerCheat = new int[this.pListReelSets.Size()][][];
            for (int set = 0; set < this.pListReelSets.Size(); set++)
            {
                aFreeSpinTriggerCheat[set] = new int[this.pListReelSets.At(set).GetNumberOfReels()][];
                for (int reel = 0; reel < this.pListReelSets.At(set).GetNumberOfReels(); reel++)
                {
                    aFreeSpinTriggerCheat[set][reel] = new int[1];
                    // Symbol 10 is a bonus symbol in all three symbol lists, so this stop sets up
                    // a bonus landing on every reel.
                    aFreeSpinTriggerCheat[set][reel][0] = this.pListReelSets.At(set).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(10);
                }
            }
			
			pCheatWindow.ActivateFreeSpinCheat(aFreeSpinTriggerCheat);
        }
		
		public override void InitPreAssetVariables() 
		{
			// Lock slots are indexed by row. StartBatSpinSymbolAnim writes rows 1–3 only, so slot
			// 0 of each reel stays -1 unless other code sets it.
			base.InitPreAssetVariables();
			//Instantiate new array "iLockedSymbols" with 5 arrays, one for each reel
			iLockedSymbols = new int[5][];
			//After initializing each sub-array, give them each a new value of 4, one for each special symbol spot that can be locked
			//Since we don't want to lock any of the symbols at the beginning, all values will be -1
			for (int a = 0; a < 5; a++)
			{
				iLockedSymbols[a] = new int[4];
				for (int index = 0; index < 4; index++)
				{
					iLockedSymbols[a][index] = -1;
				}
			}
		}	
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Bet per line is reset to the configured default after assets load; each reel set
			// built later copies this value.
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}	
		
		protected override void InitCoords() 
		{
			// cl_CHB must be assigned before the base call, because InitBaseGameCoords and other
			// overrides read it if the base runs them during InitCoords.
			cl_CHB = assetMap_CHB.cl_pCoords;
			base.InitCoords();
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			// Replaces the first base-game coordinate with this game's rect 0, the same centre
			// used for the spiders and bat effects.
			pList_HydraBaseCoords.ReplaceAt(0, cl_CHB.GetRect(0));
		}	
		
		public override void InitPaycharts() 
		{
			base.InitPaycharts();
			
			// add six extra pages
			for(int a = 0; a < 6; a++)
			{
				// Each extra page uses the reel plate texture as its background; InitPayChartPages
				// then fills pages 0 to 5.
				m_pPaychartObject.AddPaychartPage(assetMap_CHB.pTexture_ReelPlate);
			}											
					
			// add paycharts
			InitPayChartPages(m_pPaychartObject); 
			
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			// The math model must exist before InitSymbolLists and InitReelSets, because both read
			// pays and reel probabilities from it.
			mathModel = new CatsHatsBatsMathModel();
			mathModel.SetMathLoader(assetMap_CHB.ml_pMath);
			mathModel.InitMathVars();
		}
		
		protected override void InitSymbolLists()
		{
			// Rect 8 gives the size of one symbol cell. It is reused for symbol construction,
			// knocker clipping and the lock-overlay clip in RenderGameOverlay.
			float fSymbolWidth = cl_CHB.GetRect(8).w;
			float fSymbolHeight = cl_CHB.GetRect(8).h;
			HydraSymbol symbolToAdd = null;
			
			//initialize arrays
			pSymbols_Main = new HydraSymbol[22];
			pSymbols_BatSplat = new HydraSymbol[11];
			pSymbols_FS = new HydraSymbol[11];
			
			//initialize additional sprites
			pSprite_SpiberWebOverLay = new PhantomSprite();
			// One web overlay sprite is created here, and the same instance is attached to every
			// webbed symbol (11–21) and later to symbols copied by SpoofSetTransition.
			pSprite_SpiberWebOverLay.CreateFromAnimatingTileMap( assetMap_CHB.pAnimTileMap_SpiderWeb );
			pSprite_SpiberWebOverLay.SetFadeLevel(0);
			
			//initialize hydraSymbol behaviors for symbols lists	
			for (int i = 0; i < 22; i++)
			{
				// In the main list, 0 and 11 are the house symbols, 10 and 21 the knockers, 1–9
				// plain symbols and 12–20 their webbed versions.
				symbolToAdd = new HydraSymbol( i, assetMap_CHB.pAnimTileMap_Main[i], fSymbolWidth, fSymbolHeight );
				//There are 2 house symbols, which must be initialized individually
				if (i == 0 || i == 11)
				{
					// Houses act as wilds and bonus symbols and play the house composition when
					// they animate.
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetWildBehavior(true, false);
					symbolToAdd.SetIsBonusSymbol(true);
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_HouseSymbolAECompData );
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				//There are 2 knocker symbols, which must be initialized individually
				else if (i == 10 || i == 21)
				{
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetIsBonusSymbol(true);
					// The knocker composition is clipped to the symbol cell before being attached,
					// so its animation stays inside one reel position.
					assetMap_CHB.ae_KnockerSymbolAECompData.CreateRelativeClipRect(cl_CHB.GetRect(8));
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_KnockerSymbolAECompData );
					// Knockers take symbol 0's pay table rather than their own index.
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
				}
				//All non-special symbols on normal and free game reels
				else
				{
					// Links symbol i with i + 11 as an "any" pay, so a plain symbol and its webbed
					// twin can complete the same line.
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
					symbolToAdd.AddAnyPaySymbol(i + 11);
					symbolToAdd.SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				//Add in spider web overlays to "upgraded" symbols
				if (i >= 11)
				{
					// Every symbol from 11 up gets the shared web overlay. Knocker 21 skips the
					// reverse "any" link that the other webbed symbols get back to i − 11.
					symbolToAdd.AddOverlayPersistentAnimationSprite(pSprite_SpiberWebOverLay);
					//Do NOT add "any" data to spider upgraded knocker
					if (i != 21)
					{
						symbolToAdd.AddAnyPaySymbol(i - 11);
						symbolToAdd.SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
					}
				}
				pSymbols_Main[i] = symbolToAdd;
			}
			//Exact same steps for the bat splat set
			for (int i = 0; i < 11; i++)
			{
				// Grey bat splat symbols carry no pay, wild or bonus flags. Index 0 animates as a
				// lock and index 10 as an extra bat draw, which StartBatSpinSymbolAnim relies on.
				symbolToAdd = new HydraSymbol(i, assetMap_CHB.pAnimTileMap_Grey[i], fSymbolWidth, fSymbolHeight);
				//Create new AECompData for the bat splat symbols.
				if (i == 0)
				{
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_BatSplatSymbolAECompData );
				}
				else if (i == 10)
				{
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_ExtraBatDrawAECompData );
				}
				pSymbols_BatSplat[i] = symbolToAdd;
			}
			//Exact same steps for the free spin set
			for (int i = 0; i < 11; i++)
			{
				// The free spin list has the same layout as main indices 0–10: house wild at 0,
				// knocker at 10, plain pays otherwise, and no webbed symbols or "any" links.
				symbolToAdd = new HydraSymbol(i, assetMap_CHB.pAnimTileMap_FS[i], fSymbolWidth, fSymbolHeight);
				if (i == 0)
				{
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetWildBehavior(true, false);
					symbolToAdd.SetIsBonusSymbol(true);
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_HouseSymbolAECompData );
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				else if (i == 10)
				{
					symbolToAdd.SetRenderBehavior(true, true);
					symbolToAdd.SetIsBonusSymbol(true);
					symbolToAdd.SetAECompAsSymbolAnimation( assetMap_CHB.ae_KnockerSymbolAECompData );
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
				}
				else
				{
					symbolToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				pSymbols_FS[i] = symbolToAdd;
			}
		}	

		public override void InitPaylineRenderer()
		{
			//I want to initialize the default payline configuration here instead of in HydraSlotGame
			pPaylineConfiguration = new PaylineConfiguration_50_Lines_GarteZo_CatsHatsBats();
			//SlotGame should be using a count, which I know from InitReelSets
			m_iNumberOfPaylines = pPaylineConfiguration.GetPaylineShapes().Length;
			//Initial value is max for this game
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}
		
		protected override void InitReelSets()
		{
			// Each set's reel strip probabilities come from the math model by set ID, and the same
			// IDs are used when the sets are built below.
			CatsHatsBatsMathModel tempModel = mathModel as CatsHatsBatsMathModel;
			int[][] reelProbsSetZero = tempModel.GetReelProbsForSet(0);
			int[][] reelProbsSetOne = tempModel.GetReelProbsForSet(1);
			int[][] reelProbsSetTwo = tempModel.GetReelProbsForSet(2);
			// The three sets are added in ID order, so the position in pListReelSets matches the
			// reel set ID. Code elsewhere relies on this through At(0), At(1) and At(2).
			InitReelSet( 0, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), reelProbsSetZero);
			InitReelSet( 1, m_iBetPerLine, pSymbols_FS, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), reelProbsSetOne);
			InitReelSet( 2, m_iBetPerLine, pSymbols_BatSplat, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), reelProbsSetTwo);
		}
		
		protected override void InitReelSet(int reelSetID,
		                                    long betPerLine,
		                                    HydraSymbol[] symbols,
		                                    int[][] paylines,
		                                    PhantomColor[] paylineColors,
											int[][] reelProbs)
		{
			base.InitReelSet( reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			HydraReelSet reelSet;
			HydraSlotReel reel;
			int reelCount;
			
			// Payline stroke width in pixels for this game's renderer.
			float fPayLineThickness = 9;
			
			reelSet = new HydraReelSet( true );
			// Landing events drive the chained reel stops and sounds in HandleReelLandedEvent.
			// Payouts on this set ask GetMultiplierForPayout, which applies the free spin
			// multiplier.
			reelSet.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.SetReelSetID(reelSetID);
			reelSet.AttachPaylineShapes( paylines );
			reelSet.AttachPaylineColors( paylineColors );
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			
			CatsHatsBatsPaylineRenderer tempPaylineRenderer = new CatsHatsBatsPaylineRenderer( assetMap_HydraBase.paylineDrawable, null );
			tempPaylineRenderer.SetPaylineThickness(fPayLineThickness);
			reelSet.AttachPaylineRenderer( tempPaylineRenderer );
			
			
			// Add slot reels
			for (reelCount = 0; reelCount < 5; reelCount++)
			{
				// Five reels with three visible rows each. Clip rects come from
				// GetClipRectForReel, which gives the same rects for every set.
				reel = new HydraSlotReel( reelCount, symbols, reelProbs[reelCount], 3, GetClipRectForReel(reelSetID, reelCount), true );
				reelSet.Add(reel);
			}
			
			// Only the base set starts active and visible; sets 1 and 2 are switched in by
			// CalibrateFreeSpins and CalibrateBatSpins.
			if (reelSetID == 0)
			{
				reelSet.SetIsActive(true);
				reelSet.SetIsVisible(true);
				reelSet.SetDoBroadcastLineInfo(true);
			}
			else if(reelSetID == 2)
			{
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(true);
			}
			else
			{
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(true);
			}
			// Init runs after all reels, renderer and settings are attached, and the set is
			// appended last so its list position equals reelSetID.
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		
		public override void InitPhantomTextures() 
		{
			base.InitPhantomTextures();
			// Reel plate textures are handed to the base class fields; the base builds
			// spriteFreeSpinReelPlate from freeSpinReelPlateDrawable.
			this.reelPlateDrawable = assetMap_CHB.pTexture_ReelPlate;
			this.freeSpinReelPlateDrawable = assetMap_CHB.pTexture_FGReelPlate;
		}
		
		public override void InitPhantomSprites() 
		{
			base.InitPhantomSprites();     
			// Timers are built first. The order of the other helpers follows their draw and update
			// use; InitReelFrames reads spriteFreeSpinReelPlate, which the base call above
			// provides.
			InitTimers();
			InitReelFrames();
			InitFonts();
			InitSpiderSprites();
			InitJackpotMeters();
			InitFreeSpinsSprites();
			InitBatSplatSprites();
			
			//Create new array of length of num symbols lockable, which is 4, times the number of reels, 5
			//Doing this beforehand so that I don't have to constantly initialize new objects in arrays
			pSprites_LockedSymbolsOverlay = new PhantomSprite[5][];
			for (int i = 0; i < 5; i++)
			{
				//4 special spots per reel
				pSprites_LockedSymbolsOverlay[i] = new PhantomSprite[4];
				for (int x = 0; x < 4; x++)
				{
					pSprites_LockedSymbolsOverlay[i][x] = new PhantomSprite();
					// Each overlay gets its own clone of the composition, so locks on different
					// cells animate on their own timelines. QueueChangeAnimatingTilemap swaps it
					// later for the lock or extra-bat clip.
					pSprites_LockedSymbolsOverlay[i][x].CreateFromAnimatingAEComposition( assetMap_CHB.ae_BatSplatSymbolAECompData.Clone() );
					pSprites_LockedSymbolsOverlay[i][x].SetFadeLevel(0);
				}
			}
			
			//Blank symbol BGs are stand-ins for the blurred out symbols behind actually allign payline symbols post-respin
			pSprites_BlankSymbolBG = new PhantomSprite[6];
			pSprites_FSBlankSymbolBG = new PhantomSprite[6];
			for (int i = 0; i < 6; i++)
			{
				// Base and free spin patches use different background textures. UpdateSymbolsLayer
				// updates only the set for the current mode.
				pSprites_BlankSymbolBG[i] = new PhantomSprite();
				pSprites_BlankSymbolBG[i].CreateFromPhantomTexture(assetMap_CHB.pTexture_BaseBackGround);
				pSprites_BlankSymbolBG[i].SetFadeLevel(0);
				
				pSprites_FSBlankSymbolBG[i] = new PhantomSprite();
				pSprites_FSBlankSymbolBG[i].CreateFromPhantomTexture(assetMap_CHB.pTexture_FSBackGround);
				pSprites_FSBlankSymbolBG[i].SetFadeLevel(0);
			}	
		}
		
		private void InitFonts()
		{
			//Fonts
			pSprite_MajorJackpotFont = new PhantomSprite();
			// The jackpot meter texts start empty; UpdatePreSymbolLayer rewrites them every frame
			// from the current bet.
			pSprite_MajorJackpotFont.CreateFromText( string.Empty, assetMap_CHB.pFont_Tally );
			pSprite_MajorJackpotFont.SetMidPosition(cl_CHB.GetRect(12).Center());
			pSprite_MajorJackpotFont.SetDrawWithinWidth( cl_CHB.GetRect(12).w );
		
			pSprite_MiniJackpotFont = new PhantomSprite();
			pSprite_MiniJackpotFont.CreateFromText( string.Empty, assetMap_CHB.pFont_Tally );
			pSprite_MiniJackpotFont.SetMidPosition(cl_CHB.GetRect(13).Center());
			pSprite_MiniJackpotFont.SetDrawWithinWidth( cl_CHB.GetRect(13).w );
			
			pSprite_TallyFont = new PhantomSprite();
			pSprite_TallyFont.CreateFromText( string.Empty, assetMap_CHB.pFont_FS );
			pSprite_TallyFont.SetMidPosition(cl_CHB.GetRect(17).Center());
			pSprite_TallyFont.SetFadeLevel(0);
			pSprite_TallyFont.SetDrawWithinWidth( cl_CHB.GetRect(17).w );
			
			pSprite_BatCounterFont = new PhantomSprite();
			pSprite_BatCounterFont.CreateFromText( string.Empty, assetMap_CHB.pFont_BatCount );
			pSprite_BatCounterFont.SetMidPosition(cl_CHB.GetRect(14).Center());
		}
		
		private void InitSpiderSprites()
		{
			pSprite_BlueSpider = new PhantomSprite();
			pSprite_BlueSpider.CreateFromAnimatingAEComposition(assetMap_CHB.ae_SpiderMultiBlueAECompData);
			// All four spiders sit at the same point and start hidden. FadeSpiderIn shows the one
			// that matches iFreeSpinMultiplier.
			pSprite_BlueSpider.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_BlueSpider.SetFadeLevel(0);
			
			pSprite_GreenSpider = new PhantomSprite();
			pSprite_GreenSpider.CreateFromAnimatingAEComposition(assetMap_CHB.ae_SpiderMultiGreenAECompData);
			pSprite_GreenSpider.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_GreenSpider.SetFadeLevel(0);
			
			pSprite_RedSpider = new PhantomSprite();
			pSprite_RedSpider.CreateFromAnimatingAEComposition(assetMap_CHB.ae_SpiderMultiRedAECompData);
			pSprite_RedSpider.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_RedSpider.SetFadeLevel(0);
			
			pSprite_PurpleSpider = new PhantomSprite();
			pSprite_PurpleSpider.CreateFromAnimatingAEComposition(assetMap_CHB.ae_SpiderMultiPurpleAECompData);
			pSprite_PurpleSpider.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_PurpleSpider.SetFadeLevel(0);
		}
		
		/// <summary>
		/// These sprites have no graphic. They only hold queued dummy, sound or fade actions, and
		/// callers poll them with ActionsComplete.
		/// </summary>
		private void InitTimers()
		{
			//Timers
			pSprite_SoundTimer = new PhantomSprite();
			pSprite_HouseTimer = new PhantomSprite();
			pSprite_RetriggerTimer = new PhantomSprite();
			pSprite_BatHitsTimer = new PhantomSprite();
			pSprite_RespinTimer = new PhantomSprite();
			pSprite_BatTransInTimer = new PhantomSprite();
			pSprite_BatSplatAnimTimer = new PhantomSprite();
			pSprite_TallyScreenTimer = new PhantomSprite();
			pSprite_BatCounterTimer = new PhantomSprite();	
		}
		
		private void InitReelFrames()
		{
			// The base frame starts visible with the default fade level, while the free spin and
			// grey frames start hidden until SetReelFrameFadeLevels picks one.
			pSprite_BaseReelFrame = new PhantomSprite();
			pSprite_BaseReelFrame.CreateFromPhantomTexture(assetMap_CHB.pTexture_ReelFrame);
			pSprite_BaseReelFrame.SetMidPosition(cl_CHB.GetRect(2).Center());

			spriteFreeSpinReelPlate.SetMidPosition(cl_CHB.GetRect(1).Center());

			pSprite_FSReelFrame = new PhantomSprite();
			pSprite_FSReelFrame.CreateFromPhantomTexture(assetMap_CHB.pTexture_FGReelFrame);
			pSprite_FSReelFrame.SetMidPosition(cl_CHB.GetRect(2).Center());
			pSprite_FSReelFrame.SetFadeLevel(0.0f);
			
			pSprite_FGReelFrame = new PhantomSprite();
			pSprite_FGReelFrame.CreateFromPhantomTexture(assetMap_CHB.pTexture_GreyReelFrame);
			pSprite_FGReelFrame.SetMidPosition(cl_CHB.GetRect(2).Center());
			pSprite_FGReelFrame.SetFadeLevel(0.0f);
			
			pSprite_BlackBoxFrame = new PhantomSprite();
			pSprite_BlackBoxFrame.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_BlackBoxFrame.SetColor(new PhantomColor(0, 0, 0, 1));
			pSprite_BlackBoxFrame.SetMidPosition(cl_CHB.GetRect(2).Center());
			// A one-pixel-wide black strip, the full height of the reel area, shown at full
			// opacity behind the reel frames.
			pSprite_BlackBoxFrame.SetDesiredDimensions(1, cl_CHB.GetRect(2).h);
			pSprite_BlackBoxFrame.SetFadeLevel(1.0f);
			
			//Black box frame for triggered text for freespins and bat splat.
			pSprite_BlackBoxFS = new PhantomSprite();
			pSprite_BlackBoxFS.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_BlackBoxFS.SetColor(new PhantomColor(0, 0, 0, 1));
			pSprite_BlackBoxFS.SetMidPosition(cl_CHB.GetRect(2).Center());
			// Covers the whole reel area; intro and retrigger overlays fade it to 0.5 so the text
			// above it stands out.
			pSprite_BlackBoxFS.SetDesiredDimensions(cl_CHB.GetRect(2).w, cl_CHB.GetRect(2).h);
			pSprite_BlackBoxFS.SetFadeLevel(0.0f);	
		}
		
		private void InitBatSplatSprites()
		{
			//Bat sprites
			pSprite_BatParticle = new PhantomSprite();
			// Bat particles are started when reel 2 lands in the base game, and stopped with
			// QueueKillParticles when a bat splat intro begins.
			pSprite_BatParticle.CreateFromParticleSystem(assetMap_CHB.pParticle_Bats);
			pSprite_BatParticle.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_BatParticle.SetFadeLevel(1f);
			
			pSprite_BatHitsGlass = new PhantomSprite();
			pSprite_BatHitsGlass.CreateFromAnimatingAEComposition(assetMap_CHB.ae_BatFlapAECompData);
			pSprite_BatHitsGlass.SetMidPosition(cl_CHB.GetRect(0).Center());
		
			pSprite_BatsTransIn = new PhantomSprite();
			pSprite_BatsTransIn.CreateFromAnimatingAEComposition(assetMap_CHB.ae_BatFlapTransitionAECompData);
			pSprite_BatsTransIn.SetMidPosition(cl_CHB.GetRect(0).Center());
			pSprite_BatsTransIn.SetFadeLevel(0);
			
			InitTallyScreenSprites();
		}
		
		private void InitTallyScreenSprites()
		{
			pSprite_TallyScreen = new PhantomSprite();
			pSprite_TallyScreen.CreateFromPhantomTexture(assetMap_CHB.pTexture_TallyScreen);
			pSprite_TallyScreen.SetMidPosition(cl_CHB.GetRect(15).Center());
			pSprite_TallyScreen.SetFadeLevel(0);
			
			pSprite_CreditText = new PhantomSprite();
			pSprite_CreditText.CreateFromPhantomTexture(assetMap_CHB.pTexture_CreditText);
			pSprite_CreditText.SetMidPosition(cl_CHB.GetRect(16).Center());
			pSprite_CreditText.SetFadeLevel(0);
			
			pSprite_MajorJackpotTally = new PhantomSprite();
			// Each jackpot tally sprite gets a cloned composition, so starting one does not
			// advance the others.
			pSprite_MajorJackpotTally.CreateFromAnimatingAEComposition( assetMap_CHB.ae_MajorJackpotTallyScreenAECompData.Clone() );
			pSprite_MajorJackpotTally.SetMidPosition(cl_CHB.GetRect(17).Center());
			pSprite_MajorJackpotTally.SetFadeLevel(0);
			
			pSprite_MiniJackPotTally = new PhantomSprite();
			pSprite_MiniJackPotTally.CreateFromAnimatingAEComposition( assetMap_CHB.ae_MiniJackpotTallyScreenAECompData.Clone() );
			pSprite_MiniJackPotTally.SetMidPosition(cl_CHB.GetRect(17).Center());
			pSprite_MiniJackPotTally.SetFadeLevel(0);
			
			pSprite_MiniPlusJackpotTally = new PhantomSprite();
			pSprite_MiniPlusJackpotTally.CreateFromAnimatingAEComposition( assetMap_CHB.ae_MiniPlusJackpotTallyScreenAECompData.Clone() );
			pSprite_MiniPlusJackpotTally.SetMidPosition(cl_CHB.GetRect(17).Center());
			pSprite_MiniPlusJackpotTally.SetFadeLevel(0);
		}
		
		private void InitFreeSpinsSprites()
		{
			pSprite_FreeGames = new PhantomSprite();
			pSprite_FreeGames.CreateFromPhantomTexture(assetMap_CHB.pTexture_FGInfo);
			pSprite_FreeGames.SetMidPosition(cl_CHB.GetRect(11).Center());
			pSprite_FreeGames.SetFadeLevel(0);
			
			pSprite_HouseTrans = new PhantomSprite();
			pSprite_HouseTrans.CreateFromAnimatingAEComposition( assetMap_CHB.ae_TransitionAECompData );
			pSprite_HouseTrans.SetMidPosition(cl_CHB.GetRect(2).Center());
			pSprite_HouseTrans.SetFadeLevel(0);
			
			pSprite_ClickToContinue = new PhantomSprite();
			// Rect 53 places the prompt under the free games text; UpdateFreeSpinIntro waits for a
			// mouse-up while it shows.
			pSprite_ClickToContinue.CreateFromPhantomTexture(assetMap_CHB.pTexture_ClcikToContinue);
			pSprite_ClickToContinue.SetMidPosition(cl_CHB.GetRect(53).Center());
			pSprite_ClickToContinue.SetFadeLevel(0);
		}
		
		private void InitJackpotMeters()
		{	
			pSprite_MiniJackpotMeter = new PhantomSprite();
			pSprite_MiniJackpotMeter.CreateFromPhantomTexture(assetMap_CHB.pTexture_MiniMeter);
			pSprite_MiniJackpotMeter.SetMidPosition(cl_CHB.GetRect(10).Center());
			pSprite_MiniJackpotMeter.SetFadeLevel(1);
			
			pSprite_MajorJackPotMeter = new PhantomSprite();
			pSprite_MajorJackPotMeter.CreateFromPhantomTexture(assetMap_CHB.pTexture_MajorMeter);
			pSprite_MajorJackPotMeter.SetMidPosition(cl_CHB.GetRect(9).Center());
			pSprite_MajorJackPotMeter.SetFadeLevel(1);
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Win bangup samples and the big-win sample (entry 15 of the win samples) are handed
			// to the game's celebration manager.
			pSlotCelebrationManager = new CatHatsBatsCelebrations( ShowAsCash );
			(pSlotCelebrationManager as CatHatsBatsCelebrations).SetBangups( assetMap_CHB.pSamples_Win );
			(pSlotCelebrationManager as CatHatsBatsCelebrations).SetBigWinSample( assetMap_CHB.pSamples_Win[15] );
		}
		
		public override void FadeToFreeSpinReelPlate(float fDuration)
		{
			// The fade starts now and runs for fDuration. The null check allows a call before the
			// base has created the plate sprite.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (spriteFreeSpinReelPlate != null)
			{
            	spriteFreeSpinReelPlate.QueueFade(fTimeMS, 0.0f, 1.0f, fDuration);
			}
		}
		
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
			float fTimeMS =  PhantomUtil.PhantomGetTimeMS();
			if (spriteFreeSpinReelPlate != null)
			{
            	spriteFreeSpinReelPlate.QueueFade(fTimeMS, 1.0f, 0.0f, fDuration);
			}
		}
		
		private void InitPayChartPages( HydraPaychart paychart )
		{
			// add all the page pay assets
			paychart.AddElementTexture(assetMap_CHB.pTexture_PayTable, cl_CHB.GetRect(24), 0, false, 2);
			
			for (int i = 0; i < assetMap_CHB.pTextures_HelpSymbol.Length; i++)
			{
				// Help symbol i is placed at rect 25 + i through GetHelpSymbolCoordsForHelpPages;
				// indexes past 10 get a 1×1 rect at the origin.
				paychart.AddElementTexture(assetMap_CHB.pTextures_HelpSymbol[i], GetHelpSymbolCoordsForHelpPages(i), 0, false, 2);
			}
			
			// The third argument groups elements by page (1 here); values 0 to 5 match the six
			// pages added in InitPaycharts.
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[9], cl_CHB.GetRect(41), 1, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[10], cl_CHB.GetRect(42), 1, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTexture_BatFlapFeature, cl_CHB.GetRect(43), 1, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTexture_BatSplatFeature, cl_CHB.GetRect(44), 1, false, 2);
			
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[11], cl_CHB.GetRect(11), 2, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTexture_BatSplatFeaturePayTable, cl_CHB.GetRect(47), 2, false, 2);
			
			paychart.AddElementTexture(assetMap_CHB.pTexture_FreeGames, cl_CHB.GetRect(36), 3, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[5], cl_CHB.GetRect(37), 3, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[6], cl_CHB.GetRect(38), 3, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[7], cl_CHB.GetRect(39), 3, false, 2);	
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[8], cl_CHB.GetRect(40), 3, false, 2);
			
			paychart.AddElementTexture(assetMap_CHB.pTexture_GameRules, cl_CHB.GetRect(18), 4, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[0], cl_CHB.GetRect(19), 4, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[1], cl_CHB.GetRect(20), 4, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[2], cl_CHB.GetRect(21), 4, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[3], cl_CHB.GetRect(22), 4, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpText[4], cl_CHB.GetRect(23), 4, false, 2);
			
			paychart.AddElementTexture(assetMap_CHB.pTexture_PayLineTitle, cl_CHB.GetRect(47), 5, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpPay[0], cl_CHB.GetRect(48), 5, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpPay[1], cl_CHB.GetRect(49), 5, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpPay[2], cl_CHB.GetRect(50), 5, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpPay[3], cl_CHB.GetRect(51), 5, false, 2);
			paychart.AddElementTexture(assetMap_CHB.pTextures_HelpPay[4], cl_CHB.GetRect(52), 5, false, 2);
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			// Paychart navigation only plays the click sample here; the base handlers are not
			// called.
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

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Three or more bonus symbols (any of 0, 10, 11, 21) are needed, because the test is
			// strictly greater than 2.
			int minRequiredToTrigger = 2; 
			int setID = GetCurrentReelSetID();
			int numHouseSymbols = GetNumberOfBonusSymbols();
			// Example: two houses and one knocker give 3 > 2, so free spins start; if free spins
			// are already running, a retrigger is queued instead.
			bool triggerFreeSpins = numHouseSymbols > minRequiredToTrigger; 

			if(triggerFreeSpins)
			{
				if(!IsDoingFreeSpins) 
				{
					AddFreeSpinsToQueue(theQueue, setID, numHouseSymbols);
				}
				else
				{
					AddRetriggerToQueue(theQueue);
				}
			}
			
			// A scatter pay entry is always queued, after any free spin entry. Whether it pays is
			// decided later in InitScatterPayBonus.
			AddScatterPayBonus(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (!IsDoingFreeSpins)
			{
				// The math model turns the rows of the first webbed symbol on reels 0 and 1 (or -1
				// when none) into a number of bat splat rounds.
				int iTrigs = GetNumBatSplatTriggers(GetRowForWebOnReel(0), GetRowForWebOnReel(1));
				if (iTrigs > 0 || bCheatBatSplat)
				{
					if (iTrigs == 0)
					{
						// With the cheat on and no natural trigger, one round is forced; a natural
						// trigger keeps its own count.
						iTrigs = 1;
					}
					// Each round queues an intro entry and a play entry, so three triggers add six
					// entries in sequence.
					for (int triggerCount = 0; triggerCount < iTrigs; triggerCount++)
					{
						AddBatSplatToQueue(theQueue);
					}
				}
			}
		}
		
		private int GetRowForWebOnReel(int iReelID)
		{
			// Scans visible rows 1–3 of base set reel iReelID and returns the first row holding a
			// webbed symbol (index above 10). It returns -1 if there is none.
			for (int iRow = 1; iRow <= 3; iRow++)
			{
				if (pListReelSets.At(0).GetSymbolImageIndex(iReelID, iRow) > 10)
				{
					return iRow;
				}
			}
			return -1;
		}

		private void AddFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue, int pSetID, int BonusSymbolsLanded )
		{		
			float fPerceivedTime = 0f;
			
			//Intro
			BonusInformation freeSpinsIntro = new BonusInformation();
			// Intro entry (ID 0) shows the feature overlay; the set entry that follows carries the
			// spin count and the trigger symbols.
			freeSpinsIntro.eTaskType = BonusRoundTasks.BONUS;
			freeSpinsIntro.iUniqueID = 0;
			freeSpinsIntro.fTimeToShowTriggered = fPerceivedTime;
			freeSpinsIntro.fTimeToTransitionOutOf = 0.0f;
			
			AddBonusToQueue(freeSpinsIntro, theQueue);
			
			//Set array
			BonusInformation freeSpinsSet = new BonusInformation();
			freeSpinsSet.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinsSet.iUniqueID = 1;
			freeSpinsSet.fTimeToShowTriggered = 0;
			freeSpinsSet.fTimeToTransitionOutOf = 0.0f;
			// The initial free spin count depends on how many bonus symbols landed.
			freeSpinsSet.iFreeSpinCount = ((mathModel as CatsHatsBatsMathModel).GetNumberOfInitialFreeSpins(BonusSymbolsLanded));
			freeSpinsSet.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			//added these two
			freeSpinsSet.m_bUsePayoutTaskQueue = true;
			freeSpinsSet.bNeedsToShowPaylineInfo = true;

			//run through set 0 (base) and determine which symbols are house symbols.
			//Add them to the line stack, and add their location into the active winning info, for race condition
			int	numReels = 5;
			int numRowsPerReel = 3;
			HydraSymbol symbol;	
			PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();
			for (int RCount = 0; RCount < numReels; RCount++)
			{
				for(int BCount = 1; BCount <= numRowsPerReel; BCount++)
				{
					// Bonus symbols are read from base set 0, which is the set that produced the
					// trigger.
					symbol = pListReelSets.At(0).GetHydraSymbolImage(RCount, BCount);
					if (IsABonusTrigger( symbol.GetIndex() ) ) 
					{
						freeSpinsSet.line.AddSymbolOfInterest(RCount, BCount);
						symbolList.Add(symbol);
					}
				}
			}
			
			freeSpinsSet.line.SetSymbolsInPayline(symbolList);
			freeSpinsSet.line.winningSymbolCount = symbolList.Size();
		
			// The line is added to the base set so its payline display highlights the trigger
			// symbols while the bonus is announced.
			pListReelSets.At(0).AddWinningLine( freeSpinsSet.line );
			
			AddBonusToQueue(freeSpinsSet, theQueue);
		}
		
		private bool IsABonusTrigger( int iSymbolIndex )
		{
			// The four bonus-capable symbols: houses 0 and 11, knockers 10 and 21. Both the
			// trigger count and the scatter scan use this set.
			return ( iSymbolIndex == 10 || 
					 iSymbolIndex == 21 || 
					 iSymbolIndex == 0 || 
					 iSymbolIndex == 11 );
		}
		
		private void AddRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//Retrigger
			BonusInformation freeSpinsRetrigger = new BonusInformation();
			// Retrigger entry (ID 2). InitRetrigger reads the bonus symbol count again when it
			// runs, to work out the added spins.
			freeSpinsRetrigger.eTaskType = BonusRoundTasks.BONUS;
			freeSpinsRetrigger.iUniqueID = 2;
			freeSpinsRetrigger.fTimeToShowTriggered = 0;
			freeSpinsRetrigger.fTimeToTransitionOutOf = 0.0f;
			
			AddBonusToQueue(freeSpinsRetrigger, theQueue);
		}

		private void AddBatSplatToQueue(PhantomArrayList<BonusInformation> theQueue)
		{		
			float fPerceivedTime = 0f;
			
			//Bat flap intro
			BonusInformation batSplatIntro = new BonusInformation();
			batSplatIntro.eTaskType = BonusRoundTasks.BONUS;
			// Intro (ID 8) plays the bat-hits-glass sequence; the set entry (ID 9) runs the
			// respins and pays.
			batSplatIntro.iUniqueID = 8;
			batSplatIntro.fTimeToShowTriggered = fPerceivedTime;
			batSplatIntro.fTimeToTransitionOutOf = 0.0f;
			
			AddBonusToQueue(batSplatIntro, theQueue);
			
			//Set array
			BonusInformation batSplatSet = new BonusInformation();
			// The play entry pays through the bonus-only payout event, using m_i64BonusWinAmount
			// set in HandleBatSpins, with no payline or scatter payout events.
			batSplatSet.eTaskType = BonusRoundTasks.BONUS;
			
			batSplatSet.bNeedsToShowPaylineInfo = true;
			batSplatSet.bNeedToShowTriggeredText = false;
			batSplatSet.m_bUsePayoutTaskQueue = false;
			
			batSplatSet.iUniqueID = 9;
			batSplatSet.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			batSplatSet.fTimeToShowTriggered = fPerceivedTime;
			batSplatSet.fTimeToTransitionOutOf = 0.0f;
			
			batSplatSet.bAddBonusOnlyPayoutEvent = true;
			batSplatSet.bAddPaylinePayoutsEvent = false;
			batSplatSet.bAddScatterPayoutsEvent = false;
		
			AddBonusToQueue(batSplatSet, theQueue);
		}
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
		}

		public override void InitBonus()
		{
			base.InitBonus();
		
			// Dispatches on the ID of the bonus now at the front of the stack; IDs with no branch
			// here get only the base setup.
			int iID = GetCurrentBonusID();
			if (iID == CatsHatsBatsBonusID.FREE_SPINS.Int())
			{
				InitFreeSpinsIntro();
			}
			else if (iID == CatsHatsBatsBonusID.RETRIGGER.Int())
			{
				InitRetrigger();
			}
			//Init BatSplat reels when the tally sequence is done.
			else if (iID == CatsHatsBatsBonusID.BATSPLAT.Int())
			{
				// The base game's payline cycling is stopped first, so the cycling highlights do
				// not overlap the bat intro.
				EndPaylineCycling();
				InitBatSplatIntro();
			}
			else if (iID == CatsHatsBatsBonusID.BATSPLATSET.Int())
			{
				InitBatSplat();
			}
			else if (iID == CatsHatsBatsBonusID.SCATTERPAY.Int())
			{
				InitScatterPayBonus();
			}
		}
	
		private void InitFreeSpinsIntro()
		{
			// With InstaSpins the overlay time is 1 ms and the animated intro is skipped, but the
			// substate still moves to 5. UpdateFreeSpinIntro then passes through at once.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			//Second chunk
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 1000;
			
			if (!bInstaSpinsEnabled)
			{
				//Sound
				PhantomSample freeSpinIntroSound = assetMap_CHB.pSample_FeatureIntro;
				// The intro sample is stopped before it is queued again, so a playing copy is not
				// doubled; the 2000 ms offset lets the trigger symbol animations play first.
				freeSpinIntroSound.Stop();
				freeSpinIntroSound.SetVolume( 100f );
				
				fTimeMS += 2000;
				pSprite_SoundTimer.QueuePlaySound(fTimeMS, freeSpinIntroSound, true);
				StartSymbolAnim();
				
				// The black box fades only to 0.5 so the reels stay visible under the free games
				// text.
				pSprite_BlackBoxFS.QueueFade(fTimeMS, 0.0f, 0.5f, fLengthOfOverlay);
				pSprite_FreeGames.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
				
				pSprite_ClickToContinue.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
				fTimeMS += fLengthOfOverlay;
			}
			
			//Reset payline info
			pListReelSets.At(0).GetPaylineRenderer().Reset();
			
			// Hands control to UpdateFreeSpinIntro, which waits for a click in substate 5.
			iFreeSpinSubState = 5;
		}

		private void InitRetrigger()
		{
			// The retrigger timer holds the overlay for 2000 ms (1 ms with InstaSpins);
			// UpdateRetrigger fades it out once the timer completes.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			//Second chunk
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 2000;

			// Spins are added at once through AdjustNumberOfFreeSpins, while the overlay only
			// reports them.
			int iNumHouseSymbols = GetNumberOfBonusSymbols();
			int numInitialFreeSpins = mathModel.GetNumberOfRetriggerFreeSpins(iNumHouseSymbols);
			//Second chunk
			pSprite_RetriggerTimer.QueueDummyAction(fTimeMS, fLengthOfOverlay);
			
			pSprite_BlackBoxFS.QueueFade(fTimeMS, 0.0f, 0.5f, fLengthOfOverlay);
			pSprite_FreeGames.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
			AdjustNumberOfFreeSpins(numInitialFreeSpins, true);
			fTimeMS += fLengthOfOverlay;
		}
		
		private void InitBatSplatIntro()
		{		
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 4000;
			// Bat particles from the base spin are stopped as the bat splat intro begins.
			pSprite_BatParticle.QueueKillParticles(0); 
			
			//Cheat
			if (bCheatBatSplat)
			{
				// A one-shot cheat: it is cleared once the bat splat it forced begins.
				bCheatBatSplat = false;
				pCheatWindow.SetCheatTextColor(iCheatBatSplatTriggerID, bCheatBatSplat);
			}

			//Skip if InstaSpin
			if (!bInstaSpinsEnabled)
			{
				pSprite_BatHitsGlass.QueueStartAnimation(fTimeMS);
				pSprite_BatHitsGlass.QueueFade(fTimeMS, 0.0f, 1, 0.0f);
				pSprite_SoundTimer.QueuePlaySound(fTimeMS, assetMap_CHB.pSample_BatSplat_Intro );
				// The intro waits for the length of the intro sample, not the 4000 ms overlay
				// value; UpdateBatSplatIntro polls this timer.
				pSprite_BatHitsTimer.QueueDummyAction(fTimeMS, assetMap_CHB.pSample_BatSplat_Intro.GetSampleLength());
				fTimeMS += fLengthOfOverlay;
			}
			// The flag lets the next bat splat play entry randomize set 2 and copy symbols once.
			// Substate 13 makes UpdateBatSplatIntro wait for the intro timer.
			bDoneBatSplatReelRandomization = false;
			iBatSplatSubstate = 13;
		}
		
		private void InitBatSplat()
		{
			// From here on, GetCurrentReelSet returns set 2 and reel-stop sounds check lock state.
			bDoingBatSplat = true;
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 3000;
			
			// Runs only after the intro has moved the substate to 10; other values leave the
			// counters untouched.
			if (iBatSplatSubstate == 10)
			{	
				pSprite_BatsTransIn.QueueFade(fTimeMS, 0.0f, 1.0f, 0.0f);
				pSprite_BatsTransIn.QueueStartAnimation(fTimeMS);
				pSprite_BatTransInTimer.QueueDummyAction(fTimeMS, fLengthOfOverlay);
				fTimeMS += fLengthOfOverlay;
				// Each feature starts with 5 respins and no locked cells.
				iBatSpinsRemaining = 5;
				iBatCount = 0;
				// A 1 ms dummy action on the respin timer makes HandleBatSpins wait at least until
				// the transition timer point before the first spin.
				pSprite_RespinTimer.QueueDummyAction(fTimeMS, 1);
			}
		}
		
		public override void UpdateFreeSpinsTriggeredState() 
		{
			base.UpdateFreeSpinsTriggeredState();
			// Matches the visible reel frame to the reel set the trigger left active.
			SetReelFrameFadeLevels();
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			int iID = GetCurrentBonusID();
		
			// Game layers are updated on every bonus frame, so the timer sprites advance and the
			// substate machines below see ActionsComplete change.
			UpdateGameLayers();
			if (iID == CatsHatsBatsBonusID.FREE_SPINS.Int())
			{
				UpdateFreeSpinIntro();
			}
			else if (iID == CatsHatsBatsBonusID.SETTRANSITION.Int())
			{				
				// SETTRANSITION has no work of its own here and passes straight to the next payout
				// step.
				CheckPayoutStatus();
			}
			else if (iID == CatsHatsBatsBonusID.RETRIGGER.Int())
			{
				UpdateRetrigger();
			}
			else if (iID == CatsHatsBatsBonusID.BATSPLAT.Int())
			{
				UpdateBatSplatIntro();
			}
			else if (iID == CatsHatsBatsBonusID.BATSPLATSET.Int())
			{
				UpdateBatSplat();
			}
		}
		
		private void UpdateFreeSpinIntro()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			// 750 ms house transition, or 1 ms with InstaSpins.
			float fLengthOfOverlay1 = bInstaSpinsEnabled ? 1 : 750;
			PhantomSample intro = assetMap_CHB.pSample_FeatureIntro;	//Used when exiting out

			//Wait for the player to click to continue.
			if (iFreeSpinSubState == 5)
			{
				//Skip it, if we want instaspins
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					if (!bInstaSpinsEnabled)
					{
						// The house transition plays as the intro music fades out over the same
						// 750 ms; the house timer marks when it ends.
						pSprite_HouseTrans.QueueFade(fTimeMS, 0.0f, 1.0f, 0.0f);
						pSprite_HouseTrans.QueueStartAnimation(fTimeMS);
						pSprite_HouseTimer.QueueDummyAction(fTimeMS, fLengthOfOverlay1);
						pSprite_SoundTimer.QueueFadeOutSound(fTimeMS, fLengthOfOverlay1, intro, true);
						fTimeMS += fLengthOfOverlay1;
					}
					// With InstaSpins, no animation is queued, so the house timer is already
					// complete and state 6 finishes on the next frame.
					iFreeSpinSubState = 6;
				}
			}
			//Clean up assets and fade in reel plates.  No Instaspin functionality needed.
			else if (pSprite_HouseTimer.ActionsComplete() && iFreeSpinSubState == 6)
			{
				// Pending fades on the overlays are cleared first, and new fades start from each
				// sprite's current level, so there is no jump if the intro fades had not finished.
				if (!bInstaSpinsEnabled)
				{
					pSprite_FreeGames.ClearActionsQueue();
					pSprite_ClickToContinue.ClearActionsQueue();
					pSprite_SoundTimer.ClearActionsQueue();
					pSprite_BlackBoxFS.ClearActionsQueue();

					pSprite_SoundTimer.QueueStopSound(fTimeMS, intro);
					pSprite_BlackBoxFS.QueueFade(fTimeMS, pSprite_BlackBoxFS.GetFadeLevel(), 0.0f, fLengthOfOverlay1);
					pSprite_FreeGames.QueueFade(fTimeMS, pSprite_FreeGames.GetFadeLevel(), 0, fLengthOfOverlay1);
					pSprite_ClickToContinue.QueueFade(fTimeMS, pSprite_ClickToContinue.GetFadeLevel(), 0.0f, fLengthOfOverlay1);
				}
				// Back to the idle value 4, so later frames in this bonus do nothing here.
				iFreeSpinSubState = 4;
				CheckPayoutStatus();
			}
		}

		private void UpdateRetrigger() 
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 2000;

			//Retrigger
			if (pSprite_RetriggerTimer.ActionsComplete())
			{
				// Runs every frame once the timer is done; each call queues another fade from the
				// current level and calls CheckPayoutStatus again.
				pSprite_BlackBoxFS.QueueFade(fTimeMS, pSprite_BlackBoxFS.GetFadeLevel(), 0.0f, fLengthOfOverlay);
				pSprite_FreeGames.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);			
				CheckPayoutStatus();
			}
		}
		
		private void UpdateBatSplatIntro()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			//If the timer is done, we can proceed.
			if (iBatSplatSubstate == 13)
			{
				// Waits for the intro timer armed in InitBatSplatIntro, which lasts as long as the
				// intro sample.
				if (pSprite_BatHitsTimer.ActionsComplete())
				{
					pSprite_BatHitsGlass.QueueFade(fTimeMS, 1.0f, 0.0f, 1.0f);
					// Bat splat music loops until HandleBatSpins stops it just before the tally
					// screen.
					assetMap_CHB.pSample_BatSplatMusic.Loop();
					//Bypass 12/s wait period, due to the maximum spin buttom hits frequency.
					iBatSplatSubstate = 10;
					CheckPayoutStatus();
				}
			}
		}
		
		private void UpdateBatSplat()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 1000;

			// The transition timer is armed in InitBatSplat; until it completes, none of the
			// respin branches below can start the first spin.
			bool result = pSprite_BatTransInTimer.ActionsComplete();
			//Wait until the transistion animation is complete
			if ( result && iBatSplatSubstate == 10)
			{
				//Spoof set transition
				if (!bDoneBatSplatReelRandomization)
				{
					// The first frame after the transition hides the base set, randomizes set 2,
					// copies visible symbols across and shows the grey frame, once per feature.
					CalibrateBatSpins();
					SetReelFrameFadeLevels();
					bDoneBatSplatReelRandomization = true;
				}
				
				//Kind of redundant, but wait one second, for the symbols to animate into position.
				fTimeMS += fLengthOfOverlay;
				// Substate 10 goes straight into HandleBatSpins, which checks the respin timer
				// before starting a spin.
				HandleBatSpins();
			}
			else if (NeedToDoBatSpins())
			{
				// States 11, 12, 17 and 18 keep calling HandleBatSpins each frame until the tally
				// screen sets 19.
				HandleBatSpins();
			}
			else if (iBatSplatSubstate == 19 && pSprite_TallyScreenTimer.ActionsComplete())
			{
				// Ends the feature: voice sample counters are reset, set 2 is copied back to set 0
				// and the base set is shown again.
				ResetExtraBatDrawInsesitycounters();
				CalibrateNormalSpins();
				
				if (!bInstaSpinsEnabled)
				{
					fTimeMS += 1000f;
				}
				// Clears the respin message from the dash.
				SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
				iBatSplatSubstate = 4;
				// Runs while bDoingBatSplat is still true, so the current reel set is still 2 when
				// locked cells are written back.
				ResetSymbolOverlays(fTimeMS);
				// The bat splat play entry's line goes onto the base set so its payout is shown
				// there.
				pListReelSets.At(0).AddWinningLine( m_CurrentBonusStack.Last().line );
				CheckPayoutStatus();
			}

		}
		
		private void FadeOutBatSplatGraphics()
		{
			// With InstaSpins no tally graphics were faded in, so nothing needs fading out.
			if (bInstaSpinsEnabled)
			{
				return;
			}
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = 1000f;

			// Each tally element fades from its current level, so elements never shown (such as
			// jackpot tallies on a low count) stay at 0.
			pSprite_MajorJackpotTally.QueueFade(fTimeMS, pSprite_MajorJackpotTally.GetFadeLevel(), 0.0f, fLengthOfOverlay);
			pSprite_MiniJackPotTally.QueueFade(fTimeMS, pSprite_MiniJackPotTally.GetFadeLevel(), 0.0f, fLengthOfOverlay);
			pSprite_MiniPlusJackpotTally.QueueFade(fTimeMS, pSprite_MiniPlusJackpotTally.GetFadeLevel(), 0.0f, fLengthOfOverlay);
			pSprite_TallyScreen.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);
			pSprite_TallyFont.QueueFade(fTimeMS, pSprite_TallyFont.GetFadeLevel(), 0.0f, fLengthOfOverlay);
			pSprite_CreditText.QueueFade(fTimeMS, pSprite_CreditText.GetFadeLevel(), 0.0f, fLengthOfOverlay);
			
			pSprite_BatsTransIn.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);
			pSprite_FGReelFrame.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);
			pSprite_BaseReelFrame.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
		}
		
		private bool NeedToDoBatSpins()
		{
			// The respin states that need HandleBatSpins each frame; 10 enters it separately from
			// UpdateBatSplat.
			return (iBatSplatSubstate == 11 || iBatSplatSubstate == 12 || iBatSplatSubstate == 18 || iBatSplatSubstate == 17);
		}

		private void SpoofSetTransition( int OrginSet, int TargetSet )
		{
			// Copies each visible cell (rows 1–3) of one set onto the matching cell of another.
			// This makes a change of reel set look seamless even though the sets run on separate
			// reel strips.
			HydraReelSet originSet = pListReelSets.At(OrginSet);
			HydraReelSet targetSet = pListReelSets.At(TargetSet);
			// For each reel in that reelset, change the symbols on the reels to match stuff
			for (int reelCt = 0; reelCt < originSet.GetNumberOfReels(); reelCt++)
			{
				for (int symbolIndex = 1; symbolIndex <= originSet.GetReel(reelCt).GetNumberOfVisibleRows(); symbolIndex++)
				{
					// Only the compositions are copied; symbol indices on the target reel are not
					// changed, so pays on the target set follow its own reel data.
					HydraSymbol origSymbol = originSet.GetReel(reelCt).GetReelSymbol(symbolIndex);
					HydraSymbol targetSymbol = targetSet.GetReel(reelCt).GetReelSymbol(symbolIndex);
					
					// Target cells lose overlays and animation lists before the composition is
					// copied, so effects from their last use do not carry over.
					targetSymbol.SetAnimatingComposition( origSymbol.GetAnimatingComposition() );
					targetSymbol.SetSymbolAsDirty();
					targetSymbol.ClearOverlayPersistentAnimationSprites();
					targetSymbol.ClearOverlayAnimationSprites();
					targetSymbol.ClearListOfAECompsAsSymbolsAnimations();
					
					// When leaving set 2, locked cells keep showing the lock animation.
					if (originSet.GetReelSetID() == 2 && iLockedSymbols[reelCt][symbolIndex] == 1)
					{
						targetSymbol.SetAECompAsSymbolAnimation(assetMap_CHB.ae_BatSplatSymbolAECompData );
						targetSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}
					else
					{
						// Cells that are not locked get back the house or knocker animation that
						// matches the origin symbol, and webbed origins (index 11 and up) get the
						// shared web overlay again.
						if( origSymbol.SymbolIsWild() )
						{
							targetSymbol.SetAECompAsSymbolAnimation(assetMap_CHB.ae_HouseSymbolAECompData );
						}
						else if( origSymbol.IsBonusSymbol() )
						{
							targetSymbol.SetAECompAsSymbolAnimation(assetMap_CHB.ae_KnockerSymbolAECompData );
						}
						if (origSymbol.GetIndex() >= 11)
						{
							targetSymbol.AddOverlayPersistentAnimationSprite(pSprite_SpiberWebOverLay);
						}
					}
				}
			}
		}

		public override void CalibrateFreeSpins() 
		{
			// Switches from base to free spins: set 0 is hidden, set 1 is randomized and shown,
			// and the base symbols are copied onto it.
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsVisible(true);
			pListReelSets.At(1).SetIsActive(true);
			
			//overwrite what ever needs to trasistion across
			SpoofSetTransition(0, 1);
		}
		
		public override void CalibrateNormalSpins()
		{
			// Without bat splat this is the end of free spins, so the spider is faded out and set
			// 1 is stopped and hidden. After bat splat, set 2 is hidden and its symbols, locks
			// included, are copied back onto set 0.
			if (!bDoingBatSplat)
			{
				FadeSpiderOut();
				pListReelSets.At(1).EndPaylineCycle();
				pListReelSets.At(1).SetIsActive(false);
				pListReelSets.At(1).SetIsVisible(false);
			}
			else
			{
				pListReelSets.At(2).SetIsVisible(false);
				pListReelSets.At(2).SetIsActive(false);			
				SpoofSetTransition(2, 0);
			}
	
			// Both paths finish with the base set visible and active.
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetIsActive(true);
		}
		
		private void CalibrateBatSpins()
		{
		
			// Payline cycling on the base set is stopped before it is hidden, so no highlights
			// remain on a hidden set.
			pListReelSets.At(0).EndPaylineCycle();
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			// Set 2 gets new random stops before the base symbols are copied over it.
			pListReelSets.At(2).RandomizeReels();
			pListReelSets.At(2).SetIsVisible(true);
			pListReelSets.At(2).SetIsActive(true);
			
			//overwrite what ever needs to transistion across
			SpoofSetTransition(0, 2);
		}

		private void HandleBatSpins()
		{
			String sRespinText = string.Empty;
			// Respin state machine. Each call acts only when the respin timer is complete, and at
			// most one state branch runs per call.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			//Wait for symbols to land.
			pSprite_RespinTimer.Update();
			// The respin timer is updated here rather than in UpdateGameLayers, so it only
			// advances while bat spins are being handled.
			if (pSprite_RespinTimer.ActionsComplete())
			{
				//Respin
				if (iBatSplatSubstate == 18)
				{
					// State 18 waits for the lock and extra-bat animations queued by
					// StartBatSpinSymbolAnim to finish.
					if (AreAllAnimsDone())
					{
						//new bat
						if (iBatCount != iPreviousBatCount)
						{
							// The counter graphic is refreshed only when the count changed since
							// the last check, which also arms the counter timer that state 17
							// waits for.
							iPreviousBatCount = iBatCount;
							IncreaseBatcounter();
						}

						if (!bInstaSpinsEnabled)
						{
							fTimeMS += 1000;
						}

						//Failed spin.
						if (iBatSpinsRemaining == 0  ||  iBatCount >= 15)
						{
							// Ends when no respins remain or all 15 cells are locked. Example: 5
							// spins used, 2 extra-bat symbols added 2, so 0 left after the seventh
							// spin and the feature goes to state 17.
							iBatSplatSubstate = 17;
						}
						//Spin again
						else
						{
							iBatSplatSubstate = 10;
						}
					}
				}

				else if (iBatSplatSubstate == 10)
				{
					//Prevent creation of a spin request package, if we don't want to Spin Again.
					if (!m_bPauseBetweenFreeSpins)
					{
						// A paused free spin flow skips this block entirely, so no spin starts and
						// the state stays 10.
						if (iBatCount <= 15)
						{
							// A new spin is requested only if set 2 is fully stopped, and every
							// call that gets this far uses up a respin.
							if (!AreBatSplatReelsSpinning())
							{
								SpinNonLockedReels();
							}
							// Clears the skill-stop flag so OkayToDoSkillStop allows one stop
							// request per respin.
							m_bDoingSkillStop = false;
							iBatSpinsRemaining--;
						}
						//Handle stuff on last bat spin
						if (iBatSpinsRemaining == 0)
						{
							// Example: with 1 respin left, this spin takes it to 0, the dash shows
							// "Last Bat Spin" and state 12 ends the feature after the landing is
							// handled.
							sRespinText = "Last Bat Spin";
							iBatSplatSubstate = 12;
						}
						else if (iBatCount >= 15)
						{
							//Check for a symbol animation.
							if (GetNumberOfBonusSymbols() > 0)
							{
								// Locks or extra bats are animated at once, without waiting for
								// the reels, and the state moves to 18 to wait for them.
								StartBatSpinSymbolAnim(fTimeMS);
								iBatSplatSubstate = 18;
							}
							else
							{
								iBatSplatSubstate = 17;
							}
							if (!bInstaSpinsEnabled)
							{
								pSprite_RespinTimer.QueueDummyAction(fTimeMS + 750, 1);
							}
						}
						else
						{
							// The text counts the spin now under way. Starting from 5, the first
							// spin leaves 4 and shows "5 Bat Spins Remaining".
							sRespinText = (iBatSpinsRemaining + 1).ToString() + " Bat Spins Remaining";
							iBatSplatSubstate = 11;
						}

						// The text is broadcast even when empty, which clears the dash on the ≥15
						// path.
						SlotEventDispatcher.Broadcast(new SlotEventSetDashText(sRespinText));
					}
				}
				else if (iBatSplatSubstate == 11 && !AreBatSplatReelsSpinning())//Spinning again
				{
					// After the reels land, any bonus symbol starts lock or extra-bat handling
					// (state 18). Otherwise the game returns to state 10 for the next respin.
					if (GetNumberOfBonusSymbols() > 0)
					{
						StartBatSpinSymbolAnim(fTimeMS);
						iBatSplatSubstate = 18;
					}
					else
					{
						iBatSplatSubstate = 10;
						if (!bInstaSpinsEnabled)
						{
							fTimeMS += 1000;
						}
					}
					
					// A 750 ms pause on the respin timer holds the next step until the landing has
					// been seen. With InstaSpins nothing is queued, so the next frame proceeds.
					if (!bInstaSpinsEnabled)
					{
						pSprite_RespinTimer.QueueDummyAction(fTimeMS + 750, 1);
					}
				}
				else if (iBatSplatSubstate == 12 && !AreBatSplatReelsSpinning())
				{
					//Check for a symbol animation.
					if (GetNumberOfBonusSymbols() > 0)
					{
						// Same landing check as state 11, but with no respins left, a landing
						// without bonus symbols goes straight to the tally (17).
						StartBatSpinSymbolAnim(fTimeMS);
						iBatSplatSubstate = 18;
					}
					else
					{
						iBatSplatSubstate = 17;
					}
					if (!bInstaSpinsEnabled)
					{
						pSprite_RespinTimer.QueueDummyAction(fTimeMS + 750, 1);
					}
				}
				else if (iBatSplatSubstate == 17 && pSprite_BatCounterTimer.ActionsComplete())
				{
					// State 17 waits for the counter animation, then stops the music and shows the
					// tally, which sets state 19.
					assetMap_CHB.pSample_BatSplatMusic.Stop();
					PlayTallyScreen();
					// The bonus win is the math model's credits for the final bat count times bet
					// per line; the bonus-only payout event pays this amount.
					m_i64BonusWinAmount = (mathModel as CatsHatsBatsMathModel).GetBatCredits(iBatCount) * m_iBetPerLine; 
				}
			}	
		}
		
		private void ResetSymbolOverlays(float fTime)
		{
			//Should fade out locked symbols overlay.
			PhantomSprite[][] pSprite_LOSprites = GetLockedOverlaySprite();
	
			// Lock overlays are hidden at once, with pending actions cleared first so a queued
			// fade-in cannot bring them back.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					pSprite_LOSprites[i][j].ClearActionsQueue();
					pSprite_LOSprites[i][j].QueueFade(fTime, pSprite_LOSprites[i][j].GetFadeLevel(), 0f, 0f);

					if (iLockedSymbols[i][j] != -1)
					{
						// Each locked cell's stored value is written back as that cell's symbol
						// type before the lock is cleared to -1 for the next feature.
						pListReelSets.At(GetCurrentReelSetID()).SetSymbolType(i, j, iLockedSymbols[i][j]);
						iLockedSymbols[i][j] = -1;		
					}
				}
			}
		}
		
		private bool AreBatSplatReelsSpinning()
		{
			bool bSpinning = false;
			// Reports whether any reel of set 2 is still moving, whatever the current reel set is.
			bSpinning = pListReelSets.At(2).AnyReelIsSpinning();
			return bSpinning;
		}
		
		private bool AreAllAnimsDone()
		{
			bool bAnimsDone = true;
			//We don't want to run reel stops from bad locations.  Therefore wait till all anims are done.
			if (pSprite_BatSplatAnimTimer.ActionsComplete())
			{
				// Done means the animation timer has no pending actions; StartBatSpinSymbolAnim
				// puts a dummy action at the end of its sequence.
				bAnimsDone = true;
			}
			else
			{
				//No animations, go to respin time.
				bAnimsDone = false;
			}
			return bAnimsDone;
		}
		
		private void PlayTallyScreen()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			//Skip stuff on instaspin
			float fLengthOfOverlay = bInstaSpinsEnabled ? 1 : 500;
			
			// Example: if GetBatCredits(13) returned 500 and bet per line were 2, the tally would
			// show 1000 in pennies, formatted as cash when bet per line is at least 100.
			long fCredits = (mathModel as CatsHatsBatsMathModel).GetBatCredits(iBatCount) * m_iBetPerLine;

			PhantomSprite jackPotSprite = new PhantomSprite();
			PhantomSample jackpotSample = new PhantomSample();
			
			// The text is set even with InstaSpins, but the fade-ins below are skipped in that
			// mode, so it stays hidden.
			string sNumCreditsAsString = HydraUtil.GetFormattedNumberStringFromPennies(fCredits, true, m_iBetPerLine >= 100L);
	
			//Update proper samples and sprites.
			pSprite_TallyFont.SetText( sNumCreditsAsString );
			
			if (!bInstaSpinsEnabled)
			{
				if (iBatCount > 0)
				{
					// Each bat count has its own announcement sample, and the tally screen waits
					// for it to finish; a count of 0 plays none.
					pSprite_SoundTimer.QueuePlaySound(fTimeMS, assetMap_CHB.pSamples_Bats[iBatCount] );
					fTimeMS += assetMap_CHB.pSamples_Bats[iBatCount].GetSampleLength();
				}
				
				pSprite_TallyScreen.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
				pSprite_BatCounterFont.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);
				
				// Counts 13, 14 and 15 play a jackpot tally animation instead of the plain credit
				// text.
				if (iBatCount >= 13)
				{
					//Sprite is whichever jackpot won
					//Sample is whichever jackpot won
					switch (iBatCount)
					{
						case 13 :
						jackPotSprite = pSprite_MiniJackPotTally;
						jackpotSample = assetMap_CHB.pSample_MiniJackpot;
						break;
						
						case 14 :
						jackPotSprite = pSprite_MiniPlusJackpotTally;
						jackpotSample = assetMap_CHB.pSample_MiniJackpot;
						break;
						
						case 15 :
						jackPotSprite = pSprite_MajorJackpotTally;
						jackpotSample = assetMap_CHB.pSample_Majorjackpot;
						break;
					}
					
					// The chosen jackpot tally appears at once and its animation starts at the
					// same moment.
					jackPotSprite.QueueFade( fTimeMS, 0, 1f, 0 );
					jackPotSprite.QueueStartAnimation(fTimeMS);
					//Sample is fade in
					pSprite_SoundTimer.QueuePlaySound(fTimeMS, jackpotSample);
					//Bats overlap
					fTimeMS += jackpotSample.GetSampleLength() - 750;
					// Lightning starts 750 ms before the jackpot sample ends. Example: with a 3000
					// ms jackpot sample starting at t, lightning plays at t + 2250.
					pSprite_SoundTimer.QueuePlaySound(fTimeMS, assetMap_CHB.pSample_Lightning);
					// The laugh is pulled 2500 ms earlier than the end of the lightning sample, so
					// the two overlap.
					fTimeMS += assetMap_CHB.pSample_Lightning.GetSampleLength() - 2500;
				}
				else
				{ 	
					pSprite_CreditText.QueueFade( fTimeMS, 0, 1f, fLengthOfOverlay);
					pSprite_TallyFont.QueueFade( fTimeMS, 0, 1f, fLengthOfOverlay);
				}
				
				pSprite_SoundTimer.QueuePlaySound(fTimeMS, assetMap_CHB.pSample_EvilLaugh);
				fTimeMS += assetMap_CHB.pSample_EvilLaugh.GetSampleLength();
				pSprite_TallyScreenTimer.QueueDummyAction(fTimeMS, 1f);
			}
			// Set even with InstaSpins, when the tally timer holds no actions, so UpdateBatSplat
			// can end the feature at once.
			iBatSplatSubstate = 19;
		}

		private void IncreaseBatcounter()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			// The counter shows the new total, and its timer holds state 17 for the 1000 ms fade.
			pSprite_BatCounterFont.SetText(iBatCount.ToString());
			pSprite_BatCounterFont.QueueFade(fTimeMS, 0f, 1f, 1000f);
			pSprite_BatCounterTimer.QueueDummyAction(fTimeMS, 1000f);
			//Sample is bell chime
			pSprite_SoundTimer.QueuePlaySound(fTimeMS, assetMap_CHB.pSample_Bell);
			//Sample length is 1 second
			fTimeMS += 1000f;	
		}
		
		private void AddScatterPayBonus( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation scatterPayBonus = new BonusInformation();
			scatterPayBonus.eTaskType = BonusRoundTasks.BONUS;
			// The scatter entry's ID is what InitBonus and GetBonusPaidText match against
			// SCATTERPAY.
			scatterPayBonus.iUniqueID = CatsHatsBatsBonusID.SCATTERPAY.Int();

			scatterPayBonus.bNeedsToShowPaylineInfo = true;
			scatterPayBonus.line.winningLineType = WinningLineTypes.SCATTER;

			scatterPayBonus.fTimeToShowTriggered = 0f;											
			scatterPayBonus.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(scatterPayBonus, theQueue);
		}

		private void InitScatterPayBonus()
		{
			int i, j;
			int setID = GetCurrentReelSetID(); 
			HydraSymbol hydraSymbol;
			int symbolIndex;
			PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();
			
			// Symbols found here are added to the line of the scatter entry at the front of the
			// bonus stack.
			WinningLineInfo winningLineInfo = m_CurrentBonusStack.Last().line; 
			
			for(i = 0; i < 5; i++)
			{
				for(j = 1; j <= 3; j++)
				{
					hydraSymbol = pListReelSets[setID].GetHydraSymbolImage(i, j);
					symbolIndex = hydraSymbol.GetIndex();
					// All four bonus-capable symbols count as scatters, on whichever reel set is
					// current.
					if (symbolIndex == 10 || symbolIndex == 21 || symbolIndex == 0 || symbolIndex == 11)
					{
						symbolList.Add( hydraSymbol );
						winningLineInfo.AddSymbolOfInterest(i, j);
					}
				}
			}
			
			/// The scatter pay can be awarded on any reelset.  No need to reset
			if (symbolList.Size() >= 2) 
			{
				// Fewer than 2 scatters adds no line and no win, but CheckPayoutStatus still runs
				// so the queue moves on.
				winningLineInfo.SetSymbolsInPayline(symbolList);
				winningLineInfo.winningSymbolCount = symbolList.Size();
				
				int[] symbolPays = (mathModel as CatsHatsBatsMathModel).GetHydraSymbolPays(10);
				// Pay is the symbol-10 pay table at position count − 1, times total bet, times the
				// multiplier in free spins. Example: 3 scatters with table entry 5, total bet 100
				// and multiplier 4 pay 5 × 100 × 4 = 2000.
				m_i64BonusWinAmount = symbolPays[symbolList.Size()-1] * GetTotalBetAmount() * (IsDoingFreeSpins ? iFreeSpinMultiplier : 1);
				// The line goes onto the free spin set during free spins and onto the base set
				// otherwise.
				pListReelSets.At( (IsDoingFreeSpins) ? 1 : 0 ).AddWinningLine( winningLineInfo );
			}
			CheckPayoutStatus();
		} 

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		protected override void RenderGameLayers()
		{			
			// The order of these calls is the layering order, from reel plate through symbols to
			// overlays and celebrations.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			
			RenderGameOverlay(); 
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			
		}
		
		public override void RenderSymbolsLayer()
		{
			// Win background patches are drawn before the symbols so they sit behind them. Both
			// arrays are drawn, and the hidden one has fade level 0.
			for (int symBGIndex = 0; symBGIndex < 6; symBGIndex++)
			{
				pSprites_BlankSymbolBG[symBGIndex].Draw();
				pSprites_FSBlankSymbolBG[symBGIndex].Draw();
			}
			
			base.RenderSymbolsLayer();
		}
		
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			pSprite_HouseTrans.Draw();
			pSprite_BatsTransIn.Draw();
			pSprite_BatParticle.Draw();
			pSprite_BlackBoxFrame.Draw();
			pSprite_BaseReelFrame.Draw();
			pSprite_FSReelFrame.Draw();
			pSprite_FGReelFrame.Draw();
			pSprite_BlueSpider.Draw();
			pSprite_GreenSpider.Draw();
			pSprite_PurpleSpider.Draw();
			pSprite_RedSpider.Draw();
			pSprite_MiniJackpotMeter.Draw();
			pSprite_MajorJackPotMeter.Draw();
			pSprite_MajorJackpotFont.Draw();
			pSprite_MiniJackpotFont.Draw();
			pSprite_BatCounterFont.Draw();
		}

		public override void RenderGameOverlay()
		{

			int setCount = 0, symCount = 0;
			PhantomRect currRect = new PhantomRect();
			
			// Lock overlays are clipped to a symbol-sized rect (rect 8) around their own position,
			// so the animations stay inside their cells.
			PhantomRect symbolClipPhantomRect = cl_CHB.GetRect(8);
			
			//For freespin retrigger sprite
			base.RenderGameOverlay();
			pSprite_BlackBoxFS.Draw();
			pSprite_FreeGames.Draw();
			pSprite_ClickToContinue.Draw();
			
			pSprite_BatHitsGlass.Draw();
			
			for (setCount = 0; setCount < 5; setCount++)
			{
				for (symCount = 1; symCount < 4; symCount++)
				{
					// Rows 1–3 only, matching the rows StartBatSpinSymbolAnim places overlays on.
					currRect = PhantomUtil.CreateRectFromCenterCoord(pSprites_LockedSymbolsOverlay[setCount][symCount].GetMidPosition(), symbolClipPhantomRect.w, symbolClipPhantomRect.h);
					DrawUtils.SetClipRect(currRect);
					pSprites_LockedSymbolsOverlay[setCount][symCount].Draw();
					DrawUtils.UnSetClipRect();
				}
			}
			
			// Tally graphics are drawn last, over the locked overlays and reels.
			pSprite_TallyScreen.Draw();
			pSprite_MiniJackPotTally.Draw();
			pSprite_MiniPlusJackpotTally.Draw();
			pSprite_MajorJackpotTally.Draw();
			pSprite_CreditText.Draw();
			
			pSprite_TallyFont.Draw();
		}
		
		public override void UpdateSymbolsLayer()
		{
			//Update the BG symbols, used one set of graphics that is
			//pivoted at the center at drawn over a window.  This makes
			//the BG less free to use that has huge monitor support
			for (int symBGIndex = 0; symBGIndex < 6; symBGIndex++)
			{
				// Only the patch set for the current mode is updated, so the other set's queued
				// fades wait.
				if (!IsDoingFreeSpins)
				{
					pSprites_BlankSymbolBG[symBGIndex].Update();
				}
				else
				{
					pSprites_FSBlankSymbolBG[symBGIndex].Update();
				}
			}
			
			base.UpdateSymbolsLayer();
		}

		protected override void UpdateGameLayers()
		{
			base.UpdateGameLayers();
			
			//Overlays for freespins and basegame
			pSprite_BlackBoxFS.Update();
			pSprite_FreeGames.Update();
			pSprite_ClickToContinue.Update();
			
			////Black screen timer, timer for stuff strictly bat splat, and timer for tally screens/jackpot animations
			pSprite_HouseTimer.Update();
			// These timers must be updated every bonus frame, or the ActionsComplete checks in the
			// substate machines would never pass.
			pSprite_RetriggerTimer.Update();
			
			pSprite_BatHitsGlass.Update();
			pSprite_BatHitsTimer.Update();
			pSprite_BatTransInTimer.Update();
			pSprite_BatSplatAnimTimer.Update();
			pSprite_TallyScreenTimer.Update();
			
			pSprite_BatCounterTimer.Update();
		}
		
		public override void UpdatePreSymbolLayer()
		{
			base.UpdatePreSymbolLayer();
			pSprite_HouseTrans.Update();
			pSprite_BaseReelFrame.Update();
			pSprite_SoundTimer.Update();
			pSprite_BatsTransIn.Update();
			pSprite_FSReelFrame.Update();
			pSprite_FGReelFrame.Update();
			pSprite_BlackBoxFrame.Update();
			
			//Spider Sprites counting up in buffs, percentages read left to right
			pSprite_BlueSpider.Update();
			pSprite_GreenSpider.Update();
			pSprite_PurpleSpider.Update();
			pSprite_RedSpider.Update();
			
			pSprite_MiniJackpotMeter.Update();
			pSprite_MajorJackPotMeter.Update();
			// Jackpot meter values are computed every frame from bat counts 15 and 13 times the
			// current bet per line, so they follow bet changes at once.
			pSprite_MajorJackpotFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies((mathModel as CatsHatsBatsMathModel).GetBatCredits(15) * m_iBetPerLine, true, m_iBetPerLine >= 100L) );
			pSprite_MiniJackpotFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies((mathModel as CatsHatsBatsMathModel).GetBatCredits(13) * m_iBetPerLine, true, m_iBetPerLine >= 100L) );
			pSprite_MajorJackpotFont.Update();
			pSprite_MiniJackpotFont.Update();
			pSprite_BatCounterFont.Update();
			
			pSprite_BatParticle.Update();
		}
		
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
						
			// Rows 1–3 of each reel, matching the overlays that are drawn.
			for ( int setCount = 0; setCount < 5; setCount++)
			{
				for (int symCount = 1; symCount < 4; symCount++)
				{
					pSprites_LockedSymbolsOverlay[setCount][symCount].Update();
				}
			}
			
			pSprite_MiniJackPotTally.Update();
			pSprite_MiniPlusJackpotTally.Update();
			pSprite_MajorJackpotTally.Update();
			pSprite_TallyScreen.Update();
			pSprite_CreditText.Update();
			pSprite_TallyFont.Update();
		}
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{ 	
			//For reel stops
			int iStopTime = 4;
			// The landing of reel n stops reel n + 1 after 150, so reels stop one after another
			// from left to right. Example: reel 0 landing stops reel 1; reel 4 is last and stops
			// nothing.
			int iReelStopped = reelID + 1;
			bool isReel2 = 2 == reelID;
			
			//Stop the reel
			if (reelID < iStopTime)
			{
				// iStopTime is 4, so reel 4's landing does not try to stop a sixth reel.
				pListReelSets.At(reelSetID).StopReel(iReelStopped, 150f);
			}
			
			//Need to play their respective reel land samples
			IsKnockerOrHouseSymbol( reelSetID, reelID );

			// Bat particles start when reel 2 lands, and only in plain base-game spins.
			if (isReel2 && !IsDoingFreeSpins && !bDoingBatSplat)
			{
				pSprite_BatParticle.QueueStartAnimation( 0 );
			}
		}
		
		protected override void PostSpinCleanup()
		{
			int k;
			HydraReelSet hydraReelSet = this.pListReelSets.At(GetCurrentReelSetID());
			
			base.PostSpinCleanup();
			
			if (IsDoingFreeSpins)
			{
				// The multiplier for the next free spin pays is set from houses on the screen
				// after each free spin; see SetMultiplier.
				SetMultiplier();
			}
			
			for (k = 0; k < 3; k++)
			{
				// Row 0 sits outside the visible rows 1–3 used elsewhere. Webbed symbols there on
				// reels 0–2 are turned back into plain ones, for example 15 becomes 4.
				if (hydraReelSet.GetSymbolImageIndex(k, 0) > 10)
				{
					hydraReelSet.SetSymbolType(k, 0, hydraReelSet.GetSymbolImageIndex(k, 0) - 11);
				}
			}
		}
		
		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			
			if (IsDoingFreeSpins)
			{
				// During free spins, a winning spin shows the spider for the current multiplier;
				// EndPaylineCycling hides it again.
				FadeSpiderIn();
			}
		}
		
		private void ResetExtraBatDrawInsesitycounters()
		{
			// Both counters go back to 0, so the next feature's voice samples start again from the
			// first escalation.
			iAnotherBatSpinCounter = 0;
			iMoreBatSpinsCounter = 0;
		}
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			// The spider shown by HandleWinningSpin is hidden when payline cycling ends during
			// free spins.
			if (IsDoingFreeSpins)
			{
				FadeSpiderOut();
			}
			
			// Symbol actions and background patches left by HandleShowWinningLine are cleared.
			ResetPaylineInfo();
		}
		
		private void ResetPaylineInfo()
		{
			// Ends symbol actions on rows 0–2 of the current set and restores full opacity,
			// undoing the payline blink fades.
			ClearActionsQueueOnSymbols();
			for (int i = 0; i < 6; i++)
			{
				pSprites_FSBlankSymbolBG[i].SetFadeLevel(0f);
				pSprites_BlankSymbolBG[i].SetFadeLevel(0f);
			}
		}

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// The FINISHED_PAYOUT listener is paired with RemoveSlotEventListeners below; adding
			// it twice would run the fade-out twice.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}
		
		private void HandleFinishedPayout(SlotEvent e)
		{
			if (bDoingBatSplat)
			{
				// Bat splat graphics fade out once its payout finishes. Spin reset clears
				// bDoingBatSplat, so plain payouts skip this.
				FadeOutBatSplatGraphics();
			}
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			int i, j;
			
			// The event carries all winning lines and the index of the line now shown; payline
			// info is reset before each line is shown.
			SlotEventShowWinningLine winningLineEvent = e as SlotEventShowWinningLine;
			WinningLineInfo winningLine = winningLineEvent.winningLines.At(winningLineEvent.currentShowingIndex);
			
			ResetPaylineInfo();

			// Scatter, bonus and specific-symbol lines get no blink treatment here, only the reset
			// above.
			if (winningLine.winningLineType != WinningLineTypes.NORMAL_PAYLINE)
			{
				return;
			}
		
			// Effects start 100 ms from now.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS() + 100f;
			PhantomArrayList<HydraSymbol>  symbolsOnPayline = winningLine.GetSymbolsInPayline();
			int winningSymbolCount = winningLine.winningSymbolCount;
			PhantomArrayList<HydraSymbol> symbolsForPayline = new PhantomArrayList<HydraSymbol>();
			
			
			float fromFadeLevel = 1f;
			float toFadeLevel = 0f;
			float betweenFadeLevel = 0f;
			PhantomSprite[] dynamicBGSymbols;
			bool isDoingFreeSpins = IsDoingFreeSpins;
			
			// The patch set matches the mode, and its textures differ between base and free spins.
			dynamicBGSymbols = isDoingFreeSpins ? pSprites_FSBlankSymbolBG : pSprites_BlankSymbolBG;

			for ( i = 0; i < winningSymbolCount; i++)
			{
				//jackpot
				bool implicitWildSymbolOnPayline = false;
				// Houses (0, 11) and knockers (10, 21) get a background patch but are left out of
				// the blink, so they keep their own animation.
				if (symbolsOnPayline.At(i).GetIndex() == 0 || symbolsOnPayline.At(i).GetIndex() == 11)	
				{
					implicitWildSymbolOnPayline = true;
				}
				
				bool jackPotOrToe = false;
				if (symbolsOnPayline.At(i).GetIndex() == 10 || symbolsOnPayline.At(i).GetIndex() == 21)
				{
					jackPotOrToe = true;
				}
				
				// Patch i follows the position of winning symbol i. A line has at most five
				// symbols, within the six patches.
				dynamicBGSymbols[i].SetMidPosition(symbolsOnPayline.At(i).GetMidPosition());	
				// Argument order is start, from, to, duration, so this shows the patch at once (0
				// to 1 in 0 ms).
				dynamicBGSymbols[i].QueueFade(fTimeMS, toFadeLevel, fromFadeLevel, betweenFadeLevel);
				
				//jackpot
				if (!implicitWildSymbolOnPayline && !jackPotOrToe)
				{
					// Only plain symbols blink along with the payline.
					symbolsForPayline.Add( symbolsOnPayline.At(i) );
				}
			}
			
			HydraPaylineRenderer paylineRenderer = GetCurrentReelSet().GetPaylineRenderer();
			//payline and symbol animations
			float lifeTime = 50f;
			// Four 450 ms cycles switch between fading out (first pass 1 to 0) and back in (0 to
			// 1). Example: phases start at t + 100, t + 550, t + 1000 and t + 1450, each lasting
			// 50 ms.
			int cycles = 4;
			float badCycleLength = 450f;
			bool firstPass = true;
			
			for (int cycCount = 0; cycCount < cycles; cycCount++)
			{
				HydraPaylineRendererActionFade fadeAction;
				if (firstPass)
				{
					// The payline renderer and the plain symbols get the same fade at the same
					// start time, so they blink together.
					fadeAction = new HydraPaylineRendererActionFade(fTimeMS, lifeTime, fromFadeLevel, toFadeLevel, betweenFadeLevel);
				}
				else
				{
					fadeAction = new HydraPaylineRendererActionFade(fTimeMS, lifeTime, toFadeLevel, fromFadeLevel, betweenFadeLevel);
				}
				paylineRenderer.AddHydraActionToQueue(fadeAction);
				
				for (j=0; j < symbolsForPayline.Size(); j++)
				{
					HydraSymbolActionFadeSymbol nextHSAFS;
					if (firstPass)
					{
						nextHSAFS = new HydraSymbolActionFadeSymbol(fTimeMS, lifeTime, fromFadeLevel, toFadeLevel, betweenFadeLevel);
					}
					else
					{
						nextHSAFS = new HydraSymbolActionFadeSymbol(fTimeMS, lifeTime, toFadeLevel, fromFadeLevel, betweenFadeLevel);
					}
				
					symbolsForPayline.At(j).AddHydraActionToQueue(nextHSAFS);
				}
				firstPass = !firstPass;
				fTimeMS += badCycleLength;
			}
		}
		
		private void ClearActionsQueueOnSymbols()
		{
			int i, j;
			HydraReelSet hydraReelSet = GetCurrentReelSet();
			// Covers reels 0–4 and rows 0–2 of the current set.
			for (i = 0; i < 5; i++)
			{
				for (j = 0; j < 3; j++)
				{
					HydraSymbol symbol = hydraReelSet.GetHydraSymbolImage(i, j);
					symbol.EndAllActions();
					// Fade level is reset by hand because ending actions does not itself restore
					// opacity.
					symbol.pSprite_Controller.SetFadeLevel(1.0f);
				}
			}
		}

		private bool GetIsReelFilledWithLockables(int iReelID)
		{
			int i;
			bool bReturn = false;
			for (i = 0; i < iLockedSymbols[iReelID].Length; i++)
			{
				if (iLockedSymbols[iReelID][i] == 1)
				{
					bReturn = true;
				}
			}
			return bReturn;
		}
		
		private bool GetIsSymbolLockeable(int iSymbolIndex)
		{
			bool bSymbolLockeable = false;
			if (iSymbolIndex == 0 )
			{
				bSymbolLockeable = true;
			}
			return bSymbolLockeable;
		}
		
		private void SpinNonLockedReels()
		{
			// The reels are spun first, so any jackpot stops written below replace the ones the
			// spin chose.
			SpinActiveReels();
			//spoof C&E data to make minijackpots more likely.
			//If bDoMiniJackpot is true, this function will rig it, else it will skip over
			//Check every jackpot necessary.
			if (bDoingBatSplat)
			{
				//Okay we don't need to review any of this if it's not jackpot crack away.
				if (bDoMiniJackpot || bDoMiniPlusJackpot || bDoMajorJackpot)
				{
					// Rigged stops on set 2 for the jackpot cheats; reels 0–3 get the same stops
					// in all three cases.
					pListReelSets.At(2).GetReel(0).iFinalReelStop = pListReelSets.At(2).GetReel(0).iMaxReelStop - 1;
					pListReelSets.At(2).GetReel(1).iFinalReelStop = 4;
					pListReelSets.At(2).GetReel(2).iFinalReelStop = 1;
					pListReelSets.At(2).GetReel(3).iFinalReelStop = 47;
					// Only reel 4's stop differs between the mini, mini+ and major cheats.
					if (bDoMiniJackpot)
					{
						pListReelSets.At(2).GetReel(4).iFinalReelStop = 2;
					}
					else if (bDoMiniPlusJackpot)
					{
						pListReelSets.At(2).GetReel(4).iFinalReelStop = 1;
					}
					else
					{
						pListReelSets.At(2).GetReel(4).iFinalReelStop = 0;
					}
				}
			}
		}
		
		private void FadeSpiderIn()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			// Shows the spider for the current multiplier. Any value other than 2, 4 or 8,
			// including 16 and the starting 0, shows the red one.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = 1000f;
			//Freespin Multiplier == 2
			if (iFreeSpinMultiplier == 2)
			{
				pSprite_GreenSpider.QueueStartAnimation(fTimeMS);
				pSprite_GreenSpider.QueueFade(fTimeMS, 0.0f, 1f, fLengthOfOverlay);
			}
			//FSM == 4
			else if (iFreeSpinMultiplier == 4)
			{
				pSprite_BlueSpider.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
				pSprite_BlueSpider.QueueStartAnimation(fTimeMS);
			}
			//FSM == 8
			else if (iFreeSpinMultiplier == 8)
			{
				pSprite_PurpleSpider.QueueStartAnimation(fTimeMS);
				pSprite_PurpleSpider.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
			}
			//FSM == 16
			else
			{
				// The red spider covers multiplier 16 and any value not listed above.
				pSprite_RedSpider.QueueStartAnimation(fTimeMS);
				pSprite_RedSpider.QueueFade(fTimeMS, 0.0f, 1.0f, fLengthOfOverlay);
			}
		}
		
		private void FadeSpiderOut()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float fLengthOfOverlay = 1000f;
			//Freespin Multiplier == 2
			if (iFreeSpinMultiplier == 2)
			{
				// FadeSpiderOut uses the same mapping as FadeSpiderIn, so it hides the spider that
				// was shown as long as the multiplier has not changed in between.
				pSprite_GreenSpider.QueueStopAnimation(fTimeMS);
				pSprite_GreenSpider.QueueFade(fTimeMS, 1f, 0.0f, fLengthOfOverlay);
			}
			//FSM == 4
			else if (iFreeSpinMultiplier == 4)
			{
				pSprite_BlueSpider.QueueFade(fTimeMS, 1.0f, 0.0f, fLengthOfOverlay);
				pSprite_BlueSpider.QueueStopAnimation(fTimeMS);
			}
			//FSM == 8
			else if (iFreeSpinMultiplier == 8)
			{
				pSprite_PurpleSpider.QueueStopAnimation(fTimeMS);
				pSprite_PurpleSpider.QueueFade(fTimeMS, 1f, 0.0f, fLengthOfOverlay);
			}
			//FSM == 16
			else
			{
				pSprite_RedSpider.QueueStopAnimation(fTimeMS);
				pSprite_RedSpider.QueueFade(fTimeMS, 1f, 0.0f, fLengthOfOverlay);
			}
		}
		
		//Sets the multiplier based on number of house symbols that are active
		private void SetMultiplier()
		{
			// Counts symbol 0 (house) on the current reel set; webbed houses (11) are not counted
			// here.
			int numOfHouseSymbols = GetNumberOfHouseSymbols();
			
			// The multiplier doubles for each house, 2 × 2ⁿ with a cap at 16. Example: 0 houses
			// gives 2, 2 houses give 8, 4 houses still give 16.
			switch (numOfHouseSymbols) 
			{ 
				case 0: 
				{
					iFreeSpinMultiplier = 2;
					break;
				}
				case 1: 
				{
					iFreeSpinMultiplier = 4;
					break;
				}
				case 2: 
				{
					iFreeSpinMultiplier = 8;
					break;
				}
				case 3: 
				{
					iFreeSpinMultiplier = 16;
					break;
				}
				default: 
				{
					iFreeSpinMultiplier = 16;
					break;
				}
			}
		}
	
		private PhantomSprite[][] GetLockedOverlaySprite()
		{
			// Returns the live overlay array, not a copy.
			return pSprites_LockedSymbolsOverlay;
		}
		public override int GetMultiplierForPayout()
		{
			// In free spins the base multiplier is scaled by the house multiplier. Example: base 1
			// and two houses give 8.
			if (IsDoingFreeSpins)
			{
				return base.GetMultiplierForPayout() * iFreeSpinMultiplier;
			}
			else
			{
				return base.GetMultiplierForPayout();
			}
		}
		
		private int GetNumberOfHouseSymbols()
		{
			int fHouseSymbolsDesired = 0;
			
			// Counts symbol 0 on the current set, with the same true flag used by the other counts
			// in this class.
			fHouseSymbolsDesired += GetNumberOfSymbols(GetCurrentReelSetID(), 0, true);
			
			return fHouseSymbolsDesired;
		}
		
		private void IsKnockerOrHouseSymbol(int iReelSet, int iReelID)
		{
			//If there is a knocker/toe/house on the reel, play the correct sample.
			if (GetNumberOfSymbolsOnReel( iReelSet, iReelID, 10) > 0 ||
				GetNumberOfSymbolsOnReel( iReelSet, iReelID, 21) > 0 ||
				GetNumberOfSymbolsOnReel( iReelSet, iReelID, 0) > 0 ||
				GetNumberOfSymbolsOnReel( iReelSet, iReelID, 11) > 0)
			{
				// Outside bat splat, any bonus-capable symbol on the reel plays the special stop
				// sound. In bat splat, it plays only if the symbol landed on a cell that is not
				// locked yet.
				if (!bDoingBatSplat || KnockerOrWildLandedOnUnlockedSpot(iReelID))
				{
					// Reel stop sample 1 marks a bonus landing and sample 0 a plain landing.
					assetMap_CHB.pSamples_ReelStop[1].Play();
				}
				else
				{
					assetMap_CHB.pSamples_ReelStop[0].Play();
				}
			}
			else
			{
				assetMap_CHB.pSamples_ReelStop[0].Play();
			}

		}
		
		private bool KnockerOrWildLandedOnUnlockedSpot(int iReelID)
		{
			// Looks on set 2 for symbol 10 first, then falls back to symbol 0 on the same reel.
			int iRow = pListReelSets.At(2).GetSymbolRowOnReel(iReelID, 10);
			
			//Try knocker first
			if (iRow == -1)
			{
				//House wild instead.
				iRow = pListReelSets.At(2).GetSymbolRowOnReel(iReelID, 0);
			}
			
			//AH-HA, if our locked symbol matrix is empty for us, means it's unlocked.
			bool bSpotUnlocked = iLockedSymbols[iReelID][iRow] == -1;
			
			// A cell counts as unlocked while its lock value is still -1.
			return bSpotUnlocked;
		}
		
		private void SetReelFrameFadeLevels()
		{
			// Exactly one frame is shown for set 0, 1 or 2; any other ID leaves the frames as they
			// are.
			int iCurrReelSet = GetCurrentReelSetID();
			if (iCurrReelSet == 0)
			{
				pSprite_BaseReelFrame.SetFadeLevel(1.0f);
				pSprite_FSReelFrame.SetFadeLevel(0.0f);
				pSprite_FGReelFrame.SetFadeLevel(0.0f);
			}
			else if (iCurrReelSet == 1)
			{
				pSprite_FSReelFrame.SetFadeLevel(1.0f);
				pSprite_BaseReelFrame.SetFadeLevel(0.0f);
				pSprite_FGReelFrame.SetFadeLevel(0.0f);
			}
			else if (iCurrReelSet == 2)
			{
				pSprite_FGReelFrame.SetFadeLevel(1.0f);
				pSprite_BaseReelFrame.SetFadeLevel(0.0f);
				pSprite_FSReelFrame.SetFadeLevel(0.0f);
			}
		}
		
		////  ---------------this is used for ALL  symbol Anims
		private void StartSymbolAnim()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			int i, j;
			// Animates bonus symbols on the current set's visible rows 1–3 and plays the trigger
			// sample once for each bonus symbol found.
			HydraReelSet hydraReelSet = GetCurrentReelSet();
			
			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				HydraSlotReel hydraReel = hydraReelSet.GetReel(i);
				for (j = 1; j <= hydraReel.GetNumberOfVisibleRows(); j++)
				{
					HydraSymbol hydraSymbol = hydraReelSet.GetHydraSymbolImage(i, j);	
					// Houses and knockers are flagged as bonus symbols in the base and free spin
					// lists, so both animate here.
					if (hydraSymbol.IsBonusSymbol())
					{
						hydraSymbol.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
						// Several bonus symbols play the trigger sample several times at the same
						// moment.
						assetMap_CHB.pSample_FeatureTrigger.Play();
					}
				}
			}
		}
		
		private void StartBatSpinSymbolAnim( float fTime) 
		{
			int i, j;
			HydraReelSet hydraReelSet = GetCurrentReelSet();
			HydraSlotReel hydraReel;
			HydraSymbol hydraSymbol;
			// The shared compositions are only read for their lengths here; overlays get clones,
			// so their playback stays separate.
			AnimatingAEComposition knockerLockComp = assetMap_CHB.ae_BatSplatSymbolAECompData;
			AnimatingAEComposition extraBatComp = assetMap_CHB.ae_ExtraBatDrawAECompData;
			//in milliseconds.
			float extraBatSpinAnimLength = 1000f * extraBatComp.GetEndFrame() / extraBatComp.GetFrameRate();
			// Length in ms is end frame ÷ frame rate × 1000. Example: 45 frames at 30 fps gives
			// 1500 ms.
			float knockerLockLength = 1000f * knockerLockComp.GetEndFrame() / knockerLockComp.GetFrameRate();
			bool isKnocker = false;
			
			// Cells are handled reel by reel, top to bottom, and each animation starts when the
			// previous one ends, so they play one after another.
			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReel = hydraReelSet.GetReel(i);
				for (j = 1; j < hydraReel.GetNumberOfVisibleRows() + 1; j++)
				{
					hydraSymbol = hydraReelSet.GetHydraSymbolImage(i, j);	
					
					// In set 2, symbol 0 is a lock and symbol 10 an extra bat spin; cells already
					// locked are skipped.
					if (hydraSymbol.GetIndex() == 0 || hydraSymbol.GetIndex() == 10)
					{
						if ( iLockedSymbols[i][j] == -1 )
						{
							// The name isKnocker is true for symbol 0, which takes the lock path
							// with the splat sound.
							isKnocker = hydraSymbol.GetIndex() == 0;
							if (!bInstaSpinsEnabled)
							{
								pSprite_SoundTimer.QueuePlaySound( fTime, isKnocker ? assetMap_CHB.pSample_BatSplat_SymbolSplat : GetBatDrawSample());
								// A clone of the lock or extra-bat composition is swapped into the
								// overlay at its start time, then faded in at the symbol's
								// position.
								pSprites_LockedSymbolsOverlay[i][j].QueueChangeAnimatingTilemap( fTime, (isKnocker) ? knockerLockComp.Clone() : extraBatComp.Clone());
								pSprites_LockedSymbolsOverlay[i][j].QueueStartAnimation( fTime );
								pSprites_LockedSymbolsOverlay[i][j].QueueFade( fTime, 0f, 1f, 0f );
								pSprites_LockedSymbolsOverlay[i][j].SetMidPosition(hydraSymbol.GetMidPosition());
								// The next cell's animation starts when this one ends.
								fTime += (isKnocker) ? knockerLockLength : extraBatSpinAnimLength;
							}
							//For knocker, we need to show a animation and lock the symbol for one more spin.
							if (isKnocker)
							{
								// A lock is counted even with InstaSpins, so counts and pays do
								// not depend on animations. Each cell locks once, which caps
								// iBatCount at 15.
								iLockedSymbols[i][j] = 1;
								iBatCount++;
							}
							//You can only lock knockers.
							else
							{
								// The extra-bat overlay is hidden again when its animation ends;
								// its cell is never locked and can trigger again on later spins.
								pSprites_LockedSymbolsOverlay[i][j].QueueFade( fTime, 1f, 0f, 0f );
								// Each extra-bat symbol adds one respin, which state 18 sees when
								// deciding whether to spin again.
								iBatSpinsRemaining++;
								
								string sRespinText = "Extra Bat Spin";
								SlotEventDispatcher.Broadcast(new SlotEventSetDashText(sRespinText));
							}
						}	
					}
				}
			}
			// A 1 ms dummy action after the last animation; AreAllAnimsDone stays false until the
			// whole sequence has played.
			pSprite_BatSplatAnimTimer.QueueDummyAction(fTime, 1f);
		}
		
		private PhantomSample GetBatDrawSample()
		{
			// Two or more symbol 10 on the set choose the "more bat spins" samples, fewer choose
			// "another bat spin".
			if (GetNumberOfSymbols(GetCurrentReelSetID(), 10, true) >= 2)
			{
				// The counter is raised before use and capped at 2, so calls use samples 1, 2, 2,
				// … until ResetExtraBatDrawInsesitycounters sets it back to 0.
				iMoreBatSpinsCounter++;
				if (iMoreBatSpinsCounter >= 2)
				{
					iMoreBatSpinsCounter = 2;
				}
				return assetMap_CHB.pSamples_MoreBatSpins[iMoreBatSpinsCounter];
			}
			else
			{
				iAnotherBatSpinCounter++;
				if (iAnotherBatSpinCounter >= 2)
				{
					iAnotherBatSpinCounter = 2;
				}
				return assetMap_CHB.pSamples_AnotherBatSpin[iAnotherBatSpinCounter];
			}
		}
		
		private int GetNumBatSplatTriggers( int iRowForReelOneWeb, int iRowForReelTwoWeb)
		{
			// Passes the web rows from GetRowForWebOnReel (-1 when none) to the math model.
			return (mathModel as CatsHatsBatsMathModel).GetNumBatSplatTriggers(iRowForReelOneWeb, iRowForReelTwoWeb);
		}

		private int GetNumberOfBonusSymbols( )
		{
			int numBonusSym = 0;
			// Adds the counts of all four bonus-capable symbols on the current set. In set 2 only
			// indices 0–10 exist, so 11 and 21 add nothing there.
			numBonusSym += GetNumberOfSymbols(GetCurrentReelSetID(), 10, true);
			numBonusSym += GetNumberOfSymbols(GetCurrentReelSetID(), 21, true);
			numBonusSym += GetNumberOfSymbols(GetCurrentReelSetID(), 0, true);
			numBonusSym += GetNumberOfSymbols(GetCurrentReelSetID(), 11, true);
			return numBonusSym;
		}
		
		private int GetCurrentReelSetID()
		{
			// The set's own ID, which matches its position in pListReelSets because of the order
			// InitReelSets uses.
			return GetCurrentReelSet().GetReelSetID();
		}
		
		private PhantomRect GetHelpSymbolCoordsForHelpPages(int index)
		{			
			// Help symbol i maps to rect 25 + i for i in 0–10.
			switch (index)
			{
				case 0:
					return cl_CHB.GetRect(25);
				case 1:
					return cl_CHB.GetRect(26);
				case 2:
					return cl_CHB.GetRect(27);
				case 3:
					return cl_CHB.GetRect(28);
				case 4:
					return cl_CHB.GetRect(29);
				case 5:
					return cl_CHB.GetRect(30);
				case 6:
					return cl_CHB.GetRect(31);
				case 7:
					return cl_CHB.GetRect(32);
				case 8:
					return cl_CHB.GetRect(33);
				case 9:
					return cl_CHB.GetRect(34);
				case 10:
					return cl_CHB.GetRect(35);
			}

			// Out-of-range indexes get a 1×1 rect at the origin.
			return new PhantomRect(0,0,1,1);
		}
		
		public PhantomRect GetClipRectForReel(int reelSetID, int iReelID)
		{		
			// Reel i maps to rect 3 + i; reelSetID is not used, so all three sets share these clip
			// rects.
			switch (iReelID)
			{
				case 0:
					return cl_CHB.GetRect(3);
				case 1:
					return cl_CHB.GetRect(4);
				case 2:
					return cl_CHB.GetRect(5);
				case 3:
					return cl_CHB.GetRect(6);
				case 4:
					return cl_CHB.GetRect(7);
			}

			// Reel indexes outside 0–4 get a 1×1 rect at the origin.
			return new PhantomRect(0,0,1,1);
		}
		
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_CHB.pSample_CHB_Intro;
		}
		
		private HydraReelSet GetCurrentReelSet()
		{
			// Free spins take priority, then bat splat, then the base game; most helpers use this
			// to pick the set they work on.
			if (!IsDoingFreeSpins)
			{
				if (bDoingBatSplat)
				{
					return pListReelSets.At(2);
				}
				else
				{
					return pListReelSets.At(0);					
				}

			}
			else
			{
				return pListReelSets.At(1);
			}
		}
		
		// overrides the base's default free spin transition graphics
		// In CatsHatsBats' case, we don't have any animations for bonus transitions
		// So we will reduce the bonus transition to 0 seconds
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}
		
		// overrides the base's default free spin transition graphics
		// In CatsHatsBats' case, we don't have any animations for bonus transitions
		// So we will reduce the bonus transition to 0 seconds
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}
		
		public override string GetBonusPaidText(long credits)
		{
			if(GetCurrentBonusID() == CatsHatsBatsBonusID.SCATTERPAY.Int())
			{
				// Example: a scatter paid in free spins at multiplier 4 reads "Scatter Paid at 4x:
				// " followed by the formatted amount.
				return "Scatter Paid" + (IsDoingFreeSpins ? " at " + iFreeSpinMultiplier + "x" : "")  + ": " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100L);
			}
			else if(GetCurrentBonusID() == CatsHatsBatsBonusID.BATSPLATSET.Int())
			{
				return "Bat Splat Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100L);
			}
			// defaults to what's in base.GetBonusPaidText()
			return base.GetBonusPaidText(credits);
		}
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Clearing this after each spin returns GetCurrentReelSet to the base set and turns
			// off the bat splat checks in reel-stop sounds and payout handling.
			bDoingBatSplat = false;
		}
		
		public override bool OkayToDoSkillStop()
		{
			// During bat splat play, a skill stop is allowed while set 2 is spinning and no stop
			// has been taken for this respin; HandleBatSpins clears the flag each respin.
			if (GetCurrentBonusID() == CatsHatsBatsBonusID.BATSPLATSET.Int() && AreBatSplatReelsSpinning() && !m_bDoingSkillStop)
			{
				return true;
			}
			else
			{
				return base.OkayToDoSkillStop();
			}
		}
	}
}
