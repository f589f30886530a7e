/*
 * Builds a course search page with three parts: a keyword box with a search button, an option
 * area, and a result list filled from a search API. The constructor lays out the controls and
 * loads the option data. In the option area, an industry list sits at index 0 and a pair of
 * directory tabs at index 1 of the List<Container> that the code reads from flp.Tag after
 * BuildSelectableOptionTable runs. DoSearch gathers the keyword, the first checked industry and
 * all checked directories, calls the API and appends one panel per result through BuildItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using U3D.Assets.Framework;

using U3D.Assets.Framework.UserControl;
using U3D.Assets.Resource;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class SourceSearch : Two
    {

        /// <summary>
        /// Holds the option table. Its Tag is read as a List&lt;Container&gt;, which is why the
        /// industry and directory lookups below must come after BuildSelectableOptionTable.
        /// </summary>
        FlowLayoutPanel flp = new FlowLayoutPanel();
        /// <summary>
        /// Page offset passed to the search API. When it is 0, DoSearch clears earlier results
        /// before appending new ones.
        /// </summary>
        private int pageStart;
        /// <summary>
        /// Result area. Each course adds a panel plus a one-pixel separator.
        /// </summary>
        FlowLayoutPanel list = new FlowLayoutPanel();

        TextBox keyword = new TextBox();

        /// <summary>
        /// A non-empty key is copied into the text box and searched at the end of the constructor,
        /// after the option lists exist for DoSearch to read.
        /// </summary>
        public SourceSearch(string key)
            : base("课程搜索")
        {
            SetTitleLeftButtonBack();

            // 搜索|确认
            Panel primarySelectable = new Panel();
            primarySelectable.DockStype = DockStype.Top;
            primarySelectable.Height = this.Title.Height;
            primarySelectable.BorderSize = 1;
            primarySelectable.BorderColor = Configure.颜色8;
            primarySelectable.InternalOffset.x = 32;

            keyword.EmptyText = "在此输入搜索关键字...";
            keyword.FontSize = Configure.字体大小3;
            keyword.ForeColor = Configure.颜色6;
            keyword.DockStype = DockStype.Left;
            keyword.Width = 800;
            keyword.Text = key;
            keyword.BackColor = Color.white;
            primarySelectable.AddChild(keyword);

            Button btn = new Button();
            btn.Width = primarySelectable.Height;
            btn.Height = primarySelectable.Height;
            btn.DockStype = DockStype.Right;
            btn.normal = btn.active = Resource.EnterpriseEdu.发现_搜索按钮;
            btn.Style = ImageStyle.居中;
            btn.OnClick = () =>
            {
                // The button shows a message on empty input, while DoSearch itself returns
                // silently in that case.
                if (string.IsNullOrEmpty(keyword.Text))
                {
                    MessageBox.Show("关键字不能为空！");
                    return;
                }
                DoSearch();
            };
            primarySelectable.AddChild(btn);

            Body.AddChild(primarySelectable);

            flp.Controls.Clear();
            flp.DockStype = Framework.DockStype.Top;
            flp.AutoHeight = true;
            flp.InternalOffset = new Rect(32, 10, 32, 10);

            Body.AddChild(flp);

            list.Controls.Clear();
            list.DockStype = Framework.DockStype.Top;
            list.AutoHeight = true;
            list.InternalOffset = new Rect(32, 10, 32, 10);
            this.Body.AddChild(list);

            // 课程搜索-选项
            SourceProfessional.BuildSelectableOptionTable(flp, new string[] { "行业", "目录"}, DoSearch);
            // 请求数据
            Dictionary<string, string> typeD = new Dictionary<string, string>();
            // Each entry in the response's data array maps its eCode to its titleZh. A repeated
            // eCode would make Dictionary.Add throw.
            LitJson.JsonData specialty = API.getSpecialtyTocouese();
            for (int i = 0; i < specialty["data"].Count; i++)
            {
                typeD.Add((string)specialty["data"][i]["eCode"], (string)specialty["data"][i]["titleZh"]);
            }
            // Fills the industry part (index 0) with one entry per code. DoSearch later parses the
            // selected entry's Tag back to an int.
            SourceProfessional.FlushList((flp.Tag as List<Container>)[0], typeD, true);

            // 目录搜索 
            Dictionary<string, Container> tabsDIR = new Dictionary<string, Container>();
            // The tab names double as the request flag. Only the key "企业课" sends true to
            // appCatalogByOrg.
            tabsDIR.Add("企业课", new FlowLayoutPanel());
            tabsDIR.Add("平台课", new FlowLayoutPanel());
            SourceSearch.BuildTables((flp.Tag as List<Container>)[1], tabsDIR);
            foreach (KeyValuePair<string, Container> item in tabsDIR)
            {
                // 树列表list
                Dictionary<string, Dictionary<int, string>> tree = new Dictionary<string, Dictionary<int, string>>();
                LitJson.JsonData catalogData = API.appCatalogByOrg(item.Key == "企业课");
                for (int i = 0; i < catalogData["data"].Count; i++)
                {
                    // Builds a two-level tree. Entries with a null parentId become group titles,
                    // and the inner loop scans the whole array for entries whose parentId equals
                    // that group's sysId. For example, a top entry with sysId 5 and title A
                    // collects every entry with parentId 5 under A, keyed by its sysId. Deeper
                    // descendants are not placed, and two top entries with the same title make
                    // tree.Add throw.
                    if (catalogData["data"][i]["parentId"] != null) continue;
                    Dictionary<int, string> children = new Dictionary<int, string>();
                    tree.Add((string)catalogData["data"][i]["title"], children);
                    int parentSysId = (int)catalogData["data"][i]["sysId"];
                    for (int j = 0; j < catalogData["data"].Count; j++)
                    {
                        // Top-level entries must be skipped before the int cast of parentId.
                        if (catalogData["data"][j]["parentId"] == null) continue;
                        if ((int)catalogData["data"][j]["parentId"] == parentSysId)
                        {
                            children.Add((int)catalogData["data"][j]["sysId"], (string)catalogData["data"][j]["title"]);
                        }
                    }
                }

                item.Value.DockStype = DockStype.Top;
                (item.Value as FlowLayoutPanel).AutoHeight = true;
                // The children's int sysIds become the checkable items whose Tags DoSearch
                // collects as directory ids.
                SourceProfessional.FlushTree(item.Value, tree, false);
            }

            // Runs only after both option areas are filled, so the search sees the default
            // selections.
            if (!string.IsNullOrEmpty(key)) DoSearch();
        }

        /// <summary>
        /// Puts a row of tab buttons into c, followed by one content container per tab, and lets
        /// only one container show at a time. Each button's Tag holds its container. A click greys
        /// every button, hides every container, then shows its own container and turns its own text
        /// red. The first tab starts selected.
        /// </summary>
        public static void BuildTables(Container c, Dictionary<string, Container> tabs)
        {
            TableGridView tb = new TableGridView(tabs.Count);
            Button[] list = new Button[tabs.Count];
            int i = 0;
            foreach (KeyValuePair<string, Container> item in tabs)
            {
                Button n = new Button();
                n.Text = item.Key;
                n.FontSize = Configure.字体大小4;
                n.ForeColor = Configure.颜色6;
                n.Height = 100;
                n.Tag = item.Value; 
                n.OnClick = () =>
                {
                    // 全部转为灰色字体
                    foreach (Control icn in tb.Controls)
                    {
                        icn.ForeColor = Configure.颜色6;
                    }
                    // 隐藏所有节点
                    foreach (KeyValuePair<string, Container> ch in tabs)
                    {
                        ch.Value.Visible = false;
                    }
                    //显示 自身节点
                    (n.Tag as Control).Visible = true;

                    // 设置红色字体
                    n.ForeColor = Configure.颜色7;
                };
                // Button order follows the dictionary's enumeration order, which fixes which tab
                // counts as first.
                list[i] = n;
                i++;
            }
            tb.GridSize = 1;
            tb.GridColor = Configure.颜色8;
            tb.AddControlLine(list);
            tb.DockStype = DockStype.Top;
            tb.InternalOffset = new Rect(128, 24, 128, 24);
            tb.Height = 150;
            tb.ScrollStyle = ScrollStyle.Bound;
            c.AddChild(tb);

            foreach (KeyValuePair<string, Container> item in tabs)
            {
                (item.Value as FlowLayoutPanel).Height = (c as FlowLayoutPanel).Height - tb.Height - GDI.Padding;
                item.Value.Visible = false;
                c.AddChild(item.Value);
            }
            // c.Controls[1] is the first tab's container when c had no children before this call,
            // because the grid was added first at index 0.
            tb.Controls[0].ForeColor = Configure.颜色7;
            c.Controls[1].Visible = true;
        }

        /// <summary>
        /// Runs both from the button and as the callback given to BuildSelectableOptionTable, so
        /// option changes also re-run the search.
        /// </summary>
        void DoSearch()
        {
            if (string.IsNullOrEmpty(keyword.Text)) return;
            // Keywords longer than 16 characters are rejected before any request is made.
            if (keyword.Text.Length > 16)
            {
                MessageBox.Show("搜索文件过长(0-16)");
                return;
            }
            // 行业搜索
            int eCode = -1;//id
            List<SourceProfessional.CheckButton> ec = SourceProfessional.GetAllSubCB((flp.Tag as List<Container>)[0]);
            foreach (SourceProfessional.CheckButton item in ec)
            {
                if (item.Checked)
                {
                    // Industry Tags are strings and are parsed here. Only the first checked button
                    // is used.
                    eCode = int.Parse((string)item.Tag);
                    break;
                }
            }
            // 目录搜索 
            List<int> catalog = new List<int>();
            List<SourceProfessional.CheckButton> dir = SourceProfessional.GetAllSubCB((flp.Tag as List<Container>)[1]);
            foreach (SourceProfessional.CheckButton item in dir)
            {
                if (item.Checked)
                {
                    // Directory Tags are ints, and every checked one is sent. For example,
                    // checking ids 12 and 15 sends [12, 15].
                    catalog.Add((int)item.Tag);
                }
            }

            // Clearing happens before the request, so a search with no hits leaves the list empty.
            if (pageStart == 0) this.list.Controls.Clear();

            LitJson.JsonData jd = API.appSearchCourse(keyword.Text, eCode, catalog.ToArray(),null, pageStart);
            // With no results, an info message is shown and nothing is appended.
            if (jd["data"]["info"].Count == 0)
            {
                GDI.Info("没有课程!");
                return;
            }
            for (int i = 0; i < jd["data"]["info"].Count; i++)
            {
                BuildItem(this.list, jd["data"]["info"][i]);
            }
        }

        /// <summary>
        /// Adds one course card to list using fixed coordinates in a layout about 1000 units wide,
        /// then adds a one-pixel separator. Fields that can be null default to empty text or "0".
        /// studyHourTotal and unitPrice are converted without a null check.
        /// </summary>
        public static void BuildItem(Container list, LitJson.JsonData course)
        {
            // Shifts most rows up by 10. For example, the title row is at y = 60 + (-10) = 50.
            int offset = -10;
            // 包含组织
            int ox = 6;
            int oy = 18 + offset;
            // 时间 
            int tx = 500;
            int ty = 18 + offset;

            // 封面
            int cx = 4;
            int cy = 65 + offset;

            // 课程名
            int hx = 454;
            int hy = 60 + offset;

            // 学时
            int scx = 456;
            int scy = 200 + offset;

            // 图标|价格
            int pricex = 630;
            int pricey = 200 + offset;

            // 评分
            int scorex = 783;
            // Lifted a further 5 so the stars line up with the price row: 208 - 10 - 5 = 193.
            int scorey = 208 + offset - 5;
            
            // 图标|人气
            int purx = 456;
            int pury = 270 + offset;

            // label|人气
            int rx = 534;
            int ry = 257 + offset;
            // 图标|点赞
            int recx = 662;
            int recy = 257 + offset;

            // label|点赞
            int zrx = 745;
            int zry = 257 + offset;

            // 图标|热度
            int rsx = 870;
            int rsy = 257 + offset;
            // label|热度
            int rsxx = 935;
            int rsyy = 257 + offset;

            Panel panel = new Panel();
            panel.InternalOffset = new Rect(5, 5, 5, 5);
            panel.DockStype = DockStype.Top;
            panel.Height = 340;

            // 组织
            Label orgLabel = new Label();
            if (course["ownerOrgFullname"] != null) orgLabel.Text = (string)course["ownerOrgFullname"];
            orgLabel.X = ox;
            orgLabel.Y = oy;
            orgLabel.FontSize = Configure.字体大小2;
            orgLabel.ForeColor = Configure.颜色3;
            orgLabel.Height = orgLabel.FontSize + GDI.Padding;
            orgLabel.Width = 560;
            panel.AddChild(orgLabel);

            // 时间
            Label durationLabel = new Label();
            if (course["courseDuration"] != null) durationLabel.Text = (string)course["courseDuration"];
            durationLabel.X = tx;
            durationLabel.Y = ty;
            // The label spans from x 500 to 1000 and is right-aligned, so the duration ends at the
            // card's right edge.
            durationLabel.Width = 1000 - durationLabel.X;
            durationLabel.FontSize = Configure.字体大小2;
            durationLabel.ForeColor = Configure.颜色3;
            durationLabel.TextHorizontalAlign = TextHorizontalAlign.Right;
            durationLabel.Height = durationLabel.FontSize + GDI.Padding;
            panel.AddChild(durationLabel);

            ImageBox coverImage = new ImageBox();
            coverImage.Image = Other.Toolkit.GetTextureFromUrl((string)course["cover"]);
            coverImage.Width = 420;
            coverImage.Height = 236;
            coverImage.X = cx;
            // The cover sits 10 lower than cy, at y = 65 - 10 + 10 = 65.
            coverImage.Y = cy + 10;
            panel.AddChild(coverImage);

            Label titleLabel = new Label();
            if (course["courseTitleZh"] != null) titleLabel.Text = (string)course["courseTitleZh"];
            // When both title fields are present, titleZh wins because it is assigned last.
            if (course["titleZh"] != null) titleLabel.Text = (string)course["titleZh"];
            titleLabel.X = hx;
            titleLabel.Y = hy;
            titleLabel.FontSize = Configure.字体大小3;
            titleLabel.ForeColor = Configure.颜色4;
            titleLabel.Width = 1000 - hx;
            titleLabel.Height = titleLabel.FontSize + GDI.Padding;
            panel.AddChild(titleLabel);

            Label hourLabel = new Label();
            hourLabel.Text = (course["studyHourTotal"]).ToString() + "学时";
            hourLabel.AutoSize = true;
            hourLabel.X = scx;
            hourLabel.Y = scy;
            hourLabel.FontSize = Configure.字体大小2;
            hourLabel.ForeColor = Configure.颜色3;
            hourLabel.Width = 100;
            hourLabel.Height = hourLabel.FontSize + GDI.Padding + 100;
            panel.AddChild(hourLabel);

            ImageBox priceIcon = new ImageBox();
            priceIcon.Image = Resource.EnterpriseEdu.专业列表_价格icon;
            priceIcon.Width = 37;
            priceIcon.Height = 35;
            priceIcon.Style = ImageStyle.居中;
            priceIcon.X = pricex;
            priceIcon.Y = pricey + 9;
            panel.AddChild(priceIcon);

            Label priceLabel = new Label();
            priceLabel.Text = course["unitPrice"].ToString();
            priceLabel.AutoSize = true;
            // Starts right after the 37-wide price icon: 630 + 37 = 667.
            priceLabel.X = pricex + priceIcon.Width;
            priceLabel.Y = pricey;
            priceLabel.FontSize = Configure.字体大小2;
            priceLabel.ForeColor = Configure.颜色3;
            priceLabel.Width = 100;
            priceLabel.Height = priceLabel.FontSize + GDI.Padding + 100;
            panel.AddChild(priceLabel);

            float starValue = 0;
            // A missing rating shows as zero stars. Otherwise the value's text is parsed as a
            // float.
            if (course["avgPraisePoint"] == null)
                starValue = 0;
            else
                starValue = float.Parse(course["avgPraisePoint"].ToString());
            Container score = CourseDetails.BuildHalfScore(starValue, false);
            score.X = scorex;
            score.Y = scorey;
            panel.AddChild(score);

            ImageBox hotIcon = new ImageBox();
            hotIcon.Image = Resource.EnterpriseEdu.专业列表_热度icon;
            hotIcon.Width = 57;
            hotIcon.Height = 32;
            hotIcon.X = purx;
            hotIcon.Y = pury;
            panel.AddChild(hotIcon);

            Label buyLabel = new Label();
            if (course["buyCount"] == null)
                buyLabel.Text = "0";
            else
                buyLabel.Text = course["buyCount"].ToString();
            buyLabel.AutoSize = true;
            buyLabel.X = rx;
            buyLabel.Y = ry;
            buyLabel.FontSize = Configure.字体大小2;
            buyLabel.ForeColor = Configure.颜色2;
            buyLabel.Width = 100;
            buyLabel.Height = buyLabel.FontSize + GDI.Padding + 100;
            panel.AddChild(buyLabel);

            ImageBox praiseIcon = new ImageBox();
            praiseIcon.Image = Resource.EnterpriseEdu.专业列表_点赞icon;
            praiseIcon.Width = 47;
            praiseIcon.Height = 44;
            praiseIcon.X = recx;
            praiseIcon.Y = recy;
            panel.AddChild(praiseIcon);

            Label recommendLabel = new Label();
            if (course["recommendCount"] == null)
                recommendLabel.Text = "0";
            else
                recommendLabel.Text = course["recommendCount"].ToString();
            recommendLabel.AutoSize = true;
            recommendLabel.X = zrx;
            recommendLabel.Y = zry;
            recommendLabel.FontSize = Configure.字体大小2;
            recommendLabel.ForeColor = Configure.颜色2;
            recommendLabel.Width = 100;
            recommendLabel.Height = recommendLabel.FontSize + GDI.Padding + 100;
            panel.AddChild(recommendLabel);

            ImageBox activeIcon = new ImageBox();
            activeIcon.Image = Resource.EnterpriseEdu.专业列表_活跃度icon;
            activeIcon.Width = 47;
            activeIcon.Height = 44;
            activeIcon.X = rsx;
            activeIcon.Y = rsy + 4;
            activeIcon.Style = ImageStyle.居中;
            panel.AddChild(activeIcon);

            Label activeLabel = new Label();
            if (course["activeLessonCount"] == null)
                activeLabel.Text = "0";
            else
                activeLabel.Text = course["activeLessonCount"].ToString();
            activeLabel.AutoSize = true;
            activeLabel.X = rsxx;
            activeLabel.Y = rsyy;
            activeLabel.FontSize = Configure.字体大小2;
            activeLabel.ForeColor = Configure.颜色3;
            activeLabel.Width = 100;
            activeLabel.Height = activeLabel.FontSize + GDI.Padding + 100;
            panel.AddChild(activeLabel);

            int courseId = 0;
            // sysId overrides courseId when both exist. With neither present, the card opens
            // details for id 0.
            if (course["courseId"] != null) courseId = (int)course["courseId"];
            if (course["sysId"] != null) courseId = (int)course["sysId"];
            // The id is captured at build time, so each card opens the details page for its own
            // course.
            panel.OnClick = () =>
            {
                new CourseDetails(courseId);
            };
            list.AddChild(panel);
            // 边界
            ImageBox border = new ImageBox();
            // A single-colour texture stretched into a one-unit-high line that separates
            // consecutive cards.
            border.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            border.Height = 1;
            border.DockStype = DockStype.Top;
            list.AddChild(border);
        }
    }
}
