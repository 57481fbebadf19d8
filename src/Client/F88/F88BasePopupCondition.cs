/*
 * Asset base for popup conditions: a true result from CheckIfSkipPopupCondition means the popup is
 * skipped.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    [Serializable]
    public abstract class F88BasePopupCondition : ScriptableObject
    {
        protected IF88Client Client => F88Client.Instance;

        public abstract bool CheckIfSkipPopupCondition();
    }
}
