/*
 * Builds a page for one lesson from a lesson JSON result that the caller passes in. Each lecture
 * of that lesson becomes a clickable row, and clicking it expands a four-tab area (bookmarks,
 * chapters, notes, teaching materials) whose contents are fetched from the API at that moment. The
 * constructor stores the JSON in myLesson, sets up the title bar and calls Flush. Flush builds the
 * rows and then appends a course introduction and a rating section. Each Flush* tab method clears
 * its target container and rebuilds it from a fresh API response, and its edit, delete and add
 * dialogs call the same method again so the list shows the server's new state.
 */
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// Page class with one expandable row per lecture of the given lesson. The bookmark play
    /// buttons read the lesson JSON again later through myLesson.
    /// </summary>
    class Courseware : Two
    {
        /// <summary>
        /// Same JsonData that the constructor passes to Flush. The bookmark play handler searches
        /// its data.lecture array by lectureId to recover lessonId, coursewareId and framelength,
        /// which the bookmark response does not carry.
        /// </summary>
        LitJson.JsonData myLesson;
        /// <summary>
        /// One cover row Panel per matching lecture, in the order they were created; each row's Tag
        /// is its details panel. The row click handler casts Controls[0] to ImageBox and
        /// Controls[1] to Label, which matches the order Flush adds icon and headline to each
        /// cover.
        /// </summary>
        public List<Panel> mainItemList = new List<Panel>();
        /// <summary>
        /// Filled by CourseDetails.评份详情 through Body.onWaterdown. Its child count after the first
        /// call decides whether the rating header lines are visible and whether Body's waterfall is
        /// enabled.
        /// </summary>
        FlowLayoutPanel CoursePraise = new FlowLayoutPanel();
        /// <summary>
        /// lessionId filters which lectures Flush shows and is also the id sent by the title-bar
        /// button. courseId is used only for the rating details. intro is the introduction text.
        /// result must contain data.lecture entries with lessonId, lectureId and coursewareId.
        /// </summary>
        public Courseware(int lessionId,int courseId,string intro,LitJson.JsonData result)
            : base("课件")
        {
            SetTitleLeftButtonBack();
            myLesson = result;

            // One right-hand title button. After the user confirms the prompt, it asks the server
            // to move this lesson into the growth history.
            SetTitleRightButtons(new TextureObj[] { Resource.EnterpriseEdu.课件_加入修课历史 }, new Action[] { () => {

                MessageBox.Show("是否要将此课程加入到成长历程？", true).SetDone(() =>
                {
                    var data = API.appMoveLessonToRc(lessionId);
                    // Only a response that carries a "success" value shows that message and closes
                    // the page after it is acknowledged. Any other response leaves the page open
                    // with no feedback.
                    if (data["success"] != null)
                    {
                        MessageBox.Show((string)data["success"]).SetDone(() => { this.Close(); });
                    }
                });

            } });
            // Flush builds all page content into Body once, after the title bar has been
            // configured.
            Flush(lessionId, courseId, intro, result);
        }
        //书签
        public void FlushBookmarks(int lectureId, Container p)
        {
            // Returns this lecture's bookmarks under "data". Each item needs title,
            // frameStartDisplay, sysId and frameStart, because they are cast without null checks.
            var result = API.appStudyBookmarks(lectureId);
            // Clearing first lets the edit and delete callbacks call this method again on the same
            // container without leaving duplicate rows behind.
            p.Controls.Clear();
            // Per bookmark: a 1-pixel separator above, then a panel with the wrapped title and a
            // 100-high action row holding play, time, edit and delete. With zero bookmarks only
            // the trailing blank, line and footer below are added.
            for (int i = 0; i < result["data"].Count; ++i)
            {
                ImageBox spacing0 = new ImageBox();
                spacing0.Height = 1;
                spacing0.DockStype = DockStype.Top;
                spacing0.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                p.AddChild(spacing0);

                var panel = new FlowLayoutPanel();

                var titleText = (string)result["data"][i]["title"];
                var timeText = (string)result["data"][i]["frameStartDisplay"];
                // sysId and frameStart are declared inside the loop, so each row's click lambdas
                // capture that bookmark's own values rather than the last one.
                var sysId = (int)result["data"][i]["sysId"];
                int frameStart = (int)result["data"][i]["frameStart"];


                panel.DockStype = DockStype.Top;
                panel.AutoHeight = true;
                // InternalOffset is used as left, top, right and bottom insets; Flush subtracts .x
                // and .width from the width in the same way. This gives the row 25 above the title
                // and 15 below the action row.
                panel.InternalOffset = new UnityEngine.Rect(0, 25, 0, 15);


                Label title = new Label();
                title.Text = titleText;
                title.X = 0;
                title.Y = 0;
                title.TextHorizontalAlign = TextHorizontalAlign.Left;
                title.TextVerticalAlign = TextVerticalAlign.Top;
                title.FontSize = Configure.字体大小3;
                title.ForeColor = Configure.颜色6;
                title.AutoSize = true;
                title.WordWarp = true;
                // Title wraps within 70% of the page body, for example 756 when Body.Width is
                // 1080. AutoSize together with AutoHeight on the panel lets long titles grow the
                // row.
                title.Width = (int)(Body.Width * 0.7f);
                panel.AddChild(title);
                //添加空白
                Panel spacing = new Panel();
                spacing.Height = 100;
                spacing.DockStype = DockStype.Top;
                panel.AddChild(spacing); 



                Button play = new Button();
                play.Width = 65;
                play.Height = 65;
                play.normal = play.active = Resource.EnterpriseEdu.课件_播放;
                play.Y = 20;
                play.X = 0;
                play.Style = ImageStyle.居中;
                // Searches the stored lesson JSON for the lecture with this lectureId and stops at
                // the first match. lessonId, coursewareId and framelength stay 0 when no lecture
                // matches.
                play.OnClick = () =>
                {
                    int framelength = 0;
                    int lessonId = 0;
                    int coursewareId = 0;
                    for (int x = 0; x < myLesson["data"]["lecture"].Count; ++x)
                    {
                        if ((int)myLesson["data"]["lecture"][x]["lectureId"] == lectureId)
                        {
                            framelength = (int)myLesson["data"]["lecture"][x]["framelength"];
                            lessonId = (int)myLesson["data"]["lecture"][x]["lessonId"];
                            coursewareId = (int)myLesson["data"]["lecture"][x]["coursewareId"];
                            break;
                        }
                    }

                    // A lessonId of 0 is treated as "lecture not found": it shows an error and
                    // makes no play request.
                    if (lessonId == 0)
                    {
                        MessageBox.Show("找不到LessonId！");
                        return;
                    }

                     

                    // verifyCode is optional and falls back to an empty string. studentKey and
                    // interval are read unconditionally, so the response must contain them.
                    var result1 = API.appPlayBookmark(lessonId, sysId);
                    string verifyCode = string.Empty;
                    if (result1["data"]["verifyCode"] != null)
                    {
                        verifyCode = result1["data"]["verifyCode"].ToString();
                    }
                    string studentKey = result1["data"]["studentKey"].ToString();
                    int interval = (int)result1["data"]["interval"];
                    // Starts study playback at the bookmark's own frameStart, bounded by the
                    // lecture's framelength from myLesson.
                    MySource.ToStudy(lessonId, coursewareId, lectureId, frameStart, framelength, studentKey,interval, verifyCode);
                };
                spacing.AddChild(play);
                Label time = new Label();
                time.Text = timeText;
                // Places the time text right after the play button: 0 + 65 + GDI.Padding. Its
                // height is the button's 65, so the two line up vertically.
                time.X = play.X + play.Width + GDI.Padding;
                time.Y = play.Y;
                time.Height = play.Height;
                time.TextHorizontalAlign = TextHorizontalAlign.Left;
                time.TextVerticalAlign = TextVerticalAlign.Middle;
                time.FontSize = Configure.字体大小3;
                time.ForeColor = Configure.颜色3;
                time.AutoSize = true;
                time.Width = (int)(Body.Width * 0.31f);
                spacing.AddChild(time);


                Button book = new Button();
                book.Width = 100;
                book.Height = 65;
                book.normal = book.active = Resource.EnterpriseEdu.课件_编辑;
                book.Y = 20;
                book.X = 0;
                book.X = 800;
                book.Style = ImageStyle.居中;
                // Opens a dialog whose text box is prefilled with the current bookmark title. tb
                // is read inside the SetDone callback, so the text sent is whatever is in the box
                // when the dialog is confirmed.
                book.OnClick = () =>
                {
                    TextBox tb = new TextBox();
                    FlowLayoutPanel flp = new FlowLayoutPanel();
                    flp.InternalOffset = new UnityEngine.Rect(32, 32, 32, 32);

                    Label tip = new Label();
                    tip.Text = "请输入:";
                    tip.X = 0;
                    tip.Y = 0;
                    tip.Height = 120;
                    tip.TextHorizontalAlign = TextHorizontalAlign.Left;
                    tip.TextVerticalAlign = TextVerticalAlign.Middle;
                    tip.FontSize = Configure.字体大小4;
                    tip.DockStype = DockStype.Top;
                    tip.ForeColor = Configure.颜色5;
                    tip.Width = (int)(Body.Width * 0.2f);
                    flp.AddChild(tip);






                    Panel boder = new Panel();
                    boder.DockStype = DockStype.Top;
                    boder.Height = 350;
                    boder.BorderSize = 1;
                    boder.BorderColor = UnityEngine.Color.gray * 0.3f;
                    boder.InternalOffset = new UnityEngine.Rect(20, 20, 20, 20);
                    boder.BackGroundColor = UnityEngine.Color.white;

                    tb.DockStype = DockStype.Full;
                    tb.BackColor = UnityEngine.Color.white;
                    tb.Text = titleText;
                    tb.FontSize = Configure.字体大小3;
                    tb.ForeColor = Configure.颜色5;
                    tb.TextHorizontalAlign = TextHorizontalAlign.Left;
                    tb.TextVerticalAlign = TextVerticalAlign.Top;
                    boder.AddChild(tb);

                    flp.AddChild(boder);

                    MessageBox.Show(flp, true).SetDone(() =>
                    {


                        // Saves the edited title, then rebuilds this same container so the list
                        // reflects the change.
                        API.appUpdateStudyBookmark(sysId, tb.Text);
                        FlushBookmarks(lectureId, p);
                    }).SetTitle("书签");
                };
                spacing.AddChild(book);

                Button delete = new Button();
                delete.Width = 65;
                delete.Height = 65;
                delete.normal = delete.active = Resource.EnterpriseEdu.课件_删除;
                delete.Y = 20;
                delete.X = 0;
                // Docked to the right edge of the action row, so its X and Y values are not what
                // positions it.
                delete.DockStype = DockStype.Right;
                delete.Style = ImageStyle.居中;
                delete.OnClick = () =>
                {
                    // The delete request is sent only from the confirmation's done callback, and
                    // the list is rebuilt afterwards.
                    MessageBox.Show("是否确定要删除？", true).SetDone(() =>
                    {
                        API.appDeleteStudyBookmark(sysId);
                        FlushBookmarks(lectureId, p);
                    });
                };
                spacing.AddChild(delete);

                

                p.AddChild(panel);
            }

            //添加空白
            Panel spacing1 = new Panel();
            spacing1.Height = 140;
            spacing1.DockStype = DockStype.Top;
            p.AddChild(spacing1);


            ImageBox spacing2 = new ImageBox();
            spacing2.Height = 1;
            spacing2.DockStype = DockStype.Top;
            spacing2.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing2);

            Panel spacing3 = new Panel();
            spacing3.Height = 50;
            spacing3.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
            spacing3.DockStype = DockStype.Top;
            p.AddChild(spacing3);
        }

        //章节
        public void FlushChapters(int coursewareId, FlowLayoutPanel p, int lessonId,int lectureId)
        {
            // Chapters are fetched per courseware, not per lecture. lessonId and lectureId are
            // passed in only so the play request can identify the lesson.
            var result = API.appStudyChapters(coursewareId);
            p.Controls.Clear();
            // Lets the panel grow to fit however many 150-high chapter rows are added.
            p.AutoHeight = true;
            for (int i = 0; i < result["data"].Count; ++i)
            {
                var titleText = (string)result["data"][i]["titleZh"];
                // frameStartString and frameStart may be missing. They fall back to an empty label
                // and frame 0, so such a chapter plays from the start.
                var timeText = result["data"][i]["frameStartString"]==null? string.Empty: (string)result["data"][i]["frameStartString"];
                int frameStart = result["data"][i]["frameStart"] == null ? 0 : (int)result["data"][i]["frameStart"];
                bool isCourseware = (bool)result["data"][i]["isCourseware"];



                Panel spacing0 = new Panel();
                int sysId = (int)result["data"][i]["sysId"];
                // The whole 150-high row is the click target. It requests a play token for this
                // chapter's sysId and lesson, then calls ToStudy with the captured frameStart.
                spacing0.OnClick = () =>
                {
                    var result1 = API.appPlayChapter(sysId, lessonId);
                    string verifyCode = string.Empty;
                    if (result1["data"]["verifyCode"] != null)
                    {
                        verifyCode = result1["data"]["verifyCode"].ToString();
                    }
                    // Passes int.MaxValue as the frame length, where the bookmark path passes the
                    // lecture's framelength from myLesson.
                    MySource.ToStudy(lessonId, coursewareId, lectureId, frameStart, int.MaxValue
                                                           , (string)result1["data"]["studentKey"]
                                                           , (int)result1["data"]["interval"]
                                                            , verifyCode
                                                           );
                };
                spacing0.Height = 150;
                spacing0.DockStype = DockStype.Top;
                p.AddChild(spacing0);

                // Play icon docked left, 70 wide and the full row height. The title starts at X
                // 80, leaving 10 between them.
                ImageBox icon = new ImageBox();
                icon.Image = Resource.EnterpriseEdu.课件_播放;
                icon.Width = 70;
                icon.Height = spacing0.Height;
                icon.Style = ImageStyle.居中;
                icon.DockStype = DockStype.Left;
                spacing0.AddChild(icon);

                Label titleBox = new Label();
                titleBox.Text = titleText;
                titleBox.X = 80;
                titleBox.Y = 0;
                titleBox.TextHorizontalAlign = TextHorizontalAlign.Left;
                titleBox.TextVerticalAlign = TextVerticalAlign.Middle;
                titleBox.FontSize = Configure.字体大小3;
                titleBox.ForeColor = Configure.颜色6;
                titleBox.Height = spacing0.Height;
                titleBox.Width = (int)(Body.Width * 0.63f);
                spacing0.AddChild(titleBox);

                Label time = new Label();
                time.Text = timeText;
                // Docked right with a width of 300 and right-aligned text, so the start time sits
                // flush with the row's right edge.
                time.X = 700;
                time.Y = 0;
                time.Width = 300;
                time.DockStype = DockStype.Right;
                time.TextHorizontalAlign = TextHorizontalAlign.Right;
                time.TextVerticalAlign = TextVerticalAlign.Middle;
                time.FontSize = Configure.字体大小3;
                time.ForeColor = Configure.颜色6;
                time.Height = spacing0.Height;
                spacing0.AddChild(time);



                // Here the separator follows each row; in the bookmark and note lists it precedes
                // each row.
                ImageBox spacing2 = new ImageBox();
                spacing2.Height = 1;
                spacing2.DockStype = DockStype.Top;
                spacing2.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                p.AddChild(spacing2);
            }

            Panel spacing3 = new Panel();
            spacing3.Height = 140;
            spacing3.DockStype = DockStype.Top;
            p.AddChild(spacing3);


            ImageBox spacing4 = new ImageBox();
            spacing4.Height = 1;
            spacing4.DockStype = DockStype.Top;
            spacing4.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing4);

            Panel spacing5 = new Panel();
            spacing5.Height = 50;
            spacing5.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
            spacing5.DockStype = DockStype.Top;
            p.AddChild(spacing5);
        }
        //笔记
        public void FlushNotes(int lectureId, Container p)
        {
            // Returns this lecture's notes under "data". sysId, modifiedAt and body are cast
            // without null checks.
            var result = API.appStudyNotes(lectureId);
            p.Controls.Clear();

            for (int i = 0; i < result["data"].Count; ++i)
            {
                ImageBox spacing0 = new ImageBox();
                spacing0.Height = 1;
                spacing0.DockStype = DockStype.Top;
                spacing0.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                p.AddChild(spacing0);

                var panel = new FlowLayoutPanel();

                // Captured per iteration, so each note's edit and delete handlers act on that note
                // only.
                int sysId = (int)result["data"][i]["sysId"];

                var timeText = (string)result["data"][i]["modifiedAt"];
                // The note body serves both as the displayed text and as the initial text of the
                // edit dialog.
                var titleText = (string)result["data"][i]["body"];


                panel.DockStype = DockStype.Top;
                panel.AutoHeight = true;
                panel.InternalOffset = new UnityEngine.Rect(0, 25, 0, 15);


                Label title = new Label();
                title.Text = (string)result["data"][i]["body"];
                title.X = 0;
                title.Y = 0;
                title.TextHorizontalAlign = TextHorizontalAlign.Left;
                title.TextVerticalAlign = TextVerticalAlign.Top;
                title.FontSize = Configure.字体大小3;
                title.ForeColor = Configure.颜色6;
                title.AutoSize = true;
                title.WordWarp = true;
                // Note text gets 93% of the body width, wider than the bookmark title's 70%
                // because there is no play button beside it.
                title.Width = (int)(Body.Width * 0.93f);
                panel.AddChild(title);
                //添加空白
                Panel spacing = new Panel();
                spacing.Height = 100;
                spacing.DockStype = DockStype.Top;
                panel.AddChild(spacing);
               




                // Modification time sits at the left of the action row, with the edit and delete
                // buttons on the same 100-high row.
                Label time = new Label();
                time.Text = (string)result["data"][i]["modifiedAt"];
                time.X = 0;
                time.Y = 20;
                time.TextHorizontalAlign = TextHorizontalAlign.Left;
                time.TextVerticalAlign = TextVerticalAlign.Middle;
                time.FontSize = Configure.字体大小3;
                time.ForeColor = Configure.颜色3;
                time.AutoSize = true;
                time.Height = 65;
                time.Width = (int)(Body.Width * 0.2f);
                spacing.AddChild(time);


                Button book = new Button();
                book.Width = 100;
                book.Height = 65;
                book.normal = book.active = Resource.EnterpriseEdu.课件_编辑;
                book.Y = 20;
                book.X = 0;
                book.X = 800;
                book.Style = ImageStyle.居中;
                // Same dialog layout as the bookmark editor, but tb.WordWarp is set so multi-line
                // note text wraps. Confirming saves through appUpdateStudyNotes and rebuilds the
                // notes list.
                book.OnClick = () =>
                {
                    TextBox tb = new TextBox();
                    FlowLayoutPanel flp = new FlowLayoutPanel();
                    flp.InternalOffset = new UnityEngine.Rect(32, 32, 32, 32);

                    Label tip = new Label();
                    tip.Text = "请输入:";
                    tip.X = 0;
                    tip.Y = 0;
                    tip.Height = 120;
                    tip.TextHorizontalAlign = TextHorizontalAlign.Left;
                    tip.TextVerticalAlign = TextVerticalAlign.Middle;
                    tip.FontSize = Configure.字体大小4;
                    tip.DockStype = DockStype.Top;
                    tip.ForeColor = Configure.颜色5;
                    tip.Width = (int)(Body.Width * 0.2f);
                    flp.AddChild(tip);



                    Panel boder = new Panel();
                    boder.DockStype = DockStype.Top;
                    boder.Height = 350;
                    boder.BorderSize = 1;
                    boder.BorderColor = UnityEngine.Color.gray * 0.3f;
                    boder.InternalOffset = new UnityEngine.Rect(20, 20, 20, 20);
                    boder.BackGroundColor = UnityEngine.Color.white;

                    tb.DockStype = DockStype.Full;
                    tb.BackColor = UnityEngine.Color.white;
                    tb.Text = titleText;
                    tb.WordWarp = true;
                    tb.FontSize = Configure.字体大小3;
                    tb.ForeColor = Configure.颜色5;
                    tb.TextHorizontalAlign = TextHorizontalAlign.Left;
                    tb.TextVerticalAlign = TextVerticalAlign.Top;
                    boder.AddChild(tb);

                    flp.AddChild(boder);

                    MessageBox.Show(flp, true).SetDone(() =>
                    {


                        API.appUpdateStudyNotes(sysId, tb.Text);
                        FlushNotes(lectureId, p);
                    }).SetTitle("笔记");
                };
                spacing.AddChild(book);

                Button delete = new Button();
                delete.Width = 70;
                delete.Height = 70;
                delete.normal = delete.active = Resource.EnterpriseEdu.课件_删除;
                delete.Y = 20;
                delete.X = 0;
                delete.DockStype = DockStype.Right;
                delete.Style = ImageStyle.居中;
                // After the user confirms, deletes this note by sysId and rebuilds the list in the
                // same container.
                delete.OnClick = () =>
                {
                    MessageBox.Show("是否确定要删除？", true).SetDone(() =>
                    {
                        API.appDeleteStudyNotes(sysId);
                        FlushNotes(lectureId, p);
                    });
                };
                spacing.AddChild(delete);


                p.AddChild(panel);
            }

            ImageBox spacing1 = new ImageBox();
            spacing1.Height = 1;
            spacing1.DockStype = DockStype.Top;
            spacing1.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing1);



            // After the notes list comes a 100-high row holding only the add button, docked right.
            // It is present even when there are no notes.
            Panel panel0 = new Panel();
            panel0.Height = 100;
            panel0.DockStype = DockStype.Top;

            Button addbook = new Button();
            addbook.Width = 70;
            addbook.Height = 70;
            addbook.normal = addbook.active = Resource.EnterpriseEdu.课件_添加;
            addbook.Y = 20;
            addbook.X = 0;
            addbook.DockStype = DockStype.Right;
            addbook.Style = ImageStyle.居中;
            // Opens the same editor with an empty text box. Confirming creates a note on this
            // lecture with the entered text and then rebuilds the list, which includes this add
            // row again.
            addbook.OnClick = () =>
            {

                TextBox tb = new TextBox();
                FlowLayoutPanel flp = new FlowLayoutPanel();
                flp.InternalOffset = new UnityEngine.Rect(32, 32, 32, 32);

                Label tip = new Label();
                tip.Text = "请输入:";
                tip.X = 0;
                tip.Y = 0;
                tip.Height = 120;
                tip.TextHorizontalAlign = TextHorizontalAlign.Left;
                tip.TextVerticalAlign = TextVerticalAlign.Middle;
                tip.FontSize = Configure.字体大小4;
                tip.DockStype = DockStype.Top;
                tip.ForeColor = Configure.颜色5;
                tip.Width = (int)(Body.Width * 0.2f);
                flp.AddChild(tip);




                Panel boder = new Panel();
                boder.DockStype = DockStype.Top;
                boder.Height = 350;
                boder.BorderSize = 1;
                boder.BorderColor = UnityEngine.Color.gray * 0.3f;
                boder.InternalOffset = new UnityEngine.Rect(20, 20, 20, 20);
                boder.BackGroundColor = UnityEngine.Color.white;

                tb.DockStype = DockStype.Full;
                tb.BackColor = UnityEngine.Color.white;
                tb.Text = string.Empty;
                tb.WordWarp = true;
                tb.FontSize = Configure.字体大小3;
                tb.ForeColor = Configure.颜色5;
                tb.TextHorizontalAlign = TextHorizontalAlign.Left;
                tb.TextVerticalAlign = TextVerticalAlign.Top;
                boder.AddChild(tb);

                flp.AddChild(boder);


                // The dialog is kept in a variable, and done callback and title are set through it
                // instead of chaining as the other dialogs do.
                var msgBox = MessageBox.Show(flp, true);
                msgBox.SetDone(() =>
                {


                    API.appCreateStudyNotes(lectureId, tb.Text);
                    FlushNotes(lectureId, p);
                });
                msgBox.SetTitle("笔记");
            };
            panel0.AddChild(addbook);
            p.AddChild(panel0);


            ImageBox spacing2 = new ImageBox();
            spacing2.Height = 1;
            spacing2.DockStype = DockStype.Top;
            spacing2.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing2);

            Panel spacing3 = new Panel();
            spacing3.Height = 140;
            spacing3.DockStype = DockStype.Top;
            p.AddChild(spacing3);


            ImageBox spacing4 = new ImageBox();
            spacing4.Height = 1;
            spacing4.DockStype = DockStype.Top;
            spacing4.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing4);

            Panel spacing5 = new Panel();
            spacing5.Height = 50;
            spacing5.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
            spacing5.DockStype = DockStype.Top;
            p.AddChild(spacing5);
        }
        //教辅
        public void FlushMaterials(int coursewareId, Container p)
        {
            // Each material item needs displayName, fileSizeDisplay and downLoadLink, all cast to
            // string.
            var result = API.appCoursewareMaterial(coursewareId);
            p.Controls.Clear();
            for (int i = 0; i < result["data"].Count; ++i)
            {
                var titleText = (string)result["data"][i]["displayName"];
                var size = (string)result["data"][i]["fileSizeDisplay"];
                var url = (string)result["data"][i]["downLoadLink"];


                Panel spacing0 = new Panel();
                // Clicking anywhere on the row downloads url under the display name. Both values
                // are captured per iteration.
                spacing0.OnClick = () =>
                {
                    Other.Platform.Download(url, titleText);
                };
                spacing0.Height = 150;
                spacing0.DockStype = DockStype.Top;
                p.AddChild(spacing0);

                ImageBox icon = new ImageBox();
                icon.Image = Resource.EnterpriseEdu.课件_文件图标;
                icon.Width = 70;
                icon.Height = spacing0.Height;
                icon.Style = ImageStyle.居中;
                icon.DockStype = DockStype.Left;
                spacing0.AddChild(icon);

                Label titleBox = new Label();
                titleBox.Text = titleText;
                titleBox.X = 80;
                titleBox.Y = 0;
                titleBox.TextHorizontalAlign = TextHorizontalAlign.Left;
                titleBox.TextVerticalAlign = TextVerticalAlign.Middle;
                titleBox.FontSize = Configure.字体大小3;
                titleBox.ForeColor = Configure.颜色6;
                titleBox.Height = spacing0.Height;
                titleBox.Width = (int)(Body.Width * 0.63f);
                spacing0.AddChild(titleBox);

                // Despite the variable name, this right-docked label shows the file size text.
                Label time = new Label();
                time.Text = size;
                time.X = 700;
                time.Y = 0;
                time.Width = 300;
                time.DockStype = DockStype.Right;
                time.TextHorizontalAlign = TextHorizontalAlign.Right;
                time.TextVerticalAlign = TextVerticalAlign.Middle;
                time.FontSize = Configure.字体大小3;
                time.ForeColor = Configure.颜色6;
                time.Height = spacing0.Height;
                spacing0.AddChild(time);



                ImageBox spacing2 = new ImageBox();
                spacing2.Height = 1;
                spacing2.DockStype = DockStype.Top;
                spacing2.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                p.AddChild(spacing2);
            }

            Panel spacing3 = new Panel();
            spacing3.Height = 140;
            spacing3.DockStype = DockStype.Top;
            p.AddChild(spacing3);


            ImageBox spacing4 = new ImageBox();
            spacing4.Height = 1;
            spacing4.DockStype = DockStype.Top;
            spacing4.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            p.AddChild(spacing4);

            Panel spacing5 = new Panel();
            spacing5.Height = 50;
            spacing5.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
            spacing5.DockStype = DockStype.Top;
            p.AddChild(spacing5);
        }


        /// <summary>
        /// Called once from the constructor. It appends, in order, one row plus a hidden details
        /// area per lecture of lessonId, then the introduction, then the rating section, all to
        /// Body.
        /// </summary>
        public void Flush(int lessonId,int courseId,string intro, LitJson.JsonData result)
        {
            Body.GridSize = 0;

         

            // Lectures of other lessons in the same result are skipped. If none match, the page
            // starts directly with the introduction section.
            for (int i = 0; i < result["data"]["lecture"].Count; ++i)
            {
                if ((int)result["data"]["lecture"][i]["lessonId"] != lessonId)
                    continue;

                // 创建标签页
                var details = new Panel();
                details.AutoHeight = true;
                var book = new FlowLayoutPanel();
                var chapter = new FlowLayoutPanel();
                var notes = new FlowLayoutPanel();
                var other = new FlowLayoutPanel();
                // Span the width but keep the Y set below, under the tab bar (Top would move
                // them up to 0, behind the tabs).
                book.DockStype = DockStype.Fill;
                chapter.DockStype = DockStype.Fill;
                notes.DockStype = DockStype.Fill;
                other.DockStype = DockStype.Fill;
                book.AutoHeight = true;
                chapter.AutoHeight = true;
                notes.AutoHeight = true;
                other.AutoHeight = true;
                chapter.Visible = false;
                notes.Visible = false;
                other.Visible = false;
                details.AddChild(book);
                details.AddChild(chapter);
                details.AddChild(notes);
                details.AddChild(other);

                // 创建标签栏
                {
                    // Tab width is a quarter of Body's inner width minus 15. With Body.Width 1080
                    // and left and right offsets of 32, this gives (1080 - 64) / 4 - 15 = 239. The
                    // tab height is Body.Width / 8, for example 135.
                    var xWidth = (int)(Body.Width - Body.InternalOffset.x - Body.InternalOffset.width) / 4 - 15;
                    var yHeight = Body.Width / 8;

                    // 标签栏红色标签

                    ImageBox redline = new ImageBox();
                    redline.Width = xWidth;
                    redline.Height = 2;
                    redline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
                    redline.Y = yHeight;

                    // 标签栏灰色横线
                    ImageBox greyline = new ImageBox();
                    greyline.Width = Body.Width;
                    greyline.Height = 2;
                    greyline.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                    greyline.Y = yHeight;

                    // All four content panels start just below the grey line, at yHeight + 2, for
                    // example 137.
                    book.Y = chapter.Y = notes.Y = other.Y = greyline.Y + greyline.Height;

                    // 书签按钮 
                    {
                        Button bookmarkTab = new Button();
                        bookmarkTab.FontSize = Configure.字体大小5;
                        bookmarkTab.ForeColor = Configure.颜色5;
                        bookmarkTab.Text = "书签";
                        bookmarkTab.Width = xWidth;
                        bookmarkTab.Height = yHeight;
                        bookmarkTab.Y = 0;
                        bookmarkTab.X = 0;
                        // Shows only the bookmark panel and moves the indicator under this tab. It
                        // does not refetch; content comes from the last row click.
                        bookmarkTab.OnClick = () => {
                            book.Visible = true;
                            chapter.Visible = false;
                            notes.Visible = false;
                            other.Visible = false;
                            redline.X = bookmarkTab.X;
                        }; 
                        details.AddChild(bookmarkTab);

                        ImageBox divider = new ImageBox();
                        divider.Width = 1;
                        divider.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        divider.DockStype = DockStype.Right;
                        // Vertical separator: a 5 by 148 group with 35 top and bottom insets
                        // wrapping a 1-pixel line docked to its right edge. It is placed at the
                        // tab's right edge, X = tab.X + xWidth.
                        Panel dividerGroup = new Panel();
                        dividerGroup.Width = 5;
                        dividerGroup.Height = 148;
                        dividerGroup.InternalOffset = new UnityEngine.Rect(0, 35, 0, 35);
                        dividerGroup.AddChild(divider);
                        dividerGroup.X = bookmarkTab.X + bookmarkTab.Width;
                        dividerGroup.Y = bookmarkTab.Y;

                        details.AddChild(dividerGroup);
                    }
                    // 章节菜单按钮
                    {
                        Button chapterTab = new Button();
                        chapterTab.FontSize = Configure.字体大小5;
                        chapterTab.ForeColor = Configure.颜色5;
                        chapterTab.Text = "章节";
                        chapterTab.Width = xWidth;
                        chapterTab.Height = yHeight;
                        chapterTab.Y = 0;
                        // Tabs sit side by side at X = 0, xWidth, 2·xWidth and 3·xWidth. The
                        // separators at each right edge therefore fall at the start of the next
                        // tab.
                        chapterTab.X = xWidth;
                        chapterTab.OnClick = () => { 
                            book.Visible = false;
                            chapter.Visible = true;
                            notes.Visible = false;
                            other.Visible = false;
                            redline.X = chapterTab.X;
                        };
                        details.AddChild(chapterTab);

                        ImageBox divider = new ImageBox();
                        divider.Width = 1;
                        divider.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        divider.DockStype = DockStype.Right;
                        Panel dividerGroup = new Panel();
                        dividerGroup.Width = 5;
                        dividerGroup.Height = 148;
                        dividerGroup.InternalOffset = new UnityEngine.Rect(0, 35, 0, 35);
                        dividerGroup.AddChild(divider);
                        dividerGroup.X = chapterTab.X + chapterTab.Width;
                        dividerGroup.Y = chapterTab.Y;

                        details.AddChild(dividerGroup);
                    }
                    // 课件笔记按钮
                    {
                        Button notesTab = new Button();
                        notesTab.FontSize = Configure.字体大小5;
                        notesTab.ForeColor = Configure.颜色5;
                        notesTab.Text = "笔记";
                        notesTab.Width = xWidth;
                        notesTab.Height = yHeight;
                        notesTab.Y = 0;
                        notesTab.X = xWidth * 2;
                        notesTab.OnClick = () => {
                            book.Visible = false;
                            chapter.Visible = false;
                            notes.Visible = true;
                            other.Visible = false;
                            redline.X = notesTab.X;
                        };
                        details.AddChild(notesTab);

                        ImageBox divider = new ImageBox();
                        divider.Width = 1;
                        divider.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        divider.DockStype = DockStype.Right;
                        Panel dividerGroup = new Panel();
                        dividerGroup.Width = 5;
                        dividerGroup.Height = 148;
                        dividerGroup.InternalOffset = new UnityEngine.Rect(0, 35, 0, 35);
                        dividerGroup.AddChild(divider);
                        dividerGroup.X = notesTab.X + notesTab.Width;
                        dividerGroup.Y = notesTab.Y;

                        details.AddChild(dividerGroup);
                    }
                    // 教辅按钮
                    {
                        Button materialsTab = new Button();
                        materialsTab.FontSize = Configure.字体大小5;
                        materialsTab.ForeColor = Configure.颜色5;
                        materialsTab.Text = "教辅";
                        materialsTab.Width = xWidth;
                        materialsTab.Height = yHeight;
                        materialsTab.Y = 0;
                        materialsTab.X = xWidth * 3;
                        materialsTab.OnClick = () => {
                            book.Visible = false;
                            chapter.Visible = false;
                            notes.Visible = false;
                            other.Visible = true;
                            redline.X = materialsTab.X;

                        };
                        details.AddChild(materialsTab);

                        ImageBox divider = new ImageBox();
                        divider.Width = 1;
                        divider.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                        divider.DockStype = DockStype.Right;
                        Panel dividerGroup = new Panel();
                        dividerGroup.Width = 5;
                        dividerGroup.Height = 148;
                        dividerGroup.InternalOffset = new UnityEngine.Rect(0, 35, 0, 35);
                        dividerGroup.AddChild(divider);
                        dividerGroup.X = materialsTab.X + materialsTab.Width;
                        dividerGroup.Y = materialsTab.Y;

                        details.AddChild(dividerGroup);
                    }

                    // Both lines are added after the tabs. The red indicator is added last, on top
                    // of the grey line at the same Y.
                    details.AddChild(greyline);
                    details.AddChild(redline);
                }
                details.DockStype = DockStype.Top;


                // 课程添加名称
                {
                    ImageBox divider = new ImageBox();
                    divider.Height = 1;
                    divider.DockStype = DockStype.Top;
                    divider.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                    Body.AddChild(divider);

                    // Clickable row for this lecture. Tag links it to its details panel so any
                    // row's click can find and hide the other rows' details.
                    Panel cover = new Panel();
                    cover.DockStype = DockStype.Top;
                    Body.AddChild(cover);
                    // Reassigned on every matching lecture; each time it sets 32 insets on the
                    // left and right and none on the top and bottom.
                    Body.InternalOffset = new UnityEngine.Rect(32, 0, 32, 0);
                    cover.Tag = details;
                    cover.Height = 160;
                    mainItemList.Add(cover);

                    ImageBox icon = new ImageBox();
                    icon.Height = cover.Height;
                    icon.Width = 40;
                    icon.DockStype = DockStype.Left;
                    icon.Image = Resource.EnterpriseEdu.课件_三角2;
                    icon.Style = ImageStyle.居中;
                    cover.AddChild(icon);

                    Label headline = new Label();
                    headline.Text = (string)result["data"]["lecture"][i]["coursewareTitleZh"];
                    // Columns are chained left to right. Icon 40 wide, then the headline at 40
                    // with 55% of the width, the percent at headline.X + headline.Width with 13%,
                    // and the time after that plus padding with 24%. At a width of 1080 that is
                    // headline 594 wide, percent at 634 and 140 wide, time at 774 + Padding.
                    headline.X = icon.Width + icon.X;
                    headline.Y = 0;
                    headline.TextHorizontalAlign = TextHorizontalAlign.Left;
                    headline.TextVerticalAlign = TextVerticalAlign.Middle;
                    headline.FontSize = Configure.字体大小6;
                    headline.ForeColor = Configure.颜色5;
                    headline.Height = cover.Height;
                    headline.Width = (int)(Body.Width * 0.55f);
                    cover.AddChild(headline);

                    Label percent = new Label();
                    // studyPercent is cast straight to string, so the JSON must hold it as a
                    // string value.
                    percent.Text = (string)result["data"]["lecture"][i]["studyPercent"];
                    percent.X = headline.Width + headline.X;
                    percent.Y = 0;
                    percent.TextHorizontalAlign = TextHorizontalAlign.Right;
                    percent.TextVerticalAlign = TextVerticalAlign.Middle;
                    percent.FontSize = Configure.字体大小4;
                    percent.ForeColor = Configure.颜色6;
                    percent.Height = cover.Height;
                    percent.Width = (int)(Body.Width * 0.13f);
                    cover.AddChild(percent);

                    Label time = new Label();
                    // frameDurationText is optional; without it the time label is left without
                    // text.
                    if (result["data"]["lecture"][i]["frameDurationText"] != null)
                    {
                        time.Text = (string)result["data"]["lecture"][i]["frameDurationText"];
                    }
                    time.X = percent.Width + percent.X + GDI.Padding;
                    time.Y = 0;
                    time.TextHorizontalAlign = TextHorizontalAlign.Left;
                    time.TextVerticalAlign = TextVerticalAlign.Middle;
                    time.FontSize = Configure.字体大小4;
                    time.ForeColor = Configure.颜色5;
                    time.Height = cover.Height;
                    time.Width = (int)(Body.Width * 0.24f);
                    cover.AddChild(time);

                    // 获取额外数据
                    var courseWareId = (int)result["data"]["lecture"][i]["coursewareId"];
                    var lectureId = (int)result["data"]["lecture"][i]["lectureId"];

                    // Every click, collapsing included, first refetches all four tab lists. It
                    // then resets every row's icon and headline colour, hides the other rows'
                    // details, and finally toggles this row's details.
                    cover.OnClick = () =>
                    {
                        FlushBookmarks(lectureId, book);
                        FlushChapters(courseWareId, chapter, lessonId, lectureId);
                        FlushNotes(lectureId, notes);
                        FlushMaterials(courseWareId, other);

                        foreach (var x in mainItemList)
                        {
                            ((ImageBox)x.Controls[0]).Image = Resource.EnterpriseEdu.课件_三角2;
                            ((Label)x.Controls[1]).ForeColor = Configure.颜色5;

                            // Compared by reference; this row's own details are left for the
                            // toggle below to decide.
                            if (x.Tag != details)
                                (x.Tag as Container).Visible = false;
                        }
                        // details.Visible still holds the state from before this click. An open
                        // row is therefore shown collapsed, and a closed row gets the other icon
                        // and highlight colour just before it is opened.
                        if (details.Visible)
                        {
                            icon.Image = Resource.EnterpriseEdu.课件_三角2;
                            headline.ForeColor = Configure.颜色5;
                        }
                        else
                        {
                            icon.Image = Resource.EnterpriseEdu.课件_三角1;
                            headline.ForeColor = Toolkit.GetColor(0x21A227);
                        }
                        details.Visible = !details.Visible;
                    };
                }
                // Hidden until its row is clicked. It is added to Body right after its cover row,
                // so it expands directly below that row.
                details.Visible = false;
                Body.AddChild(details);
            }

            //横线

            Panel spacing3 = new Panel();
            // Introduction section: a 2-pixel black line, the heading, a 1-pixel line, a 20 gap,
            // the wrapping intro text and another 20 gap.
            spacing3.DockStype = DockStype.Top;
            spacing3.Height = 2;
            spacing3.BackGroundColor = UnityEngine.Color.black;
            Body.AddChild(spacing3);


            Label title0 = new Label();
            title0.Text = "课程介绍";
            title0.Y = 30;
            title0.Width = 800;
            title0.X = 190;
            title0.TextOffset = 4;
            title0.FontSize = Configure.字体大小6;
            title0.ForeColor = Configure.颜色6;
            title0.TextHorizontalAlign = TextHorizontalAlign.Left;
            title0.TextVerticalAlign = TextVerticalAlign.Middle;
            Body.AddChild(title0);
            //添加横线
            Panel spacing4 = new Panel();
            spacing4.DockStype = DockStype.Top;
            spacing4.Height = 1;
            spacing4.BackGroundColor = Configure.颜色8;
            Body.AddChild(spacing4);



            //添加空白
            Panel spacing1 = new Panel();
            spacing1.DockStype = DockStype.Top;
            spacing1.Height = 20;
            Body.AddChild(spacing1);




            Label content = new Label();
            content.FontSize = Configure.字体大小3;
            content.ForeColor = Configure.颜色6;
            content.Width = 1000;
            content.WordWarp = true;
            content.AutoSize = true;
            content.Text = intro;
            // Starting height is one line of text plus padding. AutoSize and WordWarp are set so
            // longer intro text can grow beyond it.
            content.Height = content.FontSize + GDI.Padding;
            Body.AddChild(content);

            //添加空白
            Panel spacing0 = new Panel();
            spacing0.DockStype = DockStype.Top;
            spacing0.Height = 20;
            Body.AddChild(spacing0);

            // The callback loads rating details for courseId into CoursePraise. It is invoked once
            // right away, so the count checks below see the first load.
            Body.onWaterdown = () =>
            {

                CourseDetails.评份详情(CoursePraise, courseId);
            };
            Body.onWaterdown();
            // Waterfall is turned on only if the first load added at least one control. With no
            // ratings, Body never triggers this callback again.
            Body.EnableWaterfall = CoursePraise.Controls.Count > 0;
         



            Panel spacing6 = new Panel();
            spacing6.DockStype = DockStype.Top;
            spacing6.Height = 2;
            spacing6.BackGroundColor = UnityEngine.Color.black;
            // The black line, the heading and the thin line under it all use the same test, so the
            // rating header is hidden as a whole when the first load is empty.
            spacing6.Visible = CoursePraise.Controls.Count > 0;
            Body.AddChild(spacing6);
            
            Label title = new Label();
            title.Text = "评价详情";
            title.Y = 30;
            title.Width = 800;
            title.X = 190;
            title.TextOffset = 4;
            title.FontSize = Configure.字体大小6;
            title.ForeColor = Configure.颜色6;
            title.TextHorizontalAlign = TextHorizontalAlign.Left;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            title.Visible = CoursePraise.Controls.Count > 0;
            Body.AddChild(title);
            //添加横线
            Panel spacing = new Panel();
            spacing.DockStype = DockStype.Top;
            spacing.Height = 1;
            spacing.BackGroundColor = Configure.颜色8;
            spacing.Visible = CoursePraise.Controls.Count > 0;
            Body.AddChild(spacing);

            // Added last so the rating entries appear below their header. It is added even when
            // empty.
            Body.AddChild(CoursePraise);

        }
    }
}
