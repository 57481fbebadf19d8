/*
 * Plays a tap sound through AudioController when a pointer goes down on this object. It only plays
 * when a Selectable is on the same object, the configured sound is not NONE, and that Selectable
 * is both active and interactable.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class ButtonSound : F88MonoBehaviour, IPointerDownHandler
    {
        private Selectable m_Button;
        [UnityEngine.SerializeField]
        private F88SoundManager.SoundType m_Sound = F88SoundManager.SoundType.ButtonTap_Default;

        public void Start()
        {
            // Looked up once here. If the object has no Selectable, OnPointerDown returns early
            // and never plays a sound.
            m_Button = gameObject.GetComponent<Selectable>();
        }

		public void PlaySound()
        {
            
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (m_Button == null)
            {
                return;
            }

            if (m_Sound == F88SoundManager.SoundType.NONE)
            {
                return;
            }

            if (m_Button.gameObject.activeSelf == true && m_Button.interactable == true)
            {
                // The clip is requested by the enum member's name, so the audio setup needs an
                // entry with that exact name.
                AudioController.Play(m_Sound.ToString());
            }
        }
    }
}
