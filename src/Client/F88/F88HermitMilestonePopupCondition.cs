/*
 * Skips the milestone popup whenever the lobby manager reports that the milestone should not be
 * shown.
 */
namespace RENNOTIA.Client.F88
{
    public class F88HermitMilestonePopupCondition : F88BasePopupCondition
    {
        public override bool CheckIfSkipPopupCondition()
        {
            if (!Client.LobbyManager.ShouldShowMilestone())
                return true;

            return false;
        }
    }
}
