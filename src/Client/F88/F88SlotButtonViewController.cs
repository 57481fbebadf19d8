namespace RENNOTIA.Client.F88 {
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Handles view logic for the Slot Button class.
	/// </summary>
	public class F88SlotButtonViewController : F88MonoBehaviour {
		/// <summary>
		/// Shows the multiplier as, for example, "X1.5 XP" for 1.5.
		/// </summary>
		private const string FORMAT_MULTIPLIER_TEXT = "X{0} XP";

		#region Serializable Fiel Variables
		[SerializeField]
		private Text _levelLabel;

		[SerializeField]
		private Text _multiplierText;

		[SerializeField]
		private GameObject _lockHolder;

		[SerializeField]
		private Button _buttonComponent;

		#endregion

		#region Properties
		/// <summary>
		/// Gets the button component.
		/// </summary>
		/// <value>The button component.</value>
		public Button ButtonComponent {
			get { return this._buttonComponent; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// Enables the button.
		/// </summary>
		public void EnableButton() {
			// Unlocking hides both the lock and the level label; DisableButton shows them again
			// with the unlock level.
			this._buttonComponent.interactable = true;
			this._lockHolder.SetActive(false);
			this._levelLabel.gameObject.SetActive(false);
		}

		/// <summary>
		/// Disables the button and show level requirement.
		/// </summary>
		/// <param name="unlockLevel">Unlock level.</param>
		public void DisableButton(int unlockLevel) {
			this._buttonComponent.interactable = false;
			this._lockHolder.SetActive(true);
			this._levelLabel.gameObject.SetActive(true);
			this._levelLabel.text = unlockLevel.ToString();
		}

		/// <summary>
		/// Enables or Disables the button lock.
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enabled.</param>
		public void EnableDisableButtonLock(bool enabled) {
			// Toggles only the lock; the label and interactable state stay as they are.
			this._lockHolder.SetActive(enabled);
		}

		/// <summary>
		/// Activates the slot boost.
		/// </summary>
		/// <param name="multiplier">Multiplier.</param>
		public void ActivateSlotBoost(float multiplier) {
			// The multiplier text is optional, so buttons without it ignore the boost.
			if(this._multiplierText != null) {
				this._multiplierText.text = string.Format(FORMAT_MULTIPLIER_TEXT, multiplier);
			}
		}
		#endregion
	}
}
