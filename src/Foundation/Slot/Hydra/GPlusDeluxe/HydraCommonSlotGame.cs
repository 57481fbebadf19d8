namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	public abstract class HydraCommonSlotGame : HydraReelSlotGame
	{
	}
}
