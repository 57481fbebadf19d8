/*
 * Holds the fixed integer codes that the slot's other code uses for symbols, reel sets, screen
 * coordinate slots, bonus and wheel states and animation layer indices, plus a few shared static
 * values. Most groups start at zero and end with a COUNT constant one past the last entry, so that
 * value can size arrays or bound loops over the group. Every member is const except three static
 * fields, which are the only values here that can change at run time and are seen by every caller
 * in the process. The values must stay in step with the data and art they index, so renumbering
 * one entry shifts everything that stores it.
 */
using System;
using RENNOTIA.Foundation.Slot.Vis;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Vis.Data;
using RENNOTIA.Foundation.Slot.Data;
using RENNOTIA.Foundation.Slot.Mechanic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	/// <summary>
	/// The attributes tell IL2CPP to leave out null, array-bounds and divide-by-zero checks in the
	/// code it generates for this class's members.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)][Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)][Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class HeidisBierHausSlotEnums {
		/// <summary>
		/// Symbol ids run from 0 to 31 in one unbroken range, and SYM_COUNT is one past the last
		/// id, so an array of length 32 covers every symbol.
		/// </summary>
		public const Int32 SYM_WILD_1 = 0;
		public const Int32 SYM_WILD_2 = 1;
		public const Int32 SYM_HANS_1 = 2;
		public const Int32 SYM_HANS_2 = 3;
		public const Int32 SYM_TAVERN = 4;
		public const Int32 SYM_MUG = 5;
		public const Int32 SYM_ACCORDION = 6;
		public const Int32 SYM_TRUMPET = 7;
		public const Int32 SYM_HAT = 8;
		public const Int32 SYM_PRETZEL = 9;
		public const Int32 SYM_HEART = 10;
		public const Int32 SYM_DIAMOND = 11;
		public const Int32 SYM_SPADE = 12;
		public const Int32 SYM_CLUB = 13;
		/// <summary>
		/// Three colours of Heidi bonus symbol each have two adjacent ids, from 14 to 19, so for
		/// example R1 and R2 differ by one.
		/// </summary>
		public const Int32 SYM_BONUS_HEIDI_R1 = 14;
		public const Int32 SYM_BONUS_HEIDI_R2 = 15;
		public const Int32 SYM_BONUS_HEIDI_G1 = 16;
		public const Int32 SYM_BONUS_HEIDI_G2 = 17;
		public const Int32 SYM_BONUS_HEIDI_P1 = 18;
		public const Int32 SYM_BONUS_HEIDI_P2 = 19;
		/// <summary>
		/// The twelve mystery ids, 20 to 31, come after every non-mystery symbol.
		/// </summary>
		public const Int32 SYM_MYSTERY0 = 20;
		public const Int32 SYM_MYSTERY1 = 21;
		public const Int32 SYM_MYSTERY2 = 22;
		public const Int32 SYM_MYSTERY3 = 23;
		public const Int32 SYM_MYSTERY4 = 24;
		public const Int32 SYM_MYSTERY5 = 25;
		public const Int32 SYM_MYSTERY6 = 26;
		public const Int32 SYM_MYSTERY7 = 27;
		public const Int32 SYM_MYSTERY8 = 28;
		public const Int32 SYM_MYSTERY9 = 29;
		public const Int32 SYM_MYSTERY10 = 30;
		public const Int32 SYM_MYSTERY11 = 31;
		public const Int32 SYM_COUNT = 32;
		/// <summary>
		/// The value 20 counts the ids below the first mystery symbol (0 to 19), so any id below it
		/// is a non-mystery symbol, and 32 minus 20 gives the twelve mystery ids.
		/// </summary>
		public const Int32 SYM_COUNT_NORMANL = 20;
		public const Int32 REVEAL_SYMBOL_COUNT = 4;
		/// <summary>
		/// The value 36 equals NUM_REELS times NUM_ROWS (6 × 6), and 18 is half of that.
		/// </summary>
		public const Int32 TOTAL_VISIBLE_SYMBOL_COUNT = 36;
		public const Int32 TOTAL_LONG_VISIBLE_SYMBOL_COUNT = 18;
		/// <summary>
		/// Reel sets use index 0 for main and 1 for free, and REEL_SET_COUNT is 2.
		/// </summary>
		public const Int32 REEL_SET_MAIN = 0;
		public const Int32 REEL_SET_FREE = 1;
		public const Int32 REEL_SET_COUNT = 2;
		public const Int32 NUM_REELS = 6;
		public const Int32 NUM_ROWS = 6;
		public const Int32 RED_HEIDI_REEL = 3;
		public const Int32 MAX_HEIDI_SYMBOLS = 24;
		/// <summary>
		/// Coordinate slots run from 0 to 11. Reel n uses slot n + 1, so COORDS_Reel_1 is 2 and
		/// COORDS_Reel_6 is 7, which gives six reel entries to match NUM_REELS.
		/// </summary>
		public const int COORDS_Helppage_Coord = 0;
		public const int COORDS_Game_Window = 1;
		public const int COORDS_Reel_1 = 2;
		public const int COORDS_Reel_2 = 3;
		public const int COORDS_Reel_3 = 4;
		public const int COORDS_Reel_4 = 5;
		public const int COORDS_Reel_5 = 6;
		public const int COORDS_Reel_6 = 7;
		public const int COORDS_Symbol_Coord = 8;
		public const int COORDS_Hans_FreeSpins = 9;
		public const int COORDS_Bigwin_Font = 10;
		public const int COORDS_SideSparks = 11;
		public const int COORDS_COUNT = 12;
		/// <summary>
		/// These fields are static but not readonly, so any code can replace either point, and
		/// every later reader sees the new value.
		/// </summary>
		public static PhantomPoint point_Center = new PhantomPoint( 0.5f , 0.5f );
		public static PhantomPoint point_Zero = new PhantomPoint( 0.6f , 0.5f );
		public const int LAYERS_BG_BKG_BKG = 0;
		public const int LAYERS_BG_BKG_COUNT = 1;
		public const int WHEEL_BONUS = 0;
		public const int WHEEL_COUNT = 1;
		/// <summary>
		/// Bonus flow states use 100 to 109 and wheel outcomes use 200 to 206, with the jackpot at
		/// 299, so neither group overlaps the other or the symbol ids.
		/// </summary>
		public const Int32 BONUS_TRIGGERED = 100;
		public const Int32 BONUS_CLICKTOSTART = 101;
		public const Int32 BONUS_TRANS_IN = 102;
		public const Int32 BONUS_FREEGAMES = 103;
		public const Int32 BONUS_TALLY = 104;
		public const Int32 BONUS_TRANS_OUT = 105;
		public const Int32 BONUS_RETRIGGER = 106;
		public const Int32 BONUS_WHEELSPIN = 107;
		public const Int32 BONUS_WHEELSPIN_TRANS_IN = 108;
		public const Int32 BONUS_WHEELSPIN_TRANS_OUT = 109;
		public const Int32 WHEEL_TAP_WILD = 200;
		public const Int32 WHEEL_HEIDIS_BONUS = 201;
		public const Int32 WHEEL_HANS_BONUS = 202;
		public const Int32 WHEEL_ACCORDION_BONUS = 203;
		public const Int32 WHEEL_PRETZEL_BONUS = 204;
		public const Int32 WHEEL_EXTRASPIN = 205;
		public const Int32 WHEEL_HANS_WILD = 206;
		/// <summary>
		/// The jackpot is 299 rather than 207, so a range check of 200 to 206 leaves it out.
		/// </summary>
		public const Int32 WHEEL_JACKPOT = 299;
		public const Single fFLOAT_1 = 1f;
		public const Single fFLOAT_0 = 0f;
		public const Int32 iHansMaxCount = 10;
		/// <summary>
		/// This mutable static flag is shared by all users of the class, and it is false until some
		/// code sets it.
		/// </summary>
		public static Boolean bIsSkillStop;
		/// <summary>
		/// Each LAYERS_..._ATTACH value is a layer index inside its own animation, so equal numbers
		/// in different groups have nothing to do with each other.
		/// </summary>
		public const Int32 LAYERS_FG_Anticipation_ATTACH_Anticipation_01 = 10;
		public const Int32 LAYERS_SYM_LockingWild_Full_ATTACH_Wild_Soda = 2;
		public const Int32 LAYERS_SYM_LockingWild_Half_ATTACH_Wild_S_Soda = 1;
		public const Int32 LAYERS_FG_Outro_ATTACH__outro_EFX = 4;
		public const Int32 LAYERS_BG_Beer_fill_ATTACH__Flask_Soda = 8;
		/// <summary>
		/// The twelve wedge layers run from wheel_10 at 0 down to wheel_01 at 9, then wheel_12 and
		/// wheel_11 take 10 and 11. The shade layers follow at 12 to 15, and
		/// LAYERS_Wheel_Wedges_COUNT is 16.
		/// </summary>
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_10_tap = 0;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_09_beer = 1;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_08_pretz = 2;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_07_spins = 3;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_06_beer = 4;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_05_hans = 5;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_04_tap = 6;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_03_beer = 7;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_02_accord = 8;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_01_spins = 9;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_12_beer = 10;
		public const Int32 LAYERS_Wheel_Wedges_root_wheel_11_heidi = 11;
		public const Int32 LAYERS_Wheel_Wedges_wheel_shade_pretz = 12;
		public const Int32 LAYERS_Wheel_Wedges_wheel_shade_accord = 13;
		public const Int32 LAYERS_Wheel_Wedges_wheel_shade_hans = 14;
		public const Int32 LAYERS_Wheel_Wedges_wheel_shade_heidi = 15;
		public const Int32 LAYERS_Wheel_Wedges_COUNT = 16;
		/// <summary>
		/// Bubbles01 is 3 in both the loop and the intro animation, but Bubbles02 is 20 in the loop
		/// and 19 in the intro, so the two must not be swapped.
		/// </summary>
		public const Int32 LAYERS_Cel_BigWin_Loop_ATTACH_BigWinBubbles01 = 3;
		public const Int32 LAYERS_Cel_BigWin_Loop_ATTACH_BigWinBubbles02 = 20;
		public const Int32 LAYERS_Cel_BigWin_Intro_ATTACH_BigWinBubbles01 = 3;
		public const Int32 LAYERS_Cel_BigWin_Intro_ATTACH_BigWinBubbles02 = 19;
		/// <summary>
		/// The trail index runs opposite to the trail number: TrailNN sits at 10 minus NN, so
		/// Trail10 is 0 and Trail01 is 9. The EFX suffix always equals the index, and BigwinEFX
		/// takes 10.
		/// </summary>
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail10_EFX_0 = 0;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail09_EFX_1 = 1;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail08_EFX_2 = 2;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail07_EFX_3 = 3;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail06_EFX_4 = 4;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail05_EFX_5 = 5;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail04_EFX_6 = 6;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail03_EFX_7 = 7;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail02_EFX_8 = 8;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigWinTrail01_EFX_9 = 9;
		public const Int32 LAYERS_BigWin_Trails_ATTACH_BigwinEFX = 10;
		public const Int32 LAYERS_Cel_BigWin_TextAnimation_ATTACH__Cele_TextAnimation = 0;
		public const Int32 LAYERS_Cel_BigWin_Racking_ATTACH__Cele_RackingAni = 1;
		public const Int32 LAYERS_Cel_BigWin_Racking_ATTACH__Cele_Text = 2;
		public const Int32 LAYERS_FG_Intro_free = 1;
		public const Int32 LAYERS_FG_Intro_more = 2;
		public const Int32 LAYERS_FG_Intro_ATTACH__FG_Remaining = 3;
		/// <summary>
		/// Each Shine suffix matches its layer value; for example, Red_Trigger's Shine_36 is 36.
		/// </summary>
		public const Int32 LAYERS_Sym_Bonus_Heidi_Green_Trigger_ATTACH_Shine_16 = 16;
		public const Int32 LAYERS_Sym_Bonus_Heidi_Green_Hit_ATTACH_Shine_3 = 3;
		public const Int32 LAYERS_Sym_Bonus_Heidi_Red_Hit_ATTACH_Shine_2 = 2;
		public const Int32 LAYERS_Sym_Bonus_Heidi_Red_Trigger_ATTACH_Shine_36 = 36;
		public const Int32 LAYERS_Sym_Bonus_Heidi_Purple_Trigger_ATTACH_Shine_26 = 26;
		public const Int32 LAYERS_Sym_Bonus_Heidi_Purple_Hit_ATTACH_Shine_3 = 3;
		public const Int32 LAYERS_Wheel_Jackpot_Pretzloop_ATTACH_jackpotEFX1 = 1;
		public const Int32 LAYERS_Wheel_Jackpot_Pretzloop_ATTACH_jackpotEFX2 = 2;
		/// <summary>
		/// Wedge_Ani orders the wedges differently from Wheel_Wedges. After the background and
		/// mask, wheel_11 and wheel_12 come first at 2 and 3, then wheel_01 to wheel_10 take 4 to
		/// 13, so wheel_05_hans is 8 here but 5 in Wheel_Wedges.
		/// </summary>
		public const Int32 LAYERS_Wheel_Wedge_Ani_Wedge_Background = 0;
		public const Int32 LAYERS_Wheel_Wedge_Ani_mask_wheel = 1;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_11_heidi = 2;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_12_beer = 3;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_01_spins = 4;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_02_accord = 5;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_03_beer = 6;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_04_tap = 7;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_05_hans = 8;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_06_beer = 9;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_07_spins = 10;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_08_pretz = 11;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_09_beer = 12;
		public const Int32 LAYERS_Wheel_Wedge_Ani_root_wheel_10_tap = 13;
		/// <summary>
		/// The attachments and the glow follow the wedges at 14 to 18, and
		/// LAYERS_Wheel_Wedge_Ani_COUNT is 19, one past Wedge_Glow.
		/// </summary>
		public const Int32 LAYERS_Wheel_Wedge_Ani_ATTACH_FreespinRemaining = 14;
		public const Int32 LAYERS_Wheel_Wedge_Ani_ATTACH_Wedge_Text = 15;
		public const Int32 LAYERS_Wheel_Wedge_Ani_ATTACH_Wedge_Particle = 16;
		public const Int32 LAYERS_Wheel_Wedge_Ani_ATTACH_Wedge_Particle_Text = 17;
		public const Int32 LAYERS_Wheel_Wedge_Ani_Wedge_Glow = 18;
		public const Int32 LAYERS_Wheel_Wedge_Ani_COUNT = 19;
	}
}
