namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// NONE is 6 and the default value 0 is NORMAL_PAYLINE; the names after NONE are other names
    /// the games use (equal to the kind they name) or kinds only some games produce (7 and up).
    /// </summary>
    public enum WinningLineTypes
    {
        NORMAL_PAYLINE,
        SPECIFIC_SYMBOLS,
        SCATTER,
        BONUS,
        AGGREGATION,
        COMBINATION,
        NONE,

        // Other names the games use for the same kinds of win.
        PAYLINE = NORMAL_PAYLINE,
        NORMAL = NORMAL_PAYLINE,
        STANDARD = NORMAL_PAYLINE,
        NORMAL_LINE = NORMAL_PAYLINE,
        LINE = NORMAL_PAYLINE,
        WIN_LINE = NORMAL_PAYLINE,
        WIN_PAYLINE = NORMAL_PAYLINE,
        REGULAR_PAYLINE = NORMAL_PAYLINE,
        ON_PAYLINE = NORMAL_PAYLINE,
        BY_ORDER = NORMAL_PAYLINE,
        LEFT_TO_RIGHT = NORMAL_PAYLINE,
        SCATTER_PAYLINE = SCATTER,
        SYMBOL = SPECIFIC_SYMBOLS,
        SPECIFIC_POSITIONS = SPECIFIC_SYMBOLS,

        // Kinds only some games produce.
        XWAYS = NONE + 1,
        SEQUENTIAL_SYMBOLS,
        SPECS,
        ANTICIPATION,
        FREE_SPIN,
        FREE_SPINS_WIN = FREE_SPIN
    };
}
