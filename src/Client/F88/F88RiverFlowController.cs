namespace RENNOTIA.Client.F88 {
	using UnityEngine;

	/// <summary>
	/// River flow controller. Simple initialization of 'Random' animations for all the River Wave prefabs.
	/// </summary>
	public class F88RiverFlowController : F88MonoBehaviour {
		#region Serializable Field Variables
		[SerializeField]
		private RectTransform _riverEffectHolder;
		#endregion

		#region Unity Callbacks
		/// <summary>
		/// `Start`.
		/// </summary>
		private void Start() {
			this.InitializeRiverWaterRandomAnimations();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Initializes the river water random animations.
		/// </summary>
		private void InitializeRiverWaterRandomAnimations() {
			// Each child holds its wave Animator on its own first child; GetChild(0) throws if a
			// child has no children.
			for (int i = 0; i < this._riverEffectHolder.childCount; i++) {
				Animator animator = this._riverEffectHolder.GetChild(i).GetChild(0).GetComponent<Animator>();
				if (animator != null) {
					for (int k = 0; k < animator.layerCount; k++) {
						// Layer k plays state "Wave{k}" from a random normalized time between 1
						// and 2, so waves start out of step with each other.
						animator.Play(string.Format("Wave{0}", k), k, Random.Range(1.0f, 2.0f));
					}
				}
			}
		}
		#endregion
	}
}
