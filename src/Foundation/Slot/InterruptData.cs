namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// What a game asks its frame sequence generator to force when it interrupts the normal
    /// sequence (a cheat or a game-in-game reel set to show): the kind, as the generator reads it.
    /// </summary>
    public class InterruptData
    {
        public int type;
    }
}
