/*
 * Runs a store popup that shows store items in fixed slots and handles purchases and an optional
 * countdown. Setup loads prefab items, or takes items already in the scene, into StoreItems and
 * keeps the popup animator paused until loading ends. On entering, the popup reads store data from
 * the payload, reports an impression, fills the items and sets animator flags, labels and timer
 * callbacks. Purchase events set _purchaseRequestFired, and a timer expiry that arrives while it
 * is set is held in _storeTimerKillSignalFired until input is released, then closes the popup with
 * "timeout". On exit, the popup removes its listeners and timer callbacks and resets the label
 * animator bools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Shared.Analytics;
using RENNOTIA.Client.F88.Analytics;

namespace RENNOTIA.Client.F88
{
  public class F88BaseStoreController : F88ThemedPopup
  {
    /// <summary>
    /// Fallback asset name used when loading the configured prefabs fails; OnCreateStoreItemsError
    /// also compares against it so the fallback is tried at most once.
    /// </summary>
    private const string STORE_ITEM_DEFAULT_ASSET = "defaultStoreItem";
    private const string STORE_ITEM_ERROR_MESSAGE = "[BaseStoreController] Failed creating store items, creating default items instead\n{0}";
    private const string DEFAULT_STORE_ITEM_ERROR_MESSAGE = "[BaseStoreController] Failed to create default store items\n{0}";

    private const string ANIMATOR_TRIGGER_HOTSWAP = "Hotswap";
    private const string ANIMATOR_TRIGGER_PURCHASE_SUCCESS = "PurchaseSuccess";
    private const string ANIMATOR_BOOL_IS_SALE = "IsSale";
    private const string ANIMATOR_BOOL_SHOW_TIMER = "ShowTimer";
    /// <summary>
    /// These animator bools are set by SetupUIProperty: true when the matching label text is
    /// non-empty, false otherwise.
    /// </summary>
    private const string ANIMATOR_BOOL_STORE_LEVEL_DATA = "store_level";
    private const string ANIMATOR_BOOL_STORE_HEADER_DATA = "store_header";
    private const string ANIMATOR_BOOL_STORE_SUBTITLE_DATA = "store_subtitle";
    private const string ANIMATOR_BOOL_STORE_FOOTER_DATA = "store_footer";
    private const string ANIMATOR_BOOL_TIMER_PREFIX_DATA = "timer_prefix";
    /// <summary>
    /// SaleMultiplierType gets 1 for a "multiplier" sale and 0 for a "percentage" sale; any other
    /// value leaves the integer as it was.
    /// </summary>
    private const string ANIMATOR_INT_SALE_MULTIPLIER_TYPE = "SaleMultiplierType";
    private const int ANIMATOR_VALUE_SALE_TYPE_PERCENT = 0;
    private const int ANIMATOR_VALUE_SALE_TYPE_MULTIPLY = 1;

    /// <summary>
    /// One item slot, either an item already placed in the scene (ItemReference, used when
    /// InstantiateItem is false) or a Prefab loaded by name and parented under Parent.
    /// </summary>
    [Serializable]
    public class StoreItemPosition
    {
      [Header("In Place Item")]
      public F88BaseStoreItem ItemReference;

      [Header("Instantiated Item")]
      public Transform Parent;
      public F88BaseStoreItem Prefab;
      public bool InstantiateItem = true;

      /// <summary>
      /// Set by CreateStoreItems to the slot's position in m_StoreItemsPositions, and used as the
      /// item's index in StoreItems.
      /// </summary>
      public int ItemIndex { get; set; }
    }

    /// <summary>
    /// When false, NewStoreData replaces StoreData before the items are filled; when true, items
    /// are filled from StoreData first and the swap happens after, with a Hotswap trigger.
    /// </summary>
    [Header("Config")]
    [SerializeField] protected bool _supportHotswap = false;

    [Header("Store Items")]
    [SerializeField] protected List<StoreItemPosition> m_StoreItemsPositions = null;
    [SerializeField] protected Transform _effectPosition = null;

    [Header("Data Fields")]
    [SerializeField] protected List<Text> _storeLevelTextLabel = null;
    [SerializeField] protected List<Text> _storeHeaderTextLabel = null;
    [SerializeField] protected List<Text> _storeSubtitleTextLabel = null;
    [SerializeField] protected List<Text> _storeFooterTextLabel = null;

    [SerializeField] protected string _timerColor = null;
    [SerializeField] protected List<Text> _storeTimerTextLabel = null;
    [SerializeField] protected List<Text> _storeTimerPrefixTextLabel = null;
    [SerializeField] protected F88UpdateTimeTextController _timerTextAniamation = null;

    [Header("Purchase Effect")]
    [SerializeField] protected F88ScreenEffects.EffectType _purchaseEffect = F88ScreenEffects.EffectType.Coin_Explosion;


    /// <summary>
    /// Uses the same z of 8 that OnPurchaseComplete applies to _effectPosition.
    /// </summary>
    private readonly Vector3 DEFAULT_COINS_EFFECT_POSITION = new Vector3(0f, 0f, 8f);

    /// <summary>
    /// Last time shown, so UpdateTimerUI skips ticks that would not change the text.
    /// </summary>
    private TimeSpan _currentTime;
    /// <summary>
    /// True from an item click until billing is cancelled or fails, or the purchase success
    /// animation completes.
    /// </summary>
    private bool _purchaseRequestFired;
    /// <summary>
    /// Records a timer expiry that arrived during a purchase, so the close can run later.
    /// </summary>
    private bool _storeTimerKillSignalFired;
    
    // Properties
    public F88BaseStoreItem[] StoreItems { get; protected set; }
    public IF88StoreModel CurrentStoreData { get; protected set; }
    public StoreTypes CurrentStoreType { get; protected set; }
    public int CurrentStoreID { get; protected set; }
    public string CurrentStoreStructure { get; protected set; }
    public string CurrentStoreSkin { get; protected set; }
    public string TimerToken { get; protected set; }
    protected List<Pair<string, object>> StoreAnalyticProperties;

    /* Popup Controller API */
    public override void Setup(Dictionary<string, object> popupData)
    {
      base.Setup(popupData);

      // Store items are created on controller initialization which cased the store animation to be performed even while it's closed
      // Therefore animation will be off until all store items are ready
      PopupAnimator.speed = 0;
      // CreateStoreItems sets the speed back to 1 when loading completes, right away if every slot
      // uses an in-place item.
      CreateStoreItems();
    }

    protected override void OnPopupEnterStart()
    {
      base.OnPopupEnterStart();
      AddListeners();

      // The "as" cast gives null for a missing model or a wrong type, which the check below
      // handles.
      CurrentStoreData = PopupExtraData["StoreData"] as IF88StoreModel;
      if (!_supportHotswap && PopupExtraData.ContainsKey("ShouldUpgrade"))
      {
        CurrentStoreData = PopupExtraData["NewStoreData"] as IF88StoreModel;
      }

      // Without store data, nothing below can run, so the error is logged as handled and the popup
      // closes.
      if (CurrentStoreData == null)
      {
        Exception e = new Exception("Store data is missing from popup payload!");
        Client.Crittercism.CallLogHandledException(e);
        Close();
        return;
      }

      // The properties must be built before ReportImpressionEvent and PopulateStoreItems, because
      // both read them.
      StoreAnalyticProperties = GetExtraAnalyticsProperties();
      StoreAnalyticProperties.Add(new Pair<string, object>("impression_id", AnalyticsService.CreateImpression("store_impression")));
      StoreAnalyticProperties.Add(new Pair<string, object>("trigger", PopupExtraData["origin"] as string));
      StoreAnalyticProperties.Add(new Pair<string, object>("total_multiplier", DEFAULT_MULTYPLIER_VALUE));

      ReportImpressionEvent();
      PopulateStoreItems(StoreAnalyticProperties);
      SetupLayoutAnimatorFlags();
      SetupLayoutUIProperties();

      // Items have already been filled from the old data, so each one keeps its old content until
      // HotswapItem refills it through UpdateItemData from the new CurrentStoreData.
      if (_supportHotswap && PopupExtraData.ContainsKey("ShouldUpgrade"))
      {
        CurrentStoreData = PopupExtraData["NewStoreData"] as IF88StoreModel;
        PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_HOTSWAP);
      }
    }

    protected override void OnPopupExitEnd()
    {
      Client.Broadcast(new F88QuickLoaderEvent(false));
      Client.Broadcast(new ToggleReloginEvent(true));
      RemoveListeners();
      ResetAnimatorParams();
      
      // Removes both callbacks that SetupLayoutUIProperties registered under the same token.
      if (!TimerToken.IsNothing())
      {
        Client.TimerManager.UnregisterTimer(TimerToken, UpdateTimerUI);
        Client.TimerManager.UnregisterTimer(TimerToken, onTimerKillSignal);
      }

      Client.Store.ResetImpression();
    }

    protected override void OnSetupTheme()
    {
      ThemeMapping theme = PopupExtraData[POPUP_DATA_THEME_DATA] as ThemeMapping;
      // Null slots, whose load has not finished or has failed, are skipped.
      foreach (F88BaseStoreItem storeItem in StoreItems)
      {
        if (storeItem == null)
        {
          continue;
        }

        storeItem.SetupTheme(theme);
      }
    }

    /* Popup Controller API End */

    public void SetupStore(StoreTypes type, int storeID, string structure, string skin, string timerToken)
    {
      // The popup registers itself and then records the store identity; TimerToken must be set
      // before OnPopupEnterStart runs, or no timer callbacks are registered.
      Client.Broadcast(new F88AddPopupControllerEvent(this, gameObject.name));

      this.CurrentStoreType = type;
      this.CurrentStoreID = storeID;
      this.CurrentStoreStructure = structure;
      this.CurrentStoreSkin = skin;
      this.TimerToken = timerToken;
    }

    /// <summary>
    /// Marks a purchase as in flight; an override that skips base leaves _purchaseRequestFired
    /// false, so a timer expiry then closes the popup at once.
    /// </summary>
    protected virtual void OnStoreItemClicked(F88BaseStoreItem item)
    {
      Client.Broadcast(new ToggleReloginEvent(false));
      DisableInput();
    }

    protected void OnPurchaseEvent(ISGPurchaseEvent eventData)
    {
      switch (eventData.Type)
      {
        // Success does not call EnableInput; the lock is released in
        // OnPurchaseSuccessAnimationComplete, which nothing in this class calls directly.
        case SGPurchaseEventType.PurchaseSuccess:
          F88ErrorPopup.Close();
          OnPurchaseComplete();
          if (eventData.OnCompleteCallback != null)
          {
            eventData.OnCompleteCallback();
          }
          Client.Broadcast(new F88QuickLoaderEvent(false));
          break;
        // Input stays locked while a later success or verification result is awaited.
        case SGPurchaseEventType.BillingSuccess:
          break;
        case SGPurchaseEventType.BillingCancelled:
          EnableInput();
          break;
        case SGPurchaseEventType.BillingFailed:
        case SGPurchaseEventType.VerificationFailed:
          // Failure shows the error popup first, then EnableInput runs any close that was held
          // back.
          OnPurchaseFailed();
          EnableInput();
          break;
      }
    }

    protected virtual void OnPurchaseComplete()
    {
      // Only x and y of _effectPosition are used; z is forced to 8.
      Vector3 effectPosition = _effectPosition != null ? new Vector3(_effectPosition.position.x, _effectPosition.position.y, 8f) : DEFAULT_COINS_EFFECT_POSITION;
      Client.ScreenEffects.PlayEffect(_purchaseEffect, effectPosition);

      if (PopupAnimator == null)
      {
        return;
      }

      PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_PURCHASE_SUCCESS);
    }

    protected virtual void OnPurchaseFailed()
    {
      Client.Broadcast(new ToggleReloginEvent(true));
      F88ErrorPopup.Show(F88Errors.PurchaseFailedMessage());
    }

    public void OnCloseButtonClicked()
    {
      CloseStorePopup("dismiss");
    }

    public void HotswapItem(int itemIndex)
    {
      // An index out of range, or an empty slot, is ignored rather than throwing.
      if (itemIndex < 0 || itemIndex >= StoreItems.Length)
      {
        return;
      }

      F88BaseStoreItem storeItem = StoreItems[itemIndex];
      if (storeItem == null)
      {
        return;
      }

      storeItem.StartHotswapAnimation(UpdateItemData);
    }

    /// <summary>
    /// Looks up the item's PurchaseIndex in the current store data, which after a hotswap is the
    /// new data; an index beyond the new Items length throws.
    /// </summary>
    protected void UpdateItemData(F88BaseStoreItem item)
    {
      var itemIndex = item.PurchaseIndex;
      item.SetupItem(
        CurrentStoreData.Items[itemIndex],
        CurrentStoreData,
        itemIndex,
        StoreAnalyticProperties,
        OnStoreItemClicked,
        CloseStorePopup
      );
    }

    /// <summary>
    /// Fills min(StoreItems.Length, Items.Length) slots; for example, with 4 slots and 3 data
    /// items, slots 0 to 2 are set up and slot 3's Parent is hidden.
    /// </summary>
    private void PopulateStoreItems(List<Pair<string, object>> analyticsProperties)
    {
      for (int i = 0; i < StoreItems.Length && i < CurrentStoreData.Items.Length; ++i)
      {
        if (StoreItems[i] == null)
        {
          continue;
        }

        StoreItems[i].SetupItem(
          CurrentStoreData.Items[i],
          CurrentStoreData,
          i,
          analyticsProperties,
          OnStoreItemClicked,
          CloseStorePopup
        );
      }

      // Parent must be set on every slot beyond the data count, including in-place slots, or this
      // throws.
      for (int i = CurrentStoreData.Items.Length; i < m_StoreItemsPositions.Count; ++i)
      {
        m_StoreItemsPositions[i].Parent.gameObject.SetActive(false);
      }
    }

    private void CloseStorePopup(string buttonName)
    {
      SendClosePopupAnalyticEvant(buttonName);
      Hide();
    }

    private void SendClosePopupAnalyticEvant(string buttonLabel)
    {
      // The dismiss event gets a fresh list, so it carries the extra properties plus "button",
      // without impression_id, trigger or total_multiplier.
      StoreAnalyticProperties = GetExtraAnalyticsProperties();

      // Only a store with exactly one item attaches that item to the event.
      F88StoreItemModel storeItem = CurrentStoreData.Items.Length == 1 ? CurrentStoreData.Items[0] : null;
      StoreAnalyticProperties.Add(new Pair<string, object>("button", buttonLabel));

      Client.Store.SendPurchaseFunnelEvent("stores", "clicked", CurrentStoreData, storeItem, SGAnalyticsEventIds.StoreDismiss,
        StoreAnalyticProperties.ToArray());
    }

    private void CreateStoreItems(string overrideItemAsset = null)
    {
      // The array has one entry per slot; asynchronous load callbacks and in-place items fill it
      // by ItemIndex.
      StoreItems = new F88BaseStoreItem[m_StoreItemsPositions.Count];

      SGAssetServiceLoadRequest loadRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
      int createRequestCount = 0;
      for (int i = 0; i < m_StoreItemsPositions.Count; ++i)
      {
        StoreItemPosition pos = m_StoreItemsPositions[i];
        pos.ItemIndex = i;
        if (pos.InstantiateItem)
        {
          // On the fallback retry, every instantiated slot loads the same override asset in place
          // of its own prefab.
          string assetName = !overrideItemAsset.IsNothing() ? overrideItemAsset : pos.Prefab.name;
          loadRequest.Add(new SGAssetServiceLoadRequest.Item(assetName, true, 1, true,
            (go, j) =>
            {
              // pos is declared inside the loop, so each callback configures its own slot.
              ConfigStoreItem(go.GetComponent<F88BaseStoreItem>(), pos);
            })
          );
          ++createRequestCount;
        }
        else
        {
          StoreItems[pos.ItemIndex] = pos.ItemReference;
        }
      }

      // With no loads queued, completion runs right away and the animator resumes in the same
      // call.
      if (createRequestCount > 0)
      {
        loadRequest.OnComplete.AddListener(OnItemCreationComplete);
        loadRequest.OnException.AddListener((e) =>
          {
            OnCreateStoreItemsError(e, overrideItemAsset);
          }
        );
        Client.Broadcast(loadRequest);
      }
      else
      {
        OnItemCreationComplete();
      }
    }

    private void OnItemCreationComplete()
    {
      PopupAnimator.speed = 1;
    }

    private void ConfigStoreItem(F88BaseStoreItem storeItem, StoreItemPosition pos)
    {
      if (storeItem == null)
      {
        return;
      }

      // worldPositionStays false keeps the layout local; a zero anchored position and unit scale
      // place the item at its slot's anchor.
      storeItem.transform.SetParent(pos.Parent, false);
      storeItem.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
      storeItem.transform.localScale = Vector3.one;
      StoreItems[pos.ItemIndex] = storeItem;
    }

    private void OnCreateStoreItemsError(Exception e, string assetName)
    {
      // A failure with a non-default asset, including the first pass where no override is given,
      // retries with the default; a failure with the default is logged with no further retry.
      if (assetName != STORE_ITEM_DEFAULT_ASSET)
      {
        Client.Crittercism.CallLeaveBreadcrumb(STORE_ITEM_ERROR_MESSAGE.Formato(e.Message), eActionSourceType.Service);
        CreateStoreItems(STORE_ITEM_DEFAULT_ASSET);
      }
      else
      {
        Client.Crittercism.CallLogHandledException(new Exception(DEFAULT_STORE_ITEM_ERROR_MESSAGE.Formato(e.Message)));
      }
    }

    private void SetupLayoutAnimatorFlags()
    {
      switch (CurrentStoreData.SaleMultiplierType)
      {
        case "multiplier":
          PopupAnimator.SetInteger(ANIMATOR_INT_SALE_MULTIPLIER_TYPE, ANIMATOR_VALUE_SALE_TYPE_MULTIPLY);
          break;
        case "percentage":
          PopupAnimator.SetInteger(ANIMATOR_INT_SALE_MULTIPLIER_TYPE, ANIMATOR_VALUE_SALE_TYPE_PERCENT);
          break;
      }

      PopupAnimator.SetBool(ANIMATOR_BOOL_IS_SALE, CurrentStoreData.IsSale);
      PopupAnimator.SetBool(ANIMATOR_BOOL_SHOW_TIMER, CurrentStoreData.IsTimerOn);
    }
    private void SetupLayoutUIProperties()
    {
      SetupUIProperty(_storeLevelTextLabel, ANIMATOR_BOOL_STORE_LEVEL_DATA, Client.F88Player.StoreLevel.ToString());

      string headerText = CurrentStoreData.Header != null ? CurrentStoreData.Header.ToUpper() : string.Empty;
      SetupUIProperty(_storeHeaderTextLabel, ANIMATOR_BOOL_STORE_HEADER_DATA, headerText);

      string timerPrefixText = CurrentStoreData.TimerText ?? string.Empty;
      SetupUIProperty(_storeTimerPrefixTextLabel, ANIMATOR_BOOL_TIMER_PREFIX_DATA, timerPrefixText);

      string footerText = CurrentStoreData.FooterText ?? string.Empty;
      SetupUIProperty(_storeFooterTextLabel, ANIMATOR_BOOL_STORE_FOOTER_DATA, footerText);

      string subtitleText = CurrentStoreData.SubtitleText ?? string.Empty;
      SetupUIProperty(_storeSubtitleTextLabel, ANIMATOR_BOOL_STORE_SUBTITLE_DATA, subtitleText);

      if (!TimerToken.IsNothing())
      {
        if (_timerTextAniamation != null)
        {
          // For example, 125 seconds left becomes a TimeSpan of 2 minutes 5 seconds for the first
          // text.
          long currentSecondLeft = Client.TimerManager.GetTimerSecondsLeft(TimerToken);
          TimeSpan timerTime = System.TimeSpan.FromSeconds(currentSecondLeft);
          _timerTextAniamation.InitializeText(timerTime);
        }

        Client.TimerManager.RegisterTimer(TimerToken, UpdateTimerUI);
        Client.TimerManager.RegisterTimer(TimerToken, onTimerKillSignal);
      }
    }


    /// <summary>
    /// A null list changes nothing; the animator bool is set once per non-null label, so if every
    /// label is null the bool is never written.
    /// </summary>
    private void SetupUIProperty(List<Text> components, string animatorParam, string value)
    {
      if (components == null)
      {
        return;
      }

      foreach (var component in components)
      {
        if (component == null)
        {
          continue;
        }

        component.text = value.IsNothing() ? string.Empty : value;
        PopupAnimator.SetBool(animatorParam, !value.IsNothing());
      }
    }

    private void UpdateTimerUI(string token, TimeSpan time)
    {
      if (time.IsTimeEqual(_currentTime))
      {
        return;
      }

      // An empty parameter name is passed because the timer labels have no matching animator bool.
      SetupUIProperty(_storeTimerTextLabel, string.Empty, Client.TimerManager.GetFormattedTime(eTimeFormatType.HoursMinutesSecondsPadded, time));
      if (_timerTextAniamation != null)
      {
        _timerTextAniamation.UpdateTimerText(time);
      }
      _currentTime = time;
    }

    private void onTimerKillSignal(string token)
    {
      // While a purchase is in flight, the close is deferred; EnableInput or
      // OnPurchaseSuccessAnimationComplete later replays it with an empty token.
      if (_purchaseRequestFired)
      {
        _purchaseRequestFired = false;
        _storeTimerKillSignalFired = true;
        return;
      }

      CloseStorePopup("timeout");
    }

    private void DisableInput()
    {
      _purchaseRequestFired = true;
      Client.Broadcast(new F88QuickLoaderEvent(true));
    }

    private void EnableInput()
    {
      _purchaseRequestFired = false;
      // Runs a timeout that was deferred during the purchase, which closes the popup.
      if (_storeTimerKillSignalFired)
      {
        _storeTimerKillSignalFired = false;
        onTimerKillSignal(String.Empty);
      }
      Client.Broadcast(new F88QuickLoaderEvent(false));
    }

    /// <summary>
    /// Clears the four label bools so that the next opening starts from false until
    /// SetupLayoutUIProperties sets them again.
    /// </summary>
    private void ResetAnimatorParams()
    {
      PopupAnimator.SetBool(ANIMATOR_BOOL_STORE_LEVEL_DATA, false);
      PopupAnimator.SetBool(ANIMATOR_BOOL_STORE_HEADER_DATA, false);
      PopupAnimator.SetBool(ANIMATOR_BOOL_STORE_SUBTITLE_DATA, false);
      PopupAnimator.SetBool(ANIMATOR_BOOL_STORE_FOOTER_DATA, false);
    }

    private void AddListeners()
    {
      ((ISGBroadcaster)Client).Add<ISGPurchaseEvent>(OnPurchaseEvent, UInt32.MaxValue);
      // Also removes the purchase listener when the popup is destroyed, not only when it exits.
      RemoveListenersOnDestroy += RemoveListeners;
    }

    private void RemoveListeners()
    {
      ((ISGBroadcaster)Client).Remove<ISGPurchaseEvent>(OnPurchaseEvent);
    }

    private void OnPurchaseSuccessAnimationComplete()
    {
      _purchaseRequestFired = false;
      // Same release as EnableInput, without hiding the quick loader.
      if (_storeTimerKillSignalFired)
      {
        _storeTimerKillSignalFired = false;
        onTimerKillSignal(String.Empty);
      }
    }

    /// <summary>
    /// This sends the impression with the properties already held in StoreAnalyticProperties.
    /// </summary>
    private void ReportImpressionEvent()
    {
      // Sends the impression with the item only when the store has a single item, as the dismiss
      // event does.
      F88StoreItemModel storeItem = CurrentStoreData.Items.Length == 1 ? CurrentStoreData.Items[0] : null;

      Client.Store.SendPurchaseFunnelEvent("stores", "impression", CurrentStoreData, storeItem, SGAnalyticsEventIds.StoreImpression,
        StoreAnalyticProperties.ToArray());
    }

    /// <summary>
    /// Returns a new list on each call, because callers add entries to the result.
    /// </summary>
    protected virtual List<Pair<string, object>> GetExtraAnalyticsProperties()
    {
      return new List<Pair<string, object>>();
    }
  }
}
