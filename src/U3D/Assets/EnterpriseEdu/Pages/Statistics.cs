/*
 * Builds a page of a learner's study statistics and reminders from one call to
 * API.appStudentStatistics, laid out under two tabs. The constructor reads three parts of the
 * result's data array: index 0 gives summary counts shown as text rows, index 2 gives the class
 * list split into two sections, and index 1 gives reminder messages. Summary rows and class
 * sections go into panel1 and reminders into panel2. BuildCenterBar creates the tab buttons, whose
 * click handlers show one panel and hide the other, and BuildCommonItem makes the single-label
 * rows both panels use. All content is built once in the constructor and nothing here reloads it.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Statistics : Two
    {
        /// <summary>
        /// Content of the first tab: summary rows, then the two class sections. It is visible at
        /// start.
        /// </summary>
        FlowLayoutPanel panel1 = new FlowLayoutPanel();
        /// <summary>
        /// Content of the second tab: one row per reminder message. It stays hidden until its tab
        /// is clicked.
        /// </summary>
        FlowLayoutPanel panel2 = new FlowLayoutPanel();
        /// <summary>
        /// Holds the tab buttons, their dividers, a base line and redline. BuildCenterBar clears
        /// and refills it.
        /// </summary>
        Panel centerBar = new Panel();
        /// <summary>
        /// Ten spaces placed between the two facts that share one summary row.
        /// </summary>
        const string split = "          ";
        /// <summary>
        /// Underline marking the selected tab. It is a field so the click handlers built in
        /// BuildCenterBar can move it.
        /// </summary>
        ImageBox redline = new ImageBox();


        /// <summary>
        /// Fetches the statistics once and builds both tabs' content before adding the tab bar and
        /// the two panels to Body.
        /// </summary>
        public Statistics():base("统计"){

            this.SetTitleLeftButtonBack();
            // The result is indexed by data position: 0 holds the summary fields, 1 holds remind
            // and 2 holds myClass. The code below reads all three without checking that they
            // exist.
            var ret = API.appStudentStatistics();
            this.Body.InternalOffset = new Rect(32, 0, 32, 0);


            // When one of the two optional summary values is null, its label is followed by two
            // spaces instead, so the row still renders.
            string t1 = string.Empty, t2 = string.Empty;
            if (ret["data"][0]["avgExamScore"] != null)
            {
                // PadRight(2) pads short values to two characters: a score of 5 becomes "5 " while
                // 85 stays as it is. Longer values are not cut.
                t1 = "平均成绩:" + ret["data"][0]["avgExamScore"].ToString().PadRight(2, ' ');
            }
            else
            {
                t1 = "平均成绩:" + "".PadRight(2, ' ');
            }
            if (ret["data"][0]["avgExamPassPercent"] != null)
            {
                t2 = "平均通过率:" + ret["data"][0]["avgExamPassPercent"].ToString().PadRight(2, ' ');
            }
            else
            {
                t2 = "平均通过率:" + "".PadRight(2, ' ');
            }
            // Each row joins two facts with split. Only the last summary row is built without a
            // bottom line.
            panel1.AddChild(BuildCommonItem(t1 + split + t2, true));
            panel1.AddChild(BuildCommonItem("在读课程:" + ret["data"][0]["activeLessonCount"].ToString().PadRight(2, ' ') + split + ("待考课程:" + ret["data"][0]["activeExamCount"].ToString()), true));
            panel1.AddChild(BuildCommonItem("收藏课程:" + ret["data"][0]["collectCount"].ToString().PadRight(2, ' ') + split + ("已完成数:" + ret["data"][0]["graduatedCount"].ToString()), true));
            panel1.AddChild(BuildCommonItem("选课总数:" + ret["data"][0]["buyCount"].ToString().PadRight(2, ' '), false));

            //必修和选修
            int required = 0, optional = 0;
            // Counts both sections first so the loops below know each section's last row and can
            // leave out its separator. Items with isElective true add to required, and all others
            // add to optional.
            for (int i = 0; i < ret["data"][2]["myClass"].Count; i++)
            {
                if (!(bool)ret["data"][2]["myClass"][i]["isElective"])
                {
                    optional++;
                }
                else
                {
                    required++;
                }
            }
            // The 必修 section lists items whose isElective is true. It is built as a separator, a
            // grey title bar, another separator, then one row per matching item.
            if (required > 0)
            {
                ImageBox imgbox = new ImageBox();
                imgbox.DockStype = DockStype.Top;
                imgbox.Y = 145;
                // A 1-high ImageBox filled with Configure.颜色8 serves as the separator line
                // throughout the page.
                imgbox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox.Height = 1;
                panel1.AddChild(imgbox);

                Panel panel = new Panel();
                panel.Height = 140;
                panel.DockStype = DockStype.Top;
                panel.BackGroundColor = Toolkit.GetColor(0xf6f5fa);
                panel1.AddChild(panel);
                Label lblTextitemTitle = new Label();
                lblTextitemTitle.DockStype = DockStype.Full;
                lblTextitemTitle.FontSize = Configure.字体大小5;
                lblTextitemTitle.ForeColor = Configure.颜色5;
                lblTextitemTitle.Text = "必修";
                lblTextitemTitle.TextHorizontalAlign = TextHorizontalAlign.Center;
                lblTextitemTitle.TextVerticalAlign = TextVerticalAlign.Middle;
                panel.AddChild(lblTextitemTitle);

                ImageBox imgbox1 = new ImageBox();
                imgbox1.DockStype = DockStype.Top;
                imgbox1.Y = 145;
                imgbox1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox1.Height = 1;
                panel1.AddChild(imgbox1);

                // flag numbers the rows shown so far in this section, starting at 1 for the first.
                int flag = 0;
                for (int i = 0; i < ret["data"][2]["myClass"].Count; i++)
                {
                    if (!(bool)ret["data"][2]["myClass"][i]["isElective"])
                    {
                        continue;
                    }
                    flag++;
                    Panel p = new Panel();
                    p.Height = 145;
                    p.ScrollStyle = ScrollStyle.NoBound;
                    p.InternalOffset = new Rect(0, 2, 0, 2);
                    p.DockStype = DockStype.Top;
                    Label lblText = new Label();
                    lblText.Height = 150;
                    lblText.FontSize = Configure.字体大小3;
                    lblText.ForeColor = Configure.颜色6;
                    lblText.TextOffset = 30;
                    lblText.TextVerticalAlign = TextVerticalAlign.Middle;
                    lblText.Text = (string)ret["data"][2]["myClass"][i]["courseTitleZh"];
                    lblText.Width = 760;
                    // fontRed turns the title red and also adds the 超期 badge below.
                    if ((bool)ret["data"][2]["myClass"][i]["fontRed"])
                    {
                        lblText.ForeColor = Color.red;
                    }
                    p.AddChild(lblText);

                    // Badges are placed left to right from x = 30 in steps of 100. With both flags
                    // set, they sit at 30 and 130.
                    int x = 30;
                    if ((bool)ret["data"][2]["myClass"][i]["isElective"])
                    {
                        ImageBox ib = new ImageBox();
                        ib.Image = Resource.EnterpriseEdu.提醒_必修标识;
                        ib.Width = 70;
                        ib.Height = 46;
                        ib.X = x;
                        ib.Y = 5;
                        ib.Style = ImageStyle.居中;
                        p.AddChild(ib);
                        x += 100;
                    }
                    if ((bool)ret["data"][2]["myClass"][i]["fontRed"])
                    {
                        ImageBox ib = new ImageBox();
                        ib.Image = Resource.EnterpriseEdu.提醒_超期标识;
                        ib.Width = 70;
                        ib.Height = 46;
                        ib.X = x;
                        ib.Y = 5;
                        ib.Style = ImageStyle.居中;
                        p.AddChild(ib);
                        x += 100;
                    }

                    Label labDate = new Label();
                    labDate.DockStype = DockStype.Right;
                    // The label reads 应完成 and, when obligateGraduateOn is present, shows the date
                    // on a second line. Otherwise it shows only the heading.
                    labDate.Text = "应完成\r\n";
                    if (ret["data"][2]["myClass"][i]["obligateGraduateOn"] != null)
                    {
                        labDate.Text += (string)ret["data"][2]["myClass"][i]["obligateGraduateOn"];
                    }
                    labDate.FontSize = Configure.字体大小2;
                    labDate.ForeColor = Configure.颜色5;
                    labDate.Height = 140;
                    labDate.Width = 250;
                    labDate.X = 800;
                    labDate.TextVerticalAlign = TextVerticalAlign.Middle;
                    // This replaces the offset of 30 set above, so the title text is drawn with an
                    // offset of 20.
                    lblText.TextOffset = 20;
                    p.AddChild(labDate);
                    panel1.AddChild(p);
                    // Every row but the last gets a bottom separator. With required = 3, rows with
                    // flag 1 and 2 get one, and row 3, where flag equals required, does not.
                    if (flag < required)
                    {
                        ImageBox img = new ImageBox();
                        img.DockStype = DockStype.Bottom;
                        img.Y = 145;
                        img.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        img.Height = 1;
                        p.AddChild(img);
                    }
                }
            }
            // The 选修 section repeats the layout above for items whose isElective is false. It uses
            // optional as the row count that decides the separators.
            if (optional > 0)
            {
                ImageBox imgbox = new ImageBox();
                imgbox.DockStype = DockStype.Top;
                imgbox.Y = 145;
                imgbox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox.Height = 1;
                panel1.AddChild(imgbox);

                Panel panel = new Panel();
                panel.Height = 140;
                panel.DockStype = DockStype.Top;
                panel.BackGroundColor = Toolkit.GetColor(0xf6f5fa);
                panel1.AddChild(panel);
                Label lblTextitemTitle = new Label();
                lblTextitemTitle.DockStype = DockStype.Full;
                lblTextitemTitle.FontSize = Configure.字体大小5;
                lblTextitemTitle.ForeColor = Configure.颜色5;
                lblTextitemTitle.TextHorizontalAlign = TextHorizontalAlign.Center;
                lblTextitemTitle.TextVerticalAlign = TextVerticalAlign.Middle;
                lblTextitemTitle.Text = "选修";
                panel.AddChild(lblTextitemTitle);

                ImageBox imgbox1 = new ImageBox();
                imgbox1.DockStype = DockStype.Top;
                imgbox1.Y = 145;
                imgbox1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox1.Height = 1;
                panel1.AddChild(imgbox1);

                int flag = 0;
                for (int i = 0; i < ret["data"][2]["myClass"].Count; i++)
                {
                    if ((bool)ret["data"][2]["myClass"][i]["isElective"])
                    {
                        continue;
                    }
                    flag++;
                    Panel p = new Panel();
                    p.Height = 145;
                    p.ScrollStyle = ScrollStyle.NoBound;
                    p.InternalOffset = new Rect(0, 2, 0, 2);
                    p.DockStype = DockStype.Top;
                    Label lblText = new Label();
                    lblText.Height = 150;
                    lblText.FontSize = Configure.字体大小3;
                    lblText.ForeColor = Configure.颜色6;
                    lblText.TextOffset = 30;
                    lblText.TextVerticalAlign = TextVerticalAlign.Middle;
                    lblText.Text = (string)ret["data"][2]["myClass"][i]["courseTitleZh"];
                    lblText.Width = 760;
                    if ((bool)ret["data"][2]["myClass"][i]["fontRed"])
                    {
                        lblText.ForeColor = Color.red;
                    }
                    p.AddChild(lblText);
                    int x = 30;
                    if ((bool)ret["data"][2]["myClass"][i]["isElective"])
                    {
                        ImageBox ib = new ImageBox();
                        ib.Image = Resource.EnterpriseEdu.提醒_必修标识;
                        ib.Width = 70;
                        ib.Height = 46;
                        ib.X = x;
                        ib.Y = 5;
                        ib.Style = ImageStyle.居中;
                        p.AddChild(ib);
                        x += 100;
                    }
                    if ((bool)ret["data"][2]["myClass"][i]["fontRed"])
                    {
                        ImageBox ib = new ImageBox();
                        ib.Image = Resource.EnterpriseEdu.提醒_超期标识;
                        ib.Width = 70;
                        ib.Height = 46;
                        ib.X = x;
                        ib.Y = 5;
                        ib.Style = ImageStyle.居中;
                        p.AddChild(ib);
                        x += 100;
                    }
                    Label labDate = new Label();
                    labDate.DockStype = DockStype.Right;
                    labDate.Text = "应完成\r\n";
                    if (ret["data"][2]["myClass"][i]["obligateGraduateOn"] != null)
                    {
                        labDate.Text += (string)ret["data"][2]["myClass"][i]["obligateGraduateOn"];
                    }
                    labDate.FontSize = Configure.字体大小2;
                    labDate.ForeColor = Configure.颜色5;
                    labDate.Height = 140;
                    labDate.Width = 250;
                    labDate.X = 800;
                    labDate.TextVerticalAlign = TextVerticalAlign.Middle;
                    lblText.TextOffset = 20;
                    p.AddChild(labDate);
                    panel1.AddChild(p);
                    if (flag < optional)
                    {
                        ImageBox img = new ImageBox();
                        img.DockStype = DockStype.Bottom;
                        img.Y = 145;
                        img.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        img.Height = 1;
                        p.AddChild(img);
                    }
                }
            }


            // A separator, a 32-high grey spacer and a second separator close panel1 after the
            // sections. The same trio closes panel2 below.
            ImageBox imgBox1 = new ImageBox();
            imgBox1.DockStype = DockStype.Top;
            imgBox1.Y = 145;
            imgBox1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imgBox1.Height = 1;
            panel1.AddChild(imgBox1);

            Panel panel3 = new Panel();
            panel3.Height = 32;
            panel3.DockStype = DockStype.Top;
            panel3.BackGroundColor = Toolkit.GetColor(0xf6f5fa);
            panel1.AddChild(panel3);

            ImageBox imgBox11 = new ImageBox();
            imgBox11.DockStype = DockStype.Top;
            imgBox11.Y = 145;
            imgBox11.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imgBox11.Height = 1;
            panel1.AddChild(imgBox11);
            // Reminder rows use word wrap and auto size, so long messages grow the row. The bottom
            // line is drawn for every message except the last (i < Count - 1). With no reminders,
            // panel2 holds only the closing trio.
            for (int i = 0; i < ret["data"][1]["remind"].Count; i++)
            {
                panel2.AddChild(BuildCommonItem((string)ret["data"][1]["remind"][i]["msg"], i < ret["data"][1]["remind"].Count - 1, true));
            }

            ImageBox imgBox12 = new ImageBox();
            imgBox12.DockStype = DockStype.Top;
            imgBox12.Y = 145;
            imgBox12.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imgBox12.Height = 1;
            panel2.AddChild(imgBox12);

            Panel panel4 = new Panel();
            panel4.Height = 32;
            panel4.DockStype = DockStype.Top;
            panel4.BackGroundColor = Toolkit.GetColor(0xf6f5fa);
            panel2.AddChild(panel4);

            ImageBox imgBox16 = new ImageBox();
            imgBox16.DockStype = DockStype.Top;
            imgBox16.Y = 145;
            imgBox16.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imgBox16.Height = 1;
            panel2.AddChild(imgBox16);


            // The bar sizes itself to the buttons BuildCenterBar adds, whose widths are derived
            // from Body.Width.
            centerBar.AutoHeight = true;
            centerBar.DockStype = DockStype.Top;

            Body.AddChild(centerBar);
            // The first label maps to panel1 and every other label to panel2, so the order of this
            // array matters.
            BuildCenterBar(new string[] { "统计", "提醒" });

            panel1.DockStype = DockStype.Top;
            panel1.AutoHeight = true;

            Body.AddChild(panel1);

            panel2.DockStype = DockStype.Top;
            panel2.AutoHeight = true;
            // Hidden at start to match the first tab, which BuildCenterBar draws in the selected
            // color.
            panel2.Visible = false;
            Body.AddChild(panel2);
        }

        /// <summary>
        /// Rebuilds the tab row with one equal-width button per label, a short vertical divider
        /// between neighbours, a base line and the movable redline. Each slot is (Body.Width - 20)
        /// / list.Length wide, using integer division. With a Body width of 1020 and two labels,
        /// each button is 500 wide and the second starts at X = 500. An empty list leaves the bar
        /// cleared and returns before any division by list.Length.
        /// </summary>
        void BuildCenterBar(string[] list)
        {
            this.centerBar.Controls.Clear();
            if (list.Length == 0)
            {
                return;
            }
            for (int i = 0; i < list.Length; i++)
            {
                Button btn = new Button();
                btn.Width = (Body.Width - 20) / list.Length;
                btn.Height = 148;
                btn.Text = list[i];
                btn.X = btn.Width * i;
                // Copy of the loop index for the click handler. A lambda closing over the for
                // variable i would see its final value, list.Length, on every click.
                var preI = i;
                // The first button starts in the selected color, matching panel1 being visible at
                // start.
                if (i == 0)
                {
                    btn.ForeColor = Configure.颜色7;
                }
                else
                {
                    btn.ForeColor = Configure.颜色6;
                }
                btn.OnClick = () =>
                {
                    // Resets the color of the leading run of IClick controls and stops at the
                    // first control that is not one. The buttons are added to centerBar ahead of
                    // the divider panels and lines.
                    foreach (Control control in this.centerBar.Controls)
                    {
                        if (control is IClick)
                        {
                            control.ForeColor = Configure.颜色6;
                        }
                        else
                        {
                            break;
                        }
                    }
                    btn.ForeColor = Configure.颜色7;
                    // Index 0 shows panel1. Any other index shows panel2, so a third label would
                    // also open panel2.
                    if (preI == 0)
                    {
                        panel1.Visible = true;
                        panel2.Visible = false;
                    }
                    else
                    {
                        panel2.Visible = true;
                        panel1.Visible = false;
                    }
                    // Moves the underline under the pressed button by copying its X.
                    redline.X = btn.X;
                };
                btn.TextHorizontalAlign = TextHorizontalAlign.Center;
                btn.TextVerticalAlign = TextVerticalAlign.Middle;
                btn.FontSize = Configure.字体大小5;
                this.centerBar.AddChild(btn);
            }
            // Starts at 1, so n labels give n - 1 dividers. Each is a 3-wide panel at a slot
            // boundary, and its top and bottom insets of 35 shorten the 1-wide line inside a
            // 148-high bar.
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox imgbox = new ImageBox();
                imgbox.Width = 1;
                imgbox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox.DockStype = DockStype.Right;
                Panel panel = new Panel();
                panel.Width = 3;
                panel.Height = 148;
                panel.X = ((Body.Width - 20) / list.Length) * i;
                panel.InternalOffset = new Rect(0, 35, 0, 35);
                panel.AddChild(imgbox);
                this.centerBar.AddChild(panel);
            }
            // Base line across the bar at Y = 150, just under the 148-high buttons. redline is
            // added after it at the same Y.
            ImageBox i1 = new ImageBox();
            i1.DockStype = DockStype.Top;
            i1.Height = 1;
            i1.Y = 150;
            i1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            this.centerBar.AddChild(i1);


            // redline is one slot wide. Only the click handler sets its X.
            redline.Width = (Body.Width - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            this.centerBar.AddChild(redline);

        }
        /// <summary>
        /// Shorthand for a fixed-height, single-line row.
        /// </summary>
        Panel BuildCommonItem(string t, bool bottomLine)
        {
            return BuildCommonItem(t, bottomLine, false);
        }
        /// <summary>
        /// Makes a 150-high row inset by 32 on both sides, holding one label and, when bottomLine
        /// is true, a 1-high line docked at the bottom. With autosize, the label wraps words, sizes
        /// itself to the text and starts at Y = 13. Otherwise it keeps a height of 150 with the
        /// text vertically centred.
        /// </summary>
        Panel BuildCommonItem(string t, bool bottomLine, bool autosize)
        {
            Panel panel = new Panel();
            panel.InternalOffset = new Rect(32, 0, 32, 0);
            panel.DockStype = DockStype.Top;
            panel.Height = 150;
            Label lblInfo = new Label();
            lblInfo.Height = 150;
            lblInfo.FontSize = Configure.字体大小3;
            lblInfo.ForeColor = Configure.颜色6;
            lblInfo.DockStype = DockStype.Top | DockStype.Horizontal;
            lblInfo.TextVerticalAlign = TextVerticalAlign.Middle;
            lblInfo.Text = t;
            if (autosize)
            {
                lblInfo.Y = 13;
                lblInfo.WordWarp = true;
            }
            lblInfo.AutoSize = autosize;
            panel.AddChild(lblInfo);
            if (bottomLine)
            {
                ImageBox imgbox = new ImageBox();
                imgbox.DockStype = DockStype.Bottom | DockStype.Horizontal;
                imgbox.Y = 145;
                imgbox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox.Height = 1;
                panel.AddChild(imgbox);
            }
            return panel;
        }
    }
}
