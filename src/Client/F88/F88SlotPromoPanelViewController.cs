/*
 * Fills a promo panel with one sprite and one caption and keeps no other state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88SlotPromoPanelViewController : F88MonoBehaviour
    {
        [SerializeField]
        private Image _promoImage;

        [SerializeField]
        private Text _promoText;

        public void SetupPanel(string text, Sprite image)
        {
            _promoImage.sprite = image;
            _promoText.text = text;
        }
    }
}
