// Stand-in of the Unity engine: screen, device, quality, profiler and platform calls (a desktop player that is not on Android; values can be set by a caller).
using System;

namespace UnityEngine
{
	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3
	}

public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 96f;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
		/// <summary>
		/// Built from the window size with a fixed 60 Hz, whereas a windowed Unity player reports
		/// the desktop's resolution and refresh rate.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }

		/// <summary>
		/// Takes effect at once, whereas Unity switches resolution when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "PC";
		public static string deviceName { get; set; } = Environment.MachineName;
		// Stable for this machine and user, 40 hex digits as on a desktop player; a caller may set another.
		public static string deviceUniqueIdentifier { get; set; } = MachineId();
		public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
		// As a player reports it: name, version and word size ("Unix 6.8.0.0 64bit").
		public static string operatingSystem { get; set; } = Environment.OSVersion.Platform + " " + Environment.OSVersion.Version + (Environment.Is64BitOperatingSystem ? " 64bit" : " 32bit");
		public static string processorType { get; set; } = "x86_64";
		public static int processorCount { get; set; } = Environment.ProcessorCount;
		public static int processorFrequency { get; set; } = 2000;
		public static int systemMemorySize { get; set; } = 8192;
		public static int graphicsMemorySize { get; set; } = 1024;
		public static string graphicsDeviceName { get; set; } = "Null Device";
		public static int maxTextureSize { get; set; } = 8192;
		public static bool supportsVibration { get; set; }

		private static string MachineId()
		{
			using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
			{
				byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
			}
		}
	}

	public enum AnisotropicFiltering
	{
		Disable = 0,
		Enable = 1,
		ForceEnable = 2
	}

	public enum BlendWeights
	{
		OneBone = 1,
		TwoBones = 2,
		FourBones = 4
	}

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		public static int vSyncCount { get; set; } = 1;
		public static int maxQueuedFrames { get; set; } = 2;
		public static int masterTextureLimit { get; set; }
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	// Not on Android: every Java call answers its type's default, except that a Java object asked for is a blank one
	// (so a chain of calls, as the game makes them, answers defaults rather than failing halfway).
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		static T Answer<T>()
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(null) : default(T);
		}

		public T Call<T>(string methodName, params object[] args) { return Answer<T>(); }
		public void Call(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T Get<T>(string fieldName) { return Answer<T>(); }
		public void Set<T>(string fieldName, T val) { }
		public T GetStatic<T>(string fieldName) { return Answer<T>(); }
		public void SetStatic<T>(string fieldName, T val) { }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
		public static int DetachCurrentThread() { return 0; }
	}
}

namespace UnityEngine.Profiling
{
	public static class Profiler
	{
		public static long GetRuntimeMemorySizeLong(Object o) { return 0L; }
		/// <summary>
		/// These read the .NET garbage collector, so they count managed memory only, whereas
		/// Unity's allocated and reserved totals include the engine's native memory.
		/// </summary>
		public static long GetMonoUsedSizeLong() { return GC.GetTotalMemory(false); }
		public static long GetMonoHeapSizeLong() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
		public static long GetTotalAllocatedMemoryLong() { return GC.GetTotalMemory(false); }
		public static long GetTotalReservedMemoryLong() { return GC.GetGCMemoryInfo().TotalCommittedBytes; }
		public static long GetTotalUnusedReservedMemoryLong() { return Math.Max(0L, GC.GetGCMemoryInfo().TotalCommittedBytes - GC.GetTotalMemory(false)); }
		public static void BeginSample(string name) { }
		public static void EndSample() { }
	}
}

namespace UnityEngine.Analytics
{
	// Named only in using lines.
	internal static class AnalyticsNamespace
	{
	}
}

namespace UnityEngine.TestTools
{
	internal static class TestToolsNamespace
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal static class SocialPlatformsNamespace
	{
	}
}

namespace UnityEngine.Internal
{
	internal static class InternalNamespace
	{
	}
}

namespace Unity.IL2CPP
{
	internal static class Il2CppNamespace
	{
	}
}
