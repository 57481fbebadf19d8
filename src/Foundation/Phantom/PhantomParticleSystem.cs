using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A set of emitters started, stopped and aged together. Update takes the time since the last
	/// update from PhantomUtil.PhantomGetTimeMS.
	/// </summary>
	public class PhantomParticleSystem : IAsset
	{
		private static readonly List<WeakReference<PhantomParticleSystem>> s_AllSystems = new List<WeakReference<PhantomParticleSystem>>();
		private static int s_iNextSeed = 1;

		public readonly PhantomParticleSystemDef definition;
		public PhantomParticleEmitter[] emitters;
		/// <summary>
		/// When set, Stop also removes the live particles.
		/// </summary>
		public bool bKillOnStop;

		protected bool m_bLoops;
		protected bool m_bStarted;
		protected float m_fLastUpdateTimeMS = -1.0f;
		protected PhantomPoint m_Position = new PhantomPoint(0.5f, 0.5f);
		protected PhantomPoint m_GravityWell;
		protected bool m_bHasGravityWell;
		protected float m_fXScale = 1.0f;
		protected float m_fYScale = 1.0f;

		public PhantomParticleSystem(PhantomParticleSystemDef def)
		{
			definition = def ?? new PhantomParticleSystemDef(new PhantomParticleEmitterDef[0]);
			PhantomParticleEmitterDef[] defs = definition.emitters ?? new PhantomParticleEmitterDef[0];
			emitters = new PhantomParticleEmitter[defs.Length];
			for (int i = 0; i < defs.Length; i++)
			{
				emitters[i] = new PhantomParticleEmitter(defs[i], s_iNextSeed++);
			}
			lock (s_AllSystems)
			{
				s_AllSystems.Add(new WeakReference<PhantomParticleSystem>(this));
			}
		}

		/// <summary>
		/// Updates every particle system that is still in use.
		/// </summary>
		public static void UpdateAllObjects()
		{
			List<PhantomParticleSystem> live = new List<PhantomParticleSystem>();
			lock (s_AllSystems)
			{
				for (int i = s_AllSystems.Count - 1; i >= 0; i--)
				{
					PhantomParticleSystem system;
					if (s_AllSystems[i].TryGetTarget(out system))
					{
						live.Add(system);
					}
					else
					{
						s_AllSystems.RemoveAt(i);
					}
				}
			}
			foreach (PhantomParticleSystem system in live)
			{
				system.Update();
			}
		}

		/// <summary>
		/// A new system (a PhantomParticle) from the same definition with the same settings and no live particles.
		/// </summary>
		public PhantomParticleSystem Clone()
		{
			PhantomParticleSystem copy = new PhantomParticle(definition);
			copy.bKillOnStop = bKillOnStop;
			copy.SetLoopFlag(m_bLoops);
			copy.m_Position = m_Position;
			copy.m_fXScale = m_fXScale;
			copy.m_fYScale = m_fYScale;
			for (int i = 0; i < emitters.Length; i++)
			{
				copy.emitters[i].fullOffset = emitters[i].fullOffset;
				copy.emitters[i].bNewStyleClipRect = emitters[i].bNewStyleClipRect;
				copy.emitters[i].offsetX = emitters[i].offsetX;
				copy.emitters[i].offsetY = emitters[i].offsetY;
			}
			return copy;
		}

		public void SetLoopFlag(bool bLoop)
		{
			m_bLoops = bLoop;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.bLoops = bLoop;
			}
		}

		public void SetLoops(bool bLoops)
		{
			SetLoopFlag(bLoops);
		}

		public bool GetLoops()
		{
			return m_bLoops;
		}

		/// <summary>
		/// With full offset the whole emitter space is moved and scaled around the screen centre.
		/// </summary>
		public void ActivateFullOffset(bool bActive = true)
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.fullOffset = bActive;
			}
		}

		public void ActivateNewStyleClipping()
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.bNewStyleClipRect = true;
			}
		}

		/// <summary>
		/// Starts every emitter; fStartTimeSeconds is how far into the run to begin.
		/// </summary>
		public void Start(float fStartTimeSeconds = 0.0f)
		{
			m_bStarted = true;
			m_fLastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.Start(fStartTimeSeconds);
			}
		}

		public void Stop()
		{
			m_bStarted = false;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.Stop();
			}
			if (bKillOnStop)
			{
				KillAll();
			}
		}

		public void KillAll()
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.KillAll();
			}
		}

		/// <summary>
		/// True while any emitter runs or has live particles.
		/// </summary>
		public bool IsAnimating()
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				if (emitter.IsAlive())
				{
					return true;
				}
			}
			return false;
		}

		public int GetParticleCount()
		{
			int count = 0;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				count += emitter.GetParticleCount();
			}
			return count;
		}

		public void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			float dtMS = m_fLastUpdateTimeMS < 0.0f ? 0.0f : now - m_fLastUpdateTimeMS;
			m_fLastUpdateTimeMS = now;
			Advance(dtMS / 1000.0f);
		}

		public void Update(float x, float y)
		{
			m_Position = new PhantomPoint(x, y);
			Update();
		}

		/// <summary>
		/// Advances every emitter by dt seconds.
		/// </summary>
		public void Advance(float dt)
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.Update(dt);
			}
		}

		public void PlaceGravityWell(float x, float y)
		{
			m_GravityWell = new PhantomPoint(x, y);
			m_bHasGravityWell = true;
		}

		public void SetScale(float xScale, float yScale)
		{
			m_fXScale = xScale;
			m_fYScale = yScale;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.scale = new Vector2(xScale, yScale);
			}
		}

		/// <summary>
		/// Longest run in ms: each emitter's start offset plus its emitting time plus its longest
		/// particle life.
		/// </summary>
		public float GetEstimatedDuration()
		{
			float longest = 0.0f;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				PhantomParticleEmitterDef def = emitter.definition;
				longest = Math.Max(longest, def.emitterStartTimeOffset + Math.Max(0.0f, def.emitterDuration) + def.particleLifetimeMax);
			}
			return longest * 1000.0f;
		}

		/// <summary>
		/// Draws with the emitters where they are.
		/// </summary>
		public void Draw()
		{
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.Draw(null, null);
			}
		}

		/// <summary>
		/// Draws with the emitter space moved so its centre is at (x, y).
		/// </summary>
		public void Draw(float x, float y)
		{
			m_Position = new PhantomPoint(x, y);
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.offsetX = x - 0.5f;
				emitter.offsetY = y - 0.5f;
				emitter.Draw(null, null);
			}
		}

		public void Unload()
		{
			m_bStarted = false;
			foreach (PhantomParticleEmitter emitter in emitters)
			{
				emitter.Stop();
				emitter.Unload();
			}
		}

		#region IAsset

		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			return Clone();
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			PhantomParticleSystem other = asset_Other as PhantomParticleSystem;
			return other != null && other.definition == definition;
		}

		public void ReleaseAsset()
		{
			Stop();
			KillAll();
		}

		public void StartAnimating()
		{
			Start(0.0f);
		}

		public void StopAnimating()
		{
			Stop();
		}

		public float GetAssetDuration()
		{
			return GetEstimatedDuration();
		}

		public void UpdateAsset(float x, float y)
		{
			Update(x, y);
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
			Draw(x, y);
		}

		#endregion
	}
}
