// Stand-in for the Unity engine's Input: touches, mouse and keys, fed by the host through Simulation and lasting one frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		static List<Touch> pendingTouches = new List<Touch>(), frameTouches = new List<Touch>();
		static List<KeyValuePair<int, bool>> pendingButtons = new List<KeyValuePair<int, bool>>();
		static HashSet<int> buttonsHeld = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Vector3 pendingMouse, mouse;

		internal static void Clear()
		{
			pendingTouches.Clear(); frameTouches.Clear(); pendingButtons.Clear(); buttonsHeld.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
			pendingKeys.Clear(); keysDown.Clear(); keysUp.Clear(); pendingMouse = mouse = Vector3.zero;
		}
		internal static void Touch(Touch t) { pendingTouches.Add(t); }
		internal static void MouseButton(int button, bool down, Vector2 position) { pendingButtons.Add(new KeyValuePair<int, bool>(button, down)); pendingMouse = position; }
		internal static void Key(KeyCode key) { pendingKeys.Add(key); }
		internal static void NextFrame()
		{
			frameTouches = pendingTouches; pendingTouches = new List<Touch>();
			buttonsDown.Clear(); buttonsUp.Clear();
			foreach (var b in pendingButtons)
			{
				if (b.Value) { buttonsDown.Add(b.Key); buttonsHeld.Add(b.Key); }
				else { buttonsUp.Add(b.Key); buttonsHeld.Remove(b.Key); }
			}
			pendingButtons.Clear();
			mouse = pendingMouse;
			keysUp = keysDown; keysDown = pendingKeys; pendingKeys = new HashSet<KeyCode>();
		}

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button) || buttonsUp.Contains(button) && buttonsDown.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyFor(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFor(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyFor(name)); }

		static KeyCode KeyFor(string name)
		{
			if (name.Length == 1 && name[0] < 128 && !char.IsLetter(name[0])) return (KeyCode)name[0];
			if (name.Length == 1) return (KeyCode)char.ToLowerInvariant(name[0]);
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "enter": return KeyCode.Return;
			}
			if (Enum.TryParse(name.Replace(" ", ""), true, out KeyCode key)) return key;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public static partial class Simulation
	{
		/// <summary>A touch seen from the next Frame, for that one frame.</summary>
		public static void Touch(Vector2 screenPos, TouchPhase phase, int fingerId = 0)
		{
			Input.Touch(new Touch { fingerId = fingerId, position = screenPos, phase = phase, tapCount = 1 });
		}
		/// <summary>Presses (down) or releases a mouse button at screenPos from the next Frame; the button stays held until released.</summary>
		public static void MouseButton(int button, bool down, Vector2 screenPos) { Input.MouseButton(button, down, screenPos); }
		/// <summary>A key held down for the next Frame (GetKeyDown and GetKey), released the frame after (GetKeyUp).</summary>
		public static void Key(KeyCode key) { Input.Key(key); }
	}
}
