/*
 * Mirrors a ParticleSystem's live particles with pooled copies of a prefab. Start allocates the
 * particle buffer and a pool of maxParticles instances parented here. LateUpdate, on alternate
 * frames, places pool object i on live particle i and hides the rest; spawn and despawn are
 * virtual.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class PrefabParticles : F88MonoBehaviour
	{
        /// <summary>
        /// With 1, the work runs on alternate frames: at 0 LateUpdate does it and resets to 1, and
        /// the next frame decrements to 0 and returns.
        /// </summary>
        private const int FRAME_SKIP_VALUE = 1;
        private int _frameSkipsRemaining; 

        [SerializeField] protected GameObject prefabGameObject;
		[SerializeField] protected int maxParticles = 100;
		protected ParticleSystem.Particle[] particleArray;
		protected Transform[] objectPool;
		
		protected float totalParticleLifetime;
		
		protected ParticleSystem particleSystem;

		protected void Awake()
		{
			particleSystem = GetComponent<ParticleSystem>();
			totalParticleLifetime = particleSystem.startLifetime;
		}
		
		private void Start()
		{
			particleArray = new ParticleSystem.Particle[maxParticles];
			objectPool = CreateInstances();
            _frameSkipsRemaining = 0; // Set to 0 in order to update during the first frame
        }
		
		/// <summary>
		/// An override must return at least maxParticles entries, since LateUpdate indexes the pool
		/// by every live particle index; null entries are skipped.
		/// </summary>
		protected virtual Transform[] CreateInstances() 
		{
			var instances = new Transform[maxParticles];

			for (int i = 0; i < maxParticles; i++)
			{
				var instance = Instantiate (prefabGameObject);
				instances[i] = instance.GetComponent<Transform>();
				instances[i].SetParent(transform);
			}

			return instances;
		}

        void LateUpdate()
        {
            if (particleSystem == null || !particleSystem.isPlaying)
                return;

            if (_frameSkipsRemaining > 0)
            {
                _frameSkipsRemaining--;
                return;
            }
            else
            {
                // Repopulate the skips
                _frameSkipsRemaining = FRAME_SKIP_VALUE;
            }

            // GetParticles fills the buffer from index 0 and returns the live count, at most
            // maxParticles; pool objects from that count upward are hidden.
            int aliveParticles = particleSystem.GetParticles(particleArray);
            for (int i = 0; i < aliveParticles; i++)
            {
                SpawnParticle(i);
            }
            for (int i = aliveParticles; i < objectPool.Length; i++)
            {
                DespawnParticle(i);
            }
        }
		
		protected virtual void SpawnParticle(int index)
		{
			if (objectPool == null)
				return;
			
			var o = objectPool[index];
			if (o != null) {
				o.gameObject.SetActive(true);
				// The prefab's transform is the base: position is offset by the particle's, the
				// particle's angle about its axis is applied to the prefab rotation, and scale is
				// multiplied by particle size.
				o.position = prefabGameObject.transform.position + particleArray[index].position;
				o.localRotation = Quaternion.AngleAxis(particleArray[index].rotation, particleArray[index].axisOfRotation) * prefabGameObject.transform.rotation;
				o.localScale = prefabGameObject.transform.localScale * particleArray[index].size;
			}
		}
		
		protected virtual void DespawnParticle(int index)
		{
			
			if (objectPool == null || objectPool[index] == null)
				return;
			
			objectPool[index].gameObject.SetActive(false);
		}
	}
}
