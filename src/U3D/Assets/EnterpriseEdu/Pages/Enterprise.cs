/*
 * Builds a paged list page with four category tabs, a row of sub-tabs and a list that loads more
 * items as the user scrolls. Type, Sort and PageStart hold the shared state. Tab clicks set Type,
 * BuildCenterBar rebuilds the sub-tab buttons and resets PageStart, and sub-tab clicks set Sort.
 * Flush reads all three to choose the API call. Flush clears the list only when PageStart is 0;
 * otherwise it appends, and it stores the pageStart value from each response for the next
 * scroll-triggered call. The title's left button toggles a side menu, and OnBack closes that menu
 * before doing anything else.
 */
using UnityEngine;
using System;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework.Controls;
using LitJson;
using U3D.Assets.Other;
using U3D.Assets.Framework;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Enterprise : Three
    {
        /// <summary>
        /// Receives one row per item from Flush. It is cleared only when a load starts at page 0.
        /// </summary>
        FlowLayoutPanel listContainer = new FlowLayoutPanel();
        Panel centerBar = new Panel();
        AutoHideMenu menu = new AutoHideMenu(0.666f);
        /// <summary>
        /// Underline that marks the selected sub-tab. BuildCenterBar sizes it to one button width,
        /// and Flush moves it to Sort times that width.
        /// </summary>
        ImageBox redline = new ImageBox();
        /// <summary>
        /// Category index from 0 to 3, set by the four tab containers. Flush uses it to choose the
        /// API call.
        /// </summary>
        public int Type;
        /// <summary>
        /// Index of the selected sub-tab button. For Type 3 it also indexes governingCode.
        /// </summary>
        public int Sort;
        /// <summary>
        /// Paging cursor sent to the API. A value of 0 means a fresh list; after each response it
        /// takes the value the server returns.
        /// </summary>
        public int PageStart = 0;

        public Enterprise()
            : base("知识库")
        {
            SetTitleLeftButton(Resource.EnterpriseEdu.个人中心_菜单按钮, delegate ()
            {
                menu.Hiden = !menu.Hiden;
            });
            SetTitleRightButtons(new TextureObj[] { Resource.EnterpriseEdu.课件_添加 }, new Action[] { Add });

            ImageBox blank = new ImageBox();
            blank.DockStype = DockStype.Top;
            blank.Height = 30;
            blank.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(blank);

            ImageBox blankl = new ImageBox();
            blankl.Height = 20;
            blankl.Width = 25;
            blankl.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(blankl);

            {
                // Lays the tabs out left to right, each X being the previous tab's X plus its
                // Width. The first tab starts highlighted with its 1 image and 颜色7 text, which
                // matches the initial Type 0.
                Container typeContainer1 = BuildImageTitle(Resource.EnterpriseEdu.企业_文化1, "文化", Configure.字体大小4, Configure.颜色7, 250, 200);
                typeContainer1.X = 15;
                typeContainer1.Controls[0].Tag = Notize.BuidTag("1");
                Body.AddChild(typeContainer1);

                Container typeContainer2 = BuildImageTitle(Resource.EnterpriseEdu.企业_资讯2, "资讯", Configure.字体大小4, Configure.颜色5, 250, 200);
                typeContainer2.X = typeContainer1.X + typeContainer1.Width;
                typeContainer2.Controls[0].Tag = Notize.BuidTag("2");
                Body.AddChild(typeContainer2);

                Container typeContainer3 = BuildImageTitle(Resource.EnterpriseEdu.企业_流程2, "流程", Configure.字体大小4, Configure.颜色5, 250, 200);
                typeContainer3.X = typeContainer2.X + typeContainer2.Width;
                typeContainer3.Controls[0].Tag = Notize.BuidTag("3");
                Body.AddChild(typeContainer3);

                Container typeContainer4 = BuildImageTitle(Resource.EnterpriseEdu.企业_专题2, "专题", Configure.字体大小4, Configure.颜色5, 250, 200);
                typeContainer4.X = typeContainer3.X + typeContainer3.Width;
                typeContainer4.Controls[0].Tag = tag15;
                Body.AddChild(typeContainer4);

                // Each tab handler sets Type, resets Sort, gives only the clicked tab its 1 image
                // and 颜色7 label, rebuilds the sub-tabs and reloads. Only this handler resets
                // PageStart itself, but BuildCenterBar resets it for all four tabs before Flush
                // runs.
                typeContainer1.OnClick = delegate ()
                {
                    Type = 0;
                    Sort = 0;
                    PageStart = 0;
                    (typeContainer1.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_文化1;
                    (typeContainer2.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_资讯2;
                    (typeContainer3.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_流程2;
                    (typeContainer4.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_专题2;
                    typeContainer1.Controls[1].ForeColor = Configure.颜色7;
                    typeContainer2.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer3.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer4.Controls[1].ForeColor = Configure.颜色5;
                    BuildCenterBar(new String[] { "最新", "最热" });
                    Flush();
                };
                typeContainer2.OnClick = delegate ()
                {
                    Type = 1;
                    Sort = 0;
                    (typeContainer1.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_文化2;
                    (typeContainer2.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_资讯1;
                    (typeContainer3.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_流程2;
                    (typeContainer4.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_专题2;
                    typeContainer1.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer2.Controls[1].ForeColor = Configure.颜色7;
                    typeContainer3.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer4.Controls[1].ForeColor = Configure.颜色5;
                    BuildCenterBar(new String[] { "最新", "最热" });
                    Flush();
                };
                typeContainer3.OnClick = delegate ()
                {
                    Type = 2;
                    Sort = 0;
                    (typeContainer1.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_文化2;
                    (typeContainer2.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_资讯2;
                    (typeContainer3.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_流程1;
                    (typeContainer4.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_专题2;
                    typeContainer1.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer2.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer3.Controls[1].ForeColor = Configure.颜色7;
                    typeContainer4.Controls[1].ForeColor = Configure.颜色5;
                    BuildCenterBar(new String[] { "最新", "最热" });
                    Flush();
                };
                typeContainer4.OnClick = delegate ()
                {
                    Type = 3;
                    Sort = 0;
                    (typeContainer1.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_文化2;
                    (typeContainer2.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_资讯2;
                    (typeContainer3.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_流程2;
                    (typeContainer4.Controls[0] as ImageBox).Image = Resource.EnterpriseEdu.企业_专题1;
                    typeContainer1.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer2.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer3.Controls[1].ForeColor = Configure.颜色5;
                    typeContainer4.Controls[1].ForeColor = Configure.颜色7;
                    // The fourth tab builds its sub-tabs from governingName instead of the fixed
                    // pair, and Flush then uses governingCode at the same index.
                    BuildCenterBar(governingName);
                    Flush();
                };

            }

            ImageBox blank1 = new ImageBox();
            blank1.DockStype = DockStype.Top;
            blank1.Height = 20;
            blank1.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(blank1);

            ImageBox lb1 = new ImageBox();
            lb1.DockStype = DockStype.Top;
            lb1.Height = 1;
            lb1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            Body.AddChild(lb1);


            centerBar.AutoHeight = true;
            centerBar.DockStype = DockStype.Top;
            Body.AddChild(centerBar);

            BuildCenterBar(new String[] { "最新", "最热" });

            Body.AddChild(listContainer);
            // Reaching the bottom of Body calls Flush, which appends the next page because
            // PageStart is no longer 0 after a load.
            Body.EnableWaterfall = true;
            Body.onWaterdown = delegate ()
            {
                Flush();
            };
            listContainer.AutoHeight = true;
            listContainer.DockStype = DockStype.Top;
            Flush();

            // The summary is fetched before InitMenu uses it, and Add later reads ownerOrgCode
            // from it.
            Main.sudentSummary = API.appStudentSummary();

            AddChild(menu);
            Main.InitMenu(Body, menu, Main.sudentSummary);

        }

        /// <summary>
        /// Refreshes the summary and menu and reloads from page 0 each time the page becomes
        /// active.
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
        /// The first Back only hides an open menu. With the menu hidden, Back exits the app. Both
        /// paths return true.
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
        private void Flush()
        {
            // Moves the underline under the selected sub-tab. For example, Sort 1 with 500-wide
            // buttons puts it at X 500.
            redline.X = redline.Width * Sort;
            // BuildCenterBar adds the buttons before the dividers and lines. This loop resets the
            // button colours and stops at the first child that is not clickable.
            foreach (var item in centerBar.Controls)
            {
                if (item is IClick)
                {
                    item.ForeColor = Configure.颜色6;
                }
                else
                {
                    break; //只改变别按钮的颜色，不改变线的颜色
                }
            }
            if (centerBar.Controls.Count > 0)
            {
                // Uses Sort directly as a child index, which works because the buttons fill the
                // first positions in centerBar.
                centerBar.Controls[Sort].ForeColor = Configure.颜色7;
            }

            JsonData json = null;
            // Only a page-0 load empties the list. Later pages are appended below the existing
            // rows.
            if (PageStart == 0)
                listContainer.Controls.Clear();
            String typeName = string.Empty;
            switch (Type)
            {
                case 0:
                    typeName = "文化";
                    // Passes Sort == 0 as the flag: the first sub-tab (最新) gives true and the
                    // second gives false.
                    json = API.appFlowerCulture(Sort == 0, PageStart);
                    break;
                case 1:
                    typeName = "资讯";
                    json = API.appFlowerNews(Sort == 0, PageStart);
                    break;
                case 2:
                    typeName = "流程";
                    json = API.appFlowerProcedure(Sort == 0, PageStart);
                    break;
                case 3:
                    typeName = "专题";
                    // When governingCode is null or empty, Type 3 loads nothing. json then stays
                    // null and Flush returns below.
                    if (null != governingCode && governingCode.Length > 0)
                        json = API.appFlowerGoverning(governingCode[Sort], PageStart);
                    break;
            }


            if (null == json)
                return;

            // The returned pageStart overwrites PageStart before the items are added, so the next
            // scroll-triggered call asks for the following page.
            if (null != json["data"] && null != json["data"]["pageStart"])
                PageStart = (int)json["data"]["pageStart"];

            if (null == json["data"] || null == json["data"]["info"])
                return;
            // Each entry is read as flowerTitle, cover, flowerId, viewCount, gradeCount,
            // activatedOn and createdByName, and the casts expect string or int values for these.
            for (int i = 0; i < json["data"]["info"].Count; i++)
            {
                var item = json["data"]["info"][i];
                listContainer.AddChild(Forum.BuildItem(typeName, (string)item["flowerTitle"]
                    , (string)item["cover"], (int)item["flowerId"]
                    , (int)item["viewCount"], (int)item["gradeCount"]
                    , (string)item["activatedOn"], (string)item["createdByName"], false));
            }
        }

        /// <summary>
        /// Opens the add page with the organisation code from the cached summary, so the
        /// constructor or OnActive must have loaded the summary first.
        /// </summary>
        private void Add()
        {
            new AddMedia((String)Main.sudentSummary["data"]["ownerOrgCode"]);
        }

        /// <summary>
        /// Rebuilds the sub-tab row: equal-width buttons, thin dividers between them, a bottom line
        /// and the underline. It resets PageStart so the next Flush starts fresh. An empty list
        /// leaves the bar with no children at all, not even the underline.
        /// </summary>
        private void BuildCenterBar(String[] list)
        {
            PageStart = 0;
            centerBar.Controls.Clear();
            if (list.Length == 0)
                return;

            for (int i = 0; i < list.Length; i++)
            {
                Button b = new Button();
                // Splits the width evenly. For example, Body.Width 1020 with two entries gives
                // 500-wide buttons at X 0 and X 500.
                b.Width = (Body.Width - 20) / list.Length;
                b.Height = 148;
                b.Text = list[i];
                b.X = b.Width * i;
                // Copies i for the closure, so each handler keeps its own index instead of the
                // loop's final value.
                int index = i;
                // Only Type 3 buttons get a tag, built from the matching governingCode entry.
                // governingCode therefore needs at least as many entries as the list.
                if (Type == 3)
                    b.Tag = Notize.BuidTag("7_" + governingCode[i]);
                b.OnClick = delegate ()
                {
                    Sort = index;
                    PageStart = 0;
                    Flush();
                    redline.X = b.X;
                };
                b.TextHorizontalAlign = TextHorizontalAlign.Center;
                b.TextVerticalAlign = TextVerticalAlign.Middle;
                b.FontSize = Configure.字体大小5;
                b.ForeColor = Configure.颜色5;
                centerBar.AddChild(b);
            }

            // Adds one divider per gap, starting at i = 1. In the example above, two buttons give
            // one divider at X 500.
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox ib = new ImageBox();
                ib.Width = 1;
                ib.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                ib.DockStype = DockStype.Vertical;
                Panel p = new Panel();
                p.Width = 3;
                p.Height = 148;
                p.X = (Body.Width - 20) / list.Length * i;
                // The 35 inset at top and bottom makes the divider shorter than the 148-tall
                // button row.
                p.InternalOffset = new Rect(0, 35, 0, 35);
                p.AddChild(ib);
                centerBar.AddChild(p);
            }

            ImageBox lb1 = new ImageBox();
            lb1.DockStype = DockStype.Top;
            lb1.Height = 1;
            lb1.Y = 150;
            lb1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            centerBar.AddChild(lb1);

            // Sizes the underline to one button width and places it at the same Y as the bottom
            // line, so it sits on top of that line.
            redline.Width = (Body.Width - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            centerBar.AddChild(redline);
        }
    }
}
