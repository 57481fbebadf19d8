/*
 * Adds a big-win overlay sprite, built from an animating tile map, to the base celebration
 * sequence and times it against the main-area texture. SetBigWinGraphics must run first to create
 * and hide the sprite. HandleMainAreaTextures then queues the sprite's fade-in and shrink-out,
 * followed by the texture's tile animation. StopMainAreaCelebrations resets the sprite, and
 * DrawMainAreaCelebrations updates and draws it before the base drawing.
 */
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	public class HydraHHSRSlotCelebrations : HydraGPlusFiveByThreeSlotCelebrations
	{
		protected PhantomSprite pSprite_BigWin = new PhantomSprite() ;


		public HydraHHSRSlotCelebrations (bool showingCash)
			: base(showingCash)
		{
		}

	    protected override void HandleMainAreaTextures ()
	    {
	        float refTime = PhantomUtil.PhantomGetTimeMS () ;

	        if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
	        {
	        	pSprite_BigWin.QueueFade(refTime, 0.0f, 1.0f, 1.0f);
				pSprite_BigWin.QueueStartAnimation(refTime) ;

				// The shrink, the fade-out and the main texture's animation are all queued from
				// this point, 1437.5 ms after the overlay starts fading in.
				refTime += 1437.5f;

				pSprite_BigWin.QueueScale(refTime, 1, 0, 125);
				pSprite_BigWin.QueueFade(refTime + 125, 1.0f, 0, 1.0f);

	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue () ;
	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFadeFromCurrent (refTime, 1.0f, 0.0f) ;

	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueTileMapAnimation (refTime, 0, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetNumberOfTiles () - 1, 12.0f) ;

	            // This adds the time needed to step through the tiles at 12 frames per second. For
	            // example, 13 tiles give 12 steps of 1000/12 ms, which is 1000 ms. The texture is
	            // then set to zero fade.
	            refTime += (pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetNumberOfTiles () - 1) * (1.0f / 12) * 1000;

	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFadeFromCurrent (refTime, 0.0f, 0.0f) ;
	        }
	    }


	    protected override void StopMainAreaCelebrations ()
	    {
	        float refTime = PhantomUtil.PhantomGetTimeMS () ;

	        if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
	        {
				pSprite_Timer.ClearActionsQueue () ;
	        }

	        if (pSample_BigWin.IsPlaying ())
	            pSample_BigWin.Stop () ;

	        if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
	        {
	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue () ;
	            pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade (refTime, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel (), 0.0f, 0.0f) ;
	        }

	        // The scale is reset to 1 because HandleMainAreaTextures queues a scale down to 0. The
	        // fade is set to 0 so the sprite stays hidden until the next celebration.
	        pSprite_BigWin.SetScale(1.0f);
	        pSprite_BigWin.QueueStopAnimation (refTime) ;
			pSprite_BigWin.SetFadeLevel (0.0f) ;
			pSprite_BigWin.ClearActionsQueue () ;

	    }


	    protected override void PlayPayingOutSound (bool m_bDoingFreeSpins)
	    {
	        float refTime = PhantomUtil.PhantomGetTimeMS () ;

	        if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
	        {
	            if ((m_bDoingFreeSpins) && (pSample_FreeSpinsMusic != null))
	                pSample_FreeSpinsMusic.SetVolume (1.0f) ;

	            pSprite_Timer.QueueFadeOutSound (refTime, 0, GetCelebrationSample (iCurrentCelebrationLevel), false) ;
	            pSprite_Timer.QueuePlaySound (refTime, GetBigWinSampleForCelebrationLevel (), false) ;

	            // Level 3 gets no fade-in. At the other levels, the celebration sample fades back
	            // in 7000 ms after the big-win sound starts, over 1000 ms.
	            if (iCurrentCelebrationLevel != 3)
	                pSprite_Timer.QueueFadeInSound (refTime + 7000, 1000, GetCelebrationSample (iCurrentCelebrationLevel), false, 100) ;

	            refTime += 500 ;
	        }
	        else
	            base.PlayPayingOutSound (m_bDoingFreeSpins) ;
	    }

		public void SetBigWinGraphics (AnimatingTileMap animTileMap_BigWin, PhantomPoint pPoint_BigWin)
		{
			pSprite_BigWin.CreateFromAnimatingTileMap(animTileMap_BigWin);

			pSprite_BigWin.SetMidPosition(pPoint_BigWin);

			// The sprite starts fully transparent, and HandleMainAreaTextures fades it in only
			// when the level has a main-area texture.
			pSprite_BigWin.SetFadeLevel(0.0f) ;

		}

	    public override void DrawMainAreaCelebrations ()
	    {
	        pSprite_BigWin.Update() ;
			pSprite_BigWin.Draw() ;
            
	        base.DrawMainAreaCelebrations () ;
	    }

		public override float GetFreeSpinMusicVolumeDuringCountup ()
		{
			// Returning 0 silences the free-spin music while the win counts up.
			return 0.0f ;
		}

	}
}
