/*
 * Each emitter keeps its live particles in a list and is driven by a caller that calls Start, then
 * Update each frame and Draw after it. Update first ages, moves and culls existing particles,
 * then, only while running, turns elapsed active time into particle emissions through a fractional
 * accumulator. Emit fills particles from the definition, drawing random spreads from one seeded
 * generator, and ApplyGradients sets their look from their age. Draw creates the mesh renderable
 * on first use and refills it from the list; Unload destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Runs one emitter definition: emits particles at its rate while running, moves and ages
	/// them, and removes them at the end of their life. Times given to Update are in seconds.
	/// </summary>
	public class PhantomParticleEmitter
	{
		public readonly PhantomParticleEmitterDef definition;
		/// <summary>
		/// The live particles, oldest first.
		/// </summary>
		public readonly List<PhantomUnityParticle> m_vParticleRenderList = new List<PhantomUnityParticle>();
		public Vector2 scale = new Vector2(1.0f, 1.0f);
		public bool bNewStyleClipRect;
		public bool fullOffset;
		public float offsetX;
		public float offsetY;
		public bool bLoops;

		/// <summary>
		/// Seeded per emitter, so the same seed gives the same spawn spread, velocities and
		/// lifetimes.
		/// </summary>
		private readonly System.Random m_Random;
		private bool m_bRunning;
		private float m_fRunTime;
		/// <summary>
		/// Carries fractional particles between updates; at 10 per second and dt 0.016, each update
		/// adds 0.16, so the first particle comes on the seventh update.
		/// </summary>
		private float m_fEmitAccumulator;
		private bool m_bBurstDone;
		private PhantomParticleMeshRenderable m_Renderable;

		public PhantomParticleEmitter(PhantomParticleEmitterDef def, int seed)
		{
			definition = def ?? new PhantomParticleEmitterDef();
			m_Random = new System.Random(seed);
		}

		public bool IsRunning()
		{
			return m_bRunning;
		}

		/// <summary>
		/// True while the emitter runs or any of its particles is alive.
		/// </summary>
		public bool IsAlive()
		{
			return m_bRunning || m_vParticleRenderList.Count > 0;
		}

		public int GetParticleCount()
		{
			return m_vParticleRenderList.Count;
		}

		/// <summary>
		/// Starts emitting; fStartOffsetSeconds is time already run (0 starts from the beginning).
		/// </summary>
		public void Start(float fStartOffsetSeconds)
		{
			m_bRunning = true;
			m_fRunTime = fStartOffsetSeconds;
			m_fEmitAccumulator = 0.0f;
			m_bBurstDone = false;
		}

		/// <summary>
		/// Stops emitting; live particles finish their life.
		/// </summary>
		public void Stop()
		{
			m_bRunning = false;
		}

		public void KillAll()
		{
			m_vParticleRenderList.Clear();
			if (m_Renderable != null)
			{
				m_Renderable.Clear();
			}
		}

		/// <summary>
		/// Advances by dt seconds: ages and moves the particles, drops the dead ones, then emits.
		/// </summary>
		public void Update(float dt)
		{
			if (dt < 0.0f)
			{
				dt = 0.0f;
			}
			PhantomParticleEmitterDef def = definition;

			// Walks backwards so RemoveAt does not shift an unvisited particle into the current
			// index.
			for (int i = m_vParticleRenderList.Count - 1; i >= 0; i--)
			{
				PhantomUnityParticle p = m_vParticleRenderList[i];
				p.age += dt;
				if (p.age >= p.life)
				{
					m_vParticleRenderList.RemoveAt(i);
					continue;
				}
				// Gravity changes velocity before position, so this step's movement already uses
				// the new velocity.
				p.velocity.x += def.gravityX * dt;
				p.velocity.y += def.gravityY * dt;
				p.position.x += p.velocity.x * dt;
				p.position.y += p.velocity.y * dt;
				p.rotate += p.rotateSpeed * dt;
				ApplyGradients(p);
			}

			// A stopped emitter still ages and moves its particles above but emits nothing new.
			if (!m_bRunning)
			{
				return;
			}

			// Times are measured from the start offset; with offset 0.5, run time 0.4 and dt 0.2,
			// fBefore is -0.1 and fActive 0.1, so only 0.1 s counts toward emission.
			float fBefore = m_fRunTime - def.emitterStartTimeOffset;
			m_fRunTime += dt;
			float fActive = m_fRunTime - def.emitterStartTimeOffset;
			if (fActive < 0.0f)
			{
				return;
			}
			// The burst fires once per run, on the first update whose active time reaches zero;
			// looping clears the flag for the next run.
			if (!m_bBurstDone)
			{
				m_bBurstDone = true;
				for (int i = 0; i < def.burstCount; i++)
				{
					Emit();
				}
			}

			float fEmitStart = Math.Max(0.0f, fBefore);
			float fEmitEnd = fActive;
			if (def.emitterDuration > 0.0f && fEmitEnd > def.emitterDuration)
			{
				// When looping, fEmitEnd is not clipped, so the whole interval past the duration
				// still adds to the accumulator this update.
				if (bLoops)
				{
					// A looping emitter starts its next run where this one ended.
					m_fRunTime -= def.emitterDuration;
					m_bBurstDone = false;
				}
				else
				{
					fEmitEnd = def.emitterDuration;
					m_bRunning = false;
				}
			}
			if (fEmitEnd > fEmitStart)
			{
				m_fEmitAccumulator += (fEmitEnd - fEmitStart) * def.emissionRate;
			}
			// Only whole particles are emitted; the fraction left stays for the next update.
			while (m_fEmitAccumulator >= 1.0f)
			{
				m_fEmitAccumulator -= 1.0f;
				Emit();
			}
		}

		private float Range(float min, float max)
		{
			// An empty or inverted range returns min without drawing a random number.
			if (max <= min)
			{
				return min;
			}
			return min + (float)m_Random.NextDouble() * (max - min);
		}

		private void Emit()
		{
			PhantomParticleEmitterDef def = definition;
			// At the cap the particle is dropped, and the accumulator has already been
			// decremented, so it is not emitted later.
			if (m_vParticleRenderList.Count >= def.maxParticles)
			{
				return;
			}
			PhantomUnityParticle p = new PhantomUnityParticle();
			p.position = new PhantomPoint(def.emitterX + Range(-0.5f, 0.5f) * def.spawnWidth, def.emitterY + Range(-0.5f, 0.5f) * def.spawnHeight);
			p.velocity = new PhantomPoint(Range(def.velocityXMin, def.velocityXMax), Range(def.velocityYMin, def.velocityYMax));
			p.rotateSpeed = Range(def.rotationSpeedMin, def.rotationSpeedMax);
			p.width = def.particleWidth;
			p.height = def.particleHeight;
			p.color = def.startColor;
			p.fade = def.startColor.a;
			p.life = Range(def.particleLifetimeMin, def.particleLifetimeMax);
			if (def.opacityGradient != null)
			{
				p.gradientIndex = def.opacityGradient.GetRandomIndex();
			}
			ApplyGradients(p);
			m_vParticleRenderList.Add(p);
		}

		private void ApplyGradients(PhantomUnityParticle p)
		{
			PhantomParticleEmitterDef def = definition;
			// t is the particle's life fraction; a zero life gives 1, the end of each gradient.
			float t = p.life > 0.0f ? p.age / p.life : 1.0f;
			if (def.bUseOpacityGradient && def.opacityGradient != null)
			{
				p.fade = def.opacityGradient.GetGradientValue(t, p.gradientIndex, def.opacityGradient.ChannelCount - 1);
			}
			// Only red, green and blue come from the colour gradient; fade is set separately.
			if (def.bUseColorGradient && def.colorGradient != null && def.colorGradient.ChannelCount >= 3)
			{
				p.color.r = def.colorGradient.GetGradientValue(t, p.gradientIndex, 0);
				p.color.g = def.colorGradient.GetGradientValue(t, p.gradientIndex, 1);
				p.color.b = def.colorGradient.GetGradientValue(t, p.gradientIndex, 2);
			}
			if (def.bUseScaleGradient && def.scaleGradient != null)
			{
				p.scale = def.scaleGradient.GetGradientValue(t, p.gradientIndex, 0);
			}
			if (def.bUsesTilemap)
			{
				// At least one frame avoids a modulo by zero; at 16 fps and age 0.5, the frame is
				// 8 modulo the frame count.
				int frames = Math.Max(1, def.tilemapFrameCount);
				p.tilemapCurrentFrame = (int)(p.age * def.tilemapFps) % frames;
			}
		}

		/// <summary>
		/// Hands the live particles to the renderer.
		/// </summary>
		public void Draw(Vector2? pos, RenderTransform rt)
		{
			if (m_Renderable == null)
			{
				// The texture is taken from the definition only here, when the renderable is first
				// created.
				m_Renderable = PhantomParticleMeshRenderable.Create("PhantomParticleEmitter", new Vector2(definition.emitterResolutionWidth, definition.emitterResolutionHeight));
				m_Renderable.SetTexture(definition.particleTexture);
			}
			m_Renderable.UpdateMesh(this);
			m_Renderable.Draw(pos, rt);
		}

		public void Unload()
		{
			KillAll();
			if (m_Renderable != null)
			{
				m_Renderable.Destroy();
				m_Renderable = null;
			}
		}
	}
}
