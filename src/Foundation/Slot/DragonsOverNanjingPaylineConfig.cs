/*
 * Defines the 40 payline shapes and 40 line colors for a six-reel game by overriding the base
 * configuration's two setup hooks, each of which fills one inherited array. The shapes and colors
 * are separate arrays of equal length, so adding or removing a line means editing both.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class DragonsOverNanjingPaylineConfig : PaylineConfiguration
	{	
		/// <summary>
		/// Each shape lists one row number for each of the six reels, with rows running 1 to 4. The
		/// first four shapes are the straight rows 1, 4, 2 and 3.
		/// </summary>
		protected override void SetPaylineShapes()
		{
		
			// Shapes come in consecutive pairs (indices 0 and 1, 2 and 3, and so on) that mirror
			// each other top to bottom. Each entry r in one shape is 5 − r in its partner, so
			// {1,2,3,3,2,1} pairs with {4,3,2,2,3,4}. Editing one shape breaks that symmetry
			// unless its partner changes too.
			paylines = new int[40][]{new int[]{1,1,1,1,1,1},
			
				new int[] { 4, 4, 4, 4, 4, 4 },
				new int[] { 2, 2, 2, 2, 2, 2 },
				new int[] { 3, 3, 3, 3, 3, 3 },
				new int[] { 1, 2, 3, 3, 2, 1 },
				new int[] { 4, 3, 2, 2, 3, 4 },
				new int[] { 3, 2, 1, 1, 2, 3 },
				new int[] { 2, 3, 4, 4, 3, 2 },
				new int[] { 1, 2, 1, 2, 1, 2 }, 
				new int[] { 4, 3, 4, 3, 4, 3 },
				new int[] { 2, 1, 2, 1, 2, 1 }, 
				new int[] { 3, 4, 3, 4, 3, 4 },
				new int[] { 2, 3, 2, 3, 2, 3 }, 
				new int[] { 3, 2, 3, 2, 3, 2 }, 
				new int[] { 1, 2, 2, 2, 2, 1 }, 
				new int[] { 4, 3, 3, 3, 3, 4 },
				new int[] { 2, 1, 1, 1, 1, 2 }, 
				new int[] { 3, 4, 4, 4, 4, 3 }, 
				new int[] { 2, 3, 3, 3, 3, 2 }, 
				new int[] { 3, 2, 2, 2, 2, 3 }, 
				new int[] { 1, 1, 2, 2, 1, 1 }, 
				new int[] { 4, 4, 3, 3, 4, 4 },
				new int[] { 2, 2, 1, 1, 2, 2 }, 
				new int[] { 3, 3, 4, 4, 3, 3 }, 
				new int[] { 2, 2, 3, 3, 2, 2 }, 
				new int[] { 3, 3, 2, 2, 3, 3 }, 
				new int[] { 1, 1, 2, 2, 3, 3 },
				new int[] { 4, 4, 3, 3, 2, 2 },
				new int[] { 1, 2, 2, 3, 4, 4 }, 
				new int[] { 4, 3, 3, 2, 1, 1 },
				new int[] { 1, 1, 2, 3, 4, 4 }, 
				new int[] { 4, 4, 3, 2, 1, 1 },
				new int[] { 2, 2, 3, 3, 4, 4 }, 
				new int[] { 3, 3, 2, 2, 1, 1 }, 
				new int[] { 2, 3, 2, 2, 3, 2 }, 
				new int[] { 3, 2, 3, 3, 2, 3 }, 
				new int[] { 2, 1, 2, 3, 4, 3 }, 
				new int[] { 3, 4, 3, 2, 1, 2 }, 
				new int[] { 1, 2, 1, 1, 2, 1 }, 
				new int[] { 4, 3, 4, 4, 3, 4 } 
			};
		}
		
		/// <summary>
		/// Each color is four floats in 0–1. The first three match the hex comments as
		/// red.green.blue bytes divided by 255, e.g. 0xea / 255 ≈ 0.9176. The fourth is 1 for every
		/// entry.
		/// </summary>
		protected override void SetPaylineColors()
		{	
		   // The entries step through hue from blue via cyan and green to yellow, orange, red and
		   // purple, so neighbouring line numbers get close colors.
		   paylineColors = new PhantomColor[]{ new PhantomColor(0f,0.18039216f,1.000f,1f ),
			        new PhantomColor(0f,0.41960785f,1.000f,1f ),
			        new PhantomColor(0f,0.50980395f,1.000f,1f ),
			        new PhantomColor(0f,0.56078434f,1.000f,1f ),
			     	new PhantomColor(0f,0.7921569f,1.000f,1f ),
			        new PhantomColor(0f,0.84313726f,1.000f,1f ),
			        new PhantomColor(0f,0.91764706f,0.77254903f,1f ), // 00.ea.c5 
			        new PhantomColor(0f,0.93333334f,0.69803923f,1f ), // 00.ee.b2 
				    new PhantomColor(0f,0.95686275f,0.53333336f,1f ), // 00.F4.88 
				    new PhantomColor(0f,0.9647059f,0.49019608f,1f ), // 00.F6.7d 
				    new PhantomColor(0f,0.99607843f,0.3137255f,1f ), // 00.fe.50 
				    new PhantomColor(0.03137255f,0.99607843f,0.2784314f,1f ), // 08.fe.47 
				    new PhantomColor(0.07450981f,0.99215686f,0.26666668f,1f ), // 13.fd.44 
				    new PhantomColor(0.30980393f,0.96862745f,0.2f,1f ), // 4f.f7.33 
				    new PhantomColor(0.36078432f,0.9647059f,0.18431373f,1f ), // 5c.f6.2f 
				    new PhantomColor(0.42352942f,0.95686275f,0.16862746f,1f ), // 6c.f4.2b 
				    new PhantomColor(0.7058824f,0.9529412f,0.15686275f,1f ), // b4.f3.28 
				    new PhantomColor(0.7607843f,0.9254902f,0.078431375f,1f ), // c2.ec.14 
				    new PhantomColor(0.8235294f,0.91764706f,0.0627451f,1f ), // d2.ea.10 
				    new PhantomColor(0.9372549f,0.90588236f,0.03529412f,1f ), // ef.e7.09 
				    new PhantomColor(1f,0.8509804f,0.015686275f,1f ), // ff.d9.04 
				    new PhantomColor(1f,0.73333335f,0.011764706f,1f ), // ff.bb.03 
				    new PhantomColor(1f,0.68235296f,0.007843138f,1f ), // ff.ae.02 
				    new PhantomColor(1f,0.654902f,0.007843138f,1f ), // ff.a7.02 
				    new PhantomColor(1f,0.5882353f,0f,1f ), // ff.96.00 
				    new PhantomColor(1f,0.5137255f,0.003921569f,1f ), // ff.83.01 
				    new PhantomColor(1f,0.3882353f,0.019607844f,1f ), // ff.63.05 
				    new PhantomColor(1f,0.3647059f,0.03529412f,1f ), // ff.5d.09 
				    new PhantomColor(1f,0.34117648f,0.047058824f,1f ), // ff.57.0c 
				    new PhantomColor(1f,0.23529412f,0.11764706f,1f ), // ff.3c.1e 
				    new PhantomColor(1f,0.13333334f,0.18431373f,1f ), // ff.22.2f 
				    new PhantomColor(1f,0.019607844f,0.25882354f,1f ), // ff.05.42 
				    new PhantomColor(1f,0.003921569f,0.27058825f,1f ), // ff.01.45 
				    new PhantomColor(0.96862745f,0f,0.30980393f,1f ), // f7.00.4f 
				    new PhantomColor(0.83137256f,0f,0.47058824f,1f ), // d4.00.78 
				    new PhantomColor(0.79607844f,0.003921569f,0.5137255f,1f ), // cb.01.83 
				    new PhantomColor(0.75686276f,0f,0.5529412f,1f ), // c1.00.8d 
				    new PhantomColor(0.5882353f,0f,0.75686276f,1f ), // 96.00.c1 
				    new PhantomColor(0.5529412f,0f,0.79607844f,1f ), // 8d.00.cb 
				    new PhantomColor(0.45490196f,0f,0.9137255f,1f ) // 74.00.e9 
		   };
		}
	}
}
