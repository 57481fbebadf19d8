namespace RENNOTIA.Client.F88 {
	using UnityEngine;

	/// <summary>
	/// Storm controller children will handle controlling the thunder and lightning being playe when the animator state goes live
	/// </summary>
	public class F88StormController : F88MonoBehaviour {
		#region Methods
		/// <summary>
		/// Plays the thunder sound.
		/// </summary>
		public void PlayThunderSound() {
			// Meant to be called from an animation event when the storm state plays.
			Client.Broadcast(new F88SoundSourceEvent("Thunder_1", true));
		}
		#endregion
	}
}
