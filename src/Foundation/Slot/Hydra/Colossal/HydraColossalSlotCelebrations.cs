/*
 * Runs a slot game's big-win celebration: it picks a countup length and impact sound from the win
 * size, then queues timed fades, slides, animations, sounds and reel scaling for up to three
 * celebration levels. SetupAssets must run first, because it builds the sprites that every other
 * method uses. GetCountupDuration sets iBangupIndex, which the sound methods later read to pick
 * and end the impact and its stinger. HandleMainAreaTextures queues either the staged show or,
 * after EnableFireworks(true), repeating fireworks. StopMainAreaCelebrations hides everything,
 * plays a stinger if the big-win timer was still running, and clears the fireworks flag.
 */
using System;
using UnityEngine;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
	// class HydraColossalSlotCelebrations
	public class HydraColossalSlotCelebrations : HydraSlotCelebrations
	{
		// Sounds
		protected PhantomSample		pSample_BigWin					= null;					// played when first big win is detected -- entire time the first loop is in effect
		protected PhantomSample		pSample_SuperBigWin				= null;					// played when second big win is detected -- entire time the second loop is in effect
		protected PhantomSample		pSample_MegaBigWin				= null;					// played when third big win is detected -- entire time the third loop is in effect
		protected PhantomSample		pSample_BigWinStinger			= null;					// played when first big win is ended before the counter loop completes
		protected PhantomSample		pSample_SuperBigWinStinger		= null;					// played when second big win is ended before the counter loop completes
		protected PhantomSample		pSample_MegaBigWinStinger		= null;					// played when third big win is ended before the counter loop completes
		/// <summary>
		/// Indexed by iBangupIndex - 1, so slot 0 belongs to the smallest win band and slot 15 to
		/// the largest. SetBangups may replace it with an array of another length, and
		/// GetCountupDuration clamps the index to that length.
		/// </summary>
		protected PhantomSample[]	pSample_Bangups					= new PhantomSample[16];// these are the impacts played when partial counter loops play
		/// <summary>
		/// Read with the same index as pSample_Bangups in StopCreditCounterLoop, so it needs at
		/// least as many entries as that array.
		/// </summary>
		protected PhantomSample[]	pSample_Stingers				= new PhantomSample[16];// these are the pay stingers played at the end of partial counter loops
		
		// Sprites
		protected PhantomSprite pSprite_BigWinBackground		= null;							// this is the background gradient
		protected PhantomSprite pSprite_SearchlightBaseLeft		= null;							// this is the base of the left searchlight
		protected PhantomSprite pSprite_SearchlightBeamLeft		= null;							// this is the beam from the left searchlight
		protected PhantomSprite pSprite_SearchlightBaseRight	= null;							// this is the base of the right searchlight
		protected PhantomSprite pSprite_SearchlightBeamRight	= null;							// this is the beam from the right searchlight
		protected PhantomSprite pSprite_ExclamationFX			= null;							// this is the TileMap for the big "!" effect
		protected PhantomSprite pSprite_WinMeterFX				= null;							// this is the red/orange fire FX around the winmeter if the game is using it
		protected PhantomSprite pSprite_BigWinMeter				= null;							// this is the bling drapes
		protected PhantomSprite pSprite_BigWinTitle				= null;							// this is the top text title
		protected PhantomSprite pSprite_BigWinChaseLightsLeft	= null;							// this is the blinking bulbs on the left side of the chase lights at the bottom
		protected PhantomSprite pSprite_BigWinChaseLightsRight	= null;							// this is the blinking bulbs on the right side of the chase lights at the bottom
		protected PhantomSprite pSprite_Exclamations			= null;							// this is the text showing the Big Win title (i.e. "You Won")
		/// <summary>
		/// HandleMainAreaTextures queues a dummy action on it that lasts the big-win countup.
		/// StopMainAreaCelebrations treats an unfinished queue as a win ended early. It is updated
		/// in DrawMainAreaCelebrations but never drawn.
		/// </summary>
		protected PhantomSprite pSprite_BigWinSoundTimer		= new PhantomSprite();			// this is just to time the end of the counter so we know if it finished or was cut off early
		protected PhantomSprite pSprite_FireworksParticle		= null;							// fireworks explosions
		/// <summary>
		/// Set by SetupAssets. Its scale and mid position step down at each celebration level and
		/// are eased back when celebrations stop.
		/// </summary>
		protected PhantomSprite	pControlSprite_ReelScaling		= null;							// control sprite to allow scaling reels during big wins
		
		// Containers for low quality assets
		protected HydraColossalGraphicsAssetMap assetMap_Colossal_Graphics	= null;			// this contains all of the graphics assets we can have
		protected HydraColossalSoundAssetMap	assetMap_Colossal_Sounds	= null;			// this contains all of the sound assets we can have

		// Variables
		protected int	iBangupIndex		= 0;			// this is used to determine which impact sound/stinger we will play

		// Fireworks Flag
		protected bool bFireworksEnabled = false;
		
		// Columbia Win Meter Content
		protected bool bUseWinMeterFX = false;
		
		// Big win bool
		protected bool bIsDoingBigWin = false;
		
		// Constructor
		public HydraColossalSlotCelebrations(bool showingCash) : base(showingCash)
		{
		}
		
		protected override bool IsCounterLoop(int celebrationLevel)
		{
			// Reports no celebration level as a counter loop, whatever level is passed.
			return false;
		}

		// override for new Mayan-style countups
		protected override void InitVariables()
		{
			// The base reset runs first. Fireworks are then switched off, so a new session starts
			// on the staged big-win path until EnableFireworks(true) is called.
			base.InitVariables();

			bFireworksEnabled = false;
		}
		protected override void InitThresholdLevels()
		{
			// Don't need the THRESHOLD_NONE level since we're ignoring values less than reg. win level
			// set the threshold value where a big/super big/mega big win takes place
			fThresholds[(int)E_Celebrations.THRESHOLD_BIG_WIN] = 000025f * 1f;
			// The thresholds rise 25, 100, 250 for big, super big and mega big win. The jackpot
			// threshold of 3e19 is above long.MaxValue (about 9.2e18).
			fThresholds[(int)E_Celebrations.THRESHOLD_SUPER_BIG_WIN] = 000100f * 1f;
			fThresholds[(int)E_Celebrations.THRESHOLD_MEGA_BIG_WIN] = 000250f * 1f;
			fThresholds[(int)E_Celebrations.THRESHOLD_JACKPOT] = 3e+19f;
		}

		public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
		{
			base.InitCelebrationCountupFont( pCountupFont, pRect );

			// Runs after the base has set up the font, so this 0.6 scale replaces whatever scale
			// the base gave the countup sprite.
			pSprite_CelebrationCountup.SetScale( 0.6f );
		}

		/// <summary>
		/// Returns the impact sample chosen by the most recent GetCountupDuration call. The level
		/// argument is not used, and an empty slot gives null.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// iBangupIndex is 1-based and set by GetCountupDuration. Before that method has run
			// it is 0, and there is no sample.
			if(iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			return null;
		}
		
		/// <summary>
		/// Replaces the whole impact array. Its length becomes the upper clamp for iBangupIndex in
		/// GetCountupDuration.
		/// </summary>
		public void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups = pBangUps;
		}

		/// <summary>
		/// Replaces the stinger array. StopCreditCounterLoop indexes it with the impact index, so
		/// it needs at least as many entries as the impact array.
		/// </summary>
		public void SetStingers(PhantomSample[] pStingers)
		{
			pSample_Stingers = pStingers;
		}

		/// <summary>
		/// Null arguments are skipped, so earlier samples stay. All three must be set at least once
		/// before StopMainAreaCelebrations runs, since it calls Stop on each of them.
		/// </summary>
		public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
		{
			if(pBigWin != null)								pSample_BigWin = pBigWin;
			if(pSuperBigWin != null)						pSample_SuperBigWin = pSuperBigWin;
			if(pMegaBigWin != null)							pSample_MegaBigWin = pMegaBigWin;
		}
		
		/// <summary>
		/// Same null rule as SetBigWinSounds. StopMainAreaCelebrations plays one of these when the
		/// big-win timer had not yet run out.
		/// </summary>
		public void SetBigWinStingers(PhantomSample pBigWinStinger, PhantomSample pSuperBigWinStinger, PhantomSample pMegaBigWinStinger)
		{
			if(pBigWinStinger != null)						pSample_BigWinStinger = pBigWinStinger;
			if(pSuperBigWinStinger != null)					pSample_SuperBigWinStinger = pSuperBigWinStinger;
			if(pMegaBigWinStinger != null)					pSample_MegaBigWinStinger = pMegaBigWinStinger;
		}

		// pass betAmount into here
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Picks a win band from the win divided by the bet per line, then shifts it one band
			// by the bet's share of the total max bet, clamps it, and maps it to a countup length
			// in ms. A big win on the non-fireworks path swaps that length for the level's fixed
			// one. The band is kept in iBangupIndex for the sound methods.
			float fCountupDurationMS = 0;

			// Integer division drops the remainder: a win of 95 at 10 per line gives 9, which
			// falls in the bottom band, index 1.
			long totalWinAmountAdjustedForLines = totalWinAmount / GetBetPerLine();

			// some hard coded values here because of the bet structure differences and the fact that we don't have m_iLinesPlayed
			                       iBangupIndex = 0;
			// The first threshold the per-line win strictly exceeds decides the band. A win of 50
			// passes > 41 and gives index 6, while exactly 41 gives 5.
			if     ( totalWinAmountAdjustedForLines > 10000000 ) iBangupIndex =  16;
			else if( totalWinAmountAdjustedForLines >      800 ) iBangupIndex =  15;
			else if( totalWinAmountAdjustedForLines >      520 ) iBangupIndex =  14;
			else if( totalWinAmountAdjustedForLines >      281 ) iBangupIndex =  13;
			else if( totalWinAmountAdjustedForLines >      241 ) iBangupIndex =  12;
			else if( totalWinAmountAdjustedForLines >      201 ) iBangupIndex =  11;
			else if( totalWinAmountAdjustedForLines >      161 ) iBangupIndex =  10;
			else if( totalWinAmountAdjustedForLines >      129 ) iBangupIndex =   9;
			else if( totalWinAmountAdjustedForLines >       97 ) iBangupIndex =   8;
			else if( totalWinAmountAdjustedForLines >       65 ) iBangupIndex =   7;
			else if( totalWinAmountAdjustedForLines >       41 ) iBangupIndex =   6;
			else if( totalWinAmountAdjustedForLines >       33 ) iBangupIndex =   5;
			else if( totalWinAmountAdjustedForLines >       25 ) iBangupIndex =   4;
			else if( totalWinAmountAdjustedForLines >       17 ) iBangupIndex =   3;
			else if( totalWinAmountAdjustedForLines >        9 ) iBangupIndex =   2;
			else                                    			    iBangupIndex =   1;

			// A bet above two thirds of the total max bet moves one band up, and a bet below one
			// third moves one band down. With a max bet of 300, a bet of 250 turns index 6 into 7,
			// and a bet of 50 turns it into 5.
			if		( betAmount > (GetTotalMaxBet() * (2f / 3f)) ) iBangupIndex += 1;
			else if	( betAmount < (GetTotalMaxBet() * (1f / 3f)) ) iBangupIndex -= 1;
			
			// safety
			if		( iBangupIndex <=					0 ) iBangupIndex = 1;
			else if	( iBangupIndex > pSample_Bangups.Length ) iBangupIndex = pSample_Bangups.Length;

			// After the clamp the index lies between 1 and the impact array's length. With the
			// default 16 entries, index 16 plus the high-bet step gives 17 and is pulled back to
			// 16. Index 1, and any index above 16 from a longer array, take the default 100 ms.
			switch( iBangupIndex )
			{
				// different case for the first bangup so we don't crash
				default:
				case  1: fCountupDurationMS =  100f;	break;
				case  2: fCountupDurationMS =  567f;	break;
				case  3: fCountupDurationMS =  754f;	break;
				case  4: fCountupDurationMS = 1126f;	break;
				case  5: fCountupDurationMS = 1500f;	break;
				case  6: fCountupDurationMS = 2123f;	break;
				case  7: fCountupDurationMS = 2492f;	break;
				case  8: fCountupDurationMS = 3244f;	break;
				case  9: fCountupDurationMS = 4074f;	break;
				case 10: fCountupDurationMS = 6037f;	break;
				case 11: fCountupDurationMS = 7441f;	break;
				case 12: fCountupDurationMS = 10838f;	break;
				case 13: fCountupDurationMS = 15483f;	break;
				case 14: fCountupDurationMS = 19741f;	break;
				case 15: fCountupDurationMS = 31562f;	break;
				case 16: fCountupDurationMS = 46562f;	break;
			}

			// During a big win without fireworks the band's length is replaced: level 2 counts up
			// for 24692 ms whatever the band. iBangupIndex still keeps the band for the sounds.
			if(iCurrentCelebrationLevel > 0 && !bFireworksEnabled)
			{
				fCountupDurationMS = GetBigWinCountupDuration();
			}

			// Stored in the base field as well as returned.
			fCurrentCountUpDuration = fCountupDurationMS;
			return fCurrentCountUpDuration;
		}

		/// <summary>
		/// Fixed big-win lengths in ms for levels 1 to 3. Any other level, including 0 after
		/// ResetCelebrationLevel, gives 0. HandleMainAreaTextures uses this for the sound timer,
		/// and PlayFireworkAnimations uses it for how long bursts keep coming.
		/// </summary>
		protected float GetBigWinCountupDuration()
		{
			switch(iCurrentCelebrationLevel)
			{
				case 1:	return 15261;
				case 2:	return 24692;
				case 3:	return 34128;
			}
			return 0;
		}
		
		public override void StopCreditCounterLoop()
		{
			// The base stop runs first, then the impact sound is handed over to its stinger.
			base.StopCreditCounterLoop();

			// transition from impact to stinger
			if(iBangupIndex > 0)
			{
				// The three smallest bands use no stinger. Their impact is cut only once it has
				// played 850 ms; otherwise it plays out.
				if(iBangupIndex < 4)
				{
					if(pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() >= 850f)
					{
						pSample_Bangups[iBangupIndex - 1].Stop();
					}
				}
				else if(pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
				{
					// From band 4 up, a still-playing impact is stopped and the stinger in the
					// same slot starts. An impact that has already finished gets no stinger.
					pSample_Bangups[iBangupIndex - 1].Stop();
					if(pSample_Stingers[iBangupIndex - 1] != null) pSample_Stingers[iBangupIndex - 1].Play();
				}
			}

			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				// Restores free-spins music to full volume after PlayPayingOutSound dropped it to
				// 1 for the payout.
				pSample_FreeSpinsMusic.SetVolume(100f);
			}
			
			// Fireworks last for one win. The next win uses the staged show unless
			// EnableFireworks(true) is called again.
			bFireworksEnabled = false;
		}
		
		/// <summary>
		/// The parameter, not the base field of the same name, decides whether the free-spins music
		/// is lowered.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(1f);
			}
		
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// queue up the bangups impact when we're in a big win mode
			if(GetShowCelebrations() && iCurrentCelebrationLevel > 0  && !bFireworksEnabled)
			{
				// On the staged big-win path, the band's impact sample is faded out at once and
				// the level's big-win loop is queued in its place, both at the current time.
				// Otherwise the base paying-out sound is used.
				pSprite_Timer.QueueFadeOutSound(fTime, 0, GetCelebrationSample(iCurrentCelebrationLevel), false);
				pSprite_Timer.QueuePlaySound(fTime, GetBigWinSampleForCelebrationLevel(), false);
			}
			else
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
			}
		}

		/// <summary>
		/// Draws an exclamation index from 0 to 10 (Unity's integer Range excludes the upper bound)
		/// that differs from both previous picks; -1 excludes nothing. At most two of eleven values
		/// are barred, so the loop always ends.
		/// </summary>
		protected virtual int GetNextRandomExclamation(int iPrevRandomOne, int iPrevRandomTwo)
		{
			int iRand;
			do
			{
				iRand = UnityEngine.Random.Range(0, 11);
			}
			while(iRand == iPrevRandomOne || iRand == iPrevRandomTwo);

			return iRand;
		}

		private void PlayFireworkAnimations(float fTime)
		{
			// Bursts repeat every 3250 ms from now until one lands past the level's big-win
			// length. For level 1 (15261 ms) they fall at 0, 3250, 6500, 9750, 13000 and 16250 ms,
			// six in all.
			float originalTime = fTime;

			// Clearing first drops any bursts left from an earlier call.
			pSprite_FireworksParticle.ClearActionsQueue();
			pSprite_FireworksParticle.QueueStartAnimation(fTime);
			pSprite_FireworksParticle.QueuePlaySound(fTime, assetMap_Colossal_Sounds.pSample_Fireworks);

			while(GetBigWinCountupDuration() + originalTime > fTime)
			{
				fTime += 3250;
				pSprite_FireworksParticle.QueueStartAnimation(fTime);
				pSprite_FireworksParticle.QueuePlaySound(fTime, assetMap_Colossal_Sounds.pSample_Fireworks);
			}
		}
		// columbia/video version of this method since there's a lot of small differences -- structures differ and role of big win in HydraColossal games requires us to adapt the structure for video
		protected override void HandleMainAreaTextures()
		{
			// Builds the whole big-win show as queued actions at absolute times from now, with
			// fTime as the running start of each step. With fireworks enabled only the fireworks
			// are queued, and at level 0 nothing is queued.
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// base everything off of the number of ms we have to go from start to end including a small wait on stingers
			if(iCurrentCelebrationLevel > 0 && bFireworksEnabled)
			{
				// This path sets the big-win flag but queues no sound timer and moves no reels.
				PlayFireworkAnimations(fTime);
				bIsDoingBigWin = true;
				return;
			}
			// A 400 ms slide-in, a 9375 ms stage per level and a 1000 ms wait are the units the
			// timeline below is built from.
			float kfFadeTimeUnitsMS			= 400f;
			float kfSpinDownTimeUnitsMS		= 9375f;
			float kfWaitUnitsMS				= 1000f;

			// Only slots 1 to 3 are used, one per level, so each level's exclamation differs from
			// the earlier ones. The exclamation tile map and pSamples_Exclamations need at least
			// 11 entries, since any index from 0 to 10 can come up.
			int[] randomizedExclamations = new int[10];
			randomizedExclamations[1] = UnityEngine.Random.Range(0, 11);
			randomizedExclamations[2] = GetNextRandomExclamation(randomizedExclamations[1], -1);
			randomizedExclamations[3] = GetNextRandomExclamation(randomizedExclamations[1], randomizedExclamations[2]);

			// for movement in and out
			PhantomPoint coordTitleStart		= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinTitle_Start" ).Center();
			// Each moving sprite has a start and an end rect in the coordinate loader, and every
			// slide below runs from the _Start centre to the matching _End centre.
			PhantomPoint coordTitleEnd			= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinTitle_End" ).Center();
			PhantomPoint coordMeterStart		= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinMeter_Start" ).Center();
			PhantomPoint coordMeterEnd			= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinMeter_End" ).Center();
			PhantomPoint coordCountupStart		= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinMeter_FontRect_Start" ).Center();
			PhantomPoint coordCountupEnd		= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinMeter_FontRect_End" ).Center();
			PhantomPoint coordChaseLightsLStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Left_Start" ).Center();
			PhantomPoint coordChaseLightsLEnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Left_End" ).Center();
			PhantomPoint coordChaseLightsRStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Right_Start" ).Center();
			PhantomPoint coordChaseLightsREnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Right_End" ).Center();

			PhantomPoint coordSearchlightBaseLeftStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Left_Start" ).Center();
			PhantomPoint coordSearchlightBaseLeftEnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Left_End" ).Center();
			PhantomPoint coordSearchlightBaseRightStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Right_Start" ).Center();
			PhantomPoint coordSearchlightBaseRightEnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Right_End" ).Center();
			PhantomPoint coordSearchlightBeamLeftStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Left_Start" ).Center();
			PhantomPoint coordSearchlightBeamLeftEnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Left_End" ).Center();
			PhantomPoint coordSearchlightBeamRightStart	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Right_Start" ).Center();
			PhantomPoint coordSearchlightBeamRightEnd	= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Right_End" ).Center();
			
			// use Level 1/2/3 for this array since iCurrentCelebrationLevel is at least 1
			if(iCurrentCelebrationLevel > 0)
			{
				// mark us as running for other code to check
				bIsDoingBigWin = true;
				
				// Starts the timer that StopMainAreaCelebrations checks. If celebrations stop
				// before this action ends, the level's stinger plays.
				pSprite_BigWinSoundTimer.QueueDummyAction(fTime, GetBigWinCountupDuration());

				// start the exclamation early when there's assets to overlay on the reels frames
				fTime += (900f + 0f);
				// At 900 ms the reels shrink to 0.8 and move to (0.50, 0.45) over 200 ms, starting
				// from the control sprite's current position.
				pControlSprite_ReelScaling.QueueMove(fTime, pControlSprite_ReelScaling.GetMidPosition(), new PhantomPoint(0.50f, 0.45f), (kfFadeTimeUnitsMS / 2f));
				pControlSprite_ReelScaling.QueueScale(fTime, 1.0f, 0.8f, (kfFadeTimeUnitsMS / 2f));
				
				pSprite_ExclamationFX.ClearActionsQueue();
				pSprite_ExclamationFX.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				// The effect runs through all its tiles at rate 16. The exclamation text follows
				// 562.5 ms later (9/16 of a second), at 1462.5 ms.
				pSprite_ExclamationFX.QueueTileMapAnimation( fTime, 0, pSprite_ExclamationFX.GetNumberOfTiles(), 16.0f );
				
				fTime += 9f/16f * 1000f;

				pSprite_Exclamations.ClearActionsQueue();
				pSprite_Exclamations.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				// The tile is set at once, not queued, so the sprite stays hidden until its fade
				// at 1462.5 ms.
				pSprite_Exclamations.SetCurrentTile( randomizedExclamations[1] );
				pSprite_Exclamations.QueuePlaySound( fTime, assetMap_Colossal_Sounds.pSamples_Exclamations[randomizedExclamations[1]] );
				
				fTime += (kfWaitUnitsMS + 0f);
				// After 1000 ms on screen, at 2462.5 ms, the text fades out over 437.5 ms.
				pSprite_Exclamations.QueueFade( fTime, 1f, 0f, 437.5f ); // unit

				fTime += 437.5f;

				// At 2900 ms, once the text is gone, the background, title, meter, countup and
				// chase lights appear and slide in together over 400 ms.
				pSprite_BigWinBackground.ClearActionsQueue();
				pSprite_BigWinBackground.QueueFade( fTime, 0f, 1f, 0.0f ); // unit

				pSprite_BigWinTitle.ClearActionsQueue();
				// Shows title tile 0. Levels 2 and 3 switch to tiles 1 and 2.
				pSprite_BigWinTitle.QueueTileMapAnimation( fTime, 0, 0, 16.0f );
				pSprite_BigWinTitle.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				pSprite_BigWinTitle.SetMidPosition( coordTitleStart );
				pSprite_BigWinTitle.QueueMove( fTime, coordTitleStart, coordTitleEnd, kfFadeTimeUnitsMS );
				
				pSprite_BigWinMeter.ClearActionsQueue();
				pSprite_BigWinMeter.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				// The meter and chase lights are given the asset map's tile map itself here, not
				// the clones made in SetupAssets.
				pSprite_BigWinMeter.SetAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeter );
				pSprite_BigWinMeter.SetMidPosition( coordMeterStart );
				pSprite_BigWinMeter.QueueMove( fTime, coordMeterStart, coordMeterEnd, kfFadeTimeUnitsMS );
				
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				pSprite_CelebrationCountup.SetMidPosition( coordCountupStart );
				pSprite_CelebrationCountup.QueueMove( fTime, coordCountupStart, coordCountupEnd, kfFadeTimeUnitsMS );

				pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
				pSprite_BigWinChaseLightsLeft.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				pSprite_BigWinChaseLightsLeft.SetAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_ChaseLights );
				pSprite_BigWinChaseLightsLeft.SetMidPosition( coordChaseLightsLStart );
				pSprite_BigWinChaseLightsLeft.QueueMove( fTime, coordChaseLightsLStart, coordChaseLightsLEnd, kfFadeTimeUnitsMS );
				
				pSprite_BigWinChaseLightsRight.ClearActionsQueue();
				pSprite_BigWinChaseLightsRight.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
				pSprite_BigWinChaseLightsRight.SetAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_ChaseLights );
				pSprite_BigWinChaseLightsRight.SetMidPosition( coordChaseLightsRStart );
				pSprite_BigWinChaseLightsRight.QueueMove( fTime, coordChaseLightsRStart, coordChaseLightsREnd, kfFadeTimeUnitsMS );
				
				fTime += kfFadeTimeUnitsMS;
				
				// start animation level 1
				pMainAreaAward_Sprite[1].QueueStartAnimation( fTime );
				
				// At 3300 ms the slides have ended, and the level-1 particle, meter and
				// chase-light animations start.
				pSprite_BigWinMeter.QueueStartAnimation( fTime );
				pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fTime );
				pSprite_BigWinChaseLightsRight.QueueStartAnimation( fTime );
				
				// stop animation level 1 and stop the loop
				fTime += kfSpinDownTimeUnitsMS - (kfWaitUnitsMS*2);
				// The level-1 particle stops 7375 ms later, at 10675 ms, followed by a 2000 ms
				// gap. Each stage therefore spans 9375 ms, and level 2 starts at 12675 ms.
				pMainAreaAward_Sprite[1].QueueStopAnimation( fTime );   
				
				fTime += kfWaitUnitsMS*2;

				if(iCurrentCelebrationLevel > 1)
				{
					// Level 2 takes the reels from the level-1 pose down to 0.7 and lowers them to
					// y 0.483333 over 200 ms. Each level's start pose matches the previous end
					// pose, so the reels do not jump.
					pControlSprite_ReelScaling.QueueMove(fTime, new PhantomPoint(0.50f, 0.45f), new PhantomPoint(0.50f, 0.483333f), (kfFadeTimeUnitsMS / 2f));
					pControlSprite_ReelScaling.QueueScale(fTime, 0.8f, 0.7f, (kfFadeTimeUnitsMS / 2f));

					pSprite_Exclamations.QueuePlaySound( fTime, assetMap_Colossal_Sounds.pSamples_Exclamations[randomizedExclamations[2]] );
					
					// The title slides in again with its next tile, in half the first slide time.
					pSprite_BigWinTitle.QueueTileMapAnimation( fTime, 1, 1, 16.0f );
					pSprite_BigWinTitle.QueueMove( fTime, coordTitleStart, coordTitleEnd, (kfFadeTimeUnitsMS/2f) );
					
					// The meter and both chase lights get the same playback settings and restart
					// at each new level.
					pSprite_BigWinMeter.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
					pSprite_BigWinMeter.QueueStartAnimation( fTime );
					
					pSprite_BigWinChaseLightsLeft.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
					pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fTime );
					
					pSprite_BigWinChaseLightsRight.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
					pSprite_BigWinChaseLightsRight.QueueStartAnimation( fTime );
					
					// start animation level 2
					pMainAreaAward_Sprite[2].QueueStartAnimation( fTime );
					
					// stop animation level 2
					fTime += kfSpinDownTimeUnitsMS - (kfWaitUnitsMS*2);
					// Level 2's particle stops at 20050 ms. Level 3, if reached, starts at 22050
					// ms.
					pMainAreaAward_Sprite[2].QueueStopAnimation( fTime );   
					
					fTime += kfWaitUnitsMS*2;

					if(iCurrentCelebrationLevel == 3)
					{
						// Level 3 takes the reels from 0.7 to 0.6 and lowers them to y 0.5159722.
						pControlSprite_ReelScaling.QueueMove(fTime, new PhantomPoint(0.50f, 0.483333f), new PhantomPoint(0.50f, 0.5159722f), (kfFadeTimeUnitsMS / 2f));
						pControlSprite_ReelScaling.QueueScale(fTime, 0.7f, 0.6f, (kfFadeTimeUnitsMS / 2f));

						pSprite_Exclamations.QueuePlaySound( fTime, assetMap_Colossal_Sounds.pSamples_Exclamations[randomizedExclamations[3]] );
						pSprite_BigWinMeter.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
						pSprite_BigWinMeter.QueueStartAnimation( fTime );
						
						pSprite_BigWinChaseLightsLeft.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
						pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fTime );
						
						pSprite_BigWinChaseLightsRight.GetAnimatingComposition().SetPlaybackInfo( 0, 2, 10f, true, 0f, 2, 0 );
						pSprite_BigWinChaseLightsRight.QueueStartAnimation( fTime );
						
						pSprite_BigWinTitle.QueueTileMapAnimation( fTime, 2, 2, 16.0f );
						pSprite_BigWinTitle.QueueMove( fTime, coordTitleStart, coordTitleEnd, (kfFadeTimeUnitsMS/2f) );
						
						// Searchlights appear only at level 3. They fade in at once and slide in
						// over 200 ms.
						pSprite_SearchlightBaseLeft.ClearActionsQueue();
						pSprite_SearchlightBaseLeft.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
						pSprite_SearchlightBaseLeft.QueueMove( fTime, coordSearchlightBaseLeftStart, coordSearchlightBaseLeftEnd, (kfFadeTimeUnitsMS/2f) );
						
						pSprite_SearchlightBaseRight.ClearActionsQueue();
						pSprite_SearchlightBaseRight.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
						pSprite_SearchlightBaseRight.QueueMove( fTime, coordSearchlightBaseRightStart, coordSearchlightBaseRightEnd, (kfFadeTimeUnitsMS/2f) );
						
						pSprite_SearchlightBeamLeft.ClearActionsQueue();
						pSprite_SearchlightBeamLeft.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
						pSprite_SearchlightBeamLeft.QueueMove( fTime, coordSearchlightBeamLeftStart, coordSearchlightBeamLeftEnd, (kfFadeTimeUnitsMS/2f) );
						
						pSprite_SearchlightBeamRight.ClearActionsQueue();
						pSprite_SearchlightBeamRight.QueueFade( fTime, 0f, 1f, 0.0f ); // unit
						pSprite_SearchlightBeamRight.QueueMove( fTime, coordSearchlightBeamRightStart, coordSearchlightBeamRightEnd, (kfFadeTimeUnitsMS/2f) );
						
						fTime += kfFadeTimeUnitsMS/2f;

						// From 22250 ms, ten cycles of 0-to-45-degree sweeps, each lasting 2500
						// ms, keep the beams moving for 25000 ms. The level-3 particle starts at
						// the same moment.
						RotateSearchlights( fTime, 1000f, 0f, 45f, 250, 10 );
						
						// start animation level 3
						pMainAreaAward_Sprite[3].QueueStartAnimation( fTime );
					}
				}
			}
		}

		// video version is different because of the random reel method in iteration x -- reelframes can really only be scaled and the reels must be randomized (there's currently no easier way)
		protected override void StopMainAreaCelebrations()
		{
			// Ends every part of the show at once: it clears queues, hides sprites, stops sounds,
			// plays a stinger if the big-win timer was still running, and returns the reels to the
			// reel-frame rect.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			bIsDoingBigWin = false;

			// Clearing the shared timer drops any sounds still pending on it, such as those
			// PlayPayingOutSound queues.
			pSprite_Timer.ClearActionsQueue();
			
			pSprite_ExclamationFX.ClearActionsQueue();
			pSprite_ExclamationFX.SetFadeLevel(0f);

			pSprite_Exclamations.ClearActionsQueue();
			pSprite_Exclamations.SetFadeLevel(0f);	
			
			if(bUseWinMeterFX)
			{
				// The win-meter effect sprite is touched only when SetupAssets was told to use it.
				pSprite_WinMeterFX.ClearActionsQueue();
				pSprite_WinMeterFX.SetFadeLevel(0f);
			}

			pSprite_BigWinBackground.ClearActionsQueue();
			pSprite_BigWinBackground.SetFadeLevel(0f);
			
			pSprite_BigWinTitle.ClearActionsQueue();
			pSprite_BigWinTitle.SetFadeLevel(0f);
			
			pSprite_BigWinMeter.ClearActionsQueue();
			// The meter's stop is queued at the current time right after its queue is cleared, so
			// it is the only action left.
			pSprite_BigWinMeter.QueueStopAnimation( fTime );
			pSprite_BigWinMeter.SetFadeLevel(0f);
			
			pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
			pSprite_BigWinChaseLightsLeft.SetFadeLevel(0f);
			pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fTime );

			pSprite_BigWinChaseLightsRight.ClearActionsQueue();
			pSprite_BigWinChaseLightsRight.SetFadeLevel(0f);
			pSprite_BigWinChaseLightsRight.QueueStartAnimation( fTime );

			pSprite_CelebrationCountup.ClearActionsQueue();
			pSprite_CelebrationCountup.SetFadeLevel(0f);


			pSprite_SearchlightBaseLeft.ClearActionsQueue();
			pSprite_SearchlightBaseLeft.SetFadeLevel(0f);
			
			pSprite_SearchlightBaseRight.ClearActionsQueue();
			pSprite_SearchlightBaseRight.SetFadeLevel(0f);
			
			pSprite_SearchlightBeamLeft.ClearActionsQueue();
			pSprite_SearchlightBeamLeft.SetFadeLevel(0f);			
			// A zero-length rotation to 0 degrees sets each beam back to its rest angle, replacing
			// the sweeps just cleared.
			pSprite_SearchlightBeamLeft.QueueRotation( fTime, 0, 0, 0 );
			
			pSprite_SearchlightBeamRight.ClearActionsQueue();
			pSprite_SearchlightBeamRight.SetFadeLevel(0f);			
			pSprite_SearchlightBeamRight.QueueRotation( fTime, 0, 0, 0 );
			
			// Slots 0 to 3 are all stopped, even though the show starts only 1 to 3. Empty slots
			// are skipped.
			for( int i = 0; i < 4; ++i )
			{
				if( pMainAreaAward_Sprite[ i ] != null )
				{
					pMainAreaAward_Sprite[ i ].ClearActionsQueue();
					pMainAreaAward_Sprite[ i ].QueueStopAnimation( fTime );
					pMainAreaAward_Sprite[ i ].QueueKillParticles( fTime );
				}
			}

			// All three big-win loops and the fireworks sound stop, whichever level played. These
			// must have been assigned, as must the 11 exclamation samples.
			pSample_BigWin.Stop();
			pSample_SuperBigWin.Stop();
			pSample_MegaBigWin.Stop();
			assetMap_Colossal_Sounds.pSample_Fireworks.Stop();

			for(int i = 0; i < 11; ++i)
			{
				assetMap_Colossal_Sounds.pSamples_Exclamations[i].Stop();
			}

			// play a stinger if we didn't complete the counter animation
			if( !pSprite_BigWinSoundTimer.ActionsComplete() )
			{
				// The timer is still running when the show stops before GetBigWinCountupDuration
				// has elapsed, so the level's stinger marks the early end; level 0 plays nothing.
				// The timer is queued only on the staged path of HandleMainAreaTextures.
				switch(iCurrentCelebrationLevel)
				{
					case 1:		pSample_BigWinStinger.Play();			break;
					case 2:		pSample_SuperBigWinStinger.Play();		break;
					case 3:		pSample_MegaBigWinStinger.Play();		break;
				}
			}

			pSprite_FireworksParticle.ClearActionsQueue();
			pSprite_FireworksParticle.QueueStopAnimation(fTime);
			pSprite_FireworksParticle.QueueKillParticles(fTime);

			pControlSprite_ReelScaling.ClearActionsQueue();
			// The reels ease back over 200 ms from their current scale and position to scale 1 at
			// the reel-frame centre. This also holds when the stop lands mid-slide.
			pControlSprite_ReelScaling.QueueScale(fTime, pControlSprite_ReelScaling.GetScale(), 1f, 200f);
			pControlSprite_ReelScaling.QueueMove(fTime, pControlSprite_ReelScaling.GetMidPosition(), assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "Reelframes" ).Center(), 200f);

			// Fireworks are reset here as well as in StopCreditCounterLoop, so whichever stop
			// runs, the next win starts without them.
			bFireworksEnabled = false;
		}

		/// <summary>
		/// Each cycle sweeps the left beam from start to end and back; each half takes
		/// fHalfCycleDuration and is followed by fWaitTime. The right beam mirrors it with negated
		/// angles. One cycle lasts 2 × (half cycle + wait), and a count of zero or less queues
		/// nothing.
		/// </summary>
		public virtual void RotateSearchlights(float fTime, float fHalfCycleDuration, float fStartDegrees, float fEndDegrees, float fWaitTime, int iNumberOfCycles)
		{
			int i = 0;

			for(i = 0; i < iNumberOfCycles; i++)
			{
				pSprite_SearchlightBeamLeft.QueueRotation(	fTime,  fHalfCycleDuration,  fStartDegrees, fEndDegrees );
				pSprite_SearchlightBeamRight.QueueRotation(	fTime,  fHalfCycleDuration, -fStartDegrees, -fEndDegrees );
				
				fTime += fHalfCycleDuration + fWaitTime;
				
				pSprite_SearchlightBeamLeft.QueueRotation(	fTime, fHalfCycleDuration,  fEndDegrees, fStartDegrees );
				pSprite_SearchlightBeamRight.QueueRotation(	fTime, fHalfCycleDuration, -fEndDegrees, -fStartDegrees );
				
				fTime += fHalfCycleDuration + fWaitTime;
			}
		}
		
		/// <summary>
		/// Maps levels 1, 2 and 3 to the big, super and mega loops. Any other level falls back to
		/// the big-win loop.
		/// </summary>
		public PhantomSample GetBigWinSampleForCelebrationLevel()
		{
			if(iCurrentCelebrationLevel == 1)
			{
				return pSample_BigWin;
			}
			else if(iCurrentCelebrationLevel == 2)
			{
				return pSample_SuperBigWin;
			}
			else if(iCurrentCelebrationLevel == 3)
			{
				return pSample_MegaBigWin;
			}
			
			return pSample_BigWin;
		}

		// game-specific "big win" particle effect in the middle of the reels
		public override void AddMainParticleSystem( PhantomParticleSystem pParticle, int celebrationLevel )
		{
			// After the base adds the particle system, that level's sprite is placed at mid
			// position (0.5, 0.5).
			base.AddMainParticleSystem( pParticle, celebrationLevel );
			pMainAreaAward_Sprite[celebrationLevel].SetMidPosition( 0.5f, 0.5f );
		}
		
		public void SetupAssets( HydraColossalGraphicsAssetMap pGraphicsAssetMap, HydraColossalSoundAssetMap pSoundAssetMap, PhantomSprite pControlSprite, bool bUseWinMeter )
		{
			// Must run before any draw or celebration call, because until it does, every sprite
			// but the sound timer is null.
			assetMap_Colossal_Graphics				= pGraphicsAssetMap;
			assetMap_Colossal_Sounds				= pSoundAssetMap;
			pControlSprite_ReelScaling				= pControlSprite;
			bUseWinMeterFX = bUseWinMeter;
			
			pSprite_BigWinBackground = new PhantomSprite();
			pSprite_BigWinBackground.CreateFromPhantomTexture( assetMap_Colossal_Graphics.pTexture_BigWinBackground );
			pSprite_BigWinBackground.SetFadeLevel( 0f );
			pSprite_BigWinBackground.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinBackground" ).Center() );

			pSprite_BigWinChaseLightsLeft = new PhantomSprite();
			// Each chase-light sprite is built from its own Clone of the shared tile map. The
			// right one is flipped horizontally, as are the right searchlight base and beam.
			pSprite_BigWinChaseLightsLeft.CreateFromAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_ChaseLights.Clone() );
			pSprite_BigWinChaseLightsLeft.SetFadeLevel( 0f );
			pSprite_BigWinChaseLightsLeft.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Left_Start" ).Center() );

			pSprite_BigWinChaseLightsRight = new PhantomSprite();
			pSprite_BigWinChaseLightsRight.CreateFromAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_ChaseLights.Clone() );
			pSprite_BigWinChaseLightsRight.SetFadeLevel( 0f );
			pSprite_BigWinChaseLightsRight.SetHorizontalFlip( true );
			pSprite_BigWinChaseLightsRight.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinChaseLights_Right_Start" ).Center() );

			pSprite_BigWinMeter = new PhantomSprite();
			pSprite_BigWinMeter.CreateFromAnimatingTileMap( assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeter.Clone() );
			pSprite_BigWinMeter.SetFadeLevel( 0f );
			pSprite_BigWinMeter.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinMeter_Start" ).Center() );

			pSprite_BigWinTitle = new PhantomSprite();
			pSprite_BigWinTitle.CreateFromTileMap( assetMap_Colossal_Graphics.pTileMap_BigWinTitle );
			pSprite_BigWinTitle.SetFadeLevel( 0f );
			pSprite_BigWinTitle.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "BigWinTitle_Start" ).Center() );

			pSprite_ExclamationFX = new PhantomSprite();
			pSprite_ExclamationFX.CreateFromTileMap( assetMap_Colossal_Graphics.pTileMap_ExclamationFX );
			pSprite_ExclamationFX.SetFadeLevel( 0f );
			pSprite_ExclamationFX.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "ExclamationFX" ).Center() );

			pSprite_Exclamations = new PhantomSprite();
			pSprite_Exclamations.CreateFromTileMap( assetMap_Colossal_Graphics.pTileMap_Exclamations );
			pSprite_Exclamations.SetFadeLevel( 0f );
			pSprite_Exclamations.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "Exclamations" ).Center() );

			pSprite_SearchlightBaseLeft = new PhantomSprite();
			pSprite_SearchlightBaseLeft.CreateFromPhantomTexture( assetMap_Colossal_Graphics.pTexture_SearchlightBase );
			pSprite_SearchlightBaseLeft.SetFadeLevel( 0f );
			pSprite_SearchlightBaseLeft.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Left_Start" ).Center() );

			pSprite_SearchlightBeamLeft = new PhantomSprite();
			pSprite_SearchlightBeamLeft.CreateFromPhantomTexture( assetMap_Colossal_Graphics.pTexture_SearchlightBeam );
			pSprite_SearchlightBeamLeft.SetFadeLevel( 0f );
			pSprite_SearchlightBeamLeft.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Left_Start" ).Center() );

			pSprite_SearchlightBaseRight = new PhantomSprite();
			pSprite_SearchlightBaseRight.CreateFromPhantomTexture( assetMap_Colossal_Graphics.pTexture_SearchlightBase );
			pSprite_SearchlightBaseRight.SetFadeLevel( 0f );
			pSprite_SearchlightBaseRight.SetHorizontalFlip( true );
			pSprite_SearchlightBaseRight.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SearchlightBase_Right_Start" ).Center() );

			pSprite_SearchlightBeamRight = new PhantomSprite();
			pSprite_SearchlightBeamRight.CreateFromPhantomTexture( assetMap_Colossal_Graphics.pTexture_SearchlightBeam );
			pSprite_SearchlightBeamRight.SetFadeLevel( 0f );
			pSprite_SearchlightBeamRight.SetHorizontalFlip( true );
			pSprite_SearchlightBeamRight.SetMidPosition( assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect( "SeachlightBeam_Right_Start" ).Center() );

			// Created empty. It is drawn and cleared only when bUseWinMeterFX is set.
			pSprite_WinMeterFX = new PhantomSprite();

			pSprite_FireworksParticle = new PhantomSprite();
			pSprite_FireworksParticle.CreateFromParticleSystem(assetMap_Colossal_Graphics.pParticle_Fireworks);
			// Fireworks sit at mid position (0.5, 0.5), the same point AddMainParticleSystem gives
			// the award particles.
			pSprite_FireworksParticle.SetMidPositionXY(0.5f, 0.5f);
		}
		
		// (called at the high layer to do the background sprites so we don't get darkened by the reels)
		public virtual void DrawBigWinPreReelFrameLayerObjects()
		{
			// Draws the background first, then both chase lights, updating each sprite just before
			// its draw.
			pSprite_BigWinBackground.Update();
			pSprite_BigWinBackground.Draw();

			pSprite_BigWinChaseLightsLeft.Update();
			pSprite_BigWinChaseLightsLeft.Draw();

			pSprite_BigWinChaseLightsRight.Update();
			pSprite_BigWinChaseLightsRight.Draw();
		}
		
		public override void DrawMainAreaCelebrations()
		{
			// The sound timer is updated but not drawn. It exists only to run the dummy action
			// whose completion StopMainAreaCelebrations checks.
			pSprite_BigWinSoundTimer.Update();
			
			pSprite_BigWinMeter.Update();
			pSprite_BigWinMeter.Draw();

			pSprite_BigWinTitle.Update();
			pSprite_BigWinTitle.Draw();

			pSprite_Exclamations.Update();
			pSprite_Exclamations.Draw();

			pSprite_ExclamationFX.Update();
			pSprite_ExclamationFX.Draw();

			// The base celebrations are drawn after the meter, title and exclamation sprites and
			// before the searchlights and fireworks.
			base.DrawMainAreaCelebrations();
			
			// Each beam is drawn before its base.
			pSprite_SearchlightBeamLeft.Update();
			pSprite_SearchlightBeamLeft.Draw();
			pSprite_SearchlightBaseLeft.Update();
			pSprite_SearchlightBaseLeft.Draw();
			
			pSprite_SearchlightBeamRight.Update();
			pSprite_SearchlightBeamRight.Draw();
			pSprite_SearchlightBaseRight.Update();
			pSprite_SearchlightBaseRight.Draw();

			pSprite_FireworksParticle.Update();
			pSprite_FireworksParticle.Draw();
		}
		
		public override void DrawWinMeterCelebrations()
		{
			// Drawn only when SetupAssets enabled the win-meter effect; the base win meter draws
			// either way.
			if(bUseWinMeterFX)
			{
				pSprite_WinMeterFX.Update();
				pSprite_WinMeterFX.Draw();
			}

			base.DrawWinMeterCelebrations();
		}

		// not used by this game
		protected override void HandleMainAreaParticles()
		{
		}
		
		public virtual void EnableFireworks(bool bShow)
		{
			// GetCountupDuration, PlayPayingOutSound and HandleMainAreaTextures read this to
			// choose the fireworks path. Both stop methods clear it.
			bFireworksEnabled = bShow;
		}
		
		public virtual bool CurrentlyDoingBigWin()
		{
			// True from HandleMainAreaTextures at a level above 0 until StopMainAreaCelebrations
			// runs. StopCreditCounterLoop does not clear it.
			return bIsDoingBigWin;
		}
		
		public void ResetCelebrationLevel()
		{
			// With the level at 0, GetBigWinCountupDuration returns 0, PlayPayingOutSound takes
			// the base path and HandleMainAreaTextures queues nothing.
			iCurrentCelebrationLevel = 0;
		}

	}	// class HydraColossalSlotCelebrations
} // namespace
