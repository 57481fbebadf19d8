using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shakes the camera it sits on: for the given time (ms) the camera jumps each frame to a
	/// random offset of up to fury pixels from where it stood, then goes back there.
	/// </summary>
	public class ScreenShake : MonoBehaviour
	{
		public float fury = 5.0f;

		public IEnumerator Shake(float duration)
		{
			Vector3 restPosition = transform.localPosition;
			float fEndTime = PhantomUtil.PhantomGetTimeMS() + duration;
			while (PhantomUtil.PhantomGetTimeMS() < fEndTime)
			{
				transform.localPosition = restPosition + new Vector3(Random.Range(-fury, fury), Random.Range(-fury, fury), 0.0f);
				yield return null;
			}
			transform.localPosition = restPosition;
		}
	}
}
