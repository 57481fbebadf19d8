/*
 * Defines an empty request type that marks pending purchases.
 */
namespace RENNOTIA.Client {
    public class F88PurchasePendingRequest : IF88PurchasePendingRequest {

        public F88PurchasePendingRequest() {
        }
    }
}
