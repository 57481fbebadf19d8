/*
 * Plays a lobby's background audio: a fading-in nature loop whose volume grows with the lobby
 * level, plus a per-level set of music, crow and wind sounds looked up from a table. Awake builds
 * the level-to-sound-id table, so it must run before ToggleBackgroundSounds reads it on enable.
 * Disabling stops every sound on the audio controller.
 */
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using AWSSimpleJSON;
using DG.Tweening;
using GameUtilities.AWS;
using Facebook.Unity;
using com.ootii.Messages;

namespace RENNOTIA.Client.F88
{
    public class F88ForestSoundController : F88BaseSoundController
    {
        private const int PHASE_0_INDEX = 0;
        private const int PHASE_1_INDEX = 1;
        private const int PHASE_2_INDEX = 2;
        private const int PHASE_3_INDEX = 3;
        private const int PHASE_4_INDEX = 4;
        /// <summary>
        /// Fade-in time passed to the nature loop's FadeIn.
        /// </summary>
        private const float NATURE_LOOP_FADE_IN_TIME = 5f;
        /// <summary>
        /// Volume step per lobby level for the nature loop.
        /// </summary>
        private const float NATURE_LOOP_PHASE_VOL_MOD = 0.07f;

        /// <summary>
        /// Maps lobby levels 0 to 4 to the sound ids played on enable; filled once in Awake.
        /// </summary>
        private Dictionary<int, List<string>> _soundsPerPhase;

        #region Monobehaviours

        protected virtual void Awake()
        {
            setSoundsPerPhase();
        }

        #endregion

        #region Public Methods

        public override void ToggleBackgroundSounds(bool enable)
        {
            if (enable)
            {
                // -1 when the lobby manager or its current lobby data is missing.
                int currLobbyLevel = F88Client.Instance.LobbyManager != null && F88Client.Instance.LobbyManager.CurrentLobbyData != null ? 
                    F88Client.Instance.LobbyManager.CurrentLobbyData.LobbyLevel : -1;

                //Set the volume mod proportional to the current phase
                float vol = (currLobbyLevel + 1) * NATURE_LOOP_PHASE_VOL_MOD;
                // With level L the volume is (L + 1) * 0.07: level 0 gives 0.07, level 4 gives
                // 0.35, and the -1 fallback gives 0.
                AudioObject naturLoopObj =
                    AudioController.Play(F88SoundManager.SoundType.Lobby5_NatureLoop.ToString(), vol, 0f, 0f);
                naturLoopObj.FadeIn(NATURE_LOOP_FADE_IN_TIME);

                List<string> campfireSoundsToPlay;
                // A level with no table entry, such as -1 or 5, returns here, leaving only the
                // nature loop playing.
                if (!_soundsPerPhase.TryGetValue(currLobbyLevel, out campfireSoundsToPlay))
                {
                    return;
                }
                
                foreach (string sound in campfireSoundsToPlay)
                {
                    AudioController.Play(sound);
                }
            }
            else
            {
                AudioController.StopAll();
            }
        }

        #endregion

        #region Private Methods

        private void setSoundsPerPhase()
        {
            // Each list starts with that level's music track; levels 3 and 4 carry fewer ambient
            // sounds than levels 0 to 2, and level 2 replaces Crow3 with WingsFlapping5.
            _soundsPerPhase = new Dictionary<int, List<string>>();

            _soundsPerPhase.Add(PHASE_0_INDEX, new List<string>(){F88SoundManager.SoundType.Lobby5_Music1.ToString(), F88SoundManager.SoundType.Lobby5_Crow1.ToString(),
            F88SoundManager.SoundType.Lobby5_Crow3.ToString(), F88SoundManager.SoundType.Lobby5_FlockOfCrows.ToString(), F88SoundManager.SoundType.Lobby5_LightWind.ToString()});
            
            _soundsPerPhase.Add(PHASE_1_INDEX, new List<string>(){F88SoundManager.SoundType.Lobby5_Music2.ToString(), F88SoundManager.SoundType.Lobby5_Crow1.ToString(),
                F88SoundManager.SoundType.Lobby5_Crow3.ToString(), F88SoundManager.SoundType.Lobby5_FlockOfCrows.ToString(), F88SoundManager.SoundType.Lobby5_LightWind.ToString()});
            
            _soundsPerPhase.Add(PHASE_2_INDEX, new List<string>(){F88SoundManager.SoundType.Lobby5_Music3.ToString(), F88SoundManager.SoundType.Lobby5_Crow1.ToString(),
                F88SoundManager.SoundType.Lobby5_FlockOfCrows.ToString(), F88SoundManager.SoundType.Lobby5_LightWind.ToString(), F88SoundManager.SoundType.Lobby5_WingsFlapping5.ToString()});
            
            _soundsPerPhase.Add(PHASE_3_INDEX, new List<string>(){F88SoundManager.SoundType.Lobby5_Music4.ToString(), F88SoundManager.SoundType.Lobby5_Crow1.ToString(),
                F88SoundManager.SoundType.Lobby5_Crow3.ToString()});
            
            _soundsPerPhase.Add(PHASE_4_INDEX, new List<string>(){F88SoundManager.SoundType.Lobby5_Music5.ToString(), F88SoundManager.SoundType.Lobby5_Crow3.ToString(),
                F88SoundManager.SoundType.Lobby5_FlockOfCrows.ToString()});
        }

        #endregion
    }
}
