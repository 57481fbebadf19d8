namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByFour
{
using UnityEngine;
using Fabric.Core.Graphics;
using Fabric.Core.Math;
using Fabric.Core.Graphics.Text;
using RENNOTIA.Foundation.Slot.UI;
using RENNOTIA.Foundation.Slot.Hydra.GPlus;

//
//This class is the celebrations class for the game.
//

public class HydraGPlusFiveByFourSlotCelebrations : HydraGPlusSlotCelebrations
{

	#region Protected Variables

	//	SOUNDS
	protected PhantomSample pSample_BigWin;
	/// <summary>
	/// Stored as given; SetBigWinSounds never clears a sound that is already set, because it
	/// ignores null arguments.
	/// </summary>
	protected PhantomSample pSample_SuperBigWin;
	protected PhantomSample pSample_MegaBigWin;
	protected PhantomSample pSample_Bells;
	
	/// <summary>
	/// Indexed by iBangupIndex - 1, so bangup sounds 1 to 19 sit at slots 0 to 18. SetBangups and
	/// SetStingers replace these arrays, so a shorter array would make the higher indexes throw.
	/// </summary>
	protected PhantomSample[] pSample_Bangups = new PhantomSample[19];
	protected PhantomSample[] pSample_Stingers = new PhantomSample[19];
	
	//	BANGUP INFO
	protected int iBangupIndex = 0;
	
	//	ANIMATION INFO
	protected bool bUseFullAnimations = false;
	
	//	COUNTUP INFO
	protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[ 9 ];

	#endregion


	#region Constructor

	public HydraGPlusFiveByFourSlotCelebrations( bool showingCash ) : base( showingCash ) {}

	#endregion


	#region Public (Overridden) Methods

	/// <summary>
	/// Always false, so this class never treats any celebration level as a looping credit counter.
	/// </summary>
	protected override bool IsCounterLoop( int celebrationLevel )
	{ return false; }

	//	We want to use new font scales, positions, etc, because of graphic changes
	protected override void InitVariables()
	{
		base.InitVariables();
		
		//	Start the countup rects with placeholders; the real positions are set
		//	through AddMainAreaCelebrationCountup.
		for(int i = 0; i < 9 ; i++)
		{
			// Every slot gets a non-null rect, so Center() in HandleMainAreaTextures does not
			// throw for a level that never received a real position.
			pRects_CelebrationCountupRects[i] = new PhantomRect(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
	
	protected override void InitThresholdLevels()
	{
		fThresholds[CELEBRATION_LEVEL_BIG_WIN] = 25.0f;
		fThresholds[CELEBRATION_LEVEL_SUPER_BIG_WIN] = 100.0f;
		fThresholds[CELEBRATION_LEVEL_MEGA_BIG_WIN] = 250.0f;
		// This sits above any real ratio and acts as a cap for the level after mega big win.
		fThresholds[4] = 1000000.0f;
	}

	//	Apply a scale factor to the big win countup numbers so that they're visible
	//	on the ValueJack and provide the desired visual aesthetics.
	public override void InitCelebrationCountupFont( PhantomFont pCountupFont, PhantomRect pRect )
	{
		base.InitCelebrationCountupFont( pCountupFont, pRect );
		pSprite_CelebrationCountup.SetScale( 0.85f );
	}
	
	
	protected override PhantomSample GetCelebrationSample( int iCelebrationLevel )
	{
		// iBangupIndex is set in GetCountupDuration. If that has not run yet, it is still 0 and
		// this reads index -1, which throws.
		if (pSample_Bangups[iBangupIndex-1] != null)
		{
			return pSample_Bangups[iBangupIndex-1];
		}
		return null;
	}
	
	public void SetBangups( PhantomSample[] pBangUps )
	{
		pSample_Bangups = pBangUps;
	}
	
	public void SetStingers( PhantomSample[] pStingers )
	{
		pSample_Stingers = pStingers;
	}
	
	public void SetBigWinSounds( PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin )
	{
		if (pBigWin != null)
		{
			pSample_BigWin = pBigWin;
		}
		
		if (pSuperBigWin != null)
		{
			pSample_SuperBigWin = pSuperBigWin;
		}
		
		if (pMegaBigWin != null)
		{
			pSample_MegaBigWin = pMegaBigWin;
		}
	}
	
	//	This variable is for celebration Countup 
	protected override float GetCountupDuration( long betAmount, long totalWinAmount )
	{	//	Countup time matched sound time
		float countUpDuration = 0;
		
		//	Sound time is dependent on both the bet amount and the win amount,
		//	and the countup time matches the sound time.
		
		//	The index'd multipliers in the if/else-if block below correspond to the winToBet dropdown in the "BigWinCountUpScale" spreadsheet.
		long winToBetRatio = totalWinAmount / GetBetPerLine();
		iBangupIndex = 0;
		
		// The checks go from highest to lowest, and each bound is exclusive. A ratio of exactly 25
		// falls to index 3, not 4.
		if (winToBetRatio > 10000000L)
		{
			iBangupIndex = 19;
		}
		else if  (winToBetRatio > 1500L)
		{
			iBangupIndex = 18;
		}
		else if  (winToBetRatio > 1250L)
		{
			iBangupIndex = 17;
		}
		else if  (winToBetRatio > 1000L)
		{
			iBangupIndex = 16;
		}
		else if  (winToBetRatio > 800L)
		{
			iBangupIndex = 15;
		}
		else if  (winToBetRatio > 520L)
		{
			iBangupIndex = 14;
		}
		else if  (winToBetRatio > 281L)
		{
			iBangupIndex = 13;
		}
		else if  (winToBetRatio > 241L)
		{
			iBangupIndex = 12;
		}
		else if  (winToBetRatio > 201L)
		{
			iBangupIndex = 11;
		}
		else if  (winToBetRatio > 161L)
		{
			iBangupIndex = 10;
		}
		else if  (winToBetRatio > 129L)
		{
			iBangupIndex = 9;
		}
		else if  (winToBetRatio > 97L)
		{
			iBangupIndex = 8;
		}
		else if  (winToBetRatio > 65L)
		{
			iBangupIndex = 7;
		}
		else if  (winToBetRatio > 41L)
		{
			iBangupIndex = 6;
		}
		else if  (winToBetRatio > 33L)
		{
			iBangupIndex = 5;
		}
		else if  (winToBetRatio > 25L)
		{
			iBangupIndex = 4;
		}
		else if  (winToBetRatio > 17L)
		{
			iBangupIndex = 3;
		}
		else if  (winToBetRatio > 9L)
		{
			iBangupIndex = 2;
		}
		else
		{
			iBangupIndex = 1;
		}
		
		// A bet above two thirds of the total max bet moves one step up, and a bet below one third
		// moves one step down. For example, index 4 at a small bet becomes 3, so the countup is
		// 450 ms instead of 900 ms.
		if (betAmount > GetTotalMaxBet() * (2.0f/3.0f))
		{
			 // Boost
			 iBangupIndex++;
		}
		else if (betAmount < GetTotalMaxBet() * (1.0f/3.0f))
		{
			// Ease.
			iBangupIndex--;
		}
		
		// The clamp keeps the boosted or eased index within 1 to 19, which matches the bounds of
		// the sample arrays.
		if (iBangupIndex <= 0)
			iBangupIndex = 1;
		if (iBangupIndex > 19)
			iBangupIndex = 19;
	
		 // FYI, these times should be dependent upon their respective sample bank lengths.
		switch (iBangupIndex)
		{
			// Values outside 1 to 19 cannot reach this after the clamp. Indexes 1 and 2 skip the
			// countup entirely (0 ms).
			default:
			case 1:
				countUpDuration = 0f;
				break;
			case 2:
				countUpDuration = 0f;
				break;
			case 3:
				countUpDuration = 450f;
				break;
			case 4:
				countUpDuration = 900f;
				break;
			case 5:
				countUpDuration = 1200f;
				break;
			case 6:
				countUpDuration = 1472f;
				break;
			case 7:
				countUpDuration = 2410f;
				break;
			case 8:
				countUpDuration = 2800f;
				break;
			case 9:
				countUpDuration = 3529f;
				break;
			case 10:
				countUpDuration = 3730f;
				break;
			
			case 11:
				countUpDuration = 5400f;
				break;
			case 12:
				countUpDuration = 6824f;
				break;
			case 13:
				countUpDuration = 9818f;
				break;
			case 14:
				countUpDuration = 15517f;
				break;
			case 15:
				countUpDuration = 22258f;
				break;
			case 16:
				countUpDuration = 28023f;
				break;
			case 17:
				countUpDuration = 33988f;
				break;
			case 18:
				countUpDuration = 39553f;
				break;
			case 19:
				countUpDuration = 48000f; // super high denoms
				break;
			
		}
		
		//	Track the duration in this class in addition to our base class so that we can later in the frame compare
		//	with it to know when it's elapsed
		fCurrentCountUpDuration = countUpDuration;

		// The value is in milliseconds and comes from the same source as fCurrentCountUpDuration,
		// so the two never disagree.
		return fCurrentCountUpDuration;
	}
	
	public override void StopCreditCounterLoop()
	{
		base.StopCreditCounterLoop();
		
		// Stays at 0 until GetCountupDuration has run, and in that case no bangup is touched.
		if (iBangupIndex > 0)
		{
			// 1-3
			if ( iBangupIndex < 4)
			{
				// For small wins (indexes 1 to 3), the bangup stops only after it has played at
				// least 850 ms. A shorter clip is left to finish on its own, and no stinger
				// follows.
				if (pSample_Bangups[iBangupIndex-1] != null && pSample_Bangups[iBangupIndex-1].IsPlaying() && pSample_Bangups[iBangupIndex-1].GetCurrentPosMS() >= 850.0f)
				{
					pSample_Bangups[iBangupIndex-1].Stop();
				}
			}
			// ALL OTHER WINS, 4 - 19
			else 
			{
				if (pSample_Bangups[iBangupIndex-1] != null && pSample_Bangups[iBangupIndex-1].IsPlaying())
				{
					// The stinger plays only if its bangup was still playing when stopped, so a
					// bangup that already finished gets no stinger.
					pSample_Bangups[iBangupIndex-1].Stop();
					
					if (pSample_Stingers[iBangupIndex-1] != null)
						pSample_Stingers[iBangupIndex-1].Play();
				}			
			}
		}
		
		if (m_bDoingFreeSpins)
		{
			// Undoes the duck to 1.0 made in PlayPayingOutSound.
			pSample_FreeSpinsMusic.SetVolume( 100.0f );  // restore
		}
		
	}
	
	protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
	{
		if (m_bDoingFreeSpins)
		{
			// Ducked rather than stopped, so StopCreditCounterLoop can bring it back to 100.
			pSample_FreeSpinsMusic.SetVolume(1.0f);  // Duck out free spin music (it will be started by the Stinger)
		}
			
		float fEventTimeMS = PhantomUtil.PhantomGetTimeMS();
		
		if ( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
		{
			// Stop the Initial sound IMMEDIATELY! (in order to start the Bangup)
			pSprite_Timer.QueueFadeOutSound( fEventTimeMS, 0.0f, GetCelebrationSample( iCurrentCelebrationLevel ), false );

			// Start the BigWin/SuperBigWin/MegaBigWin sound
			pSprite_Timer.QueuePlaySound( fEventTimeMS, GetBigWinSampleForCelebrationLevel(), false );

			// Start the Bangup sound
			if (iCurrentCelebrationLevel != CELEBRATION_LEVEL_MEGA_BIG_WIN)
				pSprite_Timer.QueueFadeInSound( fEventTimeMS, GetBangupFadeInDurationForCelebrationLevel(), GetCelebrationSample( iCurrentCelebrationLevel ), false, 100 ); // Fade in music clip
			
			// This offset is not read after this point.
			fEventTimeMS += 500.0f;
		}
		else
		{	//	If we DON'T HAVE a big texture on screen, no BANGUP was either available or
			//	utilized, so the base class paying out sound is played instead.
			base.PlayPayingOutSound( false );
		}
		
	}
	
	#endregion

	protected override void HandleMainAreaTextures()
	{
		bool bHasTexture = false;
		
		float fEventTimeMS = PhantomUtil.PhantomGetTimeMS();
		
		if (bUseFullAnimations)
		{
			if ( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				// Fade in the countup PhantomSprite
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFade( fEventTimeMS, pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].GetFadeLevel(), 1.0f, 0.0f );
								
				if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_BIG_WIN)
				{
					// Run the BigWin animation
					pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueTileMapAnimation( fEventTimeMS, 0, 29, 16.0f );
				}
				else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_SUPER_BIG_WIN)
				{
					// Run the SuperBigWin TSS animation
					pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueTileMapAnimation( fEventTimeMS, 0, 29, 16.0f );
				}
				else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_MEGA_BIG_WIN)
				{
					// Run the MegaBigWin TSS animation
					pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueStartAnimation(fEventTimeMS);
				}

                
				bHasTexture = true;
			}
			
			// The countup is shown only when a main texture exists for the level, so a level
			// without art shows no number.
			if ( bHasTexture && pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.SetMidPosition( pRects_CelebrationCountupRects[ iCurrentCelebrationLevel ].Center() );
				
				// Fade in the countup PhantomSprite
				pSprite_CelebrationCountup.QueueFade( fEventTimeMS, 0.0f, 1.0f, 250.0f );
			}
		}
		else
		{
			if ( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].ClearActionsQueue();
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].SetMidPosition( pRect_MainAreaTexture[ iCurrentCelebrationLevel ].Center() );
				
				// Fade in the main big win PhantomSprite
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFade( fEventTimeMS, 0.0f, 1.0f, 250.0f );
				
				bHasTexture = true;
			}
			
			if ( bHasTexture && pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.SetMidPosition( pRects_CelebrationCountupRects[ iCurrentCelebrationLevel ].Center() );
				
				// Fade in the countup PhantomSprite
				pSprite_CelebrationCountup.QueueFade( fEventTimeMS, 0.0f, 1.0f, 250.0f );
			}
		}
	}
	
	protected override void StopMainAreaCelebrations()
	{
		bool bHasTexture = false;
		
		float fEventTimeMS = PhantomUtil.PhantomGetTimeMS();
		
		// Stop CelebrateBigWins sounds
		if( pSample_BigWin.IsPlaying() )
		{	
			pSample_BigWin.Stop();
		}
		else if( pSample_SuperBigWin.IsPlaying() )
		{	
			pSample_SuperBigWin.Stop();
		}
		else if( pSample_MegaBigWin.IsPlaying() )
		{	
			pSample_MegaBigWin.Stop();
		}
		
		if (bUseFullAnimations)
		{
			if ( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].ClearActionsQueue();
				
				if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_BIG_WIN)
				{
					// Run the BigWin animation
					pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueTileMapAnimation( fEventTimeMS, 29, 32, 16.0f );
					// This delays the fade until the outro ends: 3 frames at 16 fps is 187.5 ms.
					// The other levels use 4 frames (250 ms) and 6 frames (375 ms).
					fEventTimeMS += (1000.0f / 16.0f) * 3;
				}
				else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_SUPER_BIG_WIN)
				{
					// Run the SuperBigWin TSS animation
					pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueTileMapAnimation( fEventTimeMS, 29, 33, 16.0f );
					fEventTimeMS += (1000.0f / 16.0f) * 4;
				}
				else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_MEGA_BIG_WIN)
				{
					// Run the MegaBigWin TSS animation
					pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueTileMapAnimation( fEventTimeMS, pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].GetCurrentTile(), 58, 16.0f );
					fEventTimeMS += (1000.0f / 16.0f) * 6;
				}
				
				// Fade out the lost winning big win PhantomSprite
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFade( fEventTimeMS, pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].GetFadeLevel(), 0.0f, 0.0f );
				
				bHasTexture = true;
			}
			
			if ( bHasTexture && pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				
				// Fade out the lost winning countup PhantomSprite
				pSprite_CelebrationCountup.QueueFade( fEventTimeMS, 1.0f, 0.0f, 250.0f );
			}
		}
		else
		{
			// When full animations are off, the texture fade-out is left to the base class, and
			// the sounds above are still stopped.
			base.StopMainAreaCelebrations();
		}
	}
	
	public void SetBigWinsUseAnimations( bool bShouldUseAnims )
	{
		bUseFullAnimations = bShouldUseAnims;
	}
	
	public bool GetDoesBangupSyncWithFreeSpinMusic()
	{
		return false;
	}
	
	public PhantomSample GetBigWinSampleForCelebrationLevel()
	{
		if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_BIG_WIN)
		{
			return pSample_BigWin;
		}
		else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_SUPER_BIG_WIN)
		{
			return pSample_SuperBigWin;
		}
		else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_MEGA_BIG_WIN)
		{
			return pSample_MegaBigWin;
		}
		// Levels other than the three named big-win levels fall back to the big win sound.
		return pSample_BigWin;
	}
	
	public float GetBangupFadeInDurationForCelebrationLevel()
	{
		if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_BIG_WIN || iCurrentCelebrationLevel == CELEBRATION_LEVEL_SUPER_BIG_WIN)
		{
			// Values are in milliseconds. Mega big win returns 39000, although PlayPayingOutSound
			// never uses it for mega.
			return 13000f;
		}
		else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_MEGA_BIG_WIN)
		{
			return 39000f;
		}
		return 9000f;
	}
	
	public int GetBigWinLastFrame()
	{
		if (bUseFullAnimations)
		{
			if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_BIG_WIN || iCurrentCelebrationLevel == CELEBRATION_LEVEL_SUPER_BIG_WIN)
			{
				return 29;
			}
			else if (iCurrentCelebrationLevel == CELEBRATION_LEVEL_MEGA_BIG_WIN)
			{
				return 52;
			}
		}
		else
		{
			// Returns 0 whenever full animations are off, and also for any level other than the
			// three big-win levels.
			return 0;
		}
		return 0;
	}
	
	public override void AddMainParticleSystem( PhantomParticleSystem pParticle, int celebrationLevel )
	{
		base.AddMainParticleSystem( pParticle, celebrationLevel );
		
		// 0.5 and 0.485 look like fractions of the screen, centering horizontally and placing
		// slightly above middle, whatever the position set by the base.
		pMainAreaAward_Sprite[ celebrationLevel ].SetMidPosition(0.5f, 0.485f);
	}
	
	public void AddMainAreaTileMap( PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect )
	{
		pRect_MainAreaTexture[ celebrationLevel ] = pRect;
		pSprite_MainAreaTexture[ celebrationLevel ] = new PhantomSprite( pTileMap );
		pSprite_MainAreaTexture[ celebrationLevel ].SetMidPosition( pRect_MainAreaTexture[ celebrationLevel ].Center() );
		// Starts invisible, so the texture shows only through the fade-in in
		// HandleMainAreaTextures.
		pSprite_MainAreaTexture[ celebrationLevel ].SetFadeLevel( 0.0f );
	}
	
	public void AddMainAreaAnimatingTileMap( AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect )
	{
		pRect_MainAreaTexture[ celebrationLevel ] = pRect;
		pSprite_MainAreaTexture[ celebrationLevel ] = new PhantomSprite( pAnimTileMap );
		pSprite_MainAreaTexture[ celebrationLevel ].SetMidPosition( pRect_MainAreaTexture[ celebrationLevel ].Center() );
		pSprite_MainAreaTexture[ celebrationLevel ].SetFadeLevel( 0.0f );
	}
	
	public void AddMainAreaCelebrationCountup( int iCelebrationLevel, PhantomRect pRectPosition )
	{
		// Overwrites the placeholder set in InitVariables. The level must be in 0 to 8.
		pRects_CelebrationCountupRects[ iCelebrationLevel ] = pRectPosition;
	}
}//End of HydraGPlusFiveByFourSlotCelebrations class
}
