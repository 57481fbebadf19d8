/*
 * Shifts chosen reels by one position each and then rebuilds the free-spins winning line from the
 * result. GetBonusNudgeSymbols decides which reels need a nudge and in which direction. InitBonus
 * takes those entries and a queue of reel numbers, then schedules the first nudge two seconds
 * later. Each nudge is a chain of timed sprite actions. CheckToSeeIfBonusCanEnd moves a small
 * state machine on once the timer sprite's actions finish, taking the next reel until the queue is
 * empty, then fills in the payline. UpdateGameObjects must be called for any queued action to
 * advance.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class KronosUnleashedFreeSpinsNudgingBonus
	{
		private KronosUnleashedAssetMap _assetMap_KU;

		private HydraReelSet _reelset;

		/// <summary>
		/// Draws nothing; the dummy action queued at the end of each nudge makes ActionsComplete
		/// report when that nudge's sequence is over.
		/// </summary>
		private PhantomSprite _sprite_FreeSpinsBonusNudgeTimer;
		private PhantomSprite _sprite_Sounds;
		/// <summary>
		/// One animation sprite per reel, indexed by reel number and supplied by the caller.
		/// </summary>
		private PhantomSprite[] _sprites_BonusLandAnimation;

		/// <summary>
		/// Entries are changed in place, since each nudge moves its entry's MidSymbolRow by one.
		/// </summary>
		private List<KronosUnleashedBonusNudgeSymbol> _list_BonusNudgeSymbols;
		/// <summary>
		/// Reel numbers are taken one per nudge, and an empty queue ends the bonus.
		/// </summary>
		private Queue<int> _queue_ReelsToNudge;
		private PhantomArrayList<WinningLineInfo> _winningLines_BaseGame;
		private BonusInformation _bonusInformation_FreeSpins;

		private long _lTotalBet;
		private long _lBetPerLine;

		private bool _bIsDoingFreeSpins;

		private BonusState _state_CurrentBonusState;

		public KronosUnleashedFreeSpinsNudgingBonus(KronosUnleashedAssetMap assetMap_KU, PhantomSprite[] sprites_BonusLandAnimation)
		{
			_assetMap_KU = assetMap_KU;

			InitPhantomSprites(sprites_BonusLandAnimation);
		}

		private void InitPhantomSprites(PhantomSprite[] sprites_BonusLandAnimation)
		{
			_sprite_FreeSpinsBonusNudgeTimer = new PhantomSprite();
			_sprite_Sounds = new PhantomSprite();

			_sprites_BonusLandAnimation = sprites_BonusLandAnimation;
		}

		public void InitBonus(HydraReelSet reelset, PhantomArrayList<WinningLineInfo> winningLines_BaseGame, BonusInformation bonusInformation_FreeSpins, long totalBet, long betPerLine, bool isDoingFreeSpins, List<KronosUnleashedBonusNudgeSymbol> list_BonusNudgeSymbols, Queue<int> queue_ReelsToNudge)
		{
			_reelset = reelset;
			_winningLines_BaseGame = winningLines_BaseGame;
			_bonusInformation_FreeSpins = bonusInformation_FreeSpins;
			_lTotalBet = totalBet;
			_lBetPerLine = betPerLine;
			_bIsDoingFreeSpins = isDoingFreeSpins;
			_list_BonusNudgeSymbols = list_BonusNudgeSymbols;
			_queue_ReelsToNudge = queue_ReelsToNudge;

			// The bell plays now and the first nudge starts 2000 ms later.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_BellMedium1);

			fTime += 2000.0f;

			StartBonus(fTime);
		}

		/// <summary>
		/// Moves the state machine on by at most one step per call and returns true only on a call
		/// that runs CompleteBonus.
		/// </summary>
		public bool CheckToSeeIfBonusCanEnd()
		{
			bool bDidBonusComplete = false;

			// While the timer sprite still has pending actions, nothing changes and false is
			// returned.
			if (_state_CurrentBonusState == BonusState.WaitForNudgeToFinish &&
				_sprite_FreeSpinsBonusNudgeTimer.ActionsComplete() )
			{
				FinishReelNudgeAndCheckIfBonusComplete();
			}
			else if (_state_CurrentBonusState == BonusState.BonusComplete)
			{
				CompleteBonus();
				bDidBonusComplete = true;
			}

			return bDidBonusComplete;
		}

		private void StartBonus(float fTime)
		{
			// An empty queue goes straight to BonusComplete, so the next CheckToSeeIfBonusCanEnd
			// call builds the payline.
			if (_queue_ReelsToNudge.Count > 0)
			{
				QueueReelNudge(fTime, _queue_ReelsToNudge.Dequeue());
			}
			else
			{
				//Reels did not require a nudge so bonus is complete at this point.
				SetBonusState(BonusState.BonusComplete);
			}
		}

		/// <summary>
		/// Schedules one nudge relative to fTime: sound at fTime, shift 250 ms later, then the
		/// landing animation and hit sound when the shift ends, a fade-out at the end of the
		/// animation, and the timer's dummy action 2000 ms after the shift ends. For fTime 0 and a
		/// 300 ms shift, the animation starts at 550 and the timer finishes at 2550.
		/// </summary>
		private void QueueReelNudge(float fTime, int iReelToNudge)
		{
			SetBonusState(BonusState.QueueingNudge);

			// The entry is looked up by reel number; GetNudgeSymbolFromReel returns null when no
			// entry matches.
			KronosUnleashedBonusNudgeSymbol sym = GetNudgeSymbolFromReel(_list_BonusNudgeSymbols, iReelToNudge);
			ReelSpinDirections dir = sym.NudgeForward ? ReelSpinDirections.FORWARD : ReelSpinDirections.REVERSE;

			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_NUDGE_FOR_RESPIN);
			fTime += 250.0f;

			_reelset.GetReel(sym.Reel).QueueShift(fTime, 1, dir, 0.000667f); 
			fTime += _reelset.GetReel(sym.Reel).GetShiftDuration();

			// Tracks the row the symbol occupies after the shift so the animation is placed on it:
			// forward adds one and reverse subtracts one.
			sym.MidSymbolRow = sym.NudgeForward ? sym.MidSymbolRow + 1 : sym.MidSymbolRow - 1;

			//Animate after the reel has nudged
			_sprites_BonusLandAnimation[sym.Reel].QueueMove(fTime, _reelset.GetSymbolMidPosition(sym.Reel, sym.MidSymbolRow), 0.0f);
			_sprites_BonusLandAnimation[sym.Reel].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
			_sprites_BonusLandAnimation[sym.Reel].QueueStartAnimation(fTime);

			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_RESPIN_PROG_HIT);
			_sprites_BonusLandAnimation[sym.Reel].QueueFade(fTime + _sprites_BonusLandAnimation[sym.Reel].GetAEComp().GetAnimationDuration(), 1.0f, 0.0f, 0.0f);
			_sprites_BonusLandAnimation[sym.Reel].QueueStopAnimation(fTime + _sprites_BonusLandAnimation[sym.Reel].GetAEComp().GetAnimationDuration());

			fTime += 2000.0f;

			_sprite_FreeSpinsBonusNudgeTimer.QueueDummyAction(fTime, 0.0f);

			SetBonusState(BonusState.WaitForNudgeToFinish);
		}

		private void FinishReelNudgeAndCheckIfBonusComplete()
		{
			// Set directly, then overwritten at once by QueueReelNudge or by BonusComplete.
			_state_CurrentBonusState = BonusState.NudgeFinished;

			if (_queue_ReelsToNudge.Count > 0)
			{
				QueueReelNudge(PhantomUtil.PhantomGetTimeMS(), _queue_ReelsToNudge.Dequeue());
			}
			else
			{
				SetBonusState(BonusState.BonusComplete);
			}
		}

		/// <summary>
		/// The free-spins line is filled in before the new list is built, because
		/// SetNewWinningLines inserts that line at the front.
		/// </summary>
		private void CompleteBonus()
		{
			_reelset.ClearWinningLines(); // Reset any line we had before.

			SetUpdatedFreeSpinsWinningLine();
			SetNewWinningLines();
		}

		public void UpdateGameObjects()
		{
			_sprite_FreeSpinsBonusNudgeTimer.Update();
			_sprite_Sounds.Update();

			foreach (var sprite in _sprites_BonusLandAnimation)
			{
				sprite.Update();
			}
		}
		
		public void RenderSymbolOverlayLayer()
		{
			// Assumes five reels and clips each reel's animation to that reel's rectangle so it
			// cannot draw over its neighbours.
			for (int i = 0; i < 5; i++)
			{
				DrawUtils.AddClipRect(GetRectForReel(i));
				_sprites_BonusLandAnimation[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
		}

		/// <summary>
		/// Checks each of five reels that shows a bonus symbol in rows 1 to 8, then inspects rows 1
		/// and 8. For example, index 12 in row 1 gives trigger index 0, two rows, forward; failing
		/// that, index 10 in row 8 gives index 9, reverse. Index 11 in row 1 or 8 gives one row,
		/// forward or reverse. A reel that matches none of these gets no entry.
		/// </summary>
		public List<KronosUnleashedBonusNudgeSymbol> GetBonusNudgeSymbols(HydraReelSet pSet)
		{
			List<KronosUnleashedBonusNudgeSymbol> listToReturn = new List<KronosUnleashedBonusNudgeSymbol>();

			for (int iReel = 0; iReel < 5; iReel++)
			{
				if (HasBonusSymbolLandedOnReel(pSet, iReel) == true)
				{
					int iBonusTriggerSymbolIndex = 0;
					int iRowToBonusSymbol = 0;
					bool bNudgeForward = true;

					if ((pSet.GetSymbolImageIndex(iReel, 1) == 12) ||
						pSet.GetSymbolImageIndex(iReel, 8) == 10)
					{
						iBonusTriggerSymbolIndex = (pSet.GetSymbolImageIndex(iReel, 1) == 12) ? 0 : 9;

						iRowToBonusSymbol = 2;

						bNudgeForward = (pSet.GetSymbolImageIndex(iReel, 1) == 12) ? true : false;
					}
					else if ((pSet.GetSymbolImageIndex(iReel, 1) == 11) ||
						(pSet.GetSymbolImageIndex(iReel, 8) == 11))
					{
						iBonusTriggerSymbolIndex = (pSet.GetSymbolImageIndex(iReel, 1) == 11) ? 1 : 8;

						iRowToBonusSymbol = 1;

						bNudgeForward = (pSet.GetSymbolImageIndex(iReel, 1) == 11) ? true : false;
					}

					// Zero means no case matched, so the reel is left out.
					if (iRowToBonusSymbol > 0)
					{
						KronosUnleashedBonusNudgeSymbol pBonusSymbol = new KronosUnleashedBonusNudgeSymbol(iReel, iBonusTriggerSymbolIndex, iRowToBonusSymbol, bNudgeForward);
						listToReturn.Add(pBonusSymbol);
					}
				}
			}

			return listToReturn;
		}

		private bool HasBonusSymbolLandedOnReel(HydraReelSet pSet, int iReel)
		{
			bool bHasLanded = false;

			for (int iRow = 1; iRow <= 8; iRow++)
			{
				if (pSet.GetHydraSymbolImage(iReel, iRow).IsBonusSymbol())
				{
					bHasLanded = true;
					break;
				}
			}
			return bHasLanded;
		}

		private KronosUnleashedBonusNudgeSymbol GetNudgeSymbolFromReel(List<KronosUnleashedBonusNudgeSymbol> list_BonusNudgeSymbols, int iReel)
		{
			KronosUnleashedBonusNudgeSymbol symToReturn = null;

			foreach (KronosUnleashedBonusNudgeSymbol sym in list_BonusNudgeSymbols)
			{
				if (sym.Reel == iReel)
				{
					symToReturn = sym;
					break;
				}
			}

			return symToReturn;
		}

		private PhantomRect GetRectForReel(int iReel)
		{
			// Reels 0 through 4 map to coordinate entries 5 through 9.
			int[] reelCoordIndexArray = { 5, 6, 7, 8, 9 };

			return _assetMap_KU.Coords.GetRect(reelCoordIndexArray[iReel]);
		}

		private void SetBonusState(BonusState newState)
		{
			_state_CurrentBonusState = newState;
		}

		/// <summary>
		/// Every reel's rows 1 to 8 are scanned, and each symbol with an index from 10 to 12 is
		/// marked and added. The last one found becomes the winning symbol, and the count is how
		/// many were found.
		/// </summary>
		private void SetUpdatedFreeSpinsWinningLine()
		{
			//Set Free Spins payline
			int shortI;
			int shortJ;
			PhantomArrayList<HydraSymbol> symsInPayline = new PhantomArrayList<HydraSymbol>();

			for (shortI = 0; shortI < _reelset.GetNumberOfReels(); shortI++)
			{
				for (shortJ = 1; shortJ <= 8; ++shortJ)
				{
					HydraSymbol hydraSymbol = _reelset.GetHydraSymbolImage(shortI, shortJ);

					if (hydraSymbol.GetIndex() >= 10 && hydraSymbol.GetIndex() <= 12)
					{
						//This is the Symbol we will be paying from.
						_bonusInformation_FreeSpins.line.AddSymbolOfInterest(shortI, shortJ);
						_bonusInformation_FreeSpins.line.SetWinningHydraSymbol(hydraSymbol);
						symsInPayline.Add(hydraSymbol);
					}
				}
			}

			_bonusInformation_FreeSpins.line.winningSymbolCount = symsInPayline.Size();
			_bonusInformation_FreeSpins.line.SetSymbolsInPayline(symsInPayline);
			_bonusInformation_FreeSpins.line.iReelSet = _reelset.GetReelSetID();

			// The line is added to the reel set only when this flag is set, but it is filled in
			// either way.
			if (_bonusInformation_FreeSpins.bNeedsToShowPaylineInfo)
			{
				_reelset.AddWinningLine(_bonusInformation_FreeSpins.line);
			}
		}

		/// <summary>
		/// Replaces the stored list with fresh paylines from the reel set, then puts the free-spins
		/// line first.
		/// </summary>
		private void SetNewWinningLines()
		{
			_winningLines_BaseGame = _reelset.GetDummyPaylines(_lTotalBet, _lBetPerLine, _bIsDoingFreeSpins);

			//Winning Lines
			//add bonus lines to the current winning lines
			_winningLines_BaseGame.Insert(0, _bonusInformation_FreeSpins.line);
		}

		/// <summary>
		/// NudgeFinished lasts only inside FinishReelNudgeAndCheckIfBonusComplete.
		/// </summary>
		private enum BonusState
        {
			QueueingNudge,
			WaitForNudgeToFinish,
			NudgeFinished,
			BonusComplete
        }
	}
}
