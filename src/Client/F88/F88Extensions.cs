using RENNOTIA.Client.F88.Serialization;
using RENNOTIA.Foundation.Serialization;
using RENNOTIA.Shared.Analytics;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public static class F88Extensions
    {
        #region Transform

        /// <summary>
        /// Sets the 'x' vector of a position.
        /// </summary>
        /// <param name="transform">The transform we want to modify</param>
        /// <param name="newX">The new position</param>
        public static void SetX(this Transform transform, float newX)
        {
            // Vector3 is a struct, so the modified copy must be written back to position. The same
            // applies to SetY and SetZ, and all three work in world space.
            Vector3 newPosition = transform.position;
            newPosition.x = newX;
            transform.position = newPosition;
        }

        /// <summary>
        /// Sets the 'y' vector of a position.
        /// </summary>
        /// <param name="transform">The transform we want to modify</param>
        /// <param name="newY">The new position</param>
        public static void SetY(this Transform transform, float newY)
        {
            Vector3 newPosition = transform.position;
            newPosition.y = newY;
            transform.position = newPosition;
        }

        /// <summary>
        /// Sets the 'z' vector of a position.
        /// </summary>
        /// <param name="transform">The transform we want to modify</param>
        /// <param name="newZ">The new position</param>
        public static void SetZ(this Transform transform, float newZ)
        {
            Vector3 newPosition = transform.position;
            newPosition.z = newZ;
            transform.position = newPosition;
        }

        /// <summary>
        /// Copies the position of another transform.
        /// </summary>
        /// <param name="transform">The transform we want to modify</param>
        /// <param name="newPosition">The transform whose position is copied</param>
        public static void SetPosition(this Transform transform, Transform newPosition)
        {
            // Three separate world-position writes, one per axis, each reading the source's
            // current position.
            transform.SetX(newPosition.position.x);
            transform.SetY(newPosition.position.y);
            transform.SetZ(newPosition.position.z);
        }

        /// <summary>
        /// Formats the specified string with parameters.
        /// Example: "Hello {0}!".Formato("World!");
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="parameters">An array of objects to write using format.</param>
        /// <returns>A copy of format in which the format items have been replaced by the string representation of the corresponding objects in args.</returns>
        public static string Formato(this string format, params object[] parameters)
        {
            // Throws FormatException when a placeholder has no matching parameter, e.g.
            // "{1}".Formato("a").
            return string.Format(format, parameters);
        }

        #endregion Transform

        #region String

        /// <summary>
        /// Returns bool value representing the string contents. Returns true if null or empty.
        /// </summary>
        /// <param name="value">The string.</param>
        public static bool IsNothing(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Returns a string with special symbols and spaces replaces by underscore
        /// </summary>
        /// <param name="value">The string.</param>
        public static string StandardizeText(this string value)
        {
            // Every listed character, including space, comma, dot, slashes, brackets and quotes,
            // becomes one underscore, and runs are not merged. The result is then lowercased.
            // Example: "Big Win, 2" -> "big_win__2".
            string charsToReplace = @"[\]'[,./\\<>?!{}/=+*#@$^&-' '""]";
            value = Regex.Replace(value, charsToReplace, "_").ToLower();
            return value;
        }

        /// <summary>
        /// Replaces spaces by underscores, optionally lowering the case
        /// </summary>
        /// <param name="value">The string.</param>
        /// <param name="toLower">True to return the result in lower case.</param>
        public static string SpacesToUnderscore(this string value, bool toLower)
        {
            // Only the plain space character is replaced; tabs and other whitespace stay. Example:
            // "Big Win", true -> "big_win".
            string result = value.Replace(" ", "_");
            return toLower ? result.ToLower() : result;
        }

        /// <summary>
        /// Cuts the string from the first occurrence of startsWith up to the first occurrence of endsWith
        /// </summary>
        /// <param name="value">The string.</param>
        /// <param name="startsWith">Text where the result starts.</param>
        /// <param name="endsWith">Text where the result ends.</param>
        /// <param name="elseReturnEmtpy">True to return an empty string when nothing was cut.</param>
        public static string GetSubString(this string value, string startsWith, string endsWith, bool elseReturnEmtpy)
        {
            // The result keeps the start marker and only the first character of the end marker.
            // Example: "a[bc]d" with "[" and "]" -> "[bc]d" after the start cut, then "[bc]". Null
            // value or markers throw.
            string result = value;
            int startIndex = result.IndexOf(startsWith);
            bool found = false;

            if (startIndex != -1)
            {
                result = result.Substring(startIndex);
                found = true;
            }

            // Searches the string already cut at the start marker, so the end marker is found only
            // from the start marker on.
            int endIndex = result.IndexOf(endsWith);

            if (endIndex != -1 && endIndex + 1 < result.Length)
            {
                result = result.Substring(0, endIndex + 1);
                found = true;
            }

            // found is true when either cut happened. elseReturnEmtpy yields empty only when
            // neither cut was made.
            return elseReturnEmtpy && !found ? string.Empty : result;
        }

        /// <summary>
        /// Replaces escaped line breaks by real ones
        /// </summary>
        /// <param name="value">The string.</param>
        public static string ApplyLineBreak(this string value)
        {
            // Turns the two-character sequence backslash plus n into a real newline. Other escape
            // sequences are left unchanged.
            return value.Replace("\\n", "\n");
        }

        #endregion String

        #region Parsing

        /// <summary>
        /// Case-insensitive. Throws on unknown names and on null or empty input. The struct
        /// constraint still admits non-enum types, which Enum.Parse rejects at run time.
        /// </summary>
        public static TEnum Parse<TEnum>(this string value) where TEnum : struct
        {
            return (TEnum)Enum.Parse(typeof(TEnum), value, true);
        }

        #endregion Parsing

        #region Decimals

        /// <summary>
        /// Changes any currency amount for a value without the last two digits
        /// </summary>
        /// <param name="value"></param>
        public static decimal NoCents(this decimal value)
        {
            // Exact decimal division with no rounding: 1234M -> 12.34M.
            return value / 100M;
        }

        /// <summary>
        /// Changes any currency amount for a value without the last two digits
        /// </summary>
        /// <param name="value"></param>
        public static long NoCents(this long value)
        {
            // Integer division truncates toward zero: 1299 -> 12, -150 -> -1.
            return value / 100;
        }

        /// <summary>
        /// Changes any currency amount for a value without the last two digits
        /// </summary>
        /// <param name="value"></param>
        public static int NoCents(this int value)
        {
            // Truncates like the long overload: 199 -> 1.
            return value / 100;
        }

        /// <summary>
        /// Changes any currency amount for a value without the last two digits
        /// </summary>
        /// <param name="value"></param>
        public static float NoCents(this float value)
        {
            // Subject to float precision: 12.5f -> 0.125f.
            return value / 100f;
        }

        /// <summary>
        /// Transforms boolean in "yes" or "no"
        /// </summary>
        /// <param name="value"></param>
        public static string ToYesNo(this bool value)
        {
            return value ? "yes" : "no";
        }

        /// <summary>
        /// Transforms boolean in 1 or 0
        /// </summary>
        /// <param name="value"></param>
        public static int ToOneOrZero(this bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Transforms the seconds (float) with decimals in milisseconds 
        /// and returns an int without decimals
        /// </summary>
        /// <param name="value"></param>
        public static int ToRedshiftTimeFormat(this float value)
        {
            // Scales to milliseconds and truncates toward zero: 1.2345f -> 1234. Inputs above
            // 2147483.647 seconds do not fit in int.
            return (int)(value * 1000);
        }

        #endregion Decimals

        #region Time

        /// <summary>
        /// Returns the time of day as "HH:mm:ss"
        /// </summary>
        /// <param name="value"></param>
        public static string DateTimeToString(this DateTime value)
        {
            // Keeps only the time of day on a 24-hour clock; the date is dropped.
            return value.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Returns the time span as "HH:mm:ss", counting all hours
        /// </summary>
        /// <param name="value"></param>
        public static string ToHHmmss(this TimeSpan value)
        {
            // TotalHours keeps counting past a day: 1 day 2 h 3 min 4 s -> "26:03:04".
            return string.Format("{0}:{1}:{2}", ((int)value.TotalHours).ToString("00"), value.Minutes.ToString("00"), value.Seconds.ToString("00"));
        }

        /// <summary>
        /// Compares hours, minutes and seconds of two time spans
        /// </summary>
        /// <param name="value"></param>
        /// <param name="time"></param>
        public static bool IsTimeEqual(this TimeSpan value, TimeSpan time)
        {
            // Days and fractions of a second are not compared, so 1.02:00:00 equals 02:00:00.
            return value.Seconds == time.Seconds && value.Minutes == time.Minutes && value.Hours == time.Hours;
        }

        #endregion Time
    }
}
