/*
 * Defines a fixed table of 50 five-position line patterns and a matching table of 50 colours, by
 * overriding two hooks of PaylineConfiguration that fill the inherited paylines and paylineColors
 * fields. Index N in one table goes with index N in the other, so both must keep the same length
 * and order. Each method builds a new array and assigns it, replacing whatever the field held
 * before. Neither method reads the other's output, and nothing in this class requires one to run
 * before the other.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
    /// <summary>
    /// These attributes tell IL2CPP to leave out null, array-bounds and divide-by-zero checks in
    /// this class's generated code, so the fixed sizes and indices below have to stay in step by
    /// hand.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]
	public class PaylineConfiguration_50_Lines_GarteZo_CatsHatsBats : PaylineConfiguration
	{
        /// <summary>
        /// Adds nothing to construction and only calls the parameterless base constructor.
        /// </summary>
        public PaylineConfiguration_50_Lines_GarteZo_CatsHatsBats() : base() 
        {
		}
  
        /// <summary>
        /// Holds 50 patterns of five integers each, and every integer is 1, 2 or 3. Adding a
        /// pattern means enlarging the array and also adding a colour at the same index.
        /// </summary>
        protected override void SetPaylineShapes()
        {
            // The outer size of 50 must match the last index written below, 49, because bounds
            // checks are off.
            paylines = new int[50][];
            // Entries 0 to 2 use one value at all five positions: 2, then 1, then 3.
            paylines[ 0] = new []{2, 2, 2, 2, 2};
            paylines[ 1] = new []{1, 1, 1, 1, 1};
            paylines[ 2] = new []{3, 3, 3, 3, 3};
            // Entries 3 and 4 mirror each other, each moving one step per position and back,
            // 1-2-3-2-1 and 3-2-1-2-3.
            paylines[ 3] = new []{1, 2, 3, 2, 1};
            paylines[ 4] = new []{3, 2, 1, 2, 3};
            paylines[ 5] = new []{1, 1, 2, 1, 1};
            paylines[ 6] = new []{3, 3, 2, 3, 3};
            paylines[ 7] = new []{2, 3, 3, 3, 2};
            paylines[ 8] = new []{2, 1, 1, 1, 2};
            paylines[ 9] = new []{1, 3, 3, 3, 1};
            paylines[10] = new []{3, 1, 1, 1, 3};
            paylines[11] = new []{1, 2, 1, 2, 1};
            paylines[12] = new []{3, 2, 3, 2, 3};
            paylines[13] = new []{2, 2, 1, 2, 2};
            paylines[14] = new []{2, 2, 3, 2, 2};
            paylines[15] = new []{2, 1, 2, 1, 2};
            paylines[16] = new []{2, 3, 2, 3, 2};
            paylines[17] = new []{1, 2, 2, 2, 1};
            paylines[18] = new []{3, 2, 2, 2, 3};
            paylines[19] = new []{2, 1, 3, 1, 2};
            // Entries 20 to 29 pair up as mirrors, swapping 1 and 3 while 2 stays put, for example
            // 1,1,1,2,3 and 3,3,3,2,1.
            paylines[20] = new []{1, 1, 1, 2, 3};
            paylines[21] = new []{3, 3, 3, 2, 1};
            paylines[22] = new []{1, 2, 3, 3, 3};
            paylines[23] = new []{3, 2, 1, 1, 1};
            paylines[24] = new []{1, 1, 2, 3, 3};
            paylines[25] = new []{3, 3, 2, 1, 1};
            paylines[26] = new []{2, 1, 2, 3, 2};
            paylines[27] = new []{2, 3, 2, 1, 2};
            paylines[28] = new []{3, 3, 2, 1, 2};
            paylines[29] = new []{1, 1, 2, 3, 2};
            paylines[30] = new []{2, 3, 1, 3, 2};
            paylines[31] = new []{3, 1, 2, 1, 3};
            paylines[32] = new []{1, 3, 2, 3, 1};
            paylines[33] = new []{1, 3, 1, 3, 1};
            paylines[34] = new []{3, 1, 3, 1, 3};
            // Entries 35 to 43 differ from a flat line only at the ends, for example 2,2,2,2,3
            // leaves the middle value only at the last position.
            paylines[35] = new []{2, 2, 2, 2, 3};
            paylines[36] = new []{2, 2, 2, 2, 1};
            paylines[37] = new []{1, 2, 2, 2, 3};
            paylines[38] = new []{3, 2, 2, 2, 1};
            paylines[39] = new []{2, 2, 2, 3, 3};
            paylines[40] = new []{2, 3, 3, 3, 3};
            paylines[41] = new []{2, 1, 1, 1, 1};
            paylines[42] = new []{1, 1, 1, 1, 2};
            paylines[43] = new []{3, 3, 3, 3, 2};
            paylines[44] = new []{1, 2, 1, 2, 3};
            paylines[45] = new []{3, 2, 3, 2, 1};
            paylines[46] = new []{1, 2, 3, 2, 3};
            paylines[47] = new []{3, 2, 1, 2, 1};
            paylines[48] = new []{1, 1, 3, 1, 1};
            paylines[49] = new []{3, 3, 1, 3, 3};
        }

        /// <summary>
        /// Builds one colour per pattern index, so paylines[k] is drawn with paylineColors[k].
        /// </summary>
        protected override void SetPaylineColors()
        {
            // Must hold exactly 50 entries to match paylines, because the index checks are
            // disabled.
            paylineColors = new PhantomColor[50];
		    // Each of the first three arguments is a 0–255 value divided by 255f to give a float
		    // from 0 to 1, for example 159f/255f ≈ 0.624. The fourth argument is always 1f.
		    // Entries 0 to 29 step through a gradient from orange through magenta, blue and green
		    // to yellow-green.
		    paylineColors[ 0] = new PhantomColor(255f/255f,  159f/255f,  0f/255f, 1f);
		    paylineColors[ 1] = new PhantomColor(255f/255f,  106f/255f,  0f/255f, 1f);
		    paylineColors[ 2] = new PhantomColor(255f/255f,  60f/255f,  0f/255f, 1f);
		    paylineColors[ 3] = new PhantomColor(255f/255f,  23f/255f,  0f/255f, 1f);
		    paylineColors[ 4] = new PhantomColor(253f/255f,  31f/255f,  31f/255f, 1f);
		    paylineColors[ 5] = new PhantomColor(255f/255f,  13f/255f,  48f/255f, 1f);
		    paylineColors[ 6] = new PhantomColor(255f/255f,  0f/255f,  74f/255f, 1f);
		    paylineColors[ 7] = new PhantomColor(255f/255f,  0f/255f,  118f/255f, 1f);
		    paylineColors[ 8] = new PhantomColor(255f/255f,  0f/255f,  174f/255f, 1f);
		    paylineColors[ 9] = new PhantomColor(255f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[10] = new PhantomColor(204f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[11] = new PhantomColor(144f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[12] = new PhantomColor(84f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[13] = new PhantomColor(60f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[14] = new PhantomColor(33f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[15] = new PhantomColor(0f/255f,  44f/255f,  255f/255f, 1f);
		    paylineColors[16] = new PhantomColor(0f/255f,  108f/255f,  255f/255f, 1f);
		    paylineColors[17] = new PhantomColor(0f/255f,  156f/255f,  255f/255f, 1f);
		    paylineColors[18] = new PhantomColor(0f/255f,  209f/255f,  255f/255f, 1f);
		    paylineColors[19] = new PhantomColor(0f/255f,  253f/255f,  255f/255f, 1f);
		    paylineColors[20] = new PhantomColor(0f/255f,  255f/255f,  123f/255f, 1f);
		    paylineColors[21] = new PhantomColor(31f/255f,  255f/255f,  3f/255f, 1f);
		    paylineColors[22] = new PhantomColor(1f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[23] = new PhantomColor(75f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[24] = new PhantomColor(100f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[25] = new PhantomColor(119f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[26] = new PhantomColor(143f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[27] = new PhantomColor(171f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[28] = new PhantomColor(195f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[29] = new PhantomColor(211f/255f,  255f/255f,  45f/255f, 1f);
		    paylineColors[30] = new PhantomColor(204f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[31] = new PhantomColor(144f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[32] = new PhantomColor(84f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[33] = new PhantomColor(60f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[34] = new PhantomColor(33f/255f,  0f/255f,  255f/255f, 1f);
		    paylineColors[35] = new PhantomColor(0f/255f,  44f/255f,  255f/255f, 1f);
		    paylineColors[36] = new PhantomColor(0f/255f,  108f/255f,  255f/255f, 1f);
		    paylineColors[37] = new PhantomColor(0f/255f,  156f/255f,  255f/255f, 1f);
		    paylineColors[38] = new PhantomColor(0f/255f,  209f/255f,  255f/255f, 1f);
		    paylineColors[39] = new PhantomColor(0f/255f,  253f/255f,  255f/255f, 1f);
		    paylineColors[40] = new PhantomColor(0f/255f,  255f/255f,  123f/255f, 1f);
		    paylineColors[41] = new PhantomColor(31f/255f,  255f/255f,  3f/255f, 1f);
		    paylineColors[42] = new PhantomColor(1f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[43] = new PhantomColor(75f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[44] = new PhantomColor(100f/255f,  255f/255f,  1f/255f, 1f);
		    paylineColors[45] = new PhantomColor(119f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[46] = new PhantomColor(143f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[47] = new PhantomColor(171f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[48] = new PhantomColor(195f/255f,  255f/255f,  0f/255f, 1f);
		    paylineColors[49] = new PhantomColor(211f/255f,  255f/255f,  45f/255f, 1f);
        }
	}
}
