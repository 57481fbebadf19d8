/*
 * Tracks fireball symbols placed on reel cells and moves them to new cells chosen by the math
 * model. InitializeFireball builds a pool of 15 fireballs. CreateFireballOnReel places pooled
 * fireballs on cells and adds them to the active list, which Update and Draw step and render.
 * InitFireballMove gets each fireball's next cell and arms a two-step state machine that
 * UpdateFireballMove advances, using a dummy sprite's action queue as a 500 ms timer between
 * queuing the move and settling it. Fireballs sent to reel -1 fly off to the left, then are reset
 * and dropped from the active list when the move settles.
 */
using UnityEngine;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeyondOlympusFireSurgeFireballMove
	{
		/// <summary>
		/// Fixed pool of 15 fireballs built by InitializeFireball; slots are reused through
		/// IsUsedOnReel rather than created per placement.
		/// </summary>
		private BeyondOlympusFireSurgeFireball[] _objects_Fireball; 
		/// <summary>
		/// Fireballs currently on the reels, in creation order; indices from
		/// ReelPositionContainsFireball point into this list, and positions go to the math model in
		/// this order.
		/// </summary>
		private List<BeyondOlympusFireSurgeFireball> _list_ActiveFireballs; 
		private HydraReelSet _reelSet; 
		private BeyondOlympusFireSurgeAssetMap _assetMap_BOFS; 
		
		/// <summary>
		/// Move state: 0 idle, 1 move armed and waiting on the timer, 2 move in flight and waiting
		/// to settle.
		/// </summary>
		private int _iActiveFireballState; 
		/// <summary>
		/// Target cells from the math model, one per active fireball in the same order; reel -1
		/// marks a fireball leaving the reels.
		/// </summary>
		private List<SlotSymbolPosition> _slotSymbolPositions_FireballSymbolPosFromMath;
		/// <summary>
		/// Used only as a timer: UpdateFireballMove acts only once this sprite's queued actions are
		/// complete.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer;
		/// <summary>
		/// Gates Update and Draw only; UpdateFireballMove still runs while this is false.
		/// </summary>
		private bool _bUpdateAndDrawFireballs;

		public BeyondOlympusFireSurgeFireballMove(BeyondOlympusFireSurgeAssetMap assetMap)
		{
			_assetMap_BOFS = assetMap;
			_list_ActiveFireballs = new List<BeyondOlympusFireSurgeFireball>();
			_slotSymbolPositions_FireballSymbolPosFromMath = new List<SlotSymbolPosition>();
			
			_sprite_DummyTimer = new PhantomSprite();
			_iActiveFireballState = 0;
			_bUpdateAndDrawFireballs = true;
		}

		private bool bAnyFireballOnReel
		{
			get{return _list_ActiveFireballs.Count > 0;}
		}

		public bool bDoingFireballMoveFeature
		{
			get{return !(_iActiveFireballState == 0);}
		}

		/// <summary>
		/// Must run before CreateFireballOnReel, which reads all 15 pool slots.
		/// </summary>
		public void InitializeFireball()
		{
			_objects_Fireball = new BeyondOlympusFireSurgeFireball[15]; 
			for (int i = 0; i < 15; i++)
			{
				PhantomSprite spritePhantomFireball = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FireballSymAnim, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
				PhantomSprite spriteFireballParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_BOFS.particle_FireballLanding.Clone(), BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f, true, true);
				_objects_Fireball[i] = new BeyondOlympusFireSurgeFireball(spritePhantomFireball, spriteFireballParticle, false);
			}
		}

		public void InitFireballMove(HydraReelSet currentReelSet, BeyondOlympusFireSurgeMathModel mathModel)
		{
			int k; 
			// With no active fireballs the state stays 0, so UpdateFireballMove's switch does
			// nothing.
			if (bAnyFireballOnReel)
			{
				_reelSet = currentReelSet; 
				_slotSymbolPositions_FireballSymbolPosFromMath =  mathModel.GetNewWildPositions(GetCurrentListOfFireballSymOnReel()); 
				// Targets are applied by index only when the math returns one per fireball;
				// otherwise fireballs keep their current cells, but the state still becomes 1.
				if (_list_ActiveFireballs.Count == _slotSymbolPositions_FireballSymbolPosFromMath.Count)
				{
					for (k = 0; k < _list_ActiveFireballs.Count; k++)
					{
						SlotSymbolPosition spTemp = _slotSymbolPositions_FireballSymbolPosFromMath[k];
						_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel = spTemp;
					}
				}
				 
				_iActiveFireballState = 1;
			}

		}

		public void Update()
		{
			if (!_bUpdateAndDrawFireballs) { return; }
			for (int i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				_list_ActiveFireballs[i].Update();
			}
		}
	
		public void UpdateFireballMove()
		{
			int k; 
			PhantomPoint ppNewPos;
			// Read once, so every move queued in this call shares the same start time.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fFIREBALL_MOVE_DURATION_IN_MS = 500; 
			_sprite_DummyTimer.Update();
			if (_sprite_DummyTimer.ActionsComplete())
			{
				switch(_iActiveFireballState)
				{
				case 1:
				{
					for (k = 0; k < _list_ActiveFireballs.Count; k++)
					{
						if (_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.reel != -1)
						{
							ppNewPos = _reelSet.GetSymbolMidPosition(_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.reel, 
							                                         _list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.row);
							_list_ActiveFireballs[k].QueueMoveFireball(false,
							                                           fCurrentTime,
							                                           ppNewPos,
							                                           fFIREBALL_MOVE_DURATION_IN_MS,
							                                           _assetMap_BOFS);
						}
						else
						{
							// Aim one symbol width left of reel 0 in the same row: with reel 0 at
							// x 100 and reel 1 at x 250, the width is 150 and the target x is -50.
							PhantomPoint ppReel0, ppReel1; 
							ppReel0 = _reelSet.GetSymbolMidPosition(0, _list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.row);
							ppReel1 = _reelSet.GetSymbolMidPosition(1, _list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.row);
							float fSymbolDist = ppReel1.x - ppReel0.x; 
							ppNewPos = new PhantomPoint(ppReel0.x - fSymbolDist, ppReel0.y);
							_list_ActiveFireballs[k].QueueMoveFireball(true,
							                                           fCurrentTime,
							                                           ppNewPos,
							                                           fFIREBALL_MOVE_DURATION_IN_MS,
							                                           _assetMap_BOFS);
					
						}
						
					}
					// Holds state 2 back for the same 500 ms the moves take.
					_sprite_DummyTimer.QueueDummyAction(fCurrentTime, fFIREBALL_MOVE_DURATION_IN_MS);
					_iActiveFireballState = 2;										  
				}
				break; 							  
				case 2:
				{
					//STOP THE FIREBALL LANDING ANIMATION
					for (k = 0; k < _list_ActiveFireballs.Count; k++)
					{
						_list_ActiveFireballs[k].StopFireballLandingAnimation();
					} 

					//CHECK FOR FIREBALL ON OFF REELS
					for (k = 0; k < _list_ActiveFireballs.Count; k++)
					{
						if (_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.reel != -1)
						{
							ppNewPos = _reelSet.GetSymbolMidPosition(_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.reel, 
							                                         _list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.row);
							// Snaps the fireball to the exact cell mid-point after the tween.
							_list_ActiveFireballs[k].MoveFireball(ppNewPos);
						}
						else
						{
							// Faded out fully before the loop below resets it.
							_list_ActiveFireballs[k].SetFireballLoopAnimationFadeLevel(0);
						}
					}

					// The rebuilt list keeps only fireballs still on the reels, in their old
					// order; off-reel ones are reset and leave the active list.
					List<BeyondOlympusFireSurgeFireball> temporaryFireballList = new List<BeyondOlympusFireSurgeFireball>(); 

					for (k = 0; k < _list_ActiveFireballs.Count; k++)
					{
						if (_list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel.reel != -1)
						{
							temporaryFireballList.Add(_list_ActiveFireballs[k]); 
						}
						else
						{
							_list_ActiveFireballs[k].ResetFireball();
						}
					}

					_list_ActiveFireballs.Clear();
					_list_ActiveFireballs = temporaryFireballList;
					
					// Back to idle; the next InitFireballMove starts a new move.
					_iActiveFireballState = 0; 
					
				}
				break; 
				}
			}

		}

		public void Draw()
		{
			if (!_bUpdateAndDrawFireballs) { return; }

			for (int i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				_list_ActiveFireballs[i].Draw();
			}
		}
		
		/// <summary>
		/// Resets each active fireball, then empties the list; the pool array itself is kept.
		/// </summary>
		public void ClearActiveFireballList()
		{
			for (int i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				_list_ActiveFireballs[i].ResetFireball();
			}
			_list_ActiveFireballs.Clear(); 
		}

		public void ClearSymbolPositionFromMath()
		{
			_slotSymbolPositions_FireballSymbolPosFromMath.Clear(); 
		}

		/// <summary>
		/// Positions in active-list order, so GetNewWildPositions results map back to fireballs by
		/// index.
		/// </summary>
		private List<SlotSymbolPosition> GetCurrentListOfFireballSymOnReel()
		{
			List<SlotSymbolPosition> tempList = new List<SlotSymbolPosition>(); 
			for (int i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				tempList.Add(_list_ActiveFireballs[i].SlotSymbolPosition_PositionOnReel);
			}
			return tempList; 
		}

		private bool IsNewFireballOnOldFireballMovePos(int reel, int row)
		{
			int i; 
			SlotSymbolPosition tempSlotSymbolPos = new SlotSymbolPosition(reel, row); 
			for (i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				if (tempSlotSymbolPos.Equals(_list_ActiveFireballs[i].SlotSymbolPosition_PositionOnReel))
				{
					return true; 
				}
			}
			return false; 
		}
		public void CreateFireballOnReel(PhantomPoint pPoint, int reelId, int rowId)
		{
			int i = 0; 
			// Takes the first pooled fireball not marked IsUsedOnReel. The occupancy check does
			// not depend on i, so if an active fireball already holds the cell, or all 15 are in
			// use, nothing is created.
			for (i = 0; i < 15; i++)
			{
				if ((!_objects_Fireball[i].IsUsedOnReel) && !IsNewFireballOnOldFireballMovePos(reelId, rowId))
				{
					_objects_Fireball[i].SetFireballMidPointAndStartAnimating(pPoint);
					_objects_Fireball[i].SlotSymbolPosition_PositionOnReel = new SlotSymbolPosition(reelId, rowId);
					_objects_Fireball[i].IsUsedOnReel = true; 
					_list_ActiveFireballs.Add(_objects_Fireball[i]);
					break;
				}
			}
		}
		
		/// <summary>
		/// Returns the index of the first active fireball on that cell, or -1 if none.
		/// </summary>
		public int ReelPositionContainsFireball(SlotSymbolPosition posOnReel)
		{
			int i;
			int iFireballIndex = -1;
			for (i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				SlotSymbolPosition tempSlotSymPosition = _list_ActiveFireballs[i].SlotSymbolPosition_PositionOnReel;
				if (tempSlotSymPosition.Equals(posOnReel))
				{
					iFireballIndex = i;
					break;
				}
			}
			return iFireballIndex;
		}

		/// <summary>
		/// activeFireballIndex must be a valid active-list index, such as a non-negative result of
		/// ReelPositionContainsFireball; iReelId picks the landing sound from the per-reel array.
		/// </summary>
		public void PlayFireballLandingAnimationOnReel(int iReelId, PhantomPoint pPoint, int activeFireballIndex)
		{
			_list_ActiveFireballs[activeFireballIndex].PlayFireballLandingAnimation(pPoint); 
			_assetMap_BOFS.samples_FireBallLandingSound[iReelId].Play();
		}

		public List<SlotSymbolPosition> GetSlotSymbolPositionsFromActiveFireballList()
		{
			List<SlotSymbolPosition> tempList = new List<SlotSymbolPosition>(); 
			for (int i = 0; i < _list_ActiveFireballs.Count; i++)
			{
				tempList.Add(_list_ActiveFireballs[i].SlotSymbolPosition_PositionOnReel);
			}
			return tempList;
		}

		/// <summary>
		/// Drops the pending timer and jumps to the settle step, so the next UpdateFireballMove
		/// need not wait out the 500 ms.
		/// </summary>
		public void SetActiveFireballStateForSkillStop()
		{
			_sprite_DummyTimer.ClearActionsQueue();
			_iActiveFireballState = 2; 
		}
		
		public int GetActiveFireballCount()
		{
			return _list_ActiveFireballs.Count;
		}

		public void DisableDrawAndUpdateForAllActiveFireballs()
		{
			_bUpdateAndDrawFireballs = false; 
		}

		public void EnableDrawAndUpdateForAllActiveFireballs()
		{
			_bUpdateAndDrawFireballs = true; 
		}


		/// <summary>
		/// Enlarges to 1.2 the first active fireball on the given cell; if none is there, nothing
		/// changes.
		/// </summary>
		public void SetFireBallScale(int iReelId, int iRowId)
		{
			int k; 
			SlotSymbolPosition tempSlotSymbolPos = new SlotSymbolPosition(iReelId, iRowId); 
			for (k = 0; k < _list_ActiveFireballs.Count; k++)
			{
				SlotSymbolPosition tempSlotSymPosition = _list_ActiveFireballs[k].SlotSymbolPosition_PositionOnReel;
				if (tempSlotSymPosition.Equals(tempSlotSymbolPos))
				{
					_list_ActiveFireballs[k].SetScale(1.2f); 
					break; 
				}
				
			}
		}

		public void ResetFireBallScale()
		{
			for (int k = 0; k < _list_ActiveFireballs.Count; k ++)
			{
				_list_ActiveFireballs[k].ResetScale(); 
			}
		}

	}
}
