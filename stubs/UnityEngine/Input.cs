// Stand-in for the Unity engine (UnityEngine): keys, axes, touches and the tilt, which the host sets.
// A key's down/up and a touch's phase last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Escape, Home, Mouse0, Mouse1, JoystickButton0, JoystickButton1, JoystickButton5
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>
		/// Keys held this frame and the last one; the host changes held between frames.
		/// </summary>
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<Touch> touches = new List<Touch>();
		/// <summary>
		/// The device's tilt; zero until the host sets it.
		/// </summary>
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !wasHeld.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && wasHeld.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// Ended touches go; the others stay still until the host moves or ends them.
		/// </summary>
		internal static void EndFrame()
		{
			wasHeld = new HashSet<KeyCode>(held);
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = new Vector2(0, 0);
				touches[i] = t;
			}
		}

		internal static void Reset()
		{
			held.Clear();
			wasHeld.Clear();
			axes.Clear();
			touches.Clear();
			acceleration = Vector3.zero;
		}
	}
}
