/*
 * Sets the lobby scene to the phase that matches the lobby level, and plays a phase transition
 * when a transition event arrives. Awake builds a phase-indexed table of removal lists. It then
 * forces the transition animator to the current phase, or to the previous phase when a transition
 * is still pending, and destroys the animators of phases already passed. The transition event
 * fires the animator trigger and sends a milestone claim request. The other public methods are run
 * by animation events: they remove old-phase animators, broadcast that the transition completed,
 * and turn popups back on.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88ForbiddenLobbyViewController : F88LobbyViewController
    {
        [SerializeField]
        private Animator _transitionAnimator;

        // anyPhase N ---> Remove: Phase 2 ---> Reveal: Phase 3
        [SerializeField]
        private List<Animator> _removeAnimatorList_Phase2;

        // Phase 3 ---> Remove: Phase 4 ---> Reveal: Phase 5
        [SerializeField]
        private List<Animator> _removeAnimatorList_Phase3;

        // Phase 4 ---> Remove: Phase 5 ---> Reveal: Phase 6
        [SerializeField]
        private List<Animator> _removeAnimatorList_Phase4;

        // Phase 5 ---> Remove: Phase 6 ---> Reveal 02
        [SerializeField]
        private List<Animator> _removeAnimatorList_Phase5;

        // Map every phase to the list of objects to remove
        private List<List<Animator>> _removeAnimatorList_Phases;

        // Internal Animator States & Constants:
        private const string ANIMATOR_PHASE_TRANSITION_TRIGGER = "PhaseTransitionTrigger";
        private const string ANIMATOR_PHASE_INDEX_INT_NAME = "PhaseIndex";
        private const string ANIMATOR_IS_FORCED_BOOL = "IsForced";

        protected override void Awake()
        {
            base.Awake();
            
            // The table must be built before the phase check, because removing earlier phases
            // indexes into it.
            PopulateRemoveAnimatorsList();
            CheckLobbyLevelAndSetMatchingPhase();

            Client.Add<F88LobbyPhaseTransitionEvent>(HandleLobbyPhaseTransitionEvent, uint.MaxValue);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Client.Remove<F88LobbyPhaseTransitionEvent>(HandleLobbyPhaseTransitionEvent);
        }

        public override void SetupLobbyCollectibles()
        {
            // Disabled on this lobby.
        }

        /* CALLED FROM ANIMATION EVENTS */
        public void OnTransitionAnimationFinished()
        {
            Client.PopupManager.PopupsEnabled = true;
        }

        public void InvokeLobbyPhaseTransition()
        {
            // Without a transition animator, the event only sends the claim request.
            if (_transitionAnimator)
            {
                _transitionAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER);
            }
        }

        public void ResetForceTransition()
        {
            _transitionAnimator.SetBool(ANIMATOR_IS_FORCED_BOOL, false);
        }

        /// <summary>
        /// Walks from phaseIndex down to 0 and destroys every animator in each list. For example,
        /// phaseIndex 2 clears the Phase3 list, then the Phase2 list, then the empty slot.
        /// phaseIndex must be between 0 and 4, because the table holds five lists.
        /// </summary>
        public void RemoveAllPreviousPhaseAnimators(int phaseIndex)
        {
            // Clears the IsForced flag that the load-time phase check sets.
            ResetForceTransition();

            for (int animIndex = phaseIndex; animIndex >= 0; animIndex--)
            {
                foreach (Animator animator in _removeAnimatorList_Phases[animIndex])
                {
                    // Skips animators already destroyed, so repeated calls for the same phases do
                    // no harm.
                    if (animator)
                    {
                        // Destroys only the Animator component. Its game object stays in the
                        // scene.
                        Destroy(animator);
                    }
                }
            }
        }

        public void ShowPopupsAfterTransitionCompleted()
        {
            Client.Broadcast(new F88LobbySubManager.F88LobbyPhaseTransitionCompletedEvent());
        }

        private void HandleLobbyPhaseTransitionEvent(F88LobbyPhaseTransitionEvent data)
        {
            InvokeLobbyPhaseTransition();
            // Passes the milestone ID from the transition event into the claim request.
            Client.Broadcast(new F88MilestoneClaimRequest() { MilestoneID = data.MilestoneID });
        }

        private void CheckLobbyLevelAndSetMatchingPhase()
        {
            if (_transitionAnimator)
            {
                int lobbyLevel = Client.LobbyManager.CurrentLobbyData.LobbyLevel;
                bool shouldStayInOldPhase = Client.LobbyManager.ShouldLoadPhaseTransition();

                if (!shouldStayInOldPhase)
                {
                    RemoveAllPreviousPhaseAnimators(lobbyLevel);
                }

                // Trace: at lobby level 3 with a transition pending, the phase index is 2 and
                // nothing is removed, so old-phase objects remain for the transition to play. With
                // no transition pending, the index is 3 and lists 3 down to 0 are cleared.
                _transitionAnimator.SetInteger(ANIMATOR_PHASE_INDEX_INT_NAME, shouldStayInOldPhase ? lobbyLevel - 1 : lobbyLevel);
                _transitionAnimator.SetBool(ANIMATOR_IS_FORCED_BOOL, true);
            }
        }

        private void PopulateRemoveAnimatorsList()
        {
            // used to create a mapping between the phase index and objects that should be removed once reached:
            _removeAnimatorList_Phases = new List<List<Animator>>();

            // The empty first list makes each list's index equal its phase index. Phase 0 removes
            // nothing.
            _removeAnimatorList_Phases.Add(new List<Animator>());
            _removeAnimatorList_Phases.Add(_removeAnimatorList_Phase2);
            _removeAnimatorList_Phases.Add(_removeAnimatorList_Phase3);
            _removeAnimatorList_Phases.Add(_removeAnimatorList_Phase4);
            _removeAnimatorList_Phases.Add(_removeAnimatorList_Phase5);
        }

        public void PlayCoinDropStone1Sound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinsOnStone1", playInMixer: true));
        }

        public void PlayCoinDropStone2Sound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinsOnStone2", playInMixer: true));
        }

        public void PlayCoinDropOnCoinsSound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinsOnCoins", playInMixer: true));
        }

        public void PlayCoinDropOnClaySound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinOnClay", playInMixer: true));
        }
    }
}
