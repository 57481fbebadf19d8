/*
 * Supplies a fixed table of 80 payline shapes and 80 colors by overriding two PaylineConfiguration
 * hooks, each of which only assigns one inherited field, paylines or paylineColors. Every shape
 * has six entries, each from 1 to 4, and every line index has an entry in both tables. Neither
 * method reads the other's field or any other state, so they can run in any order. Rerunning
 * either one replaces its table with a fresh copy.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// These IL2CPP options turn off the generated null, divide-by-zero and array-bounds checks for
	/// this class. In IL2CPP builds, an out-of-range index or a null dereference here does not
	/// raise the usual managed exception, so every index must stay inside the declared sizes.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class BullElephantHDPaylineConfiguration_80_Lines : PaylineConfiguration
	{
		/// <summary>
		/// This constructor does no setup of its own; the two overrides below fill the tables.
		/// </summary>
		public BullElephantHDPaylineConfiguration_80_Lines ()
		{
			
		}

		protected override void SetPaylineShapes()
		{
			// Sized to exactly 80. Any slot not assigned below would stay null, and in IL2CPP
			// builds a write past index 79 is not caught.
			paylines = new int[80][];

			paylines[0] = new int[] { 2, 2, 2, 2, 2, 2 };
			paylines[1] = new int[] { 3, 3, 3, 3, 3, 3 };
			paylines[2] = new int[] { 1, 1, 1, 1, 1, 1 };
			paylines[3] = new int[] { 4, 4, 4, 4, 4, 4 };
			paylines[4] = new int[] { 2, 3, 4, 4, 3, 2 };
			paylines[5] = new int[] { 3, 2, 1, 1, 2, 3 };
			paylines[6] = new int[] { 1, 2, 3, 3, 2, 1 };
			paylines[7] = new int[] { 4, 3, 2, 2, 3, 4 };
			paylines[8] = new int[] { 2, 1, 1, 1, 1, 2 };
			paylines[9] = new int[] { 3, 4, 4, 4, 4, 3 };
			paylines[10] = new int[] { 1, 2, 2, 2, 2, 1 };
			paylines[11] = new int[] { 4, 3, 3, 3, 3, 4 };
			paylines[12] = new int[] { 2, 3, 3, 3, 3, 2 };
			paylines[13] = new int[] { 3, 2, 2, 2, 2, 3 };
			paylines[14] = new int[] { 2, 1, 2, 3, 4, 3 };
			paylines[15] = new int[] { 3, 4, 3, 2, 1, 2 };
			paylines[16] = new int[] { 1, 1, 2, 3, 4, 4 };
			paylines[17] = new int[] { 4, 4, 3, 2, 1, 1 };
			paylines[18] = new int[] { 1, 2, 1, 2, 1, 2 };
			paylines[19] = new int[] { 4, 3, 4, 3, 4, 3 };
			paylines[20] = new int[] { 2, 2, 1, 1, 2, 2 };
			paylines[21] = new int[] { 3, 3, 4, 4, 3, 3 };
			paylines[22] = new int[] { 2, 2, 3, 3, 2, 2 };
			paylines[23] = new int[] { 3, 3, 2, 2, 3, 3 };
			paylines[24] = new int[] { 2, 3, 2, 1, 2, 3 };
			paylines[25] = new int[] { 3, 2, 3, 4, 3, 2 };
			paylines[26] = new int[] { 2, 2, 2, 1, 2, 3 };
			paylines[27] = new int[] { 3, 3, 3, 4, 3, 2 };
			paylines[28] = new int[] { 1, 1, 1, 2, 3, 4 };
			paylines[29] = new int[] { 4, 4, 4, 3, 2, 1 };
			paylines[30] = new int[] { 2, 3, 4, 3, 2, 1 };
			paylines[31] = new int[] { 3, 2, 1, 2, 3, 4 };
			paylines[32] = new int[] { 1, 2, 3, 4, 3, 2 };
			paylines[33] = new int[] { 4, 3, 2, 1, 2, 3 };
			paylines[34] = new int[] { 2, 1, 1, 2, 3, 4 };
			paylines[35] = new int[] { 3, 4, 4, 3, 2, 1 };
			paylines[36] = new int[] { 1, 2, 2, 3, 3, 4 };
			paylines[37] = new int[] { 4, 3, 3, 2, 2, 1 };
			paylines[38] = new int[] { 1, 2, 3, 4, 3, 3 };
			paylines[39] = new int[] { 4, 3, 2, 1, 2, 2 };
			paylines[40] = new int[] { 2, 3, 4, 3, 2, 2 };
			paylines[41] = new int[] { 3, 2, 1, 2, 3, 3 };
			paylines[42] = new int[] { 1, 1, 2, 2, 3, 3 };
			paylines[43] = new int[] { 4, 4, 3, 3, 2, 2 };
			paylines[44] = new int[] { 1, 2, 2, 3, 3, 3 };
			paylines[45] = new int[] { 4, 3, 3, 2, 2, 2 };
			paylines[46] = new int[] { 2, 2, 1, 2, 2, 2 };
			paylines[47] = new int[] { 3, 3, 4, 3, 3, 3 };
			paylines[48] = new int[] { 2, 1, 2, 2, 3, 3 };
			paylines[49] = new int[] { 3, 4, 3, 3, 2, 2 };
			paylines[50] = new int[] { 1, 2, 2, 3, 2, 2 };
			paylines[51] = new int[] { 4, 3, 3, 2, 3, 3 };
			paylines[52] = new int[] { 1, 1, 1, 2, 2, 2 };
			paylines[53] = new int[] { 4, 4, 4, 3, 3, 3 };
			paylines[54] = new int[] { 2, 2, 2, 1, 1, 1 };
			paylines[55] = new int[] { 3, 3, 3, 4, 4, 4 };
			paylines[56] = new int[] { 1, 1, 2, 2, 2, 2 };
			paylines[57] = new int[] { 4, 4, 3, 3, 3, 3 };
			paylines[58] = new int[] { 2, 2, 1, 1, 1, 1 };
			paylines[59] = new int[] { 3, 3, 4, 4, 4, 4 };
			paylines[60] = new int[] { 2, 1, 2, 1, 2, 1 };
			paylines[61] = new int[] { 3, 4, 3, 4, 3, 4 };
			paylines[62] = new int[] { 2, 2, 3, 4, 3, 2 };
			paylines[63] = new int[] { 3, 3, 2, 1, 2, 3 };
			paylines[64] = new int[] { 1, 2, 1, 2, 3, 4 };
			paylines[65] = new int[] { 4, 3, 4, 3, 2, 1 };
			paylines[66] = new int[] { 2, 3, 2, 1, 2, 1 };
			paylines[67] = new int[] { 3, 2, 3, 4, 3, 4 };
			paylines[68] = new int[] { 2, 3, 3, 3, 3, 4 };
			paylines[69] = new int[] { 3, 2, 2, 2, 2, 1 };
			paylines[70] = new int[] { 1, 2, 1, 1, 2, 1 };
			paylines[71] = new int[] { 4, 3, 4, 4, 3, 4 };
			paylines[72] = new int[] { 2, 1, 1, 2, 2, 1 };
			paylines[73] = new int[] { 3, 4, 4, 3, 3, 4 };
			paylines[74] = new int[] { 2, 2, 3, 3, 4, 4 };
			paylines[75] = new int[] { 3, 3, 2, 2, 1, 1 };
			paylines[76] = new int[] { 2, 3, 2, 2, 3, 2 };
			paylines[77] = new int[] { 3, 2, 3, 3, 2, 3 };
			paylines[78] = new int[] { 2, 3, 3, 2, 2, 3 };
			paylines[79] = new int[] { 3, 2, 2, 3, 3, 2 };
		}

		/// <summary>
		/// Builds one color per line index, the same count of 80 as SetPaylineShapes.
		/// </summary>
		protected override void SetPaylineColors()
		{
			// The 80 entries follow line-index order. Each has three components between 0 and 1
			// and a fourth component of 1.
			paylineColors = new PhantomColor[]{	new PhantomColor(0.043137256f, 0.1764706f, 0.9843137f, 1f), new PhantomColor(0.047058824f, 0.19607843f, 0.9843137f, 1f), new PhantomColor(0.050980393f, 0.23921569f, 0.9843137f, 1f), new PhantomColor(0.05882353f, 0.31764707f, 0.9843137f, 1f), new PhantomColor(0.0627451f, 0.36078432f, 0.9843137f, 1f), new PhantomColor(0.06666667f, 0.3882353f, 0.9843137f, 1f), new PhantomColor(0.07450981f, 0.43137255f, 0.9843137f, 1f), new PhantomColor(0.09019608f, 0.52156866f, 0.9843137f, 1f), new PhantomColor(0.09411765f, 0.5686275f, 0.9843137f, 1f), new PhantomColor(0.105882354f, 0.627451f, 0.9882353f, 1f), new PhantomColor(0.10980392f, 0.65882355f, 0.9882353f, 1f), new PhantomColor(0.11764706f, 0.7019608f, 0.9882353f, 1f), new PhantomColor(0.13333334f, 0.78431374f, 0.9882353f, 1f), new PhantomColor(0.14509805f, 0.84313726f, 0.99215686f, 1f), new PhantomColor(0.15294118f, 0.8745098f, 0.99215686f, 1f), new PhantomColor(0.15686275f, 0.90588236f, 0.93333334f, 1f), new PhantomColor(0.15686275f, 0.9019608f, 0.9019608f, 1f), new PhantomColor(0.15294118f, 0.91764706f, 0.80784315f, 1f), new PhantomColor(0.15294118f, 0.91764706f, 0.7764706f, 1f), new PhantomColor(0.15294118f, 0.91764706f, 0.7137255f, 1f), new PhantomColor(0.15686275f, 0.91764706f, 0.7137255f, 1f), new PhantomColor(0.15686275f, 0.93333334f, 0.68235296f, 1f), new PhantomColor(0.15686275f, 0.94509804f, 0.53333336f, 1f), new PhantomColor(0.15686275f, 0.9607843f, 0.5019608f, 1f), new PhantomColor(0.15686275f, 0.9607843f, 0.4745098f, 1f), new PhantomColor(0.16078432f, 0.9764706f, 0.3882353f, 1f), new PhantomColor(0.16470589f, 0.99215686f, 0.12941177f, 1f), new PhantomColor(0.17254902f, 0.99215686f, 0.3137255f, 1f), new PhantomColor(0.18039216f, 0.9764706f, 0.3137255f, 1f), new PhantomColor(0.3019608f, 0.9607843f, 0.2627451f, 1f), new PhantomColor(0.3529412f, 0.9607843f, 0.2627451f, 1f), new PhantomColor(0.38039216f, 0.9607843f, 0.2627451f, 1f), new PhantomColor(0.4392157f, 0.94509804f, 0.24313726f, 1f), new PhantomColor(0.7137255f, 0.94509804f, 0.2509804f, 1f), new PhantomColor(0.5921569f, 0.92941177f, 0.22745098f, 1f), new PhantomColor(0.654902f, 0.92941177f, 0.21176471f, 1f), new PhantomColor(0.7137255f, 0.9137255f, 0.21176471f, 1f), new PhantomColor(0.74509805f, 0.9137255f, 0.20392157f, 1f), new PhantomColor(0.8392157f, 0.9137255f, 0.20784314f, 1f), new PhantomColor(0.93333334f, 0.8980392f, 0.21176471f, 1f), new PhantomColor(0.99607843f, 0.88235295f, 0.2f, 1f), new PhantomColor(0.99607843f, 0.8666667f, 0.20392157f, 1f), new PhantomColor(0.99607843f, 0.8352941f, 0.1882353f, 1f), new PhantomColor(0.99607843f, 0.80784315f, 0.19215687f, 1f), new PhantomColor(0.99607843f, 0.7764706f, 0.1882353f, 1f), new PhantomColor(0.99607843f, 0.7607843f, 0.18431373f, 1f), new PhantomColor(0.99215686f, 0.7254902f, 0.17254902f, 1f), new PhantomColor(0.99215686f, 0.6784314f, 0.16470589f, 1f), new PhantomColor(0.99215686f, 0.64705884f, 0.16078432f, 1f), new PhantomColor(0.99215686f, 0.6313726f, 0.15686275f, 1f), new PhantomColor(0.99215686f, 0.6f, 0.15294118f, 1f), new PhantomColor(0.99215686f, 0.5411765f, 0.14509805f, 1f), new PhantomColor(0.99215686f, 0.50980395f, 0.14117648f, 1f), new PhantomColor(0.99215686f, 0.4745098f, 0.13725491f, 1f), new PhantomColor(0.99215686f, 0.45882353f, 0.13333334f, 1f), new PhantomColor(0.99215686f, 0.44313726f, 0.13333334f, 1f), new PhantomColor(0.9882353f, 0.39607844f, 0.1254902f, 1f), new PhantomColor(0.9882353f, 0.36862746f, 0.13725491f, 1f), new PhantomColor(0.9882353f, 0.3529412f, 0.14509805f, 1f), new PhantomColor(0.9882353f, 0.32156864f, 0.14509805f, 1f), new PhantomColor(0.9882353f, 0.24313726f, 0.18039216f, 1f), new PhantomColor(0.9882353f, 0.23137255f, 0.2f, 1f), new PhantomColor(0.9882353f, 0.17254902f, 0.2f, 1f), new PhantomColor(0.9882353f, 0.15686275f, 0.2f, 1f), new PhantomColor(0.9882353f, 0.13333334f, 0.2509804f, 1f), new PhantomColor(0.9882353f, 0.07058824f, 0.2784314f, 1f), new PhantomColor(0.9882353f, 0.0627451f, 0.30588236f, 1f), new PhantomColor(0.95686275f, 0.05882353f, 0.30588236f, 1f), new PhantomColor(0.9254902f, 0.0627451f, 0.36078432f, 1f), new PhantomColor(0.8627451f, 0.07058824f, 0.4509804f, 1f), new PhantomColor(0.83137256f, 0.07058824f, 0.48235294f, 1f), new PhantomColor(0.8f, 0.07450981f, 0.5137255f, 1f), new PhantomColor(0.76862746f, 0.078431375f, 0.54509807f, 1f), new PhantomColor(0.7019608f, 0.078431375f, 0.57254905f, 1f), new PhantomColor(0.6392157f, 0.09019608f, 0.67058825f, 1f), new PhantomColor(0.6039216f, 0.09411765f, 0.69803923f, 1f), new PhantomColor(0.5764706f, 0.105882354f, 0.7647059f, 1f), new PhantomColor(0.54509807f, 0.10980392f, 0.79607844f, 1f), new PhantomColor(0.5137255f, 0.11764706f, 0.827451f, 1f), new PhantomColor(0.44705883f, 0.13333334f, 0.92156863f, 1f)};
		}
	}
}
