/*
 * On start, puts each cloud animation at a random point so the clouds don't move in step, and
 * optionally fires one fog trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88FogCloudsController : F88MonoBehaviour
    {
        [SerializeField]
        private Animator _fogAnimator;
        [SerializeField]
        private string _fogTransition;
        [SerializeField]
        private RectTransform _fogEffectsHolder;
        [SerializeField]
        private List<Animator> _cloudAnimatorList;

        private const string ANIMATOR_CLOUD_EVOLVE_NAME = "CloudEvolve";

        private void Start()
        {
            initializeFogCloudRandomAnimations();
            setFogPositionTransition();
        }

        private void initializeFogCloudRandomAnimations()
        {
            // Make sure that the cloud animations are'nt synchronized
            foreach (Animator animator in _cloudAnimatorList)
            {
                // A normalized time between 1 and 2 starts a looping state partway through a
                // cycle. For example, 1.4 starts it 40% into the loop.
                animator.Play(ANIMATOR_CLOUD_EVOLVE_NAME, 0, Random.Range(1f, 2f));
            }
        }

        private void setFogPositionTransition()
        {
            // The fog trigger is optional. A missing animator or an empty trigger name skips it.
            if (_fogAnimator == null || string.IsNullOrEmpty(_fogTransition)) { return; }

            _fogAnimator.SetTrigger(_fogTransition);
        }
    }
}
