namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The reel sets a spin is recorded for (analytics set ids).
    /// </summary>
    public static class SpinSet
    {
        public const int MAIN = 0;
    }
}
