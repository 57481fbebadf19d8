/*
 * Holds integer ids for symbols and coordinate entries. Symbol ids run 0 to 26: normal symbols 0
 * to 12, gold and golden versions 13 to 25, and bonus 26. The asset map uses SYMBOL_COUNT to size
 * its animating tile map array and uses the gold and bonus ids as positions in it.
 */
using Unity.IL2CPP.CompilerServices;
/**
 * @brief Slot Enums for PandaBear
 */
namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PandaBearSlotEnums
    {
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_PANDA = 1;
        public const int SYMBOL_PAGODA = 2;
        public const int SYMBOL_RED_PANDA = 3;
        public const int SYMBOL_PARASOL = 4;
        public const int SYMBOL_BAMBOO = 5;
        public const int SYMBOL_LANTERN = 6;
        public const int SYMBOL_ACE = 7;
        public const int SYMBOL_KING = 8;
        public const int SYMBOL_QUEEN = 9;
        public const int SYMBOL_JACK = 10;
        public const int SYMBOL_TEN = 11;
        public const int SYMBOL_NINE = 12;
        /// <summary>
        /// SYMBOL_NORMAL_COUNT and SYMBOL_GOLD_WILD are both 13: the count of normal symbols is
        /// also the first gold id.
        /// </summary>
        public const int SYMBOL_NORMAL_COUNT = 13;
        public const int SYMBOL_GOLD_WILD = 13;
        public const int SYMBOL_GOLD_PANDA = 14;
        public const int SYMBOL_GOLD_PAGODA = 15;
        public const int SYMBOL_GOLD_RED_PANDA = 16;
        public const int SYMBOL_GOLD_PARASOL = 17;
        public const int SYMBOL_GOLD_BAMBOO = 18;
        public const int SYMBOL_GOLD_LANTERN = 19;
        /// <summary>
        /// The golden card ids 20 to 25 get no entry in PandaBearAssetMap's pAnimTilemaps_Main.
        /// </summary>
        public const int SYMBOL_GOLDEN_ACE = 20;
        public const int SYMBOL_GOLDEN_KING = 21;
        public const int SYMBOL_GOLDEN_QUEEN = 22;
        public const int SYMBOL_GOLDEN_JACK = 23;
        public const int SYMBOL_GOLDEN_TEN = 24;
        public const int SYMBOL_GOLDEN_NINE = 25;
        /// <summary>
        /// Bonus is the last symbol id, so SYMBOL_COUNT is one more than it.
        /// </summary>
        public const int SYMBOL_BONUS = 26;
        /// <summary>
        /// Must stay one more than the highest symbol id, because arrays sized by it are indexed by
        /// these ids.
        /// </summary>
        public const int SYMBOL_COUNT = 27;

        /// <summary>
        /// Coordinate ids run 0 to 29, and COORDS_COUNT (30) is the number of entries.
        /// </summary>
        public const int COORDS_Background = 0;
        public const int COORDS_BambooBackgroundBottom = 1;
        public const int COORDS_BambooBackgroundTop = 2;
        public const int COORDS_Symbol_255x216 = 3;
        public const int COORDS_Reel1 = 4;
        public const int COORDS_Reel2 = 5;
        public const int COORDS_Reel3 = 6;
        public const int COORDS_Reel4 = 7;
        public const int COORDS_Reel5 = 8;
        public const int COORDS_Help0603 = 9;
        public const int COORDS_Help0602 = 10;
        public const int COORDS_Help0601 = 11;
        public const int COORDS_Help0502 = 12;
        public const int COORDS_Help0501 = 13;
        public const int COORDS_Help0402 = 14;
        public const int COORDS_Help0401 = 15;
        public const int COORDS_Help0303 = 16;
        public const int COORDS_Help0302 = 17;
        public const int COORDS_Help0301 = 18;
        public const int COORDS_Help0204 = 19;
        public const int COORDS_Help0203 = 20;
        public const int COORDS_Help0202 = 21;
        public const int COORDS_Help0201 = 22;
        /// <summary>
        /// COORDS_Help0104 (23) comes before COORDS_Help0105 (24), which breaks the otherwise
        /// descending order of the help ids.
        /// </summary>
        public const int COORDS_Help0104 = 23;
        public const int COORDS_Help0105 = 24;
        public const int COORDS_Help0103 = 25;
        public const int COORDS_Help0102 = 26;
        public const int COORDS_Help0101 = 27;
        public const int COORDS_HelpObderelLogo = 28;
        public const int COORDS_HelpPBLogo = 29;
        public const int COORDS_COUNT = 30;
    }
}
