/*
 * Shows a searchable, paged list of questions split across three tabs, and builds the card used
 * for each question. The constructor lays out a search row, a tab bar and a list container, then
 * loads the first page. Flush is the single loading path: it picks an API call from Sort, clears
 * the list when PageStart is 0, appends one card and one spacer per returned question, and
 * advances PageStart. The same Flush also runs when the list is scrolled to the bottom, so
 * scrolling appends further pages. Notize counts under the "knowledgeCount" key drive the badge on
 * the last tab and are kept in step as unread cards are opened.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using LitJson;
using System;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// Page shown under the title passed to the base constructor; it owns the tab bar, the red
    /// underline and the list, all of which Flush reads and rewrites.
    /// </summary>
    class Knowledge : Two
    {
        /// <summary>
        /// Index of the selected tab (0, 1 or 2): Flush uses it to pick the API call, to choose
        /// which tab button to highlight and to place the underline.
        /// </summary>
        public int Sort;

        /// <summary>
        /// Offset of the next page to request; 0 means start a fresh query and clear the list, and
        /// Flush adds the number of questions each call returns.
        /// </summary>
        public int PageStart;

        /// <summary>
        /// Its text is sent as the filter on every fetch, so changing it only takes effect on the
        /// next Flush.
        /// </summary>
        private TextBox keyword = new TextBox();

        /// <summary>
        /// Set after the ask dialog opens so that the list reloads from the start the next time the
        /// page becomes active, rather than at once.
        /// </summary>
        bool flush = false;

        /// <summary>
        /// Last tab button, assigned in BuildCenterBar; OnActive reads it, so BuildCenterBar must
        /// have run first.
        /// </summary>
        Button my;

        public Knowledge()
            : base("知道")
        {
            SetTitleLeftButtonBack();
            Button ask = new Button();
            ask.Text = "我要提问";
            ask.ForeColor = Configure.颜色6;
            // The reload is deferred through the flag because the new question exists only after
            // the opened dialog is used.
            ask.OnClick = () => { new AskQuestion(); flush = true; };
            ask.FontSize = Configure.字体大小4;
            ask.Width = 250;
            SetTitleRightButton(ask);
            FlowLayoutPanel header = new FlowLayoutPanel();
            header.AutoHeight = true;
            header.InternalOffset = new Rect(32, 32, 32, 10);
            header.GridSize = 32;
            header.DockStype = DockStype.Left | DockStype.Right;
            Body.AddChild(header);
            Panel input = new Panel();
            input.BorderColor = Configure.颜色8;
            input.BorderSize = 1;
            input.Height = 120;
            input.Width = 850;
            input.InternalOffset = new Rect(20, 0, 0, 0);
            header.AddChild(input);
            keyword.EmptyText = "在此输入搜索关键字...";
            keyword.FontSize = Configure.字体大小3;
            keyword.ForeColor = Configure.颜色6;
            keyword.DockStype = DockStype.Full;
            keyword.BackColor = Color.white;
            input.AddChild(keyword);
            Button search = new Button();
            search.Width = 120;
            search.Height = 120;
            // Resetting the offset makes Flush clear the list and request the first page for the
            // current keyword.
            search.OnClick = () => { PageStart = 0; Flush(); };
            search.DockStype = DockStype.Right;
            search.normal = search.active = U3D.Assets.Resource.EnterpriseEdu.知道_搜索icon;
            search.Style = ImageStyle.居中;
            header.AddChild(search);
            ImageBox line = new ImageBox();
            line.DockStype = DockStype.Left | DockStype.Right;
            line.Height = 1;
            line.Y = 150;
            line.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            Body.AddChild(line);
            centerBar.AutoHeight = true;
            centerBar.DockStype = DockStype.Left | DockStype.Right;
            Body.AddChild(centerBar);
            // Must run before OnActive, since it assigns my, and before listContainer is added so
            // the tabs sit above the list.
            BuildCenterBar(new string[] { "已解决", "待解决", "我的" });
            Body.AddChild(listContainer);
            // The list fills the body minus the space taken by the search row and the tab bar.
            listContainer.Height = Body.Height - 360;
            listContainer.DockStype = DockStype.Left | DockStype.Right;
            listContainer.EnableWaterfall = true;
            // At the bottom of the scroll, Flush runs with PageStart unchanged, so the next page
            // is appended rather than replacing the list.
            listContainer.onWaterdown = Flush;
            // Starts on the middle tab, so the first load calls getQuestionList with false.
            Sort = 1;
            PageStart = 0;
            Flush();
        }

        public override void OnActive()
        {
            base.OnActive();
            // Reload only once per question asked; clearing the flag first stops later activations
            // from reloading again.
            if (flush)
            {
                flush = false;
                PageStart = 0;
                Flush();
            }
            // Rebuilds the badge tag on the last tab each time the page becomes active, so it
            // shows the current "knowledgeCount" value.
            my.Tag = Notize.BuidTag("knowledgeCount");
        }

        void Flush()
        {
            // Each tab has the same width, so the underline's X is width times index; with a body
            // width of 1080 each tab is (1080 - 20) / 3 = 353, and Sort 2 gives X = 706.
            redline.X = redline.Width * Sort;
            // Buttons are added to the tab bar before the separators and lines, so stopping at the
            // first control that is not IClick resets the colour of the buttons only.
            foreach (var item in centerBar.Controls)
            {
                if (item is IClick)
                {
                    item.ForeColor = Configure.颜色6;
                }
                else { break; }
            }
            // Controls[Sort] is the Sort-th button for the same reason: the buttons come first in
            // the tab bar.
            if (centerBar.Controls.Count > Sort)
            {
                centerBar.Controls[Sort].ForeColor = Configure.颜色7;
            }
            JsonData json = null;
            switch (Sort)
            {
                case 0:
                    json = API.getQuestionList(true, keyword.Text, PageStart);
                    break;
                case 1:
                    json = API.getQuestionList(false, keyword.Text, PageStart);
                    break;
                case 2:
                    json = API.getMyQuestionList(2, keyword.Text, PageStart);
                    break;

            }
            // A fresh query replaces the list and scrolls back to the top; any other offset
            // appends below the existing cards.
            if (PageStart == 0)
            {
                listContainer.Controls.Clear();
                listContainer.ScrollPosition.y = 0;
            }
            // This also fires on a scroll load past the last record, because that call returns an
            // empty page.
            if (json["data"]["questions"].Count == 0)
            {
                GDI.Info("没有符合条件的记录");
            }
            // Advanced before the loop by the page size; for example, 10 questions returned from
            // offset 0 make the next request start at 10.
            PageStart += json["data"]["questions"].Count;
            for (int i = 0; i < json["data"]["questions"].Count; i++)
            {
                var createdByThumbFile = (string)json["data"]["questions"][i]["thumbFile"];
                var createdByFullname = (string)json["data"]["questions"][i]["createdByFullname"];
                var createdAt = (string)json["data"]["questions"][i]["createdAt"];
                string kindTitle = string.Empty;
                // kindTitle may be absent, in which case the empty string is shown.
                if (json["data"]["questions"][i]["kindTitle"] != null)
                {
                    kindTitle = (string)json["data"]["questions"][i]["kindTitle"];
                }
                var question = (string)json["data"]["questions"][i]["question"];
                var answerCount = (int)json["data"]["questions"][i]["answerCount"];
                var viewCount = (int)json["data"]["questions"][i]["viewCount"];
                var sysId = (int)json["data"]["questions"][i]["sysId"];
                // A non-empty value is passed on as reportid, which makes the card's report button
                // start out disabled.
                var informByECode = string.Empty;//被举报
                if (json["data"]["questions"][i]["informByECode"] != null)
                {
                    informByECode = (string)json["data"]["questions"][i]["informByECode"];
                }
                bool updateCount = false;
                // Only the last tab marks unread answers: a false isViewAnwser becomes true here
                // and puts a badge on the card's answer count.
                if (Sort == 2 && json["data"]["questions"][i]["isViewAnwser"] != null)
                {
                    updateCount = !(bool)json["data"]["questions"][i]["isViewAnwser"];
                }
                listContainer.AddChild(BuildItem(false,
                    createdByThumbFile,
                    createdByFullname,
                    createdAt,
                    kindTitle,
                    question,
                    answerCount,
                    viewCount,
                    sysId, null, informByECode, Sort == 2 && updateCount
                    ));
                listContainer.AddChild(BuildSpBar());
            }
            if (Sort == 2)
            {
                // On the last tab the server's notViewCount replaces the badge total, which the
                // card clicks then decrement locally.
                Notize.SetCount("knowledgeCount", (int)json["data"]["notViewCount"]);
            }
        }

        /// <summary>
        /// Builds one question card: a header with avatar, name, date and kind, the question text,
        /// a spacer, and a footer with answer count, view count, report and reply. When large is
        /// true, the header is taller, the avatar is 80 wider and taller, and the header labels
        /// shift right by 80. Only cards that are not large open the details page on click.
        /// </summary>
        public static Container BuildItem(bool large, string thumbFile, string createdByFullname, string createdAt, string kindTitle, string question, int answerCount, int viewCount, int sysId, Action onAnswer, string reportid, bool updateCount)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.DockStype = DockStype.Left | DockStype.Right;
            panel.AutoHeight = true;
            panel.InternalOffset = new Rect(40, 30, 40, 20);
            Panel headers = new Panel();
            headers.DockStype = DockStype.Left | DockStype.Right;
            headers.ScrollStyle = ScrollStyle.Bound;
            headers.Height = 160;
            if (large)
            {
                headers.Height += 80;
            }
            Panel footers = new Panel();
            footers.Height = 100;
            footers.DockStype = DockStype.Left | DockStype.Right;

            ImageBox header = new ImageBox();
            header.Image = Toolkit.GetTextureFromUrl(thumbFile);
            header.Width = 140;
            header.Height = 140;
            if (large)
            {
                header.Width += 80;
                header.Height += 80;
            }
            headers.AddChild(header);

            // A 140-sized round texture with a white colour and a clear colour, placed at the same
            // position as the avatar and added after it.
            ImageBox header_frame = new ImageBox();
            header_frame.Image = Toolkit.GetRound(140, 0, Color.white, Color.clear);
            header_frame.Width = 140;
            header_frame.Height = 140;
            if (large)
            {
                header_frame.Width += 80;
                header_frame.Height += 80;
            }
            headers.AddChild(header_frame);

            Label name = new Label();
            name.Text = createdByFullname;
            name.Y = 10;
            name.Width = 700;
            name.X = 190;
            if (large)
            {
                name.X += 80;
            }
            name.FontSize = Configure.字体大小6;
            name.ForeColor = Configure.颜色6;
            headers.AddChild(name);

            Label datetime = new Label();
            datetime.Text = createdAt;
            datetime.Y = 92;
            datetime.Width = 400;
            datetime.X = 190;
            if (large)
            {
                datetime.X += 80;
            }
            datetime.FontSize = Configure.字体大小2;
            datetime.ForeColor = Configure.颜色6;
            headers.AddChild(datetime);

            Label type = new Label();
            type.Text = kindTitle;
            type.Y = 92;
            type.Width = 200;
            type.X = 620;
            if (large)
            {
                type.X += 80;
            }
            type.FontSize = Configure.字体大小2;
            type.ForeColor = Configure.颜色6;
            headers.AddChild(type);

            // Added to the flow panel directly, not to headers, so the question text sits between
            // the header and the footer.
            Label title = new Label();
            title.Text = question;
            title.Y = 92;
            title.Width = 1000;
            title.X = 440;
            title.WordWarp = true;
            title.FontSize = Configure.字体大小3;
            title.ForeColor = Configure.颜色6;
            title.AutoSize = true;
            Label answerd = new Label();
            answerd.Text = "回答(" + answerCount + ")";
            answerd.Width = 220;
            answerd.X = 0;
            answerd.Height = footers.Height;
            answerd.FontSize = Configure.字体大小3;
            answerd.ForeColor = Configure.颜色6;
            answerd.TextHorizontalAlign = TextHorizontalAlign.Center;
            answerd.TextVerticalAlign = TextVerticalAlign.Middle;
            // The tag marks the card as unread; the click handler below tests it and clears it.
            if (updateCount)
            {
                answerd.Tag = Notize.BuidTag(1);
            }
            footers.AddChild(answerd);

            // Each divider is a 1-pixel line inside a 3-wide panel whose top and bottom insets of
            // 20 keep it shorter than the footer; the dividers sit at X 225, 455 and 645, between
            // the footer items.
            ImageBox line = new ImageBox();
            line.Width = 1;
            line.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            line.DockStype = DockStype.Top | DockStype.Bottom;
            Panel line2 = new Panel();
            line2.Width = 3;
            line2.Height = 100;
            line2.X = 225;
            line2.InternalOffset = new Rect(0, 20, 0, 20);
            line2.AddChild(line);
            footers.AddChild(line2);


            Label view = new Label();
            view.Text = "查看(" + viewCount + ")";
            view.Width = 220;
            view.X = 230;
            view.Height = footers.Height;
            view.FontSize = Configure.字体大小3;
            view.ForeColor = Configure.颜色6;
            view.TextHorizontalAlign = TextHorizontalAlign.Center;
            view.TextVerticalAlign = TextVerticalAlign.Middle;

            footers.AddChild(view);

            ImageBox line1 = new ImageBox();
            line1.Width = 1;
            line1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            line1.DockStype = DockStype.Top | DockStype.Bottom;
            Panel line3 = new Panel();
            line3.Width = 3;
            line3.Height = 100;
            line3.X = 455;
            line3.InternalOffset = new Rect(0, 20, 0, 20);
            line3.AddChild(line1);
            footers.AddChild(line3);

            Button report = new Button();
            report.Text = "举报";
            report.Width = 200;
            report.X = 450;
            // Asks for confirmation first, then reports the question by sysId; the button switches
            // to the reported state only if the result has a "success" field, and that value is
            // shown to the user.
            report.OnClick = () =>
                {
                    MessageBox.Show("是否确定要举报？", true).SetDone(() =>
                        {
                            var result = API.informQuestion(sysId);
                            if (result["success"] != null)
                            {
                                MessageBox.Show(result["success"].ToString());
                                report.Text = "已举报";
                                report.ForeColor = Configure.颜色7;
                                report.Enabled = false;
                            }
                        });
                };
            report.Height = footers.Height;
            report.FontSize = Configure.字体大小3;
            report.ForeColor = Configure.颜色5;
            report.TextHorizontalAlign = TextHorizontalAlign.Center;
            report.TextVerticalAlign = TextVerticalAlign.Middle;
            // Questions the server already lists as reported start with the button disabled, so
            // they cannot be reported twice.
            if (!string.IsNullOrEmpty(reportid))
            {
                report.Text = "已举报";
                report.ForeColor = Configure.颜色7;
                report.Enabled = false;
            }
            footers.AddChild(report);

            ImageBox line5 = new ImageBox();
            line5.Width = 1;
            line5.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            line5.DockStype = DockStype.Top | DockStype.Bottom;
            Panel line4 = new Panel();
            line4.Width = 3;
            line4.Height = 100;
            line4.X = 645;
            line4.InternalOffset = new Rect(0, 20, 0, 20);
            line4.AddChild(line5);
            footers.AddChild(line4);

            // Large cards use a different answer image from small ones.
            ImageBox img = new ImageBox();
            if (large)
            {
                img.Image = U3D.Assets.Resource.EnterpriseEdu.知道_回答icon;
            }
            else
            {
                img.Image = U3D.Assets.Resource.EnterpriseEdu.知道_回答;
            }
            img.Height = footers.Height - 10;
            img.Width = 50;
            img.Style = ImageStyle.居中;
            img.X = 700;
            footers.AddChild(img);

            Button reply = new Button();
            reply.Text = "开始回答";
            reply.Width = 300;
            reply.X = 760;
            reply.ForeColor = Configure.颜色7;
            reply.Height = footers.Height;
            reply.FontSize = Configure.字体大小3;
            reply.ForeColor = Configure.颜色7;
            // The caller's callback, if any, runs before the answer dialog for this question is
            // opened.
            reply.OnClick = () =>
                {
                    if (onAnswer != null)
                    {
                        onAnswer();
                    }
                    new AnswerQuestion(sysId);
                };
            reply.TextHorizontalAlign = TextHorizontalAlign.Left;
            reply.TextVerticalAlign = TextVerticalAlign.Middle;
            footers.AddChild(reply);
            panel.AddChild(headers);
            panel.AddChild(title);
            Panel padding = new Panel();
            padding.Height = 1;
            padding.DockStype = DockStype.Left | DockStype.Right;
            padding.BackGroundColor = Color.white;
            // The height set here overrides the earlier value of 1, so the gap is 50.
            padding.Height = 50;
            panel.AddChild(padding);
            panel.AddChild(footers);
            if (!large)
            {
                // The count is decremented once per unread card, because the tag is cleared
                // afterwards; for example, a count of 3 becomes 2, a second click on the same card
                // leaves it at 2, and the count never drops below 0.
                panel.OnClick = () =>
                {
                    if (answerd.Tag != null)
                    {
                        var count = Notize.GetCount("knowledgeCount");
                        if (count > 0)
                        {
                            count--;
                            Notize.SetCount("knowledgeCount", count);
                        }
                        answerd.Tag = null;
                    }
                    new KnowledgeDetails(sysId);
                };
                // The header and footer share the card's handler, so clicking inside them also
                // opens the details page.
                headers.OnClick = footers.OnClick = panel.OnClick;
            }
            return panel;
        }
        /// <summary>
        /// Builds a 56-high separator between cards: a 1-pixel line at Y 1, a 50-high band from Y 3
        /// to 53, and a 1-pixel line at Y 54.
        /// </summary>
        public static Panel BuildSpBar()
        {
            Panel line4 = new Panel();
            Panel line = new Panel();
            line.Height = 1;
            line.DockStype = DockStype.Left | DockStype.Right;
            line.BackGroundColor = Configure.颜色8;
            line.Y = 1;
            line4.AddChild(line);
            Panel padding = new Panel();
            padding.DockStype = DockStype.Left | DockStype.Right;
            padding.BackGroundColor = Toolkit.GetColor(0xF5F5FA);
            padding.Height = 50;
            padding.Y = 3;
            line4.AddChild(padding);
            Panel line1 = new Panel();
            line1.Height = 1;
            line1.DockStype = DockStype.Left | DockStype.Right;
            line1.BackGroundColor = Configure.颜色8;
            line1.Y = 54;
            line4.AddChild(line1);
            line4.DockStype = DockStype.Left | DockStype.Right;
            line4.Height = 56;
            return line4;
        }

        /// <summary>
        /// Rebuilds the tab bar from the labels: equal-width buttons, dividers at the tab
        /// boundaries, a bottom rule, and the underline added last.
        /// </summary>
        private void BuildCenterBar(string[] list)
        {
            centerBar.Controls.Clear();
            for (int i = 0; i < list.Length; i++)
            {
                Button button = new Button();
                button.Width = (Body.Width - 20) / list.Length;
                button.Height = 148;
                button.Text = list[i];
                button.X = button.Width * i;
                // Copies the loop index because a for-loop variable is shared by all closures;
                // without the copy, every button would set Sort to list.Length.
                int c = i;
                button.OnClick = () =>
                {
                    Sort = c;
                    PageStart = 0;
                    Flush();
                    redline.X = button.X;
                };
                button.TextHorizontalAlign = TextHorizontalAlign.Center;
                button.TextVerticalAlign = TextVerticalAlign.Middle;
                button.FontSize = Configure.字体大小5;
                button.ForeColor = Configure.颜色5;
                // The last tab carries the unread badge and is kept in my for OnActive.
                if (i == list.Length - 1)
                {
                    my = button;
                    my.Tag = Notize.BuidTag("knowledgeCount");
                }
                centerBar.AddChild(button);
            }

            // Starting at 1 gives n - 1 dividers for n tabs, each placed at the left edge of tab
            // i.
            for (int i = 1; i < list.Length; i++)
            {
                ImageBox separator = new ImageBox();
                separator.Width = 1;
                separator.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                separator.DockStype = DockStype.Top | DockStype.Bottom;
                Panel separatorBar = new Panel();
                separatorBar.Width = 3;
                separatorBar.Height = 148;
                separatorBar.X = (Body.Width - 20) / list.Length * i;
                separatorBar.InternalOffset = new Rect(0, 35, 0, 35);
                separatorBar.AddChild(separator);
                centerBar.AddChild(separatorBar);
            }
            ImageBox line = new ImageBox();
            line.DockStype = DockStype.Left | DockStype.Right;
            line.Height = 1;
            line.Y = 150;
            line.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            centerBar.AddChild(line);

            // The underline has the width of one tab so that Flush can place it by multiplying the
            // width by Sort.
            redline.Width = (Body.Width - 20) / list.Length;
            redline.Height = 1;
            redline.Y = 150;
            redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            centerBar.AddChild(redline);
        }

        Panel centerBar = new Panel();

        ImageBox redline = new ImageBox();

        FlowLayoutPanel listContainer = new FlowLayoutPanel();
    }
}
