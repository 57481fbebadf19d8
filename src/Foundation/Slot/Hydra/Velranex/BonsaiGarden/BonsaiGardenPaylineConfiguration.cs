/*
 * Defines 30 paylines, each as one row value per reel for five reels, and gives every payline the
 * same red colour.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class BonsaiGardenPaylineConfiguration : PaylineConfiguration
    {
		public BonsaiGardenPaylineConfiguration()
		{
		}

        protected override void SetPaylineShapes()
        {            
            // Each array has five entries, one per reel in reel order, with values 1 to 3. For
            // example, payline 3 {1,2,3,2,1} goes from row value 1 up to 3 at the middle reel and
            // back to 1.
            paylines = new int[30][];
            paylines[0] = new int[] { 2, 2, 2, 2, 2 };
            paylines[1] = new int[] { 1, 1, 1, 1, 1 };
            paylines[2] = new int[] { 3, 3, 3, 3, 3 };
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
            // Sized from paylines.Length, so SetPaylineShapes must have run first; adding a
            // payline then adds a colour automatically.
            paylineColors = new PhantomColor[paylines.Length];

            for (int _Counter = 0; _Counter < paylineColors.Length; _Counter++)
            {
                // Components are fractions of 255 in the 0 to 1 range: 202/255 ≈ 0.79 red, 38/255
                // ≈ 0.15 green, 52/255 ≈ 0.20 blue, and 255/255 = 1 alpha, fully opaque.
                paylineColors[_Counter] = new PhantomColor(
                       202.0f / 255.0f,
                       38.0f / 255.0f,
                       52.0f / 255.0f,
                       255.0f / 255.0f
                   );
            }
        }
    }
}
