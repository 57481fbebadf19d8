/*
 * Owns the game's master audio volume and the shared audio module. The constructor creates a
 * tagged root object under the managers, instantiates the audio module prefab from Resources,
 * announces it, and subscribes to game-state events. When slot assets start loading, the master
 * volume fades out and the manager starts following the SoundFX setting. When the slot load
 * completes, that setting is applied: full volume if sound effects are on, another fade-out if
 * they are off. Lobby load, lobby response and clear-data events snap the volume back to full and
 * stop following the setting, and OnDispose removes every subscription the constructor made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Manages all of the sound stuff for F88Client.
    /// Be sure to call Dispose() when game is leaving.
    /// </summary>
    public class F88SoundManager : Managers.BaseManager
    {
        #region Enums
        /// <summary>
        /// Every member after NONE takes the next implicit integer value, so inserting or
        /// reordering an entry changes the numeric value of every entry after it.
        /// </summary>
        public enum SoundType
        {
            NONE = 0,
            ButtonTap_Default,
            ButtonTap_Buy,
            Effect_Coins,
            PopupOpen_DailyBonus,
            PopupAction_Levelup,
            PopupOpen_Levelup,
            PopupClose_Default,
            OverlayOpen_XPScroll,
            OverlayClose_XPScroll,
            Effect_BirdShowoff,
            Effect_BirdShowoff_Hummingbird,
            Effect_BirdShowoff_Nuthatch,
            Effect_BirdShowoff_SultanTit,
            Effect_BirdShowoff_Sunbird,
            PopupOpen_Hummingbird,
            PopupOpen_Nuthatch,
            PopupOpen_SultanTit,
            PopupOpen_Sunbird,
            PopupOpen_Hermit,
            PopupClose_Hermit,
            Ambient_Birds,
            Ambient_Crickets,
            Ambient_Nature,
            Ambient_Waterfall,
            BG_Music,

            Asian_Lobby_Theme_1,
            Asian_Lobby_Theme_2,
            Asian_Lobby_Theme_3,
            BatLoop,
            BreakChains,
            Button_Click,
            CaveDripsLoop,
            ChainsLoop,
            DragonSadBreathingLoop,
            DragonSadGroaning,
            DragonTriumphantRoar,
            DragonTryingToBreakFree,
            FallingRocks1,
            FallingRocks2,
            FallingRocks3,
            LavaLoop,
            HawkScreech,
            OutOfCredits,
            ChainsBreak_v2,
            ButtonTap_Spin,

            // Lobby 4 start
            Track1,
            Track2_NoTimp,
            Track3,
            Axe_Chopping_3,
            Birds_Few_1,
            Birds_Few_4,
            Birds_Many_4,
            Birds_Many_5,
            Bull_2,
            Bull_4,
            Bush_Rustle_3,
            Children_Laughing_2,
            Crickets_1,
            Crickets_2,
            Crowd_Walla_1b,
            Crowd_Walla_2b,
            Crowd_Walla_3b,
            Crowd_Walla_4,
            Crowd_Walla_5,
            Flowing_River_1b,
            Frogs_1,
            Frogs_2,
            Gling_2B,
            Hammer_1,
            Hammer_2,
            Hammer_Metal_1,
            Hammer_Metal_5,
            Hammer_Metal_7,
            Horse_4,
            Horse_8,
            Ice_Breaking_Long,
            Krill_Creature_Redo_6,
            Krill_Creature_Redo_7,
            Krill_Creature_Redo_13,
            Krill_Creature_Redo_15,
            Magic_Sound_1,
            Rain_3,
            Rain_5,
            Saw_Wood_1,
            Saw_Wood_3,
            Thunder_1,
            Thunder_3B,
            Video_BuildingPopUp_3,
            Video_Tree_Grow_1_Redone,
            Video_WoodFall_1,
            Wagon_2,
            Wind_Chime_2,
            Wind_Gusts_4,
            Wind_Loop_1,
            Wolf_Howl_3B,
            Lobby4_Music1,
            Lobby4_Music2,
            Lobby4_Music3,
            Lobby4_Music4,
            Lobby4_Music5,
            // Lobby 4 end

            // Lobby 5 Sounds
            Bat_Squawks3,
            Bat_Squawks5,
            CicadaLoop,
            Clay_on_Coins_1,
            Clay_on_Coins_2,
            Clay_on_Coins_3,
            Coins_Fall_On_Coins_3,
            Coins_On_Stone1,
            Coins_On_Stone2,
            Drips_Drop4,
            FireCracklingLoop1,
            FireCracklingLoop2,
            FireCracklingLoop3,
            FireCracklingLoop4,
            Gold_Sparkle_1,
            Gold_Sparkle_1B,
            Gong2,
            LargeCoins_Fall_On_Coins_1,
            LargeCoins_Fall_On_Coins_2,
            LeavesRustlingLoop,
            Lion_Growl_1,
            Lion_Growl_4,
            Lion_Moans_1,
            Lion_Moans_2,
            Lion_Moans_3,
            MoreCoins_Fall_On_Coins_1,
            MoreCoins_Fall_On_Coins_2,
            MoreCoins_Fall_On_Coins_3,
            Rats4,
            Stone_Loop2B,

            // Lobby 5 Music
            Lobby5_Music1,
            Lobby5_Music2,
            Lobby5_Music3,
            Lobby5_Music4,
            Lobby5_Music5,

            // Lobby 5 Sounds
            Lobby5_Crow1,
            Lobby5_Crow3,
            Lobby5_DragonFly2,
            Lobby5_FlockOfCrows,
            Lobby5_ForestSpirit3,
            Lobby5_HealingLoop2,
            Lobby5_HealingLoop3,
            Lobby5_LightWind,
            Lobby5_Magic,
            Lobby5_NatureLoop,
            Lobby5_WingsFlapping5,
            // Lobby 6
             Lobby6_Music_Tier1,
             Lobby6_Music_Tier2,
             Lobby6_Music_Tier3,
             Lobby6_Music_Tier4,
             Lobby6_Music_Tier5,
             Lobby6_Constellation_Complete,
             Lobby6_LampRedo10,
             Lobby6_Lobby_CricketsLoop,
             Lobby6_Lobby_FrogCroak3,
             Lobby6_Lobby_LeavesRustle3,
             Lobby6_Lobby_LeavesRustle5,
             Lobby6_Lobby_Splash5,
             Lobby6_Owl2b,
             Lobby6_SmallFire2,
             Lobby6_StarAppear,
             Lobby6_StarAppear2,
             Lobby6_Wind,

             Lobby6_StreamLoop,

             // Cutscene
             Lobby6_Old_Woman_Whisper_1,
             Lobby6_Old_Woman_Combo_1,
             Lobby6_Old_Woman_Combo_2,

            //Ambient sounds
            Ambient_phase_0,
            Ambient_phase_1,
            Ambient_phase_2,
            Ambient_phase_3,
            Ambient_phase_4,

            #region Lobby7 Sounds
            Lobby7_AllMarching2,
            Lobby7_BattleCry1,
            Lobby7_ElephantStomp,
            Lobby7_ElephantTrumpet,
            Lobby7_Flag2,
            Lobby7_HorseStomp,
            Lobby7_HorseWhinny,
            Lobby7_LargeStone,
            Lobby7_OpenSpace,
            Lobby7_SoldierGroupShout,
            Lobby7_SoldierStomp,
            Lobby7_TroopAppear2,
            Lobby7_TroopAppear3,
            #endregion

            #region Lobby 8

            L8_Ambient_phase_0,
            L8_Ambient_phase_1,
            L8_Ambient_phase_2,
            L8_Ambient_phase_3,
            L8_Ambient_phase_4,

            Lobby8_CollectibleAppear,
            Lobby8_EmptyForestLoop,
            Looby8_ForestMiddlePhaseLoop,
            Lobby8_FullyLiveForestLoop,
            #endregion

            //Lobby 9
            Lobby9_Ambient,

            //Lobby 10
            Lobby10_Ambient,
            Lobby10_DragonRoar,

            //JackpotPool
            JackpotPoolWinner_mega,
            JackpotPoolWinner_grand,
            JackpotPoolWinner_major,
            JackpotPoolWinner_minor
        }
        #endregion

        #region Variables
        public const string ASSET_NAME = "SoundManager";

        public const float DEFAULT_FADEOUT_TIME = 0.3f;
        /// <summary>
        /// The fade coroutines step the volume by deltaTime divided by these factors. A full
        /// fade-in from 0 to 1 takes about 5 seconds, and a full fade-out from 1 to 0 takes about
        /// 1.25 seconds.
        /// </summary>
        private const float SOUND_FADE_IN_FACTOR = 5f;
        private const float SOUND_FADE_OUT_FACTOR = 1.25f;

        /// <summary>
        /// Path relative to a Resources folder, as Resources.Load requires.
        /// </summary>
        private const string AUDIO_MODULE_ASSET_PATH = "ScenePrefabs/AudioModule_Common";
        private const string ASSET_DEFAULT_AUDIO_MODULE = "AudioModule_Common";

        private AudioListener m_AudioListener;

        /// <summary>
        /// Handle to the most recently started fade-out. It is replaced each time a fade-out starts
        /// and passed to StopCoroutine when sound is turned back on or a fade-in begins.
        /// </summary>
        private IEnumerator m_FadeoutCoroutine;

        /// <summary>
        /// Root object for this manager's children. HandleLobbyExit destroys its children and
        /// OnDispose destroys it.
        /// </summary>
        private GameObject _parent;
        #endregion

        #region Constructor
        public F88SoundManager() : base()
        {
            _parent = new GameObject(ASSET_NAME);
            // Unity throws when assigning a tag that is not defined in the project's tag list, so
            // ASSET_NAME must exist there as a tag.
            _parent.tag = ASSET_NAME;
            _parent.transform.Snap(MANAGERS_TAG, false);

            // Creates the shared audio module.
            Object modulePrefab = Resources.Load(AUDIO_MODULE_ASSET_PATH);
            Object.Instantiate(modulePrefab);

            // Broadcast right after instantiation so listeners learn within the same constructor
            // call that the module exists.
            Client.Broadcast(new F88SoundModulesLoadCompletedEvent());
            UnityEngine.AudioListener.volume = 1.0f;

            // Each subscription here has a matching Remove in OnDispose, so a new handler needs an
            // entry in both places.
            Client.Add <LobbyGameState.LoadStarted>(OnLobbyLoadStarted, uint.MaxValue);
            Client.Add<F88LobbyResponse>(HandleLobbyResponse, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            Client.Add<F88ChangeLobbyEvent>(HandleLobbyExit, uint.MaxValue);
            Client.Add<SlotGameState.AssetLoadStarted>(HandleSlotLoadStarted, 0);
            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
        }
        #endregion

        #region Methods
        protected override void OnDispose()
        {
            GameObject.Destroy(_parent);
            Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
            Client.Remove<F88LobbyResponse>(HandleLobbyResponse);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88ChangeLobbyEvent>(HandleLobbyExit);
            Client.Remove<SlotGameState.AssetLoadStarted>(HandleSlotLoadStarted);
            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
            // The SoundFX listener may or may not be attached at this point. It is removed here
            // only when a settings manager still exists.
            if (Client.SettingsManager != null)
            {
                Client.SettingsManager.SoundFX.OnChanged.RemoveListener(UpdateSoundFXAccordingToSettings);
            }
        }

        /// <summary>
        /// Reports the exception to the crash logger, then logs a new exception whose message wraps
        /// the original message with a fixed error code.
        /// </summary>
        private void OnAudioModuleCreationFailed(System.Exception e)
        {
            F88Client.Instance.Crittercism.CallLogHandledException(e);
            string message = "Sound Manager, OnAudioModuleCreationFailed, errorCode = {0}, message: {1}".Formato(22, e.Message);
            
            System.Exception ex = new System.Exception(message);

            F88LoggingUtil.DebugLog("F88SoundManager", "OnAudioModuleCreationFailed", "Error_creating_audiomodule_{0}".Formato(22), ex, string.Empty);
        }

        /// <summary>
        /// Listener for when settings sound changed
        /// </summary>
        /// <param name="unused"></param>
        private void UpdateSoundFXAccordingToSettings(bool unused = false)
        {
            if (!Client.SettingsManager.SoundFX.Value)
            {
                m_FadeoutCoroutine = FadeoutVolume();
                Client.StartCoroutine(m_FadeoutCoroutine);
            }
            else
            {
                Client.StopCoroutine(m_FadeoutCoroutine);
                AudioListener.volume = 1.0f;
            }
        }

        private IEnumerator FadeoutVolume()
        {
            // The loop ends once the volume reaches 0 or below. At 60 fps each frame subtracts
            // about 0.0133, so a fade from 1.0 lasts about 75 frames.
            while (AudioListener.volume > 0f)
            {
                AudioListener.volume -= Time.deltaTime/ SOUND_FADE_OUT_FACTOR;
                yield return null;
            }
        }

        private IEnumerator FadeInVolume()
        {
            // Stops the fade-out first so the two coroutines do not push the volume in opposite
            // directions in the same frame.
            Client.StopCoroutine(m_FadeoutCoroutine);
            while (AudioListener.volume < 1f)
            {
                AudioListener.volume += Time.deltaTime/SOUND_FADE_IN_FACTOR;
                yield return null;
            }
        }

        /// <summary>
        /// Entering a lobby restores full volume and detaches the SoundFX listener. The volume
        /// therefore follows that setting only between a slot asset load and the next lobby or
        /// clear-data event.
        /// </summary>
        private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
        {
            UnityEngine.AudioListener.volume = 1.0f;
            Client.SettingsManager.SoundFX.OnChanged.RemoveListener(UpdateSoundFXAccordingToSettings);
        }

        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            UnityEngine.AudioListener.volume = 1.0f;
            Client.SettingsManager.SoundFX.OnChanged.RemoveListener(UpdateSoundFXAccordingToSettings);

            // Background sounds are turned off only when a collectible sub-manager currently
            // exists.
            if (Client.CollectibleManager.SubManager != null)
            {
                Client.CollectibleManager.SubManager.ToggleBackgroundSounds(false);
            }
        }

        private void HandleLobbyResponse(F88LobbyResponse data)
        {
            UnityEngine.AudioListener.volume = 1.0f;
            Client.SettingsManager.SoundFX.OnChanged.RemoveListener(UpdateSoundFXAccordingToSettings);
        }

        private void HandleLobbyExit(F88ChangeLobbyEvent data)
        {
            // Walks from the last child down to index 1, so the first child (index 0) is always
            // kept. With 3 children, indices 2 and 1 are destroyed.
            for (int i = _parent.transform.childCount - 1; i > 0; i--)
            {
                if (i > 0)
                {
                    GameObject.Destroy(_parent.transform.GetChild(i).gameObject);
                }
            }
        }
        /// <summary>
        /// Fades the volume out while slot assets load and starts following the SoundFX setting, so
        /// a toggle during the load takes effect immediately.
        /// </summary>
        private void HandleSlotLoadStarted(SlotGameState.AssetLoadStarted data)
        {
                m_FadeoutCoroutine = FadeoutVolume();
            Client.StartCoroutine(m_FadeoutCoroutine);
            Client.SettingsManager.SoundFX.OnChanged.AddListener(UpdateSoundFXAccordingToSettings);
        }

        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            // If sound effects are on, this stops the fade started at load begin and restores
            // volume 1. If they are off, it starts a new fade from whatever volume remains.
            UpdateSoundFXAccordingToSettings(false);
        }

        
        /// <summary>
        /// Parameters are ignored; it re-sends the same readiness event the constructor sends.
        /// </summary>
        private void OnLoadingModulesCompleted(GameObject soundModuleGO, int instanceCount)
        {
           Client.Broadcast(new F88SoundModulesLoadCompletedEvent());
        }
        #endregion
    }

    #region Events
    /// <summary>
    /// Carries no data; the event type alone signals that the audio module exists.
    /// </summary>
    public class F88SoundModulesLoadCompletedEvent
    {
    }
    #endregion
}
