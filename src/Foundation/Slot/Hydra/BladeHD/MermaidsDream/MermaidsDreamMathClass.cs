/*
 * Registers reel probability keys "Main" and "Free" on the inherited math model, and adds
 * "Free_Spins" to FreeSpinKeys twice.
 */
using System.Xml.Serialization;
using SimpleJSON;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream math class.
	/// </summary>
	public class MermaidsDreamMathClass : HydraPhantomMathModel
	{
		public MermaidsDreamMathClass ()
		{
			ReelProbKeys.Add ("Main");
			ReelProbKeys.Add ("Free");
			
			FreeSpinKeys.Add ("Free_Spins");
			FreeSpinKeys.Add ("Free_Spins");
		}
	}
}
