// Stands in for UnityEngine's Application, PlayerPrefs (kept in a file under persistentDataPath) and WWW (a real download through System.Net).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Resolved against the working directory at start-up in this stub, whereas Unity picks a
        /// per-platform, per-app folder.
        /// </summary>
        internal static string s_DataPath = Path.GetFullPath("playerdata");
        public static string persistentDataPath { get { return s_DataPath; } }
        /// <summary>
        /// Always reports a local-area connection in this stub, whatever the machine's network
        /// state; Unity reports the device's actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Only prints the URL through PlayerHooks in this stub; Unity opens it in the system's
        /// browser or URL handler.
        /// </summary>
        public static void OpenURL(string url) { PlayerHooks.Print("OpenURL " + url); }

        [DllImport("libc")]
        static extern void _exit(int status);

        /// <summary>Saves PlayerPrefs (as Unity does on quit) and ends the process as the phone ends an app: no finalizers run.</summary>
        public static void Quit()
        {
            try { PlayerPrefs.Save(); } catch { }
            Console.Out.Flush();
            Console.Error.Flush();
            _exit(0);
        }
    }

    /// <summary>Thread-safe; the file is "PlayerPrefs.txt" in persistentDataPath, one "type<TAB>key<TAB>value" a line.</summary>
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static Dictionary<string, object> s_Values;
        static string s_LoadedFrom;

        /// <summary>
        /// Kept as a text file in persistentDataPath in this stub, whereas Unity stores PlayerPrefs
        /// in a platform store such as the registry, a plist or Android shared preferences.
        /// </summary>
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null || s_LoadedFrom != FilePath) Load();
                return s_Values;
            }
        }

        static void Load()
        {
            s_Values = new Dictionary<string, object>();
            s_LoadedFrom = FilePath;
            if (!File.Exists(s_LoadedFrom)) return;
            foreach (string line in File.ReadAllLines(s_LoadedFrom, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), val = Unescape(p[2]);
                int i;
                if (p[0] == "i" && int.TryParse(val, out i)) s_Values[key] = i;
                else if (p[0] == "s") s_Values[key] = val;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            lock (s_Lock) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        }
        public static string GetString(string key)
        {
            lock (s_Lock) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        }
        public static void SetInt(string key, int value) { lock (s_Lock) Values[key] = value; }
        public static void SetString(string key, string value) { lock (s_Lock) Values[key] = value ?? ""; }
        public static void DeleteKey(string key) { lock (s_Lock) Values.Remove(key); }

        public static void Save()
        {
            lock (s_Lock)
            {
                var sb = new StringBuilder();
                foreach (var kv in Values)
                    sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
                      .Append(Escape(kv.Value.ToString())).Append('\n');
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                string tmp = FilePath + ".tmp";
                File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
                if (File.Exists(FilePath)) File.Delete(FilePath);
                File.Move(tmp, FilePath);
            }
        }
    }

    /// <summary>Downloads the url at once on a worker (WebClient); error, isDone, progress and bytes follow it.</summary>
    public class WWW
    {
        readonly object m_Lock = new object();
        string m_Error;
        bool m_Done;
        float m_Progress;
        byte[] m_Bytes = new byte[0];

        public WWW(string url)
        {
            try
            {
                var client = new WebClient();
                client.DownloadProgressChanged += (s, e) =>
                {
                    lock (m_Lock)
                        if (e.TotalBytesToReceive > 0) m_Progress = Math.Min(0.99f, (float)e.BytesReceived / e.TotalBytesToReceive);
                };
                client.DownloadDataCompleted += (s, e) =>
                {
                    lock (m_Lock)
                    {
                        if (e.Error != null) m_Error = e.Error.Message;
                        else if (e.Cancelled) m_Error = "cancelled";
                        else { m_Bytes = e.Result ?? new byte[0]; m_Progress = 1; }
                        m_Done = true;
                    }
                    client.Dispose();
                };
                client.DownloadDataAsync(new Uri(url));
            }
            catch (Exception e)
            {
                lock (m_Lock) { m_Error = e.Message; m_Done = true; }
            }
        }

        public string error { get { lock (m_Lock) return m_Error; } }
        public bool isDone { get { lock (m_Lock) return m_Done; } }
        public float progress { get { lock (m_Lock) return m_Progress; } }
        public byte[] bytes { get { lock (m_Lock) return m_Bytes; } }
    }
}
