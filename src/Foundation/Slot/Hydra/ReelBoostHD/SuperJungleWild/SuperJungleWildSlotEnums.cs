/*
 * Named constants for reel-set ids, symbol numbers and coordinate slots. The symbol numbers match
 * positions in the asset map's symbol lists, and the reel-set ids match the set numbers used by
 * the math model.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class SuperJungleWildSlotEnums
	{
		/// <summary>
		/// Both values match the reel-set ids checked in the math model, where 1 means free spins.
		/// </summary>
		public const int REEL_SET_MAIN = 0;

		public const int REEL_SET_FREE = 1;

		public const int REEL_SET_COUTN = 2;

		/// <summary>
		/// Positions 0 to 3 are the wild variants that the asset map loads separately.
		/// </summary>
		public const int SYMBOL_Wild = 0;

		public const int SYMBOL_Wild_1 = 1;

		public const int SYMBOL_Wild_2 = 2;

		public const int SYMBOL_Wild_3 = 3;

		public const int SYMBOL_A = 4;

		public const int SYMBOL_B = 5;

		public const int SYMBOL_C = 6;

		public const int SYMBOL_D = 7;

		public const int SYMBOL_E = 8;

		public const int SYMBOL_F = 9;

		public const int SYMBOL_G = 10;

		public const int SYMBOL_H = 11;

		public const int SYMBOL_I = 12;

		public const int SYMBOL_Bonus = 13;

		/// <summary>
		/// Equals the length of the asset map's symbol name lists.
		/// </summary>
		public const int SYMBOL_Count = 14;

		public const int COORDS_InfoText = 0;

		public const int COORDS_FSInfoText = 1;

		public const int COORDS_COUNT = 2;

		public const int FIRST_REEL_TO_ANTICIPATE_WILDS = 1;
	}
}
