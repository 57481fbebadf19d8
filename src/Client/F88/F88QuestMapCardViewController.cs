/*
 * Drives one card on the quest map. It shows a background sprite and an "Episode N" banner.
 * SetCardState switches between the current-lobby look (green banner and you-are-here marker) and
 * the other-lobby look (purple banner and go-to-lobby button). A button click asks the game to
 * open the card's lobby, passing analytics extra data that includes the map's impression id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88QuestMapCardViewController : F88MonoBehaviour
    {
        private const string CARD_EPISODE_TEXT_FROMAT = "Episode {0}";
        public const string QUESTMAP_IMPRESSION_KEY = "questMapImpressionKey";

        [SerializeField]
        private GameObject _bannerGreen;
        [SerializeField]
        private GameObject _bannerPurple;
        [SerializeField]
        private GameObject _youAreHereMarker;
        [SerializeField]
        private Text _bannerText;
        [SerializeField]
        private Button _goToLobbyButton;
        [SerializeField]
        private Image _cardLobbyImage;

        public void SetCardBGImage(Sprite sprite)
        {
            _cardLobbyImage.sprite = sprite;
        }

        public void SetCardEpisodeText(int index)
        {
            _bannerText.text = string.Format(CARD_EPISODE_TEXT_FROMAT, index);
        }

        /// <summary>
        /// Listeners build up: each call adds one more, so a single click runs GoToLobby once for
        /// every call made on this card.
        /// </summary>
        public void SetCardGoToLobbyButtonAction(int lobbyIndex)
        {
            _goToLobbyButton.onClick.AddListener(() => HandleGoToLobbyButtonClick(lobbyIndex));
        }

        public void AddActionToLobbyButton(UnityEngine.Events.UnityAction action)
        {
            _goToLobbyButton.onClick.AddListener(action);
        }

        /// <summary>
        /// True shows the green banner and marker and hides the purple banner and the button; false
        /// does the reverse. A player is never offered travel to the lobby they are already in.
        /// </summary>
        public void SetCardState(bool isCurrentLobby)
        {
            _bannerGreen.SetActive(isCurrentLobby);
            _youAreHereMarker.SetActive(isCurrentLobby);
            _bannerPurple.SetActive(!isCurrentLobby);
            _goToLobbyButton.gameObject.SetActive(!isCurrentLobby);
        }

        private void HandleGoToLobbyButtonClick(int nextLobbyIndex)
        {
            Dictionary<string, object> extraData = new Dictionary<string, object>();

            extraData.Add("popup", true);
            extraData.Add("origin", "map_icon");
            extraData.Add("button", _goToLobbyButton.gameObject.name);
            // The quest map popup creates this impression under the same key when it opens, so the
            // id ties the lobby switch to that map view.
            extraData.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(QUESTMAP_IMPRESSION_KEY));

            Client.GameActionsService.GoToLobby(nextLobbyIndex, 0, extraData);
        }
    }
}
