/*
 * Looks up sprites by string key from a serialized list of key and sprite pairs. The list is
 * turned into a dictionary on the first lookup, or earlier if InitDictionary is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace RENNOTIA.Client.F88 
{
    public class ThemeAssetMap : F88MonoBehaviour
    {
        [System.Serializable]
        public class Pair
        {
            public string Key;
            public Sprite Sprite;
        }

        [SerializeField]
        private List<Pair> m_Map;
        public List<Pair> Map
        {
            get { return m_Map; }
            set { m_Map = value; }
        }

        private Dictionary<string, Sprite> m_MapDictionary;

        /// <summary>
        /// Dictionary.Add throws on a repeated key and on a null key, so every Key in the list must
        /// be set and distinct.
        /// </summary>
        public void InitDictionary()
        {
            m_MapDictionary = new Dictionary<string, Sprite>();

            foreach(Pair pair in m_Map)
            {
                m_MapDictionary.Add(pair.Key, pair.Sprite);
            }
        }
        /// <summary>
        /// A missing key returns null instead of throwing. Changes made to the list through Map
        /// after the first lookup are not seen until InitDictionary runs again.
        /// </summary>
        public Sprite GetSprite(string key)
        {
            if(m_MapDictionary == null)
            {
                InitDictionary();
            }

            Sprite output = null;
            return m_MapDictionary.TryGetValue(key, out output) ? output : null;
        }

    }
}
