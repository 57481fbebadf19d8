using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{    
    public interface IF88PopupController
    {
        UnityEvent<F88BasePopupController> OnPopupDismissed { get; }

        // For prebooted popups, need data to know what popup to show ondemand
        void Setup(Dictionary<string,object>popupData);
        /// <summary>
        /// A null error payload means the popup is shown with its own defaults.
        /// </summary>
        void Show(F88ErrorPopupData popupServerData = null);
        void Show(Dictionary<string,object> extraPopupData);
    }
}
