/*
 * Supplies a fixed table of fifty five-entry paylines and a separate table of fifty colors by
 * overriding two hooks of PaylineConfiguration. SetPaylineShapes replaces the inherited paylines
 * field and SetPaylineColors replaces the inherited paylineColors field. Neither method reads
 * anything, so calling them in either order, or more than once, gives the same contents. Every
 * shape value lies between 1 and 3. Nothing in this class calls either override, so the base class
 * decides when they run.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class PaylineConfiguration_50_Lines_GPlusDeluxe_5x3 : PaylineConfiguration
    {
        /// <summary>
        /// Only chains to the parameterless base constructor, so all set-up, including whether the
        /// two overrides run during construction, comes from PaylineConfiguration.
        /// </summary>
        public PaylineConfiguration_50_Lines_GPlusDeluxe_5x3() : base()
        { }

        /// <summary>
        /// Builds a new jagged array on each call, with five values per row. For example, row 3 is
        /// 1, 2, 3, 2, 1, which rises by one at each step up to the middle entry and then falls
        /// back. Each row is its own array, so editing one row later leaves the others as they are.
        /// </summary>
        protected override void SetPaylineShapes()
        {
            // The outer length comes from this initializer, fifty rows here, so adding or removing
            // a row changes the count with no other edit. The color literal in SetPaylineColors is
            // counted separately and also holds fifty entries, so keep the two counts equal if
            // entries are paired by index.
            paylines = new int[][]
            {
                new int[]{2, 2, 2, 2, 2}, //Line 0
                new int[]{1, 1, 1, 1, 1}, //Line 1
                new int[]{3, 3, 3, 3, 3}, //Line 2
                new int[]{1, 2, 3, 2, 1}, //Line 3
                new int[]{3, 2, 1, 2, 3}, //Line 4
                new int[]{2, 1, 2, 3, 2}, //Line 5
                new int[]{2, 3, 2, 1, 2}, //Line 6
                new int[]{1, 1, 2, 3, 3}, //Line 7
                new int[]{3, 3, 2, 1, 1}, //Line 8
                new int[]{1, 2, 1, 2, 1}, //Line 9
                
                new int[]{3, 2, 3, 2, 3}, //Line 10
                new int[]{2, 1, 1, 1, 2}, //Line 11
                new int[]{2, 3, 3, 3, 2}, //Line 12
                new int[]{1, 2, 2, 2, 1}, //Line 13
                new int[]{3, 2, 2, 2, 3}, //Line 14
                new int[]{2, 2, 1, 2, 2}, //Line 15
                new int[]{2, 2, 3, 2, 2}, //Line 16
                new int[]{2, 1, 2, 1, 2}, //Line 17
                new int[]{2, 3, 2, 3, 2}, //Line 18
                new int[]{1, 1, 1, 2, 3}, //Line 19
                
                new int[]{3, 3, 3, 2, 1}, //Line 20
                new int[]{1, 2, 3, 3, 3}, //Line 21
                new int[]{3, 2, 1, 1, 1}, //Line 22
                new int[]{2, 2, 2, 1, 2}, //Line 23
                new int[]{2, 2, 2, 3, 2}, //Line 24
                new int[]{1, 2, 2, 2, 3}, //Line 25
                new int[]{3, 2, 2, 2, 1}, //Line 26
                new int[]{3, 3, 2, 1, 2}, //Line 27
                new int[]{1, 1, 2, 3, 2}, //Line 28
                new int[]{3, 2, 3, 3, 3}, //Line 29
                
                new int[]{1, 2, 1, 1, 1}, //Line 30
                new int[]{1, 2, 3, 2, 2}, //Line 31
                new int[]{3, 2, 1, 2, 2}, //Line 32
                new int[]{2, 1, 2, 1, 1}, //Line 33
                new int[]{2, 3, 2, 3, 3}, //Line 34
                new int[]{1, 2, 2, 2, 2}, //Line 35
                new int[]{3, 2, 2, 2, 2}, //Line 36
                new int[]{2, 1, 1, 1, 1}, //Line 37
                new int[]{2, 3, 3, 3, 3}, //Line 38
                new int[]{2, 2, 2, 2, 1}, //Line 39
                
                new int[]{2, 2, 2, 2, 3}, //Line 40
                new int[]{1, 1, 2, 1, 1}, //Line 41
                new int[]{3, 3, 2, 3, 3}, //Line 42
                new int[]{1, 1, 1, 2, 1}, //Line 43
                new int[]{3, 3, 3, 2, 3}, //Line 44
                new int[]{2, 2, 1, 1, 1}, //Line 45
                new int[]{2, 2, 3, 3, 3}, //Line 46
                new int[]{1, 1, 2, 2, 1}, //Line 47
                new int[]{3, 3, 2, 2, 3}, //Line 48
                new int[]{3, 2, 1, 2, 1}, //Line 49
            };
        }

        /// <summary>
        /// Independent of SetPaylineShapes: it does not read paylines and does not check that the
        /// two tables have the same length.
        /// </summary>
        protected override void SetPaylineColors() 
        {
            // Each entry takes four float arguments, all between 0 and 1, and the fourth is 1.0f
            // in every entry. Entry i sits at the same position as row i of paylines, so
            // reordering one table without the other changes which color goes with which shape
            // wherever the two are matched by index.
            paylineColors = new PhantomColor[] 
            {
                new PhantomColor(0.0f, 0.42745098f, 1.0f, 1.0f),
                new PhantomColor(0.019607844f, 0.9764706f, 0.44313726f, 1.0f),
                new PhantomColor(0.53333336f, 0.0f, 0.827451f, 1.0f),
                new PhantomColor(0.25882354f, 0.9764706f, 0.22352941f, 1.0f),
                new PhantomColor(0.0f, 0.23529412f, 1.0f, 1.0f),
                new PhantomColor(0.15294118f, 0.9882353f, 0.25490198f, 1.0f),
                new PhantomColor(0.39607844f, 0.9647059f, 0.21176471f, 1.0f),
                new PhantomColor(0.8509804f, 0.0f, 0.45490196f, 1.0f),
                new PhantomColor(1.0f, 0.23137255f, 0.1254902f, 1.0f),
                new PhantomColor(0.7529412f, 0.9254902f, 0.08627451f, 1.0f),
                new PhantomColor(0.45882353f, 0.0f, 0.91764706f, 1.0f),
                new PhantomColor(0.0f, 0.89411765f, 0.92941177f, 1.0f),
                new PhantomColor(0.6431373f, 0.9372549f, 0.11372549f, 1.0f),
                new PhantomColor(0.3882353f, 0.0f, 0.99607843f, 1.0f),
                new PhantomColor(0.0f, 0.13333334f, 1.0f, 1.0f),
                new PhantomColor(0.0f, 0.64705884f, 1.0f, 1.0f),
                new PhantomColor(1.0f, 0.7176471f, 0.019607844f, 1.0f),
                new PhantomColor(1.0f, 0.654902f, 0.023529412f, 1.0f),
                new PhantomColor(0.6901961f, 0.0f, 0.6392157f, 1.0f),
                new PhantomColor(1.0f, 0.08235294f, 0.22352941f, 1.0f),
                new PhantomColor(0.0f, 0.03137255f, 1.0f, 1.0f),
                new PhantomColor(0.9019608f, 0.0f, 0.39215687f, 1.0f),
                new PhantomColor(1.0f, 0.6039216f, 0.015686275f, 1.0f),
                new PhantomColor(0.0f, 0.92156863f, 0.7764706f, 1.0f),
                new PhantomColor(0.019607844f, 0.9647059f, 0.52156866f, 1.0f),
                new PhantomColor(0.019607844f, 0.99215686f, 0.34509805f, 1.0f),
                new PhantomColor(0.7647059f, 0.0f, 0.5529412f, 1.0f),
                new PhantomColor(1.0f, 0.4392157f, 0.0f, 1.0f),
                new PhantomColor(0.0f, 0.90588236f, 0.85882354f, 1.0f),
                new PhantomColor(1.0f, 0.03137255f, 0.25490198f, 1.0f),
                new PhantomColor(0.0f, 0.9490196f, 0.59607846f, 1.0f),
                new PhantomColor(1.0f, 0.2901961f, 0.08627451f, 1.0f),
                new PhantomColor(0.0f, 0.7490196f, 1.0f, 1.0f),
                new PhantomColor(0.0f, 0.54509807f, 1.0f, 1.0f),
                new PhantomColor(1.0f, 0.13333334f, 0.1882353f, 1.0f),
                new PhantomColor(1.0f, 0.8f, 0.011764706f, 1.0f),
                new PhantomColor(0.6156863f, 0.0f, 0.7294118f, 1.0f),
                new PhantomColor(1.0f, 0.38431373f, 0.019607844f, 1.0f),
                new PhantomColor(0.0f, 0.93333334f, 0.69411767f, 1.0f),
                new PhantomColor(1.0f, 0.5529412f, 0.003921569f, 1.0f),
                new PhantomColor(0.003921569f, 1.0f, 0.28627452f, 1.0f),
                new PhantomColor(1.0f, 0.33333334f, 0.05490196f, 1.0f),
                new PhantomColor(0.0f, 0.32156864f, 1.0f, 1.0f),
                new PhantomColor(1.0f, 0.75686276f, 0.011764706f, 1.0f),
                new PhantomColor(1.0f, 0.0f, 0.2901961f, 1.0f),
                new PhantomColor(0.5058824f, 0.9529412f, 0.16078432f, 1.0f),
                new PhantomColor(0.0f, 0.8509804f, 1.0f, 1.0f),
                new PhantomColor(1.0f, 0.49411765f, 0.007843138f, 1.0f),
                new PhantomColor(1.0f, 0.1764706f, 0.15686275f, 1.0f),
                new PhantomColor(0.85882354f, 0.91764706f, 0.05882353f, 1.0f)
            };
        }
    }
}
