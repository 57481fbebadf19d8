/*
 * Describes an error popup read from JSON: title, message, footer, id, a button list and a
 * cancelable flag that defaults to true. The constructor creates an empty button list, so the main
 * and optional button getters return null until buttons are added.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88ErrorPopupData
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("footer")]
        public string CallToAction { get; set; }

        [JsonProperty("buttons")]
        public List<F88ButtonData<F88ErrorPopupData>> Buttons { get; set; }

        [JsonProperty("id")]
        public string PopupId { get; set; }
        public string ErrorCode { get; set; }

        [JsonProperty("is_cancelable")]
        private bool mIsCancelable = true;

        public F88ButtonData<F88ErrorPopupData> MainButtonData
        {
            get
            {
                return Buttons.Count > 0 ? Buttons[0] : null;
            }
            // Appends rather than replacing index 0, so the value becomes the main button only
            // when the list is still empty.
            set { Buttons.Add(value); }
        }

        public F88ButtonData<F88ErrorPopupData> OptionalButtonData
        {
            get
            {
                return Buttons.Count > 1 ? Buttons[1] : null;
            }
            // Also appends, so the value reads back as the optional button only when exactly one
            // button is already in the list.
            set { Buttons.Add(value); }
        }

        public UnityEvent<F88ErrorPopupData, bool> OnCloseAction { get; set; }

        public bool IsCancelable { get { return mIsCancelable; } set { mIsCancelable = value; } }

        public F88ErrorPopupData()
        {
            Buttons = new List<F88ButtonData<F88ErrorPopupData>>(2);
        }
    }
}
