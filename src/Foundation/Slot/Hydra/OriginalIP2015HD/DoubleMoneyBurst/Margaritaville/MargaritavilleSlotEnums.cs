/*
 * Holds the integer ids this game uses in place of an enum. Symbol ids run without gaps from 0 to
 * 55: four groups of twelve with the same member order, six numbered wild ids, then two bonus ids.
 * After SYMBOL_COUNT come small ids for a bonus, two states, a layer and the coordinate slots.
 * These reuse values from 0 upward in their own ranges, so equal numbers in different groups are
 * unrelated. SYMBOL_COUNT bounds the pay-loading loop in MargaritavilleMathClass, so adding or
 * moving a symbol shifts which pay row each id reads.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class MargaritavilleSlotEnums
	{
		/// <summary>
		/// The base group holds WILD then A to K as ids 0 to 11. The _WILD, _TOP and _BOT groups
		/// repeat this order, so a suffixed id is the base id plus 12, 24 or 36. Example: C=3,
		/// C_WILD=15, C_TOP=27, C_BOT=39.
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
		public const int SYMBOL_WILD_WILD = 12;
		public const int SYMBOL_A_WILD = 13;
		public const int SYMBOL_B_WILD = 14;
		public const int SYMBOL_C_WILD = 15;
		public const int SYMBOL_D_WILD = 16;
		public const int SYMBOL_E_WILD = 17;
		public const int SYMBOL_F_WILD = 18;
		public const int SYMBOL_G_WILD = 19;
		public const int SYMBOL_H_WILD = 20;
		public const int SYMBOL_I_WILD = 21;
		public const int SYMBOL_J_WILD = 22;
		public const int SYMBOL_K_WILD = 23;
		public const int SYMBOL_WILD_TOP = 24;
		public const int SYMBOL_A_TOP = 25;
		public const int SYMBOL_B_TOP = 26;
		public const int SYMBOL_C_TOP = 27;
		public const int SYMBOL_D_TOP = 28;
		public const int SYMBOL_E_TOP = 29;
		public const int SYMBOL_F_TOP = 30;
		public const int SYMBOL_G_TOP = 31;
		public const int SYMBOL_H_TOP = 32;
		public const int SYMBOL_I_TOP = 33;
		public const int SYMBOL_J_TOP = 34;
		public const int SYMBOL_K_TOP = 35;
		public const int SYMBOL_WILD_BOT = 36;
		public const int SYMBOL_A_BOT = 37;
		public const int SYMBOL_B_BOT = 38;
		public const int SYMBOL_C_BOT = 39;
		public const int SYMBOL_D_BOT = 40;
		public const int SYMBOL_E_BOT = 41;
		public const int SYMBOL_F_BOT = 42;
		public const int SYMBOL_G_BOT = 43;
		public const int SYMBOL_H_BOT = 44;
		public const int SYMBOL_I_BOT = 45;
		public const int SYMBOL_J_BOT = 46;
		public const int SYMBOL_K_BOT = 47;
		/// <summary>
		/// These six numbered wild ids, 48 to 53, follow the four twelve-member groups.
		/// </summary>
		public const int SYMBOL_WILD_ONE = 48;
		public const int SYMBOL_WILD_TWO = 49;
		public const int SYMBOL_WILD_THR = 50;
		public const int SYMBOL_WILD_FOU = 51;
		public const int SYMBOL_WILD_FIV = 52;
		public const int SYMBOL_WILD_SIX = 53;
		/// <summary>
		/// BONUS and BONUS_WILD close the symbol range at 54 and 55.
		/// </summary>
		public const int SYMBOL_BONUS = 54;
		public const int SYMBOL_BONUS_WILD = 55;
		/// <summary>
		/// One past the last symbol id, so pay rows 0 to 55 are read from the loader.
		/// </summary>
		public const int SYMBOL_COUNT = 56;
		/// <summary>
		/// Starts a separate id space; this 0 is not SYMBOL_WILD.
		/// </summary>
		public const int BONUS_KRAKEN = 0;
		/// <summary>
		/// These two state ids are 0 and 1, distinct from the symbol and coordinate ids that share
		/// these values.
		/// </summary>
		public const int STATE_WAITING_FOR_CLICK = 0;
		public const int STATE_FINAL_WAIT = 1;
		public const int LAYER_ATTACH_AE_HERE = 1;
		/// <summary>
		/// Coordinate-slot ids run without gaps from 0 to 30, so they can index an array of
		/// COORDS_COUNT entries.
		/// </summary>
		public const int COORDS_MargBKG = 0;
		public const int COORDS_MargHelpScreen04 = 1;
		public const int COORDS_MargHelpScreen03 = 2;
		public const int COORDS_MargHelpScreen02 = 3;
		public const int COORDS_MargHelpScreen01 = 4;
		public const int COORDS_BaseGameReelBKG = 5;
		public const int COORDS_FS4 = 6;
		public const int COORDS_FS3 = 7;
		public const int COORDS_FS2 = 8;
		public const int COORDS_FS1 = 9;
		public const int COORDS_42 = 10;
		public const int COORDS_41 = 11;
		public const int COORDS_32 = 12;
		public const int COORDS_31 = 13;
		public const int COORDS_22 = 14;
		public const int COORDS_21 = 15;
		public const int COORDS_12 = 16;
		public const int COORDS_1 = 17;
		public const int COORDS_reel5 = 18;
		public const int COORDS_reel5_1 = 19;
		public const int COORDS_reel4 = 20;
		public const int COORDS_reel4_1 = 21;
		public const int COORDS_reel3 = 22;
		public const int COORDS_reel3_1 = 23;
		public const int COORDS_DMB_Parrot_Anim = 24;
		public const int COORDS_FreeGameReelFrame2 = 25;
		public const int COORDS_FreeGameReelFrame1 = 26;
		public const int COORDS_MargReels = 27;
		public const int COORDS_TransIntroPOP = 28;
		public const int COORDS_TransOutroPOP = 29;
		public const int COORDS_TallyFontRECT = 30;
		/// <summary>
		/// One past the highest COORDS id. It must be raised along with any added slot, or that
		/// slot falls outside an array sized by this count.
		/// </summary>
		public const int COORDS_COUNT = 31;
	}
}
