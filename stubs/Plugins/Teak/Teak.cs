// Stand-in of the Teak SDK for Unity (global namespace: Teak, TeakNotification, TeakReward): push
// notifications and rewards. Nothing is delivered: attributes, the user id and routes are kept where a
// caller can read them back, notifications are reported as not enabled, and no reward or launch from a
// notification ever arrives. A user identified (as a registration for push notifications does) is logged.
using System;
using System.Collections;
using System.Collections.Generic;

public class Teak
{
	private static Teak _instance;

	public static Teak Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Teak();
			}
			return _instance;
		}
	}

	/// <summary>Raised when a notification's reward is claimed; the stand-in never raises it.</summary>
	public event Action<TeakReward> OnReward;

	/// <summary>Raised when the game is opened from a notification; the stand-in never raises it.</summary>
	public event Action<TeakNotification> OnLaunchedFromNotification;

	public string UserId { get; private set; }

	public Dictionary<string, double> NumericAttributes { get; private set; }

	public Dictionary<string, string> StringAttributes { get; private set; }

	public Dictionary<string, Action<Dictionary<string, object>>> Routes { get; private set; }

	private Teak()
	{
		NumericAttributes = new Dictionary<string, double>();
		StringAttributes = new Dictionary<string, string>();
		Routes = new Dictionary<string, Action<Dictionary<string, object>>>();
	}

	public void IdentifyUser(string userIdentifier)
	{
		UserId = userIdentifier;
		UnityEngine.Debug.Log("Teak: user " + userIdentifier + " identified");
	}

	public void SetNumericAttribute(string key, double value)
	{
		NumericAttributes[key] = value;
	}

	public void SetStringAttribute(string key, string value)
	{
		StringAttributes[key] = value;
	}

	public bool AreNotificationsEnabled()
	{
		return false;
	}

	public void RegisterRoute(string route, string name, string description, Action<Dictionary<string, object>> action)
	{
		Routes[route] = action;
	}
}

public class TeakNotification
{
	/// <summary>
	/// The answer to a schedule or cancel request.
	/// </summary>
	public class Reply
	{
		public enum ReplyStatus
		{
			Ok,
			UnconfiguredKey,
			InvalidDevice,
			Error
		}

		public ReplyStatus Status;
		public List<string> Notifications;
	}

	/// <summary>
	/// Coroutine: answers Ok with no scheduled notification (nothing is delivered here).
	/// </summary>
	public static IEnumerator ScheduleNotification(string creativeId, string defaultMessage, long delayInSeconds, Action<Reply> callback)
	{
		return Answer(callback);
	}

	public static IEnumerator CancelScheduledNotification(string scheduleId, Action<Reply> callback)
	{
		return Answer(callback);
	}

	public static IEnumerator CancelAllScheduledNotifications(Action<Reply> callback)
	{
		return Answer(callback);
	}

	private static IEnumerator Answer(Action<Reply> callback)
	{
		if (callback != null)
		{
			callback(new Reply { Status = Reply.ReplyStatus.Ok, Notifications = new List<string>() });
		}
		yield break;
	}
}

public class TeakReward
{
	public enum RewardStatus
	{
		GrantReward,
		SelfClick,
		AlreadyClicked,
		TooManyClicks,
		ExceedMaxClicksForDay,
		Expired,
		InvalidPost
	}

	public RewardStatus Status { get; set; }
	public Dictionary<string, object> Reward { get; set; }
	public string CreativeId { get; set; }
	public string RewardId { get; set; }
	public string ScheduleId { get; set; }
}
