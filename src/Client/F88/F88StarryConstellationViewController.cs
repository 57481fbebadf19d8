namespace RENNOTIA.Client.F88 {
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Jacovone;

	/// <summary>
	/// Serves as the view controller constant for easy referencing of scene variables.
	/// </summary>
	[System.Serializable]
	public class F88StarryConstellationViewController : F88MonoBehaviour {
		/// <summary>
		/// Plain scene references read and written by other code; this class has no logic of its
		/// own.
		/// </summary>
		public int SlotID;
		public int ConstellationIndex;
		public int NumberOfChanges;
		public bool DidCompleteConstellation;
		public Image ConstellationImage;
		public List<Image> StarsList;
		public List<PathMagic> PathMagicObjects;
	}
}
