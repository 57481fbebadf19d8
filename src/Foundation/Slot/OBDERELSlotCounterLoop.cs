namespace RENNOTIA.Foundation.Slot
{

    /// <summary>
    /// Keeps a credit count-up loop going. On Stop it waits for the next beat boundary, then plays
    /// the optional stinger and fades out the loop. Update() must be called every frame for that to
    /// happen.
    /// </summary>
    public class OBDERELSlotCounterLoop
    {
        protected SlotCreditCounterStates eState;

        protected float fEnderTimer;    //Store the start of some times to set fade outs and stingers
        protected float fFadeLoopDelay; //How fast the loop should fade out in ms
        protected float fBeatTime;      //The length of a "beat" of time (for stingers, etc) in ms
        protected int iEnderBeatPoint;  //Stores the beat point the user impacted us on

        protected PhantomSample pLoop;   //The loop that plays while we are counting up the won credits
        protected PhantomSample pStinger;//A little self termination sound we play at the end (optional, can be null)


        public OBDERELSlotCounterLoop()
        {
            pLoop = null;
            pStinger = null;
            eState = SlotCreditCounterStates.IDLE;

            // These are milliseconds, like every time in this class. The values stand until
            // Start/Loop with samples supplies a beat time.
            fEnderTimer = PhantomUtil.PhantomGetTimeMS();   //Reset these to the probably smarter defaults
            fBeatTime = 125.0f;                             //these may or may not just get overriden by Start()
            fFadeLoopDelay = 100.0f;                    
            iEnderBeatPoint = 0;
        }

        public void Update(bool isPaused, bool hasFocus)
        {
            switch (eState)
            {
                case SlotCreditCounterStates.IDLE:
                    {
                        //Do nothing
                    }
                    break;
                case SlotCreditCounterStates.LOOPING:
                    {
                        // The loop only counts as finished when the game is unpaused and focused.
                        // A sample halted by pause or lost focus is not treated as ended.
                        if (pLoop != null && pLoop.IsPlaying() == false && isPaused == false && hasFocus == true)
                        {
                            eState = SlotCreditCounterStates.IDLE;
                        }
                    }
                    break;
                case SlotCreditCounterStates.PLAYING_STINGER:
                    {
                        float fPlayTimer = (float)PhantomUtil.PhantomGetTimeMS() - fEnderTimer;

                        // Waits until the end of the beat the stop landed in, counted from the
                        // loop start. With a 125 ms beat and Stop() at 430 ms, the beat point is
                        // 3, so this fires at 500 ms.
                        if (fPlayTimer >= (iEnderBeatPoint + 1) * fBeatTime)
                        {
                            // The state leaves PLAYING_STINGER before the stinger and fade start,
                            // so they run only once per Stop().
                            eState = SlotCreditCounterStates.IDLE;   //Go to idle state

                            if (pStinger != null)
                            {
                                // A stinger that is still sounding is not restarted.
                                if (pStinger.IsPlaying() == false)
                                {
                                    pStinger.Play();
                                }
                            }

                            if (pLoop != null)
                            {
                                pLoop.SetFadeOut(fFadeLoopDelay);  //Fade out the loop
                            }
                        }
                    }
                    break;
            }
        }

        //Start the continuous looping sound
        public void Start(PhantomSample strLoopSFXFilename, PhantomSample strStingerSFXFilename, float loopBeatTime)
        {
            // The old loop is stopped before it is replaced, so two loops never sound together.
            if (pLoop != null)
            {
                pLoop.Stop();
            }

            pLoop = strLoopSFXFilename;
            pStinger = strStingerSFXFilename;

            // A null loop leaves the state, beat time and timer unchanged, but the stinger
            // reference has already been replaced.
            if (pLoop != null)
            {
                pLoop.Play();
                eState = SlotCreditCounterStates.LOOPING;
                fBeatTime = loopBeatTime;
                // This timestamp is beat zero for the beat-point calculation in Stop().
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        //Continue with just one, since a stinger already got specified OR there's no stinger to worry about
        public void Start()
        {
            // Reuses the samples and beat time from the last Start/Loop call. With no stored loop
            // this does nothing.
            if (pLoop != null)
            {
                pLoop.Play();
                eState = SlotCreditCounterStates.LOOPING;
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        //Start the continuous looping sound
        public void Loop(PhantomSample strLoopSFXFilename, PhantomSample strStingerSFXFilename, float loopBeatTime)
        {
            if (pLoop != null)
            {
                pLoop.Stop();
            }

            pLoop = strLoopSFXFilename;
            pStinger = strStingerSFXFilename;

            if (pLoop != null)
            {
                // Same as Start(), but the sample is started with Loop() instead of Play().
                pLoop.Loop();
                eState = SlotCreditCounterStates.LOOPING;
                fBeatTime = loopBeatTime;
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        //Start the continuous looping sound
        public void Loop()
        {
            if (pLoop != null)
            {
                //This sound was already looping from the last Start() call, since we'll be looping it again, we still need to explicitly stop here (this will prevent an xrun)
                pLoop.Stop();
                // Loop() only restarts the stored loop and keeps the existing beat time.
                pLoop.Loop();
                eState = SlotCreditCounterStates.LOOPING;
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        //Starts the Ender sound based on the beat point we are stopping on
        //Fades out the loop after this
        //(Ender is the class of sounds that end a counting up loop, they are ideally venues that are easy to "stop on")
        public void Stop()
        {
            if (pLoop == null)
            {
                return; //Can't do anything if the loop is empty
            }

            // The beat point is taken only on the first Stop() after looping starts. Calling it
            // again while the stinger is pending keeps the first beat point.
            if (eState == SlotCreditCounterStates.LOOPING)
            {
                //Start playing the ender segment
                eState = SlotCreditCounterStates.PLAYING_STINGER;
                
                //Calculate IMMEDIATELY the beat point we should wait for
                iEnderBeatPoint = (int)(((float)PhantomUtil.PhantomGetTimeMS() - fEnderTimer) / fBeatTime);
            }
        }

        //At the end when the credits are finally counted down, we want to tween out the music so that it is silent before the screen transitions.  
        //Always think about the user experience on these things:  If your eye catches on a sound coming out 10ms after the screen is finished transitioning
        //especially if you are silent for a few seconds before going into the game, it's a very jarring experience.
        //Thus, we fade out the sound and eliminate that issue.
        public bool IsFading()
        {
            // Reports only the loop's fade; the stinger is not checked.
            if (pLoop != null)
            {
                return pLoop.IsFading();
            }

            return false;
        }

        //Set the fade in time of the loop in milliseconds while looping
        public void SetFadeIn(float duration)
        {
            // Fades only apply while LOOPING. The stinger is not faded; its volume is set straight
            // to the level the loop is heading for.
            if (eState == SlotCreditCounterStates.LOOPING)
            {
                if (pLoop != null)
                {
                    pLoop.SetFadeIn(duration, 100.0f, 16);
                }

                if (pStinger != null)
                {
                    pStinger.SetVolume(100);
                }
            }
        }

        //Set the fade out time of the loop in milliseconds while looping
        public void SetFadeOut(float duration)
        {
            // Muting the stinger here means a later stinger plays silent until SetFadeIn or
            // SetVolume raises it again.
            if (eState == SlotCreditCounterStates.LOOPING)
            {
                if (pLoop != null)
                {
                    pLoop.SetFadeOut(duration, 100.0f, 16);
                }

                if (pStinger != null)
                {
                    pStinger.SetVolume(0);
                }
            }
        }

        public int GetVolume()
        {
            if (pLoop != null)
            {
                // The fractional part of the volume is truncated. With no loop this reports 0.
                return (int)pLoop.GetVolume();
            }
            return 0;
        }

        public void SetVolume(int vol)
        {
            if (pLoop != null)
            {
                pLoop.SetVolume((float)vol);
            }
            if (pStinger != null)
            {
                pStinger.SetVolume((float)vol);
            }
        }

        public bool IsPlaying()
        {
            if (pLoop != null)
            {
                return pLoop.IsPlaying();
            }
            return false;
        }

        public bool HasLoop()
        {
            if (pLoop != null)
            {
                return true;
            }
            return false;
        }


    }
}
