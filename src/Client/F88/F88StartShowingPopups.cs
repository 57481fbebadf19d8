/*
 * ScriptableObject message carrying one source string. The static factory builds it through
 * ScriptableObject.CreateInstance and then sets Source.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88StartShowingPopups : ScriptableObject
    {
        public string Source
        {
            get { return m_source; }
            private set { m_source = value; }
        }
        [SerializeField]
        private string m_source;

        /// <summary>
        /// Unity expects ScriptableObjects to be made with CreateInstance, which the factory below
        /// uses instead of this constructor.
        /// </summary>
        public F88StartShowingPopups(string source)
        {
            Source = source;
        }

        public static F88StartShowingPopups CreateInstance(string source)
        {
            F88StartShowingPopups instance = F88StartShowingPopups.CreateInstance<F88StartShowingPopups>();

            instance.Source = source;

            return instance;

        }
    }
}
