/*
 * Runs the bad-wilds feature as three timed substates driven by the base class. The intro plays a
 * hit sound, starts a looping bangup and fires two burst particles. The hold places a block-shaped
 * overlay over the listed symbol positions. The change step sets those positions on the reel set
 * to symbol type 14 and then releases every sprite. SetBadWildSymbolPositions must run before
 * InitBonus, which reads the list to choose the overlay art, and the owner must call UpdateBonus
 * and Draw each frame, where the two flags decide which sprites are touched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteBadWildsBonus : MichaelJacksonIconBlackOrWhiteBonus 
	{
		/// <summary>
		/// Keys into the base class's enter and update dictionaries; switching to -1 ends the
		/// bonus.
		/// </summary>
		private const int SUBSTATE_INTRO = 100;
		private const int SUBSTATE_REVEAL_HOLD_FRAME = 101;
		private const int SUBSTATE_CHANGE_SYMBOLS_TO_WILD = 102;
		
		private PhantomSprite _sprite_WildLandBurst;
        private PhantomSprite _sprite_TrailBurst;
        private PhantomSprite _sprite_SoundHandler;
        private PhantomSprite _sprite_Texture_BadWild_Generic;
        private PhantomSprite _sprite_BadWild_Generic_Particle;
                
        private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;
        private PhantomPoint _point_MiddleWildMidPosition;
        private MichaelJacksonIconBlackOrWhiteReelSet _reelSet_Current;
		private MichaelJacksonIconBlackOrWhiteMathModel _mathmodel;
		
		/// <summary>
		/// Kept by reference from SetBadWildSymbolPositions; its rows are offset by 3 whenever they
		/// are passed to the reel set.
		/// </summary>
		private List<SlotSymbolPosition> _slotSymbolPositions_BadWild;
		
		
		/// <summary>
		/// _bBonusInProgress gates the burst sprites in UpdateBonus and Draw. It stays true from
		/// InitBonus until the change substate has nulled them, so neither method reaches a nulled
		/// burst sprite afterwards.
		/// </summary>
		bool _bBonusInProgress;
		bool _bFrameBeingHeld;
		bool _bWildsRevealed;
		int _inumofwilds;
		
		public MichaelJacksonIconBlackOrWhiteBadWildsBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game, MichaelJacksonIconBlackOrWhiteReelSet reelSet)
		{
			_reelSet_Current = reelSet;
			_assetMap_Game = assetMap_game;
						
			bonusEnterFuncs.Add (SUBSTATE_INTRO, EnterBadWildsIntroSubstate);
			bonusEnterFuncs.Add (SUBSTATE_REVEAL_HOLD_FRAME, EnterBadWildsHoldSubstate);
			bonusEnterFuncs.Add (SUBSTATE_CHANGE_SYMBOLS_TO_WILD, EnterBadWildsChangeSymbolsToWildSubstate);
			
			bonusUpdateFuncs.Add (SUBSTATE_INTRO, UpdateBadWildsIntroSubstate);
			bonusUpdateFuncs.Add (SUBSTATE_REVEAL_HOLD_FRAME, UpdateBadWildsHoldSubstate);
			bonusUpdateFuncs.Add (SUBSTATE_CHANGE_SYMBOLS_TO_WILD, UpdateBadWildsChangeSymbolsToWildSubstate);
			
            _sprite_SoundHandler = new PhantomSprite();
			_inumofwilds = 0;
			
			// Both burst particles are placed at the symbol midpoint of reel 2, row 5, fixed at
			// construction.
			_point_MiddleWildMidPosition = _reelSet_Current.GetSymbolMidPosition(2,5);
			
		}
		
		/// <summary>
		/// Must be called before InitBonus, which counts and indexes this list. The hold substate
		/// also reads index 0 and Count-1, so the list must not be empty.
		/// </summary>
		public void SetBadWildSymbolPositions(List<SlotSymbolPosition> badWildPositions)
		{
			_slotSymbolPositions_BadWild = badWildPositions;
		}
		
		/// <summary>
		/// Picks overlay art by block size: 4 positions, 6 with the first three on one row, 6
		/// otherwise, 9, or 8. Any other count leaves both overlay sprites unset, and the hold
		/// and change substates then skip them.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			_bBonusInProgress = true;
			
			// The overlay particle starts at a coordinate midpoint and the texture at (-1,-1); the
			// hold substate moves both to the block's centre before they appear.
			PhantomPoint midpoint = _assetMap_Game.Coords.GetMidPoint(2);
            _sprite_WildLandBurst	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), _point_MiddleWildMidPosition, 1, true, true);
            _sprite_TrailBurst		=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_MiddleWildMidPosition, 1, true, true);

			if (_slotSymbolPositions_BadWild.Count == 4)
			{
				_sprite_BadWild_Generic_Particle	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x2, midpoint, 1, true, true);
				_sprite_Texture_BadWild_Generic		=	PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossThree, new PhantomPoint(-1, -1), 0);
			}
			else if(
				_slotSymbolPositions_BadWild.Count == 6 
				&& _slotSymbolPositions_BadWild[0].row == _slotSymbolPositions_BadWild[1].row 
				&& _slotSymbolPositions_BadWild[1].row == _slotSymbolPositions_BadWild[2].row
			)
			{
				_sprite_BadWild_Generic_Particle	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x3, midpoint, 1, true, true);
				_sprite_Texture_BadWild_Generic		=	PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossTwo, new PhantomPoint(-1, -1), 0);
			}
			else if(_slotSymbolPositions_BadWild.Count == 6)
			{
				_sprite_Texture_BadWild_Generic		=	PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_TwoCrossThree, new PhantomPoint(-1, -1), 0);
				_sprite_BadWild_Generic_Particle	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_3x2, midpoint, 1, true, true);
			}
			else if(_slotSymbolPositions_BadWild.Count == 9)
			{
				_sprite_Texture_BadWild_Generic		=	PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossThree, new PhantomPoint(-1, -1), 0);
				_sprite_BadWild_Generic_Particle	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_3x3, midpoint, 1, true, true);
			}
			else if(_slotSymbolPositions_BadWild.Count == 8)
			{
				_sprite_BadWild_Generic_Particle	=	PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x4, midpoint, 1, true, true);
				_sprite_Texture_BadWild_Generic		=	PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_FourCrossTwo, new PhantomPoint(-1, -1), 0);
			}

			SwitchToSubstate(SUBSTATE_INTRO);
		}
		
		private void StartBangup()
		{
			_assetMap_Game._sample_MJ3_Wild_Loop_Bad.Loop(100);
			_assetMap_Game._samples_BaseBadWildBangups[0].Loop(0);
		}
		
		/// <summary>
		/// Schedules from fTime, the switch time: the hit sound at +750 ms, the bursts at +1750 ms
		/// and the end marker at +2350 ms.
		/// </summary>
		private void EnterBadWildsIntroSubstate(float fTime)
		{
			float delayDrop = 750;
			fTime += delayDrop;
			
			_sprite_SoundHandler.QueuePlaySound(fTime,_assetMap_Game._sample_MJ3_Wild_Hit);
			
			// The bangup timer runs apart from the queue and counts from now. With a 2000 ms hit
			// sample it fires at 750 + 1500 = 2250 ms, 500 ms before the hit ends.
			float bangUpStartDelay = _assetMap_Game._sample_MJ3_Wild_Hit.GetSampleLength()-500;
			HydraTime.StartTimer(delayDrop + bangUpStartDelay, false, -1, StartBangup);
			
			float burstDelay = 1000;
			fTime += burstDelay;
			
			_sprite_WildLandBurst.QueueStartAnimation(fTime);
			_sprite_TrailBurst.QueueStartAnimation(fTime);
			
			float RevealHoldDelay = 500;
			fTime += RevealHoldDelay;
			
			float transitionLength = 100;
			fTime += transitionLength;
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		private void UpdateBadWildsIntroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(SUBSTATE_REVEAL_HOLD_FRAME);
			}
		}
		
		private void EnterBadWildsHoldSubstate(float fTime)
		{
			_bFrameBeingHeld = true;
			_inumofwilds = _slotSymbolPositions_BadWild.Count;
			
			int i = 0;
			SlotSymbolPosition ss1 = _slotSymbolPositions_BadWild[0];
			SlotSymbolPosition ss2 = _slotSymbolPositions_BadWild[_slotSymbolPositions_BadWild.Count-1];
			PhantomPoint point1 = _assetMap_Game.Coords.GetMidPoint(2);
			PhantomPoint point2 = _assetMap_Game.Coords.GetMidPoint(2);
			PhantomPoint middlepoint = _assetMap_Game.Coords.GetMidPoint(2);
			
			
			// ss1 moves to any position whose reel is no greater and row no smaller, and ss2 to
			// any position whose reel is no smaller and row no greater. Trace for (reel,row) list
			// (1,0),(1,1),(2,0),(2,1): ss1 starts at (1,0) and takes (1,1), and ss2 starts at
			// (2,1) and takes (2,0). The midpoint then falls at the centre of the 2x2 block.
			for(i = 0; i < _inumofwilds; i++)
			{
				if(_slotSymbolPositions_BadWild[i].reel <= ss1.reel
					&& _slotSymbolPositions_BadWild[i].row >= ss1.row)
				{
					ss1 = _slotSymbolPositions_BadWild[i];
				}
				
				if(_slotSymbolPositions_BadWild[i].reel >= ss2.reel
					&& _slotSymbolPositions_BadWild[i].row <= ss2.row)
				{
					ss2 = _slotSymbolPositions_BadWild[i];
				}
			}
			
			// The +3 row offset matches the change substate's SetSymbolType call.
			point1 = _reelSet_Current.GetSymbolMidPosition(ss1.reel,ss1.row+3);
			point2 = _reelSet_Current.GetSymbolMidPosition(ss2.reel,ss2.row+3);
			middlepoint.x = (point2.x + point1.x)/2;
			middlepoint.y = (point1.y + point2.y)/2;
			
			// The overlay particle starts at +500 ms, the texture fade is queued at +2240 ms and
			// the end marker lands at +4240 ms.
			float startOffsetToPropAppearing = 500;
			fTime += startOffsetToPropAppearing;
			float timeToWaitOnScreen = 1740;
			
			// Both sprites are null when InitBonus saw an unmatched count. The timing still runs,
			// so the substate sequence is the same.
			if(_sprite_BadWild_Generic_Particle != null && _sprite_Texture_BadWild_Generic != null)
			{
				_sprite_BadWild_Generic_Particle.SetMidPosition(middlepoint.x, middlepoint.y);
				_sprite_Texture_BadWild_Generic.SetMidPosition(middlepoint.x, middlepoint.y);
				_sprite_BadWild_Generic_Particle.QueueStartAnimation(fTime);
				_sprite_Texture_BadWild_Generic.QueueFade(fTime+ timeToWaitOnScreen, 0 , 1, 250f);
				
				if(_slotSymbolPositions_BadWild.Count == 4)
				{
					// The 4-position case uses the 3x3 texture, so it is scaled down here.
					_sprite_Texture_BadWild_Generic.SetScale(0.65f);
				}
			}
			fTime += timeToWaitOnScreen;
			
			float timetowaitonscreenafterfade = 2000;
			fTime += timetowaitonscreenafterfade;
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
			
		}
		
		private void UpdateBadWildsHoldSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				// Only the hold flag clears here. _bBonusInProgress keeps the overlay sprites
				// updating and drawing through the change substate.
				_bFrameBeingHeld = false;
				SwitchToSubstate(SUBSTATE_CHANGE_SYMBOLS_TO_WILD);
			}
		}
		
		/// <summary>
		/// The reel symbols change on entry, the overlay texture fade is queued at +500 ms and the
		/// end marker sits at +2000 ms.
		/// </summary>
		private void EnterBadWildsChangeSymbolsToWildSubstate(float fTime)
		{
			float timebeforeswift = 500;
			foreach (SlotSymbolPosition ssp in _slotSymbolPositions_BadWild)
			{
				_reelSet_Current.SetSymbolType(ssp.reel, ssp.row+3, 14);
			}
			if(_sprite_Texture_BadWild_Generic != null)
			{
				_sprite_Texture_BadWild_Generic.QueueFade(fTime+ timebeforeswift, 1 , 0, 500f);
			}
			fTime += 2000;
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		private void UpdateBadWildsChangeSymbolsToWildSubstate()
		{
			// All sprites are released before _bBonusInProgress drops and before switching to -1.
			// The burst sprites are not null-checked, so this runs once per InitBonus.
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				if(_sprite_BadWild_Generic_Particle != null)
				{
					_sprite_BadWild_Generic_Particle.StopAnimation();
					_sprite_BadWild_Generic_Particle.KillParticles();   
					_sprite_BadWild_Generic_Particle.nullPointers();
					_sprite_BadWild_Generic_Particle = null;
				}
				
				_sprite_WildLandBurst.KillParticles();
				_sprite_WildLandBurst.nullPointers();
				_sprite_WildLandBurst = null;
				
				_sprite_TrailBurst.KillParticles();
				_sprite_TrailBurst.nullPointers();
				_sprite_TrailBurst = null;
				
				if(_sprite_Texture_BadWild_Generic != null)
				{
					_sprite_Texture_BadWild_Generic.nullPointers();
					_sprite_Texture_BadWild_Generic = null;
				}
				
				GC.Collect();
				
				_bBonusInProgress = false;
				
				SwitchToSubstate(-1);
			}
		}
		
		/// <summary>
		/// The sound handler updates on every call, even after the bonus ends, so sounds still
		/// queued keep being processed.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			_sprite_SoundHandler.Update();
			
			if(_bBonusInProgress)
			{
				_sprite_WildLandBurst.Update();
				_sprite_TrailBurst.Update();
			}
			
			if(_bBonusInProgress || _bFrameBeingHeld)
			{
				if(_sprite_Texture_BadWild_Generic != null)
				{
					_sprite_Texture_BadWild_Generic.Update();
				}
				if(_sprite_BadWild_Generic_Particle != null)
				{
					_sprite_BadWild_Generic_Particle.Update();
				}
			}
		}

		/// <summary>
		/// Bursts draw first, then the overlay texture, then its particle.
		/// </summary>
		public void Draw()
		{
			if(_bBonusInProgress)
			{
				_sprite_WildLandBurst.Draw();
				_sprite_TrailBurst.Draw();
			}

			if(_bBonusInProgress || _bFrameBeingHeld)
			{
				if(_sprite_Texture_BadWild_Generic != null)
				{
					_sprite_Texture_BadWild_Generic.Draw();
				}
				if(_sprite_BadWild_Generic_Particle != null)
				{
					_sprite_BadWild_Generic_Particle.Draw();
				}
			}
		}
		
	}
}
