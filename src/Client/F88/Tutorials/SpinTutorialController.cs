/*
 * Shows the spin-button tutorial popup once, when a slot finishes loading, if the feature data
 * asks for it. The constructor subscribes to two events. The bottom-bar event captures the spin
 * button's transform and spin action. The slot-load event packs those with the first text string
 * into a data object and requests the SpinTutorial popup. Each handler unsubscribes itself after
 * its first call, and both are removed on disposal or when the feature data has Show set to false.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88.Tutorials
{
    public class SpinTutorialController : F88BaseFeatureController<SpinTutorialFeatureData>
    {
        public const string POPUP_DATA = "SpinTutorialData";

        private SpinTutorialFeatureData _spinTutorialFeatureData;
        private SpinTutorialDataObject _tutorialData;
        private Transform _containerTransform;
        private Action _spinAction;

        public SpinTutorialController(IF88Client client) : base(client)
        {
            Client.Add<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotLoadCompleted, uint.MaxValue);
            Client.Add<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated, uint.MaxValue);
        }

        protected override void OnFeatureDataReceived(SpinTutorialFeatureData eventData)
        {
            // When Show is false the stored data is left as it was and both handlers are removed,
            // so this controller never shows the tutorial.
            if (!eventData.Show)
            {
                Client.Remove<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotLoadCompleted);
                Client.Remove<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated);
                return;
            }

            _spinTutorialFeatureData = eventData;
        }

        protected override void OnFeatureDispose()
        {
            Client.Remove<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotLoadCompleted);
            Client.Remove<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated);
            _tutorialData = null;
        }

        void OnSlotBottomBarCreated(F88SlotBottomBarViewController.SlotBottomBarCreatedEvent obj)
        {
            // The handler is removed before the Show check, so only the first bottom-bar event is
            // ever used, even if no feature data has arrived yet.
            Client.Remove<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated);
            if (_spinTutorialFeatureData != null && _spinTutorialFeatureData.Show)
            {
                _containerTransform = obj.Controller.SpinButtonRect;
                _spinAction = obj.Controller.DoSpin;
            }
        }

        void OnSlotLoadCompleted(SlotGameState.SlotFinishLoadingWithDelay eventData)
        {
            if (_spinTutorialFeatureData != null && _spinTutorialFeatureData.Show)
            {
                _tutorialData = new SpinTutorialDataObject();
                // Only the first entry is used, so Text must hold at least one string whenever
                // Show is true.
                _tutorialData.Text = _spinTutorialFeatureData.Text[0];
                _tutorialData.Position = _containerTransform;
                _tutorialData.SpinAction = _spinAction;

                var popupData = new Dictionary<string, object>();
                popupData.Add(POPUP_DATA, _tutorialData);
                Client.PopupManager.ShowPopup(new F88PopupRequest(F88PopupManager.PopupNames.SpinTutorial.ToString(), popupData));
            }

            // Removed whether or not the popup was shown, so later slot loads do not show it
            // again.
            Client.Remove<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotLoadCompleted);
        }

        /// <summary>
        /// Handed to the popup under the POPUP_DATA key; SpinTutorialView reads all three fields.
        /// </summary>
        public class SpinTutorialDataObject
        {
            public Transform Position;
            public string Text;
            public Action SpinAction;
        }
    }
}
