/*
 * Configures the win celebrations: count-up durations and bang-up sounds per win tier, looping
 * coin and gem particle showers for celebration levels 1 to 3, and a three-part big-win animation
 * made of intro, loop and outro. When free spins end with a payout level of 3 or more, the handler
 * arms the big-win fade level. The next PlayPayingOutSound call then queues the three parts back
 * to back and resets the level to zero. Update and DrawMainAreaCelebrations must run each frame
 * for the queued fades, sounds and the delayed free-spin music to play.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	using UnityEngine;
        using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitsWRFGFSlotCelebrations : HydraSlotCelebrations
	{
		private QuickHitsWRFGFAssetMap pAssetMap;
		private PhantomSample coinSplashSound;
		private PhantomSample coinAndGemSplashSound;
		private float fBigWinAECompFadeLevel;
		private PhantomSprite freeSpinMusicTimer;
		private PhantomSprite pSprite_BigWinAECompIntro = new PhantomSprite();
		private PhantomSprite pSprite_BigWinAECompLoop = new PhantomSprite();
		private PhantomSprite pSprite_BigWinAECompOutro = new PhantomSprite();
		private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
		private PhantomSprite coinSoundSprite = new PhantomSprite();
		private PhantomSprite coinGemSoundSprite = new PhantomSprite();
		private PhantomSprite bigWinParticleSprite = new PhantomSprite();
		
		public QuickHitsWRFGFSlotCelebrations(bool showingCash, HydraVelranexAssetMap assetMap_Velranex, QuickHitsWRFGFAssetMap assetMap_QuickHits) : base(showingCash)
		{
			pAssetMap = assetMap_QuickHits;
			// Each count-up duration pairs with the win threshold at the same index, and both
			// arrays hold nine entries.
			float[] thresholds_ms = new float[]{1253, 2096, 3253, 5031, 10065, 26841, 33560, 80571, 161113};
			int[] bigWinThreshold = new int[]{0, 25, 41, 97, 161, 241, 520, 1250, 10000000};//makes thresholds
			SetWinAmountsAndCountupDurations(bigWinThreshold,thresholds_ms);
			SetPlayTrailingAudioForBangups( true );
			// Boundaries for celebration levels 0 to 3.
			SetThreshold(0, 		0.0f);
			SetThreshold(1, 		10	);
			SetThreshold(2,  		20	);
			SetThreshold(3, 	30	);
			
			// The nine pay samples become the bang-up sounds in order, so the asset map must hold
			// at least nine of them.
			PhantomSample[] bangupSamples = new PhantomSample[]{assetMap_QuickHits.pSamples_Pays[0],assetMap_QuickHits.pSamples_Pays[1],assetMap_QuickHits.pSamples_Pays[2],assetMap_QuickHits.pSamples_Pays[3],assetMap_QuickHits.pSamples_Pays[4],assetMap_QuickHits.pSamples_Pays[5],assetMap_QuickHits.pSamples_Pays[6],assetMap_QuickHits.pSamples_Pays[7],assetMap_QuickHits.pSamples_Pays[8]};
			InitBaseSamples(bangupSamples, null);
			SetBangupFadeOutDuration( 500 );
			
			coinSplashSound = assetMap_QuickHits.pSample_Set3_Coins;
			coinAndGemSplashSound = assetMap_QuickHits.pSample_Set3_CoinsAndGems;

			// Levels 1 and 2 share the glow-coin system and the coin splash, while level 3 uses
			// coins and gems; each one loops with a delay of 3000.
			AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 1);
			SetMainAreaParticleSystemToLoopWithDelay(1, true, 3000, coinSplashSound);
			AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 2);
			SetMainAreaParticleSystemToLoopWithDelay(2, true, 3000, coinSplashSound);
			AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);
			SetMainAreaParticleSystemToLoopWithDelay(3, true, 3000, coinAndGemSplashSound);
			
			//BigWin - Animations
			
			pSprite_BigWinAECompIntro.CreateFromAnimatingAEComposition( assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinIn_AECompData );
			pSprite_BigWinAECompIntro.SetFadeLevel( 0.0f );
			pSprite_BigWinAECompIntro.SetMidPosition( pPoint_WorldMid );
			
			pSprite_BigWinAECompLoop.CreateFromAnimatingAEComposition( assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData );
			pSprite_BigWinAECompLoop.SetFadeLevel( 0.0f );
			pSprite_BigWinAECompLoop.SetMidPosition( pPoint_WorldMid );
			
			bigWinParticleSprite.CreateFromParticleSystem(assetMap_QuickHits.pParticle_BigWinParticle);
			bigWinParticleSprite.SetMidPositionXY(0.5f, 0.5f);
			// Layer 0 of the loop composition becomes the big-win particle sprite, so the
			// particles play as part of the loop.
			pSprite_BigWinAECompLoop.GetAEComp().ReplaceLayerWithPhantomSprite(0, bigWinParticleSprite, false);
			
			pSprite_BigWinAECompOutro.CreateFromAnimatingAEComposition( assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinOut_AECompData );
			pSprite_BigWinAECompOutro.SetFadeLevel( 0.0f );
			pSprite_BigWinAECompOutro.SetMidPosition( pPoint_WorldMid );
			
			// At zero, PlayPayingOutSound queues the big-win parts with no visible fade. Only
			// HandleFreeSpinsEnded raises it.
			fBigWinAECompFadeLevel = 0.0f;
			
	
			//Almost Free game counter sound
			freeSpinMusicTimer = new PhantomSprite();
			// No delay by default; StartFreeSpinMusic adds this value to the start time of the
			// queued music.
			FreeSpinMusicDelay = 0.0f;
			
		}
		
		public float FreeSpinMusicDelay {get;set;}
		
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			base.PlayPayingOutSound(m_bDoingFreeSpins);
			
			float startTime = PhantomUtil.PhantomGetTimeMS();
			// The big-win parts are queued only when the current level has an award sprite. For a
			// start time T, the intro runs from T to T+660, the loop from T+660 to T+1660, and the
			// outro from T+1660 until T+1660 plus its composition length.
			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				// Each part jumps to fBigWinAECompFadeLevel at its start and back to zero at its
				// end, so with the level at zero none of them shows.
				pSprite_BigWinAECompIntro.QueueFade (startTime, 0.0f, fBigWinAECompFadeLevel, 0.0f);
				pSprite_BigWinAECompIntro.QueueStartAnimation ( startTime );
				
				startTime += 660;
				pSprite_BigWinAECompIntro.QueueStopAnimation (startTime);
				pSprite_BigWinAECompIntro.QueueFade(startTime, fBigWinAECompFadeLevel, 0.0f, 0.0f);
				
				pSprite_BigWinAECompLoop.QueueFade(startTime, 0.0f, fBigWinAECompFadeLevel, 0.0f);
				pSprite_BigWinAECompLoop.QueueStartAnimation ( startTime );
				bigWinParticleSprite.QueueStartAnimation(startTime);
				
				// Big win state may continue indefinitely if user doesn't begin bonus game, we need to stop this before starting the 'Big Win outro' anim
				startTime += 1000; 
				pSprite_BigWinAECompLoop.QueueStopAnimation ( startTime );
				pSprite_BigWinAECompLoop.QueueFade(startTime, fBigWinAECompFadeLevel, 0.0f, 0.0f);
				
				pSprite_BigWinAECompOutro.QueueStartAnimation(startTime);
				pSprite_BigWinAECompOutro.QueueFade(startTime, 0.0f, fBigWinAECompFadeLevel, 0.0f);
				// The outro ends with a snap from 1 to zero, whatever the stored fade level was.
				pSprite_BigWinAECompOutro.QueueFade( startTime + pSprite_BigWinAECompOutro.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1.0f), 1f, 0.0f, 0.0f );
				pSprite_BigWinAECompOutro.QueueStopAnimation(startTime + pSprite_BigWinAECompOutro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f));
			}
			// The level is reset after queuing, so the big win shows only once per free-spins
			// ending that armed it.
			fBigWinAECompFadeLevel = 0.0f;
		}
	
		
		/// <summary>
		/// The intro is drawn last, so it lies over the loop and outro wherever they overlap.
		/// </summary>
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			pSprite_BigWinAECompLoop.Draw();
			pSprite_BigWinAECompOutro.Draw();
			pSprite_BigWinAECompIntro.Draw();
		}

		public override void StopCelebrations()
		{
			// Besides the base stop, this halts the big-win sample and clears any queued actions
			// on the two sound sprites.
			base.StopCelebrations();
			pAssetMap.pSample_BigWinSound.Stop();
			coinSoundSprite.ClearActionsQueue();
			coinGemSoundSprite.ClearActionsQueue();
		}
		
		public override void Update()
		{
			base.Update();
			coinSoundSprite.Update();
			coinGemSoundSprite.Update();
			pSprite_BigWinAECompLoop.Update();
			pSprite_BigWinAECompOutro.Update();
			pSprite_BigWinAECompIntro.Update();
			freeSpinMusicTimer.Update();
		}
		
		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			// The win amount is reset before the base handler runs, and the accumulator is updated
			// afterward so its shown value reflects both steps.
			ResetWinAmount();
			
			
			
			base.HandleFreeSpinsStarted(e);
			m_Accumulator_winAmount.Update();
		}
		
		public void SetFreeSpinOffsetEarly(long amount)
		{
			// Adds amount to the win accumulator with 0 and the current time as the other
			// arguments, then updates it so the new total shows at once.
			AddToAccumulator(amount,0.0f,PhantomUtil.PhantomGetTimeMS());
			m_Accumulator_winAmount.Update();
		}
		
		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			SlotEventFreeSpinsEnded eventFreeSpinsEnded = e as SlotEventFreeSpinsEnded;
			// The payout level comes from the total bet and the credits paid over the whole
			// free-spins round.
			int numPayup = GetPayoutThreshold(GetTotalBetAmount(), eventFreeSpinsEnded.creditsPaid);
			
			// Level 3 or above arms the big-win animation for the next PlayPayingOutSound call.
			if( numPayup >= 3 )
			{
				fBigWinAECompFadeLevel = 1.0f;
			}
		}
		
		public override void StartFreeSpinMusic()
		{
			float startTime = PhantomUtil.PhantomGetTimeMS();
			// Clearing the timer drops any earlier pending music start before a new one is queued.
			freeSpinMusicTimer.ClearActionsQueue();
			

			// The music is restarted only when it exists and is not already playing when checked
			// with argument 0. It is then stopped and given sample type 1 before being queued.
			if( pSample_FreeSpinsMusic != null && !pSample_FreeSpinsMusic.IsPlaying(0))
			{
				pSample_FreeSpinsMusic.Stop();
				pSample_FreeSpinsMusic.SetSampleType( 1 );
				
				freeSpinMusicTimer.QueuePlaySound(startTime + FreeSpinMusicDelay, pSample_FreeSpinsMusic, true);
				// The counter sample fades in at the same delayed time, and its volume is zeroed
				// now so that it starts silent.
				if (pSample_FreeSpinsCounter != null)
				{
					freeSpinMusicTimer.QueueFadeInSound( startTime + FreeSpinMusicDelay, FreeSpinMusicFadeInDuration, pSample_FreeSpinsCounter, true, 0 );
					pSample_FreeSpinsCounter.SetVolume( 0.0f );
				}
				
			}
		}
		
		public override void StopFreeSpinMusic( float fadeOutDuration )
		{
		
			// Adds nothing to the base behavior.
			base.StopFreeSpinMusic( fadeOutDuration );
		}
	}
}
