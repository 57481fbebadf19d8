/*
 * Runtime state for one configured popup: its config, the loaded controller if there is one, and
 * whether the last load failed. CreateAsset starts an asynchronous load of the asset named after
 * the popup with a Popup suffix. On success the object is kept inactive and transparent, set up
 * with PopupData and announced through OnControllerInstantiated. DestroyAsset drops the
 * controller, so the next request loads it again. Layers read AssetExists and AssetFailure to
 * decide whether to show a request, wait or discard it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88PopupState
    {
        public class PopupStateEvent : UnityEvent<F88PopupState> { }

        public PopupStateEvent OnControllerInstantiated;
        public F88PopupConfig  Config { get; private set; }

        public F88BasePopupController PopupController { get; set; }
        public bool AssetExists { get { return PopupController != null; } }
        public bool AssetFailure { get; private set; }
        public Dictionary<string, object> PopupData;

        private const string FORMAT_POPUP_ASSET    = "{0}Popup";

        /// <summary>
        /// Prevents a second load while one is pending; both load callbacks clear it.
        /// </summary>
        private bool m_IsCreatingAsset;

        public F88PopupState( F88PopupConfig config )
        {
            Config                          = config;
            OnControllerInstantiated        = new PopupStateEvent();
        }

        public void CreateAsset()
        {
            if (m_IsCreatingAsset) return;

            // Clears the previous failure so a retry is not treated as already failed.
            AssetFailure = false;

            m_IsCreatingAsset = true;
            // Example: a popup named Settings loads the asset SettingsPopup.
            F88Client.Instance.CreateAsset(string.Format(FORMAT_POPUP_ASSET, Config.PopupName), OnAssetCreated, OnAssetFailure);
        }

        public void DestroyAsset()
        {
            if (PopupController == null) return;

            PopupController.DestroyGameObject();
            PopupController     = null;
            // Clears the setup data along with the controller, so a later load is set up with
            // whatever PopupData holds at that time.
            PopupData           = null;
        }

        private void OnAssetCreated( GameObject asset, int refCount )
        {
            // The popup stays inactive and at zero alpha until a layer shows it.
            asset.SetActive( false );

            PopupController = asset.GetComponent<F88BasePopupController>();

            CanvasGroup cg = asset.GetComponent<CanvasGroup>();

            if( cg != null )
                cg.alpha = 0f;

            PopupController.Setup( PopupData );

            if( OnControllerInstantiated != null ) OnControllerInstantiated.Invoke( this );

            m_IsCreatingAsset = false;
        }

        void OnAssetFailure(Exception e)
        {
            var str = F88Extensions.Formato("PopupState, OnAssetFailure, errorCode = {0}, message: {1}", 22, e.Message);
            Exception ex = new Exception(str);
            F88LoggingUtil.DebugLog("F88PopupState", "OnAssetFailure", F88Extensions.Formato("Error_creating_popup_{0}", 22), ex, "");
            // Once this is set, a layer discards any request for this popup that is waiting on the
            // asset.
            AssetFailure = true;
            m_IsCreatingAsset = false;
        }
    }
}
