/*
 * Defines an empty request type that marks purchase restoration.
 */
namespace RENNOTIA.Client {
    public class F88PurchaseRestoreRequest : IF88PurchaseRestoreRequest {
        public F88PurchaseRestoreRequest() {
        } 
    }
}
