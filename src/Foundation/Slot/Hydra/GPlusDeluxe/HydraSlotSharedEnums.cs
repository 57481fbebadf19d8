namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Ids shared by the Hydra games' celebrations.
	/// </summary>
	public class HydraSlotSharedEnums
	{
		/// <summary>
		/// Celebration levels as HydraSlotCelebrations numbers them (the threshold index and the
		/// main-area particle slot): big, super, mega. Level 0 is no celebration.
		/// </summary>
		public const int CELEBRATION_Big = 1;
		public const int CELEBRATION_Super = 2;
		public const int CELEBRATION_Mega = 3;
		public const int CELEBRATION_COUNT = 4;

		/// <summary>
		/// The left and right of a pair of side pieces (chasing lights).
		/// </summary>
		public const int CONTROL_Left = 0;
		public const int CONTROL_Right = 1;
		public const int CONTROL_COUNT = 2;
	}
}
