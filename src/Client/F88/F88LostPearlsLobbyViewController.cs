/*
 * Lobby controller with no collectibles that keeps popups off until the collectible sub-manager is
 * ready. Awake turns popups off and listens for the ready event. Start calls the handler directly
 * if a sub-manager already exists, and the handler unsubscribes itself before turning popups back
 * on.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88LostPearlsLobbyViewController : F88LobbyViewController
	{
		#region Implement F88LobbyViewController

		protected override void Awake()
		{
			base.Awake ();

			Client.PopupManager.PopupsEnabled = false;

			Client.Add<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent, uint.MaxValue);
		}

		protected override void Start()
		{
			base.Start();

			if (Client.CollectibleManager.SubManager != null) {
				OnSubManagerReadyEvent(null);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
		}

		public override void SetupLobbyCollectibles()
		{
			// Lost Pearls lobby has no collectibles to setup
		}

		#endregion

		#region Handle Events

		private void OnSubManagerReadyEvent(F88LobbySubManager.SubManagerReady data) {
			Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);

			Client.PopupManager.PopupsEnabled = true;
		}

		#endregion
	}
}
