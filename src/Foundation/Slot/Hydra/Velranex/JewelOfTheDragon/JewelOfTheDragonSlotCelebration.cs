/*
 * Runs the dragon-themed win celebration on top of the shared celebration base. The constructor
 * builds the big-win, dragon-fire and fire-particle sprites from the asset map and keeps the
 * idle-dragon sprite it is given. When the base class handles a main-area celebration at level 3
 * or higher outside free spins, the override queues timed fades and animation starts. These swap
 * the idle dragon for the fire sequence and bring it back once the fire animation ends. Update and
 * DrawBigWin advance and render only the three sprites created here, while the idle sprite is only
 * queued. StopBigWin ends the banner and clears the flag that DoingBigWinCelebration reports.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	internal class JewelOfTheDragonSlotCelebration : HydraSlotCelebrations
	{
		private JewelOfTheDragonAssetMap _assetMap;
		private PhantomSprite _sprite_BigWin;
		private PhantomSprite _sprite_DragonIdle;
		private PhantomSprite _sprite_DragonFire;
		private PhantomSprite _sprite_DragonFireEFX;
		/// <summary>
		/// Set true only by the big-win branch of HandleMainAreaCelebrations and cleared only by
		/// StopBigWin, so it stays true after the queued animations finish until StopBigWin runs.
		/// </summary>
		private bool _bIsPlayingBigWinCelebration;

		public JewelOfTheDragonSlotCelebration(bool bShowingCash, JewelOfTheDragonAssetMap assetMap, PhantomSprite sprite_dragonIdle)
			:base(bShowingCash)
		{
			_assetMap = assetMap;
			_bIsPlayingBigWinCelebration = false;
			_sprite_DragonIdle = sprite_dragonIdle;
			
			// Runs after _assetMap is assigned because InitPhantomSprites reads it; the idle
			// sprite is not created here but shared with the caller.
			InitPhantomSprites();
		}
		
		protected override void InitThresholdLevels()
		{
			// Levels 0 and 1 share the value 1; level 3, with value 10, is the cut-off
			// HandleMainAreaCelebrations uses to start the big-win sequence.
			SetThreshold( 0, 1f);    //	No celebration
			SetThreshold( 1, 1f);    //	1st level celebration
			SetThreshold( 2, 5f);    //	2nd level celebration
			SetThreshold( 3, 10f);    //	3rd level celebration
			SetThreshold( 4, 15f);    //	4th level celebration
			SetThreshold( 5, 20f);    //	5th level celebration
			SetThreshold( 6, 40f);    //	6th level celebration
			SetThreshold( 7, 220f);   //	7th level celebration
			SetThreshold( 8, 1000f);	//	8th level celebration
			SetThreshold( 9, 100000.0f);	//	9th level celebration
		}
		
		public void DrawBigWin()
		{
			_sprite_BigWin.Draw();
			_sprite_DragonFire.Draw();
			_sprite_DragonFireEFX.Draw();
		}
		
		public void StopBigWin()
		{
			float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			// Only a big win that is still animating gets the immediate fade to zero and the stop;
			// the flag is cleared either way.
			if(_sprite_BigWin.GetAEComp().IsAnimating())
			{
				_sprite_BigWin.QueueFadeFromCurrent(currentTimeMS, 0.0f, 0.0f);
				_sprite_BigWin.QueueStopAnimation(currentTimeMS);
			}
			
			_bIsPlayingBigWinCelebration = false;
		}
		
		public override void Update()
		{   
			base.Update();
			
			_sprite_BigWin.Update();
			_sprite_DragonFire.Update();
			_sprite_DragonFireEFX.Update();
		}
		
		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();
			
			float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			// With current time T and fire animation duration D, the fire fades in and starts at T
			// and fades out at T+D, while the idle dragon is hidden and stopped at T, then faded
			// in and restarted at T+D.
			if(GetCurrentCelebrationLevel() >= 3 && !m_bDoingFreeSpins)
			{
				// Big win
				_sprite_BigWin.QueueFadeFromCurrent(currentTimeMS, 1.0f, 0.0f);
				_sprite_BigWin.QueueStartAnimation(currentTimeMS);
				
				// Dragon fire
				_sprite_DragonFire.QueueFadeFromCurrent(currentTimeMS, 1.0f, 0.0f);
				_sprite_DragonFire.QueueStartAnimation(currentTimeMS);
				
				// Fade it out when animation is complete
				_sprite_DragonFire.QueueFadeFromCurrent(currentTimeMS
					+ _sprite_DragonFire.GetAEComp().GetAnimationDuration(), 0.0f, 0.0f);
				
				// Dragon fire emitter
				_sprite_DragonFireEFX.GetParticleSystem().StartAnimating();
				
				
				// IDLE
				_sprite_DragonIdle.QueueFadeFromCurrent(currentTimeMS, 0.0f, 0.0f);
				_sprite_DragonIdle.QueueStopAnimation(currentTimeMS);
				
				// Idle again once the fire anim is complete
				_sprite_DragonIdle.QueueFadeFromCurrent(currentTimeMS
					+ _sprite_DragonFire.GetAEComp().GetAnimationDuration(), 1.0f, 0.0f);
				_sprite_DragonIdle.QueueStartAnimation(currentTimeMS
					+ _sprite_DragonFire.GetAEComp().GetAnimationDuration());
				
				_bIsPlayingBigWinCelebration = true;
			}
		}
		
		private void InitPhantomSprites()
		{
			_sprite_BigWin = _assetMap.CreateBigWin();
			_sprite_DragonFire = _assetMap.CreateDragonFire();
			_sprite_DragonFireEFX = _assetMap.CreateDragonFireEFX();
		}
		
		public bool DoingBigWinCelebration()
		{
			return _bIsPlayingBigWinCelebration;
		}
		
		override protected void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// Free spins take priority over the counter-loop check on the current celebration
			// level; the parameter shadows the field of the same name, so the caller's value
			// decides this branch.
			if(m_bDoingFreeSpins)
			{
				PlayFreeSpinsPayingOutSound();
			}
			else if(IsCounterLoop(iCurrentCelebrationLevel))
			{
				PlayCounterLoopAndSetStinger();
			}
			else
			{
				PlayCelebrationSample();
			}
		}
		
		public override void StartFreeSpinMusic()
		{
			// Does nothing when no free-spins counter sample is loaded; otherwise the sample is
			// started looping at volume zero, without calling the base version.
			if(pSample_FreeSpinsCounter != null)
			{
				pSample_FreeSpinsCounter.Loop(0); // NO STINGER FOR JOTD FS WIN
				pSample_FreeSpinsCounter.SetVolume(0.0f);
			}
		}
	}
}
