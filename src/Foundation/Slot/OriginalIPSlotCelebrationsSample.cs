/*
 * Wraps a set of celebration loop samples and optional stingers and hands out one at a time. When
 * an array has more than one entry, a RandomWithoutRepeat picks the index; with a single entry
 * that entry is always returned, and a null array yields null.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class OriginalIPSlotCelebrationsSample
    {
        protected PhantomSample[] pSamples_Samples;
        protected PhantomSample[] pSamples_Stingers;
        protected bool bIsCounterLoop;

        protected RandomWithoutRepeat rwr_Samples;
        protected RandomWithoutRepeat rwr_Stingers;

        public OriginalIPSlotCelebrationsSample(PhantomSample[] pSamples_Samples, PhantomSample[] pSample_Stingers = null, bool bIsCounterLoop = false)
        {
            this.pSamples_Samples = pSamples_Samples;
            pSamples_Stingers = pSample_Stingers;
            this.bIsCounterLoop = bIsCounterLoop;

            CreateRandomWithoutRepeatElements();
        }

        void CreateRandomWithoutRepeatElements()
        {
            // Generators exist only for arrays of two or more, so one-entry arrays fall back to
            // index 0 in the getters.
            if (pSamples_Samples != null && pSamples_Samples.Length > 1)
                rwr_Samples = new RandomWithoutRepeat(0, pSamples_Samples.Length);
            if (pSamples_Stingers != null && pSamples_Stingers.Length > 1)
                rwr_Stingers = new RandomWithoutRepeat(0, pSamples_Stingers.Length);
        }

        public PhantomSample GetSample()
        {
            PhantomSample pSampleToReturn = null;

            if (pSamples_Samples != null)
            {
                if (rwr_Samples != null)
                    pSampleToReturn = pSamples_Samples[rwr_Samples.GetNextIndex()];
                else
                    pSampleToReturn = pSamples_Samples[0];
            }

            return pSampleToReturn;
        }

        public PhantomSample GetStinger()
        {
            PhantomSample pSampleToReturn = null;
            if (pSamples_Stingers != null)
            {
                if (rwr_Stingers != null)
                    pSampleToReturn = pSamples_Stingers[rwr_Stingers.GetNextIndex()];
                else
                    pSampleToReturn = pSamples_Stingers[0];
            }
            return pSampleToReturn;
        }

        public bool GetIsCounterLoop()
        {
            return bIsCounterLoop;
        }

        public void Stop()
        {
            // Stops every main sample; stingers are not touched.
            if (pSamples_Samples != null)
                for (int i = 0; i < pSamples_Samples.Length; i++)
                {
                    pSamples_Samples[i].Stop();
                }
        }
    }
}
