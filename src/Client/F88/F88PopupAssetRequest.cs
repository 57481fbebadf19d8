/*
 * Asset-service load request for the asset of a single popup item, which is assigned through
 * popupItem before the request is handed to the service.
 */
using System.Collections.Generic;
using F88;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88PopupAssetRequest : SGAssetServiceLoadRequest
    {
        [SerializeField]
        protected Item m_popupItem;

        protected IF88Client Client
        {
            get { return F88Client.Instance; }
        }

        public virtual Item popupItem
        {
            get { return m_popupItem; }
            set { m_popupItem = value; }
        }

        #region implemented abstract members of SGAssetServiceLoadRequest

        /// <summary>
        /// Yields exactly one entry, read through the virtual popupItem so a subclass override
        /// decides what is loaded; a null item is yielded as null.
        /// </summary>
        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                yield return popupItem;
            }
        }

        #endregion
    }
}
