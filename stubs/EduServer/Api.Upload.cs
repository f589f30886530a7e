// Stand-in for the education server: /EduUp/ chunked post uploads (Others/FileUpload.cs), kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        /// <summary>A post upload in progress or done: segment seq → bytes, by the client's guid ("u").</summary>
        public class BigUpload
        {
            public string Guid, Title;
            public int StudentId;
            public byte[][] Segments;
            public bool[] Begins;
            public bool Complete { get { return Segments.All(x => x != null); } }

            /// <summary>The files sent: each starts at a "begin" segment with a header
            /// [int32 BE name length][UTF-8 name][int32 BE total size], then the data.</summary>
            public List<KeyValuePair<string, byte[]>> Files()
            {
                var list = new List<KeyValuePair<string, byte[]>>();
                List<byte> cur = null; string name = null;
                Func<byte[], int, int> be = (b, i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
                for (int i = 0; i < Segments.Length; i++)
                {
                    var seg = Segments[i] ?? new byte[0];
                    int at = 0;
                    if (Begins[i] && seg.Length >= 8)
                    {
                        if (cur != null) list.Add(new KeyValuePair<string, byte[]>(name, cur.ToArray()));
                        int n = be(seg, 0);
                        name = Encoding.UTF8.GetString(seg, 4, n);
                        at = 8 + n;
                        cur = new List<byte>();
                    }
                    if (cur != null) cur.AddRange(seg.Skip(at));
                }
                if (cur != null) list.Add(new KeyValuePair<string, byte[]>(name, cur.ToArray()));
                return list;
            }
        }

        /// <summary>Uploads by guid. createFlowerV2.stu (posts issue) turns a complete one into a post.</summary>
        public readonly Dictionary<string, BigUpload> BigUploads = new Dictionary<string, BigUpload>();

        void RegisterUploadApi()
        {
            // beginBigFile.htm?u=<guid>&p=<segment count>&c=<title>
            routes[UpPath + "beginBigFile.htm"] = r =>
            {
                int p = r.Int("p", -1);
                if (string.IsNullOrEmpty(r["u"]) || p < 0) return Err("参数错误");
                BigUploads[r["u"]] = new BigUpload { Guid = r["u"], Title = r["c"], StudentId = r.Student == null ? 0 : r.Student.StudentId, Segments = new byte[p][], Begins = new bool[p] };
                return Ok(null, "ok");
            };
            // BigFileUp?u=<guid>&seq=<index>&begin=<1 first packet of a file>, multipart part "file"
            routes[UpPath + "BigFileUp"] = r =>
            {
                BigUpload u;
                int seq = r.Int("seq", -1);
                if (r["u"] == null || !BigUploads.TryGetValue(r["u"], out u)) return new JObject { ["critical"] = "上传任务不存在" };
                if (seq < 0 || seq >= u.Segments.Length || r.File == null) return new JObject { ["critical"] = "分段错误" };
                u.Segments[seq] = r.File.Bytes;
                u.Begins[seq] = r["begin"] == "1";
                return Ok(null, "ok");
            };
        }
    }
}
