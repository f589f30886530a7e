/*
 * Builds a course survey page from the form the server returns for one lesson, collects the
 * learner's answers and posts them back as JSON. The constructor fetches the form and hands it to
 * Flush, which lays out the controls top to bottom in Body: an overall 1–10 star rating, a
 * recommend/not-recommend choice, a free-text box, and then one block per survey item. Each
 * control that holds an answer keeps it where GetAnswerJson can read it back: star grids keep the
 * score in their Tag, and text panels keep a TextBox as their first child. Submitting runs a
 * confirmation box, then Save, which sends GetAnswerJson's output and closes the page only when
 * the server reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using LitJson;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Survey : Two
    {
        string assessName = string.Empty;
        /// <summary>
        /// Raw form response; GetAnswerJson reads ids, titles and the item list back from it, so
        /// item i here always matches entry i in scoreList and replyList.
        /// </summary>
        JsonData form;
        string startedAt = DateTime.Now.ToString();
        Label title = new Label();
        Container defaultScore;
        Container defaultInput;
        CheckBoxGrid reconmend;
        /// <summary>
        /// Keyed by item index, with a null value for an item that has no star grid (or, in
        /// replyList, no text box), so every index from 0 to items.Count-1 has an entry.
        /// </summary>
        Dictionary<int, Container> scoreList = new Dictionary<int, Container>();
        Dictionary<int, Container> replyList = new Dictionary<int, Container>();

        public Survey(int lessionId) : base("问卷调查")
        {
            SetTitleLeftButtonBack();
            // The form is loaded before Flush runs, because Flush reads r["data"] straight away to
            // build the layout.
            form = API.appCourseSurveyForm(lessionId);
            Flush(form);
        }

        /// <summary>
        /// Returns a bordered 140-high panel whose only child is the TextBox; GetAnswerJson reads
        /// the answer through Controls[0], so the TextBox must stay the first child.
        /// </summary>
        private Container BuildInput()
        {
            Panel panel = new Panel();
            panel.InternalOffset = new Rect(20, 10, 20, 10);
            TextBox input1 = new TextBox()
            {
                DockStype = DockStype.Full,
                BackColor = Color.white,
                FontSize = Configure.字体大小3,
                ForeColor = Configure.颜色5,
                EmptyText = "说点什么吧",
                WordWarp = true,
                TextHorizontalAlign = TextHorizontalAlign.Left,
                TextVerticalAlign = TextVerticalAlign.Top,
                Height = 120
            };
            panel.AddChild(input1);
            panel.Height = 140;
            panel.DockStype = DockStype.Top;
            panel.BorderSize = 1;
            panel.BorderColor = Configure.颜色8;
            return panel;
        }

        /// <summary>
        /// Builds a row of 10 star buttons with the first `score` stars yellow; the grid's Tag
        /// holds the current rating, so BuildScore(10) starts full and BuildScore(0) starts at 0
        /// until a star is clicked.
        /// </summary>
        private Container BuildScore(int score)
        {
            TableGridView grid = new TableGridView(10);
            grid.InternalOffset = new Rect(0, 10, 0, 10);
            grid.DockStype = DockStype.Top;
            grid.Height = 140;
            List<Button> btns = new List<Button>();
            grid.Tag = score;
            for (int i = 0; i < 10; i++)
            {
                Button btn = new Button();
                if (i < score)
                {
                    btn.active = btn.normal = Resource.EnterpriseEdu.问卷_黄星星;
                }
                else
                {
                    btn.active = btn.normal = Resource.EnterpriseEdu.问卷_灰星星;
                }
                btn.AsyncAction = true;
                // Star numbers run 1 to 10, so a star's Tag is also the rating it sets.
                btn.Tag = i + 1;
                // Each pass declares a new btn, so each handler sees its own star. The handlers
                // run only after the loop has finished, when btns holds all 10 buttons. Clicking
                // the 4th star sets grid.Tag to 4, turns stars 1–4 yellow and turns 5–10 gray.
                btn.OnClick = delegate()
                {
                    grid.Tag = btn.Tag;
                    foreach (Button t in btns)
                    {
                        if ((int)t.Tag <= (int)btn.Tag)
                        {
                            t.active = t.normal = Resource.EnterpriseEdu.问卷_黄星星;
                        }
                        else
                        {
                            t.active = t.normal = Resource.EnterpriseEdu.问卷_灰星星;
                        }
                    }
                };
                btn.Style = ImageStyle.居中;
                btn.Height = 100;
                btns.Add(btn);
            }
            grid.AddAll(btns.ToArray());
            return grid;
        }

        /// <summary>
        /// Runs once from the constructor; calling it a second time would add duplicate keys and
        /// make scoreList.Add throw.
        /// </summary>
        void Flush(JsonData r)
        {
            Body.InternalOffset = new Rect(40, 32, 40, 32);
            // The page title changes from the constructor's fixed text to the course title taken
            // from the form.
            titleLabel.Text = (string)r["data"]["courseTitleZh"];
            Label title = new Label();
            title.Text = "课程评分";
            title.FontSize = 70;
            title.ForeColor = Configure.颜色5;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            title.TextHorizontalAlign = TextHorizontalAlign.Center;
            title.DockStype = DockStype.Top;
            title.Height = 100;
            Body.AddChild(title);

            Panel tPanel = new Panel();
            tPanel.DockStype = DockStype.Top;
            tPanel.Height = 12;
            tPanel.BackGroundColor = Configure.颜色8;
            Body.AddChild(tPanel);

            Panel panel = new Panel();
            panel.DockStype = DockStype.Top;
            panel.Height = 30;
            Body.AddChild(panel);

            // The overall rating starts at 10 stars, so praisePoint is sent as 10 unless the
            // learner changes it.
            defaultScore = BuildScore(10);
            Body.AddChild(defaultScore);

            CheckBoxGrid cbg = new CheckBoxGrid(2, false, "不推荐", "推荐");
            cbg.DockStype = DockStype.Top;
            cbg.FontSize = Configure.字体大小3;
            cbg.ForeColor = Configure.颜色5;
            cbg.GridColor = Toolkit.GetColor(0xdcdcdc);
            cbg.GridSize = 1;
            cbg.AutoHeight = true;
            // Index 1 is "推荐", so the form opens with "recommend" chosen; GetAnswerJson sends
            // isRecommend as whether index 1 is selected.
            cbg.Select(1);
            cbg.Padding = 60;
            reconmend = cbg;
            Body.AddChild(cbg);

            Panel tPanel2 = new Panel();
            tPanel2.DockStype = DockStype.Top;
            tPanel2.Height = 30;
            Body.AddChild(tPanel2);

            defaultInput = BuildInput();
            Body.AddChild(defaultInput);

            Panel panel3 = new Panel();
            panel3.DockStype = DockStype.Top;
            panel3.Height = 30;
            Body.AddChild(panel3);

            // The "课程调查" heading and its divider are added only when the form has at least one
            // item; with an empty list the page goes straight from the text box to the submit
            // button.
            if (r["data"]["items"].Count > 0)
            {
                Panel panel1 = new Panel();
                panel1.DockStype = DockStype.Top;
                panel1.Height = 30;
                Body.AddChild(panel1);

                Label title1 = new Label();
                title1.Text = "课程调查";
                title1.FontSize = 70;
                title1.ForeColor = Configure.颜色5;
                title1.TextVerticalAlign = TextVerticalAlign.Middle;
                title1.TextHorizontalAlign = TextHorizontalAlign.Center;
                title1.DockStype = DockStype.Top;
                title1.Height = 100;
                Body.AddChild(title1);

                Panel tPanel1 = new Panel();
                tPanel1.DockStype = DockStype.Top;
                tPanel1.Height = 12;
                tPanel1.BackGroundColor = Configure.颜色8;
                Body.AddChild(tPanel1);

                for (int i = 0; i < r["data"]["items"].Count; i++)
                {
                    Panel panel2 = new Panel();
                    panel2.DockStype = DockStype.Top;
                    panel2.Height = 30;
                    Body.AddChild(panel2);

                    Label txt = new Label();
                    // Items are numbered from 1 on screen, for example "1、" followed by the body,
                    // while the dictionaries use the 0-based index.
                    txt.Text = (i + 1).ToString() + "、" + (string)r["data"]["items"][i]["body"];
                    txt.FontSize = Configure.字体大小4;
                    txt.ForeColor = Configure.颜色5;
                    txt.TextVerticalAlign = TextVerticalAlign.Middle;
                    txt.TextHorizontalAlign = TextHorizontalAlign.Left;
                    txt.DockStype = DockStype.Top;
                    txt.WordWarp = true;
                    txt.AutoSize = true;
                    Body.AddChild(txt);

                    Container score = null;
                    // An item can have a star grid, a text box, both, or neither; the extra
                    // 30-high spacer comes only after a text box.
                    if ((bool)r["data"]["items"][i]["isScore"])
                    {
                        score = BuildScore(0);
                        Body.AddChild(score);
                    }

                    Container reply = null;
                    if ((bool)r["data"]["items"][i]["isFillout"])
                    {
                        reply = BuildInput();
                        Body.AddChild(reply);

                        Panel pl = new Panel();
                        pl.DockStype = DockStype.Top;
                        pl.Height = 30;
                        Body.AddChild(pl);
                    }

                    scoreList.Add(i, score);
                    replyList.Add(i, reply);
                }
            }

            Panel tPanel3 = new Panel();
            tPanel3.DockStype = DockStype.Top;
            tPanel3.Height = 30;
            Body.AddChild(tPanel3);

            Button submitButton = new Button();
            submitButton.DockStype = DockStype.Full;
            submitButton.active = submitButton.normal = GDI.GetSingleColorTexture(Configure.颜色7);
            submitButton.Text = "提 交";
            submitButton.ForeColor = Color.white;
            submitButton.FontSize = Configure.字体大小5;
            submitButton.OnClick = delegate()
            {
                // GetAnswerJson reads SelectedIndics[0], so submitting with nothing selected is
                // stopped here, before that index is used.
                if (reconmend.SelectedIndics.Count == 0)
                {
                    MessageBox.Show("请选择是否推荐？");
                    return;
                }
                IMsgBox m = MessageBox.Show("确定要提交评分吗？",true);
                // Save runs only when the confirmation box is accepted; cancelling leaves the page
                // as it is.
                m.SetDone(delegate()
                {
                    Save();
                    
                });
                
            };
            Panel buttonPanel = new Panel();
            buttonPanel.InternalOffset = new Rect(20, 20, 20, 20);
            buttonPanel.Height = 180;
            buttonPanel.DockStype = DockStype.Top;
            buttonPanel.AddChild(submitButton);
            Body.AddChild(buttonPanel);

            Panel panel4 = new Panel();
            panel4.DockStype = DockStype.Top;
            panel4.Height = 30;
            Body.AddChild(panel4);

        }

        /// <summary>
        /// Writes one JSON object with the lesson and course ids, the overall rating, remarks and
        /// recommend flag, plus an items array. Each entry in that array copies the item's form
        /// fields and adds the learner's score and reply.
        /// </summary>
        public string GetAnswerJson()
        {
            JsonWriter wr = new JsonWriter();
            wr.WriteObjectStart();
            wr.WritePropertyName("lessonId");
            wr.Write((int)form["data"]["lessonId"]);
            wr.WritePropertyName("courseId");
            wr.Write((int)form["data"]["courseId"]);
            wr.WritePropertyName("courseTitleZh");
            wr.Write((string)form["data"]["courseTitleZh"]);
            wr.WritePropertyName("praisePoint");
            // The star grid's Tag is an int set either by BuildScore or by a star click, so this
            // cast reads the current rating.
            wr.Write((int)defaultScore.Tag);
            wr.WritePropertyName("praiseRemarks");
            wr.Write(defaultInput.Controls[0].Text);
            wr.WritePropertyName("isRecommend");
            wr.Write(reconmend.SelectedIndics[0] == 1);
            wr.WritePropertyName("items");//问题选项
            wr.WriteArrayStart();
            for (int i = 0; i < form["data"]["items"].Count; i++)
            {
                wr.WriteObjectStart();
                wr.WritePropertyName("surveyItemId");
                wr.Write((int)form["data"]["items"][i]["surveyItemId"]);
                wr.WritePropertyName("surveyItemKind");
                wr.Write((int)form["data"]["items"][i]["surveyItemKind"]);
                wr.WritePropertyName("body");
                wr.Write((string)form["data"]["items"][i]["body"]);
                wr.WritePropertyName("isScore");
                wr.Write((bool)form["data"]["items"][i]["isScore"]);
                wr.WritePropertyName("isFillout");
                wr.Write((bool)form["data"]["items"][i]["isFillout"]);
                wr.WritePropertyName("score");
                // A scored item that was never clicked still sends 0, which is the starting Tag
                // from BuildScore(0); null is sent only for items that have no star grid.
                if (scoreList[i] != null)
                {
                    wr.Write((int)scoreList[i].Tag);
                }
                else
                {
                    // The cast to string picks a Write overload for a null value, so the property
                    // is written as JSON null.
                    wr.Write((string)null);
                }

                wr.WritePropertyName("reply");
                if (replyList[i] != null)
                {
                    // Controls[0] is the TextBox added in BuildInput.
                    wr.Write(replyList[i].Controls[0].Text);
                }
                else
                {
                    wr.Write((string)null);
                }

                wr.WriteObjectEnd();
            }
            wr.WriteArrayEnd();
            wr.WriteObjectEnd();
            
            return wr.ToString();
        }

        void Save()
        {
            // The server's reply decides the outcome: "err" shows that message and keeps the page
            // open, and "success" shows a message and closes the page. If the reply has neither,
            // nothing is shown and the page stays open.
            JsonData r = API.appSaveSurvey(GetAnswerJson());
            if (r["err"] != null)
            {
                MessageBox.Show(r["err"].ToString());
            }
            else if (r["success"] != null)
            {
                // A prompt in the reply's data is shown in preference to the plain success value.
                if(r["data"]["prompt"]!=null)
                {
                    MessageBox.Show(r["data"]["prompt"].ToString());
                }
                else
                {
                    MessageBox.Show(r["success"].ToString());
                }
                Close();
            }
        }
    }
}
