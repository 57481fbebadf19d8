using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.SGTeak
{
	/// <summary>
	/// Base of the push notification service (Teak). On Awake the subclass registers its deep-link
	/// routes (OnAwake), then the service listens for rewards and for launches from a notification
	/// and hands them to the subclass.
	/// </summary>
	public abstract class SGNotificationService : MonoBehaviour
	{
		private bool _listening;

		protected abstract void OnAwake();

		protected abstract void OnRewardReceived(TeakReward reward);

		protected abstract void HandleLaunchFromNotification(TeakNotification notification);

		protected void Awake()
		{
			OnAwake();
			if (!_listening)
			{
				_listening = true;
				Teak.Instance.OnReward += OnRewardReceived;
				Teak.Instance.OnLaunchedFromNotification += HandleLaunchFromNotification;
			}
		}

		protected void OnDestroy()
		{
			if (_listening)
			{
				_listening = false;
				Teak.Instance.OnReward -= OnRewardReceived;
				Teak.Instance.OnLaunchedFromNotification -= HandleLaunchFromNotification;
			}
		}

		/// <summary>
		/// Ties notifications to this player; call once the server's player id is known.
		/// </summary>
		public void RegisterPlayerID(string playerID)
		{
			Teak.Instance.IdentifyUser(playerID);
		}

		/// <summary>
		/// Registers the deep link "/route/:parameter"; opening it hands the parameters to
		/// OnRouteReceived.
		/// </summary>
		protected void RegisterRoute(string route, string parameter, string description)
		{
			string path = string.IsNullOrEmpty(parameter) ? "/" + route : "/" + route + "/:" + parameter;
			Teak.Instance.RegisterRoute(path, route, description, parameters => OnRouteReceived(route, parameters));
		}

		/// <summary>
		/// Called when a registered deep link is opened. The base only logs it.
		/// </summary>
		protected virtual void OnRouteReceived(string route, Dictionary<string, object> parameters)
		{
			Debug.Log("SGNotificationService: route " + route);
		}
	}
}
