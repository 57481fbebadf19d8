/*
 * Shows the quest map popup. Setup takes the lobby list from the quest map manager's response data
 * and asks the client to create one card per lobby. SetUpQuestMapCardObject then gives each card
 * its sprite, episode number, current-lobby state, and button actions that travel and then close
 * the popup. On enter start the popup reports a MapImpression event and creates the impression the
 * cards read later; on enter end it scrolls sideways toward the current lobby's card.
 * _openLobbiesList is shared by card creation and the scroll calculation, and its indexes line up
 * with _lobbyMapSprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RENNOTIA.Client.F88
{
    public class F88QuestMapPopupViewController : F88BasePopupController
    {
        [SerializeField]
        private RectTransform _cardHolder;
        [SerializeField]
        private ScrollRect _scroller;
        [SerializeField]
        private F88QuestMapCardViewController _questMapCardPrefab;
        [SerializeField]
        private List<Sprite> _lobbyMapSprites;

        /// <summary>
        /// Lobby list whose order decides each card's sprite and data and the scroll target.
        /// </summary>
        private List<F88BaseLobbyData> _openLobbiesList;

        private const float MOVE_X_DURATION = .75f;

        public override void Setup(Dictionary<string, object> popupData)
        {
            base.Setup(popupData);

            _openLobbiesList = new List<F88BaseLobbyData>();

            GetQuestMapLobbyResponseData();
        }

        protected override void OnPopupEnterStart()
        {
            ReportAnalyticsMapImpressionEvent();
        }

        protected override void OnPopupEnterEnd()
        {
            base.OnPopupEnterEnd();

            int lobbyEnd = _openLobbiesList.Count - 1;
            // Turns the current lobby ID into a zero-based position by subtracting 1.
            int lobbyCurrentIndex = this.Client.LobbyManager.GetLobbyID() - 1;

            // Snaps near-edge cards to the edges: position 1 scrolls to the start and the
            // second-to-last scrolls to the end. With 5 lobbies and lobby ID 4, position 3 equals
            // Count-2 and becomes 4, giving 4/4 = 1; lobby ID 3 gives 2/4 = 0.5. With 3 lobbies,
            // position 1 matches both tests and the first branch wins, giving 0.
            if (lobbyCurrentIndex == 1)
                lobbyCurrentIndex = 0;
            else if (lobbyCurrentIndex == _openLobbiesList.Count - 2)
                lobbyCurrentIndex = _openLobbiesList.Count - 1;

            // Fraction of the scroll width; with one lobby lobbyEnd is 0, so the position is 0, and
            // the clamp covers any out-of-range result.
            float normalizedPos = lobbyEnd > 0 ? Mathf.Clamp(( (float)lobbyCurrentIndex / (float)lobbyEnd ), 0, 1) : 0f;

            // DOTween animates the ScrollRect's horizontal normalized position to the target over
            // MOVE_X_DURATION seconds.
            _scroller.DOHorizontalNormalizedPos(normalizedPos, MOVE_X_DURATION);
        }

        /// <summary>
        /// Gets the quest map lobby response data.
        /// </summary>
        private void GetQuestMapLobbyResponseData()
        {
            _openLobbiesList = Client.QuestMapManager.LobbyResponseData.MainLobbyChaptersData.ChapterData.LobbiesListData;

            // Requests _openLobbiesList.Count instances of the prefab by name. The success
            // callback's second argument is used below as the index into both _openLobbiesList and
            // _lobbyMapSprites, and failures go to OnQuestMapCardLoadingFailed.
            Client.CreateAsset(_questMapCardPrefab.name, _openLobbiesList.Count, SetUpQuestMapCardObject, OnQuestMapCardLoadingFailed);
        }

        /// <summary>
        /// Sets up quest map card object.
        /// </summary>
        /// <param name="questMapObj">Quest map object.</param>
        /// <param name="instanceCount">Instance count.</param>
        private void SetUpQuestMapCardObject(GameObject questMapObj, int instanceCount)
        {
            // Passing false for worldPositionStays keeps the prefab's local layout under the card
            // holder.
            questMapObj.GetComponent<RectTransform>().SetParent(_cardHolder, false);

            F88QuestMapCardViewController questMapCardViewController = questMapObj.GetComponent<F88QuestMapCardViewController>();

            // A lobby with no matching sprite gets no card: with 6 lobbies and 5 sprites, the
            // sixth object is destroyed and only 5 cards remain.
            if (_lobbyMapSprites.Count <= instanceCount)
            {
                Destroy(questMapObj);
                return;
            }

            int lobbyID = _openLobbiesList[instanceCount].ID;
            questMapCardViewController.SetCardBGImage(_lobbyMapSprites[instanceCount]);
            questMapCardViewController.SetCardEpisodeText(lobbyID);
            // The card is marked current by comparing the lobby's ID with the client's current
            // lobby ID, not by its list position.
            questMapCardViewController.SetCardState(lobbyID == this.Client.LobbyManager.GetLobbyID());
            questMapCardViewController.SetCardGoToLobbyButtonAction(lobbyID);
            // Close is added after the travel listener, so a click requests the lobby first and
            // then closes the popup.
            questMapCardViewController.AddActionToLobbyButton(Close);
        }

        /// <summary>
        /// Raises the quest map card loading failed event.
        /// </summary>
        /// <param name="e">E</param>
        private void OnQuestMapCardLoadingFailed(System.Exception e)
        {
            // Logs the original exception, then builds a second exception with a formatted message
            // for the debug log. Nothing is rethrown, so the popup stays open without the failed
            // card.
            F88Client.Instance.Crittercism.CallLogHandledException(e);
            string message = F88Extensions.Formato("QuestMapPopupView Controller, OnQuestMapCardLoadingFailed, errorCode = {0}, message: {1}", 22, e.Message);

            System.Exception exception = new System.Exception(message);
            F88LoggingUtil.DebugLog("F88QuestMapPopupViewController", "OnQuestMapCardLoadingFailed", F88Extensions.Formato("Error_creating_card_{0}", 22), exception);
        }

        private void ReportAnalyticsMapImpressionEvent()
        {
            F88AnalyticsEvent popupMapImpressionEvent = new F88AnalyticsEvent("MapImpression");
            popupMapImpressionEvent.SetProperty("origin", "map_icon");
            // lobby_type carries the current lobby ID.
            popupMapImpressionEvent.SetProperty("lobby_type", (object)this.Client.LobbyManager.GetLobbyID());
            // The cards' go-to-lobby buttons read this impression when they leave the map for a lobby.
            RENNOTIA.Client.F88.Analytics.AnalyticsService.CreateImpression(F88QuestMapCardViewController.QUESTMAP_IMPRESSION_KEY);
            this.Client.Broadcast(popupMapImpressionEvent);
        }
    }
}
