// Stands in for UnityEngine's immediate-mode GUI (GUI, GUIContent, GUISkin, GUIStyle, GUIStyleState, Font): it draws nothing, it records each frame's items.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Font : Object { }

    public class GUIContent
    {
        public string text { get; set; }
        public GUIContent() { text = string.Empty; }
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState(); hover = new GUIStyleState();
            active = new GUIStyleState(); focused = new GUIStyleState();
        }
        public GUIStyleState normal { get; set; }
        public GUIStyleState hover { get; set; }
        public GUIStyleState active { get; set; }
        public GUIStyleState focused { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }

        // Text metrics: a CJK (wide) char is fontSize wide, others half of it; a line is 1.2 fontSize high.
        int Size { get { return fontSize > 0 ? fontSize : 14; } }
        float LineHeight { get { return (float)Math.Ceiling(Size * 1.2f); } }
        float CharWidth(char c) { return c >= 0x1100 ? Size : Size * 0.5f; }

        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = (content == null || content.text == null ? "" : content.text).Replace("\r", "").Split('\n');
            float w = 0;
            foreach (string line in lines)
            {
                float lw = 0;
                foreach (char c in line) lw += CharWidth(c);
                w = Math.Max(w, lw);
            }
            return new Vector2((float)Math.Ceiling(w), lines.Length * LineHeight);
        }

        /// <summary>Height of the text laid out in the given width (wrapped when wordWrap is set).</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            string[] lines = (content == null || content.text == null ? "" : content.text).Replace("\r", "").Split('\n');
            int count = 0;
            foreach (string line in lines)
            {
                count++;
                if (!wordWrap) continue;
                float lw = 0;
                foreach (char c in line)
                {
                    float cw = CharWidth(c);
                    if (lw > 0 && lw + cw > width) { count++; lw = 0; }
                    lw += cw;
                }
            }
            return count * LineHeight;
        }
    }

    public class GUISkin
    {
        public GUIStyle label { get; set; }
        public GUIStyle button { get; set; }
        public GUIStyle toggle { get; set; }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin { label = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle() };
        public static bool enabled { get; set; } = true;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        // Group stack: offset of the group origin and its clip rect, both in GUI (pre-matrix) space.
        struct Group { public float ox, oy; public Rect clip; }
        static readonly Stack<Group> s_Groups = new Stack<Group>();
        static string s_NextName;       // set by SetNextControlName, taken by the next text control
        static string s_Focused = "";   // key of the text control with keyboard focus
        static int s_TextControlIndex;  // numbers unnamed text controls within a frame

        /// <summary>Called by PlayerHooks at the start of each frame: Unity resets these per GUI pass.</summary>
        internal static void ResetFrame()
        {
            matrix = Matrix4x4.identity;
            enabled = true;
            s_Groups.Clear();
            s_NextName = null;
            s_TextControlIndex = 0;
        }

        public static void Label(Rect position, string text) { Record("label", position, text); }
        public static void Label(Rect position, GUIContent content) { Record("label", position, content == null ? "" : content.text); }

        public static void DrawTexture(Rect position, Texture image) { RecordTexture(position, image); }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { RecordTexture(position, image); }

        public static string TextField(Rect position, string text, GUIStyle style) { return TextControl("textfield", position, text, '\0'); }
        public static string TextArea(Rect position, string text, GUIStyle style) { return TextControl("textarea", position, text, '\0'); }
        public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return TextControl("password", position, password, maskChar); }

        public static void BeginGroup(Rect position)
        {
            Group parent = s_Groups.Count > 0 ? s_Groups.Peek() : new Group { clip = new Rect(-1e7f, -1e7f, 2e7f, 2e7f) };
            var g = new Group { ox = parent.ox + position.x, oy = parent.oy + position.y };
            g.clip = Intersect(parent.clip, new Rect(g.ox, g.oy, position.width, position.height));
            s_Groups.Push(g);
        }

        public static void EndGroup() { if (s_Groups.Count > 0) s_Groups.Pop(); }

        public static void SetNextControlName(string name) { s_NextName = name; }
        public static void FocusControl(string name) { s_Focused = name ?? ""; }
        public static string GetNameOfFocusedControl() { return s_Focused.StartsWith("#") ? "" : s_Focused; }

        static string TextControl(string kind, Rect position, string text, char mask)
        {
            if (text == null) text = "";
            string key = s_NextName ?? ("#" + s_TextControlIndex);
            s_NextName = null;
            s_TextControlIndex++;
            Rect screen;
            bool visible = ToScreen(position, out screen);
            // A mouse-down inside the field gives it keyboard focus, as in Unity.
            if (enabled && visible && PlayerHooks.MouseDownThisFrame)
            {
                Vector2 m = PlayerHooks.MouseTopLeft;
                if (m.x >= screen.x && m.x < screen.x + screen.width && m.y >= screen.y && m.y < screen.y + screen.height)
                    s_Focused = key;
            }
            bool focused = s_Focused == key;
            if (focused && enabled)
            {
                string typed = PlayerHooks.TakeTypedText();
                // As in Unity's Input.inputString, '\b' deletes the last character; single-line fields drop line breaks.
                if (typed != null)
                    foreach (char ch in typed)
                    {
                        if (ch == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
                        else if (kind == "textarea" || (ch != '\n' && ch != '\r')) text += ch;
                    }
            }
            if (visible)
                PlayerHooks.Add(new DrawItem(kind + (focused ? "*" : ""), screen, mask == '\0' ? text : new string(mask, text.Length)));
            return text;
        }

        static void Record(string kind, Rect position, string text)
        {
            Rect screen;
            if (ToScreen(position, out screen)) PlayerHooks.Add(new DrawItem(kind, screen, text ?? ""));
        }

        static void RecordTexture(Rect position, Texture image)
        {
            if (image == null) return;
            Rect screen;
            if (!ToScreen(position, out screen)) return;
            string label = image.name;
            if (string.IsNullOrEmpty(label))
            {
                var t2 = image as Texture2D;
                label = t2 != null ? t2.GetPixel(0, 0).ToString() : "";
                if (image.width != 1 || image.height != 1) label += " " + image.width + "x" + image.height;
            }
            PlayerHooks.Add(new DrawItem("texture", screen, label));
        }

        /// <summary>Applies the group offset and GUI.matrix; false when the item is clipped away entirely.</summary>
        static bool ToScreen(Rect r, out Rect screen)
        {
            screen = r;
            if (s_Groups.Count > 0)
            {
                Group g = s_Groups.Peek();
                r.x += g.ox; r.y += g.oy;
                Rect c = Intersect(g.clip, r);
                if (c.width <= 0 || c.height <= 0) return false;
            }
            Matrix4x4 m = matrix;
            Vector3 a = m.MultiplyPoint(new Vector3(r.x, r.y, 0));
            Vector3 b = m.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
            Vector3 c2 = m.MultiplyPoint(new Vector3(r.x + r.width, r.y, 0));
            Vector3 d = m.MultiplyPoint(new Vector3(r.x, r.y + r.height, 0));
            float x0 = Math.Min(Math.Min(a.x, b.x), Math.Min(c2.x, d.x)), x1 = Math.Max(Math.Max(a.x, b.x), Math.Max(c2.x, d.x));
            float y0 = Math.Min(Math.Min(a.y, b.y), Math.Min(c2.y, d.y)), y1 = Math.Max(Math.Max(a.y, b.y), Math.Max(c2.y, d.y));
            screen = new Rect(x0, y0, x1 - x0, y1 - y0);
            Rect vis = Intersect(new Rect(0, 0, Screen.width, Screen.height), screen);
            return vis.width > 0 && vis.height > 0;
        }

        static Rect Intersect(Rect p, Rect q)
        {
            float x0 = Math.Max(p.x, q.x), y0 = Math.Max(p.y, q.y);
            float x1 = Math.Min(p.x + p.width, q.x + q.width), y1 = Math.Min(p.y + p.height, q.y + q.height);
            return new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
        }
    }
}
