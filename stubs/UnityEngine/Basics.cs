// Stands in for UnityEngine's Object, MonoBehaviour (with coroutines), the exception and the small enums the program uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Coroutine { }

    public class AsyncOperation { }

    /// <summary>Coroutines are stepped once a frame by PlayerHooks.PumpCoroutines (the frame thread).</summary>
    public class MonoBehaviour : Object
    {
        class Running { public Stack<IEnumerator> Stack = new Stack<IEnumerator>(); }
        static readonly List<Running> s_Running = new List<Running>();

        public MonoBehaviour() { }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Running();
            r.Stack.Push(routine);
            // As in Unity, the coroutine runs at once up to its first yield.
            if (Step(r))
                lock (s_Running) s_Running.Add(r);
            return new Coroutine();
        }

        /// <summary>Advances one coroutine; a yielded IEnumerator runs nested. False when finished.</summary>
        static bool Step(Running r)
        {
            while (r.Stack.Count > 0)
            {
                IEnumerator top = r.Stack.Peek();
                if (!top.MoveNext()) { r.Stack.Pop(); continue; }
                if (top.Current is IEnumerator inner) { r.Stack.Push(inner); continue; }
                return true;
            }
            return false;
        }

        internal static void PumpAll()
        {
            Running[] all;
            lock (s_Running) all = s_Running.ToArray();
            foreach (var r in all)
            {
                bool alive;
                try { alive = Step(r); }
                catch (Exception e) { PlayerHooks.Print("Coroutine exception: " + e); alive = false; }
                if (!alive) lock (s_Running) s_Running.Remove(r);
            }
        }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
    }
}
