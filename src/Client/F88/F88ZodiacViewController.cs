/*
 * Drives a constellation Animator through hashed parameters and keeps a completed-constellation
 * index that callers set separately. SetConstellationCompleted enables the animator and writes the
 * index. It then fires the completion trigger only when not forced, and always stores isForced in
 * the forced bool. ResetIsForcedAnimationBool clears that bool and returns the stored index to -1.
 */
namespace RENNOTIA.Client.F88 {
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Serves as the view controller constant for easy referencing of scene variables.
	/// </summary>
	public class F88ZodiacViewController : F88MonoBehaviour
	{
		/// <summary>
		/// CompletedConstellationIndex takes this value on every reset.
		/// </summary>
		private const int COMPLETED_CONSTELLATION_DEFUALT_INDEX = -1;

		#region Serializable Field Variables
		[SerializeField]
		private Animator _constellationAnimator;
		#endregion

		#region Private Properties
		/// <summary>
		/// Names are hashed once per instance, so each Animator call below skips the string lookup.
		/// </summary>
		private readonly int ANIMATOR_CONSTELLATION_COMPLETE_TRIGGER_HASH = Animator.StringToHash("ConstellationCompleteTrigger");
		private readonly int ANIMATOR_CONSTELLATION_COMPLETE_INDEX_HASH = Animator.StringToHash("ConstellationIndex");
		private readonly int ANIMATOR_CONSTELLATION_IS_FORCED_INDEX_HASH = Animator.StringToHash("ConstellationIsForced");
		#endregion

		#region Public Properties
		public int CompletedConstellationIndex { get; private set; }
		#endregion

		#region Illumination Methods
		public void SetConstellationCompleted(int constellationIndex, bool isForced = false)
		{
			this._constellationAnimator.enabled = true;
			this._constellationAnimator.SetInteger(ANIMATOR_CONSTELLATION_COMPLETE_INDEX_HASH, constellationIndex);

			// A call such as (2, true) sets index 2 and the forced bool but leaves the trigger
			// unfired.
			if (!isForced)
			{
				this._constellationAnimator.SetTrigger(ANIMATOR_CONSTELLATION_COMPLETE_TRIGGER_HASH);
			}

			this._constellationAnimator.SetBool(ANIMATOR_CONSTELLATION_IS_FORCED_INDEX_HASH, isForced);
		}

		public void SetConstellationCompletedIndex(int constellationIndex) {
			CompletedConstellationIndex = constellationIndex;
		}

		public void ResetIsForcedAnimationBool() {
			bool isForcedState = this._constellationAnimator.GetBool(ANIMATOR_CONSTELLATION_IS_FORCED_INDEX_HASH);
			// The bool is written only when it is set, but the index is reset either way.
			if (isForcedState) {
				this._constellationAnimator.SetBool(ANIMATOR_CONSTELLATION_IS_FORCED_INDEX_HASH, false);
			}
			CompletedConstellationIndex = COMPLETED_CONSTELLATION_DEFUALT_INDEX;
		}
		#endregion
	}
}
