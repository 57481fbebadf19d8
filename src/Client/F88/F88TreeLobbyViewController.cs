namespace RENNOTIA.Client.F88 {
	using UnityEngine;

	/// <summary>
	/// Serves as the view controller for the Tree Lobby. Disables popups until the lobby sub manager is ready.
	/// </summary>
	public class F88TreeLobbyViewController : F88LobbyViewController {
		#region Unity Callbacks
		/// <summary>
		/// `Awake`.
		/// </summary>
		protected override void Awake() {
			base.Awake();

			// Popups stay off until the sub manager reports ready.
			this.Client.PopupManager.PopupsEnabled = false;
			Client.Add<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
		}

		/// <summary>
		/// `Start`.
		/// </summary>
		protected override void Start() {
			base.Start();

			// If the sub manager already exists the ready event may have fired before subscribing,
			// so the handler runs directly with null data.
			if (Client.CollectibleManager.SubManager != null) {
				OnSubManagerReadyEvent(null);
			}
		}

		/// <summary>
		/// `OnDestroy`.
		/// </summary>
		protected override void OnDestroy() {
			base.OnDestroy();
			Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
		}
		#endregion

		#region Override Implementation
		/// <summary>
		/// Actions to perform in LobbyManager.FetchLobbyCollectibles.
		/// </summary>
		public override void SetupLobbyCollectibles() {
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Called on SubManagerReady event.
		/// </summary>
		/// <param name="data">Data.</param>
		private void OnSubManagerReadyEvent(F88LobbySubManager.SubManagerReady data) {
			// The handler unsubscribes itself so popups are re-enabled only once per lobby.
			Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
			this.Client.PopupManager.PopupsEnabled = true;
		}
		#endregion
	}
}
