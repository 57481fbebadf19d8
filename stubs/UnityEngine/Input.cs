// Stand-in of the Unity engine: Input. Nothing reads a device; the host or a test sets the state between frames:
//   Input.SetMousePosition(Vector3), Input.SetMouseButton(int button, bool pressed),
//   Input.SetKey(KeyCode key, bool pressed), Input.SetTouches(params Touch[] touches), Input.ResetInput().
// GetMouseButtonDown/GetKeyDown are true in the first frame after a button/key became pressed, …Up in the first
// frame after it was released (Engine.RunFrame ends each frame by remembering the state).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's Input with static state. Mouse buttons, keys and touches are held in arrays
	/// and sets, and the Down and Up queries compare them with the copy that EndFrame keeps. Only a
	/// subset of Unity's key codes is declared.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Exclaim = 33,
		DoubleQuote = 34,
		Hash = 35,
		Dollar = 36,
		Ampersand = 38,
		Quote = 39,
		LeftParen = 40,
		RightParen = 41,
		Asterisk = 42,
		Plus = 43,
		Comma = 44,
		Minus = 45,
		Period = 46,
		Slash = 47,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		Colon = 58,
		Semicolon = 59,
		Less = 60,
		Equals = 61,
		Greater = 62,
		Question = 63,
		At = 64,
		LeftBracket = 91,
		Backslash = 92,
		RightBracket = 93,
		Caret = 94,
		Underscore = 95,
		BackQuote = 96,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
		Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		RightCommand = 309,
		LeftCommand = 310,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		static Vector3 s_MousePosition;
		/// <summary>
		/// Only buttons 0 to 2 are stored, so the mouse queries throw for higher indices, which
		/// Unity accepts.
		/// </summary>
		static readonly bool[] s_Mouse = new bool[3];
		static readonly bool[] s_MousePrev = new bool[3];
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysPrev = new HashSet<KeyCode>();
		static Touch[] s_Touches = new Touch[0];

		// ---- state set by the host or a test ----

		public static void SetMousePosition(Vector3 position)
		{
			s_MousePosition = position;
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			s_Mouse[button] = pressed;
		}

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed)
			{
				s_Keys.Add(key);
			}
			else
			{
				s_Keys.Remove(key);
			}
		}

		public static void SetTouches(params Touch[] touches)
		{
			s_Touches = touches ?? new Touch[0];
		}

		public static void ResetInput()
		{
			s_MousePosition = new Vector3(0f, 0f, 0f);
			for (int i = 0; i < s_Mouse.Length; i++)
			{
				s_Mouse[i] = false;
				s_MousePrev[i] = false;
			}
			s_Keys.Clear();
			s_KeysPrev.Clear();
			s_Touches = new Touch[0];
		}

		internal static void EndFrame()
		{
			for (int i = 0; i < s_Mouse.Length; i++)
			{
				s_MousePrev[i] = s_Mouse[i];
			}
			s_KeysPrev.Clear();
			s_KeysPrev.UnionWith(s_Keys);
		}

		// ---- Unity's members ----

		public static Vector3 mousePosition
		{
			get { return s_MousePosition; }
		}

		public static bool GetMouseButton(int button)
		{
			return s_Mouse[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return s_Mouse[button] && !s_MousePrev[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !s_Mouse[button] && s_MousePrev[button];
		}

		public static bool GetKey(KeyCode key)
		{
			// Mouse0 to Mouse2 follow only SetKey here and not the mouse buttons, as they do in
			// Unity.
			return s_Keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Keys.Contains(key) && !s_KeysPrev.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !s_Keys.Contains(key) && s_KeysPrev.Contains(key);
		}

		public static bool anyKey
		{
			get { return s_Keys.Count > 0 || s_Mouse[0] || s_Mouse[1] || s_Mouse[2]; }
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}
	}
}
