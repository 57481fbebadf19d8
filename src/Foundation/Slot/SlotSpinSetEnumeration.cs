namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Counts of the spin sets: LAST_DEFAULT_SET is one past the last default set, so it is the
    /// number of sets a plain slot records.
    /// </summary>
    public static class SlotSpinSetEnumeration
    {
        public const int LAST_DEFAULT_SET = SpinSet.MAIN + 1;
    }
}
