/*
 * Drives the looping ambient and storyboard music of a slot game from slot events. The constructor
 * subscribes the handlers and registers StopAllSounds for dispose. After loading, a zero-length
 * dummy action is queued on a timer sprite for when the intro should finish, and Update starts
 * both loops once that action completes. Payouts fade both loops out and back in, a spin start
 * brings the storyboard up while the ambient fades, and a spin end fades the storyboard out while
 * the ambient returns. While free spins run, the payout handlers and the storyboard start and stop
 * methods leave the loops untouched.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class StoryboardAndAmbientSoundManager
    {
        private PhantomSample _sample_Storyboard;
        private PhantomSample _sample_Ambient;
        private PhantomSample _sample_Intro;
        private bool _bInstaSpinsEnabled;
        private bool _bDoingFreeSpins;
        /// <summary>
        /// Once this is true, Update never runs the delayed initial start. It is set by that start
        /// itself, by a spin that begins while the intro is playing, and by
        /// StopAmbientAndStoryboardMusic. So a spin during the intro, or a payout stop, that comes
        /// before the queued time cancels the delayed start.
        /// </summary>
        private bool _bStartedAmbStoryboardMusic;

        /// <summary>
        /// Used only as a timer: its action queue holds the dummy action that marks when the
        /// initial loops should begin.
        /// </summary>
        private PhantomSprite _sprite_SoundFadeInAmbientController = new PhantomSprite();
        private float _fInitialAmbientFadeInTime = 1000;
        /// <summary>
        /// -1 means unset, and HandleFinishedLoading then waits for the intro sample's length
        /// instead. Because the check there is greater than zero, any value of zero or below also
        /// counts as unset.
        /// </summary>
        private float _fIntroWaitTime = -1;
        private float _fStartPayoutStoryboardAmbientFadeOutTime = 50;
        private float _fFinishPayoutStoryboardAmbientFadeInTime = 1000;
        private float _fSpinEndedStoryboardFadeOutTime = 2000;
        private float _fSpinStartedStoryboardFadeInTime = 800;
        private float _fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying = 500;
        private float _fSpinStartedIntroFadeOutTime = 250;
        /// <summary>
        /// End volumes for fade-ins. StopStoryboardMusic also uses the ambient one as the level the
        /// ambient returns to while the storyboard fades out.
        /// </summary>
        private int _iStoryboardFadeInEndVolume = 100;
        private int _iAmbientFadeInEndVolume = 100;

        //-------------------------------------------------------
        // COMSTRUCTOR
        //-------------------------------------------------------
        public StoryboardAndAmbientSoundManager(PhantomSample sample_Storyboard, PhantomSample sample_Ambient, PhantomSample sample_Intro, bool bInstaSpinsEnabled)
        {
            _sample_Storyboard = sample_Storyboard;
            _sample_Ambient = sample_Ambient;
            _sample_Intro = sample_Intro;
            _bInstaSpinsEnabled = bInstaSpinsEnabled;

            // Because the handlers are subscribed here, they are live as soon as the object
            // exists. StopAllSounds runs when the dispatcher fires its dispose delegates.
            AddSlotEventListeners();
            SlotGameEventDispatcher.AddOnDisposeDelegate(StopAllSounds);
        }

        //-------------------------------------------------------
        // ACCESSORS
        //-------------------------------------------------------
        public float fStartPayoutStoryboardAmbientFadeOutTime
        {
            get { return _fStartPayoutStoryboardAmbientFadeOutTime; }
            set { _fStartPayoutStoryboardAmbientFadeOutTime = value; }
        }

        public float fFinishPayoutStoryboardAmbientFadeInTime
        {
            get { return _fFinishPayoutStoryboardAmbientFadeInTime; }
            set { _fFinishPayoutStoryboardAmbientFadeInTime = value; }
        }

        public float fSpinEndedStoryboardFadeOutTime
        {
            get { return _fSpinEndedStoryboardFadeOutTime; }
            set { _fSpinEndedStoryboardFadeOutTime = value; }
        }

        public float fSpinStartedStoryboardFadeInTime
        {
            get { return _fSpinStartedStoryboardFadeInTime; }
            set { _fSpinStartedStoryboardFadeInTime = value; }
        }

        public float fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying
        {
            get { return _fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying; }
            set { _fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying = value; }
        }

        public float fSpinStartedIntroFadeOutTime
        {
            get { return _fSpinStartedIntroFadeOutTime; }
            set { _fSpinStartedIntroFadeOutTime = value; }
        }

        public int iStoryboardFadeInEndVolume
        {
            get { return _iStoryboardFadeInEndVolume; }
            set { _iStoryboardFadeInEndVolume = value; }
        }

        public int iAmbientFadeInEndVolume
        {
            get { return _iAmbientFadeInEndVolume; }
            set { _iAmbientFadeInEndVolume = value; }
        }

        //-------------------------------------------------------
        // ADD LISTENERS
        //-------------------------------------------------------
        private void AddSlotEventListeners()
        {
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
            SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
        }

        //-------------------------------------------------------
        // SET
        //-------------------------------------------------------
        public virtual void SetIntroWaitTime(float fNewWait)
        {
            // Replaces the intro length as the delay before the first ambient and storyboard
            // start. It only has an effect if it is set before FINISHED_LOADING fires, because
            // that handler computes the delay.
            _fIntroWaitTime = fNewWait;
        }

        //-------------------------------------------------------
        // SLOTEVENT RESPONSE
        //-------------------------------------------------------
        private void HandleFinishedLoading(SlotEvent e)
        {
            float fTimeToPlay = PhantomUtil.PhantomGetTimeMS();

            if (_sample_Intro != null)
            {
                // Example: with an intro 4000 long and no wait set, the loops are queued for now +
                // 4000; after SetIntroWaitTime(2500) they are queued for now + 2500. With no intro
                // sample the start is queued for now.
                fTimeToPlay += (_fIntroWaitTime > 0) ? _fIntroWaitTime : _sample_Intro.GetSampleLength();
            }

            QueueAmbientAndStoryboardMusic(fTimeToPlay);
        }

        private void HandleStartPayouts(SlotEvent e)
        {
            if (!_bDoingFreeSpins)
            {
                // During free spins, payouts leave the loops as they are; otherwise both fade out
                // for the payout.
                StopAmbientAndStoryboardMusic(_fStartPayoutStoryboardAmbientFadeOutTime);
            }
        }

        private void HandleFinishedPayout(SlotEvent e)
        {
            if (!_bDoingFreeSpins)
            {
                // Restarts both loops after the payout; this is skipped in free spins as well.
                StartAmbientAndStoryboardMusic(_fFinishPayoutStoryboardAmbientFadeInTime);
            }
        }

        private void HandleSpinEnded(SlotEvent e)
        {
            if (!_bInstaSpinsEnabled)
            {
                // With insta spins enabled, the storyboard keeps playing between spins instead of
                // fading out at each spin end.
                StopStoryboardMusic(_fSpinEndedStoryboardFadeOutTime);
            }
        }

        private void HandleSpinStarted(SlotEvent e)
        {
            // Brings the storyboard up. If it is not playing yet, this call starts both loops.
            StartStoryboardMusic(_fSpinStartedStoryboardFadeInTime);

            if (_sample_Intro != null && _sample_Intro.IsPlaying())
            {
                // When a spin interrupts the intro, the intro fades out and the storyboard fade is
                // issued again with the intro-specific time. The storyboard may have been started
                // just above, so this second call takes the already-playing path. Setting the flag
                // keeps Update from running the delayed initial start later.
                _sample_Intro.SetFadeOut(_fSpinStartedIntroFadeOutTime);
                StartStoryboardMusic(_fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying);
                _bStartedAmbStoryboardMusic = true;
            }
        }

        private void HandleFreeSpinsStarted(SlotEvent e)
        {
            // Read by the payout handlers and by the storyboard start and stop methods, which skip
            // their music changes while it is true.
            _bDoingFreeSpins = true;
        }

        private void HandleFreeSpinsEnded(SlotEvent e)
        {
            _bDoingFreeSpins = false;
        }

        //-------------------------------------------------------
        // MUSIC START
        //-------------------------------------------------------
        public virtual void StartStoryboardMusic(float fFadeInTime)
        {
            // Both branches depend on the storyboard sample; with none, nothing changes, not even
            // the ambient.
            if (_bDoingFreeSpins)
            {
                return;
            }

            if (_sample_Storyboard != null)
            {
                if (_sample_Storyboard.IsPlaying())
                {
                    // Already looping: the storyboard fades from its current volume up to the end
                    // volume, and the ambient fades out over the same time, so the two cross-fade.
                    _sample_Storyboard.SetFade(fFadeInTime, _sample_Storyboard.GetVolume(), _iStoryboardFadeInEndVolume);
                    FadeOutAmbientStoryboardMusic(fFadeInTime);
                }
                else
                {
                    // Not playing yet: both loops start and the ambient fades in; the storyboard
                    // loop gets no fade call on this path.
                    StartAmbientAndStoryboardMusic(fFadeInTime);
                }
            }
        }

        //-------------------------------------------------------
        // MUSIC FADING
        //-------------------------------------------------------
        public virtual void FadeOutAmbientStoryboardMusic(float fFadeOutDuration)
        {
            if (_sample_Ambient != null)
            {
                // The fade starts from the ambient's current volume, so a fade-out that interrupts
                // a fade-in begins at whatever level was reached.
                _sample_Ambient.SetFadeOut(fFadeOutDuration, _sample_Ambient.GetVolume(), 2);
            }
        }

        public virtual void FadeOutStoryboardMusic(float fFadeOutDuration)
        {
            if (_sample_Storyboard != null)
            {
                _sample_Storyboard.SetFadeOut(fFadeOutDuration, _sample_Storyboard.GetVolume(), 2);
            }
        }

        public virtual void StopStoryboardMusic(float fFadeOutTime)
        {
            if (_bDoingFreeSpins)
            {
                return;
            }

            // Only a storyboard that is playing is faded out. The ambient is faded back up to its
            // end volume either way, which hands the sound back to the ambient at spin end.
            if (_sample_Storyboard != null && _sample_Storyboard.IsPlaying(0))
            {
                _sample_Storyboard.SetFadeOut(fFadeOutTime, -1, 2);
            }

            if (_sample_Ambient != null)
            {
                _sample_Ambient.SetFade(fFadeOutTime, _sample_Ambient.GetVolume(), _iAmbientFadeInEndVolume);
            }
        }

        //-------------------------------------------------------
        // MUSIC ACTIVATION
        //-------------------------------------------------------
        public virtual void QueueAmbientAndStoryboardMusic(float fStartTime)
        {
            if (_sample_Ambient != null || _sample_Storyboard != null)
            {
                // A zero-length dummy action scheduled at fStartTime serves as the timer that
                // Update polls. If neither sample is present, nothing is queued.
                _sprite_SoundFadeInAmbientController.QueueDummyAction(fStartTime, 0);
            }
        }

        public virtual void StartAmbientAndStoryboardMusic(float fFadeInTime)
        {
            if (_sample_Ambient != null)
            {
                // Loop starts the ambient, and SetFadeIn raises it to _iAmbientFadeInEndVolume
                // over fFadeInTime.
                _sample_Ambient.Loop();
                _sample_Ambient.SetFadeIn(fFadeInTime, _iAmbientFadeInEndVolume, 2);
            }

            if (_sample_Storyboard != null)
            {
                _sample_Storyboard.Loop();
            }
        }

        public virtual void StopAmbientAndStoryboardMusic(float fFadeOutTime)
        {
            FadeOutAmbientStoryboardMusic(fFadeOutTime);
            FadeOutStoryboardMusic(fFadeOutTime);
            // Setting this means a stop that comes before the delayed initial start keeps Update
            // from starting the loops afterwards.
            _bStartedAmbStoryboardMusic = true;
        }

        //-------------------------------------------------------
        // LOOP
        //-------------------------------------------------------
        public virtual void Update()
        {
            // Advances the timer sprite so that its queued action can complete.
            _sprite_SoundFadeInAmbientController.Update();

            // Runs once: the flag is raised before the loops start, so later frames skip this
            // block.
            if (!_bStartedAmbStoryboardMusic && _sprite_SoundFadeInAmbientController.ActionsComplete())
            {
                _bStartedAmbStoryboardMusic = true;
                StartAmbientAndStoryboardMusic(_fInitialAmbientFadeInTime);
            }
        }

        //-------------------------------------------------------
        // CLEAR
        //-------------------------------------------------------
        private void StopAllSounds()
        {
            // Registered as the dispose delegate; it stops both loops at once, with no fades.
            if (_sample_Ambient != null)
            {
                _sample_Ambient.Stop();
            }

            if (_sample_Storyboard != null)
            {
                _sample_Storyboard.Stop();
            }
        }
    }
}
