/*
 * Implements the debug cheat menu for this slot game, plus helpers for reel sets, career visuals
 * and pay-day overlay colours. Board cheats are mutually exclusive: each one first calls
 * TurnOffAllBoardCheats, then sets its own flag, writes an outcome code into the math model and
 * recolours its cheat-window entry. InitPickemMenu must run before any pickem handler, because it
 * fills the label arrays and the wild-reel list those handlers index. A pickem button only stages
 * a choice in fields. The shared Set button commits it to the math model, and which choice gets
 * committed depends on the active window.
 */
using UnityEngine;
using Hydra.HydraCommon.Utils;
using System;
using Hydra.Slot;
using System.Collections.Generic;
using PowerupSystem;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
	{
		#region CHEATING
		/// <summary>
		/// Clears the other board cheats first, so only this one is armed. It then writes outcome
		/// code 2 into the math model and highlights its own cheat entry.
		/// </summary>
		private void CheatFreeThrow(ButtonEvent e)
		{
			TurnOffAllBoardCheats();
			bCheatDoFreeThrow = true;
			((mathModel) as GameOfLifePayDayMathModel).iCheatWheelOutcome = 2;
			pCheatWindow.SetCheatTextColor(nFreeThrowCheatId, bCheatDoFreeThrow);
		}
		
		/// <summary>
		/// Same pattern as CheatFreeThrow: only this board cheat stays armed, and outcome code 3
		/// goes to the math model.
		/// </summary>
		private void CheatAllBunnies(ButtonEvent e)
		{
			TurnOffAllBoardCheats();
			bCheatAllBunnies = true;
			((mathModel) as GameOfLifePayDayMathModel).iCheatWheelOutcome = 3;
			pCheatWindow.SetCheatTextColor(nAllBunniesCheatId, bCheatAllBunnies);
		}
		
		/// <summary>
		/// Same pattern as CheatFreeThrow, with outcome code 4.
		/// </summary>
		private void CheatCareerDay(ButtonEvent e)
		{
			TurnOffAllBoardCheats();
			bCheatDoCareerDay = true;
			((mathModel) as GameOfLifePayDayMathModel).iCheatWheelOutcome = 4;
			pCheatWindow.SetCheatTextColor(nCareerDayCheatId, bCheatDoCareerDay);
		}
		
		/// <summary>
		/// A plain toggle that does not call TurnOffAllBoardCheats, so it can be combined with any
		/// board cheat.
		/// </summary>
		private void CheatCareerDayBigWin(ButtonEvent e)
		{
			bCheatDoCareerDayBigWin = !bCheatDoCareerDayBigWin;
			pCheatWindow.SetCheatTextColor(nCareerDayBigWinCheatId, bCheatDoCareerDayBigWin);
		}
		
		/// <summary>
		/// Sets the math-model outcome back to -1 and clears the board-spin cheat (flag false,
		/// spaces -1). It also drops the five board-cheat flags and recolours their entries.
		/// CheatCareerDayBigWin's flag is left unchanged.
		/// </summary>
		private void TurnOffAllBoardCheats()
		{
			((mathModel) as GameOfLifePayDayMathModel).iCheatWheelOutcome = -1;
			bCheatBoardSpin = false;
			icheatNumSpaces = -1;			
			
			bCheatDoGreatPeggini = false;
			pCheatWindow.SetCheatTextColor(nGreatPegginiCheatId, bCheatDoGreatPeggini);
			
			bCheatDoFirstClass = false;
			pCheatWindow.SetCheatTextColor(nFirstClassCheatId, bCheatDoFirstClass);
			
			bCheatDoFreeThrow = false;
			pCheatWindow.SetCheatTextColor(nFreeThrowCheatId, bCheatDoFreeThrow);
			
			bCheatAllBunnies = false;
			pCheatWindow.SetCheatTextColor(nAllBunniesCheatId, bCheatAllBunnies);
			
			bCheatDoCareerDay = false;
			pCheatWindow.SetCheatTextColor(nCareerDayCheatId, bCheatDoCareerDay);
		}
		
		private void CheatNothing(ButtonEvent e)
		{
		}

		/// <summary>
		/// Moves the first three reels of the current reel set to fixed strip positions, one reel
		/// per call.
		/// </summary>
		private void CheatSetWheelStop(ButtonEvent e)
		{
			HydraReelSet pSet = GetCurrentReelSet();
			CheatIndividualReel(pSet, 52, 0);
			CheatIndividualReel(pSet, 48, 1);
			CheatIndividualReel(pSet, 7, 2);
		}
		
		/// <summary>
		/// Moves all five reels of the current reel set to fixed strip positions.
		/// </summary>
		private void CheatFGBigWin(ButtonEvent e)
		{
			HydraReelSet pSet = GetCurrentReelSet();			
			CheatIndividualReel(pSet, 61, 0);
			CheatIndividualReel(pSet, 25, 1);
			CheatIndividualReel(pSet, 58, 2);
			CheatIndividualReel(pSet, 16, 3);
			CheatIndividualReel(pSet, 99, 4);
		}
		
		/// <summary>
		/// Forces one reel to the given strip position and re-applies every other reel's current
		/// position. Calls in sequence therefore add up: the second call keeps the reel set by the
		/// first. Does nothing if the set is inactive.
		/// </summary>
		private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			if (pSet.GetIsActive())
			{
				for (int i=0; i<pSet.GetNumberOfReels(); i++)
				{
					int iCheatIndex = (iReel == i) ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();
					pSet.GetReel(i).SetReelPosition(iCheatIndex);
					pSet.CheatReel(i, iCheatIndex);
				}
				pSet.SetReelsToCheat();
			}
		}
		
		/// <summary>
		/// Flips both the gaff flag and the active state of the current watermark reel set, then
		/// relabels the cheat entry to match. Calling it twice restores both.
		/// </summary>
		private void Cheat_ChangeGaffedReels(ButtonEvent e)
		{
			bAllowWatermakrReelsToGaff = !bAllowWatermakrReelsToGaff;
			this.pListReelSets.At(this.GetCurrentWatermarkReelSetID()).SetIsActive(!this.pListReelSets.At(this.GetCurrentWatermarkReelSetID()).GetIsActive());
			
			if (bAllowWatermakrReelsToGaff)
			{
				pCheatWindow.SetCheatText(nChangeReelsCheatID, "Gaffed WMarked");
			}
			else
			{
				pCheatWindow.SetCheatText(nChangeReelsCheatID, "Gaffed MAIN");
			}
		}
		
		/// <summary>
		/// Adds four pickem windows, which become windows 0 to 3 in the order they are added. Each
		/// label's array index is the eventID its button reports, which is why the handlers
		/// subtract fixed offsets. The leading header and spacer entries (four in the first three
		/// windows, two in the last) are greyed out and not meant to be picked. Next and Set are
		/// added with window -1 and a true flag.
		/// </summary>
		private void InitPickemMenu()
		{
			{ // First Class Pickem
				
				sFirstClassCheatText = new string[] {
					"FIRST CLASS", 
					"UPGRADE SYMBOLS", 
					string.Empty, 
					string.Empty,
					"Career Person",
					"Career Logo",
					"House",
					"Cake",
					"Hat",
					"Fish",
					"Bird",
				};
				
				pCheatWindow.AddPickemCheatWindow();
				
				for (int i=0; i<sFirstClassCheatText.Length; i++)
				{
					pCheatWindow.AddPickemCheatButton(sFirstClassCheatText[i], FirstClassPickem, 0, false);
					
					if (i < 4)
					pCheatWindow.SetPickemButtonActive(0, i, false); // deactivate unactionable buttons and set colors
				}
			}
			
			{ // Free Throw Pickem
				
				sFreeThrowCheatText = new string[] {
					"FREE THROW", 
					"REELS", 
					string.Empty, 
					string.Empty,
					"1",
					"2",
					"3",
					"4",
					"5",
					"Reset",
				};
				
				pCheatWindow.AddPickemCheatWindow();
				for (int i=0; i<sFreeThrowCheatText.Length; i++)
				{
					if (i == sFreeThrowCheatText.Length -1)
					{
					// reset button
						pCheatWindow.AddPickemCheatButton(sFreeThrowCheatText[i], FreeThrowReset, 1, false);						
					}
					else
					{
						pCheatWindow.AddPickemCheatButton(sFreeThrowCheatText[i], FreeThrowPickem, 1, false);	
					}
					
					if (i < 4)
					pCheatWindow.SetPickemButtonActive(1, i, false); // deactivate unactionable buttons and set colors
				}
			}
			
			{ // All Bunnnies Pickem
				
				sBunniesCheatText = new string[] {
					"All Bunnies", 
					"MULITPLIER", 
					string.Empty,
					string.Empty,
					"3",
					"5",
					"7",
					"10",
				};
				
				pCheatWindow.AddPickemCheatWindow();
				for (int i=0; i<sBunniesCheatText.Length; i++)
				{					
					pCheatWindow.AddPickemCheatButton(sBunniesCheatText[i], BunniesPickem, 2, false);
					
					if (i < 4)
					pCheatWindow.SetPickemButtonActive(2, i, false); // deactivate unactionable buttons and set colors
				}
			}
			
			{ // Spin NUmber Pickem
				sSpinNumCheatText = new string[] {
					"SPIN NUMBER", 
					string.Empty,
					"1",
					"2",
					"3",
					"4",
					"5",
					"6",
					"7",
					"8",
					"9",
					"10",
				};
				
				pCheatWindow.AddPickemCheatWindow();
				for (int i=0; i<sSpinNumCheatText.Length; i++)
				{					
					pCheatWindow.AddPickemCheatButton(sSpinNumCheatText[i], SpinNumPickem, 3, false);
					
					if (i < 2)
					pCheatWindow.SetPickemButtonActive(3, i, false); // deactivate unactionable buttons and set colors
				}
			}
			
			
			
			// Initialize free throw wild reel cheat chooser	
			nCheatNumberOfWildReels = 0;			
			
			// One flag per reel, five in all, matching the five reel buttons in window 1.
			cheat_WildReelList = new List<bool>();
			cheat_WildReelList.Add(false);
			cheat_WildReelList.Add(false);
			cheat_WildReelList.Add(false);
			cheat_WildReelList.Add(false);
			cheat_WildReelList.Add(false);
			
			// Add universal pickem menu move buttons
			pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
			pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
		}
		
		/// <summary>
		/// Buttons 4 to 10 map to upgrade symbols 1 to 7 (eventID minus 3). For example, "House" is
		/// index 6, so symbol 3. Any staged free-throw reel choice is cleared first, so Set commits
		/// only this choice.
		/// </summary>
		private void FirstClassPickem(ButtonEvent e)
		{
			ResetFreeThrowPickem();
			
			// The lowest pickable button, index 4, therefore gives 1, and Set requires a value
			// above 0.
			int curSymbol = e.eventID - 3; // the first button is the title so oppset that		
			
			((mathModel) as GameOfLifePayDayMathModel).iCheatFirstClassSymbolUpgrade = curSymbol;
			this.nSymbolToUpgradeTo = curSymbol;
			
			pCheatWindow.RemovePickemPickedText(-1);
			pCheatWindow.AddPickemPickedText(sFirstClassCheatText[e.eventID]);
		}
		
		/// <summary>
		/// Clears every staged reel, re-enables reel buttons 4 to 8 in window 1, and sets the math
		/// model's wild-reel config back to -1.
		/// </summary>
		private void ResetFreeThrowPickem()
		{
			nCheatNumberOfWildReels = 0;	
			bUsingFreeThrowPickemCheat = false;
			for (int i=0; i<cheat_WildReelList.Count; i++)
			{
				cheat_WildReelList[i] = false;
				pCheatWindow.SetPickemButtonActive(1, i+4, true);
			}
			((mathModel) as GameOfLifePayDayMathModel).iCheatWildReelConfig = -1;
		}
		
		/// <summary>
		/// Toggles one wild reel. Buttons 4 to 8 map to list slots 0 to 4, and the count and the
		/// button's greyed state follow the flag. A staged First Class symbol is dropped first,
		/// because Set checks that symbol before the active window and would otherwise commit it
		/// instead.
		/// </summary>
		private void FreeThrowPickem(ButtonEvent e)
		{
			if (nSymbolToUpgradeTo > 0)
			{
				nSymbolToUpgradeTo = -1;
				pCheatWindow.ResetTextOnWindow(0);
			}
			
			int wheelID = (e.eventID - 4);
			
			if (cheat_WildReelList[wheelID])
			{
				nCheatNumberOfWildReels--;
				cheat_WildReelList[wheelID] = false;
				
				pCheatWindow.SetPickemButtonActive(1, e.eventID, true);
			}
			else
			{
				nCheatNumberOfWildReels++;
				cheat_WildReelList[wheelID] = true;
				
				pCheatWindow.SetPickemButtonActive(1, e.eventID, false);
			}
		}
		/// <summary>
		/// Bound only to the last Free Throw button, labelled Reset.
		/// </summary>
		private void FreeThrowReset(ButtonEvent e)
		{
			ResetFreeThrowPickem();
		}
		
		/// <summary>
		/// Buttons 4 to 7 index the math model's multiplier table at 0 to 3. All choice buttons are
		/// re-enabled first, then only the picked one is greyed out, so at most one is marked.
		/// </summary>
		private void BunniesPickem(ButtonEvent e)
		{
			int wheelID = (e.eventID - 4);
			
			iCheatBunnieMultiplier = ((mathModel) as GameOfLifePayDayMathModel).iCheatAllBunniesMultipliers[wheelID];
			
			for (int i=0; i<sBunniesCheatText.Length; i++)
			{
				if (i > 3)
				pCheatWindow.SetPickemButtonActive(2, i, true);
			}
			pCheatWindow.SetPickemButtonActive(2, e.eventID, false);
		}		
		
		/// <summary>
		/// Buttons 2 to 11 give 1 to 10 spaces (eventID minus 1). It then looks up which board
		/// feature that space triggers and arms the matching cheat.
		/// </summary>
		private void SpinNumPickem(ButtonEvent e)
		{
			icheatNumSpaces = e.eventID - 1;
			bCheatBoardSpin = true;
			
			// A value of 11 is replaced by 30.
			if (icheatNumSpaces == 11)
			{
				icheatNumSpaces = 30;
			}
			
			// save values from prior Cheats
			int iCurrentFeatureValue = icheatNumSpaces;
			// The cheat functions called below run TurnOffAllBoardCheats, which sets the space
			// count to -1 and the board-spin flag to false. Both are saved here and restored
			// afterwards so the spin cheat survives.
			bool bCurrentCheatValue = bCheatBoardSpin;
			
			for (int i=0; i<sSpinNumCheatText.Length; i++)
			{
				if (i > 1)
				pCheatWindow.SetPickemButtonActive(3, i, true);
			}
			pCheatWindow.SetPickemButtonActive(3, e.eventID, false);
			
			// get the board feature for that space and call its cheat function directly
			switch (CheckWhichBoardFeatureToAddBySpace(icheatNumSpaces))
			{
				// Codes 101 to 105 choose a cheat function. Any other code arms nothing but leaves
				// the spin cheat set.
				case 101:
					CheatGreatPeggini(e);
					break;
					
				case 102:
					CheatFirstClass(e);
					break;
					
				case 103:
					CheatFreeThrow(e);
					break;
					
				case 104:
					CheatAllBunnies(e);
					break;
					
				case 105:
					CheatCareerDay(e);
					break;
			}
			
			// reset prior cheat values
			icheatNumSpaces = iCurrentFeatureValue;
			bCheatBoardSpin = bCurrentCheatValue;
		}
		
		// From universal pickem menu, some will use this, others will use the lower level Set() functions
		protected override void Set(ButtonEvent e)
		{
			// A staged First Class symbol takes priority whatever window is active. It is
			// committed through CheatFirstClass unless that cheat is already on.
			if (nSymbolToUpgradeTo > 0)
			{
				bUsingFirstClassPickemCheat = true;
				if (!bCheatDoFirstClass)
				{
					CheatFirstClass(e);
				}
				pCheatWindow.RemovePickemPickedText(-1);
				pCheatWindow.HidePickemCheatMenu();
			}
			else if (pCheatWindow.GetActiveWindow() == 1 && nCheatNumberOfWildReels > 0)
			{
				// Packs the five reel flags into a binary string, first reel as the most
				// significant bit. For example, reels 1 and 3 give "10100", which is 20. It only
				// runs when at least one reel is picked.
				string sReelConfig = string.Empty;
				
				for (int i=0; i<cheat_WildReelList.Count; i++)
				{
					if (cheat_WildReelList[i])
					sReelConfig += "1";
					else
					sReelConfig += "0";
				}
				
				((mathModel) as GameOfLifePayDayMathModel).iCheatWildReelConfig = Convert.ToInt32(sReelConfig, 2);	
				bUsingFreeThrowPickemCheat = true;
				if (!bCheatDoFreeThrow)
				{
					CheatFreeThrow(e);
				}
				
				pCheatWindow.HidePickemCheatMenu();
			}
			else if (pCheatWindow.GetActiveWindow() == 2)
			{
				// Only commits once a multiplier has been picked. It then re-enables the choice
				// buttons so the menu opens clean next time.
				if (iCheatBunnieMultiplier > 0)
				{
					bUsingBunniesCheat = true;
					
					pCheatWindow.HidePickemCheatMenu();
					
					for (int i=0; i<sBunniesCheatText.Length; i++)
					{
						if (i > 3)
						{
							pCheatWindow.SetPickemButtonActive(2, i, true);
						}
					}
				}
			}
			else if (pCheatWindow.GetActiveWindow() == 3 && icheatNumSpaces > -1)
			{
				// The space count and board-spin flag were already set by SpinNumPickem. Here the
				// menu is only hidden and its buttons are reset.
				pCheatWindow.HidePickemCheatMenu();
				
				for (int i=0; i<sSpinNumCheatText.Length; i++)
				{
					if (i > 1)
					{
						pCheatWindow.SetPickemButtonActive(3, i, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the cheat window forward by one pickem window.
		/// </summary>
		protected override void Next(ButtonEvent e)
		{
			pCheatWindow.AdvanceActiveWindow(1);
		}
		#endregion // CHEATING
		
		private bool ShouldHandleCheatInput()
		{
			// Cheat shortcuts are accepted only while the game is showing payouts, placing bets or
			// spinning reels.
			return (m_eGameState == GameStates.SHOWING_PAYOUTS) || (m_eGameState == GameStates.PLACING_BETS) || (m_eGameState == GameStates.SPINNING_REELS);
		}
			
		public override void HandleCheatInput()
		{
			// Returns before the base handler when cheating is disabled or the state does not
			// allow it, so shortcuts are ignored at those times.
			if(!PhantomGame.CONFIG_IsCheatingEnabled || !ShouldHandleCheatInput())
			{
				return;
			}
			base.HandleCheatInput(); // Handles input shortcuts
		}
	
		/// <summary>
		/// Only clears the has-spun flag. The base method is not called.
		/// </summary>
		public override void ResetSavedData()
		{
			_bHasSpunOnce = false;
		}

		private PhantomPoint GetScreenCenter()
		{
			return pAssetMap_GOL.coordLoader_Game.GetMidPoint(0);
		}
		
		/// <summary>
		/// Free spins use reel set 1; otherwise reel set 0 is used.
		/// </summary>
		private HydraReelSet GetCurrentReelSet()
		{
			if( IsDoingFreeSpins == true)
				return GetReelSet(1);
			return GetReelSet(0);
		}

		/// <summary>
		/// The watermark counterpart of GetCurrentReelSet: 3 during free spins, otherwise 2.
		/// </summary>
		private int GetCurrentWatermarkReelSetID()
		{
			if( IsDoingFreeSpins == true)
				return 3;
			return 2;
		}	
		
		/// <summary>
		/// On each of the four stand sprites, shows layer 2 and hides layers 3 to 5. On each career
		/// button it swaps the title layer for the current level with the level-0 title. The
		/// selected-career sprites get the same change.
		/// </summary>
		private void SetBreakTimeSelectedToLowestCareer()
		{
			for (int i = 0; i < 4; i++)			
			{
				AnimatingAEComposition aeCom = pSprites_BreakTimeCharStands[i].GetAEComp();
				aeCom.SetLayerDisabled(2, false);
				aeCom.SetLayerDisabled(3, true);
				aeCom.SetLayerDisabled(4, true);
				aeCom.SetLayerDisabled(5, true);	
				
				// Hides the current level's title before showing level 0. At level 0 both calls
				// hit the same layer, and it ends up shown.
				pSprite_CareerButtons_Anims[i].GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[i][nCurrentActiveCareerLevel],true);
				pSprite_CareerButtons_Anims[i].GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[i][0], false);
			}
			
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(2, false);
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(3, true);
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(4, true);
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(5, true);
			
			pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel], true);
			pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][0], false);
		}
		
		/// <summary>
		/// Applies one fade level to the career meter, the selected stand, the selected career
		/// button and the current career's change-button texture.
		/// </summary>
		private void SetCharacterFadeLevel(float fFade)
		{
			pSprite_CareerMeterAEComp.SetFadeLevel(fFade); 
			pSprites_BreakTimeSelectedCharStands.SetFadeLevel(fFade); 
			pSprite_SelectedCareerButtons_Anim.SetFadeLevel(fFade);
			pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].SetFadeLevel(fFade);
		}
		
		/// <summary>
		/// Hides all 28 layers of the selected-career button, sets the career, then rebuilds the
		/// overlay colours and textures. The career field is set before the per-reel loop because
		/// TurnOnReelOverlayColor reads it, so the overlays land on the new career's sprite.
		/// </summary>
		private void SetCareerSelected(int iCareer)
		{	
			for (int i = 0; i < 28; i++)
			{
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(i,true);
			}	
			
			iCurrentActiveCareerType = iCareer;
			ResetReelOverlayColors(iCurrentActiveCareerType);
			
			for (int i = 0; i < numBreakTimeCareers; i++) //reset small textures
			{
				pSprites_BTChangeButtonTextures[i].SetFadeLevel(0f);
				// Replaces the small texture sprite in each slot on every call, using the selected
				// career's texture at coordinate 25 plus the slot index.
				pSprites_BreakTimeSmTextures[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_SmallTexture[iCareer], pAssetMap_GOL.coordLoader_Game.GetMidPoint(25 + i),1f);
				
				pSprite_PayDayColors[i].SetFadeLevel(0f);
				
				// Each slot with a positive pay-day win lights its 13-layer overlay group. Slot i
				// maps to group i+1.
				if (lPaydayWinAmounts[i] > 0)
				{
					TurnOnReelOverlayColor(i + 1);
				}
			}
			
			// Only the selected career's pay-day colour sprite is made visible; the loop above
			// faded all of them out.
			pSprite_PayDayColors[iCurrentActiveCareerType].SetFadeLevel(1f);			
			// Each career shows its own three fixed layers plus the title layer for its current
			// level. A career ID outside 0 to 3 leaves every layer hidden.
			if (iCareer == 0)
			{		
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(14,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(15,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(16,false);
				
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel],false);
			}				
			else if (iCareer == 2)
			{
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(7,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(8,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(9,false);
				
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel],false);
			}
			else if (iCareer == 1)
			{
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(0,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(1,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(2,false);			

				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel],false);
			}
			else if (iCareer == 3)
			{
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(21,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(22,false);
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(23,false);
				
				pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel],false);
			}		
			
			// The selected career's change-button texture stops its queued actions and animation,
			// then stays fully shown.
			pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].ClearActionsQueue();
			pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].StopAnimation();
			pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].SetFadeLevel(1f);
			
			
		}
		
		/// <summary>
		/// Hides layers 0 to 51 of one career's overlay sprite, which is four groups of 13 layers.
		/// </summary>
		private void ResetReelOverlayColors(int iCareerID)
		{
			for(int iLayer = 0; iLayer <= 51; iLayer++)
			{
				pSprite_PayDayColors[iCareerID].GetAEComp().SetLayerDisabled(iLayer, true);
			}
			
		}
		
		/// <summary>
		/// The reel ID is 1-based and selects a 13-layer block. For example, ID 2 gives layers 13
		/// to 25. It acts on the current career's sprite.
		/// </summary>
		private void TurnOnReelOverlayColor(int iReelID)
		{
			int iNumLayersPerReel = 13;
			int iTheLastOneIsAMagiccNumber = iNumLayersPerReel * (iReelID - 1);
			int iLayerStart = iTheLastOneIsAMagiccNumber;
			int iLayerEnd = iTheLastOneIsAMagiccNumber + (iNumLayersPerReel - 1);
			
			for(int iLayer = iLayerStart; iLayer <= iLayerEnd; iLayer++)
			{
				pSprite_PayDayColors[iCurrentActiveCareerType].GetAEComp().SetLayerDisabled(iLayer, false);
			}
		}
		
		/// <summary>
		/// Holds a start and end layer pair.
		/// </summary>
		private class StartEndLayer
		{
			public int iStartLayer;
			public int iEndlayer;
			
			public StartEndLayer(int start, int end)
			{
				iStartLayer = start;
				iEndlayer = end;
			}
		}
		
		/// <summary>
		/// For the five reels of reel sets 0 and 1, it points symbol slots 11, 1 and 2 at the
		/// career's artwork. Slot 11 gets entry 1, slot 1 gets the level's entry (level plus 2),
		/// and slot 2 gets entry 0. Each slot is marked dirty and its animation restarted.
		/// </summary>
		private void ChangeCareerSymOnReels(int iCareerID, int iCurrentCareerLevel)
		{
			int ireelnum;
			HydraReelSetIterator pReelIterate;
			HydraReelSet pSet;					
			for (int j = 0; j <= 1; j++)
			{
				pSet = GetReelSet(j);								
				for(ireelnum = 0; ireelnum < 5; ireelnum++)
				{
					pSet.GetReel(ireelnum).pListSymbols[11].SetAnimatingComposition(pAssetMap_GOL.animTileMaps_CareerSymbols[iCareerID][1]);
					pSet.GetReel(ireelnum).pListSymbols[1].SetAnimatingComposition(pAssetMap_GOL.animTileMaps_CareerSymbols[iCareerID][iCurrentCareerLevel+2]);	
					pSet.GetReel(ireelnum).pListSymbols[2].SetAnimatingComposition(pAssetMap_GOL.animTileMaps_CareerSymbols[iCareerID][0]);	//Favorite
					
					
					pSet.GetReel(ireelnum).pListSymbols[2].SetSymbolAsDirty(); 
					pSet.GetReel(ireelnum).pListSymbols[10+1].SetSymbolAsDirty();													
					pSet.GetReel(ireelnum).pListSymbols[0+1].SetSymbolAsDirty(); 
					
					pSet.GetReel(ireelnum).pListSymbols[2].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					pSet.GetReel(ireelnum).pListSymbols[11].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					pSet.GetReel(ireelnum).pListSymbols[1].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
				}							
				
				
				// change base symbols
				if(j == 0)
				{
					// In the base set only, visible symbols of those three types are set again to
					// their own type, which makes the shown images take up the new artwork.
					pReelIterate = new HydraReelSetIterator(pSet, false);
					while (pReelIterate.GetNext())
					{
						if(pReelIterate.pSymbol.GetIndex() == 11)
						{
							pSet.SetSymbolType(pReelIterate.iReelID, pReelIterate.iRowID, 11);
						}			
						else if(pReelIterate.pSymbol.GetIndex() == 2)
						{
							pSet.SetSymbolType(pReelIterate.iReelID, pReelIterate.iRowID, 2); //Favorite
						}	
						else if(pReelIterate.pSymbol.GetIndex() == 1)
						{
							pSet.SetSymbolType(pReelIterate.iReelID, pReelIterate.iRowID, 1);
						}	
					}
				}
			}
		}
		
		/// <summary>
		/// Exactly one set, the one whose ID matches, ends up active, visible and broadcasting line
		/// info. The rest are switched off. Reels are randomized only on that set, and only when
		/// asked. The math model is then told which set is active.
		/// </summary>
		private void SwitchToSet(int iSwitchToSetID, bool bShouldRandomizeReels)
		{
			int iSet = 0;
			bool active = false;
			
			// AG-66 do this to kill any bells left over after board games from showing up on acutal spins
			StopAndClearPayAnimations();
			

			
	        for( iSet = 0; iSet < pListReelSets.Size(); iSet++ )
	        {
				HydraReelSet pSet = GetReelSet(iSet);
				
				active = (iSet == iSwitchToSetID);
				
				pSet.SetIsActive(active);
			    pSet.SetIsVisible(active);
			    pSet.SetDoBroadcastLineInfo(active);
				
				// Passes true only for the newly active set when randomizing; every other set gets
				// false.
				pSet.EndPaylineCycle(active && bShouldRandomizeReels);
				
				if (active && bShouldRandomizeReels)
				    pSet.RandomizeReels();			
				

				
			}
			
			((mathModel) as GameOfLifePayDayMathModel).ChangeActiveReelSets(iSwitchToSetID);
			
			
		}
		
		/// <summary>
		/// Scans visible rows from 1 up and returns the last row holding the symbol, or -1 if none
		/// does. For example, a match in rows 1 and 3 returns 3.
		/// </summary>
		private int ReelHasSymbol(HydraReelSet pSet, int iReelID, int iSymID)
		{
			int iNumRowsOnReel = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int iHasSym = -1;
			for (int i = 1; i <= iNumRowsOnReel; i++)
			{
				if (pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID)
				{									
					iHasSym = i;					
				}				
			}
			
			return iHasSym;
		}
		
		/// <summary>
		/// After the base toggle, copies the global cheat flag to the math model so both agree.
		/// This is skipped when no math model exists yet.
		/// </summary>
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			
			if (mathModel != null)
			{
				((this.mathModel) as GameOfLifePayDayMathModel).IsCheatingEnabled = (PhantomGame.CONFIG_IsCheatingEnabled);
			}
		}
	}
}
