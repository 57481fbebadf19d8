/*
 * Drives a slot game with five reel sets: set 0 is the main set, set 1 is active only during free
 * spins, and sets 2 to 4 are small sets that receive copies of set 0's transferrable symbols.
 * After each paid spin, SetupPostSpinVariables snapshots every set's symbols, and
 * CalculateEndResultsForSpin copies set 0's transferrable symbols into the small sets' final
 * grids, which the landing handlers later write onto the reels. Landing events for sets 0 and 1 go
 * through HandleReelLandedEvent and those for sets 2 to 4 through
 * HandleReelLandedEventForSmallSet. When set 0's last reel lands, the game either starts a set
 * anticipation that passes from set 2 to set 4 or stops the small sets at once. Per-set flag
 * arrays carry this chain between calls and are reset in ResetSpinBasedVariables, while transfer
 * flags and highlights are indexed by reel and row of set 0 and shared by all sets. Subclasses
 * supply IsTransferrableSymbol and the three symbol cheats, and may override the empty sound
 * hooks.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	/** Represents the Super Multi Pay Slot Game
	 * @see HydraGPlusFiveByThreeSlotGame
	 */
	public abstract class HydraSuperMultiPaySlotGame : HydraGPlusFiveByThreeSlotGame
	{
		//AssetMap For this Game
		protected HydraSuperMultiPayAssetMap assetMap_SMP;

		//--Reel Backgrounds--
		protected PhantomSprite[][][] pSprites_TransferSymbols = new PhantomSprite[5][][];
		/// <summary>
		/// Indexed [set][reel]: one looping symbol anticipation sprite per reel, moved onto the
		/// landed bonus symbol's row by PlayBonusLanding and hidden again by
		/// ClearSymbolAnticipationsOnReelset.
		/// </summary>
		protected PhantomSprite[][] pSprites_SymbolAnticipation = new PhantomSprite[5][];
		/// <summary>
		/// One frame per reel set; set 1's frame is faded in only by FadeToFreeSpinReelPlate, the
		/// other four only by FadeBackToBaseReelPlate.
		/// </summary>
		protected PhantomSprite[] pSprites_ReelFrame = new PhantomSprite[5];
		/// <summary>
		/// Glows mark the set that a set anticipation has moved to; DoSetAnticipation fades the
		/// target set's glow to 1 and every other glow to 0.
		/// </summary>
		protected PhantomSprite[] pSprites_ReelFrameGlow = new PhantomSprite[5];
		/// <summary>
		/// Darkening overlays for sets still waiting behind a set anticipation; they are drawn
		/// clipped to their set's reel area, so the tenfold scale only has to be large enough to
		/// cover it.
		/// </summary>
		protected PhantomSprite[] pSprites_ReelFrameBlackBox = new PhantomSprite[5];

		//- Bonus Fonts -
		protected PhantomSprite[][] pSprites_TransferHighlights;
		/// <summary>
		/// Per-set bonus awarded animations, shown by ShowBonusAwardedText only for sets flagged in
		/// bHasTriggeredBonus.
		/// </summary>
		protected PhantomSprite[] pSprites_BonusAwarded = new PhantomSprite[5];
		/// <summary>
		/// Tile map whose tile is the number of triggering sets minus one, chosen in
		/// ShowFreeSpinsAwardedText; the font sprite below shows the awarded spin count next to it.
		/// </summary>
		protected PhantomSprite pSprite_FreeSpinsAwarded = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwardedFont = new PhantomSprite();
		/// <summary>
		/// Credits won panel and amount, shown during the free spin tally and hidden once the
		/// transition out's timer finishes.
		/// </summary>
		protected PhantomSprite pSprite_CreditsWon = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWonFont = new PhantomSprite();

		//-- Flow Control Data --
		//------------------------
		protected int[] iNumberOfBonusSymbolsLandedOnSet = new int[5];
		/// <summary>
		/// Set true for a set and every later set once a bonus is possible on it;
		/// IsAPreviousReelSetAnticipating reads the small-set entries to hold back reels on later
		/// sets.
		/// </summary>
		protected bool[] bDoingAnticipationOnSet = new bool[5];
		/// <summary>
		/// Marks small sets whose reels DoReelAnticipation may stop; each spin only set 2 starts
		/// true, and a later set is flagged when the set before it lands its final reel while that
		/// later set is anticipating.
		/// </summary>
		protected bool[] bHasStartedStopping = new bool[5];
		/// <summary>
		/// Filled by SetupTriggeredSets for sets 0, 2, 3 and 4; set 1 keeps the false it gets in
		/// InitPostAssetVariables.
		/// </summary>
		protected bool[] bHasTriggeredBonus = new bool[5];

		//Symbols Info
		protected HydraSymbol[][][] iResultingSpinSymbols = new HydraSymbol[5][][];
		/// <summary>
		/// These three grids are indexed [set][reel][row], with rows read from 1, and are rebuilt
		/// after each paid spin. Resulting and final both start as the landed images, final then
		/// receives set 0's transferrable symbols on the small sets, and transferred holds only
		/// those copied symbols, with null in every other cell.
		/// </summary>
		protected HydraSymbol[][][] iFinalSpinSymbols = new HydraSymbol[5][][];
		protected HydraSymbol[][][] iTransferredSymbols = new HydraSymbol[5][][];

		//----Coord Variables----
		protected const float CONST_FLOAT_ZERO = 0.0f;
		protected const float CONST_FLOAT_ONE = 1.0f;
		/// <summary>
		/// Bounce time in milliseconds after a reel lands; highlights and symbol anticipation fades
		/// start this long after the landing, and the transfer starts at half of it.
		/// </summary>
		protected const float CONST_FLOAT_REEL_BOUNCE = 325.0f;
		protected const float CONST_FLOAT_16 = 16.0f;
		protected const float CONST_FLOAT_ONE_SECOND = 1000.0f;
		/// <summary>
		/// Longer stop delay for set 2's first reel when set 0 holds transfer symbols or a set
		/// anticipation starts, and the glow delay when a set anticipation targets set 2.
		/// </summary>
		protected const float CONST_FLOAT_SMALL_SET_STOP_DELAY = 600.0f;
		protected const float CONST_FLOAT_STORYBOARD_FADE_DURATION = 800.0f;
		protected const float CONST_FLOAT_FADE_SOUND_DURATION = 150.0f;
		/// <summary>
		/// Becomes fBaseReelStopTime in InitPreAssetVariables, the normal delay whenever a reel is
		/// stopped without anticipation.
		/// </summary>
		protected const float CONST_FLOAT_REEL_STOP_DELAY = 170.0f;

		//--Multi Pay Initializations--
		protected PhantomPoint pPoint_CoinSprayMain = new PhantomPoint(0.5f, 0.65f);
		/// <summary>
		/// GetCoinSprayMidPosition returns the free point for set 1 and the main point for every
		/// other id.
		/// </summary>
		protected PhantomPoint pPoint_CoinSprayFree = new PhantomPoint(0.5f, 0.45f);
		/// <summary>
		/// When false, AddPrePayBonusRoundsToQueue queues nothing, so no free spins start; the
		/// cheat window toggles it.
		/// </summary>
		protected bool bCheatFreeSpinsEnabled = true;
		/// <summary>
		/// Cheat button index, -1 until InitCheatWindow stores it after adding the toggle.
		/// </summary>
		protected int iCheatToggleFreeSpinsEnabledID = -1;

		//-- Bonus padebar helper
		protected bool[][] bIsTransferrableSymbol;
		/// <summary>
		/// True while a set anticipation runs: set when set 0's final reel lands and
		/// ShouldDoSetAnticipation agrees, and cleared when set 4's final reel lands.
		/// </summary>
		protected bool bDoingSetAnticipation;


		//============================================================================
		//== CONSTRUCTORS ============================================================
		//============================================================================
		public HydraSuperMultiPaySlotGame()
			: base()
		{
		}
		
		
		//============================================================================
		//== Init Functions ==========================================================
		//============================================================================
		override public void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The base bundles are set up first; the dictionary indexer throws
			// KeyNotFoundException if the loaded bundles lack this game's bundle.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetMap_SMP = new HydraSuperMultiPayAssetMap(pLoadedBundles["HydraSuperMultiPay.unity3d"], stageWidth, stageHeight);
		}
		
		override public void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Runs after the base call so this game's 170 ms stop delay replaces the base value.
			fBaseReelStopTime = CONST_FLOAT_REEL_STOP_DELAY;
		}

		override protected void InitPaylineConfigData()
		{
			//Config file already has all of the 20 line shapes, we need 4 times this so that we don't have to adjust all of the payline pay lookups
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_20_Lines"));
			// With the 20 configured shapes this gives 80 paylines, and the bet count is set to
			// the same 80.
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length * 4;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			//Need to manually add toggle free spins enabled, which calls a function in this class
			pCheatWindow.AddCustomCheat("Free Spins Enabled", new HydraPhantomButton.HandleButtonEvent(TriggerCheatToggleFSEnabled), false);
			// Index of the button just added, kept so the toggle handler can recolor it.
			iCheatToggleFreeSpinsEnabledID = pCheatWindow.GetLastCustomButtonIndex();
			// The text color tracks the flag, which starts true.
			pCheatWindow.SetCheatTextColor(iCheatToggleFreeSpinsEnabledID, bCheatFreeSpinsEnabled);

			//Bonus Symbols
			pCheatWindow.AddCustomCheat("Bonus Symbols", TriggerCheatBonusSymbols, true);
			pCheatWindow.AddCustomCheat("Transfer Symbols", TriggerCheatTransferSymbols, true);
			pCheatWindow.AddCustomCheat("Bonus + Transfer", TriggerCheatTransferAndBonusSymbols, true);
			pCheatWindow.AddCustomCheat("Kill FreeSpins", TriggerCheatKillFreeSpins, true);
		}

		protected virtual void TriggerCheatToggleFSEnabled(ButtonEvent e)
		{
			// Flips the gate used by AddPrePayBonusRoundsToQueue and recolors the button to match.
			bCheatFreeSpinsEnabled = !bCheatFreeSpinsEnabled;
			pCheatWindow.SetCheatTextColor(iCheatToggleFreeSpinsEnabledID, bCheatFreeSpinsEnabled);
		}

		protected virtual void TriggerCheatKillFreeSpins(ButtonEvent e)
		{
			// Leaves one free spin on the counter.
			m_iNumberOfFreeSpins = 1;
		}

		/// <summary>
		/// Subclasses decide which symbols these three cheats place.
		/// </summary>
		protected abstract void TriggerCheatBonusSymbols(ButtonEvent e);
		protected abstract void TriggerCheatTransferSymbols(ButtonEvent e);
		protected abstract void TriggerCheatTransferAndBonusSymbols(ButtonEvent e);

		protected override void InitCoords()
		{
			base.InitCoords();
			// Swaps the base layout's first coordinate for rect 0 of this game's layout.
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_SMP.cl_SuperMultiPay.GetRect(0));
		}
		
		override public void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			//Get Set Info
			HydraReelSet pSet_Main = (HydraReelSet)pListReelSets.At(0);
			int i = 0;
			int j = 0;
			int k = 1;
			
			bAllowLineChanging = false;
			
			//Init Set Variables
			for(i = 0; i < 5; i++)
			{
				// All five sets start with their anticipation, trigger and landed-count flags
				// cleared; bHasStartedStopping is set per spin in ResetSpinBasedVariables instead.
				bDoingAnticipationOnSet[i] = false;
				bHasTriggeredBonus[i] = false;
				iNumberOfBonusSymbolsLandedOnSet[i] = 0;
			}

			//Init individual symbol data on each reel
			bIsTransferrableSymbol = new bool[pSet_Main.GetNumberOfReels()][];
			for(j = 0; j < pSet_Main.GetNumberOfReels(); j++)
			{
				// Sized from set 0's reels and rows, plus one so rows can be indexed from 1; entry
				// 0 of each reel stays false. Every set reads these same flags.
				bIsTransferrableSymbol[j] = new bool[pSet_Main.GetNumberOfVisibleRowsForReel(j) + 1];

				for(k = 1; k < pSet_Main.GetNumberOfVisibleRowsForReel(j) + 1; k++)
				{
					bIsTransferrableSymbol[j][k] = false;
				}
			}
		}
		
		
		override public void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			HydraReelSet pSet_Tmp;
			int i = 0;
			int j = 0;
			int k = 1;

			// One full-reel anticipation sprite per set, moved to whichever reel of that set is
			// anticipating.
			pSprites_FullReelAnticipation = new PhantomSprite[5];
			int iTempID = -1;
			bool bIsLargeReel;

			//Symbol Anticipation Init
			for(i = 0; i < 5; i++)
			{
				pSet_Tmp = pListReelSets.At(i);
				// Sets 0 and 1 use the large frame, and sets 2 to 4 use the small one.
				bIsLargeReel = (i == 0 || i == 1);

				/** REEL FRAME BACKGROUND **/
				PhantomTexture thisTexture = bIsLargeReel ? assetMap_SMP.pTexture_LargeReelFrame : assetMap_SMP.pTexture_SmallReelFrame;

				// Layout ids for each set's frame, glow and darkening box: 1, 50, 7, 6 and 5 for
				// sets 0 to 4.
				switch(i)
				{
				case 0: iTempID = 1; break;
				case 1: iTempID = 50; break;
				case 2: iTempID = 7; break;
				case 3: iTempID = 6; break;
				case 4: iTempID = 5; break;
				}

				//Reel Frame
				pSprites_ReelFrame[i] = new PhantomSprite();
				pSprites_ReelFrame[i].CreateFromPhantomTexture(thisTexture);
				pSprites_ReelFrame[i].SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(iTempID));

				//Reel Glow
				pSprites_ReelFrameGlow[i] = new PhantomSprite();
				pSprites_ReelFrameGlow[i].CreateFromPhantomTexture(assetMap_SMP.pTexture_SmallReelGlow);
				pSprites_ReelFrameGlow[i].SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(iTempID));
				// Glows and boxes start invisible; DoSetAnticipation fades them in.
				pSprites_ReelFrameGlow[i].SetFadeLevel(0.0f);

				//Black Box
				pSprites_ReelFrameBlackBox[i] = new PhantomSprite();
				pSprites_ReelFrameBlackBox[i].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
				pSprites_ReelFrameBlackBox[i].SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(iTempID));
				pSprites_ReelFrameBlackBox[i].SetScale(10.0f);
				pSprites_ReelFrameBlackBox[i].SetFadeLevel(0.0f);

				//Free spin set frame starts hidden
				if(i == 1)
					pSprites_ReelFrame[i].SetFadeLevel(0.0f);

				//Anticipation Animation
				pSprites_FullReelAnticipation[i] = new PhantomSprite();
				// Scaled by GetAnticipationScale, so the large and small sets each get art sized
				// to their reels.
				pSprites_FullReelAnticipation[i].CreateFromAnimatingTileMap(assetMap_GPlus.pAnim_FullReelAnticipation.Clone());
				pSprites_FullReelAnticipation[i].SetFadeLevel(0.0f);
				pSprites_FullReelAnticipation[i].SetScale(GetAnticipationScale(i));
				// Per-reel arrays follow this set's own reel count.
				pSprites_SymbolAnticipation[i] = new PhantomSprite[pSet_Tmp.GetNumberOfReels()];
				pSprites_TransferSymbols[i] = new PhantomSprite[pSet_Tmp.GetNumberOfReels()][];

				for(j = 0; j < pSet_Tmp.GetNumberOfReels(); j++)
				{
					pSprites_SymbolAnticipation[i][j] = new PhantomSprite();
					pSprites_SymbolAnticipation[i][j].CreateFromAnimatingTileMap(assetMap_SMP.pAnim_SymbolAnticipation);
					pSprites_SymbolAnticipation[i][j].SetFadeLevel(0.0f);
					pSprites_SymbolAnticipation[i][j].SetScale(GetAnticipationScale(i));
					// Started at once and left running at zero fade, so a later fade-in needs no
					// restart.
					pSprites_SymbolAnticipation[i][j].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

					// Rows are indexed from 1, so slot 0 of each reel stays null;
					// RenderAnticipationLayer checks for null before drawing.
					pSprites_TransferSymbols[i][j] = new PhantomSprite[pSet_Tmp.GetNumberOfVisibleRowsForReel(j) + 1];

					for(k = 1; k < pSet_Tmp.GetNumberOfVisibleRowsForReel(j) + 1; k++)
					{
						pSprites_TransferSymbols[i][j][k] = new PhantomSprite();
					}
				}
				
				// Layout ids for the bonus awarded text; set 1 has no case, so it keeps 50 from
				// the frame switch above.
				switch(i)
				{
				case 0: iTempID = 44;break; //Bonus Awarded Main
				case 2: iTempID = 45; break;
				case 3: iTempID = 46; break;
				case 4: iTempID = 47; break;
				}

				//Bonus Awarded Text
				pSprites_BonusAwarded[i] = new PhantomSprite();
				pSprites_BonusAwarded[i].CreateFromTileMap(assetMap_SMP.pTileMap_BonusAwarded);
				pSprites_BonusAwarded[i].SetFadeLevel(0.0f);
				pSprites_BonusAwarded[i].SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(iTempID));
				// Scaled against set 0's rect 44, so set 0 draws at 1.0, and a set whose rect is
				// half as wide and half as tall draws at 0.5 on each axis.
				pSprites_BonusAwarded[i].SetXScale(assetMap_SMP.cl_SuperMultiPay.GetRect(iTempID).w / assetMap_SMP.cl_SuperMultiPay.GetRect(44).w);
				pSprites_BonusAwarded[i].SetYScale(assetMap_SMP.cl_SuperMultiPay.GetRect(iTempID).h / assetMap_SMP.cl_SuperMultiPay.GetRect(44).h);
			}

			//Free Spins Awarded
			pSprite_FreeSpinsAwarded.CreateFromTileMap(assetMap_SMP.pTileMap_FreeSpinsAwarded);
			pSprite_FreeSpinsAwarded.SetFadeLevel(0.0f);
			pSprite_FreeSpinsAwarded.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(71));
			
			//Free Spins Awarded Font
			pSprite_FreeSpinsAwardedFont.CreateFromText("", assetMap_SMP.pFont_Rollup);
			pSprite_FreeSpinsAwardedFont.SetFadeLevel(0.0f);
			pSprite_FreeSpinsAwardedFont.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(72));
			
			//Credits Won
			pSprite_CreditsWon.CreateFromPhantomTexture(assetMap_SMP.pTexture_CreditsWon);
			pSprite_CreditsWon.SetFadeLevel(0.0f);
			pSprite_CreditsWon.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(67));
			
			//Credits Won Font
			pSprite_CreditsWonFont.CreateFromText("", assetMap_SMP.pFont_Rollup);
			pSprite_CreditsWonFont.SetFadeLevel(0.0f);
			pSprite_CreditsWonFont.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(68));
			// Keeps the rolled-up amount within rect 68's width.
			pSprite_CreditsWonFont.SetDrawWithinWidth(assetMap_SMP.cl_SuperMultiPay.GetRect(68).w);
			
			//Transfer Highlights
			pSprites_TransferHighlights = new PhantomSprite[iNumberOfReels][];

			for(i = 0; i < iNumberOfReels; i++)
			{
				// Three highlights per reel, indexed by the number of transfer symbols on that
				// reel minus one: one, two or three.
				pSprites_TransferHighlights[i] = new PhantomSprite[3];

				//One Transfer
				pSprites_TransferHighlights[i][0] = new PhantomSprite();
				pSprites_TransferHighlights[i][0].CreateFromTileMap(assetMap_SMP.pTileMap_Transfer1High);
				pSprites_TransferHighlights[i][0].SetFadeLevel(0.0f);

				//Two Transfer
				pSprites_TransferHighlights[i][1] = new PhantomSprite();
				pSprites_TransferHighlights[i][1].CreateFromTileMap(assetMap_SMP.pTileMap_Transfer2High);
				pSprites_TransferHighlights[i][1].SetFadeLevel(0.0f);

				//Three Transfer
				pSprites_TransferHighlights[i][2] = new PhantomSprite();
				pSprites_TransferHighlights[i][2].CreateFromTileMap(assetMap_SMP.pTileMap_Transfer3High);
				pSprites_TransferHighlights[i][2].SetFadeLevel(0.0f);
			}

			//Position some stuff
			pSprite_FiveOfAKind.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(70));
			pSprite_Retrigger.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(69));
			pSprite_ClickToContinue.SetMidPosition(assetMap_SMP.cl_SuperMultiPay.GetMidPoint(73));
		}

		/// <summary>
		/// Scale for full-reel and symbol anticipation per set: 0.8366 for the large sets 0 and 1,
		/// 0.4208 for the small sets 2 to 4, and 1.0 for any other id.
		/// </summary>
		protected virtual float GetAnticipationScale(int iSetID)
		{
			float fScale = 1.0f;

			switch(iSetID)
			{
			case 0:
			case 1:
				fScale = 0.8366f;
				break;
			case 2:
			case 3:
			case 4:
				fScale = 0.4208f;
				break;
			}

			return fScale;
		}

		/// <summary>
		/// Returning from free spins fades set 1's frame out and the other four in, each starting
		/// from its current level. Earlier queued fades are cleared first so they cannot run
		/// against the new one, and insta spins shorten the fade to 5.
		/// </summary>
		override public void FadeBackToBaseReelPlate(float fDuration)
		{
			base.FadeBackToBaseReelPlate(fDuration);

			float fTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				pSprites_ReelFrame[i].ClearActionsQueue();

				if(i == 1)
					pSprites_ReelFrame[i].QueueFade(fTime, pSprites_ReelFrame[i].GetFadeLevel(), 0.0f, bInstaSpinsEnabled ? 5.0f : fDuration);
				else
					pSprites_ReelFrame[i].QueueFade(fTime, pSprites_ReelFrame[i].GetFadeLevel(), 1.0f, bInstaSpinsEnabled ? 5.0f : fDuration);
			}
		}
		
		/// <summary>
		/// Mirror of FadeBackToBaseReelPlate: only set 1's frame fades in and the other four fade
		/// out.
		/// </summary>
		override public void FadeToFreeSpinReelPlate(float fDuration)
		{
			base.FadeToFreeSpinReelPlate(fDuration);

			float fTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				pSprites_ReelFrame[i].ClearActionsQueue();

				if(i == 1)
					pSprites_ReelFrame[i].QueueFade(fTime, pSprites_ReelFrame[i].GetFadeLevel(), 1.0f, bInstaSpinsEnabled ? 5.0f : fDuration);
				else
					pSprites_ReelFrame[i].QueueFade(fTime, pSprites_ReelFrame[i].GetFadeLevel(), 0.0f, bInstaSpinsEnabled ? 5.0f : fDuration);
			}
		}

		/// <summary>
		/// Maps a set and reel to its layout rect: set 0 uses 8 to 12, set 1 uses 51 to 55, and
		/// sets 2 to 4 use 14 to 18, 19 to 23 and 24 to 28, one per reel in order. A pair without a
		/// case leaves index at -1.
		/// </summary>
		override protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			int index = -1;

			switch(iSetID)
			{
			case 0:
				switch(iReelID){
				case 0: index = 8; break;
				case 1: index = 9; break;
				case 2: index = 10; break;
				case 3: index = 11; break;
				case 4: index = 12; break;
				}
				break;
			case 2:
				switch(iReelID){
				case 0: index = 14; break;
				case 1: index = 15; break;
				case 2: index = 16; break;
				case 3: index = 17; break;
				case 4: index = 18; break;
				}
				break;
			case 3:
				switch(iReelID){
				case 0: index = 19; break;
				case 1: index = 20; break;
				case 2: index = 21; break;
				case 3: index = 22; break;
				case 4: index = 23; break;
				}
				break;
			case 4:
				switch(iReelID){
				case 0: index = 24; break;
				case 1: index = 25; break;
				case 2: index = 26; break;
				case 3: index = 27; break;
				case 4: index = 28; break;
				}
				break;
			case 1:
				switch(iReelID){
				case 0: index = 51; break;
				case 1: index = 52; break;
				case 2: index = 53; break;
				case 3: index = 54; break;
				case 4: index = 55; break;
				}
				break;
			}

			return assetMap_SMP.cl_SuperMultiPay.GetRect(index);
		}

		/// <summary>
		/// Starts each small set stopping by its first reel only; HandleReelLandedEventForSmallSet
		/// stops the remaining reels one by one as each reel lands.
		/// </summary>
		virtual protected void StopSmallSets()
		{
			int i = 0;

			for(i = 2; i <= 4; i++)
				StopSmallSet(i);
		}
		
		virtual protected void StopSmallSet(int iSetID)
		{
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);
			// The delay depends on set 0's transfer symbols, not this set's: with any on set 0 the
			// reel stops after 600, otherwise after fBaseReelStopTime.
			pSet_Tmp.StopReel(0, GetNumberOfTransferSymbolsOnSet(0) > 0 ? CONST_FLOAT_SMALL_SET_STOP_DELAY : fBaseReelStopTime);
		}

		/// <summary>
		/// Used when a set anticipation begins, so IsAPreviousReelSetAnticipating holds back reels
		/// on sets behind the one currently stopping.
		/// </summary>
		virtual protected void SetSmallSetsToAnticipate()
		{
			int i = 0;

			for(i = 2; i <= 4; i++)
				bDoingAnticipationOnSet[i] = true;
		}

		/// <summary>
		/// Landing handler for sets 0 and 1; GetHandlerFunctionForReelSet routes the small sets
		/// elsewhere. Base handling runs first, then this adds transfer highlights and, on set 0's
		/// last reel, starts the small sets.
		/// </summary>
		override public void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			float fTime = PhantomUtil.PhantomGetTimeMS();
			// The last reel is iNumberOfReels - 1, so with five reels only reel 4 counts as final.
			bool bFinalReel = (iReelID == iNumberOfReels - 1);

			if(iSetID == 0 || iSetID == 1)
			{
				if(iSetID == 0)
				{
					// Each landed reel of set 0 shows its transfer highlight once the bounce is
					// over.
					TurnOnTransferHighlights(fTime + CONST_FLOAT_REEL_BOUNCE, iSetID, iReelID);
				}

				if(bFinalReel)
				{
					//Bonus set only
					if(iSetID == 0)
					{
						//Do transfer if needed
						if(GetNumberOfTransferSymbolsOnSet(iSetID) > 0)
						{
							// Transfer overlays and their sound start 162.5 ms after the landing,
							// halfway through the bounce.
							TransferReelsToSmallSets(fTime + 325.0f / 2.0f);
							PlayTransferSound(fTime + 325.0f / 2.0f);
						}

						//Do set anticipation starting on the first small set if needed, otherwise stop small sets
						if(ShouldDoSetAnticipation())
						{
							// Set 2's first reel is stopped here with the longer delay, and its
							// glow, music and anticipation flags start together; sets 3 and 4 wait
							// until the set before them finishes.
							bDoingSetAnticipation = true;
							DoSetAnticipation(2);
							StartGroupStoryboardMusic(2, CONST_FLOAT_STORYBOARD_FADE_DURATION);
							pListReelSets.At(2).StopReel(0, CONST_FLOAT_SMALL_SET_STOP_DELAY);
							SetSmallSetsToAnticipate();
						}
						else
						{
							// Without a set anticipation, all three small sets start stopping at
							// once.
							bDoingSetAnticipation = false;
							StopSmallSets();
						}
					}

					// Runs for sets 0 and 1 whenever their final reel lands, clearing that set's
					// symbol and full-reel anticipations.
					DoFinalReelAnticipationCleanup(iSetID, iReelID);
				}
			}
		}

		/// <summary>
		/// Marks every set from iCurSetID to 4, so sets behind an anticipating set also count as
		/// anticipating.
		/// </summary>
		virtual protected void SetDoingAnticipationsOnCurrentAndFurtherSets(int iCurSetID)
		{
			int i = 0;

			for(i = iCurSetID; i < 5; i++)
				bDoingAnticipationOnSet[i] = true;
		}

		/** Plays a bonus landing for the small reel sets if a bonus symbol landed on this reel */
		virtual protected void HandlePossibilityOfBonusSymbolLandingForSmallSets(int iSetID, int iReelID)
		{
			//Check current reel
			if(GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
				//Animate it
				PlayBonusLanding(iSetID, iReelID);
				// Only the per-set count is raised here; HandlePossibilityOfBonusSymbolLanding
				// also raises iNumberOfBonusSymbolsLanded.
				iNumberOfBonusSymbolsLandedOnSet[iSetID]++;
			}
		}

		virtual protected void PlaySmallReelStop()
		{
			assetMap_SMP.pSample_REELSTOP_GRP_REELS.Play();
		}

		/// <summary>
		/// Landing handler for sets 2 to 4. It commits the transferred symbols on this reel, plays
		/// bonus landings and stop sounds, then either anticipates the next reel or stops it. When
		/// another small set before it is still anticipating, the next reel waits unless it is the
		/// last reel, and on the final reel control passes to the next small set.
		/// </summary>
		virtual protected void HandleReelLandedEventForSmallSet(int iSetID, int iReelID)
		{
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);
			bool bFinalReel = (iReelID == iNumberOfReels - 1);

			// First hides this reel's transfer overlays and writes the final symbols onto the
			// reel.
			ClearTransferOverlaysAndSetSymbolTypes(iSetID, iReelID);
			// Bonus landings are only shown while three could still be reached: on a five-reel
			// set, reel 3 with none landed gives 5 - 3 + 0 = 2 and is skipped, while with one
			// landed it gives 3 and is checked.
			if(pSet_Tmp.GetNumberOfReels() - iReelID + iNumberOfBonusSymbolsLandedOnSet[iSetID] > 2)
			{
				HandlePossibilityOfBonusSymbolLandingForSmallSets(iSetID, iReelID);
			}

			// Small-set stop sounds play only during some anticipation or on set 4; see
			// ShouldPlaySmallReelStopSound.
			if(ShouldPlaySmallReelStopSound(iSetID, iReelID))
				PlaySmallReelStop();
			
			//Bonus Possible, assign anticipations
			if(IsBonusPossible(iSetID, iReelID))
			{
				// DoReelAnticipation both shows the anticipation on the next reel and decides
				// whether to stop that reel now.
				SetDoingAnticipationsOnCurrentAndFurtherSets(iSetID);
				DoReelAnticipation(iSetID, iReelID + 1);
			}
			else
			{
				//No Bonus, so keep spinning as long as final reel not reached, and this reel is not doing an anticipation, stop next reel if on final reel every time though
				if(!bFinalReel)
				{
					//If this set isn't anticipating, or it is but we are already at final reel spinning the last one, then we can stop the next reel
					if(!IsAPreviousReelSetAnticipating(iSetID) || ((iReelID + 1) == iNumberOfReels - 1))
						pSet_Tmp.StopReel(iReelID + 1, fBaseReelStopTime);
				}
				else
				{
					//Check Anticipations for set behind
					if(iSetID == 4 && bDoingSetAnticipation)
					{
						// Set 4 ends the chain, so the set anticipation ends and every glow,
						// darkening box and anticipation sprite is cleared.
						bDoingSetAnticipation = false;
						StopAllAnticipations();
					}
					
					if(bDoingSetAnticipation)
					{
						// Otherwise the glow and group music move to the next set; set 4 has
						// cleared the flag just above, so this never targets set 5.
						DoSetAnticipation(iSetID + 1);
						StartGroupStoryboardMusic(iSetID + 1, CONST_FLOAT_STORYBOARD_FADE_DURATION);
					}
					
					//Do Anticipation cleanup here, bDoingAnticipation just determines if we can do anticipation based on bonus symbols
					DoFinalReelAnticipationCleanup(iSetID, iReelID);
					
					//At the end of each set stop the first set that is always in an anticipation on this iteration
					//- or -
					//At the end of last set stop first set that is in an anticipation on next iteration
					if(iSetID < 4 && bDoingAnticipationOnSet[iSetID + 1])
					{
						// iSetID < 4 is tested first, so set 4 never reads index 5. The next set's
						// first spinning reel is stopped and the set is flagged so
						// DoReelAnticipation can stop its later reels. This set's own flag is then
						// cleared, letting sets behind it stop normally.
						StopFirstSpinningReelOnSet(iSetID + 1);
						bHasStartedStopping[iSetID + 1] = true;
					}
					
					//Update doing anticipation vars
					bDoingAnticipationOnSet[iSetID] = false;
				}
			}
		}
		
		/// <summary>
		/// Decides whether the reels after iReelID could still complete a bonus. Sets 0 and 1 count
		/// trigger symbols through the next reel, and small sets count one bonus per landed reel
		/// plus transferred bonus symbols further right.
		/// </summary>
		virtual protected bool IsBonusPossible(int iSetID, int iReelID)
		{
			int iBonusSymbolsLanded = 0;
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);

			// The last reel and negative ids give false. For a five-reel set that leaves iReelID
			// at most 3, so 5 - iReelID is at least 2 below and the count decides: reel 1 with 2
			// bonus symbols gives 6 and true, while with 1 it gives false.
			if(iReelID >= pSet_Tmp.GetNumberOfReels() - 1 || iReelID < 0)
				return false;

			//if it's the main sets get the number of bonus symbols on the reels that are about to trigger the bonus
			//---ALSO TOTALS DONT INCLUDE THE BONUS SYMBOLS CURRENTLY FALLING SO FAR---
			//if it's a small set add one to it, because the only way for this set to trigger the bonus is to land the 3rd symbol
			//---ALSO WONT INCLUDE CURRENT BONUS SYMBOL LANDING---

			if(iSetID == 0 || iSetID == 1)
				iBonusSymbolsLanded = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iReelID + 1);
			else
				iBonusSymbolsLanded = GetNumberOfVisibleBonusSymbols(iSetID, iReelID);

			//if the number of reels left plus the number of bonus symbols left are enough to trigger the bonus, return true
			if(5 - iReelID + iBonusSymbolsLanded > 2)
				return iBonusSymbolsLanded > 1;

			return false;
		}

		/// <summary>
		/// Counts reels 0 through iReelID of the final grid that hold at least one bonus symbol in
		/// rows 1 to 3, then, on small sets, adds every transferred bonus symbol on reels from
		/// iReelID + 2 onward. Bonus symbols on reels 0 and 1 plus a transferred one on reel 4 give
		/// 3 for iReelID 1.
		/// </summary>
		virtual protected int GetNumberOfVisibleBonusSymbols(int iSetID, int iReelID)
		{
			int iRet = 0;
			int i, j;
			bool bDone = false;
			HydraSymbol pSymbol;
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);

			//Get number of bonus symbols on this reel and previous reels
			for(i = 0; i <= iReelID; i++)
			{
				bDone = false;

				// bDone ends the row scan at the first bonus symbol, so a reel counts at most
				// once.
				for(j = 1; !bDone && j < 4; j++)
				{
					if(iFinalSpinSymbols[iSetID][i][j].IsBonusSymbol())
					{
						bDone = true;
						iRet++;
					}
				}
			}

			//Add transferrable bonus symbols from reels to the right
			if(iSetID != 0 && iSetID != 1)
			{
				// Starts two reels to the right, so the reel about to land next is not included.
				for(i = iReelID + 2; i < pSet_Tmp.GetNumberOfReels(); i++)
				{
					for(j = 1; j < 4; j++)
					{
						pSymbol = iTransferredSymbols[iSetID][i][j];

						if(pSymbol != null && pSymbol.IsBonusSymbol())
							iRet++;
					}
				}
			}

			return iRet;
		}
		
		/// <summary>
		/// Landing logic for sets 0 and 1, following the same steps as
		/// HandleReelLandedEventForSmallSet but also raising the game-wide bonus count. Here the
		/// next-reel test uses the literal index 4 as the final reel, and the set 4 branch does not
		/// check bDoingSetAnticipation.
		/// </summary>
		override protected void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);
			bool bFinalReel = (iReelID == iNumberOfReels - 1);
			
			//Check current reel
			if(GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
				//Animate it
				PlayBonusLanding(iSetID, iReelID);
				iNumberOfBonusSymbolsLanded++;
				iNumberOfBonusSymbolsLandedOnSet[iSetID]++;
			}

			//Bonus Possible, assign anticipations
			if(IsBonusPossible(iSetID, iReelID))
			{
				SetDoingAnticipationsOnCurrentAndFurtherSets(iSetID);
				DoReelAnticipation(iSetID, iReelID + 1);
			}
			else
			{
				//No Bonus, so keep spinning as long as final reel not reached, and this reel is not doing an anticipation, stop next reel if on final reel every time though
				if(!bFinalReel)
				{
					//If this set isn't anticipating, or it is but we are already at final reel spinning the last one, then we can stop the next reel
					if(!IsAPreviousReelSetAnticipating(iSetID) || ((iReelID + 1) == 4))
						pSet_Tmp.StopReel(iReelID + 1, fBaseReelStopTime);
				}
				else
				{
					//Check Anticipations for set behind
					if(iSetID == 4)
					{
						bDoingSetAnticipation = false;
						StopAllAnticipations();
					}
					
					if(bDoingSetAnticipation)
					{
						DoSetAnticipation(iSetID + 1);
						StartGroupStoryboardMusic(iSetID + 1, CONST_FLOAT_STORYBOARD_FADE_DURATION);
					}
					
					//Do Anticipation cleanup here, bDoingAnticipation just determines if we can do anticipation based on bonus symbols
					DoFinalReelAnticipationCleanup(iSetID, iReelID);
					
					//At the end of each set stop the first set that is always in an anticipation on this iteration
					//- or -
					//At the end of last set stop first set that is in an anticipation on next iteration
					if(bDoingAnticipationOnSet[iSetID + 1] && iSetID < 4)
					{
						StopFirstSpinningReelOnSet(iSetID + 1);
						bHasStartedStopping[iSetID + 1] = true;
					}
					
					//Update doing anticipation vars
					bDoingAnticipationOnSet[iSetID] = false;
				}
			}
		}

		/// <summary>
		/// After the base landing, moves this reel's symbol anticipation sprite onto the first row,
		/// scanning from row 1, whose current image or final symbol is a bonus symbol. It fades in
		/// after the bounce, or at once with insta spins.
		/// </summary>
		override protected void PlayBonusLanding(int iSetID, int iReelID)
		{
			base.PlayBonusLanding(iSetID, iReelID);

			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);
			HydraSymbol pSymbol;
			int i = 0;

			for(i = 1; i < pSet_Tmp.GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				pSymbol = pSet_Tmp.GetHydraSymbolImage(iReelID, i).Clone(false);

				if(pSymbol.IsBonusSymbol() || iFinalSpinSymbols[iSetID][iReelID][i].IsBonusSymbol())
				{
					pSprites_SymbolAnticipation[iSetID][iReelID].ClearActionsQueue();
					pSprites_SymbolAnticipation[iSetID][iReelID].SetMidPosition(pSet_Tmp.GetSymbolMidPosition(iReelID, i));

					if(!bInstaSpinsEnabled)
						pSprites_SymbolAnticipation[iSetID][iReelID].QueueFade(fTime + CONST_FLOAT_REEL_BOUNCE, 0.0f, 1.0f, 0.0f);
					else
						pSprites_SymbolAnticipation[iSetID][iReelID].SetFadeLevel(1.0f);

					// There is one anticipation sprite per reel, so only the first bonus row gets
					// it.
					break;
				}
			}
		}

		/// <summary>
		/// Stops the lowest-index reel that is still spinning, with the normal delay; if every reel
		/// is done, nothing happens.
		/// </summary>
		virtual protected void StopFirstSpinningReelOnSet(int iSetID)
		{
			HydraReelSet pSet_Tmp = pListReelSets.At(iSetID);
			int i = 0;

			for(i = 0; i < pSet_Tmp.GetNumberOfReels(); i++)
			{
				if(!pSet_Tmp.IsReelDoneSpinning(i))
				{
					pSet_Tmp.StopReel(i, fBaseReelStopTime);
					break;
				}
			}
		}

		/// <summary>
		/// Routes landing events of sets 2 to 4 to the small-set handler; sets 0 and 1 keep the
		/// base choice.
		/// </summary>
		override public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int iSetID)
		{
			switch(iSetID)
			{
			case 2:
			case 3:
			case 4:
				return new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEventForSmallSet);
			default:
				return base.GetHandlerFunctionForReelSet(iSetID);
			}
		}
		
		override protected void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraReelSet pSetTmp = pListReelSets.At(iSetID);
			HydraSlotReel pReelTmp;
			PhantomRect msgRect;
			
			// Message text stays on for sets 0, 2, 3 and 4, and set 1 keeps it only with the
			// in-game dashboard.
			bool bShowCatching = (iSetID != 1 || CONFIG_UsingInGameDashboard);
			int index = -1;

			//Do small reel set init
			if(iSetID != 0 && iSetID != 1)
			{
				// Small sets broadcast no line info and draw thinner paylines.
				pSetTmp.SetDoBroadcastLineInfo(false);
				pSetTmp.GetPaylineRenderer().SetPaylineThickness(4.0f);
			}

			//Eh, should be in own function
			switch(iSetID)
			{
			// Message rect layout ids: 35, 61, 36, 37 and 38 for sets 0 to 4.
			case 0: index = 35; break;
			case 2: index = 36; break;
			case 3: index = 37; break;
			case 4: index = 38; break;
			case 1: index = 61; break;
			}
			msgRect = assetMap_SMP.cl_SuperMultiPay.GetRect(index);
			
			pSetTmp.SetMessageFont(assetMap_GPlus.pFont_MessageFont);
			pSetTmp.SetDashboardMessageRect(msgRect);
			pSetTmp.SetMessageDrawWithinWidth(msgRect.w);

			for(int j = 0; j < pSetTmp.GetNumberOfReels(); j++)
			{
				pReelTmp = pSetTmp.GetReel(j);
				// No reel on any set winds up before spinning.
				pReelTmp.SetDoesReelWindUpBeforeSpinning(false);
			}

			if(!bShowCatching)
			{
				pSetTmp.DisableMessageText();
			}
		}
		
		/// <summary>
		/// Records which of sets 0, 2, 3 and 4 hold three or more trigger symbols, for the bonus
		/// awarded text; set 1 is skipped.
		/// </summary>
		virtual protected void SetupTriggeredSets()
		{
			int i = 0;
			
			//Check Symbol Counts
			for(i = 0; i < 5; i++)
			{
				if(i == 1)
					continue;

				if(HasTriggeredBonusOnSet(i))
				{
					bHasTriggeredBonus[i] = true;
				}
				else
				{
					bHasTriggeredBonus[i] = false;
				}
			}
		}

		override public void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			//Take care of stop message on timer
			float fTime = PhantomUtil.PhantomGetTimeMS();

			//Bonus Awarded Text
			if(GetCurrentBonusID() == 93)
			{
				// Any other bonus ID leaves the per-set text hidden.
				ShowBonusAwardedText(fTime);
			}
		}

		/// <summary>
		/// Shows the bonus awarded animation on each set flagged in bHasTriggeredBonus, playing
		/// every tile from the first to the last, or jumping to the last tile with insta spins;
		/// fTime is returned unchanged.
		/// </summary>
		virtual protected float ShowBonusAwardedText(float fTime)
		{
			int i = 0;

			for(i = 0; i < 5; i++)
			{
				if(!bHasTriggeredBonus[i])
					continue;
				
				pSprites_BonusAwarded[i].ClearActionsQueue();
				pSprites_BonusAwarded[i].SetFadeLevel(1.0f);
				
				if(!bInstaSpinsEnabled)
					pSprites_BonusAwarded[i].QueueTileMapAnimation(fTime, 0, (int)(pSprites_BonusAwarded[i].GetNumberOfTiles() - 1), CONST_FLOAT_16);
				else
					pSprites_BonusAwarded[i].SetCurrentTile(pSprites_BonusAwarded[i].GetNumberOfTiles() - 1);
			}
			
			return fTime;
		}
		
		/// <summary>
		/// Hides all five bonus awarded sprites at once and drops whatever they had queued; fTime
		/// is returned as given.
		/// </summary>
		virtual protected float FadeBonusAwardedText(float fTime)
		{
			int i = 0;

			for(i = 0; i < 5; i++)
			{
				pSprites_BonusAwarded[i].ClearActionsQueue();
				pSprites_BonusAwarded[i].SetFadeLevel(0.0f);
			}
			
			return fTime;
		}

		//---
		
		override protected int GetAppropriateReelSet()
		{
			return base.GetAppropriateReelSet();
		}

		/// <summary>
		/// During free spins only set 1 spins, shows and broadcasts line info, and the coin spray
		/// moves to the free spin position.
		/// </summary>
		override public void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			//Activate Set
			HydraReelSet pSetTmp;
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				pSetTmp = (HydraReelSet)pListReelSets.At(i);
				
				pSetTmp.SetIsActive(i == 1);
				pSetTmp.SetIsVisible(i == 1);
				pSetTmp.SetDoBroadcastLineInfo(i == 1);
			}

			pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(GetCoinSprayMidPosition(1), 1);
		}

		/// <summary>
		/// Normal spins activate and show sets 0, 2, 3 and 4, but only set 0 broadcasts line info.
		/// </summary>
		override public void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			//Activate Set
			HydraReelSet pSetTmp;
			int i = 0;

			for(i = 0; i < 5; i++)
			{
				pSetTmp = (HydraReelSet)pListReelSets.At(i);
				
				pSetTmp.SetIsActive(i != 1);
				pSetTmp.SetIsVisible(i != 1);
				pSetTmp.SetDoBroadcastLineInfo(i == 0);
			}

			pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(GetCoinSprayMidPosition(0), 1);
		}
		
		/// <summary>
		/// True as soon as any active set holds three or more trigger symbols; inactive sets are
		/// passed over.
		/// </summary>
		override protected bool FreeSpinTriggerConditionsMet()
		{
			HydraReelSet pSetTmp;
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				pSetTmp = (HydraReelSet)pListReelSets.At(i);

				if(pSetTmp.GetIsActive() && HasTriggeredBonusOnSet(i))
					return true;
			}

			return false;
		}

		virtual protected bool HasTriggeredBonusOnSet(int iSetID)
		{
			// Three trigger symbols on one set are enough for the bonus.
			return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID) >= 3;
		}

		override protected bool OneTriggerSymbolPerReelMax()
		{
			return true; //Multipay main set max of 5 for all sets
		}

		/// <summary>
		/// iRet is overwritten on each match, so the result is the count from the highest-indexed
		/// active set that triggered: sets 0 and 3 triggering with 3 and 4 symbols give 4, and no
		/// trigger gives 0.
		/// </summary>
		virtual protected int GetTotalNumberOfBonusSymbolsThatTriggeredBonus()
		{
			HydraReelSet pSetTmp;
			int i = 0;
			int iRet = 0;

			for(i = 0; i < 5; i++)
			{
				pSetTmp = (HydraReelSet)pListReelSets.At(i);
				
				if (pSetTmp.GetIsActive() && HasTriggeredBonusOnSet(i))
				{
					iRet = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(i);
				}
			}

			return iRet;
		}

		//DOES NOT INCLUDE SET 1
		virtual protected int GetNumberOfSetsThatTriggeredBonus()
		{
			// Counts sets 0, 2, 3 and 4 with three or more trigger symbols, active or not;
			// ShowFreeSpinsAwardedText picks its tile from this count.
			int i = 0;
			int[] iNumBonusSymbols = new int[5];
			int iCounter = 0;

			for(i = 0; i < 5; i++)
			{
				if(i == 1)
					continue;

				iNumBonusSymbols[i] = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(i);
				
				if (iNumBonusSymbols[i] >= 3)
				{
					iCounter++;
				}
			}

			return iCounter;
		}
		
		override protected void InitPaychartCoords()
		{
			base.InitPaychartCoords();
			
			// The four paychart coordinates come from layout rects 78, 76, 77 and 75.
			pList_HydraPaychartCoords.ReplaceAt(0, assetMap_SMP.cl_SuperMultiPay.GetRect(78));
			pList_HydraPaychartCoords.ReplaceAt(1, assetMap_SMP.cl_SuperMultiPay.GetRect(76));
			pList_HydraPaychartCoords.ReplaceAt(2, assetMap_SMP.cl_SuperMultiPay.GetRect(77));
			pList_HydraPaychartCoords.ReplaceAt(3, assetMap_SMP.cl_SuperMultiPay.GetRect(75));
		}
		
		override public HydraSlotCelebrations GetNewSlotCelebrationsInstance()
		{
			return new HydraSuperMultiPaySlotCelebrations(ShowAsCash, assetMap_SMP);
		}

		override public void InitCelebrations()
		{
			// Win meter fonts and rects 32 and 58 are only applied with the in-game dashboard; the
			// coin spray then starts at the main position until a Calibrate method moves it.
			base.InitCelebrations();

			//Update win font colors in win meter, and all of the additional credit stuff
			if(CONFIG_UsingInGameDashboard)
				pSlotCelebrationManager.InitWinFonts(
					assetMap_GPlus.pFont_GPlus5x3WinMeterFont, assetMap_GPlus.pFont_GPlus5x3WinMeterFont, 
					assetMap_SMP.cl_SuperMultiPay.GetRect(32), assetMap_SMP.cl_SuperMultiPay.GetRect(58));

			pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(GetCoinSprayMidPosition(0), 1);
		}

		virtual protected PhantomPoint GetCoinSprayMidPosition(int iSetID)
		{
			return iSetID == 1 ? pPoint_CoinSprayFree : pPoint_CoinSprayMain;
		}

		override protected void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The five of a kind bonus is only queued during free spins.
			if(IsDoingFreeSpins)
				base.AddFiveOfAKindBonusToQueue(theQueue);
		}

		override protected void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// With the cheat flag off, no pre-pay rounds are queued; during normal spins the
			// triggered sets are also recorded for the bonus awarded text.
			if(bCheatFreeSpinsEnabled)
			{
				base.AddPrePayBonusRoundsToQueue(theQueue);

				if(!IsDoingFreeSpins)
				{
					SetupTriggeredSets();
				}
			}
		}

		/// <summary>
		/// Sums the math model's initial free spins for each of sets 0, 2, 3 and 4, passing each
		/// set's trigger count whatever it is, so two triggering sets each add their own award.
		/// </summary>
		override protected int GetNumberOfFreeSpinsAwarded(int iCurSetID)
		{
			int i = 0;
			int iRet = 0;

			for(i = 0; i < 5; i++)
			{
				if(i == 1)
					continue;

				iRet += mathModel.GetNumberOfInitialFreeSpins(GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(i));
			}

			return iRet;
		}

		/// <summary>
		/// Only set 1 adds to the retrigger spins; the loop skips every other set.
		/// </summary>
		override protected int GetNumberOfRetriggerSpinsAwarded()
		{
			int i = 0;
			int iRet = 0;

			for(i = 0; i < 5; i++)
			{
				if(i != 1)
					continue;

				iRet += mathModel.GetNumberOfInitialFreeSpins(GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(i));
			}

			return iRet;
		}

		//Just sets winning lines for all of the reel sets in this game
		override protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			SetWinningLinesForBonusOnAllSets(pBonusInfo);
		}

		/// <summary>
		/// Builds one specific-symbols winning line from the first bonus symbol in each reel of
		/// every set that triggered, filtered by the adjacency rule, and stores it on the bonus
		/// info.
		/// </summary>
		virtual protected void SetWinningLinesForBonusOnAllSets(BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> arrSymbolsOfInterest = new PhantomArrayList<HydraSymbol>(); //We will use this to setup the line info draw in the reel set
			HydraSymbol tmpSymbol = null; //Need so much references to symbols
			HydraReelSet tmpSet; //Same with reel sets
			int iCurSetIndex = 0; //Which reel set id we are at
			int iCurReelIndex; //Which reel we are on
			int iCurRowIndex; //Which row we are on
			int iNumBonusSymbolsOnSetReel; //Number of bonus symbols on a set
			WinningLineInfo pLineInfo = new WinningLineInfo(); //The payline info class
			pLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			//Populate the symbols of interest and symbols of the line
			for(iCurSetIndex = 0; iCurSetIndex < 5; iCurSetIndex++)
			{
				tmpSet = pListReelSets.At(iCurSetIndex);

				//Need to account for final iteration of next iteration in the free spins rounds, check the next level of bonus symbols
				if(HasTriggeredBonusOnSet(iCurSetIndex))
				{
					for(iCurReelIndex = 0; iCurReelIndex < tmpSet.GetNumberOfReels(); iCurReelIndex++)
					{
						iNumBonusSymbolsOnSetReel = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iCurSetIndex, iCurReelIndex);

						//Search through a column for the first bonus symbol
						for(iCurRowIndex = 1; iCurRowIndex < tmpSet.GetNumberOfVisibleRowsForReel(iCurReelIndex) + 1; iCurRowIndex++)
						{
							tmpSymbol = tmpSet.GetHydraSymbolImage(iCurReelIndex, iCurRowIndex);

							//Add Symbol if it's a bonus symbol with the rest of vital payline info
							if(tmpSymbol.IsBonusSymbol())
							{
								if(!GameDoesAdjacentBonusTriggers() || iNumBonusSymbolsOnSetReel == iCurReelIndex)
								{
									pLineInfo.AddSymbolOfInterest(iCurReelIndex, iCurRowIndex);
									pLineInfo.SetWinningHydraSymbol(tmpSymbol);
									arrSymbolsOfInterest.Add(tmpSymbol);
								}

								break; //Found the bonus symbol, no more need to go through column, break bro!
							}
						}
					}
				}
			}

			//set remaining vital payline info
			pLineInfo.winningSymbolCount = arrSymbolsOfInterest.Size();
			// The symbol count is the total collected across all triggering sets.
			pLineInfo.SetSymbolsInPayline(arrSymbolsOfInterest);
			pLineInfo.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.000000f, 1.0f); //Legacy Color
			
			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				// Only set 0 shows the line, and only when the bonus asks for payline info; the
				// line is stored on the bonus info either way.
				pListReelSets.At(0).AddWinningLine(pLineInfo);
			}

			pBonusInfo.line = pLineInfo;
		}
		
		/// <summary>
		/// Shows the free spins awarded panel with the current free spin count; its tile comes from
		/// the number of triggering sets, so two sets pick tile 1.
		/// </summary>
		override protected void ShowFreeSpinsAwardedText(float fTime)
		{
			base.ShowFreeSpinsAwardedText(fTime);
			
			//Sound - Play Intro Loop
			PlayIntroLoop();
			
			//Show Free Spins Awarded
			pSprite_FreeSpinsAwarded.ClearActionsQueue();
			pSprite_FreeSpinsAwarded.SetCurrentTile(GetNumberOfSetsThatTriggeredBonus() - 1);
			
			if(!bInstaSpinsEnabled)
				pSprite_FreeSpinsAwarded.QueueFade(fTime, 0f, 1f, 0.0f);
			else
				pSprite_FreeSpinsAwarded.SetFadeLevel(1f);
			
			//Show Free Spins Amount
			pSprite_FreeSpinsAwardedFont.ClearActionsQueue();
			pSprite_FreeSpinsAwardedFont.SetText(m_iNumberOfFreeSpins.ToString());
			
			if(!bInstaSpinsEnabled)
				pSprite_FreeSpinsAwardedFont.QueueFade(fTime, 0f, 1f, 0.0f);
			else
				pSprite_FreeSpinsAwardedFont.SetFadeLevel(1f);
		}
		
		/// <summary>
		/// Hides what ShowFreeSpinsAwardedText showed and calls the intro loop stop hook.
		/// </summary>
		override protected void FadeFreeSpinsAwardedText(float fTime)
		{
			base.FadeFreeSpinsAwardedText(fTime);
			
			//Sound - Stop Intro Loop
			StopIntroLoop();
			
			//Hide Free Spins Awarded
			pSprite_FreeSpinsAwarded.ClearActionsQueue();
			
			if(!bInstaSpinsEnabled)
				pSprite_FreeSpinsAwarded.QueueFade(fTime, 1, 0, 0.0f);
			else
				pSprite_FreeSpinsAwarded.SetFadeLevel(0f);
			
			//Hide Free Spins Amount
			pSprite_FreeSpinsAwardedFont.ClearActionsQueue();
			
			if(!bInstaSpinsEnabled)
				pSprite_FreeSpinsAwardedFont.QueueFade(fTime, 1, 0, 0.0f);
			else
				pSprite_FreeSpinsAwardedFont.SetFadeLevel(0f);
		}
		
		/// <summary>
		/// Each set's glow is updated and drawn before its frame.
		/// </summary>
		override public void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			int i = 0;
			
			//Draw New Reel Frames
			for(i = 0; i < 5; i++)
			{
				pSprites_ReelFrameGlow[i].Update();
				pSprites_ReelFrameGlow[i].Draw();

				pSprites_ReelFrame[i].Update();
				pSprites_ReelFrame[i].Draw();
			}
		}

		/// <summary>
		/// For each set, draws the transfer overlays on cells flagged in bIsTransferrableSymbol,
		/// then each reel's symbol anticipation, then, except for set 1, the darkening box clipped
		/// to that set's reel area.
		/// </summary>
		override protected void RenderAnticipationLayer()
		{
			base.RenderAnticipationLayer();

			HydraReelSet pSet_Tmp;
			int i = 0;
			int j = 0;
			int k = 1;

			for(i = 0; i < 5; i++)
			{
				pSet_Tmp = pListReelSets.At(i);

				for(j = 0; j < pSet_Tmp.GetNumberOfReels(); j++)
				{
					for(k = 1; k < pSet_Tmp.GetNumberOfVisibleRowsForReel(j) + 1; k++)
					{
						// Flags come from set 0's grid, and null overlay slots are skipped.
						if(bIsTransferrableSymbol[j][k] && pSprites_TransferSymbols[i][j][k] != null)
						{
							pSprites_TransferSymbols[i][j][k].Update();
							pSprites_TransferSymbols[i][j][k].Draw();
						}
					}

					pSprites_SymbolAnticipation[i][j].Update();
					pSprites_SymbolAnticipation[i][j].Draw();
				}
				
				if(i != 1)
				{
					// The clip keeps the scaled-up box inside this set's reels and is removed
					// right after drawing.
					DrawUtils.SetClipRect(GetRectForAllReels(i));

					pSprites_ReelFrameBlackBox[i].Update();
					pSprites_ReelFrameBlackBox[i].Draw();

					DrawUtils.UnSetClipRect();
				}
			}
		}
		
		/// <summary>
		/// Transfer highlights belong to set 0's reels and are drawn once, not per set.
		/// </summary>
		override public void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			int i = 0;
			int j = 0;

			for(i = 0; i < iNumberOfReels; i++)
			{
				for(j = 0; j < pSprites_TransferHighlights[i].Length; j++)
				{
					if(pSprites_TransferHighlights[i][j] != null)
					{
						pSprites_TransferHighlights[i][j].Update();
						pSprites_TransferHighlights[i][j].Draw();
					}
				}
			}
		}
		
		override public void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				pSprites_BonusAwarded[i].Update();
				pSprites_BonusAwarded[i].Draw();
			}
			
			pSprite_FreeSpinsAwardedFont.Update();
			pSprite_FreeSpinsAwardedFont.Draw();
			
			pSprite_FreeSpinsAwarded.Update();
			pSprite_FreeSpinsAwarded.Draw();

			pSprite_CreditsWon.Update();
			pSprite_CreditsWon.Draw();
			
			pSprite_CreditsWonFont.Update();
			pSprite_CreditsWonFont.Draw();
		}

		/// <summary>
		/// Moves the set anticipation to iNextSetID. After the delay (600 for set 2,
		/// fBaseReelStopTime otherwise), its glow fades to 1 and all others to 0, while sets after
		/// it get a 0.5 darkening box; iNextSetID 3 lights set 3 and darkens set 4 only. Insta
		/// spins, skill stop and small sets during free spins return early.
		/// </summary>
		virtual protected void DoSetAnticipation(int iNextSetID)
		{
			if(bInstaSpinsEnabled || m_bDoingSkillStop || (IsDoingFreeSpins && iNextSetID >= 2 && iNextSetID <= 4))
				return;

			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTmpFadeLevel = 0.0f;
			float fTmpTimeDelay = iNextSetID == 2 ? CONST_FLOAT_SMALL_SET_STOP_DELAY : fBaseReelStopTime;

			for(i = 0; i < 5; i++)
			{
				fTmpFadeLevel = iNextSetID == i ? 1.0f : 0.0f;
				
				//Do glows
				pSprites_ReelFrameGlow[i].ClearActionsQueue();
				if(!bInstaSpinsEnabled)
					pSprites_ReelFrameGlow[i].QueueFadeFromCurrent(fTime + fTmpTimeDelay, fTmpFadeLevel, 0.0f);
				else
					pSprites_ReelFrameGlow[i].SetFadeLevel(fTmpFadeLevel);

				fTmpFadeLevel = i > iNextSetID ? 0.5f : 0.0f;
				
				//Do Darkened Out Boxes
				pSprites_ReelFrameBlackBox[i].ClearActionsQueue();
				if(!bInstaSpinsEnabled)
					pSprites_ReelFrameBlackBox[i].QueueFadeFromCurrent(fTime + fTmpTimeDelay, fTmpFadeLevel, 0.0f);
				else
					pSprites_ReelFrameBlackBox[i].SetFadeLevel(fTmpFadeLevel);
			}
			
			//Close and off we go
			m_bDoingAnticipation = false;
		}

		/// <summary>
		/// Anticipating reels stop after 1000 instead of the normal 170.
		/// </summary>
		override protected float GetAnticipationStopDelay()
		{
			return CONST_FLOAT_ONE_SECOND;
		}

		//ref.. returns true if every single transferrable symbol is visible
		virtual protected bool IsFullReelTransferred(int iSetID, int iReelID)
		{
			// Checks every visible row of the final grid from row 1 and stops at the first symbol
			// that is not transferrable; a reel with no visible rows returns true.
			bool bRet = true;
			HydraReelSet pSetTemp = pListReelSets.At(iSetID);

			for(int i = 1; i < pSetTemp.GetNumberOfVisibleRowsForReel(iReelID) + 1 && bRet; i++)
			{
				if(!IsTransferrableSymbol(iFinalSpinSymbols[iSetID][iReelID][i].GetIndex()))
				{
					bRet = false;
				}
			}

			return bRet;
		}

		//Returns true if any bonus symbol has been transferred
		virtual protected bool IsTransferredBonusSymbolOnReel(int iSetID, int iReelID)
		{
			// Scans this reel's transferred symbols from row 1 and stops at the first bonus
			// symbol.
			HydraReelSet pSetTemp = pListReelSets.At(iSetID);
			HydraSymbol pTmpSymbol;
			int j;
			bool bRet = false;
			
			for(j = 1; j < pSetTemp.GetNumberOfVisibleRowsForReel(iReelID) + 1 && !bRet; j++)
			{
				pTmpSymbol = iTransferredSymbols[iSetID][iReelID][j];

				if(pTmpSymbol != null && pTmpSymbol.IsBonusSymbol())
					bRet = true;
			}
			
			return bRet;
		}

		/// <summary>
		/// Anticipates reel iNextReelID of a set and decides whether to stop it now. Outside free
		/// spins, a next reel that is wholly transferred or already holds a transferred bonus
		/// symbol gets no anticipation. A small set stops the reel only once its
		/// bHasStartedStopping is set, or on the final reel when no earlier small set is
		/// anticipating; otherwise the reel waits for StopFirstSpinningReelOnSet.
		/// </summary>
		override protected void DoReelAnticipation(int iSetID, int iNextReelID)
		{
			if(bInstaSpinsEnabled || m_bDoingSkillStop || iNextReelID > iNumberOfReels - 1)
				return;

			HydraReelSet pSetTemp = pListReelSets.At(iSetID);
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bool bDoAnticipation = true;
			bool bFinalReel = (iNextReelID == iNumberOfReels - 1);

			//Update overall doing anticipation bool and this one
			bDoingAnticipationOnSet[iSetID] = true;
			
			if(!IsDoingFreeSpins)
			{
				//No Anticipation if bonus symbol has been transferred AND is visible
				//-- No set set of 4 bonus symbols anticipations either by bonus symbols
				//Disable Anticipation on symbol, just stop reels every time
				if(IsFullReelTransferred(iSetID, iNextReelID) || IsTransferredBonusSymbolOnReel(iSetID, iNextReelID))
				{
					bDoAnticipation = false;
				}
			}

			if(bDoAnticipation)
			{
				PlayAnticipationSound();
				// The full-reel animation centres on row 2 of the next reel.
				pSprites_FullReelAnticipation[iSetID].SetMidPosition(pSetTemp.GetSymbolMidPosition(iNextReelID, 2));
				
				if(!bInstaSpinsEnabled)
				{
					pSprites_FullReelAnticipation[iSetID].QueueStartAnimation(fTime);
					pSprites_FullReelAnticipation[iSetID].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				}
				else
					pSprites_FullReelAnticipation[iSetID].SetFadeLevel(1.0f);
					
				if(iSetID != 0 && iSetID != 1)
				{
					if(bHasStartedStopping[iSetID] || (bFinalReel && !IsAPreviousReelSetAnticipating(iSetID)) )
						pSetTemp.StopReel(iNextReelID, GetAnticipationStopDelay());
				}
				else
					pSetTemp.StopReel(iNextReelID, GetAnticipationStopDelay());
			}
			else
			{
				// In this branch every set except 0 needs bHasStartedStopping, or an unblocked
				// final reel, before the reel is stopped with the normal delay.
				if(iSetID > 0)
				{
					if(bHasStartedStopping[iSetID] || (bFinalReel && !IsAPreviousReelSetAnticipating(iSetID)) ) //Need to make sure that set is actually stopping, might not be due to transfer detection
						pSetTemp.StopReel(iNextReelID, fBaseReelStopTime);
				}
				else
					pSetTemp.StopReel(iNextReelID, fBaseReelStopTime);
			}
			
			// ShouldDoSetAnticipation reads this flag when set 0's last reel lands.
			m_bDoingAnticipation = bDoAnticipation;
		}

		/// <summary>
		/// Only small sets from 2 up to iCurSetID - 1 are checked, so sets 0 to 2 always get false.
		/// </summary>
		virtual protected bool IsAPreviousReelSetAnticipating(int iCurSetID)
		{
			int i = 0;
			
			for(i = 2; i < iCurSetID; i++)
			{
				if(bDoingAnticipationOnSet[i]) 
					return true;
			}
			
			return false;
		}
		
		virtual protected void DoFinalReelAnticipationCleanup(int iSetID, int iReelID)
		{
			// Clears this set's per-reel symbol anticipations and hides its full-reel animation.
			ClearSymbolAnticipationsOnReelset(iSetID);
			
			//Clear full reel anticipation
			pSprites_FullReelAnticipation[iSetID].ClearActionsQueue();
			pSprites_FullReelAnticipation[iSetID].SetFadeLevel(0.0f);
		}

		override protected void StopAllAnticipations()
		{
			// Beyond the base cleanup, clears glows, darkening boxes, symbol anticipations and
			// full-reel anticipations on all five sets, dropping any queued fades.
			base.StopAllAnticipations();
			int i = 0;
			
			//Clear Anticipations
			for(i = 0; i < 5; i++)
			{
				pSprites_ReelFrameBlackBox[i].ClearActionsQueue();
				pSprites_ReelFrameBlackBox[i].SetFadeLevel(0.0f);
				
				pSprites_ReelFrameGlow[i].ClearActionsQueue();
				pSprites_ReelFrameGlow[i].SetFadeLevel(0.0f);

				//Clear various anticipations on all reels, stop full reel anticipation
				ClearSymbolAnticipationsOnReelset(i);
				pSprites_FullReelAnticipation[i].ClearActionsQueue();
				pSprites_FullReelAnticipation[i].SetFadeLevel(0.0f);
			}
		}
		
		virtual protected void ClearSymbolAnticipationsOnReelset(int iSetID)
		{
			int k = 0;
			
			for(k = 0; k < iNumberOfReels; k++)
			{
				pSprites_SymbolAnticipation[iSetID][k].ClearActionsQueue();
				pSprites_SymbolAnticipation[iSetID][k].SetFadeLevel(0.0f);
			}
		}

		/// <summary>
		/// For each cell flagged from set 0's grid, hides this set's overlay and writes the final
		/// symbol onto the reel, so a small set's reel ends up showing the symbol copied from set
		/// 0.
		/// </summary>
		virtual protected void ClearTransferOverlaysAndSetSymbolTypes(int iSetID, int iReelID)
		{
			HydraReelSet pSetTemp = pListReelSets.At(iSetID);
			int j = 0;
			
			for(j = 1; j < pSetTemp.GetNumberOfVisibleRowsForReel(iReelID) + 1; j++)
			{
				if(bIsTransferrableSymbol[iReelID][j])
				{
					pSprites_TransferSymbols[iSetID][iReelID][j].ClearActionsQueue();
					pSprites_TransferSymbols[iSetID][iReelID][j].SetFadeLevel(0f);
					
					SetSymbolType(iSetID, iReelID, j, iFinalSpinSymbols[iSetID][iReelID][j].GetIndex());
				}
			}
		}

		/// <summary>
		/// Commits the final symbols on every reel of every set, clears all anticipation flags and
		/// sprites, and hides the transfer highlights.
		/// </summary>
		override public void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();

			int i = 0;
			int j = 0;
			
			//Clear last anticipation
			for(i = 0; i < 5; i++)
			{
				HydraReelSet pSetTemp = pListReelSets.At(i);
				bDoingAnticipationOnSet[i] = false;
				
				//Clear symbol anticipations, set symbols
				for(j = 0; j < pSetTemp.GetNumberOfReels(); j++)
				{
					ClearTransferOverlaysAndSetSymbolTypes(i, j);
				}
			}

			StopAllAnticipations();
			ResetTransferHighlights();
		}

		override protected void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			int i = 0;
			int j = 0;
			int k = 1;
			
			for(i = 0; i < 5; i++)
			{
				HydraReelSet pSetTemp = pListReelSets.At(i);

				//Bonus Small Set Symbols
				bHasStartedStopping[i] = (i == 2);
				iNumberOfBonusSymbolsLandedOnSet[i] = 0;
				
				//Sprite Overlays
				for(j = 0; j < pSetTemp.GetNumberOfReels(); j++)
				{
					for(k = 1; k < pSetTemp.GetNumberOfVisibleRowsForReel(j) + 1; k++)
					{
						// The transfer flags are indexed by reel and row only, so each set's pass
						// clears the same cells.
						ResetTransfers(i, j, k);
					}
				}
			}
			
			ResetTransferHighlights();
		}

		virtual protected void ResetTransferHighlights()
		{
			int i = 0;
			int j;

			for(i = 0; i < 5; i++)
			{
				HydraReelSet pSetTemp = pListReelSets.At(i);

				for(j = 0; j < pSetTemp.GetNumberOfReels(); j++)
				{
					// Highlights are indexed by reel only, so every set's pass clears the same
					// sprites.
					for(int k = 0; k < pSprites_TransferHighlights[j].Length; k++)
					{
						if(pSprites_TransferHighlights[j][k] != null)
						{
							pSprites_TransferHighlights[j][k].ClearActionsQueue();
							pSprites_TransferHighlights[j][k].SetFadeLevel(0.0f);
						}
					}
				}
			}
		}

		virtual protected void ResetTransfers(int iSetID, int iReelID, int iRowID)
		{
			//Bool data
			bIsTransferrableSymbol[iReelID][iRowID] = false;
		}

		/// <summary>
		/// Sum of transfer symbols over every reel of the set's current images.
		/// </summary>
		virtual protected int GetNumberOfTransferSymbolsOnSet(int iSetID)
		{
			HydraReelSet pSetTemp = pListReelSets.At(iSetID);
			int i = 0;
			int iCtr = 0;

			for(i = 0; i < pSetTemp.GetNumberOfReels(); i++)
			{
				iCtr += GetNumberOfTransferSymbolsOnReel(iSetID, i);
			}

			return iCtr;
		}

		virtual protected int GetNumberOfTransferSymbolsOnReel(int iSetID, int iReelID)
		{
			HydraReelSet pSetTemp = pListReelSets.At(iSetID);
			HydraSymbol pSymbolTemp;
			int i = 1;
			int iCtr = 0;
			
			// Counts the visible rows, from 1, whose current image is transferrable, so a reel
			// holds at most as many as it has visible rows.
			for(i = 1; i < pSetTemp.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				pSymbolTemp = pSetTemp.GetHydraSymbolImage(iReelID, i);
				
				if (IsTransferrableSymbol(pSymbolTemp.GetIndex()))
					iCtr++;
			}

			return iCtr;
		}

		virtual protected bool ShouldDoTransferAnticipation()
		{
			int iSetTransfered = 0;
			int iCurSet = GetNumberOfTransferSymbolsOnSet(iSetTransfered);

			// Six or more transfer symbols on set 0 call for a set anticipation.
			return iCurSet >= 6;
		}

		abstract protected bool IsTransferrableSymbol(int iSymbolType);

		virtual protected bool ShouldDoSetAnticipation()
		{
			// A set anticipation runs when set 0 holds six or more transfer symbols, when its last
			// reel was anticipating, or when it holds more than one bonus symbol.
			if(ShouldDoTransferAnticipation() || m_bDoingAnticipation || GetTotalNumberOfBonusSymbolsOnReels(0) > 1)
				return true;

			return false;
		}

		override public void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();

			//Game Specific Stuff - for each child classes override AFTER making base call
			if(!IsDoingFreeSpins)
			{
				// Transfer flags come from set 0's current images; during free spins none of this
				// runs, so the grids keep the last paid spin's contents.
				FindTransferSymbols();

				/** SETUP SYMBOL CLEARING **/
				HydraReelSet pSetTmp;
				int i = 0;
				for(; i < pListReelSets.Size(); i++)
				{
					pSetTmp = (HydraReelSet)pListReelSets.At(i);

					//Create Symbols
					iResultingSpinSymbols[i] = new HydraSymbol[pSetTmp.GetNumberOfReels()][];
					iFinalSpinSymbols[i] = new HydraSymbol[pSetTmp.GetNumberOfReels()][];
					iTransferredSymbols[i] = new HydraSymbol[pSetTmp.GetNumberOfReels()][];

					for(int j = 0; j < pSetTmp.GetNumberOfReels(); j++)
					{
						iResultingSpinSymbols[i][j] = new HydraSymbol[pSetTmp.GetNumberOfVisibleRowsForReel(j) + 1];
						iFinalSpinSymbols[i][j] = new HydraSymbol[pSetTmp.GetNumberOfVisibleRowsForReel(j) + 1];
						iTransferredSymbols[i][j] = new HydraSymbol[pSetTmp.GetNumberOfVisibleRowsForReel(j) + 1];

						for(int k = 0; k < pSetTmp.GetNumberOfVisibleRowsForReel(j) + 1; k++)
						{
							// Row 0 is copied too, though later loops read rows from 1.
							iResultingSpinSymbols[i][j][k] = pSetTmp.GetHydraSymbolImage(j, k);
							iFinalSpinSymbols[i][j][k] = pSetTmp.GetHydraSymbolImage(j, k);
							iTransferredSymbols[i][j][k] = null;
						}
					}
				}
				
				// Runs last because it reads the snapshot just taken.
				CalculateEndResultsForSpin();
			}
		}

		/// <summary>
		/// For each small set and each of its cells, copies set 0's symbol at the same reel and row
		/// into the final and transferred grids when that symbol is transferrable; a transferrable
		/// symbol on set 0 reel 2 row 3 ends up on reel 2 row 3 of sets 2, 3 and 4.
		/// </summary>
		virtual protected void CalculateEndResultsForSpin()
		{
			/** TRANSFER MOVING AROUND **/
			HydraReelSet pSet_Tmp;
			int s = 2;
			int i = 0;
			int j = 1;
			
			for(s = 2; s <= 4; s++)
			{
				pSet_Tmp = pListReelSets.At(s);
				for(i = 0; i < pSet_Tmp.GetNumberOfReels(); i++)
				{
					for(j = 1; j < pSet_Tmp.GetNumberOfVisibleRowsForReel(i) + 1; j++)
					{
						if(IsTransferrableSymbol(iResultingSpinSymbols[0][i][j].GetIndex()))
						{
							iFinalSpinSymbols[s][i][j] = iFinalSpinSymbols[0][i][j];
							iTransferredSymbols[s][i][j] = iFinalSpinSymbols[0][i][j];
						}
						else if(IsTransferrableSymbol(iFinalSpinSymbols[0][i][j].GetIndex()))
						{
							iFinalSpinSymbols[s][i][j] = iFinalSpinSymbols[0][i][j];
							iTransferredSymbols[s][i][j] = iFinalSpinSymbols[0][i][j];
						}
					}
				}
			}
		}

		#region Sound Helpers
		/// <summary>
		/// Empty sound hooks that subclasses may override; the free spin states call them at the
		/// awarded text, tally and transition points.
		/// </summary>
		virtual protected void PlayTallySample()
		{

		}
		
		virtual protected void StopTallySample()
		{

		}
		
		virtual protected void PlayBonusEndSample()
		{
			
		}
		
		virtual protected void StopBonusEndSample()
		{

		}

		virtual protected void PlayIntroLoop()
		{

		}
		
		virtual protected void StopIntroLoop()
		{

		}
		#endregion
		#region Game Control States
		
		///**** Bonus In ****/
		override protected void InitFSTransIn()
		{
			base.InitFSTransIn();

			//Other stuff
			float fTime = PhantomUtil.PhantomGetTimeMS();
			SetFreeSpinWinOffset();
			FadeBonusAwardedText(fTime);
		}

		override protected void InitFSTallyBonus()
		{
			base.InitFSTallyBonus();

			//Show Credits WOn
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Free spin music fades over 800 while the bonus end and tally hooks run.
			pSlotCelebrationManager.StopFreeSpinMusic(CONST_FLOAT_STORYBOARD_FADE_DURATION);
			PlayBonusEndSample();
			PlayTallySample();
			
			//New addition, always end the bonus set on the first set, these things are messy :/
			pListReelSets.At(1).EndPaylineCycle(true); //End set in middle, not on target symbol (unlike default method)
			pSprite_CreditsWon.SetFadeLevel(1.0f);
			pSprite_CreditsWonFont.SetFadeLevel(1.0f);
			// The shown total adds iFreeSpinWinOffset to the free spin win.
			pSprite_CreditsWonFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, true));
			fTime += 3000.0f; //Rollup time :/
			
			// A dummy action about 3000 after now serves as the rollup wait; UpdateFSTallyBonus
			// calls CheckPayoutStatus once the timer's actions are done.
			if(!bInstaSpinsEnabled)
			{
				//Finish Rollup
				pSprite_DummyTimer.QueueDummyAction(fTime, CONST_FLOAT_ONE);
			}
		}

		override protected void UpdateFSTallyBonus()
		{
			base.UpdateFSTallyBonus();

			// Waits for the rollup timer queued in InitFSTallyBonus.
			if(pSprite_DummyTimer.ActionsComplete())
			{
				//Finish Spinning
				CheckPayoutStatus();
			}
		}

		override protected void InitFSTransOut()
		{
			base.InitFSTransOut();
			StopTallySample();
			StopBonusEndSample();
		}

		override protected void UpdateFSTransOut()
		{
			base.UpdateFSTransOut();
			
			if(pSprite_DummyTimer.ActionsComplete())
			{
				// The credits won panel hides once the transition timer finishes.
				pSprite_CreditsWon.SetFadeLevel(0.0f);
				pSprite_CreditsWonFont.SetFadeLevel(0.0f);
			}
		}
		
		override protected void InitAfterTransitionBonus()
		{
			base.InitAfterTransitionBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// A 250 wait is queued before UpdateAfterTransitionBonus checks the payout.
			if(!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueueDummyAction(fTime, 250);
			}
		}

		override protected void UpdateAfterTransitionBonus()
		{
			base.UpdateAfterTransitionBonus();

			if(pSprite_DummyTimer.ActionsComplete())
			{
				//Finish Spinning
				CheckPayoutStatus();
			}
		}
		#endregion
		#region Bonus Stuff
		/** Transfer **/
		virtual protected void FindTransferSymbols()
		{
			// Flags each visible cell of set 0 whose current image is transferrable; these flags
			// drive overlays and symbol commits on every set.
			int i = 0;
			int j = 1;
			int iTmpSetID = 0;
			HydraReelSet pSetTmp = pListReelSets.At(iTmpSetID);
			
			for(i = 0; i < pSetTmp.GetNumberOfReels(); i++)
			{
				for(j = 1; j < pSetTmp.GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					HydraSymbol pTmpSymbol = pSetTmp.GetHydraSymbolImage(i, j);
					
					if(IsTransferrableSymbol(pTmpSymbol.GetIndex()))
					{
						bIsTransferrableSymbol[i][j] = true;
					}
					else
					{
						bIsTransferrableSymbol[i][j] = false;
					}
				}
			}
		}

		/// <summary>
		/// Animates set 0's reel iReelID into set iSetID. The reel's transfer highlight finishes
		/// from tile 7 to its end and then fades. Each transferrable symbol spawns an overlay that
		/// moves from its set 0 position to the target cell over 300 while scaling to the target
		/// symbol's size. Skill stop returns early.
		/// </summary>
		virtual protected void TransferReelTo(float fTime, int iSetID, int iReelID)
		{
			if(m_bDoingSkillStop)
				return;

			HydraReelSet pSetTmp = pListReelSets.At(0);
			HydraReelSet pTransferSet = pListReelSets.At(iSetID);
			HydraSymbol pTmpSymbol;
			float fSymbolHeightRatio;
			int j = 1;
			int iIndexForHighlights = 7;
			int iTotalIndexForHightlights;

			int iNumberTransferSymbols = GetNumberOfTransferSymbolsOnReel(0, iReelID);
			
			if(iNumberTransferSymbols > 0)
			{
				if(!bInstaSpinsEnabled)
				{
					iTotalIndexForHightlights = pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].GetNumberOfTiles();
					// 62.5 per remaining tile: a highlight with 15 tiles plays 8 more and starts
					// fading 62.5 * 8 = 500 later.
					float fHighlightTime = 62.5f * (iTotalIndexForHightlights - iIndexForHighlights);

					//Animation	
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].QueueTileMapAnimation(fTime, iIndexForHighlights, iTotalIndexForHightlights - 1, CONST_FLOAT_16);
					
					//Fade
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].QueueFade(fTime + fHighlightTime, 1.0f, 0.0f, 0.0f);	
				}
				else
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].SetCurrentTile(pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].GetNumberOfTiles() - 1);
			}
			
			/** Transfer symbols **/
			for(j = 1; j < pSetTmp.GetNumberOfVisibleRowsForReel(iReelID) + 1; j++)
			{
				pTmpSymbol = pSetTmp.GetHydraSymbolImage(iReelID, j);
				// A target symbol 60 high over a main symbol 120 high gives 0.5.
				fSymbolHeightRatio = (float)pTransferSet.GetHydraSymbolImage(iReelID, j).GetSymbolHeight() / (float)pTmpSymbol.GetSymbolHeight();
				
				if(IsTransferrableSymbol(pTmpSymbol.GetIndex()))
				{
					pSprites_TransferSymbols[iSetID][iReelID][j].CreateFromAnimatingComposition(pTmpSymbol.GetAnimatingComposition().Clone());
					
					if(!bInstaSpinsEnabled)
					{
						// The fade starts from the overlay's current level.
						pSprites_TransferSymbols[iSetID][iReelID][j].QueueFade(fTime, pSprites_TransferSymbols[iSetID][iReelID][j].GetFadeLevel(), 1.0f, 0.0f);
						pSprites_TransferSymbols[iSetID][iReelID][j].QueueMove(fTime, pTmpSymbol.GetMidPosition(), GetSymbolMidPosition(iSetID, iReelID, j), 300.0f);
						pSprites_TransferSymbols[iSetID][iReelID][j].QueueScale(fTime, 1.0f, fSymbolHeightRatio, 300.0f);
					}
					else
					{
						pSprites_TransferSymbols[iSetID][iReelID][j].SetFadeLevel(1.0f);
						pSprites_TransferSymbols[iSetID][iReelID][j].SetMidPosition(GetSymbolMidPosition(iSetID, iReelID, j));
						pSprites_TransferSymbols[iSetID][iReelID][j].SetScale(fSymbolHeightRatio);					
					}
				}
			}
		}

		virtual protected void TransferReelsTo(float fTime, int iSetID)
		{
			int i = 0;

			for(i = 0; i < iNumberOfReels; i++)
				TransferReelTo(fTime, iSetID, i);
		}

		/// <summary>
		/// Sets 2 to 4 all receive the same reel-by-reel transfer.
		/// </summary>
		virtual protected void TransferReelsToSmallSets(float fTime)
		{
			int i = 0;
			
			for(i = 2; i <= 4; i++)
				TransferReelsTo(fTime, i);
		}

		virtual protected void PlayTransferSound(float fTime)
		{
			// Queued on the dummy timer so it plays at fTime rather than immediately.
			if(!bInstaSpinsEnabled && !m_bDoingSkillStop)
			{
				pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_SMP.pSample_SUPER_SYMBOL_TRANSFER);
			}
		}

		/// <summary>
		/// Places and starts the highlight for the number of transfer symbols on set 0's reel
		/// iReelID, playing tiles 0 to 7; TransferReelTo continues from tile 7. Skill stop clears
		/// all highlights instead.
		/// </summary>
		virtual protected void TurnOnTransferHighlights(float fTime, int iSetID, int iReelID)
		{
			if(m_bDoingSkillStop)
			{
				ResetTransferHighlights();
				return;
			}

			HydraReelSet pSetTmp = pListReelSets.At(iSetID);
			HydraSymbol pTmpSymbol;
			PhantomPoint pMidPoint;
			pMidPoint = new PhantomPoint();
			
			int i = 1;
			int iSymbolRowId = -1;

			int iNumberTransferSymbols = GetNumberOfTransferSymbolsOnReel(0, iReelID);
			
			/** Find Row Position to attatch 3 transfer symbol highlight to (4th row first, if it's there) **/
			for(i = 1; i < pSetTmp.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				pTmpSymbol = pSetTmp.GetHydraSymbolImage(iReelID, i);
				
				if(IsTransferrableSymbol(pTmpSymbol.GetIndex()))
				{
					// The row kept is the last transferrable one, except that row 2 is passed over
					// when there are two, so transfers on rows 2 and 3 keep row 3.
					if(!(iNumberTransferSymbols == 2 && i == 2)) //Skip 2nd row if there are 2 transfers, we will use it later
						iSymbolRowId = i;
				}
			}
			
			//Get Midpoint
			switch(iNumberTransferSymbols)
			{
			case 1:
				pMidPoint = pSetTmp.GetSymbolMidPosition(iReelID, iSymbolRowId);
				break;
			case 2:
				// Two transfers centre between row 2 and the row found above, for example halfway
				// between rows 2 and 3.
				pMidPoint = PhantomUtil.InterpolatePointsGlobally(pSetTmp.GetSymbolMidPosition(iReelID, 2), pSetTmp.GetSymbolMidPosition(iReelID, iSymbolRowId), 0.5f);
				break;
			case 3:
				// Three transfers centre on row 2.
				pMidPoint = pSetTmp.GetSymbolMidPosition(iReelID, 2);
				break;
			}

			if(iNumberTransferSymbols > 0)
			{
				pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].SetMidPosition(pMidPoint);
				
				if(!bInstaSpinsEnabled)
				{
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].QueueTileMapAnimation(fTime, 0, 7, CONST_FLOAT_16);	
				}
				else
				{
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].SetFadeLevel(1.0f);
					pSprites_TransferHighlights[iReelID][iNumberTransferSymbols - 1].SetCurrentTile(7);
				}
			}
		}

		/** Special Music **/
		override public void StopStoryboardMusic(float fFadeOutTime)
		{
			// Stopping the storyboard music also fades both group tracks.
			base.StopStoryboardMusic(fFadeOutTime);
			StopGroupStoryboardMusic(fFadeOutTime);
		}
		
		/// <summary>
		/// Switches to the group music for set iSetID. For sets 2 and 3, the regular storyboard is
		/// stopped, which also fades the group tracks, and then that set's track for the current
		/// spin track fades in. Set 4 neither stops nor starts anything, so whatever is playing
		/// continues.
		/// </summary>
		virtual protected void StartGroupStoryboardMusic(int iSetID, float fFadeInTime)
		{
			PhantomSample pSample = null;
			
			//Stop Regular loop
			if(iSetID != 4)
				StopStoryboardMusic(fFadeInTime);

			//Group Stuff
			if(iSetID == 2)
				pSample = assetMap_SMP.pSample_grp2_reelspin[iCurrentReelSpinTrack];
			else if(iSetID == 3)
				pSample = assetMap_SMP.pSample_grp3_reelspin[iCurrentReelSpinTrack];
			
			//Actually Start sound
			if(pSample != null)
				pSample.SetFadeIn(fFadeInTime);
		}
		
		/// <summary>
		/// Fades out both group tracks for the current spin track, whichever one is playing.
		/// </summary>
		virtual protected void StopGroupStoryboardMusic(float fFadeOutTime)
		{
			//Stop ALL, audio manager will handle
			assetMap_SMP.pSample_grp2_reelspin[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
			assetMap_SMP.pSample_grp3_reelspin[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
		}
		
		/** Spin functions **/
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			//Spin started event
			if(bBroadcastSpinStarted)
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));

			// Insta spin does the whole spin in one call: after the optional broadcast, it starts
			// the music, spins the active reels, takes the post-spin snapshot, then raises the
			// landing event for every reel of every active set in order.
			StartStoryboardMusic(5.0f);

			SpinActiveReels();
			SetupPostSpinVariables();
			
			//Stop all reels
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				if(pListReelSets.At(i).GetIsActive())
				{
					for(int j = 0; j < pListReelSets.At(i).GetNumberOfReels(); j++)
					{
						pListReelSets.At(i).HandleReelLandedEvent(j);
					}
				}
			}
		}
		
		protected override void DoClickToStartClicked()
		{
			base.DoClickToStartClicked();
			// Free spin music starts when the player clicks to begin.
			pSlotCelebrationManager.StartFreeSpinMusic();
		}

		protected override HydraPaylineRenderer GetPaylineRenderer()
		{
			return base.GetPaylineRenderer();
		}

		/// <summary>
		/// The small-set stop sound plays when this set, a set anticipation or a reel anticipation
		/// is running, when a bonus is still possible here, or always on set 4.
		/// </summary>
		virtual protected bool ShouldPlaySmallReelStopSound(int iSetID, int iReelID)
		{
			bool bRet = false;
			
			if(bDoingAnticipationOnSet[iSetID] || bDoingSetAnticipation || m_bDoingAnticipation || IsBonusPossible(iSetID, iReelID) || iSetID == 4)
			{
				bRet = true;
			}
			
			return bRet;
		}

		#endregion
	}
}
