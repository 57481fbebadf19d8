/*
 * Adds sound to a spinning prize wheel on top of the base wheel. Each time the wedge under the
 * needle changes, it plays a randomly chosen needle tick. A looping spin sound gives way to a
 * looping slow-down sound once the wheel has held top speed long enough, and stop and sparkle
 * sounds play when it halts. The setters supply the samples, and every sample is null-checked, so
 * a missing one is just silent.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    using UnityEngine;

    using RENNOTIA.Commons;

    public class CheshireCatHDWheel : HydraWheelv2
    {
        PhantomSample[] pSamples_NeedleTick;
        PhantomSample pSample_WheelSlowDown;
        PhantomSample pSample_WheelStopSparkle;

        /// <summary>
        /// Last wedge seen by Update; a tick plays only when GetCurrentWedgeID() differs from this.
        /// </summary>
        int iCurrentWedgeID;
        /// <summary>
        /// Index of the last tick sample played, kept so two ticks in a row differ; it starts at 0,
        /// so the first tick avoids index 0 when there are several samples.
        /// </summary>
        int iPreviousTick;

        public void SetNeedleTickSamples(PhantomSample[] ticks)
        {
            this.pSamples_NeedleTick = ticks;
        }

        public void SetSlowDownSample(PhantomSample slowDown)
        {
            this.pSample_WheelSlowDown = slowDown;
        }

        public void SetStopSparkleSample(PhantomSample sparkle)
        {
            this.pSample_WheelStopSparkle = sparkle;
        }

        public override void Update()
        {
            base.Update();

            if (this.iCurrentWedgeID != this.GetCurrentWedgeID() && this.pSamples_NeedleTick != null)
            {
                this.iCurrentWedgeID = this.GetCurrentWedgeID();

                if (this.pSamples_NeedleTick.Length > 0)
                {
                    int _randomWedgeTick;

                    // Unity's integer Random.Range excludes the upper bound; with 3 samples and a
                    // previous tick of 1 this redraws until it gets 0 or 2, and with one sample
                    // the Length > 1 check ends the loop at once.
                    do
                    {
                        _randomWedgeTick = Random.Range(0, this.pSamples_NeedleTick.Length);
                    }
                    while (_randomWedgeTick == iPreviousTick && this.pSamples_NeedleTick.Length > 1);

                    iPreviousTick = _randomWedgeTick;

                    this.pSamples_NeedleTick[_randomWedgeTick].Play();
                }
            }
        }

        /// <summary>
        /// Does not call the base method; it only starts the spin sample as a loop, which
        /// UpdateMaxSpeed later stops.
        /// </summary>
        public override void OnSpinStarted()
        {
            if (this.pSample_SpinStarted != null)
            {
                this.pSample_SpinStarted.Loop();
            }
        }

        public override void OnSpinStopped()
        {
            // stop the slow down loop after the wheel spin finished and play the stop sounds
            if (this.pSample_WheelSlowDown != null)
            {
                this.pSample_WheelSlowDown.Stop();
            }

            if (this.pSample_SpinStopped != null)
            {
                this.pSample_SpinStopped.Play();
            }

            if (this.pSample_WheelStopSparkle != null)
            {
                this.pSample_WheelStopSparkle.Play();
            }
        }

        protected override void UpdateMaxSpeed()
        {
            // Once time in the max-speed state reaches fMinDurationAtMaxSpeed, the spin loop is
            // swapped for the slow-down loop, and this swap repeats on every call after that,
            // before the base logic runs.
            float _mCurrentDurartion = this.fTime - this.fStateStartTime;

            if (_mCurrentDurartion >= this.fMinDurationAtMaxSpeed)
            {
                if (this.pSample_SpinStarted != null)
                {
                    this.pSample_SpinStarted.Stop();
                }

                if (pSample_WheelSlowDown != null)
                {
                    this.pSample_WheelSlowDown.Loop();
                }
            }

            base.UpdateMaxSpeed();
        }
    }
}
