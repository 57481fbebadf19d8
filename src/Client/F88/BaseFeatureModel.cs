/*
 * Base for models fed by one data type T. The constructor subscribes the two abstract handlers on
 * the client, one for T and one for the clear-data event, and Dispose takes both off again.
 */
using System;

namespace RENNOTIA.Client.F88
{
    public abstract class BaseFeatureModel<T> : IDisposable
    {
        protected IF88Client Client
        {
            get;
            set;
        }

        /// <summary>
        /// The client is stored before the handlers are subscribed, so a null client throws on the
        /// first Add call.
        /// </summary>
        protected BaseFeatureModel(IF88Client client)
        {
            Client = client;
            Client.Add<T>(OnFeatureDataReceived);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        protected abstract void OnFeatureDataReceived(T featureData);

        protected abstract void OnClearDataEvent(RestartGameState.ClearDataEvent eventData);

        public virtual void Dispose()
        {
            Client.Remove<T>(OnFeatureDataReceived);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }
    }
}
