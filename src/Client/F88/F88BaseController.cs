/*
 * Base for controllers that hold a client. The public Dispose only forwards to the abstract
 * OnDispose, so subclasses put all of their teardown there.
 */
using System;

namespace RENNOTIA.Client.F88
{
    public abstract class F88BaseController : IDisposable
    {
        protected IF88Client Client
        {
            get;
            set;
        }

        protected F88BaseController(IF88Client client)
        {
            Client = client;
        }

        protected abstract void OnDispose();

        public void Dispose()
        {
            OnDispose();
        }
    }
}
