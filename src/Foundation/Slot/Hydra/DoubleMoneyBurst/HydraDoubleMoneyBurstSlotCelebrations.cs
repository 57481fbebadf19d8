/*
 * Adds a big-win sequence to the Hydra celebrations: a banner sprite grows at a start point, then
 * slides and shrinks while a tally sprite and its text fade in and the normal win amount fades
 * out, and stopping reverses the meter swap. Setup order matters:
 * InitDoubleMoneyBurstCelebrationCoords must supply the position list before AddTallyMeter builds
 * the three big-win sprites, and those sprites must exist before Update, the draw methods or the
 * start and stop methods use them. Sounds come only from the setters, and SetBigWinSounds must
 * have supplied a sample before StartBigWinAnimation plays it. bDisplayingBigWin pairs each start
 * with one stop, and bPlayingPayoutSound pairs the payout loop's start and stop in the same way.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
	public class HydraDoubleMoneyBurstSlotCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// The count up rect for each celebration level.
		/// </summary>
		protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];

		/// <summary>
		/// The big win sprite.
		/// </summary>
		protected PhantomSprite
			pSprite_BigWin;

		/// <summary>
		/// Created in AddTallyMeter: the tally sprite runs the animating tile map, and the font
		/// sprite shows the running win text that UpdateWinAmount sets.
		/// </summary>
		protected PhantomSprite pSprite_BigWinTally,
			pSprite_BigWinTallyFont;

		/// <summary>
		/// The sounds.
		/// </summary>
		protected PhantomSample pSample_Bangup;
		protected PhantomSample pSample_Stinger;
		protected PhantomSample pSample_BigWin;
		/// <summary>
		/// New Rects
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_DoubleMoneyBurstCelebrationCoords;
		/// <summary>
		/// The index of the random bang up to play
		/// </summary>
		protected int iBangupIndex;

		protected bool bDoesBangupSyncWithFreeSpinMusic;

		protected string sEncouragementText = "Good Luck!"; // This should get some default text to display.
		/// <summary>
		/// When this is set, DrawBackGroundCelebrations writes sEncouragementText into the win
		/// amount sprite on every draw.
		/// </summary>
		protected bool bDisplayEncouragementText;

		/// <summary>
		/// Did we hit a bigwin during this spin also?
		/// </summary>
		protected bool bDisplayingBigWin;

		/// <summary>
		/// Is the payout sound playing?
		/// </summary>
		protected bool bPlayingPayoutSound;

		/// <summary>
		/// Init this instance.
		/// </summary>
		public HydraDoubleMoneyBurstSlotCelebrations( bool showingCash )
			: base( showingCash )
		{
		}
		protected override bool IsCounterLoop( int celebrationLevel )
		{
			return true; // All celebration sounds loop in this game
		}


		protected override void InitVariables()
		{
			base.InitVariables();
			for( int i = 0; i < 9; i++ )
			{
				pRects_CelebrationCountupRects[i] = new PhantomRect( 1.0f, 1.0f, 1.0f, 1.0f );
			}
		}

		protected override void InitThresholdLevels()
		{
			// Only level 1 has a usable threshold (50); levels 2 to 4 get 3e+19, which is larger
			// than long.MaxValue (about 9.22e18).
			fThresholds[1] = 50.0f;
			fThresholds[2] = 3e+19f;
			fThresholds[3] = 3e+19f;
			fThresholds[4] = 3e+19f;
		}


		/// <summary>
		/// The same injected bang-up sample is returned for every level, or null if SetBangup has
		/// not been called.
		/// </summary>
		protected override PhantomSample GetCounterLoop( int iCelebrationLevel )
		{
			if( pSample_Bangup != null )
				return pSample_Bangup;
			else return null;
		}

		/// <summary>
		/// This is also level-independent: it returns whatever SetStinger last stored, or null.
		/// </summary>
		protected override PhantomSample GetStinger( int iCelebrationLevel )
		{
			if( pSample_Stinger != null )
				return pSample_Stinger;
			else return null;
		}

		protected override float GetCounterLoopBeatTime( int celebrationLevel )
		{
			return 0f; // not used in this game
		}

		public void SetBangup( PhantomSample pBangUp )
		{
			pSample_Bangup = pBangUp;
		}
		public void SetStinger( PhantomSample pStinger )
		{
			pSample_Stinger = pStinger;
		}
		/// <summary>
		/// A null argument is ignored, so an earlier big-win sample stays in place.
		/// </summary>
		public void SetBigWinSounds( PhantomSample pBigWin )
		{
			if( pBigWin != null )
			{
				pSample_BigWin = pBigWin;
			}
		}

		public void SetDisplayEncouragementText( bool bDisplayEncouragementTextInput )
		{
			bDisplayEncouragementText = bDisplayEncouragementTextInput;
		}

		public void SetEncouragementText( string sEncouragementTextInput )
		{
			sEncouragementText = sEncouragementTextInput;
		}

		public virtual int GetPayoutLevel( long betAmount, long winAmount )
		{
			return GetPayoutThreshold( betAmount, winAmount );
		}


		protected override void HandleMainAreaCelebrations()
		{
			// During free spins the base main-area celebrations are skipped entirely.
			if( !m_bDoingFreeSpins )
			{
				base.HandleMainAreaCelebrations();
			}
		}

		protected override void HandleMainAreaTextures()
		{
			if( iCurrentCelebrationLevel == 1 )
			{

			}
		}
		/// <summary>
		/// The flag stops the base sound from being started again while it is marked as playing;
		/// StopCreditCounterLoop clears the flag so that the next call can play it again.
		/// </summary>
		protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
		{
			if( !bPlayingPayoutSound )
			{
				base.PlayPayingOutSound( m_bDoingFreeSpins );
				bPlayingPayoutSound = true;
			}

		}

		public override void StopCreditCounterLoop()
		{
			// The base loop is stopped only if this class started it, so a stop with no prior play
			// does nothing.
			if( bPlayingPayoutSound )
			{
				base.StopCreditCounterLoop();
				bPlayingPayoutSound = false;
			}
		}

		#region Big_Win_Animation

		/// <summary>
		/// Starts the big win animation swooping down the screen
		/// </summary>
		public virtual float StartBigWinAnimation()
		{
			// All steps are queued against the current time t. The banner scales from 0 to 1 over
			// 1000 ms from t. At t+2000 it moves from the start rect to the end rect and shrinks
			// to 0.182 over 1000 ms while the tally fades in and moves. At t+2500 the tally text
			// fades in and the win amount fades out. At t+3000 the banner fades out and the
			// countup fades in over 250 ms. The method returns t+3000, or just t with nothing
			// queued if a big win is already showing.
			float fAccumTime = PhantomUtil.PhantomGetTimeMS();
			if( bDisplayingBigWin )
			{
				return fAccumTime;
			}
			PhantomPoint pRectPosition = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_METER_LEFT_RECT].Center();
			PhantomPoint pFontRectPosition = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_METER_RIGHT_RECT].Center();

			PhantomPoint pStartRectPosition = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_START_RECT].Center();
			PhantomPoint pEndRectPosition = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_END_RECT].Center();
			pSample_BigWin.Play();

			pSprite_BigWin.SetScale( 0.0f );
			pSprite_BigWin.SetFadeLevel( 1.0f );
			pSprite_BigWin.SetMidPosition( pStartRectPosition );

			pSprite_BigWin.QueueScale( fAccumTime, 0.0f, 1, 1000.0f );
			fAccumTime += 2000.0f;

			pSprite_BigWinTally.QueueFade( fAccumTime, 0.0f, 1.0f, 1 );
			pSprite_BigWin.QueueMove( fAccumTime, pStartRectPosition, pEndRectPosition, 1000.0f );
			pSprite_BigWin.QueueScale( fAccumTime, 1, 0.182f, 1000.0f );
			pSprite_BigWinTally.QueueStartAnimation( fAccumTime );
			// pFontRectPosition is the right tally rect and pRectPosition is the left one, so the
			// tally slides from right to left; StopMainAreaCelebrations moves it back from left to
			// right.
			pSprite_BigWinTally.QueueMove( fAccumTime, pFontRectPosition, pRectPosition, 1000.0f );
			pSprite_BigWinTallyFont.QueueFade( fAccumTime + 500.0f, 0.0f, 1.0f, 1 );
			pSprite_WinAmount.QueueFade( fAccumTime + 500.0f, 1.0f, 0.0f, 1 );
			fAccumTime += 1000.0f;

			pSprite_BigWin.QueueFade( fAccumTime, 1.0f, 0.0f, 1 );
			if( pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				// The countup is placed at the rect for the current celebration level, so that
				// level must be within 0 to 8.
				pSprite_CelebrationCountup.SetMidPosition( pRects_CelebrationCountupRects[iCurrentCelebrationLevel].Center() );
				pSprite_CelebrationCountup.QueueFade( fAccumTime, 0.0f, 1.0f, 250.0f );
			}

			bDisplayingBigWin = true;
			return fAccumTime;
		}


		/// <summary>
		/// Stop the big win animation
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			// Returns at once unless StartBigWinAnimation has run since the last stop.
			if( !bDisplayingBigWin )
			{
				return;
			}

			float fAccumTime = PhantomUtil.PhantomGetTimeMS();
			PhantomPoint pRectPositionOrigin = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_METER_LEFT_RECT].Center();
			PhantomPoint pRectPositionDestination = pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_METER_RIGHT_RECT].Center();

			if( pSample_BigWin != null && pSample_BigWin.IsPlaying() )
				pSample_BigWin.Stop();

			// The banner is hidden at once rather than faded, and every queue is cleared before
			// the reverse steps are added, which drops whatever StartBigWinAnimation had queued.
			pSprite_BigWin.SetFadeLevel( 0.0f );
			pSprite_BigWin.ClearActionsQueue();

			pSprite_BigWinTally.ClearActionsQueue();
			pSprite_BigWinTallyFont.ClearActionsQueue();
			pSprite_WinAmount.ClearActionsQueue();

			// This reverses the start sequence. Over 500 ms the tally moves from left to right,
			// its text fades out and the win amount fades back in. At t+500 the tally animation
			// stops, and the tally fades out along with the countup.
			pSprite_BigWinTally.QueueMove( fAccumTime, pRectPositionOrigin, pRectPositionDestination, 500.0f );
			pSprite_BigWinTallyFont.QueueFade( fAccumTime, 1.0f, 0.0f, 1 );
			pSprite_WinAmount.QueueFade( fAccumTime, 0.0f, 1.0f, 1 );
			fAccumTime += 500.0f;

			pSprite_BigWinTally.QueueStopAnimation( fAccumTime );
			pSprite_BigWinTally.QueueFade( fAccumTime, 1.0f, 0.0f, 1 );
			if( pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.QueueFade( fAccumTime, 1.0f, 0f, 250.0f );
			}

			bDisplayingBigWin = false;
		}
		public bool GetDoesBangupSyncWithFreeSpinMusic()
		{
			return false;
		}

		/// <summary>
		/// Level 1 or 2 gives 13000, level 3 gives 39000, and any other level, including 0 and 4,
		/// falls through to 9000.
		/// </summary>
		public float GetBangupFadeInDurationForCelebrationLevel()
		{
			if( iCurrentCelebrationLevel == 1 || iCurrentCelebrationLevel == 2 ) // Big win or Super !
			{
				return 13000f; // Big Win audio file:  13.0 seconds
			}
			else if( iCurrentCelebrationLevel == 3 ) // MONSTER
			{
				return 39000;
			}
			else // MASSIVE
			{
				return 9000f;
			}
		}


		public int GetBigWinLastFrame()
		{
			return 0;
		}
		#endregion
		#region Big_Win_Graphical_Setup 
		/// <summary>
		/// Initializes the new graphics rects
		/// </summary>
		public virtual void InitDoubleMoneyBurstCelebrationCoords( PhantomArrayList<PhantomRect> pList_CoordInput )
		{
			// The list is stored by reference, not copied, and it must have entries up to index 5
			// (POSITION_BIG_WIN_END_RECT), because the big-win methods read positions 1 to 5 from
			// it.
			pList_DoubleMoneyBurstCelebrationCoords = pList_CoordInput;
		}


		/// <summary>
		/// Adds the tally meter for big win
		/// </summary>
		public void AddTallyMeter( PhantomTexture pTexture_BigWin, AnimatingTileMap animTileMap_BigWinTally, PhantomFont pFontTally )
		{
			// All three sprites start fully faded: the banner at the start rect, the tally at the
			// left meter rect with its animation queued to start now, and the text at the font
			// rect, limited to that rect's width.
			pSprite_BigWin = new PhantomSprite( pTexture_BigWin );
			pSprite_BigWin.SetMidPosition( pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_START_RECT].Center() );
			pSprite_BigWin.SetFadeLevel( 0.0f );
			pSprite_BigWinTally = new PhantomSprite( animTileMap_BigWinTally );
			pSprite_BigWinTally.SetMidPosition( pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_METER_LEFT_RECT].Center() );
			pSprite_BigWinTally.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
			pSprite_BigWinTally.SetFadeLevel( 0.0f );
			// The text starts empty, and UpdateWinAmount fills it with the running win value.
			pSprite_BigWinTallyFont = new PhantomSprite( string.Empty, pFontTally );
			pSprite_BigWinTallyFont.SetMidPosition( pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_FONT_RECT].Center() );
			pSprite_BigWinTallyFont.SetDrawWithinWidth( pList_DoubleMoneyBurstCelebrationCoords[HydraDoubleMoneyBurstSlotCelebrationsEnums.POSITION_BIG_WIN_TALLY_FONT_RECT].w );
			pSprite_BigWinTallyFont.SetFadeLevel( 0.0f );
		}
		#endregion
		#region Celebration_Level_Setup 
		/// <summary>
		/// Adds the main count up area and image visible for the scale test celebrations
		/// </summary>
		public void AddMainAreaTileMap( PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect )
		{
			// pRect_MainAreaTexture and pSprite_MainAreaTexture are indexed by celebration level;
			// this method and the animating variant below differ only in the sprite's source.
			pRect_MainAreaTexture[celebrationLevel] = pRect;
			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite( pTileMap );
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition( pRect_MainAreaTexture[celebrationLevel].Center() );
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel( 0.0f );
		}

		public void AddMainAreaAnimatingTileMap( AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect )
		{
			pRect_MainAreaTexture[celebrationLevel] = pRect;
			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite( pAnimTileMap );
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition( pRect_MainAreaTexture[celebrationLevel].Center() );
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel( 0.0f );
		}

		/// <summary>
		/// The main area celebration 
		/// </summary>
		public void AddMainAreaCelebrationCountup( int iCelebrationLevel, PhantomRect pRectPosition )
		{
			// Replaces the placeholder rect for that level, which StartBigWinAnimation then uses
			// to place the countup.
			pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
		}
		#endregion
		#region Draw_Celebration_Types

		public override void DrawMainAreaCelebrations()
		{
			// Only the big-win banner is drawn here; the tally sprites and the win amount are
			// drawn separately in DrawBackGroundCelebrations.
			pSprite_BigWin.Draw();
		}

		public virtual void DrawBackGroundCelebrations()
		{
			if( bDisplayEncouragementText )
			{
				pSprite_WinAmount.SetText( sEncouragementText );
			}
			// Start with the background stuff that needs to be drawn before the main area items
			if( pSprite_WinAmount != null ) pSprite_WinAmount.Draw();
			pSprite_BigWinTally.Draw();
			pSprite_BigWinTallyFont.Draw();
	
		}


		#endregion

		#region Bolt_And_Clean_Overrides

		/// <summary>
		/// Update this instance.
		/// </summary>
		public override void Update()
		{
			// The big-win sprites advance their queued fades and moves once per Update call, after
			// the base state has been updated.
			base.Update();
			pSprite_BigWinTally.Update();
			pSprite_BigWinTallyFont.Update();
			pSprite_BigWin.Update();
		}

		protected override void UpdateWinAmount()
		{
			base.UpdateWinAmount();
			// The tally text shows the accumulator's current value formatted as penny-denomination
			// credits, with the call also passing whether the bet per line is below 100 and the
			// bet per line itself.
			string sFontString = PhantomSlotUtil.GetCreditsString( m_Accumulator_winAmount.GetCurrentValue(), SlotMachineDenominations.PENNY, true, false, m_iBetPerLine < 100, m_iBetPerLine );
			if( pSprite_BigWinTallyFont != null ) pSprite_BigWinTallyFont.SetText( sFontString );
		}
		#endregion
	}
}
