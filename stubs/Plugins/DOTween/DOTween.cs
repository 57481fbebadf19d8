// Stand-in of DOTween (Demigiant; namespaces DG.Tweening, DG.Tweening.Plugins.Options): tweens that really move
// values over the frames of the Unity stand-in. Only what the callers use: DOTween.To with a setter, the
// shortcuts DOFade (CanvasGroup, UI Image), DOBlendableLocalMoveBy (Transform) and DOHorizontalNormalizedPos
// (ScrollRect), and OnStepComplete. Tweens run with DOTween's default ease (OutQuad), start on the first
// frame after they are made, and are advanced by Time.deltaTime from the Update of a hidden MonoBehaviour on
// a GameObject made on first use (kept across scene loads). A tween whose target is destroyed is killed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate void DOSetter<in T>(T pNewValue);

	/// <summary>
	/// A running tween: each frame it moves its value toward the end value over its duration.
	/// </summary>
	public abstract class Tween
	{
		internal readonly float Duration;
		internal readonly UnityEngine.Object Target;
		internal float Elapsed;
		internal bool Started;
		internal bool Killed;
		internal TweenCallback StepCompleteCallback;

		internal Tween(float duration, UnityEngine.Object target)
		{
			Duration = duration;
			Target = target;
		}

		/// <summary>
		/// Reads the start value; called on the tween's first frame.
		/// </summary>
		internal abstract void Begin();

		/// <summary>
		/// Applies the eased position 0..1 between start and end.
		/// </summary>
		internal abstract void Apply(float easedPosition);

		public void Kill(bool complete = false)
		{
			if (Killed)
			{
				return;
			}
			if (complete)
			{
				if (!Started)
				{
					Begin();
					Started = true;
				}
				Apply(1f);
				if (StepCompleteCallback != null)
				{
					StepCompleteCallback();
				}
			}
			Killed = true;
		}

		/// <summary>
		/// Advances the tween; true when it has finished (or was killed) and leaves the list.
		/// </summary>
		internal bool Advance(float deltaTime)
		{
			if (Killed)
			{
				return true;
			}
			if (!ReferenceEquals(Target, null) && Target == null)
			{
				Killed = true;
				return true;
			}
			if (!Started)
			{
				Begin();
				Started = true;
			}
			Elapsed += deltaTime;
			float position = Duration <= 0f ? 1f : Mathf.Clamp01(Elapsed / Duration);
			Apply(EaseOutQuad(position));
			if (position < 1f)
			{
				return false;
			}
			Killed = true;
			if (StepCompleteCallback != null)
			{
				StepCompleteCallback();
			}
			return true;
		}

		private static float EaseOutQuad(float t)
		{
			return -t * (t - 2f);
		}
	}

	public abstract class Tweener : Tween
	{
		internal Tweener(float duration, UnityEngine.Object target) : base(duration, target)
		{
		}
	}

	/// <summary>
	/// A tween of a float between a start and an end value, read and written through delegates.
	/// </summary>
	internal sealed class FloatTweener : Tweener
	{
		private readonly Func<float> _getStart;
		private readonly Action<float> _setter;
		private readonly float _endValue;
		private float _startValue;

		internal FloatTweener(Func<float> getStart, Action<float> setter, float endValue, float duration, UnityEngine.Object target) : base(duration, target)
		{
			_getStart = getStart;
			_setter = setter;
			_endValue = endValue;
		}

		internal override void Begin()
		{
			_startValue = _getStart();
		}

		internal override void Apply(float easedPosition)
		{
			_setter(_startValue + (_endValue - _startValue) * easedPosition);
		}
	}

	/// <summary>
	/// A relative move that adds only its own change each frame, so several such moves on one transform add up.
	/// </summary>
	internal sealed class BlendableLocalMoveTweener : Tweener
	{
		private readonly Transform _transform;
		private readonly Vector3 _byValue;
		private Vector3 _applied;

		internal BlendableLocalMoveTweener(Transform transform, Vector3 byValue, float duration) : base(duration, transform)
		{
			_transform = transform;
			_byValue = byValue;
		}

		internal override void Begin()
		{
			_applied = Vector3.zero;
		}

		internal override void Apply(float easedPosition)
		{
			Vector3 target = _byValue * easedPosition;
			_transform.localPosition = _transform.localPosition + (target - _applied);
			_applied = target;
		}
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// Sets the callback run each time a loop of the tween completes (here: once, when it ends).
		/// </summary>
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.StepCompleteCallback = action;
			return t;
		}
	}

	public static class DOTween
	{
		private static readonly List<Tween> _tweens = new List<Tween>();
		private static DOTweenComponent _driver;

		/// <summary>
		/// A tween of a value that belongs to no object: setter gets the values from startValue to endValue.
		/// </summary>
		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return Add(new FloatTweener(() => startValue, v => setter(v), endValue, duration, null));
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			if (_driver == null)
			{
				GameObject driverObject = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(driverObject);
				_driver = driverObject.AddComponent<DOTweenComponent>();
			}
			_tweens.Add(tween);
			return tween;
		}

		/// <summary>
		/// Advances every tween by deltaTime; tweens made during the step start on the next one.
		/// </summary>
		internal static void Step(float deltaTime)
		{
			Tween[] running = _tweens.ToArray();
			for (int i = 0; i < running.Length; i++)
			{
				if (running[i].Advance(deltaTime))
				{
					_tweens.Remove(running[i]);
				}
			}
		}
	}

	/// <summary>
	/// The hidden component whose Update drives every tween.
	/// </summary>
	internal sealed class DOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			DOTween.Step(Time.deltaTime);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
		{
			return DOTween.Add(new BlendableLocalMoveTweener(target, byValue, duration));
		}
	}

	public static class ShortcutExtensions46
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.Add(new FloatTweener(() => target.alpha, v => target.alpha = v, endValue, duration, target));
		}

		/// <summary>
		/// Fades the image's colour alpha; red, green and blue are kept.
		/// </summary>
		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return DOTween.Add(new FloatTweener(() => target.color.a, v =>
			{
				Color c = target.color;
				target.color = new Color(c.r, c.g, c.b, v);
			}, endValue, duration, target));
		}

		public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Add(new FloatTweener(() => target.horizontalNormalizedPosition, v => target.horizontalNormalizedPosition = v, endValue, duration, target));
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	// Named only in a `using` line of src/: declared, nothing of it is called.
	internal static class NamespaceMarker
	{
	}
}
