// Stand-in of the Mobile Movie Texture plugin's MobileMovieTexture. The project holds another part of the
// plugin's namespace (MMT, in src/MMT). It decodes nothing: what is set on it (material, path,
// loop count, pause) is kept, but no movie ever loads, so IsLoaded and IsPlaying stay false and Width and
// Height stay 0, as for a movie file that cannot be opened.
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture
	{
		public Material MovieMaterial { get; set; }

		public string Path { get; set; }

		public bool AbsolutePath { get; set; }

		public bool ShouldPauseOnLastFrame { get; set; }

		public int LoopCount { get; set; }

		public bool Pause { get; set; }

		public int Width
		{
			get { return 0; }
		}

		public int Height
		{
			get { return 0; }
		}

		public bool IsLoaded
		{
			get { return false; }
		}

		public bool IsPlaying
		{
			get { return false; }
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void Update()
		{
		}

		public void OnDestroy()
		{
		}
	}
}
