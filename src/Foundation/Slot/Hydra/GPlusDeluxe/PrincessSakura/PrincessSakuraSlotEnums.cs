/*
 * Fixed symbol indices and grid size shared by the game's code: twelve symbol ids from 0 to 11 on
 * five reels of three rows.
 */
using RENNOTIA.Phantom;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	public class PrincessSakuraSlotEnums
	{
		/// <summary>
		/// Ids 0 to 10 follow the order of the eleven tile names in each set of the asset map.
		/// </summary>
		public const int SYMBOL_WILD = 0;

		public const int SYMBOL_FISH = 1;

		public const int SYMBOL_TEMPLE = 2;

		public const int SYMBOL_BRIDGE = 3;

		public const int SYMBOL_FLOWER = 4;

		public const int SYMBOL_THING = 5;

		public const int SYMBOL_BIRD = 6;

		public const int SYMBOL_ACE = 7;

		public const int SYMBOL_KING = 8;

		public const int SYMBOL_QUEEN = 9;

		public const int SYMBOL_JACK = 10;

		/// <summary>
		/// The bonus id 11 has no entry in those tile-name arrays, so its animating-tile slot in
		/// the asset map is left null.
		/// </summary>
		public const int SYMBOL_BONUS = 11;

		public const int SYMBOL_COUNT = 12;

		public const int NUM_OF_REELS = 5;

		public const int NUM_OF_ROWS = 3;

		public const int BONUS_WILDS_EXPAND = 0;

		public const int MAIN_REEL_SET_COLLECTABLE_ID = -1;
	}
}
