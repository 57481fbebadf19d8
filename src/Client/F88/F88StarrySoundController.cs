/*
 * Plays a lobby's background audio the same way at every lobby level. Five named sound-source
 * events are broadcast, then the sound ids from a list built in Awake are played, so Awake must
 * run before enabling. Disabling stops every sound on the audio controller and sends no events.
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
    public class F88StarrySoundController : F88BaseSoundController
    {
        /// <summary>
        /// Holds only Lobby6_Music_Tier5.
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
                // The events carry the enable flag, which is always true in this branch.
                Client.Broadcast(new F88SoundSourceEvent("SmallFire", enable));
                Client.Broadcast(new F88SoundSourceEvent("Lamp", enable));
                Client.Broadcast(new F88SoundSourceEvent("OldWomanIdle", enable));
                Client.Broadcast(new F88SoundSourceEvent("Crickets", enable));
                Client.Broadcast(new F88SoundSourceEvent("Frog", enable));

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
            _sounds = new List<string>(){F88SoundManager.SoundType.Lobby6_Music_Tier5.ToString()};
        }

        #endregion
    }
}
