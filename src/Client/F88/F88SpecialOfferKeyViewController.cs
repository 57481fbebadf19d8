/*
 * Drives one selectable key in a special-offer pick. SetData picks the key's sprite by index and
 * stores a click callback, and OnKeyClicked returns this key to that callback. SetWinAnimation or
 * SetLoseAnimation writes the multiplier label and fires the matching Animator trigger.
 * OnPopupPlayParticleEffect plays an explosion at the key's position, and OnWinAnimationComplete
 * broadcasts the winning-key event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88SpecialOfferKeyViewController : F88MonoBehaviour
	{
		public const string ANIMATOR_TRIGGER_SHOW_WIN = "Show_Win";
		public const string ANIMATOR_TRIGGER_SHOW_LOSE = "Show_Lose";
		/// <summary>
		/// One optional decimal, so 2.5f shows as X2.5 and 3f as X3.
		/// </summary>
		public const string MULTIPLIER_FORMAT = "X{0:0.#}";

		[SerializeField]
		private Text m_WinningMultiplerAmount;

		[SerializeField]
		private Text m_LosingMultiplerAmount;

		[SerializeField]
		private Image m_KeyImage;

		[SerializeField]
		private Sprite[] m_KeySprites;

		private Animator m_Animator;
		private UnityAction<F88SpecialOfferKeyViewController> m_Callback;

		public int KeyID
		{
			get;
			private set;
		}

		protected void Awake()
		{
			// Needs an Animator on the same object, or the win and lose methods throw.
			m_Animator = GetComponent<Animator>();
		}

		public void SetData(int index, UnityAction<F88SpecialOfferKeyViewController> callback)
		{
			m_Callback = callback;
			KeyID = index;
			// The index must fit m_KeySprites: index 2 needs at least three sprites.
			m_KeyImage.sprite = m_KeySprites[KeyID];
		}

		public void OnKeyClicked()
		{
			// Clicks before SetData are ignored.
			if (m_Callback != null)
			{
				m_Callback(this);
			}
		}

		public void OnPopupPlayParticleEffect()
		{
			Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion, transform.position);
		}

		public void SetWinAnimation(float multiplier)
		{
			m_WinningMultiplerAmount.text = string.Format(MULTIPLIER_FORMAT, multiplier);
			m_Animator.SetTrigger(ANIMATOR_TRIGGER_SHOW_WIN);
		}

		public void SetLoseAnimation(float multiplier)
		{
			m_LosingMultiplerAmount.text = string.Format(MULTIPLIER_FORMAT, multiplier);
			m_Animator.SetTrigger(ANIMATOR_TRIGGER_SHOW_LOSE);
		}

		public void OnWinAnimationComplete()
		{
			Client.Broadcast(new F88SpecialOfferWinningKeySelectedEvent());
		}
	}
}
