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
                    Redeliver(c);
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

        /// <summary>Longest message body accepted; a longer one gets errno 5 with its text.</summary>
        public const int MaxBodyLength = 500;

        /// <summary>Group chat: cmd 3 {groupId, body, receiverId} stores a message and pushes cmd 4
        /// {cmd, groupId, messageId, senderId (memberId), body, inboundAt} to every member's connections
        /// (the sender included); cmd 0 {groupId, messageIds: "id,id"} records that the student got them.</summary>
        void OnImChat(ImSession c, int cmd, JObject m)
        {
            var g = State.ImGroups.FirstOrDefault(x => x.GroupId == (m.Value<int?>("groupId") ?? 0));
            var me = g == null ? null : g.Members.FirstOrDefault(x => x.PersonId == c.StudentId);
            if (cmd == 0)
            {
                var ids = (m.Value<string>("messageIds") ?? "").Split(',').Select(x => x.Trim()).ToList();
                if (me != null) foreach (var msg in g.Messages.Where(x => ids.Contains(x.MessageId.ToString()))) msg.ConfirmedBy.Add(c.StudentId);
                return;
            }
            if (me == null) { c.Push(new JObject { ["err"] = "您已不是该群成员", ["errno"] = 3 }); return; }
            var body = m.Value<string>("body") ?? "";
            if (body.Length > MaxBodyLength) { c.Push(new JObject { ["err"] = "消息不能超过" + MaxBodyLength + "个字", ["errno"] = 5 }); return; }
            var sent = new ImMessage { MessageId = NewMessageId(), SenderId = me.MemberId, Body = body, InboundAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            g.Messages.Add(sent);
            foreach (var member in g.Members) PushTo(member.PersonId, ChatPush(g, sent));
        }

        int lastMessageId;
        /// <summary>Message ids grow with the clock, so they stay unique across restarts of the stand-in
        /// (clients keep them in their history and drop a repeated one).</summary>
        int NewMessageId()
        {
            return lastMessageId = Math.Max(lastMessageId + 1, (int)(DateTime.UtcNow - new DateTime(2024, 1, 1)).TotalSeconds);
        }

        static JObject ChatPush(ImGroup g, ImMessage msg)
        {
            return new JObject { ["cmd"] = 4, ["groupId"] = g.GroupId, ["messageId"] = msg.MessageId, ["senderId"] = msg.SenderId, ["body"] = msg.Body, ["inboundAt"] = msg.InboundAt };
        }

        /// <summary>On a credential: the group messages this student has not confirmed yet, oldest first.</summary>
        void Redeliver(ImSession c)
        {
            foreach (var g in GroupsOf(c.StudentId))
                foreach (var msg in g.Messages.Where(x => !x.ConfirmedBy.Contains(c.StudentId)).ToList()) c.Push(ChatPush(g, msg));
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
