/*
 * Shows the completion popup for a slot's collectible set and pays out its coin reward. On entry
 * it needs the game ID, amount and milestone ID in PopupExtraData. It then broadcasts a milestone
 * claim and two analytics events, and maps the game's collectible ID to an inspector row that
 * picks the animator state and enter sound. Finally it shows the amount as credits. The ID-to-row
 * dictionary is built in Start, so the entry logic relies on Start having run first, and the coin
 * explosion plays from the popup's effect hook.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88CollectibleDonePopupController : F88BasePopupController
    {
        #region Constants
        private const string ANIMATOR_COLLECTIBLE_TRIGGER_FORMAT = "Collectible_{0}";
        private const string ANIMATOR_COLLECTIBLE_INTEGER = "Collectible";

        private const string POPUP_DATA_GAME_ID = "GameID";
        private const string POPUP_DATA_AMOUNT = "Amount";
        private const string POPUP_DATA_MILESTONE = "MilestoneID";

        #endregion

        #region Variables

        /// <summary>
        /// Inspector row tying a collectible ID to its animation and enter sound; AnimationIndex is
        /// hidden because Start overwrites it with the row's array position.
        /// </summary>
        [Serializable]
        public class CollectibleMapping
        {
            [HideInInspector]
            public int AnimationIndex;
            public int CollectibleID;
            public F88SoundManager.SoundType EnterSound;
        }

        #endregion

        #region Inspector Variables

        [SerializeField]
        private Countable _creditsReward;

        [SerializeField]
        private Transform _coinEffectPosition;

        [SerializeField]
        private CollectibleMapping[] m_Mapping;

        #endregion

        private Dictionary<int, CollectibleMapping> m_MappingDictionary;

        protected void Start()
        {
            m_MappingDictionary = new Dictionary<int, CollectibleMapping>();

            // Each row's position becomes the animator integer, so reordering m_Mapping changes
            // which animation plays; a repeated CollectibleID makes Dictionary.Add throw, which
            // stops the loop.
            for (int I = 0; I < m_Mapping.Length; ++I)
            {
                m_Mapping[I].AnimationIndex = I;
                m_MappingDictionary.Add(m_Mapping[I].CollectibleID, m_Mapping[I]);
            }
        }

        protected override void OnPopupEnterStart()
        {
            if ( !PopupDataExist(POPUP_DATA_GAME_ID, POPUP_DATA_AMOUNT, POPUP_DATA_MILESTONE) )
            {
                Close();
                return;
            }

            // The claim and both analytics events go out before the mapping check, so they are
            // sent even when the collectible has no row and the popup closes.
            ClaimPopup();
            BroadcastAnalyticsEvent("SlotCollectiblesCompleted");
            BroadcastAnalyticsEvent("CoinSourceSlotCollectibles");

            // The unboxing casts need the stored game ID to be exactly a boxed int and the amount
            // a boxed long, otherwise they throw InvalidCastException.
            int CollectibleID = Client.CollectibleManager.GetCollectibleID((int)PopupExtraData[POPUP_DATA_GAME_ID]);

            if ( !m_MappingDictionary.ContainsKey(CollectibleID) )
            {
                Close();
                return;
            }

            var Collectible = m_MappingDictionary[CollectibleID];
            // The integer, not a trigger, selects the animation, using the row's position from
            // Start.
            PopupAnimator.SetInteger(ANIMATOR_COLLECTIBLE_INTEGER, Collectible.AnimationIndex);            
            AudioController.Play(Collectible.EnterSound.ToString());
            // The amount is in hundredths; for example 250000 becomes 2500 credits.
            _creditsReward.UpdateNumber((decimal)((long)PopupExtraData[POPUP_DATA_AMOUNT]) / 100, -1f);
        }

        protected override void OnPopupPlayEffect()
        {
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, _coinEffectPosition.position);
        }

        /// <summary>
        /// Empty override: this popup plays nothing at exit.
        /// </summary>
        protected override void OnPlayExitSound()
        {
        }

        #region Helper Functions
        private void ClaimPopup()
        {
            object MilestoneID = PopupExtraData[POPUP_DATA_MILESTONE];
            var MilestoneClaimRequest = new F88MilestoneClaimRequest() { MilestoneID = (int)MilestoneID };
            Client.Broadcast(MilestoneClaimRequest);
        }

        /// <summary>
        /// Sends one analytics event tagged with slot name, coins awarded, game ID and lobby ID,
        /// all looked up from the same GameID entry.
        /// </summary>
        private void BroadcastAnalyticsEvent(string eventName)
        {
            int GameID = (int)PopupExtraData[POPUP_DATA_GAME_ID];
            int LobbyID = Client.LobbyManager.GetGameLobbyID(GameID);

            var SlotGameInfo = RENNOTIA.Foundation.Slot.SlotGameInfoService.Instance.GetSlotData(GameID);

            //Send analytics event
            var Event = new F88AnalyticsEvent(eventName);
            Event.SetProperty("slot_name", SlotGameInfo.Name.StandardizeText());
            Event.SetProperty("coins_awarded", ((long)PopupExtraData[POPUP_DATA_AMOUNT]).NoCents());
            Event.SetProperty("slot_type", PopupExtraData[POPUP_DATA_GAME_ID]);
            Event.SetProperty("lobby_type", LobbyID);
            Client.Broadcast(Event);
        }

        #endregion
    }
}
