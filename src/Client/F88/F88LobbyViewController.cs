/*
 * Base controller for the lobby screen. Start lets the subclass place its collectibles, then
 * subscribes to lobby load, unload, restart, slot download, social merge and slot focus events,
 * and OnDestroy removes those subscriptions. When a lobby load completes, it registers the
 * back-button handler, snaps the parallax to the last played slot, opens or closes the next world
 * gate and turns sounds back on. It also drives a horizontal parallax, where the slot layer's
 * position is clamped to an elastic range and copied to every background layer. World-gate images
 * for the neighbouring lobbies come from the asset manifest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace RENNOTIA.Client.F88
{
	public abstract class F88LobbyViewController : F88MonoBehaviour
	{
		/// <summary>
		/// The lobby id is put into this pattern; in lobby 3 the next gate asset is LobbyGate_4 and
		/// the previous one is LobbyGate_2.
		/// </summary>
		private const string FORMAT_LOBBY_GATE = "LobbyGate_{0}";
		private const string FORMAT_LOBBY_GATE_NOT_FOUND = "Lobby gate {0} wasn't found. Display default lobby gate";

		/// <summary>
		/// Sent as ButtonName in GoToLobbyEvent, so listeners can tell which gate was pressed.
		/// </summary>
		private const string BUTTON_PREVIOUS_LOBBY_GATE = "previous_world_gate";
		private const string BUTTON_NEXT_LOBBY_GATE = "next_world_gate";

		#region Editor Fields

		[SerializeField]
		public F88PathViewController _pathController = null;
		/// <summary>
		/// Normalized horizontal scroll positions indexed by slot index. Game id 1000 maps to the
		/// first entry and -1000 to the last.
		/// </summary>
		[SerializeField]
		public float[] _slotParallaxPositions = null;
		[SerializeField]
		public F88ParallaxLayerViewController[] _parallaxLayers = null;
		[SerializeField]
		public F88ParallaxLayerViewController _parallaxSlotLayer = null;
		/// <summary>
		/// How far past 0 and 1 the slot layer may scroll; a limit of 0.1 allows positions from
		/// -0.1 to 1.1.
		/// </summary>
		[SerializeField]
		public float _parallaxElasticLimit;
		[SerializeField]
		public GameObject _comingSoonWorldGate;
		[SerializeField]
		public Button _nextWorldGateButton;

		[SerializeField]
		private Image _nextWorldGate = null;
		[SerializeField]
		private Image _prevWorldGate = null;

		#endregion

		#region Inner Classes

		/// <summary>
		/// Broadcast by the gate buttons. LobbyID is the current lobby id plus or minus one.
		/// </summary>
		public class GoToLobbyEvent
		{
			public int LobbyID;
			public string ButtonName;
		}

		#endregion

		#region Properties

		public bool ParallaxScrollingEnabled { get; private set; }

		/// <summary>
		/// Lowest player level of this lobby. It is added to each path step's level when the path
		/// is set up.
		/// </summary>
		public int MinimumLobbyLevel;

		#endregion

		#region Overrides

		protected virtual void Awake() { }

		/// <summary>
		/// Collectibles are set up before any subscription. The load, restart, merge, focus and
		/// unload handlers are added with priority uint.MaxValue; the slot download and
		/// back-from-loading handlers use 0.
		/// </summary>
		protected virtual void Start()
		{
			SetupLobbyCollectibles ();

			Client.Add<F88SlotDownloadCompleted>(HandleSlotDownloadCompleted, 0u);
			Client.Add<F88SloatLoadingBackPressEvent>(HandleBackToLobbyEvent, 0u);
			Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted, uint.MaxValue);
			Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);
			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
			Client.Add<F88FacebookMergeEvent>(HandleFacebookMergeEvent, uint.MaxValue);
			Client.Add<F88LobbyManager.FocusOnSlotEvent>(HandleFocusOnSlotEvent, uint.MaxValue);
			Client.Add<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted, uint.MaxValue);
		}

		/// <summary>
		/// Also removes the back-button handler that OnLobbyLoadCompleted adds, which covers
		/// destruction without an earlier unload event.
		/// </summary>
		protected virtual void OnDestroy() {
			Client.Remove<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
			Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
			Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
			Client.Remove<F88SlotDownloadCompleted>(HandleSlotDownloadCompleted);
			Client.Remove<F88SloatLoadingBackPressEvent>(HandleBackToLobbyEvent);
			Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
			Client.Remove<F88LobbyManager.FocusOnSlotEvent>(HandleFocusOnSlotEvent);
			Client.Remove<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted);
			Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
		}

		#endregion

		#region Public Methods

		public void OnNextLobbyGateClicked() {
			Client.Broadcast( new GoToLobbyEvent(){ LobbyID = Client.LobbyManager.GetLobbyID() + 1, ButtonName = BUTTON_NEXT_LOBBY_GATE});
		}

		public void OnPreviousLobbyGateClicked() {
			Client.Broadcast( new GoToLobbyEvent(){ LobbyID = Client.LobbyManager.GetLobbyID() - 1, ButtonName = BUTTON_PREVIOUS_LOBBY_GATE});
		}

		/// <summary>
		/// Steps must be instantiated first, because SetupPathSteps indexes the step array. The
		/// player's level, the current lobby's slot data and MinimumLobbyLevel decide how each step
		/// is drawn.
		/// </summary>
		public void SetupPath() {
			_pathController.InstantiatePathSteps();

			_pathController.SetupPathSteps((int)Client.F88Player.Level.Value,Client.LobbyManager.CurrentLobbyData.SlotData.ToArray(),MinimumLobbyLevel);
		}

		public abstract void SetupLobbyCollectibles ();

		/// <summary>
		/// The next gate is always looked up; the previous one only from lobby 2 onward. A gate
		/// whose asset is missing from the manifest is left unchanged.
		/// </summary>
		public void SetLobbyWorldGates()
		{
			int currentLobbyID = Client.LobbyManager.GetLobbyID();
			string nextLobbyGateName = FORMAT_LOBBY_GATE.Formato(currentLobbyID + 1); // for the next world we need the one after
			SGAsset nextLobbyGateAsset = Client.Assets.Manifest.GetClientAsset(nextLobbyGateName);

			if (nextLobbyGateAsset != null) {
				SetupWorldGate(nextLobbyGateAsset,_nextWorldGate);
			}

			// no previous gate for first lobby
			if(currentLobbyID <= 1)
				return;

			string prevLobbyGateName = FORMAT_LOBBY_GATE.Formato(currentLobbyID - 1); // for the prev world we need the one before
			SGAsset prevLobbyGateAsset = Client.Assets.Manifest.GetClientAsset(prevLobbyGateName);

			if (prevLobbyGateAsset != null) {
				SetupWorldGate(prevLobbyGateAsset, _prevWorldGate);
			}
		}

		/// <summary>
		/// Changes only whether the slot layer's ScrollRect accepts horizontal dragging;
		/// ParallaxScrollingEnabled records the flag.
		/// </summary>
		public void SetParallaxInput(bool enabled) {
			ParallaxScrollingEnabled = enabled;

			_parallaxSlotLayer.ScrollComponent.horizontal = enabled;
		}

		public void OnSlotLayerMove(Vector2 normalizedPosition)
		{
			// For any limit above -0.5, every x meets one side of this test, so x is clamped. With
			// a limit of 0.1, an x of 1.3 becomes 1.1 before the slot layer moves.
			if (normalizedPosition.x > _parallaxElasticLimit * -1f || normalizedPosition.x < 1f + _parallaxElasticLimit)
			{
				normalizedPosition.x = Mathf.Clamp(normalizedPosition.x, _parallaxElasticLimit * -1f, 1f + _parallaxElasticLimit);

				_parallaxSlotLayer.SetPosition(normalizedPosition.x);
			}

			// The background layers get the clamped value, because the clamp wrote into the local
			// copy of normalizedPosition.
			for (int i = 0; i < _parallaxLayers.Length; i++)
			{
				_parallaxLayers[i].SetPosition(normalizedPosition.x);
			}
		}

		/// <summary>
		/// Only the slot layer tweens here; a time of 0 jumps straight to the position.
		/// </summary>
		public void TweenPrallaxToPosition(float normalizedPosition, float time) {
			_parallaxSlotLayer.TweenToPosition(normalizedPosition, time);
		}

		/// <summary>
		/// Opening hides the coming-soon object and makes the next-gate button clickable; closing
		/// does the reverse.
		/// </summary>
		public void EnableDisableNextWorldGateOpenClosed(bool In_Open)
		{
			_comingSoonWorldGate.gameObject.SetActive(!In_Open);
			_nextWorldGateButton.interactable = In_Open;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The back-button handler is active only between lobby load completion and the start of
		/// unload.
		/// </summary>
		private void OnLobbyUnloadStarted(LobbyGameState.UnloadStarted eventData)
		{
			Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
		}

		
		private void HandleFocusOnSlotEvent(F88LobbyManager.FocusOnSlotEvent arg0)
		{
			MoveToParallaxSpot(arg0.SlotId);
		}

		private void HandleSlotDownloadCompleted(F88SlotDownloadCompleted arg0)
		{
			DestroyGameObject();
		}

		private void HandleBackToLobbyEvent(F88SloatLoadingBackPressEvent arg0)
		{
			gameObject.SetActive(true);
		}

		private void HandleFacebookMergeEvent(F88FacebookMergeEvent data)
		{
			StartCoroutine (PopulateFrieandOnPath ());
		}

		/// <summary>
		/// Checks once per frame until friend progress exists, then reruns step setup so friend
		/// labels are added. Each step accepts at most four labels, however many runs there are.
		/// </summary>
		private IEnumerator PopulateFrieandOnPath()
		{
			while (Client.LobbyManager.FriendsProgressByLevel == null) {
				yield return null;
			}

			_pathController.SetupPathSteps((int)Client.F88Player.Level.Value,Client.LobbyManager.CurrentLobbyData.SlotData.ToArray(),MinimumLobbyLevel);
		}

		/// <summary>
		/// Stops the collectible background sounds before this view is destroyed for a new lobby
		/// load.
		/// </summary>
		private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
		{
			Client.CollectibleManager.SubManager.ToggleBackgroundSounds(false);
			Destroy(gameObject);
		}

		/// <summary>
		/// Same teardown as a lobby load, triggered when game data is cleared.
		/// </summary>
		private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
		{
			Client.CollectibleManager.SubManager.ToggleBackgroundSounds(false);
			Destroy(gameObject);
		}
		
		/// <summary>
		/// Does nothing while another popup is showing. Client.DestroyApplication is passed as the
		/// message's callback.
		/// </summary>
		private void ShowLeaveApplicationPopup()
		{
			if (!F88Client.Instance.PopupManager.IsCurrentlyShowingPopups())
				F88ErrorPopup.Show(F88Errors.LeaveAppMessage(Client.DestroyApplication));
		}
		
		protected void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
		{
			// Cancels the event through the client before showing the leave prompt.
			Client.Cancel(backButtonPressEvent);
			
			ShowLeaveApplicationPopup();
		}
		
		private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
		{
			Client.Add<F88BackButtonPressEvent>(OnBackPressed, uint.MaxValue);
			MoveToParallaxSpot(Client.F88Player.LastGameId);

			int nextLobbyId = Client.LobbyManager.GetLobbyID() + 1;

			// Past the last lobby the id becomes -1. With 5 lobbies, lobby 5 gives 6, which
			// becomes -1; lobby 4 gives 5, which stays.
			nextLobbyId = Client.LobbyManager.NumberOfLobbies >= nextLobbyId ? nextLobbyId : -1;

			// The gate opens only if the id is valid and the manifest holds any of the three lobby
			// asset name forms for that id.
			bool nextLobbyAvailable = Client.Assets.Manifest.HasClientAsset(string.Format("Lobby_{0}", nextLobbyId)) ||
				Client.Assets.Manifest.HasClientAsset(string.Format("Lobby_{0}_Phases", nextLobbyId)) ||
				Client.Assets.Manifest.HasClientAsset(string.Format("Lobby_{0}_Phase_0", nextLobbyId));

			EnableDisableNextWorldGateOpenClosed(nextLobbyId > -1 && nextLobbyAvailable);

			// Background sounds restart, then music and sound effects are set again from the
			// stored settings values.
			Client.CollectibleManager.SubManager.ToggleBackgroundSounds(true);
			Client.SettingsManager.OnToggleMusic(Client.SettingsManager.Music.Value);
            Client.SettingsManager.OnToggleSoundFX(Client.SettingsManager.SoundFX.Value);
        }

        /// <summary>
        /// 1000 and -1000 select the first and last stored positions. Other ids go through the
        /// lobby's slot index. The move is immediate, with no tween.
        /// </summary>
        private void MoveToParallaxSpot(int gameId) {
			float t;
			
			if (gameId == 1000) {
				t = _slotParallaxPositions[0];
			} else if (gameId == -1000) {
				t = _slotParallaxPositions[_slotParallaxPositions.Length - 1];
			} else {
				t = _slotParallaxPositions[Client.LobbyManager.GetSlotIndex(gameId)];
			}

			TweenPrallaxToPosition(t, 0f);
		}

		/// <summary>
		/// The cast throws if the asset is another type. A null reference hides the image;
		/// otherwise a sprite covering the whole texture, pivoted at its bottom-left corner, is
		/// built and shown.
		/// </summary>
		private void SetupWorldGate(SGAsset obj, Image worldGate) {
			var slotWorldGate = (F88SpriteReference)obj.Asset;

			if(slotWorldGate == null) {
				worldGate.enabled = false;
				return;
			};

			Texture2D worldGateTexture = slotWorldGate.Texture;

			worldGate.sprite = Sprite.Create(worldGateTexture, new Rect(0,0, worldGateTexture.width, worldGateTexture.height), Vector2.zero);
			worldGate.enabled = true;
		}

		#endregion
	}
}
