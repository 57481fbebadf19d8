namespace RENNOTIA.Foundation
{
    /// <summary>
    /// The pillars drawn beside a slot on screens wider than the slot.
    /// </summary>
    public abstract class ExtendedPillars
    {
        public abstract void Draw();
    }
}
