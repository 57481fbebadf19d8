/*
 * Login method and registration source enums. LoginMethod starts at None = -1, so Facebook, Guest
 * and Google are 0, 1 and 2.
 */
using SimpleJSON;
using RENNOTIA.Foundation;
using Facebook.Unity;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public enum LoginMethod
    {
        None = -1,
        [JsonProperty("facebook")]
        Facebook,
        [JsonProperty("guest")]
        Guest,
        [JsonProperty("google")]
        Google
    }

    public enum RegistrationSource
    {
        None,
        WelcomeScreen,
        SocialZone,
        InviteFriend,
        SendGift
    }
}
