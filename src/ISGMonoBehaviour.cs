namespace RENNOTIA
{
	using System.Collections;
	using UnityEngine;

	/// <summary>
	/// Coroutine host: what a MonoBehaviour offers for running coroutines, so code that is not a
	/// component (the client, the services) can run them on one.
	/// </summary>
	public interface ISGMonoBehaviour
	{
		Coroutine StartCoroutine(IEnumerator coroutine);

		Coroutine StartCoroutine(string coroutine, object value);

		void StopAllCoroutines();

		void StopCoroutine(Coroutine coroutine);

		void StopCoroutine(IEnumerator coroutine);

		void StopCoroutine(string coroutine);
	}
}
