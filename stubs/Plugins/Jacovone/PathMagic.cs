// Stand-in of Jacovone's Path Magic (namespace Jacovone: PathMagic, a component that moves an object along a
// path): it moves nothing; whether it plays is kept (IsPlaying).
using UnityEngine;

namespace Jacovone
{
	public class PathMagic : MonoBehaviour
	{
		public bool IsPlaying { get; private set; }

		public void Play()
		{
			IsPlaying = true;
		}

		public void Stop()
		{
			IsPlaying = false;
		}
	}
}
