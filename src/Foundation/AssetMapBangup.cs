namespace RENNOTIA.Foundation
{
    public abstract partial class AssetMap
    {
        /// <summary>
        /// Indexes of a game's base-game bang-up samples: Leave Me Alone loads one (index 0), which
        /// its wheel bonus stops as TEN_CHERRIES.
        /// </summary>
        public enum BANGUP
        {
            TEN_CHERRIES
        }
    }
}
