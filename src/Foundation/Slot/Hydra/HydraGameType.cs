namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Kinds of spin: NORMAL_SPIN (0) is the plain one (Quick Hit Volcano's free-spin cheat table
    /// names it).
    /// </summary>
    public enum HydraGameType
    {
        NORMAL_SPIN
    }
}
