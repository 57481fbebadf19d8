/*
 * Layers a lobby's background audio by level, mixing sounds played directly on the audio
 * controller with named F88SoundSourceEvent broadcasts. The level blocks are separate if-checks,
 * not exclusive cases. For any level of 1 or more the shared block runs first and the exact-level
 * block runs after it. Level 4 calls StopAll after the shared block and then starts its own track,
 * crowd and bird sounds. Disabling stops every sound on the controller.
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
    public class F88QilinSoundController : F88BaseSoundController
    {
        private const int PHASE_0_INDEX = 0;
        private const int PHASE_1_INDEX = 1;
        private const int PHASE_2_INDEX = 2;
        private const int PHASE_3_INDEX = 3;
        private const int PHASE_4_INDEX = 4;

        #region Public Methods

        public override void ToggleBackgroundSounds(bool enable)
        {
            // -1 when the lobby manager or its data is missing; -1 matches no block, so enabling
            // then plays nothing.
            int currLobbyLevel = Client.LobbyManager != null && Client.LobbyManager.CurrentLobbyData != null ? Client.LobbyManager.CurrentLobbyData.LobbyLevel : -1;

            if (enable)
            {
                // Level 0 only: Track1 with wind, thunder, wolf and cricket sounds plus four
                // sound-source events; no later block runs for 0.
                if (currLobbyLevel == PHASE_0_INDEX)
                {
                    AudioController.Play(F88SoundManager.SoundType.Track1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Wind_Chime_2.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Thunder_3B.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Wind_Loop_1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Wolf_Howl_3B.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Crickets_2.ToString());

                    Client.Broadcast(new F88SoundSourceEvent("Qilin_6", enable));
                    Client.Broadcast(new F88SoundSourceEvent("IceBreak", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Frogs_2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("WindGust4", enable));
                }
                
                // Runs for every level from 1 up, including levels above 4, which get only this
                // block.
                if (currLobbyLevel >= PHASE_1_INDEX) //ph2 and upwards
                {
                    AudioController.Play(F88SoundManager.SoundType.Track2_NoTimp.ToString());

                    Client.Broadcast(new F88SoundSourceEvent("Crickets_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Frogs_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Kiril_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Kiril_2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("FlowingRiver", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Saw1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Saw3", enable));
                }

                // Level 1 adds rain and the first hammer pair on top of the shared block.
                if (currLobbyLevel == PHASE_1_INDEX)
                {
                    Client.Broadcast(new F88SoundSourceEvent("Rain_5", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Hammer1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("HammerWood1", enable));
                }

                // Level 2 stops Rain_5 and Thunder_1 by id on the controller, then adds two bird
                // sounds and two hammer pairs.
                if (currLobbyLevel == PHASE_2_INDEX)
                {
                    AudioController.Stop(F88SoundManager.SoundType.Rain_5.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.Thunder_1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Birds_Few_1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Birds_Few_4.ToString());

                    Client.Broadcast(new F88SoundSourceEvent("Hammer1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("HammerWood1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Hammer2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("HammerWood2", enable));
                }

                // Level 3 repeats level 2's hammer events and adds Hammer3, with no direct
                // controller sounds beyond the shared block.
                if (currLobbyLevel == PHASE_3_INDEX)
                {
                    Client.Broadcast(new F88SoundSourceEvent("Hammer1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("HammerWood1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Hammer2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("HammerWood2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Hammer3", enable));
                }

                if (currLobbyLevel == PHASE_4_INDEX)
                {
                    // StopAll here also stops the Track2_NoTimp started by the shared block just
                    // before, so Track3 is the only music left at level 4.
                    AudioController.StopAll();

                    AudioController.Play(F88SoundManager.SoundType.Track3.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Birds_Many_4.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Birds_Many_5.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Children_Laughing_2.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Wagon_2.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Crowd_Walla_1b.ToString());
                    AudioController.Play(F88SoundManager.SoundType.Crowd_Walla_5.ToString());

                    // The shared block already sent these five events; they are sent again after
                    // StopAll, while Saw1 and Saw3 are not repeated.
                    Client.Broadcast(new F88SoundSourceEvent("Crickets_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Frogs_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Kiril_1", enable));
                    Client.Broadcast(new F88SoundSourceEvent("Kiril_2", enable));
                    Client.Broadcast(new F88SoundSourceEvent("FlowingRiver", enable));
                }

            }
            else
            {
                // Disable sends no false events; it only stops controller sounds.
                AudioController.StopAll();
            }
        }
        #endregion
    }
}
