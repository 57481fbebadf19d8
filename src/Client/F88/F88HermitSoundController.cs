/*
 * Plays background music plus one ambient bed, either crickets or birds, chosen from lobby
 * progress and quest status. On disable it stops those three sounds only. The WaterfallSound event
 * is broadcast with the enable flag in both cases.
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
    public class F88HermitSoundController : F88BaseSoundController
    {
        #region Public Methods

        public override void ToggleBackgroundSounds(bool enable)
        {
            if (enable)
            {
                AudioController.Play(F88SoundManager.SoundType.BG_Music.ToString());

                // Crickets play only when the progress level is 0 and the quest status is at least
                // QuestStarted; every other combination gets birds.
                if (Client.LobbyManager.CurrentLobbyProgressLevel == 0 && Client.LobbyManager.CurrentLobbyQuestStatus >= F88LobbySubManager.CollectibleQuestStatus.QuestStarted)
                {
                    AudioController.Play(F88SoundManager.SoundType.Ambient_Crickets.ToString());
                }
                else
                {
                    AudioController.Play(F88SoundManager.SoundType.Ambient_Birds.ToString());
                }
            }
            else
            {
                // The stops are skipped when no AudioController instance exists.
                if (SingletonMonoBehaviour<AudioController>.Instance != null)
                {
                    AudioController.Stop(F88SoundManager.SoundType.BG_Music.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.Ambient_Crickets.ToString());
                    AudioController.Stop(F88SoundManager.SoundType.Ambient_Birds.ToString());
                }
            }

            Client.Broadcast(new F88SoundSourceEvent("WaterfallSound", enable));
        }
        #endregion
    }
}
