/*
 * Popup that points at the spin button. On entry it reads the SpinTutorialDataObject from the
 * popup's extra data, moves its container to the stored transform, shows the text and sends a
 * start analytics event. Clicking its spin button hides it at once and sends a completed event.
 * When the exit ends, back-button handling is removed and the stored spin action runs after a
 * short delay, so the tutorial click also spins the reels. Back presses are cancelled while it is
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Tutorials
{
    public class SpinTutorialView : F88BasePopupController
    {
        [SerializeField] private Text _tutorialText;
        [SerializeField] private Transform _containerTransform;
#pragma warning disable 649
        [SerializeField] private Animator _animator;
#pragma warning restore 649

        private Action _spin;

        public override void Setup(Dictionary<string, object> popupData)
        {
            // The animator is assigned before base Setup runs; the popupData argument is not
            // passed on.
            PopupAnimator = _animator;
            base.Setup(null);
        }

        protected override void OnPopupEnterStart()
        {
            Client.Add<F88BackButtonPressEvent>(OnBackPressed, uint.MaxValue);

            // On squared screens the whole popup is scaled to 74%.
            if (Device.IsSquaredScreen())
            {
                this.gameObject.transform.localScale = Vector3.one * 0.74f;
            }

            // The cast expects the entry that SpinTutorialController stored under POPUP_DATA.
            var dataObject = (SpinTutorialController.SpinTutorialDataObject)PopupExtraData[SpinTutorialController.POPUP_DATA];
            _containerTransform.SetPosition(dataObject.Position);
            _tutorialText.text = dataObject.Text;

            _spin = dataObject.SpinAction;

            SendSpinTutorialStartedAnalytics();
        }

        protected override void OnPopupExitEnd()
        {
            Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
            Client.StartCoroutine(MakeSpin());
        }

        IEnumerator MakeSpin()
        {
            //Just for the transition be smooth
            yield return new WaitForSeconds(0.05f);
            // The action is null if the bottom-bar event was never captured, and in that case
            // nothing spins.
            if (_spin != null)
            {
                _spin.Invoke();
            }
        }

        public void OnSpinButtonClicked()
        {
            // Hides with no delay; the spin itself runs from OnPopupExitEnd.
            Hide(0f);
            SendSpinTutorialEndedAnalytics();
        }

        private void SendSpinTutorialStartedAnalytics()
        {
            // The analytics-service event is sent only when that service's flag is on; the client
            // broadcast below is sent either way.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SpinTutorialStart);
            }

            var analyticsEvent = new F88AnalyticsEvent("SpinTutorialStarted");
            Client.Broadcast(analyticsEvent);
        }

        private void SendSpinTutorialEndedAnalytics()
        {
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SpinTutorialCompleted);
            }

            var analyticsEvent = new F88AnalyticsEvent("SpinTutorialCompleted");
            Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Cancels the back-press event instead of closing the popup.
        /// </summary>
        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            Client.Cancel(backButtonPressEvent);
        }
    }
}
