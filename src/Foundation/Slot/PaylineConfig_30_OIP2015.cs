/*
 * Defines a 30-line layout for five-reel games. Each payline lists one row value from 1 to 3 per
 * reel, and each line has an opaque colour.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot
{
    public class PaylineConfig_30_OIP2015: PaylineConfiguration
	{
		/// <summary>
		/// The base constructor calls both setters, so the arrays are filled as soon as an instance
		/// exists.
		/// </summary>
		public PaylineConfig_30_OIP2015() : base() {}
		
	    protected override void SetPaylineShapes()
        {
            paylines = new int[30][];
            paylines[0] = new int[5] { 2, 2, 2, 2, 2 };  //  1	
            paylines[1] = new int[5] { 1, 1, 1, 1, 1 };  //  2
            paylines[2] = new int[5] { 3, 3, 3, 3, 3 };  //  3	
            paylines[3] = new int[5] { 1, 2, 3, 2, 1 };  //  4	
            paylines[4] = new int[5] { 3, 2, 1, 2, 3 };  //  5	
            paylines[5] = new int[5] { 2, 1, 2, 3, 2 };  //  6	
            paylines[6] = new int[5] { 2, 3, 2, 1, 2 };  //  7	
            paylines[7] = new int[5] { 1, 1, 2, 3, 3 };  //  8	
            paylines[8] = new int[5] { 3, 3, 2, 1, 1 };  //  9	
            paylines[9] = new int[5] { 1, 2, 1, 2, 1 };  //  10
            paylines[10] = new int[5] { 3, 2, 3, 2, 3 };  //  11	
            paylines[11] = new int[5] { 2, 1, 1, 1, 2 };  //  12
            paylines[12] = new int[5] { 2, 3, 3, 3, 2 };  //  13
            paylines[13] = new int[5] { 1, 2, 2, 2, 1 };  //  14	
            paylines[14] = new int[5] { 3, 2, 2, 2, 3 };  //  15	
            paylines[15] = new int[5] { 2, 2, 1, 2, 2 };  //  16
            paylines[16] = new int[5] { 2, 2, 3, 2, 2 };  //  17	
            paylines[17] = new int[5] { 1, 3, 1, 3, 1 };  //  18
            paylines[18] = new int[5] { 3, 1, 3, 1, 3 };  //  19	
            paylines[19] = new int[5] { 3, 1, 2, 1, 3 };  //  20
            paylines[20] = new int[5] { 1, 3, 2, 3, 1 };  //  21
            paylines[21] = new int[5] { 1, 3, 3, 3, 1 };  //  22
            paylines[22] = new int[5] { 3, 1, 1, 1, 3 };  //  23	
            paylines[23] = new int[5] { 2, 1, 3, 1, 2 };  //  24
            paylines[24] = new int[5] { 2, 3, 1, 3, 2 };  //  25
            paylines[25] = new int[5] { 1, 1, 3, 1, 1 };  //  26
            paylines[26] = new int[5] { 3, 3, 1, 3, 3 };  //  27
            paylines[27] = new int[5] { 2, 1, 2, 1, 2 };  //  28
            paylines[28] = new int[5] { 2, 3, 2, 3, 2 };  //  29
            paylines[29] = new int[5] { 3, 3, 3, 2, 1 };  //  30
        }
		
		
		protected override void SetPaylineColors()
        {
			paylineColors = new PhantomColor[] {
                new PhantomColor(0.996f, 0.627f, 0.000f, 1.0f),//Line0
                new PhantomColor(0.910f, 0.318f, 0.110f, 1.0f),//Line1
                new PhantomColor(0.980f, 0.906f, 0.129f, 1.0f),//Line2
                new PhantomColor(1.0f, 0.004f, 0f, 1.0f),//Line3
                new PhantomColor(0.961f, 0.906f, 0.043f, 1.0f),//Line4
                new PhantomColor(0.984f, 0.467f, 0.004f, 1.0f),//Line5
                new PhantomColor(1.000f, 0.824f, 0.071f, 1.0f),//Line6
                new PhantomColor(0.843f, 0.055f, 0f, 1.0f),//Line7
                new PhantomColor(0.847f, 0.859f, 0.125f, 1.0f),//Line8
                new PhantomColor(0.663f, 0f, 0f, 1.0f),//Line9
                new PhantomColor(0.827f, 0.894f, 0.098f, 1.0f),//Line10
                new PhantomColor(0.773f, 0.349f, 0.016f, 1.0f),//Line11
                new PhantomColor(0.906f, 0.725f, 0.133f, 1.0f),//Line12
                new PhantomColor(0.890f, 0.373f, 0.004f, 1.0f),//Line13
                new PhantomColor(0.961f, 0.710f, 0.000f, 1.0f),//Line14
                new PhantomColor(0.306f, 0.973f, 0.984f, 1.0f),//Line15
                new PhantomColor(0.659f, 0.086f, 0.933f, 1.0f),//Line16
                new PhantomColor(0.698f, 1.0f, 0.008f, 1.0f),//Line17
                new PhantomColor(0.824f, 0.031f, 0.651f, 1.0f),//Line18
                new PhantomColor(0.922f, 0.000f, 0.631f, 1.0f),//Line19
                new PhantomColor(0.435f, 0.953f, 0.020f, 1.0f),//Line20
                new PhantomColor(0.349f, 0.957f, 0.031f, 1.0f),//Line21
                new PhantomColor(1.0f, 0.165f, 0.980f, 1.0f),//Line22
                new PhantomColor(0.149f, 0.831f, 0.871f, 1.0f),//Line23
                new PhantomColor(0.125f, 0.404f, 0.882f, 1.0f),//Line24
                new PhantomColor(0.588f, 0.933f, 0.082f, 1.0f),//Line25
                new PhantomColor(0.749f, 0f, 0.831f, 1.0f),//Line26
                new PhantomColor(0.075f, 0.941f, 0.788f, 1.0f),//Line27
                new PhantomColor(0.490f, 0.086f, 0.871f, 1.0f),//Line28
                new PhantomColor(0.169f, 0.737f, 0.541f, 1.0f)//Line29
            };
		}
	}
    
}
