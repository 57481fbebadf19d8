/*
 * Runs the big-win celebrations for this 5x3 game on top of the GPlus celebration base.
 * GetCountupDuration turns each win into a bangup tier from 1 to 19 and stores it in iBangupIndex.
 * GetCelebrationSample and StopCreditCounterLoop then read that tier to pick the bangup sample,
 * and the matching stinger for tiers 4 and up. The main-area panels, one shared big-win text
 * sprite and a win-meter effect are registered through the Add* methods. HandleMainAreaTextures
 * and StopMainAreaCelebrations queue timed in and out sequences on these sprites, and Update and
 * the two draw overrides advance and paint them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public class HydraGPlusFiveByThreeSlotCelebrations : HydraGPlusSlotCelebrations
	{
		// ------------------------------------------------------------------------------
		// Sounds
		// ------------------------------------------------------------------------------
		// Phantom Sample
		protected PhantomSample[] pSample_Bangups = new PhantomSample[ 19 ];
		protected PhantomSample[] pSample_Stingers = new PhantomSample[ 19 ];
		protected PhantomSample pSample_BigWin;
		protected PhantomSample pSample_Bells;
		
		//------------------------------------------------------
		// Tile Maps
		protected PhantomSprite pSprite_BigWinText;
		protected PhantomSprite pSprite_WinFX;

		/// <summary>
		/// Zero until GetCountupDuration sets a tier from 1 to 19; methods that index the sample
		/// arrays with iBangupIndex - 1 need it to be at least 1.
		/// </summary>
		protected int iBangupIndex = 0;
		
		protected PhantomRect pRect_BigWinText;		
		protected PhantomRect pRect_BaseWinMeterFX;
		protected PhantomRect pRect_FSWinMeterFX;
		/// <summary>
		/// One countup position for each celebration level 0..8.
		/// </summary>
		protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[ 9 ];
		
		
		public HydraGPlusFiveByThreeSlotCelebrations(bool showingCash) : base(showingCash)
		{
		}
		
		
		/// <summary>
		/// No celebration level uses the counter loop.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel)		
		{			
			return false;		
		}

		protected override void InitVariables()
		{
			base.InitVariables();
			
			// Gives every level a non-null rect, so Center() can be called in
			// HandleMainAreaTextures even for levels that AddMainAreaCelebrationCountup never set.
			for ( int i = 0; i < 9; ++i )
			{
				this.pRects_CelebrationCountupRects[ i ] = new PhantomRect( 1.0f, 1.0f, 1.0f, 1.0f );
			}
		}

		protected override void InitThresholdLevels()
		{
			// Only entries 1 and 2 are written here, and entry 2 is set to a very large value.
			base.fThresholds[ 1 ]				= 25.0f;
			base.fThresholds[ 2 ]					= 299999999999999999.0f;
		}
		
		protected override PhantomSample GetCelebrationSample( int iCelebrationLevel )
		{
			// Must run after GetCountupDuration; while iBangupIndex is 0 the index becomes -1 and
			// the array access throws. The level argument is ignored.
			if( this.pSample_Bangups[ this.iBangupIndex - 1 ] != null ) 
			{ 
				return this.pSample_Bangups[ this.iBangupIndex - 1 ]; 
			}
			
			return null;
		}

		public void SetBangups( PhantomSample[] pBangUps )
		{
			// Stores the caller's array reference and replaces the 19-entry array made by the
			// field initializer.
			this.pSample_Bangups = pBangUps;
		}

		public void SetStingers( PhantomSample[] pStingers )
		{
			this.pSample_Stingers = pStingers;
		}
		
		public void SetBigWinSounds ( PhantomSample pBigWin )
		{
			// A null argument is ignored, and the previous big-win sample is kept.
			if ( pBigWin != null )
			{
				pSample_BigWin = pBigWin;
			}
		}
		
		protected override float GetCountupDuration (long betAmount, long totalWinAmount)
		{
			float currentCountUpDuration = 0;
			// Despite its name, this holds the win as a multiple of the bet per line; for example,
			// a win of 3000 at 20 per line gives 150.
			long iBetPerLine = totalWinAmount / this.GetBetPerLine();
			
			this.iBangupIndex = 0;
			// Picks the highest tier whose bound the multiple exceeds; 150 is above 129 but not
			// above 161, so it gets tier 9.
			if ( iBetPerLine > 10000000L )
			{
				this.iBangupIndex = 19;
			}
			else if ( iBetPerLine > 1500L )
			{
				this.iBangupIndex = 18;
			}
			else if ( iBetPerLine > 1250L )
			{
				this.iBangupIndex = 17;
			}
			else if ( iBetPerLine > 1000L )
			{
				this.iBangupIndex = 16;
			}
			else if ( iBetPerLine > 800L )
			{
				this.iBangupIndex = 15;
			}
			else if ( iBetPerLine > 520L )
			{
				this.iBangupIndex = 14;
			}
			else if ( iBetPerLine > 281L )
			{
				this.iBangupIndex = 13;
			}
			else if ( iBetPerLine > 241L )
			{
				this.iBangupIndex = 12;
			}
			else if ( iBetPerLine > 201L )
			{
				this.iBangupIndex = 11;
			}
			else if ( iBetPerLine > 161L )
			{
				this.iBangupIndex = 10;
			}
			else if ( iBetPerLine > 129L )
			{
				this.iBangupIndex = 9;
			}
			else if ( iBetPerLine > 97L )
			{
				this.iBangupIndex = 8;
			}
			else if( iBetPerLine > 65L )
			{
				this.iBangupIndex = 7;
			}
			else if ( iBetPerLine > 41L )
			{
				this.iBangupIndex = 6;
			}
			else if ( iBetPerLine > 33L )
			{
				this.iBangupIndex = 5;
			}
			else if ( iBetPerLine > 25L )
			{
				this.iBangupIndex = 4;
			}
			else if ( iBetPerLine > 17L )
			{
				this.iBangupIndex = 3;
			}
			else if ( iBetPerLine > 9L )
			{
				this.iBangupIndex = 2;
			}
			else
			{
				this.iBangupIndex = 1;
			}

			// Bets above two thirds of the total max bet move up one tier, and bets below one
			// third move down one; the 150 example becomes tier 10 for a high bet and tier 8 for a
			// low one.
			if ( betAmount > ( GetTotalMaxBet() * 0.666666667f ) )
			{
				this.iBangupIndex++;
			}
			else if ( betAmount < ( GetTotalMaxBet() * 0.333333333f ) )
			{
				this.iBangupIndex--;
			}

			// Clamps the adjusted tier back to 1..19: a top tier bumped to 20 stays 19, and tier 1
			// dropped to 0 becomes 1.
			if ( iBangupIndex <= 0 )
			{
				iBangupIndex = 1;
			}
			else if ( iBangupIndex > 19 )
			{
				iBangupIndex = 19;
			}

			// Tiers 1 and 2 count up instantly, and the duration then rises to 48000 at tier 19;
			// the 150 example gives 3730 at tier 10 and 2800 at tier 8. The default case cannot be
			// reached after the clamp.
			switch ( this.iBangupIndex ) {
                case 1:
                default:
                    currentCountUpDuration = 0.0f;
                    break;
                case 2:
                    currentCountUpDuration = 0.0f;
                    break;
                case 3:
                    currentCountUpDuration = 450.0f;
                    break;
                case 4:
                    currentCountUpDuration = 900.0f;
                    break;
                case 5:
                    currentCountUpDuration = 1200.0f;
                    break;
                case 6:
                    currentCountUpDuration = 1472.0f;
                    break;
                case 7:
                    currentCountUpDuration = 2410.0f;
                    break;
                case 8:
                    currentCountUpDuration = 2800.0f;
                    break;
                case 9:
                    currentCountUpDuration = 3529.0f;
                    break;
                case 10:
                    currentCountUpDuration = 3730.0f;
                    break;
                case 11:
                    currentCountUpDuration = 5400.0f;
                    break;
                case 12:
                    currentCountUpDuration = 6824.0f;
                    break;
                case 13:
                    currentCountUpDuration = 9818.0f;
                    break;
                case 14:
                    currentCountUpDuration = 15517.0f;
                    break;
                case 15:
                    currentCountUpDuration = 22258.0f;
                    break;
                case 16:
                    currentCountUpDuration = 28023.0f;
                    break;
                case 17:
                    currentCountUpDuration = 33988.0f;
                    break;
                case 18:
                    currentCountUpDuration = 39553.0f;
                    break;
                case 19:
                    currentCountUpDuration = 48000.0f;
                    break;
            }
			
			// Also stored in the inherited field, so the base can read the current duration.
			fCurrentCountUpDuration = currentCountUpDuration;
			
			return fCurrentCountUpDuration;
		}
		
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			
			if( iBangupIndex > 0 )
			{
				// For tiers 1-3 the bangup is cut only once it has played at least 850 ms; an
				// earlier stop leaves it running.
				if( iBangupIndex < 4 )
				{
					if( pSample_Bangups[ iBangupIndex - 1 ] != null && pSample_Bangups[ iBangupIndex - 1 ].IsPlaying() && pSample_Bangups[ iBangupIndex - 1 ].GetCurrentPosMS() >= 850.0f )
					{
						pSample_Bangups[ iBangupIndex - 1 ].Stop();
					}
				}
				else
				{
					// For tiers 4 and up a playing bangup is stopped and the stinger with the same
					// index plays, but only if the bangup was still playing.
					if( pSample_Bangups[ iBangupIndex - 1 ] != null && pSample_Bangups[ iBangupIndex - 1 ].IsPlaying() )
					{
						pSample_Bangups[ iBangupIndex - 1 ].Stop();
						
						if( pSample_Stingers[ iBangupIndex - 1 ] != null ) 
						{
							pSample_Stingers[ iBangupIndex - 1 ].Play();
						}
					}
				}
			}
			
			// Restores free-spins music volume after the countup ends.
			if ( m_bDoingFreeSpins && pSample_FreeSpinsMusic != null )
			{
				pSample_FreeSpinsMusic.SetVolume( 100 );
			}
		}

		/// <summary>
		/// The flag passed in hides the field of the same name within this method.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if ( m_bDoingFreeSpins && pSample_FreeSpinsMusic != null )
			{
				SetFreeSpinMusicVolume( 1.0f );
			}
			
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			
			// All three sound commands are queued on the timer sprite at the same timestamp. The
			// bangup fades out, the big-win sample plays, and the bangup fades back in except at
			// level 3.
			if( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				pSprite_Timer.QueueFadeOutSound( currentTime, 0.0f, GetCelebrationSample( iCurrentCelebrationLevel ), false );//Fade out Bangup
				pSprite_Timer.QueuePlaySound( currentTime, GetBigWinSampleForCelebrationLevel(), false );//play BigWin
				
				if( iCurrentCelebrationLevel != 3 )
				{
					pSprite_Timer.QueueFadeInSound( currentTime, GetBangupFadeInDurationForCelebrationLevel(), GetCelebrationSample( iCurrentCelebrationLevel ), false, 100 );//Fade in Bangup again
				}
				currentTime += 500.0f;
			}
			else
			{
				// Levels without a main-area sprite fall back to the base behaviour with free
				// spins reported as false.
				base.PlayPayingOutSound(false);
			}
		}

		protected virtual void SetFreeSpinMusicVolume( float volume )
		{
			pSample_FreeSpinsMusic.SetVolume( volume );
		}
		
		protected override void HandleMainAreaTextures()
		{
			bool bDoingAnimation = false;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// Timeline from now (t0): the panel fades and widens over 312.5 ms; at t0+462.5 the
			// text and win-meter effect start; at t0+775 the countup fades in over 250 ms.
			float scalingTime = 312.5f;

			if( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFadeFromCurrent( currentTime, 1.0f, 0.0f );
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueXScale( currentTime, 0.0f, 1.0f, scalingTime );
				bDoingAnimation = true;
				
				currentTime += scalingTime + 150;
				
				if( pSprite_BigWinText != null )
				{
					pSprite_BigWinText.QueueFade( currentTime, pSprite_BigWinText.GetFadeLevel(), 1.0f, 1.0f );
					pSprite_BigWinText.QueueScale( currentTime, 0.0f, 1.0f, scalingTime );
				}
				
				if( pSprite_WinFX != null )
				{
					pSprite_WinFX.ClearActionsQueue();
					// The effect is placed on the free-spins meter or the base-game meter,
					// depending on the current mode.
					pSprite_WinFX.SetMidPosition( m_bDoingFreeSpins ? pRect_FSWinMeterFX.Center() : pRect_BaseWinMeterFX.Center() );
					pSprite_WinFX.QueueStartAnimation( currentTime );
					pSprite_WinFX.QueueFadeFromCurrent( currentTime, 1.0f, 0.0f );
				}
				
				currentTime += scalingTime;
			}
			
			// The countup is shown only when a panel animation was queued for this level.
			if( bDoingAnimation && pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.SetMidPosition( pRects_CelebrationCountupRects[ iCurrentCelebrationLevel ].Center() );
				pSprite_CelebrationCountup.QueueFade( currentTime, 0.0f, 1.0f, 250.0f );
			}
		}
		
		protected override void StopMainAreaCelebrations()
		{			
			bool bDoingAnimation = false;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float scalingTime = 312.5f;
			
			// Requires a sample from SetBigWinSounds, because it is used here without a null
			// check.
			if (pSample_BigWin.IsPlaying())
			{
				pSample_BigWin.Stop();
			}
			
			bDoingAnimation = true;
						
			// Timeline from now (t0): the effect stops and hides at once; the text shrinks over
			// 312.5 ms and is then hidden; the countup fades out over 250 ms; the panel narrows
			// from t0+312.5 and is hidden at t0+625.
			if( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				if( pSprite_WinFX != null )
				{
					pSprite_WinFX.ClearActionsQueue();
					pSprite_WinFX.QueueStopAnimation( currentTime );
					pSprite_WinFX.SetFadeLevel( 0.0f );
				}
				
				if( pSprite_BigWinText != null )
				{
					pSprite_BigWinText.ClearActionsQueue();
					pSprite_BigWinText.QueueScale( currentTime, pSprite_BigWinText.GetScale(), 0.0f, scalingTime );
					pSprite_BigWinText.QueueFade( currentTime + scalingTime, 1.0f, 0.0f, 1.0f );
				}
				
				if( bDoingAnimation && pSprite_CelebrationCountup != null )
				{
					pSprite_CelebrationCountup.ClearActionsQueue();
					pSprite_CelebrationCountup.QueueFade( currentTime, pSprite_CelebrationCountup.GetFadeLevel(), 0.0f, 250.0f );
				}
				
				currentTime += scalingTime;
				
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueXScale( currentTime, 1.0f, 0.0f, scalingTime );
				currentTime += scalingTime;
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFade( currentTime, pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].GetFadeLevel(), 0.0f, 0.0f );
			}
		}

		public PhantomSample GetBigWinSampleForCelebrationLevel()
		{
			// Both branches return the same sample, so every level uses pSample_BigWin.
			if( iCurrentCelebrationLevel == 1 )
			{
				return pSample_BigWin;
			}
			else
			{
				return pSample_BigWin;
			}
		}

		public float GetBangupFadeInDurationForCelebrationLevel()
		{
			// Fade-in time for the bangup after the big-win sting: 13000 for levels 1-2, 39000 for
			// level 3, and 9000 for any other level. PlayPayingOutSound does not queue a fade-in
			// at level 3.
			if( iCurrentCelebrationLevel == 1 || iCurrentCelebrationLevel == 2 )
			{
				return 13000.0f;
			}
			else if( iCurrentCelebrationLevel == 3 )
			{
				return 39000;
			}
			else
			{
				return 9000.0f;
			}
		}

		public override void AddMainParticleSystem( PhantomParticleSystem pParticle, int celebrationLevel )
		{
			base.AddMainParticleSystem( pParticle, celebrationLevel );
			
			// Moves the award sprite the base created for this level to the fixed midpoint (0.5,
			// 0.485).
			pMainAreaAward_Sprite[ celebrationLevel ].SetMidPosition( 0.5f, 0.485f );
		}

		/// <summary>
		/// The panel is kept per level, but the big-win text sprite and its rect are shared, so
		/// each call replaces them for every level. Both sprites start fully faded out.
		/// </summary>
		public void AddMainAreaTileMap( PhantomTileMap pTileMap, PhantomTileMap pTileMap_BigWinText, int celebrationLevel, PhantomRect pRect_Panel, PhantomRect pRect_Text )
		{
			this.pRect_MainAreaTexture[ celebrationLevel ]	= pRect_Panel;
			this.pRect_BigWinText = pRect_Text;
					
			pSprite_MainAreaTexture[ celebrationLevel ] = new PhantomSprite( pTileMap );
			pSprite_MainAreaTexture[ celebrationLevel ].SetMidPosition( this.pRect_MainAreaTexture[ celebrationLevel ].Center() );
			pSprite_MainAreaTexture[ celebrationLevel ].SetFadeLevel( 0.0f );
			
			pSprite_BigWinText = new PhantomSprite( pTileMap_BigWinText );
			pSprite_BigWinText.SetMidPosition( pRect_BigWinText.Center() );
			pSprite_BigWinText.SetFadeLevel( 0.0f );
		}
		
		public void AddWinFXAnimTileMap( AnimatingTileMap pAnim_WinFX, PhantomRect pRect_BaseWinFX, PhantomRect pRect_FSWinFX )
		{
			pRect_BaseWinMeterFX	= pRect_BaseWinFX;
			pRect_FSWinMeterFX	= pRect_FSWinFX;
			// Starts at the base-game meter position; HandleMainAreaTextures moves it to the
			// free-spins meter when needed.
			pSprite_WinFX = new PhantomSprite( pAnim_WinFX );
			pSprite_WinFX.SetMidPosition( pRect_BaseWinMeterFX.Center()  );
			pSprite_WinFX.SetFadeLevel( 0.0f );
		}
		
		/// <summary>
		/// Same as AddMainAreaTileMap but with an animated panel and no text sprite.
		/// </summary>
		public void AddMainAreaAnimatingTileMap( AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect  )
		{			
			pRect_MainAreaTexture[ celebrationLevel ]		= pRect;
			
			pSprite_MainAreaTexture[ celebrationLevel ] = new PhantomSprite( pAnimTileMap );
			pSprite_MainAreaTexture[ celebrationLevel ].SetMidPosition( pRect_MainAreaTexture[ celebrationLevel ].Center() );
			pSprite_MainAreaTexture[ celebrationLevel ].SetFadeLevel( 0.0f ); 
		}

		public void AddMainAreaCelebrationCountup( int iCelebrationLevel, PhantomRect pRectPosition )
		{
			// celebrationLevel must be 0..8 to fit the nine-entry array.
			this.pRects_CelebrationCountupRects[ iCelebrationLevel ] = pRectPosition;
		}
		
		public override void Update()
		{
			base.Update();
			
			// These two sprites belong to this class rather than the base, so they are advanced
			// here after the base update.
			if( pSprite_WinFX != null )
			{
				pSprite_WinFX.Update();			
			}
			
			if( pSprite_BigWinText != null )
			{
				pSprite_BigWinText.Update();			
			}
		}
		
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
		
			// Drawn after the base main-area content, so the text sits over the panel.
			if( pSprite_BigWinText != null )
			{
				pSprite_BigWinText.Draw();
			}
		}
		
		public override void DrawWinMeterCelebrations()
		{
			// Drawn before the base win-meter content, so the meter's own content appears over the
			// effect.
			if( pSprite_WinFX != null )
			{
				pSprite_WinFX.Draw();			
			}
			
			base.DrawWinMeterCelebrations();
		}
	}
}
