// Stand-in of the Unity engine: UnityEngine.SceneManagement. There is one scene ("Main"); loading a scene
// destroys every root object not marked DontDestroyOnLoad (LoadSceneMode.Single).
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get { return true; } }
		public bool IsValid() { return true; }
	}

	public static class SceneManager
	{
		static Scene s_Active = new Scene { name = "Main", buildIndex = 0 };

		public static Scene GetActiveScene()
		{
			return s_Active;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (mode == LoadSceneMode.Single)
			{
				Engine.UnloadScene();
			}
			s_Active = new Scene { name = sceneName, buildIndex = 0 };
		}

		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
		{
			LoadScene("Scene" + sceneBuildIndex, mode);
			s_Active = new Scene { name = s_Active.name, buildIndex = sceneBuildIndex };
		}
	}
}
