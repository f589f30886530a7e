using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;
using U3D.Assets.Other.UserException;

namespace U3D.Assets.Other
{
    /// <summary>
    /// 服务接口层：所有API请求经此发出，返回内容按JSON解析
    /// </summary>
    static class Service
    {
        /// <summary>
        /// 每个需要通知的返回都先交给它检查（url, 数据）
        /// </summary>
        public static Action<string, JsonData> s_OnJsonDone = null;
        public static LANNONIAWebClient s_client = new LANNONIAWebClient();
        public static Thread s_CmdLoadThread = null;
        public static Thread s_DlLoadThread = null;

        static HttpWebRequest s_Current = null;
        static int s_CmdCount = 0;
        static int s_FailCount = 0;
        static Queue<Action> s_Tasks = new Queue<Action>();

        public static JsonData WebServiceGet(string url, bool notify)
        {
            return ToJson(url, Send(url, null), notify);
        }

        public static JsonData WebServicePost(string url, Dictionary<string, object> p, bool notify = true)
        {
            return ToJson(url, Send(url, p), notify);
        }

        public static JsonData WebServiceUpload(string url, byte[] data, string fileName)
        {
            return ToJson(url, Request(url, () => s_client.OpenUpload(url, data, fileName)), true);
        }

        public static string WebServiceGetString(string url)
        {
            return Send(url, null);
        }

        /// <summary>
        /// 中止正在进行的请求；没有请求时返回false
        /// </summary>
        public static bool Abort()
        {
            HttpWebRequest req = s_Current;
            if (req == null)
                return false;
            req.Abort();
            return true;
        }

        public static string GetTotal()
        {
            lock (s_Tasks)
            {
                return "服务请求数量:" + s_CmdCount + "\r\n请求失败数量:" + s_FailCount + "\r\n下载队列:" + s_Tasks.Count;
            }
        }

        /// <summary>
        /// 后台下载（p不为null时以表单POST），完成后回调 onDone(数据, 异常)
        /// </summary>
        public static void RegisterTask(string url, Dictionary<string, object> p, Action<byte[], Exception> onDone)
        {
            lock (s_Tasks)
            {
                s_Tasks.Enqueue(delegate()
                {
                    byte[] buf = null;
                    Exception error = null;
                    try
                    {
                        buf = s_client.Read(s_client.Open(url, p));
                    }
                    catch (Exception e)
                    {
                        error = new NetworkException(url, e.Message);
                    }
                    onDone(buf, error);
                });
                Monitor.Pulse(s_Tasks);
                if (s_DlLoadThread == null)
                {
                    s_DlLoadThread = new Thread(DownloadLoop);
                    s_DlLoadThread.IsBackground = true;
                    s_DlLoadThread.Start();
                }
            }
        }

        static void DownloadLoop()
        {
            while (true)
            {
                Action task;
                lock (s_Tasks)
                {
                    while (s_Tasks.Count == 0)
                        Monitor.Wait(s_Tasks);
                    task = s_Tasks.Dequeue();
                }
                try
                {
                    task();
                }
                catch (Exception)
                {
                }
            }
        }

        static string Send(string url, Dictionary<string, object> p)
        {
            return Request(url, () => s_client.Open(url, p));
        }

        static string Request(string url, Func<HttpWebRequest> open)
        {
            s_CmdLoadThread = Thread.CurrentThread;
            Interlocked.Increment(ref s_CmdCount);
            try
            {
                HttpWebRequest req = open();
                s_Current = req;
                return Encoding.UTF8.GetString(s_client.Read(req));
            }
            catch (WebException e)
            {
                Interlocked.Increment(ref s_FailCount);
                throw new NetworkException(url, e.Message);
            }
            finally
            {
                s_Current = null;
            }
        }

        static JsonData ToJson(string url, string text, bool notify)
        {
            JsonData data;
            try
            {
                data = JsonMapper.ToObject(text);
            }
            catch (JsonException)
            {
                throw new JsonParseError(text);
            }
            if (notify && s_OnJsonDone != null)
                s_OnJsonDone(url, data);
            return data;
        }
    }
}
