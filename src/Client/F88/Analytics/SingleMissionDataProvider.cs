/*
 * Exposes single mission analytics keys, each a thin pass-through to the SingleMission feature
 * controller. The keys are evaluated at lookup time, so the values follow the current mission.
 * IsEnabled gates the provider on the SingleMission config section being present and enabled.
 */
using System.Collections.Generic;

using DataItemProviders = System.Collections.Generic.Dictionary<string, System.Func<object>>;

namespace RENNOTIA.Client.F88.Analytics
{
	public class SingleMissionDataProvider : BaseDataProvider
	{
		/// <summary>
		/// sgm_unique_id and single_missions_unique_id both map to GetUniqueID, so they always
		/// report the same value. Progress is a double?, which is a value type, hence the lambda.
		/// </summary>
		private readonly DataItemProviders _dataDictionary = new DataItemProviders()
		{
			{"sgm_unique_id"			 , GetUniqueID},
			{"sgm_mission_progress"		 , () => GetMissionProgress()},
			{"trigger"					 , GetTrigger},
			{"sgm_type"					 , GetMissionType},
			{"sgm_set_id"				 , GetSetID},
			{"sgm_mission_id"			 , GetMissionID},
			{"sgm_mission_target"		 , GetMissionTarget},
			{"single_missions_unique_id" , GetUniqueID},
			{"tooltip_title"			 , GetToolTipTitle},
			{"tooltip_text"				 , GetToolTipText},
			{"sgm_timer"				 , GetTimer},
			{"sgm_target_location"		 , GetTargetLoaction},
			{"sgm_reward"				 , GetReward},
			{"sgm_widget_theme"			 , GetWidgetTheme},
			{"multiple_missions_queue"	 , GetMissionQueue}
		};

		public SingleMissionDataProvider()
		{
		}

		protected override object GetValue(string key)
		{
			// Unknown keys throw KeyNotFoundException from the dictionary indexer; ContainsKey is
			// the guard.
			return _dataDictionary[key]();
		}

		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		protected override bool IsEnabled()
		{
			// A missing config or section reads as disabled instead of throwing.
			return F88Client.Instance.ConfigData != null && F88Client.Instance.ConfigData.SingleMission != null && F88Client.Instance.ConfigData.SingleMission.Enabled;
		}

		private static string GetUniqueID()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionUniqueId();
		}

		private static double? GetMissionProgress()
		{
			// Passes the controller's nullable result through; a null result is boxed to a null
			// object.
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionProgress();
		}

		private static string GetTrigger()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetTrigger();
		}

		private static string GetMissionType()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionType();
		}

		private static string GetSetID()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetSetID();
		}

		private static string GetMissionID()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionID();
		}

		private static string GetMissionTarget()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionTarget();
		}

		private static string GetToolTipTitle()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetToolTipTitle();
		}

		private static string GetToolTipText()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetToolTipText();
		}

		private static string GetTimer()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetTimer();
		}

		private static string GetTargetLoaction()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetTargetLoaction();
		}

		private static string GetReward()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetReward();
		}

		private static string GetWidgetTheme()
		{
			return F88Client.Instance.FeatureControllers.SingleMission.GetWidgetTheme();
		}

		private static string GetMissionQueue()
		{
			// The queue is reported in the controller's string form, not as a collection.
			return F88Client.Instance.FeatureControllers.SingleMission.GetMissionQueue();
		}

	}
}
