/*
 * Adds a bottom navigation bar to the Two page layout, with four tabs that switch between the main
 * study, knowledge base, forum and chat pages. Each tab's icon Tag holds a marker source: one of
 * the shared static string lists, or an unread-count delegate. 刷新提示标记 fills those lists from
 * Notize.BuidTag and from the topic list that 刷新专题 loads from the server. The lists are static, so
 * every page instance shares them. The governing arrays are per instance, and while they are null
 * a refresh rebuilds the lists.
 */
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using LitJson;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Three : Two
    {    
        /// <summary>
        /// Bottom bar; the constructors place it flush with the window's bottom edge and shrink
        /// Body so that it ends above it.
        /// </summary>
        public Container Foot;
        /// <summary>
        /// Topic ids and names from the server, filled together by 刷新专题; while either is null,
        /// 刷新提示标记 treats the page as not yet refreshed.
        /// </summary>
        protected int[] governingCode;
        protected string[] governingName;

        public Three(string title)
            : base(title)
        {
            Foot = new Container();
            Foot.Height = 150;
            Foot.X = 0;
            Foot.Width = Width;
            Foot.Y = Height - Foot.Height;
            AddChild(Foot);

            ImageBox headline = new ImageBox();
            headline.X = 0;
            headline.Width = Width;
            headline.Height = 2;
            headline.Y = Foot.Y - headline.Height;
            headline.Image = GDI.GetSingleColorTexture(Configure.颜色1);
            AddChild(headline);

            // Body keeps its top from Two and now stops at the 2-high divider line above Foot.
            Body.Height = headline.Y - Body.Y;
            SetFootContent();
            // Hands 刷新提示标记 to GDI.SetAction with -1. This makes the tag refresh part of the page's
            // setup only for this constructor.
            GDI.SetAction(刷新提示标记, -1);
        }
        /// <summary>
        /// Takes a custom bar height and lays out the bar and divider the same way, but adds no
        /// tabs and registers no tag refresh; the caller fills Foot.
        /// </summary>
        public Three(string title, int bottomHeight)
            : base(title)
        {
            Foot = new Container();
            Foot.Height = bottomHeight;
            Foot.X = 0;
            Foot.Width = Width;
            Foot.Y = Height - Foot.Height;
            AddChild(Foot);

            ImageBox headline = new ImageBox();
            headline.X = 0;
            headline.Width = Width;
            headline.Height = 2;
            headline.Y = Foot.Y - headline.Height;
            headline.Image = GDI.GetSingleColorTexture(Configure.颜色1);
            AddChild(headline);

            Body.Height = headline.Y - Body.Y;
        }
        /// <summary>
        /// 个人中心按钮标识，用来判定可用次数和可用离线资源包是否发生改变
        /// key =knowledgeCount：离线可用包的总数
        /// key = electiveMaxId：学习任务-研制可用包最大ID
        /// key = selectiveMaxId：学习任务-训练可用包最大ID
        /// </summary>
        public static List<string> tag0 = new List<string>(); 
        /// <summary>
        /// Attached to the 知识库 tab; holds the 选修 category tags and one "自主学习_sysId" key per loaded
        /// topic.
        /// </summary>
        public static List<string> tag1 = new List<string>();
        /// <summary>
        /// Cleared and refilled at the same points as tag1, but it receives only the per-topic
        /// keys.
        /// </summary>
        public static List<string> tag15 = new List<string>();

        /// <summary>
        /// 人才库按钮标识，用来判定推荐的文章是否发生改变
        /// key = 收藏：收藏数量
        /// key = 栏目：栏目数量
        /// key = 图书：推荐栏目最大ID
        /// key = 杂志：推荐杂志最大ID
        /// </summary>
        public static List<string> tag2 = new List<string>(); 
        /// <summary>
        /// Loads the topic list when this instance has none yet, and on every call for an
        /// Enterprise page. So on other pages, repeat calls do nothing once the arrays are set.
        /// </summary>
        public void 刷新专题()
        {
            if (governingName == null || governingCode == null || this is Enterprise)
            {
                JsonData r = API.appGoverningList();
                List<string> tlist = new List<string>();
                List<int> klist = new List<int>();
                for (int i = 0; i < r["data"].Count; i++)
                {
                    tlist.Add((string)r["data"][i]["topic"]);
                    klist.Add((int)r["data"][i]["sysId"]);

                    // Adds one entry per topic to the shared lists, skipping a key a repeat load
                    // already added.
                    string key = ((int)EducationType.自主学习).ToString() + "_" + (int)r["data"][i]["sysId"];
                    if (!tag1.Contains(key)) tag1.Add(key);
                    if (!tag15.Contains(key)) tag15.Add(key);
                }
                // Both arrays are assigned from lists built in the same loop, so governingCode[k]
                // is the sysId of governingName[k].
                governingCode = klist.ToArray();
                governingName = tlist.ToArray();
            }
        }

        public void 刷新提示标记()
        {
            // On the first refresh tag1/tag15 are cleared and rebuilt, then the topics load and
            // add their keys to both.
            if (governingName == null || governingCode == null)
            {
                tag1.Clear();
                // tag1 is cleared and refilled with the category tags before 刷新专题 runs, so the
                // topic keys are added after them and the Contains check starts from a fresh list.
                tag1.AddRange(Notize.BuidTag(((int)EducationType.选修研制).ToString()));
                tag1.AddRange(Notize.BuidTag(((int)EducationType.选修学习).ToString()));
                tag1.AddRange(Notize.BuidTag(((int)EducationType.选修训练).ToString()));
                tag15.Clear();
                刷新专题();
                tag0.Clear();
                tag0.AddRange(Notize.BuidTag("knowledgeCount"));
                tag0.AddRange(Notize.BuidTag("electiveMaxId"));
                tag0.AddRange(Notize.BuidTag("selectiveMaxId"));

                tag2.Clear();
                tag2.AddRange(Notize.BuidTag(((int)EducationType.收藏).ToString()));
                tag2.AddRange(Notize.BuidTag(((int)EducationType.栏目).ToString()));
                tag2.AddRange(Notize.BuidTag(((int)EducationType.图书).ToString()));
                tag2.AddRange(Notize.BuidTag(((int)EducationType.杂志).ToString()));
            }
            else
            {
                // Already loaded: only an Enterprise page goes on to reload topics here, and its
                // new keys are merged in without clearing the lists.
                刷新专题();
            }
        }

        public void SetFootContent()
        {
            // Each tab is (Width - 30) / 4 wide and starts at X 15. With Width 1080 each tab is
            // 262 wide, at X 15, 277, 539 and 801. The highlighted icon and colour mark the tab of
            // the page type being shown.
            Container content = BuildImageTitle(this is Main ? Resource.EnterpriseEdu.个人中心_个人中心 : Resource.EnterpriseEdu.个人中心_个人中心_灰, "学习", Configure.字体大小1, this is Main ? Configure.颜色7 : Configure.颜色1, (Width - 30) / 4, Foot.Height - 10);
            content.OnClick = delegate()
            {
                Main main = null;
                // If GDI.Active leaves the reference null, a new page is created and this one is
                // closed. Otherwise the current page is left open.
                GDI.Active(ref main);

                if (main == null)
                {
                    main = new Main();
                    Close();
                }
            };
            content.X = 15;
            // The marker source goes on Controls[0], the tab's ImageBox from BuildImageTitle, not
            // on the tab panel.
            content.Controls[0].Tag = tag0;
            
            Foot.AddChild(content);

            Container content1 = BuildImageTitle(this is Enterprise ? Resource.EnterpriseEdu.个人中心_企业 : Resource.EnterpriseEdu.个人中心_企业_灰, "知识库", Configure.字体大小1, this is Enterprise ? Configure.颜色7 : Configure.颜色1, (Width - 30) / 4, Foot.Height - 10);
            content1.X = content.X + content.Width;
            content1.OnClick = delegate()
            {
                Enterprise obj = null;
                GDI.Active(ref obj);
                if (obj == null)
                {
                    obj = new Enterprise();
                    Close();
                }
            };
            content1.Controls[0].Tag = tag1;
            Foot.AddChild(content1);

            Container content3 = BuildImageTitle(this is Forum ? Resource.EnterpriseEdu.个人中心_百花谈 : Resource.EnterpriseEdu.个人中心_百花谈_灰, "百花谈", Configure.字体大小1, this is Forum ? Configure.颜色7 : Configure.颜色1, (Width - 30) / 4, Foot.Height - 10);
            content3.X = content1.X + content1.Width;
            content3.OnClick = delegate()
            {
                Forum obj = null;
                GDI.Active(ref obj);
                if (obj == null)
                {
                    obj = new Forum(0);
                    Close();
                }
            };
            content3.Controls[0].Tag = tag2;
            Foot.AddChild(content3);
            
            Container content2 = BuildImageTitle(this is IMMgr ? Resource.EnterpriseEdu.个人中心_待定 : Resource.EnterpriseEdu.个人中心_待定_灰, "江湖", Configure.字体大小1, this is IMMgr ? Configure.颜色7 : Configure.颜色1, (Width - 30) / 4, Foot.Height - 10);
            content2.X = content3.X + content3.Width;
            content2.OnClick = delegate()
            {
                IMMgr obj = null;
                GDI.Active(ref obj);
                if (obj == null)
                {
                    obj = new IMMgr();
                    Close();
                }
            };
             // The chat tab holds a delegate instead of a list; it counts IMWSMgr.global.msgList
             // and returns 0 while there is no global instance.
             content2.Controls[0].Tag = new Notize.GetUnreadMsgCount(
                delegate()
                {
                    if (IMWSMgr.global != null)
                    {
                        return IMWSMgr.global.msgList.Count;
                    }
                    return 0;
                }
                );
            Foot.AddChild(content2);
        }
    }
}
