/*
 * Condition that never skips the social zone popup; unlike the other conditions, it sits in the
 * global namespace.
 */
using RENNOTIA.Client.F88;

public class F88SocialZonePopupCondition : F88BasePopupCondition
{
    public override bool CheckIfSkipPopupCondition()
    {
        return false;
    }
}
