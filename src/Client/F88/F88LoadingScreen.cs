using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88LoadingScreen : F88MonoBehaviour
    {
        //Serialized
		[SerializeField]
		protected AnimatedSlider LoadingBar;

		public F88LoadingScreen() : base() {

		}

        /// <summary>
        /// Gradually updates the loading bar's value and animates if the change is made over time
        /// </summary>
        /// <param name="fill">The progress amount</param>
        /// <param name="time">The time in which to animate the loading bar, or -1 to not animate.</param>
        /// <param name="start">The start position of the loading bar</param>
        /// <param name="end">The end position of the loading bar.</param>
        public virtual void UpdateLoadingBar(float fill, float time = -1f, float start = 0f, float end = 1f)
        {
            // All inputs are clamped to [0,1] first, and fill is then remapped into the range from
            // start to end. For example, with fill 0.5, start 0.2 and end 0.6, the bar goes to
            // 0.4.
            fill = Mathf.Clamp01(fill);
            start = Mathf.Clamp01(start);
            end = Mathf.Clamp01(end);

            fill = Mathf.Lerp(start, end, fill);

            LoadingBar.AnimateValue(fill, time);
        }
    }
}
