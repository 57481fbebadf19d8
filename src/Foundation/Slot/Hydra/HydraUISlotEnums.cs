namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Modes of the slot's dashboard UI, as indexes of HydraDashboard's button table.
	/// </summary>
	public class HydraUISlotEnums
	{
		public const int BASEGAME = (int)HydraPhantomButton.ButtonMode.BASE;
	}
}
