/*
 * Adapts the five-by-three slot celebrations for big and epic wins. Level 1 uses the big-win text
 * and voice, and levels 2 and above use the epic-win text and voice; both hide the logo until
 * StopMainAreaCelebrations shows it again. Big-win sounds are queued on the inherited timer sprite
 * as intro, voice-over, then a looping track. Free-spin music is faded out while they play and
 * faded back in on stop if it is not already playing. Level 0 uses the inherited paying-out sound
 * and bang-up samples picked by iBangupIndex, and the owner must call DrawBigWinText each frame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	using UnityEngine;
	using Spine;
	using Spine.Unity;

	using Phantom;

	using AnimationState = Spine.AnimationState;
	using Event = Spine.Event;

	using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;
	using RENNOTIA.HydraCommonAssets;

	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class EpicMonopolySlotCelebrations : HydraGPlusFiveByThreeSlotCelebrations
	{
		const float FLOAT_ONE = 1f;
		const float FLOAT_ZERO = 0f;

		/// <summary>
		/// Both text sprites share the given midpoint and start fully transparent. The logo sprite
		/// is the caller's own object, so the visibility changes made here affect it.
		/// </summary>
		public EpicMonopolySlotCelebrations(bool showingCash, PhantomTexture bigWinText, PhantomTexture epicWinText, PhantomPoint midpoint, PhantomSprite logo, PhantomSample bigWinIntro, PhantomSample bigWinLoop, PhantomSample bigWinVoice, PhantomSample epicWinVoice) : base(showingCash)
		{
			pSprite_BigWin													= new PhantomSprite();
			pSprite_BigWin.SetMidPosition(midpoint);
			pSprite_BigWin.CreateFromPhantomTexture(bigWinText);
			pSprite_BigWin.SetFadeLevel(0.0f);

			pSprite_EpicWin = new PhantomSprite();
			pSprite_EpicWin.SetMidPosition(midpoint);
			pSprite_EpicWin.CreateFromPhantomTexture(epicWinText);
			pSprite_EpicWin.SetFadeLevel(0.0f);

			pSprite_Logo		= logo;
			pSample_BigWinIntro = bigWinIntro;
			pSample_BigWinLoop	= bigWinLoop;
			pSample_BigWinVoiceOver = bigWinVoice;
			pSample_EpicWinVoiceOver = epicWinVoice;
		}

		/// <summary>
		/// Set when big-win sounds are queued and cleared only when a later pay-out runs at level
		/// 0, so it stays true after StopMainAreaCelebrations.
		/// </summary>
		protected bool	bDoingBigWin  = false;

		private readonly PhantomSprite pSprite_BigWin;
		private readonly PhantomSprite pSprite_EpicWin;

		private readonly PhantomSprite pSprite_Logo;

		private readonly PhantomSample pSample_BigWinIntro;
		private readonly PhantomSample pSample_BigWinLoop;
		private readonly PhantomSample pSample_BigWinVoiceOver;
		private readonly PhantomSample pSample_EpicWinVoiceOver;

		protected override void HandleMainAreaTextures()
		{
			float					fCurrentTimeMS			=	PhantomUtil.PhantomGetTimeMS();

			// Level 0 leaves the main area alone; only levels 1 and up hide the logo.
			if (iCurrentCelebrationLevel == 1)
			{
				pSprite_Logo.SetVisible(false);
				pSprite_BigWin.ClearActionsQueue();
				pSprite_BigWin.QueueFade(fCurrentTimeMS, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
			}
			else if( iCurrentCelebrationLevel >= 2)
			{
				pSprite_Logo.SetVisible(false);
				pSprite_EpicWin.ClearActionsQueue();
				pSprite_EpicWin.QueueFade(fCurrentTimeMS, FLOAT_ONE, FLOAT_ZERO);
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			pSprite_BigWin.ClearActionsQueue();
			pSprite_BigWin.SetFadeLevel(FLOAT_ZERO);

			pSprite_EpicWin.ClearActionsQueue();
			pSprite_EpicWin.SetFadeLevel(FLOAT_ZERO);

			// If the loop has started, it fades out over 600 ms. Otherwise the timer queue is
			// cleared, dropping any intro, voice-over or loop still waiting there from
			// PlayBigWinSounds.
			if(pSample_BigWinLoop.IsPlaying())
			{
				pSample_BigWinLoop.SetFadeOut(600);
			}
			else
			{
				pSprite_Timer.ClearActionsQueue();
			}

			// Brings back free-spin music that PlayBigWinSounds faded out.
			if(m_bDoingFreeSpins)
			{ 
				if(!pSample_FreeSpinsMusic.IsPlaying())
				{
					pSample_FreeSpinsMusic.SetFadeIn(100);
				}
			}

			pSprite_Logo.SetVisible(true);
		}

		/// <summary>
		/// Updates and draws both text sprites; whichever one is not in use stays at fade 0.
		/// </summary>
		public void DrawBigWinText()
		{
			pSprite_BigWin.Update();
			pSprite_BigWin.Draw();

			pSprite_EpicWin.Update();
			pSprite_EpicWin.Draw();
		}

		public bool IsDoingBigWin()
		{
			return bDoingBigWin;
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float					fCurrentTimeMS			=	PhantomUtil.PhantomGetTimeMS();

			if(iCurrentCelebrationLevel == 0)
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
				bDoingBigWin			=	false;
			}
			else if (iCurrentCelebrationLevel == 1)
			{
				PlayBigWinSounds(fCurrentTimeMS, pSample_BigWinVoiceOver);
			}
			else if (iCurrentCelebrationLevel >= 2)
			{
				PlayBigWinSounds(fCurrentTimeMS, pSample_EpicWinVoiceOver);
			}
		}

		/// <summary>
		/// Queues the intro at fTime, the voice-over 550 ms later and the looping track 912 ms
		/// after that, so the loop starts at fTime + 1462.
		/// </summary>
		private void PlayBigWinSounds(float fTime, PhantomSample voiceOver)
		{
			bDoingBigWin			=	true;
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetFadeOut(0);
			}
			pSprite_Timer.QueuePlaySound(fTime, pSample_BigWinIntro,false);
			fTime			+=	550.0f; 		// intro
			pSprite_Timer.QueuePlaySound(fTime, voiceOver,false);
			fTime			+=	912.0f;		// voiceover
			pSprite_Timer.QueuePlaySound(fTime, pSample_BigWinLoop,true);
		}

		/// <summary>
		/// Level 1 starts at 25 and level 2 at 50. Level 3 is 1,000,000 x 300 x 1,000 x 1,000 = 3 x
		/// 10^17, computed in long arithmetic.
		/// </summary>
		protected override void InitThresholdLevels()
		{
			fThresholds[1] = 25 * 1;
			fThresholds[2] = 50 * 1;
			fThresholds[3] = 1000000L * 300 * 1000 * 1000;
		}

		/// <summary>
		/// At level 0, bang-up indices from BANGUP_WIN_5K to BANGUP_WIN_50K inclusive report no
		/// loop and every other index reports a loop; higher levels never loop here.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel)
		{

			if (celebrationLevel == 0)
			{
				if (iBangupIndex >= (int)WPLD_EpicMonopoly.BANGUP_WIN_5K && iBangupIndex <= (int)WPLD_EpicMonopoly.BANGUP_WIN_50K)
					return false;

				return true;

			}
			return false;
		}

		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			if (iCelebrationLevel == 0)
			{
				// iBangupIndex counts from 1 while pSample_Bangups is indexed from 0, so the index
				// must be at least 1; index 1 selects the first sample.
				return this.pSample_Bangups[iBangupIndex - 1];
			}

			return null;
		}

		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			// Returns the same bang-up sample as GetCounterLoop, or null when that entry is empty
			// or the level is above 0.
			if (iCelebrationLevel == 0 && this.pSample_Bangups[iBangupIndex - 1] != null)
			{
				return this.pSample_Bangups[iBangupIndex - 1];
			}
			return null;
		}

		/// <summary>
		/// Both volume getters report 50 for free-spin music while a win counts up.
		/// </summary>
		protected override int GetFreeSpinFadeVolumeDuringBangup()
		{
			return 50;
		}

		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			return 50;
		}

		protected override void SetFreeSpinMusicVolume(float volume)
		{
		}
	}
}
