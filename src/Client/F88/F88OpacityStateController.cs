/*
 * Shows a color-state level as a CanvasGroup alpha, taken from a configured table indexed by that
 * level.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88OpacityStateController : F88ColorStateController
    {
        [SerializeField] private CanvasGroup _target = null;
        [SerializeField] private float[] _opacityLevels = null;

        protected override void SetLevel(int level) {
            _target.alpha = _opacityLevels[level];
        }
    }
}
