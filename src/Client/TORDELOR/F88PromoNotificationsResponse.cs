using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.TORDELOR
{
    /// <summary>
    /// Adds no fields; only the base player data is read.
    /// </summary>
    public class F88PromoNotificationsResponse:F88ServerResponse
    {
    }
}
