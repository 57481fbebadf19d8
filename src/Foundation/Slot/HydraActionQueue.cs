using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The actions queued on one owner; each Update advances all of them and drops those that ended.
    /// </summary>
    public class HydraActionQueue
    {
        private readonly List<HydraAction> pList_Actions = new List<HydraAction>();

        public void AddAction(HydraAction pAction)
        {
            if (pAction != null)
            {
                pList_Actions.Add(pAction);
            }
        }

        public void Update(object pParent)
        {
            Update(pParent, PhantomUtil.PhantomGetTimeMS());
        }

        public void Update(object pParent, float fTime)
        {
            // A copy, so an action may queue further actions while it runs.
            foreach (HydraAction pAction in pList_Actions.ToArray())
            {
                if (pAction.Update(pParent, fTime))
                {
                    pList_Actions.Remove(pAction);
                }
            }
        }

        public void EndAllActions(object pParent)
        {
            HydraAction[] pActions = pList_Actions.ToArray();
            pList_Actions.Clear();
            foreach (HydraAction pAction in pActions)
            {
                pAction.End(pParent);
            }
        }

        /// <summary>
        /// Drops every queued action without ending it.
        /// </summary>
        public void ClearAllActions()
        {
            pList_Actions.Clear();
        }
    }
}
