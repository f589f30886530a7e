// Not part of Unity: the hooks the player stand-in (and tests) use to feed input, run frames and read what a frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>One thing a frame drew: kind (label, texture, textfield, textarea, password; a '*' marks the focused field),
    /// its rect in screen pixels (top-left origin) and its text or texture name.</summary>
    public class DrawItem
    {
        public readonly string Kind;
        public readonly Rect Rect;
        public readonly string Text;
        public DrawItem(string kind, Rect rect, string text) { Kind = kind; Rect = rect; Text = text ?? ""; }

        /// <summary>"KIND X Y W H TEXT", whole pixels, line breaks in TEXT written as \n.</summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4} {5}", Kind, R(Rect.x), R(Rect.y), R(Rect.width), R(Rect.height), Escape(Text));
        }

        static int R(float v) { return (int)Math.Round(v); }

        public static string Escape(string s)
        {
            if (s == null) return "";
            return s.Replace("\\", "\\\\").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n").Replace("\t", "\\t");
        }
    }

    public static class PlayerHooks
    {
        static readonly object s_Lock = new object();
        static List<DrawItem> s_Current = new List<DrawItem>();
        static List<DrawItem> s_Last = new List<DrawItem>();
        static string s_Typed;
        static bool s_PrevButton;
        static readonly HashSet<KeyCode> s_PrevKeys = new HashSet<KeyCode>();
        // Input for the next frame, set by the player.
        static Vector2 s_NextMouse;
        static bool s_NextButton;
        static Touch[] s_NextTouches = new Touch[0];
        static KeyCode[] s_NextKeys = new KeyCode[0];

        /// <summary>Where the app's own messages (OpenURL, ShowUrl, PlayUrl, coroutine errors) go; stdout by default.</summary>
        public static Action<string> Output = s => Console.WriteLine(s);
        internal static void Print(string s) { var o = Output; if (o != null) o(s); }

        /// <summary>The mime type of the app's last SelectFile request (null if none).</summary>
        public static string LastSelectFile { get; set; }

        public static void SetScreen(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }

        /// <summary>Sets (and creates) Application.persistentDataPath. Call before the app first reads it.</summary>
        public static void SetDataPath(string path)
        {
            Application.s_DataPath = Path.GetFullPath(path);
            Directory.CreateDirectory(Application.s_DataPath);
        }

        /// <summary>Mouse for the next frame, in Unity's convention: screen pixels, origin at the BOTTOM left; button 0 held or not.
        /// GetMouseButtonDown/Up follow from the change against the previous frame.</summary>
        public static void SetMouse(float x, float y, bool pressed) { lock (s_Lock) { s_NextMouse = new Vector2(x, y); s_NextButton = pressed; } }

        /// <summary>Touches for the next frame (positions bottom-left origin); none by default.</summary>
        public static void SetTouches(params Touch[] touches) { lock (s_Lock) s_NextTouches = touches ?? new Touch[0]; }

        /// <summary>Keys held in the next frame; GetKeyUp is true for keys held the frame before and not now.</summary>
        public static void SetKeys(params KeyCode[] held) { lock (s_Lock) s_NextKeys = held ?? new KeyCode[0]; }

        /// <summary>Text typed before the next frame ('\b' is a backspace, as in Unity's Input.inputString); the focused text field
        /// takes it. Replaces text nobody took.</summary>
        public static void SetTypedText(string text) { lock (s_Lock) s_Typed = text; }

        /// <summary>True when the typed text is still waiting (no focused field took it).</summary>
        public static bool TypedTextPending { get { lock (s_Lock) return s_Typed != null; } }

        internal static string TakeTypedText() { lock (s_Lock) { string t = s_Typed; s_Typed = null; return t; } }

        internal static bool MouseDownThisFrame { get { return Input.s_ButtonDown; } }
        internal static Vector2 MouseTopLeft { get { return new Vector2(Input.s_Mouse.x, Screen.height - Input.s_Mouse.y); } }

        /// <summary>Starts a frame: applies the input set for it and resets the per-pass GUI state and the draw record.</summary>
        public static void BeginFrame()
        {
            lock (s_Lock)
            {
                Input.s_Mouse = new Vector3(s_NextMouse.x, s_NextMouse.y, 0);
                Input.s_Button = s_NextButton;
                Input.s_ButtonDown = s_NextButton && !s_PrevButton;
                Input.s_ButtonUp = !s_NextButton && s_PrevButton;
                s_PrevButton = s_NextButton;
                Input.s_Touches = (Touch[])s_NextTouches.Clone();
                Input.s_KeysUp.Clear();
                foreach (var k in s_PrevKeys) if (Array.IndexOf(s_NextKeys, k) < 0) Input.s_KeysUp.Add(k);
                Input.s_Keys.Clear();
                foreach (var k in s_NextKeys) Input.s_Keys.Add(k);
                s_PrevKeys.Clear();
                s_PrevKeys.UnionWith(s_NextKeys);
                s_Current = new List<DrawItem>();
            }
            GUI.ResetFrame();
        }

        /// <summary>Ends the frame: its record becomes the one LastFrame returns.</summary>
        public static void EndFrame() { lock (s_Lock) { s_Last = s_Current; s_Current = new List<DrawItem>(); } }

        /// <summary>What the last finished frame drew, in drawing order.</summary>
        public static List<DrawItem> LastFrame { get { lock (s_Lock) return new List<DrawItem>(s_Last); } }

        internal static void Add(DrawItem item) { lock (s_Lock) s_Current.Add(item); }

        /// <summary>Steps every running coroutine once; call once a frame on the frame thread.</summary>
        public static void PumpCoroutines() { MonoBehaviour.PumpAll(); }

        /// <summary>The file picker's answer: sets MainActivity.s_SelectedFiles.</summary>
        public static void SetPickedFile(string path) { AndroidJavaObject.SetField(AndroidJavaObject.ActivityClass, "s_SelectedFiles", path ?? ""); }

        /// <summary>MainActivity.s_PlayUrl: set by the app's PlayUrl call, null when nothing plays.</summary>
        public static string PlayUrl { get { return AndroidJavaObject.GetField(AndroidJavaObject.ActivityClass, "s_PlayUrl") as string; } }

        /// <summary>Ends the playing video: clears MainActivity.s_PlayUrl.</summary>
        public static void StopPlay() { AndroidJavaObject.SetField(AndroidJavaObject.ActivityClass, "s_PlayUrl", null); }
    }
}
