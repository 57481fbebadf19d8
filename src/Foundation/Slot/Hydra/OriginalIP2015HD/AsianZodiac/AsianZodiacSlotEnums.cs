/*
 * Shared integer IDs for the zodiac slot: symbol indexes, bonus sequence IDs, attachment types,
 * reel set IDs, grid size, dragon orientations and screen coordinate slots.
 */
using UnityEngine;
using RENNOTIA.Utilities;




namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
	public class AsianZodiacSlotEnums 
	{
		//global symbol definition values...
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_A = 1;
		public const int SYMBOL_B = 2;
		public const int SYMBOL_C = 3;
		public const int SYMBOL_D = 4;
		public const int SYMBOL_E = 5;
		public const int SYMBOL_F = 6;
		public const int SYMBOL_G = 7;
		public const int SYMBOL_H = 8;
		public const int SYMBOL_I = 9;
		public const int SYMBOL_J = 10;
		/// <summary>
		/// Bonus symbols form three groups of four that match the math model's offsets: 11 for spin
		/// count, 15 for multiplier, and 19 for feature type (rabbit, dragon, snake, horse).
		/// </summary>
		public const int SYMBOL_BONUS_GOAT = 11;
		public const int SYMBOL_BONUS_MONKEY = 12;
		public const int SYMBOL_BONUS_ROOSTER = 13;
		public const int SYMBOL_BONUS_DOG = 14;
		public const int SYMBOL_BONUS_PIG = 15;
		public const int SYMBOL_BONUS_RAT = 16;
		public const int SYMBOL_BONUS_OX = 17;
		public const int SYMBOL_BONUS_TIGER = 18;
		public const int SYMBOL_BONUS_RABBIT = 19;
		public const int SYMBOL_BONUS_DRAGON = 20;
		public const int SYMBOL_BONUS_SNAKE = 21;
		public const int SYMBOL_BONUS_HORSE = 22;
		public const int SYMBOL_SPECIAL_HORSE = 23;
		public const int SYMBOL_FIRECRACKER_WILD = 24;
		/// <summary>
		/// 25 is the value the math model writes onto rabbit strips for sticky wilds.
		/// </summary>
		public const int SYMBOL_RABBIT_WILD = 25;
		public const int SYMBOL_DRAGON_WILD = 26;
		/// <summary>
		/// One past the last symbol ID.
		/// </summary>
		public const int SYMBOL_COUNT = 27;
		
		// Bonus Enums
		public const int BONUS_FREE_SPINS_INTRO = 0;
		public const int BONUS_FREE_SPINS_OUTRO = 1;   
		public const int BONUS_FREE_SPINS = 2;
		public const int BONUS_FREE_SPINS_POST_FS_DELAY = 3;
		public const int BONUS_FIREWORK_EXPLOSION = 4;
		public const int BONUS_RABBIT = 5;
		public const int BONUS_SNAKE = 6;
		public const int BONUS_DRAGON = 7;
		public const int BONUS_COUNT = 8;	

		// ATTACHMENT TYPES 
		public const int ATTACH_TallyFont=5;
		public const int ATTACH_ExitTallyFont=5;
		public const int ATTACH_ExitSpinsFONT=8;
		public const int ATTACH_ExitMultFONT=9;
		public const int ATTACH_SpinsFONT=7;
		public const int ATTACH_MultFONT=9;
		public const int ATTACH_Transition=1;
		public const int ATTACH_Anim_Venom=9;
		public const int ATTACH_Particles_Intro=1;
		
		/// <summary>
		/// Reel set IDs follow the order of ReelProbKeys in AsianZodiacMathModel, so 1 is the
		/// rabbit set with precomputed stops and 4 is the horse set.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE_RABBIT = 1;
		public const int REEL_SET_FREE_DRAGON = 2;
		public const int REEL_SET_FREE_SNAKE = 3;
		public const int REEL_SET_FREE_HORSE = 4;
		public const int REEL_SET_COUNT = 5;
		/// <summary>
		/// 5 reels by 4 rows gives the 20 cells the math model indexes.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 4;

		public const int DRAGON_HORIZONTAL = 0;
		public const int DRAGON_VERTICAL = 1;

		//position indexes...
		public const int COORDS_GameScreen = 0; 
		/// <summary>
		/// Reel coordinate slots run in reverse: Reel5 is 1 and Reel1 is 5.
		/// </summary>
		public const int COORDS_Reel5 = 1;
		public const int COORDS_Reel4 = 2;
		public const int COORDS_Reel3 = 3;
		public const int COORDS_Reel2 = 4;
		public const int COORDS_Reel1 = 5;
		public const int COORDS_SymbolSize = 6;
		public const int COORDS_COUNT = 7;		
	}
}
