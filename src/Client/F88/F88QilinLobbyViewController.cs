namespace RENNOTIA.Client.F88 {
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Serves as the view controller for the Qilin Lobby Gameplay. This includes client events and
	/// gameplay logic which includes but not limited to animating objects and particle effects.
	/// </summary>
	public class F88QilinLobbyViewController : F88LobbyViewController {
		#region Animator Constants
		private const string ANIMATOR_PHASE_TRANSITION_TRIGGER = "PhaseTransitionTrigger";
		private const string ANIMATOR_TRANSITION_TRIGGER = "TransitionTrigger";
		private const string ANIMATOR_PHASE_INDEX_INT_NAME = "PhaseIndex";
		private const string ANIMATOR_IS_FORCED_BOOL = "IsForced";
		#endregion

		#region Serializable Field Variables
		[SerializeField]
		private Transform _fgParallaxHolder;
		[SerializeField]
		private Animator _transitionAnimator;
		[SerializeField]
		private Animator _qilinAnimator;
		[SerializeField]
		private Animator _fgLayerAnimator;
		[SerializeField]
		private List<GameObject> _destroyList;
		[SerializeField]
		private bool _isEvolvingLobbyPrefab;
		[SerializeField]
		private ParticleSystem _leavesParticles;

		[SerializeField]
		private ParticleSystem _leavesParticlesVertical;

		[SerializeField]
		private ParticleSystem _rainParticles;
		#endregion

		#region Unity Callbacks
		/// <summary>
		/// `Awake`.
		/// </summary>
		protected override void Awake() {
			base.Awake();
			this.CheckLobbyLevelAndSetMatchingPhase();
			// Subscribed after the phase is set so an incoming transition event finds the animator
			// already on the right phase; OnDestroy removes the same handler.
			this.Client.Add<F88LobbyPhaseTransitionEvent>(this.HandleLobbyPhaseTransitionEvent);
		}

		/// <summary>
		/// `OnDestroy`.
		/// </summary>
		protected override void OnDestroy() {
			base.OnDestroy();
			this.Client.Remove<F88LobbyPhaseTransitionEvent>(this.HandleLobbyPhaseTransitionEvent);
		}
		#endregion

		#region Override Implementation
		/// <summary>
		/// Actions to perform in LobbyManager.FetchLobbyCollectibles.
		/// </summary>
		public override void SetupLobbyCollectibles() {
		}
		#endregion

		#region Methods
		/// <summary>
		/// Resets the animator bool that controls force
		/// </summary>
		public void ResetForceTransition() {
			this._transitionAnimator.SetBool(ANIMATOR_IS_FORCED_BOOL, false);
		}

		/// <summary>
		/// Plays leaves particles.
		/// </summary>
		public void PlayLeavesParticles() {
			// Both leaf systems play together or not at all.
			if (this._leavesParticles && this._leavesParticlesVertical) {
				this._leavesParticles.Play();
				this._leavesParticlesVertical.Play();
			}
		}

		/// <summary>
		/// Enables the animations after transition.
		/// </summary>
		public void EnableAnimationsAfterTransition() {
			this._fgLayerAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
		}

		/// <summary>
		/// Destroys all previous phase elements.
		/// </summary>
		public void DestroyAllPreviousPhaseElements() {
			// Each listed object is destroyed; calling this twice passes already destroyed entries
			// to Destroy again.
			foreach (GameObject go in this._destroyList) {
				Destroy(go);
			}
		}

		/// <summary>
		/// Callback assigned on the transiton animation finished via behaviour.
		/// </summary>
		public void OnTransitionAnimationFinished() {
			// Old phase objects are destroyed before the foreground animator is pointed at the new
			// phase index.
			this.DestroyAllPreviousPhaseElements();

			this._fgLayerAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
			this._fgLayerAnimator.SetInteger(ANIMATOR_PHASE_INDEX_INT_NAME, this.Client.LobbyManager.CurrentLobbyData.LobbyLevel);
			// Popups come back on only once the transition animation has finished.
			this.Client.PopupManager.PopupsEnabled = true;
		}

		/// <summary>
		/// Callback assigned on start phase transition via behaviour.
		/// </summary>
		public void OnFirstPhaseTransition() {
			this._fgLayerAnimator.SetTrigger(ANIMATOR_TRANSITION_TRIGGER);

			// Rain is optional; when assigned its object is activated before playing so the
			// particles are visible.
			if (this._rainParticles) {
				this._rainParticles.gameObject.SetActive(true);
				this._rainParticles.Play();
			}
		}

		/// <summary>
		/// Called when the handle lobby phase transition event is triggered.
		/// </summary>
		public void InvokeLobbyPhaseTransition() {
			// Without a transition animator neither the transition nor the foreground and qilin
			// animators are triggered.
			if (this._transitionAnimator) {
				this._transitionAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
				this.InvokeOtherTransitionPhaseAnimators();
			}
		}
		#endregion

		#region Event Handlers
		private void HandleLobbyPhaseTransitionEvent(F88LobbyPhaseTransitionEvent data) {
			this.InvokeLobbyPhaseTransition();

			// The milestone claim is sent right after the transition animation is triggered, using
			// the event's milestone id.
			this.Client.Broadcast(new F88MilestoneClaimRequest() { MilestoneID = data.MilestoneID });
		}
		#endregion

		#region Local Methods
		private void CheckLobbyLevelAndSetMatchingPhase() {
			if (this._transitionAnimator) {
				// The phase index equals the lobby level, one lower when a phase transition is
				// still due, so the animator starts on the previous phase and the transition can
				// play up to the current one. For example level 3 with a pending transition starts
				// the animator at phase 2.
				int phaseIndex = this.Client.LobbyManager.CurrentLobbyData.LobbyLevel;;
				this._transitionAnimator.SetInteger(ANIMATOR_PHASE_INDEX_INT_NAME, this.Client.LobbyManager.ShouldLoadPhaseTransition() ? --phaseIndex : phaseIndex);
				// Marks the start as forced so the animator can jump to the phase without playing
				// the transition; ResetForceTransition clears it.
				this._transitionAnimator.SetBool(ANIMATOR_IS_FORCED_BOOL, true);
			}
		}

		private void InvokeOtherTransitionPhaseAnimators() {
			// Both animators must be assigned; if either is missing, neither is triggered.
			if (this._fgLayerAnimator && this._qilinAnimator) {
				this._fgLayerAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
				this._qilinAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
			}
		}
		#endregion

		#region Class Serviceable Methods
		/// <summary>
		/// Plays the tree pop up sound.
		/// </summary>
		public void PlayTreePopUpSound() {
			// These sound methods are meant to be called from animation events; the string is the
			// sound key sent with the event.
			Client.Broadcast(new F88SoundSourceEvent("Tree1", true));
		}

		/// <summary>
		/// Plays the wood fall sound.
		/// </summary>
		public void PlayWoodFallSound() {
			Client.Broadcast(new F88SoundSourceEvent("WoodFall", true));
		}

		/// <summary>
		/// Plays the gling sound.
		/// </summary>
		public void PlayGlingSound() {
			Client.Broadcast(new F88SoundSourceEvent("Gling1", true));
		}

		/// <summary>
		/// Plays the building pop up sound.
		/// </summary>
		public void PlayBuildingPopUpSound() {
			Client.Broadcast(new F88SoundSourceEvent("BuildingPopUp", true));
		}
		#endregion
	}
}
