/*
 * Message asking the popup manager to show a named popup. It carries a priority modifier, a VIP
 * flag, an optional layer override and extra data for the popup. The manager fills in Priority and
 * a loading_time entry. The layer fires OnRequestCompleted when the popup is shown or the request
 * is discarded.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88PopupRequest
    {
        public string PopupName;
        public string PopupUniqueID;
        public int PriorityMod;
        /// <summary>
        /// Set by the manager to the config priority plus PriorityMod, so any value the caller sets
        /// is overwritten.
        /// </summary>
        public int Priority;
        /// <summary>
        /// VIP requests can still be shown while the manager has normal popups disabled.
        /// </summary>
        public bool IsVip;
        /// <summary>
        /// -1 means the configured layer. Only the extra-data constructor without a priority
        /// modifier sets this, and it defaults to -1 there.
        /// </summary>
        public int OverrideLayer;
        /// <summary>
        /// May be null; the manager then supplies an empty dictionary before adding loading_time.
        /// </summary>
        public Dictionary<string, object> PopupExtraData;
        public PopupRequestEvent OnRequestCompleted;

        public F88PopupRequest( string popupName, bool isVip = false )
        {
            PopupName = popupName;
            IsVip = isVip;
            OnRequestCompleted = new PopupRequestEvent();
        }

        public F88PopupRequest( string popupName, int priorityMod, bool isVip = false )
        {
            PopupName = popupName;
            PriorityMod = priorityMod;
            IsVip = isVip;
            OnRequestCompleted = new PopupRequestEvent();
        }


        public F88PopupRequest(string popupName, Dictionary<string, object> extraData, bool isVip = false, int overrideLayer = -1)
        {
            PopupName = popupName;
            PopupExtraData = extraData;
            OverrideLayer = overrideLayer;
            IsVip = isVip;
            OnRequestCompleted = new PopupRequestEvent();
        }
        public F88PopupRequest(string popupName, int priorityMod, Dictionary<string, object> extraData, bool isVip = false)
        {
            PopupName = popupName;
            PriorityMod = priorityMod;
            PopupExtraData = extraData;
            IsVip = isVip;
            OnRequestCompleted = new PopupRequestEvent();
        }


        /// <summary>
        /// Each constructor creates the event, so it is null only if the public field is
        /// reassigned.
        /// </summary>
        public void InvokeCompleteEvent()
        {
            if( OnRequestCompleted != null )
                OnRequestCompleted.Invoke( this );
        }

        public class PopupRequestEvent : UnityEvent<F88PopupRequest> { }
    }
}
