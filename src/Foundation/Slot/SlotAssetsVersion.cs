/*
 * Holds constant branch, fork and version strings for the slot assets as static read-only fields.
 */
namespace RENNOTIA.Foundation.Slot
{
    public static class SlotAssetsVersion
    {
        public static readonly string BRANCH = "release/2019_06_10_Release";
        public static readonly string FORK = "psd";
        public static readonly string VERSION = "2019.06.10.00";
    }
}
