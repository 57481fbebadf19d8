/*
 * Defines sixty five-entry paylines and sixty colors through the two PaylineConfiguration
 * overrides. In every shape, the first two values are each 1 or 2, and the last three range from 1
 * to 4. The rows fall into four blocks of fifteen, keyed by their first two values: 1,1 for rows 0
 * to 14, 1,2 for 15 to 29, 2,1 for 30 to 44 and 2,2 for 45 to 59. The color table repeats one
 * color across each block of fifteen, so when entries are paired by index, each block shows a
 * single color. The methods share nothing but the inherited fields and can run in either order.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The color blocks depend on the shape blocks keeping fifteen rows each. Moving a row into
    /// another block, or inserting one, shifts every later row onto a different color.
    /// </summary>
    public class PaylineConfiguration_60_Lines_MoneyBurst : PaylineConfiguration
    {
        /// <summary>
        /// Only calls the base constructor, so any call to the overrides during construction comes
        /// from PaylineConfiguration.
        /// </summary>
        public PaylineConfiguration_60_Lines_MoneyBurst() : base()
        { }

        /// <summary>
        /// Assigns indices 0 through 59 one by one. Steps between neighbouring values are not
        /// limited to one; for example, row 12, 1, 1, 4, 3, 4, jumps from 1 to 4 at the third
        /// position.
        /// </summary>
        protected override void SetPaylineShapes()
        {
            // Sized to sixty to match the sixty color entries. An index of 60 or more throws
            // IndexOutOfRangeException, and an index skipped below that stays null.
            paylines = new int[60][];

            // First block: rows 0 to 14 all begin 1, 1, and each takes the first color entry.
            paylines[0] = new int[] {1, 1, 1, 1, 1};
            paylines[1] = new int[] {1, 1, 1, 1, 2};
            paylines[2] = new int[] {1, 1, 1, 2, 1};
            paylines[3] = new int[] {1, 1, 1, 2, 3};
            paylines[4] = new int[] {1, 1, 2, 1, 1};
            paylines[5] = new int[] {1, 1, 2, 1, 2};
            paylines[6] = new int[] {1, 1, 2, 2, 2};
            paylines[7] = new int[] {1, 1, 2, 3, 2};
            paylines[8] = new int[] {1, 1, 3, 2, 1};
            paylines[9] = new int[] {1, 1, 3, 3, 3};
            paylines[10] = new int[] {1, 1, 3, 4, 3};
            paylines[11] = new int[] {1, 1, 3, 4, 4};
            paylines[12] = new int[] {1, 1, 4, 3, 4};
            paylines[13] = new int[] {1, 1, 4, 3, 2};
            paylines[14] = new int[] {1, 1, 4, 4, 4};
            // Second block: rows 15 to 29 all begin 1, 2, and each takes the second color.
            paylines[15] = new int[] {1, 2, 1, 1, 1};
            paylines[16] = new int[] {1, 2, 1, 2, 1};
            paylines[17] = new int[] {1, 2, 1, 2, 3};
            paylines[18] = new int[] {1, 2, 2, 1, 1};
            paylines[19] = new int[] {1, 2, 2, 1, 2};
            paylines[20] = new int[] {1, 2, 2, 2, 3};
            paylines[21] = new int[] {1, 2, 2, 3, 4};
            paylines[22] = new int[] {1, 2, 3, 2, 1};
            paylines[23] = new int[] {1, 2, 3, 3, 2};
            paylines[24] = new int[] {1, 2, 3, 4, 3};
            paylines[25] = new int[] {1, 2, 3, 4, 4};
            paylines[26] = new int[] {1, 2, 4, 3, 2};
            paylines[27] = new int[] {1, 2, 4, 3, 4};
            paylines[28] = new int[] {1, 2, 4, 4, 3};
            paylines[29] = new int[] {1, 2, 4, 4, 4};
            // Third block: rows 30 to 44 all begin 2, 1, and each takes the third color.
            paylines[30] = new int[] {2, 1, 1, 1, 1};
            paylines[31] = new int[] {2, 1, 1, 1, 2};
            paylines[32] = new int[] {2, 1, 1, 2, 1};
            paylines[33] = new int[] {2, 1, 1, 2, 3};
            paylines[34] = new int[] {2, 1, 2, 1, 1};
            paylines[35] = new int[] {2, 1, 2, 1, 2};
            paylines[36] = new int[] {2, 1, 2, 2, 3};
            paylines[37] = new int[] {2, 1, 2, 3, 4};
            paylines[38] = new int[] {2, 1, 3, 2, 1};
            paylines[39] = new int[] {2, 1, 3, 3, 2};
            paylines[40] = new int[] {2, 1, 3, 4, 3};
            paylines[41] = new int[] {2, 1, 3, 4, 4};
            paylines[42] = new int[] {2, 1, 4, 3, 2};
            paylines[43] = new int[] {2, 1, 4, 3, 4};
            paylines[44] = new int[] {2, 1, 4, 4, 4};
            // Fourth block: rows 45 to 59 all begin 2, 2, and each takes the fourth color.
            paylines[45] = new int[] {2, 2, 1, 1, 1};
            paylines[46] = new int[] {2, 2, 1, 2, 1};
            paylines[47] = new int[] {2, 2, 1, 2, 3};
            // Order inside a block is not sorted. Here 2, 2, 2, 3, 4 comes before the flat 2, 2,
            // 2, 2, 2 at row 49, so look rows up by index, not by position in any sorted order.
            paylines[48] = new int[] {2, 2, 2, 3, 4};
            paylines[49] = new int[] {2, 2, 2, 2, 2};
            paylines[50] = new int[] {2, 2, 2, 1, 2};
            paylines[51] = new int[] {2, 2, 2, 1, 1};
            paylines[52] = new int[] {2, 2, 3, 2, 3};
            paylines[53] = new int[] {2, 2, 3, 3, 3};
            paylines[54] = new int[] {2, 2, 3, 4, 3};
            paylines[55] = new int[] {2, 2, 3, 4, 4};
            paylines[56] = new int[] {2, 2, 4, 3, 4};
            paylines[57] = new int[] {2, 2, 4, 3, 2};
            paylines[58] = new int[] {2, 2, 4, 4, 3};
            paylines[59] = new int[] {2, 2, 4, 4, 4};
        }

        /// <summary>
        /// Replaces paylineColors with a new sixty-entry array on each call without reading
        /// paylines.
        /// </summary>
        protected override void SetPaylineColors()
        {
            // Contains four runs of fifteen identical entries, with the same four floats repeated
            // within each run, all between 0 and 1 and ending in 1.0f. Changing one line's color
            // means editing one entry. Changing a whole block means editing all fifteen entries in
            // that run.
            paylineColors = new PhantomColor[] 
            { 
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.1764706f, 1.0f),
                
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),
                new PhantomColor(1.0f, 0.88235295f, 0.05882353f, 1.0f),

                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),
                new PhantomColor(0.11764706f, 1.0f, 0.05882353f, 1.0f),

                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f),
                new PhantomColor(0.039215688f, 0.64705884f, 0.7058824f, 1.0f)
            };
        }
    }
}
