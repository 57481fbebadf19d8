/*
 * Drives an email-collection popup. Feature data from the client is stored in the model. Each
 * submitted spin raises the model's spin counter and, when the model says so, pauses auto-spin and
 * broadcasts a popup request that carries the current data and four callbacks. The popup calls
 * back on show, dismiss, close and submit. A submit is checked for format locally: bad input is
 * logged and counted, while good input goes out as a server request whose exception listener
 * reports failure through a static event. A server response sends reward analytics, a restart
 * clear-data event resets the model, and Dispose removes the listeners that the constructor added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88.EmailCollection
{
    public class F88EmailCollectionController : IDisposable
    {
        /// <summary>
        /// The four delegate types are placed in the popup context under the POPUP_ON_* keys, so
        /// the popup side must cast each entry to exactly these types to invoke it.
        /// </summary>
        public delegate void EmailCollectionPopupSubmitDelegate(string email);

        public delegate void EmailCollectionPopupDismissDelegate();

        public delegate void EmailCollectionPopupShowDelegate();

        public delegate void EmailCollectionPopupCloseDelegate();

        /// <summary>
        /// Static, so it is shared by every controller instance; it is raised only from
        /// HandleSubmitError when the submit request reports an exception.
        /// </summary>
        public static event Action EmailCollectionServerSubmitErrorEvent;

        /// <summary>
        /// Keys of the context dictionary built in CreatePopup; the popup reads its data and
        /// callbacks back by these exact strings.
        /// </summary>
        public const string POPUP_INFO_DATA = "email_collection_data";
        public const string POPUP_ON_SUBMITTED_CALLBACK = "popup_submitted_callback";
        public const string POPUP_ON_DISMISS_CALLBACK = "popup_on_dismiss_callback";
        public const string POPUP_ON_CLOSE_CALLBACK = "popup_on_close_callback";
        public const string POPUP_ON_SHOW_CALLBACK = "popup_on_show_callback";

        private const string CRITTERSISM_SERVER_SUMBIT_ERROR_MESSAGE = "[EmailCollection] - ERROR: Server failed to accept the given email address : {0}";
        private const string CRITTERSISM_EMAIL_WRONG_FORMAT_ERROR_MESSAGE = "[EmailCollection] - ERROR: User entered wrong format email : {0}";
        private const string CRITTERSISM_EMAIL_CORRECT_FORMAT_MESSAGE = "[EmailCollection] - User entered correct format email : {0}";

        private const string CLASS_NAME = "F88EmailCollectionController";

        private const string LOGS_FEATURE_RECIEVED = "[EmailCollection] - feature data recieved";
        private const string LOGS_CREATE_POPUP = "[EmailCollection] - prerequests are met";

        private F88EmailCollectionModel _model;
        private IF88Client _client;
        private F88EmailCollectionAnalytics _analytics;
        /// <summary>
        /// Set on every submit, valid or not, so the later asynchronous error handler can include
        /// the address in its log line.
        /// </summary>
        private string _lastEmailSumbitted;


        public F88EmailCollectionController(IF88Client client)
        {
            _client = client;
            _model = new F88EmailCollectionModel();
            // The analytics object gets the same model instance, so reward values it reports
            // follow whatever data this controller stores.
            _analytics = new F88EmailCollectionAnalytics(_client, _model);

            // The subscriptions keep this instance reachable and active until Dispose runs
            // RemoveListeners.
            AddListeners();
        }

        public void Dispose()
        {
            RemoveListeners();
        }

        private void AddListeners()
        {
            _client.Slots.SpinSubmittedEvent += OnSpinFinished;
            _client.Add<F88EmailCollectionData>(OnFeatureDataRecieved);
            _client.Add<F88EmailCollectionSubmitServerResponse>(OnServerResponse);
            _client.Add<RestartGameState.ClearDataEvent>(ClearData);
        }

        private void RemoveListeners()
        {
            _client.Slots.SpinSubmittedEvent -= OnSpinFinished;
            _client.Remove<F88EmailCollectionData>(OnFeatureDataRecieved);
            _client.Remove<F88EmailCollectionSubmitServerResponse>(OnServerResponse);
            _client.Remove<RestartGameState.ClearDataEvent>(ClearData);
        }

        private void OnFeatureDataRecieved(F88EmailCollectionData data)
        {
            F88LoggingUtil.DebugLog(CLASS_NAME, "CreatePopup", LOGS_FEATURE_RECIEVED);

            _model.SetupFeatureData(data);
        }

        private void OnSpinFinished(IF88SpinInfo info)
        {
            // The counter is raised before the check, so ShouldRequestEmail sees a count that
            // already includes this spin.
            _model.IncreaseSpinCounter();

            if (_model.ShouldRequestEmail(info))
            {
                if (_client.Slots.IsAutoSpin)
                {
                    // Auto-spin is paused here and resumed in OnPopupClosed, which only unpauses
                    // when the interface still reports a pause.
                    _client.Slots.Interface.PauseAutoSpinning();
                }
                CreatePopup();
            }
        }

        private void CreatePopup()
        {
            F88LoggingUtil.DebugLog(CLASS_NAME, "CreatePopup", LOGS_CREATE_POPUP);

            Dictionary<string, object> ctx = new Dictionary<string, object>();
            ctx.Add(POPUP_INFO_DATA, _model.CurrentData);

            ctx.Add(POPUP_ON_SHOW_CALLBACK, new EmailCollectionPopupShowDelegate(OnShowPopup));
            ctx.Add(POPUP_ON_SUBMITTED_CALLBACK, new EmailCollectionPopupSubmitDelegate(OnSubmitClicked));
            ctx.Add(POPUP_ON_DISMISS_CALLBACK, new EmailCollectionPopupDismissDelegate(OnDismissPopupClicked));
            ctx.Add(POPUP_ON_CLOSE_CALLBACK, new EmailCollectionPopupCloseDelegate(OnPopupClosed));

            _client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.EmailCollection.ToString(), ctx, false));
        }

        private void OnShowPopup()
        {
            // The server show request, the model update and the impression happen when the popup
            // actually appears, not when it is requested in CreatePopup.
            _client.Broadcast(ScriptableObject.CreateInstance<F88EmailCollectionShowServerRequest>());

            _model.OnEmailRequested();

            _analytics.SendPopupImpression();
        }

        private void OnDismissPopupClicked()
        {
            _analytics.SendPopupClicked("x");
        }

        private void OnPopupClosed()
        {
            if (_client.Slots.Interface.IsAutoSpinPaused)
            {
                _client.Slots.Interface.UnPauseAutoSpinning();
            }
        }

        private void OnSubmitClicked(string email)
        {
            // Sent before validation, so rejected addresses are also counted as submit clicks.
            _analytics.SendPopupClicked("submit");

            _lastEmailSumbitted = email;

            // For an invalid format, the exception is only logged as handled and never thrown,
            // invalid analytics are sent, and no server request goes out.
            if (!F88EmailCollectionModel.IsEmailAddressValid(email))
            {
                string errorMessage = CRITTERSISM_EMAIL_WRONG_FORMAT_ERROR_MESSAGE.Formato(_lastEmailSumbitted);

                Exception exception = new Exception(errorMessage);

                F88LoggingUtil.DebugLog(CLASS_NAME, "OnSubmitClicked", errorMessage);

                _client.Crittercism.CallLogHandledException(exception);

                _analytics.SendPopupEmailInvalid();
                return;
            }

            _client.Crittercism.LeaveBreadcrumb(CRITTERSISM_EMAIL_CORRECT_FORMAT_MESSAGE.Formato(_lastEmailSumbitted));

            F88EmailCollectionSubmitServerRequest request = new F88EmailCollectionSubmitServerRequest(email);

            // The listener is attached before the broadcast, so a failure raised while the request
            // is handled still reaches HandleSubmitError.
            request.OnException.AddListener(HandleSubmitError);

            _client.Broadcast(request);
        }

        private void HandleSubmitError(Exception e)
        {
            F88LoggingUtil.DebugLog(CLASS_NAME, "HandleSubmitError", CRITTERSISM_SERVER_SUMBIT_ERROR_MESSAGE.Formato(_lastEmailSumbitted));

            _client.Crittercism.CallLogHandledException(e);

            // Raised only when at least one subscriber is attached.
            if (EmailCollectionServerSubmitErrorEvent != null)
            {
                EmailCollectionServerSubmitErrorEvent.Invoke();
            }

            // A server rejection is reported with the same invalid-email analytics as a local
            // format failure.
            _analytics.SendPopupEmailInvalid();
        }

        private void OnServerResponse(F88EmailCollectionSubmitServerResponse response)
        {
            // The response content is not read; SendRewards itself sends nothing unless the
            // current reward is above zero.
            _analytics.SendRewards();
        }

        private void ClearData(RestartGameState.ClearDataEvent clearEventData)
        {
            _model.ResetData();
        }
    }
}
