/*
 * Keeps a pool of player row widgets under one holder in step with an array of tournament player
 * entries. Setup records the latest array, then either trims surplus rows and fills them at once,
 * or asks the asset service to create more rows and fills them all when that request completes.
 * OnPlayerObjectCreated parents each new row and appends it to _players, so row order follows
 * creation order. UpdateData binds entry i to row i, hides rows without an entry, and fetches
 * profile pictures asynchronously, dropping any that arrive after the row has moved on to another
 * user.
 */
namespace RENNOTIA.Client.F88.Tournaments {
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    public class TournamentsLeaderboardVC : F88MonoBehaviour {
        /// <summary>
        /// Rows at indices below this count are hidden rather than destroyed, and a first creation
        /// request is raised to at least this many rows.
        /// </summary>
        private const int DEFAULT_NUM_VISIBLE_PLAYERS = 3;
        private const string WARNING_CREATING_PLAYERS_OBJECTS = "PlayerList is null. Cannot create prefabs.";
        private const string ERROR_LOADING_FACEBOOK_ICON = "Player Facebook Icon failed to load.";

        [SerializeField]
        private RectTransform _playersHolder;

        private List<TournamentsWidgetPlayerVC> _players;
        /// <summary>
        /// Latest array passed to Setup; the completion callback of a creation request reads this
        /// field, so rows get the newest data even if Setup ran again while assets loaded.
        /// </summary>
        private TournamentPlayerData[] _currentPlayerData;
        private bool _typeLeaderboard;

        #region public_methods

        /// <summary>
        /// A null list returns before anything is stored, so the previous rows and data stay as
        /// they were. Example: 5 rows and 2 entries give -3, so RemoveExtraPlayers(3) runs and
        /// UpdateData fills rows 0 and 1.
        /// </summary>
        public void Setup(TournamentPlayerData[] playerList, string prefabAssetName, bool typeLeaderboard) {
            if (playerList == null)
                return;

            _typeLeaderboard = typeLeaderboard;
            _currentPlayerData = playerList;

            if (_players == null)
                _players = new List<TournamentsWidgetPlayerVC>();

            var numPlayersToCreate = playerList.Length - _players.Count;

            if (numPlayersToCreate <= 0) {
                RemoveExtraPlayers(numPlayersToCreate * -1);
                UpdateData(playerList);
                return;
            }

            // Rows are filled only once the asset request completes; until then the existing rows
            // keep their old data.
            CreatePlayers(prefabAssetName, numPlayersToCreate);
        }

        #endregion

        #region private_methods

        private void CreatePlayers(string playerPrefabName, int numPlayers = DEFAULT_NUM_VISIBLE_PLAYERS) {
            // Falls back to TournamentPlayer_default when the manifest lacks the themed prefab.
            var playerObjectName = Client.Assets.Manifest.HasClientAsset(playerPrefabName) ? playerPrefabName : F88Extensions.Formato("TournamentPlayer_{0}", "default");
            // Example: no rows and a one-entry list request 3 rows, and UpdateData later hides
            // rows 1 and 2; 2 rows and a five-entry list request exactly 3.
            var numPlayersToCreate = (numPlayers + _players.Count) < DEFAULT_NUM_VISIBLE_PLAYERS ? DEFAULT_NUM_VISIBLE_PLAYERS : numPlayers;
            var serviceRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();

            serviceRequest.Add(new SGAssetServiceLoadRequest.Item(playerObjectName, true, numPlayersToCreate, false, (GameObject go, int i) => {
                OnPlayerObjectCreated(go);
            }));

            serviceRequest.OnComplete.AddListener(() => {
                UpdateData(_currentPlayerData);
            });

            Client.Broadcast(serviceRequest);
        }

        private void OnPlayerObjectCreated(GameObject playerGameObject) {
            var rect = playerGameObject.GetComponent<RectTransform>();
            // Assigning parent keeps the world scale, so the local scale is reset to one
            // afterwards.
            rect.parent = _playersHolder;
            rect.localScale = Vector3.one;
            _players.Add(playerGameObject.GetComponent<TournamentsWidgetPlayerVC>());
        }

        private void UpdateData(TournamentPlayerData[] playerList) {
            if (playerList == null)
                return;

            for (var i = 0; i < _players.Count; i++) {
                if (i >= playerList.Length || playerList[i] == null) {
                    _players[i].TogglePlayerActive(false);
                    continue;
                }

                _players[i].TogglePlayerActive(true);
                // Read before Setup, so it holds the user the row showed before this pass; a match
                // below skips reloading the same picture.
                var currentplayerFacebookId = _players[i].PlayerFacebookID ?? string.Empty;
                var isPlayerMe = playerList[i].PlayerID == F88Client.Instance.F88Player.ID;

                _players[i].Setup(playerList[i].Rank, playerList[i].Score, isPlayerMe, playerList[i].UserID, _typeLeaderboard);

                if (playerList[i].UserID != null) {

                    if (playerList[i].UserID == currentplayerFacebookId) {
                        continue;
                    }

                    // Copied into locals so the callback checks the row and user this iteration
                    // asked for; if the row was removed or now shows a different user, the image
                    // is dropped.
                    var index = i;
                    var userId = playerList[i].UserID;
                    Client.Facebook.GetProfileImage(userId, (texture) => {
                        if (index < _players.Count && _players[index].PlayerFacebookID == userId)
                            OnPlayerImageReady(texture, index);
                    }, OnPlayerImageLoadError, 50, 50);
                }
                else{
                    // Rows without a user id have their picture cleared instead of keeping one
                    // from an earlier player.
                    _players[i].SetProfileImage(null);
                }
            }
        }

        private void OnPlayerImageReady(Texture2D image, int index) {
            // The sprite covers the whole texture with its pivot at the centre.
            Sprite playerSprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f));
            _players[index].SetProfileImage(playerSprite);
        }

        private void OnPlayerImageLoadError(string message) {
            F88LoggingUtil.DebugLog("TournamentsLeaderBoardVC", "OnPlayerImageLoadError", ERROR_LOADING_FACEBOOK_ICON, new Exception(ERROR_LOADING_FACEBOOK_ICON), string.Empty);
        }

        private void RemoveExtraPlayers(int numPlayerToRemove) {
            // Example: 5 rows and 4 to remove give lastIndex 1; rows 1 and 2 are hidden, rows 3
            // and 4 destroyed, and the list is trimmed to 3 entries.
            var lastIndex = _players.Count - numPlayerToRemove;
            var objectRemovalIndex = -1;

            for (var i = lastIndex; i < _players.Count; i++) {
                
                // protection from deletion all screen objects
                if (i < DEFAULT_NUM_VISIBLE_PLAYERS) {
                    _players[i].TogglePlayerActive(false);
                    continue;
                }

                Destroy(_players[i].gameObject);

                // Only the first destroyed index is recorded; every later index is destroyed too,
                // so one RemoveRange drops them all from the list.
                if (objectRemovalIndex == -1) {
                    objectRemovalIndex = i;
                }
            }

            if (objectRemovalIndex != -1) {
                _players.RemoveRange(objectRemovalIndex, _players.Count - objectRemovalIndex);
            }
        }

        #endregion
    }
}
