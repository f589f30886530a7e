// Stands in for UnityEngine's Input, Touch and Screen: the player sets the state frame by frame through PlayerHooks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase { get; set; }
        /// <summary>Screen pixels, origin at the bottom left (Unity's convention).</summary>
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        internal static Touch[] s_Touches = new Touch[0];
        internal static Vector3 s_Mouse;
        internal static bool s_Button, s_ButtonDown, s_ButtonUp;
        internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static int touchCount { get { return s_Touches.Length; } }
        /// <summary>Screen pixels, origin at the bottom left (Unity's convention).</summary>
        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static bool GetMouseButton(int button) { return button == 0 && s_Button; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_ButtonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_ButtonUp; }
        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }
    }

    public static class Screen
    {
        internal static int s_Width = 1080, s_Height = 1920;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        static ScreenOrientation s_Orientation = ScreenOrientation.Portrait;
        /// <summary>The native player holds the screen in landscape while a URL plays (from PlayUrl until stop).</summary>
        public static ScreenOrientation orientation
        {
            get { return AndroidJavaObject.GetField(AndroidJavaObject.ActivityClass, "s_PlayUrl") != null ? ScreenOrientation.LandscapeLeft : s_Orientation; }
            set { s_Orientation = value; }
        }
    }
}
