/*
 * Flips a middle UI slot between content objects indexed by ContentType. SwitchContent records the
 * target and fires the flip animation, and an animation event then activates only the matching
 * object and ends the switch. Requests for the current content, or made while a flip is running,
 * are dropped.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88UIMiddleSlotViewController : F88MonoBehaviour
	{
		public enum ContentType
		{
			HourlyBonus,
			SpecialOffer,
			MsgOfTheDay
		}

		private const string ANIMATION_START_FLIP_TRIGGER = "Flip";

		[SerializeField]
		private GameObject[]	_contents;

		private Animator	_animator;
		private bool _isSwitching;
		private ContentType _currentContent;

		protected void Awake()
		{
			_animator = GetComponent<Animator>();
		}

		public void Test(int contentIndex)
		{
			SwitchContent((ContentType)contentIndex);
		}

		public void SwitchContent(ContentType type)
		{
			// The enum value is used as an array index, so _contents must have an entry for every
			// requested type.
			if (_contents.Length <= (int) type)
			{
				throw new System.Exception("Content ref is missing from inspector!");
			}

			// _currentContent starts as HourlyBonus, so asking for HourlyBonus before any switch
			// does nothing.
			if (_currentContent == type ||
				_isSwitching)
			{
				return;
			}

			_isSwitching = true;
			_currentContent = type;

			_animator.SetTrigger(ANIMATION_START_FLIP_TRIGGER);
		}

		/// <summary>
		/// Must be fired by the flip animation; until it runs, _isSwitching stays true and further
		/// switches are ignored.
		/// </summary>
		public void SwitchContentAnimationEvent()
		{
			for (int i = 0; i < _contents.Length; ++i)
			{
				_contents[i].SetActive((int)_currentContent == i);
			}

			_isSwitching = false;
		}
	}
}
