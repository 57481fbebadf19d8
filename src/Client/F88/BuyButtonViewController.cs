/*
 * Drives the bottom-bar buy button: it picks which texts and overlays are shown from the buy_coins
 * and special_offer store data, redraws them whenever a store update event arrives, and opens the
 * matching stores when clicked. Init registers the update handler and draws once, and Deinit
 * removes that handler. The sale setup always runs before the special-offer setup, so an available
 * special offer hides the default and sale visuals the first step just set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class BuyButtonViewController: F88MonoBehaviour, IBottomBarElement
    {
        [SerializeField]
        private GameObject _buyButtonDefaultText;
        [SerializeField]
        private GameObject _buyButtonSaleOverlay;
        [SerializeField]
        private GameObject _specialOfferButton;
        [SerializeField]
        private GameObject _specialOfferSaleButton;

        [SerializeField]
        private GameObject _topText;
        [SerializeField]
        private GameObject _saleBottomText;
        [SerializeField]
        private GameObject _buyBottomText;

        public void Init()
        {
            Client.Add<F88StoreManager.StoreUpdateEvent>(HandleStoresUpdate, uint.MaxValue);
            setupSaleButton();
            setupSpecialOfferButton();
        }

        public void Deinit()
        {
            Client.Remove<F88StoreManager.StoreUpdateEvent>(HandleStoresUpdate);
        }

        public void ToggleInput(bool toggle) { /* Not Used */ }

        public void HandleBuyButtonClicked()
        {
            // Tags the store opening with where it happened, e.g. "buy_button_slot" while a slot
            // is playing, else "buy_button_lobby".
            string shopType = string.Format("buy_button_{0}", (Client.Slots.IsPlayingSlot ? "slot" : "lobby"));
            
            // Both the coin store and the first-time-buyers store are requested with the same
            // origin and the same two flags.
            Client.StoreManager.OpenStore(StoreTypes.buy_coins, shopType, false, true);
            Client.StoreManager.OpenStore(StoreTypes.first_time_buyers, shopType, false, true);
        }
        
        public void HandleSpecialOfferButtonClicked()
        {
            string shopType = string.Format("buy_button_{0}", (Client.Slots.IsPlayingSlot ? "slot" : "lobby"));
            Client.StoreManager.OpenStore(StoreTypes.special_offer, shopType, false, true);
        }

        private void HandleStoresUpdate(F88StoreManager.StoreUpdateEvent response)
        {
            setupSaleButton();
            setupSpecialOfferButton();
        }

        private void setupSaleButton()
        {
            var buyStoreModel = Client.StoreManager.GetStoreData (StoreTypes.buy_coins);

            // With no buy_coins data yet, the current visuals are left untouched.
            if (buyStoreModel == null)
                return;

            _buyButtonDefaultText.gameObject.SetActive(!buyStoreModel.IsSale);
            _buyButtonSaleOverlay.SetActive(buyStoreModel.IsSale);
        }

        private void setupSpecialOfferButton()
        {
            var buyStoreModel = Client.StoreManager.GetStoreData (StoreTypes.buy_coins);
            var storeModel = Client.StoreManager.GetStoreData (StoreTypes.special_offer);

            // Without special-offer data its button and all three texts are hidden, while the
            // default text or sale overlay chosen by setupSaleButton stays as set.
            if (storeModel == null)
            {
                _specialOfferButton.SetActive(false);
                _topText.SetActive(false);
                _buyBottomText.SetActive(false);
                _saleBottomText.SetActive(false);
                return;
            }

            _buyButtonDefaultText.gameObject.SetActive(false);
            _buyButtonSaleOverlay.SetActive(false);
            _specialOfferButton.SetActive(true);
            _topText.SetActive(true);
            // The sale flag comes from the buy_coins store, not from the offer; missing buy_coins
            // data counts as no sale.
            bool isSale = buyStoreModel != null && buyStoreModel.IsSale;
            _specialOfferSaleButton.SetActive(isSale);
            _saleBottomText.SetActive(isSale);
            _buyBottomText.SetActive(!isSale);
        }
    }
}
