/*
 * Plays the big-win celebration extras on top of the base celebration flow: a main-area animation
 * for each celebration level, a particle start that can be pushed later by a delay, and a big-win
 * sample. The base class's iCurrentCelebrationLevel picks which slot of each per-level array is
 * used. HandleMainAreaCelebrations sets fParticleDelayCopy for the length of the base call, so
 * HandleMainAreaParticles can add it to its start times. Update must run every frame to move the
 * queued fades, animations and sounds forward.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
	using Unity.IL2CPP.CompilerServices;
	
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] [Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class SuperRedPhoenixCelebrations : HydraSlotCelebrations
	{
		protected CoordLoader cl_SRoR;
		/// <summary>
		/// Indexed by celebration level, so AddMainAreaAnimatingTileMap only takes levels 0 to 9; a
		/// null slot means that level has no main-area animation and is skipped.
		/// </summary>
		protected PhantomSprite[] pSprite_MainAreaAnim = new PhantomSprite[10];

		/// <summary>
		/// Delay in milliseconds set once in the constructor and added to the particle start time.
		/// </summary>
		private float fParticleDelay;
		/// <summary>
		/// Holds fParticleDelay only while HandleMainAreaCelebrations runs and is 0 the rest of the
		/// time.
		/// </summary>
		private float fParticleDelayCopy;
		/// <summary>
		/// Never drawn; it only holds the queued loop sound so the sound can start at the delayed
		/// time.
		/// </summary>
		private PhantomSprite pSprite_LoopingParticleSound;
		private PhantomSample pSample_SRP_BigWin_NoWingFlap;

		public SuperRedPhoenixCelebrations(bool bShowAsCash, float _fParticleDelay)
			: base(bShowAsCash)
		{
			fParticleDelay = _fParticleDelay;
			pSprite_LoopingParticleSound = new PhantomSprite();
		}

		public void SetBigWinSound(PhantomSample pSample)
		{
			pSample_SRP_BigWin_NoWingFlap = pSample;
		}

		public void AddMainAreaAnimatingTileMap(AnimatingAEComposition pAnim, PhantomPoint pPoint_MidPos, int iCelebLevel)
		{
			pSprite_MainAreaAnim[iCelebLevel] = new PhantomSprite();
			pSprite_MainAreaAnim[iCelebLevel].CreateFromAnimatingAEComposition(pAnim);
			pSprite_MainAreaAnim[iCelebLevel].SetMidPosition(pPoint_MidPos);
			// Starts fully faded out, so nothing shows until TurnOnMainAreaAnims fades it in.
			pSprite_MainAreaAnim[iCelebLevel].SetFadeLevel(0.0f);
		}
		
		protected void HandleMainAreaAnims()
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
			{
				TurnOnMainAreaAnims(fCurTime);
			}
		}
		
		protected void TurnOnMainAreaAnims(float fTime)
		{
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(), 1.0f, 0.0f);
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
		}
		
		protected void StopMainAreaAnims()
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
			{
				// Drops any pending fade-in or start so it cannot run after the fade-out queued
				// next.
				pSprite_MainAreaAnim[iCurrentCelebrationLevel].ClearActionsQueue();			
				TurnOffMainAreaAnims(fCurTime);
			}
		}
		
		protected void TurnOffMainAreaAnims(float fTime)
		{
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(), 0.0f, 0.0f);
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStopAnimation(fTime);		
		}
		
		protected override void StopMainAreaCelebrations()
		{
			// Clears a loop sound that is still waiting on the particle delay, so it does not
			// start after the celebration has stopped.
			pSprite_LoopingParticleSound.ClearActionsQueue();
			
			base.StopMainAreaCelebrations();
			
			StopMainAreaAnims();
		}

		protected override void HandleMainAreaCelebrations()
		{
			// Only the particle loop is delayed, not the whole animation, so the delay is copied into a separate variable
			// for the duration of the base call.
			fParticleDelayCopy = fParticleDelay;
			
			base.HandleMainAreaCelebrations();
			
			HandleMainAreaAnims();
			
			// Reset so that any later HandleMainAreaParticles call made outside this method starts
			// with no delay.
			fParticleDelayCopy = 0.0f;
		}

		public override void Update()
		{
			base.Update();
			
			pSprite_LoopingParticleSound.Update();
			
			int i;
			
			// Updates every level, not just the current one, so a fade-out started on an earlier
			// level keeps running.
			for (i = 0; i < 10; i++)
			{
				if (pSprite_MainAreaAnim[i] != null)
				{
					pSprite_MainAreaAnim[i].Update();
				}
			}
		}
		
		protected void DrawMainAreaAnims()
		{
			int i;
			
			for (i = 0; i < 10; i++)
			{
				if (pSprite_MainAreaAnim[i] != null)
				{
					pSprite_MainAreaAnim[i].Draw();
				}
			}
		}

		protected override void DrawMainAreaParticleSystems()
		{
			// The main-area animations are drawn before the base particle systems.
			DrawMainAreaAnims();
			
			base.DrawMainAreaParticleSystems();
		}

		public int GetCurrentCelebrationLevel(long betAmount, long creditsWon)
		{
			return GetPayoutThreshold(betAmount, creditsWon);
		}
		
		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, 
		                                          bool bDoingFreeSpins, bool bPaidForSpin)
		{
			base.HandleSlotPaidOut(gameType, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin);

			// Level 0 gets no big-win sample. SetBigWinSound must be called before any payout
			// reaches level 1.
			if(iCurrentCelebrationLevel >= 1)
			{
				pSample_SRP_BigWin_NoWingFlap.Play();
			}
		}

		protected override void HandleMainAreaParticles()
		{
			// For example, at 5000 ms with a 750 ms delay, the award animation, loop sound and
			// exclamation are all queued for 5750 ms.
			float fCurTime = PhantomUtil.PhantomGetTimeMS() + fParticleDelayCopy;

			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurTime);
			
				if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
				{
					// Queues a placeholder action on the loop controller that starts at the
					// delayed time and lasts this level's particle-system delay.
					pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueDummyAction(fCurTime, fParticleSystemDelayDuration[iCurrentCelebrationLevel]);
				
					if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
					{
						pSprite_LoopingParticleSound.QueuePlaySound(fCurTime, pSample_ParticleLoopSamples[iCurrentCelebrationLevel]);
					}
				}
			
				// Set whenever the award sprite exists, even when the level has no loop controller
				// or loop sample.
				bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
			}
			
			if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
			{
				pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurTime);
			}
		}
	}
}
