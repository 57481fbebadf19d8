/*
 * Sends a player's Adjust attribution values (campaign, network, platform) to the analytic adjust
 * route. The constructor keeps only the values that were supplied, in a dictionary that PostData
 * returns as the body. PlayerId reads the current player's ID from the client on each access.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public class F88AdjustDataSubmitRequest : F88ServerRequest<F88AdjustDataSubmitResponse>
    {
        const string END_POINT = "/analytic/adjust/{player_id}";
        const string KEY_PLATFORM = "adjust_platform";
        const string KEY_NETWORK = "adjust_network";
        const string KEY_CAMPAIGN = "adjust_campaign";

        Dictionary<string, string> _missingFieldsDictionary;

        public F88AdjustDataSubmitRequest(string campaign, string network, string platform)
        {
            _missingFieldsDictionary = new Dictionary<string, string>();

            // Values for which IsNothing() is true are left out. If all three are left out, the
            // body is an empty dictionary.
            if (!campaign.IsNothing())
            {
                _missingFieldsDictionary.Add(KEY_CAMPAIGN, campaign);
            }

            if (!network.IsNothing())
            {
                _missingFieldsDictionary.Add(KEY_NETWORK, network);
            }

            if (!platform.IsNothing())
            {
                _missingFieldsDictionary.Add(KEY_PLATFORM, platform);
            }

            EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public int PlayerId => Client.F88Player.ID;

        public override object PostData => _missingFieldsDictionary;
    }
}
