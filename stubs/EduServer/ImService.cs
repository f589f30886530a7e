// Stand-in for the education server: the /imws instant-messaging WebSocket (protocol of WSMgr.cs / IMWSMgr.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace EduServer
{
    /// <summary>One client connection. Commands (IMCommand): 0 confirm, 1 credential, 2 close, 3 send, 4 push.
    /// errno (ErrNO): 1 not authenticated (client resends its credential), 2 not logged in (client goes to
    /// Login), 3 member invalid, 4 removed from group, 5 message to show.</summary>
    public class ImSession : WebSocketBehavior
    {
        internal Server Server;
        public string Token;
        public int StudentId;   // 0 until authenticated

        protected override void OnMessage(MessageEventArgs e) { Server.OnImMessage(this, e.Data); }
        protected override void OnClose(CloseEventArgs e) { Server.OnImClose(this); }
        public void Push(JObject msg) { if (State == WebSocketState.Open) Send(msg.ToString(Formatting.None)); }
        public void Drop() { if (State == WebSocketState.Open) Context.WebSocket.CloseAsync(); }
    }

    public partial class Server
    {
        /// <summary>Authenticated connections (a student may have several).</summary>
        readonly List<ImSession> imSessions = new List<ImSession>();

        internal void OnImMessage(ImSession c, string text)
        {
            JObject m;
            try { m = JObject.Parse(text); } catch { c.Push(Err("消息格式错误")); return; }
            lock (sync)
            {
                int cmd = m.Value<int?>("cmd") ?? -1;
                if (cmd == 1)
                {
                    var ses = FindSession(m.Value<string>("authKey"));
                    if (ses == null) { c.Push(new JObject { ["err"] = "登录已失效，请重新登录", ["errno"] = 2 }); return; }
                    c.Token = ses.Token;
                    c.StudentId = ses.StudentId;
                    if (!imSessions.Contains(c)) imSessions.Add(c);
                    c.Push(new JObject { ["cmd"] = 1, ["success"] = "验证成功", ["studentId"] = c.StudentId });
                    return;
                }
                if (c.StudentId == 0) { c.Push(new JObject { ["err"] = "尚未验证身份", ["errno"] = 1 }); return; }
                if (FindSession(c.Token) == null) { c.Push(new JObject { ["err"] = "登录已失效，请重新登录", ["errno"] = 2 }); return; }
                switch (cmd)
                {
                    case 2: c.Drop(); break;
                    case 0: case 3: OnImChat(c, cmd, m); break;
                    default: c.Push(new JObject { ["err"] = "未知命令" + cmd, ["errno"] = 5 }); break;
                }
            }
        }

        /// <summary>Group chat (chat-groups issue): cmd 3 {groupId, body, receiverId} stores a message and
        /// pushes cmd 4 {cmd, groupId, messageId, senderId, body, inboundAt} to every member's connections
        /// (the sender included); cmd 0 {groupId, messageIds} confirms delivery. Not served yet.</summary>
        void OnImChat(ImSession c, int cmd, JObject m)
        {
            if (cmd == 3) c.Push(new JObject { ["err"] = "群聊暂未开放", ["errno"] = 5 });
        }

        /// <summary>Sends a message to every authenticated connection of a student.</summary>
        public void PushTo(int studentId, JObject msg)
        {
            foreach (var c in imSessions.Where(x => x.StudentId == studentId).ToList()) c.Push(msg);
        }

        internal void OnImClose(ImSession c) { lock (sync) imSessions.Remove(c); }

        /// <summary>Ends the IM connections that authenticated with a session that has now ended.</summary>
        void CloseImFor(string token)
        {
            foreach (var c in imSessions.Where(x => x.Token == token).ToList()) { imSessions.Remove(c); c.Drop(); }
        }
    }
}
