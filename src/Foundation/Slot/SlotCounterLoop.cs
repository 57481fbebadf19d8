/*
 * Plays a looping sound while a credit counter runs and ends it on the loop's beat. Start begins
 * the loop and Stop asks for an ending. Update, which must be called every frame, waits for the
 * next beat boundary before playing the stinger and fading the loop out. States go from IDLE to
 * LOOPING to PLAYING_STINGER and back to IDLE, all timed against the time recorded in Start.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotCounterLoop
    {
        protected SlotCreditCounterStates eState;
        protected float fEnderTimer;
        protected float fFadeLoopDelay;
        protected float fBeatTime; // ms
        /// <summary>
        /// Number of whole beats that had passed when Stop was called.
        /// </summary>
        protected int iEnderBeatPoint;

        protected PhantomSample pLoop;
        protected PhantomSample pStinger;

        public SlotCounterLoop()
        {
            pLoop = null;
            pStinger = null;
            eState = SlotCreditCounterStates.IDLE;
            fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            fBeatTime = 125;
            fFadeLoopDelay = 100;
            iEnderBeatPoint = 0;
        }
        public void Update()
        {
            switch (eState)
            {
                case SlotCreditCounterStates.IDLE:
                    break;
                case SlotCreditCounterStates.LOOPING:
                    break;
                case SlotCreditCounterStates.PLAYING_STINGER:
                    // Waits for the end of the beat in which Stop fell. With 125 ms beats and Stop
                    // at 300 ms after Start, iEnderBeatPoint is 2, so the stinger plays once 375
                    // ms have passed.
                    if (PhantomUtil.PhantomGetTimeMS() - fEnderTimer >= ((iEnderBeatPoint + 1) * (fBeatTime)))
                    {
                        eState = SlotCreditCounterStates.IDLE;

                        if (null != pStinger)
                        {
                            pStinger.Play();
                        }

                        if (null != pLoop)
                        {
                            pLoop.SetFadeOut(fFadeLoopDelay);
                        }
                    }
                    break;
            }
        }
        public void Start(PhantomSample loopSFXSample, PhantomSample stingerSFXFilename, float loopBeatTime)
        {
            // A loop still playing from an earlier Start is stopped before being replaced; with a
            // null new loop, state and timer are left as they were.
            if (null != pLoop && pLoop.IsPlaying())
            {
                pLoop.Stop();
            }

            pLoop = loopSFXSample;
            pStinger = stingerSFXFilename;

            if (null != pLoop)
            {
                pLoop.Loop();
                eState = SlotCreditCounterStates.LOOPING;
                fBeatTime = loopBeatTime;
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }
        public void StartAtVolume(PhantomSample loopSFXSample, PhantomSample stingerSFXFilename, float loopBeatTime, int iVolume)
        {
            if (null != pLoop && pLoop.IsPlaying())
            {
                pLoop.Stop();
            }

            pLoop = loopSFXSample;
            pStinger = stingerSFXFilename;

            if (null != pLoop)
            {
                pLoop.Loop(iVolume);
                eState = SlotCreditCounterStates.LOOPING;
                fBeatTime = loopBeatTime;
                fEnderTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }
        /// <summary>
        /// Only a looping counter moves to PLAYING_STINGER; calling Stop again while waiting keeps
        /// the first beat point.
        /// </summary>
        public void Stop()
        {
            if (null == pLoop)
            {
                return;
            }

            if (eState == SlotCreditCounterStates.LOOPING)
            {
                eState = SlotCreditCounterStates.PLAYING_STINGER;
                iEnderBeatPoint = (int)(((PhantomUtil.PhantomGetTimeMS() - fEnderTimer) / (fBeatTime)));
            }
        }

        public bool IsPlaying()
        {
            if (null != pLoop)
            {
                return pLoop.IsPlaying();
            }
            return false;
        }
    }
}
