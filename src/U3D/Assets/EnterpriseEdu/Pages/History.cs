/*
 * Builds a scrolling page of a user's course records, split into two tabs with a tab bar on top
 * and a growing list of record cards below. The constructor builds the tab bar, turns on the
 * body's waterfall loading with Flush as its handler, and calls Flush once. Each Flush call asks
 * API.appMyLessonRc for records, passing the number of cards already shown as the starting point
 * and whether the first tab is selected, then appends one card per returned lesson. A tab click
 * clears the list and sets Sort before calling Flush, so loading starts again from zero for the
 * new tab. Sort, the list's child count and the red underline are the state the methods share.
 */
using System;
using UnityEngine;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using LitJson;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class History : Two
    {
        /// <summary>
        /// Holds the tab buttons first, then the divider panels, then the two underline images;
        /// Flush relies on the buttons coming first.
        /// </summary>
        Panel centerBar = new Panel();
        /// <summary>
        /// Underline that marks the selected tab; BuildCenterBar sizes it and Flush moves it.
        /// </summary>
        ImageBox redline = new ImageBox();
        /// <summary>
        /// Record cards are appended here, and its child count is the paging offset sent to the
        /// API.
        /// </summary>
        FlowLayoutPanel contentContainer = new FlowLayoutPanel();
        /// <summary>
        /// Index of the selected tab. 0 is the first tab, which makes Flush send true to the API.
        /// </summary>
        private int Sort;

        public History()
            : base("成长历程")
        {
            // BuildCenterBar and Flush depend on this order: the tab bar must exist, with its
            // buttons and underline sized, before the first Flush colors them and reads
            // Controls[Sort].
            SetTitleLeftButtonBack();

            contentContainer.DockStype = DockStype.Fill;
            contentContainer.AutoHeight = true;
            centerBar.DockStype = DockStype.Fill;
            centerBar.AutoHeight = true;

            BuildCenterBar(new string[] { "必修课", "选修课" });
            // The tab bar is added to Body before the list container.
            Body.AddChild(centerBar);
            Body.AddChild(contentContainer);

            Body.EnableWaterfall = true;
            // With waterfall enabled, this handler loads the next page on top of what is already
            // shown, because Flush uses the current card count as its offset.
            Body.onWaterdown = Flush;
            Flush();
        }

        /// <summary>
        /// Lays the tabs out evenly across Body.Width minus 20, using integer division. For
        /// example, with a width of 1080 and two labels, each button is 530 wide, and the second
        /// starts at X=530. Existing controls are cleared first. An empty list returns early, which
        /// leaves no buttons and no underline.
        /// </summary>
        void BuildCenterBar(string[] list)
        {
            centerBar.Controls.Clear();
            if (list.Length == 0)
                return;
            for (int i = 0; i < list.Length; i++)
            {
                Button btn = new Button();
                btn.Width = (Body.Width - 20) / list.Length;
                btn.Height = 148;
                btn.Text = list[i];
                btn.X = btn.Width * i;
                // A for loop's variable is shared across iterations, so each handler needs its own
                // copy. Capturing i directly would make every tab set Sort to list.Length.
                int j = i;
                btn.OnClick = () =>
                      {
                          // Clearing before Flush resets the paging offset to 0 and drops the
                          // cards from the other tab.
                          contentContainer.Controls.Clear();
                          Sort = j;
                          Flush();
                      };
                btn.TextHorizontalAlign = TextHorizontalAlign.Center;
                btn.TextVerticalAlign = TextVerticalAlign.Middle;
                btn.FontSize = Configure.字体大小5;
                btn.ForeColor = Configure.颜色5;
                centerBar.AddChild(btn);
            }

            // Starts at 1, so n tabs get n-1 dividers, each at the left edge of tab i. Two tabs
            // give one divider at (Body.Width-20)/2.
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox imgbox = new ImageBox();
                imgbox.Width = 1;
                imgbox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                imgbox.DockStype = Framework.DockStype.Top;

                Panel panel = new Panel();
                panel.Width = 3;
                panel.Height = 148;
                panel.X = (Body.Width - 20) / list.Length * i;
                panel.InternalOffset = new Rect(0, 35, 0, 35);
                panel.AddChild(imgbox);

                centerBar.AddChild(panel);
            }

            // Both lines sit at Y=150, just under the 148-high buttons. The red underline is added
            // last, after the grey full-width line.
            ImageBox topLine = new ImageBox();
            topLine.DockStype = DockStype.Fill;
            topLine.Height = 1;
            topLine.Y = 150;
            topLine.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            centerBar.AddChild(topLine);

            // One tab wide, so Flush can place it at Width*Sort.
            redline.Width = (Body.Width - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            centerBar.AddChild(redline);
        }

        /// <summary>
        /// First resets every tab button to the unselected color, then highlights the tab at Sort
        /// and moves the underline under it. It then fetches the next page for that tab and appends
        /// a card for each lesson. Missing fields become an empty string, "0" or -1, and the score
        /// gets a "分" suffix.
        /// </summary>
        void Flush()
        {
            // The loop stops at the first control that is not clickable. Because the buttons were
            // added before the dividers and lines, only the buttons are recolored.
            foreach (var item in centerBar.Controls)
            {
                if (item is Framework.Controls.IClick)
                    item.ForeColor = Configure.颜色6;
                else
                    break;
            }
            // The guard covers an empty tab bar. Otherwise index Sort reaches the Sort-th button,
            // since the buttons occupy the first slots.
            if (centerBar.Controls.Count > 0)
                centerBar.Controls[Sort].ForeColor = Configure.颜色7;
            // For example, with a 530-wide underline and Sort=1, it moves to X=530.
            redline.X = redline.Width * Sort;

            // The first argument is how many cards are already shown, which is 0 after a tab
            // click. The second is true only for the first tab.
            JsonData data = API.appMyLessonRc(contentContainer.Controls.Count, Sort == 0);
            contentContainer.InternalOffset = new Rect(0, 32, 0, 32);
            contentContainer.GridSize = 0;

            // Captured before any cards are added, so numbering continues across pages. With 10
            // cards shown and 5 new lessons, the indices are 10 to 14, shown as "11" to "15".
            int currCount = contentContainer.Controls.Count;

            // An empty page shows one message when the list is also empty and another when earlier
            // pages exist. The loop below then adds nothing.
            if (data["data"]["lesson"].Count == 0)
            {
                if (contentContainer.Controls.Count == 0)
                    GDI.Info("没有成长历程数据!");
                else
                    GDI.Info("没有新的成长历程数据!");


            }

            for (int i = 0; i < data["data"]["lesson"].Count; i++)
            {
                // A null praisePoint becomes -1 before it is passed on to
                // CourseDetails.BuildHalfScore. The other values are formatted as text here, so
                // BuildItem only places strings.
                contentContainer.AddChild(BuildItem((bool)data["data"]["lesson"][i]["isElective"],//是否选修课
                    data["data"]["lesson"][i]["obligateGraduateOn"] == null ? string.Empty : (string)data["data"]["lesson"][i]["obligateGraduateOn"],//应完成日期
                    (string)data["data"]["lesson"][i]["courseTitleZh"],//课程名称
                    data["data"]["lesson"][i]["activatedOn"] == null ? string.Empty : (string)data["data"]["lesson"][i]["activatedOn"],//开始日期
                    data["data"]["lesson"][i]["exitOn"] == null ? string.Empty : (string)data["data"]["lesson"][i]["exitOn"],//结束日期
                    data["data"]["lesson"][i]["certificate"] == null ? string.Empty : (string)data["data"]["lesson"][i]["certificate"],//证书号
                    data["data"]["lesson"][i]["examCount"] == null ? "0" : data["data"]["lesson"][i]["examCount"].ToString(),//考试次数
                    data["data"]["lesson"][i]["passExamEarnScore"] == null ? string.Empty : data["data"]["lesson"][i]["passExamEarnScore"].ToString() + "分",//分数
                    data["data"]["lesson"][i]["lessonStatusTitleZh"] == null ? string.Empty : data["data"]["lesson"][i]["lessonStatusTitleZh"].ToString(),//状态
                    data["data"]["lesson"][i]["studyHourTotal"] == null ? "0" : data["data"]["lesson"][i]["studyHourTotal"].ToString(),//学时
                    data["data"]["lesson"][i]["praisePoint"] == null ? -1 : float.Parse(data["data"]["lesson"][i]["praisePoint"].ToString()),//学分
                    currCount + i));
            }

        }
        /// <summary>
        /// Builds one record card from fixed pixel positions. From top to bottom it has a header
        /// with the course name and a numbered badge, a row with an icon, the due date and a star
        /// rating, start and end tags, an optional certificate row, four stat columns, and a shaded
        /// footer. With no certificate number, the lower rows move up and the card becomes 80
        /// shorter.
        /// </summary>
        Control BuildItem(bool must, string 应完成日期, string courseName, string activatedOn, string graduatedOn, string 证书号, string 考试次数, string 分数, string 状态, string 学时, float praisePoint, int index)
        {
            Panel panel = new Panel();
            Panel topLine = new Panel();
            topLine.Height = 1;
            topLine.DockStype = DockStype.Fill;
            topLine.BackGroundColor = Configure.颜色8;
            topLine.Y = 0;
            topLine.X = 0;
            panel.AddChild(topLine);

            // Left margin applied to most of the card's content. The full-width lines and footer
            // sit at X=0.
            int xOffset = 32;

            Label courseNameLablel = new Label();
            courseNameLablel.X = 0 + xOffset;
            courseNameLablel.Y = 15;
            courseNameLablel.Height = 140;
            courseNameLablel.Width = 860;
            courseNameLablel.Text = courseName;
            courseNameLablel.FontSize = Configure.字体大小5;
            courseNameLablel.ForeColor = Configure.颜色6;
            courseNameLablel.TextHorizontalAlign = TextHorizontalAlign.Left;
            courseNameLablel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(courseNameLablel);

            Button indexButton = new Button();
            // The same image is used for both the normal and active states, so the badge looks the
            // same when pressed.
            indexButton.active = indexButton.normal = Resource.EnterpriseEdu.修课历史_编号背景;
            indexButton.Height = 140;
            indexButton.Width = 140;
            indexButton.X = 860 + xOffset;
            indexButton.Y = 15;
            indexButton.FontSize = Configure.字体大小6;
            indexButton.ForeColor = Assets.Other.Toolkit.GetColor(13196837);
            indexButton.Style = ImageStyle.居中;
            // Two-digit number from the 0-based index: 0 shows as "01", 9 as "10", and 100 as
            // "101".
            indexButton.Text = string.Format("{0:D2}", index + 1);
            panel.AddChild(indexButton);

            Panel TopLine = new Panel();
            TopLine.Height = 1;
            TopLine.Width = 1000;
            TopLine.BackGroundColor = Configure.颜色8;
            TopLine.Y = 0 + 160 + 5;
            TopLine.X = 0 + xOffset;
            panel.AddChild(TopLine);

            ImageBox leftImageBox = new ImageBox();
            leftImageBox.Width = 120;
            leftImageBox.Height = 120;
            leftImageBox.Style = ImageStyle.居中;
            // The first argument takes the lesson's isElective value. True picks the first icon
            // and false the second.
            if (must)
                leftImageBox.Image = Resource.EnterpriseEdu.修课历史_必修课图标;
            else
                leftImageBox.Image = Resource.EnterpriseEdu.修课历史_选修课图标;
            leftImageBox.Y = 0 + 160 + 40;
            leftImageBox.X = 0 + xOffset;
            panel.AddChild(leftImageBox);

            Label beginDate = new Label();
            beginDate.X = 150 + xOffset;
            beginDate.Y = 0 + 160 + 60;
            beginDate.Height = 75;
            beginDate.Width = 460;
            beginDate.Text = "应完成日期：";
            // Without a date, only the prefix text is shown.
            if (!string.IsNullOrEmpty(应完成日期))
                beginDate.Text = "应完成日期：" + 应完成日期;
            beginDate.FontSize = Configure.字体大小2;
            beginDate.ForeColor = Configure.颜色3;
            beginDate.TextHorizontalAlign = TextHorizontalAlign.Left;
            beginDate.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(beginDate);

            // praisePoint may be -1 when the lesson had no value.
            Container starContainer = CourseDetails.BuildHalfScore(praisePoint, true);
            starContainer.Y = 0 + 160 + 70;
            starContainer.X = 0 + 700;
            panel.AddChild(starContainer);

            Label selectInfo = new Label();
            selectInfo.X = 0 + xOffset;
            selectInfo.Y = 0 + 160 + 200;
            selectInfo.Height = 75;
            selectInfo.Width = 400;
            selectInfo.Text = "选课：" + activatedOn;
            selectInfo.FontSize = Configure.字体大小2;
            selectInfo.TextOffset = 10;
            selectInfo.ForeColor = Assets.Other.Toolkit.GetColor(13196837);
            selectInfo.BackColor = Assets.Other.Toolkit.GetColor(16773866);
            selectInfo.TextHorizontalAlign = TextHorizontalAlign.Left;
            selectInfo.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(selectInfo);

            Label completeInfo = new Label();
            completeInfo.X = 420 + xOffset;
            completeInfo.Y = 0 + 160 + 200;
            completeInfo.Height = 75;
            completeInfo.Width = 400;
            completeInfo.Text = "结束：" + graduatedOn;
            completeInfo.FontSize = Configure.字体大小2;
            completeInfo.TextOffset = 10;
            completeInfo.ForeColor = Assets.Other.Toolkit.GetColor(1420482);
            completeInfo.BackColor = Assets.Other.Toolkit.GetColor(15006204);
            completeInfo.TextHorizontalAlign = TextHorizontalAlign.Left;
            completeInfo.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(completeInfo);


            // Created only when a certificate number exists. Its click only shows a message box.
            Button replayButton = null;

            if (!string.IsNullOrEmpty(证书号))
            {
                replayButton = new Button();
                replayButton.X = 840 + xOffset;
                replayButton.Y = 0 + 160 + 195;
                replayButton.Height = 85;
                replayButton.Width = 160;
                replayButton.Text = "重播";
                replayButton.OnClick = delegate
                {
                    MessageBox.Show("敬请期待!");
                };
                replayButton.FontSize = Configure.字体大小2;
                replayButton.TextOffset = 10;
                replayButton.BackColor = Assets.Other.Toolkit.GetColor(1420482);
                replayButton.ForeColor = Color.white;
                replayButton.TextHorizontalAlign = TextHorizontalAlign.Center;
                replayButton.TextVerticalAlign = TextVerticalAlign.Middle;
                panel.AddChild(replayButton);
            }

            // These offsets pull the lower part of the card upward when there is no certificate
            // row. With a certificate, the stat values sit at Y=580 and their captions at 640.
            // Without one, they sit at 500 and 560, and the separators, bottom line and footer
            // each move up 80.
            int centerContainerOffsetY = 20;
            int bottomOffsetY = 0;
            if (!string.IsNullOrEmpty(证书号))
            {
                Label certificateLabel = new Label();
                certificateLabel.X = 0 + xOffset;
                // Y=480 falls between the start/end tags (360 to 435) and the stat values at 580.
                certificateLabel.Y = 480;
                certificateLabel.Height = 75;
                certificateLabel.Width = 330;
                certificateLabel.Text = "证书号：";
                certificateLabel.FontSize = Configure.字体大小4;
                certificateLabel.ForeColor = Configure.颜色6;
                certificateLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
                certificateLabel.TextVerticalAlign = TextVerticalAlign.Middle;
                panel.AddChild(certificateLabel);

                Label certificateValueLabel = new Label();
                certificateValueLabel.X = 190 + xOffset;
                certificateValueLabel.Y = 480;
                certificateValueLabel.Height = 75;
                certificateValueLabel.Width = 810;
                certificateValueLabel.Text = " " + 证书号;
                certificateValueLabel.FontSize = Configure.字体大小4;
                certificateValueLabel.ForeColor = Configure.颜色6;
                certificateValueLabel.BackColor = Assets.Other.Toolkit.GetColor(16578521);
                certificateValueLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
                certificateValueLabel.TextVerticalAlign = TextVerticalAlign.Middle;
                panel.AddChild(certificateValueLabel);
            }
            else
            {
                centerContainerOffsetY = 100;
                bottomOffsetY = 80;
            }

            // Each of the four columns below is 240 wide, starting at 0, 250, 500 and 750 plus the
            // margin. Each column has a large value label over a smaller caption at the same X.
            Label testCountLabel = new Label();
            testCountLabel.X = 0 + xOffset;
            testCountLabel.Y = 600 - centerContainerOffsetY;
            testCountLabel.Height = 75;
            testCountLabel.Width = 240;
            testCountLabel.Text = 考试次数 + "次";
            testCountLabel.FontSize = Configure.字体大小4;
            testCountLabel.ForeColor = Configure.颜色6;
            testCountLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            testCountLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(testCountLabel);

            Label testCountDesLabel = new Label();
            testCountDesLabel.X = 0 + xOffset;
            testCountDesLabel.Y = 660 - centerContainerOffsetY;
            testCountDesLabel.Height = 75;
            testCountDesLabel.Width = 240;
            testCountDesLabel.Text = "考试次数";
            testCountDesLabel.FontSize = Configure.字体大小2;
            testCountDesLabel.ForeColor = Configure.颜色5;
            testCountDesLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            testCountDesLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(testCountDesLabel);

            // The separators sit at X 250, 500 and 750 plus the margin, at the left edge of
            // columns two to four. They are 180 high, starting at 560 (or 480 without a
            // certificate).
            ImageBox seperatorLine = new ImageBox();
            seperatorLine.Width = 10;
            seperatorLine.Height = 180;
            seperatorLine.Style = ImageStyle.居中;
            seperatorLine.Image = Resource.EnterpriseEdu.修课历史_每个块中下部的分割线;
            seperatorLine.X = 250 + xOffset;
            seperatorLine.Y = 560 - bottomOffsetY;
            panel.AddChild(seperatorLine);

            Label scroeLabel = new Label();
            scroeLabel.X = 250 + xOffset;
            scroeLabel.Y = 600 - centerContainerOffsetY;
            scroeLabel.Height = 75;
            scroeLabel.Width = 240;
            // Already has its "分" suffix from Flush, or is empty when there was no score.
            scroeLabel.Text = 分数;
            scroeLabel.FontSize = Configure.字体大小4;
            scroeLabel.ForeColor = Configure.颜色6;
            scroeLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            scroeLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(scroeLabel);

            Label scroeDesLabel = new Label();
            scroeDesLabel.X = 250 + xOffset;
            scroeDesLabel.Y = 660 - centerContainerOffsetY;
            scroeDesLabel.Height = 75;
            scroeDesLabel.Width = 240;
            scroeDesLabel.Text = "分数";
            scroeDesLabel.FontSize = Configure.字体大小2;
            scroeDesLabel.ForeColor = Configure.颜色5;
            scroeDesLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            scroeDesLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(scroeDesLabel);

            ImageBox seperatorLine1 = new ImageBox();
            seperatorLine1.Width = 10;
            seperatorLine1.Height = 180;
            seperatorLine1.Style = ImageStyle.居中;
            seperatorLine1.Image = Resource.EnterpriseEdu.修课历史_每个块中下部的分割线;
            seperatorLine1.X = 500 + xOffset;
            seperatorLine1.Y = 560 - bottomOffsetY;
            panel.AddChild(seperatorLine1);

            Label StatusLabel = new Label();
            StatusLabel.X = 500 + xOffset;
            StatusLabel.Y = 600 - centerContainerOffsetY;
            StatusLabel.Height = 75;
            StatusLabel.Width = 240;
            // Empty when the lesson had no status title.
            StatusLabel.Text = 状态;
            StatusLabel.FontSize = Configure.字体大小4;
            StatusLabel.ForeColor = Configure.颜色6;
            StatusLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            StatusLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(StatusLabel);

            Label StatusDesLabel = new Label();
            StatusDesLabel.X = 500 + xOffset;
            StatusDesLabel.Y = 660 - centerContainerOffsetY;
            StatusDesLabel.Height = 75;
            StatusDesLabel.Width = 240;
            StatusDesLabel.Text = "状态";
            StatusDesLabel.FontSize = Configure.字体大小2;
            StatusDesLabel.ForeColor = Configure.颜色5;
            StatusDesLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            StatusDesLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(StatusDesLabel);

            ImageBox seperatorLine2 = new ImageBox();
            seperatorLine2.Width = 10;
            seperatorLine2.Height = 180;
            seperatorLine2.Style = ImageStyle.居中;
            seperatorLine2.Image = Resource.EnterpriseEdu.修课历史_每个块中下部的分割线;
            seperatorLine2.X = 750 + xOffset;
            seperatorLine2.Y = 560 - bottomOffsetY;
            panel.AddChild(seperatorLine2);

            Label studyHourLabel = new Label();
            studyHourLabel.X = 750 + xOffset;
            studyHourLabel.Y = 600 - centerContainerOffsetY;
            studyHourLabel.Height = 75;
            studyHourLabel.Width = 240;
            // Flush substitutes "0" for a missing value, so this reads "0学时" rather than a bare
            // suffix.
            studyHourLabel.Text = 学时 + "学时";
            studyHourLabel.FontSize = Configure.字体大小4;
            studyHourLabel.ForeColor = Configure.颜色6;
            studyHourLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            studyHourLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(studyHourLabel);

            Label studyHourDesLabel = new Label();
            studyHourDesLabel.X = 750 + xOffset;
            studyHourDesLabel.Y = 660 - centerContainerOffsetY;
            studyHourDesLabel.Height = 75;
            studyHourDesLabel.Width = 240;
            studyHourDesLabel.Text = "学时";
            studyHourDesLabel.FontSize = Configure.字体大小2;
            studyHourDesLabel.ForeColor = Configure.颜色5;
            studyHourDesLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            studyHourDesLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            panel.AddChild(studyHourDesLabel);


            Panel seperatorLine3 = new Panel();
            seperatorLine3.Height = 1;
            seperatorLine3.DockStype = DockStype.Fill;
            seperatorLine3.BackGroundColor = Configure.颜色8;
            // Line at 760 and footer at 762, 60 high, so the card ends at 822. The card is set to
            // 824 high (744 without a certificate).
            seperatorLine3.Y = 760 - bottomOffsetY;
            seperatorLine3.X = 0;
            panel.AddChild(seperatorLine3);

            Panel bottomPanel = new Panel();
            bottomPanel.Height = 60;
            bottomPanel.DockStype = DockStype.Fill;
            bottomPanel.BackGroundColor = Assets.Other.Toolkit.GetColor(16184826);
            bottomPanel.Y = 762 - bottomOffsetY;
            bottomPanel.X = 0;
            panel.AddChild(bottomPanel);

            // The height must match the shifted footer, because the list stacks cards by their
            // height.
            panel.Height = 824 - bottomOffsetY;
            panel.DockStype = DockStype.Fill;

            return panel;
        }


    }
}
