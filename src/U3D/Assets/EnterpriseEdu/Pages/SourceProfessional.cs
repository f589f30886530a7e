/*
 * Lets the user browse courses by catalogue. A two-tab bar's selected index goes to the catalogue
 * request, a drop-down option table holds a tree of groups with single-select entries, and the
 * results list below grows as the body scrolls. FlushFilter rebuilds the option table and tree for
 * the current tab. Pressing the table's confirm button, or reaching the end of the body, runs
 * FlushPage, which finds the checked entry and appends a page of API.appCatalogCourse results.
 * pageStart and the filter label's text decide whether a page continues the list or restarts it.
 * The public static helpers and the two nested controls build the tab bar, option table, tree and
 * buttons from plain data.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
    using System;
    using System.Collections.Generic;
    using U3D.Assets.Framework;
    using U3D.Assets.Framework.Controls;
    using U3D.Assets.Framework.UserControl;
    using U3D.Assets.Resource;
    using UnityEngine;
    using LitJson;

    internal class SourceProfessional : Two
    {
        /// <summary>
        /// Next offset for FlushPage. A value of 0 starts a fresh list, and -1 marks that the
        /// server reported no more results.
        /// </summary>
        private int pageStart;
        /// <summary>
        /// Tab bar whose Tag holds the selected tab index, which FlushFilter reads.
        /// </summary>
        Panel centerBar = new Panel();
        ImageBox redline = new ImageBox();
        /// <summary>
        /// Holds the option table. Its Tag becomes the list of per-tab panels set by
        /// BuildSelectableOptionTable.
        /// </summary>
        FlowLayoutPanel flp = new FlowLayoutPanel();
        /// <summary>
        /// Results list that FlushPage appends to, and clears when the selection changes.
        /// </summary>
        FlowLayoutPanel list = new FlowLayoutPanel();
        /// <summary>
        /// Shows the current group/entry choice inside the option table's tab row. FlushPage
        /// compares its text to detect a new choice.
        /// </summary>
        public Label filter = new Label();
        public SourceProfessional()
            : base("课程目录")
        {
            SetTitleLeftButtonBack();

            centerBar.AutoHeight = true;
            centerBar.DockStype = DockStype.Client;
            Body.AddChild(centerBar);
            BuildCenterBar(centerBar, redline, Body.Width, new string[] { "企业课", "平台课" },FlushFilter);
            flp.Controls.Clear();
            flp.DockStype = DockStype.Client;
            flp.AutoHeight = true;
            flp.InternalOffset = new Rect(32, 10, 32, 10);
            Body.AddChild(flp);
            list.Controls.Clear();
            list.DockStype = DockStype.Client;
            list.AutoHeight = true;
            list.InternalOffset = new Rect(32, 10, 32, 10);
            Body.AddChild(list);
            // Reaching the end of the body loads the next page for the checked entry, if there is
            // one.
            Body.onWaterdown = FlushPage;
            Body.EnableWaterfall = true;
            // Called last, so the tab bar's Tag, set to 0 by BuildCenterBar, is already in place
            // when the catalogue is requested.
            FlushFilter();
        }

        /// <summary>
        /// Builds a row of equal-width tab buttons with separators, a grey bottom line and a red
        /// underline under the selected tab. centerBar.Tag keeps the selected index, and onSelect is
        /// invoked after each selection. An empty list leaves the bar cleared and Tag untouched.
        /// </summary>
        public static void BuildCenterBar(Panel centerBar, ImageBox redline, int totalWidth, string[] list, System.Action onSelect)
        {
            centerBar.Controls.Clear();
            if (list.Length == 0)
                return;
            centerBar.Tag = 0;
            for (int i = 0; i < list.Length; i++)
            {

                Button button = new Button();

                // The 20 units are taken off before dividing. For a width of 1080 and two tabs,
                // each button is 530 wide and the second starts at X 530.
                button.Width = (totalWidth - 20) / list.Length;
                button.Height = 148;
                button.Text = list[i];
                button.X = button.Width * i;
                // Copied so each closure keeps its own index rather than the shared loop
                // variable's final value.
                int index = i;
                button.OnClick = delegate
                {
                    centerBar.Tag = index;
                    redline.X = index * redline.Width;
                    // Greys the leading clickable controls and stops at the first one that is not
                    // clickable. The buttons are added before the separators and lines, so they
                    // come first.
                    foreach (Control item in centerBar.Controls)
                    {
                        if (item is IClick)
                            item.ForeColor = Configure.颜色6;
                        else
                            break;
                    }
                    // Controls[index] is the clicked button, because the buttons occupy the first
                    // indices.
                    if(centerBar.Controls.Count > 0)
                        centerBar.Controls[index].ForeColor = Configure.颜色7;
                    onSelect();
                };
                button.TextHorizontalAlign = TextHorizontalAlign.Center;
                button.TextVerticalAlign = TextVerticalAlign.Middle;
                button.FontSize = Configure.字体大小5;
                button.ForeColor = Configure.颜色5;
                centerBar.AddChild(button);
            }
            // One separator between each pair of buttons, so n tabs get n - 1. Each is placed at a
            // button boundary with 35 units of vertical inset.
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox separator = new ImageBox();
                separator.Width = 1;
                separator.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                separator.DockStype = DockStype.RightFill;
                Panel unite = new Panel();
                unite.Width = 3;
                unite.Height = 148;
                unite.X = ((totalWidth - 20) / list.Length) * i;
                unite.InternalOffset = new Rect(0, 35, 0, 35);
                unite.AddChild(separator);
                centerBar.AddChild(unite);
            }
            ImageBox bottomLine = new ImageBox();
            bottomLine.DockStype = DockStype.Client;
            bottomLine.Height = 1;
            // Y 150 puts the grey line, and the red underline below, just under the 148-high
            // buttons.
            bottomLine.Y = 150;
            bottomLine.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            centerBar.AddChild(bottomLine);


            // Same width as a button. Its X is moved only by a click, to index times this width.
            redline.Width = (totalWidth - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            centerBar.AddChild(redline);

        }

        /// <summary>
        /// Picks one of four images from the value modulo 4, using the first set when expand is
        /// true and the second otherwise. Null counts as 0, and 6 gives the third image. A negative
        /// int gives a negative remainder, matches no case and returns null.
        /// </summary>
        public static TextureObj GetImage(object i, bool expand)
        {
            int m = 0;
            if (i != null)
                m = (int)i % 4;
            if (expand)
                switch (m)
                {
                    case 0: return EnterpriseEdu.专业列表箭头_红1;
                    case 1: return EnterpriseEdu.专业列表箭头_蓝1;
                    case 2: return EnterpriseEdu.专业列表箭头_绿1;
                    case 3: return EnterpriseEdu.专业列表箭头_紫1;
                }
            else
                switch (m)
                {
                    case 0: return EnterpriseEdu.专业列表箭头_红2;
                    case 1: return EnterpriseEdu.专业列表箭头_蓝2;
                    case 2: return EnterpriseEdu.专业列表箭头_绿2;
                    case 3: return EnterpriseEdu.专业列表箭头_紫2;
                }

            return null;
        }

        /// <summary>
        /// Collects CheckButtons depth-first in control order. Because CheckButton is itself a
        /// Container, its children are searched as well.
        /// </summary>
        public static List<CheckButton> GetAllSubCB(Framework.Container flp)
        {
            List<CheckButton> list = new List<CheckButton>();
            foreach (Control i in flp.Controls)
            {
                if (i is CheckButton)
                    list.Add(i as CheckButton);
                if (i is Framework.Container)
                    list.AddRange(GetAllSubCB(i as Framework.Container));
            }
            return list;
        }

        /// <summary>
        /// Builds a 160-high tab row, a hidden body holding one hidden panel per tab, and a hidden
        /// confirm/cancel footer, added to container in that order. container.Tag becomes the list
        /// of per-tab panels, indexed like tabs. Clicking a tab shows its panel along with the body
        /// and footer. Either footer button hides them again, and only confirm calls done.
        /// </summary>
        public static void BuildSelectableOptionTable(Framework.Container container, string[] tabs, System.Action done)
        {
            List<Framework.Container> list = new List<Framework.Container>();
            container.Tag = list;
            FlowLayoutPanel body = new FlowLayoutPanel();
            body.AutoHeight = true;
            body.Visible = false;
            body.DockStype = DockStype.Client;
            FlowLayoutPanel flp = new FlowLayoutPanel();
            TableGridView tail = new TableGridView(2);
            container.AddChild(flp);
            container.AddChild(body);
            flp.DockStype = DockStype.Client;
            flp.Height = 160;
            flp.GridSize = 24;
            flp.ScrollStyle = ScrollStyle.Bound;

            Panel line = new Panel();
            line.Height = 1;
            line.Width = 1000;
            line.DockStype = DockStype.Relative;
            line.BackGroundColor = Configure.颜色8;
            // flp.Height - 2 puts the one-unit line at Y 158, inside the bottom of the 160-high
            // row.
            line.Y = flp.Height - 2;
            flp.AddChild(line);

            // Spacer at index 1 of the tab row, which FlushFilter swaps for its filter label.
            Panel separator = new Panel();
            separator.Height = 1;
            separator.Width = 24;
            flp.AddChild(separator);

            foreach (string tab in tabs)
            {
                TabButton item = new TabButton();
                item.Text = tab;
                item.Tag = new FlowLayoutPanel();
                item.onClick = delegate
                {
                    tail.Visible = true;
                    body.Visible = true;
                };
                (item.Tag as Framework.Container).DockStype = DockStype.Client;
                (item.Tag as FlowLayoutPanel).Height = GDI.s_ScreenHeight - 660;
                (item.Tag as FlowLayoutPanel).Visible = false;
                flp.AddChild(item);
                body.AddChild(item.Tag as Framework.Container);
                list.Add(item.Tag as Framework.Container);
            }

            Panel hline = new Panel();
            hline.Height = 1;
            hline.Width = 1080;
            hline.BackGroundColor = Configure.颜色8;
            body.AddChild(hline);

            Button sureButton = new Button();
            sureButton.Text = "确定";
            sureButton.FontSize = Configure.字体大小6;
            sureButton.ForeColor = Configure.颜色7;
            sureButton.Height = 100;
            sureButton.OnClick = delegate
            {
                body.Visible = false;
                tail.Visible = false;
                // TabButton.selected is static, so this hides whichever tab's panel is open.
                // Clearing it lets the next click on that tab open it again, since a click on the
                // selected tab is otherwise ignored.
                if (TabButton.selected != null)
                {
                    (TabButton.selected.Tag as Framework.Container).Visible = false;
                    TabButton.selected = null;
                }
                if (done != null)
                    done();
            };

            Button cancelButton = new Button();
            cancelButton.Text = "取消";
            cancelButton.FontSize = Configure.字体大小6;
            cancelButton.ForeColor = Configure.颜色6;
            cancelButton.Height = 100;
            cancelButton.OnClick = delegate
            {
                body.Visible = false;
                tail.Visible = false;
                if (TabButton.selected != null)
                {
                    (TabButton.selected.Tag as Framework.Container).Visible = false;
                    TabButton.selected = null;
                }
            };

            tail.GridSize = 1;
            tail.GridColor = Configure.颜色8;
            tail.AddControlLine(sureButton, cancelButton);
            tail.DockStype = DockStype.Client;
            tail.InternalOffset = new Rect(32, 32, 32, 0);
            tail.Visible = false;
            tail.Height = 160 - 24;
            container.AddChild(tail);
        }

        /// <summary>
        /// Adds one CheckButton per entry in dictionary order, with the value as text and the key
        /// as Tag. single is passed on to each button.
        /// </summary>
        public static void FlushList(Framework.Container flp, Dictionary<string, string> tree, bool single)
        {
            (flp as FlowLayoutPanel).GridSize = 24;
            flp.InternalOffset = new Rect(0, 32, 0, 0);
            foreach (KeyValuePair<string, string> big in tree)
            {
                CheckButton bigTree = new CheckButton(single);
                bigTree.Text = big.Value;
                bigTree.Tag = big.Key;
                flp.AddChild(bigTree);
            }
        }

        /// <summary>
        /// For each group, adds a header panel and a hidden FlowLayoutPanel of CheckButtons with
        /// int keys in Tag. The panel's Text is the group title, which FlushPage reads back as each
        /// button's Parent.Text. Its Tag is the header arrow, so a click can swap that image.
        /// </summary>
        public static void FlushTree(Framework.Container flp, Dictionary<string, Dictionary<int, string>> tree, bool single)
        {
            foreach (KeyValuePair<string, Dictionary<int, string>> big in tree)
            {
                Panel bigTree = new Panel();
                bigTree.Height = 145;
                bigTree.DockStype = DockStype.Client;

                ImageBox arrow = new ImageBox();
                arrow.Height = bigTree.Height;
                arrow.Width = 90;
                arrow.DockStype = DockStype.Left;
                // arrow.Tag has not been set here, so GetImage treats it as 0.
                arrow.Image = GetImage(arrow.Tag, false);
                arrow.Style = ImageStyle.居中;
                bigTree.AddChild(arrow);

                Label bigLabel = new Label();
                bigLabel.Text = big.Key;
                bigLabel.X = arrow.Width + arrow.X;
                bigLabel.Y = 0;
                bigLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
                bigLabel.TextVerticalAlign = TextVerticalAlign.Middle;
                bigLabel.FontSize = Configure.字体大小6;
                bigLabel.ForeColor = Configure.颜色5;
                bigLabel.Height = bigTree.Height;
                bigLabel.Width = 800;
                bigTree.AddChild(bigLabel);

                FlowLayoutPanel smallFLP = new FlowLayoutPanel();
                smallFLP.AutoHeight = true;
                smallFLP.Visible = false;
                smallFLP.DockStype = DockStype.Client;
                smallFLP.GridSize = 24;
                smallFLP.Text = big.Key;
                smallFLP.Tag = arrow;
                bigTree.Tag = smallFLP;
                var smallTrees = big.Value;
                foreach (KeyValuePair<int, string> small in smallTrees)
                {
                    CheckButton smallTree = new CheckButton(single);
                    smallTree.Text = small.Value;
                    smallTree.Tag = small.Key;
                    smallFLP.AddChild(smallTree);
                }
                // Works as an accordion. Every other entry list in flp is hidden with its arrow
                // reset, then this one toggles, so at most one list stays open.
                bigTree.OnClick = delegate
                {
                    foreach (Control i in flp.Controls)
                    {
                        // Collapses the other open lists, the FlowLayoutPanels beside the headers.
                        if (i is FlowLayoutPanel && i != smallFLP)
                        {
                            (i.Tag as ImageBox).Image = GetImage((i.Tag as ImageBox).Tag, false);
                            i.Visible = false;
                        }
                    }
                    smallFLP.Visible = !smallFLP.Visible;
                    if (smallFLP.Visible)
                    {
                        (smallFLP.Tag as ImageBox).Image = GetImage((smallFLP.Tag as ImageBox).Tag, true);
                    }
                    else
                    {
                        (smallFLP.Tag as ImageBox).Image = GetImage((smallFLP.Tag as ImageBox).Tag, false);
                    }
                };
                flp.AddChild(bigTree);
                flp.AddChild(smallFLP);
            }
        }

        /// <summary>
        /// Acts only on the first checked button found, which for single-select buttons is the one
        /// held in CheckButton.selected. With none checked, nothing happens.
        /// </summary>
        private void FlushPage()
        {
            foreach (var i in GetAllSubCB(flp))
            {
                if (i.Checked)
                {
                    string newFilter = i.Parent.Text + "/" + i.Text;
                    // A different group/entry text means a new choice, so the offset restarts and
                    // the old results are removed. The filter text starts as a placeholder, so the
                    // first load also clears the list.
                    if (filter.Text != newFilter)
                    {
                        pageStart = 0;
                        list.Controls.Clear();
                    }
                    filter.Text = newFilter;
                    // -1 was stored when the last response had hasMore false, and it stops further
                    // requests.
                    if (pageStart < 0)
                    {
                        GDI.Info("没有新课程!");
                        break;
                    }
                    var answer = API.appCatalogCourse((int)i.Tag, pageStart);
                    if (answer["data"]["info"].Count == 0)
                    {
                        GDI.Info("没有课程!");
                        break;
                    }
                    // For example, a request at pageStart 0 that returns pageStart 20 with hasMore
                    // true makes the next scroll ask for 20. hasMore false stores -1 instead.
                    pageStart = (int)answer["data"]["pageStart"];
                    if (!(bool)answer["data"]["hasMore"])
                        pageStart = -1;
                    for (int k = 0; k < answer["data"]["info"].Count; k++)
                        SourceSearch.BuildItem(list, answer["data"]["info"][k]);
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the option table and tree for the current tab. It is passed to BuildCenterBar
        /// as onSelect, so each tab click reruns it. The results list is left as it is, but
        /// resetting the filter text makes the next FlushPage clear it.
        /// </summary>
        private void FlushFilter()
        {
            flp.Controls.Clear();
            pageStart = 0;
            BuildSelectableOptionTable(flp, new string[] { "目录" }, FlushPage);
            filter.FontSize = Configure.字体大小5;
            filter.ForeColor = Configure.颜色5;
            filter.Width = 740;
            filter.Height = 160;
            filter.TextOffset = 8;
            filter.Text = "请选择分类";
            // flp.Controls[0] is the tab row, the first child added by BuildSelectableOptionTable.
            filter.Parent = (flp.Controls[0] as Framework.Container);
            filter.Parent.Controls.RemoveAt(1);
            filter.Parent.Controls.Insert(1, filter);
            Dictionary<string, Dictionary<int, string>> tree = new Dictionary<string, Dictionary<int, string>>();
            // The bool is true while the first tab is selected.
            var tr = API.appCatalogByOrg((int)centerBar.Tag == 0);
            for (int i = 0; i < tr["data"].Count; i++)
            {
                // Entries with a null parentId become groups, and entries whose parentId matches a
                // group's sysId become its items, found by a full rescan for each group. Items
                // whose parent is not a top-level entry are not shown. A repeated group title, or
                // a repeated sysId inside one group, makes Dictionary.Add throw.
                if (tr["data"][i]["parentId"] != null)
                    continue;
                Dictionary<int, string> smallTree = new Dictionary<int, string>();
                tree.Add((string)tr["data"][i]["title"], smallTree);
                int bid = (int)tr["data"][i]["sysId"];
                for (int j = 0; j < tr["data"].Count; j++)
                {
                    if (tr["data"][j]["parentId"] == null || (int)tr["data"][j]["parentId"] != bid)
                        continue;
                    smallTree.Add((int)tr["data"][j]["sysId"], (string)tr["data"][j]["title"]);
                }
            }
            // The first per-tab panel, matching the single tab built above.
            FlushTree((flp.Tag as List<Framework.Container>)[0], tree, true);
        }

        /// <summary>
        /// Selectable chip. In single mode every such button shares the static selected field, so
        /// checking one unchecks all other single-mode buttons. Otherwise each button toggles its
        /// own flag.
        /// </summary>
        public class CheckButton : Framework.Container
        {
            public static CheckButton selected = null;
            private Label label = new Label();
            private ImageBox image = new ImageBox();
            private bool m_checked;
            private bool single;
            public bool Checked
            {
                get
                {
                    if (single)
                        return selected == this;
                    return m_checked;
                }
            }

            public CheckButton(bool selectSingle)
            {
                label.AutoSize = true;
                label.TextHorizontalAlign = TextHorizontalAlign.Center;
                label.TextVerticalAlign = TextVerticalAlign.Middle;
                label.FontSize = Configure.字体大小4;
                label.ForeColor = Configure.颜色5;
                AddChild(label);

                image.DockStype = DockStype.RightTop;
                image.Width = 60;
                image.Style = ImageStyle.居中;
                image.Image = EnterpriseEdu.发现_选中对勾;
                AddChild(image);
                BorderSize = 1;
                ScrollStyle = ScrollStyle.Bound;
                single = selectSingle;
                OnClick = delegate
                {
                    if (single)
                    {
                        // Clicking the already selected button clears the selection.
                        if (selected == this)
                            selected = null;
                        else
                            selected = this;
                    }
                    else
                    {
                        m_checked = !m_checked;
                    }
                };
            }
            /// <summary>
            /// Rebuilds its look from state on every call: the border colour and check image follow
            /// Checked, and the size wraps the label. With padding 10 and a 100 by 40 label, the
            /// label sits at X 30, Y 12 and the button is 160 by 60.
            /// </summary>
            public override void OnGUI()
            {
                if (Checked)
                {
                    BorderColor = Configure.颜色7;
                    image.Visible = true;
                }
                else
                {
                    BorderColor = Configure.颜色8;
                    image.Visible = false;
                }
                label.Text = Text;
                label.X = label.Y = GDI.Padding;
                label.X += label.Height / 2;
                label.Y += 2;
                Width = GDI.Padding * 2 + label.Width + label.Height;
                Height = GDI.Padding * 2 + label.Height;
                base.OnGUI();
            }
        }

        /// <summary>
        /// Drop-down tab whose Tag must hold a Container. A click shows that container and hides
        /// the previously selected tab's one. selected is static and shared by every TabButton.
        /// </summary>
        public class TabButton : Framework.Container
        {
            public System.Action onClick;
            public static TabButton selected = null;
            private Label label = new Label();
            private ImageBox image = new ImageBox();
            public TabButton()
            {
                label.AutoSize = true;
                label.TextHorizontalAlign = TextHorizontalAlign.Center;
                label.TextVerticalAlign = TextVerticalAlign.Middle;
                label.FontSize = Configure.字体大小4;
                label.ForeColor = Configure.颜色5;
                AddChild(label);

                image.DockStype = DockStype.RightMiddle;
                image.Width = 80;
                image.Style = ImageStyle.居中;
                image.Image = EnterpriseEdu.发现_下拉箭头;
                AddChild(image);
                BorderSize = 1;
                ScrollStyle = ScrollStyle.Bound;
                OnClick = delegate
                {
                    // A repeated click on the open tab does nothing, and onClick is skipped too.
                    if (selected == this)
                        return;
                    if (selected != null)
                        (selected.Tag as Framework.Container).Visible = false;
                    selected = this;
                    (selected.Tag as Framework.Container).Visible = true;
                    if (onClick != null)
                        onClick();
                };
            }
            public override void OnGUI()
            {
                image.Height = label.Height + GDI.Padding * 2;
                if (selected == this)
                {
                    BackGroundColor = Color.white;
                    BorderColor = Configure.颜色8;
                    // The selected tab is one unit taller than its parent row, while the others
                    // wrap their label.
                    Height = Parent.Height + 1;
                }
                else
                {
                    BackGroundColor = Configure.颜色8;
                    BorderColor = Configure.颜色8;
                    Height = GDI.Padding * 2 + label.Height;
                }
                label.Text = Text;
                label.X = label.Y = GDI.Padding;
                label.X += GDI.Padding;
                label.Y += 2;
                // With padding 10 and a 100 by 40 label, the width is 170 and the label sits at X
                // 20.
                Width = GDI.Padding * 3 + label.Width + label.Height;
                base.OnGUI();
            }
        }

    }
}
