namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	/// <summary>
	/// This class handle fading in and out ambient sound
	/// </summary>
	public class ReelRichesFortuneAgeAmbientSound
	{
		#region Constants
		private const int _MAX_VOLUME = 100;
		private const int _STATE_IDLE = 1;
		private const int _STATE_PLAYING = 2;
		private const int _STATE_FADE_IN = 3;
		private const int _STATE_FADE_OUT = 4;
		#endregion

		#region Private members

		// ------- 
		// input params
		// -------
		private float fFadeInDuration;
		private float fFadeOutDuration;
		private float fPlayDurationBeforeFadeOut;
		private PhantomSample pAmbientSample;

		// -------
		// internal members
		// -------
		private PhantomSprite pAmbientSoundController;
		private int iCurrentState = _STATE_IDLE; // Idle, Playing... etc
		private float fFadeOutTimestamp;
		private bool bNeedFadeOutCheck;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ambientSample"></param>
		/// <param name="fadeInDuration"></param>
		/// <param name="fadeOutDuration"></param>
		/// <param name="playDurationBeforeFadeOut"></param>
		public ReelRichesFortuneAgeAmbientSound(PhantomSample ambientSample, float fadeInDuration, float fadeOutDuration, float playDurationBeforeFadeOut)
		{
			pAmbientSample = ambientSample;
			fFadeInDuration = fadeInDuration;
			fFadeOutDuration = fadeOutDuration;
			fPlayDurationBeforeFadeOut = playDurationBeforeFadeOut;
			// Sets the fade-out timestamp to the time of construction until the first play call
			// sets it again.
			fFadeOutTimestamp = PhantomUtil.PhantomGetTimeMS();

			pAmbientSoundController = new PhantomSprite();
			pAmbientSoundController.SetFadeLevel(0.0f);
			bNeedFadeOutCheck = false;

			// The sample starts looping at volume 0 and keeps running; Update then sets its volume
			// from the controller's fade level.
			pAmbientSample.Loop(0.0f);
		}

		/// <summary>
		/// Update
		/// </summary>
		public void Update()
		{
			// need to call this first
			pAmbientSoundController.Update();

			float fadeLevel = pAmbientSoundController.GetFadeLevel();
			// Fade level runs 0..1, so the sample volume runs 0..100; a level of 0.5 gives volume
			// 50.
			float volume = (float)(fadeLevel * _MAX_VOLUME);
			pAmbientSample.SetVolume(volume);

			if (pAmbientSoundController.ActionsComplete())
			{
				// These are exact float compares, so a fade that stops short of exactly 0 or 1
				// leaves the state unchanged.
				if (fadeLevel == 0.0f)
				{
					iCurrentState = _STATE_IDLE;
				}
				else if (fadeLevel == 1.0f)
				{
					iCurrentState = _STATE_PLAYING;

					// Fade-out only starts once fully faded in and the play window has run out
					// with no further call to PlayAmbientSound pushing it back.
					if (bNeedFadeOutCheck && PhantomUtil.PhantomGetTimeMS() > fFadeOutTimestamp)
					{
						PauseAmbientSound(fFadeOutDuration);
					}
				}
			}
		}

		/// <summary>
		/// It will be called everytime we play a symbol animation. So 3 OF A KIND pays 3 times, and 5 OF A KIND pays 5 times.
		/// Whenever a symbol animation played, try to reset the fade out timestamp
		/// 
		/// Since it's possible we have thousands of symbols animations, need to make sure nothing happening here
		/// </summary>
		public void PlayAmbientSound(bool fadeOutCheck)
		{
			float currentTimestamp = PhantomUtil.PhantomGetTimeMS();
			bNeedFadeOutCheck = fadeOutCheck;

			switch (iCurrentState)
			{
				// From idle, a fade from 0 to 1 starts and the fade-out deadline is set.
				case _STATE_IDLE:
					pAmbientSoundController.QueueFade(currentTimestamp, 0.0f, 1.0f, fFadeInDuration);
					fFadeOutTimestamp = currentTimestamp + fPlayDurationBeforeFadeOut;
					iCurrentState = _STATE_FADE_IN;
					break;

				case _STATE_PLAYING:
				case _STATE_FADE_IN:
					// Called for every symbol animation, so this only pushes the deadline back and
					// queues no new fade.
					fFadeOutTimestamp = currentTimestamp + fPlayDurationBeforeFadeOut;
					break;

				case _STATE_FADE_OUT:
					// Clears the pending fade-out first so the fade-in starts from the current
					// level and doesn't fight it.
					pAmbientSoundController.ClearActionsQueue();
					pAmbientSoundController.QueueFadeFromCurrent(currentTimestamp, 1.0f, fFadeInDuration);
					fFadeOutTimestamp = currentTimestamp + fPlayDurationBeforeFadeOut;
					iCurrentState = _STATE_FADE_IN;
					break;

				default:
					// should not happen
					break;
			}
		}

		/// <summary>
		/// Defines what to do when we want to pause ambient sound. 
		/// </summary>
		/// <param name="fadeOut"></param>
		public void PauseAmbientSound(float fadeOut)
		{
			float currentTimestamp = PhantomUtil.PhantomGetTimeMS();

			switch (iCurrentState)
			{
				case _STATE_IDLE:
				case _STATE_FADE_OUT:
					// Do nothing
					break;

				case _STATE_PLAYING:
				case _STATE_FADE_IN:
					// Drops any fade-in still running so that the fade to 0 starts from the
					// current level.
					pAmbientSoundController.ClearActionsQueue();
					pAmbientSoundController.QueueFadeFromCurrent(currentTimestamp, 0.0f, fadeOut);
					iCurrentState = _STATE_FADE_OUT;
					// Stops Update from queueing another fade-out until PlayAmbientSound turns the
					// check back on.
					bNeedFadeOutCheck = false;
					break;

				default:
					// should not happen
					break;
			}
		}

		/// <summary>
		/// Cleanup
		/// </summary>
		public void Cleanup()
		{
			pAmbientSoundController.ClearActionsQueue();
			// Stopping the sample ends the loop started in the constructor.
			pAmbientSample.Stop();
		}
	}
}
