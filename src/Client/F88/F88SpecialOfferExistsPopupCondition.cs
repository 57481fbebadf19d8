/*
 * Skips the popup when no store model exists for the first_time_buyers store type. The popup is
 * therefore kept only while that store data is present.
 */
using RENNOTIA.Client.F88.Model;

namespace RENNOTIA.Client.F88
{
    public class F88SpecialOfferExistsPopupCondition : F88BasePopupCondition
    {
        public const string STORE_RESPONSE_STORE_TYPE = "first_time_buyers";

        public override bool CheckIfSkipPopupCondition()
        {
            F88StoreService.TryGetStoreData(STORE_RESPONSE_STORE_TYPE, out IF88StoreModel firstTimeBuyersModel, false);
            return firstTimeBuyersModel == null;
        }
    }
}
