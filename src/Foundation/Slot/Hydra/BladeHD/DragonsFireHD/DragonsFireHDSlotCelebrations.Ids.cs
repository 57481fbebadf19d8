namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
	public partial class DragonsFireHDSlotCelebrations
	{
		// The bonus ids HydraBladeSlotGameHD queues its free-spin rounds with: free spins 92,
		// transition out 94, retrigger 95.
		public const int FS_LOGIC_ID = 92;
		public const int TRANSOUT_LOGIC_ID = 94;
		public const int RETRIGGER_LOGIC_ID = 95;
	}
}
