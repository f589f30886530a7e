/*
 * Builds a course detail page from a single API.appCourseInfo response: cover, title,
 * organisation, average-score stars, intro, four action tiles, duration, a stats row and a list of
 * reviews. Reviews are loaded by 评份详情. It asks API.appCoursePraise for records starting at the
 * number of controls already in CoursePraise and appends one BuildItem per record. The constructor
 * runs it once directly and also installs it as Body.onWaterdown for further pages. The review
 * header and dividers are shown only if that first load added anything. The static helpers
 * TryStudy and PlayCoursewareId turn a trial-clip lookup into a URL for Platform.Play, and
 * BuildHalfScore renders a score as five star images worth 2 points each.
 */
using System;
using System.Linq;
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// 课程详情
    /// </summary>
    class CourseDetails : Two
    {
        /// <summary>
        /// Holds only review items, because its child count is used as the paging offset when more
        /// reviews are requested.
        /// </summary>
        FlowLayoutPanel CoursePraise = new FlowLayoutPanel();

        public CourseDetails(int courseId)
            : base("课程详情")
        {
            SetTitleLeftButtonBack();

            // Every field shown below is read from course["data"]. The organisation, the average
            // score and the four counts are checked for null and get a fallback.
            var course = API.appCourseInfo(courseId);
            Body.InternalOffset = new Rect(32, 32, 32, 10);

            var courseImage = new ImageBox();
            courseImage.Width = 1000;
            courseImage.Height = 562;
            courseImage.Image = Toolkit.GetTextureFromUrl((string)course["data"]["cover"]);
            Body.AddChild(courseImage);

            var courseName = new Label();
            courseName.FontSize = Configure.字体大小6;
            courseName.ForeColor = Configure.颜色6;
            courseName.Text = (string)course["data"]["courseTitleZh"];
            courseName.DockStype = DockStype.Full;
            // The starting height is one line of text plus GDI.Padding.
            courseName.Height = courseName.FontSize + GDI.Padding;
            courseName.WordWarp = true;
            courseName.AutoSize = true;
            Body.AddChild(courseName);

            var space = new Panel();
            space.Height = 20;
            space.DockStype = DockStype.Full;
            Body.AddChild(space);

            var departmentName = new Label();
            departmentName.FontSize = Configure.字体大小3;
            departmentName.ForeColor = Configure.颜色4;
            // When the organisation name is null, the label keeps its default text.
            if (course["data"]["ownerOrgFullname"] != null)
            {
                departmentName.Text = (string)course["data"]["ownerOrgFullname"];
            }
            departmentName.Width = 660;
            departmentName.Height = departmentName.FontSize + GDI.Padding;
            Body.AddChild(departmentName);

            // A missing average score passes -1, which makes BuildHalfScore return an empty panel.
            // Otherwise the value is parsed from its string form, for example "7.5" becomes 7.5.
            var score = BuildHalfScore(course["data"]["avgPraisePoint"] == null ? -1 : float.Parse(course["data"]["avgPraisePoint"].ToString()), true);
            score.InternalOffset = new Rect(10, 3, 0, 0);
            Body.AddChild(score);

            var space2 = new Panel();
            space2.Height = 40;
            space2.DockStype = DockStype.Full;
            Body.AddChild(space2);

            var abstractLabel = new Label();
            abstractLabel.FontSize = Configure.字体大小3;
            abstractLabel.ForeColor = Configure.颜色6;
            abstractLabel.Width = 1000;
            abstractLabel.WordWarp = true;
            abstractLabel.AutoSize = true;
            abstractLabel.Text = (string)course["data"]["intro"];
            abstractLabel.Height = abstractLabel.FontSize + GDI.Padding;
            Body.AddChild(abstractLabel);

            // A transparent 20-high image used only as vertical spacing.
            var space3 = new ImageBox();
            space3.DockStype = DockStype.Full;
            space3.Height = 20;
            space3.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(space3);

            // Each tile's X is the previous tile's X plus its Width, so the four tiles sit in one
            // row starting at 15.
            var click = this.BuildImageTitle(Resource.EnterpriseEdu.课程详情_选课, "选课", Configure.字体大小4, Configure.颜色5, 250, 200);
            click.X = 15;
            click.OnClick = () =>
            {
                // The instance is created for the effect of its constructor and is not kept.
                new ClassPraise(courseId);
            };
            Body.AddChild(click);

            var listen = this.BuildImageTitle(Resource.EnterpriseEdu.课程详情_试听, "试听", Configure.字体大小4, Configure.颜色5, 250, 200);
            listen.X = click.X + click.Width;
            listen.OnClick = () =>
            {
                TryStudy(courseId);
            };
            Body.AddChild(listen);

            var save = this.BuildImageTitle(Resource.EnterpriseEdu.课程详情_收藏, "收藏", Configure.字体大小4, Configure.颜色5, 250, 200);
            save.X = listen.X + listen.Width;
            save.OnClick = () =>
            {
                // A message is shown only when the response has a non-null "success" entry.
                // Otherwise the click shows nothing.
                var ri = API.appFavorCourse(courseId);
                if (ri["success"] != null)
                {
                    MessageBox.Show((string)ri["success"]);
                }

            };
            Body.AddChild(save);

            var share = this.BuildImageTitle(Resource.EnterpriseEdu.课程详情_分享, "分享", Configure.字体大小4, Configure.颜色5, 250, 200);
            share.X = save.X + save.Width;
            share.OnClick = () =>
            {
                MessageBox.Show("敬请期待!");
            };
            Body.AddChild(share);


            var space1 = new ImageBox();
            space1.DockStype = DockStype.Full;
            space1.Height = 20;
            space1.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(space1);

            var secondLabel = new Label();
            secondLabel.FontSize = Configure.字体大小2;
            secondLabel.ForeColor = Configure.颜色2;
            secondLabel.Text = (string)course["data"]["courseDuration"];
            secondLabel.DockStype = DockStype.Full;
            secondLabel.Height = secondLabel.FontSize + GDI.Padding;
            secondLabel.TextHorizontalAlign = TextHorizontalAlign.Right;
            Body.AddChild(secondLabel);

            var space11 = new ImageBox();
            space11.DockStype = DockStype.Full;
            space11.Height = 20;
            space11.Image = GDI.GetSingleColorTexture(Color.clear);
            Body.AddChild(space11);

            #region         学时，课程，点赞数，桃花度，活跃度

            // Stats row. Icons and labels sit at fixed X positions, and after each label is sized,
            // its icon's height is reset to match that label.
            var controlsPanel = new Panel();
            controlsPanel.DockStype = DockStype.Full;
            controlsPanel.Width = 800;
            Body.AddChild(controlsPanel);

            var texthours = new Label();
            texthours.FontSize = Configure.字体大小2;
            texthours.ForeColor = Configure.颜色2;
            texthours.Text = course["data"]["studyHourTotal"].ToString() + "学时";
            texthours.Height = texthours.FontSize + GDI.Padding;
            texthours.TextHorizontalAlign = TextHorizontalAlign.Left;
            texthours.TextVerticalAlign = TextVerticalAlign.Middle;
            texthours.Y = 4;
            texthours.X = 230;
            controlsPanel.AddChild(texthours);

            var imgprice = new ImageBox();
            imgprice.Image = Resource.EnterpriseEdu.专业列表_价格icon;
            imgprice.Width = 57;
            imgprice.Height = 32;
            imgprice.Style = ImageStyle.居中;
            imgprice.X = 390;
            imgprice.Y = 0;

            var lblprice = new Label();
            // A null price is shown as "0". The buy count, recommend count and active lesson count
            // below use the same rule.
            if (course["data"]["unitPrice"] == null)
            {
                lblprice.Text = "0";
            }
            else
            {
                lblprice.Text = course["data"]["unitPrice"].ToString();
            }
            lblprice.AutoSize = true;
            lblprice.FontSize = Configure.字体大小2;
            lblprice.ForeColor = Configure.颜色2;
            lblprice.Width = 100;
            lblprice.X = 435;
            lblprice.Y = 0;
            lblprice.Height = lblprice.FontSize + GDI.Padding;
            // This overrides the 32 set above, so the icon is as tall as its label.
            imgprice.Height = lblprice.Height;
            controlsPanel.AddChild(imgprice);
            controlsPanel.AddChild(lblprice);

            var imgmachine = new ImageBox();
            imgmachine.Image = Resource.EnterpriseEdu.专业列表_热度icon;
            imgmachine.Width = 57;
            imgmachine.Height = 32;
            imgmachine.X = 540;
            imgmachine.Style = ImageStyle.居中;
            imgmachine.Y = 0;

            var lblactual = new Label();
            if (course["data"]["buyCount"] == null)
            {
                lblactual.Text = "0";
            }
            else
            {
                lblactual.Text = course["data"]["buyCount"].ToString();
            }
            lblactual.AutoSize = true;
            lblactual.FontSize = Configure.字体大小2;
            lblactual.ForeColor = Configure.颜色2;
            lblactual.Width = 100;
            lblactual.X = 615;
            lblactual.Y = 0;
            lblactual.Height = lblactual.FontSize + GDI.Padding;
            // Only this icon is made 10 taller than its label.
            imgmachine.Height = lblactual.Height + 10;
            controlsPanel.AddChild(imgmachine);
            controlsPanel.AddChild(lblactual);

            var img = new ImageBox();
            img.Image = Resource.EnterpriseEdu.专业列表_点赞icon;
            img.Width = 57;
            img.Height = 32;
            img.X = 730;
            img.Style = ImageStyle.居中;
            img.Y = 0;

            var lblpoint = new Label();
            if (course["data"]["recommendCount"] == null)
            {
                lblpoint.Text = "0";
            }
            else
            {
                lblpoint.Text = course["data"]["recommendCount"].ToString();
            }
            lblpoint.AutoSize = true;
            lblpoint.FontSize = Configure.字体大小2;
            lblpoint.ForeColor = Configure.颜色2;
            lblpoint.Width = 100;
            lblpoint.X = 800;
            lblpoint.Y = 0;
            lblpoint.Height = lblpoint.FontSize + GDI.Padding;
            img.Height = lblpoint.Height;
            controlsPanel.AddChild(img);
            controlsPanel.AddChild(lblpoint);

            var imgweb = new ImageBox();
            imgweb.Image = Resource.EnterpriseEdu.专业列表_活跃度icon;
            imgweb.Width = 57;
            imgweb.Height = 44;
            imgweb.X = 900;
            imgweb.Style = ImageStyle.居中;
            imgweb.Y = 0;

            var lblforum = new Label();
            if (course["data"]["activeLessonCount"] == null)
            {
                lblforum.Text = "0";
            }
            else
            {
                lblforum.Text = course["data"]["activeLessonCount"].ToString();
            }
            lblforum.AutoSize = true;
            lblforum.FontSize = Configure.字体大小2;
            lblforum.ForeColor = Configure.颜色2;
            lblforum.Width = 100;
            lblforum.X = 970;
            lblforum.Y = 0;
            lblforum.Height = lblforum.FontSize + GDI.Padding;
            imgweb.Height = lblforum.Height;
            controlsPanel.AddChild(imgweb);
            controlsPanel.AddChild(lblforum);
            #endregion

            #region 评价详情
            // The handler loads the next page of reviews into CoursePraise. It is called once here
            // to load the first page. Waterfall loading is enabled only if that first call added
            // at least one review.
            this.Body.onWaterdown = () =>
            {
                评份详情(this.CoursePraise, courseId);
            };
            this.Body.onWaterdown();
            this.Body.EnableWaterfall = CoursePraise.Controls.Count > 0;

            var line = new Panel();
            line.DockStype = DockStype.Full;
            line.Height = 2;
            line.BackGroundColor = Color.black;
            // This line, the header and the divider below all take their visibility from the first
            // load only, and nothing here updates it later.
            line.Visible = CoursePraise.Controls.Count > 0;
            this.Body.AddChild(line);

            var lblcomment = new Label();
            lblcomment.Text = "评价详情";
            lblcomment.Y = 30;
            lblcomment.Width = 800;
            lblcomment.X = 190;
            lblcomment.TextOffset = 4;
            lblcomment.FontSize = Configure.字体大小6;
            lblcomment.ForeColor = Configure.颜色6;
            lblcomment.TextHorizontalAlign = TextHorizontalAlign.Left;
            lblcomment.TextVerticalAlign = TextVerticalAlign.Middle;
            lblcomment.Visible = CoursePraise.Controls.Count > 0;
            this.Body.AddChild(lblcomment);

            var space4 = new Panel();
            space4.DockStype = DockStype.Full;
            space4.Height = 2;
            space4.BackGroundColor = Configure.颜色8;
            space4.Visible = CoursePraise.Controls.Count > 0;
            this.Body.AddChild(space4);

            // Added last, so the reviews sit below the header, and later pages appended by
            // onWaterdown grow this panel.
            this.Body.AddChild(CoursePraise);
            #endregion
        }

        /// <summary>
        /// Looks up the trial clip for the course, reads its courseware id, start and length as
        /// ints, and plays it with internalSec set to -1.
        /// </summary>
        public static void TryStudy(int courseId)
        {
            var tryCourse = API.appTryVideo(courseId);
            int coursewareId = (int)tryCourse["data"]["coursewareId"];
            int start = (int)tryCourse["data"]["frameStart"];
            int length = (int)tryCourse["data"]["frameLength"];
            PlayCoursewareId(coursewareId, start, length, -1);
        }

        /// <summary>
        /// 播放视频，并从start开始播放length秒
        /// </summary>
        /// <param name="coursewareId">课件编号</param>
        /// <param name="start">开始位置</param>
        /// <param name="length">连续播放长度</param>
        public static void PlayCoursewareId(int coursewareId, int start, int length, int internalSec)
        {
            // The response is text that may carry other content around the URL. The URL is taken
            // from the first "http" up to the next CRLF, so "A\r\nhttpB\r\nC" yields "httpB".
            var fileNameWithUrl = API.appEncodeVideoFilename(coursewareId);
            int index = fileNameWithUrl.IndexOf("http");
            // When the response contains no "http", the whole response is shown as a message and
            // nothing is played.
            if (index < 0)
            {
                MessageBox.Show(fileNameWithUrl);
                return;
            }
            fileNameWithUrl = fileNameWithUrl.Substring(index);
            index = fileNameWithUrl.IndexOf("\r\n");
            // With no CRLF after the URL, the rest of the string is kept as the URL.
            if (index > 0)
            {
                fileNameWithUrl = fileNameWithUrl.Substring(0, index);
            }
            // internalSec is passed through unchanged, and all six string arguments are empty.
            Platform.Play(Configure.streamAdsFile, fileNameWithUrl, start, length, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, internalSec, null);
        }

        /// <summary>
        /// //构建一个半分列表
        /// </summary>
        /// <param name="score"></param>
        /// <param name="includeText"></param>
        /// <returns></returns>
        public static FlowLayoutPanel BuildHalfScore(float score, bool includeText)
        {
            // When the score is negative, this 340×60 panel is returned with no children.
            var flow = new FlowLayoutPanel();//构建一个容器
            flow.Height = 60;
            flow.Width = 340;
            if (score >= 0)
            {
                // The original score is kept here because the loop below decrements score.
                float remember = score;
                for (int i = 0; i < 5; i++)
                {
                    // Each star consumes 2 points. After subtracting, a result of 0 or more gives
                    // 星星1, a result from -1 up to 0 gives 星星2, and anything below -1 gives 星星3.
                    // For example, 7 passes through 5, 3, 1, -1 and -3, giving three 星星1, one 星星2
                    // and one 星星3.
                    score = score - 2;
                    var img = new ImageBox();
                    img.Width = 40;
                    img.Style = ImageStyle.居中;
                    img.Height = flow.Height - 12;
                    flow.AddChild(img);
                    if (score >= 0)
                    {
                        img.Image = Resource.EnterpriseEdu.课程详情_课程详情_星星1;
                    }
                    else if (score >= -1)
                    {
                        img.Image = Resource.EnterpriseEdu.课程详情_课程详情_星星2;
                    }
                    else if (score < -1)
                    {
                        img.Image = Resource.EnterpriseEdu.课程详情_课程详情_星星3;
                    }
                }

                if (includeText)
                {
                    var text = new Label();
                    text.Height = flow.Height;
                    text.FontSize = Configure.字体大小2;
                    text.ForeColor = Configure.颜色5;
                    text.TextHorizontalAlign = TextHorizontalAlign.Right;
                    text.TextVerticalAlign = TextVerticalAlign.Middle;
                    text.Width = 110;
                    // Shows the original score with "分" appended, for example "7分".
                    text.Text = remember + "分";
                    flow.AddChild(text);
                }
            }
            return flow;
        }

        /// <summary>
        /// 评份详情
        /// </summary>
        /// <param name="p"></param>
        ///  <param name="courseId"></param>
        public static void 评份详情(FlowLayoutPanel p, int courseId)
        {
            //添加评分列表
            p.DockStype = DockStype.Horizontal;
            p.AutoHeight = true;
            // The starting index is the number of reviews already in p: 0 on the first call, then
            // 10 once ten reviews have been added.
            var praiseList = API.appCoursePraise(p.Controls.Count, courseId);
            // An empty page shows an info message that depends on whether anything had been loaded
            // before, and the loop below then adds nothing.
            if (praiseList["data"]["praise"].Count == 0)
            {
                if (p.Controls.Count == 0)
                {
                    GDI.Info("没有评价记录");
                }
                else
                {
                    GDI.Info("没有更多评价记录");
                }
            }
            for (int i = 0; i < praiseList["data"]["praise"].Count; i++)
            {
                // Each review adds exactly one child to p, which keeps the offset above
                // consistent. Missing remarks become an empty string, and a missing point becomes
                // -1, which draws no stars.
                p.AddChild(BuildItem((string)praiseList["data"]["praise"][i]["thumb"], (string)praiseList["data"]["praise"][i]["praisedOn"], (string)praiseList["data"]["praise"][i]["studentName"], praiseList["data"]["praise"][i]["praiseRemarks"] == null ? string.Empty : (string)praiseList["data"]["praise"][i]["praiseRemarks"], praiseList["data"]["praise"][i]["praisePoint"] == null ? -1 : float.Parse(praiseList["data"]["praise"][i]["praisePoint"].ToString())));
            }
        }

        /// <summary>
        /// 评分列表
        /// </summary>
        /// <param name="thumbFile"></param>
        /// <param name="createdAt"></param>
        /// <param name="createdByFullname"></param>
        /// <param name="question"></param>
        /// <param name="score"></param>
        /// <returns></returns>
        public static Container BuildItem(string thumbFile, string createdAt, string createdByFullname, string question, float score)
        {
            // Builds one review item. A 240-high panel holds the avatar, an overlay, the name,
            // stars and date. Below it come the remark when it is non-empty, a 20-high spacer and
            // a 1-pixel line. The container's height follows its children.
            var container = new FlowLayoutPanel();
            container.DockStype = DockStype.Horizontal;
            container.AutoHeight = true;
            container.InternalOffset = new Rect(0, 15, 0, 10);

            var panel = new Panel();
            panel.DockStype = DockStype.Full;
            panel.ScrollStyle = ScrollStyle.Bound;
            panel.Height = 240;

            var img = new ImageBox();
            img.Image = Toolkit.GetTextureFromUrl(thumbFile);
            img.Width = 140;
            img.Height = 140;
            panel.AddChild(img);

            // Added after the thumbnail and covers the same 140×140 area.
            var img1 = new ImageBox();
            img1.Image = Toolkit.GetRound(140, 0, Color.white, Color.clear);
            img1.Width = 140;
            img1.Height = 140;
            panel.AddChild(img1);

            var name = new Label();
            name.Text = createdByFullname;
            name.Y = 30;
            name.Width = 800;
            name.X = 190;
            name.FontSize = Configure.字体大小6;
            name.ForeColor = Configure.颜色6;
            panel.AddChild(name);

            #region 星星

            // A score of -1 produces an empty star panel, so only the date appears on this row.
            var star = BuildHalfScore(score, true);
            star.Y = 160;
            panel.AddChild(star);
            #endregion

            var time = new Label();
            time.Text = createdAt;
            time.Y = 160;
            time.Width = 300;
            time.X = 800;
            time.FontSize = Configure.字体大小2;
            time.ForeColor = Configure.颜色3;
            panel.AddChild(time);

            container.AddChild(panel);

            // question must not be null. 评份详情 passes an empty string for a missing remark, so no
            // remark label is added in that case.
            if (question.Length > 0)
            {
                var quest = new Label();
                quest.Text = question;
                quest.Y = 92;
                quest.Width = 1000;
                quest.X = 440;
                quest.WordWarp = true;
                quest.FontSize = Configure.字体大小3;
                quest.ForeColor = Configure.颜色6;
                quest.AutoSize = true;
                container.AddChild(quest);
            }

            // The spacer and the line separate this review from the next one in the list.
            var empty = new Panel();
            empty.DockStype = DockStype.Full;
            empty.Height = 20;
            container.AddChild(empty);

            var line = new Panel();
            line.DockStype = DockStype.Full;
            line.Height = 1;
            line.BackGroundColor = Configure.颜色8;
            container.AddChild(line);

            return container;
        }
    }
}
