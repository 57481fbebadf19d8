using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Drawing state shared by everything that draws: the game renderer, the clip rect (with a
	/// stack for nested clips: each added rect is intersected with the one before), the draw
	/// region (the part of the screen the game's 0..1 space maps to), the aspect ratio and the
	/// stretch mode.
	/// </summary>
	public static class DrawUtils
	{
		private static GameRenderer s_GameRenderer;
		private static readonly Stack<PhantomRect?> s_ClipStack = new Stack<PhantomRect?>();
		private static PhantomRect? s_ClipRect;
		private static PhantomRect s_UnscaledDrawRegion = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		private static float s_fAspectRatio = 16.0f / 9.0f;
		private static StretchMode s_StretchMode = StretchMode.NONE;

		/// <summary>
		/// The scene's GameRenderer, looked up once it exists; with none in the scene, one is made (its Start, a
		/// frame later, places its camera under the slot's ParentObject).
		/// </summary>
		public static GameRenderer GetGameRenderer()
		{
			if (s_GameRenderer == null)
			{
				s_GameRenderer = Object.FindObjectOfType<GameRenderer>();
			}
			if (s_GameRenderer == null)
			{
				s_GameRenderer = new GameObject("GameRenderer").AddComponent<GameRenderer>();
			}
			return s_GameRenderer;
		}


		public static void StartRender()
		{
			GameRenderer renderer = GetGameRenderer();
			if (renderer != null)
			{
				renderer.StartRender();
			}
		}

		#region Clip rect

		private static void ApplyClip()
		{
			GameRenderer renderer = GetGameRenderer();
			if (renderer == null)
			{
				return;
			}
			if (s_ClipRect.HasValue)
			{
				renderer.SetClipRect(s_ClipRect.Value);
			}
			else
			{
				renderer.UnSetClipRect();
			}
		}

		/// <summary>
		/// Clips to r, replacing any clip and clearing the stack of added clips.
		/// </summary>
		public static void SetClipRect(PhantomRect r)
		{
			s_ClipStack.Clear();
			s_ClipRect = r;
			ApplyClip();
		}

		public static void UnSetClipRect()
		{
			s_ClipStack.Clear();
			s_ClipRect = null;
			ApplyClip();
		}

		/// <summary>
		/// Clips to the overlap of r and the current clip; RemoveLastClipRectAdded goes back.
		/// </summary>
		public static void AddClipRect(PhantomRect r)
		{
			s_ClipStack.Push(s_ClipRect);
			s_ClipRect = s_ClipRect.HasValue ? s_ClipRect.Value.Intersection(r) : r;
			ApplyClip();
		}

		public static void RemoveLastClipRectAdded()
		{
			s_ClipRect = s_ClipStack.Count > 0 ? s_ClipStack.Pop() : null;
			ApplyClip();
		}

		public static bool GetUsingClipRect()
		{
			return s_ClipRect.HasValue;
		}

		/// <summary>
		/// The current clip; the whole screen when nothing clips.
		/// </summary>
		public static PhantomRect GetClipRect()
		{
			return s_ClipRect.HasValue ? s_ClipRect.Value : new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		}

		#endregion

		#region Draw region

		public static void SetDrawRegion(PhantomRect region)
		{
			s_UnscaledDrawRegion = region;
			GameRenderer renderer = GetGameRenderer();
			if (renderer != null)
			{
				renderer.UnscaledDrawRegion = new Rect(region.x, region.y, region.w, region.h);
			}
		}

		public static void UnSetDrawRegion()
		{
			SetDrawRegion(new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f));
		}

		public static PhantomRect GetUnscaledDrawRegionRect()
		{
			return s_UnscaledDrawRegion;
		}

		/// <summary>
		/// The draw region after the renderer's scale and offset (the unscaled one without a
		/// renderer).
		/// </summary>
		public static PhantomRect GetScaledDrawRegionRect()
		{
			GameRenderer renderer = GetGameRenderer();
			if (renderer == null)
			{
				return s_UnscaledDrawRegion;
			}
			Rect r = renderer.ScaledDrawRegion;
			return new PhantomRect(r.x, r.y, r.width, r.height);
		}

		#endregion

		public static float GetAspectRatio()
		{
			return s_fAspectRatio;
		}

		public static void SetAspectRatio(float fAspectRatio)
		{
			if (fAspectRatio > 0.0f)
			{
				s_fAspectRatio = fAspectRatio;
			}
		}

		public static StretchMode GetStretchMode()
		{
			return s_StretchMode;
		}

		public static void SetStretchMode(StretchMode mode)
		{
			s_StretchMode = mode;
		}
	}
}
