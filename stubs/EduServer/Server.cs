// Stand-in for the education server: HTTP routing (/EduWeb/, /EduUp/), sessions and the /imws WebSocket on one port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp.Server;
using HttpListenerRequest = WebSocketSharp.Net.HttpListenerRequest;
using HttpListenerResponse = WebSocketSharp.Net.HttpListenerResponse;

namespace EduServer
{
    /// <summary>The server. Each endpoint group lives in its own file (Api.*.cs) as a partial of this
    /// class and registers its routes from the constructor. All handlers run under one lock.</summary>
    public partial class Server
    {
        public const string WebPath = "/EduWeb/", UpPath = "/EduUp/", ImPath = "/imws";

        public readonly Data State;
        readonly object sync = new object();
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        /// <summary>Endpoints under /EduWeb/, by name with extension (e.g. "appStudentCenter.stu").
        /// Names ending in .stu need a session; the handler then finds it in Req.Student.</summary>
        readonly Dictionary<string, Func<Req, JObject>> routes = new Dictionary<string, Func<Req, JObject>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Files served as they are (uploads, the update page), by absolute path.</summary>
        readonly Dictionary<string, StoredFile> files = new Dictionary<string, StoredFile>(StringComparer.OrdinalIgnoreCase);
        HttpServer http;
        public int Port { get; private set; }

        public Server(string dataFile)
        {
            State = Data.Load(dataFile);
            RegisterStudentApi();
            RegisterUploadApi();
            RegisterImApi();
            RegisterKnowledgeApi();
            RegisterFlowerApi();
            RegisterCourseApi();
            RegisterProfileApi();
            RegisterStudyApi();
        }

        public void Start(int port)
        {
            Port = port;
            http = new HttpServer(IPAddress.Loopback, port);
            http.OnGet += (s, e) => Handle(e.Request, e.Response);
            http.OnPost += (s, e) => Handle(e.Request, e.Response);
            http.AddWebSocketService<ImSession>(ImPath, im => im.Server = this);
            http.Start();
        }

        public void Stop()
        {
            if (http != null && http.IsListening) http.Stop();
            http = null;
        }

        /// <summary>Test-only: sets a student's money balance (it starts at 0 and nothing else raises it).</summary>
        public void SetBalance(int studentId, int amount)
        {
            lock (sync) State.Student(studentId).Balance = amount;
        }

        // ---------------------------------------------------------------- sessions

        public class Session
        {
            public string Token;
            public int StudentId;
            public string DeviceKey, DeviceType;
            public DateTime LoginAt = DateTime.Now;
        }

        Session NewSession(Student s, Req r)
        {
            var bytes = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var ses = new Session { Token = string.Concat(bytes.Select(b => b.ToString("x2"))), StudentId = s.StudentId, DeviceKey = r["deviceKey"], DeviceType = r["deviceType"] };
            sessions[ses.Token] = ses;
            return ses;
        }

        Session FindSession(string token)
        {
            Session s;
            return token != null && sessions.TryGetValue(token, out s) && State.Student(s.StudentId) != null ? s : null;
        }

        void EndSession(string token)
        {
            sessions.Remove(token);
            CloseImFor(token);
        }

        // ---------------------------------------------------------------- replies

        public static JObject Ok(object data = null, string success = null)
        {
            var o = new JObject();
            if (success != null) o["success"] = success;
            if (data != null) o["data"] = data as JToken ?? JToken.FromObject(data);
            return o;
        }
        public static JObject Err(string msg) { return new JObject { ["err"] = msg }; }
        public static JObject Relogin() { return new JObject { ["success"] = "请登录" }; }
        /// <summary>The time as the replies and the seed write it.</summary>
        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        /// <summary>A reply sent as plain text instead of JSON.</summary>
        public static JObject Text(string text) { return new JObject { [TextReply] = text }; }
        const string TextReply = "\0text";

        // ---------------------------------------------------------------- HTTP

        void Handle(HttpListenerRequest q, HttpListenerResponse res)
        {
            try
            {
                var path = q.Url.AbsolutePath;
                if (path.StartsWith(WebPath, StringComparison.OrdinalIgnoreCase) || path.StartsWith(UpPath, StringComparison.OrdinalIgnoreCase))
                {
                    bool up = path.StartsWith(UpPath, StringComparison.OrdinalIgnoreCase);
                    var name = path.Substring((up ? UpPath : WebPath).Length);
                    Func<Req, JObject> handler;
                    if (routes.TryGetValue((up ? UpPath : "") + name, out handler))
                    {
                        var r = new Req(this, q, name);
                        JObject reply;
                        lock (sync)
                        {
                            r.Session = FindSession(r.Token);
                            r.Student = r.Session == null ? null : State.Student(r.Session.StudentId);
                            reply = name.EndsWith(".stu", StringComparison.OrdinalIgnoreCase) && r.Student == null ? Relogin() : handler(r);
                        }
                        if (r.SetToken != null) res.AppendHeader("Set-Cookie", "key=" + r.SetToken + "; path=/");
                        if (reply[TextReply] != null) Send(res, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes((string)reply[TextReply]));
                        else Send(res, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)));
                        return;
                    }
                }
                StoredFile f;
                lock (sync) files.TryGetValue(path, out f);
                if (f != null) Send(res, 200, f.ContentType, f.Bytes);
                else Send(res, 404, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(Err("没有找到 " + path).ToString(Formatting.None)));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("EduServer: " + q.Url + ": " + ex);
                try { Send(res, 500, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(Err("服务器错误: " + ex.Message).ToString(Formatting.None))); } catch { }
            }
        }

        static void Send(HttpListenerResponse res, int status, string type, byte[] body)
        {
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }

        public class StoredFile
        {
            public string Name, ContentType;
            public byte[] Bytes;
        }

        /// <summary>Keeps a file in memory and serves it at path (e.g. "/EduWeb/upload/1.jpg").</summary>
        public void PutFile(string path, string name, byte[] bytes)
        {
            var ext = Path.GetExtension(name ?? "").ToLowerInvariant();
            var type = ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : ext == ".png" ? "image/png" : ext == ".gif" ? "image/gif"
                : ext == ".htm" || ext == ".html" ? "text/html; charset=utf-8" : ext == ".txt" ? "text/plain; charset=utf-8" : "application/octet-stream";
            files[path] = new StoredFile { Name = name, ContentType = type, Bytes = bytes };
        }
    }

    /// <summary>One API request: query string and form fields (repeated keys kept in order), uploaded
    /// files, the cookie token and, once looked up, the session's student.</summary>
    public class Req
    {
        public readonly Server Server;
        public readonly string Name, Method, Token, Host;
        public readonly Dictionary<string, List<string>> Fields = new Dictionary<string, List<string>>();
        public readonly List<Upload> Files = new List<Upload>();
        public Server.Session Session;
        public Student Student;
        /// <summary>Set by a handler to give the client a new session cookie.</summary>
        public string SetToken;

        public class Upload
        {
            public string Field, FileName, ContentType;
            public byte[] Bytes;
        }

        public Req(Server server, HttpListenerRequest q, string name)
        {
            Server = server;
            Name = name;
            Method = q.HttpMethod;
            var host = q.Headers["Host"] ?? "";
            var h = host.Split(':')[0];
            Host = h == "127.0.0.1" || h == "localhost" ? host : "127.0.0.1:" + server.Port; // never an outside host
            foreach (var c in (q.Headers["Cookie"] ?? "").Split(';'))
            {
                var kv = c.Trim();
                if (kv.StartsWith("key=")) Token = kv.Substring(4);
            }
            var raw = q.RawUrl;
            int qm = raw.IndexOf('?');
            if (qm >= 0) ParseForm(raw.Substring(qm + 1));
            if (q.HasEntityBody)
            {
                var ms = new MemoryStream();
                q.InputStream.CopyTo(ms);
                var body = ms.ToArray();
                var type = q.ContentType ?? "";
                if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase)) ParseMultipart(body, type);
                else ParseForm(Encoding.UTF8.GetString(body));
            }
        }

        void Add(string k, string v)
        {
            List<string> l;
            if (!Fields.TryGetValue(k, out l)) Fields[k] = l = new List<string>();
            l.Add(v);
        }

        void ParseForm(string s)
        {
            foreach (var pair in s.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                Func<string, string> dec = x => Uri.UnescapeDataString(x.Replace('+', ' '));
                if (eq < 0) Add(dec(pair), "");
                else Add(dec(pair.Substring(0, eq)), dec(pair.Substring(eq + 1)));
            }
        }

        void ParseMultipart(byte[] body, string type)
        {
            var b = type.Split(';').Select(x => x.Trim()).FirstOrDefault(x => x.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase));
            if (b == null) return;
            var delim = Encoding.ASCII.GetBytes("--" + b.Substring(9).Trim('"'));
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
                start += 2; // CRLF
                int next = IndexOf(body, delim, start);
                if (next < 0) break;
                int headEnd = IndexOf(body, new byte[] { 13, 10, 13, 10 }, start);
                if (headEnd < 0 || headEnd > next) break;
                var head = Encoding.UTF8.GetString(body, start, headEnd - start);
                var data = new byte[Math.Max(0, next - 2 - (headEnd + 4))];
                Array.Copy(body, headEnd + 4, data, 0, data.Length);
                string field = Param(head, "name"), file = Param(head, "filename");
                var ct = head.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase));
                if (file != null) Files.Add(new Upload { Field = field, FileName = file, ContentType = ct == null ? null : ct.Substring(13).Trim(), Bytes = data });
                else if (field != null) Add(field, Encoding.UTF8.GetString(data));
                pos = next;
            }
        }

        static string Param(string head, string name)
        {
            foreach (var part in head.Split(new[] { ';', '\n' }))
            {
                var p = part.Trim();
                if (p.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase)) return p.Substring(name.Length + 1).Trim().Trim('"');
            }
            return null;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }

        /// <summary>The first value of a field, or null.</summary>
        public string this[string key] { get { List<string> l; return Fields.TryGetValue(key, out l) && l.Count > 0 ? l[0] : null; } }
        /// <summary>All values of a repeated field (e.g. "leafCatalogIds[]").</summary>
        public List<string> All(string key) { List<string> l; return Fields.TryGetValue(key, out l) ? l : new List<string>(); }
        public int Int(string key, int def = 0) { int v; return int.TryParse(this[key], out v) ? v : def; }
        public bool Bool(string key) { var v = this[key]; return v != null && (v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1"); }
        /// <summary>The upload sent as part "file" (or the only one).</summary>
        public Upload File { get { return Files.FirstOrDefault(f => f.Field == "file") ?? Files.FirstOrDefault(); } }

        /// <summary>An absolute URL on this server for a stored path ("/EduWeb/…"); absolute URLs pass through.</summary>
        public string Url(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Contains("://")) return path ?? "";
            return "http://" + Host + (path.StartsWith("/") ? "" : "/") + path;
        }
    }
}
