namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
{
	public abstract partial class OBDERELReelBoostSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Whether the game offers its menu button at all; the button shows when this and
		/// CONFIG_bDisplayMenuButton are both set. Nothing of the game turns it off.
		/// </summary>
		private const bool ENABLED = true;
	}
}
