/*
 * Runs a nudging-wild feature on reel index 2 of a reel set. A caller checks TriggeredBonus and
 * calls InitBonus. It then calls UpdateBonus, UpdateBonusGraphics and DrawBonusGraphics each frame
 * until IsFinished, and finally calls EndBonus and ResetBonus. InitBonus finds a row holding
 * symbol index 1, 2 or 3 and queues a timed sequence of fades, a move, sounds and frog animations,
 * closed by an empty marker action on the nudge timer sprite. Once that marker completes,
 * UpdateBonus has SwitchSymbols write indices 1, 2, 3 and 8 into reel 2.
 */
using System.Collections.Generic;
using Com.Scramble.Unity.DevTools;
using UnityEngine;
using RENNOTIA.Foundation.Common;
using RENNOTIA.Foundation.Platform;
using RENNOTIA.Foundation.Physics.Reels;
using RENNOTIA.Foundation.Physics.Symbols;
using RENNOTIA.Foundation.UI;
using RENNOTIA.Foundation.SoundManager;
using RENNOTIA.Foundation.Configuration;
using RENNOTIA.Foundation.Services.Events;
using RENNOTIA.Foundation.Debugging;
using RENNOTIA.Foundation.Configuration.PlayerOptions;
using RENNOTIA.Foundation.BehaviourScripts.Slot.Balanced.Hydra.Velranex_ZhenChan;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	public class ZhenChanNudgingWild
	{
        /// <summary>
        /// _fFLOAT0 keeps the default 0 and _fFLOAT1 is 1; both serve as fade levels and zero
        /// durations in the queued actions.
        /// </summary>
        float _fFLOAT0;
        float _fFLOAT1 = 1;
        PhantomPoint _pCENTER = new PhantomPoint(0.5f, 0.5f);

        #region CONST

        private const int _NUDGE_DIRECTION_DOWN = 0;
		private const int _NUDGE_DIRECTION_UP = 1;

		private const int _SYMBOL_ROW_ONE = 1;
		private const int _SYMBOL_ROW_TWO = 2;
		private const int _SYMBOL_ROW_THREE = 3;

		private const int _STATE_INIT = 0;
		private const int _STATE_PERFORMING = 1;
		private const int _STATE_END = 2;  

		private const float _NUDGE_MOVE_DURATION = 1000;
		private const float _NUDGE_PAUSE_TIME = 250;
		private const float _NUDGE_TOTAL_TIME = 1250;
		#endregion

		#region VAR
		private ZhenChanAssetMap _assetMap_ZC;
		private HydraReelSet _reelSet;

		//BG GRAPHICS
		private PhantomSprite _sprite_NudgeAnimations;
		private PhantomSprite _sprite_DummyTimer;
        private PhantomSprite _sprite_CoinAppear;
        private PhantomSprite _sprite_NudgeTimers;
		private PhantomRect _rect_ReelClipRect;
		private List<PhantomSprite> _spriteList_UpdateRender;

		//BG - FROG
		private PhantomSprite _sprite_PicEmFrog;
		private PhantomSprite _sprite_BG_StaticFrog;
		private bool _bIsPicEmTriggered;

		/// <summary>
		/// Set to _STATE_PERFORMING by InitBonus, to _STATE_END by UpdateBonus when the marker
		/// completes, and back to _STATE_INIT by EndBonus.
		/// </summary>
		private int _iState;

		/// <summary>
		/// Half the vertical gap between the row 3 and row 1 midpoints of reel 0. With midpoints at
		/// y 0.3 and 0.7 it is 0.2, so a nudge begins about one row away from its starting row.
		/// </summary>
		private float _fDistanceToAddForCentering;

		/// <summary>
		/// Row chosen by GetStartingSymbolRowForNudge, where 0 means no nudgable symbol;
		/// SwitchSymbols rewrites the reel only when this is above 0, and then clears it.
		/// </summary>
		private int _iNudgeStartRows;
		
		private int _aecomplayercount;
        /// <summary>
        /// When true, NudgeReel and ResetBonus queue no fades, moves, sounds or timer actions.
        /// </summary>
        protected bool bInstaSpinsEnabled = false;
		#endregion
		
		#region CONSTRUCTORS
		public ZhenChanNudgingWild(ZhenChanAssetMap assetMap_ZC, HydraReelSet reelSet, PhantomSprite sprite_PicEmFrogRef, PhantomSprite sprite_BG_StaticFrogRef, bool bInstaSpinsEnabled)
		{
			_assetMap_ZC = assetMap_ZC;
			_reelSet = reelSet;
			_sprite_PicEmFrog = sprite_PicEmFrogRef;
			_sprite_BG_StaticFrog = sprite_BG_StaticFrogRef;
            this.bInstaSpinsEnabled = bInstaSpinsEnabled;
            CreateBonusGraphics();
			_fDistanceToAddForCentering = (_reelSet.GetSymbolMidPosition(0, _SYMBOL_ROW_THREE).y - _reelSet.GetSymbolMidPosition(0, _SYMBOL_ROW_ONE).y) / 2;
			_iState = _STATE_INIT;
		}
		#endregion

		#region BONUS GRAPHIC CREATION
		private void CreateBonusGraphics()
		{
			//LISTS
			_spriteList_UpdateRender = new List<PhantomSprite>();

			//TIMER
			_sprite_DummyTimer = new PhantomSprite();

			//RECT
			_rect_ReelClipRect = new PhantomRect();

			
			//TIMER THAT SENDS MESSAGE
			_sprite_NudgeTimers = new PhantomSprite();

			// Midpoint of reel 2, row 2, used as the starting position of both animation sprites
			// before any move is queued.
			PhantomPoint pp_Test = _reelSet.GetSymbolMidPosition(2, 2);
			
			///NUDGING
			_sprite_NudgeAnimations = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_SymAnim_ExpandingWild.Clone(), pp_Test, _fFLOAT0);
			// Replaces the empty rect created above with the reel focus rect that
			// DrawBonusGraphics clips the nudge animation to.
			_rect_ReelClipRect = _assetMap_ZC.coordLoader_Zhenchan.GetRect((int)ZHENCHAN_FOREGROUND_COORD_IDS.REEL_FOCUS_RECT);
            _sprite_CoinAppear = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_CoinAppear.Clone(), pp_Test, _fFLOAT0);

            //ADD TO UPDATE LIST
            _spriteList_UpdateRender.Add(_sprite_NudgeTimers);
			_spriteList_UpdateRender.Add(_sprite_NudgeAnimations);

			_aecomplayercount = _sprite_NudgeAnimations.GetAEComp().GetLayers().Length;
        }
		#endregion

		#region CHECK FOR TRIGGER
		/// <summary>
		/// Asks the reel set for a count on reel 2 for each argument 1 to 3 and reports a trigger
		/// if any count is positive.
		/// </summary>
		public bool TriggeredBonus()
		{

			int tmp_iSymbolCount;
			bool tmp_bIsBonusTriggered = false;
			for (int i = 1; i <= 3; i++)
			{
				tmp_iSymbolCount = _reelSet.GetNumberOfSymbolsOnReel(2, i);

				if (tmp_iSymbolCount > 0)
				{
					tmp_bIsBonusTriggered = true;
				}
			}

			return tmp_bIsBonusTriggered;
		}
		#endregion

		#region INIT
		public void InitBonus(bool bIsPicEmTriggeredRef)
		{
			_bIsPicEmTriggered = bIsPicEmTriggeredRef;
			_iNudgeStartRows = GetStartingSymbolRowForNudge();

			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			if (_iNudgeStartRows > 0)
			{
                NudgeReel(2, _iNudgeStartRows, fCurrentTime);
            }

			_iState = _STATE_PERFORMING;
		}
        #endregion
        /// <summary>
        /// Applies the given disabled flag to every layer from index 2 up to the cached count,
        /// leaving layers 0 and 1 untouched. Passing true disables them, and ResetBonus passes
        /// false to restore them.
        /// </summary>
        void LayerEnableStatus(bool bStatus)
        {
            for (int i = 2; i < _aecomplayercount; i++)
            {
                _sprite_NudgeAnimations.GetAEComp().SetLayerDisabled(i, bStatus);
            }
        }
        #region UPDATE
        public void UpdateBonus()
        {
			if (_iState == _STATE_PERFORMING)
			{
                // The dummy timer finishes 1500 ms after the move ends, so from then on the extra
                // layers of the nudge animation are switched off each frame.
                if (_sprite_DummyTimer.ActionsComplete())
                {
                    LayerEnableStatus(true);
                }

                bool tmp_bIsAllBonusTimersFinished = true;

                if (!_sprite_NudgeTimers.ActionsComplete())
                {
                    tmp_bIsAllBonusTimersFinished = false;
                }

                // Only the nudge timer sprite is checked. Once its zero-length marker completes,
                // the symbols are replaced and the state ends, so UpdateBonus stays idle until
                // InitBonus runs again.
                if (tmp_bIsAllBonusTimersFinished)
                {
                    SwitchSymbols(); 
					_iState = _STATE_END;
				}
			}
		}
		#endregion

		#region END BONUS
		public bool IsFinished()
		{
			return (_iState == _STATE_END);
		}

		public void EndBonus()
		{
			_iState = _STATE_INIT;
		}

		/// <summary>
		/// Undoes the layer disabling done by UpdateBonus and drops pending nudge actions. Without
		/// insta spins, the nudge sprite then fades from its current level to 0.
		/// </summary>
		public void ResetBonus()
		{
            LayerEnableStatus(false);
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			_sprite_NudgeAnimations.ClearActionsQueue();
            if (!bInstaSpinsEnabled)
            {
                _sprite_NudgeAnimations.QueueFade(fCurrentTime, _sprite_NudgeAnimations.GetFadeLevel(), _fFLOAT0, _fFLOAT0);
            }
		}
		#endregion

		#region NUDGE
		/// <summary>
		/// Checks reel 2 in the order row 2, row 1, row 3 and returns the first row whose symbol
		/// index is nudgable. For example, if rows 1 and 2 both qualify, row 2 wins. Returns 0 when
		/// no row qualifies.
		/// </summary>
		private int GetStartingSymbolRowForNudge()
		{
			HydraSlotReel tmp_reel;
			int tmp_iStartingRow = 0;
			
			tmp_reel = _reelSet.GetReel(2);
			if (IsNudgableSymbolIndex(tmp_reel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex()))
			{
				tmp_iStartingRow = _SYMBOL_ROW_TWO;
			}
			else if (IsNudgableSymbolIndex(tmp_reel.slotSymbols[_SYMBOL_ROW_ONE].GetIndex()))
			{
				tmp_iStartingRow = _SYMBOL_ROW_ONE;
			}
			else if (IsNudgableSymbolIndex(tmp_reel.slotSymbols[_SYMBOL_ROW_THREE].GetIndex()))
			{
				tmp_iStartingRow = _SYMBOL_ROW_THREE;
			}
						
			return tmp_iStartingRow;
		}

		private bool IsNudgableSymbolIndex(int iIndex)
		{
			if (iIndex == 1 || iIndex == 2 || iIndex == 3)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the timeline from fTime. Without Pic'Em, starting at T: the move runs from T to
		/// T+1000 and the dummy timer ends at T+2500. The miss sound plays at T+1700, the coin
		/// appears at T+3000, the frogs swap back at T+3700, and the marker lands at T+4400. With
		/// Pic'Em, the marker lands at T+5200.
		/// </summary>
		private void NudgeReel(int iReelID, int iStartingRow, float fTime)
		{
			PhantomPoint tmp_ppReel = GetNudgeBeginPoint(iReelID, iStartingRow);

			//-- Now we tween and start move animation off reel into center of frog --//
			PhantomPoint tmp_ppStart = _reelSet.GetSymbolMidPosition(iReelID, _SYMBOL_ROW_TWO);

			// When rows 1 to 3 already hold indices 1, 2 and 3, no move is shown. The sprite only
			// fades in, and fTime is not advanced by the move duration.
			if (!IsItAlreadyFullOfEveryWildSymbols())
			{
                if (!bInstaSpinsEnabled)
                {
                    _sprite_NudgeAnimations.QueueFade(fTime, _sprite_NudgeAnimations.GetFadeLevel(), _fFLOAT1, _fFLOAT0);
                    _sprite_NudgeAnimations.QueueMove(fTime, tmp_ppReel, tmp_ppStart, _NUDGE_MOVE_DURATION);
                    _sprite_NudgeAnimations.QueuePlaySound(fTime, _assetMap_ZC.sample_ZNCN_BG_CoinSwallow);

                    fTime += _NUDGE_MOVE_DURATION;

                    _sprite_DummyTimer.QueueDummyAction(fTime, _NUDGE_PAUSE_TIME * 6);
                }
            }
			else
			{
                if (!bInstaSpinsEnabled)
                {
                    _sprite_NudgeAnimations.QueueFade(fTime, _sprite_NudgeAnimations.GetFadeLevel(), 1, 0);
                    _sprite_DummyTimer.QueueDummyAction(fTime, _NUDGE_PAUSE_TIME * 6);
                }
			}

            //ANIMATIONS

            if(!bInstaSpinsEnabled)
            {
                // Swaps the static frog for the Pic'Em frog when the move ends, or at once when no
                // move was queued.
                _sprite_BG_StaticFrog.QueueFade(fTime, _fFLOAT1, _fFLOAT0, _fFLOAT0);
                _sprite_PicEmFrog.QueueFade(fTime, _fFLOAT0, _fFLOAT1, _fFLOAT0);
                _sprite_PicEmFrog.QueueStartAnimation(fTime);

                _sprite_CoinAppear.QueueFade(fTime+2000, _fFLOAT0, _fFLOAT1, _fFLOAT0);
                _sprite_CoinAppear.QueueStartAnimation(fTime+2000);
                // The coin sprite appears 2000 ms into this phase. It stays for its animation
                // length plus 3000 ms, then stops and fades out.
                float animatinDuation = _sprite_CoinAppear.GetAEComp().GetAnimationDuration(-1, -1, -1) + 3000;
                _sprite_CoinAppear.QueueStopAnimation(fTime+ 2000 + animatinDuation);
                _sprite_CoinAppear.QueueFade(fTime + 2000 + animatinDuation, _fFLOAT1, _fFLOAT0, _fFLOAT0);
            }

            float fFrogTransitionOut = 0;

			// The frogs swap back after the coin-swallow animation length when Pic'Em is
			// triggered, and after a fixed 2700 ms otherwise.
			if (_bIsPicEmTriggered)
			{
				fFrogTransitionOut = _assetMap_ZC.aeComp_Frog_CoinSwallow.GetAnimationDuration(-1, -1, -1);
			}
			else
			{
				fFrogTransitionOut = 2700;
			}
            if (!bInstaSpinsEnabled)
            {
                _sprite_PicEmFrog.QueueFade(fTime + fFrogTransitionOut, _fFLOAT1, _fFLOAT0, _fFLOAT0);
                _sprite_BG_StaticFrog.QueueFade(fTime + fFrogTransitionOut, _fFLOAT0, _fFLOAT1, _fFLOAT0);
            }

            // Sounds start 700 ms into the frog phase. The marker then lands 3500 ms later with
            // Pic'Em, or fFrogTransitionOut later without it.
            fTime += 700;
			if (_bIsPicEmTriggered)
			{
                if (!bInstaSpinsEnabled)
                {
                    _sprite_PicEmFrog.QueuePlaySound(fTime, _assetMap_ZC.sample_ZNCN_PF_TransIn);
                    fTime += 3500;
                }
			}
			else
			{
                if (!bInstaSpinsEnabled)
                {
                    _sprite_PicEmFrog.QueuePlaySound(fTime, _assetMap_ZC.sample_ZNCN_Frog_Miss);
                    fTime += fFrogTransitionOut;
                }
			}

			//QUEUE UPDATE TIMER HERE - it will be empty at the end but it is a message the controller uses to know when the timers are finished
            if (!bInstaSpinsEnabled)
            {
                // Zero-length action placed at the final fTime; UpdateBonus treats its completion
                // as the end of the nudge.
                _sprite_NudgeTimers.QueueDummyAction(fTime, 0);
            }
        }

		/// <summary>
		/// True only when reel 2 rows 1, 2 and 3 hold indices 1, 2 and 3 in that order, which is
		/// the layout SwitchSymbols writes.
		/// </summary>
		private bool IsItAlreadyFullOfEveryWildSymbols()
		{
			int tmp_iIndexRow1;
			int tmp_iIndexRow2;
			int tmp_iIndexRow3;

			HydraSlotReel tmp_reel;
			
			tmp_reel = _reelSet.GetReel(2);
			tmp_iIndexRow1 = tmp_reel.slotSymbols[_SYMBOL_ROW_ONE].GetIndex();
			tmp_iIndexRow2 = tmp_reel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex();
			tmp_iIndexRow3 = tmp_reel.slotSymbols[_SYMBOL_ROW_THREE].GetIndex();

			if (tmp_iIndexRow1 == 1 && tmp_iIndexRow2 == 2 && tmp_iIndexRow3 == 3)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Row 1 starts with y reduced by the offset, and row 3 with y increased by it. Row 2
		/// reduces y for index 3 and increases it for index 1. For any other index, row 2 keeps
		/// _pCENTER (0.5, 0.5).
		/// </summary>
		private PhantomPoint GetNudgeBeginPoint(int iReel, int iStartingPos)
		{
			PhantomPoint tmp_pp = _pCENTER;

			if (iStartingPos == _SYMBOL_ROW_TWO)
			{				
				if (_reelSet.GetReel(iReel).slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 3)
				{						
					tmp_pp = GetPointWithModifier(_NUDGE_DIRECTION_DOWN, iReel, iStartingPos);
				}				
				else if (_reelSet.GetReel(iReel).slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 1)
				{
					tmp_pp = GetPointWithModifier(_NUDGE_DIRECTION_UP, iReel, iStartingPos);
				}
			}
			else if (iStartingPos == _SYMBOL_ROW_ONE)
			{
				tmp_pp = GetPointWithModifier(_NUDGE_DIRECTION_DOWN, iReel, iStartingPos);
			}
			else if (iStartingPos == _SYMBOL_ROW_THREE)
			{
				tmp_pp = GetPointWithModifier(_NUDGE_DIRECTION_UP, iReel, iStartingPos);
			}

			return tmp_pp;
		}

		/// <summary>
		/// For example, a midpoint at y 0.3 with _NUDGE_DIRECTION_DOWN and an offset of 0.2 gives y
		/// 0.1. Any other direction value adds the offset instead, giving 0.5.
		/// </summary>
		private PhantomPoint GetPointWithModifier(int iDirection, int iReel, int iStartRow)
		{
			PhantomPoint tmp_pp;
			tmp_pp = _reelSet.GetSymbolMidPosition(iReel, iStartRow);

							
			tmp_pp.y += (iDirection == _NUDGE_DIRECTION_DOWN ? -1 : 1) * _fDistanceToAddForCentering;

			return tmp_pp;
		}

		private void SwitchSymbols()
		{
			HydraSlotReel tmp_reel;
			
			tmp_reel = _reelSet.GetReel(2);
			if (_iNudgeStartRows > 0)
			{
				// Writes indices 1, 2, 3 into rows 1 to 3, matching the layout
				// IsItAlreadyFullOfEveryWildSymbols checks for, and 8 into row 4.
				tmp_reel.SetSymbolType(1, 1);
				tmp_reel.SetSymbolType(2, 2);
				tmp_reel.SetSymbolType(3, 3);
				tmp_reel.SetSymbolType(4, 8);
				_iNudgeStartRows = 0;
			}            
            
			// Clears remaining nudge actions and sets the sprite's fade level to 0.
			_sprite_NudgeAnimations.ClearActionsQueue();
			_sprite_NudgeAnimations.SetFadeLevel(_fFLOAT0);
		}
		#endregion

		#region UPDATE GRAPHICS
		/// <summary>
		/// Updates the list sprites plus the dummy timer and coin sprite, which are kept outside
		/// the list; UpdateBonus and DrawBonusGraphics use all of these sprites.
		/// </summary>
		public void UpdateBonusGraphics()
		{
			int i = 0;
			for (i = 0; i < _spriteList_UpdateRender.Count; i++)
			{
				_spriteList_UpdateRender[i].Update();
			}
            _sprite_DummyTimer.Update();
            _sprite_CoinAppear.Update();
        }
		#endregion

		#region DRAW GRAPHICS
		/// <summary>
		/// The clip rect is added just before the nudge animation is drawn and removed right after
		/// it. Only that sprite is clipped to the reel focus area, and the coin sprite draws
		/// unclipped.
		/// </summary>
		public void DrawBonusGraphics()
		{
			DrawUtils.AddClipRect(_rect_ReelClipRect);
			_sprite_NudgeAnimations.Draw();
			DrawUtils.RemoveLastClipRectAdded();
            _sprite_CoinAppear.Draw();
        }
		#endregion

	}
}
