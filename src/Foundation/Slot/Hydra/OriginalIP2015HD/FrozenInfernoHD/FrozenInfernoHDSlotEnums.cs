/*
 * Defines the numeric identifiers and sizes the game's code shares: board dimensions, bonus and
 * state-machine step ids, reel-set, symbol, roam-direction and screen-coordinate indexes, layer
 * numbers, two clip-rectangle factors and one shared point. Each *_COUNT constant sits one past
 * its group's last id, so it can size arrays indexed by that group. Because the ids are plain ints
 * rather than enums, nothing stops a value from one group being passed where another is expected.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FrozenInfernoHD
{
	/// <summary>
	/// These attributes tell IL2CPP to emit no divide-by-zero, null or array-bounds checks for this
	/// class's code.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class FrozenInfernoHDSlotEnums
	{
		/// <summary>
		/// 5 reels by 4 rows gives 20 symbol positions, with reel indexes 0 to 4 and row indexes 0
		/// to 3.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 4;
		public const int NUM_OF_LEVELS = 4;
		/// <summary>
		/// Bonus ids run from 0 to 6 with no count constant, so a new bonus would take 7.
		/// </summary>
		public const int BONUS_ADD_WILDS = 0;
		public const int BONUS_TRANS_IN_A = 1;
		public const int BONUS_TRANS_IN_B = 2;
		public const int BONUS_FREE_SPINS = 3;
		public const int BONUS_TRANS_OUT_A = 4;
		public const int BONUS_TRANS_OUT_B = 5;
		public const int BONUS_CHANGE_REEL = 6;
		/// <summary>
		/// Each state machine's ids restart at 0. The three LIMBO states all share 0, so a state
		/// value only has meaning within its own group.
		/// </summary>
		public const int STATE_GAME_INTRO_LIMBO = 0;
		public const int STATE_GAME_INTRO_APPEAR = 1;
		public const int STATE_GAME_INTRO_ACTIVATE = 2;
		public const int STATE_GAME_INTRO_WAIT = 3;
		public const int STATE_GAME_INTRO_CHANGE = 4;
		public const int STATE_GAME_INTRO_LEAVE = 5;
		public const int STATE_ROVING_WILDS_LIMBO = 0;
		public const int STATE_ROVING_WILDS_MOVE = 1;
		public const int STATE_ROVING_WILDS_LEAVE = 2;
		public const int STATE_CHANGE_REEL_LIMBO = 0;
		public const int STATE_CHANGE_REEL_PLAY_ANIM = 1;
		public const int STATE_CHANGE_REEL_SWITCH_REEL = 2;
		public const int STATE_CHANGE_REEL_LEAVE = 3;
		/// <summary>
		/// The two mode values start at 1, so neither mode uses 0.
		/// </summary>
		public const int STATE_FROZEN_MODE = 1;
		public const int STATE_INFERNO_MODE = 2;
		public const int REEL_SET_MAIN_INFERNO = 0;
		public const int REEL_SET_MAIN_FROZEN = 1;
		public const int REEL_SET_FREE_INFERNO = 2;
		public const int REEL_SET_FREE_FROZEN = 3;
		public const int REEL_SET_OVERLAY = 4;
		public const int REEL_SET_COUNT = 5;
		public const int SYMBOL_A_1 = 0;
		public const int SYMBOL_A_2 = 1;
		public const int SYMBOL_A_3 = 2;
		public const int SYMBOL_A_4 = 3;
		public const int SYMBOL_B = 4;
		public const int SYMBOL_C = 5;
		public const int SYMBOL_D = 6;
		public const int SYMBOL_E = 7;
		public const int SYMBOL_F = 8;
		public const int SYMBOL_G = 9;
		public const int SYMBOL_H = 10;
		public const int SYMBOL_I = 11;
		public const int SYMBOL_J = 12;
		public const int SYMBOL_BLANK = 13;
		public const int SYMBOL_SPECIAL = 14;
		public const int SYMBOL_BONUS = 15;
		/// <summary>
		/// Symbol ids are contiguous from 0. BLANK, SPECIAL and BONUS follow the thirteen lettered
		/// symbols at 13, 14 and 15.
		/// </summary>
		public const int SYMBOL_COUNT = 16;
		public const int ROAM_DIRECTION_UP = 0;
		public const int ROAM_DIRECTION_DOWN = 1;
		public const int ROAM_DIRECTION_LEFT = 2;
		public const int ROAM_DIRECTION_RIGHT = 3;
		public const int ROAM_DIRECTION_COUNT = 4;
		/// <summary>
		/// Coordinate indexes run contiguously from 0 to 34. Inserting one shifts every later
		/// index, and COORDS_COUNT must grow to match.
		/// </summary>
		public const int COORDS_GameWindow = 0;
		public const int COORDS_BackgroundFire1 = 1;
		public const int COORDS_BackgroundFire2 = 2;
		public const int COORDS_BackgroundFire3 = 3;
		public const int COORDS_BackgroundIce3 = 4;
		public const int COORDS_BackgroundIce2 = 5;
		public const int COORDS_BackgroundIce1 = 6;
		public const int COORDS_Spikes_Left = 7;
		public const int COORDS_Spikes_Right = 8;
		public const int COORDS_ReelFrame_Top = 9;
		public const int COORDS_ReelFrame_Bottom = 10;
		public const int COORDS_ReelFrame_01 = 11;
		public const int COORDS_ReelFrame_02 = 12;
		public const int COORDS_Reel_01 = 13;
		public const int COORDS_Reel_02 = 14;
		public const int COORDS_Reel_03 = 15;
		public const int COORDS_Reel_04 = 16;
		public const int COORDS_Reel_05 = 17;
		public const int COORDS_Divider_01 = 18;
		public const int COORDS_Divider_02 = 19;
		public const int COORDS_Divider_03 = 20;
		public const int COORDS_Divider_04 = 21;
		public const int COORDS_Logo = 22;
		public const int COORDS_Symbol = 23;
		public const int COORDS_Popup_Intro = 24;
		public const int COORDS_Popup_Outro = 25;
		public const int COORDS_Popup_OutroTally = 26;
		public const int COORDS_Trans_Logo = 27;
		public const int COORDS_Inferno_Logo = 28;
		public const int COORDS_Frozen_Logo = 29;
		public const int COORDS_InfernoSorcerer_Button = 30;
		public const int COORDS_FrozenSorcerer_Button = 31;
		public const int COORDS_Changebetwarning_Window = 32;
		public const int COORDS_Change_Button = 33;
		public const int COORDS_DoNotChange_Button = 34;
		public const int COORDS_COUNT = 35;
		/// <summary>
		/// These layer values are independent numbers, not a sequence, and two of them are both 1.
		/// </summary>
		public const int LAYERS_FrozenInferno_GameIntro_ATTACH_ParticleEFX = 1;
		public const int LAYERS_FrozenInferno_FireWizard_ATTACH_InfernoFireBall = 10;
		public const int LAYERS_FrozenInferno_FrozenWildStatic_Attach_WildSparkles = 5;
		public const int LAYERS_FrozenInferno_SpinAndWins_ATTACH_SpinTally = 1;
		public const int LAYERS_FrozenInferno_SpinAndWins_ATTACH_WinsTally = 4;
		public const float SecondaryClipRect_Y = 0.91f;
		public const float SecondaryClipRect_H = 1.05f;
		/// <summary>
		/// Static and mutable, so every reader shares one point. It holds its type's default until
		/// some code assigns it.
		/// </summary>
		public static PhantomPoint pPoint_WorldMid;

		/// <summary>
		/// Every other member is static or const, so an instance carries no state.
		/// </summary>
		public FrozenInfernoHDSlotEnums()
		{
		}
	}
}
