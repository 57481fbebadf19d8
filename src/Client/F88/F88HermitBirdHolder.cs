/*
 * Holds one animated lobby collectible and can restart its idle clip on layer 0 at a random
 * normalized time between 0 and 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88HermitBirdHolder : F88MonoBehaviour
	{
		public AnimatedCollectible Bird;

		public void RandomizeAnimation()
		{
			if (Bird != null)
			{
				Animator animator = Bird.GetComponent<Animator>();
				if (animator == null) return;
				animator.Play("Bird_Idle", 0, UnityEngine.Random.Range(0f,1f));			
			}
		}
	}
}
