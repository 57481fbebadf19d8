/*
 * Math model registering "Main" and "Free" reel probability keys and adding the "FS_Count"
 * free-spin key twice.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	public class PrincessSakuraMathModel : HydraPhantomMathModel
	{
		public PrincessSakuraMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			FreeSpinKeys.Add("FS_Count");
			FreeSpinKeys.Add("FS_Count");
		}
	}
}
