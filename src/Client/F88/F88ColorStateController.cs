/*
 * Base class that forwards a public SetColorLevel call to a level setter each subclass implements.
 */
namespace RENNOTIA.Client.F88
{
    public abstract class F88ColorStateController : F88MonoBehaviour
    {
        public void SetColorLevel(int level)
        {
            SetLevel(level);
        }

        protected abstract void SetLevel(int level);
    }
}
