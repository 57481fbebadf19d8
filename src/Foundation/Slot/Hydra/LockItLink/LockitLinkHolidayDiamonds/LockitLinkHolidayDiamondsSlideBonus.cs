/*
 * Runs the gold wild nudge for one spin. InitBonus picks the reels holding one to three pieces of
 * the stacked gold wild (symbol ids 0, 1, 2) and finds the row each is anchored on. It then builds
 * a mover sprite, a clip rect and an end point per reel, in lists that share one index.
 * UpdateBonus steps a state machine gated by a dummy sprite's queued actions, sliding one reel's
 * overlay per pass. After the last slide it writes the full stack into rows 1 to 3 of every nudged
 * reel and resets. The dummy's actions advance only in UpdateBonusGraphics; with insta spins on,
 * no animation, sound or delay is queued, but the reels are still rewritten.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockitLinkHolidayDiamondsSlideBonus : ISymbolOverlaySlider
	{
		/// <summary>
		/// UpdateBonus and IsFinished compare against the literal values, not these names: 1 waits,
		/// 2 slides one overlay, 3 decides whether more remain, 4 rewrites the reels and resets, 5
		/// reports finished, 0 is idle.
		/// </summary>
		private const int _STATE_INIT = 0;

		private const int _STATE_SHOULD_SLIDE = 1;

		private const int _STATE_SLIDE = 2;

		private const int _STATE_SLIDES_COMPLETED = 3;

		private const int _STATE_SLIDE_DONE = 4;

		private const int _STATE_END = 5;

		private const int _SYMBOL_ROW_ONE = 1;

		private const int _SYMBOL_ROW_TWO = 2;

		private const int _SYMBOL_ROW_THREE = 3;

		private LockitLinkHolidayDiamondsAssetMap assetMap_Game;

		private HydraReelSet reelSetMain;

		private List<PhantomPoint> points_OverlayEndPositons = new List<PhantomPoint>(3);

		/// <summary>
		/// Filled one per slide only when insta spins are off; its count bounds the loop in
		/// DrawBonusGraphics, so nothing is drawn under insta spins.
		/// </summary>
		private List<PhantomSprite> sprites_OverlayPayingAnimations = new List<PhantomSprite>();

		/// <summary>
		/// Shares indexes with the clip rects and bHasLandedFullReelOfSymbols; ResetBonus leaves it
		/// intact, so ClearSlideOverlayAnimations has to run before the next InitBonus for index 0
		/// to mean the new spin's first reel.
		/// </summary>
		private List<PhantomSprite> sprites_SymbolMovers = new List<PhantomSprite>();

		/// <summary>
		/// Never drawn; it serves as a timer whose queued actions gate every state change in
		/// UpdateBonus.
		/// </summary>
		private PhantomSprite sprite_DummyForBonuses = new PhantomSprite();

		private List<int> list_SlideStartRows;

		/// <summary>
		/// True where the mover got the static full wild composition, so nothing moves on that
		/// reel.
		/// </summary>
		private List<bool> bHasLandedFullReelOfSymbols = new List<bool>();

		private List<PhantomRect> rects_SliderSymbolClipRects = new List<PhantomRect>();

		private List<int> list_ReelIndexesThatWillNudge;

		private int _iState;

		private int _iCurrentSlideIndex;

		private int _iCurrentClipRectIndex;

		private int _iTotalNumberOfOverlaysToSlide;

		private const float _NUDGE_MOVE_DURATION = 500f;

		/// <summary>
		/// Delay queued after the last slide: 400 once a non-full reel has slid, 0 when every flag
		/// is full.
		/// </summary>
		private float _NUDGE_TIME_TO_MOVE;

		public bool bHasPlayedAnimationOnOverlays;

		private bool bPlayedSlideSoundOnce;

		private bool bHasStartedBonus;

		private bool bInstaSpinsEnabled;

		public LockitLinkHolidayDiamondsSlideBonus(LockitLinkHolidayDiamondsAssetMap assetMap, HydraReelSet reelSet, bool bInstaSpinsEnabledIn)
		{
			bInstaSpinsEnabled = bInstaSpinsEnabledIn;
			assetMap_Game = assetMap;
			reelSetMain = reelSet;
			InitGraphics();
		}

		private void InitGraphics()
		{
		}

		public void InitBonus()
		{
			bHasPlayedAnimationOnOverlays = false;
			bPlayedSlideSoundOnce = false;
			_iCurrentSlideIndex = 0;
			// The start rows, clip rects and end points are all built from the reel list this call
			// fills, so it must come first.
			SetSymbolShouldSlideReelIndexes();
			list_SlideStartRows = GetStartingSymbolRowForNudge();
			SettingUpClipRectsAndSymbolMovers();
			SetSymbolOverlaysEndLocations();
			bHasStartedBonus = true;
			_iState = 1;
		}

		public void UpdateBonus()
		{
			float a = HydraTime.Time;
			if (_iState == 1 && sprite_DummyForBonuses.ActionsComplete())
			{
				_iState = 2;
			}
			else if (_iState == 2 && sprite_DummyForBonuses.ActionsComplete())
			{
				SlideSingleOverlayPieceToTargetLocation(_iCurrentSlideIndex);
				bHasPlayedAnimationOnOverlays = true;
				_iCurrentSlideIndex++;
				// Only the last slide queues a wait, so the reel rewrite in state 4 waits for the
				// nudge animation. Example: with two reels nudging, states run 1, 2, 3, 1, 2, 3,
				// 4.
				if (!bInstaSpinsEnabled && _iCurrentSlideIndex == _iTotalNumberOfOverlaysToSlide)
				{
					a += _NUDGE_TIME_TO_MOVE;
					sprite_DummyForBonuses.QueueDummyAction(a, 0f);
				}
				_iState = 3;
			}
			else if (_iState == 3 && sprite_DummyForBonuses.ActionsComplete())
			{
				PlaySlideFinishedOverlayAnimations();
				if (_iCurrentSlideIndex == _iTotalNumberOfOverlaysToSlide)
				{
					_iState = 4;
				}
				else
				{
					_iState = 1;
				}
			}
			else if (_iState == 4 && sprite_DummyForBonuses.ActionsComplete())
			{
				// Rewrites every nudged reel before ResetBonus empties the reel list it reads.
				for (int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
				{
					SetSymbolsBehindOverlays(i);
				}
				ResetBonus();
				_iState = 5;
			}
			else if (_iState == 5 && sprite_DummyForBonuses.ActionsComplete())
			{
				// State 5 lasts only until the next update whose dummy check passes, so IsFinished
				// has to be polled between UpdateBonus calls.
				_iState = 0;
			}
		}

		public bool IsFinished()
		{
			return _iState == 5;
		}

		public void EndBonus()
		{
			_iState = 0;
		}

		/// <summary>
		/// Keeps the mover and paying sprites so they go on drawing; with bHasStartedBonus false,
		/// clipping falls back to rect 0.
		/// </summary>
		public void ResetBonus()
		{
			_iCurrentSlideIndex = 0;
			_iCurrentClipRectIndex = 0;
			bHasStartedBonus = false;
			rects_SliderSymbolClipRects.Clear();
			bHasLandedFullReelOfSymbols.Clear();
			list_ReelIndexesThatWillNudge.Clear();
			list_SlideStartRows.Clear();
			points_OverlayEndPositons.Clear();
		}

		public void UpdateBonusGraphics()
		{
			sprite_DummyForBonuses.Update();
		}

		public void DrawBonusGraphics()
		{
			for (int i = 0; i < sprites_OverlayPayingAnimations.Count; i++)
			{
				// Movers and clip rects are read with the paying animation's index, relying on all
				// lists being built in the same reel order.
				DrawUtils.SetClipRect(GetSlidingSymbolClipRect(i));
				sprites_SymbolMovers[i].Update();
				sprites_SymbolMovers[i].Draw();
				sprites_OverlayPayingAnimations[i].Update();
				sprites_OverlayPayingAnimations[i].Draw();
				DrawUtils.UnSetClipRect();
			}
		}

		private List<int> GetStartingSymbolRowForNudge()
		{
			// Checks row 2, then row 1, then row 3 and records the first holding a gold wild
			// piece. The iRow loop repeats the same three checks, and a reel with none of them in
			// those rows adds no entry.
			int iRow = 0;
			int numberOfReels = reelSetMain.GetNumberOfReels();
			List<int> startRows = new List<int>(numberOfReels);
			for (int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
			{
				HydraSlotReel reel = reelSetMain.GetReel(list_ReelIndexesThatWillNudge[i]);
				int numberOfVisibleRows = reel.GetNumberOfVisibleRows();
				for (iRow = 1; iRow <= numberOfVisibleRows; iRow++)
				{
					if (IsSlidingSymbolIndex(reel.slotSymbols[2].GetIndex()))
					{
						startRows.Add(2);
						break;
					}
					if (IsSlidingSymbolIndex(reel.slotSymbols[1].GetIndex()))
					{
						startRows.Add(1);
						break;
					}
					if (IsSlidingSymbolIndex(reel.slotSymbols[3].GetIndex()))
					{
						startRows.Add(3);
						break;
					}
				}
			}
			return startRows;
		}

		private void SettingUpASingleClipAndSymbolMoverSprite(int iReel, int iStartingRowID)
		{
			HydraSlotReel reel = reelSetMain.GetReel(iReel);
			// Row 2 anchor: bottom piece (id 2) gives direction 0 with count 2, top piece (id 0)
			// direction 1 with count 2, and the middle piece direction 2 with count 3, which
			// selects the static wild and clip rect 1.
			if (iStartingRowID == 2)
			{
				if (reel.slotSymbols[2].GetIndex() == 2)
				{
					SetSymbolMoverSprite(0, iReel, 2, iStartingRowID);
					SetSlidingSymbolClipRect(0, iReel);
				}
				else if (reel.slotSymbols[2].GetIndex() == 0)
				{
					SetSymbolMoverSprite(1, iReel, 2, iStartingRowID);
					SetSlidingSymbolClipRect(1, iReel);
				}
				else
				{
					SetSymbolMoverSprite(2, iReel, 3, iStartingRowID);
					SetSlidingSymbolClipRect(2, iReel);
				}
			}
			else if (iStartingRowID == 1)
			{
				// Reached only when row 2 held no piece, so this is a nudge down with count 1.
				SetSymbolMoverSprite(0, iReel, 1, iStartingRowID);
				SetSlidingSymbolClipRect(0, iReel);
			}
			else
			{
				if (iStartingRowID != 3)
				{
					throw new System.Exception("Somehow, the starting row doesn't match any that we have defined... iStartingRowID == " + iStartingRowID);
				}
				// Row 3 anchor: nudge up with count 1.
				SetSymbolMoverSprite(1, iReel, 1, iStartingRowID);
				SetSlidingSymbolClipRect(1, iReel);
			}
		}

		public void SetSymbolShouldSlideReelIndexes()
		{
			// Sized for five reels, and for each reel it sums the counts of ids 0 to 2. Example: a
			// reel showing the middle and bottom pieces sums to 2 and is kept; one with none sums
			// to 0 and is skipped.
			int[] iSymbolCounts = new int[5];
			int numberOfReels = reelSetMain.GetNumberOfReels();
			for (int i = 0; i < numberOfReels; i++)
			{
				for (int j = 0; j <= 2; j++)
				{
					iSymbolCounts[i] += reelSetMain.GetNumberOfSymbolsOnReel(i, j);
				}
			}
			list_ReelIndexesThatWillNudge = new List<int>(3);
			for (int k = 0; k < numberOfReels; k++)
			{
				if (iSymbolCounts[k] > 0 && iSymbolCounts[k] <= 3)
				{
					list_ReelIndexesThatWillNudge.Add(k);
				}
			}
			_iTotalNumberOfOverlaysToSlide = list_ReelIndexesThatWillNudge.Count;
		}

		public void SetSymbolMoverSprite(int iNudgeDirection, int iReel, int iNumberOfTallSymbolsOnReel, int iStartingRowID)
		{
			PhantomPoint symbolMidPosition = reelSetMain.GetReel(iReel).GetSymbolMidPosition(2);
			PhantomSprite phantomSprite = new PhantomSprite();
			phantomSprite.CreateFromAnimatingComposition(GetMoverSpriteAEComp(iNudgeDirection, iNumberOfTallSymbolsOnReel));
			phantomSprite.SetMidPosition(symbolMidPosition);
			phantomSprite.SetFadeLevel(0f);
			sprites_SymbolMovers.Add(phantomSprite);
		}

		public AnimatingAEComposition GetMoverSpriteAEComp(int iNudgeDirection, int iNumberOfTallSymbolsOnReel)
		{
			// Also appends this mover's full-reel flag, so it must run exactly once per mover to
			// keep the flag list aligned.
			AnimatingAEComposition animatingAEComposition = null;
			if (iNudgeDirection == 0 && iNumberOfTallSymbolsOnReel == 2)
			{
				animatingAEComposition = assetMap_Game.aeComp_Sym_Wild1Down_AECompData.Clone();
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 0 && iNumberOfTallSymbolsOnReel == 1)
			{
				animatingAEComposition = assetMap_Game.aeComp_Sym_Wild2Down_AECompData.Clone();
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 1 && iNumberOfTallSymbolsOnReel == 2)
			{
				animatingAEComposition = assetMap_Game.aeComp_Sym_Wild1Up_AECompData.Clone();
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 1 && iNumberOfTallSymbolsOnReel == 1)
			{
				animatingAEComposition = assetMap_Game.aeComp_Sym_Wild2Up_AECompData.Clone();
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else
			{
				animatingAEComposition = assetMap_Game.aeComp_Sym_Wild_AECompData.Clone();
				bHasLandedFullReelOfSymbols.Add(true);
			}
			return animatingAEComposition;
		}

		public void SetSlidingSymbolClipRect(int iNudgeDirection, int iReel)
		{
			PhantomRect phantomRect = new PhantomRect();
			// The nudge direction doubles as the clip choice: 0 takes rect 51 and 1 rect 50 (the
			// shift down and shift up clip rects), 2 rect 1 and 3 rect 0; any other value logs and
			// still appends a default rect.
			switch (iNudgeDirection)
			{
			case 0:
				phantomRect = assetMap_Game.coordLoader_Slot.GetRect(51);
				break;
			case 1:
				phantomRect = assetMap_Game.coordLoader_Slot.GetRect(50);
				break;
			case 2:
				phantomRect = assetMap_Game.coordLoader_Slot.GetRect(1);
				break;
			case 3:
				phantomRect = assetMap_Game.coordLoader_Slot.GetRect(0);
				break;
			default:
				PhantomLog.Debug("SetSlidingClipRect() Has A Broken Switch Statement");
				break;
			}
			rects_SliderSymbolClipRects.Add(phantomRect);
			_iCurrentClipRectIndex++;
		}

		private PhantomRect GetSlidingSymbolClipRect(int iClipRectIndex)
		{
			// Once ResetBonus has emptied the rect list, drawing uses rect 0 instead of indexing
			// it.
			if (bHasStartedBonus)
			{
				return rects_SliderSymbolClipRects[iClipRectIndex];
			}
			return assetMap_Game.coordLoader_Slot.GetRect(0);
		}

		public bool IsSlidingSymbolIndex(int iSymbolIndex)
		{
			if (iSymbolIndex == 0 || iSymbolIndex == 1 || iSymbolIndex == 2)
			{
				return true;
			}
			return false;
		}

		public void SettingUpClipRectsAndSymbolMovers()
		{
			for (int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
			{
				SettingUpASingleClipAndSymbolMoverSprite(list_ReelIndexesThatWillNudge[i], list_SlideStartRows[i]);
			}
		}

		public void SetSymbolOverlaysEndLocations()
		{
			for (int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
			{
				// Every overlay ends at the middle of row 2 of its reel.
				points_OverlayEndPositons.Add(reelSetMain.GetSymbolMidPosition(list_ReelIndexesThatWillNudge[i], 2));
			}
		}

		public void SlideSingleOverlayPieceToTargetLocation(int iOverlayIndexToSlide)
		{
			float time = HydraTime.Time;
			if (!bInstaSpinsEnabled)
			{
				sprites_SymbolMovers[iOverlayIndexToSlide].QueueFade(time, sprites_SymbolMovers[iOverlayIndexToSlide].GetFadeLevel(), 1f, 0f);
				if (!bHasLandedFullReelOfSymbols[iOverlayIndexToSlide])
				{
					// Only non-full reels animate and set the delay; InitBonus clears the sound
					// flag, so the sound plays once per bonus.
					_NUDGE_TIME_TO_MOVE = 400f;
					sprites_SymbolMovers[iOverlayIndexToSlide].QueueStartAnimation(time);
					if (!bPlayedSlideSoundOnce)
					{
						bPlayedSlideSoundOnce = true;
						assetMap_Game.sample_goldbar_move.Play();
					}
				}
				bool bAllReelsFull = true;
				// Scans the flags of all movers, not only those slid so far, so the delay is
				// zeroed only when every reel is full.
				for (int i = 0; i < bHasLandedFullReelOfSymbols.Count; i++)
				{
					if (!bHasLandedFullReelOfSymbols[i])
					{
						bAllReelsFull = false;
						break;
					}
				}
				if (bAllReelsFull)
				{
					_NUDGE_TIME_TO_MOVE = 0f;
				}
				// Appended in slide order, so the element just added sits at iOverlayIndexToSlide
				// only if the list was cleared before this spin.
				sprites_OverlayPayingAnimations.Add(assetMap_Game.GetGoldIngotPayingAnimation(iOverlayIndexToSlide));
				sprites_OverlayPayingAnimations[iOverlayIndexToSlide].SetMidPosition(points_OverlayEndPositons[iOverlayIndexToSlide]);
			}
		}

		public void SetSymbolsBehindOverlays(int iTargetOverlayIndex)
		{
			HydraSlotReel reel = reelSetMain.GetReel(list_ReelIndexesThatWillNudge[iTargetOverlayIndex]);
			// Writes the top, middle and bottom pieces into rows 1 to 3, leaving a full gold wild
			// stack under the overlay.
			reel.SetSymbolType(1, 0);
			reel.SetSymbolType(2, 1);
			reel.SetSymbolType(3, 2);
		}

		public void PlaySlideFinishedOverlayAnimations()
		{
		}

		public void PlaySlideOverlaysPayingAnimations()
		{
			float time = HydraTime.Time;
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < _iTotalNumberOfOverlaysToSlide; i++)
				{
					sprites_OverlayPayingAnimations[i].QueueFade(time, sprites_OverlayPayingAnimations[i].GetFadeLevel(), 1f, 0f);
					sprites_OverlayPayingAnimations[i].QueueStartAnimation(time);
				}
				for (int j = 0; j < sprites_SymbolMovers.Count; j++)
				{
					sprites_SymbolMovers[j].QueueFade(time, sprites_SymbolMovers[j].GetFadeLevel(), 0f, 0f);
				}
			}
			// Zeroed in both branches, so a repeat call before the next InitBonus loops zero
			// times.
			_iTotalNumberOfOverlaysToSlide = 0;
		}

		public void ClearSlideOverlayAnimations()
		{
			sprites_SymbolMovers.Clear();
			sprites_OverlayPayingAnimations.Clear();
			bHasPlayedAnimationOnOverlays = false;
		}

		public void FadeExistingSlideAnimations(float fEndFadeLevel)
		{
			for (int i = 0; i < sprites_OverlayPayingAnimations.Count; i++)
			{
				// Paying animations are also stopped; movers are only faded.
				sprites_OverlayPayingAnimations[i].QueueFade(HydraTime.Time, sprites_OverlayPayingAnimations[i].GetFadeLevel(), fEndFadeLevel, 0f);
				sprites_OverlayPayingAnimations[i].QueueStopAnimation(HydraTime.Time);
			}
			for (int j = 0; j < sprites_SymbolMovers.Count; j++)
			{
				sprites_SymbolMovers[j].QueueFade(HydraTime.Time, sprites_SymbolMovers[j].GetFadeLevel(), fEndFadeLevel, 0f);
			}
		}
	}
}
