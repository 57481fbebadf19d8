/*
 * Named constants for this game: the payline configuration name, reel-set indexes, bonus state
 * codes, grid size, symbol IDs, and the indexes for coordinate rects, layers and sounds. Most
 * groups are contiguous from 0 and end in a COUNT entry that equals their size.
 * BLOCKPAY_PAYLINE_INDEX is the value MixtecaPaylineRenderer checks to skip blinking for block-pay
 * wins.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
    public class MixtecaSlotEnums
    {
        //CONFIGURATION FILES
        public const string PAYLINE_CONFIGDATA = "PaylineConfiguration_30_Lines_Mixteca";

        //SLOT MANAGED ENUMS
        // reel sets
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// This order matches the Main then Free keys added to ReelProbKeys in MixtecaMathModel.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        // bonus states
        public const int BONUS_TRANS_IN = 91;
        /// <summary>
        /// Bonus states run consecutively from 91 to 100.
        /// </summary>
        public const int BONUS_FREE_SPINS = 92;
        public const int BONUS_RETRIGGER = 93;
        public const int BONUS_TALLY = 94;
        public const int BONUS_TRANS_OUT = 95;
        public const int BONUS_MIXTECA = 96;
        public const int BONUS_COUNT_UP = 97;
        public const int BONUS_COUNT_END = 98;
        public const int SUBSTATE_TRANSIN_WAITING = 99;
        public const int BONUS_TRANSIN_END = 100;

        // reel strip configuration
        public const int REEL_COUNT = 5;
        /// <summary>
        /// A 5 by 3 grid. The math model's layout mask holds one bit per reel, with reel 0 in bit
        /// 4.
        /// </summary>
        public const int ROW_COUNT = 3;

        // symbols
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_AztecMan = 1;
        public const int SYMBOL_AztecWomen = 2;
        public const int SYMBOL_Leopard = 3;
        public const int SYMBOL_Jade = 4;
        public const int SYMBOL_ACE = 5;
        public const int SYMBOL_KING = 6;
        public const int SYMBOL_QUEEN = 7;
        public const int SYMBOL_JACK = 8;
        public const int SYMBOL_TEN = 9;
        /// <summary>
        /// SYMBOL_COUNT is 11, and the math model treats clump indexes above 10 as mystery clumps.
        /// Its ones-digit clump from a non-negative ID is always 0 to 9, that is, WILD through TEN,
        /// never BONUS.
        /// </summary>
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_COUNT = 11;
        /// <summary>
        /// Coordinate rects run from 0 to 25 without gaps.
        /// </summary>
        public const int COORDS_BackgroundRect = 0;

        public const int COORDS_Helpscreens = 1;

        public const int COORDS_ReelPlateRect = 2;

        public const int COORDS_Wide5ReelBlockSymRect = 3;

        public const int COORDS_Block5ReelFrameRect = 4;

        public const int COORDS_Wide4ReelBlockSymRect = 5;

        public const int COORDS_Block4ReelFrameRect = 6;

        public const int COORDS_PresstoStartRect = 7;

        public const int COORDS_Wide3ReelBlockSymRect = 8;

        public const int COORDS_Block3ReelFrameRect = 9;

        /// <summary>
        /// Reel rects are 10 to 14 and their clip rects are 15 to 19, so each reel's clip rect is
        /// its reel rect plus 5.
        /// </summary>
        public const int COORDS_Reel1 = 10;

        public const int COORDS_Reel2 = 11;

        public const int COORDS_Reel3 = 12;

        public const int COORDS_Reel4 = 13;

        public const int COORDS_Reel5 = 14;

        public const int COORDS_Reel1ClipRect = 15;

        public const int COORDS_Reel2ClipRect = 16;

        public const int COORDS_Reel3ClipRect = 17;

        public const int COORDS_Reel4ClipRect = 18;

        public const int COORDS_Reel5ClipRect = 19;

        public const int COORDS_SymbolRect = 20;

        public const int COORDS_Wild_ClipRect = 21;

        public const int COORDS_CreditStarTally = 22;

        public const int COORDS_GrandTallyRect = 23;

        public const int COORDS_MajorTallyRect = 24;

        public const int COORDS_MiniTallyRect = 25;

        public const int COORDS_COUNT = 26;
        /// <summary>
        /// A negative value, outside any non-negative payline index. CreatePayline skips drawing
        /// for it.
        /// </summary>
        public const int BLOCKPAY_PAYLINE_INDEX = -3;
        /// <summary>
        /// Layer values repeat under different prefixes (several are 0, two are 5), so a value only
        /// identifies a layer together with its prefix.
        /// </summary>
        public const int LAYERS_SYM_E_SYM_FS_Back = 0;

        public const int LAYERS_SYM_E_SYM_BG_Back = 1;

        public const int LAYERS_SYM_E_SYM_XX_E = 2;

        public const int LAYERS_SYM_A_SYM_XX_A = 1;

        public const int LAYERS_CEL_CreditStar_Attach2 = 9;

        public const int LAYERS_CEL_CreditStar_Attach1 = 10;

        public const int LAYERS_BLOCK_3Reel_SYM_Block_BackColor_Grey = 0;

        /// <summary>
        /// The grey block backs sit at 24, 28 and 33 for the 3, 4 and 5 reel blocks.
        /// </summary>
        public const int LAYERS_BLOCK_3Reel_BLOCK_3BackGrey = 24;

        public const int LAYERS_BLOCK_4Reel_SYM_Block_BackColor_Grey = 0;

        public const int LAYERS_BLOCK_4Reel_BLOCK_4BackGrey = 28;

        public const int LAYERS_BLOCK_5Reel_SYM_Block_BackColor_Grey = 0;

        public const int LAYERS_BLOCK_5Reel_BLOCK_5BackGrey = 33;

        public const int LAYERS_CEL_CreditStar_CEL_star_Pink = 0;

        public const int LAYERS_CEL_CreditStar_CEL_star_Blue = 1;

        public const int LAYERS_CEL_CreditStar_CEL_star_Red = 2;

        public const int LAYERS_CEL_CreditStar_CEL_star_Yellow = 3;

        public const int LAYERS_CEL_8FreeGames_Cycle_Attach1 = 5;

        public const int LAYERS_CEL_8FreeGames_Attach1 = 5;

        /// <summary>
        /// Sound indexes run from 0 to 17: BangupA and BangupB first, then Bangup1 to Bangup16 at
        /// their own number plus 1.
        /// </summary>
        public const int SOUNDS_BangupA = 0;

        public const int SOUNDS_BangupB = 1;

        public const int SOUNDS_Bangup1 = 2;

        public const int SOUNDS_Bangup2 = 3;

        public const int SOUNDS_Bangup3 = 4;

        public const int SOUNDS_Bangup4 = 5;

        public const int SOUNDS_Bangup5 = 6;

        public const int SOUNDS_Bangup6 = 7;

        public const int SOUNDS_Bangup7 = 8;

        public const int SOUNDS_Bangup8 = 9;

        public const int SOUNDS_Bangup9 = 10;

        public const int SOUNDS_Bangup10 = 11;

        public const int SOUNDS_Bangup11 = 12;

        public const int SOUNDS_Bangup12 = 13;

        public const int SOUNDS_Bangup13 = 14;

        public const int SOUNDS_Bangup14 = 15;

        public const int SOUNDS_Bangup15 = 16;

        public const int SOUNDS_Bangup16 = 17;
    }
}
