/*
 * Connects the player to Teak notifications. It applies server-sent segment values as Teak player
 * attributes, registers the player ID for push and registers a store route. It also handles Teak
 * callbacks: rewards are only logged as breadcrumbs, and a launch from a notification just sets a
 * flag that others can read.
 */
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using UnityEngine;

public class F88NotificationService : RENNOTIA.Client.SGTeak.SGNotificationService
{
    public const string ASSET_PATH = "ScenePrefabs/Teak/NotificationService";
    public const string ANALYTICS_TEAK_VALUE = "teak";

    private const string CRITTERCISM_EXEPTION_PLAYER_PARAMETERS_ARE_NULL = "[F88-Teak] Teak player parameters are null";
    private const string CRITTERCISM_RECIEVE_REWARD = "[F88-Teak] OnReward -- Creative ID: {0} Reward ID:{1}, Schedule: {2}";
    private const string CRITTERCISM_REWARD_DATA = "[F88-Teak]  OnReward -- Give the user {0} instances of {1}";

    /// <summary>
    /// Set when the app was launched from a notification. Nothing in this class resets it.
    /// </summary>
    private bool _isLaunchedFromNotification;

    /// <summary>
    /// Resolved from the F88Client singleton on each access rather than stored.
    /// </summary>
    private IF88Client Client
    {
        get { return F88Client.Instance; }
    }

    public bool IsLaunchedFromNotification
    {
        get { return _isLaunchedFromNotification; }
    }
   
    /// <summary>
    /// A null payload or missing segments is reported as a handled exception and sets nothing.
    /// Numeric entries need only a key, while string entries need both a key and a value. Entries
    /// that fail these checks are skipped, and the rest are still applied.
    /// </summary>
    public void SendPlayerProperties(F88TeakFeatureParameters parameters)
	{
        if (parameters == null || parameters.TeakSegments == null)
        {
            System.Exception e = new System.Exception(CRITTERCISM_EXEPTION_PLAYER_PARAMETERS_ARE_NULL);
            F88LoggingUtil.DebugLog( "F88NotificationService", "SendPlayerProperties", CRITTERCISM_EXEPTION_PLAYER_PARAMETERS_ARE_NULL);
            F88Client.Instance.Crittercism.CallLogHandledException(e);
            return;
        }


        TeakSegment playerProperties = parameters.TeakSegments;

        if (playerProperties.IntSegments != null)
        {
            foreach(TeakIntSegment entry in playerProperties.IntSegments)
            {
                if(entry.key != null)
                {
                    Teak.Instance.SetNumericAttribute(entry.key, entry.value);
                }
            }
        }
        
        if (playerProperties.StringSegments != null)
        {
            foreach(TeakStringSegment entry in playerProperties.StringSegments)
            {
                if(entry.key != null && entry.value != null)
                {
                    Teak.Instance.SetStringAttribute(entry.key, entry.value);
                }
            }
        }
    }

    public void RegisterForPushNotifications()
    {
        // Uses the current player's ID as the Teak registration ID.
        RegisterPlayerID(Client.F88Player.ID.ToString());
    }

	#region TEAK_OVERRIDES
    protected override void OnAwake()
    {
        // Registers a route named store, with a type parameter, when the component wakes.
        RegisterRoute("store", "type", "Open the store of request type");
    }

    protected override void OnRewardReceived(TeakReward reward)
    {

        // Each reward is logged before the notification-enabled check, so it is recorded even when
        // notifications are off.
        Client.Crittercism.LeaveBreadcrumb(F88Extensions.Formato(CRITTERCISM_RECIEVE_REWARD, new object[] { reward.CreativeId, reward.RewardId, reward.ScheduleId }));
        
        if (!Teak.Instance.AreNotificationsEnabled())
        {
            return;
        }

        switch (reward.Status)
        {
            case TeakReward.RewardStatus.GrantReward:
                // Granted rewards are only logged in this method: one breadcrumb per entry, with
                // its value as the count and its key as the item.
                foreach (System.Collections.Generic.KeyValuePair<string, object> kvp in reward.Reward)
                {
                    Client.Crittercism.LeaveBreadcrumb(F88Extensions.Formato(CRITTERCISM_REWARD_DATA, new object[] {kvp.Value, kvp.Key}));
                }
                break;

            // The remaining statuses are accepted and ignored.
            case TeakReward.RewardStatus.SelfClick: break;
            case TeakReward.RewardStatus.AlreadyClicked: break;
            case TeakReward.RewardStatus.TooManyClicks: break;
            case TeakReward.RewardStatus.ExceedMaxClicksForDay: break;
            case TeakReward.RewardStatus.Expired: break;
            case TeakReward.RewardStatus.InvalidPost: break;
        }
    }

    protected override void HandleLaunchFromNotification(TeakNotification notification)
    {
        _isLaunchedFromNotification = true;
    }
    #endregion TEAK_OVERRIDES
}
