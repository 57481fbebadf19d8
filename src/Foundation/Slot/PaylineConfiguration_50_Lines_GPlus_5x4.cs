/*
 * Defines fifty five-entry paylines with values from 1 to 4, and fifty colors, through the two
 * PaylineConfiguration overrides. SetPaylineShapes fills the inherited paylines field one index at
 * a time, and SetPaylineColors replaces paylineColors with a literal of the same length. The two
 * methods share no state beyond those inherited fields and can run in either order. Nothing in
 * this class calls them, so the base class decides when they run.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Every even row n pairs with row n + 1 as its mirror under v -&gt; 5 - v. This holds for all
    /// twenty-five pairs, from rows 0 and 1 through rows 48 and 49.
    /// </summary>
    public class PaylineConfiguration_50_Lines_GPlus_5x4 : PaylineConfiguration
    {
        /// <summary>
        /// Adds nothing to the base constructor, so any call to the overrides during construction
        /// comes from PaylineConfiguration.
        /// </summary>
        public PaylineConfiguration_50_Lines_GPlus_5x4() : base()
        { }

        /// <summary>
        /// Rows 0 to 25 read the same forwards and backwards, such as row 14, 1, 2, 2, 2, 1. Rows
        /// 26 to 49 do not, such as row 26, 1, 1, 1, 2, 3.
        /// </summary>
        protected override void SetPaylineShapes()
        {
            // The outer length is fixed at fifty here, not taken from the assignments below. Any
            // index left unassigned stays null, and an assignment at index 50 or above throws
            // IndexOutOfRangeException, so resize this whenever a row is added.
            paylines = new int[50][];

            // The four flat rows come first, with values 1, 4, 2 and 3 in that order rather than
            // ascending. A line is identified by its index, not by its value.
            paylines[0] = new int[] {1, 1, 1, 1, 1};
            paylines[1] = new int[] {4, 4, 4, 4, 4};
            paylines[2] = new int[] {2, 2, 2, 2, 2};
            paylines[3] = new int[] {3, 3, 3, 3, 3};
            // Shows the pairing rule: applying 5 - v to 1, 2, 3, 2, 1 gives 4, 3, 2, 3, 4, which
            // is row 5.
            paylines[4] = new int[] {1, 2, 3, 2, 1};
            paylines[5] = new int[] {4, 3, 2, 3, 4};
            paylines[6] = new int[] {3, 2, 1, 2, 3};
            paylines[7] = new int[] {2, 3, 4, 3, 2};
            paylines[8] = new int[] {1, 2, 1, 2, 1};
            paylines[9] = new int[] {4, 3, 4, 3, 4};
            paylines[10] = new int[] {2, 1, 2, 1, 2};
            paylines[11] = new int[] {3, 4, 3, 4, 3};
            paylines[12] = new int[] {2, 3, 2, 3, 2};
            paylines[13] = new int[] {3, 2, 3, 2, 3};
            paylines[14] = new int[] {1, 2, 2, 2, 1};
            paylines[15] = new int[] {4, 3, 3, 3, 4};
            paylines[16] = new int[] {2, 1, 1, 1, 2};
            paylines[17] = new int[] {3, 4, 4, 4, 3};
            paylines[18] = new int[] {2, 3, 3, 3, 2};
            paylines[19] = new int[] {3, 2, 2, 2, 3};
            paylines[20] = new int[] {1, 1, 2, 1, 1};
            paylines[21] = new int[] {4, 4, 3, 4, 4};
            paylines[22] = new int[] {2, 2, 1, 2, 2};
            paylines[23] = new int[] {3, 3, 4, 3, 3};
            paylines[24] = new int[] {2, 2, 3, 2, 2};
            paylines[25] = new int[] {3, 3, 2, 3, 3};
            // First row that is not symmetric left to right: it stays on 1 for three positions and
            // then climbs by one per step to 3.
            paylines[26] = new int[] {1, 1, 1, 2, 3};
            paylines[27] = new int[] {4, 4, 4, 3, 2};
            paylines[28] = new int[] {1, 2, 3, 3, 3};
            paylines[29] = new int[] {4, 3, 2, 2, 2};
            paylines[30] = new int[] {1, 1, 2, 3, 3};
            paylines[31] = new int[] {4, 4, 3, 2, 2};
            paylines[32] = new int[] {2, 2, 3, 4, 4};
            paylines[33] = new int[] {3, 3, 2, 1, 1};
            paylines[34] = new int[] {1, 2, 2, 2, 3};
            paylines[35] = new int[] {4, 3, 3, 3, 2};
            paylines[36] = new int[] {2, 1, 2, 3, 2};
            paylines[37] = new int[] {3, 4, 3, 2, 3};
            paylines[38] = new int[] {1, 2, 1, 1, 1};
            paylines[39] = new int[] {4, 3, 4, 4, 4};
            paylines[40] = new int[] {1, 2, 3, 4, 3};
            paylines[41] = new int[] {4, 3, 2, 1, 2};
            paylines[42] = new int[] {2, 2, 2, 3, 4};
            paylines[43] = new int[] {3, 3, 3, 2, 1};
            paylines[44] = new int[] {2, 3, 3, 3, 4};
            paylines[45] = new int[] {3, 2, 2, 2, 1};
            paylines[46] = new int[] {1, 2, 1, 2, 3};
            paylines[47] = new int[] {4, 3, 4, 3, 2};
            paylines[48] = new int[] {2, 3, 2, 1, 2};
            paylines[49] = new int[] {3, 2, 3, 4, 3};
        }

        /// <summary>
        /// Replaces paylineColors with a new array on each call and does not look at paylines.
        /// </summary>
        protected override void SetPaylineColors()
        {
            // Holds fifty entries, matching the fifty rows above. Each entry has four floats
            // between 0 and 1, with 1.0f as the fourth in every entry. Entry i lines up with
            // paylines[i] by position, so insert or remove entries in both tables together.
            paylineColors = new PhantomColor[] 
            {
                new PhantomColor(0.0f, 0.3372549f, 1.0f, 1.0f),
                new PhantomColor(0.8235294f, 0.95686275f, 0.14901961f, 1.0f),
                new PhantomColor(0.0f, 0.81960785f, 0.8509804f, 1.0f),
                new PhantomColor(0.0f, 0.99215686f, 0.30588236f, 1.0f),
                new PhantomColor(0.0f, 0.23921569f, 1.0f, 1.0f),
                new PhantomColor(0.6509804f, 0.9411765f, 0.10980392f, 1.0f),
                new PhantomColor(0.039215688f, 0.92941177f, 0.25490198f, 1.0f),
                new PhantomColor(0.0f, 0.83137256f, 0.9490196f, 1.0f),
                new PhantomColor(0.0f, 0.14509805f, 0.98039216f, 1.0f),
                new PhantomColor(0.5294118f, 0.95686275f, 0.1254902f, 1.0f),
                new PhantomColor(0.0f, 0.76862746f, 1.0f, 1.0f),
                new PhantomColor(0.0f, 0.9764706f, 0.41960785f, 1.0f),
                new PhantomColor(0.0f, 0.61960787f, 0.9411765f, 1.0f),
                new PhantomColor(0.0f, 0.9764706f, 0.52156866f, 1.0f),
                new PhantomColor(0.0f, 0.023529412f, 0.972549f, 1.0f),
                new PhantomColor(0.39215687f, 0.9764706f, 0.14901961f, 1.0f),
                new PhantomColor(0.0f, 0.7176471f, 0.5921569f, 1.0f),
                new PhantomColor(0.14117648f, 1.0f, 0.23137255f, 1.0f),
                new PhantomColor(0.0f, 0.54901963f, 0.99607843f, 1.0f),
                new PhantomColor(0.0f, 0.8235294f, 0.5058824f, 1.0f),
                new PhantomColor(0.0f, 0.3882353f, 0.84313726f, 1.0f),
                new PhantomColor(0.8980392f, 0.8980392f, 0.0f, 1.0f),
                new PhantomColor(0.15686275f, 0.9764706f, 0.74509805f, 1.0f),
                new PhantomColor(0.2784314f, 0.96862745f, 0.20392157f, 1.0f),
                new PhantomColor(0.0f, 0.8901961f, 0.81960785f, 1.0f),
                new PhantomColor(0.81960785f, 0.047058824f, 0.18431373f, 1.0f),
                new PhantomColor(0.90588236f, 0.6509804f, 0.0f, 1.0f),
                new PhantomColor(0.6666667f, 0.0f, 0.7019608f, 1.0f),
                new PhantomColor(0.99607843f, 0.15294118f, 0.14509805f, 1.0f),
                new PhantomColor(0.92941177f, 0.38431373f, 0.0f, 1.0f),
                new PhantomColor(1.0f, 0.78039217f, 0.0f, 1.0f),
                new PhantomColor(0.72156864f, 0.0f, 0.46666667f, 1.0f),
                new PhantomColor(1.0f, 0.20392157f, 0.10980392f, 1.0f),
                new PhantomColor(1.0f, 0.46666667f, 0.0f, 1.0f),
                new PhantomColor(0.8980392f, 0.46666667f, 0.0f, 1.0f),
                new PhantomColor(1.0f, 0.101960786f, 0.18039216f, 1.0f),
                new PhantomColor(0.8745098f, 0.31764707f, 0.023529412f, 1.0f),
                new PhantomColor(1.0f, 0.07058824f, 0.3019608f, 1.0f),
                new PhantomColor(1.0f, 0.827451f, 0.0f, 1.0f),
                new PhantomColor(0.8784314f, 0.0f, 0.41960785f, 1.0f),
                new PhantomColor(1.0f, 0.25490198f, 0.078431375f, 1.0f),
                new PhantomColor(0.95686275f, 0.0f, 0.32156864f, 1.0f),
                new PhantomColor(0.99215686f, 0.88235295f, 0.0f, 1.0f),
                new PhantomColor(0.6431373f, 0.0f, 0.5254902f, 1.0f),
                new PhantomColor(1.0f, 0.30980393f, 0.03529412f, 1.0f),
                new PhantomColor(1.0f, 0.5686275f, 0.0f, 1.0f),
                new PhantomColor(0.57254905f, 0.0f, 0.7647059f, 1.0f),
                new PhantomColor(1.0f, 0.6745098f, 0.0f, 1.0f),
                new PhantomColor(0.49019608f, 0.0f, 0.8392157f, 1.0f),
                new PhantomColor(0.9490196f, 0.5882353f, 0.0f, 1.0f),
            };
        }
    }
}
