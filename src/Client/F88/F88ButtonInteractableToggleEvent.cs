/*
 * ScriptableObject message holding one flag for whether a button can be used.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88ButtonInteractableToggleEvent : ScriptableObject
    {
        public bool IsInteractable { get; set; }
    }
}
