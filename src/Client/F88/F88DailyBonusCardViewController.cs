namespace RENNOTIA.Client.F88 {
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Controls displaying the number and the type of the daily bonus card.
	/// </summary>
	public class F88DailyBonusCardViewController : F88MonoBehaviour {
		private const string ANIMATOR_ON_BOOL 	= "On";
		private const string TITLE_FRIENDS_FORMAT = "{0} friends";
		private const string TITLE_DAY_FORMAT = "Day {0}";

		/// <summary>
		/// Title text index.
		/// </summary>
		private const int CARD_TITLE_TEXT_INDEX = 1;

		/// <summary>
		/// Number text index.
		/// </summary>
		private const int CARD_NUMBER_TEXT_INDEX = 2;

		[SerializeField]
		Text _titleText;

		[SerializeField]
		Countable _numberText;

		[SerializeField]
		Color _baseGradientColor;

		[SerializeField]
		Color _markedGradientColor;

		/// <summary>
		/// The type of the card.
		/// </summary>
		[SerializeField]
		private CardType _cardType;

		/// <summary>
		/// Animator component. Reference to trigger highlight.
		/// </summary>
		private Animator _animator;

		public bool IsHighlighted {
			// Reads the animator's "On" bool; needs Awake to have run first.
			get { return _animator.GetBool(ANIMATOR_ON_BOOL); }
		}

		/// <summary>
		/// Awake this instance. Gets the animator reference.
		/// </summary>
		protected void Awake() {
			this._animator = this.GetComponent<Animator>();
		}

		/// <summary>
		/// Setups the card.
		/// </summary>
		/// <param name="titleNum1">Title number of the lower day.</param>
		/// <param name="titleNum2">Title number of the highter day.</param>
		/// <param name="number">Number.</param>
		public void SetupCard(int titleNum1, int titleNum2, int number) {
			// Builds a range title, for example 3 and 5 give "3-5", shown as "Day 3-5" or "3-5
			// friends".
			string titleNum = string.Format("{0}-{1}", titleNum1, titleNum2);
			this.SetupCard(titleNum, number);

		    // Set after the text update so range cards return to the base gradient colour.
		    _numberText.GetComponent<Gradient>().bottomColor = _baseGradientColor;
		}

		/// <summary>
		/// Setups the card.
		/// </summary>
		/// <param name="titleNum">Title number.</param>
		/// <param name="number">Number.</param>
		public void SetupCard(string titleNum, int number) {
			this.UpdateTitleText(titleNum);
			this.UpdateNumberText(number);
		}

		public void UpdateGradientColor() {
		    var gd = _numberText.GetComponent<Gradient>();
            // Toggling the component off and on makes the gradient apply the new colour.
            gd.bottomColor = _markedGradientColor;
		    gd.enabled = false;
		    gd.enabled = true;
        }

		/// <summary>
		/// Updates the color of the selected highlighted card.
		/// </summary>
		public void UpdateSelectedHighlightedCardColor() {
			// The animator may be fetched here when this runs before Awake.
			if (!this._animator) {	
				this._animator = this.GetComponent<Animator>();
			}

			this._animator.SetBool(ANIMATOR_ON_BOOL, true);
		}

		/// <summary>
		/// Updates the title text.
		/// </summary>
		/// <param name="text">Text.</param>
		private void UpdateTitleText(string text) {
			// Big cards count friends, small cards count days.
			var  format = this._cardType == CardType.Big ? TITLE_FRIENDS_FORMAT : TITLE_DAY_FORMAT;
			this._titleText.text = string.Format(format, text);
		}

		/// <summary>
		/// Updates the number text.
		/// </summary>
		/// <param name="number">Number.</param>
		private void UpdateNumberText(int number) {
			this._numberText.UpdateNumber(number);
		}

		public enum CardType {
			Big, 
			Small
		}
	}
}
