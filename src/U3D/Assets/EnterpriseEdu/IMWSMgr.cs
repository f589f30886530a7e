/*
 * Keeps the student's instant-messaging WebSocket session and a queue of messages not yet shown.
 * The constructor reloads that queue from a file, registers the push handler, cuts the session key
 * out of the HTTP client's cookie and connects with a credential packet that WSMgr resends on
 * every reconnect. A pushed message goes to the current GroupWindow if that window is on top and
 * accepts it; otherwise it is queued and the file is rewritten. SetWindow later drains the queue
 * into a newly shown window. msgList is touched from socket and UI threads, so every access locks
 * it.
 */
using LitJson;
using System.IO;
using System.Collections.Generic;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using System;
using System.Text;

namespace U3D.Assets.EnterpriseEdu
{
    class IMWSMgr : WSMgr
    {
        public static IMWSMgr global = null;
        GroupWindow current;
        public List<JsonData> msgList = new List<JsonData>();
        string unreadmsgPath = string.Empty;

        public IMWSMgr()
        {
            unreadmsgPath = Path.Combine(GDI.AppDataPath, Notize.更新前缀 + "unreadmsg");
            LoadUnreadHistoryMsg();
            RegisterHandler((int)IMCommand.push, delegate(JsonData r)
            {
                // Delivery needs both conditions: current must be the top window and its OnMsg
                // must return true. Otherwise the message stays in the unread queue.
                if (current != GDI.s_TopWindow || !current.OnMsg(r, true))
                {
                    lock (msgList)
                    {
                        msgList.Add(r);
                    }
                    SaveUnreadHistoryMsg();
                }
                // A confirmation is sent for every push, whether it was delivered or queued.
                ConfirmMsg(r);
                return true;
            });

            string cookie = Other.Service.s_client.GetCookie(Configure.URL + Configure.Path);
            // Keeps the text between "key=" and the next ";". For example, "a=1; key=abc; b=2"
            // becomes "abc; b=2" after the first cut and "abc" after the second.
            int start = cookie.IndexOf("key=");
            cookie = cookie.Substring(start + 4);
            start = cookie.IndexOf(";");
            cookie = cookie.Substring(0, start);

            // Builds {"cmd":credential,"isStudent":1,"authKey":key}. WSMgr sends this text after
            // each successful connect and again when the server replies that the client is
            // unregistered.
            JsonWriter wr = new JsonWriter();
            wr.WriteObjectStart();
            wr.WritePropertyName("cmd");
            wr.Write((int)IMCommand.credential);
            wr.WritePropertyName("isStudent");
            wr.Write(1);
            wr.WritePropertyName("authKey");
            wr.Write(cookie);
            wr.WriteObjectEnd();
            Connect(Configure.IMURL, wr.ToString());
        }

        void SaveUnreadHistoryMsg()
        {
            lock (msgList)
            {
                // Rewrites the whole file from the current queue, so an empty queue leaves an
                // empty file.
                File.WriteAllBytes(unreadmsgPath, JsonsToBytes(msgList));
            }
        }

        void ConfirmMsg(JsonData r)
        {
            lock (msgList)
            {
                JsonWriter wr = new JsonWriter();
                wr.WriteObjectStart();
                wr.WritePropertyName("cmd");
                wr.Write((int)IMCommand.confirm);
                wr.WritePropertyName("groupId");
                // Expects integer groupId and messageId fields in the pushed message. The message
                // id goes out as a string.
                wr.Write((int)r["groupId"]);
                wr.WritePropertyName("messageIds");
                wr.Write(((int)r["messageId"]).ToString());
                wr.WriteObjectEnd();
                ws.Send(wr.ToString());
            }
        }

        void LoadUnreadHistoryMsg()
        {
            if (File.Exists(unreadmsgPath))
            {
                lock (msgList)
                {
                    BytesToJsons(File.ReadAllBytes(unreadmsgPath), msgList);
                }
            }
        }

        /// <summary>
        /// Reads the format written by JsonsToBytes: repeated records, each a 4-byte length in the
        /// platform's byte order followed by that many UTF-8 bytes of JSON. The list is cleared
        /// first. A truncated or unparsable record ends the loop quietly, and records read before
        /// it stay in the list.
        /// </summary>
        public static void BytesToJsons(byte[] buf, List<JsonData> list)
        {
            list.Clear();
            try
            {
                for (int i = 0; i < buf.Length; )
                {
                    int len = BitConverter.ToInt32(buf, i);
                    i += 4;
                    string st = UTF8Encoding.UTF8.GetString(buf, i, len);
                    i += len;
                    list.Add(JsonMapper.ToObject(st));
                }
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Example: one item {"a":1} is 7 UTF-8 bytes, so the output is the 4 bytes encoding 7
        /// followed by those 7 bytes, 11 bytes in all.
        /// </summary>
        public static byte[] JsonsToBytes(IEnumerable<JsonData> list)
        {
            MemoryStream ms = new MemoryStream();
            foreach (var item in list)
            {
                string st = item.ToJson();
                byte[] buf = UTF8Encoding.UTF8.GetBytes(st);
                ms.Write(BitConverter.GetBytes(buf.Length), 0, 4);
                ms.Write(buf, 0, buf.Length);
            }
            return ms.ToArray();
        }

        public void SetWindow(GroupWindow w)
        {
            current = w;
            if (current != null)
            {
                lock (msgList)
                {
                    // After RemoveAt(i), stepping both i and count back keeps the scan on the
                    // element that slid into slot i.
                    int count = msgList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (current.OnMsg(msgList[i], true))
                        {
                            msgList.RemoveAt(i);
                            i--;
                            count--;
                        }
                    }
                }
                // Persists the shortened queue after the lock is released; SaveUnreadHistoryMsg
                // takes the lock itself.
                SaveUnreadHistoryMsg();
            }
        }

        private bool CheckState()
        {
            // Sending needs a live socket in the Open state. Otherwise Send returns false and the
            // message is dropped, not queued.
            if (ws == null || !ws.IsAlive || ws.ReadyState != WebSocketSharp.WebSocketState.Open)
            {
                return false;
            }
            return true;
        }

        public bool Send(JsonData r)
        {
            if (!CheckState())
            {
                return false;
            }
            
            ws.Send(r.ToString());
            return true;
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
