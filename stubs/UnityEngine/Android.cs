// Stands in for UnityEngine's AndroidJavaClass/AndroidJavaObject, reaching a stand-in of the app's activity com.BRIVIREN.u3dplayer.MainActivity (it fetches nothing).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public const string ActivityClass = "com.BRIVIREN.u3dplayer.MainActivity";
        internal static readonly object s_Lock = new object();
        // Static fields per class name; only the activity class has any.
        static readonly Dictionary<string, Dictionary<string, object>> s_Statics = new Dictionary<string, Dictionary<string, object>>();

        internal readonly string m_ClassName;

        internal AndroidJavaObject(string className, bool instance) { m_ClassName = className; }

        static Dictionary<string, object> Fields(string className)
        {
            Dictionary<string, object> f;
            if (!s_Statics.TryGetValue(className, out f))
            {
                f = new Dictionary<string, object>();
                if (className == ActivityClass)
                {
                    f["s_SDKVersion"] = 23;
                    f["s_CurrentActivity"] = new AndroidJavaObject(ActivityClass, true);
                    f["s_SelectedFiles"] = "";
                    f["s_PlayUrl"] = null;
                }
                s_Statics[className] = f;
            }
            return f;
        }

        internal static object GetField(string className, string field)
        {
            lock (s_Lock) { object v; return Fields(className).TryGetValue(field, out v) ? v : null; }
        }

        internal static void SetField(string className, string field, object value)
        {
            lock (s_Lock) Fields(className)[field] = value;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object v = GetField(m_ClassName, fieldName);
            // A missing field, or one holding another type, gives default(FieldType) in this stub,
            // whereas Unity throws an AndroidJavaException.
            return v is FieldType ? (FieldType)v : default(FieldType);
        }

        public void SetStatic<FieldType>(string fieldName, FieldType val) { SetField(m_ClassName, fieldName, val); }

        /// <summary>SelectFile is recorded (PlayerHooks.LastSelectFile); ShowUrl and PlayUrl print their arguments; PlayUrl also sets s_PlayUrl.</summary>
        public void Call(string methodName, params object[] args)
        {
            args = args ?? new object[0];
            // Calls on any class other than the activity do nothing in this stub, and method names
            // other than the three handled are ignored, whereas Unity invokes the Java method
            // through JNI.
            if (m_ClassName != ActivityClass) return;
            switch (methodName)
            {
                case "SelectFile":
                    PlayerHooks.LastSelectFile = args.Length > 0 ? Convert.ToString(args[0]) : "";
                    break;
                case "ShowUrl":
                case "PlayUrl":
                    PlayerHooks.Print(methodName + " " + string.Join(" ", args.Select(a => DrawItem.Escape(Convert.ToString(a))).ToArray()));
                    if (methodName == "PlayUrl")
                        SetField(ActivityClass, "s_PlayUrl", args.Length > 1 ? Convert.ToString(args[1]) : "");
                    break;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
