/*
 * Holds the game's shared constants: anchor points, reel and symbol ids, bonus state codes,
 * coordinate and layer indices, times in milliseconds and pick-bonus values. The pick controller
 * uses point_center as the starting position of its sprites, the half-, one- and two-second values
 * for fades and returned durations, and PICKEM_GRAND to PICKEM_MINI as tier ids.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	public class FuYangSlotEnums
	{
		/// <summary>
		/// Point (0.5, 0.5) that the pick controller passes as the initial position of sprites it
		/// later moves with SetMidPosition.
		/// </summary>
		public static PhantomPoint point_center = new PhantomPoint(0.5f, 0.5f);
		public static PhantomPoint point_zero = new PhantomPoint(0f, 0f);

		/// <summary>
		/// Reel-set indices 0 and 1, with REEL_SET_COUNT giving the number of sets; the grid is
		/// NUM_OF_REELS columns by NUM_OF_ROWS rows, 15 positions.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 3;
		/// <summary>
		/// Symbol ids run 0 to 14, so SYMBOL_COUNT (15) can size per-symbol arrays; SYMBOL_MS is
		/// -1, outside that range.
		/// </summary>
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_AA = 1;
		public const int SYMBOL_BB = 2;
		public const int SYMBOL_BP = 3;
		public const int SYMBOL_CC = 4;
		public const int SYMBOL_CP = 5;
		public const int SYMBOL_DD = 6;
		public const int SYMBOL_DP = 7;
		public const int SYMBOL_EE = 8;
		public const int SYMBOL_EP = 9;
		public const int SYMBOL_FF = 10;
		public const int SYMBOL_FP = 11;
		public const int SYMBOL_GG = 12;
		public const int SYMBOL_GP = 13;
		public const int SYMBOL_FG = 14;
		public const int SYMBOL_COUNT = 15;
		public const int SYMBOL_MS = -1;
		/// <summary>
		/// Indices 0 to 2 select the block pay for 3, 4 or 5 and BLOCK_PAY_LENGTH is their count.
		/// </summary>
		public const int BLOCK_PAY_3 = 0;
		public const int BLOCK_PAY_4 = 1;
		public const int BLOCK_PAY_5 = 2;
		public const int BLOCK_PAY_LENGTH = 3;
		/// <summary>
		/// Jackpot ids 0 to 3 hold the same values as PICKEM_GRAND to PICKEM_MINI, so a pick tier
		/// can index per-jackpot data directly.
		/// </summary>
		public const int JACKPOT_GRAND = 0;
		public const int JACKPOT_MAJOR = 1;
		public const int JACKPOT_MINOR = 2;
		public const int JACKPOT_MINI = 3;
		public const int NUM_JACKPOTS = 4;
		/// <summary>
		/// Bonus state codes run from 101 to 111, so they never equal any of the 0 to 32 index
		/// values elsewhere in this class.
		/// </summary>
		public const int BONUS_FREESPIN_INTRO = 101;
		public const int BONUS_FREEGAME = 102;
		public const int BONUS_FREESPIN_OUTRO = 103;
		public const int BONUS_FOAK = 104;
		public const int BONUS_BIG_WIN = 105;
		public const int BONUS_BIG_WIN_FS = 106;
		public const int BONUS_BLOCKPAY = 107;
		public const int BONUS_PICKEM_INTRO = 108;
		public const int BONUS_PICKEM = 109;
		public const int BONUS_PICKEM_OUTRO = 110;
		public const int BONUS_CLICKTOSTART = 111;
		/// <summary>
		/// COORDS_COUNT (26) counts the entries from GameWindow at 0 to helpage at 25. The lotus
		/// coordinates take 7 to 21, fifteen entries, the same number as TOTAL_PICKEMS.
		/// </summary>
		public const int COORDS_GameWindow = 0;
		public const int COORDS_Reel1 = 1;
		public const int COORDS_Reel2 = 2;
		public const int COORDS_Reel3 = 3;
		public const int COORDS_Reel4 = 4;
		public const int COORDS_Reel5 = 5;
		public const int COORDS_Symbol = 6;
		public const int COORDS_Sym = 6;
		public const int COORDS_lotus_Coord1 = 7;
		public const int COORDS_lotus_Coord2 = 8;
		public const int COORDS_lotus_Coord3 = 9;
		public const int COORDS_lotus_Coord4 = 10;
		public const int COORDS_lotus_Coord5 = 11;
		public const int COORDS_lotus_Coord6 = 12;
		public const int COORDS_lotus_Coord7 = 13;
		public const int COORDS_lotus_Coord8 = 14;
		public const int COORDS_lotus_Coord9 = 15;
		public const int COORDS_lotus_Coord10 = 16;
		public const int COORDS_lotus_Coord11 = 17;
		public const int COORDS_lotus_Coord12 = 18;
		public const int COORDS_lotus_Coord13 = 19;
		public const int COORDS_lotus_Coord14 = 20;
		public const int COORDS_lotus_Coord15 = 21;
		public const int COORDS_JackpotMeterFont01 = 22;
		public const int COORDS_JackpotMeterFont02 = 23;
		public const int COORDS_FGOutroTallyFont = 24;
		public const int COORDS_helpage_coord = 25;
		public const int COORDS_COUNT = 26;
		/// <summary>
		/// Layer numbers inside compositions. The lotus-open values 5 and 6 and the lotus-idle
		/// values 0, 1 and 3 match the literal layers the pick controller replaces or disables.
		/// </summary>
		public const int LAYERS_Sym_PickemC_Sym_B_2 = 2;
		public const int LAYERS_BG_MajorJackpotBanner_ATTACH_JackpotFont_10 = 13;
		public const int LAYERS_FG_Meter_ATTACH_FGRemainingFont_2 = 2;
		public const int LAYERS_FG_OutroBanner_ATTACH_OutroTallyFont_15 = 9;
		public const int LAYERS_BG_Winner_ATTACH_JackpotWinnerParticle_0 = 0;
		public const int LAYERS_FG_Meter_FGRemaining_1 = 1;
		public const int LAYERS_FG_Meter_LastFreeGame_3 = 3;
		public const int LAYERS_BG_PickEmIntro_ATTACH_PickemIntro_4 = 4;
		public const int LAYERS_BG_PickEmBGTextIntro_ATTACH_PickeEmTextParticle_1 = 1;
		public const int LAYERS_Sym_Pickembonus_ATTACH_picksym_3 = 3;
		public const int LAYERS_FG_IntroBanner_ATTACH_FGIntroBannerParticle_15 = 15;
		public const int LAYERS_BG_BigWin_ATTACH_BigWinParticle_1 = 1;
		public const int LAYERS_FG_OutroBanner_ATTACH_CongratulationsParticle_5 = 5;
		public const int LAYERS_FG_OutroBanner_ATTACH_OutroBannerParticle_7 = 7;
		public const int LAYERS_FG_OutroBanner_ATTACH_OutroFireworks1_4 = 5;
		public const int LAYERS_FG_OutroBanner_ATTACH_FGOutroTextParticle_10 = 7;
		public const int LAYERS_Sym_2X_ATTACH_MultiplierParticle_17 = 17;
		public const int LAYERS_BG_5OfAKind_ATTACH_5OfAKindParticle_10 = 10;
		public const int LAYERS_Sym_Bonus_ATTACH_BonusParticle_7 = 7;
		public const int LAYERS_Sym_Bonus_ATTACH_wild = 6;
		public const int LAYERS_FG_BlockPay3x3_ATTACH_BlockSymbols_1 = 1;
		public const int LAYERS_FG_BlockPay_Font = 7;
		public const int LAYERS_BG_PickEmLotusOpen_ATTACH_Jackpot_5 = 5;
		public const int LAYERS_BG_PickEmLotusOpen_ATTACH_LotusOpenParticle_6 = 6;
		public const int LAYERS_BG_PickEmLotusIdle_Lotus_Glow_0 = 0;
		public const int LAYERS_BG_PickEmLotusIdle_ATTACH_LotusIdleGlow02_1 = 1;
		public const int LAYERS_BG_PickEmLotusIdle_ATTACH_LotusIdleGlow01_3 = 3;
		/// <summary>
		/// Times are milliseconds, since the pick controller adds them to
		/// PhantomUtil.PhantomGetTimeMS; for example, fTime_HlafSec is 500.
		/// </summary>
		public const float fFLOAT_0 = 0f;
		public const float fFLOAT_1 = 1f;
		public const float fTime_HlafSec = 500f;
		public const float fTime_OneSec = 1000f;
		public const float fTime_TwoSec = 2000f;
		public const int Reel1 = 1;
		public const int Reel2 = 2;
		public const int Reel3 = 3;
		public const int Reel4 = 4;
		public const int Reel5 = 5;
		public const int BLOCKPAY_PAYLINE_INDEX = -9;
		public const int Num_BlockPaySym = 7;
		public const int LAYERS_FG_BlockPayReel_ATTACH_BlockPaySymbol03_1 = 1;
		public const int LAYERS_FG_BlockPayReel_ATTACH_BlockPaySymbol02_2 = 2;
		public const int LAYERS_FG_BlockPayReel_ATTACH_BlockPaySymbol01_3 = 3;
		public const int LAYERS_BG_Winner_ATTACH_WinnerStatic_3 = 3;
		public const int COORDS_BlockPayFonts = 26;
		/// <summary>
		/// Pick-bonus step values 0 to 5 share the numbers 0 to 3 with PICKEM_GRAND to PICKEM_MINI,
		/// so a step and a tier id cannot be told apart by value alone.
		/// </summary>
		public const int PICKEM_INIT = 0;
		public const int JACKPOT_NULL_VALUE = -1;
		public const int PICKEM_PLAYER_PICKS = 1;
		public const int PICKEM_DOANYMATCH = 2;
		public const int PICKEM_MATCH_THREE = 3;
		public const int PICKEM_TALLY = 4;
		public const int PICKEM_END = 5;
		/// <summary>
		/// Same count as the fifteen idle lotuses the pick controller builds, though it loops to a
		/// literal 15.
		/// </summary>
		public const int TOTAL_PICKEMS = 15;
		public const int FREESPIN_COUNT = 8;
		/// <summary>
		/// Tier ids compared against prize types in PlayShowPicked and against the won tier in
		/// PlayWinningAnticipation. ShouldPickAgain's values 0 to 3 for grand to mini line up with
		/// them.
		/// </summary>
		public const int PICKEM_GRAND = 0;
		public const int PICKEM_MAJOR = 1;
		public const int PICKEM_MINOR = 2;
		public const int PICKEM_MINI = 3;
		public const int COORDS_3x3Left = 27;
		public const int COORDS_3x3Mid = 28;
		public const int COORDS_3x3Right = 29;
		public const int COORDS_4x3Left = 30;
		public const int COORDS_4x3Right = 31;
		public const int COORDS_5x3Mid = 32;
	}
}
