/*
 * Response type for the Adjust data submit request; it adds no members to the base response.
 */
namespace RENNOTIA.Client.F88
{
    public class F88AdjustDataSubmitResponse : F88ServerResponse
    {
    }
}
