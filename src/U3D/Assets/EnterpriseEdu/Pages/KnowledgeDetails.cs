/*
 * Shows one question and its answers, loaded page by page. The constructor fetches the first page
 * once. It uses that page to build the question header, then hands the same data to
 * Flush(JsonData), which renders the answers. Scrolling to the bottom calls Flush(), which
 * requests the next page starting at PageStart. The question header callback and the select-best
 * button set flush, and OnActive answers it by resetting PageStart to 0 and reloading. The
 * adopted-answer id, the select-best permission and the asker's evaluation are kept in fields, so
 * BuildItem can read them while it builds each answer.
 */
using System;
using UnityEngine;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using LitJson;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class KnowledgeDetails : Two
    {

        /// <summary>
        /// Number of answers already rendered, sent to API.getQuestionDetail as the offset of the
        /// next page; setting it back to 0 makes the next Flush clear the list and start over.
        /// </summary>
        private int PageStart = 0;//分页开始记录
        /// <summary>
        /// Sys id of the adopted answer; 0 means none has been adopted, and any answer whose sysId
        /// equals it is drawn as the best answer.
        /// </summary>
        private int adoptAnswerId = 0;
        /// <summary>
        /// True only when the viewer asked the question and no answer is adopted; passed to every
        /// BuildItem call to decide whether the select-best button is added.
        /// </summary>
        private bool canSelectBest = false;
        private int m_sysId;
        /// <summary>
        /// Set from the header callback and the select-best button; OnActive checks and clears it
        /// to reload from the first page.
        /// </summary>
        private bool flush = false;
        /// <summary>
        /// Holds only the answer items, so a reload can clear it without touching the question
        /// header above it.
        /// </summary>
        private FlowLayoutPanel listContainer = new FlowLayoutPanel();
        /// <summary>
        /// Asker's evaluation shown under the best answer; it keeps its last value when a page's
        /// question data has none.
        /// </summary>
        private string evaluate = string.Empty;
        public KnowledgeDetails(int sysId)
            : base("知道详情")
        {
           
            this.SetTitleLeftButtonBack();
            // The favorite button calls the API and shows the server's success text only when the
            // response has a success field; otherwise nothing is shown.
            this.SetTitleRightButtons(new TextureObj[] { Resource.EnterpriseEdu.知道_收藏 }, new Action[] {
                delegate()
                {
                    JsonData jd = API.appFavorKnowledge(sysId);
                    if (jd["success"] != null)
                    {
                        MessageBox.Show((string)jd["success"]);
                    }
                }
            });

            m_sysId = sysId;
            //提问者
            JsonData res = API.getQuestionDetail(sysId, PageStart);

            // Header fields come from the first page; kindTitle and informByECode are optional and
            // default to empty, the rest are cast directly and must be present.
            string thumbFile = (string)res["data"]["question"]["thumbFile"];//头像
            string createdByFullname = (string)res["data"]["question"]["createdByFullname"];//名称
            string createdAt = (string)res["data"]["question"]["createdAt"];//提问时间
            string kindTitle = string.Empty;
            if (res["data"]["question"]["kindTitle"] != null)
            {
                kindTitle = (string)res["data"]["question"]["kindTitle"];//类型
            }
            string question = (string)res["data"]["question"]["question"];//问题
            int answerCount = (int)res["data"]["question"]["answerCount"];//回答数
            int viewCount = (int)res["data"]["question"]["viewCount"];//浏览数
            string informByECode = string.Empty;
            if (res["data"]["question"]["informByECode"] != null)
            {
                informByECode = (string)res["data"]["question"]["informByECode"];//举报编号
            }

            // The callback only raises flush, so whatever it reacts to shows up as a full reload
            // the next time this page becomes active.
            Container dongwozu = Knowledge.BuildItem(true, thumbFile, createdByFullname, createdAt, kindTitle, question, answerCount, viewCount, m_sysId, delegate(){
                flush = true;
            } , informByECode , false);
            dongwozu.InternalOffset = new Rect(32, 32, 32, 0);
            this.Body.AddChild(dongwozu);

            ///添加分隔栏
            Panel spbar = Knowledge.BuildSpBar();
            this.Body.AddChild(spbar);
            // Answers go below the header and separator; AutoHeight lets the list grow as pages
            // are appended.
            this.Body.AddChild(listContainer);
            listContainer.AutoHeight = true;
            listContainer.DockStype = DockStype.Top;
            // Reaching the bottom of the body calls the parameterless Flush, which fetches the
            // next page from PageStart.
            this.Body.EnableWaterfall = true;
            this.Body.onWaterdown = Flush;

            // PageStart is still 0 here, so this clears the empty list and then advances PageStart
            // by the first page's answer count without a second request.
            Flush(res);
        }


        public override void OnActive()
        {
            base.OnActive();
            // A pending reload restarts at offset 0, so Flush clears the list and rebuilds it with
            // fresh counts and adoption state.
            if (flush)
            {
                flush = false;
                PageStart = 0;
                Flush();
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void Flush()
        {
            // Fetches the page at the current offset and renders it through the overload below.
            JsonData res = API.getQuestionDetail(m_sysId, PageStart);
            Flush(res);
        }
        /// <summary>
        /// Appends one page of answers, first refreshing the adoption and evaluation fields from
        /// the page's question data.
        /// </summary>
        private void Flush(JsonData res)
        {
            // Without an answers array nothing changes, PageStart included, so the list and offset
            // stay as they were.
            if (res["data"]["answers"] == null) return;
            // A zero offset means a fresh load: old items are removed and the list scrolls back to
            // the top.
            if (PageStart == 0)
            {
                this.listContainer.Controls.Clear();
                this.listContainer.ScrollPosition.y = 0;
            }

            // The offset advances by the number of answers received, e.g. pages of 10 and 10 move
            // PageStart from 0 to 10 to 20.
            PageStart += res["data"]["answers"].Count;

            // Each question field is copied only when present, so a page without one keeps the
            // value from an earlier page.
            if (res["data"]["question"] != null
             && res["data"]["question"]["evaluate"] != null)
            {
                this.evaluate = (string)res["data"]["question"]["evaluate"];//提问者评价
            }
            if (res["data"]["question"] != null
             && res["data"]["question"]["adoptAnswerId"] != null)
            {
                this.adoptAnswerId = (int)res["data"]["question"]["adoptAnswerId"];
            }
            if (res["data"]["question"] != null
            && res["data"]["question"]["isMyQuestion"] != null)
            {
                // Selection is allowed only for the asker's own question with no adopted answer;
                // without isMyQuestion the previous value stays.
                this.canSelectBest = (bool)res["data"]["question"]["isMyQuestion"] && this.adoptAnswerId == 0;
            }
            // If any answer on this page carries the adopted id, selection is switched off before
            // the items are built.
            if (this.canSelectBest)
            {
                for (int i = 0; i < res["data"]["answers"].Count; i++)
                {
                    bool isbest = (int)res["data"]["answers"][i]["sysId"] == this.adoptAnswerId;
                    if (isbest)
                    {
                        this.canSelectBest = false;
                    }
                }
            }
           

            for (int i = 0; i < res["data"]["answers"].Count; i++)
            {
                bool isbest = (int)res["data"]["answers"][i]["sysId"] == this.adoptAnswerId;
                // The best answer gets a header above its item: the best-answer icon, a label, a
                // 1-pixel line and a 30-pixel gap.
                if (isbest)
                {
                    ImageBox img = new ImageBox();
                    img.Height = 140;
                    img.Width = 200;
                    img.Style = ImageStyle.居中;
                    img.Image = Resource.EnterpriseEdu.知道_最佳答案icon;
                    this.listContainer.AddChild(img);

                    Label label = new Label();
                    label.Text = "最佳答案";
                    label.Y = 10;
                    label.Width = 300;
                    label.X = 190;
                    label.Height = 140;
                    label.TextVerticalAlign = TextVerticalAlign.Middle;
                    label.FontSize = Configure.字体大小6;
                    label.ForeColor = Configure.颜色6;
                    this.listContainer.AddChild(label);

                    Panel line = new Panel();
                    line.Height = 1;
                    line.DockStype = DockStype.Top;
                    line.BackGroundColor = Configure.颜色8;
                    this.listContainer.AddChild(line);

                    Panel gap = new Panel();
                    gap.Height = 30;
                    gap.DockStype = DockStype.Top;
                    gap.BackGroundColor = Color.clear;
                    this.listContainer.AddChild(gap);
                }
                string thumbFile = (string)res["data"]["answers"][i]["thumbFile"];//头像
                string createdByFullname = (string)res["data"]["answers"][i]["createdByFullname"];//名称
                string createdAt = (string)res["data"]["answers"][i]["createdAt"];//时间
                string body = (string)res["data"]["answers"][i]["body"];//内容
                int recommendCount = (int)res["data"]["answers"][i]["recommendCount"];//点赞
                int disagreeCount = (int)res["data"]["answers"][i]["disagreeCount"];//差评
                int sysid = (int)res["data"]["answers"][i]["sysId"];//id 
                string informByECode = string.Empty;
                if (res["data"]["answers"][i]["informByECode"] != null)
                {
                    informByECode = (string)res["data"]["answers"][i]["informByECode"];//举报Id 
                }

                // canSelectBest is passed as the ismyquestion parameter, so it alone decides
                // whether this item shows the select-best button.
                this.listContainer.AddChild(BuildItem(isbest, thumbFile, createdByFullname, createdAt, body, recommendCount, disagreeCount, sysid, this.canSelectBest, informByECode));
                ///添加分隔栏
                Panel spbar = Knowledge.BuildSpBar();
                this.listContainer.AddChild(spbar);
            }
        }

        /// <summary>
        /// Builds one answer block in a top-docked flow panel: an avatar row with name and time,
        /// the body text, the evaluation for the best answer, then the like, disagree, report and
        /// optional select-best controls.
        /// </summary>
        private Control BuildItem(bool isbest, string thumbFile, string createdByFullname, string createdAt, string body, int recommendCount, int disagreeCount, int sysid, bool ismyquestion, string reportid)
        {

            FlowLayoutPanel hzu = new FlowLayoutPanel();
            hzu.DockStype = DockStype.Top;
            hzu.AutoHeight = true;

            Panel hzu1 = new Panel();
            hzu1.DockStype = DockStype.Top;
            hzu1.ScrollStyle = ScrollStyle.Bound;
            hzu1.Height = 160;
            ImageBox tou1 = new ImageBox();
            tou1.Image = Toolkit.GetTextureFromUrl(thumbFile);
            tou1.Width = 140;
            tou1.Height = 140;
            hzu1.AddChild(tou1);

            ImageBox tou2 = new ImageBox();
            // A 140-pixel texture from Toolkit.GetRound is stacked at the same position and size
            // over the downloaded avatar.
            tou2.Image = Toolkit.GetRound(140, 0, Color.white, Color.clear);
            tou2.Width = 140;
            tou2.Height = 140;
            hzu1.AddChild(tou2);

            Label name = new Label();
            name.Text = createdByFullname;
            name.Y = 10;
            name.Width = 600;
            name.X = 190;
            
           
            name.FontSize = Configure.字体大小6;
            name.ForeColor = Configure.颜色6;

            hzu1.AddChild(name);

            Label time = new Label();
            time.Text = createdAt;
            time.Y = 92;
            time.Width = 460;
            time.X = 190;
            
            time.FontSize = Configure.字体大小2;
            time.ForeColor = Configure.颜色6;
            hzu1.AddChild(time);

            Label neirong = new Label();
            neirong.Text = body;
            neirong.Y = 92;
            neirong.Width = 1000;
            neirong.X = 440;
            neirong.WordWarp = true;
            neirong.FontSize = Configure.字体大小3;
            neirong.ForeColor = Configure.颜色6;
            neirong.AutoSize = true;

            // Created only for the best answer, which is also the only case where it is added to
            // the block below.
            Label evaluateLabel = null;
            if (isbest)
            {
                evaluateLabel = new Label();
                evaluateLabel.Text = "提问者评价："+this.evaluate;
                evaluateLabel.Y = 92;
                evaluateLabel.Width = 1000;
                evaluateLabel.X = 440;
                evaluateLabel.WordWarp = true;
                evaluateLabel.FontSize = Configure.字体大小3;
                evaluateLabel.ForeColor = Configure.颜色6;
                evaluateLabel.AutoSize = true;
            }

            Button disagreeBtn = new Button();
            Button like = new Button();
            Button report = new Button();
            Button 设置为最佳 = new Button();

            like.Text = "点赞(" + recommendCount + ")";
            like.Y = 92;
            like.Width = 220;
            like.X = 0;
            // Tag holds the current count, so a successful click reads it back, adds one and
            // redraws, e.g. 3 becomes "点赞(4)".
            like.Tag = recommendCount;
            like.Height = Configure.字体大小3 + GDI.Padding * 2;
            like.FontSize = Configure.字体大小3;
            like.ForeColor = Configure.颜色6;
            like.OnClick = delegate()
            {
                JsonData jd = API.recommendAnswer(sysid);
                if (jd["success"] != null)
                {
                    recommendCount = (int)like.Tag;
                    recommendCount++;
                    like.Tag = recommendCount;
                    like.Text = "点赞(" + recommendCount + ")";
                    // After a successful like, both vote buttons are disabled, so each answer
                    // takes one vote per build of this page.
                    disagreeBtn.Enabled = false;
                    like.Enabled = false;
                }
            };
            like.TextHorizontalAlign = TextHorizontalAlign.Center;

            disagreeBtn.Text = "差评(" + disagreeCount + ")";
            disagreeBtn.Y = 92;
            disagreeBtn.Width = 220;
            disagreeBtn.Tag = disagreeCount;
            disagreeBtn.Height = Configure.字体大小3 + GDI.Padding * 2;
            disagreeBtn.FontSize = Configure.字体大小3;
            disagreeBtn.ForeColor = Configure.颜色6;
            disagreeBtn.OnClick = delegate()
            {
                // Mirrors the like handler: on success the disagree count in Tag goes up by one
                // and both vote buttons are disabled.
                JsonData jd = API.disgreeAnswer(sysid);
                if (jd["success"] != null)
                {
                    disagreeCount = (int)disagreeBtn.Tag;
                    disagreeCount++;
                    disagreeBtn.Tag = disagreeCount;
                    disagreeBtn.Text = "差评(" + disagreeCount + ")";
                    disagreeBtn.Enabled = false;
                    like.Enabled = false;
                }
            };
            disagreeBtn.TextHorizontalAlign = TextHorizontalAlign.Center;

            report.Text = "举报";
            report.Y = 92;
            report.Width = 200;
            report.Tag = disagreeCount;
            report.Height = Configure.字体大小3 + GDI.Padding * 2;
            report.FontSize = Configure.字体大小3;
            report.ForeColor = Configure.颜色5;
            report.OnClick = delegate()
            {
                // Reporting asks for confirmation first; only a success response changes the
                // button to the reported state and disables it.
                MessageBox.Show("是否确定要举报？", true).SetDone(delegate()
                {
                    JsonData jd = API.informAnswer(sysid);
                    if (jd["success"] != null)
                    {
                        MessageBox.Show(jd["success"].ToString());
                        report.ForeColor = Configure.颜色7;
                        report.Text = "已举报";
                        report.Enabled = false;
                    }
                });
            };
            report.TextHorizontalAlign = TextHorizontalAlign.Center;

            // An answer that already has an inform code is built in the reported state, with the
            // same text, colour and disabled state as after a successful report.
            if (!string.IsNullOrEmpty(reportid))
            {

                report.Text = "已举报";
                report.ForeColor = Configure.颜色7;
                report.Enabled = false;
            }
            ImageBox shezhizhuijia = new ImageBox();
            shezhizhuijia.Image = Resource.EnterpriseEdu.知道_设为最佳;
            shezhizhuijia.Height = 66;
            shezhizhuijia.Width = 60;
            shezhizhuijia.Style = ImageStyle.居中;
            shezhizhuijia.X = 700;

            设置为最佳.Text = "选为最佳";
            设置为最佳.Y = 92;
            设置为最佳.Width = 220;
            设置为最佳.Tag = disagreeCount;
            设置为最佳.Height = Configure.字体大小3 + GDI.Padding * 2;
            设置为最佳.FontSize = Configure.字体大小3;
            设置为最佳.ForeColor = Configure.颜色5;
            // Opens SelectAnswer with the answer and question ids and raises flush, so returning
            // to this page reloads the adoption state from the first page.
            设置为最佳.OnClick = delegate()
            {
                flush = true;
                new SelectAnswer(sysid, this.m_sysId);
            };
            设置为最佳.TextHorizontalAlign = TextHorizontalAlign.Left;



            // Child order is the layout order: header row, body, spacer, then the optional line,
            // spacer and evaluation, another spacer and the action row.
            hzu.AddChild(hzu1);
            hzu.AddChild(neirong);

            Panel spbar1 = new Panel()
            {
                DockStype = DockStype.Top,
                BackGroundColor = UnityEngine.Color.white,
                Height = 20,
            };
            hzu.AddChild(spbar1);

            if (isbest)
            {
                Panel line = new Panel();
                line.Height = 1;
                line.DockStype = DockStype.Top;
                line.BackGroundColor = Configure.颜色8;
                hzu.AddChild(line);

                Panel spbar2 = new Panel()
                {
                    DockStype = DockStype.Top,
                    BackGroundColor = UnityEngine.Color.white,
                    Height = 20,
                };
                hzu.AddChild(spbar2);

                hzu.AddChild(evaluateLabel);
            }

            Panel spbar = new Panel()
            {
                DockStype = DockStype.Top,
                BackGroundColor = UnityEngine.Color.white,
                Height = 20,
            };
            hzu.AddChild(spbar);

            hzu.AddChild(like);
            // Each pan panel holds a 1-pixel line docked left, drawn as a vertical divider between
            // the action buttons; InternalOffset trims it top and bottom.
            ImageBox line1 = new ImageBox { Width = 1, Image = GDI.GetSingleColorTexture(Configure.颜色8), DockStype = DockStype.Left };
            Panel pan1 = new Panel { Width = 3, Height = 80, X = 600, InternalOffset = new Rect(0, 10, 0, 20) };
            pan1.AddChild(line1);
            hzu.AddChild(pan1);

            hzu.AddChild(disagreeBtn);
            ImageBox line2 = new ImageBox { Width = 1, Image = GDI.GetSingleColorTexture(Configure.颜色8), DockStype = DockStype.Left };
            Panel pan2 = new Panel { Width = 3, Height = 80, X = 600, InternalOffset = new Rect(0, 10, 0, 20) };
            pan2.AddChild(line2);

            hzu.AddChild(pan2);

            hzu.AddChild(report);

            ImageBox line3 = new ImageBox { Width = 1, Image = GDI.GetSingleColorTexture(Configure.颜色8), DockStype = DockStype.Left };
            Panel pan3 = new Panel { Width = 50, Height = 80, X = 600, InternalOffset = new Rect(0, 10, 0, 20) };
            pan3.AddChild(line3);

            hzu.AddChild(pan3);

            // The select-best icon and button are added only while selection is allowed for the
            // viewer.
            if (ismyquestion)
            {

                hzu.AddChild(shezhizhuijia);
                hzu.AddChild(设置为最佳);
            }

            // Pads the whole answer block by 32 on the left, top and right and by 16 at the
            // bottom.
            hzu.InternalOffset = new Rect(32, 32, 32, 16);
            return hzu;
        }



    }
}
