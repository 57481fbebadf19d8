/*
 * Named integer and float constants for this game: reel set ids, symbol indices, sub-state ids,
 * grid sizes, composition layer indices and coordinate indices. The payline renderer compares
 * against several of these as bare literals, namely symbol indices 0, 12, 13 and 14 and layer
 * indices 9 and 2. Values repeat across groups, for example 12 is both SYMBOL_SUPER_WILD and
 * SUB_UNLOCK_MINI_2, so a number has meaning only inside its own group.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class JackpotStampedeSlotEnums
	{
		/// <summary>
		/// Float literals for zero, one and one half.
		/// </summary>
		public const float FLOAT_0 = 0f;

		public const float FLOAT_1 = 1f;

		public const float FLOAT_HALF = 0.5f;

		/// <summary>
		/// Ids 1 to 3 are the bottom reel sets, and their free spin counterparts sit exactly 4
		/// higher (1 to 5, 2 to 6, 3 to 7); REEL_SET_COUNT is one past the highest id, 7.
		/// </summary>
		public const int REEL_SET_MAIN = 0;

		public const int REEL_SET_BOT_LEFT = 1;

		public const int REEL_SET_BOT_MIDDLE = 2;

		public const int REEL_SET_BOT_RIGHT = 3;

		public const int REEL_SET_FREE = 4;

		public const int REEL_SET_FS_BOT_LEFT = 5;

		public const int REEL_SET_FS_BOT_MIDDLE = 6;

		public const int REEL_SET_FS_BOT_RIGHT = 7;

		public const int REEL_SET_COUNT = 8;

		/// <summary>
		/// Symbol ids run from 0 to 15 and are compared with HydraSymbol.GetIndex; SYMBOL_COUNT is
		/// 16.
		/// </summary>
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

		public const int SYMBOL_K = 11;

		public const int SYMBOL_SUPER_WILD = 12;

		public const int SYMBOL_KILL = 13;

		public const int SYMBOL_BONUS = 14;

		public const int SYMBOL_SPIN = 15;

		public const int SYMBOL_COUNT = 16;

		/// <summary>
		/// 12 equals the number of ids from SYMBOL_WILD through SYMBOL_K.
		/// </summary>
		public const int SYMBOL_MINI_COUNT = 12;

		/// <summary>
		/// Sub-state ids: 0 to 5 are the transition-in and kill steps, 6 to 9 are unused, and 10 to
		/// 15 are the unlock and multiplier steps.
		/// </summary>
		public const int SUB_INITIAL = 0;

		public const int SUB_TRANS_IN_WAIT = 1;

		public const int SUB_TRANS_IN_BLINK = 2;

		public const int SUB_TRANS_IN_END = 3;

		public const int SUB_KILL_INITIAL = 4;

		public const int SUB_KILL_BLAST_DONE = 5;

		public const int SUB_UNLOCK_INITIAL = 10;

		public const int SUB_UNLOCK_MINI_1 = 11;

		public const int SUB_UNLOCK_MINI_2 = 12;

		public const int SUB_UNLOCK_MINI_3 = 13;

		public const int SUB_ACTIVATE_MULTIPLIER = 14;

		public const int SUB_MULTIPLIER_DONE = 15;

		/// <summary>
		/// Grid dimensions: 5 reels, with separate non-visible and visible row counts of 4 and 3.
		/// </summary>
		public const int REEL_COUNT = 5;

		public const int ROW_COUNT_NONVISIBLE = 4;

		public const int ROW_COUNT_VISIBLE = 3;

		public const int BONUS_HIT_ANIMATION_DELAY = 0;

		/// <summary>
		/// Each layer index counts within its own composition, which is why values repeat: 9 serves
		/// the wild particle layers of both the full and mini wild and also the kill font layer.
		/// </summary>
		public const int LAYERS_Sym_SPIN_Comp_1_Spin_Text = 4;

		public const int LAYERS_Bkg_Bkg_Bkg_SideL = 0;

		public const int LAYERS_Bkg_Bkg_Bkg_SideR = 3;

		public const int LAYERS_Sym_KILL_Comp_1_Tally_Meter = 8;

		public const int LAYERS_Sym_BG_Kill_Sym_BG_KillHorn_Tally = 6;

		public const int LAYERS_Sym_Wild_Comp1_ATTACH_WildParticle = 9;

		public const int LAYERS_MiniSym_Wild_Comp1_ATTACH_WildParticle = 9;

		public const int LAYERS_Sym_KILL_Comp1_ATTACH_Particle_EFX = 6;

		public const int LAYERS_Sym_KILL_Comp1_ATTACH_Font = 9;

		public const int LAYERS_Sym_Bonus_TriggerAnim_ATTACH_Particle_EFX = 2;

		/// <summary>
		/// This group restarts numbering at 0 to 4, while the group below restarts at 1, so
		/// COORDS_Helpscreen and COORDS_Coord_FRM_Reel5 share the value 1.
		/// </summary>
		public const int COORDS_gameWindow = 0;

		public const int COORDS_Helpscreen = 1;

		public const int COORDS_Coord_PressToStart = 2;

		public const int COORDS_Coord_CreditsWon = 3;

		public const int COORDS_Coords_Retrigger = 4;

		/// <summary>
		/// Main frame ids count in reverse, Reel5 being 1 and Reel1 being 5, while the mini reel
		/// frame ids below count upward.
		/// </summary>
		public const int COORDS_Coord_FRM_Reel5 = 1;

		public const int COORDS_Coord_FRM_Reel4 = 2;

		public const int COORDS_Coord_FRM_Reel3 = 3;

		public const int COORDS_Coord_FRM_Reel2 = 4;

		public const int COORDS_Coord_FRM_Reel1 = 5;

		public const int COORDS_Coord_SYM = 6;

		/// <summary>
		/// Each mini reel takes six consecutive ids, one for the reel and then its five frames: A
		/// is 7 to 12, B is 13 to 18 and C is 19 to 24.
		/// </summary>
		public const int COORDS_Coord_MiniReelA = 7;

		public const int COORDS_Coord_MiniReelA_FRM_Reel1 = 8;

		public const int COORDS_Coord_MiniReelA_FRM_Reel2 = 9;

		public const int COORDS_Coord_MiniReelA_FRM_Reel3 = 10;

		public const int COORDS_Coord_MiniReelA_FRM_Reel4 = 11;

		public const int COORDS_Coord_MiniReelA_FRM_Reel5 = 12;

		public const int COORDS_Coord_MiniReelB = 13;

		public const int COORDS_Coord_MiniReelB_FRM_Reel1 = 14;

		public const int COORDS_Coord_MiniReelB_FRM_Reel2 = 15;

		public const int COORDS_Coord_MiniReelB_FRM_Reel3 = 16;

		public const int COORDS_Coord_MiniReelB_FRM_Reel4 = 17;

		public const int COORDS_Coord_MiniReelB_FRM_Reel5 = 18;

		public const int COORDS_Coord_MiniReelC = 19;

		public const int COORDS_Coord_MiniReelC_FRM_Reel1 = 20;

		public const int COORDS_Coord_MiniReelC_FRM_Reel2 = 21;

		public const int COORDS_Coord_MiniReelC_FRM_Reel3 = 22;

		public const int COORDS_Coord_MiniReelC_FRM_Reel4 = 23;

		public const int COORDS_Coord_MiniReelC_FRM_Reel5 = 24;

		public const int COORDS_Coord_MiniReel_SYM = 25;

		/// <summary>
		/// Ids 26 to 28 are one multiplier burst each for sets A, B and C.
		/// </summary>
		public const int COORDS_Coord_MultiplierBurstA = 26;

		public const int COORDS_Coord_MultiplierBurstB = 27;

		public const int COORDS_Coord_MultiplierBurstC = 28;

		/// <summary>
		/// Tally font ids come in threes per reel set, win then multiplier then multiplied: A is 29
		/// to 31, B is 32 to 34 and C is 35 to 37.
		/// </summary>
		public const int COORDS_Coord_ReelsetA_Tally_WinFont = 29;

		public const int COORDS_Coord_ReelsetA_Tally_MultiplierFont = 30;

		public const int COORDS_Coord_ReelsetA_Tally_MultipliedFont = 31;

		public const int COORDS_Coord_ReelsetB_Tally_WinFont = 32;

		public const int COORDS_Coord_ReelsetB_Tally_MultiplierFont = 33;

		public const int COORDS_Coord_ReelsetB_Tally_MultipliedFont = 34;

		public const int COORDS_Coord_ReelsetC_Tally_WinFont = 35;

		public const int COORDS_Coord_ReelsetC_Tally_MultiplierFont = 36;

		public const int COORDS_Coord_ReelsetC_Tally_MultipliedFont = 37;

		/// <summary>
		/// Text set ids alternate multiplied then multiplier for each set: A is 38 and 39, B is 40
		/// and 41, C is 42 and 43.
		/// </summary>
		public const int COORDS_Coord_MultipliedTextSetA = 38;

		public const int COORDS_Coord_MultiplierTextSetA = 39;

		public const int COORDS_Coord_MultipliedTextSetB = 40;

		public const int COORDS_Coord_MultiplierTextSetB = 41;

		public const int COORDS_Coord_MultipliedTextSetC = 42;

		public const int COORDS_Coord_MultiplierTextSetC = 43;

		public const int COORDS_Coord_RedeemChargeButton = 44;

		public const int COORDS_Coord_RedeemPanel = 45;

		public const int COORDS_Coord_RedeemPanel_FontRect = 46;

		public const int COORDS_Coord_PanelRedeemButton = 47;

		public const int COORDS_Coord_PanelReturnButton = 48;

		public const int COORDS_Coord_CreditsWonTally = 49;

		/// <summary>
		/// One past the highest coordinate id, 49.
		/// </summary>
		public const int COORDS_COUNT = 50;
	}
}
