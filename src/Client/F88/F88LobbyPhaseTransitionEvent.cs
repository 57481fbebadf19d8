/*
 * Message carrying one milestone id, set through its constructor.
 */
namespace RENNOTIA.Client.F88
{
    public class F88LobbyPhaseTransitionEvent
    {
        public int MilestoneID;
        public F88LobbyPhaseTransitionEvent(int milestone)
        {
            MilestoneID = milestone;
        }
    }
}
