/*
 * Tracks per-game collectible progress for the lobby and the loaded slot, keyed by game ID, and
 * feeds it to lobby showoff animations, the slot counter and collectible creation. Lobby and
 * game-load responses fill the shared dictionary and switch CurrentState. Bet changes and level-up
 * data set the current drop chance from the game's per-bet table. AddCollectibles raises the
 * current game's count during a spin, and HandleSpinResponse passes the spin's total on and resets
 * it. A prefab mapping must be registered for a game before CreateCollectible uses it, and a lobby
 * change or a data clear destroys the registered sub manager.
 */
namespace RENNOTIA.Client.F88
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using RENNOTIA;
    using RENNOTIA.Client;
    using RENNOTIA.Client.F88.Managers;

    /// <summary>
    /// Registers itself as the client's collectible manager and subscribes to lobby, slot, spin,
    /// level-up and popup events; all progress lives in dictionaries keyed by game ID.
    /// </summary>
    public class F88CollectibleManager : BaseManager
    {
        #region Constants

        public const string ASSET_NAME = "CollectibleManager";

        /// <summary>
        /// Filled with the collectible ID to form the asset key requested when level-up data
        /// arrives and the slot counter is not yet initialized.
        /// </summary>
        public const string FORMAT_COLLECTIBLES_IMAGE_MAPPING = "RightBarCollectible_{0}";
        public const string FORMAT_COLLECTIBLES_MAPPING = "CollectiblePrefabMapping_{0}";
        public const string FORMAT_ASSET_COLLECTIBLE_HOLDER = "CollectibleHolder_{0}";
        public const string FORMAT_ASSET_COLLECTIBLE_DONE_EFFECT = "CollectibleDoneEffect_{0}";
        public const string FORMAT_ASSET_COLLECTIBLE_SHOWOFF_EFFECT = "CollectibleShowOffEffect";
        /// <summary>
        /// Delay before the first lobby showoff; each later showoff waits
        /// SHOWOFF_ANIMATION_INTERVAL more, so three effects start at 2, 5 and 8 seconds.
        /// </summary>
        private const float SHOWOFF_ANIMATION_INITIAL_DELAY = 2f;
        private const float SHOWOFF_ANIMATION_INTERVAL = 3f;

        #endregion

        #region Internal Types

        public enum CollectibleManagerState
        {
            Lobby,
            Slot
        }

        public enum CollectibleQuestStatus
        {
            NotStarted = -1,
            QuestStarted = 1,
            QuestEnded = 2
        }

        /// <summary>
        /// Per-game record shared by lobby and slot code; CollectedAll is recomputed whenever
        /// CurrentAmount or TotalAmount is written, and ShowSlotLobbyEffect marks a game that
        /// gained collectibles and still owes a lobby showoff.
        /// </summary>
        public class CManagerCollectibleGameData
        {
            public bool CollectiblesEnabled;
            public int GameID;
            public int CollectibleID;
            public string CollectibleName;
            public int CurrentAmount;
            public int TotalAmount;
            /// <summary>
            /// Drop chance per total bet; a bet missing from the table yields a chance of 0.
            /// </summary>
            public Dictionary<long, float> CollectibleChances;
            /// <summary>
            /// Set by CreateCollectible only for lobby environment collectibles, and used to
            /// trigger showoff animations.
            /// </summary>
            public AnimatedCollectible collectibleObject;
            public bool CollectedAll;
            public bool ShowSlotLobbyEffect;
        }
        #endregion

        #region Members

        /// <summary>
        /// Game ID to progress; emptied when the lobby ID changes or on a data clear.
        /// </summary>
        private Dictionary<int, CManagerCollectibleGameData> _collectibleData;
        private Dictionary<int, CollectibleMapping> _collectibleMapping;
        private Dictionary<int, Texture2D> _collectiblesImageMapping;
        /// <summary>
        /// Lobby whose slots are held in _collectibleData; it is 0 until the first lobby response.
        /// </summary>
        private int m_LastLobbyID;
        /// <summary>
        /// Collectibles added since the last spin response, counted before clamping to the total.
        /// </summary>
        private int _currentSpinCollectibleAmount;
        /// <summary>
        /// Current game's entry captured on level-up so the asynchronous asset callback can read
        /// it.
        /// </summary>
        private CManagerCollectibleGameData _levelUpCollectibleData;

        #endregion

        #region Properties
        public CollectibleManagerState CurrentState { get; private set; }

        public F88BaseSlotCollectibleCounter SlotCollectibleCounter { get; private set; }

        public F88LobbySubManager SubManager { get; private set; }

        public int CurrentGameID { get; private set; }

        public int LastSpinCollectibleAmount { get; private set; }

        /// <summary>
        /// Set from the current game's chance table on a bet change or a level-up asset load;
        /// GetCollectibleChance returns it.
        /// </summary>
        public float CurrentCollectableChance { get; private set; }

        public long CurrentBet { get; private set; }

        /// <summary>
        /// When set, pending lobby showoffs are dropped instead of played.
        /// </summary>
        private bool ShowQuestEndSequence { get; set; }

        public F88CollectibleManager()
            : base()
        {
			_collectibleData = new Dictionary<int, CManagerCollectibleGameData>();
			_collectibleMapping = new Dictionary<int, CollectibleMapping>();
			_collectiblesImageMapping = new Dictionary<int, Texture2D>();
            // Publishing this instance lets other code, including CreateCollectible and the asset
            // callback, reach it through Client.CollectibleManager.
            Client.CollectibleManager = this;

            // OnDispose removes each of these handlers and the bet listener, so any handler added
            // here needs a matching removal there.
            Client.Add<F88LobbyResponse>(HandleLobbyResponse, uint.MaxValue);
            Client.Add<SlotGameState.UnloadStarted>(HandleSlotUnloadStarted, uint.MaxValue);
            Client.Add<F88GameLoadResponse>(HandleGameLoadResponse, uint.MaxValue);
            Client.Add<F88SpinResponse>(HandleSpinResponse, uint.MaxValue);
            Client.Add<F88LevelupFeatureData>(HandleLevelupFeatureDataRecived, uint.MaxValue);
            Client.Add<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent, uint.MaxValue);
            Client.Add<F88ChangeLobbyEvent>(HandleChangeLobbyEvent, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);

            Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleBetChange);
        }

        protected override void OnDispose()
        {
            Client.Remove<F88LobbyResponse>(HandleLobbyResponse);
            Client.Remove<SlotGameState.UnloadStarted>(HandleSlotUnloadStarted);
            Client.Remove<F88GameLoadResponse>(HandleGameLoadResponse);
            Client.Remove<F88SpinResponse>(HandleSpinResponse);
            Client.Remove<F88LevelupFeatureData>(HandleLevelupFeatureDataRecived);
            Client.Remove<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent);
            Client.Remove<F88ChangeLobbyEvent>(HandleChangeLobbyEvent);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);

            Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleBetChange);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Entering a lobby switches state so that popup completion can play showoffs, then merges
        /// the lobby's per-slot data.
        /// </summary>
        private void HandleLobbyResponse(F88LobbyResponse response)
        {
            CurrentState = CollectibleManagerState.Lobby;

            UpdateCollectibleData(response.LobbyData);
        }

        /// <summary>
        /// Drops the unloaded game's entry only when its lobby differs from the lobby last loaded,
        /// so entries for the held lobby survive a slot unload. Example: game 7 in lobby 3 is kept
        /// while m_LastLobbyID is 3, and removed while it is 5.
        /// </summary>
        private void HandleSlotUnloadStarted(SlotGameState.UnloadStarted response)
        {
            int gameID = response.State.SlotData.ID;
            int lobbyID = Client.LobbyManager.GetGameLobbyID(gameID);

            if (m_LastLobbyID != lobbyID &&
                _collectibleData.ContainsKey(gameID))
            {
                _collectibleData.Remove(gameID);
            }
        }

        /// <summary>
        /// Switches to slot state and records the game ID before merging, so getters that default
        /// to CurrentGameID find the new entry.
        /// </summary>
        private void HandleGameLoadResponse(F88GameLoadResponse response)
        {
            CurrentState = CollectibleManagerState.Slot;
            CurrentGameID = response.GameData.GameID;

            UpdateCollectibleData(response.GameData);

            Client.F88Player.LastGameId = response.GameData.GameID;
        }

        private void HandleChangeLobbyEvent(F88ChangeLobbyEvent response)
        {
            ClearAllLobbyRelatedCollectableFactories();
        }

        /// <summary>
        /// Refreshes the current game's entry from level-up data, then requests the collectible
        /// image asset only when the slot counter is not yet initialized; counter setup finishes in
        /// OnCollectiblesImageMappingLoaded.
        /// </summary>
        private void HandleLevelupFeatureDataRecived(F88LevelupFeatureData levelupFeatureData)
        {
            F88LevelupCollectiblesData collectibleData = levelupFeatureData.CollectiblesData;
            if (collectibleData == null ||
                !collectibleData.IsCollectiblesEnabled)
            {
                return;
            }
            // Expects the current game to have an entry, as created by the game load response.
            _levelUpCollectibleData = _collectibleData[CurrentGameID];

            _levelUpCollectibleData.CollectibleID = collectibleData.CollectibleID;
            _levelUpCollectibleData.CollectibleName = collectibleData.CollectibleName;
            _levelUpCollectibleData.CollectibleChances = levelupFeatureData.CollectibleChances;
            _levelUpCollectibleData.TotalAmount = collectibleData.TotalCollectibleAmount;
            _levelUpCollectibleData.CollectiblesEnabled = collectibleData.IsCollectiblesEnabled;
            _levelUpCollectibleData.CollectedAll = _levelUpCollectibleData.CurrentAmount == _levelUpCollectibleData.TotalAmount;

            // An already initialized counter keeps its state, and the asset is not requested
            // again.
            if (SlotCollectibleCounter.Initialized)
            {
                return;
            }

            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            string collectibleKey = F88Extensions.Formato(FORMAT_COLLECTIBLES_IMAGE_MAPPING, collectibleData.CollectibleID);
            request.Add(new SGAssetServiceLoadRequest.Item(collectibleKey, true, true, OnCollectiblesImageMappingLoaded));

            Client.Broadcast(request);
        }

        /// <summary>
        /// Completes level-up setup. It initializes the slots collectables manager, stores the
        /// loaded texture for the current game, then initializes the counter and fills it with the
        /// amounts from the level-up entry.
        /// </summary>
        private void OnCollectiblesImageMappingLoaded(SGAssetManifestScriptableObject arg)
        {
            Client.Slots.Interface.CollectablesManager.Init();

            int currentGameID = F88Client.Instance.CollectibleManager.CurrentGameID;
            F88SpriteReference imageMapping = (F88SpriteReference)arg.Asset.Asset;
            SetSlotCollectibleImageMapping(currentGameID, imageMapping);
            SlotCollectibleCounter.Initialize();
            SlotCollectibleCounter.SetupCounter(_levelUpCollectibleData.CurrentAmount,
                                                _levelUpCollectibleData.TotalAmount);
            // A current total bet with no entry in the chance table gives 0, as in HandleBetChange.
            float chance;
            CurrentCollectableChance = _levelUpCollectibleData.CollectibleChances.TryGetValue(Client.Slots.Interface.TotalBet, out chance) ? chance : 0f;
        }

        /// <summary>
        /// On restart, destroys the sub manager and empties the progress and prefab mappings; the
        /// texture mapping is kept.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            ClearAllLobbyRelatedCollectableFactories();

            _collectibleData.Clear();
            _collectibleMapping.Clear();
        }

        /// <summary>
        /// Stores the bet even when collectibles are disabled, then looks up the current game's
        /// chance. Example: with chances {100: 0.05}, bet 100 gives 0.05 and bet 200 gives 0.
        /// </summary>
        private void HandleBetChange(long newBet)
        {
            CurrentBet = newBet;

            CManagerCollectibleGameData collectibleData = GetCollectibleData(CurrentGameID);
            if (!collectibleData.CollectiblesEnabled)
            {
                return;
            }
            if (collectibleData.CollectibleChances.ContainsKey(CurrentBet))
            {
                CurrentCollectableChance = GetCollectibleData(CurrentGameID).CollectibleChances[CurrentBet];
            }
            else
            {
                CurrentCollectableChance = 0f;
            }
        }

        /// <summary>
        /// Publishes the spin's accumulated amount as LastSpinCollectibleAmount, passes it to the
        /// lobby manager and resets the accumulator; any AddCollectibles call made before this
        /// response counts toward it.
        /// </summary>
        private void HandleSpinResponse(F88SpinResponse response)
        {
            LastSpinCollectibleAmount = _currentSpinCollectibleAmount;

            Client.LobbyManager.UpdateCollectblesAmount(_currentSpinCollectibleAmount);

            _currentSpinCollectibleAmount = 0;
        }
        /// <summary>
        /// After lobby popups finish, plays staggered showoffs for games flagged by
        /// AddCollectibles; each flag is cleared whether or not an animation played.
        /// </summary>
        private void HandlePopupCompletedEvent(F88CompletedShowingPopupsEvent args)
        {
            if(CurrentState != CollectibleManagerState.Lobby)
            {
                return;
            }
            if (_collectibleData == null ||
                _collectibleData.Values == null)
            {
                return;
            }

            float animationDelay = SHOWOFF_ANIMATION_INITIAL_DELAY;

            foreach (CManagerCollectibleGameData data in _collectibleData.Values)
            {
                if (!data.ShowSlotLobbyEffect)
                {
                    continue;
                }

                // During the quest end sequence the showoff is skipped but the flag is still
                // cleared, so it does not play later.
                if (ShowQuestEndSequence)
                {
                    data.ShowSlotLobbyEffect = false;
                    continue;
                }

                // Entries without a lobby collectible object clear their flag without advancing
                // the delay.
                if (data.collectibleObject != null)
                {
                    data.collectibleObject.TriggerShowoff(animationDelay, data.CollectibleName);
                    animationDelay += SHOWOFF_ANIMATION_INTERVAL;
                }

                data.ShowSlotLobbyEffect = false;
            }
        }
        #endregion

        #region Public Methods
        public void SetShowQuestEndSequence(bool isQuestEndSequence)
        {
            ShowQuestEndSequence = isQuestEndSequence;
        }

        /// <summary>
        /// Keeps the sub manager so that a lobby change or a data clear can destroy its GameObject,
        /// and snaps its transform using MANAGERS_TAG.
        /// </summary>
        public void RegisterCollectibleFactory(F88LobbySubManager factory)
        {
            SubManager = factory;
            SGTransformTagSnap.Snap(SubManager.transform, MANAGERS_TAG, false);
        }



        #region Data Getters

        /// <summary>
        /// Game load path: creates the entry on first sight and overwrites every field from the
        /// server data, including the enabled flag and the chance table, which the lobby path
        /// leaves unset.
        /// </summary>
        private void UpdateCollectibleData(F88CollectibleGameData data)
        {
            if (!_collectibleData.ContainsKey(data.GameID))
            {
				CManagerCollectibleGameData collectibleData = new CManagerCollectibleGameData();
				collectibleData.GameID = data.GameID;
                _collectibleData.Add(data.GameID, collectibleData);
            }

            CManagerCollectibleGameData gameData = _collectibleData[data.GameID];

            gameData.CollectiblesEnabled = data.IsCollectiblesEnabled;
            gameData.CollectibleID = data.CollectibleID;
            gameData.CollectibleName = data.CollectibleName;
            gameData.CurrentAmount = data.CurrentCollectibleCount;
            gameData.TotalAmount = data.TotalCollectibleAmount;
            gameData.CollectibleChances = data.CollectibleChances;
            gameData.CollectedAll = data.CurrentCollectibleCount == data.TotalCollectibleAmount;
        }

        /// <summary>
        /// Lobby path: a new lobby ID discards all held progress, every slot of the lobby gets an
        /// entry, then each collectible record updates the amounts of its slot.
        /// </summary>
        private void UpdateCollectibleData(F88LobbyData data)
        {
            if (m_LastLobbyID != data.ID)
            {
                _collectibleData.Clear();
                m_LastLobbyID = data.ID;
            }

            foreach (F88SlotData slotData in data.SlotData)
            {
                if (!_collectibleData.ContainsKey(slotData.ID))
                {
                    CManagerCollectibleGameData collectibleGameData = new CManagerCollectibleGameData();
                    collectibleGameData.GameID = slotData.ID;
                    _collectibleData.Add(slotData.ID, collectibleGameData);
                }
            }
            
            foreach (F88CollectibleData collectibleData in data.CollectibleDataList)
            {
				// SlotId must match a game already in the dictionary, which the loop above ensures
				// for slots listed in SlotData.
				CManagerCollectibleGameData gameData = _collectibleData[collectibleData.SlotId];

                gameData.CollectibleID = collectibleData.ID;
                gameData.CollectibleName = collectibleData.Name;
                gameData.CurrentAmount = collectibleData.CurrentAmount;
                gameData.TotalAmount = collectibleData.TotalAmount;
                gameData.CollectedAll = gameData.CurrentAmount == gameData.TotalAmount;
            }
        }

        /// <summary>
        /// Returns entries in ascending CurrentAmount and skips those with none unless addAllBirds
        /// is set. Example: amounts 3, 0, 1 give 1, 3; with addAllBirds they give 0, 1, 3.
        /// </summary>
        public Queue<CManagerCollectibleGameData> GetOrderedCollectibleData(bool addAllBirds = false)
        {
            CManagerCollectibleGameData[] array = new CManagerCollectibleGameData[_collectibleData.Values.Count];
            _collectibleData.Values.CopyTo(array, 0);
            // OrderBy is stable, so equal amounts keep dictionary enumeration order.
            array = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(array, val => val.CurrentAmount));
            Queue<CManagerCollectibleGameData> collectiblesOrderedByAmount = new Queue<CManagerCollectibleGameData>();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].CurrentAmount <= 0 &&
                    !addAllBirds)
                {
                    continue;
                }
                collectiblesOrderedByAmount.Enqueue(array[i]);
            }


            return collectiblesOrderedByAmount;
        }

        /// <summary>
        /// Returns 0 and leaves a breadcrumb when the current game has no entry.
        /// </summary>
        public int GetCurrentGameCollectibleID()
        {
            int collectibleID = 0;
            if (_collectibleData.ContainsKey(CurrentGameID))
            {
                collectibleID = _collectibleData[CurrentGameID].CollectibleID;
            }
            else
            {
                Client.Crittercism.CallLeaveBreadcrumb(F88Extensions.Formato("Collectible data doesn't contains game {0}", CurrentGameID), eActionSourceType.Service);
            }
            return collectibleID;
        }

        /// <summary>
        /// A negative gameID, the default, means the current game; an unknown ID gives null.
        /// </summary>
        public CManagerCollectibleGameData GetCollectibleData(int gameID = -1)
        {
            if (gameID < 0)
            {
                gameID = CurrentGameID;
            }
            return _collectibleData.ContainsKey(gameID) ? _collectibleData[gameID] : null;
        }

        /// <summary>
        /// Like the getters below, expects an entry for the game.
        /// </summary>
        public int GetCollectibleID(int gameID = -1)
        {
            return (GetCollectibleData(gameID)).CollectibleID;
        }

        public int GetCollectibleCurrentAmount(int gameID = -1)
        {
            return GetCollectibleData(gameID).CurrentAmount;
        }

        public int GetCollectibleTotalAmount(int gameID = -1)
        {
            return (GetCollectibleData(gameID)).TotalAmount;
        }

        public bool IsCollectiblesEnabled(int gameID = -1)
        {
            return (GetCollectibleData(gameID)).CollectiblesEnabled;
        }

        /// <summary>
        /// Returns 0 when the lobby quest status is 0 or the game's collectibles are complete;
        /// otherwise returns the chance cached from the last bet change or level-up.
        /// </summary>
        public float GetCollectibleChance(long bet = -1, int gameID = -1)
        {
            if (Client.LobbyManager.CurrentLobbyQuestStatus == 0)
            {
                return 0;
            }

            CManagerCollectibleGameData collectibleData = GetCollectibleData(gameID);
            if (collectibleData.CollectedAll)
            {
                return 0;
            }

            return CurrentCollectableChance;
        }

        public bool ShouldShowEffect(int gameID = -1)
        {
            return GetCollectibleData(gameID).ShowSlotLobbyEffect;
        }
        #endregion

        public int GetCurrentSpinCollectibleAmount()
        {
            return _currentSpinCollectibleAmount;
        }

        /// <summary>
        /// Adds to the spin accumulator without clamping but clamps the stored count to the total.
        /// Example: with current 8, total 10 and amount 5, CurrentAmount becomes 10, CollectedAll
        /// becomes true and the accumulator rises by 5.
        /// </summary>
        public void AddCollectibles(int amount)
        {
            // A positive amount flags the game for a lobby showoff once popups complete.
            if (amount > 0)
            {
                GetCollectibleData().ShowSlotLobbyEffect = true;
            }

            _currentSpinCollectibleAmount += amount;

            CManagerCollectibleGameData collectibleData = GetCollectibleData();
            collectibleData.CurrentAmount = Math.Min(collectibleData.CurrentAmount + amount, GetCollectibleData().TotalAmount);
            collectibleData.CollectedAll = collectibleData.CurrentAmount == collectibleData.TotalAmount;
        }

        /// <summary>
        /// The first mapping registered for a game is kept; later calls are ignored.
        /// </summary>
        public void SetSlotCollectibleMapping(int gameID, CollectibleMapping mapping)
        {
            if (!_collectibleMapping.ContainsKey(gameID))
            {
                _collectibleMapping.Add(gameID, mapping);
            }
        }

        /// <summary>
        /// The first texture registered for a game is kept; a destroyed Unity texture compares
        /// equal to null, which lets it be replaced.
        /// </summary>
        public void SetSlotCollectibleImageMapping(int gameID, F88SpriteReference texture)
        {
            if (!_collectiblesImageMapping.ContainsKey(gameID))
            {
                _collectiblesImageMapping.Add(gameID, texture.Texture);
            }
            //in case the texture is destroyed
            else if (_collectiblesImageMapping[gameID] == null)
            {
                _collectiblesImageMapping[gameID] = texture.Texture;
            }
        }

        /// <summary>
        /// Instantiates the game's collectible prefab under parent, or returns the stored lobby
        /// object when one exists; requires a prefab mapping for slotID.
        /// </summary>
        public BaseCollectible CreateCollectible(int slotID, RectTransform parent, bool isLobbyEnvCollectible, bool isInLobby = false)
        {
            CManagerCollectibleGameData collectibleData = Client.CollectibleManager.GetCollectibleData(slotID);

            BaseCollectible collectibleObject = collectibleData.collectibleObject;
            //the collectible object should not exist already since the lobby objects are destroyed when the scene unloads and the slot collectibles are destroyed when the canvases close
            if (collectibleObject != null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(F88Extensions.Formato("Collectible for game {0} was not found.", slotID)));
                return collectibleObject;
            }

            BaseCollectible prefab = _collectibleMapping[slotID].LargePrefab;
            // Landscape-left orientation uses the small prefab when one is mapped; otherwise the
            // large prefab is used.
            if(Device.GetCurrentOrientation() == ScreenOrientation.LandscapeLeft && _collectibleMapping[slotID].SmallPrefab != null)
            {
                prefab = _collectibleMapping[slotID].SmallPrefab;
            }
            collectibleObject = GameObject.Instantiate(prefab);
            RectTransform collectibleTransform = collectibleObject.GetComponent<RectTransform>();
            // Passing false for worldPositionStays keeps the prefab's local layout relative to the
            // new parent.
            collectibleTransform.SetParent(parent, false);
            // Only lobby environment collectibles are stored, for showoffs; others are centred on
            // their parent.
            if (isLobbyEnvCollectible)
            {
                collectibleData.collectibleObject = collectibleObject.GetComponentInChildren<AnimatedCollectible>();
            }
            else
            {
                collectibleTransform.anchoredPosition3D = Vector3.zero;
            }

            return collectibleObject;
        }

        /// <summary>
        /// Returns null when no texture has been registered for the slot.
        /// </summary>
        public Texture2D GetCollectibleTexture(int slotID)
        {
            return _collectiblesImageMapping.ContainsKey(slotID) ? _collectiblesImageMapping[slotID] : null;
        }

        /// <summary>
        /// Fills the new counter from the current game's entry, which must exist.
        /// </summary>
        public void SetSlotCounter(F88BaseSlotCollectibleCounter counter)
        {
            SlotCollectibleCounter = counter;
            SlotCollectibleCounter.SetupCounter(GetCollectibleCurrentAmount(), GetCollectibleTotalAmount());
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Destroys the registered sub manager's GameObject, if there is one.
        /// </summary>
        private void ClearAllLobbyRelatedCollectableFactories()
        {
            if(SubManager == null)
            {
                return;
            }
            GameObject.Destroy(SubManager.gameObject);
        }
        #endregion
    }
}
