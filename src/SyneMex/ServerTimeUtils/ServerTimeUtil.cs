/*
 * Converts between Unix-epoch numbers and DateTime values, and between client time and server time
 * using a stored offset in seconds. ServerTime reads the UTC clock in milliseconds and applies no
 * offset, while serverTimeNow works in seconds and applies the offset.
 */
using System;
using UnityEngine;

namespace SyneMex.ServerTimeUtils
{
    public static class ServerTimeUtil
    {
        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        static double _serverTimeOffset;

        public static double ServerTime
        {
            get
            {
                return ToUnixTimestamp(DateTime.UtcNow);
            }
        }

        public static double ServerTimeOffset
        {
            get
            {
                return _serverTimeOffset;
            }
        }

        public static double serverTimeNow()
        {
            return clientToServerTime((DateTime.UtcNow - UnixEpoch).TotalSeconds);
        }

        /// <summary>
        /// Subtracts the offset, and serverToClientTime adds it back: with an offset of 5, client
        /// time 100 becomes server time 95 and converts back to 100.
        /// </summary>
        public static double clientToServerTime(double clientTime)
        {
                return clientTime - _serverTimeOffset;
        }

        public static DateTime clientToServerDateTime(DateTime clientDateTime)
        {
                return clientDateTime.AddSeconds(-_serverTimeOffset);
        }

        public static double serverToClientTime(double serverTime)
        {
            return serverTime + _serverTimeOffset;
        }

        public static DateTime serverToClientDateTime(DateTime serverDateTime)
        {
            return serverDateTime.AddSeconds (_serverTimeOffset);
        }

        public static DateTime FromSecondsSinceUnixEpoch(double seconds)
        {
            return UnixEpoch.AddSeconds(seconds);
        }

        public static DateTime FromMilliSecondsSinceUnixEpoch(double milliSeconds)
        {
            return UnixEpoch.AddMilliseconds(milliSeconds);
        }

        public static DateTime GetServerDateTime()
        {
            // ServerTime is in milliseconds, so it goes through the millisecond converter.
            return ServerTimeUtil.FromMilliSecondsSinceUnixEpoch(ServerTime);
        }

        public static long ToUnixTimestamp(this DateTime dateTime)
        {
            // The cast drops fractional milliseconds, truncating toward zero.
            return (long)(dateTime - UnixEpoch).TotalMilliseconds;
        }
    }
}
