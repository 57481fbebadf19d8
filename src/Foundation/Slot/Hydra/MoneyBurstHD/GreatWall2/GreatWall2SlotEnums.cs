/*
 * Holds the symbol and coordinate ids for all the assets
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
    /// <summary>
    /// Plain integer ids shared across the game. SYMBOL_ values are symbol ids 0 to 12, and COORDS_
    /// values index the coordinate data that GreatWall2AssetMap loads into coordLoader. The symbol
    /// order matches the handle lists in GreatWall2AssetMap.InitSymbolTextures, so inserting or
    /// reordering a symbol id here means reordering those lists too.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2SlotEnums
    {
      // Symbol order in convenient definitions
        public const int SYMBOL_WILD     =  0;
        public const int SYMBOL_MAN      =  1;
        public const int SYMBOL_WOMAN    =  2;
        public const int SYMBOL_YINYANG  =  3;
        public const int SYMBOL_VASE     =  4;
        public const int SYMBOL_GONG     =  5;
        public const int SYMBOL_FAN      =  6;
        public const int SYMBOL_BOW      =  7;
        public const int SYMBOL_SPADE    =  8;
        public const int SYMBOL_HEART    =  9;
        public const int SYMBOL_CLUB     = 10;
        public const int SYMBOL_DIAMOND  = 11;
        public const int SYMBOL_BONUS    = 12;
        /// <summary>
        /// One past the last symbol id. GreatWall2AssetMap sizes both symbol animation arrays with
        /// it and loops i from 0 to 12.
        /// </summary>
        public const int SYMBOL_COUNT    = 13;

        /// <summary>
        /// Equals the -1 that GreatWall2MathModel.GetMysteryReplacementSymbol treats as a clump
        /// index meaning the chosen clump symbol is used; it is not a valid array index.
        /// </summary>
        public const int SYMBOL_CLUMP    = -1;

        /// <summary>COORDS</summary>
        public const int COORDS_PLT_BG_Back                     = 0;
        public const int COORDS_PLT_FS_Back                     = 1;
        public const int COORDS_INF_XX_Over_AllPays             = 2;
        public const int COORDS_INF_XX_Over_AllPaysBonusReels   = 3;
        public const int COORDS_INF_XX_Over_BonusReels          = 4;
        /// <summary>
        /// GreatWall2InfoTextManager reads ids 5 to 8. It uses 5 for sprites 3 and 5, 6 for
        /// 3Scattered, 7 for MatchingSymbols, and 8 for the PaylinesForCredits sprite and the clip
        /// rectangle.
        /// </summary>
        public const int COORDS_INF_XX_Over_GreatWallLogo       = 5;
        public const int COORDS_INF_XX_Over_3Scattered          = 6;
        public const int COORDS_INF_XX_Over_MatchingSymbols     = 7;
        public const int COORDS_INF_XX_Over_PaylinesForCredits  = 8;
        public const int COORDS_CEL_Mystery_FontRect            = 9;
        public const int COORDS_HelpScreenBackground            = 10;
        /// <summary>
        /// Ids 11 to 49 follow the piece names built by CreatePaychartTextureArray: 16 for page 1
        /// (11 to 26), 4 each for pages 2 to 6 (27 to 46) and 3 for page 7 (47 to 49).
        /// </summary>
        public const int COORDS_HelpScreenPage01Piece01         = 11;
        public const int COORDS_HelpScreenPage01Piece02         = 12;
        public const int COORDS_HelpScreenPage01Piece03         = 13;
        public const int COORDS_HelpScreenPage01Piece04         = 14;
        public const int COORDS_HelpScreenPage01Piece05         = 15;
        public const int COORDS_HelpScreenPage01Piece06         = 16;
        public const int COORDS_HelpScreenPage01Piece07         = 17;
        public const int COORDS_HelpScreenPage01Piece08         = 18;
        public const int COORDS_HelpScreenPage01Piece09         = 19;
        public const int COORDS_HelpScreenPage01Piece10         = 20;
        public const int COORDS_HelpScreenPage01Piece11         = 21;
        public const int COORDS_HelpScreenPage01Piece12         = 22;
        public const int COORDS_HelpScreenPage01Piece13         = 23;
        public const int COORDS_HelpScreenPage01Piece14         = 24;
        public const int COORDS_HelpScreenPage01Piece15         = 25;
        public const int COORDS_HelpScreenPage01Piece16         = 26;
        public const int COORDS_HelpScreenPage02Piece01         = 27;
        public const int COORDS_HelpScreenPage02Piece02         = 28;
        public const int COORDS_HelpScreenPage02Piece03         = 29;
        public const int COORDS_HelpScreenPage02Piece04         = 30;
        public const int COORDS_HelpScreenPage03Piece01         = 31;
        public const int COORDS_HelpScreenPage03Piece02         = 32;
        public const int COORDS_HelpScreenPage03Piece03         = 33;
        public const int COORDS_HelpScreenPage03Piece04         = 34;
        public const int COORDS_HelpScreenPage04Piece01         = 35;
        public const int COORDS_HelpScreenPage04Piece02         = 36;
        public const int COORDS_HelpScreenPage04Piece03         = 37;
        public const int COORDS_HelpScreenPage04Piece04         = 38;
        public const int COORDS_HelpScreenPage05Piece01         = 39;
        public const int COORDS_HelpScreenPage05Piece02         = 40;
        public const int COORDS_HelpScreenPage05Piece03         = 41;
        public const int COORDS_HelpScreenPage05Piece04         = 42;
        public const int COORDS_HelpScreenPage06Piece01         = 43;
        public const int COORDS_HelpScreenPage06Piece02         = 44;
        public const int COORDS_HelpScreenPage06Piece03         = 45;
        public const int COORDS_HelpScreenPage06Piece04         = 46;
        public const int COORDS_HelpScreenPage07Piece01         = 47;
        public const int COORDS_HelpScreenPage07Piece02         = 48;
        public const int COORDS_HelpScreenPage07Piece03         = 49;
        /// <summary>
        /// Same order as the three handles combined into pTileMap_TRN_XX_FreeSpins.
        /// </summary>
        public const int COORDS_TRN_XX_FreeSpins5               = 50;
        public const int COORDS_TRN_XX_FreeSpins15              = 51;
        public const int COORDS_TRN_XX_FreeSpins25              = 52;
		/// <summary>
		/// One past the last id, 52. It equals the number of entries only while ids run from 0 with
		/// no gaps.
		/// </summary>
		public const int COORDS_COUNT                           = 53;
    
    } // End of GreatWall2SlotEnums

}
