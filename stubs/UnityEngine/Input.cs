// Stand-in for the Unity engine (not available here): Input (keys, mouse, touches), fed by the host or a test
// through StandIn.PressKey and the settable fields below.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressedNextFrame = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        /// <summary>Keys held down (the host or a test may add/remove).</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>Touches of the current frame (the host or a test may fill).</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        /// <summary>Mouse buttons held and pressed this frame (index 0..2; settable by host/test).</summary>
        public static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetMouseButton(int button) { return mouseHeld[button] || mouseDown[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Start of frame: keys pressed through StandIn.PressKey are down during this frame.
        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressedNextFrame);
            pressedNextFrame.Clear();
        }

        internal static void EndFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = false;
        }

        internal static void Reset()
        {
            pressedNextFrame.Clear(); down.Clear(); up.Clear(); held.Clear(); touches.Clear();
            for (int i = 0; i < 3; i++) { mouseHeld[i] = mouseDown[i] = false; }
            mousePosition = Vector3.zero;
        }
    }
}
