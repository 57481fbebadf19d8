/*
 * One step of the lobby path. It shows a passed or default sprite, an optional player marker and
 * up to four friend labels. AddFriendLabel creates labels from a prefab under a holder and adds an
 * Animator to that holder the first time. ExpandFriendLabels switches that animator between show
 * and hide, and an expanded state collapses on its own after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88PathStepViewController : F88MonoBehaviour
	{
		private const string ANIMATOR_TRIGGER_SHOW = "Show";
		private const string ANIMATOR_TRIGGER_HIDE = "Hide";

		/// <summary>
		/// Room for at most four labels, allocated on the first AddFriendLabel call.
		/// </summary>
		F88FriendLabelViewController[] _friendLabels = null;

		Animator _friendLabelAnimator = null;
		[SerializeField]
		private string _friendLabelPrefabName = "FriendLabel";
		[SerializeField]
		private Transform _friendLabelHolder = null;
		[SerializeField]
		RuntimeAnimatorController _friendLabelAC = null;

		[SerializeField]
		private List<Vector2> _labelPositionArray = null;
		[SerializeField]
		private Sprite _colorModeSprite = null;
		[SerializeField]
		private GameObject _playerMarker = null;
		[SerializeField]
		private Button _expandButtonSpace;

		/// <summary>
		/// The sprite the Image had at Awake, put back when the step is no longer passed.
		/// </summary>
		private Sprite _defaultModeSprite;
		private Image _stepImage;
		/// <summary>
		/// Number of labels added so far, which is also the index of the next label's position.
		/// </summary>
		private int _populatedFriends;
		/// <summary>
		/// Flipped on every ExpandFriendLabels call, so calls alternate between expanding and
		/// collapsing.
		/// </summary>
		private bool isExpandOrCollapse;

		protected void Awake()
		{
			_stepImage = GetComponent<Image>();
			_defaultModeSprite = _stepImage.sprite;
		}

		public void SetAsPlayerPosition(bool enabled)
		{
			_playerMarker.SetActive(enabled);
		}

		public void SetAsPassedPosition(bool enabled)
		{
			_stepImage.sprite = enabled ? _colorModeSprite : _defaultModeSprite;
		}

		public void ExpandFriendLabels()
		{
			isExpandOrCollapse = !isExpandOrCollapse;

			// If there is no animator yet, the flag still flips, so the next call takes the
			// collapse branch.
			if (isExpandOrCollapse) {
				if (_friendLabelAnimator) {
					_friendLabelAnimator.SetBool(ANIMATOR_TRIGGER_HIDE, false);
					_friendLabelAnimator.SetTrigger(ANIMATOR_TRIGGER_SHOW);
					StartCoroutine(DoCollapseFriendLabels());
				}
			} else {
				StopCoroutine("DoCollapseFriendLabels");
				CollapseFriendLabels();
			}
		}

		public System.Collections.IEnumerator DoCollapseFriendLabels()
		{
			yield return new WaitForSeconds(3.0f);
			CollapseFriendLabels();
		}

		public void CollapseFriendLabels()
		{
			if (_friendLabelAnimator) {
				// Clears Show as a bool and fires Hide as a trigger, mirroring the expand branch.
				_friendLabelAnimator.SetBool(ANIMATOR_TRIGGER_SHOW, false);
				_friendLabelAnimator.SetTrigger(ANIMATOR_TRIGGER_HIDE);
			}
		}

		public void GiftPlayer(F88FriendLabelViewController friendLabel)
		{

		}

		public void AddFriendLabel(F88BasePlayer friendData)
		{
			// Friends after the fourth are dropped.
			if (_populatedFriends >= 4)
				return;

			// The expand button appears when the second label is added.
			if(_populatedFriends > 0)
				_expandButtonSpace.gameObject.SetActive(true);

			if (_friendLabels == null) {
				_friendLabels = new F88FriendLabelViewController[ 4 ];
			}

			F88FriendLabelViewController friendLabel = Client.Assets.CreateInstance< F88FriendLabelViewController >( _friendLabelPrefabName );
			friendLabel.gameObject.name = string.Format("Friend{0}", _populatedFriends);
			// The position is set before parenting with worldPositionStays false, which keeps
			// local values. If the new instance starts at the scene root, the list entry ends up
			// as its position relative to the holder.
			friendLabel.transform.position = _labelPositionArray[_populatedFriends];

			friendLabel.transform.localScale = Vector3.one; // it keeps the proper scale when it's a clone object
			friendLabel.transform.SetParent(_friendLabelHolder, false);
			// As first sibling, each newer label is drawn behind the older ones.
			friendLabel.transform.SetAsFirstSibling();

			_friendLabels [_populatedFriends] = friendLabel;

			// The holder gets an Animator only once, set to the configured controller and rebound.
			if (!_friendLabelAnimator) {
				_friendLabelAnimator = _friendLabelHolder.gameObject.AddComponent<Animator>();
				_friendLabelAnimator.runtimeAnimatorController = _friendLabelAC;
				this._friendLabelAnimator.GetComponent<Animator>().Rebind();
			}

			friendLabel.Player = friendData;
			friendLabel.gameObject.SetActive (true);
			friendLabel.PlayerID = friendData.FacebookId;
			friendLabel.SetName(friendData.FirstName);
			friendLabel.SetImage(friendData.ProfileImage);
			// FacebookId must parse as a long, because long.Parse throws on anything else.
			friendLabel.SetGift( !Client.SocialZone.IsPlayerExceludedFromGift( long.Parse( friendData.FacebookId ) ) );

			// Deactivating and reactivating the holder resets its animator with the new label in
			// the hierarchy.
			this._friendLabelAnimator.gameObject.SetActive(false);
			this._friendLabelAnimator.gameObject.SetActive(true);

			_populatedFriends++;
		}

		private void RemoveFriendLabel(F88FriendLabelViewController controller)
		{
			controller.gameObject.SetActive(false);
		}

		private void SetFriendLabelPositionByIndex(ref GameObject In_FriendLabelObj)
		{



		}
	}
}
