/*
 * MonoBehaviour that serves as the ISGMonoBehaviour coroutine host. It maps each interface call
 * explicitly onto MonoBehaviour's own coroutine methods and relays Unity's application pause
 * message to ApplicationPauseEvent subscribers.
 */
namespace RENNOTIA
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class CoroutineRunner : MonoBehaviour, ISGMonoBehaviour
	{
		public const string SCENE_PREFAB_ASSET_PATH = "ScenePrefabs/Coroutines";
	
		public event Action<bool> ApplicationPauseEvent;

		/// <summary>
		/// These explicit implementations are reachable only through the interface, and each one
		/// forwards to MonoBehaviour's method through base.
		/// </summary>
		Coroutine ISGMonoBehaviour.StartCoroutine(IEnumerator coroutine)
		{
			return base.StartCoroutine(coroutine);
		}

		Coroutine ISGMonoBehaviour.StartCoroutine(string coroutine, object value)
		{
			return base.StartCoroutine(coroutine, value);
		}

		void ISGMonoBehaviour.StopAllCoroutines()
		{
			base.StopAllCoroutines();
		}

		void ISGMonoBehaviour.StopCoroutine(Coroutine coroutine)
		{
			base.StopCoroutine(coroutine);
		}

		void ISGMonoBehaviour.StopCoroutine(IEnumerator coroutine)
		{
			base.StopCoroutine(coroutine);
		}

		void ISGMonoBehaviour.StopCoroutine(string coroutine)
		{
			base.StopCoroutine(coroutine);
		}

		/// <summary>
		/// Same stepping as SGClient.ParallelCoroutine: one step per enumerator per frame, with
		/// yielded values ignored.
		/// </summary>
		public IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines)
		{
			List<IEnumerator> running = new List<IEnumerator>(coroutines);
			while (running.Count > 0)
			{
				for (int i = 0; i < running.Count; i++)
				{
					if (!running[i].MoveNext())
					{
						running.RemoveAt(i);
						i--;
					}
				}
				yield return null;
			}
		}
	
		private void OnApplicationPause(bool isPaused)
		{
			// The event is null when nobody has subscribed.
			if (ApplicationPauseEvent != null)
			{
				ApplicationPauseEvent(isPaused);
			}
		}
	}
}
