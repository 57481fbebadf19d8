/*
 * Gate view for regular slots. OnInitialize casts the slot data to F88SlotData and listens for the
 * lobby's collectible-done broadcast, and OnDispose removes that listener. The status hook sets
 * button state, greying, the coming-soon marker and the portrait badge from the slot status, and
 * forces ComingSoon when the slot-info service has no metadata for the ID. The mantle hook skips
 * coming-soon slots. When collectibles apply to the slot, the collectible hook builds a counter, a
 * lobby-specific show-off effect and a done effect under the collectible containers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Controllers
{
    public class SlotGateViewController : BaseSlotGateViewController
    {
        #region Serialized Variables

        [SerializeField]
        private GameObject _portraitIndicator;

        [SerializeField]
        private RectTransform _comingSoon;

        [Header("Collectible")]
        [SerializeField]
        private Transform _collectibleContainer;

        [SerializeField]
        private Transform _collectibleEffectContainer;

        /// <summary>
        /// Stays null unless a done-effect asset exists for this slot's collectible; the
        /// collectible-done handler checks for that.
        /// </summary>
        private F88PathMagicController _collectibleDoneEffect;
        #endregion

        #region Public Properties

        private F88SlotData PathSlotData { get; set; }

        #endregion

        #region BaseSlotGateViewController Implementation

        protected override void OnInitialize()
        {
            PathSlotData = (F88SlotData)SlotData;
            // Every regular gate receives this broadcast, so the handler filters by slot ID.
            Client.Add<F88LobbySubManager.SlotCollectibleDone>(OnSlotCollectibleDoneEvent, uint.MaxValue);
        }

        protected override void OnDispose()
        {
            Client.Remove<F88LobbySubManager.SlotCollectibleDone>(OnSlotCollectibleDoneEvent);
        }

        protected override void OnSetupSlotState(bool isComingSoon)
        {
            if(_comingSoon!=null)
                _comingSoon.gameObject.SetActive(isComingSoon);
        }

        protected override void OnSetupSlotMantle(Texture mantle)
        {
            // Reads the status after OnSetupSlotStateByStatus, which may have set ComingSoon; such
            // slots are left without the given texture.
            if (PathSlotData.Status == SlotStatus.ComingSoon)
            {
                return;
            }

            Mantle.texture = mantle;
            Mantle.enabled = true;
        }

        protected override void OnSetupSlotCollectibles()
        {
            // Runs after the status hook, so this SetActive sets the container's final visibility
            // and overrides the Open-only setting made there.
            bool enable = Client.LobbyManager.CollectiblesAvailable() && PathSlotData.SlotOnTrack();
            _collectibleContainer.gameObject.SetActive(enable);

            if (!enable)
            {
                return;
            }

            var slotCollectibleData = Client.CollectibleManager.GetCollectibleData(PathSlotData.ID);
            // The asset key is built from the collectible's ID; for example, CollectibleID 5 gives
            // "CollectibleHolder_5".
            var collectibleHolder = Client.Assets.CreateInstance<F88CollectibleCounterViewController>("CollectibleHolder_" + slotCollectibleData.CollectibleID);
            collectibleHolder.SetupValues(Client.CollectibleManager.GetCollectibleCurrentAmount(PathSlotData.ID), Client.CollectibleManager.GetCollectibleTotalAmount(PathSlotData.ID), PathSlotData.Status);
            collectibleHolder.transform.SetParent(_collectibleContainer, false);

            if (Client.LobbyManager.GetLobbyID() == 1)
            {
                SetupCollectibleAnimators();
            }

            SetupCollectibleDoneEffect(slotCollectibleData);
        }

        protected override void OnSetupSlotStateByStatus()
        {
            var slotMetaData = RENNOTIA.Foundation.Slot.SlotGameInfoService.Instance.GetSlotData(PathSlotData.ID);

            // A slot without metadata becomes ComingSoon. This also guarantees that slotMetaData
            // is non-null in the Locked and Open cases, which read UsePortraitOrientation.
            if (slotMetaData == null)
            {
                PathSlotData.Status = SlotStatus.ComingSoon;
            }

            // Only the Open case turns this on, so locked, coming-soon and hidden slots get their
            // collectible container hidden here.
            bool slotCollectibleEnabled = false;
            switch (PathSlotData.Status)
            {
                case SlotStatus.Locked:
                    EnterSlotButton.DisableButton(PathSlotData.MinRank);
                    SetupSlotState(false);
                    _portraitIndicator.SetActive(slotMetaData.UsePortraitOrientation);

                    break;
                case SlotStatus.Open:
                    EnterSlotButton.EnableButton();
                    SetupSlotState(false);
                    slotCollectibleEnabled = true;

                    _portraitIndicator.SetActive(slotMetaData.UsePortraitOrientation);
                    break;
                case SlotStatus.ComingSoon:
                    EnterSlotButton.DisableButton(PathSlotData.MinRank);
                    EnterSlotButton.EnableDisableButtonLock(false);
                    SetupSlotState(true);

                    _portraitIndicator.SetActive(false);
                    break;
                case SlotStatus.Hidden:
                    EnterSlotButton.DisableButton(PathSlotData.MinRank);
                    EnterSlotButton.EnableDisableButtonLock(false);
                    SetupSlotState(true);
                    // Hidden slots share the coming-soon look and then also hide the mantle
                    // object.
                    Mantle.gameObject.SetActive(false);

                    _portraitIndicator.SetActive(false);
                    break;
            }

            SetupCollectablesStatus(slotCollectibleEnabled);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// When true, greys the mantle and gates, shows the coming-soon marker and hides the enter
        /// button. When false, restores white, hides the marker and shows the button. An unset
        /// marker is skipped.
        /// </summary>
        private void SetupSlotState(bool in_IsComingSoon)
        {
            Mantle.color = in_IsComingSoon ? Color.gray : Color.white;

            foreach (var gate in Gate)
            {
                gate.color = in_IsComingSoon ? Color.gray : Color.white;
            }
            if (_comingSoon != null)
                _comingSoon.gameObject.SetActive(in_IsComingSoon);
            EnterSlotButton.gameObject.SetActive(!in_IsComingSoon);
        }

        private void SetupCollectablesStatus(bool enable)
        {
            if (_collectibleContainer != null)
            {
                _collectibleContainer.gameObject.SetActive(enable);
            }
        }

        private void SetupCollectibleDoneEffect(F88CollectibleManager.CManagerCollectibleGameData slotCollectibleData)
        {
            // Same key pattern as the holder; for example, CollectibleID 5 gives
            // "CollectibleDoneEffect_5".
            string collectibleDoneEffectKey = "CollectibleDoneEffect_" + slotCollectibleData.CollectibleID;

            // Check if effect animation exists.
            if (!Client.Assets.Manifest.HasClientAsset(collectibleDoneEffectKey))
            {
                // Without the asset, _collectibleDoneEffect stays null and the done event is
                // ignored.
                return;
            }

            _collectibleDoneEffect = Client.Assets.CreateInstance<F88PathMagicController>(collectibleDoneEffectKey);
            _collectibleDoneEffect.transform.SetParent(_collectibleEffectContainer, false);
        }

        private void SetupCollectibleAnimators()
        {
            // Skipped when the player holds none of this slot's collectible or the show-off asset
            // is absent.
            if (Client.CollectibleManager.GetCollectibleData(PathSlotData.ID).CurrentAmount <= 0 ||
                !Client.Assets.Manifest.HasClientAsset("CollectibleShowOffEffect"))
            {
                return;
            }

            Animator collectibleShowOffAnimation = Client.Assets.CreateInstance<Animator>("CollectibleShowOffEffect");
            var collectibleEffect = Client.CollectibleManager.CreateCollectible(PathSlotData.ID, _collectibleEffectContainer.GetComponent<RectTransform>(), true, true);
            // The created collectible keeps a reference to the show-off animator, which is
            // parented under the same effect container.
            collectibleEffect.SlotEffectAnimator = collectibleShowOffAnimation;
            collectibleShowOffAnimation.transform.SetParent(_collectibleEffectContainer, false);
        }

        private void OnSlotCollectibleDoneEvent(F88LobbySubManager.SlotCollectibleDone data)
        {
            // Ignores broadcasts for other slots, since every gate is subscribed.
            if (PathSlotData.ID != data.ID)
                return;

            if (_collectibleDoneEffect == null)
                return;

            _collectibleDoneEffect.PerformAnimation();
        }
        #endregion
    }
}
