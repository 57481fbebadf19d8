using System;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Rolls one random worn look for a three-reel mechanical game: wobble animation set, vertical
    /// offset and seam texture per reel.
    /// </summary>
    public class InitMechSlotGameAdvancedSettings
    {
        float fMaximiumOffsetAmount;

        //THESE ENUMS ARE FOR SETTING HOW WE WANT OUR SEAMS / Tears Etc To Be Applied
        public const int SEAM_ENUM_ONE = 0; // Top Seam
        public const int SEAM_ENUM_TWO = 1; // Bottom Seam
        public const int SEAM_ENUM_THREE = 2; // Back Top Seam
        public const int SEAM_ENUM_FOUR = 3; // Back Middle Seam
        public const int SEAM_ENUM_FIVE = 4; // Back Bottom Seam
        public const int SEAM_ENUM_SIX = 5; // Middle Seam
        public const int SEAM_ENUM_SEVEN = 6; // Front Pixel
        public const int SEAM_ENUM_EIGHT = 7; // Back Bottom Half Pixel

        public const float STANDARD_REELSPIN_SPEED = 0.0052f;

        public const float STANDARD_BOUNCE_ONE = 0.034722224f;
        public const float STANDARD_BOUNCE_TWO = -0.011111111f;
        public const float STANDARD_BOUNCE_THREE = 0.009722223f;
        public const float STANDARD_BOUNCE_PIXELS_PER_SECOND = STANDARD_REELSPIN_SPEED / 26;

        /// <summary>
        /// One entry per reel, each 0, 1 or 2, used as the first index into the overlay
        /// compositions.
        /// </summary>
        PhantomArrayList<int> pList_WobbleGraphicToUse = new PhantomArrayList<int>();        // Result List
        PhantomArrayList<int> pList_ShuffleListOfWobbles = new PhantomArrayList<int>();      // Shuffle List to ensure we don't always have the same reel getting the same results
        PhantomArrayList<int> pList_ShuffleListOfSeams = new PhantomArrayList<int>();        // Shuffle List to ensure we don't always have the same reel getting the same results

        PhantomArrayList<float> pList_ReelOffsetAmounts = new PhantomArrayList<float>();     // Result List of Offsets
        /// <summary>
        /// Indexed [reel][box][animation]: 3 reels, 1 box, 22 animations, as built in
        /// SetUpFinalReelOverlays.
        /// </summary>
        PhantomSprite[][][] _pSprite_FinalMechOverlays = new PhantomSprite[3][][];
        PhantomArrayList<PhantomTexture> pList_CleanSeams = new PhantomArrayList<PhantomTexture>();  //distinguishing between them, makes it easier than Specials whenever we need to dish out Clean or Dirty Seams
        PhantomArrayList<PhantomTexture> pList_DirtySeams = new PhantomArrayList<PhantomTexture>();

        public int iPercentage_Wobble_TopEnd = 40;
        public int iPercentage_Wobble_Middle = 39;
        public int iPercentage_Wobble_Bottom = 06;

        public int iPercentage_Offset_TopEnd = 40;
        public int iPercentage_Offset_Middle = 39;
        public int iPercentage_Offset_Bottom = 06;

        public int iPercentage_Seam_TopEnd = 40;
        public int iPercentage_Seam_Middle = 39;
        public int iPercentage_Seam_Bottom = 06;

        public InitMechSlotGameAdvancedSettings(float fSymbolHeight, AnimatingAEComposition[][][] ae_MechOverlays, PhantomArrayList<PhantomTexture> pListSeamz, bool bGameUsesSeamOptions = true, float fMaximumRandomYOffset = -1)
        {
            // Must run before SetUpFinalReelOverlays, which reads pList_WobbleGraphicToUse for
            // each reel.
            InitWobbleResults();
            SetupShuffledLists();
            SetUpFinalReelOverlays(ae_MechOverlays);

            // -1 means no value was passed; the default is an eighth of a symbol, e.g. height 160
            // gives up to 20 either way.
            if (fMaximumRandomYOffset == -1)
            {
                fMaximumRandomYOffset = fSymbolHeight / 8;
            }

            fMaximiumOffsetAmount = fMaximumRandomYOffset;
            // Runs after the maximum is set, because the random offsets are drawn within plus or
            // minus that value.
            InitOffsetResults();

            if (bGameUsesSeamOptions)
            {
                SetupSeams(pListSeamz);
            }

            // Runs even without seam options; in that case it only reassigns the overlay array to
            // itself.
            InitSeamOptionResults(_pSprite_FinalMechOverlays, bGameUsesSeamOptions);
        }

        public float MaximumRandomYOffset
        {
            get { return fMaximiumOffsetAmount; }
            set { fMaximiumOffsetAmount = value; }
        }

        private void SetupShuffledLists()
        {
            // SHUFFLED LIST SETUP FOR WOBBLE ANIMATIONS
            pList_ShuffleListOfWobbles.Add(SEAM_ENUM_ONE); // Straight Graphic
            pList_ShuffleListOfWobbles.Add(SEAM_ENUM_TWO); // Wobble 1
            pList_ShuffleListOfWobbles.Add(SEAM_ENUM_THREE); // Wobble 2

            pList_ShuffleListOfWobbles.Shuffle();

            // SHUFFLED LIST SETUP FOR SEAM OPTIONS
            pList_ShuffleListOfSeams = pList_ShuffleListOfWobbles;
        }

        /// <summary>
        /// Takes and removes the first entry; it fails once three entries have been taken from the
        /// shared list.
        /// </summary>
        public int GetShuffledWobbleList()
        {
            int iNumberInList = pList_ShuffleListOfWobbles.At(0);
            pList_ShuffleListOfWobbles.RemoveAt(0);
            return iNumberInList;
        }

        private int GetShuffledSeamList()
        {
            int iNumberInList = pList_ShuffleListOfSeams.At(0);
            pList_ShuffleListOfSeams.RemoveAt(0);
            return iNumberInList;
        }

        // WOBBLE ANIMATIONS SETUP CODE BELOW
        private void SetUpFinalReelOverlays(AnimatingAEComposition[][][] aeComp_MechOverlays)
        {
            int i;
            int j;
            int k;

            for (i = 0; i < _pSprite_FinalMechOverlays.Length; i++) // I = # of Reels == 3
            {
                _pSprite_FinalMechOverlays[i] = new PhantomSprite[1][];

                for (j = 0; j < _pSprite_FinalMechOverlays[i].Length; j++) // J (Always 1) is the first box in the reel
                {
                    _pSprite_FinalMechOverlays[i][j] = new PhantomSprite[22];

                    for (k = 0; k < _pSprite_FinalMechOverlays[i][j].Length; k++) // K = the ae for the overlay animations
                    {
                        _pSprite_FinalMechOverlays[i][j][k] = new PhantomSprite();
                        // Each reel's overlays are clones from the animation set chosen for that
                        // reel, so reels do not share composition state.
                        _pSprite_FinalMechOverlays[i][j][k].CreateFromAnimatingAEComposition(aeComp_MechOverlays[pList_WobbleGraphicToUse.At(i)][j][k].Clone());

                        if (k == 21) // Last Animation that we are going to Output the Final Result For now
                        {
                            PhantomLog.Debug("WOBBLE RESULT ON REEL " + (i + 1) + " == " + pList_WobbleGraphicToUse.At(i));
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Roll of 1 to 100: 40 and up gives no wobble, 6 to 39 wobble on one reel, 1 to 5 wobble
        /// on two. With the defaults that is 61, 34 and 5 percent.
        /// </summary>
        private void InitWobbleResults()
        {
            //Generate a random integer between 1 and 100 save it in iWobbleRand.
            int iWobbleRand = SDRandomSingleton.Instance.IntRange(1, 101);

            // Setting up Wobble Variables that Determine which animations wil be applied to the reels
            int iWobbleType_One = 2; // iWobbleType_One = Animation Set == SEAM_ENUM_THREE
            int iWobbleType_Two = 1; // iWobbleType_Two = Animation Set = SEAM_ENUM_TWO
            int iWobbleType_NoWobble = 0; // NoWobble = iWobbleType_None = Animation Set = SEAM_ENUM_ONE

            // NEED SLOT GAMES TO ALWAYS OUTPUT 3 RESULTS TO THE LIST DESPITE WETHER THIS IS TRUE OR FALSE

            if (iWobbleRand >= iPercentage_Wobble_TopEnd) // Currently == 40
            // first "if", if this is true, then we are in the area of the "pie" that represents "no wobble at all" therefore we will output that to the list.
            {
                PhantomLog.Debug("WOBBLE AMOUNTS = NONE");
                pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
            }
            else if (iWobbleRand <= iPercentage_Wobble_Middle && iWobbleRand >= iPercentage_Wobble_Bottom) // Slice 39 to 6
            {
                PhantomLog.Debug("WOBBLE AMOUNTS = 1 Wobble On 1 Reel");

                // SO WE ARE IN THE SECTION DENOTING THAT WE HAVE TO OUTPUT TO THE LIST THAT WE NEED TO HAVE 1 WOBBLE RESULT OUT OF 3 SPOTS
                int wobbleInThere = SDRandomSingleton.Instance.IntRange(0, 2);
                if (wobbleInThere == 0)
                {
                    pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                    pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                    pList_WobbleGraphicToUse.Add(iWobbleType_One);

                    // Shuffled so the wobbling reel is not always the third one.
                    ShuffleWobbleList();
                }
                else
                {
                    pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                    pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                    pList_WobbleGraphicToUse.Add(iWobbleType_Two);

                    ShuffleWobbleList();
                }
            }
            else
            {
                PhantomLog.Debug("WOBBLE AMOUNTS = 2 Wobbles On 2 Reels");
                pList_WobbleGraphicToUse.Add(iWobbleType_NoWobble);
                pList_WobbleGraphicToUse.Add(iWobbleType_Two);
                pList_WobbleGraphicToUse.Add(iWobbleType_One);

                ShuffleWobbleList();
            }
        }

        private void ShuffleWobbleList()
        {
            pList_WobbleGraphicToUse.Shuffle();
        }

        /// <summary>
        /// Same thresholds as the wobble roll, applied to the per-reel vertical offset.
        /// </summary>
        private void InitOffsetResults()
        {
            int iOffsetRand = SDRandomSingleton.Instance.IntRange(1, 101);

            float fNoOffset = 0f;

            // Both offsets are drawn every time even if unused, so the random sequence is consumed
            // the same way on every branch.
            float fOffsetOne = (float)SDRandomSingleton.Instance.GetDoubleRange(-fMaximiumOffsetAmount, fMaximiumOffsetAmount);
            float fOffsetTwo = (float)SDRandomSingleton.Instance.GetDoubleRange(-fMaximiumOffsetAmount, fMaximiumOffsetAmount);

            if (iOffsetRand >= iPercentage_Offset_TopEnd)
            {
                PhantomLog.Debug("OFFSET =  NO OFFSETS AT ALL");
                pList_ReelOffsetAmounts.Add(fNoOffset);
                pList_ReelOffsetAmounts.Add(fNoOffset);
                pList_ReelOffsetAmounts.Add(fNoOffset);
            }
            else if (iOffsetRand <= iPercentage_Offset_Middle && iOffsetRand >= iPercentage_Offset_Bottom)
            {
                PhantomLog.Debug("OFFSET =  1 OFFSET ON 1 REEL");
                pList_ReelOffsetAmounts.Add(fOffsetOne);
                pList_ReelOffsetAmounts.Add(fNoOffset);
                pList_ReelOffsetAmounts.Add(fNoOffset);
                pList_ReelOffsetAmounts.Shuffle();
            }
            else
            {
                PhantomLog.Debug("OFFSET =  2 OFFSETS ON 2 REELS");
                pList_ReelOffsetAmounts.Add(fOffsetOne);
                pList_ReelOffsetAmounts.Add(fOffsetTwo);
                pList_ReelOffsetAmounts.Add(fNoOffset);
                pList_ReelOffsetAmounts.Shuffle();
            }
        }

        /// <summary>
        /// iReel must be 0, 1 or 2; the list always holds exactly three values.
        /// </summary>
        public float GetReelOffsetAmount(int iReel)
        {
            float fOffsetAmount = pList_ReelOffsetAmounts.At(iReel);
            PhantomLog.Debug("OFFSET RESULT = " + fOffsetAmount);

            return fOffsetAmount;
        }

        /// <summary>
        /// Expects at least 8 textures: indices 0-2 are clean seams and 3-7 are dirty seams.
        /// </summary>
        private void SetupSeams(PhantomArrayList<PhantomTexture> pListSeamz)
        {
            pList_DirtySeams = new PhantomArrayList<PhantomTexture>();
            pList_CleanSeams = new PhantomArrayList<PhantomTexture>();

            int i;
            for (i = 0; i < 3; i++)
            {
                pList_CleanSeams.Add(pListSeamz.At(i));
            }

            for (i = 3; i < 8; i++)
            {
                pList_DirtySeams.Add(pListSeamz.At(i));
            }

            pList_DirtySeams.Shuffle();
            pList_CleanSeams.Shuffle();
        }

        private PhantomSprite GetRandomCleanSeam()
        {
            PhantomTexture pTexture_CleanSeam = pList_CleanSeams.At(0);
            PhantomSprite pSprite_CleanSeam = new PhantomSprite();
            pSprite_CleanSeam.CreateFromPhantomTexture(pTexture_CleanSeam); // Setup Our New Clean Seam Sprite
            // Each seam texture is used at most once, so three clean draws use up the three clean
            // seams.
            pList_CleanSeams.RemoveAt(0); // Remove From Our List of Seams That We Can Use Anymore. Because We want to use them just once.
            return pSprite_CleanSeam; // Return New Clean Seam To Caller
        }

        private PhantomSprite GetRandomDirtySeam()
        {
            PhantomTexture pTexture_DirtySeam = pList_DirtySeams.At(0);
            PhantomSprite pSprite_DirtySeam = new PhantomSprite();
            pSprite_DirtySeam.CreateFromPhantomTexture(pTexture_DirtySeam); // Setup Our New Dirty Seam Sprite
            pList_DirtySeams.RemoveAt(0); // Remove From Our List of Seams That We Can Use Anymore. Because We want to use them just once.

            return pSprite_DirtySeam; // Return New Dirty Seam To Caller
        }

        //this is our seamz
        private void InitSeamOptionResults(PhantomSprite[][][] reelStripOverlaysIn, bool bGameUsesSeamOptions)
        {
            int iSeamsRand = UnityEngine.Random.Range(1, 101);

            int iCleanSeamOne = SEAM_ENUM_ONE; // top seam

            _pSprite_FinalMechOverlays = reelStripOverlaysIn;

            if (bGameUsesSeamOptions)
            {
                if (iSeamsRand >= iPercentage_Seam_TopEnd)
                {
                    PhantomLog.Debug("SEAM RESULTS = NO TAPE OR TEARS SHOULD BE CLEAN");
                    // Replaces layer SEAM_ENUM_ONE of animation 21, the last overlay, on a reel
                    // taken from the shared shuffle list.
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                }
                else if (iSeamsRand <= iPercentage_Seam_Middle && iSeamsRand >= iPercentage_Seam_Bottom)
                {
                    PhantomLog.Debug("SEAM RESULTS = 1 REEL HAS TAPE / TEARS");
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomDirtySeam(), false);
                }
                else
                {
                    PhantomLog.Debug("SEAM RESULTS = 2 REELS HAVE TAPE / TEARS");
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomCleanSeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomDirtySeam(), false);
                    _pSprite_FinalMechOverlays[GetShuffledSeamList()][0][21].GetAEComp().ReplaceLayerWithPhantomSprite(iCleanSeamOne, GetRandomDirtySeam(), false);
                }
            }
        }

        /// <summary>
        /// Returns the same array that was altered, not a copy.
        /// </summary>
        public PhantomSprite[][][] ReturnAlteredMechanicalOverlays()
        {
            return _pSprite_FinalMechOverlays;
        }

    }

}
