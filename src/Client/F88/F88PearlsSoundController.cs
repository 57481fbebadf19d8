/*
 * Plays a fixed ambient list for a lobby whatever its level. Awake fills the list, so it must run
 * before ToggleBackgroundSounds enables sound. Disabling stops every sound on the audio
 * controller.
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
    public class F88PearlsSoundController : F88BaseSoundController
    {
        /// <summary>
        /// Sound ids played on enable; holds only Lobby9_Ambient.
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

        /// <summary>
        /// Builds one flat list; no lobby level is consulted.
        /// </summary>
        private void setSoundsPerPhase()
        {
            _sounds = new List<string>(){F88SoundManager.SoundType.Lobby9_Ambient.ToString()};
        }

        #endregion
    }
}
