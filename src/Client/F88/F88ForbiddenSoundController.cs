/*
 * Drives a lobby's background audio from the current lobby level. On enable it plays a fixed set
 * of ambient loops and swaps most of them for sparkle sounds above level 2. It then broadcasts a
 * fixed list of named F88SoundSourceEvent messages and picks one music track by exact level match.
 * On disable it stops every sound on the audio controller.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using AWSSimpleJSON;
using DG.Tweening;
using GameUtilities.AWS;
using Facebook.Unity;
using com.ootii.Messages;

namespace RENNOTIA.Client.F88
{
    public class F88ForbiddenSoundController : F88BaseSoundController
    {
        /// <summary>
        /// Lobby levels 0 to 4, each mapped to one Lobby4 music track below.
        /// </summary>
        private const int PHASE_0_INDEX = 0;
        private const int PHASE_1_INDEX = 1;
        private const int PHASE_2_INDEX = 2;
        private const int PHASE_3_INDEX = 3;
        private const int PHASE_4_INDEX = 4;

        #region Public Methods

        public override void ToggleBackgroundSounds(bool enable)
        {
            // Falls back to -1 when there is no lobby manager or no current lobby data; -1 matches
            // no phase, so only the ambient loops and broadcasts run.
            int currLobbyLevel = F88Client.Instance.LobbyManager != null && F88Client.Instance.LobbyManager.CurrentLobbyData != null ? 
                F88Client.Instance.LobbyManager.CurrentLobbyData.LobbyLevel : -1;

            if (enable)
            {
                AudioController.Play(F88SoundManager.SoundType.CicadaLoop.ToString());
                AudioController.Play(F88SoundManager.SoundType.Drips_Drop4.ToString());
                AudioController.Play(F88SoundManager.SoundType.Bat_Squawks3.ToString());
                AudioController.Play(F88SoundManager.SoundType.Bat_Squawks5.ToString());
                AudioController.Play(F88SoundManager.SoundType.Stone_Loop2B.ToString());

                // Above level 2 the loops just started are stopped again except Stone_Loop2B,
                // which keeps playing beside the two sparkle sounds; level 3, for example, ends
                // with Stone_Loop2B, both sparkle sounds and Lobby4_Music4.
                if (currLobbyLevel > 2)
                {
                    AudioController.Stop(F88SoundManager.SoundType.Drips_Drop4.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.CicadaLoop.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.Bat_Squawks3.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.Bat_Squawks5.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Gold_Sparkle_1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Gold_Sparkle_1B.ToString());
                }

                // These events go out only on enable, so the disable branch sends no matching
                // false events.
                Client.Broadcast(new F88SoundSourceEvent("LeavesRustle", enable));
                Client.Broadcast(new F88SoundSourceEvent("FireCrackling1", enable));
                Client.Broadcast(new F88SoundSourceEvent("FireCrackling2", enable));
                Client.Broadcast(new F88SoundSourceEvent("FireCrackling3", enable));
                Client.Broadcast(new F88SoundSourceEvent("FireCrackling4", enable));
                Client.Broadcast(new F88SoundSourceEvent("LionRoar", enable));
                Client.Broadcast(new F88SoundSourceEvent("Rat4", enable));

                // Each level picks at most one music track; a level outside 0 to 4 plays none.
                if (currLobbyLevel == PHASE_0_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Lobby4_Music1.ToString());
                }

                if (currLobbyLevel == PHASE_1_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Lobby4_Music2.ToString());
                }

                if (currLobbyLevel == PHASE_2_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Lobby4_Music3.ToString());
                }

                if (currLobbyLevel == PHASE_3_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Lobby4_Music4.ToString());
                }

                if (currLobbyLevel == PHASE_4_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Lobby4_Music5.ToString());
                }

            }
            else
            {
                // Disable stops everything on the audio controller, not only the sounds this
                // method started.
                AudioController.StopAll();
            }
        }
        #endregion
    }
}
