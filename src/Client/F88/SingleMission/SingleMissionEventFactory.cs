/*
 * Turns raw feature events into typed mission objects, picking the class by the event's type
 * string and reading payload fields with Json.NET SelectToken. Start and ongoing events share one
 * class; progress, completed, end and switch events each have their own. Casting a missing or
 * mismatched value, or calling ToString on a missing token, throws, and the controller catches it
 * and drops that event.
 */
using System;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.SingleMission
{
    public static class SingleMissionEventFactory
    {
        #region Constants

        /// <summary>
        /// Server event type strings. ParseEvent and the controller's ProcessEventQueue both switch
        /// on them, so a new type needs a case in both places.
        /// </summary>
        public const string EVENT_MISSION_START = "mission_started";
        public const string EVENT_MISSION_ONGOING = "mission_ongoing";
        public const string EVENT_MISSION_PROGRESS_UPDATE = "mission_progress_updated";
        public const string EVENT_MISSION_COMPLETED = "mission_completed";
        public const string EVENT_MISSION_END = "mission_end";
        public const string EVENT_MISSION_SWITCH = "mission_switched";

        /// <summary>
        /// Payload keys read with SelectToken; KEY_TYPE and KEY_VALUE are shared by reward entries
        /// and the task location.
        /// </summary>
        public const string KEY_EVENT_ID = "id";
        public const string KEY_MISSION_ID = "mission_id";
        public const string KEY_SECONDS_LEFT = "seconds_left";
        public const string KEY_IMAGE_ASSET = "image_asset";
        public const string KEY_PREFAB_ASSET = "prefab_asset";
        public const string KEY_TOOLTIP_TITLE = "tooltip_title";
        public const string KEY_TOOLTIP_TEXT = "tooltip_text";
        public const string KEY_MISSION_TARGET = "target";
        public const string KEY_MISSION_PROGRESS = "progress";
        public const string KEY_REWARDS = "rewards";
        public const string KEY_TYPE = "type";
        public const string KEY_VALUE = "value";
        public const string KEY_MISSION_TYPE = "mission_type";
        public const string KEY_TRIGGER = "trigger";
        public const string KEY_BET_DRIVEN_MISSION = "bet_driven_mission";
        public const string KEY_START_TIME = "start_time";
        public const string KEY_MULTIPLE_MISSION_QUEUE = "multiple_missions_queue";
        public const string KEY_TASK_LOCATION = "task_location";

        public const string VALUE_REWARD_TYPE_CREDITS = "get_coins";
        public const string VALUE_TASK_LOBBY = "lobby";
        public const string VALUE_TASK_SLOT = "slot";
        /// <summary>
        /// With this task type, MissionTaskLocation reads no values list.
        /// </summary>
        public const string VALUE_TASK_NONE = "none";

        #endregion // Constants

        /// <summary>
        /// Returns null for any type not listed, which the controller treats as a parse error.
        /// </summary>
        public static BaseSingleMissionEventData ParseEvent(FeatureEvent featureEvent)
        {
            BaseSingleMissionEventData parsedEvent = null;
            switch (featureEvent.EventType) 
            {
                case EVENT_MISSION_START:
                case EVENT_MISSION_ONGOING:
                {
                    // Start and ongoing payloads share one layout, and EventType keeps them apart
                    // in the controller.
                    parsedEvent = new MissionEventData(featureEvent);
                    break;
                }
                case EVENT_MISSION_PROGRESS_UPDATE:
                {
                    parsedEvent = new MissionProgressEventData(featureEvent);
                    break;
                }
                case EVENT_MISSION_COMPLETED:
                {
                    parsedEvent = new MissionCompletedEventData(featureEvent);
                    break;
                }
                case EVENT_MISSION_END:
                {
                    parsedEvent = new MissionEndEventData(featureEvent);
                    break;
                }
                case EVENT_MISSION_SWITCH:
                {
                    parsedEvent = new MissionSwitchEventData(featureEvent);
                    break;
                }
            }
            
            return parsedEvent;
        }
    }

    /// <summary>
    /// EventType is copied from the feature event; SecondsLeft is set only by the subclasses that
    /// read it, so it stays 0 for completed and end events.
    /// </summary>
    public abstract class BaseSingleMissionEventData
    {
        public string EventType;
        public long SecondsLeft;

        public BaseSingleMissionEventData(FeatureEvent featureEvent)
        {
            EventType = featureEvent.EventType;
        }
    }

    public class MissionEventData : BaseSingleMissionEventData
    {
        public readonly int EventID;
        public readonly int MissionID;
        public readonly string Trigger;
        public readonly string MissionType;
        public readonly long MissionTarget;
        public readonly bool BetDriven;
        public readonly string ImageAsset;
        public readonly string PrefabAsset;
        public readonly string TooltipTitle;
        public readonly string TooltipText;
        public readonly long MissionProgress;
        public readonly bool MultipleMissionQueue;
        public readonly long StartTime;

        public readonly MissionTaskLocation TaskLocation;
        public readonly MissionRewardData[] Rewards;

        /// <summary>
        /// Every field except task location is required, and a missing key throws during
        /// construction.
        /// </summary>
        public MissionEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            JObject payload = featureEvent.Payload; 

            SecondsLeft = (long)payload.SelectToken(SingleMissionEventFactory.KEY_SECONDS_LEFT);
            ImageAsset = payload.SelectToken(SingleMissionEventFactory.KEY_IMAGE_ASSET).ToString();
            PrefabAsset = payload.SelectToken(SingleMissionEventFactory.KEY_PREFAB_ASSET).ToString();
            TooltipTitle = payload.SelectToken(SingleMissionEventFactory.KEY_TOOLTIP_TITLE).ToString();
            TooltipText = payload.SelectToken(SingleMissionEventFactory.KEY_TOOLTIP_TEXT).ToString();
            MissionTarget = (long)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_TARGET);
            MissionProgress = (long)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_PROGRESS);
            MissionType = payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_TYPE).ToString();
            Trigger = payload.SelectToken(SingleMissionEventFactory.KEY_TRIGGER).ToString();
            BetDriven = (bool)payload.SelectToken(SingleMissionEventFactory.KEY_BET_DRIVEN_MISSION);
            EventID = (int)payload.SelectToken(SingleMissionEventFactory.KEY_EVENT_ID);
            MissionID = (int)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_ID);
            MultipleMissionQueue = (bool)payload.SelectToken(SingleMissionEventFactory.KEY_MULTIPLE_MISSION_QUEUE);
            StartTime = (long)payload.SelectToken(SingleMissionEventFactory.KEY_START_TIME);

            JToken taskLocationData = payload.SelectToken(SingleMissionEventFactory.KEY_TASK_LOCATION);

            // The task location is optional here and is left null when the key is absent.
            if (taskLocationData != null)
            {
                TaskLocation = new MissionTaskLocation(taskLocationData);
            }

            // Rewards must be a JSON array; its entries are converted in order, and an empty array
            // gives an empty Rewards.
            JArray rewardsData = (JArray)payload.SelectToken(SingleMissionEventFactory.KEY_REWARDS);
            Rewards = new MissionRewardData[rewardsData.Count];
            for (int i = 0; i < Rewards.Length; i++)
            {
                Rewards[i] = new MissionRewardData(rewardsData[i]);
            }
        }
    }
    
    public class MissionTaskLocation
    {
        public string Type;
        public string[] Values;

        /// <summary>
        /// Reads the type and, for any type other than "none", the value list as strings.
        /// </summary>
        public MissionTaskLocation(JToken taskLocationData)
        {
            Type = taskLocationData.SelectToken(SingleMissionEventFactory.KEY_TYPE).ToString();

            // Example: {"type":"none"} leaves Values null, while {"type":"slot","value":["a","b"]}
            // gives two values.
            if (Type != SingleMissionEventFactory.VALUE_TASK_NONE)
            {
                JArray valuesData = (JArray)taskLocationData.SelectToken(SingleMissionEventFactory.KEY_VALUE);
                Values = new string[valuesData.Count];

                for (int i = 0; i < valuesData.Count; i++)
                {
                    Values[i] = valuesData[i].ToString();
                }
            }
        }
    }

    public class MissionProgressEventData : BaseSingleMissionEventData
    {
        public readonly long MissionProgress;
        /// <summary>
        /// Carries only the new progress and a refreshed seconds-left count.
        /// </summary>
        public MissionProgressEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            JObject payload = featureEvent.Payload;

            SecondsLeft = (long)payload.SelectToken(SingleMissionEventFactory.KEY_SECONDS_LEFT);
            MissionProgress = (long)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_PROGRESS);
        }
    }

    public class MissionCompletedEventData : BaseSingleMissionEventData
    {
        public readonly MissionRewardData[] Rewards;
        /// <summary>
        /// Only the rewards array is read, and it is required.
        /// </summary>
        public MissionCompletedEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            JObject payload = featureEvent.Payload;

            JArray rewardsData = (JArray)payload.SelectToken(SingleMissionEventFactory.KEY_REWARDS);
            Rewards = new MissionRewardData[rewardsData.Count];
            for (int i = 0; i < Rewards.Length; i++)
            {
                Rewards[i] = new MissionRewardData(rewardsData[i]);
            }
        }
    }

    public struct MissionRewardData
    {
        public readonly string RewardType;
        public readonly long Amount;

        /// <summary>
        /// Each entry needs a type string and an integer value.
        /// </summary>
        public MissionRewardData(JToken rewardData)
        {
            RewardType = rewardData.SelectToken(SingleMissionEventFactory.KEY_TYPE).ToString();
            Amount = (long)rewardData.SelectToken(SingleMissionEventFactory.KEY_VALUE);
        }

        /// <summary>
        /// Drops the last two digits by integer division: an Amount of 12345 gives 123.
        /// </summary>
        public long AmountNoCents => Amount / 100;
    }

    public class MissionEndEventData : BaseSingleMissionEventData
    {
        /// <summary>
        /// Carries only the event type.
        /// </summary>
        public MissionEndEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
        }
    }

    public class MissionSwitchEventData : BaseSingleMissionEventData
    {
        public readonly int EventID;
        public readonly int MissionID;
        public readonly string Trigger;
        public readonly string MissionType;
        public readonly long MissionTarget;
        public readonly bool BetDriven;
        public readonly string ImageAsset;
        public readonly string TooltipTitle;
        public readonly string TooltipText;
        public readonly long MissionProgress;
        public readonly bool MultipleMissionQueue;
        public readonly long StartTime;

        public readonly MissionRewardData[] Rewards;
        public readonly MissionTaskLocation TaskLocation;

        /// <summary>
        /// Reads the same keys as MissionEventData except the prefab asset, so a switch never
        /// changes the widget prefab.
        /// </summary>
        public MissionSwitchEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            JObject payload = featureEvent.Payload;

            SecondsLeft = (long)payload.SelectToken(SingleMissionEventFactory.KEY_SECONDS_LEFT);
            ImageAsset = payload.SelectToken(SingleMissionEventFactory.KEY_IMAGE_ASSET).ToString();
            TooltipTitle = payload.SelectToken(SingleMissionEventFactory.KEY_TOOLTIP_TITLE).ToString();
            TooltipText = payload.SelectToken(SingleMissionEventFactory.KEY_TOOLTIP_TEXT).ToString();
            MissionTarget = (long)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_TARGET);
            MissionProgress = (long)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_PROGRESS);
            MissionType = payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_TYPE).ToString();
            Trigger = payload.SelectToken(SingleMissionEventFactory.KEY_TRIGGER).ToString();
            BetDriven = (bool)payload.SelectToken(SingleMissionEventFactory.KEY_BET_DRIVEN_MISSION);
            EventID = (int)payload.SelectToken(SingleMissionEventFactory.KEY_EVENT_ID);
            MissionID = (int)payload.SelectToken(SingleMissionEventFactory.KEY_MISSION_ID);
            MultipleMissionQueue = (bool)payload.SelectToken(SingleMissionEventFactory.KEY_MULTIPLE_MISSION_QUEUE);
            StartTime = (long)payload.SelectToken(SingleMissionEventFactory.KEY_START_TIME);

            // The task location is read without a presence check, so it is required here; a
            // payload without it throws.
            TaskLocation = new MissionTaskLocation(payload.SelectToken(SingleMissionEventFactory.KEY_TASK_LOCATION));

            JArray rewardsData = (JArray)payload.SelectToken(SingleMissionEventFactory.KEY_REWARDS);
            Rewards = new MissionRewardData[rewardsData.Count];
            for (int i = 0; i < Rewards.Length; i++)
            {
                Rewards[i] = new MissionRewardData(rewardsData[i]);
            }
        }
    }
}
