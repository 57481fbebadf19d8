namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// NONE is last, so its value is 6 and the default value 0 is NORMAL_PAYLINE.
    /// </summary>
    public enum WinningLineTypes
    {
        NORMAL_PAYLINE,
        SPECIFIC_SYMBOLS,
        SCATTER,
        BONUS,
        AGGREGATION,
        COMBINATION,
        NONE
    };
}
