/*
 * Pairs a button label, read from the JSON "text" key, with a UnityEvent that carries a value of
 * T.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88ButtonData<T>
    {
        [JsonProperty("text")]
        private string mText;

        public string Text { get { return mText; } set { mText = value; } }
        public UnityEvent<T> OnAction { get; set; }
    }
}
