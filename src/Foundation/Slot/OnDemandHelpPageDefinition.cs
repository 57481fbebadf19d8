using System;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The on-demand paychart's page list, read from its JSON file: the page image files in order,
    /// and whether each page comes in low and high resolution.
    /// </summary>
    [Serializable]
    public class OnDemandHelpPageDefinition
    {
        public string[] files;
        public bool multRez;
    }
}
