/*
 * Plays or stops PathMagic objects when an F88AnimatorController reports events. Start registers
 * one handler keyed by each list index plus a StopAll handler. OnDestroy unregisters the same
 * keys, and PerformAnimation only sets the PerformAnimation trigger on the animator.
 */
using System.Collections.Generic;
using Jacovone;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88PathMagicController : SGMonoBehaviour 
    {
        private const string ANIMATOR_CONTROLLER_PERFORM_ANIMATION = "PerformAnimation";

        [SerializeField]
        private F88AnimatorController _animatorController = null;

        [SerializeField]
        private List< PathMagic > _pathMagicObjects = null;

        private void Start()
        {
            for(int i = 0; i < _pathMagicObjects.Count; i++)
            {
                _animatorController.Register( i, OnAnimationEventHappen );
            }

            _animatorController.Register("StopAll", OnStopAllAnimationsEventHappen);
        }

        private void OnDestroy()
        {
            for(int i = 0; i < _pathMagicObjects.Count; i++)
            {
                _animatorController.Unregister( i, OnAnimationEventHappen );
            }

            _animatorController.Unregister("StopAll", OnStopAllAnimationsEventHappen);
        }

        public void PerformAnimation()
        {
            _animatorController.SetAnimatorTrigger( ANIMATOR_CONTROLLER_PERFORM_ANIMATION );
        }

        /// <summary>
        /// The index is the key registered in Start, so it lies from 0 to Count-1 of the list as it
        /// stood then.
        /// </summary>
        private void OnAnimationEventHappen(int index)
        {
            _pathMagicObjects[ index ].Play();
        }

        /// <summary>
        /// The string argument is ignored, and every object in the list is stopped.
        /// </summary>
        private void OnStopAllAnimationsEventHappen(string unused)
        {
            foreach(var pathMagicObj in _pathMagicObjects)
            {
                pathMagicObj.Stop();
            }
        }
    }
}
