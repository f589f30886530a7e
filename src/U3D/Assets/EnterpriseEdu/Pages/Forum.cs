/*
 * Builds a forum list page with four tabs across the top, a two-button sort bar under them and a
 * list below that loads page by page from the server. Each tab handler sets Type, resets Sort and
 * PageStart to 0, swaps the tab images and colours, shows or hides the sort bar and calls Flush.
 * The sort buttons also call Flush, and so do the waterfall callback and OnActive, so Type, Sort
 * and PageStart are the state all these paths share. Flush picks one of four API calls from Type
 * and appends one row per returned item, built by BuildItem. Tapping a row calls OpenFlower, which
 * fetches that item's counts and opens its url with them as a query string.
 */
using LitJson;
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;
using Color = UnityEngine.Color;
using Input = UnityEngine.Input;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    using EnterpriseEdu = U3D.Assets.Resource.EnterpriseEdu;

    class Forum : Three
    {
        /// <summary>
        /// Selected tab, 0 to 3, set only by the four tab handlers; Flush maps it to an API call,
        /// and for 3 it marks every row as the user's own so each row gets a close control.
        /// </summary>
        public int Type;
        /// <summary>
        /// Selected sort button index, 0 or 1; Flush passes Sort == 0 to the API and uses Sort to
        /// index the sort bar's buttons and to place the underline.
        /// </summary>
        public int Sort;
        /// <summary>
        /// Paging cursor: 0 means start over, and Flush clears the list first; otherwise it holds
        /// the pageStart of the last reply, so the next Flush appends the following page.
        /// </summary>
        public int PageStart;
        /// <summary>
        /// Receives the rows; it is cleared only when Flush runs with PageStart 0.
        /// </summary>
        FlowLayoutPanel listContainer = new FlowLayoutPanel();
        /// <summary>
        /// Sort bar filled by BuildCenterBar; its sort buttons must be its first children because
        /// Flush indexes Controls[Sort] and stops recolouring at the first non-clickable child.
        /// </summary>
        Panel centerBar = new Panel();
        /// <summary>
        /// Underline under the selected sort button; it is exactly one button wide, so X = Width *
        /// Sort lines it up with button Sort.
        /// </summary>
        ImageBox redline = new ImageBox();
        /// <summary>
        /// Side menu toggled by the title's left button and closed first by OnBack.
        /// </summary>
        AutoHideMenu menu = new AutoHideMenu(0.666f);
        public Forum(int sort) : base("百花谈")
        {
            // The left title button only flips the menu's visibility.
            SetTitleLeftButton(EnterpriseEdu.个人中心_菜单按钮, () =>
            {
                menu.Hiden = !menu.Hiden;
            });
            SetTitleRightButtons(new TextureObj[] { EnterpriseEdu.课件_添加 }, new Action[] { Add });
            // Clear-textured spacers that only take up room: the first spans the full width above
            // the tabs, the second is a 25-wide gap.
            ImageBox offsetBar0 = new ImageBox();
            offsetBar0.DockStype = DockStype.Left | DockStype.Right;
            offsetBar0.Height = 30;
            offsetBar0.Image = GDI.GetSingleColorTexture(UnityEngine.Color.clear);
            Body.AddChild(offsetBar0);

            ImageBox offsetBar1 = new ImageBox();
            offsetBar1.Height = 20;
            offsetBar1.Width = 25;
            offsetBar1.Image = GDI.GetSingleColorTexture(UnityEngine.Color.clear);
            Body.AddChild(offsetBar1);

            {
                // Four 250 by 200 tabs placed side by side, each X being the previous tab's X plus
                // its width: 15, 265, 515 and 765. The handlers below treat Controls[0] of each
                // tab as its ImageBox and Controls[1] as its title.
                Container p1 = BuildImageTitle(EnterpriseEdu.百花谈_企业1, "身边事", Configure.字体大小4, Configure.颜色7, 250, 200);
                p1.X = 15;
                p1.Controls[0].Tag = Notize.BuidTag(new string[] { 4.ToString() });
                Body.AddChild(p1);
                Container p2 = BuildImageTitle(EnterpriseEdu.百花谈_牛人2, "牛人", Configure.字体大小4, Configure.颜色5, 250, 200);
                p2.X = p1.X + p1.Width;
                p2.Controls[0].Tag = Notize.BuidTag(new string[] { 5.ToString() });
                Body.AddChild(p2);
                Container p3 = BuildImageTitle(EnterpriseEdu.百花谈_小鸟2, "小鸟", Configure.字体大小4, Configure.颜色5, 250, 200);
                p3.X = p2.X + p2.Width;
                p3.Controls[0].Tag = Notize.BuidTag(new string[] { 0.ToString() });
                Body.AddChild(p3);
                Container p4 = BuildImageTitle(EnterpriseEdu.百花谈_我的2, "我的", Configure.字体大小4, Configure.颜色5, 250, 200);
                p4.X = p3.X + p3.Width;
                p4.Controls[0].Tag = Notize.BuidTag(new string[] { 6.ToString() });
                Body.AddChild(p4);

                // Each handler gives its own tab the variant-1 image and 颜色7, and the other three
                // tabs variant 2 and 颜色5. It then reloads the list from the first page of the
                // first sort.
                p1.OnClick = () =>
                {
                    Type = 0;
                    Sort = 0;
                    PageStart = 0;
                    (p1.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_企业1;
                    (p2.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_牛人2;
                    (p3.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_小鸟2;
                    (p4.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_我的2;
                    p1.Controls[1].ForeColor = Configure.颜色7;
                    p2.Controls[1].ForeColor = Configure.颜色5;
                    p3.Controls[1].ForeColor = Configure.颜色5;
                    p4.Controls[1].ForeColor = Configure.颜色5;
                    // The sort bar is shown only for Type 0 and 2; the handlers for 1 and 3 hide
                    // it, yet Sort is still reset to 0 and passed to the API.
                    centerBar.Visible = true;
                    Flush();
                };
                p2.OnClick = () =>
                {
                    Type = 1;
                    Sort = 0;
                    PageStart = 0;
                    (p1.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_企业2;
                    (p2.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_牛人1;
                    (p3.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_小鸟2;
                    (p4.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_我的2;
                    p1.Controls[1].ForeColor = Configure.颜色5;
                    p2.Controls[1].ForeColor = Configure.颜色7;
                    p3.Controls[1].ForeColor = Configure.颜色5;
                    p4.Controls[1].ForeColor = Configure.颜色5;
                    centerBar.Visible = false;

                    Flush();
                };
                p3.OnClick = () =>
                {
                    Type = 2;
                    Sort = 0;
                    PageStart = 0;
                    (p1.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_企业2;
                    (p2.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_牛人2;
                    (p3.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_小鸟1;
                    (p4.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_我的2;
                    p1.Controls[1].ForeColor = Configure.颜色5;
                    p2.Controls[1].ForeColor = Configure.颜色5;
                    p3.Controls[1].ForeColor = Configure.颜色7;
                    p4.Controls[1].ForeColor = Configure.颜色5;
                    centerBar.Visible = true;
                    Flush();
                };
                p4.OnClick = () =>
                {
                    Type = 3;
                    Sort = 0;
                    PageStart = 0;
                    (p1.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_企业2;
                    (p2.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_牛人2;
                    (p3.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_小鸟2;
                    (p4.Controls[0] as ImageBox).Image = EnterpriseEdu.百花谈_我的1;
                    p1.Controls[1].ForeColor = Configure.颜色5;
                    p2.Controls[1].ForeColor = Configure.颜色5;
                    p3.Controls[1].ForeColor = Configure.颜色5;
                    p4.Controls[1].ForeColor = Configure.颜色7;
                    centerBar.Visible = false;

                    Flush();
                };
                // The constructor's sort argument picks which tab handler is handed to
                // GDI.SetAction; a value outside 0 to 3 hands none, so no tab is selected.
                switch (sort)
                {
                    case 0:
                        GDI.SetAction(p1.OnClick);

                        break;
                    case 1:
                        GDI.SetAction(p2.OnClick);

                        break;
                    case 2:
                        GDI.SetAction(p3.OnClick);

                        break;
                    case 3:
                        GDI.SetAction(p4.OnClick);

                        break;

                }
            }
            ImageBox offsetBar2 = new ImageBox();
            offsetBar2.DockStype = DockStype.Left | DockStype.Right;
            offsetBar2.Height = 20;
            offsetBar2.Image = GDI.GetSingleColorTexture(UnityEngine.Color.clear);
            Body.AddChild(offsetBar2);

            // One-pixel full-width rule in 颜色8 between the tabs and the sort bar.
            ImageBox hr = new ImageBox();
            hr.DockStype = DockStype.Left | DockStype.Right;
            hr.Height = 1;
            hr.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            Body.AddChild(hr);

            centerBar.AutoHeight = true;
            centerBar.DockStype = DockStype.Left | DockStype.Right;
            Body.AddChild(centerBar);
            // BuildCenterBar sizes its buttons from Body.Width; two labels give two buttons, each
            // (Body.Width - 20) / 2 wide.
            BuildCenterBar(new string[] { "最新", "最热" });



            // With waterfall on, Body calls Flush through onWaterdown. PageStart then holds the
            // last reply's pageStart, so each such call appends the next page instead of
            // reloading.
            Body.EnableWaterfall = true;
            Body.onWaterdown = Flush;
            Body.AddChild(listContainer);
            listContainer.AutoHeight = true;
            listContainer.DockStype = DockStype.Left | DockStype.Right;
            // The summary is kept on Main: InitMenu builds the menu from it and Add reads
            // ownerOrgId from it. OnActive reloads it.
            Main.sudentSummary = API.appStudentSummary();
            AddChild(menu);
            Main.InitMenu(Body, menu, Main.sudentSummary);
        }
        /// <summary>
        /// Back closes an open menu and stays on the page; with the menu already hidden it calls
        /// Main.Exit. It returns true in both cases.
        /// </summary>
        public override bool OnBack()
        {
            if (!menu.Hiden)
            {
                menu.Hiden = true;
                return true;
            }

            Main.Exit();
            return true;
        }
        /// <summary>
        /// Fetches one item by flowerId and opens its url with a query of its counts, the student
        /// id and canGrade, passed through Toolkit.EncodeArgument. Each of those counts that is
        /// null becomes 0. commentsCount is argument {0} but is written last in the query, after
        /// canGrade.
        /// </summary>
        public static void OpenFlower(string sorttitle, int flowerId)
        {
            JsonData r = API.appViewFlower(flowerId);
            string su = Toolkit.EncodeArgument(string.Format("flowerId={1}&stuId={2}&viewCount={3}&relateCount={4}&neutralCount={5}&uselessCount={6}&canGrade={7}&commentsCount={0}",
                                r["data"]["commentsCount"] == null ? 0 : (int)r["data"]["commentsCount"],
                                flowerId,
                                Main.studentId,
                                r["data"]["viewCount"] == null ? 0 : (int)r["data"]["viewCount"],
                                r["data"]["relateCount"] == null ? 0 : (int)r["data"]["relateCount"],
                                r["data"]["neutralCount"] == null ? 0 : (int)r["data"]["neutralCount"],
                                r["data"]["uselessCount"] == null ? 0 : (int)r["data"]["uselessCount"],
                                r["data"]["canGrade"] == null ? 0 : (int)r["data"]["canGrade"]), true);
            Platform.ShowUrl(sorttitle, (string)r["data"]["url"] + "?" + su);
        }
        /// <summary>
        /// Builds one 340-high, full-width list row whose children sit at fixed positions. The
        /// wrapping 700-wide title is at the left, a 200 by 200 cover at X 800, the view and grade
        /// counts near Y 160, the date and author at Y 230 and a rule at Y 305. Tapping the row
        /// calls OpenFlower with sorttitle and flowerId. When isself is true the row also gets a
        /// close control.
        /// </summary>
        public static Control BuildItem(string sorttitle, string t, string iconurl, int flowerId, int viewcount, int gradeCount, string activatedOn, string createdByName, bool isself)
        {

            Panel panel = new Panel();
            panel.OnClick = () =>
            {
                OpenFlower(sorttitle, flowerId);
            };
            ImageBox il = new ImageBox();
            il.Width = 200;
            il.Height = 200;
            il.Image = Toolkit.GetTextureFromUrl(iconurl);
            il.Style = ImageStyle.保持比例切割;
            il.X = 800;
            il.Y = 10;
            panel.AddChild(il);
            Label lm = new Label();
            lm.Text = t;
            lm.X = 36;
            lm.Width = 700;
            lm.FontSize = Configure.字体大小3;
            lm.ForeColor = Configure.颜色6;
            lm.WordWarp = true;
            panel.AddChild(lm);

            ImageBox ib = new ImageBox();
            ib.Image = EnterpriseEdu.百花谈_view_number;
            ib.Width = 57;
            ib.Height = 39;
            ib.X = 30;
            ib.Style = ImageStyle.居中;
            ib.Y = 169;
            panel.AddChild(ib);

            Label lblview = new Label();
            lblview.Text = viewcount.ToString();
            lblview.AutoSize = true;
            lblview.FontSize = Configure.字体大小2;
            lblview.ForeColor = Configure.颜色2;
            lblview.Width = 100;
            lblview.X = 100;
            lblview.Y = 160;
            lblview.Height = lblview.FontSize + GDI.Padding;
            panel.AddChild(lblview);

            // p1 groups the grade icon and count; their positions are set inside p1, at offset
            // 160, 123 within the row.
            Panel p1 = new Panel();
            p1.Width = 200;
            p1.Height = 130;
            p1.X = 160;
            p1.Y = 123;
            p1.ScrollStyle = ScrollStyle.Bound;
            panel.AddChild(p1);

            ImageBox ib2 = new ImageBox();
            ib2.Image = EnterpriseEdu.百花谈_fankui_number;
            ib2.Width = 57;
            ib2.Height = 39;
            ib2.X = 40;
            ib2.Style = ImageStyle.居中;
            ib2.Y = 46;
            p1.AddChild(ib2);


            Label lt = new Label();
            lt.Text = gradeCount.ToString();
            lt.AutoSize = true;
            lt.FontSize = Configure.字体大小2;
            lt.ForeColor = Configure.颜色2;
            lt.Width = 100;
            lt.X = 110;
            lt.Y = 40;
            lt.Height = lt.FontSize + GDI.Padding;
            p1.AddChild(lt);

            // Only rows built while Type is 3 get this close control.
            if (isself)
            {
                Panel p2 = new Panel();
                p2.Width = 200;
                p2.Height = 130;
                p2.X = 580;
                p2.Y = 125;
                p2.ScrollStyle = ScrollStyle.Bound;
                panel.AddChild(p2);
                ImageBox ib3 = new ImageBox();
                ib3.Image = EnterpriseEdu.百花谈_删除;
                ib3.Width = 57;
                ib3.Height = 44;
                ib3.X = 0;
                ib3.Style = ImageStyle.靠右;
                ib3.Y = 40;
                p2.AddChild(ib3);

                Button lb3 = new Button();
                lb3.Text = "关闭";
                lb3.AutoSize = true;
                lb3.FontSize = Configure.字体大小2;
                lb3.ForeColor = Configure.颜色2;
                lb3.Width = 100;
                lb3.X = 70;
                lb3.Y = 37;
                lb3.Height = lb3.FontSize + GDI.Padding;
                p2.AddChild(lb3);


                // The chained assignment gives the button and its panel the same handler. That
                // handler opens a dialog holding a prompt label and a wrapping TextBox for the
                // reason.
                lb3.OnClick = p2.OnClick = () =>
                {
                    TextBox annotation = new TextBox();


                    FlowLayoutPanel container = new FlowLayoutPanel();
                    container.InternalOffset = new Rect(32, 32, 32, 32);


                    Label labelstyle = new Label();
                    labelstyle.Text = "请输入:";

                    labelstyle.X = 0;
                    labelstyle.Y = 0;
                    labelstyle.Height = 120;
                    labelstyle.TextHorizontalAlign = TextHorizontalAlign.Left;
                    labelstyle.TextVerticalAlign = TextVerticalAlign.Middle;
                    labelstyle.FontSize = Configure.字体大小4;
                    labelstyle.DockStype = DockStype.Left | DockStype.Right;
                    labelstyle.ForeColor = Configure.颜色5;
                    labelstyle.Width = 300;


                    container.AddChild(labelstyle);

                    Panel annotationPanel = new Panel();
                    annotationPanel.DockStype = DockStype.Left | DockStype.Right;
                    annotationPanel.Height = 350;
                    annotationPanel.BorderSize = 1;
                    annotationPanel.BorderColor = UnityEngine.Color.gray * 0.3f;
                    annotationPanel.InternalOffset = new Rect(20, 20, 20, 20);
                    annotationPanel.BackGroundColor = UnityEngine.Color.white;
                    annotation.DockStype = DockStype.Full;
                    annotation.BackColor = Color.white;
                    annotation.Text = String.Empty;
                    annotation.EmptyText = "请输入关闭原因";
                    annotation.WordWarp = true;
                    annotation.FontSize = Configure.字体大小3;
                    annotation.ForeColor = Configure.颜色5;
                    annotation.TextHorizontalAlign = TextHorizontalAlign.Left;
                    annotation.TextVerticalAlign = TextVerticalAlign.Top;
                    annotationPanel.AddChild(annotation);
                    container.AddChild(annotationPanel);
                    // Once the length check passes, API.closeFlowerV2 is called. The row is hidden
                    // only after the user dismisses the success message, and it stays in
                    // listContainer until a Flush with PageStart 0 clears the list and refetches
                    // it.
                    MessageBox.Show(container, true).SetDone(() =>
                    {
                        // The reason must be 1 to 100 characters.
                        if (annotation.Text.Length < 1)
                        {
                            MessageBox.Show("原因不能为空!");
                            return;
                        }
                        else if (annotation.Text.Length > 100)
                        {
                            MessageBox.Show("原因长度不能大于100!");
                            return;
                        }
                        JsonData r1 = API.closeFlowerV2(flowerId,annotation.Text);
                        // A reply without a success field shows nothing and leaves the row
                        // visible.
                        if (r1["success"] != null)
                        {
                            MessageBox.Show((string)r1["success"]).SetDone(() =>
                            {
                                panel.Visible = false;
                            });
                        }
                    }).SetTitle("笔记");

                };
            }

            Label lablecreated = new Label();
            lablecreated.Text = activatedOn;
            lablecreated.AutoSize = true;
            lablecreated.FontSize = Configure.字体大小2;
            lablecreated.ForeColor = Configure.颜色2;
            lablecreated.Width = 100;
            lablecreated.X = 30;
            lablecreated.Y = 230;
            lablecreated.Height = lablecreated.FontSize + GDI.Padding;
            panel.AddChild(lablecreated);

            Label lablecreatedBy = new Label();
            lablecreatedBy.Text = createdByName;
            lablecreatedBy.AutoSize = true;
            lablecreatedBy.FontSize = Configure.字体大小2;
            lablecreatedBy.ForeColor = Configure.颜色2;
            lablecreated.Width = 100;
            lablecreatedBy.X = 260;
            lablecreatedBy.Y = 230;
            lablecreatedBy.Height = lablecreated.FontSize + GDI.Padding;
            panel.AddChild(lablecreatedBy);


            // One-pixel rule at Y 305 that separates this row from the next.
            Panel halfLine = new Panel();
            halfLine.DockStype = DockStype.Left | DockStype.Right;
            halfLine.Height = 1;
            halfLine.Y = 305;
            halfLine.BackGroundColor = Configure.颜色8;
            panel.AddChild(halfLine);


            // Padding of 32 on the left, top and right and none at the bottom; the fixed height of
            // 340 gives every row the same size whatever the title length.
            panel.InternalOffset = new UnityEngine.Rect(32, 32, 32, 0);
            panel.DockStype = DockStype.Left | DockStype.Right;
            panel.Height = 340;
            panel.ScrollStyle = ScrollStyle.Bound;
            return panel;
        }
        /// <summary>
        /// Reloads or extends the list for the current Type, Sort and PageStart. It first recolours
        /// the sort buttons and moves the underline. When PageStart is 0 it clears the list and
        /// scrolls to the top. It then calls the API chosen by Type with Sort == 0 and the current
        /// PageStart.
        /// </summary>
        private void Flush()
        {
            // Example: a Body width of 1080 makes each button and the underline 530 wide, so Sort
            // 1 puts the underline at X 530.
            redline.X = redline.Width * Sort;

            // The sort buttons come first in centerBar, so this loop greys each of them and stops
            // at the first non-clickable child, a divider.
            foreach (var item in centerBar.Controls)
            {
                if (item is Framework.Controls.IClick)
                {
                    item.ForeColor = Configure.颜色6;
                }
                else
                {
                    break;
                }
            }
            // The count check covers an empty bar; Sort must still be lower than the number of
            // buttons.
            if (centerBar.Controls.Count > 0)
            {
                centerBar.Controls[Sort].ForeColor = Configure.颜色7;
            }
            JsonData r = null;
            if (PageStart == 0)
            {
                listContainer.Controls.Clear();
                listContainer.ScrollPosition.y = 0;
            }
            string t = string.Empty;
            // t is the section title handed to each row and from there to OpenFlower; a Type
            // outside 0 to 3 leaves r null, and Flush returns without loading.
            switch (Type)
            {
                case 0:
                    t = "身边事";
                    r = API.appFlowerStudent(Sort == 0, PageStart);
                    break;
                case 1:
                    t = "牛人";
                    r = API.appFlowerContest(Sort == 0, PageStart);
                    break;
                case 2:
                    t = "小鸟";
                    r = API.appFlowerBird(Sort == 0, PageStart);
                    break;
                case 3:
                    t = "我的";

                    r = API.appFlowerSelf(Sort == 0, PageStart);
                    break;

            }

            if (r == null)
            {
                return;
            }
            if (r["data"] != null)
            {
                // The reply's pageStart replaces the cursor so the next waterfall Flush asks for
                // the following page. Without it, a non-zero cursor would append the same page
                // again, and a zero cursor would clear and reload.
                if (r["data"]["pageStart"] != null)
                {
                    PageStart = (int)r["data"]["pageStart"];
                }
            }
            // A reply without data or info adds no rows; each field of a row is cast, so a
            // missing or null field in a row throws.
            if (r["data"] == null || r["data"]["info"] == null)
            {
                return;
            }
            // Each row is built as the user's own only when Type is 3.
            for (int i = 0; i < r["data"]["info"].Count; i++)
            {
                listContainer.AddChild(BuildItem(t, (string)r["data"]["info"][i]["flowerTitle"], (string)r["data"]["info"][i]["cover"], (int)r["data"]["info"][i]["flowerId"], (int)r["data"]["info"][i]["viewCount"], (int)r["data"]["info"][i]["gradeCount"], (string)r["data"]["info"][i]["activatedOn"], (string)r["data"]["info"][i]["createdByName"], Type == 3));
            }
        }
        /// <summary>
        /// Opens the add page for the ownerOrgId of the summary loaded by the constructor or by the
        /// last OnActive.
        /// </summary>
        private void Add()
        {
            new AddMedia(Main.sudentSummary["data"]["ownerOrgId"].ToString());
        }
        /// <summary>
        /// Refreshes the summary, the menu and the list each time the page becomes active, keeping
        /// the current tab; the list reloads from its first page.
        /// </summary>
        public override void OnActive()
        {
            Main.sudentSummary = API.appStudentSummary();
            Main.InitMenu(Body, menu, Main.sudentSummary);
            PageStart = 0;
            Flush();
            base.OnActive();
        }
        /// <summary>
        /// Fills the sort bar. It adds one button per label, each (Body.Width - 20) / n wide at X =
        /// width * i, then n - 1 dividers at the button boundaries, a full-width grey rule at Y 150
        /// and the underline last. An empty list leaves the bar empty and returns before any
        /// division by list.Length.
        /// </summary>
        private void BuildCenterBar(string[] list)
        {
            centerBar.Controls.Clear();
            if (list.Length == 0)
            {
                return;
            }
            for (int i = 0; i < list.Length; i++)
            {
                Button lbl = new Button();
                lbl.Width = (Body.Width - 20) / list.Length;
                lbl.Height = 148;
                lbl.Text = list[i];
                lbl.X = lbl.Width * i;
                // index copies i so each button's handler keeps its own value instead of the loop
                // variable's final one.
                int index = i;
                // Choosing a sort resets the cursor and reloads the list, then places the
                // underline under this button.
                lbl.OnClick = () =>
                {
                    Sort = index;
                    PageStart = 0;
                    Flush();
                    redline.X = lbl.X;

                };
                lbl.TextHorizontalAlign = TextHorizontalAlign.Center;
                lbl.TextVerticalAlign = TextVerticalAlign.Middle;
                lbl.FontSize = Configure.字体大小5;
                lbl.ForeColor = Configure.颜色5;
                centerBar.AddChild(lbl);
            }
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox ib = new ImageBox();
                ib.Width = 1;
                ib.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                ib.DockStype = DockStype.Top | DockStype.Bottom;
                Panel p = new Panel();
                p.Width = 3;
                p.Height = 148;
                // Each divider sits on the boundary between buttons i - 1 and i; its internal
                // offset of 35 shortens the line within the 148-high bar.
                p.X = (Body.Width - 20) / list.Length * i;
                p.InternalOffset = new Rect(0, 35, 0, 35);
                p.AddChild(ib);
                centerBar.AddChild(p);

            }
            ImageBox ib1 = new ImageBox();
            ib1.DockStype = DockStype.Left | DockStype.Right;
            ib1.Height = 1;
            ib1.Y = 150;
            ib1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            centerBar.AddChild(ib1);


            // The underline is one button wide and 1 high at Y 150, on the same line as the grey
            // rule, and is added after the rule.
            redline.Width = (Body.Width - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            centerBar.AddChild(redline);
        }

    }
}
