/*
 * Handles the cheat pick'em windows and a set of small game helpers. Set reads which cheat window
 * is active, copies the chosen value into the RapunzelMathModel, triggers the matching cheat and
 * hides the menu. The Gothel window (id 4) fills a prize list and a single-wild row for each of
 * five reels. nCheatCurrentReelSelectingForGothel tracks the reel being edited:
 * GetReadyForNextPick moves it forward and RemoveReelForGothel moves it back. The remaining
 * helpers force reel stops, choose the reel set and free-spin music key, rotate base ambience,
 * stop the idle animation, and set up collectables and the cheating flag.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Foundation;
using Foundation.Slot;

using AWSUnitySDK.KinesisFirehose;

using SimpleJSON;

using RENNOTIA;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation;

using P31.Foundation.Net;

using String = System.String;

namespace RENNOTIA.Foundation.Slot.Hydra.Rapunzel
{
	public partial class RapunzelSlotGame : HydraReelSlotGame
	{		
		/// <summary>
		/// Undoes the last Gothel choice. If the current reel has no list, or its first prize type
		/// is -1 and its row is -1, nothing was picked there, so the previous reel is cleared too
		/// and the index steps back. For example, at index 2 with nothing picked, reels 2 and 1 are
		/// cleared, the label reads "Reel 2 : " and the index becomes 1. Otherwise only the current
		/// reel is cleared and the index stays where it is.
		/// </summary>
		private void RemoveReelForGothel(ButtonEvent e)
		{
			if (nCheatCurrentReelSelectingForGothel > 0)
			{
				pCheatWindow.RemovePickemPickedText();
				if (cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] == null || cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] != null && cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].prizes[0].iPrizeType == -1 && nCheatRowsToPlaceSingleWilds[nCheatCurrentReelSelectingForGothel] == -1)
				{
					cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] = null;
					nCheatRowsToPlaceSingleWilds[nCheatCurrentReelSelectingForGothel] = -1;
					cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel - 1] = null;
					nCheatRowsToPlaceSingleWilds[nCheatCurrentReelSelectingForGothel - 1] = -1;
					pCheatWindow.RemovePickemPickedText();
					pCheatWindow.AddPickemPickedText("Reel " + nCheatCurrentReelSelectingForGothel + " : ");
					// Button 14 is switched off once the index is about to reach reel 0, because
					// there is nothing left to remove.
					if (nCheatCurrentReelSelectingForGothel - 1 == 0)
					{
						pCheatWindow.SetPickemButtonActive(4, 14, false);
					}
					nCheatCurrentReelSelectingForGothel--;
				}
				else
				{
					cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] = null;
					nCheatRowsToPlaceSingleWilds[nCheatCurrentReelSelectingForGothel] = -1;
					pCheatWindow.AddPickemPickedText("Reel " + (nCheatCurrentReelSelectingForGothel + 1) + " : ");
				}
				// After either branch, buttons 4 and 5 are enabled again and buttons 8 to 11 are
				// disabled.
				pCheatWindow.SetPickemButtonActive(4, 4, true);
				pCheatWindow.SetPickemButtonActive(4, 5, true);
				pCheatWindow.SetPickemButtonActive(4, 8, false);
				pCheatWindow.SetPickemButtonActive(4, 9, false);
				pCheatWindow.SetPickemButtonActive(4, 10, false);
				pCheatWindow.SetPickemButtonActive(4, 11, false);
			}
			else
			{
				pCheatWindow.RemovePickemPickedText();
				pCheatWindow.AddPickemPickedText("Reel " + (nCheatCurrentReelSelectingForGothel + 1) + " : ");
				pCheatWindow.SetPickemButtonActive(4, 4, true);
				pCheatWindow.SetPickemButtonActive(4, 5, true);
				pCheatWindow.SetPickemButtonActive(4, 8, false);
				pCheatWindow.SetPickemButtonActive(4, 9, false);
				pCheatWindow.SetPickemButtonActive(4, 10, false);
				pCheatWindow.SetPickemButtonActive(4, 11, false);
				pCheatWindow.SetPickemButtonActive(4, 14, false);
			}
		}

		/// <summary>
		/// Reels are indexed 0 to 4. From index 3 the index moves to 4 and the label reads "Reel5:
		/// ". At index 4 no reel is left, so buttons 4 and 5 are disabled instead.
		/// </summary>
		private void GetReadyForNextPick()
		{
			if (nCheatCurrentReelSelectingForGothel + 1 < 5)
			{
				nCheatCurrentReelSelectingForGothel++;
				pCheatWindow.AddPickemPickedText("Reel" + (nCheatCurrentReelSelectingForGothel + 1) + ": ");
				pCheatWindow.SetPickemButtonActive(4, 4, true);
				pCheatWindow.SetPickemButtonActive(4, 5, true);
			}
			else
			{
				pCheatWindow.SetPickemButtonActive(4, 4, false);
				pCheatWindow.SetPickemButtonActive(4, 5, false);
			}
		}

		private void ToggleAllButtonsOnPickemWindow(int windowId, int numberOfButtons, bool isEnabled)
		{
			for (int i = 0; i < numberOfButtons; i++)
			{
				// Buttons below index 4 are never touched. With numberOfButtons 7, only buttons 4,
				// 5 and 6 are toggled.
				if (i >= 4)
				{
					pCheatWindow.SetPickemButtonActive(windowId, i, isEnabled);
				}
			}
		}

		protected override void Set(ButtonEvent e)
		{
			base.Set(e);
			// Only one window is active at a time, so at most one branch below runs, even though
			// some are separate ifs.
			int activeWindow = pCheatWindow.GetActiveWindow();
			if (activeWindow == 0 && cheatMysterySymbolSelected > -1)
			{
				(mathModel as RapunzelMathModel).iCheatHairReplacementSymbol = cheatMysterySymbolSelected;
				ToggleAllButtonsOnPickemWindow(0, sMysterSymbolCheatText.Length, true);
				pCheatWindow.HidePickemCheatMenu();
			}
			else if (activeWindow == 2 && cheatSelectedRespinPickemValue > -1)
			{
				cheatRespinPrizeList = new List<PhantomPickemPrize>();
				int selectedIndex = -1;
				// Only the first prize whose type matches is moved to the front. The rest keep
				// their original order. With types [3,1,3] and a selection of 1, the result is
				// [p1,p0,p2].
				for (int i = 0; i < pPrizeList_RespinPicks.prizes.Count; i++)
				{
					if (pPrizeList_RespinPicks.prizes[i].iPrizeType == cheatSelectedRespinPickemValue)
					{
						cheatRespinPrizeList.Add(pPrizeList_RespinPicks.prizes[i]);
						selectedIndex = i;
						break;
					}
				}
				for (int i = 0; i < pPrizeList_RespinPicks.prizes.Count; i++)
				{
					if (i != selectedIndex)
					{
						cheatRespinPrizeList.Add(pPrizeList_RespinPicks.prizes[i]);
					}
				}
				pCheatWindow.RemovePickemPickedText();
				cheatSelectedRespinPickemValue = -1;
				// The selection is reset and the respin buttons are disabled before substate 225
				// runs with the reordered list.
				ToggleAllButtonsOnPickemWindow(2, sRespinPickemCheatText.Length, false);
				pCheatWindow.HandleActivateInterface(new ButtonEvent());
				SwitchToSubstate(225);
			}
			if (activeWindow == 1 && cheatKittyWheelSelected > -1)
			{
				(mathModel as RapunzelMathModel).iCheatCatWheelStop = cheatKittyWheelSelected;
				(mathModel as RapunzelMathModel).bCheatCatNudge = cheatNudgeKittyWheelSelected;
				ToggleAllButtonsOnPickemWindow(1, sKittyWheelCheatText.Length, true);
				cheatMysterySymbolSelected = -1;
				cheatNudgeKittyWheelSelected = false;
				CheatKittyWheel(new ButtonEvent());
				pCheatWindow.HidePickemCheatMenu();
			}
			if (activeWindow == 3 && cheatNumberRandomWilds > -1)
			{
				(mathModel as RapunzelMathModel).iCheatNumRandomWilds = cheatNumberRandomWilds;
				ToggleAllButtonsOnPickemWindow(3, sRapunzelWildCheatText.Length, true);
				cheatNumberRandomWilds = -1;
				CheatRapunzelWilds(new ButtonEvent());
				pCheatWindow.HidePickemCheatMenu();
			}
			// The Gothel cheat fires only once reel 4 has a list and either its first prize type
			// or its row was set, that is, after all five reels have been visited.
			if (activeWindow == 4 && cheatGothelsPickemPrizeLists[4] != null)
			{
				if (cheatGothelsPickemPrizeLists[4].prizes[0].iPrizeType != -1 || nCheatRowsToPlaceSingleWilds[4] != -1)
				{
					bCHEATDoingGothel = true;
					// The index and the window text are reset here, so the next Gothel setup
					// starts again at reel 0.
					nCheatCurrentReelSelectingForGothel = 0;
					pCheatWindow.ResetTextOnWindow(4);
					pCheatWindow.SetPickemButtonActive(4, 4, true);
					pCheatWindow.SetPickemButtonActive(4, 5, true);
					pCheatWindow.SetPickemButtonActive(4, 8, false);
					pCheatWindow.SetPickemButtonActive(4, 9, false);
					pCheatWindow.SetPickemButtonActive(4, 10, false);
					pCheatWindow.SetPickemButtonActive(4, 11, false);
					pCheatWindow.SetPickemButtonActive(4, 14, false);
					CheatGothel(new ButtonEvent());
					pCheatWindow.HidePickemCheatMenu();
				}
			}
		}

		protected override void Next(ButtonEvent e)
		{
			base.Next(e);
			// When reel 0 still has no list, the label is rebuilt for the reel currently being
			// edited.
			if (pCheatWindow.GetActiveWindow() == 4 && cheatGothelsPickemPrizeLists[0] == null)
			{
				pCheatWindow.RemovePickemPickedText();
				pCheatWindow.AddPickemPickedText("Reel " + (nCheatCurrentReelSelectingForGothel + 1) + " : ");
			}
		}

		/// <summary>
		/// Walks window ids 0, 1, 2 cyclically from the active one and passes the number of steps
		/// taken to AdvanceActiveWindow. With active 1 and target 0, the walk goes 1 to 2 to 0, so
		/// the call is AdvanceActiveWindow(2). No call happens if the target is not matched within
		/// three checks.
		/// </summary>
		private void MoveToPickemWindow(int windowId)
		{
			int activeWindow = pCheatWindow.GetActiveWindow();
			for (int i = 0; i < 3; i++)
			{
				if (activeWindow == windowId)
				{
					pCheatWindow.AdvanceActiveWindow(i);
					break;
				}
				else if (activeWindow == 2)
				{
					activeWindow = 0;
				}
				else
				{
					activeWindow++;
				}
			}
		}

		// This method cheats an individual reel.
		private void CheatIndividualReel( HydraReelSet pSet, int iReelStripIndex, int iReel )
		{
			// Inactive sets are left untouched.
			if( pSet.GetIsActive() )
			{
				for( int i = 0; i < pSet.GetNumberOfReels(); i++ )
				{
					// Only the target reel takes the new strip index. Every other reel is
					// re-cheated at its current position, so the whole set stays consistent.
					int iReelStripPos = iReel == i ? iReelStripIndex : pSet.GetReel( i ).GetReelPosition();
					pSet.GetReel( i ).SetReelPosition( iReelStripPos );
					pSet.CheatReel( i, iReelStripPos );
				}
				// Called once, after every reel has been positioned.
				pSet.SetReelsToCheat();
			}
		}

		private PhantomPoint GetScreenCenter()
		{
			return pPoint_ScreenCenter;
		}
		
		private HydraReelSet GetCurrentReelSet()
		{
			// Reel set 1 is used during free spins and reel set 0 otherwise.
			if( IsDoingFreeSpins )
				return pListReelSets.At(1);
			else
				return pListReelSets.At(0);
		}

		private PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// The rect is looked up through _iReelRectCoordIDs by reel index alone.
			return pAssetMap_Rapunzel.pCoords.GetRect(_iReelRectCoordIDs[iReelID]);
		}

		private int GetSoundIndexForPositionInFreeSpinsMusic()
		{
			// BOUNCE_TIME is added, so the position is judged slightly ahead of the current
			// playback time. The result is 0 up to fFSBackgroundKeyChangeTime and 1 after it.
			float fCurrentPos = pAssetMap_Rapunzel.pSample_FSPIN_MUSIC.GetCurrentPosMS() + BOUNCE_TIME;

			if(fCurrentPos <= fFSBackgroundKeyChangeTime)
				return 0;
			else
				return 1;
		}

		private void SwitchAmbientSound()
		{
			pAssetMap_Rapunzel.pSamples_ReelSpin[nCurrentAmbientSongToPlayInBase].Stop( );

			// Alternates between the two base ambient samples, 0 and 1.
			if(nCurrentAmbientSongToPlayInBase + 1 >= 2)
				nCurrentAmbientSongToPlayInBase = 0;
			else
				nCurrentAmbientSongToPlayInBase++;
			
			// The newly chosen sample is stopped before it is given to the ambience controller
			// with a new fader.
			pAssetMap_Rapunzel.pSamples_ReelSpin[nCurrentAmbientSongToPlayInBase].Stop( );

			pAmbienceController_Base.AmbientSound = pAssetMap_Rapunzel.pSamples_ReelSpin[nCurrentAmbientSongToPlayInBase];
			pAmbienceController_Base.FadeController = new ContinuousPlayAmbientFader( pAssetMap_Rapunzel.pSamples_ReelSpin[nCurrentAmbientSongToPlayInBase], 100 );
		}

		private void ResetandTurnoffIdleAnimation(float fTime)
		{
			// The fades run only if the idle animation is showing, but the spin counters and the
			// end-of-spin toggle are always reset.
			if(bShowingIdleAnimation)
			{
				bShowingIdleAnimation = false;

				pSprite_IdleAnimation.QueueFade(fTime, pSprite_IdleAnimation.GetFadeLevel(), 0, 1000);
				pSprite_RapunzelIdleParticle.QueueFade(fTime, pSprite_RapunzelIdleParticle.GetFadeLevel(), 1.0f, 0.0f);
				pSprite_RapunzelIdleParticle.QueueStartAnimation(fTime);
			}

			bToggleIdleAnimationAtTheEndOfSpin = false;
			nNumberOfSpinsWithoutShowingAnimation = 0;
			nNumberOfSpinsShowingAnimation = 0;
		}

		// Collectables
		public override bool CollectablesEnabled() 
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Reel set 0 passes -1 as the third argument, while reel set 1 passes 103.
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 103);
		}

		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			// The flag is pushed only when a math model exists.
			if (this.mathModel != null)
				(this.mathModel as RapunzelMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
		}
	}
}
