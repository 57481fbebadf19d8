/*
 * Base for popup windows driven by an Animator. Setup caches the animator, announces the popup
 * under its name without "(Clone)" and hides the object; Show then activates it and fires the
 * enter trigger. The animator's progress comes back through SetAnimationEvent, which runs the
 * matching overridable hook and brackets the visible span with begin and end transaction
 * broadcasts. Hide fires the exit trigger, and a Popup_Exit_End event leads into Close, which
 * deactivates the object, drops the back-button listener and raises OnPopupDismissed. While the
 * popup is shown, a back-button press hides it, and subclasses change behaviour through the
 * virtual hooks.
 */
namespace RENNOTIA.Client.F88
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.Events;

    using Facebook.Unity;

    public abstract class F88BasePopupController : F88MonoBehaviour, IF88PopupController
    {
        /// <summary>
        /// Trigger names reach the Animator through ToString, so each member name has to match a
        /// trigger parameter in the popup's animator controller for its transition to fire;
        /// Popup_Enter and Popup_Exit are the ones set here.
        /// </summary>
        public enum PopupAnimatorTriggers
        {
            Popup_Enter,
            Popup_Exit,
            Popup_Kill
        }

        /// <summary>
        /// Values passed to SetAnimationEvent; Popup_Exit_End is the one that also closes the popup
        /// after its hook runs.
        /// </summary>
        public enum PopupAnimatorEvents
        {
            Popup_Enter_Start,
            Popup_Enter_End,
            Popup_Exit_Start,
            Popup_Exit_End,
            Popup_Play_Effect
        }

        public const string FORMAT_NO_ANIMATOR_ERROR = "No animator found for {0}, possible errors";

        /// <summary>
        /// Cleanup run on destroy. AddListeners appends RemoveListeners to it, and RemoveListeners
        /// resets it to null, which also discards anything a subclass added to it.
        /// </summary>
        protected Action RemoveListenersOnDestroy;

        protected Animator PopupAnimator;

        /// <summary>
        /// Set by Setup or Show(Dictionary); a null argument leaves the previous value in place,
        /// and PopupDataExist needs it to be set.
        /// </summary>
        protected Dictionary<string, object> PopupExtraData;

        /// <summary>
        /// Key of the counting-service timer started by Show(Dictionary), a new GUID on every such
        /// show.
        /// </summary>
        protected string TimerKeySincePopupStart;

        /// <summary>
        /// Left unchanged when the popup data has no "loading_time" entry.
        /// </summary>
        protected float LoadingTime;

        private string m_name;

        private UnityEvent<F88BasePopupController> m_onPopupDismissed=new PopupDismissed();
        public virtual UnityEvent<F88BasePopupController> OnPopupDismissed
        {
            get
            {
                return m_onPopupDismissed;
            }
        }

        public virtual void Setup(Dictionary<string, object> popupData)
        {
            if (popupData != null)
            {
                this.PopupExtraData = popupData;
            }

            // Show fetches it again when this lookup found none.
            this.PopupAnimator = this.GetComponent<Animator>();

            this.RegisterPopup();

            this.m_name = gameObject.name;
            // Popups start hidden after setup; Show reactivates the object.
            this.gameObject.SetActive(false);
        }

        protected virtual void OnDestroy()
        {
            if (this.RemoveListenersOnDestroy != null)
            {
                this.RemoveListenersOnDestroy();
            }
        }

        private void AddListeners()
        {
            // Priority is (1 << 30) - 1 = 1073741823. Show subscribes here, and the default
            // OnPopupEnterEnd subscribes again when the enter animation ends.
            this.Client.Add<F88BackButtonPressEvent>(this.OnBackPressed, ((uint)1 << 30) - 1);
            this.RemoveListenersOnDestroy += this.RemoveListeners;
        }

        private void RemoveListeners()
        {
            this.Client.Remove<F88BackButtonPressEvent>(this.OnBackPressed);
            // Setting null drops every delegate in the destroy cleanup, not only this method.
            this.RemoveListenersOnDestroy = null;
        }

        protected virtual void RegisterPopup()
        {
            // The "(Clone)" suffix Unity adds to instantiated objects is stripped, so an object
            // named "Shop(Clone)" registers as "Shop".
            Client.Broadcast(new F88AddPopupControllerEvent(this, this.gameObject.name.Replace("(Clone)", string.Empty)));
        }

        public void Show(F88ErrorPopupData popupServerData = null)
        {
            this.gameObject.SetActive(true);

            // Unity's object truth test, so a destroyed Animator also counts as missing here.
            if (!this.PopupAnimator)
            {
                this.PopupAnimator = this.GetComponent<Animator>();
            }

            this.PopupAnimator.SetTrigger(PopupAnimatorTriggers.Popup_Enter.ToString());

            this.AddListeners();

            // Hook for subclasses, run after the enter trigger and the listener subscription.
            this.OnPopupShow(popupServerData);
        }

        public void Show(Dictionary<string, object> popupData)
        {
            if (popupData != null)
            {
                this.PopupExtraData = popupData;

                // The entry's value is turned into a string with ToString before it goes to
                // CountingService, so any value type is accepted.
                if (this.PopupExtraData.ContainsKey ("loading_time"))
                {
                    this.LoadingTime = Client.CountingService.GetLoadingTime(this.PopupExtraData["loading_time"].ToString(), true);
                }
            }

            //Start a timer for tracking how long the popup took to close since it opened
            TimerKeySincePopupStart = System.Guid.NewGuid().ToString();
            Client.CountingService.StartNewTimer(TimerKeySincePopupStart);

            // Reaches the parameterless overload, so OnPopupShow receives null on this path.
            this.Show();
        }


        public void Hide(float delay = 0)
        {
            F88LoggingUtil.DebugLog(this.GetType().Name, "Hide",  this.m_name);

            // A positive delay waits in a coroutine and then re-enters Hide with delay 0;
            // deactivating this object before then stops the coroutine and the hide with it.
            if (delay > 0)
            {
                this.StartCoroutine(this.HideAfterDelay(delay));
            }
            else if (this.PopupAnimator != null)
            {
                // Only starts the exit animation; the object stays active until the animator
                // reports Popup_Exit_End and Close runs.
                this.PopupAnimator.SetTrigger(PopupAnimatorTriggers.Popup_Exit.ToString());
            }
            else
            {
                //- Doing this as a backup...probably should not hit here. 
            }
        }

        public void Close()
        {
            // The quick loader is turned off first, whether or not the object still exists.
            this.Client.Broadcast(new F88QuickLoaderEvent(false));

            // Unity's truth test skips deactivation when the GameObject has already been
            // destroyed.
            if(this.gameObject)
            {
                F88LoggingUtil.DebugLog("F88BasePopupController", "Close", this.gameObject.name);

                this.gameObject.SetActive(false);
            }

            // Also clears RemoveListenersOnDestroy, so a later OnDestroy has nothing left to
            // remove.
            this.RemoveListeners();

            if (OnPopupDismissed != null)
			{
                OnPopupDismissed.Invoke(this);
            }
        }

        public void SetAnimationEvent(PopupAnimatorEvents eventType)
        {
            // The generic hook runs before the event-specific hooks for every event type.
            this.OnAnimationEvent(eventType);

            string transactionEventName = string.Empty;
            switch (eventType)
            {
                case PopupAnimatorEvents.Popup_Enter_Start:
                    {
                        // Transaction names always end in "Popup": "Shop" becomes "ShopPopup" and
                        // "ShopPopup" stays as is. Popup_Exit_End builds the same name, so the
                        // begin and end broadcasts match.
                        transactionEventName = this.gameObject.name.EndsWith("Popup") ? this.gameObject.name : this.gameObject.name + "Popup";
                        Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance(transactionEventName, TransactionStates.Begin, eActionSourceType.User));

                        this.OnPopupEnterStart();
                        this.OnPlayEnterSound();
                        break;
                    }

                case PopupAnimatorEvents.Popup_Enter_End:
                    F88LoggingUtil.DebugLog("F88BasePopupController", "SetAnimationEvent_Popup_Enter_End", this.gameObject.name);
                    this.OnPopupEnterEnd();
                    break;
                case PopupAnimatorEvents.Popup_Exit_Start:
                    {
                        this.OnPopupExitStart();
                        this.OnPlayExitSound();

                        break;
                    }

                case PopupAnimatorEvents.Popup_Exit_End:
                    transactionEventName = this.gameObject.name.EndsWith("Popup") ? this.gameObject.name : this.gameObject.name + "Popup";
                    Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance(transactionEventName, TransactionStates.End, eActionSourceType.User));

                    this.OnPopupExitEnd();
                    break;
                case PopupAnimatorEvents.Popup_Play_Effect:
                    this.OnPopupPlayEffect();
                    break;
            }

            // Close runs after OnPopupExitEnd, so that hook still sees the object active and
            // listeners attached.
            if (eventType == PopupAnimatorEvents.Popup_Exit_End)
            {
                this.Close();
            }
        }

        public bool PopupDataExist(params string[] keys)
        {
            foreach (string key in keys)
            {
                // Returns false at the first missing key; with no keys at all the result is true.
                if (!this.PopupExtraData.ContainsKey(key))
                {
                    return false;
                }
            }

            return true;
        }

        public void PlaySound(F88SoundManager.SoundType sound)
        {
            AudioController.Play(sound.ToString());
        }

        protected virtual void OnAnimationEvent(PopupAnimatorEvents eventType)
        {
        }

        protected virtual void OnPopupEnterStart()
        {
        }

        protected virtual void OnPopupEnterEnd()
        {
            this.AddListeners();
        }

        protected virtual void OnPopupExitStart()
        {
        }

        protected virtual void OnPopupExitEnd()
        {

        }

        protected virtual void OnPlayEnterSound()
        {
        }

        protected virtual void OnPopupPlayEffect()
        {
        }

        /// <summary>
        /// Default exit sound, played when Popup_Exit_Start arrives unless a subclass overrides
        /// this hook.
        /// </summary>
        protected virtual void OnPlayExitSound()
        {
            AudioController.Play(F88SoundManager.SoundType.PopupClose_Default.ToString());
        }

        protected virtual void OnPopupShow(F88ErrorPopupData popupServerData = null)
        {

        }

        protected virtual void OnPopupClosed()
        {

        }

        protected virtual void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            // Hands the press to Client.Cancel and then starts the exit animation with no delay.
            this.Client.Cancel(backButtonPressEvent);
            this.Hide();
        }

        private IEnumerator HideAfterDelay(float delay)
        {
            // WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the hide back
            // indefinitely.
            yield return new WaitForSeconds(delay);

            this.Hide();
        }
    }  
}
