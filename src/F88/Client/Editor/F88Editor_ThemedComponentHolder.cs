/*
 * MonoBehaviour that holds a list of key and Image-array pairs and two lists of GameObjects, each
 * exposed through a property with only a getter.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace F88.Client.Editor 
{
    public class F88Editor_ThemedComponentHolder : MonoBehaviour
    {
        [Serializable]
        public class ThemeComponentPair
        {
            public string Key;
            public Image[] Images;
        }
        /// <summary>
        /// The properties return these serialized lists themselves, so callers can still add to
        /// them or clear them even though there is no setter.
        /// </summary>
        [SerializeField] protected List<ThemeComponentPair> _themedComponents;
        [SerializeField] protected List<GameObject> _saleFrames;
        [SerializeField] protected List<GameObject> _textsFrames;
        public List<ThemeComponentPair> ThemedComponents { get { return _themedComponents; } }
        public List<GameObject> SaleFrames { get { return _saleFrames; } }
        public List<GameObject> TextsFrames { get { return _textsFrames; } }
    }
}
