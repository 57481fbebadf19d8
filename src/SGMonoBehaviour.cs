/*
 * Base MonoBehaviour that gives derived components access to the shared client and a way to step
 * several coroutines side by side. The explicit ISGMonoBehaviour members forward to Unity's own
 * coroutine methods. Code that holds only the interface can therefore start and stop coroutines on
 * this component.
 */
using RENNOTIA.Client;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA
{
    public class SGMonoBehaviour : MonoBehaviour, ISGMonoBehaviour
    {
        protected ISGClient Client
        {
            get { return SGClient.BaseInstance; }
        }

        public void DestroyGameObject()
        {
            Destroy(gameObject);
        }

        public IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines)
        {
            // The input is copied, so removals leave the caller's sequence alone. Each pass
            // advances every live coroutine one step and then waits one frame.
            var running = new List<IEnumerator>(coroutines);
            while (running.Count > 0)
            {
                for (var i = 0; i < running.Count; i++)
                {
                    // Only MoveNext is called. The value an inner coroutine yields is never read,
                    // so a yielded wait does not delay that coroutine's next step.
                    if (running[i].MoveNext() == false)
                    {
                        running.RemoveAt(i);
                        // Stepping back after RemoveAt keeps the element that shifted into slot i
                        // from being skipped.
                        i--;
                    }
                }
                yield return null;
            }
        }

        Coroutine ISGMonoBehaviour.StartCoroutine(IEnumerator coroutine)
        {
            return StartCoroutine(coroutine);
        }

        Coroutine ISGMonoBehaviour.StartCoroutine(string coroutine, object value)
        {
            return StartCoroutine(coroutine, value);
        }

        void ISGMonoBehaviour.StopAllCoroutines()
        {
            StopAllCoroutines();
        }

        void ISGMonoBehaviour.StopCoroutine(Coroutine coroutine)
        {
            StopCoroutine(coroutine);
        }

        void ISGMonoBehaviour.StopCoroutine(IEnumerator coroutine)
        {
            StopCoroutine(coroutine);
        }

        void ISGMonoBehaviour.StopCoroutine(string coroutine)
        {
            StopCoroutine(coroutine);
        }
    }
}
