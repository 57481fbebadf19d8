// Stand-in of the Unity engine: Application. Quit() sets Application.QuitRequested, which the host's frame loop
// reads (Engine.RunUntilQuit stops on it). Data folders live under UNITY_DATA_PATH if set, else ./run/ of the
// current directory: persistentDataPath = <root>/persistent, temporaryCachePath = <root>/cache, dataPath = <root>/data.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23,
		Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30,
		SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37,
		Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42,
		Hungarian = 18
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ApplicationSandboxType
	{
		Unknown = 0,
		NotSandboxed = 1,
		Sandboxed = 2,
		SandboxBroken = 3
	}

	public static class Application
	{
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		// Set by Quit(); the host stops its frame loop when it is true.
		public static bool QuitRequested { get; internal set; }

		public static int QuitExitCode { get; private set; }

		public static void Quit()
		{
			Quit(0);
		}

		public static void Quit(int exitCode)
		{
			QuitExitCode = exitCode;
			QuitRequested = true;
		}

		static string Root
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				return string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "run") : env;
			}
		}

		static string Folder(string name)
		{
			string p = Path.Combine(Root, name);
			Directory.CreateDirectory(p);
			return p;
		}

		public static string persistentDataPath
		{
			get { return Folder("persistent"); }
		}

		public static string temporaryCachePath
		{
			get { return Folder("cache"); }
		}

		public static string dataPath
		{
			get { return Folder("data"); }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(dataPath, "StreamingAssets"); }
		}

		// A desktop player of a platform the game builds for (its asset bundle folders name Android, iOS, WebGL,
		// Windows and OSX only).
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.WindowsPlayer; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isMobilePlatform
		{
			get { return false; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string version { get; set; } = "1.0.0";

		public static string unityVersion
		{
			get { return "2019.4.0f1"; }
		}

		public static string identifier { get; set; } = "com.example.game";

		public static string productName { get; set; } = "Game";

		public static string companyName { get; set; } = "Company";

		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static ApplicationSandboxType sandboxType
		{
			get { return ApplicationSandboxType.NotSandboxed; }
		}

		public static bool runInBackground { get; set; }

		public static int targetFrameRate { get; set; } = -1;

		// URLs opened by the game, kept for a caller to look at; nothing is opened.
		public static string LastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			LastOpenedURL = url;
			Debug.Log("Application.OpenURL: " + url);
		}

		// No advertising identifier on this machine: answers "not supported".
		public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
		{
			return false;
		}
	}
}
