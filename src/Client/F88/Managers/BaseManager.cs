/*
 * Base for managers: the constructor takes the shared client instance, so F88Client.Instance must
 * exist before any manager is built, and Dispose only forwards to the OnDispose hook.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88.Managers
{
    public class BaseManager
    {
        public const string MANAGERS_TAG = "Managers";

        public BaseManager()
        {
            Client = F88Client.Instance;
        }

        protected IF88Client Client { get; private set; }

        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>
        /// Called on dispose
        /// </summary>
        protected virtual void OnDispose()
        {
        }
    }
}
