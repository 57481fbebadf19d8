/*
 * Fills a tournament-winners in-app message. The payload is parsed into winner data, the prize is
 * shown, each winner's profile image is requested into the slot at the same index, and the local
 * player's rank slot is marked. GetAdditionalData adds the rank, winner IDs and tournament and
 * bracket IDs only when OnSetupView parsed the payload successfully. Profile images arrive
 * asynchronously and are written into their slots by index.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.F88.IAM;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Tournaments
{
    public class TournamentsWinnersMessageLayout : MessageLayout
    {
        /// <summary>
        /// One view slot per place; Rank is shown only on the local player's slot.
        /// </summary>
        [Serializable]
        public class TournamentWinnerView
        {
            public Image Image;
            public GameObject Rank;
        }

        const string KEY_PLAYER_RANK = "rank";
        const string KEY_TOUR_ID = "tour_id";
        const string KEY_BRACKET_ID = "bracket_id";
        const string KEY_PREFIX_PLAYER_RANK = "rank_{0}";

        const string ERROR_FACEBOOK_PROFILE_IMAGE = "Could not set player Facebook image at index";
        const string ERROR_PAYLOAD_DATA_NULL = "Tournament Winner IAM popup's Payload data from server is null";
        const string ERROR_WINNER_LIST_NULL_OR_EMPTY = "Tournament IAM popup's Winner list is null or empty";
        const string ERROR_WINNER_FACEBOOK_ICON = "Winenr Facebook Icon failed to download";

        [SerializeField] private TournamentWinnerView[] _winners;
        [SerializeField] private Countable _prize;

        private TournamentsIAMWinnerMessage _messageData;

        protected override void OnSetupView()
        {
            // A null payload is logged as a handled exception and setup stops, leaving
            // _messageData null.
            if (_message.Content.Payload == null)
            {
                var nullDataException = new Exception(ERROR_PAYLOAD_DATA_NULL);
                Client.CrittercismService.LogHandledException(nullDataException);
                return;
            }

            var messageParser = new TournamentsIAMMessageParser();
            _messageData = messageParser.ParseWinnerMessage(_message.Content.Payload);

            // If parsing yields nothing, a breadcrumb is left and the prize and winner slots are
            // not touched.
            if (_messageData == null)
            {
                Client.CrittercismService.LeaveBreadcrumb(ERROR_WINNER_LIST_NULL_OR_EMPTY);
                return;
            }

            _prize.UpdateNumber(_messageData.Prize.NoCents());
            SetupWinners();
        }

        protected override Dictionary<string, object> GetAdditionalData()
        {
            var data = new Dictionary<string, object>();

            data.Add("redshift_event_id", SGAnalyticsEventIds.TournamentsPopupInteraction);
            data.Add("redshift_coin_source_event_id", SGAnalyticsEventIds.CoinSourceTournaments);

            if (_messageData != null)
            {
                data.Add(KEY_PLAYER_RANK, _messageData.Rank);

                if (_messageData.WinnerDataList != null)
                {
                    // Keys are 1-based, so WinnerDataList[0] becomes "rank_1"; null entries are
                    // skipped and leave gaps in the numbering.
                    for (var i = 0; i < _messageData.WinnerDataList.Length; i++)
                    {
                        if (_messageData.WinnerDataList[i] == null)
                        {
                            continue;
                        }
                        data.Add(KEY_PREFIX_PLAYER_RANK.Formato((i + 1)), _messageData.WinnerDataList[i].PlayerID);
                    }
                }

                // The tournament ID is stored under three keys and the bracket ID under two.
                data.Add("feature_specific", _messageData.TournamentID);

                data.Add(KEY_TOUR_ID, _messageData.TournamentID);

                data.Add(KEY_BRACKET_ID, _messageData.BracketID);


                data.Add("parameter", _messageData.TournamentID);
                data.Add("parameter2", _messageData.BracketID);
            }

            return data;
        }

        private void SetupWinners()
        {
            if (_winners == null || _messageData.WinnerDataList == null)
            {
                return;
            }

            // Every slot's rank marker is hidden first. Slots past the end of the winner list, or
            // whose UserID is null, keep whatever image they already had.
            for (var i = 0; i < _winners.Length; i++)
            {
                if (_winners[i] == null)
                {
                    continue;
                }
                _winners[i].Rank.SetActive(false);
                if (i >= _messageData.WinnerDataList.Length || _messageData.WinnerDataList[i].UserID == null)
                {
                    continue;
                }
                // The index is copied so each callback captures its own value rather than the
                // shared loop variable.
                var index = i;
                // Requests a 50x50 image; the callback may arrive after this loop has finished.
                F88Client.Instance.Facebook.GetProfileImage(_messageData.WinnerDataList[i].UserID,
                    (Texture2D texture) => OnPlayerImageReady(texture, index), OnPlayerImageLoadError, 50, 50);
            }

            // Rank is 1-based: rank 3 with five slots marks _winners[2]. A rank of 0, or one
            // larger than the slot count, marks no slot.
            if (_messageData.Rank > 0 && _winners.Length > _messageData.Rank - 1)
            {
                _winners[_messageData.Rank - 1].Rank.SetActive(true);
            }
        }

        private void OnPlayerImageReady(Texture2D image, int index)
        {
            // The sprite covers the whole texture and uses a centred pivot.
            var sprite = Sprite.Create(image, new Rect(0f, 0f, image.width, image.height), new Vector2(.5f, .5f));
            // A missing slot or Image reference raises NullReferenceException here, which is
            // reported as a handled exception.
            try
            {
                _winners[index].Image.sprite = sprite;
            }
            catch (NullReferenceException)
            {
                F88Client.Instance.Crittercism.CallLogHandledException(new Exception(ERROR_FACEBOOK_PROFILE_IMAGE));
            }
        }

        private void OnPlayerImageLoadError(string message)
        {
        }
    }
}
