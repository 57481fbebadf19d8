/*
 * Pairs a store model with one of its items as a single purchase-data value.
 */
namespace RENNOTIA.Client.F88
{
    public class SGPurchaseData : ISGPurchaseData
    {
        public SGPurchaseData(IF88StoreModel store, F88StoreItemModel item)
        {
            this.Store = store;
            this.Item = item;
        }

        public IF88StoreModel Store { get; set; }
        public F88StoreItemModel Item { get; set; }
    }
}
