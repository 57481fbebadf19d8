/*
 * Static logging front end over Unity's Debug that filters by a LogLevel bit mask. Every method is
 * marked Conditional("DEBUG"), so calls to it are compiled out of builds without that symbol. The
 * mask starts at LogLevel.All, and a level passes when it shares at least one bit with the mask.
 * Overloads without a level argument test the current mask against itself, while the plain string
 * Log tests LogLevel.Trivial and splits long text into chunks.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Debug = UnityEngine.Debug;

namespace RENNOTIA.Client
{
    public static class SGLogger
    {
        /// <summary>
        /// Plain field holder grouping a class name, a method name, a base message and an
        /// exception.
        /// </summary>
        public class AnalyticsLog
        {
            public string ClassName;
            public string MethodName;
            public string BaseMessage;
            public Exception Ex;
        }

        /// <summary>
        /// Maximum characters per Debug.Log call in Log(string); longer messages are split into
        /// pieces of this size.
        /// </summary>
        private const int SPLIT_LOG_LENGTH = 1023;
        private static LogLevel _level = LogLevel.All;

        private static bool IsLevel(LogLevel level)
        {
            // Bitwise test that is true when the requested level shares any bit with _level; a
            // level of zero never passes.
            return (_level & level) > 0;
        }

        [Conditional("DEBUG")]
        public static void Log(LogLevel level, string message)
        {
            if (!IsLevel(level))
            {
                return;
            }
        }

        [Conditional("DEBUG")]
        public static void Log(LogLevel level, object obj)
        {
            if (!IsLevel(level)) { return; }
        }

        [Conditional("DEBUG")]
        public static void Log(string message)
        {
            if (!IsLevel(LogLevel.Trivial))
            {
                return;
            }

            // Example: a 2500-character message gives ceil(2500/1023) = 3 chunks of 1023, 1023 and
            // 454 characters. An empty message gives zero chunks and logs nothing.
            int totalLength = message.Length;
            double numLogs = Math.Ceiling(totalLength / (float)SPLIT_LOG_LENGTH);
            for (int i = 0; i < numLogs; i++)
            {
                // The last chunk takes only what remains, so Substring never reads past the end of
                // the message.
                int logLength = Math.Min(SPLIT_LOG_LENGTH, totalLength - SPLIT_LOG_LENGTH * i);
                Debug.Log(message.Substring(SPLIT_LOG_LENGTH * i, logLength));
            }
        }

        [Conditional("DEBUG")]
        public static void Log(object obj)
        {
            if (!IsLevel(_level)) { return; }
            Debug.Log(obj);
        }

        [Conditional("DEBUG")]
        public static void LogWarning(LogLevel level, string message)
        {
            if (!IsLevel(level))
            {
                return;
            }
        }

        [Conditional("DEBUG")]
        public static void LogWarning(LogLevel level, object obj)
        {
            if (!IsLevel(level)) { return; }
        }

        [Conditional("DEBUG")]
        public static void LogWarning(string message)
        {
            if (!IsLevel(_level)) { return; }
            Debug.LogWarning(message);
        }

        [Conditional("DEBUG")]
        public static void LogWarning(object obj)
        {
            if (!IsLevel(_level)) { return; }
            Debug.LogWarning(obj);
        }

        [Conditional("DEBUG")]
        public static void LogError(LogLevel level, string message)
        {
            if (!IsLevel(level))
            {
                return;
            }
        }

        [Conditional("DEBUG")]
        public static void LogError(LogLevel level, object obj)
        {
            if (!IsLevel(level)) { return; }
        }

        [Conditional("DEBUG")]
        public static void LogError(string message)
        {
            if (!IsLevel(_level)) { return; }
            Debug.LogError(message);
        }

        [Conditional("DEBUG")]
        public static void LogError(object obj)
        {
            if (!IsLevel(_level)) { return; }
            Debug.LogError(obj);
        }

        [Conditional("DEBUG")]
        public static void LogException(LogLevel level, Exception ex)
        {
            if (!IsLevel(level))
            {
                return;
            }
        }

        [Conditional("DEBUG")]
        public static void LogException(Exception ex)
        {
            if (!IsLevel(_level)) { return; }
            Debug.LogException(ex);
        }
    }
}
