/*
 * Runs a five-reel anyway-pays slot game with a base reel set and a free-spins reel set. The
 * spinning bar, wheel, wild placement, celebrations and reel geometry are handed to a
 * WinningFortunesAssetMap, and the pick'em round to a HydraPickemBonus. Framework overrides load
 * the asset maps first, then the math model, symbols, reel sets, sprites and the post-asset tables
 * that the later steps read. While a spin lands, HandleReelLandedEvent counts progressive and
 * bonus symbols reel by reel, and the pre-pay and post-pay queue overrides turn those counts into
 * bonus rounds. InitBonus and UpdateBonus switch on the bonus ID to play each round and call
 * CheckPayoutStatus when it finishes.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes
{
	using System;
	using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;
	using UnityEngine;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WishingYouFortunesSlotGame : HydraReelSlotGame
	{
		// MEMEBER VARIABLES
		#region MEMBER VARIABLES

		private bool bTriggeredPickem = true;
		/// <summary>
		/// Base-game symbols from CreateSymbols(true); the pay table of index 12 gives the pick'em
		/// guarantee amount.
		/// </summary>
		private HydraSymbol[] _pSymbols_Main;
		/// <summary>
		/// Free-spins symbols; the AE composition on index 0 (the wild) is replaced per scenario by
		/// SetWildAeCompOnMasterSymbolList.
		/// </summary>
		private HydraSymbol[] pSymbol_Free;

		private WishingYouFortunesAssetMap pAssetMap_Wishing;
		/// <summary>
		/// Shared hub for the feature logic: it receives both reel sets, the base asset map, the
		/// CheckPayoutStatus callback and the special symbol indices.
		/// </summary>
		private WinningFortunesAssetMap pAssetMap_Winning;
		private HydraBladeAssetMapHD pAssetMap_HydraBlade;

		/// <summary>
		/// Built in InitPickemBonus, reset in InitBonus, and updated and drawn every frame even
		/// outside its round.
		/// </summary>
		private HydraPickemBonus pPickemBonus;
		/// <summary>
		/// Holds the free-spin count chosen in the pick'em, which ConvertInitialNumberOFFS turns
		/// into the free-spins scenario.
		/// </summary>
		private WishingYouFortunesPickmMediaController MC_PickemMediaController;

		//Cheat Variables
		private int iCheatBarResultID;
		private int iCheatWheelID;
		private int iCheatWildPositionsID;

		/// <summary>
		/// Passed as the spinning bar's final stop in place of the math model's draw while
		/// bCheatBarResult is set.
		/// </summary>
		private int iCheatBarSymbol; //	0 = Baby  |  1 = Wild
		/// <summary>
		/// Total fish on the base reels when the pick'em triggered. It is only reset outside free
		/// spins, so it survives into free spins, where more than 3 selects the other red envelope
		/// table.
		/// </summary>
		private int iNumberOfTriggeringBonusSymbols;
		/// <summary>
		/// Running count of bonus symbols landed this spin. It also indexes the landing sprite to
		/// use for each new symbol.
		/// </summary>
		private int iNumberOfBonusSymbols;
		/// <summary>
		/// Progressive symbols (index 13) landed this spin; any nonzero count in the base game
		/// queues the spinning bar feature.
		/// </summary>
		private int iNumberOfProgSymbols;
		/// <summary>
		/// Wheel prize forced by the wheel cheat; used once in place of the math model's
		/// progressive prize.
		/// </summary>
		private int iCheatWheelPrize;
		private int iCheatNumberOfTimesWheelCycled;

		/// <summary>
		/// Spinning bar result for the current spin, either the cheat symbol or the math model's
		/// next horizontal reel stop.
		/// </summary>
		private int iFinalStop;
		private int iFinalWheelPrize;
		/// <summary>
		/// Drawn from the math model on every free spin and matched against
		/// iMultiplierFSScenarioMap to choose which multiplier font lights up.
		/// </summary>
		private int iWildMultiplierInFS;

		private bool bCheat_WildPositions;
		private bool bCheatBarResult;
		private bool bCheatBaby;
		private bool bCheatWheelResult;
		/// <summary>
		/// Set when free spins are queued and cleared on the first free spin, when the scenario's
		/// wild art is applied again.
		/// </summary>
		private bool bIsFirstFreeSpins;

		/// <summary>
		/// Click targets for the wild-position cheat, five reels by four rows, built from
		/// GetRectForSymbolPos.
		/// </summary>
		private PhantomRect[][] pCheat_SymbolRects;
		/// <summary>
		/// Replaced with an empty list after every spin's post-pay queue; when it is not empty it
		/// stands in for the math model's random wild positions.
		/// </summary>
		private List<SlotSymbolPosition> pCheat_WildSymbolPositions; // For cheats of wilds.

		//Storing off global data for Collectables based on game selection
		protected long i64BonusGuaranteeOffset;

		/// <summary>
		/// Base and free-spins frames are both drawn every frame; CalibrateReelSet shows one and
		/// hides the other through fade levels.
		/// </summary>
		PhantomSprite pSprite_ReelFrame;
		PhantomSprite pSprite_ReelFrameFS;

		/// <summary>
		/// Full-screen coloured box used to fade to black when free spins end.
		/// </summary>
		PhantomSprite pSprite_Transition;

		/// <summary>
		/// Retrigger animation whose layer 5 holds sprite_RetriggerFont, which shows the number of
		/// added spins.
		/// </summary>
		PhantomSprite sprite_RetriggerAE;
		PhantomSprite sprite_RetriggerFont;

		/// <summary>
		/// Multiplier selection screen; layer 8 holds the wild art and layers 5 to 7 the three
		/// multiplier labels.
		/// </summary>
		PhantomSprite sprite_MultiSelectScreen;
		PhantomSprite sprite_MultiSelectWild;
		PhantomSprite[] sprites_MultiSelectFonts;
		PhantomSprite[] sprites_MultiSelectFonts_Additive;

		/// <summary>
		/// The second argument given to the factory in InitBonusInformations matches the IDs that
		/// InitBonus and UpdateBonus switch on: 4 pick'em, 5 free spins, 6 outro, 7 red envelopes,
		/// 8 retrigger, 9 random wild multiplier, 10 transition out.
		/// </summary>
		private BonusInformation Bonus_Pickem;
		private BonusInformation Bonus_FreeSpins;
		private BonusInformation Bonus_FreeSpinsOutro;

		private BonusInformation bonusInfo_Retrigger;
		private BonusInformation bonusInfo_RedEnvelopePay;
		private BonusInformation bonusInfo_RandomWildMulti;
		private BonusInformation bonusInfo_TransOut;

		/*--------------------------------------------- Variables for Free Spins Moment ------------------------------------------------*/
		private PhantomColor[] colors_FSScenarioColors;
		/// <summary>
		/// Row = scenario from ConvertInitialNumberOFFS; the three columns are the multipliers
		/// shown on the selection screen, in order.
		/// </summary>
		private int[][] iMultiplierFSScenarioMap;
		/*------------------------------------------------------------------------------------------------------------------------------*/

		private PhantomSample[] pSamples_BonusTriggers = new PhantomSample[5];
		#endregion

		// Class Methods
		//*******************************************
		//  CHEATS
		//*******************************************
		protected override void InitCheatWindow()
		{
			// The base window has to exist before the free-spin cheat and custom buttons are added
			// to it.
			base.InitCheatWindow();

			int[][][] iReelstops = HydraUtil.CreateActiveReelStops(1, 5); // 1 scenario and 5 reels
			// One fixed stop per reel for the single free-spin cheat scenario.
			iReelstops[0][0][0] = 4;
			iReelstops[0][1][0] = 14;
			iReelstops[0][2][0] = 45;
			iReelstops[0][3][0] = 30;
			iReelstops[0][4][0] = 60;
			pCheatWindow.ActivateFreeSpinCheat(iReelstops);
			pCheatWindow.AddCustomCheat("Cheat Bar", CheatSpinBar, false);
			// Must come right after AddCustomCheat, because it returns the index of the button
			// added last.
			iCheatBarResultID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Cheat Wheel", CheatWheel, false);
			iCheatWheelID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Cheat Wild Positions", CheatWildPositions, false);
			iCheatWildPositionsID = pCheatWindow.GetLastCustomButtonIndex();
		}

		/// <summary>
		/// Toggles click-to-place mode. While it is on, UpdateGameOverlayLayer records clicked reel
		/// cells as forced wild positions.
		/// </summary>
		private void CheatWildPositions(ButtonEvent e)
		{
			//Look for clicks on the symbol rects
			//Reset on new spin
			bCheat_WildPositions = !bCheat_WildPositions;
			pCheatWindow.SetCheatTextColor(iCheatWildPositionsID, bCheat_WildPositions); //Changes the color to green. 
		}

		/// <summary>
		/// Each press flips between the Baby and Wild bar result and arms the bar cheat. It also
		/// forces the base reels to fixed stops.
		/// </summary>
		public void CheatSpinBar(ButtonEvent e)
		{
			// Consumed and cleared by AddPrePayBonusRoundsToQueue on the next spin that lands a
			// progressive symbol.
			bCheatBarResult = true;
			bCheatBaby = !bCheatBaby;

			iCheatBarSymbol = bCheatBaby ? 0 : 1;
			pCheatWindow.SetCheatText(iCheatBarResultID, bCheatBaby ? "Baby Symbol" : "Wild Symbol");

			int[][] Cheats_BaseGameStops = HydraUtil.CreateReelStops(5); // 5 reels
			Cheats_BaseGameStops[0][0] = 0; //hi
			Cheats_BaseGameStops[1][0] = 0; //lo
			Cheats_BaseGameStops[2][0] = 92; // Switch out the Middle Reel to Mystery Fish Bonus
			Cheats_BaseGameStops[3][0] = 0; //hbp
			Cheats_BaseGameStops[4][0] = 0; //lbp
			pListReelSets[0].CheatAllReels(Cheats_BaseGameStops); // Cycle both reels to this position.
			pListReelSets[0].SetReelsToCheat();                  // Ensures we can only cheat up to 3 and not continue
		}

		/// <summary>
		/// Each press arms the wheel cheat and steps through the prize list. The counter starts at
		/// 0, so the first press gives Grand and presses two to four give Major, Minor and Mini.
		/// The fifth press takes the counter to 5, which wraps to 0 and gives Mega.
		/// </summary>
		public void CheatWheel(ButtonEvent e)
		{
			bCheatWheelResult = true;
			iCheatNumberOfTimesWheelCycled++;

			if (iCheatNumberOfTimesWheelCycled > 4)
			{
				iCheatNumberOfTimesWheelCycled = 0;
			}

			iCheatWheelPrize = (mathModel as WishingYouFortunesMathModel).GetFinalProgressivePrize(); // Load the default cheat.
			switch (iCheatNumberOfTimesWheelCycled)
			{
				case 0:
					iCheatWheelPrize = 113636;
					pCheatWindow.SetCheatText(iCheatWheelID, "Mega");
					break;

				case 1:
					iCheatWheelPrize = 10101;
					pCheatWindow.SetCheatText(iCheatWheelID, "Grand");
					break;

				case 2:
					iCheatWheelPrize = 101;
					pCheatWindow.SetCheatText(iCheatWheelID, "Major");
					break;

				case 3:
					iCheatWheelPrize = 30;
					pCheatWindow.SetCheatText(iCheatWheelID, "Minor");
					break;

				// Only reached with a counter value of 4.
				default:
					iCheatWheelPrize = 21;
					pCheatWindow.SetCheatText(iCheatWheelID, "Mini");
					break;
			}
		}


		/*******************************************************
		 *  ASSET BUNDLES
		 * *****************************************************/
		#region Asset Bundles
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// Each bundle is looked up by name in the dictionary, so a missing bundle throws
			// KeyNotFoundException.
			pAssetMap_Wishing = new WishingYouFortunesAssetMap(pLoadedBundles["WishingYouFortunes.unity3d"], stageWidth, stageHeight);
			HydraBladeAssetMapHD pAssetMap_WinningBlade = new HydraBladeAssetMapHD(pLoadedBundles["HydraBladeHD.unity3d"], stageWidth, stageHeight);
			// The Winning map gets its own blade asset map built from the same bundle and is told
			// whether insta-spins are on.
			pAssetMap_Winning = new WinningFortunesAssetMap(pLoadedBundles["WinningFortunes.unity3d"], pAssetMap_WinningBlade, bInstaSpinsEnabled, stageWidth, stageHeight);
			pAssetMap_HydraBlade = new HydraBladeAssetMapHD(pLoadedBundles["HydraBladeHD.unity3d"], stageWidth, stageHeight);
			// Set the AssetMaps needed for other asset Maps.
			pAssetMap_Winning.HydraBaseAssetMap = assetMap_HydraBase;
			pAssetMap_Winning.pAssetMap_HydraBlade = pAssetMap_HydraBlade;
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Bonus infos come first. InitPickemBonus reads mathModel and copies
			// pSprite_Transition, so the math model and the sprites must already be set up.
			InitBonusInformations();
			InitWinningFortunes();
			InitPickemBonus();

			// The five blade trigger samples are copied so the landing code can index them by
			// bonus count.
			pSamples_BonusTriggers[0] = pAssetMap_Winning.pAssetMap_HydraBlade.pSamples_BladeBonusTrigs[0];
			pSamples_BonusTriggers[1] = pAssetMap_Winning.pAssetMap_HydraBlade.pSamples_BladeBonusTrigs[1];
			pSamples_BonusTriggers[2] = pAssetMap_Winning.pAssetMap_HydraBlade.pSamples_BladeBonusTrigs[2];
			pSamples_BonusTriggers[3] = pAssetMap_Winning.pAssetMap_HydraBlade.pSamples_BladeBonusTrigs[3];
			pSamples_BonusTriggers[4] = pAssetMap_Winning.pAssetMap_HydraBlade.pSamples_BladeBonusTrigs[4];

			//Multipliers in FS IS set in order of the scenario. Ex. Scenario 0 = 2x | 3x | 5x
			// Is never switched. Essentially used to convert color as well. WILL BE USED JUST TO MAP THE COLORS IN ORDER!
			iMultiplierFSScenarioMap = new int[5][];
			iMultiplierFSScenarioMap[0] = new int[] { 2, 3, 5 };
			iMultiplierFSScenarioMap[1] = new int[] { 3, 5, 8 };
			iMultiplierFSScenarioMap[2] = new int[] { 5, 8, 10 };
			iMultiplierFSScenarioMap[3] = new int[] { 8, 10, 15 };
			iMultiplierFSScenarioMap[4] = new int[] { 10, 15, 30 };

			// Fixed scenario colours, read by GetColorForFSScenario as the target tint of the
			// chosen multiplier label.
			colors_FSScenarioColors = new PhantomColor[5];
			colors_FSScenarioColors[0] = new PhantomColor(1.0f, 1.0f, 0.0f, 1.0f); // Yellow
			colors_FSScenarioColors[1] = new PhantomColor(0.0f, 182.0f / 255.0f, 1.0f, 1.0f); // Cyan
			colors_FSScenarioColors[2] = new PhantomColor(0.0f, 1.0f, 0.0f, 1.0f); // Green;
			colors_FSScenarioColors[3] = new PhantomColor(156.0f / 255.0f, 0.0f, 250.0f / 255.0f, 1.0f); // Purple
			colors_FSScenarioColors[4] = new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f); // Red;

			int[] iUnwildablesIDs = { 14, 0 };//Fish Scatter, wild
			// The Winning map reads these IDs for its wild placement.
			pAssetMap_Winning.iUnwildableIDs = iUnwildablesIDs;
		}

		/// <summary>
		/// Creates every BonusInformation this game queues, each with its own ID.
		/// </summary>
		void InitBonusInformations()
		{
			Bonus_FreeSpins = new BonusInformation();
			BonusInformationFactory.CreateGenericFreeSpinsInfo(Bonus_FreeSpins, 5, 0, 0);

			Bonus_Pickem = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(Bonus_Pickem, 4, 0, 0);

			Bonus_FreeSpinsOutro = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(Bonus_FreeSpinsOutro, 6, 0, 0);

			bonusInfo_Retrigger = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(bonusInfo_Retrigger, 8, 0, 0);

			bonusInfo_RedEnvelopePay = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(bonusInfo_RedEnvelopePay, 7, 0, 0);

			bonusInfo_RandomWildMulti = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(bonusInfo_RandomWildMulti, 9, 0, 0);

			bonusInfo_TransOut = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(bonusInfo_TransOut, 10, 0, 0);
		}

		/// <summary>
		/// Builds five pick'em buttons whose event IDs 0 to 4 match the rect index they came from,
		/// then wraps them in the pick'em bonus.
		/// </summary>
		void InitPickemBonus()
		{
			int iNumberOfButtons = 5;
			// Setup pick'em button array
			PhantomRect thisButtonRect;
			HydraPhantomButton newButton;
			HydraPhantomButtonPalette pickemButtons = new HydraPhantomButtonPalette();

			for (int i = 0; i < iNumberOfButtons; i++)
			{
				thisButtonRect = pAssetMap_Wishing.GetButtonRect(i);
				newButton = new HydraPhantomButton(thisButtonRect, thisButtonRect.Center());
				newButton.SetEventID(i);
				pickemButtons.AddButton(newButton);
			}

			MC_PickemMediaController = new WishingYouFortunesPickmMediaController(pAssetMap_Wishing, mathModel as WishingYouFortunesMathModel);
			// Copies the current reference, so pSprite_Transition has to be assigned before this
			// runs.
			MC_PickemMediaController.TranstionSprite = pSprite_Transition;
			// Lets the media controller switch the reels to the free-spins set from inside the
			// pick'em presentation.
			MC_PickemMediaController.SwitchToFreeSpins = CalibrateFreeSpins;
			pPickemBonus = new HydraPickemBonus(MC_PickemMediaController, pickemButtons);
		}

		/// <summary>
		/// Sets up the spinning bar, wheel and wild-placement features on the Winning map and tells
		/// it which symbol indices are special.
		/// </summary>
		public void InitWinningFortunes()
		{
			// The bar's strip comes from the math model's horizontal reel probabilities.
			pAssetMap_Winning.SetUpSpinningBarBonus((mathModel as WishingYouFortunesMathModel).GetHorizontalReelProbs());
			pAssetMap_Winning.SetupWheelFeature(bInstaSpinsEnabled);
			pAssetMap_Winning.pWheel.SetupDimmerSprite(assetMap_HydraBase.pTexture_coloredBox);
			pAssetMap_Winning.SetUpDictionaryForWildPlacement(12, pAssetMap_Wishing.pAeComp_SymbolBonusWildAECompData.Clone());
			// The asset map calls back into CheckPayoutStatus to end the rounds it runs.
			pAssetMap_Winning.CheckPayoutStatus = CheckPayoutStatus;
			// These indices match the special cases in CreateSymbols and
			// SetConditionsForBaseSymbols: 13 progressive, 16 special wild, 17 special bonus.
			pAssetMap_Winning.iIndexOfProgSymbol = 13;
			pAssetMap_Winning.iIndexOfSpecialWildSymbol = 16;
			pAssetMap_Winning.iIndexOfSpecialBonusSymbol = 17;
		}

		/*******************************************************
		 *  REEL SET
		 * *****************************************************/
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			m_iBetPerLine = CONFIG_defaultBetPerLine;

			// 50 is the payline count given to the reel sets; the total bet is worked out
			// separately as 88 times the bet per line in GetTotalBetAmount.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// Set 0 must be created before set 1, because the rest of the class reaches the reel sets
		/// as pListReelSets[0] and pListReelSets[1].
		/// </summary>
		protected override void InitReelSets()
		{
			//***Base-Easy Reel Model***
			InitReelSet(0, m_iBetPerLine, _pSymbols_Main, null, null, (mathModel as HydraPhantomMathModel).GetReelProbsForSet(0));

			//***Free Spins Reel Model***
			InitReelSet(1, m_iBetPerLine, pSymbol_Free, null, null, (mathModel as HydraPhantomMathModel).GetReelProbsForSet(1));
		}

		/// <summary>
		/// Builds an anyway-pays reel set with five reels clipped to the Winning map's rects, wires
		/// the landing and multiplier delegates, and registers it with the Winning map. The reel
		/// set ID selects base or free-spins geometry.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			bool bIsBaseSet = reelSetID == 0;

			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraReelSet pSet = new HydraAnywayPayReelSet(true);
			// The landing delegate chains the reel stops, so each reel stops the next one.
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(reelSetID);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pSet.SetUseConstantPaylineCycleRate(true);
			pSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

			// Five reels with the same symbol array and per-reel probabilities. Bounce is off and
			// the spin speed is fixed for every reel.
			for (int iReelNum = 0; iReelNum < 5; iReelNum++)
			{
				PhantomRect clipRect = pAssetMap_Winning.GetClipRectforReel(iReelNum, bIsBaseSet);
				HydraSlotReel thisReel = new HydraSlotReel(iReelNum, symbols, reelProbs[iReelNum], 4, clipRect, true);
				thisReel.SetUseDirectSymbolSizeOption(true);
				thisReel.SetReelStopSound(pAssetMap_Winning.pAssetMap_HydraBlade.pSample_ReelStop);
				thisReel.SetBounceEnabled(false);
				thisReel.SetStandardReelSpinSpeed(0.004f);
				//add reel to the reelset
				pSet.Add(thisReel);
			}
			pSet.AttachPaylineRenderer(SetUpPaylineRenderer(bIsBaseSet));
			pSet.SetIsAnywayPayGame(true, true);
			// Only the base set starts active, visible and broadcasting; CalibrateReelSet swaps
			// the two later.
			pSet.SetIsActive(bIsBaseSet ? true : false);
			pSet.SetIsVisible(bIsBaseSet ? true : false);
			pSet.SetDoBroadcastLineInfo(bIsBaseSet ? true : false);
			pSet.SetMathModel(mathModel as HydraPhantomMathModel);
			pSet.SetIsAnywayPayGame(true);
			pSet.Init();
			// The list position becomes the set's index for every later pListReelSets lookup.
			pListReelSets.Add(pSet);

			//ASSIGN TO DIFFERENT SET REFERENCES
			if (bIsBaseSet)
			{
				pAssetMap_Winning.pSet_Base = pSet;
			}
			else
			{
				pAssetMap_Winning.pSet_Free = pSet;
			}
		}

		/// <summary>
		/// Builds a renderer that scales up winning symbols. It uses half the payline cycle
		/// interval and takes its minimum scale and shadow texture from whichever set it serves.
		/// </summary>
		private HydraSymbolScalingPaylineRenderer SetUpPaylineRenderer(bool bIsBaseSet)
		{
			PhantomPoint fireOffset = new PhantomPoint(0.0048828125f, 0.0026041667f);

			HydraSymbolScalingPaylineRenderer thePaylineRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalScale, null, 1.15f, GetPaylineCycleInterval() * 0.5f, pAssetMap_Winning.CreateMinScaleForPaylineRenderer(bIsBaseSet, 5f), pAssetMap_Wishing.GetShadowTextureForPaylinerenderer(bIsBaseSet), null, null, fireOffset);
			thePaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			return thePaylineRenderer;
		}

		/// <summary>
		/// Scale callback for the payline renderer: returns the scale that a newly constructed
		/// PhantomSprite reports.
		/// </summary>
		float GetGlobalScale()
		{
			PhantomSprite pSprite = new PhantomSprite();
			return pSprite.GetScale();
		}

		/*******************************************************
		 *  SPRITES
		 * *****************************************************/

		/// Init other sprites used by this game.
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			InitBaseGameSprites();
			InitFreeSpinsSprites();

			// The cheat list and click grid are built here so the wild cheat can be used from the
			// first spin.
			pCheat_WildSymbolPositions = new List<SlotSymbolPosition>();
			pCheat_SymbolRects = new PhantomRect[5][];

			for (int iReel = 0; iReel < pCheat_SymbolRects.Length; iReel++)
			{
				pCheat_SymbolRects[iReel] = new PhantomRect[4];
				for (int iRow = 0; iRow < pCheat_SymbolRects[iReel].Length; iRow++)
				{
					pCheat_SymbolRects[iReel][iRow] = GetRectForSymbolPos(iReel, iRow);
				}
			}
		}

		/// <summary>
		/// Builds the click rect for one cell in the base-game layout. The x value comes from the
		/// reel's clip rect, the width from coord rect 7, and the height is 0.4 of that rect's
		/// height. The rows stack upward from two cell heights below the reel centre: with h = 0.4
		/// × 0.25 = 0.1, row 0 starts at centre − 0.2 and row 3 at centre + 0.1.
		/// </summary>
		private PhantomRect GetRectForSymbolPos(int reelID, int rowID)
		{
			PhantomRect symbolRect = pAssetMap_Wishing.pCoordLoader_WishingYouFortunes.GetRect(7); //imply the height and width.
			PhantomRect ReelRect = pAssetMap_Winning.GetClipRectforReel(reelID, true); // Imply the x coord
			//createRect
			return new PhantomRect(0f, 0f, 0f, 0f)
			{
				x = ReelRect.x,
				y = ReelRect.Center().y - (symbolRect.h * 0.4f) * 2f + (symbolRect.h * 0.4f) * rowID,
				w = symbolRect.w,
				h = symbolRect.h * 0.4f
			};
		}

		void InitFreeSpinsSprites()
		{
			pSprite_ReelFrameFS = pAssetMap_Wishing.pSprite_FSReelFrame;
			// Centred on Winning coord rect 8, which is the free-spins reel area.
			pSprite_ReelFrameFS.SetMidPosition(pAssetMap_Winning.pCoordLoader_WinningFortunes.GetRect(8).Center());
			spriteFreeSpinReelPlate = pAssetMap_Wishing.pSprite_FSReelPlate;

			pSprite_Transition = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, pAssetMap_Wishing.GetCenterScreen(), 0.0f);
			// Scaled up from the coloured box so the fade covers the whole screen.
			pSprite_Transition.SetScale(100.0f);

			sprite_RetriggerAE = pAssetMap_Wishing.pSprite_Retrigger;
			// Starts empty; InitBonus sets the spin count as text just before the retrigger plays.
			sprite_RetriggerFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Wishing.pFont_RetriggerFont, new PhantomPoint(0.5f, 0.5f), 1.0f, string.Empty, 1.0f);
			// Layer 5 of the retrigger animation is replaced by the font sprite so the number
			// moves with the animation.
			sprite_RetriggerAE.GetAEComp().ReplaceLayerWithPhantomSprite(5, sprite_RetriggerFont, false);

			sprite_MultiSelectScreen = pAssetMap_Wishing.pSprite_AllLinePayInfoText;
			// Hidden until the random wild multiplier round fades it in.
			sprite_MultiSelectScreen.SetFadeLevel(0);
			sprite_MultiSelectWild = new PhantomSprite();
			// Placeholder labels; SetupMultiplierSelectAEComp replaces them with the scenario's
			// multipliers before each showing.
			sprites_MultiSelectFonts = new PhantomSprite[3];
			sprites_MultiSelectFonts[0] = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Wishing.pFont_AllLinePayMultiFont, new PhantomPoint(0.5f, 0.5f), 1.0f, "1", 1.0f);
			sprites_MultiSelectFonts[1] = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Wishing.pFont_AllLinePayMultiFont, new PhantomPoint(0.5f, 0.5f), 1.0f, "2", 1.0f);
			sprites_MultiSelectFonts[2] = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Wishing.pFont_AllLinePayMultiFont, new PhantomPoint(0.5f, 0.5f), 1.0f, "3", 1.0f);
			// The wild sprite object stays in layer 8 for good, so loading new content into it
			// later changes what the layer shows.
			sprite_MultiSelectScreen.GetAEComp().ReplaceLayerWithPhantomSprite(8, sprite_MultiSelectWild, false);
			sprite_MultiSelectScreen.GetAEComp().ReplaceLayerWithPhantomSprite(5, sprites_MultiSelectFonts[0], false);
			sprite_MultiSelectScreen.GetAEComp().ReplaceLayerWithPhantomSprite(6, sprites_MultiSelectFonts[1], false);
			sprite_MultiSelectScreen.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprites_MultiSelectFonts[2], false);
		}

		void InitBaseGameSprites()
		{
			spriteReelPlate = pAssetMap_Wishing.pSprite_ReelPlate;
			pSprite_ReelFrame = pAssetMap_Wishing.pSprite_ReelFrame;
			// Centred on Winning coord rect 1, the base reel area.
			pSprite_ReelFrame.SetMidPosition(pAssetMap_Winning.pCoordLoader_WinningFortunes.GetRect(1).Center());
		}
		#endregion
		/*******************************************************
		 *  CELEBRATIONS
		 * *****************************************************/
		public override void InitCelebrations()
		{
			// The Winning map builds the celebration manager; ShowAsCash controls how amounts are
			// formatted.
			pSlotCelebrationManager = pAssetMap_Winning.CreateAndSetupCelebrations(ShowAsCash, true); //Use the celebrations in the Winning Fortunes Parent set.
		}

		/*******************************************************
		 *  SYMBOLS
		 * *****************************************************/
		protected override void InitSymbolLists()
		{
			// The two sets differ in art and in which special symbols get behaviours.
			_pSymbols_Main = CreateSymbols(true);
			pSymbol_Free = CreateSymbols(false);
		}

		/// <summary>
		/// Builds one HydraSymbol per static tile in the chosen map and sizes them all from one
		/// coord rect (7 for base, 14 for free spins). Index 16 takes the Winning wild tile map in
		/// place of its own tile. Pays come from the math model for indices below 16, and indices
		/// 16 and up get a zero pay table of three entries.
		/// </summary>
		private HydraSymbol[] CreateSymbols(bool bIsBaseGame)
		{
			int iIndexOfTileRect = bIsBaseGame ? 7 : 14;
			AnimatingTileMap[] pSymbolMapToUse = bIsBaseGame ? pAssetMap_Wishing.pAnimTileMap_MainStaticSymbols : pAssetMap_Wishing.pAnimTileMap_FreeStaticSymbols; //For wilds,
																																			  // the base game mapping is independent to use the base game paytable mapping to access the
																																			  // value of the icons.
			PhantomRect rSymbol = pAssetMap_Winning.pCoordLoader_WinningFortunes.GetRect(iIndexOfTileRect);
			float symbolWidth = rSymbol.w;
			float symbolHeight = rSymbol.h;
			int numSymbols = pSymbolMapToUse.Length;
			HydraSymbol newSym = null;
			HydraSymbol[] pSymbols = new HydraSymbol[numSymbols];

			for (int symbolIndex = 0; symbolIndex < pSymbols.Length; symbolIndex++)
			{
				if (symbolIndex == 16) //Scaled Up version of Special wild
				{
					newSym = new HydraSymbol(symbolIndex, pAssetMap_Winning.pAnimTileMap_WildSymbol, symbolWidth, symbolHeight);
				}
				else
				{
					newSym = new HydraSymbol(symbolIndex, pSymbolMapToUse[symbolIndex], symbolWidth, symbolHeight);
				}
				//Set Up Global conditions for all symbols.
				newSym.SetRenderBehavior(false, true);
				// Every symbol starts non-wild; SetConditionsForBaseSymbols then sets the
				// exceptions.
				newSym.SetWildBehavior(false, true);

				// The math model's pay table covers only indices 0 to 15.
				if (symbolIndex < 16)
				{
					newSym.SetSymbolPay((mathModel as WishingYouFortunesMathModel).GetHydraSymbolPays(symbolIndex)); // Retrieve the paytable frm the math model.
				}
				else
				{
					newSym.SetSymbolPay(new int[3]); // 0 Pays for all Special Wild and Bonus Symbols.
				}

				pSymbols[symbolIndex] = newSym;
			}

			//Set expetions for symbols.
			SetConditionsForBaseSymbols(bIsBaseGame, pSymbols);
			return pSymbols;
		}

		/// <summary>
		/// Applies the special behaviours to either symbol array. Index 0 is the wild and 12 the
		/// scatter bonus, in both sets. Indices 13, 16 and 17 become special only in the base game.
		/// </summary>
		void SetConditionsForBaseSymbols(bool bIsBaseGame, HydraSymbol[] pSymbols)
		{
			//Regular Wild
			AnimatingAEComposition pWildAEComp = pAssetMap_Wishing.pAeComp_SymbolWildAECompData;
			pWildAEComp.SetRelativeClipRect(true);
			pWildAEComp.CreateRelativeClipRect(pAssetMap_Wishing.pCoordLoader_WishingYouFortunes.GetRect(12));

			// The free-spins wild gets its art later from SetWildAeCompOnMasterSymbolList, once
			// the scenario is known.
			if (bIsBaseGame)
			{
				pSymbols[0].SetAECompAsSymbolAnimation(pWildAEComp);
			}

			pSymbols[0].SetWildBehavior(true, true);

			//Fish Bonus
			pSymbols[12].SetAECompAsSymbolAnimation(pAssetMap_Wishing.pAeComp_SymbolFSBonusAECompData);
			pSymbols[12].SetIsBonusSymbol(true);
			pSymbols[12].SetIsScatterSymbol(true);
			// The scatter only counts on adjacent reels, the same rule the landing and retrigger
			// code apply by hand.
			pSymbols[12].SetScattersMustBeAdjacentBehavior(true);
			pSymbols[12].SetRenderBehavior(true, true);
			pSymbols[12].SetWildBehavior(false, false);

			if (bIsBaseGame) //Prog & Other wild symbol types should not exists in FS Scenario.
			{
				//Prog Bonus
				pSymbols[13].SetAECompAsSymbolAnimation(pAssetMap_Winning.pAeComp_SymbolProgressiveBonus);
				pSymbols[13].SetRenderBehavior(true, true);
				pSymbols[13].SetWildBehavior(true, true);

				//Special Bonus Wild
				pWildAEComp = pAssetMap_Wishing.pAeComp_SymbolBonusWildAECompData.Clone();
				// Playback from the end frame to the end frame holds the cloned animation on its
				// last frame.
				pWildAEComp.SetPlaybackInfo(pWildAEComp.GetEndFrame(), pWildAEComp.GetEndFrame(), 16.0f, false, 0f, 0, 0);
				pSymbols[17].SetAECompAsSymbolAnimation(pWildAEComp);
				pSymbols[17].SetIsBonusSymbol(true);
				pSymbols[17].SetRenderBehavior(true, true);
				pSymbols[17].SetWildBehavior(true, true);

				//Scaled Up Regular Wild
				pWildAEComp = pAssetMap_Winning.pAeComp_WildScaleUp.Clone();
				pWildAEComp.SetPlaybackInfo(pWildAEComp.GetEndFrame(), pWildAEComp.GetEndFrame(), 16.0f, false, 0f, 0, 0);
				// Symbol 16 already has its tile map from CreateSymbols; here it only becomes
				// wild.
				pSymbols[16].SetWildBehavior(true, true);
			}
		}

		/*******************************************************
		 *  MATH MODEL
		 * *****************************************************/
		public override void InitMathModel()
		{
			// The same five prize values the wheel cheat cycles through, handed to the Winning map
			// for its progressive display.
			int[] Prize = new int[] {
				113636,
				10101,
				101,
				30,
				21
			};

			base.InitMathModel();
			mathModel = new WishingYouFortunesMathModel();
			// The math loader comes from the Wishing asset map, so InitAssetBundles must have run
			// first.
			mathModel.SetMathLoader(pAssetMap_Wishing.pMathLoader_WishingYouFortunes);
			mathModel.InitMathVars();

			// Prizes are scaled by the current total bet and bet per line; SetBetPerLine refreshes
			// the displayed text when the bet changes.
			pAssetMap_Winning.SetProgressivePrizes(Prize, GetTotalBetAmount(true), m_iBetPerLine);
		}

		/// <summary>
		/// Base Coords differ, where the reelFrame of the base is the overlay of this parent set.
		/// </summary>
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			// Slot 0 of the base coords is replaced with the Winning map's reel plate rect.
			pList_HydraBaseCoords.ReplaceAt(0, pAssetMap_Winning.GetReelPlateRect());
		}

		/*******************************************************
		 *  PHANTOM RENDERING LAYERS
		 * *****************************************************/

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			// Ticked every frame, not only during its bonus round.
			pPickemBonus.Update();
			// On each mouse release while the wild cheat is on, every cell rect is tested against
			// the click.
			if (bCheat_WildPositions && PhantomUtil.IsMouseButtonUp())
			{
				PhantomPoint pClickPoint = PhantomUtil.GetCurrentMouseCoord();

				for (int iReel = 0; iReel < pCheat_SymbolRects.Length; iReel++)
				{
					for (int iRow = 0; iRow < pCheat_SymbolRects[iReel].Length; iRow++)
					{
						if (pCheat_SymbolRects[iReel][iRow].Contains(pClickPoint))
						{
							PhantomLog.Debug("Reel: " + iReel + " and Row: " + (iRow + 1).ToString() + " were clicked.");
							bool bFound = false;
							foreach (var position in pCheat_WildSymbolPositions)
							{
								if (position.reel == iReel && position.row == iRow)
								{
									bFound = true;
									break;
								}
							}

							if (!bFound)
							{
								// The row is stored 1-based because the reel code addresses
								// visible rows from 1.
								pCheat_WildSymbolPositions.Add(new SlotSymbolPosition(iReel, iRow + 1));
							}
						}
					}
				}
			}

			// Sprites driven by queued actions are updated here so their timelines run even
			// outside bonus rounds.
			pSprite_Transition.Update();
			sprite_RetriggerAE.Update();
			sprite_MultiSelectScreen.Update();
		}

		public override void RenderSymbolsLayer()
		{
			base.RenderSymbolsLayer();

			if (!IsDoingFreeSpins)
			{
				// The Winning map's pre-symbol layer is only drawn in the base game and is left
				// out while the paycharts are showing.
				pAssetMap_Winning.RenderPreSymbolLayer(m_eRenderState != RenderStates.SHOWING_PAYCHARTS);
			}

			//Render the bonus landing sprites in the symbols render layer.... so that they do not show above the overlaying instances symbols.
			for (int iSet = 0; iSet < 2; iSet++)
			{
				for (int iReel = 0; iReel < pAssetMap_Wishing.pSprites_BonusSymbolLanding[iSet].Length; iReel++)
				{
					pAssetMap_Wishing.pSprites_BonusSymbolLanding[iSet][iReel].Update();
					pAssetMap_Wishing.pSprites_BonusSymbolLanding[iSet][iReel].Draw();
				}
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			// The Winning map draws its symbol-level overlays above the reels.
			pAssetMap_Winning.UpdateAndDrawSymbolOverlayLayer();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Drawn in this order, so the transition box, retrigger and multiplier screen come
			// after the pick'em.
			pAssetMap_Winning.UpdateAndDrawTranstion();
			pSlotCelebrationManager.DrawWinMeterCelebrations();
			pPickemBonus.Draw();
			pSprite_Transition.Draw();
			sprite_RetriggerAE.Draw();
			sprite_MultiSelectScreen.Draw();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			pAssetMap_Winning.RenderReelPlateLayer();
			// Both frames are drawn every frame; which one shows depends on the fade levels set by
			// CalibrateReelSet.
			pSprite_ReelFrame.Update();
			pSprite_ReelFrame.Draw();

			pSprite_ReelFrameFS.Update();
			pSprite_ReelFrameFS.Draw();
		}

		/*******************************************************
		 *  Game calibration & Stops
		 * *****************************************************/

		public override void CalibrateFreeSpins()
		{
			// Also reached through the pick'em media controller's SwitchToFreeSpins callback.
			base.CalibrateFreeSpins();
			CalibrateReelSet(true);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			CalibrateReelSet(false);
		}

		/// <summary>
		/// Shows one reel set and frame and hides the other. Entering free spins also randomizes
		/// the free-spins reels.
		/// </summary>
		private void CalibrateReelSet(bool bEnteringFreeSpins)
		{
			HydraReelSet pBase = pListReelSets[0];
			HydraReelSet pFree = pListReelSets[1];

			pBase.SetIsActive(!bEnteringFreeSpins);
			pBase.SetIsVisible(!bEnteringFreeSpins);
			pBase.SetDoBroadcastLineInfo(!bEnteringFreeSpins);

			if (bEnteringFreeSpins)
			{
				pSprite_ReelFrame.SetFadeLevel(0.0f);
				pSprite_ReelFrameFS.SetFadeLevel(1.0f);
				// Fills the free-spins reels with random symbols as they are revealed.
				pFree.RandomizeReels();
			}
			else
			{
				pSprite_ReelFrame.SetFadeLevel(1.0f);
				pSprite_ReelFrameFS.SetFadeLevel(0.0f);
			}

			pFree.SetIsActive(bEnteringFreeSpins);
			pFree.SetIsVisible(bEnteringFreeSpins);
			pFree.SetDoBroadcastLineInfo(bEnteringFreeSpins);
		}

		/// <summary>
		/// Called as each reel finishes. It adds that reel's progressive symbols to the running
		/// count, plays bonus landing effects, and stops the next reel with a delay of 150, so the
		/// reels come to rest one after another from reel 0 to reel 4.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			// "Reel landed" in this context means: done rolling, bouncing, calibrated, etc..
			// The order in which this event is called cannot be depended upon.
			int iNumReels = 5;
			int iReelID = reelID + 1;
			iNumberOfProgSymbols += pAssetMap_Winning.GetNumberOfSymbolsLanded(reelID, 13);
			PlayBonusLandingAnimationAndSound(reelID);

			// Reel 4 is the last reel, so there is nothing left to stop after it.
			if (reelID < (iNumReels - 1))
			{
				// Start next reel spinning down
				pListReelSets[reelSetID].StopReel(iReelID, 150f);
			}
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			// Hides the bonus landing sprites once the spin is over.
			ResetBonusHit();
		}

		/// <summary>
		/// Bonus effects count only for consecutive fish from reel 0. The count reaches reelID + 1
		/// only if every reel so far added exactly one. Example: fish on reels 0, 1 and 2 give a
		/// count of 3 at reel 2, which plays trigger sample 2 and flags the pick'em. With no fish
		/// on reel 1, the count at reel 2 is 2, not 3, and nothing plays. Two fish on one reel push
		/// the count past reelID + 1, so the check fails for that reel.
		/// </summary>
		private void PlayBonusLandingAnimationAndSound(int reelID)
		{
			HydraReelSet pSet = IsDoingFreeSpins ? pListReelSets[1] : pListReelSets[0];
			GetNumberOfBonusSymbolsAndAnimateSymbols(reelID, pSet);

			if (iNumberOfBonusSymbols > 0 && reelID == iNumberOfBonusSymbols - 1) //Since the bonus symbol would only have landed on the current reel, assign the current reel as the bonus id.
			{
				pSamples_BonusTriggers[iNumberOfBonusSymbols - 1].Play();
				if (iNumberOfBonusSymbols >= 3)
				{
					bTriggeredPickem = true;
				}
			}

			// The bells wait for the last reel so they follow the per-reel trigger sounds.
			if (bTriggeredPickem && reelID == 4)
			{ //Play ring only after the interum gold bars.
				pAssetMap_Winning.pAssetMap_HydraBlade.pSample_Bells.Play();
			}
		}

		/// <summary>
		/// Counts the bonus symbols in rows 1 to the number of visible rows. Each new one takes the
		/// next landing sprite of its reel set, and that sprite only animates when the symbol
		/// extends the consecutive run and skill stop is off.
		/// </summary>
		private void GetNumberOfBonusSymbolsAndAnimateSymbols(int reelID, HydraReelSet pSet)
		{
			int iReelSetID = pSet.GetReelSetID();

			for (int rowID = 1; rowID < (pSet.GetNumberOfVisibleRowsForReel(reelID) + 1); rowID++)
			{
				HydraSymbol thisSymbol = pSet.GetReel(reelID).GetReelSymbol(rowID);

				if (thisSymbol.IsBonusSymbol())
				{
					// The sprite is chosen before the increment, so the nth bonus symbol of the
					// spin uses sprite n − 1.
					PhantomSprite pSprite = pAssetMap_Wishing.pSprites_BonusSymbolLanding[iReelSetID][iNumberOfBonusSymbols];
					iNumberOfBonusSymbols++;

					if (iNumberOfBonusSymbols > 0 && reelID == iNumberOfBonusSymbols - 1 && !m_bDoingSkillStop) //Since it is not NOT counted for the current reel, Reel - 1
					{ //Only animate the bonus if it is the last fish symbol, skill stopping is OFF.
						pSprite.SetFadeLevel(1.0f);
						pSprite.SetMidPosition(pSet.GetReel(reelID).GetSymbolMidPosition(rowID));
						pSprite.StartAnimation();
					}
				}
			}
		}

		/*******************************************************
		 *  SOUNDS
		 * *****************************************************/
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// The given fade time is ignored; the intro is faded out over 500.
			FadeOutIntro(500.0f);
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
		}

		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap_Wishing.pSample_WishingYouIntro;
		}
		/*******************************************************
		 *  BONUS
		 * *****************************************************/
		#region BONUS RELATED OVERRIDES

		protected override void ResetSpinBasedVariables()
		{
			// Runs before each spin: clears the Winning feature state, the spin counters, the
			// pick'em flag and the landing sprites.
			base.ResetSpinBasedVariables();
			pAssetMap_Winning.ResetWinningFortunesSpinBasedVariables();
			iNumberOfProgSymbols = 0;
			iNumberOfBonusSymbols = 0;
			bTriggeredPickem = false;
			ResetBonusHit();

			// Reset only in the base game, so the pick'em trigger count is still there for the red
			// envelope pay during free spins.
			if (!IsDoingFreeSpins)
			{
				iNumberOfTriggeringBonusSymbols = 0;
			}

			// The first free spin is the first point at which the scenario art is applied again to
			// the free-spins wild.
			if (IsDoingFreeSpins && bIsFirstFreeSpins)
			{
				bIsFirstFreeSpins = false;
				SetWildAeCompOnMasterSymbolList(false);
			}
		}

		/// <summary>
		/// Swaps the free-spins wild's animation for the tiger art of the current scenario. It
		/// clears the symbol's pool, refills it with eight clones drawn once with the new art, and
		/// marks every wild already on the free-spins reels dirty so they pick up the change.
		/// </summary>
		void SetWildAeCompOnMasterSymbolList(bool bShouldResetSymbol)
		{
			HydraSymbol pWild;
			HydraReelSet pSet = pListReelSets[1];

			pWild = pSymbol_Free[0];
			pWild.EmptyPool();
			pWild.ClearListOfAECompsAsSymbolsAnimations();
			pWild.SetAECompAsSymbolAnimation(pAssetMap_Wishing.GetTigerAEForFSScenario(ConvertInitialNumberOFFS()));

			// Each clone is drawn once with the new animation, then released back into the wild's
			// pool.
			for (int i = 0; i < 8; i++)
			{
				HydraSymbol pNewWild = pSymbol_Free[0].Clone(true);
				pNewWild.Draw(new RenderTransform());
				pNewWild.ReleaseToPool();
			}

			//Set all wilds to dirty
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				HydraSlotReel pReel = pSet.GetReel(iReel);

				for (int symbol = 0; symbol < pReel.slotSymbols.Length; symbol++)
				{
					if (pReel.slotSymbols[symbol].GetIndex() == 0)
					{
						pReel.slotSymbols[symbol].SetSymbolAsDirty();
					}
				}
			}
		}

		private void ResetBonusHit()
		{
			for (int iSet = 0; iSet < 2; iSet++)
			{
				// Fades out every landing sprite of both reel sets.
				for (int iReel = 0; iReel < pAssetMap_Wishing.pSprites_BonusSymbolLanding[iSet].Length; iReel++)
				{
					pAssetMap_Wishing.pSprites_BonusSymbolLanding[iSet][iReel].SetFadeLevel(0.0f);
				}
			}
		}

		/// <summary>
		/// Queues rounds that play before the spin pays. In the base game, any landed progressive
		/// symbol queues the spinning bar feature with its bar stop, wheel prize and wild
		/// positions, each taken from a cheat when one is armed. In free spins it queues a
		/// retrigger, the red envelope pay and the random wild multiplier when their conditions
		/// hold.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			bool bAddedRandomWild = false;
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if (!IsDoingFreeSpins && iNumberOfProgSymbols > 0)
			{
				// An armed bar cheat replaces the math model's horizontal reel stop for this one
				// spin, then clears itself.
				iFinalStop = bCheatBarResult ? iCheatBarSymbol : (mathModel as WishingYouFortunesMathModel).GetNextHorizontalReelStop();

				if (bCheatBarResult)
				{
					bCheatBarResult = !bCheatBarResult;
				}

				if (bCheatWheelResult)
				{
					bCheatWheelResult = !bCheatWheelResult;
					iFinalWheelPrize = iCheatWheelPrize;
				}
				else
				{
					iFinalWheelPrize = (mathModel as WishingYouFortunesMathModel).GetFinalProgressivePrize();
				}

				// Forced cheat positions win over the math model's random wild positions; 13 is
				// the progressive symbol ID.
				pAssetMap_Winning.AddSpinningBarBonusToQueue(AddBonusToQueue, theQueue, iFinalStop, pCheat_WildSymbolPositions.Count > 0 ? pCheat_WildSymbolPositions : (mathModel as WishingYouFortunesMathModel).GetRandomWildPositions(false), 13, iFinalWheelPrize); //Scatter symbol ID
			}
			else if (IsDoingFreeSpins)
			{
				if (RetriggeredFreeSpins())
				{
					theQueue.Add(bonusInfo_Retrigger);
					// A retrigger adds the same number of spins the pick'em awarded.
					AdjustNumberOfFreeSpins(MC_PickemMediaController.NumberOfFreeSpins, true);
				}

				if (CanTriggerRedEnvelopePay())
				{
					theQueue.Add(bonusInfo_RedEnvelopePay);
				}

				WinningLineInfo thisLineInfo;
				PhantomArrayList<WinningLineInfo> pLinesInfo = pListReelSets[1].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
				// Drawn on every free spin, before it is known whether any wild is in a winning
				// line.
				iWildMultiplierInFS = (mathModel as WishingYouFortunesMathModel).GetWildMultiplier(ConvertInitialNumberOFFS());

				// Searches the dummy paylines for a wild (index 0) among the winning symbols. The
				// flag stops both loops at the first one, so the multiplier round is queued at
				// most once per spin.
				for (int iLine = 0; !bAddedRandomWild && iLine < pLinesInfo.Size(); iLine++)
				{
					thisLineInfo = pLinesInfo.At(iLine);

					for (int iSymbIndex = 0; !bAddedRandomWild && iSymbIndex < thisLineInfo.winningSymbolCount; iSymbIndex++)
					{
						if (thisLineInfo.GetSymbolsInPayline().At(iSymbIndex).GetIndex() == 0)
						{
							theQueue.Add(bonusInfo_RandomWildMulti);
							bAddedRandomWild = true;

							//Since the queue is much faster than the actual display punch in the multiplier before the queue can reach it.
							for (int iReel = 0; iReel < 5; iReel++)
							{
								for (int iRow = 1; iRow < 5; iRow++)
								{
									if (pListReelSets[1].GetReel(iReel).slotSymbols[iRow].GetIndex() == 0)
									{
										pListReelSets[1].GetReel(iReel).slotSymbols[iRow].SetPaylineMultiplierBehavior(iWildMultiplierInFS, false);
										pListReelSets[1].GetReel(iReel).slotSymbols[iRow].SetSymbolAsDirty();
									}
								}
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// True only when reel 0 and reel 4 of the free-spins set each hold exactly one red
		/// envelope (index 5). Two on either reel, or none, gives false.
		/// </summary>
		private bool CanTriggerRedEnvelopePay()
		{
			bool bTriggeredREPay = false;

			if (pListReelSets[1].GetReel(0).GetSymbolCountOnReel(5, true) == 1 && pListReelSets[1].GetReel(4).GetSymbolCountOnReel(5, true) == 1)
			{
				bTriggeredREPay = true;
			}

			return bTriggeredREPay;
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// The wild-position cheat is cleared here, so it lasts for exactly one spin.
			pCheat_WildSymbolPositions = new List<SlotSymbolPosition>(); // Reset the cheat here. at the end of all operations.

			// The pick'em is queued only from the base game. The free-spins transition-out is
			// queued only after the last spin, when that spin did not retrigger.
			if (!IsDoingFreeSpins && bTriggeredPickem)
			{
				// Counts every fish on the base reels, not only the consecutive ones that
				// triggered.
				iNumberOfTriggeringBonusSymbols = GetCountOfBonusSymbols();

				// Setup guaranteed pay offset
				long i64BonusGuaranteeAmount = _pSymbols_Main[12].GetSymbolPay(iNumberOfTriggeringBonusSymbols) * GetTotalBetAmount(false);
				SetBonusGuaranteeOffset(i64BonusGuaranteeAmount);
				AddPickemToBonusQueue(theQueue);
			}
			else if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !RetriggeredFreeSpins())
			{
				theQueue.Add(bonusInfo_TransOut);
			}
		}

		/// <summary>
		/// Zero duration: the exit from free spins is played by the transition-out round.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		protected void SetBonusGuaranteeOffset(long winnings)
		{
			i64BonusGuaranteeOffset = winnings;
		}

		/// <summary>
		/// Counts consecutive reels from reel 0 on the free-spins set that hold a fish (12) or a
		/// bonus wild (17); three or more means a retrigger. Fish on reels 0, 1 and 2 give a count
		/// of 3 and return true. If reel 1 is empty, the count stays at 1.
		/// </summary>
		public bool RetriggeredFreeSpins()
		{
			int iCount = 0;

			for (int reelID = 0; reelID < pListReelSets[1].GetNumberOfReels(); reelID++)
			{
				// A reel counts only while every earlier reel held a fish or bonus wild. Each
				// reel increments the count at most once, however many it holds.
				if (reelID == iCount)
				{
					HydraSlotReel Reel = pListReelSets[1].GetReel(reelID);

					for (int row = 1; row <= Reel.GetNumberOfVisibleRows(); row++)
					{
						if (Reel.slotSymbols[row].GetIndex() == 12 || Reel.slotSymbols[row].GetIndex() == 17)
						{ // 12 Free Spins & Bonus symbols can be placed anywhere // Blue Fish too
							iCount++;
							break;
						}
					}
				}
			}

			return iCount >= 3;
		}

		/// <summary>
		/// The bonus symbols are recorded as a winning line on the free-spins bonus info before the
		/// pick'em round is queued.
		/// </summary>
		private void AddPickemToBonusQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			SetWinningLine(Bonus_FreeSpins);
			AddBonusToQueue(Bonus_Pickem, theQueue);
		}

		/// <summary>
		/// Queues free spins and their outro. The spin count is the one chosen in the pick'em, and
		/// the trigger display is skipped when insta-spins are on.
		/// </summary>
		private void AddFreeSpinsToBonusQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			bIsFirstFreeSpins = true;
			Bonus_FreeSpins.iFreeSpinCount = MC_PickemMediaController.NumberOfFreeSpins; // Set the numbner of free spins.
			Bonus_FreeSpins.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 1000.0f;
			AddBonusToQueue(Bonus_FreeSpins, theQueue);
			AddBonusToQueue(Bonus_FreeSpinsOutro, theQueue);
		}

		/// <summary>
		/// Builds a specific-symbols winning line on the bonus info from the active reel set. The
		/// line holds the bonus symbols that extend the consecutive run from reel 0, plus any
		/// symbol whose index equals iBonusIDToAdd; the default −1 matches none. The line is then
		/// added to that set's winning lines.
		/// </summary>
		private void SetWinningLine(BonusInformation pBonus, int iBonusIDToAdd = -1)
		{
			int fishCount = 0;
			HydraSymbol thisSymbol;
			HydraReelSet pSet = pListReelSets[IsDoingFreeSpins ? 1 : 0];
			PhantomArrayList<HydraSymbol> pSymbsInPayline = new PhantomArrayList<HydraSymbol>();

			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (int reelID = 0; reelID < pSet.GetNumberOfReels(); reelID++)
			{
				for (int rowID = 1; rowID <= pSet.GetNumberOfVisibleRowsForReel(reelID); rowID++)
				{
					thisSymbol = pSet.GetHydraSymbolImage(reelID, rowID);
					if (thisSymbol.IsBonusSymbol() || thisSymbol.GetIndex() == iBonusIDToAdd)
					{
						//Only add Consecutive bonus symbols in the paylines
						if (thisSymbol.IsBonusSymbol())
						{
							fishCount++;
							// Same consecutive-reel test as the landing code: a fish joins the
							// line only while the count equals reelID + 1.
							if (fishCount > 0 && reelID == fishCount - 1)
							{
								pBonus.line.AddSymbolOfInterest(reelID, rowID);
								pBonus.line.SetWinningHydraSymbol(thisSymbol);
								pSymbsInPayline.Add(thisSymbol);
							}
						}
						else
						{
							pBonus.line.AddSymbolOfInterest(reelID, rowID);
							pBonus.line.SetWinningHydraSymbol(thisSymbol);
							pSymbsInPayline.Add(thisSymbol);
						}
					}
				}
			}

			pBonus.line.SetSymbolsInPayline(pSymbsInPayline);
			pBonus.line.winningSymbolCount = pSymbsInPayline.Size();
			pSet.AddWinningLine(pBonus.line);
		}

		public override void InitBonus()
		{
			// The ID is read before base.InitBonus runs.
			int iBonusID = GetCurrentBonusID();
			base.InitBonus();
			float fTimeofBonus = HydraTime.Time;

			if (iBonusID == 4) //Pickem
			{
				// Payline cycling stops so the reels stay still behind the pick'em.
				EndPaylineCycling();
				pAssetMap_Winning.pAssetMap_HydraBlade.pSample_Bells.Play();
				pPickemBonus.ResetState();
			}
			else if (iBonusID == 8)
			{
				int iReel = 0;
				int iNumberOfWinnings = 0;
				HydraSymbol pThisSymbol;
				PhantomArrayList<HydraSymbol> pSymbsInPayline = new PhantomArrayList<HydraSymbol>();
				WinningLineInfo pThisLine = new WinningLineInfo();

				// Gathers fish into a line for the payline renderer to highlight during the
				// retrigger.
				for (int reelID = 0, total = 5; reelID < total; reelID++)
				{
					for (int rowID = 1, iRows = 5; rowID < iRows; rowID++)
					{
						pThisSymbol = pListReelSets[1].GetReel(reelID).slotSymbols[rowID];

						if (pThisSymbol.GetIndex() == 12 && reelID == iReel)
						{
							iNumberOfWinnings++;
							pThisLine.AddSymbolOfInterest(reelID, rowID);
							pThisLine.SetWinningHydraSymbol(pThisSymbol);
							pSymbsInPayline.Add(pThisSymbol);
						}
					}
				}

				pThisLine.SetSymbolsInPayline(pSymbsInPayline);
				pThisLine.winningSymbolCount = pSymbsInPayline.Size();
				pListReelSets[1].GetPaylineRenderer().CreatePayline(pThisLine);

				if (!bInstaSpinsEnabled)
				{
					// Retrigger timeline: it fades in and starts after 2000, starts fading out
					// after a further 2500 for 250, and ends with a dummy action at 4750.
					// UpdateBonus waits on ActionsComplete, which includes that last action.
					fTimeofBonus += 2000.0f; // Let the symbol animation settle including the fade
					sprite_RetriggerFont.SetText(MC_PickemMediaController.NumberOfFreeSpins.ToString());
					sprite_RetriggerAE.QueueFade(fTimeofBonus, 0f, 1f);
					sprite_RetriggerAE.QueueStartAnimation(fTimeofBonus);

					fTimeofBonus += 2500.0f;
					sprite_RetriggerAE.QueueFade(fTimeofBonus, 1f, 0f, 250.0f);

					fTimeofBonus += 250;
					sprite_RetriggerAE.QueueDummyAction(fTimeofBonus, 0f);
				}
			}
			else if (iBonusID == 7 /* Red Envelopes */)
			{
				// Pay = total bet × red envelope credits from the math model. The table depends on
				// whether more than 3 fish triggered the pick'em and on the free-spins scenario.
				long i64Payout = GetTotalBetAmount(true) * ((mathModel as WishingYouFortunesMathModel).GetRedEnvelopeCredits(iNumberOfTriggeringBonusSymbols > 3, ConvertInitialNumberOFFS()));
				string s64PayoutText = "Red Envelope Pay: " + HydraUtil.GetFormattedNumberStringFromPennies(i64Payout, false, m_iBetPerLine >= 100L, false, 1, true);
				PhantomArrayList<HydraSymbol> pSymbsInPayline = new PhantomArrayList<HydraSymbol>();
				HydraSymbol pThisSymbol;

				WinningLineInfo pThisLine = new WinningLineInfo();
				pThisLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				pThisLine.text = s64PayoutText;
				pThisLine.creditsWon = i64Payout;
				// HandleShowWinningLine looks for paylineIndex −20 to know when the red envelope
				// line is showing.
				pThisLine.paylineIndex = -20; // Use - 20 as a special index for the red envelope paylines
											  //Add both red envelopes columns.
				for (int iReel = 0; iReel < 5; iReel += 4)
				{
					for (int iRow = 1; iRow < 5; iRow++)
					{
						pThisSymbol = pListReelSets[1].GetReel(iReel).slotSymbols[iRow];
						if (pThisSymbol.GetIndex() == 5)
						{
							pThisLine.AddSymbolOfInterest(iReel, iRow);
							pThisLine.SetWinningHydraSymbol(pThisSymbol);
							pSymbsInPayline.Add(pThisSymbol);
						}
					}
				}

				pThisLine.GetLongestAnimationInPayline();
				pThisLine.SetSymbolsInPayline(pSymbsInPayline);
				pThisLine.winningSymbolCount = pSymbsInPayline.Size();
				pListReelSets[1].AddWinningLine(pThisLine);
				// The pay line is added straight away, so the round ends as soon as it starts.
				CheckPayoutStatus();
			}
			else if (iBonusID == bonusInfo_RandomWildMulti.iUniqueID)
			{
				// Finds which of the three labels matches the drawn multiplier, then rebuilds the
				// screen's labels and wild art for the current scenario.
				int iWildMultiSpriteFontToUse = ConvertSelectedMultiplierToFontSprite(iMultiplierFSScenarioMap);
				SetupMultiplierSelectAEComp();

				if (!bInstaSpinsEnabled)
				{
					// Timeline: fade in over 250 at the start; at 1000 the chosen label shifts
					// from grey to the scenario colour and plays its tone; at 2750 the screen
					// fades out over 250, with a dummy action ending the queue.
					sprite_MultiSelectScreen.QueueFade(fTimeofBonus, 0.0f, 1.0f, 250);
					sprite_MultiSelectScreen.QueueStartAnimation(fTimeofBonus);

					fTimeofBonus += 1000.0f;

					sprites_MultiSelectFonts[iWildMultiSpriteFontToUse].QueueColorShift(fTimeofBonus, new PhantomColor(0.5f, 0.5f, 0.5f, 0.0f), GetColorForFSScenario());
					sprites_MultiSelectFonts[iWildMultiSpriteFontToUse].QueuePlaySound(fTimeofBonus, pAssetMap_Wishing.pSample_MultiplierSelectTones[iWildMultiSpriteFontToUse]);

					fTimeofBonus += 1750.0f;

					sprite_MultiSelectScreen.QueueFade(fTimeofBonus, 1.0f, 0.0f, 250);
					sprite_MultiSelectScreen.QueueDummyAction(fTimeofBonus, 250.0f);
				}
			}
			else if (iBonusID == bonusInfo_TransOut.iUniqueID)
			{
				if (!bInstaSpinsEnabled)
				{
					// After 1500 the black box fades in over 500; the dummy action at 2000 marks
					// the end for UpdateBonus.
					fTimeofBonus += 1500.0f;

					pSprite_Transition.QueueFade(fTimeofBonus, 0f, 1f, 500f);

					fTimeofBonus += 500;
					pSprite_Transition.QueueDummyAction(fTimeofBonus, 0f);
				}
			}
			else
			{
				// Any other ID, such as the spinning bar and wheel rounds queued by the Winning
				// map, is started by that map.
				pAssetMap_Winning.InitBonus(iBonusID);
			}
		}

		private PhantomColor GetColorForFSScenario()
		{
			int iScenario = ConvertInitialNumberOFFS();
			return colors_FSScenarioColors[iScenario];
		}

		/// <summary>
		/// Returns the column of the scenario row that holds iWildMultiplierInFS. Scenario 1 is {3,
		/// 5, 8}, so a multiplier of 5 gives column 1.
		/// </summary>
		private int ConvertSelectedMultiplierToFontSprite(int[][] iMultiplierFSScenarioMap)
		{
			int iColumn = ConvertInitialNumberOFFS();
			int iIndex = -1;

			for (int iRow = 0; iRow < 3; iRow++)
			{
				if (iMultiplierFSScenarioMap[iColumn][iRow] == iWildMultiplierInFS)
				{
					iIndex = iRow;
				}
			}

			return iIndex;
		}

		/// <summary>
		/// Maps the pick'em spin count to a scenario row: 20→1, 15→2, 13→3, 10→4. Any other count,
		/// including before a pick'em has been played, gives scenario 0.
		/// </summary>
		private int ConvertInitialNumberOFFS()
		{
			int iScenario = 0;
			switch (MC_PickemMediaController.NumberOfFreeSpins)
			{
				case 20:
					iScenario = 1;
					break;
				case 15:
					iScenario = 2;
					break;
				case 13:
					iScenario = 3;
					break;
				case 10:
					iScenario = 4;
					break;
			}

			return iScenario;
		}

		private int GetCountOfRedEnvelopeSymbols()
		{
			int iCount = 0;

			for (int iReel = 0; iReel < pListReelSets[1].GetNumberOfReels(); iReel++)
			{
				iCount += pListReelSets[1].GetReel(iReel).GetSymbolCountOnReel(5, true);
			}

			return iCount;
		}

		/// <summary>
		/// Totals fish (index 12) on every base reel, wherever they sit.
		/// </summary>
		private int GetCountOfBonusSymbols()
		{
			int iCount = 0;

			for (int iReel = 0; iReel < pListReelSets[0].GetNumberOfReels(); iReel++)
			{
				iCount += pListReelSets[0].GetReel(iReel).GetSymbolCountOnReel(12, true);
			}

			return iCount;
		}

		public override void UpdateBonus()
		{
			// The ID is read before base.UpdateBonus runs.
			int iBonusID = GetCurrentBonusID();
			base.UpdateBonus();
			UpdateGameLayers();

			if (iBonusID == 4)
			{
				pPickemBonus.UpdateBonus();

				// With insta-spins the pick'em ends on its first update: the media controller is
				// shown a random pick from 0 to 4 (Random.Range excludes the upper bound), then
				// free spins are queued.
				if (bInstaSpinsEnabled)
				{
					pPickemBonus.DeInit();
					pPickemBonus.ResetState();
					MC_PickemMediaController.PlayShowPicked(PhantomUtil.PhantomGetTimeMS(), UnityEngine.Random.Range(0, 5));
					// Free spins and the outro are queued onto the live bonus queue before
					// CheckPayoutStatus ends the pick'em.
					SetWildAeCompOnMasterSymbolList(true);
					AddFreeSpinsToBonusQueue(m_BonusQueue);
					CheckPayoutStatus();
				}
				else if (pPickemBonus.IsFinished()) // Only show on the pick'em
				{
					SetWildAeCompOnMasterSymbolList(true);
					AddFreeSpinsToBonusQueue(m_BonusQueue);
					CheckPayoutStatus();
				}
			}
			else if (iBonusID == 6)
			{
				// The outro round ends on its first update.
				CheckPayoutStatus();
			}
			else if (iBonusID == 8)
			{
				if (sprite_RetriggerAE.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
			else if (iBonusID == 9)
			{
				if (sprite_MultiSelectScreen.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
			else if (iBonusID == bonusInfo_TransOut.iUniqueID)
			{
				// Once the black box is fully in, the reels go back to the base set behind it. The
				// box then fades out 750 later with the outro sound, and the round ends.
				if (pSprite_Transition.ActionsComplete())
				{
					CalibrateReelSet(false);
					pSprite_Transition.QueuePlaySound(HydraTime.Time + 750f, pAssetMap_Wishing.pSample_FortuneOutro);
					pSprite_Transition.QueueFade(HydraTime.Time + 750f, 1.0f, 0.0f, 500f);
					CheckPayoutStatus();
				}
			}
			else
			{
				// Other rounds belong to the Winning map, and the bonus win is refreshed each
				// frame from its wheel result at the current total bet.
				pAssetMap_Winning.UpdateBonus(iBonusID);
				m_i64BonusWinAmount = pAssetMap_Winning.GetBonusWinAmountForWheel(GetTotalBetAmount(true));
			}
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			// Progressive amounts depend on the bet, so the info text is rebuilt whenever the bet
			// changes.
			pAssetMap_Winning.UpdateInfoTextFontForChangeOfBet(GetTotalBetAmount(true), m_iBetPerLine);
		}
		#endregion

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			//add help page sprites
			int iTemp;

			// Every help screen sprite from the Wishing map becomes a paychart page, in array
			// order.
			PhantomSprite[] pPaychartSprites = pAssetMap_Wishing.pSprites_HelpScreens;
			for (iTemp = 0; iTemp < pPaychartSprites.Length; iTemp++)
			{
				m_pPaychartObject.AddPaychartPageSprite(pPaychartSprites[iTemp]);
			}
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			// These paychart handlers play entry 1 of each base help sound array.
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override void HandleOpenPaycharts()
		{
			// The spinnable bar's reel plate is hidden before the base class opens the paycharts.
			pAssetMap_Winning.pSprite_SpinnableBarReelPlate.SetFadeLevel(0.0f);
			base.HandleOpenPaycharts();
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

		/// <summary>
		/// Rebuilds the multiplier screen for the current scenario: loads the tiger art into the
		/// layer-8 wild sprite, and creates three new label sprites reading the scenario's
		/// multipliers with an x suffix, placed in layers 5 to 7 in column order.
		/// </summary>
		void SetupMultiplierSelectAEComp()
		{
			int[] iMultArray = iMultiplierFSScenarioMap[ConvertInitialNumberOFFS()];
			sprite_MultiSelectWild.CreateFromAnimatingTileMap(pAssetMap_Wishing.GetTigerForFSScenario(ConvertInitialNumberOFFS()));
			sprite_MultiSelectWild.SetScale(1.25f);//Adjust the size for the res which is why the scale is double that originally set to.

			for (int i = 0; i < 3; i++)
			{
				sprites_MultiSelectFonts[i] = new PhantomSprite();
				sprites_MultiSelectFonts[i].CreateFromText(iMultArray[i].ToString() + "x", pAssetMap_Wishing.pFont_AllLinePayMultiFont);
				sprite_MultiSelectScreen.GetAEComp().ReplaceLayerWithPhantomSprite(5 + i, sprites_MultiSelectFonts[i], false);
			}
		}

		/// <summary>
		/// Raises the free-spins win so that the win plus the pick'em guarantee reaches at least 10
		/// × total bet. With a total bet of 88 (floor 880), an offset of 440 and a win of 200, the
		/// sum 640 is below the floor, so the win becomes 880 − 440 = 440. The summary line goes to
		/// the base reel set.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			if ((m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset) < (10L * GetTotalBetAmount(false)))
			{
				m_i64FreeSpinWinAmount = 10L * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
			}

			WinningLineInfo freeSpinWinLine = new WinningLineInfo();
			freeSpinWinLine.creditsWon = m_i64FreeSpinWinAmount;
			freeSpinWinLine.text = GetFreeSpinsPaidText(freeSpinWinLine.creditsWon);
			pListReelSets[0].AddWinningLine(freeSpinWinLine);
		}

		public override long GetTotalBetAmount(bool includeFeatureBet = false)
		{
			// The total bet is 88 times the bet per line, whatever includeFeatureBet is.
			return m_iBetPerLine * 88L;
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet = false)
		{
			return GetMaxBetPerLine() * 88L;
		}

		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			// Puts the spinning bar back to its normal scale after each spin.
			pAssetMap_Winning.pSpinningBar.resetScale();
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine sWinningLine = e as SlotEventShowWinningLine;
			HydraSlotReel pAnimatingReel;
			HydraSymbol pThisSymbol;

			if (IsDoingFreeSpins)
			{
				for (int iReel = 0; iReel < 5; iReel += 4)
				{
					pAnimatingReel = pListReelSets[1].GetReel(iReel);
					for (int iRow = 1; iRow < 5; iRow++)
					{
						pThisSymbol = pAnimatingReel.slotSymbols[iRow];
						if (pThisSymbol.GetIndex() == 5)
						{
							pThisSymbol.ClearListOfAECompsAsSymbolsAnimations();

							int iWhichPaylineToCheck = sWinningLine.winningLines.Size() > sWinningLine.currentShowingIndex + 1 ? sWinningLine.currentShowingIndex : 0;
							if (sWinningLine.winningLines[iWhichPaylineToCheck].paylineIndex == -20) // Payline always with -20 paylineIndex
							{
								pThisSymbol.ClearListOfAECompsAsSymbolsAnimations();
								pThisSymbol.SetAECompAsSymbolAnimation(pAssetMap_Wishing.GetIAsset("SymbolFSEAECompData") as AnimatingAEComposition);
								pThisSymbol.SetSymbolAsDirty();
							}
							else if (sWinningLine.winningLines[sWinningLine.currentShowingIndex].paylineIndex != -20)
							{
								pThisSymbol.StopAnimation();
								pThisSymbol.ClearListOfAECompsAsSymbolsAnimations();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// After the overlays are cleared in a free spin that meets the red envelope condition, the
		/// envelope symbols on reels 0 and 4 restart with the red envelope animation as a normal
		/// payline.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();

			//Red Envelopes
			if (IsDoingFreeSpins)
			{
				if (CanTriggerRedEnvelopePay())
				{
					HydraSlotReel pAnimatingReel;
					HydraSymbol pThisSymbol;

					for (int iReel = 0; iReel < 5; iReel += 4)
					{
						pAnimatingReel = pListReelSets[1].GetReel(iReel);
						for (int iRow = 1; iRow < 5; iRow++)
						{
							pThisSymbol = pAnimatingReel.slotSymbols[iRow];
							if (pThisSymbol.GetIndex() == 5)
							{
								pThisSymbol.ClearListOfAECompsAsSymbolsAnimations();
								pThisSymbol.StopAnimation();
								pThisSymbol.ClearListOfAECompsAsSymbolsAnimations();
								pThisSymbol.SetAECompAsSymbolAnimation(pAssetMap_Wishing.GetIAsset("SymbolFSEAECompData") as AnimatingAEComposition);
								pThisSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
								pThisSymbol.SetSymbolAsDirty();
							}
						}
					}
				}
			}
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Reel set info for collectables, one entry per reel set ID.
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 5);
		}

		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// Cheating can be toggled before InitMathModel has created the model, hence the null
			// check.
			if (mathModel != null)
			{
				(mathModel as WishingYouFortunesMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
