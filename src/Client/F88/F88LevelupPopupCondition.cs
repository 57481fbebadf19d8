/*
 * Levelup popup condition that never skips; the result is always false.
 */
namespace RENNOTIA.Client.F88
{
    public class F88LevelupPopupCondition : F88BasePopupCondition
    {
        public override bool CheckIfSkipPopupCondition()
        {
            return false;
        }
    }
}
