/*
 * Defines the ten paylines of a five-reel, three-row game and the colour drawn for each. Each
 * payline is an array of five row numbers, one per reel from left to right, with rows counted from
 * 1 at the top. Both arrays are filled by overrides of the base configuration's setup methods.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using System.Linq;
    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;

    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsPaylineConfig : PaylineConfiguration
    {
        public VegasHitsPaylineConfig()
            : base()
        {
        }

        protected override void SetPaylineShapes()
        {
            // Ten lines. Each entry must have one row per reel, so five values in the range 1 to
            // 3.
            paylines = new int[10][];

            //top to bottom 'table sort' starting from '1'
            paylines[0] = new int[] { 2, 2, 2, 2, 2 };
            paylines[1] = new int[] { 1, 1, 1, 1, 1 };
            paylines[2] = new int[] { 3, 3, 3, 3, 3 };

            // V shapes: top, middle, bottom, middle, top, and its mirror.
            paylines[3] = new int[] { 1, 2, 3, 2, 1 };
            paylines[4] = new int[] { 3, 2, 1, 2, 3 };

            // Middle row at both ends with the three inner reels on the top row, then the same
            // shape on the bottom row.
            paylines[5] = new int[] { 2, 1, 1, 1, 2 };
            paylines[6] = new int[] { 2, 3, 3, 3, 2 };

            // Diagonals that hold one row for two reels, cross the middle on reel 3 and hold the
            // opposite row for the last two reels.
            paylines[7] = new int[] { 1, 1, 2, 3, 3 };
            paylines[8] = new int[] { 3, 3, 2, 1, 1 };

            // Zigzag between the middle and top rows.
            paylines[9] = new int[] { 2, 1, 2, 1, 2 };
        }

        protected override void SetPaylineColors()
        {
            // One colour per payline, in payline order. All ten are the same opaque near-white,
            // given as 0-255 channel values divided by 255.
            paylineColors = new PhantomColor[] {
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
                new PhantomColor(252f/255f,253f/255f,253f/255f,1f),
            };
        }
    }
}
