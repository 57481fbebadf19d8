/*
 * Holds one store purchase in progress: the item and store it comes from, plus two lists of
 * analytics name/value pairs. The service adds store-level pairs before purchasing and outcome
 * pairs such as the first-time-buyer flag afterwards, and its funnel events read both lists.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.F88.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88PurchaseRequest
    {
        public F88PurchaseRequest(F88StoreItemModel itemModel, IF88StoreModel storeModel, List<Pair<string, object>> storeAnalyticProperties)
        {
            this.ItemModel = itemModel;
            this.StoreModel = storeModel;
            this.StoreAnalyticProperties = storeAnalyticProperties;
            this.PurchaseAnalyticProperties = new List<Pair<string, object>>();
        }

        public F88StoreItemModel ItemModel { get; set; }

        public IF88StoreModel StoreModel { get; set; }
        public List<Pair<string, object>> StoreAnalyticProperties { get; set; }

        public List<Pair<string, object>> PurchaseAnalyticProperties { get; set; }

        public string GetStoreAnalyticsStringValue(string key)
        {
            string value = string.Empty;

            if (StoreAnalyticProperties != null)
            {
                // Takes the first pair whose key matches exactly. It yields an empty string when
                // no pair matches or the list is null, and throws if the matching pair's value is
                // null.
                var pair = StoreAnalyticProperties.FirstOrDefault(p => p.First == key);
                value = pair != null ? pair.Second.ToString() : string.Empty;
            }

            return value;
        }
    }
}
