// Stand-in of the Unity engine: Time, a frame-based clock advanced by Engine.RunFrame (see Engine.cs):
// every frame lasts Engine.FrameDuration (default 1/60 s) unless Engine.UseRealTime is set.
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;
		internal static double s_Unscaled;
		static float s_DeltaTime;
		static float s_UnscaledDeltaTime;
		static int s_FrameCount;
		static float s_TimeScale = 1f;

		public static float time
		{
			get { return (float)s_Time; }
		}

		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float smoothDeltaTime
		{
			// No smoothing in this stub: the scaled frame time itself, unlike Unity, which
			// averages recent frames.
			get { return s_DeltaTime; }
		}

		public static float unscaledTime
		{
			get { return (float)s_Unscaled; }
		}

		public static float unscaledDeltaTime
		{
			get { return s_UnscaledDeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			// This is frame-summed unscaled time, unlike Unity's wall clock.
			get { return (float)s_Unscaled; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		internal static void Advance(double dt)
		{
			s_UnscaledDeltaTime = (float)dt;
			s_DeltaTime = (float)(dt * s_TimeScale);
			if (s_FrameCount > 0)
			{
				s_Unscaled += dt;
				s_Time += dt * s_TimeScale;
			}
			s_FrameCount++;
		}

		internal static void Reset()
		{
			s_Time = 0;
			s_Unscaled = 0;
			s_DeltaTime = 0f;
			s_UnscaledDeltaTime = 0f;
			s_FrameCount = 0;
			s_TimeScale = 1f;
		}
	}
}
