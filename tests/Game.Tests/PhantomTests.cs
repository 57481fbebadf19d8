using System.Collections.Generic;
using RENNOTIA.Foundation;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Phantom layer's rules the games rest on: an animation's frame over time with looping,
	/// a rect's hit test and intersection, an emitter's live particle count over frames. The
	/// animations and particles take their time from PhantomUtil.PhantomGetTimeMS, that is from the
	/// engine's frame clock: with 1/8 s frames a 8 fps animation moves one frame per engine frame.
	/// </summary>
	[Collection("Resources")]
	public class PhantomTests
	{
		/// <summary>
		/// Starts the animation, then runs engine frames and reads its frame after each Update.
		/// </summary>
		private static List<int> PlayFrames(AnimatingTileMap anim, int frames, List<bool> animating = null)
		{
			List<int> seen = new List<int>();
			UnityEngine.Engine.Reset();
			UnityEngine.Engine.RunFrame();
			anim.StartAnimating();
			seen.Add(anim.GetCurrentFrame());
			for (int i = 1; i < frames; i++)
			{
				UnityEngine.Engine.RunFrame();
				anim.Update();
				seen.Add(anim.GetCurrentFrame());
				if (animating != null)
				{
					animating.Add(anim.IsAnimating());
				}
			}
			return seen;
		}

		private static T WithEighthSecondFrames<T>(System.Func<T> run)
		{
			float previous = UnityEngine.Engine.FrameDuration;
			UnityEngine.Engine.FrameDuration = 0.125f;
			try
			{
				return run();
			}
			finally
			{
				UnityEngine.Engine.FrameDuration = previous;
			}
		}

		[Fact]
		public void Animation_WithoutLooping_PlaysItsFramesOnceAndStopsOnTheLast()
		{
			AnimatingTileMap anim = new AnimatingTileMap(null, 0, 3, 8.0f);
			List<bool> animating = new List<bool>();

			List<int> frames = WithEighthSecondFrames(() => PlayFrames(anim, 7, animating));

			Assert.Equal(new[] { 0, 1, 2, 3, 3, 3, 3 }, frames);
			Assert.Equal(new[] { true, true, true, false, false, false }, animating);
		}

		[Fact]
		public void Animation_Looping_ShowsTheHoldFrameForTheDelayThenLoopsBack()
		{
			// Frames 0..3 at 8 fps, then each pass: hold frame 0 for 250 ms, frames 1..3.
			AnimatingTileMap anim = new AnimatingTileMap(null, 0, 3, 8.0f, true, 250.0f, 0, 1);

			List<int> frames = WithEighthSecondFrames(() => PlayFrames(anim, 12));

			Assert.Equal(new[] { 0, 1, 2, 3, 0, 0, 1, 2, 3, 0, 0, 1 }, frames);
			Assert.True(anim.IsAnimating());
		}

		[Fact]
		public void Rect_HitTest_CountsTheEdgesAsInside()
		{
			PhantomRect rect = new PhantomRect(0.25f, 0.5f, 0.5f, 0.25f);

			Assert.True(PhantomUtil.IsPointInRect(new PhantomPoint(0.5f, 0.6f), rect));
			Assert.True(PhantomUtil.IsPointInRect(new PhantomPoint(0.75f, 0.75f), rect));
			Assert.False(PhantomUtil.IsPointInRect(new PhantomPoint(0.8f, 0.6f), rect));
			Assert.False(PhantomUtil.IsPointInRect(new PhantomPoint(0.5f, 0.4f), rect));
			Assert.True(rect.Contains(new PhantomPoint(0.25f, 0.5f)));
			Assert.False(rect.Contains(new PhantomPoint(0.5f, 0.8f)));
		}

		[Fact]
		public void Rect_Intersection_IsTheOverlap_AndEmptyForRectsApart()
		{
			PhantomRect a = new PhantomRect(0.0f, 0.0f, 0.5f, 0.5f);
			PhantomRect b = new PhantomRect(0.25f, 0.125f, 0.5f, 0.5f);
			PhantomRect apart = new PhantomRect(0.75f, 0.0f, 0.25f, 0.25f);

			Assert.True(a.IntersectsWithRect(b));
			Assert.True(a.Intersection(b).IsSame(new PhantomRect(0.25f, 0.125f, 0.25f, 0.375f)));
			Assert.False(a.IntersectsWithRect(apart));
			Assert.Equal(0.0f, a.Intersection(apart).w);
		}

		[Fact]
		public void Emitter_KeepsRateTimesLifetimeParticlesAlive_ThenDrainsAfterItsDuration()
		{
			// 8 particles a second for 1 s, each living 0.5 s: one new particle a frame, at most 4 alive.
			PhantomParticleEmitterDef emitter = new PhantomParticleEmitterDef();
			emitter.emissionRate = 8.0f;
			emitter.emitterDuration = 1.0f;
			emitter.particleLifetimeMin = 0.5f;
			emitter.particleLifetimeMax = 0.5f;
			PhantomParticleSystem system = new PhantomParticleSystem(new PhantomParticleSystemDef(new[] { emitter }));

			List<int> counts = WithEighthSecondFrames(() =>
			{
				List<int> seen = new List<int>();
				UnityEngine.Engine.Reset();
				UnityEngine.Engine.RunFrame();
				system.Start();
				for (int i = 0; i < 13; i++)
				{
					UnityEngine.Engine.RunFrame();
					system.Update();
					seen.Add(system.GetParticleCount());
				}
				return seen;
			});

			Assert.Equal(new[] { 1, 2, 3, 4, 4, 4, 4, 4, 3, 2, 1, 0, 0 }, counts);
			Assert.False(system.IsAnimating());
		}
	}
}
