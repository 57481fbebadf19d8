/*
 * Adjust settings that pass the INI section values on to the base settings. Each overridden token
 * property returns a fixed app token for its platform.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88AdjustServiceSettings : SGAdjustServiceSettings
    {
        public const string APP_TOKEN_ANDROID = "YOUR_ADJUST_ANDROID_APP_TOKEN";
        public const string APP_TOKEN_IOS = "YOUR_ADJUST_IOS_APP_TOKEN";
        public const string APP_TOKEN_IOS_HD = "YOUR_ADJUST_IOS_HD_APP_TOKEN";
        public const string APP_TOKEN_KINDLE = "YOUR_ADJUST_KINDLE_APP_TOKEN";

        public F88AdjustServiceSettings(Dictionary<string, string> config) : base(config)
        {
        }

        public override string AndroidAppToken => APP_TOKEN_ANDROID;

        public override string KindleAppToken => APP_TOKEN_KINDLE;

        /// <summary>
        /// The standard-definition iOS token maps to APP_TOKEN_IOS; there is no separate SD
        /// constant.
        /// </summary>
        public override string iOSSDAppToken => APP_TOKEN_IOS;

        public override string iOSHDAppToken => APP_TOKEN_IOS_HD;
    }
}
