/*
 * Notification contract: initialize, register a player ID and properties, schedule a message under
 * an ID after a delay in seconds, and cancel one or all, optionally with a TeakNotification.Reply
 * callback.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.SGTeak
{
    public interface ISGNotificationService
    {
        void Initialize();
        void RegisterPlayerID(string playerID);
        void SetPlayerProperties(Dictionary<string, string> dict);
        void ScheduleNotification(string notificationID, string message, long delayInSeconds);
        void CancelScheduledNotification(string notificationID, Action<TeakNotification.Reply> action = null);
        void CancelAllScheduledNotification(Action<TeakNotification.Reply> action = null);
    }
}
