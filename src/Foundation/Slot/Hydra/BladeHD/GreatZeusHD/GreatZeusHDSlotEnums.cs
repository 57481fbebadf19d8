/*
 * Holds the integer constants the Great Zeus code shares: grid size, reel set ids, symbol ids,
 * bonus state codes, screen coordinate indices and a reel frame layer range. Symbol ids and
 * coordinate indices act as positions, so they must stay in step with GreatZeusHDAssetMap. Its
 * base symbol names follow symbol id order, and it passes coordinate indices to pCoords as literal
 * numbers.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.GreatZeusHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)] public class GreatZeusHDSlotEnums
    {
        /// <summary>
        /// The Winstack grid in GetWinstackCells is built with the same 5 columns and 4 rows.
        /// </summary>
        public const int NUM_REELS = 5;

        public const int NUM_ROWS_VISIBLE = 4;

        /// <summary>
        /// Matches the order in which the math model registers Main and Free;
        /// ChangeFSZeusSymbolsOnReels edits set 1.
        /// </summary>
        public const int REEL_SET_MAIN = 0;

        public const int REEL_SET_FREE = 1;

        public const int REEL_SET_COUNT = 1;

        /// <summary>
        /// Symbol ids run from 0 to 14 in the same order as the asset map's base symbol names, so
        /// inserting one shifts every later id.
        /// </summary>
        public const int SYMBOL_WILD = 0;

        public const int SYMBOL_ZEUS = 1;

        public const int SYMBOL_HERA = 2;

        public const int SYMBOL_PEGASUS = 3;

        public const int SYMBOL_THRONE = 4;

        public const int SYMBOL_SHIP = 5;

        public const int SYMBOL_URN = 6;

        public const int SYMBOL_ACE = 7;

        public const int SYMBOL_KING = 8;

        public const int SYMBOL_QUEEN = 9;

        public const int SYMBOL_JACK = 10;

        public const int SYMBOL_BONUS = 11;

        public const int SYMBOL_RED_ZEUS = 12;

        /// <summary>
        /// Written into free reel strips by ChangeFSZeusSymbolsOnReels.
        /// </summary>
        public const int SYMBOL_FS_ZEUS = 13;

        public const int SYMBOL_RESPIN = 14;

        /// <summary>
        /// Matches the 15 entries of pAnim_BaseSyms and of the base symbol names.
        /// </summary>
        public const int SYMBOL_COUNT = 15;

        /// <summary>
        /// Bonus codes are distinct spaced values, not a contiguous range, so they cannot serve as
        /// array indices.
        /// </summary>
        public const int BONUS_FINISH_HITS = 98;

        public const int BONUS_FS_INTRO = 99;

        public const int BONUS_TRANS_IN = 100;

        public const int BONUS_FREE_SPINS = 200;

        public const int BONUS_TRANS_OUT = 300;

        public const int BONUS_ONE_RESPIN = 400;

        public const int BONUS_ZEUS_CREATION = 500;

        public const int BONUS_SHOW_BONUS_GUARANTEE = 600;

        /// <summary>
        /// Coordinate indices into the GreatZeusScreenCoords table loaded into pCoords, running
        /// from 0 to 52.
        /// </summary>
        public const int COORDS_ReelFrameRect = 0;

        public const int COORDS_HelpPageRect = 1;

        public const int COORDS_CenterScreen = 2;

        public const int COORDS_GameScreenWindow = 3;

        /// <summary>
        /// Reel entries run in reverse: Reel5 has the lowest index and Reel1 the highest.
        /// </summary>
        public const int COORDS_Reel5 = 4;

        public const int COORDS_Reel4 = 5;

        public const int COORDS_Reel3 = 6;

        public const int COORDS_Reel2 = 7;

        public const int COORDS_Reel1 = 8;

        public const int COORDS_SampleSymbolSize = 9;

        public const int COORDS_WinStack_MiniReel = 10;

        public const int COORDS_WinStack_BonusPaysSym5 = 11;

        public const int COORDS_WinStack_BonusPaysSym4 = 12;

        public const int COORDS_WinStack_BonusPaysSym3 = 13;

        public const int COORDS_WinStack_BonusPaysSym2 = 14;

        public const int COORDS_WinStack_BonusPaysSym1 = 15;

        /// <summary>
        /// Pay cells are numbered against the index: MiniSymPays20 is 16 and MiniSymPays01 is 35.
        /// GetWinstackCells computes these indices arithmetically, so the run must stay contiguous.
        /// </summary>
        public const int COORDS_WinStack_MiniSymPays20 = 16;

        public const int COORDS_WinStack_MiniSymPays19 = 17;

        public const int COORDS_WinStack_MiniSymPays18 = 18;

        public const int COORDS_WinStack_MiniSymPays17 = 19;

        public const int COORDS_WinStack_MiniSymPays16 = 20;

        public const int COORDS_WinStack_MiniSymPays15 = 21;

        public const int COORDS_WinStack_MiniSymPays14 = 22;

        public const int COORDS_WinStack_MiniSymPays13 = 23;

        public const int COORDS_WinStack_MiniSymPays12 = 24;

        public const int COORDS_WinStack_MiniSymPays11 = 25;

        public const int COORDS_WinStack_MiniSymPays10 = 26;

        public const int COORDS_WinStack_MiniSymPays09 = 27;

        public const int COORDS_WinStack_MiniSymPays08 = 28;

        public const int COORDS_WinStack_MiniSymPays07 = 29;

        public const int COORDS_WinStack_MiniSymPays06 = 30;

        public const int COORDS_WinStack_MiniSymPays05 = 31;

        public const int COORDS_WinStack_MiniSymPays04 = 32;

        public const int COORDS_WinStack_MiniSymPays03 = 33;

        public const int COORDS_WinStack_MiniSymPays02 = 34;

        public const int COORDS_WinStack_MiniSymPays01 = 35;

        public const int COORDS_WinStack_CombinationSym1 = 36;

        public const int COORDS_WinningPayFontRect2 = 37;

        public const int COORDS_WinningPayFontRect1 = 38;

        /// <summary>
        /// Gives both the position and the width of the Winstack pays font.
        /// </summary>
        public const int COORDS_PaysFontRect = 39;

        public const int COORDS_FreeSpinsFontRect = 40;

        public const int COORDS_WinStack_PressStart = 41;

        public const int COORDS_WinStack_FG_Logo = 42;

        public const int COORDS_WinStack_Logo = 43;

        public const int COORDS_WinStack_WinningPay = 44;

        public const int COORDS_WinStack_Pays = 45;

        public const int COORDS_WinStack_Bonus_InfoText = 46;

        public const int COORDS_WinStack_Combination = 47;

        public const int COORDS_WinStack_BonusTriggered = 48;

        public const int COORDS_WinStack_FSAwarded = 49;

        public const int COORDS_WinStack_ScatterPay_InfoText = 50;

        public const int COORDS_WinStack_Line_InfoText = 51;

        /// <summary>
        /// Used to place the line index font in GetWinstackLineIndexFont.
        /// </summary>
        public const int COORDS_LineFontRect = 52;

        /// <summary>
        /// One past the highest coordinate index.
        /// </summary>
        public const int COORDS_COUNT = 53;

        public const int REELFRAME_LAYER_START = 17;

        public const int REELFRAME_LAYER_END = 26;

        public const int ATTACH_BonusABlurAEComp = 15;
    }
}
