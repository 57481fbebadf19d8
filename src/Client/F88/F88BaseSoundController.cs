/*
 * Base for lobby sound controllers; each subclass turns its own background sounds on or off.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public abstract class F88BaseSoundController : F88MonoBehaviour
	{
		public abstract void ToggleBackgroundSounds(bool enable);
	}
}
