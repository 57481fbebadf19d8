/*
 * Fills one store offer view from an item model and a store model by writing formatted strings
 * into lists of UI Text components and setting Animator parameters that switch layout pieces on or
 * off. SetupItem must run first: it stores the models, index, analytics list and callbacks that
 * every later call reads, then sets the layout flags and then the label texts. SetupTheme
 * separately assigns sprites by key. A click calls the item callback, appends analytics entries,
 * then sends and broadcasts a purchase request. StartHotswapAnimation fires a trigger and keeps a
 * callback that runs only when OnHotswapAnimationSwitch is later invoked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88BaseStoreItem : F88MonoBehaviour
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, so each click appends three more entries to
        /// that same list; it is null until SetupItem runs, and Add on null throws.
        /// </summary>
        protected List<Pair<string, object>> AnalyticsProperties = null;
        /// <summary>
        /// Index given to SetupItem; it is also written to the Animator as ItemIndex.
        /// </summary>
        protected int _purchaseIndex;

        public const string FORMAT_COST = "USD {0}";
        public const string FORMAT_CREDITS = "{0:n0}";
        public const string FORMAT_PERCENT_BONUS = "+{0}%";
        public const string FORMAT_SALE_MULTIPLIER = "X{0}";
        /// <summary>
        /// {0} takes a hex RGB string without '#', as ColorUtility.ToHtmlStringRGB returns, so
        /// white and cost 4.99 give "&lt;color=#FFFFFF&gt;4.99 USD&lt;/color&gt;".
        /// </summary>
        public const string FORMAT_TEXT_COLOR = "<color=#{0}>{1} USD</color>";


        private const string ANIMATOR_TRIGGER_HOTSWAP = "Hotswap";

        private const string ANIMATOR_BOOL_IS_SALE = "IsSale";
        private const string ANIMATOR_BOOL_BEST_VALUE = "BestValue";
        private const string ANIMATOR_BOOL_MOST_POPULAR = "MostPopular";

        /// <summary>
        /// Each of these bool names pairs with one label list below; SetupUIProperty sets the bool
        /// from whether that label's text is IsNothing.
        /// </summary>
        private const string ANIMATOR_BOOL_ITEM_COST = "item_cost";

        private const string ANIMATOR_BOOL_ITEM_X_COST = "item_x_cost";

        private const string ANIMATOR_BOOL_ITEM_CREDITS = "item_credits";
        private const string ANIMATOR_BOOL_ITEM_X_CREDITS = "item_x_credits";

        private const string ANIMATOR_BOOL_ITEM_BASE_CREDITS = "item_base_credits";

        private const string ANIMATOR_BOOL_ITEM_SALE_BONUS = "item_sale_bonus";

        private const string ANIMATOR_BOOL_ITEM_PERCENT_BONUS = "item_percent_bonus";

        private const string ANIMATOR_BOOL_ITEM_TOTAL_BONUS = "item_total_bonus";

        private const string ANIMATOR_BOOL_ITEM_MESSAGE = "item_message";

        private const string ANIMATOR_BOOL_ITEM_COINS = "item_coins";
        private const string ANIMATOR_BOOL_ITEM_WAS_COINS = "item_was_coins";

        private const string ANIMATOR_BOOL_ITEM_BUTTON = "item_button";


        private const string ANIMATOR_INT_ITEM_INDEX = "ItemIndex";
        /// <summary>
        /// Receives 1 for "multiplier" and 0 for "percentage"; any other type string leaves it
        /// unchanged.
        /// </summary>
        private const string ANIMATOR_INT_SALE_MULTIPLIER_TYPE = "SaleMultiplierType";

        private const int ANIMATOR_VALUE_SALE_TYPE_PERCENT = 0;
        private const int ANIMATOR_VALUE_SALE_TYPE_MULTIPLY = 1;

        private const string MISSING_SPRITE_ERROR_MESSAGE = "[BaseStoreItem] Sprite was not found in asset map\n{0}";
        private const string MULTIPLY_TYPE_ERROR_MESSAGE = "Unreconized SaleMultiplierType, sale multyplier type = {0}";

        [SerializeField]
        protected Animator _animator;
        [SerializeField]
        protected List<F88ThemedPopup.ThemeComponentPair> m_ThemedComponents;

        [SerializeField]
        protected List<Text> _costLabel;
        [SerializeField]
        protected List<Text> _xCostLabel;

        [SerializeField]
        protected List<Text> _creditsLabel;
        [SerializeField]
        protected List<Text> _xCreditsLabel;

        [SerializeField]
        protected List<Text> _baseCreditsLabel;

        [SerializeField]
        protected List<Text> _saleBonusLabel;

        [SerializeField]
        protected List<Text> _percentBonusLabel;

        [SerializeField]
        protected List<Text> _totalBonusLabel;

        [SerializeField]
        protected List<Text> _messageLabel;
        /// <summary>
        /// Only the RGB channels reach the message markup; alpha is dropped by ToHtmlStringRGB.
        /// </summary>
        [SerializeField]
        protected Color _messagePriceColor = Color.white;

        [SerializeField]
        protected List<Text> _coinsLabel;
        [SerializeField]
        protected List<Text> _wasCoinsLabel;

        [SerializeField]
        protected List<Text> _buttonLabel;

        protected F88StoreItemModel ItemModel
        {
            get;
            set;
        }

        protected IF88StoreModel StoreModel
        {
            get;
            set;
        }

        protected IF88StoreModel CurrentStoreData
        {
            get;
            set;
        }

        protected string ShopKey
        {
            get;
            set;
        }

        protected string ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// The click and hotswap callbacks are null-checked before use; the close callback is not.
        /// </summary>
        private UnityAction<F88BaseStoreItem> m_ItemClickedCallback;
        private UnityAction<string> m_ClosePopupCallback;
        private UnityAction<F88BaseStoreItem> m_HotswapCallback;

        public F88StoreItemModel ItemData { get { return ItemModel; } }
        public int PurchaseIndex { get { return _purchaseIndex; } }

        #region Setup methods

        /// <summary>
        /// Fields are assigned before the two setup helpers because both read CurrentStoreData and
        /// ItemData, and flags are set before labels. item must be non-null since ShopKey is read
        /// from it directly.
        /// </summary>
        public void SetupItem(F88StoreItemModel item, IF88StoreModel storeModel, int itemIndex, List<Pair<string, object>> extraAnalyticsProperties, UnityAction<F88BaseStoreItem> onItemClicked, UnityAction<string> OnCloseButtonClicked)
        {
            ItemModel = item;
            CurrentStoreData = storeModel;
            ShopKey = item.ShopKey;
            ProductId = item.ProductId;
            _purchaseIndex = itemIndex;
            AnalyticsProperties = extraAnalyticsProperties;
            m_ItemClickedCallback = onItemClicked;
            m_ClosePopupCallback = OnCloseButtonClicked;

            SetupLayoutAnimatorFlags();
            SetupLayoutUIProperties();
        }

        /// <summary>
        /// For each themed pair the whole map is scanned without stopping, so with duplicate keys
        /// the last match wins. With no match a handled exception is logged and that pair's images
        /// are left as they were, neither enabled nor given a sprite.
        /// </summary>
        public void SetupTheme(ThemeMapping assetMap)
        {
            foreach (F88ThemedPopup.ThemeComponentPair componentPair in m_ThemedComponents)
            {
                Sprite sprite = null;
                foreach (ThemeMapping.Pair assetPair in assetMap.Map)
                {
                    if (assetPair.Key == componentPair.Key)
                    {
                        sprite = assetPair.Sprite;
                    }
                }

                if (sprite == null)
                {
                    Client.Crittercism.CallLogHandledException(new Exception(MISSING_SPRITE_ERROR_MESSAGE.Formato(componentPair.Key)));
                    continue;
                }

                foreach (Image imageComponent in componentPair.Images)
                {
                    imageComponent.enabled = true;
                    imageComponent.sprite = sprite;
                }
            }
        }

        /// <summary>
        /// A new call replaces any earlier callback before the trigger is set.
        /// </summary>
        public void StartHotswapAnimation(UnityAction<F88BaseStoreItem> updateCallback)
        {
            m_HotswapCallback = updateCallback;
            _animator.SetTrigger(ANIMATOR_TRIGGER_HOTSWAP);
        }

        /// <summary>
        /// The sale type switch has no default, so an unrecognized string keeps whatever
        /// SaleMultiplierType value the Animator already held.
        /// </summary>
        private void SetupLayoutAnimatorFlags()
        {
            switch (CurrentStoreData.SaleMultiplierType)
            {
                case "multiplier":
                    _animator.SetInteger(ANIMATOR_INT_SALE_MULTIPLIER_TYPE, ANIMATOR_VALUE_SALE_TYPE_MULTIPLY);
                    break;
                case "percentage":
                    _animator.SetInteger(ANIMATOR_INT_SALE_MULTIPLIER_TYPE, ANIMATOR_VALUE_SALE_TYPE_PERCENT);
                    break;
            }

            _animator.SetBool(ANIMATOR_BOOL_IS_SALE, CurrentStoreData.IsSale);
            _animator.SetBool(ANIMATOR_BOOL_BEST_VALUE, ItemData.BestValue);
            _animator.SetBool(ANIMATOR_BOOL_MOST_POPULAR, ItemData.MostPopuplar);

            _animator.SetInteger(ANIMATOR_INT_ITEM_INDEX, _purchaseIndex);
        }

        /// <summary>
        /// An empty string turns the matching Animator bool off; the other branches turn it on.
        /// Coins fall back to the plain formatted credits when CoinsText is null. Was-coins and
        /// struck credits appear only when StruckCredits &gt; 0. The button label and its bool are
        /// left untouched when CtaText is IsNothing.
        /// </summary>
        private void SetupLayoutUIProperties()
        {
            SetupUIProperty(_costLabel, ANIMATOR_BOOL_ITEM_COST, FormatCost(ItemData.Cost));

            SetupUIProperty(_xCostLabel, ANIMATOR_BOOL_ITEM_X_COST, FormatCost(ItemData.StruckCost));

            SetupUIProperty(_creditsLabel, ANIMATOR_BOOL_ITEM_CREDITS, FormatCredits(ItemData.Credits));
            SetupUIProperty(_baseCreditsLabel, ANIMATOR_BOOL_ITEM_BASE_CREDITS, FormatCredits(ItemData.BaseCredits));

            SetupUIProperty(_saleBonusLabel, ANIMATOR_BOOL_ITEM_SALE_BONUS, FormatSaleBonus(ItemData.SaleBonus));

            SetupUIProperty(_percentBonusLabel, ANIMATOR_BOOL_ITEM_PERCENT_BONUS, FormatPercentBonus(ItemData.PercentBonus));

            SetupUIProperty(_totalBonusLabel, ANIMATOR_BOOL_ITEM_TOTAL_BONUS, FormatCredits(ItemData.TotalBonus));

            // MessageText is itself a format string whose {0} receives the colored price markup.
            string message = CurrentStoreData.MessageText != null ? CurrentStoreData.MessageText.Formato(FORMAT_TEXT_COLOR.Formato(ColorUtility.ToHtmlStringRGB(_messagePriceColor), ItemData.Cost)) : string.Empty;
            SetupUIProperty(_messageLabel, ANIMATOR_BOOL_ITEM_MESSAGE, message);

            string coinsString = CurrentStoreData.CoinsText != null ? CurrentStoreData.CoinsText.Formato(RENNOTIA.Foundation.PhantomUtil.GetFormattedCreditsString(ItemData.Credits.NoCents())) : RENNOTIA.Foundation.PhantomUtil.GetFormattedCreditsString(ItemData.Credits.NoCents());
            SetupUIProperty(_coinsLabel, ANIMATOR_BOOL_ITEM_COINS, coinsString);

            string wasCoinsString = CurrentStoreData.WasCoinsText != null && ItemData.StruckCredits > 0 ? CurrentStoreData.WasCoinsText.Formato(RENNOTIA.Foundation.PhantomUtil.GetFormattedCreditsString(ItemData.StruckCredits.NoCents())) : string.Empty;
            SetupUIProperty(_wasCoinsLabel, ANIMATOR_BOOL_ITEM_WAS_COINS, wasCoinsString);

            string xCreditsString = _xCreditsLabel.Count > 0 && ItemData.StruckCredits > 0 ? RENNOTIA.Foundation.PhantomUtil.GetFormattedCreditsString(ItemData.StruckCredits.NoCents()) : string.Empty;
            SetupUIProperty(_xCreditsLabel, ANIMATOR_BOOL_ITEM_X_CREDITS, xCreditsString);

            if (!CurrentStoreData.CtaText.IsNothing())
            {
                SetupUIProperty(_buttonLabel, ANIMATOR_BOOL_ITEM_BUTTON, CurrentStoreData.CtaText.Formato(ItemData.Cost));
            }
        }

        /// <summary>
        /// A null list and null entries are skipped. The bool is set inside the loop, so an empty
        /// list, or one holding only null entries, leaves that Animator bool unchanged.
        /// </summary>
        private void SetupUIProperty(List<Text> components, string animatorParam, string value)
        {
            if (components == null)
            {
                return;
            }

            foreach (Text component in components)
            {
                if (component == null)
                {
                    continue;
                }
                component.text = value;
                _animator.SetBool(animatorParam, !value.IsNothing());
            }
        }

        #endregion

        #region Format methods

        private string FormatCost(float value)
        {
            // The float uses its default string form, e.g. 4.99 gives "USD 4.99".
            return FORMAT_COST.Formato(value);
        }

        /// <summary>
        /// "n0" adds group separators and no decimals, e.g. 1500000 gives "1,500,000" in a culture
        /// that groups with commas.
        /// </summary>
        private string FormatCredits(long value)
        {
            return FORMAT_CREDITS.Formato(value.NoCents());
        }

        private string FormatPercentBonus(int value)
        {
            return FORMAT_PERCENT_BONUS.Formato(value);
        }

        /// <summary>
        /// For "percentage" the value is a total percent, and the shown bonus is the part above
        /// 100: 150 becomes RoundToInt(50) and then "+50%". For "multiplier" 2 gives "X2". Any
        /// other type uses the raw value's ToString.
        /// </summary>
        private string FormatSaleBonus(float value)
        {
            switch (CurrentStoreData.SaleMultiplierType)
            {
                case "multiplier":
                    return FORMAT_SALE_MULTIPLIER.Formato(value);

                case "percentage":
                    return FormatPercentBonus(Mathf.RoundToInt(value - 100));

                default:
                    return value.ToString();
            }
        }

        #endregion

        #region Button callbacks

        /// <summary>
        /// A fresh Guid is made on each click, so repeated clicks get distinct purchase_intent_id
        /// values. A null label records "buy". The item callback runs before the analytics entries
        /// are added and before the request is built, sent as a funnel event and broadcast.
        /// </summary>
        public void OnStoreItemClicked(Text buttonLabel = null)
        {
            if (m_ItemClickedCallback != null)
            {
                m_ItemClickedCallback(this);
            }

            AnalyticsProperties.Add(new Pair<string, object>("button", buttonLabel == null ? "buy" : buttonLabel.text));
            AnalyticsProperties.Add(new Pair<string, object>("purchase_intent_id", System.Guid.NewGuid().ToString()));
            AnalyticsProperties.Add(new Pair<string, object>("total_multiplier", GetItemMultiplyer(ItemData, CurrentStoreData)));

            F88PurchaseRequest purchaseRequest = new F88PurchaseRequest(ItemModel, CurrentStoreData, AnalyticsProperties);
            Client.Store.SendPurchaseFunnelEvent("stores", "clicked", purchaseRequest, RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.StoreItemClicked);
            Client.Broadcast(purchaseRequest);
        }
        
        /// <summary>
        /// A null label reports "dismiss"; the callback comes from SetupItem and is invoked
        /// unguarded.
        /// </summary>
        public void OnCloseButtonClicked(Text buttonLabel = null)
        {
            m_ClosePopupCallback(buttonLabel == null ? "dismiss" : buttonLabel.text);
        }

        /// <summary>
        /// Hands this item to the callback stored by the last StartHotswapAnimation; it does
        /// nothing if none was stored.
        /// </summary>
        public void OnHotswapAnimationSwitch()
        {
            if (m_HotswapCallback != null)
            {
                m_HotswapCallback(this);
            }
        }

        /// <summary>
        /// Returns two decimals via "F" in the current culture. Outside a sale it gives "1.00". A
        /// "multiplier" bonus of 2 gives "2.00". A "percentage" bonus of 150 gives 150/100 and so
        /// "1.50", a total factor unlike FormatSaleBonus's "+50%". An unknown type logs a handled
        /// exception and returns "-1.00".
        /// </summary>
        private string GetItemMultiplyer(F88StoreItemModel itemData, IF88StoreModel store)
        {
            float bonusMultipler = -1f;
            if (!store.IsSale)
            {
                bonusMultipler = 1;
            }
            else if (store.SaleMultiplierType == "multiplier")
            {
                bonusMultipler = itemData.SaleBonus;
            }
            else if (store.SaleMultiplierType == "percentage")
            {
                bonusMultipler = itemData.SaleBonus / 100f;
            }
            else
            {
                Client.Crittercism.CallLogHandledException(new Exception(MULTIPLY_TYPE_ERROR_MESSAGE.Formato(store.SaleMultiplierType)));
            }
            return bonusMultipler.ToString("F");
        } 

        #endregion
    }
}
