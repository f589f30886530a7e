using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Other;
using WebSocketSharp;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>江湖: the group list, group chat over /imws, the member list and the socket's errno
/// branches. The app is 张三 (member 31 of group 21 新员工交流群); the other member is 李四 on a plain
/// WebSocket client speaking the same protocol.</summary>
public class ImTests
{
    const int Group = 21, ZhangMember = 31, LiMember = 32;

    /// <summary>Another group member: logs in over HTTP, then authenticates on /imws with its key
    /// cookie and confirms every push, as the app does.</summary>
    sealed class Member : IDisposable
    {
        public readonly List<JObject> Received = new List<JObject>();
        readonly WebSocket ws;

        public Member(string uid, string pwd)
        {
            var req = (HttpWebRequest)WebRequest.Create(Configure.URL + Configure.Path + "appStudentLoginAct.htm");
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            var form = Encoding.UTF8.GetBytes("loginId=" + uid + "&passWord=" + EduServer.Data.Md5(pwd) + "&ver=" + Configure.Version);
            using (var s = req.GetRequestStream()) s.Write(form, 0, form.Length);
            string key;
            using (var res = req.GetResponse()) key = res.Headers["Set-Cookie"].Split(';')[0].Substring(4);
            ws = new WebSocket(Configure.IMURL);
            ws.OnMessage += (s, e) =>
            {
                var m = JObject.Parse(e.Data);
                lock (Received) Received.Add(m);
                if ((int?)m["cmd"] == 4) Send(new JObject { ["cmd"] = 0, ["groupId"] = m["groupId"], ["messageIds"] = m["messageId"].ToString() });
            };
            ws.Connect();
            Send(new JObject { ["cmd"] = 1, ["isStudent"] = 1, ["authKey"] = key });
            Assert.True(App.WaitFor(() => Find(m => (int?)m["cmd"] == 1) != null));
        }

        public void Send(JObject m) { ws.Send(m.ToString(Formatting.None)); }
        public void Say(string body) { Send(new JObject { ["cmd"] = 3, ["groupId"] = Group, ["body"] = body, ["receiverId"] = 0 }); }
        public JObject Find(Func<JObject, bool> f) { lock (Received) return Received.FirstOrDefault(f); }
        public void Dispose() { ws.Close(); }
    }

    static string Unique(string text) { return text + Guid.NewGuid().ToString("N").Substring(0, 6); }

    /// <summary>Logs 张三 in, waits for the IM credential to go out and closes the reminders box.</summary>
    static void LoginZhang()
    {
        int sent = WSMgr.SendLoginPckCount;
        App.Login("100000002", "123456");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && IMWSMgr.global != null && WSMgr.SendLoginPckCount > sent));
        if (App.WaitFor(() => App.Screen().Contains("确定")))
            App.Tap("确定");
    }

    static void OpenGroups()
    {
        App.Tap("江湖");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMMgr && App.Screen().Contains("新员工交流群")));
    }

    static void OpenChat()
    {
        OpenGroups();
        App.Tap("新员工交流群");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMGroup && App.Screen().Contains("发送")));
    }

    /// <summary>Scrolls the chat down until the text shows (messages from others do not scroll it).</summary>
    static bool ChatShows(string text)
    {
        return App.WaitFor(() =>
        {
            if (App.Screen().Contains(text)) return true;
            App.Player.Run("drag 540 1400 540 300");
            return false;
        });
    }

    static EduServer.ImMessage Stored(string body)
    {
        return App.Server.State.ImGroups.First(g => g.GroupId == Group).Messages.FirstOrDefault(m => m.Body == body);
    }

    static string DataFile(string name) { return Path.Combine(GDI.AppDataPath, Notize.更新前缀 + name); }

    static List<JsonData> ReadJsons(string file)
    {
        var list = new List<JsonData>();
        IMWSMgr.BytesToJsons(File.ReadAllBytes(file), list);
        return list;
    }

    /// <summary>The drawn texture sized w×h whose top is within 100 px above the label of text.</summary>
    static string[] Beside(string text, string size)
    {
        var items = App.Items();
        int y = int.Parse(items.First(f => f[0] == "label" && f[5].Trim() == text)[2]);
        return items.FirstOrDefault(f => f[0] == "texture" && f[3] + " " + f[4] == size && int.Parse(f[2]) <= y && int.Parse(f[2]) > y - 100);
    }

    [Fact]
    public void GroupsPageListsOnlyMyGroups()
    {
        LoginZhang();
        OpenGroups();
        Assert.DoesNotContain("安全生产学习群", App.Screen());
    }

    [Fact]
    public void ChatSendsToEveryMemberAndShowsWhatOthersSendInRowsWithArrowAndAvatar()
    {
        LoginZhang();
        using (var li = new Member("100000003", "123456"))
        {
            OpenChat();
            string mine = Unique("大家好");
            App.Player.Run("tap 540 1620");
            App.Player.Run("type " + mine);
            App.Tap("发送");
            Assert.True(App.WaitFor(() => li.Find(m => (string)m["body"] == mine) != null));
            var push = li.Find(m => (string)m["body"] == mine);
            Assert.Equal(4, (int)push["cmd"]);
            Assert.Equal(ZhangMember, (int)push["senderId"]);
            Assert.True(App.WaitFor(() => App.Screen().Contains(mine)));
            // A row is bubble, arrow and avatar side by side, with no line break drawn as a label.
            Assert.DoesNotContain(App.Screen().Split('\n'), l => l.StartsWith("label") && l.TrimEnd().EndsWith(" \\n"));
            Assert.EndsWith("群消息/右小箭头", Beside(mine, "33 33")[5]);
            Assert.NotNull(Beside(mine, "110 110"));
            // The sender gets the push too and confirms it; it is kept in the group's history file.
            Assert.True(App.WaitFor(() => Stored(mine).ConfirmedBy.Contains(2)));
            Assert.Contains(ReadJsons(DataFile("GroupMsgHistory/21.dat")), m => (int)m["messageId"] == (int)push["messageId"]);

            string theirs = Unique("欢迎");
            li.Say(theirs);
            Assert.True(ChatShows(theirs));
            Assert.Contains("李四 于 ", App.Screen());
            Assert.EndsWith("群消息/左小箭头", Beside(theirs, "33 33")[5]);
            // Tapping another member's avatar puts @name into the message box.
            var avatar = Beside(theirs, "110 110");
            App.Player.Run(string.Format("tap {0} {1}", int.Parse(avatar[1]) + 55, int.Parse(avatar[2]) + 55));
            Assert.True(App.WaitFor(() => App.Screen().Contains("@李四 ")));
        }
    }

    [Fact]
    public void OfflineTheChatOpensAndBackLeavesIt()
    {
        LoginZhang();
        OpenGroups();
        // Offline is a null IMWSMgr.global, as the send button reads it.
        var online = IMWSMgr.global;
        IMWSMgr.global = null;
        try
        {
            App.Tap("新员工交流群");
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMGroup && App.Screen().Contains("发送")));
            Assert.True(App.Idle());
            Assert.Empty(GDI.WindowList.OfType<U3D.Assets.Framework.UserControl.IMsgBox>());
            App.Player.Run("key Escape");
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMMgr));
        }
        finally { IMWSMgr.global = online; }
    }

    [Fact]
    public void MessageWhileElsewhereIsQueuedBadgedAndShownWhenTheGroupOpens()
    {
        LoginZhang();
        OpenChat();
        App.Player.Run("tap 84 64");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMMgr));
        Assert.DoesNotContain("41 41 EnterpriseEdu/提示/叹号", App.Screen());
        string text = Unique("在吗");
        using (var li = new Member("100000003", "123456"))
            li.Say(text);
        // The row badge is drawn beside the group title; the 江湖 tab has one too.
        Assert.True(App.WaitFor(() => App.Screen().Contains("41 41 EnterpriseEdu/提示/叹号")));
        Assert.Contains("944 1786 40 40 EnterpriseEdu/提示/叹号", App.Screen());
        // The queue is saved as [Int32 length][UTF-8 JSON] records and the push is confirmed.
        var queued = ReadJsons(DataFile("unreadmsg"));
        Assert.Contains(queued, m => (string)m["body"] == text && (int)m["senderId"] == LiMember);
        Assert.True(App.WaitFor(() => Stored(text).ConfirmedBy.Contains(2)));

        App.Tap("新员工交流群");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMGroup));
        Assert.True(ChatShows(text));
        Assert.DoesNotContain(ReadJsons(DataFile("unreadmsg")), m => (int)m["groupId"] == Group);
    }

    [Fact]
    public void MembersPageShowsNamesAndAMessageSentMeanwhileShowsBackInTheChat()
    {
        LoginZhang();
        OpenChat();
        App.Tap("群成员");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is GroupMember && App.Screen().Contains("王五")));
        Assert.Contains("张三", App.Screen());
        Assert.Contains("李四", App.Screen());
        string text = Unique("看成员");
        using (var li = new Member("100000003", "123456"))
            li.Say(text);
        Assert.True(App.WaitFor(() => Stored(text) != null && Stored(text).ConfirmedBy.Contains(2)));
        App.Player.Run("tap 84 64");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMGroup));
        Assert.True(ChatShows(text));
    }

    [Fact]
    public void HistoryKeepsTheNewest200OnTheDeviceAndARepeatedMessageIdOnce()
    {
        LoginZhang();
        var old = Enumerable.Range(1, 200).Select(i => JsonMapper.ToObject(new JObject { ["cmd"] = 4, ["groupId"] = Group, ["messageId"] = i, ["senderId"] = LiMember, ["body"] = "旧" + i, ["inboundAt"] = "2024-01-01 00:00:00" }.ToString(Formatting.None)));
        File.WriteAllBytes(DataFile("GroupMsgHistory/21.dat"), IMWSMgr.JsonsToBytes(old));
        string text = Unique("新消息"), next = Unique("下一条");
        using (var li = new Member("100000003", "123456"))
        {
            OpenChat();
            li.Say(text);
            Assert.True(ChatShows(text));
            // The same push again (as after a reconnect), then one more that shows it was handled.
            App.Server.PushTo(2, JObject.FromObject(new { cmd = 4, groupId = Group, messageId = Stored(text).MessageId, senderId = LiMember, body = text, inboundAt = Stored(text).InboundAt }));
            li.Say(next);
            Assert.True(App.WaitFor(() => ReadJsons(DataFile("GroupMsgHistory/21.dat")).Any(m => (string)m["body"] == next)));
        }
        var saved = ReadJsons(DataFile("GroupMsgHistory/21.dat"));
        Assert.Equal(200, saved.Count);
        Assert.Single(saved, m => (string)m["body"] == text);
        Assert.DoesNotContain(saved, m => (int)m["messageId"] == 2);

        // A newly opened page shows nothing from disk until it is pulled down past the top.
        App.Player.Run("tap 84 64");
        App.Tap("新员工交流群");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is IMGroup && App.Screen().Contains("发送")));
        Assert.DoesNotContain(text, App.Screen());
        App.Player.Run("drag 540 300 540 1400");
        Assert.True(ChatShows(text));
    }

    [Fact]
    public void Errno5ShowsItsTextAndAnEndedSessionGetsErrno2AndLogin()
    {
        LoginZhang();
        OpenChat();
        App.Player.Run("tap 540 1620");
        App.Player.Run("type " + new string('长', EduServer.Server.MaxBodyLength + 1));
        App.Tap("发送");
        Assert.True(App.WaitFor(() => App.Screen().Contains("消息不能超过500个字")));
        App.Tap("确定");

        JsonData r = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentLogOff.stu", false);
        Assert.Equal("已退出登录", (string)r["success"]);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Login));
        Assert.Null(IMWSMgr.global);
    }
}
