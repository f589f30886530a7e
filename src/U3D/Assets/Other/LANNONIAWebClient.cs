using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace U3D.Assets.Other
{
    /// <summary>
    /// 保持会话Cookie的HTTP客户端：GET、表单POST与multipart上传
    /// </summary>
    class LANNONIAWebClient
    {
        CookieContainer m_cookies = new CookieContainer();

        /// <summary>
        /// 数组形式的表单参数，提交时每个元素一个同名字段
        /// </summary>
        public static object ListArgument<T>(T[] list)
        {
            return Array.ConvertAll(list, item => item.ToString());
        }

        /// <summary>
        /// 该地址可用的Cookie文本，如 "key=…; path=/; "
        /// </summary>
        public string GetCookie(string url)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Cookie c in m_cookies.GetCookies(new Uri(url)))
                sb.AppendFormat("{0}={1}; path={2}; ", c.Name, c.Value, c.Path);
            return sb.ToString();
        }

        /// <summary>
        /// 建立请求；p为null时GET，否则以表单POST
        /// </summary>
        public HttpWebRequest Open(string url, Dictionary<string, object> p)
        {
            if (p == null)
                return Open(url, null, null);
            StringBuilder sb = new StringBuilder();
            foreach (var kv in p)
            {
                string[] values = kv.Value as string[] ?? new string[] { kv.Value == null ? "" : kv.Value.ToString() };
                foreach (var v in values)
                    sb.Append(sb.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(v));
            }
            return Open(url, "application/x-www-form-urlencoded; charset=utf-8", Encoding.UTF8.GetBytes(sb.ToString()));
        }

        /// <summary>
        /// 以multipart/form-data上传一个文件（字段名file）
        /// </summary>
        public HttpWebRequest OpenUpload(string url, byte[] data, string fileName)
        {
            string boundary = "----" + Guid.NewGuid().ToString("N");
            MemoryStream ms = new MemoryStream();
            byte[] head = Encoding.UTF8.GetBytes(string.Format("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, fileName));
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            ms.Write(head, 0, head.Length);
            ms.Write(data, 0, data.Length);
            ms.Write(tail, 0, tail.Length);
            return Open(url, "multipart/form-data; boundary=" + boundary, ms.ToArray());
        }

        HttpWebRequest Open(string url, string contentType, byte[] body)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.CookieContainer = m_cookies;
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = contentType;
                req.ContentLength = body.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            return req;
        }

        /// <summary>
        /// 发送请求并读出全部返回内容
        /// </summary>
        public byte[] Read(HttpWebRequest req)
        {
            using (WebResponse resp = req.GetResponse())
            using (Stream s = resp.GetResponseStream())
            {
                MemoryStream ms = new MemoryStream();
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
