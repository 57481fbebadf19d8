/*
 * Gathers the game's sample names as string constants under Names.Samples. Code can then refer to
 * a sound by an identifier the compiler checks, instead of a typed string.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    public partial class HydraDashingDollarsAssetMap
    {
        /// <summary>
        /// Names of the game's sounds in its bundle: each is the constant's own name without the
        /// leading underscore.
        /// </summary>
        public static class Names
        {
            /// <summary>
            /// Values keep every double underscore exactly as in the identifier. A new sound means
            /// copying its bundle name verbatim and putting one leading underscore before it for
            /// the constant.
            /// </summary>
            public static class Samples
            {
                /// <summary>
                /// Being const, these values are compiled into every place that uses them, so
                /// changing one takes rebuilding the code that reads it.
                /// </summary>
                public const string _FX__Coin_Win_LowAndSlow = "FX__Coin_Win_LowAndSlow";
                public const string _FX__Dollar_Appear = "FX__Dollar_Appear";
                public const string _FX__Dollar_Reveal_Credit = "FX__Dollar_Reveal_Credit";
                public const string _FX__Dollar_Reveal_Jackpot = "FX__Dollar_Reveal_Jackpot";
                public const string _FX__Dollar_Select = "FX__Dollar_Select";
                public const string _FX__Feature_Trigger = "FX__Feature_Trigger";
                public const string _FX__Reel_Stop = "FX__Reel_Stop";
                /// <summary>
                /// The five scatter names differ only in the trailing digit, which counts from 1 to
                /// 5.
                /// </summary>
                public const string _FX__Scatter_1 = "FX__Scatter_1";
                public const string _FX__Scatter_2 = "FX__Scatter_2";
                public const string _FX__Scatter_3 = "FX__Scatter_3";
                public const string _FX__Scatter_4 = "FX__Scatter_4";
                public const string _FX__Scatter_5 = "FX__Scatter_5";
                public const string _Liquid_S8__BigWin_Coins_Loop = "Liquid_S8__BigWin_Coins_Loop";
                public const string _Music__Dancing_Dollars_Feature = "Music__Dancing_Dollars_Feature";
                public const string _Music__Dancing_Dollars_Intro = "Music__Dancing_Dollars_Intro";
                public const string _Music__Dancing_Dollars__Jackpot__Grand = "Music__Dancing_Dollars__Jackpot__Grand";
                public const string _Music__Dancing_Dollars__Jackpot__Major = "Music__Dancing_Dollars__Jackpot__Major";
                public const string _Music__Dancing_Dollars__Jackpot__Mini = "Music__Dancing_Dollars__Jackpot__Mini";
                public const string _Music__Dancing_Dollars__Jackpot__Minor = "Music__Dancing_Dollars__Jackpot__Minor";
            }
        }
    }
}
