/*
 * Keeps popups switched off in this lobby until the collectible sub-manager reports that it is
 * ready. Awake disables popups and subscribes to the ready event. Start calls the handler directly
 * when a sub-manager already exists, so a ready event raised before this object loaded is not
 * missed. The handler unsubscribes itself and turns popups back on, so later ready events do
 * nothing.
 */
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88ArmyLobbyViewController : F88LobbyViewController
	{
        protected override void Awake()
        {
            base.Awake();

            Client.PopupManager.PopupsEnabled = false;
            Client.Add<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent, uint.MaxValue);
        }

        protected override void Start()
        {
            base.Start();

            if (Client.CollectibleManager.SubManager != null)
            {
                OnSubManagerReadyEvent(null);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
        }

        /// <summary>
        /// Overridden with an empty body, so this lobby sets up no lobby collectibles.
        /// </summary>
        public override void SetupLobbyCollectibles()
        {
            // This is intentional...
        }

        private void OnSubManagerReadyEvent(F88LobbySubManager.SubManagerReady data)
        {
            Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);

            Client.PopupManager.PopupsEnabled = true;
        }
    }
}
