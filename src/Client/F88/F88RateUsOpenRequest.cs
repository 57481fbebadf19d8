/*
 * Reports that the rate-us prompt was opened; the player ID and session token come from the base.
 */
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88RateUsOpenRequest : F88ServerRequest
    {
        const string END_POINT = "/rate_us/open/{UserInput}/{player_id}/{rating}";

        public F88RateUsOpenRequest()
        {
			EndPoint = END_POINT;
        }
    }
}
