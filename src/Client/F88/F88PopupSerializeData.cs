using Newtonsoft.Json;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Serializable class for managing the data of the actual popup asset prefab
    /// (used only for the "SystemPopup" as it's the only popup that does not need custom fields and prefab)
    /// </summary>
    public class F88PopupSerializeData
    {
        public const string PrefabName = "SystemPopup";

        [SerializeField]
        public string Title { get; set; }
        [SerializeField]
        public string Message { get; set; }
        [SerializeField]
        public string Footer { get; set; }
        [SerializeField]
        public long? SecondsLeft { get; set; }
    }
}
