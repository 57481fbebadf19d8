namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    public partial class UltimateFireLinkOlveraStreetMathModel
    {
        /// <summary>
        /// The hold-and-play cells draw their stops from these auxiliary strips (the numbers
        /// SetReelsDictionary hands out, 0 to 9), each HOLD_AND_PLAY_AUXILIARY_STOPS stops long.
        /// </summary>
        private const int HOLD_AND_PLAY_AUXILIARY_STRIPS = 10;
        private const int HOLD_AND_PLAY_AUXILIARY_STOPS = 20;

        /// <summary>
        /// The stop weights written here rather than in the math document: every stop of an
        /// auxiliary hold-and-play strip is as likely as the others. Registered before the math
        /// document is read, they are the ones GetRandomStopForReel draws with.
        /// </summary>
        private void InitHardCodedMathVars()
        {
            int[][] iWeights = new int[HOLD_AND_PLAY_AUXILIARY_STRIPS][];
            for (int iStrip = 0; iStrip < iWeights.Length; iStrip++)
            {
                iWeights[iStrip] = new int[HOLD_AND_PLAY_AUXILIARY_STOPS];
                for (int iStop = 0; iStop < HOLD_AND_PLAY_AUXILIARY_STOPS; iStop++)
                {
                    iWeights[iStrip][iStop] = 1;
                }
            }
            ReelWeights.Add("HoldAndPlayAuxiliary", CreateWeightTable(iWeights, 0));
        }
    }
}
