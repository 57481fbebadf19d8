namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Holds information about a weighted reel
    /// </summary>
    public class WeightedReelInfo
    {
        /// <summary>
        /// Initialize new instance of this class
        /// </summary>
        /// <param name="iRowOffset">State that determines how to use weights list to decide final symbol</param>
        /// <param name="reelWeights">List of weighted array of symbol ids</param>
        public WeightedReelInfo(int iRowOffset, PhantomWeightTable[] reelWeights)
        {
            Weights = reelWeights;
            RowOffset = iRowOffset;
        }

        /// <summary>
        /// The list of weighted symbol ids we should look through when determining the symbols
        /// </summary>
        public PhantomWeightTable[] Weights { get; private set; }
        public int RowOffset { get; private set; }

        /// <summary>
        /// Clone all of the data in this class and return the new instance of it
        /// </summary>
        /// <returns>The new instance which will contain copies of all the data</returns>
        public WeightedReelInfo Clone()
        {
            PhantomWeightTable[] weights = new PhantomWeightTable[Weights.Length];
            for (int i = 0; i < weights.Length; ++i)
            {
                weights[i] = Weights[i].Clone();
            }

            WeightedReelInfo newInfo = new WeightedReelInfo(RowOffset, weights);
            return newInfo;
        }
    }
}
