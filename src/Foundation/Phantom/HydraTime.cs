using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The games' clock (ms of PhantomUtil.PhantomGetTimeMS) and a table of timers addressed by
	/// id. Update runs every timer once a frame.
	/// </summary>
	public static class HydraTime
	{
		private static readonly Dictionary<int, HydraTimer> s_Timers = new Dictionary<int, HydraTimer>();
		private static int s_iNextID = 1;
		private static float s_fLastUpdateTime = -1.0f;
		private static float s_fDeltaTime;

		public static float Time
		{
			get { return PhantomUtil.PhantomGetTimeMS(); }
		}

		/// <summary>
		/// Ms between the last two Update calls.
		/// </summary>
		public static float DeltaTime
		{
			get { return s_fDeltaTime; }
		}

		/// <summary>
		/// Makes a timer and returns its id. With an id of -1 (or one not in use yet) a timer is
		/// made; an id in use gets its callback replaced.
		/// </summary>
		public static int InitializeTimer(int iTimerID = -1, Action callback = null)
		{
			HydraTimer timer;
			if (iTimerID >= 0 && s_Timers.TryGetValue(iTimerID, out timer))
			{
				timer.SetCallback(callback);
				return iTimerID;
			}
			if (iTimerID < 0)
			{
				iTimerID = s_iNextID++;
			}
			else if (iTimerID >= s_iNextID)
			{
				s_iNextID = iTimerID + 1;
			}
			s_Timers[iTimerID] = new HydraTimer(callback);
			return iTimerID;
		}

		/// <summary>
		/// Starts timer iTimerID (made if needed; -1 makes a new one) and returns its id; a null
		/// callback keeps the one the timer was made with.
		/// </summary>
		public static int StartTimer(float fDurationMS, bool bLoops, int iTimerID, Action callback)
		{
			if (callback == null)
			{
				return StartTimer(fDurationMS, bLoops, iTimerID);
			}
			iTimerID = InitializeTimer(iTimerID, callback);
			s_Timers[iTimerID].StartTimer(fDurationMS, bLoops);
			return iTimerID;
		}

		/// <summary>
		/// Starts timer iTimerID keeping the callback it has.
		/// </summary>
		public static int StartTimer(float fDurationMS, bool bLoops, int iTimerID)
		{
			HydraTimer timer;
			if (iTimerID < 0 || !s_Timers.TryGetValue(iTimerID, out timer))
			{
				iTimerID = InitializeTimer(iTimerID, null);
				timer = s_Timers[iTimerID];
			}
			timer.StartTimer(fDurationMS, bLoops);
			return iTimerID;
		}

		/// <summary>
		/// A new timer that calls callback after fDurationMS (and again each period when looping).
		/// </summary>
		public static int StartTimer(float fDurationMS, bool bLoops, Action callback)
		{
			return StartTimer(fDurationMS, bLoops, -1, callback);
		}

		/// <summary>
		/// A new one-shot timer that calls callback after fDurationMS.
		/// </summary>
		public static int StartTimer(float fDurationMS, Action callback)
		{
			return StartTimer(fDurationMS, false, -1, callback);
		}

		public static void StopTimer(int iTimerID, bool bCallHandlerFunc = false)
		{
			HydraTimer timer;
			if (s_Timers.TryGetValue(iTimerID, out timer))
			{
				timer.StopTimer(bCallHandlerFunc);
			}
		}

		/// <summary>
		/// An unknown id counts as finished.
		/// </summary>
		public static bool IsTimerFinished(int iTimerID)
		{
			HydraTimer timer;
			return !s_Timers.TryGetValue(iTimerID, out timer) || timer.IsFinished();
		}

		public static HydraTimer GetHydraTimerByID(int iTimerID)
		{
			HydraTimer timer;
			if (!s_Timers.TryGetValue(iTimerID, out timer))
			{
				InitializeTimer(iTimerID, null);
				timer = s_Timers[iTimerID];
			}
			return timer;
		}

		public static void DestroyTimers()
		{
			s_Timers.Clear();
		}

		/// <summary>
		/// Ms that a number of frames lasts at the given rate.
		/// </summary>
		public static float CalculateDurationOverFrames(float fFrames, float fFps = 30.0f)
		{
			if (fFps <= 0.0f)
			{
				return 0.0f;
			}
			return fFrames * 1000.0f / fFps;
		}

		/// <summary>
		/// Advances the clock's delta and runs every timer; a callback may start or stop timers.
		/// </summary>
		public static void Update()
		{
			float now = Time;
			s_fDeltaTime = s_fLastUpdateTime < 0.0f ? 0.0f : now - s_fLastUpdateTime;
			s_fLastUpdateTime = now;
			List<HydraTimer> timers = new List<HydraTimer>(s_Timers.Values);
			foreach (HydraTimer timer in timers)
			{
				timer.Update();
			}
		}
	}
}
