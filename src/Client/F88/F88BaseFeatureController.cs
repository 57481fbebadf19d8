/*
 * Controller bound to one data type T. The constructor subscribes OnFeatureDataReceived with an
 * extra argument of 0. The sealed OnDispose runs the subclass teardown first and then unsubscribes
 * that handler.
 */
namespace RENNOTIA.Client.F88
{
    public abstract class F88BaseFeatureController<T> : F88BaseController
    {
        protected F88BaseFeatureController(IF88Client client) : base(client)
        {
            Client.Add<T>(OnFeatureDataReceived, 0);
        }

        protected abstract void OnFeatureDataReceived(T eventData);

        protected abstract void OnFeatureDispose();

        protected sealed override void OnDispose()
        {
            OnFeatureDispose();
            Client.Remove<T>(OnFeatureDataReceived);
        }
    }
}
