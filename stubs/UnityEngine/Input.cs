// Stand-in for the Unity engine's Input: touches, mouse and keys, fed by the host through Simulation and lasting one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { BackQuote = 96 }

	public static class Input
	{
		static List<Touch> pendingTouches = new List<Touch>(), frameTouches = new List<Touch>();
		static List<KeyValuePair<int, bool>> pendingButtons = new List<KeyValuePair<int, bool>>();
		static HashSet<int> buttonsHeld = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static Vector3 pendingMouse, mouse;

		internal static void Clear()
		{
			pendingTouches.Clear(); frameTouches.Clear(); pendingButtons.Clear(); buttonsHeld.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
			pendingKeys.Clear(); keysDown.Clear(); pendingMouse = mouse = Vector3.zero;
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
			keysDown = pendingKeys; pendingKeys = new HashSet<KeyCode>();
		}

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button) || buttonsUp.Contains(button) && buttonsDown.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static partial class Simulation
	{
		/// <summary>A touch seen from the next Frame, for that one frame.</summary>
		public static void Touch(Vector2 screenPos, TouchPhase phase, int fingerId = 0)
		{
			Input.Touch(new Touch { fingerId = fingerId, position = screenPos, phase = phase });
		}
		/// <summary>Presses (down) or releases a mouse button at screenPos from the next Frame; the button stays held until released.</summary>
		public static void MouseButton(int button, bool down, Vector2 screenPos) { Input.MouseButton(button, down, screenPos); }
		/// <summary>A key pressed in the next Frame (GetKeyDown).</summary>
		public static void Key(KeyCode key) { Input.Key(key); }
	}
}
