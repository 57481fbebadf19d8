/*
 * Starts a coin-burst animation as soon as the object starts, choosing the animation variant from
 * a serialized index passed to the Animator. Two public methods broadcast named coin sound events
 * through the client mixer.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88CoinBurstController : F88MonoBehaviour
    {
        [SerializeField]
        private int m_BurstTypeIndex;
        [SerializeField]
        private Animator m_Animator;

        private const string ANIMATOR_BURST_TYPE_INDEX = "BurstTypeIndex";
        private const string ANIMATOR_BURST_TRIGGER = "BurstTrigger";

        private void Start()
        {
            InvokeBurstAnimation();
        }

        public void InvokeBurstAnimation()
        {
            // The integer is set before the trigger so that the transition the trigger starts can
            // read the chosen variant.
            m_Animator.SetInteger(ANIMATOR_BURST_TYPE_INDEX, m_BurstTypeIndex);
            m_Animator.SetTrigger(ANIMATOR_BURST_TRIGGER);
        }

        /* SFX */
        public void PlayCoinDropStone1Sound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinOnStoneFloor1", playInMixer: true));
        }

        public void PlayCoinDropStone2Sound()
        {
            Client.Broadcast(new F88SoundSourceEvent("CoinOnStoneFloor2", playInMixer: true));
        }
    }
}
