using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{	
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
	{			
#if false // these fields repeat the declarations of BattleshipColossalReelsSlotGame.cs
		/*************
		 * Set Data
		 *************/		
		PhantomPoint pPoint_ScreenCenter;	
		
		// BonusLanding
		Dictionary<int, PhantomSprite[]> pDict_BonusLandingAnimations;
		PhantomRect[] bonusSymbolsClipRects;
        PhantomSprite pSprite_FGBackground;

        Dictionary<int, PhantomSprite[]> pDict_ShipAnimations;
		int[] shipHit;
		PhantomSprite[] pSprite_SunkAmbienceShips;
		Queue<int> queueShipPegPos;
		
		Queue<BattleshipHitPrize> queueShipToSink;
		bool bGoingToFreeSpins;
		
		// BattleBoard
		PhantomSprite pSprite_BattleBoard_PickIntro;		
		PhantomSprite pSprite_BattleBoard_SpinsEnter4;
		PhantomSprite pSprite_BattleBoard_SpinsEnter5;
		PhantomSprite pSprite_BattleBoard_SpinsEnter6;
		PhantomSprite pSprite_BattleBoard_SpinsExit4;
		PhantomSprite pSprite_BattleBoard_SpinsExit5;
		PhantomSprite pSprite_BattleBoard_SpinsExit6;		
		Dictionary<int, List<PhantomSprite>> pDict_BattleBoardTileTypeToRevealAnimations;	
		List<PhantomSprite> pList_BattleBoardPicksRemainExplosionParticle;				
		PhantomSprite pSprite_PickPlusOneTexture;	
		List<List<PhantomSprite>> pList_BattleBoardMainReelTextureLists;		
		List<List<PhantomSprite>> pList_BattleBoardColossalReelTextureLists;	
		List<PhantomSprite> pList_BattleBoardSpinExitsOverlays;
		PhantomPrizeList<BattleShipPickemPrize> prizeListFromMath;

		PhantomSprite[][] pSprite_ParticleTransfer;

		// Cheat
		bool bIsBattleBoardCheatEnabled;
		bool bIsBattleBoardFullReelWildCheatEnabled;
		bool bIsBattleBoardPickemCheatEnabled;
		int iBattleBoardCheatId;
		int iBattleBoardFullReelWildCheatId;
		string[] scheatText;
		bool bSetable;
		bool bSet;
		int nMaxNumberOfMultPicks;
		int nMaxNumberOfRandomWildPicks;
		int nMaxNumberOfFullReelWildPicks;
		int nMaxNumberOfCreditPicks;
		int nCheatTotalPicksAllowed;
		int nCheatTotalPicksMade;
		int nCheatPlusOnePicksAllowed;
		int nCheatPlusOnePicksMade;
		Dictionary<int, int> pDict_CheatBattleBoardIdToCorrespondingId;
		List<int> iCheatPicks;
#endif

		/*************
		 * Methods
		 *************/
		public override void RenderSymbolOverlayLayer() 
		{
			base.RenderSymbolOverlayLayer();

            foreach(PhantomSprite[] a_pSprite_ParticleTransfer in pSprite_ParticleTransfer)
            {
                foreach(PhantomSprite a_pSprite_ParticleTransfer2 in a_pSprite_ParticleTransfer)
                {
                    a_pSprite_ParticleTransfer2.Draw();
                }
            }
		}
		
		private void RenderBattleBoard()
		{
			// Draw order sets the layering. Later calls paint over earlier ones, so exits sit
			// under the reel textures and enters, the intro and reveals sit above them.
			pSprite_BattleBoard_SpinsExit4.Draw();
			pSprite_BattleBoard_SpinsExit5.Draw();
			pSprite_BattleBoard_SpinsExit6.Draw();
		
			foreach (List<PhantomSprite> pList_Sprites in pList_BattleBoardMainReelTextureLists)
			{
				foreach (PhantomSprite pSprite in pList_Sprites)
				{
					pSprite.Draw();					
				}
			}

			foreach (List<PhantomSprite> pList_Sprites in pList_BattleBoardColossalReelTextureLists)
			{
				foreach (PhantomSprite pSprite in pList_Sprites)
				{
					pSprite.Draw();					
				}
			}
			
			foreach (PhantomSprite pSprite in pList_BattleBoardSpinExitsOverlays)
			{
				pSprite.Draw();	
			}
			
			pSprite_BattleBoard_SpinsEnter4.Draw();
			pSprite_BattleBoard_SpinsEnter5.Draw();
			pSprite_BattleBoard_SpinsEnter6.Draw();
			
			pSprite_BattleBoard_PickIntro.Draw();		
		
			foreach(int aKey in pDict_BattleBoardTileTypeToRevealAnimations.Keys)
			{
				foreach (PhantomSprite pSprite in pDict_BattleBoardTileTypeToRevealAnimations[aKey])
				{
					pSprite.Draw();	
				}
			}

			pSprite_PickPlusOneTexture.Draw();

			foreach (PhantomSprite pSprite in pList_BattleBoardPicksRemainExplosionParticle)
			{
				pSprite.Draw();
			}
			
			foreach(int aKey in pDict_BonusLandingAnimations.Keys)
			{
				// Each bonus landing entry is assumed to hold at least 8 sprites. Every draw is
				// clipped to the rectangle for its key, so bonusSymbolsClipRects must have an
				// entry at each key index.
				for (int spriteIndex = 0; spriteIndex < 8; spriteIndex++)
				{
					DrawUtils.SetClipRect(bonusSymbolsClipRects[aKey]);
					pDict_BonusLandingAnimations[aKey][spriteIndex].Draw();
					DrawUtils.UnSetClipRect();
				}
			}
		}
		
		#region Cheat
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			bIsBattleBoardCheatEnabled = false;
			bIsBattleBoardFullReelWildCheatEnabled = false;
			
			// One reel set with 10 reels. Each line fixes the stop of one reel for the free spin
			// cheat.
			int[][][] activeReelStops = HydraUtil.CreateActiveReelStops(1, 10);		
			activeReelStops[0][0][0] = 76;
			activeReelStops[0][1][0] = 0;
			activeReelStops[0][2][0] = 143;
			activeReelStops[0][3][0] = 0;
			activeReelStops[0][4][0] = 164;
			activeReelStops[0][5][0] = 60;
			activeReelStops[0][6][0] = 0;
			activeReelStops[0][7][0] = 119;
			activeReelStops[0][8][0] = 0;
			activeReelStops[0][9][0] = 60;
			
			pCheatWindow.ActivateFreeSpinCheat(activeReelStops);	
			pCheatWindow.AddCustomCheat("Big Win", BigWinCheat, false);
			pCheatWindow.AddCustomCheat("Battle Board", BattleBoardCheat, false);
			iBattleBoardCheatId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iBattleBoardCheatId, bIsBattleBoardCheatEnabled);
			pCheatWindow.AddCustomCheat("Battle Board Wild Transfer", BattleBoardFullReelWildCheat, false);
			iBattleBoardFullReelWildCheatId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iBattleBoardFullReelWildCheatId, bIsBattleBoardFullReelWildCheatEnabled);
			InitPickemMenu();
		}			
		
		void BigWinCheat(ButtonEvent e)
		{
			HydraReelSet pReelSet = pListReelSets.At(0);
			CheatIndividualReel(pReelSet, 27, 0);
			CheatIndividualReel(pReelSet, 157, 1);
			CheatIndividualReel(pReelSet, 27, 2);
			CheatIndividualReel(pReelSet, 18, 3);
			CheatIndividualReel(pReelSet, 83, 4);
		}
		
		void BattleBoardCheat(ButtonEvent e)
		{
			// The two board cheats exclude each other. Turning one on toggles the other off. Each
			// handler only calls the other while turning on, so the calls never loop.
			if (bIsBattleBoardCheatEnabled)
			{
				bIsBattleBoardCheatEnabled = false;
			}
			else
			{
				bIsBattleBoardCheatEnabled = true;
				if (bIsBattleBoardFullReelWildCheatEnabled)
				{
					BattleBoardFullReelWildCheat(e);
				}
			}
			pCheatWindow.SetCheatTextColor(iBattleBoardCheatId, bIsBattleBoardCheatEnabled);
		}

		void BattleBoardFullReelWildCheat(ButtonEvent e)
		{
			if (bIsBattleBoardFullReelWildCheatEnabled)
			{
				bIsBattleBoardFullReelWildCheatEnabled = false;
			}
			else
			{
				bIsBattleBoardFullReelWildCheatEnabled = true;
				if (bIsBattleBoardCheatEnabled)
				{
					BattleBoardCheat(e);
				}
			}
			pCheatWindow.SetCheatTextColor(iBattleBoardFullReelWildCheatId, bIsBattleBoardFullReelWildCheatEnabled);
		}
		
		void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			// Reels that are not the target keep their current position, so repeated calls build
			// up a full stop set one reel at a time.
			if (pSet.GetIsActive())
			{
				for (int iReelIndex = 0; iReelIndex < pSet.GetNumberOfReels(); iReelIndex++)
				{
					// Each reel's position and cheat stop are set to the same value, so the
					// display and the cheat result agree.
					int iNewReelStops = iReel == iReelIndex ? iReelStripIndex : pSet.GetReel(iReelIndex).GetReelPosition();
					pSet.GetReel(iReelIndex).SetReelPosition(iNewReelStops);
					pSet.CheatReel(iReelIndex, iNewReelStops);
				}
				pSet.SetReelsToCheat();
			}
		}
		
		void InitPickemMenu()
		{
			// Initailize Counts
			nMaxNumberOfMultPicks = 2;
			nMaxNumberOfRandomWildPicks = 9;
			nMaxNumberOfFullReelWildPicks = 5;
			nMaxNumberOfCreditPicks = 4;
			nCheatTotalPicksAllowed = 3;
			nCheatTotalPicksMade = 0;
			nCheatPlusOnePicksAllowed = 3;
			nCheatPlusOnePicksMade = 0;
			// Map Plus One -> Normal
			pDict_CheatBattleBoardIdToCorrespondingId = new Dictionary<int, int>();
			// Ids 0 to 3 are the normal prizes and 4 to 7 are their "+1 Pick" forms. The map pairs
			// them both ways so either id finds its partner.
			pDict_CheatBattleBoardIdToCorrespondingId.Add(0, 4);
			pDict_CheatBattleBoardIdToCorrespondingId.Add(4, 0);
			// Map Plus One -> Normal
			pDict_CheatBattleBoardIdToCorrespondingId.Add(1, 5);
			pDict_CheatBattleBoardIdToCorrespondingId.Add(5, 1);
			// Map Plus One -> Normal
			pDict_CheatBattleBoardIdToCorrespondingId.Add(2, 6);
			pDict_CheatBattleBoardIdToCorrespondingId.Add(6, 2);
			// Map Plus One -> Normal
			pDict_CheatBattleBoardIdToCorrespondingId.Add(3, 7);
			pDict_CheatBattleBoardIdToCorrespondingId.Add(7, 3);
			// Text for Pickem Selections
			scheatText = new string[8] { "Multiplier", "Random Wilds", "Full Reel Wilds", "Credits" , 
										 "Multiplier +1 Pick", "Random Wilds +1 Pick", "Full Reel Wilds +1 Pick", "Credits +1 Pick"
										};
			pCheatWindow.AddPickemCheatWindow();
			for (int iSlotIndex = 0; iSlotIndex < scheatText.Length; iSlotIndex++)
			{
				pCheatWindow.AddPickemCheatButton(scheatText[iSlotIndex], PickemAdd, 0, false);
			}
			pCheatWindow.AddPickemCheatButton("Remove", Remove, -1, true);
			pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
			pCheatWindow.AddPickemCheatButton("Go", Go, -1, true);
		}

		void PickemAdd(ButtonEvent e)
		{
			int iPickSelection = e.eventID;
			if (pCheatWindow.GetActiveWindow() == 0
				&& nCheatTotalPicksMade < nCheatTotalPicksAllowed)	// Is first cheat window and have picks to spare?
			{
				// The total is counted even when the type is already at its cap and nothing is
				// added to iCheatPicks. Remove only steps back through entries that were actually
				// added.
				++nCheatTotalPicksMade;
				string addPickText = scheatText[iPickSelection];
				// This counts picks of this type and of its paired type together, so the normal
				// and "+1 Pick" forms share one cap from GetAllowedCount.
				int nAlreadySelectedCount = iCheatPicks.FindAll(delegate(int x) { return x == iPickSelection || x == pDict_CheatBattleBoardIdToCorrespondingId[iPickSelection]; }).Count;
				int nAllowedCount = GetAllowedCount(iPickSelection);
				if (IsExtraPickPrize(iPickSelection))
				{
					// Each "+1 Pick" choice raises the total allowed by one. With 3 base picks and
					// 3 plus-one picks at most, a full selection can reach 6 picks.
					++nCheatPlusOnePicksMade;
					++nCheatTotalPicksAllowed;
					if (nCheatPlusOnePicksMade == nCheatPlusOnePicksAllowed)
					{
						// After the last plus-one pick is allowed, all four "+1 Pick" buttons are
						// turned off together.
						pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 4, false);
						pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 5, false);
						pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 6, false);
						pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), 7, false);
					}
				}
				if (nAlreadySelectedCount < nAllowedCount)	// Is have picks to spare for this selection?
				{
					iCheatPicks.Add(iPickSelection);
					pCheatWindow.AddPickemPickedText(addPickText);
				}
				// The button is disabled after the pick that brings the shared count up to the
				// cap. Example: the Multiplier cap is 2, so the second Multiplier or Multiplier +1
				// pick turns off both buttons 0 and 4.
				if (nAlreadySelectedCount == nAllowedCount - 1) // Current selection now maxed?
				{
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), iPickSelection, false);
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[iPickSelection], false);
				}
				// Only once the running total reaches the allowed total does Set become usable.
				if (nCheatTotalPicksMade == nCheatTotalPicksAllowed)	// Have you made the total number of picks else?
				{
					bSetable = true;
					DisableAllPicks();
				}
			}
		}

		int GetAllowedCount(int prizeType)
		{
			if (prizeType == 0 || prizeType == 4) 
				return nMaxNumberOfMultPicks;
			if (prizeType == 1 || prizeType == 5) 
				return nMaxNumberOfRandomWildPicks;
			if (prizeType == 2 || prizeType == 6) 
				return nMaxNumberOfFullReelWildPicks;
			return nMaxNumberOfCreditPicks;
		}

		bool IsExtraPickPrize(int prizeType)
		{
			if (prizeType == 4
				|| prizeType == 5
				|| prizeType == 6
				|| prizeType == 7) 
				{ return true; }
			return false;
		}

		void DisableAllPicks()
		{
			// Turns off each normal button and its "+1 Pick" partner, covering all 8 selection
			// buttons.
			for (int i = 0; i < 4; ++i)
			{
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, false);
				pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[i], false);
			}
		}

		void EnableCorrectPicks()
		{
			for (int i = 0; i < 4; ++i)
			{
				int nAllowedCount = GetAllowedCount(i);
				int nAlreadySelectedCount = iCheatPicks.FindAll(delegate(int x) { return x == i || x == pDict_CheatBattleBoardIdToCorrespondingId[i]; }).Count;
				if (nAlreadySelectedCount < nAllowedCount)
				{
					pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), i, true);
					// A "+1 Pick" button comes back on only if its type is under the cap and
					// plus-one picks remain.
					if (nCheatPlusOnePicksMade < nCheatPlusOnePicksAllowed)
					{
						pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), pDict_CheatBattleBoardIdToCorrespondingId[i], true);
					}
				}
			}
		}
		
		protected override void Remove(ButtonEvent e)
		{
			if (pCheatWindow.GetActiveWindow() == 0)
			{
				if (0 < iCheatPicks.Count)
				{
					--nCheatTotalPicksMade;
					// Picks are undone last-in, first-out, and the picked-text list is trimmed
					// from its end to match.
					int nRemoveCheatSelection = iCheatPicks[iCheatPicks.Count - 1];
					int nAlreadySelectedCount = iCheatPicks.FindAll(delegate(int x) { return x == nRemoveCheatSelection || x == pDict_CheatBattleBoardIdToCorrespondingId[nRemoveCheatSelection]; }).Count;
					if (0 < nAlreadySelectedCount)
					{
						iCheatPicks.RemoveAt(iCheatPicks.Count - 1);
						pCheatWindow.RemovePickemPickedText(-1);
					}

					// Undoing a "+1 Pick" also takes back the extra pick it granted, so the
					// allowed total stays 3 plus the number of plus-one picks held.
					if (IsExtraPickPrize(nRemoveCheatSelection))
					{
						--nCheatPlusOnePicksMade;
						--nCheatTotalPicksAllowed;
					}

					EnableCorrectPicks();
				}
				// Any removal means the selection is no longer complete, so Set stays inactive
				// until the total is reached again.
				bSetable = false;
			}
		}
		
		protected void Go(ButtonEvent e)
		{
			if (bSet)
			{
			}
		}
		
		protected override void Set(ButtonEvent e)
		{
			// Set first turns off the two board cheats through their toggles, so the hand-picked
			// list is the only override left active.
			if (bSetable)
			{
				if (bIsBattleBoardCheatEnabled)
				{
					BattleBoardCheat(e);
				}
				if (bIsBattleBoardFullReelWildCheatEnabled)
				{
					BattleBoardFullReelWildCheat(e);
				}

				PhantomPrizeList<BattleShipPickemPrize> argumentPrizeList = ((BattleshipColossalReelsMathModel)mathModel).GetBattleBoardPrizeList();
				prizeListFromMath = new PhantomPrizeList<BattleShipPickemPrize>();
				List<int> handledPrizes = new List<int>();
				BattleShipPickemPrize prize;
				BattleShipPickemPrize newPrize;
				for(int i = 0; i < iCheatPicks.Count; i++)
				{
					int prizeType = iCheatPicks[i];
					for(int j = 0; j < argumentPrizeList.prizes.Count; j++)
					{
						prize = argumentPrizeList.prizes[j];
						int prizeValueFromList = prize.iPrizeType;
						// A pick matches either its own type or its paired type, so "Multiplier"
						// (0) can take a math prize of type 4 and the reverse. The new prize gets
						// the type the tester picked, not the type from the list.
						if(prizeValueFromList == prizeType || prizeValueFromList == pDict_CheatBattleBoardIdToCorrespondingId[prizeType] )
						{
							// Each math entry can serve only one pick. The break stops one pick
							// from taking two entries. If no free entry matches, the pick adds
							// nothing and the list comes out shorter.
							if(!handledPrizes.Contains(j))
							{
								newPrize = new BattleShipPickemPrize(prize.iPrizeValue, prizeType, prize.iWildPos);
								prizeListFromMath.Add(newPrize);
								handledPrizes.Add(j);
								break;
							}
						}
					}
				}

				// The cheat list holds the hand-picked prizes first, then the first 20 math prizes
				// not already used. This loop reads indices 0 to 19, so the math list needs at
				// least 20 entries. Example: with 3 picks taken from entries 2, 5 and 9, the
				// remaining 17 are appended in their original order, giving 20 in all.
				for(int i = 0; i < 20; i++)
				{
					prize = argumentPrizeList.prizes[i];
					if(!handledPrizes.Contains(i))
					{
						newPrize = new BattleShipPickemPrize(prize.iPrizeValue,prize.iPrizeType, prize.iWildPos);
						prizeListFromMath.Add(newPrize);
					}
				}

				// ResetCheats clears iCheatPicks, but prizeListFromMath was already built from it
				// above.
				ResetCheats();
				bSetable = false;
				bSet = true;
				bIsBattleBoardPickemCheatEnabled = true;
				pCheatWindow.HidePickemCheatMenu();
			}
		}

		void ResetCheats()
		{
			iCheatPicks.Clear();
			pCheatWindow.ResetTextOnWindow(0);
			nCheatPlusOnePicksMade = 0;
			// The allowed total goes back to the base of 3 to match the cleared picks. This must
			// stay equal to the value set in InitPickemMenu.
			nCheatTotalPicksAllowed = 3;
			nCheatTotalPicksMade = 0;
			EnableCorrectPicks();
		}
		#endregion Cheat
		
		private PhantomPoint GetCenterOfScreen()
		{
			return pPoint_ScreenCenter;
		}
		
		//________________________________________________________________________
		private PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardPrizeListFromMath()
		{
			BattleshipColossalReelsMathModel pMathModel = ((BattleshipColossalReelsMathModel)mathModel);

			// The pickem cheat is checked first and used only once. Both flags are cleared here,
			// so the next bonus goes back to the other cheats or to DoPickem.
			if (bIsBattleBoardPickemCheatEnabled)
			{
				bSet = false;
				bIsBattleBoardPickemCheatEnabled = false;
				return prizeListFromMath;
			}
			if (bIsBattleBoardCheatEnabled)
			{
				return pMathModel.GetBattleBoardPrizeList();
			}
			if (bIsBattleBoardFullReelWildCheatEnabled)
			{
				return pMathModel.GetBattleBoardFullReelWildTransferPrizeList();
			}
			return pMathModel.DoPickem();
		}
		
		private HydraReelSet GetBaseReelset()
		{
			return pListReelSets.At(0);
		}

		private int GetHeatMeterCoord()
		{
			// The heat meter coordinate is 13 while going to free spins and 1 otherwise.
			if (bGoingToFreeSpins)
			{
				return 13;
			}
			return 1;
		}
		
		//________________________________________________________________________
		private void ResetShips()
		{
			// All four hit counters go back to zero, along with the queued sinks and peg
			// positions.
			for (int iIndex = 0; iIndex < 4; iIndex ++)
			{
				shipHit[iIndex] = 0;
			}
			
			queueShipToSink.Clear();
			queueShipPegPos.Clear();
			
			EndFireButtonAnimations();
			
			int iSpriteIndex = 0;

			//Ship 1
			pSprite_SunkAmbienceShips[iSpriteIndex].StopAnimation();
			
			// Each ship clears a longer span of layers: ship 1 clears 5 to 8 (4 layers), then 5 to
			// 10, 5 to 12 and 5 to 14. The peg layers in sprite 2 start at 3 and move in step, so
			// ship 1 disables peg layers 3 to 6.
			int iCurrentLayerIndex = 5;
			int iEndAnimLayer = 8;
			int iPegLayerIndex = 3;
			
			while(iCurrentLayerIndex <= iEndAnimLayer)
			{
				pDict_ShipAnimations[iSpriteIndex][0].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().GetLayer(iCurrentLayerIndex).StopAnimating();

				pDict_ShipAnimations[iSpriteIndex][2].GetAEComp().SetLayerDisabled(iPegLayerIndex, true);
				
				iCurrentLayerIndex++;
				iPegLayerIndex++;
			}
			
			//Ship 2
			iSpriteIndex++;
			pSprite_SunkAmbienceShips[iSpriteIndex].StopAnimation();
			
			iCurrentLayerIndex = 5;
			iEndAnimLayer = 10;
			iPegLayerIndex = 3;
			
			while(iCurrentLayerIndex <= iEndAnimLayer)
			{
				pDict_ShipAnimations[iSpriteIndex][0].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().GetLayer(iCurrentLayerIndex).StopAnimating();

				pDict_ShipAnimations[iSpriteIndex][2].GetAEComp().SetLayerDisabled(iPegLayerIndex, true);
				
				iCurrentLayerIndex++;
				iPegLayerIndex++;
			}
			
			//Ship 3			
			iSpriteIndex++;
			pSprite_SunkAmbienceShips[iSpriteIndex].StopAnimation();
			
			iCurrentLayerIndex = 5;
			iEndAnimLayer = 12;
			iPegLayerIndex = 3;
			
			while(iCurrentLayerIndex <= iEndAnimLayer)
			{
				pDict_ShipAnimations[iSpriteIndex][0].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().GetLayer(iCurrentLayerIndex).StopAnimating();

				pDict_ShipAnimations[iSpriteIndex][2].GetAEComp().SetLayerDisabled(iPegLayerIndex, true);
				
				iCurrentLayerIndex++;
				iPegLayerIndex++;
			}				
			
			//Ship 4			
			iSpriteIndex++;
			pSprite_SunkAmbienceShips[iSpriteIndex].StopAnimation();
			
			iCurrentLayerIndex = 5;
			iEndAnimLayer = 14;
			iPegLayerIndex = 3;
			
			while(iCurrentLayerIndex <= iEndAnimLayer)
			{
				pDict_ShipAnimations[iSpriteIndex][0].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().SetLayerDisabled(iCurrentLayerIndex, true);
				pDict_ShipAnimations[iSpriteIndex][1].GetAEComp().GetLayer(iCurrentLayerIndex).StopAnimating();

				pDict_ShipAnimations[iSpriteIndex][2].GetAEComp().SetLayerDisabled(iPegLayerIndex, true);
				
				iCurrentLayerIndex++;
				iPegLayerIndex++;
			}
			
			//Replace FG background ship layers with basegame ship layer
			for (iSpriteIndex = 0; iSpriteIndex < 4; iSpriteIndex ++)
			{
				iCurrentLayerIndex = GetFGShipBackgroundAttachLayer(iSpriteIndex);
				pSprite_FGBackground.GetAEComp().GetLayer(iCurrentLayerIndex).SetReplacementSprite(pDict_ShipAnimations[iSpriteIndex][0]);
			}
		}
	
		protected override bool IsCountupAndSpinCompleted()
		{
			// The spin is also held open until the big win celebration ends.
			return base.IsCountupAndSpinCompleted() && ((BattleshipColossalReelsCelebrationsHD)pSlotCelebrationManager).BigWinIsFinished();
		}
	}
	
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class BattleshipHitPrize : PhantomPickemPrize
	{
		public BattleshipHitPrize (long iValueIn, int iTypeIn) : base (iValueIn, iTypeIn) 
		{
		}
	}
}
