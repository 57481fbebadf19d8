using System;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Loads the art of mechanical reels from an asset map: the seam textures to choose from, and
    /// for each reel the stop animations of its one box, one per strip frame.
    /// </summary>
    public class MechanicalReelLoader
    {
        private readonly int iNumReels;
        private readonly int iNumFrames;
        private PhantomArrayList<PhantomTexture> pList_SeamOptions = new PhantomArrayList<PhantomTexture>();

        public MechanicalReelLoader(int iNumReels, int iNumFrames)
        {
            this.iNumReels = iNumReels;
            this.iNumFrames = iNumFrames;
        }

        /// <summary>
        /// Loads the seam textures named prefix + index + suffix, index from 0 to the count.
        /// </summary>
        public void SetListOfSeamOptions(Func<string, PhantomTexture> getTexture, string sPrefix, string sSuffix, int iCount)
        {
            pList_SeamOptions = new PhantomArrayList<PhantomTexture>();
            for (int i = 0; i < iCount; i++)
            {
                pList_SeamOptions.Add(getTexture(sPrefix + i + sSuffix));
            }
        }

        public PhantomArrayList<PhantomTexture> GetListOfSeamsOptions()
        {
            return pList_SeamOptions;
        }

        /// <summary>
        /// The stop animations by reel, box (one per reel) and frame: prefix + reel number (from 1)
        /// + suffix + frame number (from 1, two digits).
        /// </summary>
        public AnimatingAEComposition[][][] GetMechOverlays(Func<string, AnimatingAEComposition> getAeComposition, string sPrefix, string sSuffix)
        {
            AnimatingAEComposition[][][] overlays = new AnimatingAEComposition[iNumReels][][];
            for (int iReel = 0; iReel < iNumReels; iReel++)
            {
                overlays[iReel] = new AnimatingAEComposition[1][];
                overlays[iReel][0] = new AnimatingAEComposition[iNumFrames];
                for (int iFrame = 0; iFrame < iNumFrames; iFrame++)
                {
                    overlays[iReel][0][iFrame] = getAeComposition(sPrefix + (iReel + 1) + sSuffix + (iFrame + 1).ToString("00"));
                }
            }
            return overlays;
        }
    }
}
