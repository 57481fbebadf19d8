/*
 * Drives the slot spin button. A short press spins, a long press starts endless auto-spin, and a
 * pointer that moves too far cancels either one. Init must be called first: it caches the
 * Animator, subscribes to the slot interface's free-spin and spin-state events, and sets the
 * cancel distance from the image width. Deinit removes those subscriptions. Spin-state changes
 * choose which idle, free or auto object is shown. The coroutines run a one-time blink sequence
 * and then restart a blink timer after every spin.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.F88
{
    [RequireComponent(typeof(Animator))]
    public class SpinButtonViewController : F88MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IBottomBarElement
    {
        /// <summary>
        /// The number of seconds without a spin before TimerTrigger fires again.
        /// </summary>
        private const float BLINK_ANIMATION_WAIT_TIME = 10f;

        [SerializeField]
        private float _holdTime = 1.0f;

        [SerializeField]
        private bool _canHold = false;

        [SerializeField]
        private Text _freeSpinTextLabel = null;
        [SerializeField]
        private Image _image = null;
        [SerializeField]
        private GameObject idleState;
        [SerializeField]
        private GameObject freeState;
        [SerializeField]
        private GameObject autoState;

        public const string ANIMATOR_IDLE_TRIGGER = "Idle";
        public const string ANIMATOR_FREE_TRIGGER = "Free";
        public const string ANIMATOR_AUTO_TRIGGER = "Auto";

        private const string ANIMATOR_PRESSED_BOOL = "Pressed";

        private bool _isCanvasGroupInteractable = true;

        /// <summary>
        /// A drag longer than this cancels a click or a hold. It is measured in the same units as
        /// the pointer positions.
        /// </summary>
        private float _cancelDistance;
        private bool _isBeingClicked;

        private Vector2 _clickPos = Vector2.zero;
        private Vector2 _currentDragPos = Vector2.zero;

        private Coroutine _currentRoutine;
        private Animator _animator;

        public void Init()
        {
            _animator = GetComponent<Animator>();

            this.Client.Slots.Interface.OnFreeSpinsRemainingUpdated.AddListener(HandleFreeSpinsRemainingUpdated);
            this.Client.Slots.Interface.OnSpinStateChanged.AddListener(OnSpinStateChanged);

            // This is 70% of the image width. For example, a 200-unit-wide image gives a cancel
            // distance of 140.
            _cancelDistance = _image.rectTransform.rect.width * 0.7f;

            // Starts the one-time blink sequence; the repeating timer only begins at the end of
            // that sequence.
            StartBlinkAnimationTimerOnce();
        }

        public void Deinit()
        {
            this.Client.Slots.Interface.OnFreeSpinsRemainingUpdated.RemoveListener(HandleFreeSpinsRemainingUpdated);
            this.Client.Slots.Interface.OnSpinStateChanged.RemoveListener(OnSpinStateChanged);
        }

        public void ToggleInput(bool toggle)
        {
        }

        public void OnButtonClicked()
        {
            // A manual spin stops auto-spin, but not while free spins are running.
            if (!this.Client.Slots.Interface.IsDoingFreeSpins)
            {
                this.Client.Slots.Interface.StopAutoSpinning();
            }

            // While a spin is Submitting, the press only plays the sound. Otherwise it spins and
            // restarts the idle blink countdown.
            if (this.Client.Slots.Interface.SpinState != SGSlotGameSpinState.Submitting)
            {
                this.Client.Slots.Interface.Spin();
                StartBlinkAnimationTimer();
            }
            
            AudioController.Play(F88SoundManager.SoundType.ButtonTap_Spin.ToString());
        }

        public void DoSpin()
        {
            OnButtonClicked();
        }

        public void OnButtonHeld()
        {
            // A hold starts auto-spin with -1 only from the Idle state; in any other state it does
            // nothing.
            if (this.Client.Slots.Interface.SpinState == SGSlotGameSpinState.Idle)
            {
                this.Client.Slots.Interface.AutoSpin(-1);
            }
        }

        private void HandleFreeSpinsRemainingUpdated(int? freeSpinsAmount)
        {
            // A null count leaves the label showing its last value.
            if (freeSpinsAmount != null)
            {
                _freeSpinTextLabel.text = freeSpinsAmount.Value.ToString();
            }
        }

        private IEnumerator WaitForHold()
        {
            float endTime = Time.time + _holdTime;
            // Checks every 0.1 seconds and gives up as soon as the press is released before
            // _holdTime has passed.
            while (Time.time < endTime)
            {
                yield return new WaitForSeconds(0.1f);

                if (!_isBeingClicked)
                {
                    yield break;
                }
            }

            // A completed hold clears the pressed state, so the later OnPointerUp returns early
            // and does not also click.
            _isBeingClicked = false;
            _animator.SetBool(ANIMATOR_PRESSED_BOOL, _isBeingClicked);

            // Uses the last drag position. A pointer that moved beyond _cancelDistance cancels the
            // hold.
            float dist = Vector2.Distance(_clickPos, _currentDragPos);

            if (dist > _cancelDistance)
            {
                yield break;
            }

            OnButtonHeld();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (eventData == null)
                return;

            if (_isCanvasGroupInteractable)
            {
                // Nothing in this class clears _isCanvasGroupInteractable, so this branch always
                // runs when eventData is not null.
                _isBeingClicked = true;
                if (_animator != null)
                {
                    _animator.SetBool(ANIMATOR_PRESSED_BOOL, _isBeingClicked);
                }

                if (_canHold)
                {
                    StopCoroutine(WaitForHold());
                    StartCoroutine(WaitForHold());
                }

                // The drag position starts at the press point, so a press without any drag
                // measures a distance of 0.
                _clickPos = eventData.pressPosition;
                _currentDragPos = _clickPos;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Returns when there is no press, or when a completed hold already consumed it.
            if (!_isBeingClicked)
            {
                return;
            }

            _isBeingClicked = false;
            _animator.SetBool(ANIMATOR_PRESSED_BOOL, _isBeingClicked);

            float dist = Vector2.Distance(_clickPos, eventData.position);

            // A release beyond the cancel distance counts as neither a click nor a hold.
            if (dist > _cancelDistance)
            {
                return;
            }

            StopCoroutine(WaitForHold());

            OnButtonClicked();
        }

        public void OnDrag(PointerEventData eventData)
        {
            _currentDragPos = eventData.position;
        }

        protected virtual void OnSpinStateChanged(SGSlotGameSpinState state)
        {
            // Reads Interface.State rather than the state argument. Hidden and Normal both show
            // the idle object, and any other state leaves the objects unchanged.
            switch (this.Client.Slots.Interface.State)
            {
                case SGSlotGameState.Hidden:
                case SGSlotGameState.Normal:
                    idleState.gameObject.SetActive(true);
                    freeState.gameObject.SetActive(false);
                    autoState.gameObject.SetActive(false);
                    break;
                case SGSlotGameState.AutoSpin:
                    autoState.gameObject.SetActive(true);
                    idleState.gameObject.SetActive(false);
                    freeState.gameObject.SetActive(false);
                    break;
                case SGSlotGameState.FreeSpin:
                    freeState.gameObject.SetActive(true);
                    idleState.gameObject.SetActive(false);
                    autoState.gameObject.SetActive(false);
                    break;
            }
        }

        public void StartBlinkAnimationTimer()
        {
            // Keeps one countdown at a time, so each spin pushes the next blink a full 10 seconds
            // away.
            if (_currentRoutine != null)
            {
                StopCoroutine(_currentRoutine);
            }

            _currentRoutine = StartCoroutine(ResetSpinButtonBlinkAnimationTimer());
        }

        public void StartBlinkAnimationTimerOnce()
        {
            StartCoroutine(StartSpinButtonBlinkAnimationOnce());
        }

        private IEnumerator ResetSpinButtonBlinkAnimationTimer()
        {
            // Clears BlinkOnce as each countdown begins.
            _animator.SetBool("BlinkOnce", false);

            yield return new WaitForSeconds(BLINK_ANIMATION_WAIT_TIME);

            _animator.SetTrigger("TimerTrigger");
        }

        /// <summary>
        /// At 1 second it fires TimerTrigger, at 2 seconds it sets BlinkOnce, and at 3 seconds it
        /// hands over to the repeating timer.
        /// </summary>
        private IEnumerator StartSpinButtonBlinkAnimationOnce()
        {
            yield return new WaitForSeconds(1f);

            _animator.SetTrigger("TimerTrigger");

            yield return new WaitForSeconds(1f);

            _animator.SetBool("BlinkOnce", true);

            yield return new WaitForSeconds(1f);

            StartBlinkAnimationTimer();
        }
    }
}
