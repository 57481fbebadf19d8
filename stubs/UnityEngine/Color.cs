// Stand-in of the Unity engine: Color, Color32, Gradient, AnimationCurve and Keyframe with their maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public float grayscale { get { return 0.299f * r + 0.587f * g + 0.114f * b; } }
		public float maxColorComponent { get { return Mathf.Max(Mathf.Max(r, g), b); } }

		public float this[int index]
		{
			get { switch (index) { case 0: return r; case 1: return g; case 2: return b; case 3: return a; default: throw new IndexOutOfRangeException("Invalid Color index(" + index + ")!"); } }
			set { switch (index) { case 0: r = value; break; case 1: g = value; break; case 2: b = value; break; case 3: a = value; break; default: throw new IndexOutOfRangeException("Invalid Color index(" + index + ")!"); } }
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static Color LerpUnclamped(Color a, Color b, float t) { return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }

		public static Color HSVToRGB(float H, float S, float V)
		{
			if (S == 0f) return new Color(V, V, V, 1f);
			float h = Mathf.Repeat(H, 1f) * 6f;
			int i = (int)Math.Floor(h);
			float f = h - i;
			float p = V * (1f - S);
			float q = V * (1f - S * f);
			float t = V * (1f - S * (1f - f));
			switch (i)
			{
				case 0: return new Color(V, t, p, 1f);
				case 1: return new Color(q, V, p, 1f);
				case 2: return new Color(p, V, t, 1f);
				case 3: return new Color(p, q, V, 1f);
				case 4: return new Color(t, p, V, 1f);
				default: return new Color(V, p, q, 1f);
			}
		}

		public static void RGBToHSV(Color rgbColor, out float H, out float S, out float V)
		{
			float max = Mathf.Max(rgbColor.r, Mathf.Max(rgbColor.g, rgbColor.b));
			float min = Mathf.Min(rgbColor.r, Mathf.Min(rgbColor.g, rgbColor.b));
			float d = max - min;
			V = max;
			S = max > 0f ? d / max : 0f;
			if (d == 0f) H = 0f;
			else if (max == rgbColor.r) H = Mathf.Repeat((rgbColor.g - rgbColor.b) / d, 6f) / 6f;
			else if (max == rgbColor.g) H = ((rgbColor.b - rgbColor.r) / d + 2f) / 6f;
			else H = ((rgbColor.r - rgbColor.g) / d + 4f) / 6f;
		}

		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, Color b) { return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
		public static Color operator *(Color a, float b) { return new Color(a.r * b, a.g * b, a.b * b, a.a * b); }
		public static Color operator *(float b, Color a) { return new Color(a.r * b, a.g * b, a.b * b, a.a * b); }
		public static Color operator /(Color a, float b) { return new Color(a.r / b, a.g / b, a.b / b, a.a / b); }
		public static bool operator ==(Color lhs, Color rhs) { return (Vector4)lhs == (Vector4)rhs; }
		public static bool operator !=(Color lhs, Color rhs) { return !(lhs == rhs); }
		public static implicit operator Vector4(Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
		public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }

		public bool Equals(Color other) { return r == other.r && g == other.g && b == other.b && a == other.a; }
		public override bool Equals(object other) { return other is Color && Equals((Color)other); }
		public override int GetHashCode() { return ((Vector4)this).GetHashCode(); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32 : IEquatable<Color32>
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color32(Color c)
		{
			return new Color32((byte)Math.Round(Mathf.Clamp01(c.r) * 255f), (byte)Math.Round(Mathf.Clamp01(c.g) * 255f), (byte)Math.Round(Mathf.Clamp01(c.b) * 255f), (byte)Math.Round(Mathf.Clamp01(c.a) * 255f));
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

		public static Color32 Lerp(Color32 a, Color32 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}

		public bool Equals(Color32 other) { return r == other.r && g == other.g && b == other.b && a == other.a; }
		public override bool Equals(object other) { return other is Color32 && Equals((Color32)other); }
		public override int GetHashCode() { return r | (g << 8) | (b << 16) | (a << 24); }
		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	public enum GradientMode
	{
		Blend = 0,
		Fixed = 1
	}

	[Serializable]
	public class Gradient
	{
		private GradientColorKey[] m_ColorKeys = new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		private GradientAlphaKey[] m_AlphaKeys = new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public GradientMode mode { get; set; }

		public GradientColorKey[] colorKeys
		{
			get { return (GradientColorKey[])m_ColorKeys.Clone(); }
			set { m_ColorKeys = Sorted(value); }
		}

		public GradientAlphaKey[] alphaKeys
		{
			get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
			set { m_AlphaKeys = Sorted(value); }
		}

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}

		private static GradientColorKey[] Sorted(GradientColorKey[] keys)
		{
			GradientColorKey[] copy = (GradientColorKey[])(keys ?? new GradientColorKey[0]).Clone();
			Array.Sort(copy, (p, q) => p.time.CompareTo(q.time));
			return copy;
		}

		private static GradientAlphaKey[] Sorted(GradientAlphaKey[] keys)
		{
			GradientAlphaKey[] copy = (GradientAlphaKey[])(keys ?? new GradientAlphaKey[0]).Clone();
			Array.Sort(copy, (p, q) => p.time.CompareTo(q.time));
			return copy;
		}

		public Color Evaluate(float time)
		{
			Color c = EvaluateColor(time);
			c.a = EvaluateAlpha(time);
			return c;
		}

		private Color EvaluateColor(float time)
		{
			if (m_ColorKeys.Length == 0) return Color.white;
			if (time <= m_ColorKeys[0].time) return m_ColorKeys[0].color;
			for (int i = 1; i < m_ColorKeys.Length; i++)
			{
				if (time <= m_ColorKeys[i].time)
				{
					if (mode == GradientMode.Fixed) return m_ColorKeys[i].color;
					float span = m_ColorKeys[i].time - m_ColorKeys[i - 1].time;
					float t = span > 0f ? (time - m_ColorKeys[i - 1].time) / span : 1f;
					return Color.Lerp(m_ColorKeys[i - 1].color, m_ColorKeys[i].color, t);
				}
			}
			return m_ColorKeys[m_ColorKeys.Length - 1].color;
		}

		private float EvaluateAlpha(float time)
		{
			if (m_AlphaKeys.Length == 0) return 1f;
			if (time <= m_AlphaKeys[0].time) return m_AlphaKeys[0].alpha;
			for (int i = 1; i < m_AlphaKeys.Length; i++)
			{
				if (time <= m_AlphaKeys[i].time)
				{
					if (mode == GradientMode.Fixed) return m_AlphaKeys[i].alpha;
					float span = m_AlphaKeys[i].time - m_AlphaKeys[i - 1].time;
					float t = span > 0f ? (time - m_AlphaKeys[i - 1].time) / span : 1f;
					return Mathf.Lerp(m_AlphaKeys[i - 1].alpha, m_AlphaKeys[i].alpha, t);
				}
			}
			return m_AlphaKeys[m_AlphaKeys.Length - 1].alpha;
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	/// <summary>
	/// This stub's keys have only time, value and two tangents; Unity's also carry tangent weights
	/// and a weighted mode, so Evaluate here is always the plain unweighted Hermite.
	/// </summary>
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		private List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys)
		{
			if (keys != null) this.keys = keys;
		}

		public AnimationCurve()
		{
		}

		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys = new List<Keyframe>(value ?? new Keyframe[0]);
				m_Keys.Sort((p, q) => p.time.CompareTo(q.time));
			}
		}

		public int length { get { return m_Keys.Count; } }

		public Keyframe this[int index] { get { return m_Keys[index]; } }

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }

		public int AddKey(Keyframe key)
		{
			for (int i = 0; i < m_Keys.Count; i++)
			{
				if (m_Keys[i].time == key.time) return -1;
				if (m_Keys[i].time > key.time)
				{
					m_Keys.Insert(i, key);
					return i;
				}
			}
			m_Keys.Add(key);
			return m_Keys.Count - 1;
		}

		/// <summary>
		/// In this stub, when another key already has the new time, the removed key is not put back
		/// and -1 is returned; Unity keeps the moved key at the old key's time instead.
		/// </summary>
		public int MoveKey(int index, Keyframe key)
		{
			m_Keys.RemoveAt(index);
			return AddKey(key);
		}

		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }

		private static float Wrap(float time, float start, float end, WrapMode mode)
		{
			float len = end - start;
			if (len <= 0f) return start;
			if (mode == WrapMode.Loop) return start + Mathf.Repeat(time - start, len);
			if (mode == WrapMode.PingPong) return start + Mathf.PingPong(time - start, len);
			return Mathf.Clamp(time, start, end);
		}

		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (n == 1) return m_Keys[0].value;
			float start = m_Keys[0].time;
			float end = m_Keys[n - 1].time;
			if (time < start) time = Wrap(time, start, end, preWrapMode);
			else if (time > end) time = Wrap(time, start, end, postWrapMode);
			if (time <= start) return m_Keys[0].value;
			if (time >= end) return m_Keys[n - 1].value;
			int i = 1;
			while (i < n - 1 && m_Keys[i].time < time) i++;
			Keyframe k0 = m_Keys[i - 1];
			Keyframe k1 = m_Keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t = (time - k0.time) / dt;
			float t2 = t * t;
			float t3 = t2 * t;
			// Cubic Hermite between the two keys; tangents are slopes scaled by the key span.
			float h00 = 2f * t3 - 3f * t2 + 1f;
			float h10 = t3 - 2f * t2 + t;
			float h01 = -2f * t3 + 3f * t2;
			float h11 = t3 - t2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
			float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}

		public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
		{
			return new AnimationCurve(new Keyframe(timeStart, value, 0f, 0f), new Keyframe(timeEnd, value, 0f, 0f));
		}
	}
}
