/*
 * Holds the integer IDs shared across the game: reel sets and reels, symbols, jackpot levels,
 * bonus kinds, animation layers, coordinate slots and sound slots. Most groups run consecutively
 * from zero and end in a COUNT one past the last ID, so they can size arrays and bound loops.
 * BlazingDragonsMathModel uses the reel-set, symbol and reel-count values to choose win data,
 * mixed feature symbols and per-reel replacement flags. Renumbering a value here therefore changes
 * those lookups.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons {
	/// <summary>
	/// Every member is a compile-time const, so the values are compiled into each referencing
	/// assembly, and those assemblies must be rebuilt when one changes.
	/// </summary>
	public class BlazingDragonsSlotEnums
	{
		//Basic Game
		public const int NUM_MAIN_REELS = 5;

		/// <summary>
		/// Reel sets are numbered as follows: main is 0, free is 1, GIG1–GIG5 are 2–6 and the
		/// dragon sets are 7–11. This order matches the twelve keys the math model registers: Main,
		/// Free, Reel1GIG–Reel5GIG, then the five _DRAGON keys. The model maps main and free to win
		/// data index 0 and each GIG set to its ID minus one, so GIG1 maps to 1 and GIG5 to 5.
		/// </summary>
		public const int REEL_SET_MAIN  = 0;
		public const int REEL_SET_FREE  = 1;
		public const int REEL_SET_GIG1  = 2;
		public const int REEL_SET_GIG2  = 3;
		public const int REEL_SET_GIG3  = 4;
		public const int REEL_SET_GIG4  = 5;
		public const int REEL_SET_GIG5  = 6;
		/// <summary>
		/// The math model tests the inclusive range REEL_SET_GIG_DRAGON1..REEL_SET_GIG_DRAGON5 and
		/// sends all five to win data index 6, so these IDs must stay consecutive.
		/// </summary>
		public const int REEL_SET_GIG_DRAGON1 = 7;
		public const int REEL_SET_GIG_DRAGON2 = 8;
		public const int REEL_SET_GIG_DRAGON3 = 9;
		public const int REEL_SET_GIG_DRAGON4 = 10;
		public const int REEL_SET_GIG_DRAGON5 = 11;
		/// <summary>
		/// Twelve sets, one past REEL_SET_GIG_DRAGON5 (11).
		/// </summary>
		public const int REEL_SET_COUNT = 12;

		/// <summary>
		/// Equals NUM_OF_GIG_REELS and the length of the reel-stop array in
		/// BlazingDragonsGIGBonusData.
		/// </summary>
		public const int GIG_NUM_OF_REELS	= 3;
		/// <summary>
		/// GIG_REEL_1 through GIG_REEL_10 run 0–9. GIG_REEL_SET_COUNT (6) covers only IDs 0–5,
		/// while GIG_REEL_SET_COUNT_NEW (10) covers all ten, so a loop must use the count that
		/// matches its range.
		/// </summary>
		public const int GIG_REEL_1		= 0;
		public const int GIG_REEL_2		= 1;
		public const int GIG_REEL_3		= 2;
		public const int GIG_REEL_4		= 3;
		public const int GIG_REEL_5		= 4;
		public const int GIG_REEL_6		= 5;
		public const int GIG_REEL_7		= 6;
		public const int GIG_REEL_8		= 7;
		public const int GIG_REEL_9		= 8;
		public const int GIG_REEL_10	= 9;
		public const int GIG_REEL_SET_COUNT = 6;
		public const int GIG_REEL_SET_COUNT_NEW = 10;

		/// <summary>
		/// Base symbols occupy IDs 0–14, and SYMBOL_COUNT and SYMBOL_COUNT_FREE (15) are one past
		/// SYMBOL_FEATURE_MIXED.
		/// </summary>
		public const int SYMBOL_WILD    = 0;    //0 WILD        
		public const int SYMBOL_A       = 1;    //1 Blank
		public const int SYMBOL_B       = 2;    //2 Storm
		public const int SYMBOL_C       = 3;    //3 Quake
		public const int SYMBOL_D       = 4;    //4 Cascade
		public const int SYMBOL_E       = 5;    //5 Inferno
		public const int SYMBOL_F       = 6;    //6 Goodluck
		public const int SYMBOL_G       = 7;    //7 Wind Dragon
		public const int SYMBOL_H       = 8;    //8 Earth Dragon
		/// <summary>
		/// The reel feature symbols are 9–13, with the mixed one directly after at 14. On a reel
		/// flagged for mixed, the math model turns any clump index from SYMBOL_FEATURE_REEL1 up to
		/// but not including SYMBOL_FEATURE_MIXED into 14. For example, clump 11 on a flagged reel
		/// becomes 14, while 8 or 14 falls through to the base replacement.
		/// </summary>
		public const int SYMBOL_FEATURE_REEL1  = 9;  //9  
		public const int SYMBOL_FEATURE_REEL2  = 10;  //10 
		public const int SYMBOL_FEATURE_REEL3  = 11; //11 
		public const int SYMBOL_FEATURE_REEL4  = 12; //12 
		public const int SYMBOL_FEATURE_REEL5  = 13;  //13  
		public const int SYMBOL_FEATURE_MIXED  = 14;  //14  
		/// <summary>
		/// The game-in-game blocks follow the base IDs. GIG1 uses 15–19, which is five symbols with
		/// no C. GIG2–GIG5 have six each (20–25, 26–31, 32–37, 38–43), and every block opens with a
		/// wild and closes with a bonus.
		/// </summary>
		public const int SYMBOL_GIG1_WILD	       = 15;
		public const int SYMBOL_GIG1_BONUS_JP	= 16;
		public const int SYMBOL_GIG1_A		= 17;
		public const int SYMBOL_GIG1_B		= 18;
		public const int SYMBOL_GIG1_BONUS		= 19;
		public const int SYMBOL_GIG2_WILD	    = 20;
		public const int SYMBOL_GIG2_MINI_JP	= 21;
		public const int SYMBOL_GIG2_A		= 22;
		public const int SYMBOL_GIG2_B		= 23;
		public const int SYMBOL_GIG2_C		= 24;
		public const int SYMBOL_GIG2_BONUS		= 25;
		public const int SYMBOL_GIG3_WILD	    = 26;
		public const int SYMBOL_GIG3_MAJOR_JP	= 27;
		public const int SYMBOL_GIG3_A		= 28;
		public const int SYMBOL_GIG3_B		= 29;
		public const int SYMBOL_GIG3_C		= 30;
		public const int SYMBOL_GIG3_BONUS		= 31;
		public const int SYMBOL_GIG4_WILD	    = 32;
		public const int SYMBOL_GIG4_MAJOR_JP	= 33;
		public const int SYMBOL_GIG4_A		= 34;
		public const int SYMBOL_GIG4_B		= 35;
		public const int SYMBOL_GIG4_C		= 36;
		public const int SYMBOL_GIG4_BONUS		= 37;
		public const int SYMBOL_GIG5_WILD	    = 38;
		public const int SYMBOL_GIG5_GRAND_JP	= 39;
		public const int SYMBOL_GIG5_A		= 40;
		public const int SYMBOL_GIG5_B		= 41;
		public const int SYMBOL_GIG5_C		= 42;
		public const int SYMBOL_GIG5_BONUS		= 43;
		/// <summary>
		/// The mixed block spans 44–50: a wild, four named jackpot tiers, a bonus jackpot and a
		/// bonus. SYMBOL_TOTAL_COUNT (51) is one past its last ID.
		/// </summary>
		public const int SYMBOL_GIG_MIXED_WILD			= 44;
		public const int SYMBOL_GIG_MIXED_GRAND_JP		= 45;
		public const int SYMBOL_GIG_MIXED_MAJOR_JP		= 46;
		public const int SYMBOL_GIG_MIXED_MINOR_JP		= 47;
		public const int SYMBOL_GIG_MIXED_MINI_JP		= 48;
		public const int SYMBOL_GIG_MIXED_BONUS_JP		= 49;
		public const int SYMBOL_GIG_MIXED_BONUS		= 50;

		public const int SYMBOL_COUNT = 15;
		public const int SYMBOL_COUNT_FREE  = 15;
		public const int SYMBOL_TOTAL_COUNT  = 51;

		//Jackpot Game
		public const int JACKPOT_LEVEL_ONE   = 0;
		/// <summary>
		/// Jackpot levels run 0–4 with a count of 5. GetJackpotPrizeForGig in the math model passes
		/// a level straight through as the position in the Gig_Jackpot_Prizes list.
		/// </summary>
		public const int JACKPOT_LEVEL_TWO   = 1;
		public const int JACKPOT_LEVEL_THREE = 2;
		public const int JACKPOT_LEVEL_FOUR  = 3;
		public const int JACKPOT_LEVEL_FIVE  = 4;
		public const int JACKPOT_LEVEL_COUNT = 5;

		/// <summary>
		/// The main window is 3 rows by 5 reels. NUM_OF_REELS sizes the math model's per-reel mixed
		/// flags, and CheatForceMixedJackpotGIGOnReel accepts only reels 0 to NUM_OF_REELS − 1.
		/// </summary>
		public const int NUM_OF_ROWS		= 3;
		public const int NUM_OF_REELS		= 5;
		public const int NUM_OF_GIG_REELS	= 3;
		public const int NUM_OF_PAYLINE		= 5;
		public const int NUM_OF_PAYLINE_TO_LOAD	= 3;
		public const int BONUS_FS_TRANS_IN	= 4;
		public const int MAX_SYMBOLS_IN_CYCLE = 15;
		/// <summary>
		/// REELSTOP_SOUND_COUNT equals NUM_OF_REELS (5), and MAX_SYMBOLS_IN_CYCLE above equals
		/// SYMBOL_COUNT (15).
		/// </summary>
		public const int BANGUP_SOUND_COUNT = 18;
		public const int REELSTOP_SOUND_COUNT = 5;

		public const int NUMBER_OF_PAYLINES = 50;

		/// <summary>
		/// Bonus kinds run 0–3 with no count constant, so a loop over them has to stop at
		/// BONUS_RETRIGGER inclusive.
		/// </summary>
		public const int BONUS_FREE_SPINS  = 0;
		public const int BONUS_GIG         = 1;
		public const int BONUS_PRE_FREE_SPINS         = 2;
		public const int BONUS_RETRIGGER         = 3;

		/// <summary>
		/// These counts match the highlight layers below: six WIND, seven each for EARTH, WATER,
		/// FIRE and GOLD, and twelve DRAGON highlights.
		/// </summary>
		public const int WIND_HELIGHTER_COUNT = 6;
		public const int NORAML_HELIGHTER_COUNT= 7;
		public const int DRAGON_HELIGHTER_COUNT = 12;

		/// <summary>
		/// The Final_ layers Wind through Gold are consecutive at 10–14, and the Final_COUNT of 15
		/// is one past Final_Gold.
		/// </summary>
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Offset = 5;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_Wind = 10;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_Earth = 11;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_Water = 12;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_Fire = 13;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_Gold = 14;
		public const int LAYERS_BlazingDragons_ProgressieveMeter__Final_COUNT = 15;
		public const int LAYERS_Temple_Sym_Animation_ATTACH_SmokeParticle_EFX = 13;
		public const int LAYERS_Temple_Sym_Animation_ATTACH_SunParticle_EFX = 3;

		//Gig paytable animations
		public const int LAYERS_GIG_Paytable_Animation_Animation_GIG_Paytable_Bkg = 0;
		/// <summary>
		/// The shared paytable layers are background 0, jackpot attach 1, glow 6 and particle
		/// effect 7.
		/// </summary>
		public const int LAYERS_GIG_Paytable_Animation_Animation_ATTACH_JackpotAEcomp = 1; 
		public const int LAYERS_GIG_Paytable_Animation_Animation_GIG_Paytable_Glow = 6; 
		public const int LAYERS_GIG_Paytable_Animation_Animation_ATTACH_PaytableParticle_EFX = 7; 
		
		/// <summary>
		/// The WIND highlights _01–_06 are ascending at 36–41.
		/// </summary>
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_01 = 36; 
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_02 = 37; 
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_03 = 38; 
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_04 = 39; 
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_05 = 40; 
		public const int LAYERS_GIG_Paytable_Animation_WIND_ATTACH_NormalHighlight_06 = 41; 
		/// <summary>
		/// EARTH, WATER and GOLD number their highlights from _07 down to _01 across 40–46, so _07
		/// is 40 and _01 is 46. WIND _05 and _06 hold the same values 40 and 41.
		/// </summary>
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_07 = 40; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_06 = 41; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_05 = 42; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_04 = 43; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_03 = 44; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_02 = 45; 
		public const int LAYERS_GIG_Paytable_Animation_EARTH_ATTACH_NormalHighlight_01 = 46; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_07 = 40; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_06 = 41; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_05 = 42; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_04 = 43; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_03 = 44; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_02 = 45; 
		public const int LAYERS_GIG_Paytable_Animation_WATER_ATTACH_NormalHighlight_01 = 46; 
		/// <summary>
		/// FIRE runs the other way, with _01 at 40 and _07 at 46. Arithmetic from a highlight
		/// number n to a layer is 39 + n for FIRE but 47 − n for EARTH, WATER and GOLD. For n = 2
		/// that gives 41 versus 45.
		/// </summary>
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_01 = 40; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_02 = 41; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_03 = 42; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_04 = 43; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_05 = 44; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_06 = 45; 
		public const int LAYERS_GIG_Paytable_Animation_FIRE_ATTACH_NormalHighlight_07 = 46; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_07 = 40; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_06 = 41; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_05 = 42; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_04 = 43; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_03 = 44; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_02 = 45; 
		public const int LAYERS_GIG_Paytable_Animation_GOLD_ATTACH_NormalHighlight_01 = 46; 
		/// <summary>
		/// The dragon highlights _01–_12 are consecutive at 74–85, so highlight n sits at 73 + n;
		/// for example, _05 is 78.
		/// </summary>
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_01 = 74; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_02 = 75; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_03 = 76; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_04 = 77; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_05 = 78; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_06 = 79; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_07 = 80; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_08 = 81; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_09 = 82; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_10 = 83; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_11 = 84; 
		public const int LAYERS_GIG_Paytable_Animation_DRAGON_ATTACH_DragonlHighlight_12 = 85;


		//Reel coords
		public const int COORDS_Bkg                         = 0;
		public const int COORDS_Gamewindow                  = 1; 
		public const int COORDS_Reelframe                   = 2;
		/// <summary>
		/// Reels 1–5 sit at 3–7, so a zero-based reel index r maps to COORDS_Reel1 + r; reel index
		/// 4, for example, gives 7.
		/// </summary>
		public const int COORDS_Reel1                       = 3;
		public const int COORDS_Reel2                       = 4;
		public const int COORDS_Reel3                       = 5;
		public const int COORDS_Reel4                       = 6;
		public const int COORDS_Reel5                       = 7;
		public const int COORDS_Symbol                      = 8;
		/// <summary>
		/// The meter font slots 9–13 follow the Wind, Earth, Water, Fire, Gold order also used by
		/// the Final_ meter layers.
		/// </summary>
		public const int COORDS_PM_Wind_Font                = 9;
		public const int COORDS_PM_Earth_Font               = 10;
		public const int COORDS_PM_Water_Font               = 11;
		public const int COORDS_PM_Fire_Font                = 12;
		public const int COORDS_PM_Gold_Font                = 13;
		public const int COORDS_Minireel                    = 14;
		public const int COORDS_Dragon_minireel             = 15;
		/// <summary>
		/// The three GIG reel slots 16–18 match GIG_NUM_OF_REELS.
		/// </summary>
		public const int COORDS_GIG_Reel01                  = 16;
		public const int COORDS_GIG_Reel02                  = 17;
		public const int COORDS_GIG_Reel03                  = 18;
		public const int COORDS_GIG_Symbol                  = 19;
		public const int COORDS_MiniReel_BottomMeter        = 20;
		public const int COORDS_MiniReel_PressPlay          = 21;
		public const int COORDS_GIG_MiniReel_Font           = 22;
		public const int COORDS_MiniReel_TopMeter           = 23;
		public const int COORDS_MiniReel_Jackpot            = 24;
		public const int COORDS_FG_Meter                    = 25;
		public const int COORDS_Goodluck                    = 26;
		public const int COORDS_FreeGame_Remaining          = 27;
		public const int COORDS_Freegame_Won                = 28;
		public const int COORDS_FG_Tally                    = 29;
		public const int COORDS_Fg_Won_Tally                = 30;
		public const int COORDS_MiniMeter_Dragon            = 31;
		public const int COORDS_DragonMeter_Jackpot         = 32;
		/// <summary>
		/// The jackpot head slots are consecutive, so head n is COORDS_DragonMeter_JackpotHead01 +
		/// n − 1.
		/// </summary>
		public const int COORDS_DragonMeter_JackpotHead01   = 33;
		public const int COORDS_DragonMeter_JackpotHead02   = 34;
		public const int COORDS_DragonMeter_JackpotHead03   = 35;
		public const int COORDS_GameInfo                    = 36;
		/// <summary>
		/// The paytable slots 37–41 keep the font order at 9–13, so a paytable slot equals its font
		/// slot plus 28; Water, for example, is 11 + 28 = 39.
		/// </summary>
		public const int COORDS_WIND_Paytable               = 37;
		public const int COORDS_EARTH_Paytable              = 38;
		public const int COORDS_WATER_Paytable              = 39;
		public const int COORDS_FIRE_Paytable               = 40;
		public const int COORDS_GOLD_Paytable               = 41;
		/// <summary>
		/// This is one past COORDS_GOLD_Paytable (41), so adding a slot means placing it before the
		/// count and raising the count by one.
		/// </summary>
		public const int COORDS_COUNT                       = 42;

		//Gig sound
		public const int SND_GIG_INTRO      = 0;
		/// <summary>
		/// Game-in-game sound slots run 0–10 with SND_GIG_COUNT of 11, so a new slot also raises
		/// the count.
		/// </summary>
		public const int SND_GIG_LOOP       = 1;
		public const int SND_GIG_OUTRO      = 2;
		public const int SND_GIG_DRAGON_TRIGGER      = 3;
		public const int SND_GIG_PAY_TABLE_ENTER      = 4;
		public const int SND_GIG_FX_PAY_TABLE_EXIT      = 5;
		public const int SND_GIG_REELSTOP      = 6;
		public const int SND_GIG_FX_FREE_GAMES_1      = 7;
		public const int SND_GIG_FX_FREE_GAMES_2      = 8;
		public const int SND_GIG_FX_FREE_GAMES_3      = 9;
		public const int SND_GIG_FX_FEATURE_TRIGGER      = 10;
		public const int SND_GIG_COUNT      = 11;

		/// <summary>
		/// Both the FSmeter and the BGmeter put their particle attachment at layer 4, and
		/// LAYERS_FG_Meter_FSmeter_COUNT of 5 is one past it.
		/// </summary>
		public const int LAYERS_FG_Meter_FSmeter_ATTACH_FGInfotextParticle_EFX = 4; 
		public const int LAYERS_FG_Meter_BGmeter_ATTACH_FGInfotextParticle_EFX = 4; 
		public const int LAYERS_FG_Meter_FSmeter_COUNT = 5; 
		/// <summary>
		/// Meters A and B on BGmeter and C and D on FSmeter reuse the same indices 1 and 2, each
		/// within its own meter.
		/// </summary>
		public const int LAYERS_FG_Meter_BGmeter_FS_Meter_A = 1; 
		public const int LAYERS_FG_Meter_BGmeter_FS_Meter_B = 2; 
		public const int LAYERS_FG_Meter_FSmeter_FS_Meter_C = 1; 
		public const int LAYERS_FG_Meter_FSmeter_FS_Meter_D = 2; 
	}
}
