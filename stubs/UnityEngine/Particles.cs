// Stand-in of the Unity engine: ParticleSystem (its modules keep their values; Play/Stop/Pause only change the state, no particle is made) and the 2D physics query (no colliders: nothing is hit).
using System;

namespace UnityEngine
{
	public enum ParticleSystemStopBehavior
	{
		StopEmittingAndClear = 0,
		StopEmitting = 1
	}

	public enum ParticleSystemSimulationSpace
	{
		Local = 0,
		World = 1,
		Custom = 2
	}

	public struct ParticleSystemMinMaxCurve
	{
		public float constant;
		public float constantMin;
		public float constantMax;

		public ParticleSystemMinMaxCurve(float constant)
		{
			this.constant = constant;
			constantMin = constant;
			constantMax = constant;
		}

		public ParticleSystemMinMaxCurve(float min, float max)
		{
			constant = max;
			constantMin = min;
			constantMax = max;
		}

		public float Evaluate(float time) { return constant; }

		public static implicit operator ParticleSystemMinMaxCurve(float constant) { return new ParticleSystemMinMaxCurve(constant); }
	}

	public struct ParticleSystemMinMaxGradient
	{
		public Color color;
		public Color colorMin;
		public Color colorMax;

		public ParticleSystemMinMaxGradient(Color color)
		{
			this.color = color;
			colorMin = color;
			colorMax = color;
		}

		public static implicit operator ParticleSystemMinMaxGradient(Color color) { return new ParticleSystemMinMaxGradient(color); }
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
			public float remainingLifetime { get; set; }
			public float startLifetime { get; set; }
			public float startSize { get; set; }
			public Color32 startColor { get; set; }
			public float rotation { get; set; }
			public Vector3 axisOfRotation { get; set; }

			// Old name of startSize.
			public float size { get { return startSize; } set { startSize = value; } }
		}

		public struct EmitParams
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
			public float startLifetime { get; set; }
			public float startSize { get; set; }
			public Color32 startColor { get; set; }
		}

		// The module structs of Unity are views of the system: setting a value through a copy sets it on the system.
		public struct MainModule
		{
			internal ParticleSystem m_System;

			public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
			public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
			public bool playOnAwake { get { return m_System.m_PlayOnAwake; } set { m_System.m_PlayOnAwake = value; } }
			public ParticleSystemMinMaxCurve startDelay { get { return m_System.m_StartDelay; } set { m_System.m_StartDelay = value; } }
			public ParticleSystemMinMaxCurve startLifetime { get { return m_System.m_StartLifetime; } set { m_System.m_StartLifetime = value; } }
			public ParticleSystemMinMaxCurve startSpeed { get { return m_System.m_StartSpeed; } set { m_System.m_StartSpeed = value; } }
			public ParticleSystemMinMaxCurve startSize { get { return m_System.m_StartSize; } set { m_System.m_StartSize = value; } }
			public ParticleSystemMinMaxCurve startRotation { get { return m_System.m_StartRotation; } set { m_System.m_StartRotation = value; } }
			public ParticleSystemMinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
			public ParticleSystemMinMaxCurve gravityModifier { get { return m_System.m_Gravity; } set { m_System.m_Gravity = value; } }
			public float simulationSpeed { get { return m_System.m_SimulationSpeed; } set { m_System.m_SimulationSpeed = value; } }
			public ParticleSystemSimulationSpace simulationSpace { get { return m_System.m_Space; } set { m_System.m_Space = value; } }
			public int maxParticles { get { return m_System.m_MaxParticles; } set { m_System.m_MaxParticles = value; } }
		}

		public struct EmissionModule
		{
			internal ParticleSystem m_System;

			public bool enabled { get { return m_System.m_EmissionEnabled; } set { m_System.m_EmissionEnabled = value; } }
			public ParticleSystemMinMaxCurve rateOverTime { get { return m_System.m_Rate; } set { m_System.m_Rate = value; } }
		}

		internal float m_Duration = 5f;
		internal bool m_Loop = true;
		internal bool m_PlayOnAwake = true;
		internal ParticleSystemMinMaxCurve m_StartDelay = 0f;
		internal ParticleSystemMinMaxCurve m_StartLifetime = 5f;
		internal ParticleSystemMinMaxCurve m_StartSpeed = 5f;
		internal ParticleSystemMinMaxCurve m_StartSize = 1f;
		internal ParticleSystemMinMaxCurve m_StartRotation = 0f;
		internal ParticleSystemMinMaxGradient m_StartColor = Color.white;
		internal ParticleSystemMinMaxCurve m_Gravity = 0f;
		internal float m_SimulationSpeed = 1f;
		internal ParticleSystemSimulationSpace m_Space;
		internal int m_MaxParticles = 1000;
		internal bool m_EmissionEnabled = true;
		internal ParticleSystemMinMaxCurve m_Rate = 10f;

		private bool m_Playing;
		private bool m_Paused;

		public MainModule main { get { return new MainModule { m_System = this }; } }
		public EmissionModule emission { get { return new EmissionModule { m_System = this }; } }

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public bool isEmitting { get { return isPlaying && m_EmissionEnabled; } }
		/// <summary>
		/// No particle ever exists in this stub: the count stays 0, Emit and SetParticles do
		/// nothing, and GetParticles fills nothing and returns 0. Unity creates and tracks real
		/// particles.
		/// </summary>
		public int particleCount { get { return 0; } }
		/// <summary>
		/// In this stub time only changes when it is set, or through Stop or Simulate; in Unity it
		/// advances while the system plays.
		/// </summary>
		public float time { get; set; }

		// Old names of the main module's values.
		public float startLifetime { get { return m_StartLifetime.constant; } set { m_StartLifetime = value; } }
		public float startSize { get { return m_StartSize.constant; } set { m_StartSize = value; } }
		public float startSpeed { get { return m_StartSpeed.constant; } set { m_StartSpeed = value; } }
		public Color startColor { get { return m_StartColor.color; } set { m_StartColor = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public float duration { get { return m_Duration; } }
		public float playbackSpeed { get { return m_SimulationSpeed; } set { m_SimulationSpeed = value; } }

		private ParticleSystem[] Systems(bool withChildren)
		{
			if (!withChildren || gameObject == null) return new ParticleSystem[] { this };
			return GetComponentsInChildren<ParticleSystem>(true);
		}

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = true;
				p.m_Paused = false;
			}
		}

		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = false;
				p.m_Paused = false;
				p.time = 0f;
			}
		}

		public void Pause() { Pause(true); }

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren)) if (p.m_Playing) p.m_Paused = true;
		}

		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		/// <summary>
		/// Simulate only stores t in time here and ignores withChildren and restart; Unity advances
		/// the particle simulation by t.
		/// </summary>
		public void Simulate(float t) { time = t; }
		public void Simulate(float t, bool withChildren) { time = t; }
		public void Simulate(float t, bool withChildren, bool restart) { time = t; }
		public void Emit(int count) { }
		public void Emit(EmitParams emitParams, int count) { }
		/// <summary>
		/// IsAlive just mirrors isPlaying, so a paused or stopped system reports false, and
		/// withChildren is ignored; Unity reports whether the system or its children still emit or
		/// have live particles.
		/// </summary>
		public bool IsAlive() { return isPlaying; }
		public bool IsAlive(bool withChildren) { return isPlaying; }
		public int GetParticles(Particle[] particles) { return 0; }
		public int GetParticles(Particle[] particles, int size) { return 0; }
		public void SetParticles(Particle[] particles, int size) { }
		public void SetParticles(Particle[] particles) { }
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Every overload returns a hit with no collider, so it converts to false whatever the ray;
		/// Unity tests the ray against the 2D colliders in the scene.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
	}
}
