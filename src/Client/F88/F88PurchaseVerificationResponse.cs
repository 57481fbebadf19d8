/*
 * Response type for purchase verification; it adds no members to F88ServerResponse.
 */
namespace RENNOTIA.Client.F88
{
    // Currently empty message
    public class F88PurchaseVerificationResponse : F88ServerResponse
	{
		public F88PurchaseVerificationResponse()
		{
		}
    }
}
