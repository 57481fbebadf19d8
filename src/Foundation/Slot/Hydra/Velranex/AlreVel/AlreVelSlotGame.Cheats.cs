/*
 * Adds this game's debug cheats to the shared cheat window: plain buttons that force reel stops or
 * math-model settings, and pick-em windows where a tester queues bonus outcomes. InitCheatWindow
 * registers the buttons, builds a free-spin stop table and then creates the pick-em windows in a
 * fixed order. That order gives each window the index (0 for the wheel bonus through 6 for the box
 * bonus) that the handlers and Go pass back to the window. Pick-em handlers only record a choice
 * in fields and grey out the chosen button. Go later applies each recorded choice and closes the
 * menu when at least one was applied, and every reel cheat goes through CheatIndividualReel on the
 * current reel set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SymeTix.Phantom.Renderer;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public partial class AlreVelSlotGame : HydraReelSlotGame
	{
		#region CHEAT WINDOW

		protected override void InitCheatWindow()
		{
			// Runs first so the base cheat buttons and window exist before this game's buttons are
			// appended.
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Kill Free Spins",new HydraPhantomButton.HandleButtonEvent(CheatKillFreeSpins),true);
			pCheatWindow.AddCustomCheat("Full Reel Stacks",new HydraPhantomButton.HandleButtonEvent(FullReelStacks),true);
			pCheatWindow.AddCustomCheat("Big Win ",new HydraPhantomButton.HandleButtonEvent(BigWin),true);
			pCheatWindow.AddCustomCheat("Huge Win",new HydraPhantomButton.HandleButtonEvent(HugeWin),true);
			pCheatWindow.AddCustomCheat("Pre Cog",new HydraPhantomButton.HandleButtonEvent(PreCog),true);
			
			pCheatWindow.AddCustomCheat("Symbol Upgrade",new HydraPhantomButton.HandleButtonEvent(TricksterSymbolUpgrade),true);
			// GetLastCustomButtonIndex has to be read right after the AddCustomCheat it refers to;
			// TricksterSymbolUpgrade uses the stored id to recolour this button each time the
			// toggle flips.
			nTricksterSymbolUpgradeCheatId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(nTricksterSymbolUpgradeCheatId, bCheatDoTricksterSymbolUpgrade);
			
			pCheatWindow.AddCustomCheat("Box Pick",new HydraPhantomButton.HandleButtonEvent(BoxPickCheat),false);

			GenerateFreeSpinsCheat();
			// Creates pick-em windows 0 to 6 and the shared Next, Prev, Go and Remove buttons.
			InitPickemMenu();
		}

		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			// Outside bonus play, payline cycling stops and each reel's stack list is emptied
			// while the reel keys stay in the dictionary, so no stack from the previous stop
			// remains recorded.
			if (!bInBonusState)
			{
				EndPaylineCycling();
				foreach (var key in pDict_ReelIdToListOfStacks.Keys)
				{
					pDict_ReelIdToListOfStacks[key].Clear();
				}
			}
		}

		//KILL FREE SPINS CHEAT
		private void CheatKillFreeSpins(ButtonEvent e)
		{
			// Sets the remaining count to 1 rather than 0; when freeSpinsId is 105 the counter
			// text is also rewritten from m_iNumberOfFreeSpins so the display shows the new count.
			if(IsDoingFreeSpins)
			{
				SetNumberOfFreeSpins(1);
				if(freeSpinsId == 105)
				{
					pSprite_WheelOfDeathNumberOfFreeGamesFont.SetText(m_iNumberOfFreeSpins.ToString());
				}
			}
		}

		//BONUS SELECT SCREEN CHEATS
		private void FullReelStacks(ButtonEvent e)
		{
			HydraReelSet pCurrentReelSet = GetCurrentReelSet();
			// Each call moves one reel and re-sends the others their current stops, so the five
			// calls together set reels 0 and 1 to strip index 33 and reels 2 to 4 to 41.
			CheatIndividualReel(pCurrentReelSet,33,0);
			CheatIndividualReel(pCurrentReelSet,33,1);
			CheatIndividualReel(pCurrentReelSet,41,2);
			CheatIndividualReel(pCurrentReelSet,41,3);
			CheatIndividualReel(pCurrentReelSet,41,4);
		}

		/// <summary>
		/// Uses the same reel stops as FullReelStacks and then fixes the math model's mystery stack
		/// symbol at 5.
		/// </summary>
		private void BigWin(ButtonEvent e){
			HydraReelSet pCurrentReelSet = GetCurrentReelSet();
			CheatIndividualReel(pCurrentReelSet,33,0);
			CheatIndividualReel(pCurrentReelSet,33,1);
			CheatIndividualReel(pCurrentReelSet,41,2);
			CheatIndividualReel(pCurrentReelSet,41,3);
			CheatIndividualReel(pCurrentReelSet,41,4);

			(mathModel as AlreVelMathModel).SetMysteryStackSymbol(5);
		}

		/// <summary>
		/// Uses the same reel stops as FullReelStacks with the mystery stack symbol fixed at 0.
		/// </summary>
		private void HugeWin(ButtonEvent e){
			HydraReelSet pCurrentReelSet = GetCurrentReelSet();
			CheatIndividualReel(pCurrentReelSet,33,0);
			CheatIndividualReel(pCurrentReelSet,33,1);
			CheatIndividualReel(pCurrentReelSet,41,2);
			CheatIndividualReel(pCurrentReelSet,41,3);
			CheatIndividualReel(pCurrentReelSet,41,4);

			(mathModel as AlreVelMathModel).SetMysteryStackSymbol(0);
		}

		/// <summary>
		/// Uses the same reel stops, picks the mystery stack symbol through SDRandomSingleton's
		/// IntRange(0,5), and sets bForcePrecog.
		/// </summary>
		private void PreCog(ButtonEvent e){
			HydraReelSet pCurrentReelSet = GetCurrentReelSet();
			CheatIndividualReel(pCurrentReelSet,33,0);
			CheatIndividualReel(pCurrentReelSet,33,1);
			CheatIndividualReel(pCurrentReelSet,41,2);
			CheatIndividualReel(pCurrentReelSet,41,3);
			CheatIndividualReel(pCurrentReelSet,41,4);

			(mathModel as AlreVelMathModel).SetMysteryStackSymbol(SDRandomSingleton.Instance.IntRange(0,5));
			bForcePrecog = true;
		}

		/// <summary>
		/// Only acts outside free spins and then gives each of the five reels a fixed strip index.
		/// Go calls this with an empty ButtonEvent, which works because e is never read.
		/// </summary>
		private void BoxPickCheat(ButtonEvent e)
		{

			if(!IsDoingFreeSpins)
			{
				HydraReelSet pCurrentReelSet = GetCurrentReelSet();
				CheatIndividualReel(pCurrentReelSet,44,0);
				CheatIndividualReel(pCurrentReelSet,52,1);
				CheatIndividualReel(pCurrentReelSet,127,2);
				CheatIndividualReel(pCurrentReelSet,73,3);
				CheatIndividualReel(pCurrentReelSet,124,4);
			}
		}
		
		private void TricksterSymbolUpgrade(ButtonEvent e)
		{
			// Only works during free spins with freeSpinsId 102. It flips the flag, recolours the
			// button saved in InitCheatWindow, and passes the new state to the math model.
			if(IsDoingFreeSpins && freeSpinsId == 102)
			{
				bCheatDoTricksterSymbolUpgrade = !bCheatDoTricksterSymbolUpgrade;
				pCheatWindow.SetCheatTextColor(nTricksterSymbolUpgradeCheatId, bCheatDoTricksterSymbolUpgrade);
				(mathModel as AlreVelMathModel).SetTricksterSymbolUpgradeEnabled(bCheatDoTricksterSymbolUpgrade);
			}
		}
		
		/// <summary>
		/// Writes a stop for every reel, not just iReel: reel iReel gets iReelStripIndex and every
		/// other reel is re-sent its own GetReelPosition, so repeated calls add up. Example: (33,
		/// 0) followed by (41, 2) leaves reel 0 at 33, reel 2 at 41 and the rest unchanged. Nothing
		/// happens when the set is inactive.
		/// </summary>
		private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			if(pSet.GetIsActive())
			{
				for( int i = 0; i < pSet.GetNumberOfReels(); i++ )
				{
					int newStopPosition = (iReel==i?iReelStripIndex:pSet.GetReel(i).GetReelPosition());
					pSet.GetReel(i).SetReelPosition(  newStopPosition  );
					pSet.CheatReel  (i , newStopPosition  );
				}
				// Called after the loop so it sees every position just written.
				pSet.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Builds a [reel set][reel][stop] table for 3 reel sets of 5 reels each. Each reel gets
		/// one stop from GetRandomReelStopForDesiredLandingSymbol(10), and the table goes to the
		/// cheat window's free-spin cheat.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int[][][] iReelStops = new int[3][][];
			for(int i=0; i<iReelStops.Length;i++)
			{
				iReelStops[i] = new int[5][];
				HydraReelSet pSet = GetReelSet(i);
				for(int j=0; j<iReelStops[i].Length; j++)
				{
					iReelStops[i][j]= new int[1];
					iReelStops[i][j][0]= pSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(10);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(iReelStops);
		}

		private void InitPickemMenu()
		{
			//BONUS WHEEL
			sBonusWheelText  = new string[] { "Wheel Bonus", 
				string.Empty, "5000", "250", "Trickster", "1500", "600", "Wheel Of Death", "200", "900",
				"Jackpot", "1800", "500", "Trickster", "2500",  "750",  "Wheel Of Death"};
			
			// In every label array, index 0 is the window title and index 1 is empty; the handlers
			// ignore event ids 0 and 1 and subtract 2 from the rest to get the choice.
			pCheatWindow.AddPickemCheatWindow();

			// Stores the button ids of window 0 in label order.
			iWheelCheatButtonIDs = new int[sBonusWheelText.Length];
			for(int i = 0; i < sBonusWheelText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sBonusWheelText[i],new HydraPhantomButton.HandleButtonEvent(PickemWheelBonus), 0, false);
				iWheelCheatButtonIDs[i] = pCheatWindow.GetLastCustomButtonIndex();
			}
			
			//JP WHEEL
			sJPWheelText  = new string[] { "Jackpot Wheel", 
				string.Empty, "Colossal","Grand", "Mini", "Grand", "Colossal", "Grand", "Mini", "Grand", 
				"Tres Magnifique",  "Grand", "Mini", "Grand" };
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sJPWheelText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sJPWheelText[i],new HydraPhantomButton.HandleButtonEvent(PickemJPWheelBonus), 1, false);
			}

			//BASE STACKED SYMBOLS
			sStackedSymsText= new string[] { "BASE STACKED SYMS", 
				string.Empty, "Wild", "Devil", "Skelly", "Jester", "Clown", "Mask 1", "Mask 2", "A", "K",  "Q"};
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sStackedSymsText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sStackedSymsText[i],new HydraPhantomButton.HandleButtonEvent(PickemBaseSymStack), 2, false);
			}
			
			//TRICKSTER SYMBOL UPGRADE
			sTricksterSymbolUpgradeText = new string[] { "Symbol Upgrade", 
				string.Empty, "WILD", "DEVIL", "SKELLY", "JESTER", "CLOWN"};
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sTricksterSymbolUpgradeText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sTricksterSymbolUpgradeText[i],new HydraPhantomButton.HandleButtonEvent(PickemTricksterSymbolUpgradeBonus), 3, false);
			}
			
			//WHEEL OF DEATH
			sWheelOfDeathText= new string[] { "Wheel of Death", 
				string.Empty, "7 FS at 4X", "12 FS at 2X", "8 FS at 3X", "10 FS at 2X" };
			
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sWheelOfDeathText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sWheelOfDeathText[i], new HydraPhantomButton.HandleButtonEvent(PickemWheelOfDeathBonus), 4, false);
			}

			//WHEEL OF DEATH -- RETRIGGER
			sWheelOfDeathRetriggerText= new string[] { "WOD Retrigger", 
				string.Empty, "2 Symbols", "3 Symbols", string.Empty, string.Empty, "4", "5", "6", "8", "8", "10", "12", "15" };
			
			// Buttons 6 to 9 carry the spin counts for a 2-symbol retrigger and buttons 10 to 13
			// those for 3 symbols. Both groups start greyed out and are enabled only after the
			// tester picks 2 or 3 symbols.
			pList_CheatWheelOfDeathRetriggerButtonIds2Symbols = new List<int>();
			pList_CheatWheelOfDeathRetriggerButtonIds2Symbols.Add(6); //four free spins
			pList_CheatWheelOfDeathRetriggerButtonIds2Symbols.Add(7); //five free spins
			pList_CheatWheelOfDeathRetriggerButtonIds2Symbols.Add(8); //six free spins
			pList_CheatWheelOfDeathRetriggerButtonIds2Symbols.Add(9); //eight free spins
			
			pList_CheatWheelOfDeathRetriggerButtonIds3Symbols = new List<int>();
			pList_CheatWheelOfDeathRetriggerButtonIds3Symbols.Add(10); //eight free spins
			pList_CheatWheelOfDeathRetriggerButtonIds3Symbols.Add(11); //ten free spins
			pList_CheatWheelOfDeathRetriggerButtonIds3Symbols.Add(12); //twelve free spins
			pList_CheatWheelOfDeathRetriggerButtonIds3Symbols.Add(13); //fifteen free spins
			
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sWheelOfDeathRetriggerText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sWheelOfDeathRetriggerText[i], new HydraPhantomButton.HandleButtonEvent(PickemWheelOfDeathRetriggerBonus), 5, false);

				if(pList_CheatWheelOfDeathRetriggerButtonIds2Symbols.Contains(i) 
			   || pList_CheatWheelOfDeathRetriggerButtonIds3Symbols.Contains(i))
				{
					pCheatWindow.SetPickemButtonActive(5, i, false);
				}
			}

			//BOX BONUS PICKS
			sBoxText  = new string[] {  "Box Bonus", 
				string.Empty, "Bonus Wheel","3", "4", "5", "7", "8", "10", "12", "15", "20", "25", "40", "50"};
			
			// Box picks collect here in click order; PickemBoxBonus caps them at three distinct
			// values and Remove takes off the newest.
			pList_BoxCheatPicks = new List<int>();
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 0; i < sBoxText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sBoxText[i], new HydraPhantomButton.HandleButtonEvent(PickemBoxBonus), 6, false);
			}

			//ARROWS
			pCheatWindow.AddPickemCheatButton("Next",new HydraPhantomButton.HandleButtonEvent(Next), -1, true);
			pCheatWindow.AddPickemCheatButton("Prev",new HydraPhantomButton.HandleButtonEvent(Prev), -1, true);
			pCheatWindow.AddPickemCheatButton("Go",new HydraPhantomButton.HandleButtonEvent(Go), -1, true);
			pCheatWindow.AddPickemCheatButton("Remove",new HydraPhantomButton.HandleButtonEvent(Remove), -1, true);
		}
		
		private void PickemWheelBonus(ButtonEvent e){
			int nEventID = e.eventID;
			if(nEventID == 0 || nEventID == 1){
				return;
			}
			
			// Every button is re-enabled before the clicked one is greyed, so only the latest
			// choice appears as taken.
			for(int i = 0; i < sBonusWheelText.Length; i++)
			{
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
			}
			
			pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);

			// The stop is the button index minus 2; for example, the first "Wheel Of Death" label
			// at index 7 gives stop 5.
			iWheelCheatStop = nEventID-2;

			bWheelBonusCheatSet = true;
		}
		
		
		private void PickemJPWheelBonus(ButtonEvent e){
			int nEventID = e.eventID;
			if(nEventID == 0 || nEventID == 1){
				return;
			}
			
			for(int i = 0; i < sJPWheelText.Length; i++)
			{
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
			}
			
			pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);
			
			// The stop is the button index minus 2; for example, the first "Grand" at index 3
			// gives stop 1.
			iJPWheelCheatStop = nEventID-2;
			
			bJPWheelBonusCheatSet = true;
		}
		
		private void PickemBaseSymStack(ButtonEvent e){
			int nEventID = e.eventID;
			if(nEventID == 0 || nEventID == 1){
				return;
			}
			
			for(int i = 0; i < sStackedSymsText.Length; i++)
			{
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
			}
			
			pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);
			
			// The symbol id is the button index minus 2, so "Wild" at index 2 gives 0 and "Q" at
			// index 11 gives 9; Go passes it to SetMysteryStackSymbol.
			iCheatStackedSymID = nEventID-2;
			
			bBaseStackeSymCheatSet = true;
		}

		private void PickemTricksterSymbolUpgradeBonus(ButtonEvent e)
		{
			// Picks are only accepted during free spins with freeSpinsId 102.
			if(IsDoingFreeSpins && freeSpinsId == 102)
			{
				int nEventID = e.eventID;
				if(nEventID == 0 || nEventID == 1){
					return;
				}
				
				for(int i = 0; i < sTricksterSymbolUpgradeText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
				}
				
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);
				
				// "WILD" at index 2 maps to 0 and "CLOWN" at index 6 maps to 4.
				nCheatTricksterSymbolToUpgradeTo = nEventID-2;
				
				bTricksterSymbolToUpgradeToCheatSet = true;
			}
		}
		
		private void PickemWheelOfDeathBonus(ButtonEvent e){
			// Picks are only accepted outside free spins.
			if(!IsDoingFreeSpins)
			{
				int nEventID = e.eventID;
				if(nEventID == 0 || nEventID == 1){
					return;
				}
				
				for(int i = 0; i < sWheelOfDeathText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
				}
				
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);
				
				// The four labels at indices 2 to 5 read entries 0 to 3 of
				// pList_WheelOfDeathInitialFreeSpinsAmounts, so that list needs at least four
				// entries, one per label.
				nCheatWheelOfDeathInitialNumberOfFreeSpins = pList_WheelOfDeathInitialFreeSpinsAmounts[nEventID-2];
				
				bWheelOfDeathCheatSet = true;
			}
		}

		private void PickemWheelOfDeathRetriggerBonus(ButtonEvent e)
		{
			//retrigger cheat window
			if(IsDoingFreeSpins && freeSpinsId == 105) //wheel of death
			{
				// Buttons 2 and 3 choose how many symbols to land. Choosing one shows only the
				// matching count buttons and clears any earlier count pick. Any other button is a
				// spin count whose label is parsed as the number added, e.g. button 11 "10" gives
				// 10.
				int nEventID = e.eventID;
				if(nEventID == 0 || nEventID == 1)
				{
					return;
				}
				
				if(nEventID == 2) //2 symbols selected
				{
					SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(2, true);
					SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(3, false);
					bWheelOfDeathRetriggerCheatSet = false;
					nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand = 2;
				}
				else if(nEventID == 3) //3 symbols selected
				{
					SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(2, false);
					SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(3, true);
					bWheelOfDeathRetriggerCheatSet = false;
					nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand = 3;
				}
				else
				{
					// The current group is re-enabled first, which undoes the grey-out of an
					// earlier count pick before the new pick is greyed.
					if(nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand == 2)
					{
						SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(2, true);
					}
					else if(nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand == 3)
					{
						SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(3, true);
					}
					
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), nEventID, false);
					
					nCheatWheelOfDeathNumberOfFreeSpinsAdded = Convert.ToInt32(sWheelOfDeathRetriggerText[nEventID]);
					
					bWheelOfDeathRetriggerCheatSet = true;			
				}
			}
		}

		/// <summary>
		/// Window 5 is fixed because these ids belong to the retrigger window; an nNumSymbols other
		/// than 2 or 3 changes nothing.
		/// </summary>
		private void SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(int nNumSymbols, bool isEnabled)
		{
			if(nNumSymbols == 2)
			{
				foreach(var i in pList_CheatWheelOfDeathRetriggerButtonIds2Symbols)
				{
					pCheatWindow.SetPickemButtonActive(5, i, isEnabled);
				}
			}
			else if(nNumSymbols == 3)
			{
				foreach(var i in pList_CheatWheelOfDeathRetriggerButtonIds3Symbols)
				{
					pCheatWindow.SetPickemButtonActive(5, i, isEnabled);
				}
			}
		}

		private void PickemBoxBonus(ButtonEvent e){
			
			int nEventID = e.eventID;
			if(nEventID == 0 || nEventID == 1){return;}
			string pText = sBoxText[nEventID];
			// Index 2, "Bonus Wheel", is stored as -1 and every other label as its number, e.g.
			// "7" becomes 7.
			int nID = (nEventID==2?-1:System.Convert.ToInt32(pText));

			// A pick is added only while window 6 is active, fewer than three picks are held, and
			// the value is not already present, so repeated clicks of one box are ignored.
			if( pCheatWindow.GetActiveWindow() == 6 
			   && pList_BoxCheatPicks.Count < 3 && !pList_BoxCheatPicks.Contains(nID))
			{
				pList_BoxCheatPicks.Add(nID);
				pCheatWindow.AddPickemPickedText(pText);
				bBoxCheatSet = false;
				
			}
			// The box cheat becomes ready for Go once exactly three picks are held.
			if(pList_BoxCheatPicks.Count==3){
				bBoxCheatSet = true;
			}
		}

		protected override void Remove(ButtonEvent e)
		{
			// Removes the newest box pick and its displayed text, then clears both the ready flag
			// and the applied flag. Go will not re-run the box cheat until the picks are back at
			// three.
			if( pCheatWindow.GetActiveWindow() == 6
			   && pList_BoxCheatPicks.Count > 0 )
			{
				pCheatWindow.RemovePickemPickedText(-1);
				pList_BoxCheatPicks.RemoveAt(pList_BoxCheatPicks.Count-1);
				
				bBoxCheatSet = false;
				bCheatBoxBonus = false;
			}
		}

		protected void Go(ButtonEvent e){
			// Applies each queued cheat in a fixed order, and one press can apply several. The JP
			// wheel and wheel-of-death picks go through the wheel bonus path by setting
			// bWheelBonusCheatSet and a wheel stop before starting free spins.
			bool bDidSetNewCheat = false;
			
			if(bBoxCheatSet)
			{
				// bCheatBoxBonus marks the box cheat as applied; bBoxCheatSet is cleared so the
				// next Go does not repeat it.
				BoxPickCheat(new ButtonEvent());
				pCheatWindow.ResetTextOnWindow(6);
				bDidSetNewCheat = true;
				bCheatBoxBonus = true;
				bBoxCheatSet = false;
			}
			
			if(bWheelBonusCheatSet)
			{
				// Free spins start with the chosen stop already stored in iWheelCheatStop.
				pCheatWindow.HandleStartFreeSpins(new ButtonEvent());
				for(int i = 0; i < sBonusWheelText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(0, i, true);
					pCheatWindow.ToggleButtonGreen(0, i);
				}
				
				pCheatWindow.ResetTextOnWindow(0);
				bDidSetNewCheat = true;
			}
			
			if(bJPWheelBonusCheatSet)
			{
				bWheelBonusCheatSet = true;
				// Stop 8 is the index of the "Jackpot" label (10) minus 2 in the wheel bonus
				// window.
				iWheelCheatStop = 8;
				pCheatWindow.HandleStartFreeSpins(new ButtonEvent());
				for(int i = 0; i < sJPWheelText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(1, i, true);
					pCheatWindow.ToggleButtonGreen(1, i);
				}
				
				bDidSetNewCheat = true;
			}
			
			if(bBaseStackeSymCheatSet)
			{
				(mathModel as AlreVelMathModel).SetMysteryStackSymbol(iCheatStackedSymID);
				bBaseStackeSymCheatSet = false;
				for(int i = 0; i < sStackedSymsText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(2, i, true);
				}
				
				pCheatWindow.ResetTextOnWindow(2);
				
				bDidSetNewCheat = true;
			}
			
			if(bTricksterSymbolToUpgradeToCheatSet)
			{
				(mathModel as AlreVelMathModel).SetTricksterSymbolToUpgradeTo(nCheatTricksterSymbolToUpgradeTo);
				bTricksterSymbolToUpgradeToCheatSet = false;
				for(int i = 0; i < sTricksterSymbolUpgradeText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(3, i, true);
				}
				
				bDidSetNewCheat = true;
			}
			
			if(bWheelOfDeathCheatSet)
			{
				bWheelBonusCheatSet = true;
				// Stop 5 is the index of the first "Wheel Of Death" label (7) minus 2 in the wheel
				// bonus window.
				iWheelCheatStop = 5;
				pCheatWindow.HandleStartFreeSpins(new ButtonEvent());
				for(int i = 0; i < sWheelOfDeathText.Length; i++)
				{
					pCheatWindow.SetPickemButtonActive(0, i, true);
					pCheatWindow.ToggleButtonGreen(0, i);
					
					pCheatWindow.SetPickemButtonActive(4, i, true);
					pCheatWindow.ToggleButtonGreen(4, i);
				}
				
				bDidSetNewCheat = true;
			}

			if(bWheelOfDeathRetriggerCheatSet)
			{
				HydraReelSet pCurrentReelSet = GetCurrentReelSet();
				// Only reels 1 to 3 are set, and reels 0 and 4 keep their stops; the two cases
				// differ only in reel 3's strip index.
				if(nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand == 2) //2 symbols
				{
					CheatIndividualReel(pCurrentReelSet,68,1);
					CheatIndividualReel(pCurrentReelSet,5,2);
					CheatIndividualReel(pCurrentReelSet,116,3);
				}
				else //3 symbols
				{
					CheatIndividualReel(pCurrentReelSet,68,1);
					CheatIndividualReel(pCurrentReelSet,5,2);
					CheatIndividualReel(pCurrentReelSet,104,3);
				}

				// Both count groups are greyed again once the retrigger is applied.
				SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(2, false);
				SetPickemButtonsEnabledForCertainWheelOfDeathSymbolAmounts(3, false);

				// The broadcast comes after the reel writes, so the requested bet follows the
				// cheated stops.
				SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
				bDidSetNewCheat = true;
			}
			
			// The menu closes only when at least one cheat was applied; a Go with nothing queued
			// leaves it open.
			if(bDidSetNewCheat)
			{
				pCheatWindow.HidePickemCheatMenu();
			}
			
		}
		#endregion
	}
}
