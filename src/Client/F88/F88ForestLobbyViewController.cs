/*
 * Runs the forest lobby, where each slot's collectible progress shows as changeable elements
 * stepping forward, up to 40 changes per slot. Awake switches popups off, groups child elements by
 * slot and tints them with the slot colors, and registers the fairy and butterfly animation-event
 * callbacks. It also sets the transition animator's phase. Once the sub-manager is ready, from its
 * event or directly in Start, elements are advanced silently to the amounts seen on the previous
 * visit. If any slot has gained changes, the fairy's Move trigger plays, and its blow event
 * animates the new steps, stores the new amounts and reports finished slots. The fairy's end
 * event, or the no-change path, turns popups back on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88ForestLobbyViewController : F88LobbyViewController
    {
        // How much changes can be made for 1 slot
        private const int CHANGES_PER_SLOT = 40;

        // Animation Event Keys
        private const int ANIMATION_EVENT_KEY_FAIRY_BLOW = 0;
        /// <summary>
        /// Fairy-ended and butterfly share the value 1, but they are registered on different
        /// animator controllers, so they don't collide.
        /// </summary>
        private const int ANIMATION_EVENT_KEY_FAIRY_ENDED = 1;
        private const int ANIMATION_EVENT_KEY_BUTTERFLY = 1;

        [SerializeField]
        private Animator _transitionAnimator;

        [SerializeField]
        private List<Color> _slotColors = new List<Color>();

        [SerializeField]
        private F88AnimatorController _fairyAnimatorController;

        [SerializeField]
        private F88AnimatorController _butterflyAnimatorController;

        // All Changeable objs. To Initialize all changeable objs on start
        private List<F88ChangeableElementViewController> _changeableObjects;

        // For acces to every changeable obj, when we make our changes
        private Dictionary<int, List<F88ChangeableElementViewController>> _slotObjects;

        // SubManager with Local variable.
        private F88ForestLobbySubManager _subManager;

        /// <summary>
        /// Parameter names are hashed once per instance, so the animator calls avoid string
        /// lookups.
        /// </summary>
        private readonly int ANIMATOR_PHASE_TRANSITION_TRIGGER_HASH = Animator.StringToHash("PhaseTransitionTrigger");
        private readonly int ANIMATOR_PHASE_INDEX_INT_NAME_HASH = Animator.StringToHash("PhaseIndex");
        private readonly int ANIMATOR_IS_FORCED_BOOL_HASH = Animator.StringToHash("IsForced");
        private readonly int ANIMATOR_FAIRY_MOVE_TRIGGER_HASH = Animator.StringToHash("Move");
        private readonly int ANIMATOR_BUTTERFLY_FLY_UP_TRIGGER_HASH = Animator.StringToHash("Up");

        protected override void Awake()
        {
            base.Awake();

            Client.PopupManager.PopupsEnabled = false;

            InitializeVariables();
            SetLobbyChangeableObjects();
            CheckLobbyLevelAndSetMatchingPhase();

            Client.Add<F88LobbyPhaseTransitionEvent>(HandleLobbyPhaseTransitionEvent, uint.MaxValue);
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

            // Unregister Callbacks
            _fairyAnimatorController.Unregister(ANIMATION_EVENT_KEY_FAIRY_BLOW, OnTreeTransitionAnimationStart);
            _fairyAnimatorController.Unregister(ANIMATION_EVENT_KEY_FAIRY_ENDED, OnFairyTransitionAnimationEnd);

            _butterflyAnimatorController.Unregister(ANIMATION_EVENT_KEY_BUTTERFLY, OnFlyDirectionChange);

            Client.Remove<F88LobbyPhaseTransitionEvent>(HandleLobbyPhaseTransitionEvent);
            Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);
        }

        public override void SetupLobbyCollectibles()
        {
            // This is intentional...
        }

        /// <summary>
        /// Run by the fairy's blow animation event. It resets Move so the fairy won't start again
        /// from a leftover trigger, then plays the magic sound and animates the new progress.
        /// </summary>
        public void OnTreeTransitionAnimationStart()
        {
            _fairyAnimatorController.ResetTrigger(ANIMATOR_FAIRY_MOVE_TRIGGER_HASH);
            AudioController.Play(F88SoundManager.SoundType.Lobby5_Magic.ToString());

            UpdateNewChangeableState();
        }

        public void OnFairyTransitionAnimationEnd()
        {
            Client.PopupManager.PopupsEnabled = true;
        }

        /// <summary>
        /// Flips the Up bool each time the butterfly event fires, so the flight direction
        /// alternates.
        /// </summary>
        public void OnFlyDirectionChange()
        {
            bool upFlag = _butterflyAnimatorController.GetBool(ANIMATOR_BUTTERFLY_FLY_UP_TRIGGER_HASH);
            _butterflyAnimatorController.SetBool(ANIMATOR_BUTTERFLY_FLY_UP_TRIGGER_HASH, !upFlag);
        }

        public void ShowPopupsAfterTransitionCompleted()
        {
            Client.Broadcast(new F88LobbySubManager.F88LobbyPhaseTransitionCompletedEvent());
        }

        private void InitializeVariables()
        {
            _changeableObjects = new List<F88ChangeableElementViewController>();
            _slotObjects = new Dictionary<int, List<F88ChangeableElementViewController>>();
            _fairyAnimatorController.Register(ANIMATION_EVENT_KEY_FAIRY_BLOW, OnTreeTransitionAnimationStart);
            _fairyAnimatorController.Register(ANIMATION_EVENT_KEY_FAIRY_ENDED, OnFairyTransitionAnimationEnd);

            _butterflyAnimatorController.Register(ANIMATION_EVENT_KEY_BUTTERFLY, OnFlyDirectionChange);
        }

        private void SetLobbyChangeableObjects()
        {
            // Every SlotID must be a valid index into _slotColors. For example, SlotID 2 needs at
            // least three colors.
            _changeableObjects = gameObject.GetComponentsInChildren<F88ChangeableElementViewController>().ToList();
            foreach (var changeableObject in _changeableObjects)
            {
                int slotId = changeableObject.SlotID;
                Color slotColor = _slotColors[slotId];
                changeableObject.Initialize(slotColor);

                // Groups elements by slot. A slot's list order follows the child order returned by
                // GetComponentsInChildren.
                if (!_slotObjects.ContainsKey(slotId))
                {
                    _slotObjects[slotId] = new List<F88ChangeableElementViewController>();
                }
                _slotObjects[slotId].Add(changeableObject);
            }
        }

        private void UpdatePreviousChangeableState()
        {
            List<F88CollectibleData> dataList = Client.LobbyManager.CurrentLobbyData.CollectibleDataList;
            foreach (var data in dataList)
            {
                int slotId = data.SlotId;
                // Starts from 0 because every element is at level 0 after Awake. All changes up to
                // the previously stored amount are replayed without animation.
                int prevChangesCount = 0;
                // The cast truncates. For example, 7 of 20 gives 14 changes, and 3 of 7 gives
                // 17.14, which becomes 17.
                int currChangesCount = (int)GetChangesCountByCollectibleAmount(_subManager.GetPrevCollectiblesAmount(slotId), data.TotalAmount);

                UpdateLobbyProgressState(slotId, prevChangesCount, currChangesCount, false);
            }
        }

        private void UpdateNewChangeableState()
        {
            List<F88CollectibleData> dataList = Client.LobbyManager.CurrentLobbyData.CollectibleDataList;

            foreach (var data in dataList)
            {
                int slotId = data.SlotId;
                int prevChangesCount = (int)GetChangesCountByCollectibleAmount(_subManager.GetPrevCollectiblesAmount(slotId), data.TotalAmount);
                int currChangesCount = (int)GetChangesCountByCollectibleAmount(data.CurrentAmount, data.TotalAmount);

                UpdateLobbyProgressState(slotId, prevChangesCount, currChangesCount, true);

                // Stored after the steps are applied, so the next visit starts from this amount
                // and doesn't animate it again.
                _subManager.SetPrevCollectiblesAmount(slotId, data.CurrentAmount);

                // Completion is broadcast only when the slot is full and this pass added changes,
                // so a slot completed on an earlier visit isn't reported again.
                if (data.CurrentAmount == data.TotalAmount && prevChangesCount < currChangesCount)
                {
                    Client.Broadcast(new F88LobbySubManager.SlotCollectibleDone() { ID = slotId });
                }
            }
        }

        private bool IsNewLobbyChangesNeedToBeMade()
        {
            bool result = false;
            List<F88CollectibleData> dataList = Client.LobbyManager.CurrentLobbyData.CollectibleDataList;

            foreach (var data in dataList)
            {
                int slotId = data.SlotId;
                int prevChangesCount = (int)GetChangesCountByCollectibleAmount(_subManager.GetPrevCollectiblesAmount(slotId), data.TotalAmount);
                int currChangesCount = (int)GetChangesCountByCollectibleAmount(data.CurrentAmount, data.TotalAmount);

                // One slot with new changes is enough to play the fairy, so the loop stops at the
                // first one.
                if (currChangesCount - prevChangesCount > 0)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private void UpdateLobbyProgressState(int slotID, int startChangeIndex, int endChangeIndex, bool performAnimation)
        {
            // The slot ID is mapped through GetSlotIndex, and the result must be a key built from
            // the elements' SlotIDs.
            int index = Client.LobbyManager.GetSlotIndex(slotID);
            List<F88ChangeableElementViewController> elements = _slotObjects[index];
            int collectiblesTotalAmountPerSlot = elements.Count;

            for (int i = startChangeIndex; i < endChangeIndex; i++)
            {
                // Changes go round-robin over the slot's elements. With 4 elements, changes 0 to 9
                // step elements 0, 1, 2, 3, 0, 1, 2, 3, 0, 1. At 40 changes each element needs 10
                // levels, and extra steps past an element's last level are dropped.
                elements[i % collectiblesTotalAmountPerSlot].ProgressOneStep(performAnimation);
            }
        }

        private float GetChangesCountByCollectibleAmount(int currentAmount, int totalAmount)
        {
            // The float cast avoids integer division. For example, 7 of 20 gives 0.35 × 40 = 14.
            return (float)currentAmount / totalAmount * CHANGES_PER_SLOT;
        }

        private void CheckLobbyLevelAndSetMatchingPhase()
        {
            if (_transitionAnimator == null) { return; }

            int lobbyLevel = Client.LobbyManager.CurrentLobbyData.LobbyLevel;
            bool shouldStayInOldPhase = Client.LobbyManager.ShouldLoadPhaseTransition();

            // Same rule as the other lobbies: at level 3 with a transition pending, the phase
            // index is 2. Otherwise it is 3.
            _transitionAnimator.SetInteger(ANIMATOR_PHASE_INDEX_INT_NAME_HASH, shouldStayInOldPhase ? lobbyLevel - 1 : lobbyLevel);
            _transitionAnimator.SetBool(ANIMATOR_IS_FORCED_BOOL_HASH, true);
        }

        private void HandleLobbyPhaseTransitionEvent(F88LobbyPhaseTransitionEvent data)
        {
            _transitionAnimator.SetTrigger(ANIMATOR_PHASE_TRANSITION_TRIGGER_HASH);
            Client.Broadcast(new F88MilestoneClaimRequest() { MilestoneID = data.MilestoneID });
        }

        private void OnSubManagerReadyEvent(F88LobbySubManager.SubManagerReady data)
        {
            // Unsubscribes first, so a ready event that arrives after Start's direct call doesn't
            // run the update twice.
            Client.Remove<F88LobbySubManager.SubManagerReady>(OnSubManagerReadyEvent);

            // The sub-manager must be the forest type, or this cast throws.
            _subManager = (F88ForestLobbySubManager)Client.CollectibleManager.SubManager;

            // The earlier state must be in place before new changes are checked and animated,
            // because the animated steps continue from it.
            UpdatePreviousChangeableState();

            if (IsNewLobbyChangesNeedToBeMade())
            {
                _fairyAnimatorController.SetTrigger(ANIMATOR_FAIRY_MOVE_TRIGGER_HASH);
            }
            else
            {
                // With nothing new to show, popups come back at once without the fairy animation.
                OnFairyTransitionAnimationEnd();
            }
        }
    }
}
