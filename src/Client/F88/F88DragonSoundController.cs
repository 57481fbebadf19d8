/*
 * Plays or stops the dragon lobby's background audio according to the lobby's progress level.
 * Enabling plays a numbered theme for that level, plus a set of effect loops for levels 0 to 2.
 * Disabling stops themes 1 to 3 and every effect loop. Both paths broadcast the on or off state to
 * two named sound sources.
 */
namespace RENNOTIA.Client.F88
{
    public class F88DragonSoundController : F88BaseSoundController
    {
        public override void ToggleBackgroundSounds(bool enable)
        {
            // -1 when the lobby manager or its current lobby data is missing.
            int phase = Client.LobbyManager != null && Client.LobbyManager.CurrentLobbyData != null
                ? Client.LobbyManager.CurrentLobbyProgressLevel
                : -1;
            if (enable)
            {
                // The theme number is the level plus one; for example, level 0 plays
                // Asian_Lobby_Theme_1. Level -1 gives Asian_Lobby_Theme_0, and levels above 2 get
                // only their theme.
                AudioController.Play(string.Format("Asian_Lobby_Theme_{0}", phase + 1));

                if (phase == 0)
                {
                    AudioController.Play(F88SoundManager.SoundType.BatLoop.ToString());
                    AudioController.Play(F88SoundManager.SoundType.CaveDripsLoop.ToString());
                    AudioController.Play(F88SoundManager.SoundType.FallingRocks1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.ChainsLoop.ToString());
                }

                if (phase == 1)
                {
                    AudioController.Play(F88SoundManager.SoundType.CaveDripsLoop.ToString());
                    AudioController.Play(F88SoundManager.SoundType.FallingRocks1.ToString());
                    AudioController.Play(F88SoundManager.SoundType.DragonTryingToBreakFree.ToString());
                    AudioController.Play(F88SoundManager.SoundType.ChainsLoop.ToString());
                }

                if (phase == 2)
                {
                    AudioController.Play(F88SoundManager.SoundType.DragonTriumphantRoar.ToString());
                    AudioController.Play(F88SoundManager.SoundType.HawkScreech.ToString());
                }
            }
            else
            {
                // stop all lobby themes
                for (int i = 1; i < 4; i++)
                {
                    // Stops themes 1, 2 and 3, matching levels 0 to 2.
                    AudioController.Stop(string.Format("Asian_Lobby_Theme_{0}", i));
                }

                AudioController.Stop(F88SoundManager.SoundType.BatLoop.ToString());
                AudioController.Stop(F88SoundManager.SoundType.CaveDripsLoop.ToString());
                AudioController.Stop(F88SoundManager.SoundType.FallingRocks1.ToString());
                AudioController.Stop(F88SoundManager.SoundType.DragonTriumphantRoar.ToString());
                AudioController.Stop(F88SoundManager.SoundType.DragonTryingToBreakFree.ToString());
                AudioController.Stop(F88SoundManager.SoundType.HawkScreech.ToString());
                AudioController.Stop(F88SoundManager.SoundType.ChainsLoop.ToString());
            }

            // Sent in both branches, so the named sound sources follow the same on or off state.
            Client.Broadcast(new F88SoundSourceEvent("DragonSad", enable));
            Client.Broadcast(new F88SoundSourceEvent("Lava", enable));
        }
    }
}
