// Stand-in for Unity's input: keys that the player presses for one frame, and fingers that stay on
// the screen until the player lifts them (a finger that began or moved is stationary in the frames
// after). As on a phone, the first finger also acts as mouse button 0 at its position.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static Touch[] current = new Touch[0];

        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 mousePosition { get { return current.Length > 0 ? (Vector3)current[0].position : new Vector3(); } }
        public static bool GetMouseButton(int button) { return button == 0 && current.Length > 0; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return down.Contains(key); }

        /// <summary>A key pressed for the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }

        /// <summary>The fingers on the screen from the next frame on; none lifts them all.</summary>
        public static void SetTouches(params Touch[] fingers) { current = fingers; }

        internal static void EndFrame()
        {
            down.Clear();
            List<Touch> held = new List<Touch>();
            foreach (Touch t in current)
            {
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
                Touch s = t;
                s.phase = TouchPhase.Stationary;
                s.deltaPosition = new Vector2();
                held.Add(s);
            }
            current = held.ToArray();
        }
    }
}
