/*
 * Skips the daily bonus popup unless the config enables the feature and daily bonus feature data
 * exists.
 */
namespace RENNOTIA.Client.F88
{
    public class F88DailyBonusPopupCondition : F88BasePopupCondition
    {
        public override bool CheckIfSkipPopupCondition()
        {
            if (!Client.ConfigData.DailyBonus.Enabled || Client.FeatureManager.DailyBonusFeatureData == null)
            {
                return true;
            }

            return false;
        }
    }
}
