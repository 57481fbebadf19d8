/*
 * Builds fifty five-entry paylines with values 1 to 4 in the inherited paylines field. The color
 * override writes nothing, so paylineColors stays as it was before the call.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Rows pair up as mirrors under v -&gt; 5 - v, with even row n matching row n + 1. For
    /// example, row 4, 2, 3, 4, 3, 2, mirrors to row 5, 3, 2, 1, 2, 3.
    /// </summary>
    public class PaylineConfiguration_50_Lines_WildHuskies : PaylineConfiguration
    {
        public PaylineConfiguration_50_Lines_WildHuskies() : base()
        { }

        /// <summary>
        /// Assigns every index from 0 to 49, matching the declared length. The shapes equal those
        /// of PaylineConfiguration_50_Lines_LadyRobinHood row for row, so a change to one file does
        /// not carry over to the other.
        /// </summary>
        protected override void SetPaylineShapes()
        {
            // The size is fixed here rather than counted from the rows, so adding a row means
            // changing fifty as well.
            paylines = new int[50][];

            paylines[0] = new int[] {2, 2, 2, 2, 2};
            paylines[1] = new int[] {3, 3, 3, 3, 3};
            paylines[2] = new int[] {1, 1, 1, 1, 1};
            paylines[3] = new int[] {4, 4, 4, 4, 4};
            paylines[4] = new int[] {2, 3, 4, 3, 2};
            paylines[5] = new int[] {3, 2, 1, 2, 3};
            paylines[6] = new int[] {1, 1, 2, 3, 4};
            paylines[7] = new int[] {4, 4, 3, 2, 1};
            paylines[8] = new int[] {2, 1, 1, 1, 2};
            paylines[9] = new int[] {3, 4, 4, 4, 3};
            paylines[10] = new int[] {1, 2, 3, 4, 4};
            paylines[11] = new int[] {4, 3, 2, 1, 1};
            paylines[12] = new int[] {2, 1, 2, 3, 2};
            paylines[13] = new int[] {3, 4, 3, 2, 3};
            paylines[14] = new int[] {1, 2, 1, 2, 1};
            paylines[15] = new int[] {4, 3, 4, 3, 4};
            paylines[16] = new int[] {2, 3, 2, 1, 2};
            paylines[17] = new int[] {3, 2, 3, 4, 3};
            paylines[18] = new int[] {1, 2, 2, 2, 1};
            paylines[19] = new int[] {4, 3, 3, 3, 4};
            paylines[20] = new int[] {2, 2, 3, 4, 4};
            paylines[21] = new int[] {3, 3, 2, 1, 1};
            paylines[22] = new int[] {2, 2, 1, 2, 2};
            paylines[23] = new int[] {3, 3, 4, 3, 3};
            paylines[24] = new int[] {2, 3, 3, 3, 4};
            paylines[25] = new int[] {3, 2, 2, 2, 1};
            paylines[26] = new int[] {1, 1, 2, 1, 1};
            paylines[27] = new int[] {4, 4, 3, 4, 4};
            paylines[28] = new int[] {1, 2, 3, 3, 4};
            paylines[29] = new int[] {4, 3, 2, 2, 1};
            paylines[30] = new int[] {1, 1, 1, 2, 3};
            paylines[31] = new int[] {4, 4, 4, 3, 2};
            paylines[32] = new int[] {2, 1, 1, 2, 3};
            paylines[33] = new int[] {3, 4, 4, 3, 2};
            paylines[34] = new int[] {1, 2, 2, 3, 4};
            paylines[35] = new int[] {4, 3, 3, 2, 1};
            paylines[36] = new int[] {2, 1, 2, 3, 4};
            paylines[37] = new int[] {3, 4, 3, 2, 1};
            paylines[38] = new int[] {1, 2, 3, 4, 3};
            paylines[39] = new int[] {4, 3, 2, 1, 2};
            paylines[40] = new int[] {1, 2, 3, 2, 1};
            paylines[41] = new int[] {4, 3, 2, 3, 4};
            paylines[42] = new int[] {3, 2, 2, 2, 3};
            paylines[43] = new int[] {2, 3, 3, 3, 2};
            paylines[44] = new int[] {4, 3, 2, 2, 3};
            paylines[45] = new int[] {1, 2, 3, 3, 2};
            paylines[46] = new int[] {2, 3, 4, 4, 3};
            paylines[47] = new int[] {3, 2, 1, 1, 2};
            paylines[48] = new int[] {3, 2, 2, 3, 4};
            paylines[49] = new int[] {2, 3, 3, 2, 1};
        }

        /// <summary>
        /// Leaves paylineColors untouched because the body is empty.
        /// </summary>
        protected override void SetPaylineColors()
        {
        }
    }
}
