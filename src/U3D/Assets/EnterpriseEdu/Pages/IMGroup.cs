/*
 * Runs a group chat screen: the constructor lays out an HTML message view, an input box and a send
 * button, fetches the group's member list, restores saved messages from a per-group file and
 * registers with IMWSMgr.global. Incoming messages reach OnMsg, which looks up the sender in the
 * member list, stores new ones in the sorted history and draws them through AppendLine. LastPage,
 * hooked to the view's waterfall callback, replays older stored entries. Load, save and receive
 * all lock the shared history dictionary. A message sent from here is drawn at once, and its copy
 * from the server is not drawn again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Net.Sockets;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using LitJson;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// Chat view for one group. Builds the message list, input box and send button, then loads the
    /// saved history for this group and registers itself with IMWSMgr.global, when there is one, as
    /// the window that receives incoming messages.
    /// </summary>
    class IMGroup : Two, GroupWindow
    {
         public IMGroup(int groupId)
                : base("群聊")
        {
            SetTitleLeftButtonBack();
            m_groupId = groupId;
            Body.AddChild(p);
            Body.FontSize = 32;
            Body.ScrollStyle = ScrollStyle.NoBound;
            p.DockStype = DockStype.Full;
            // In the Body flow panel docking sets only the width; the chat takes the whole height.
            p.Height = Body.Height;
            p.InternalOffset = new Rect(20, 20, 20, 20);

            // The two arrow images are registered under the file names that the AppendLine
            // templates use in their img src.
            if (tgv is WebPreviewer)
            {
                (tgv as WebPreviewer).SetImage("右小箭头.png", Resource.EnterpriseEdu.群消息_右小箭头);
                (tgv as WebPreviewer).SetImage("左小箭头.png", Resource.EnterpriseEdu.群消息_左小箭头);
                (tgv as WebPreviewer).wordsAsLabel = true;
                (tgv as WebPreviewer).clickHandler.Add("AT", (memberId) =>
                {
                    int _memberId = int.Parse(memberId);
                    for (int i = 0; i < GroupMember["data"]["info"].Count; i++)
                        if (((int)GroupMember["data"]["info"][i]["memberId"]) == _memberId)
                        {
                            msgBox.Text = "@" + (string)GroupMember["data"]["info"][i]["nickname"] + " " + msgBox.Text;
                            break;
                        }
                    });
                tgv.BorderSize = 0;
            }

            // The rows split the body height: with Body.Height 1000 the view gets 750, the input
            // box 145 and the button 70, which leaves 35 besides the 1-pixel divider.
            tgv.Height = (int)(Body.Height * 0.75f);
            tgv.FontSize = Configure.字体大小4;
            tgv.DockStype = DockStype.Top;
            // LastPage runs when the waterfall callback fires and inserts older stored messages at
            // the top.
            tgv.onWaterup = LastPage;
            tgv.EnableWaterfall = true;
            p.AddChild(tgv);

            Panel panel = new Panel();
            panel.DockStype = DockStype.Top;
            panel.Height = 1;
            panel.BackGroundColor = Color.gray;
            p.AddChild(panel);

            msgBox.Width = Width;
            msgBox.TextHorizontalAlign = TextHorizontalAlign.Left;
            msgBox.TextVerticalAlign = TextVerticalAlign.Top;
            msgBox.Height = (int)(Body.Height * 0.145f);
            msgBox.FontSize = tgv.FontSize;
            msgBox.WordWarp = true;
            msgBox.OnPrefixClear = () =>
                {
                };
            msgBox.DockStype = DockStype.Top;
            msgBox.EmptyText = "请输入消息";
            p.AddChild(msgBox);

            Button sendBtn = new Button();
            sendBtn.Height = (int)(Body.Height * 0.07f);
            sendBtn.FontSize = FontSize;
            sendBtn.OnClick = () =>
            {
                // The offline check comes first, then the empty check; text made only of spaces
                // counts as empty, but the untrimmed text is what gets sent.
                if (IMWSMgr.global == null)
                {
                    MessageBox.Show("你处于离线状态!");
                    return;                    
                }
                if (string.IsNullOrEmpty(msgBox.Text.Trim()))
                {
                    GDI.Info("不能发送空消息!");
                    return;
                }
                // Builds {"cmd":3,"groupId":…,"body":…,"receiverId":0} with LitJson's writer.
                JsonWriter jd = new JsonWriter();
                jd.WriteObjectStart();
                jd.WritePropertyName("cmd");
                jd.Write(3);
                jd.WritePropertyName("groupId");
                jd.Write(m_groupId);
                jd.WritePropertyName("body");
                string body = msgBox.Text;
                jd.Write(body);
                jd.WritePropertyName("receiverId");
                jd.Write(0);
                jd.WriteObjectEnd();
                if (IMWSMgr.global.Send(jd.ToString()))
                {
                    // The message is drawn only after Send reports success, as an own bubble (info
                    // null) at the bottom with the user's thumbFile. OnMsg later skips the
                    // server's copy because its sender equals selfMemberId. The box is cleared
                    // only here, so a failed send keeps the text for another try.
                    AppendLine(null, null, 0, (string)Main.sudentSummary["data"]["thumbFile"], HtmlText(body).Replace(" ", "&nbsp;"), true);
                    msgBox.Text = string.Empty;
                }
                else
                {
                    GDI.Info("连结断开,消息未能发送！");
                }
            };
            sendBtn.normal = sendBtn.active = GDI.GetSingleColorTexture(Configure.颜色7);
            sendBtn.Text = "发送";
            sendBtn.FontSize = Configure.字体大小5;
            sendBtn.ForeColor = Color.white;
            sendBtn.BackColor = Configure.颜色7;
            sendBtn.DockStype = DockStype.Top;
            p.AddChild(sendBtn);

            // The member list is loaded before history and before registering, because OnMsg
            // indexes GroupMember to name senders. selfMemberId stays 0 when the student's
            // personId is not in the list.
            GroupMember = API.getGroupMember(m_groupId);
            int studentId = (int)Main.sudentSummary["data"]["studentId"];
            for (int i = 0; i < GroupMember["data"]["info"].Count; i++)
                if (((int)GroupMember["data"]["info"][i]["personId"]) == studentId)
                {
                    selfMemberId = (int)GroupMember["data"]["info"][i]["memberId"];
                    break;
                }

            Button groupMember = new Button();
            groupMember.Text = "群成员";
            groupMember.ForeColor = Configure.颜色6;
            groupMember.OnClick = () =>
            {
                // Opens the members page with the cached list; OnActive registers the chat again
                // when it comes back to the front.
                new GroupMember(GroupMember);
            };
            groupMember.FontSize = Configure.字体大小4;
            groupMember.Width = 250;
            SetTitleRightButton(groupMember);

            // While enableSave is false, any OnMsg calls made during SetWindow add to history
            // without writing the file each time. The single SaveHistory afterwards writes them
            // all at once.
            LoadHistory();
            enableSave = false;
            if (IMWSMgr.global != null)
                IMWSMgr.global.SetWindow(this);
            enableSave = true;
            SaveHistory();
        }

        /// <summary>
        /// A null info selects the own-message layout, with the bubble first and the avatar after
        /// it. Otherwise the other-sender layout is used: a linked avatar, a name and time line,
        /// and an optional rank badge. appendLast true adds at the bottom for live messages, and
        /// false inserts at the top for replayed ones. Callers pass line already escaped; headphoto
        /// is escaped here.
        /// </summary>
        void AppendLine(string info, string rank, int memberId,string headphoto, string line, bool appendLast)
        {
            headphoto = HtmlText(headphoto);
            // Keeps the view near maxHistoryCount items. Once there are more than 200 controls,
            // the first one is removed before adding, whichever end the new item goes to.
            if (tgv.Controls.Count > maxHistoryCount)
            {
                tgv.Controls.RemoveAt(0);
            }
            if (info == null)
            {
                string htmlTemplate = @"
                <DIV style=""width:99%;"">
                <DIV style=""width:180px;float:left;text-align:center;""></DIV>
                <DIV style=""width:700px;margin-top:20px;margin-left:20px;margin-right:20px;margin-bottom:20px;font-size:50px;color:#ffffff;background:#16b5cb;"">
            	   {0}
                </DIV>
                <DIV style=""width:33px;height:33px;left:-10px;top:20px;position:relative;"">
                    <img src=""右小箭头.png"" style=""width:33px;height:33px"" />
                </DIV>
                <DIV style=""width:110px;height:110px;"">
                    <img src=""" + headphoto + @""" style=""width:110px;height:110px"" />
                </DIV>
                <DIV style=""width:99%;height:30px;font-size:20px;""></DIV>
                </DIV>
            ";
                if (appendLast)
                {
                    (tgv as WebPreviewer).AppendHtmlContent(string.Format(htmlTemplate, line));
                    // Adding 65535 pushes the scroll offset far past the content, so the view
                    // shows the newest line.
                    tgv.ScrollPosition.y += 65535;
                }
                else
                {
                    (tgv as WebPreviewer).InsertHtmlContent(string.Format(htmlTemplate, line));
                    tgv.ScrollPosition.y += 0;
                }
            }
            else
            {
                // A non-empty rank becomes a small grey badge; an empty rank leaves {2} blank.
                if (!string.IsNullOrEmpty(rank))
                {
                    rank = "<DIV style=\"width:65px;margin-top:5px;margin-left:5px;margin-right:5px;font-size:25px;color:#ffffff;background:#999999;\">" + HtmlText(rank) + "</DIV>";
                }
                string htmlTemplate = @"
                <DIV style=""width:99%;"">
                <DIV style=""width:110px;height:110px;"">
                    <img href=""AT://{3}"" src=""" + headphoto + @""" style=""width:110px;height:110px"" />
                </DIV>
                <DIV style=""width:33px;height:33px;left:10px;top:20px;position:relative;"">
                    <img src=""左小箭头.png"" style=""width:33px;height:33px"" />
                </DIV>
               <DIV style=""width:700px;margin-top:15px;margin-left:20px;margin-right:20px;margin-bottom:20px;font-size:50px;color:#000000;background:#eeeeee;"">
                   {2}
                <DIV style=""width:500px;margin-top:5px;margin-left:5px;margin-right:5px;font-size:25px;color:#555555;background:#eeeeee;"">
                   {1}
                </DIV>
            	   {0}
                </DIV>
                <DIV style=""width:180px;float:left;text-align:center;""></DIV>
                <DIV style=""width:99%;height:30px;font-size:20px;""></DIV>
                </DIV>
            ";
                string html = string.Format(htmlTemplate, line, info, rank, memberId);
                if (appendLast)
                {
                    (tgv as WebPreviewer).AppendHtmlContent(html);
                }
                else
                {
                    (tgv as WebPreviewer).InsertHtmlContent(html);
                    tgv.ScrollPosition.y += 0;
                }
            }
        }

        /// <summary>
        /// SecurityElement.Escape turns &lt;, &gt;, &amp;, " and ' into XML entities, and null
        /// stays null. Callers replace spaces with &amp;nbsp; after escaping, so "a &lt;b" ends as
        /// "a&amp;nbsp;&amp;lt;b", and the &amp; of &amp;nbsp; is not escaped again.
        /// </summary>
        private static string HtmlText(string text)
        {
            return text == null ? null : SecurityElement.Escape(text);
        }

        /// <summary>
        /// Also called from OnMsg while the same thread already holds the history lock; C# locks
        /// are reentrant, so the nested lock does not block. The path is built once per instance,
        /// creating the GroupMsgHistory folder if it is missing; for group 42 the file is 42.dat in
        /// that folder. An empty history writes nothing, so an existing file is left as it is.
        /// </summary>
        void SaveHistory()
        {
            lock (history)
            {
                if (string.IsNullOrEmpty(historyFile))
                {
                    historyFile = Path.Combine(GDI.AppDataPath, Notize.更新前缀 + "GroupMsgHistory");
                    if (!Directory.Exists(historyFile))
                        Directory.CreateDirectory(historyFile);
                    historyFile = Path.Combine(historyFile, m_groupId + ".dat");
                }
                if (history.Count > 0)
                {
                    // Only the highest maxHistoryCount keys are kept. The comparer orders them
                    // newest first, so with 230 entries the last 30 in comparer order are dropped.
                    if (history.Count > maxHistoryCount)
                    {
                        // ToList copies the first entries in comparer order before Clear, so
                        // clearing the dictionary does not disturb the entries being re-added.
                        var excepts = history.Take(maxHistoryCount).ToList();
                        history.Clear();
                        foreach (var p in excepts)
                            history.Add(p.Key, p.Value);
                    }
                    File.WriteAllBytes(historyFile, IMWSMgr.JsonsToBytes(history.Values));
                }
            }
        }

        /// <summary>
        /// Reads the file only while history is empty, so a second call adds nothing. An entry
        /// whose messageId is already present is skipped, so a file with a repeated id keeps the
        /// first copy.
        /// </summary>
        void LoadHistory()
        {
            lock (history)
            {
                if (string.IsNullOrEmpty(historyFile))
                {
                    historyFile = Path.Combine(GDI.AppDataPath, Notize.更新前缀 + "GroupMsgHistory");
                    if (!Directory.Exists(historyFile))
                        Directory.CreateDirectory(historyFile);
                    historyFile = Path.Combine(historyFile, m_groupId + ".dat");
                }
                if (history.Count == 0 && File.Exists(historyFile))
                {
                    byte[] blob = File.ReadAllBytes(historyFile);
                    List<JsonData> messages = new List<JsonData>();
                    IMWSMgr.BytesToJsons(blob, messages);
                    foreach (JsonData item in messages)
                    {
                        int messageId = (int)item["messageId"];
                        if (!history.ContainsKey(messageId))
                            history.Add(messageId, item);
                    }
                }
            }
        }

        /// <summary>
        /// Replays up to five stored messages whose ids are below historyMinId. They are inserted
        /// at the top with needsave false, so they are neither stored again nor saved. Each one
        /// passes through OnMsg, which lowers historyMinId to its id, so later entries must be
        /// older than it.
        /// </summary>
        void LastPage()
        {
            int c = 5;
            foreach (KeyValuePair<int, JsonData> rx in history)
            {
                if (rx.Key < historyMinId)
                {
                    c--;
                    OnMsg(rx.Value, false);
                }
                // c drops only for entries actually shown, so keys at or above historyMinId do not
                // use up the five.
                if (c <= 0) break;
            }
        }

        /// <summary>
        /// Back from a page opened over the chat (群成员): the messages queued meanwhile are shown.
        /// </summary>
        public override void OnActive()
        {
            // Registers again each time the chat becomes active, so incoming messages reach OnMsg
            // after OnBack or another page cleared the registration.
            base.OnActive();
            if (IMWSMgr.global != null)
                IMWSMgr.global.SetWindow(this);
        }

        /// <summary>
        /// Clears the registration so messages stop going to this chat. Returning false does not
        /// consume the back press, unlike IMMgr.OnBack, which returns true.
        /// </summary>
        public override bool OnBack()
        {
            if (IMWSMgr.global != null)
                IMWSMgr.global.SetWindow(null);
            return false;
        }

        //返回true则表示接收消息的对象尝试处理，否则请无视之
        public bool OnMsg(JsonData r, bool needsave)
        {
            // Uses the same lock as LoadHistory and SaveHistory, so adding to history does not
            // interleave with reading or writing the file.
            lock (history)
            {
                // Anything else, including pushes for other groups, skips to return false.
                if ((int)r["cmd"] == (int)IMCommand.push && (int)r["groupId"] == m_groupId)
                {
                    int senderId = (int)r["senderId"];
                    string userName = string.Empty;
                    string rank = string.Empty;
                    string thumb = string.Empty;
                    for (int i = 0; i < GroupMember["data"]["info"].Count; i++)
                        if (((int)GroupMember["data"]["info"][i]["memberId"]) == senderId)
                        {
                            userName = (string)GroupMember["data"]["info"][i]["nickname"];
                            thumb = (string)GroupMember["data"]["info"][i]["thumb"];
                            if (GroupMember["data"]["info"][i]["rankTitle"] != null)
                            {
                                rank = (string)(GroupMember["data"]["info"][i]["rankTitle"]);
                            }
                            break;
                        }
                    // A sender missing from the cached list causes one refetch of the members. If
                    // the sender is still missing, the name and thumb stay empty and the message
                    // is still shown.
                    if (string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(thumb))//如果没信息说明是刷新前发送的成员数据，应该更新
                    {
                        GroupMember = API.getGroupMember(m_groupId);
                        for (int i = 0; i < GroupMember["data"]["info"].Count; i++)
                            if (((int)GroupMember["data"]["info"][i]["memberId"]) == senderId)
                            {
                                userName = (string)GroupMember["data"]["info"][i]["nickname"];
                                thumb = (string)GroupMember["data"]["info"][i]["thumb"];
                                if (GroupMember["data"]["info"][i]["rankTitle"] != null)
                                {
                                    rank = (string)GroupMember["data"]["info"][i]["rankTitle"];
                                }
                                break;
                            }
                    }

                    // historyMinId tracks the lowest id seen, live or replayed, and is the cutoff
                    // that LastPage uses.
                    int messageId = (int)r["messageId"];
                    historyMinId = Math.Min(messageId, historyMinId);
                    bool show = true;
                    // With needsave true, a messageId already in history is neither stored nor
                    // drawn, so a pushed message that arrives twice appears once. Replays
                    // (needsave false) are drawn without touching history.
                    if (needsave)
                    {
                        if (!history.ContainsKey(messageId))
                        {
                            history.Add(messageId, r);
                            if (enableSave)
                                SaveHistory();
                        }
                        else
                        {
                            show = false;
                        }
                    }
                    if (show)
                    {
                        // Others' messages get the left layout with the sender's name and
                        // inboundAt as the header. Own live messages are skipped because the send
                        // handler already drew them. Only replayed own messages are drawn, as own
                        // bubbles.
                        if (senderId != selfMemberId)
                            AppendLine(HtmlText(string.Format("{0} 于 {1}", userName, r["inboundAt"])).Replace(" ", "&nbsp;"), rank,senderId,thumb, HtmlText((string)(r["body"])).Replace(" ", "&nbsp;"), needsave);
                        else
                            if (!needsave)//已经本地画了该行了？
                                AppendLine(null, rank,senderId,thumb, HtmlText((string)(r["body"])).Replace(" ", "&nbsp;"), needsave);
                    }
                    // true means the message belonged to this group, even when it was a duplicate
                    // and was not drawn.
                    return true;
                }
            }
            return false;
        }

        public int m_groupId;
        JsonData GroupMember;
        FlowLayoutPanel p = new FlowLayoutPanel();
        TextBox msgBox = new TextBox();
        Container tgv = new WebPreviewer();

        /// <summary>
        /// Keyed by messageId, so ids are unique. PersonComparer sets the iteration order that both
        /// SaveHistory's trim and LastPage follow.
        /// </summary>
        SortedDictionary<int, JsonData> history = new SortedDictionary<int, JsonData>(new PersonComparer());
        /// <summary>
        /// false until the constructor has registered, so OnMsg calls made before that skip writing
        /// the file for each message.
        /// </summary>
        bool enableSave = false;
        string historyFile = string.Empty;
        /// <summary>
        /// Limits both the saved history and the number of items kept in the view.
        /// </summary>
        int maxHistoryCount = 200;
        /// <summary>
        /// Starting cutoff for LastPage; any message id below it lowers it.
        /// </summary>
        int historyMinId = int.MaxValue - 32767;

        /// <summary>
        /// Stays 0 unless the constructor finds the student among the members; OnMsg compares
        /// senderId with it.
        /// </summary>
        int selfMemberId = 0;


    }
}
