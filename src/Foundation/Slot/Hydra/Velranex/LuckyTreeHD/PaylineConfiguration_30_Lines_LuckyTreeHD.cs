/*
 * Defines the shape of each of thirty paylines over five reels and the color used to draw them, by
 * overriding two hooks that fill the inherited paylines and paylineColors fields. The shapes are
 * fixed literals, so the class holds no other state.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    /// <summary>
    /// These attributes drop IL2CPP's generated null, array-bounds and divide-by-zero checks for
    /// this class, so each index used here must stay within the sizes set below.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PaylineConfiguration_30_Lines_LuckyTreeHD : PaylineConfiguration
    {
        public PaylineConfiguration_30_Lines_LuckyTreeHD()
            : base()
        { }

        protected override void SetPaylineShapes()
        {
            paylines = new int[30][];

            // Each entry gives one row per reel, left to right, with rows numbered 1 to 3; this
            // line stays on row 2 of all five reels.
            paylines[0] = new int[] { 2, 2, 2, 2, 2 };
            paylines[1] = new int[] { 1, 1, 1, 1, 1 };
            paylines[2] = new int[] { 3, 3, 3, 3, 3 };
            // Rows 1, 2, 3, 2, 1 trace a V that reaches row 3 at the third reel.
            paylines[3] = new int[] { 1, 2, 3, 2, 1 };
            paylines[4] = new int[] { 3, 2, 1, 2, 3 };
            paylines[5] = new int[] { 2, 1, 1, 1, 2 };
            paylines[6] = new int[] { 2, 3, 3, 3, 2 };
            paylines[7] = new int[] { 1, 1, 2, 3, 3 };
            paylines[8] = new int[] { 3, 3, 2, 1, 1 };
            paylines[9] = new int[] { 2, 1, 2, 1, 2 };
            paylines[10] = new int[] { 2, 3, 2, 3, 2 };
            paylines[11] = new int[] { 1, 2, 2, 2, 3 };
            paylines[12] = new int[] { 3, 2, 2, 2, 1 };
            paylines[13] = new int[] { 2, 2, 1, 2, 3 };
            paylines[14] = new int[] { 2, 2, 3, 2, 1 };
            paylines[15] = new int[] { 1, 2, 1, 2, 1 };
            paylines[16] = new int[] { 3, 2, 3, 2, 3 };
            paylines[17] = new int[] { 1, 1, 3, 1, 1 };
            paylines[18] = new int[] { 3, 3, 1, 3, 3 };
            paylines[19] = new int[] { 2, 1, 3, 1, 2 };
            paylines[20] = new int[] { 2, 3, 1, 3, 2 };
            paylines[21] = new int[] { 1, 3, 1, 3, 1 };
            paylines[22] = new int[] { 3, 1, 3, 1, 3 };
            paylines[23] = new int[] { 1, 3, 3, 3, 1 };
            paylines[24] = new int[] { 3, 1, 1, 1, 3 };
            paylines[25] = new int[] { 1, 3, 2, 3, 1 };
            paylines[26] = new int[] { 3, 1, 2, 1, 3 };
            paylines[27] = new int[] { 2, 2, 3, 2, 2 };
            paylines[28] = new int[] { 2, 2, 1, 2, 2 };
            paylines[29] = new int[] { 1, 3, 1, 2, 2 };
        }

        protected override void SetPaylineColors()
        {
            paylineColors = new PhantomColor[] { new PhantomColor(1, 0.62352943f, 0, 1)// Gold
            		};
        }
    }
}
