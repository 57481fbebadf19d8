/*
 * Fires single particles one at a time, each from a randomly chosen system in m_ParticleSystems,
 * with m_EmitInterval seconds between them. The count is set by a normalized strength.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class ParticleEffectEmitter : F88MonoBehaviour
    {
        [SerializeField]
        private int m_MinEmit;

        [SerializeField]
        private int m_MaxEmit;

        [SerializeField]
        private float m_EmitInterval;

        [SerializeField]
        private ParticleSystem[] m_ParticleSystems;

        public void PlayEffect(float normalizedValue)
        {
            // Mathf.Lerp clamps the strength to 0..1 and the result is rounded up. For example, a
            // min of 5, a max of 20 and a strength of 0.5 give 12.5, which becomes 13.
            int amount = Mathf.CeilToInt(Mathf.Lerp(m_MinEmit, m_MaxEmit, normalizedValue));
            StartCoroutine(ShootParticles(amount));
        }

        private void Emit(ParticleSystem pSys, int amount)
        {
            pSys.Emit(amount);
        }

        private IEnumerator ShootParticles(int amount)
        {
            for(int i = 0; i < amount; i++)
            {
                // The integer Random.Range excludes its upper bound, so every array index can be
                // picked.
                ParticleSystem pSys = m_ParticleSystems[Random.Range(0, m_ParticleSystems.Length)];
                Emit(pSys, 1);
                yield return new WaitForSeconds(m_EmitInterval);
            }
        }
    }
}
