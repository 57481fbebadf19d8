/*
 * Holds string keys, a sentinel value and per-platform store listing addresses as constants, plus
 * a case-insensitive string-to-enum helper.
 */
using System;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public static class Definitions
    {
        public const string APP_INSTALLED_FLAG = "AppInstalledFlag";
        public const string ProductListVersionKey = "products_list_version_key";
        public const string ProductListKey = "products_list_key";
        public const int ProductListVersionNotSetValue = -1;
        public const string SecretKey = "YOUR_SECRET_KEY";

        // Market URLs
        public const string AndroidMarketUrl = "https://play.google.com/store/apps/details?id=com.example.f88";
        public const string IOSMarketUrl = "https://appsto.re/il/rOqx4.i";
        public const string AmazonMarketUrl = "http://www.amazon.com/dp/B00XGNNN52";

        /// <summary>
        /// Parses ignoring case, so "Foo" and "foo" map to the same member; an unknown name makes
        /// Enum.Parse throw.
        /// </summary>
        public static T ToEnum<T>(this string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
