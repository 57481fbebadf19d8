using UnityEngine;
using UnityEngine.EventSystems;

namespace RENNOTIA.Client.F88
{
    public class F88ClickHandler : F88MonoBehaviour, IPointerClickHandler
    {
        private const string MISSING_DESCRIPTION_FORMAT = "Missing breadcrumb description for {0} game object";

        [SerializeField] private string m_BreadcrumbDescription;

        public string BreadcrumbDescription
        {
            get { return m_BreadcrumbDescription; }
            set { m_BreadcrumbDescription = value; }
        }

        private void Awake()
        {
            if(string.IsNullOrEmpty(m_BreadcrumbDescription))
            {
#if ENABLE_SG_LOG
                SGDebug.LogWarningFormat(this, MISSING_DESCRIPTION_FORMAT, name);
#endif
            }
        }

        public void OnPointerClick(PointerEventData data)
        {
            Client.Crittercism.CallLeaveBreadcrumb(m_BreadcrumbDescription, eActionSourceType.User);
        }
    }
}
