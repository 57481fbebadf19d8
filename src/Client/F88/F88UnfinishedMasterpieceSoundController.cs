/*
 * Broadcasts a DragonRoar sound-source event and plays one fixed ambient sound for a lobby,
 * whatever its level. Awake fills the list, so it must run before enabling. Disabling stops every
 * sound on the audio controller.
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
    public class F88UnfinishedMasterpieceSoundController : F88BaseSoundController
    {
        /// <summary>
        /// Holds only Lobby10_Ambient, set in Awake.
        /// </summary>
        private List<string> _sounds;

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
                // Sent only on enable; the disable path sends no DragonRoar event with false.
                Client.Broadcast(new F88SoundSourceEvent("DragonRoar", enable));

                foreach (string sound in _sounds)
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
            //there is no differentiation in the lobby phases, so all we need is just a catch-all collection
            _sounds = new List<string>(){F88SoundManager.SoundType.Lobby10_Ambient.ToString()};
        }

        #endregion
    }
}
