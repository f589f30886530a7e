// Stands in for the Unity player: runs Main.Start() once and Main.OnGUI() every frame on its own thread, feeding scripted input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace UnityPlayer
{
    /// <summary>Drives the app in-process. Commands (one a line, coordinates in screen pixels, top-left origin):
    /// tap X Y | drag X1 Y1 X2 Y2 | type TEXT | key NAME | wait MS | screen | pick PATH | stop | quit.</summary>
    public class Player
    {
        public const int ScreenWidth = 1080, ScreenHeight = 1920, FrameMs = 33;
        const int ReleaseGapMs = 260;   // the app ignores a new press within 200 ms of a release
        const int KeyGapMs = 560;       // and a back key within 500 ms of the last one
        const int TypedTextFrames = 15; // frames a typed text waits for a focused field
        const int FrameTimeoutMs = 15000;

        class FrameInput { public float X, Y; public bool Pressed; public KeyCode[] Keys = new KeyCode[0]; }

        readonly string m_DataFolder;
        readonly object m_Lock = new object();
        readonly Queue<FrameInput> m_Queue = new Queue<FrameInput>();
        Thread m_Thread;
        volatile bool m_Stopping;
        long m_Frame;                 // frames finished
        float m_MouseX, m_MouseY;     // last mouse position (top-left origin)
        string m_Typed;               // text waiting for a focused field
        int m_TypedFramesLeft;
        bool m_TypedTaken;
        int m_LastReleaseTick = int.MinValue / 2, m_LastKeyTick = int.MinValue / 2;
        string m_LastError;
        int m_LastErrorTick;

        public Player(string dataFolder) { m_DataFolder = dataFolder; }

        /// <summary>Frames finished so far.</summary>
        public long FrameCount { get { lock (m_Lock) return m_Frame; } }

        /// <summary>Sets the screen and data folder, creates Main, calls its Start() and waits for the first frame.</summary>
        public void Start()
        {
            PlayerHooks.SetScreen(ScreenWidth, ScreenHeight);
            PlayerHooks.SetDataPath(m_DataFolder);
            Screen.orientation = ScreenOrientation.Portrait;
            m_Stopping = false;
            m_Thread = new Thread(Loop) { IsBackground = true, Name = "UnityPlayer frame thread" };
            m_Thread.Start();
            WaitForFrame(1);
        }

        /// <summary>Stops the frame thread (the app's own threads are not touched).</summary>
        public void Stop()
        {
            m_Stopping = true;
            if (m_Thread != null && m_Thread != Thread.CurrentThread) m_Thread.Join(5000);
            m_Thread = null;
        }

        void Loop()
        {
            var main = new global::Main();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var start = (Action)Delegate.CreateDelegate(typeof(Action), main, typeof(global::Main).GetMethod("Start", flags));
            var onGUI = (Action)Delegate.CreateDelegate(typeof(Action), main, typeof(global::Main).GetMethod("OnGUI", flags));
            try { start(); }
            catch (Exception e) { Report("Start", e); }
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long next = 0;
            while (!m_Stopping)
            {
                FrameInput input;
                lock (m_Lock)
                {
                    input = m_Queue.Count > 0 ? m_Queue.Dequeue() : new FrameInput { X = m_MouseX, Y = m_MouseY };
                    m_MouseX = input.X; m_MouseY = input.Y;
                    if (m_Typed != null) PlayerHooks.SetTypedText(m_Typed);
                }
                PlayerHooks.SetMouse(input.X, ScreenHeight - input.Y, input.Pressed);
                PlayerHooks.SetKeys(input.Keys);
                PlayerHooks.BeginFrame();
                try { onGUI(); }
                catch (Exception e) { Report("OnGUI", e); }
                try { PlayerHooks.PumpCoroutines(); }
                catch (Exception e) { Report("coroutine", e); }
                PlayerHooks.EndFrame();
                lock (m_Lock)
                {
                    if (m_Typed != null)
                    {
                        if (!PlayerHooks.TypedTextPending) { m_Typed = null; m_TypedTaken = true; }
                        else if (--m_TypedFramesLeft <= 0) { m_Typed = null; m_TypedTaken = false; PlayerHooks.SetTypedText(null); }
                    }
                    m_Frame++;
                    Monitor.PulseAll(m_Lock);
                }
                next += FrameMs;
                long sleep = next - clock.ElapsedMilliseconds;
                if (sleep > 0) Thread.Sleep((int)sleep);
                else next = clock.ElapsedMilliseconds;
            }
        }

        /// <summary>Prints an exception from the app; the same one repeating every frame is printed again only after 5 s.</summary>
        void Report(string where, Exception e)
        {
            string text = where + " exception: " + e;
            int now = Environment.TickCount;
            if (text == m_LastError && now - m_LastErrorTick < 5000) return;
            m_LastError = text; m_LastErrorTick = now;
            PlayerHooks.Output?.Invoke(text);
        }

        /// <summary>Runs one command line and returns what it prints ("" for none). Returns after the frames it needs
        /// plus two more have run.</summary>
        public string Run(string commandLine)
        {
            string line = (commandLine ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            int sp = line.IndexOf(' ');
            string verb = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            float[] n = Numbers(rest);
            switch (verb)
            {
                case "tap":
                    if (n == null || n.Length != 2) return "usage: tap X Y";
                    GapSince(m_LastReleaseTick, ReleaseGapMs);
                    return Released(Enqueue(Press(n[0], n[1], true), Press(n[0], n[1], true), Press(n[0], n[1], false)));
                case "drag":
                    if (n == null || n.Length != 4) return "usage: drag X1 Y1 X2 Y2";
                    GapSince(m_LastReleaseTick, ReleaseGapMs);
                    var frames = new List<FrameInput> { Press(n[0], n[1], true) };
                    const int steps = 10;
                    for (int i = 1; i <= steps; i++)
                        frames.Add(Press(n[0] + (n[2] - n[0]) * i / steps, n[1] + (n[3] - n[1]) * i / steps, true));
                    frames.Add(Press(n[2], n[3], false));
                    return Released(Enqueue(frames.ToArray()));
                case "type":
                    if (rest.Length == 0) return "usage: type TEXT";
                    return Type(Unescape(rest));
                case "key":
                    KeyCode key;
                    if (!TryKey(rest, out key)) return "unknown key: " + rest + " (one of " + string.Join(", ", Enum.GetNames(typeof(KeyCode)).Where(x => x != "None").ToArray()) + ", Back" + ")";
                    GapSince(m_LastKeyTick, KeyGapMs);
                    string kb = WaitForFrame(Enqueue(Keys(key), Keys(key)) - 1);
                    m_LastKeyTick = Environment.TickCount; // the press is seen from its first frame on
                    return kb.Length > 0 ? kb : WaitForFrame(Enqueue(Keys()) + 2);
                case "wait":
                    if (n == null || n.Length != 1 || n[0] < 0) return "usage: wait MS";
                    Thread.Sleep((int)n[0]);
                    return WaitForFrame(FrameCount + 1);
                case "screen":
                    string busy = WaitForFrame(FrameCount + 1);
                    if (busy.Length > 0) return busy;
                    return string.Join(Environment.NewLine, PlayerHooks.LastFrame.Select(i => i.ToString()).ToArray());
                case "pick":
                    if (rest.Length == 0) return "usage: pick PATH";
                    PlayerHooks.SetPickedFile(rest);
                    return WaitForFrame(FrameCount + 2);
                case "stop":
                    PlayerHooks.StopPlay();
                    return WaitForFrame(FrameCount + 2);
                case "quit":
                    Application.Quit();
                    return "";
                default:
                    return "unknown command: " + verb + " (tap, drag, type, key, wait, screen, pick, stop, quit)";
            }
        }

        /// <summary>Waits for the release frame, notes its time (the next press keeps its distance), then two frames more.</summary>
        string Released(long releaseFrame)
        {
            string busy = WaitForFrame(releaseFrame);
            m_LastReleaseTick = Environment.TickCount;
            return busy.Length > 0 ? busy : WaitForFrame(releaseFrame + 2);
        }

        string Type(string text)
        {
            lock (m_Lock)
            {
                m_Typed = text;
                m_TypedFramesLeft = TypedTextFrames;
                m_TypedTaken = false;
                long deadline = Environment.TickCount + FrameTimeoutMs;
                while (m_Typed != null)
                {
                    if (!Monitor.Wait(m_Lock, Math.Max(1, (int)(deadline - Environment.TickCount))) && Environment.TickCount >= deadline)
                        return "no frame ran for " + FrameTimeoutMs / 1000 + " s";
                }
                if (!m_TypedTaken) return "no focused text field took the text";
            }
            return WaitForFrame(FrameCount + 2);
        }

        /// <summary>In typed text, \b is a backspace, \n a line break, \\ a backslash.</summary>
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                if (c == 'b') sb.Append('\b'); else if (c == 'n') sb.Append('\n'); else if (c == '\\') sb.Append('\\');
                else sb.Append('\\').Append(c);
            }
            return sb.ToString();
        }

        static FrameInput Press(float x, float y, bool pressed) { return new FrameInput { X = x, Y = y, Pressed = pressed }; }

        FrameInput Keys(params KeyCode[] keys) { lock (m_Lock) return new FrameInput { X = m_MouseX, Y = m_MouseY, Keys = keys }; }

        /// <summary>Queues frames of input; returns the number of the frame that will use the last of them.</summary>
        long Enqueue(params FrameInput[] frames)
        {
            lock (m_Lock)
            {
                foreach (var f in frames) m_Queue.Enqueue(f);
                return m_Frame + m_Queue.Count;
            }
        }

        /// <summary>Waits until the given number of frames have finished; returns "" or a message when no frame came.</summary>
        public string WaitForFrame(long frame)
        {
            lock (m_Lock)
            {
                long deadline = Environment.TickCount + FrameTimeoutMs;
                while (m_Frame < frame)
                {
                    if (m_Thread == null) return "player not started";
                    int left = (int)(deadline - Environment.TickCount);
                    if (left <= 0) return "no frame ran for " + FrameTimeoutMs / 1000 + " s";
                    Monitor.Wait(m_Lock, left);
                }
            }
            return "";
        }

        static void GapSince(int tick, int gapMs)
        {
            int left = gapMs - (Environment.TickCount - tick);
            if (left > 0 && left <= gapMs) Thread.Sleep(left);
        }

        static bool TryKey(string name, out KeyCode key)
        {
            key = KeyCode.None;
            if (name.Equals("Back", StringComparison.OrdinalIgnoreCase)) { key = KeyCode.Escape; return true; }
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
                if (k != KeyCode.None && k.ToString().Equals(name, StringComparison.OrdinalIgnoreCase)) { key = k; return true; }
            return false;
        }

        static float[] Numbers(string s)
        {
            if (s.Length == 0) return new float[0];
            var parts = s.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var r = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out r[i])) return null;
            return r;
        }
    }
}
