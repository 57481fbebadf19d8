/*
 * Shows one shared error popup. Show logs and reports every error and returns false when the error
 * handler config is disabled. Otherwise it creates the popup from a Resources prefab on first use,
 * fills its texts and buttons, activates it and sends impression analytics. A button click runs
 * the dismiss hook, the caller's callback and a click analytics event, in that order. Two timers
 * link the events: one runs from Show to the impression and gives the loading time, the other runs
 * from the impression to a click. Clear-data events hide the popup, and orientation changes
 * destroy it so the next Show rebuilds it.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88ErrorPopup : F88MonoBehaviour
    {
        /// <summary>
        /// Describes one error to show. Buttons must not be null, since SetupButton reads its
        /// length.
        /// </summary>
        public struct ErrorData
        {
            public string Title;
            public string Message;
            public int ErrorCode;
            public bool showPlayerID;
            public bool DismissOnAnyAction;
            public bool DontABTest;
            public bool HideTechData;
            public string ExceptionMessage;
            public ButtonData[] Buttons;

            public struct ButtonData
            {
                public string ButtonText;
                /// <summary>
                /// Invoked with the ErrorData's ErrorCode when its button is clicked.
                /// </summary>
                public UnityAction<int> ButtonCallback;
            }
        }

        public const string PREFAB_ASSET_PATH                = "ScenePrefabs/ErrorPopup";
        public const string PREFAB_PORTRAIT_EXTENSION        = "_p";
        public const string TIMER_KEY_POPUP_LOAD_START       = "error_popup_load_start";
        public const string TIMER_KEY_SINCE_POPUP_START      = "error_popup_since_popup_start";
        private const string PROPERTY_ERROR_CODE              = "error_code";

        private const string FORMAT_ERROR_CODE_BASE          = "Error_{0}";
        private const string FORMAT_ERROR_CODE               = "Error ID: {0}";
        private const string FORMAT_PLAYER_ID                = "PID: {0}";
        private const string FORMAT_CRITTERCISM_REPORT       = "ErrorPopup: Showing message for errorCode {0} and action {1}";
        private const string ERROR_POPUP_IMPRESSION_KEY       = "error_popup_impression_key";

        [SerializeField] private Text _title;
        [SerializeField] private Text _message;
        [SerializeField] private Text _errorCode;
        [SerializeField] private GameObject _techDetails;
        [SerializeField] private Text _playerID;
        [SerializeField] private Button[] _buttons;

        /// <summary>
        /// The one instance used by every static call. It is null until the first Show and again
        /// after an orientation change destroys it.
        /// </summary>
        static private F88ErrorPopup _errorPopup;
        /// <summary>
        /// The load time measured at the last impression, reused as loading_time in the click
        /// event.
        /// </summary>
        static private float _popupLoadingTime;
        
        #region Monobehaviour Functions
        void Start()
        {
            // Start adds these listeners and OnDestroy removes them, so they last as long as this
            // object.
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            Client.Add<Device.OrientationChangeStartedEvent>(OnOrientationChanged, uint.MaxValue);
        }

        void OnDestroy()
        {
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<Device.OrientationChangeStartedEvent>(OnOrientationChanged);
        }

        #endregion

        #region Event Listeners

        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            Close();
        }

        private void OnOrientationChanged(Device.OrientationChangeStartedEvent eventData)
        {
            // Clearing the static reference before destroying lets the next Show create a popup
            // for the new orientation.
            _errorPopup = null;
            Destroy(gameObject);
        }

        #endregion
        
        #region Static Methods
        static public bool Show(ErrorData errorData)
        {
            // The impression reads this timer to get the popup's loading time.
            F88Client.Instance.CountingService.StartNewTimer(TIMER_KEY_POPUP_LOAD_START);

            string errorMessage = "Showing Error popup, error code = {0}, Message = {1}, Exception message = {2}".Formato(errorData.ErrorCode, errorData.Message, errorData.ExceptionMessage);
            var exception = new Exception(errorMessage);

            F88LoggingUtil.DebugLog("F88ErrorPopup", "Show", "Show_Error_Popup_ErrorCode_{0}_Message_{1}_ExceptionMessage_{2}".Formato(errorData.ErrorCode, errorData.Message, errorData.ExceptionMessage), exception);

            // The error is logged and reported before the config check, so it is recorded even
            // when Show returns false and shows nothing.
            F88Client.Instance.Crittercism.CallLogHandledException(exception);

            // Returns false only when DontABTest is unset and the config's ErrorHandlerConfig
            // exists and is disabled; if either is missing, the popup still shows.
            if (!errorData.DontABTest && F88Client.Instance.ConfigData != null && F88Client.Instance.ConfigData.ErrorHandlerConfig != null && !F88Client.Instance.ConfigData.ErrorHandlerConfig.Enabled)
                return false;

            //Create if doesn't already exist
            if (_errorPopup == null)
            {
                _errorPopup = CreateErrorPopup();
            }

            // Setup adds button listeners, so a reused popup drops its old ones first.
            _errorPopup.ClearCallbacks();
            _errorPopup.Setup(errorData);
            _errorPopup.gameObject.SetActive(true);

            FireAnalyticsErrorPopupImpressionEvent(errorData.ErrorCode, errorData.ExceptionMessage);

            return true;
        }

        static public void Close()
        {
            // Acts like any dismissing action: it clears the listeners and hides the shared popup,
            // and does nothing when no popup exists.
            OnAnyActionTaken();
        }

        #endregion

        #region Private Methods

        private void Setup(ErrorData errorData)
        {
            _title.text = errorData.Title;
            _message.text = errorData.Message;
            // HideTechData hides the tech details. The player ID line shows only for a positive ID
            // with showPlayerID set, though its text is always written.
            _techDetails.SetActive(!errorData.HideTechData);

            _errorCode.text = string.Format(FORMAT_ERROR_CODE, errorData.ErrorCode);
            _playerID.gameObject.SetActive(Client.F88Player.ID > 0 && errorData.showPlayerID);
            _playerID.text = string.Format(FORMAT_PLAYER_ID, Client.F88Player.ID);

            for(int i = 0; i < _buttons.Length; i++)
            {
                SetupButton(i, errorData);
            }
        }

        private void ClearCallbacks()
        {
            foreach(Button butt in _buttons)
            {
                butt.onClick.RemoveAllListeners();
            }
        }

        private void SetupButton(int index, ErrorData errorData)
        {
            // Popup buttons without a matching entry are hidden; three popup buttons and one entry
            // leave two hidden.
            if (index >= errorData.Buttons.Length)
            {
                _buttons[index].gameObject.SetActive(false);
                return;
            }
            _buttons[index].gameObject.SetActive(true);


            Text buttonText = _buttons[index].GetComponentInChildren<Text>();

            buttonText.text = errorData.Buttons[index].ButtonText;

            // Listeners run in the order added: dismiss first, then the caller's callback with the
            // error code, then the click analytics with the button text.
            if (errorData.DismissOnAnyAction)
            {
                _buttons[index].onClick.AddListener(OnAnyActionTaken);
            }

            if(errorData.Buttons[index].ButtonCallback != null)
            {
                // The lambdas capture the index parameter and the struct copy passed in, so each
                // button keeps its own entry.
                _buttons[index].onClick.AddListener(() => errorData.Buttons[index].ButtonCallback.Invoke(errorData.ErrorCode));
            }

            _buttons[index].onClick.AddListener(() => FireAnalyticsErrorPopupClickedEvent(errorData.ErrorCode, errorData.ExceptionMessage, errorData.Buttons[index].ButtonText));
        }

        static void OnAnyActionTaken()
        {
            if (_errorPopup == null)
                return;

            _errorPopup.ClearCallbacks();
            // Listeners are cleared before hiding, so a hidden popup holds no callbacks from the
            // error it showed.
            _errorPopup.gameObject.SetActive(false);
        }

        static private F88ErrorPopup CreateErrorPopup()
        {
            string assetName = PREFAB_ASSET_PATH;

            // determine if should load portrait or landscape variant
            if (Device.GetCurrentOrientation() == ScreenOrientation.Portrait)
            {
                assetName += PREFAB_PORTRAIT_EXTENSION;
            }

            // Loads the base path, or the portrait path in portrait. The new object starts
            // inactive until Show activates it after Setup.
            UnityEngine.Object assetObj = Resources.Load(assetName);
            GameObject go = (GameObject)Instantiate(assetObj) ;
            go.SetActive(false);

            return go.GetComponent<F88ErrorPopup>();
        }

        static private void FireAnalyticsErrorPopupImpressionEvent(int errorCode, string message)
        {
            // Reads the load timer into _popupLoadingTime and starts the timer that the click
            // event reads.
            _popupLoadingTime = F88Client.Instance.CountingService.GetLoadingTime(TIMER_KEY_POPUP_LOAD_START, true);
            F88Client.Instance.CountingService.StartNewTimer(TIMER_KEY_SINCE_POPUP_START);
            IF88Client client = F88Client.Instance;

            var impressionAnalyticsEvent = new F88AnalyticsEvent("ErrorHandlingPopupImpression");
            impressionAnalyticsEvent.SetProperty("error_id", errorCode);
            impressionAnalyticsEvent.SetProperty("location", client.AnalyticsService.Location);
            if (message != null)
                impressionAnalyticsEvent.SetProperty("reason_data", message.StandardizeText());

            client.Broadcast(impressionAnalyticsEvent);

            if (client.AnalyticsService.RedshiftEnabled)
            {
                var parameters = new Dictionary<string, object>();
                parameters.Add("action", "impression");
                // Creates the impression id under a fixed key, and the click event fetches it back
                // by the same key to link the two.
                parameters.Add("impression_id", AnalyticsService.CreateImpression(ERROR_POPUP_IMPRESSION_KEY));
                parameters.Add("button", "_");
                // Like the broadcast event, reason_data is added only when message is set.
                if (message != null)
                    parameters.Add("reason_data", message.StandardizeText());
                parameters.Add("popup_value", FORMAT_ERROR_CODE_BASE.Formato(errorCode));
                parameters.Add(PROPERTY_ERROR_CODE, errorCode);
                parameters.Add("loading_time", _popupLoadingTime);
                // loading_sequence_time is 0 for an impression; clicks report the time since the
                // impression.
                parameters.Add("loading_sequence_time", 0f);

                client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.ErrorHandlingPopupInteraction, parameters);
            }
           
        }

        static private void FireAnalyticsErrorPopupClickedEvent(int errorCode, string message, string buttonName)
        {
            // Time since the impression started this timer. The Redshift event pairs it with the
            // stored load time and with the impression id created when the popup showed.
            float loadingTimeSinceStart = F88Client.Instance.CountingService.GetLoadingTime(TIMER_KEY_SINCE_POPUP_START, true);
            IF88Client client = F88Client.Instance;
            var clickedAnalyticsEvent = new F88AnalyticsEvent("ErrorHandlingPopupClicked");

            clickedAnalyticsEvent.SetProperty("error_id", errorCode);
            clickedAnalyticsEvent.SetProperty("location", client.AnalyticsService.Location);
            clickedAnalyticsEvent.SetProperty("action", buttonName);
            if (message != null)
                clickedAnalyticsEvent.SetProperty("reason_data", message.StandardizeText());

            client.Broadcast(clickedAnalyticsEvent);

            if (client.AnalyticsService.RedshiftEnabled)
            {
                var parameters = new Dictionary<string, object>();

                parameters.Add("action", "clicked");
                parameters.Add("impression_id", AnalyticsService.GetImpression(ERROR_POPUP_IMPRESSION_KEY));
                parameters.Add("button", buttonName);
                if (message != null)
                    parameters.Add("reason_data", message.StandardizeText());
                parameters.Add("popup_value", FORMAT_ERROR_CODE_BASE.Formato(errorCode));
                parameters.Add(PROPERTY_ERROR_CODE, errorCode);
                parameters.Add("loading_time", _popupLoadingTime);
                parameters.Add("loading_sequence_time", loadingTimeSinceStart);

                client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.ErrorHandlingPopupInteraction, parameters);

            }

        }

        #endregion
    }
}
