/*
 * Adds a big-win layer to the slot's win celebrations. Three cord compositions, three firework
 * particle effects, an explosion effect and an awarded composition are nested into one sprite.
 * That sprite is shown when the current celebration level has a main-area award sprite, and faded
 * out when win-meter celebrations stop. AddBigWinAssetsForZhenChan and AddBigWinSamples must run
 * before HandleMainAreaParticles or StopWinMeterCelebrations, because those methods use the
 * sprites and the sample that the setup methods create. HandleMainAreaParticles sets
 * _bIsBigWinTriggered, PlayPayingOutSound reads it to tie the celebration sample to the big-win
 * sample's length, and StopWinMeterCelebrations clears it. When InstaSpins is on, no fades or
 * animations are queued, but the big-win sample still plays.
 */
using Unity.IL2CPP.CompilerServices;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public class ZhenChanCelebrations : HydraSlotCelebrations {
		/// <summary>
		/// FLOAT1 is the target of every fade-in queued here and FLOAT0 the target of every
		/// fade-out; FLOAT0 is also passed to the factory that builds the awarded sprite.
		/// </summary>
		private float FLOAT0 = 0.0f;
		private float FLOAT1 = 1.0f;
		/// <summary>
		/// Placement point handed to the factory for the awarded sprite.
		/// </summary>
		private PhantomPoint CENTER = new PhantomPoint(0.5f, 0.5f);
		private PhantomSample _sample_BigWin;
		/// <summary>
		/// Entry i wraps cord composition i and fills layer i (0 to 2) of the awarded composition.
		/// </summary>
		private PhantomSprite[] _sprites_BigWinCords = new PhantomSprite[3];
		private PhantomSprite _sprite_BigWinAwarded = new PhantomSprite();
		/// <summary>
		/// Entry i is placed into layer 19 of cord composition i.
		/// </summary>
		private PhantomSprite[] _sprites_BWFireWorksParticlesEFX = new PhantomSprite[3];
		private PhantomSprite _sprite_BigWinExplosionEFX = new PhantomSprite();
		private PhantomSprite _sprite_Timer = new PhantomSprite();
		/// <summary>
		/// Set when a big win starts and cleared in StopWinMeterCelebrations; while it is set,
		/// PlayPayingOutSound fades the celebration sample in instead of playing it at once.
		/// </summary>
		private bool _bIsBigWinTriggered = false;
		/// <summary>
		/// Added directly to times from PhantomGetTimeMS, so it acts as an offset on that clock.
		/// </summary>
		private float _fBigWinDuration = 0.0f;
		/// <summary>
		/// The InstaSpins flag stored here makes every fade and animation queue in this class a
		/// no-op.
		/// </summary>
		public ZhenChanCelebrations(bool showingCash, bool bInstaSpinsEnabled) : base(showingCash) {
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
		}
		protected override void InitVariables() {
			base.InitVariables();
		}
		/// <summary>
		/// Builds the nested big-win sprite from the inside out. Each firework particle system
		/// becomes a sprite placed in layer 19 of its cord composition. Each cord composition, now
		/// holding its fireworks, is wrapped in a sprite. Those sprites fill layers 0 to 2 of the
		/// awarded composition, and the explosion fills its layer 4. The awarded composition is
		/// wrapped last. Layers are always replaced before the composition holding them is wrapped.
		/// Both array arguments are indexed 0 to 2, so each needs at least three entries.
		/// </summary>
		public void AddBigWinAssetsForZhenChan(AnimatingAEComposition[] aeComps_BWCords, PhantomParticleSystem[] particle_BWFireWorks, PhantomParticleSystem particle_BWExplosion, AnimatingAEComposition aeComp_BWAwarded) {
			for (int index = 0; index < _sprites_BWFireWorksParticlesEFX.Length; index++) {
				_sprites_BWFireWorksParticlesEFX[index] = new PhantomSprite();
				_sprites_BWFireWorksParticlesEFX[index].CreateFromParticleSystem(particle_BWFireWorks[index]);
			}
			aeComps_BWCords[0].ReplaceLayerWithPhantomSprite(19, _sprites_BWFireWorksParticlesEFX[0], false);
			aeComps_BWCords[1].ReplaceLayerWithPhantomSprite(19, _sprites_BWFireWorksParticlesEFX[1], false);
			aeComps_BWCords[2].ReplaceLayerWithPhantomSprite(19, _sprites_BWFireWorksParticlesEFX[2], false);
			_sprite_BigWinExplosionEFX = new PhantomSprite();
			_sprite_BigWinExplosionEFX.CreateFromParticleSystem(particle_BWExplosion);
			for (int index = 0; index < _sprites_BigWinCords.Length; index++) {
				_sprites_BigWinCords[index] = new PhantomSprite();
				_sprites_BigWinCords[index].CreateFromAnimatingAEComposition(aeComps_BWCords[index]);
			}
			aeComp_BWAwarded.ReplaceLayerWithPhantomSprite(0, _sprites_BigWinCords[0], false);
			aeComp_BWAwarded.ReplaceLayerWithPhantomSprite(1, _sprites_BigWinCords[1], false);
			aeComp_BWAwarded.ReplaceLayerWithPhantomSprite(2, _sprites_BigWinCords[2], false);
			aeComp_BWAwarded.ReplaceLayerWithPhantomSprite(4, _sprite_BigWinExplosionEFX, false);
			_sprite_BigWinAwarded = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BWAwarded, CENTER, FLOAT0);
		}
		/// <summary>
		/// Keeps the big-win sample and caches its duration, which later offsets the award bursts
		/// and the celebration fade-in.
		/// </summary>
		public void AddBigWinSamples(PhantomSample pSample_LRH_BigWin) {
			_sample_BigWin = new PhantomSample();
			_sample_BigWin = pSample_LRH_BigWin;
			_fBigWinDuration = pSample_LRH_BigWin.GetAssetDuration();
		}
		/// <summary>
		/// Acts only when the current celebration level has a main-area award sprite. It fades
		/// every big-win sprite in to 1 over 10 starting now, starts its animation, and plays the
		/// big-win sample. It then schedules the award sprite's bursts to begin once the big-win
		/// sample's length has passed.
		/// </summary>
		protected override void HandleMainAreaParticles() {
			int iCelLevel = iCurrentCelebrationLevel;
			float curTime = PhantomUtil.PhantomGetTimeMS();
			if (pMainAreaAward_Sprite[iCelLevel] != null) {
				_bIsBigWinTriggered = true;
				for (int index = 0; index < _sprites_BWFireWorksParticlesEFX.Length; index++) {
					if (bInstaSpinsEnabled == false) {
						_sprites_BWFireWorksParticlesEFX[index].QueueFade(curTime, _sprites_BWFireWorksParticlesEFX[index].GetFadeLevel(), FLOAT1, 10.0f);
						_sprites_BWFireWorksParticlesEFX[index].QueueStartAnimation(curTime);
					}
				}
				for (int index = 0; index < _sprites_BigWinCords.Length; index++) {
					if (bInstaSpinsEnabled == false) {
						_sprites_BigWinCords[index].QueueFade(curTime, _sprites_BigWinCords[index].GetFadeLevel(), FLOAT1, 10.0f);
						_sprites_BigWinCords[index].QueueStartAnimation(curTime);
					}
				}
				if (bInstaSpinsEnabled == false) {
					_sprite_BigWinExplosionEFX.QueueFade(curTime, _sprite_BigWinExplosionEFX.GetFadeLevel(), FLOAT1, 10.0f);
					_sprite_BigWinExplosionEFX.QueueStartAnimation(curTime);
					_sprite_BigWinAwarded.QueueFade(curTime, _sprite_BigWinAwarded.GetFadeLevel(), FLOAT1, 10.0f);
					_sprite_BigWinAwarded.QueueStartAnimation(curTime);
				}
				_sample_BigWin.Play();
				curTime += _fBigWinDuration;
				// The index last chosen by GetCountupDuration for the current win.
				float fCountupDuration = fCountupDurations[iBangupSampleIndex];
				float fDuration = pMainAreaAward_Sprite[iCelLevel].GetParticleSystem().GetAssetDuration();
				// Enough bursts to cover the countup, plus one: a countup of 5000 with an asset
				// duration of 2000 gives (int)2.5 + 1 = 3 cycles.
				int iCycles = (int)(fCountupDuration / fDuration) + 1;
				for (int i = 0; i < iCycles; i++) {
					if (bInstaSpinsEnabled == false) {
						pMainAreaAward_Sprite[iCelLevel].QueueStartAnimation(curTime);
						// Bursts are spaced a fixed 2000 apart: with 3 cycles and start T (now
						// plus the big-win length), they start at T, T+2000 and T+4000. With
						// InstaSpins on, the loop runs but queues nothing.
						curTime += 2000.0f;
					}
				}
			}
		}
		/// <summary>
		/// Picks the countup sound by case. During free spins, the free-spin music counter fades in
		/// and the music is turned down to the countup volume. At a counter-loop level, the slot
		/// counter loop starts with that level's loop, stinger and beat time. Otherwise, the
		/// level's celebration sample loops, plays, or, after a big win, is given a fade-in.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
			float curTime = PhantomUtil.PhantomGetTimeMS();
			if (m_bDoingFreeSpins) {
				FadeInFreeSpinMusicCounter(50.0f);
				FadeOutFreeSpinMusic(500.0f, (int)GetFreeSpinMusicVolumeDuringCountup());
			} else if (IsCounterLoop(iCurrentCelebrationLevel)) {
				PhantomSample counterLoop;
				PhantomSample stinger;
				counterLoop = GetCounterLoop(iCurrentCelebrationLevel);
				stinger = GetStinger(iCurrentCelebrationLevel);
				// Nothing plays unless both the counter-loop player and the level's loop sample
				// exist; a missing stinger is passed as is.
				if ((m_pSlotCounterLoop != null) && (counterLoop != null)) {
					m_pSlotCounterLoop.Start(counterLoop, stinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			} else {
				PhantomSample celebrationSample;
				celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (celebrationSample != null) {
					if (bDoesBangupLoop == false) {
						if (_bIsBigWinTriggered) {
							// The first argument is the big-win length plus 1000, so a 3000 sample
							// gives 4000.
							celebrationSample.SetFadeIn(_fBigWinDuration + 1000.0f, 100.0f, 1);
						} else {
							celebrationSample.Play();
						}
					} else {
						celebrationSample.Loop();
					}
					if (pSprite_BaseCountersController != null) {
						// Pending counter and stinger actions are cleared first. A dummy action
						// then starts now, sized by the countup duration at the current bangup
						// index.
						pSprite_BaseCountersController.ClearActionsQueue();
						if (pSprite_BaseStingersController != null) {
							pSprite_BaseStingersController.ClearActionsQueue();
						}
						if (bInstaSpinsEnabled == false) {
							pSprite_BaseCountersController.QueueDummyAction(curTime, fCountupDurations[iBangupSampleIndex]);
						}
					}
				}
			}
		}
		/// <summary>
		/// Picks the countup duration from the prize per line. It scans iWinAmounts from the top
		/// and takes the highest index whose threshold the prize strictly exceeds, or 0 if none.
		/// For example, thresholds {0,10,50} and a total win of 400 at 10 per line give 40, which
		/// exceeds 10 but not 50, so the index is 1. The index is stored in iBangupSampleIndex,
		/// where HandleMainAreaParticles and PlayPayingOutSound read it.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount) {
			float fRet = 0;
			long prizePerLine = totalWinAmount / GetBetPerLine();
			iBangupSampleIndex = 0;
			for (int i = iWinAmounts.Length - 1; i >= 0; i--) {
				if (prizePerLine > iWinAmounts[i]) {
					iBangupSampleIndex = i;
					break;
				}
			}
			if (iBangupSampleIndex <= 0) {
				iBangupSampleIndex = 0;
			}else if (iBangupSampleIndex > iWinAmounts.Length - 1) {
				iBangupSampleIndex = iWinAmounts.Length - 1;
			}
			fRet = fCountupDurations[iBangupSampleIndex];
			return fRet;
		}
		/// <summary>
		/// Clears the queued actions of award sprites at levels 0 to 9, so pMainAreaAward_Sprite
		/// needs at least ten entries. It then empties each big-win sprite's queue, dropping any
		/// pending fade-in, before queuing a 250 fade to 0. The fireworks also have their animation
		/// stopped and their particles killed. The big-win sample fades out in both modes before
		/// the base cleanup runs.
		/// </summary>
		protected override void StopWinMeterCelebrations() {
			_bIsBigWinTriggered = false;
			float curTime = PhantomUtil.PhantomGetTimeMS();
			for (int index = 0; index < 10; index++) {
				if (pMainAreaAward_Sprite[index] != null) {
					pMainAreaAward_Sprite[index].ClearActionsQueue();
				}
			}
			for (int index = 0; index < _sprites_BWFireWorksParticlesEFX.Length; index++) {
				_sprites_BWFireWorksParticlesEFX[index].ClearActionsQueue();
				if (bInstaSpinsEnabled == false) {
					_sprites_BWFireWorksParticlesEFX[index].QueueFade(curTime, _sprites_BWFireWorksParticlesEFX[index].GetFadeLevel(), FLOAT0, 250.0f);
					_sprites_BWFireWorksParticlesEFX[index].QueueStopAnimation(curTime);
					_sprites_BWFireWorksParticlesEFX[index].QueueKillParticles(curTime);
				}
			}
			for (int index = 0; index < _sprites_BigWinCords.Length; index++) {
				_sprites_BigWinCords[index].ClearActionsQueue();
				if (bInstaSpinsEnabled == false) {
					_sprites_BigWinCords[index].QueueFade(curTime, _sprites_BigWinCords[index].GetFadeLevel(), FLOAT0, 250.0f);
				}
			}
			_sprite_BigWinExplosionEFX.ClearActionsQueue();
			if (bInstaSpinsEnabled == false) {
				_sprite_BigWinExplosionEFX.QueueFade(curTime, _sprite_BigWinExplosionEFX.GetFadeLevel(), FLOAT0, 250.0f);
			}
			_sprite_BigWinAwarded.ClearActionsQueue();
			if (bInstaSpinsEnabled == false) {
				_sprite_BigWinAwarded.QueueFade(curTime, _sprite_BigWinAwarded.GetFadeLevel(), FLOAT0, 250.0f);
			}
			_sample_BigWin.SetFadeOut(250.0f);
			base.StopWinMeterCelebrations();
		}
		/// <summary>
		/// Only the top-level awarded sprite and the timer sprite are updated here, after the base
		/// systems.
		/// </summary>
		protected override void UpdateMainAreaParticleSystems() {
			base.UpdateMainAreaParticleSystems();
			_sprite_BigWinAwarded.Update();
			_sprite_Timer.Update();
		}
		/// <summary>
		/// The awarded sprite is drawn after the base main-area celebrations.
		/// </summary>
		public override void DrawMainAreaCelebrations() {
			base.DrawMainAreaCelebrations();
			_sprite_BigWinAwarded.Draw();
		}
	}
}
