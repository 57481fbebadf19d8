/*
 * Gives behaviours a Client property that reads the F88Client.Instance singleton on every access.
 */
namespace RENNOTIA.Client.F88
{
    public class F88MonoBehaviour : SGMonoBehaviour
    {
        public F88MonoBehaviour()
        {
        }

        public IF88Client Client {
            get
            {
                return F88Client.Instance;
            }
        }
    }
}
