/*
 * Drives the gold wild nudge: for each reel holding one to three gold wild pieces, it plays a
 * mover animation, places a paying overlay at the reel's middle row and rewrites the reel to top,
 * middle and bottom gold wilds. InitBonus builds parallel per-reel lists in one shared order: reel
 * index, start row, mover sprite, clip rect, full-reel flag and end point. UpdateBonus then steps
 * a state machine one state per call, using a dummy sprite's queued actions as its timer.
 * ResetBonus clears the per-bonus lists but keeps the sprites, which stay until
 * ClearSlideOverlayAnimations.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkDiamondsSlideBonus : ISymbolOverlaySlider
	{
		/// <summary>
		/// These are the states of UpdateBonus, which advances at most one state per call and only
		/// when the dummy sprite has no pending actions. INIT is the idle state: UpdateBonus has no
		/// branch for it, so the machine sits there until InitBonus moves it on.
		/// </summary>
		private const int _STATE_INIT = 0;
		private const int _STATE_SHOULD_SLIDE = 1;
		private const int _STATE_SLIDE = 2;
		private const int _STATE_SLIDES_COMPLETED = 3;
		private const int _STATE_SLIDE_DONE = 4;
		private const int _STATE_END = 5;
		
		/// <summary>
		/// These are the visible row indexes on a reel. Row two is the middle row, where every
		/// mover and overlay is centred.
		/// </summary>
		private const int _SYMBOL_ROW_ONE = 1;
		private const int _SYMBOL_ROW_TWO = 2;
		private const int _SYMBOL_ROW_THREE = 3;
		
		/// <summary>
		/// Holds one end point per nudging reel, in list_ReelIndexesThatWillNudge order, each the
		/// midpoint of that reel's row two.
		/// </summary>
		private List<PhantomPoint> points_OverlayEndPositons = new List<PhantomPoint>(3);
		
		/// <summary>
		/// Paying overlays are added one per slide, in slide order. Their count sets how many mover
		/// and overlay pairs DrawBonusGraphics draws. Both lists survive ResetBonus and are emptied
		/// only by ClearSlideOverlayAnimations.
		/// </summary>
		private List<PhantomSprite> sprites_OverlayPayingAnimations = new List<PhantomSprite>();
		private List<PhantomSprite> sprites_SymbolMovers = new List<PhantomSprite>();
		
		/// <summary>
		/// This sprite is never drawn; only its queued actions are used, as the timer the state
		/// machine waits on.
		/// </summary>
		private PhantomSprite sprite_DummyForBonuses = new PhantomSprite();
		
		private LockItLinkDiamondsAssetMap assetMap_Game;
		private HydraReelSet reelSetMain;
		
		/// <summary>
		/// Holds one flag per mover, appended by GetMoverSpriteAEComp. The flag is true when row
		/// two already held the middle gold piece, so the mover uses the plain wild composition and
		/// no slide animation is started for it.
		/// </summary>
		private List<bool> bHasLandedFullReelOfSymbols = new List<bool>();

		private List<PhantomRect> rects_SliderSymbolClipRects = new List<PhantomRect>();

		/// <summary>
		/// Holds the start row (1, 2 or 3) for each entry of list_ReelIndexesThatWillNudge, at the
		/// same position.
		/// </summary>
		private List<int> list_SlideStartRows;

		private List<int> list_ReelIndexesThatWillNudge;
		
		private int _iState;
		
		/// <summary>
		/// Index of the next overlay to slide; it equals _iTotalNumberOfOverlaysToSlide once every
		/// overlay has slid.
		/// </summary>
		private int _iCurrentSlideIndex;
		private int _iCurrentClipRectIndex;
		private int _iTotalNumberOfOverlaysToSlide;
		
		private const float _NUDGE_MOVE_DURATION =  500f;
		
		/// <summary>
		/// This is the wait queued after the last slide: 400 once any mover in this bonus animates,
		/// and 0 when every mover is a full reel. Because it is a field, it keeps its old value
		/// until a slide sets it.
		/// </summary>
		private float _NUDGE_TIME_TO_MOVE;

		/// <summary>
		/// Set after the first slide, and cleared by InitBonus and ClearSlideOverlayAnimations.
		/// </summary>
		public bool bHasPlayedAnimationOnOverlays;

		private bool bPlayedSlideSoundOnce;

		private bool bHasStartedBonus;
        
		private bool bInstaSpinsEnabled;
		
		public LockItLinkDiamondsSlideBonus(LockItLinkDiamondsAssetMap assetMap, HydraReelSet reelSet, bool bInstaSpinsEnabledIn)
		{
			bInstaSpinsEnabled = bInstaSpinsEnabledIn;
			
			assetMap_Game = assetMap;
			reelSetMain = reelSet;
			
			InitGraphics();
		}
		
		private void InitGraphics()
		{
			//Don't do any init
		}
		
		// Public Functions
		public void InitBonus()
		{
			bHasPlayedAnimationOnOverlays = false;

			bPlayedSlideSoundOnce = false;
            
			_iCurrentSlideIndex = 0;

			SetSymbolShouldSlideReelIndexes();

			list_SlideStartRows = GetStartingSymbolRowForNudge();
			
			SettingUpClipRectsAndSymbolMovers();
			
			SetSymbolOverlaysEndLocations();
			
			bHasStartedBonus = true;
			
			_iState = _STATE_SHOULD_SLIDE;
		}

		/// <summary>
		/// Example with two nudging reels and insta spins off, on consecutive calls: SHOULD_SLIDE,
		/// SLIDE (slide 0), SLIDES_COMPLETED, SHOULD_SLIDE, SLIDE (slide 1, which queues the
		/// _NUDGE_TIME_TO_MOVE wait), SLIDES_COMPLETED (held until the wait ends), SLIDE_DONE, END,
		/// then INIT.
		/// </summary>
		public void UpdateBonus()
		{
			float fGameTime = HydraTime.Time;
			
			if (_iState == _STATE_SHOULD_SLIDE
				&& sprite_DummyForBonuses.ActionsComplete())
			{
				_iState = _STATE_SLIDE;
				
            }
			else if (_iState == _STATE_SLIDE
				&& sprite_DummyForBonuses.ActionsComplete())
			{
				SlideSingleOverlayPieceToTargetLocation(_iCurrentSlideIndex);
				
				bHasPlayedAnimationOnOverlays = true;
				
				_iCurrentSlideIndex ++;
				
				// The wait is queued only after the last slide, so the earlier slides follow each
				// other a few updates apart with no timed pause.
				if (!bInstaSpinsEnabled
					&& _iCurrentSlideIndex == _iTotalNumberOfOverlaysToSlide)
				{
					fGameTime += _NUDGE_TIME_TO_MOVE;
					sprite_DummyForBonuses.QueueDummyAction(fGameTime, 0f);
				}
				
				_iState = _STATE_SLIDES_COMPLETED;
				
            }
			else if (_iState == _STATE_SLIDES_COMPLETED
				&& sprite_DummyForBonuses.ActionsComplete())
			{
				PlaySlideFinishedOverlayAnimations();
				
				if (_iCurrentSlideIndex == _iTotalNumberOfOverlaysToSlide)
				{
					_iState = _STATE_SLIDE_DONE;
					
				}
				else
				{
					_iState = _STATE_SHOULD_SLIDE;
				}
			}
			else if (_iState == _STATE_SLIDE_DONE
				&& sprite_DummyForBonuses.ActionsComplete())
			{
				// Every nudging reel is rewritten here at once, after all slides, and this must
				// happen before ResetBonus clears the reel list the loop reads.
				for(int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
				{
					SetSymbolsBehindOverlays(i);
				}
				
				ResetBonus();
				
				_iState = _STATE_END;
				
            }
			else if (_iState == _STATE_END
				&& sprite_DummyForBonuses.ActionsComplete())
			{
				// IsFinished is true only in END, which lasts until the next update in which the
				// dummy has no pending actions, so callers must check it between updates.
				_iState = _STATE_INIT;
			}
		}

		public bool IsFinished()
		{
			return _iState == _STATE_END;
		}

		/// <summary>
		/// Returns to idle without clearing any lists; when the machine reached END normally,
		/// ResetBonus has already run.
		/// </summary>
		public void EndBonus()
		{
			_iState = _STATE_INIT;

		}

		/// <summary>
		/// Clearing bHasStartedBonus makes GetSlidingSymbolClipRect fall back to the centre rect.
		/// The sprites and _iTotalNumberOfOverlaysToSlide are kept, so overlays can still be drawn
		/// and played after the reset.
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
		
		/// <summary>
		/// Only the dummy timer advances here; the visible sprites are updated inside
		/// DrawBonusGraphics.
		/// </summary>
		public void UpdateBonusGraphics()
		{
			sprite_DummyForBonuses.Update();
		}

		public void DrawBonusGraphics()
		{
			// Each mover is drawn beneath its paying overlay, inside the clip rect at the same
			// index. Only reels that have slid have an overlay, so movers not yet slid are
			// skipped, and with insta spins on nothing is drawn.
			for (int i = 0; i < sprites_OverlayPayingAnimations.Count; i++)
			{
				DrawUtils.SetClipRect(GetSlidingSymbolClipRect(i));
				
				sprites_SymbolMovers[i].Update();
				
				sprites_SymbolMovers[i].Draw();
				
				sprites_OverlayPayingAnimations[i].Update();
				
				sprites_OverlayPayingAnimations[i].Draw();
				
				DrawUtils.UnSetClipRect();
			}
		}
		
		// Private functions
		private List<int> GetStartingSymbolRowForNudge()
		{
			// For each nudging reel, picks the first row holding a gold piece, checking row two,
			// then row one, then row three. The checks do not use i, so the first pass decides.
			// Example: a reel whose only gold piece is in row three yields 3.
			int i;
			
			HydraSlotReel reel;
			
			int iTotalNumberOfReels = reelSetMain.GetNumberOfReels();
			
			List<int> list_StartingRows = new List<int>(iTotalNumberOfReels);
			
			for (int j = 0; j < list_ReelIndexesThatWillNudge.Count; j++)
			{
				reel = reelSetMain.GetReel(list_ReelIndexesThatWillNudge[j]);

				 int iNumRows = reel.GetNumberOfVisibleRows();

				for (i = 1; i <= iNumRows; i++)
				{
					if (IsSlidingSymbolIndex(reel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex()))
					{
						list_StartingRows.Add(_SYMBOL_ROW_TWO);
						break;
					}
					
					if (IsSlidingSymbolIndex(reel.slotSymbols[_SYMBOL_ROW_ONE].GetIndex()))
					{
						list_StartingRows.Add(_SYMBOL_ROW_ONE);
						break;
					}
					
					if (IsSlidingSymbolIndex(reel.slotSymbols[_SYMBOL_ROW_THREE].GetIndex()))
					{
						list_StartingRows.Add(_SYMBOL_ROW_THREE);
						break;
					}
				}
			}

			return list_StartingRows;
			
		}
		
		/// <summary>
		/// Chooses the mover direction, piece count and clip rect from the start row and, for row
		/// two, from the symbol there. Example: SYMBOL_WILD_GOLD_BOT (2) in row two gives direction
		/// 0, two pieces, the shift-down rect and the Wild1Down composition. The middle piece in
		/// row two gives code 2 with count 3, which falls through to the plain wild composition, a
		/// true full-reel flag and the transition clip rect. An unknown row throws.
		/// </summary>
		private void SettingUpASingleClipAndSymbolMoverSprite(int iReel, int iStartingRowID)
		{
			HydraSlotReel reel = reelSetMain.GetReel(iReel);
			
			if (iStartingRowID == _SYMBOL_ROW_TWO)
			{
				if (reel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 2)
				{
					SetSymbolMoverSprite(0, iReel, 2, iStartingRowID);
					SetSlidingSymbolClipRect(0, iReel);
				}
				else if (reel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 0)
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
			else if (iStartingRowID == _SYMBOL_ROW_ONE)
			{
				SetSymbolMoverSprite(0, iReel, 1, iStartingRowID);
				SetSlidingSymbolClipRect(0, iReel);
			}
			else if (iStartingRowID == _SYMBOL_ROW_THREE)
			{
				SetSymbolMoverSprite(1, iReel, 1, iStartingRowID);
				SetSlidingSymbolClipRect(1, iReel);
			}
			else
			{
				throw new Exception("Somehow, the starting row doesn't match any that we have defined... iStartingRowID == " + iStartingRowID);
            }
        }

		/// <summary>
		/// Counts the three gold wild pieces on each reel by looping from SYMBOL_WILD_GOLD_TOP to
		/// SYMBOL_WILD_GOLD_BOT, so those IDs must stay consecutive. A reel nudges when its count
		/// is 1 to 3: a reel with a top and a middle piece (count 2) nudges, and one with none does
		/// not. The counter array is sized for five reels.
		/// </summary>
		public void SetSymbolShouldSlideReelIndexes()
		{
			int[] array_SymbolsThatWillSlideCounter = new int[5];
			
			int i;
			
			int j;
			
			int iTotalNumberOfReels = reelSetMain.GetNumberOfReels();
			for (j = 0; j < iTotalNumberOfReels; j++)
			{
				for(i = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_TOP; i <= LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_BOT; i++)
				{
					array_SymbolsThatWillSlideCounter[j] += reelSetMain.GetNumberOfSymbolsOnReel(j, i);
				}
			}
			
			list_ReelIndexesThatWillNudge = new List<int>(3);
			for (j = 0; j < iTotalNumberOfReels; j++)
			{
				if (array_SymbolsThatWillSlideCounter[j] > 0
				    && array_SymbolsThatWillSlideCounter[j] <= 3)
				{
					list_ReelIndexesThatWillNudge.Add(j);
				}
			}
			
			_iTotalNumberOfOverlaysToSlide = list_ReelIndexesThatWillNudge.Count;
		}
		
		// Direction-> 0 = DOWN, 1 = UP, NumberOfTallSymbols-> 2 = 2 tall, 1 = 1 TALL
		public void SetSymbolMoverSprite(int iNudgeDirection, int iReel, int iNumberOfTallSymbolsOnReel, int iStartingRowID)
		{
			PhantomPoint tTargetMidPoint = reelSetMain.GetReel(iReel).GetSymbolMidPosition(_SYMBOL_ROW_TWO);
			
			PhantomSprite spriteAnim = new PhantomSprite();
			
			spriteAnim.CreateFromAnimatingAEComposition(GetMoverSpriteAEComp(iNudgeDirection, iNumberOfTallSymbolsOnReel));
			
			spriteAnim.SetMidPosition(tTargetMidPoint);
			
			spriteAnim.SetFadeLevel(0f);
			
			sprites_SymbolMovers.Add(spriteAnim);
		}
		
		//iNudgeDirection 0 == down, 1 == up
		//iNumberOfTallSymbolsOnReel 2 == 2 Tall Symbols, 1 == 1 Short Symbol
		public AnimatingAEComposition GetMoverSpriteAEComp(int iNudgeDirection, int iNumberOfTallSymbolsOnReel)
		{
			AnimatingAEComposition aeComposition;
			
			if (iNudgeDirection == 0
			    && iNumberOfTallSymbolsOnReel == 2)
			{
				aeComposition = assetMap_Game.aeComp_Sym_Wild1Down_AECompData.Clone();
				
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 0
			         && iNumberOfTallSymbolsOnReel == 1)
			{
				aeComposition = assetMap_Game.aeComp_Sym_Wild2Down_AECompData.Clone();
				
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 1
			         && iNumberOfTallSymbolsOnReel == 2)
			{
				aeComposition = assetMap_Game.aeComp_Sym_Wild1Up_AECompData.Clone();
				
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else if (iNudgeDirection == 1
			         && iNumberOfTallSymbolsOnReel == 1)
			{
				aeComposition = assetMap_Game.aeComp_Sym_Wild2Up_AECompData.Clone();
				
				bHasLandedFullReelOfSymbols.Add(false);
			}
			else
			{
				aeComposition = assetMap_Game.aeComp_Sym_Wild_AECompData.Clone();
				
				bHasLandedFullReelOfSymbols.Add(true);
			}
			
			return aeComposition;
		}
		
		/// <summary>
		/// Direction code 0 picks the shift-down rect, 1 the shift-up rect, 2 the transition rect
		/// and 3 the centre rect. Any other code logs a message and appends an empty rect, so one
		/// rect is still added per mover.
		/// </summary>
		public void SetSlidingSymbolClipRect(int iNudgeDirection, int iReel)
		{
			PhantomRect clipRectangle;
			
			clipRectangle = new PhantomRect();
			
			switch (iNudgeDirection)
			{
				case 0:
					clipRectangle = assetMap_Game.coordLoader_Slot.GetRect(LockItLinkDiamondsSlotEnums.COORDS_ShiftDownClipRect);
					break;
				case 1:
					clipRectangle = assetMap_Game.coordLoader_Slot.GetRect(LockItLinkDiamondsSlotEnums.COORDS_ShiftUpClipRect);
					break;
				case 2:
					clipRectangle = assetMap_Game.coordLoader_Slot.GetRect(LockItLinkDiamondsSlotEnums.COORDS_FSTransitionClipRect);
					break;
				case 3:
					clipRectangle = assetMap_Game.coordLoader_Slot.GetRect(LockItLinkDiamondsSlotEnums.COORDS_CenterCoord);
					break;
				default:
	                PhantomLog.Debug("SetSlidingClipRect() Has A Broken Switch Statement");
		            break;
			}
			
			rects_SliderSymbolClipRects.Add(clipRectangle);
			
			_iCurrentClipRectIndex ++;
		}
		
		/// <summary>
		/// Before InitBonus has run, or after ResetBonus, every pair is clipped to the centre rect
		/// instead of its own rect.
		/// </summary>
		private PhantomRect GetSlidingSymbolClipRect(int iClipRectIndex)
		{
			if (bHasStartedBonus)
			{
				return rects_SliderSymbolClipRects[iClipRectIndex];
			}

			return assetMap_Game.coordLoader_Slot.GetRect(LockItLinkDiamondsSlotEnums.COORDS_CenterCoord);

		}
		
		public bool IsSlidingSymbolIndex(int iSymbolIndex)
		{
			if (iSymbolIndex == LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_TOP
				|| iSymbolIndex == LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_MID
				|| iSymbolIndex == LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_BOT)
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
		
		/// <summary>
		/// These are row-two midpoints in nudging-reel order; slide i places its paying overlay at
		/// entry i.
		/// </summary>
		public void SetSymbolOverlaysEndLocations()
		{
			for (int i = 0; i < list_ReelIndexesThatWillNudge.Count; i++)
			{
				points_OverlayEndPositons.Add(reelSetMain.GetSymbolMidPosition(list_ReelIndexesThatWillNudge[i], _SYMBOL_ROW_TWO));
			}
		}

		/// <summary>
		/// Fades the mover in. Unless the reel already had its middle piece, it also starts the
		/// slide animation and sets the closing wait to 400, and the slide sound plays once per
		/// bonus. If every mover is a full reel, the wait becomes 0. The overlay is appended and
		/// then read back by the slide index, which requires the list to hold exactly that many
		/// entries beforehand. With insta spins on, nothing is queued or added.
		/// </summary>
		public void SlideSingleOverlayPieceToTargetLocation(int iOverlayIndexToSlide)
		{
			float fGameTime = HydraTime.Time;

			if (!bInstaSpinsEnabled)
			{
				sprites_SymbolMovers[iOverlayIndexToSlide].QueueFade(fGameTime,
				                                                     sprites_SymbolMovers[iOverlayIndexToSlide].GetFadeLevel(),
				                                                     1.0f,
				                                                     0.0f);

				if (!bHasLandedFullReelOfSymbols[iOverlayIndexToSlide])
				{
					_NUDGE_TIME_TO_MOVE = 400;

					sprites_SymbolMovers[iOverlayIndexToSlide].QueueStartAnimation(fGameTime);

					if (!bPlayedSlideSoundOnce)
					{
						bPlayedSlideSoundOnce = true;

						assetMap_Game.sample_goldbar_move.Play();
					}
				}

				bool bHasAllFullReelsAlready = true;
				
				for (int j = 0; j < bHasLandedFullReelOfSymbols.Count; j++)
				{
					if (!bHasLandedFullReelOfSymbols[j])
					{
						bHasAllFullReelsAlready = false;
						
						break;
					}
				}

				// If all the symbols will end up overlays (2 symbols stoped on a reel), then we don't need to wait for animation to end. Land Em & Slam Em
				if (bHasAllFullReelsAlready)
				{
					_NUDGE_TIME_TO_MOVE = 0;
				}
				
				sprites_OverlayPayingAnimations.Add(assetMap_Game.GetGoldIngotPayingAnimation(iOverlayIndexToSlide));

				sprites_OverlayPayingAnimations[iOverlayIndexToSlide].SetMidPosition(points_OverlayEndPositons[iOverlayIndexToSlide]);
			}
			
		}
		
		/// <summary>
		/// Writes the top, middle and bottom gold pieces into rows one to three, so the reel's
		/// symbols match the full stack that the overlay shows.
		/// </summary>
		public void SetSymbolsBehindOverlays(int iTargetOverlayIndex)
		{
			HydraSlotReel reel = reelSetMain.GetReel(list_ReelIndexesThatWillNudge[iTargetOverlayIndex]);
			
			reel.SetSymbolType(_SYMBOL_ROW_ONE, LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_TOP);
			
			reel.SetSymbolType(_SYMBOL_ROW_TWO, LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_MID);
			
			reel.SetSymbolType(_SYMBOL_ROW_THREE, LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_BOT);
		}
		
		public void PlaySlideFinishedOverlayAnimations()
		{

		}

		/// <summary>
		/// Swaps the movers for paying overlays: the overlays fade in and start while the movers
		/// fade out. The count is zeroed even with insta spins on, so a second call starts no
		/// overlays until the next InitBonus sets the count again.
		/// </summary>
		public void PlaySlideOverlaysPayingAnimations()
		{
			float fGameTime = HydraTime.Time;

			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < _iTotalNumberOfOverlaysToSlide; i++)
				{
					sprites_OverlayPayingAnimations[i].QueueFade(fGameTime,
					                                             sprites_OverlayPayingAnimations[i].GetFadeLevel(),
					                                             1.0f,
					                                             0.0f);
					sprites_OverlayPayingAnimations[i].QueueStartAnimation(fGameTime);
				}

				for (int j = 0; j < sprites_SymbolMovers.Count; j++)
				{
					sprites_SymbolMovers[j].QueueFade(fGameTime,
					                                  sprites_SymbolMovers[j].GetFadeLevel(),
					                                  0.0f,
					                                  0.0f);
				}
			}

			_iTotalNumberOfOverlaysToSlide = 0;
		}

		/// <summary>
		/// Must run before the next InitBonus, because movers and overlays are appended and then
		/// read by slide index.
		/// </summary>
		public void ClearSlideOverlayAnimations()
		{
			sprites_SymbolMovers.Clear();
			sprites_OverlayPayingAnimations.Clear();
			bHasPlayedAnimationOnOverlays = false;
		}

		/// <summary>
		/// Fades every mover and overlay to the given level and stops the overlay animations,
		/// leaving the lists in place.
		/// </summary>
		public void FadeExistingSlideAnimations(float fEndFadeLevel)
		{
			for (int i = 0; i < sprites_OverlayPayingAnimations.Count; i++)
			{
				sprites_OverlayPayingAnimations[i].QueueFade(HydraTime.Time,
				                                             sprites_OverlayPayingAnimations[i].GetFadeLevel(),
				                                             fEndFadeLevel,
				                                             0f);
				sprites_OverlayPayingAnimations[i].QueueStopAnimation(HydraTime.Time);
			}

			for (int j = 0; j < sprites_SymbolMovers.Count; j++)
			{
				sprites_SymbolMovers[j].QueueFade(HydraTime.Time,
				                                  sprites_SymbolMovers[j].GetFadeLevel(),
				                                  fEndFadeLevel,
				                                  0f);
			}
		}
	}
}
