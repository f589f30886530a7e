/*
 * Shows a homework or exam paper loaded from the server, lets the learner answer it, and submits
 * the answers. SetId must run after construction: it clears any earlier paper and asks the API to
 * start the assessment. It then builds one TableGridView per question inside questContainer, plus
 * one numbered jump button per question in the slide-out menu. Each answer widget's change
 * callback recolours its jump button and calls FlushPersent, which sizes the progress bar from how
 * many buttons carry donecolor. OnGUI runs a countdown for timed papers and closes the page on
 * timeout. Submitting asks for confirmation, then calls Save, which sends GetAnswerJson's output
 * and then closes the page or reports the score.
 */
using LitJson;
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;
using Control = U3D.Assets.Framework.Control;
namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// The same page instance can be reloaded with a different paper by calling SetId again.
    /// </summary>
    class HomeWork : Two
    {
        /// <summary>
        /// Paper fields read from paperInfo in SetId and sent back unchanged by Save.
        /// </summary>
        string assessName;
        int domainId;
        int domainType;
        
        /// <summary>
        /// Records the exam argument of SetId; the start call itself is chosen from that argument
        /// directly.
        /// </summary>
        bool bExam;
        string startedAt;
        string m_courseName;
        /// <summary>
        /// Slide-out menu that holds jumpPanel; togglemenu shows and hides it, and clicking a jump
        /// button hides it.
        /// </summary>
        AutoHideMenu menu;
        /// <summary>
        /// Yellow bar that stays hidden until the first answer change; FlushPersent places it over
        /// headline and sets its width.
        /// </summary>
        ImageBox progressbar;
        /// <summary>
        /// One TableGridView per question in paper order, each tagged with its question JsonData;
        /// its Count is the question total in the header, and GetAnswerJson walks it to collect
        /// answers.
        /// </summary>
        List<TableGridView> optionlist; 
        /// <summary>
        /// Marks a jump button as answered; FlushPersent counts buttons by testing their colour for
        /// equality with this value, so the callbacks must assign exactly this value.
        /// </summary>
        Color donecolor;
        /// <summary>
        /// Holds exactly one jump button per question, which FlushPersent uses as its total.
        /// </summary>
        FlowLayoutPanel jumpPanel;
        /// <summary>
        /// Time limit in seconds, or 0xffff * 20 when the paper has no maxMinute; any value at or
        /// above 0xffff * 10 turns off the countdown in OnGUI.
        /// </summary>
        int maxExpiredTime;
        /// <summary>
        /// Platform tick count taken when a timed paper loads; OnGUI divides elapsed ticks by 1000
        /// to get seconds.
        /// </summary>
        int startTick;
        /// <summary>
        /// Builds the empty paper page; SetId fills it. The back button asks before leaving and
        /// the title-bar list button opens the jump-to-question menu.
        /// </summary>
        public HomeWork(bool isExam) : base(isExam ? "考试" : "作业")
        {
            // The back button does not leave directly; closemenu closes the page only after the
            // user confirms.
            SetTitleLeftButton(Resource.Other.System_返回, closemenu);
            SetTitleRightButtons(new TextureObj[] { Resource.EnterpriseEdu.考试_题目列表 }, new Action[] { togglemenu });
            optionlist = new List<TableGridView>();
            donecolor = Configure.颜色8;
            // The labels and containers are created once here and reused, because SetId only
            // clears them and adds them again for each paper.
            left = new Label();
            right = new Label();
            questContainer = new FlowLayoutPanel();
            questContainer.Height = Body.Height;
            jumpPanel = new FlowLayoutPanel();
            progressbar = new ImageBox();
            progressbar.Image = GDI.GetSingleColorTexture(Color.yellow);
            progressbar.Visible = false;
            AddChild(progressbar);
            // The menu starts empty; SetId adds jumpPanel to it.
            menu = new AutoHideMenu(0.666f);
            AddChild(menu);
        }
        public override void OnGUI()
        {
            // Untimed papers hold 0xffff * 20, which fails this test, so neither the countdown
            // text nor the timeout runs for them.
            if (maxExpiredTime < 0xffff * 10)
            {
                questContainer.Height = Body.Height - Title.Height;
                // Remaining seconds: for a 30-minute paper maxExpiredTime is 1800, and 90000 ticks
                // after startTick this gives 1800 - 90 = 1710.
                int exparedtime = maxExpiredTime - (Platform.GetTickCount() - startTick) / 1000;
                // The Enabled test lets the timeout branch act only while the questions are
                // enabled. With a maxMinute of zero, maxExpiredTime is 0 and this branch never
                // closes the page.
                if (exparedtime < 0 && maxExpiredTime > 0 && questContainer.Enabled)
                {
                    questContainer.Enabled = false;
                    right.Text = "已超时";
                    Close();
                }
                else
                {
                    questContainer.Enabled = true;
                    right.Text = string.Format("剩余:{0}", exparedtime.SecToTime());
                }
            }
            base.OnGUI();
        } 

        Label right;
        Label left;
        FlowLayoutPanel questContainer;
        /// <summary>
        /// Takes the domain id sent with the saved answers, the id passed to the start call,
        /// whether to start an exam or homework, and the course name shown above the questions.
        /// </summary>
        public void SetId(int dId,int getId, bool exam,string cname)
        {
            m_courseName = cname;
            bExam = exam;
            // Everything from a previously loaded paper is cleared first, so the same page can
            // show another paper without leftover questions, buttons or answers.
            Body.Controls.Clear();
            questContainer.Controls.Clear();
            menu.Controls.Clear();
            jumpPanel.Controls.Clear();
            progressbar.Visible = false;
            optionlist.Clear();
            JsonData jsondata = null;
            domainId = dId;
            // The start call supplies the whole paper. On a service data error the page reports it
            // and closes without building anything.
            try
            {
                if (exam)
                {
                    jsondata = API.appStartExam(getId);
                }
                else
                {
                    jsondata = API.appStartHomework(getId);
                }
            }
            catch (Other.UserException.ServiceDataError e)
            {
                GDI.DoException("作业", e);
                Close();
                return;
            }
            // These three values are stored only so that Save can send them back with the answers.
            assessName = jsondata["data"]["paperInfo"]["assessName"].ToString();
            domainType = (int)jsondata["data"]["paperInfo"]["domainType"];
            startedAt = jsondata["data"]["paperInfo"]["startedAt"].ToString();
            int curQuestCount = 0;
            // A maxMinute entry marks a timed paper. The limit is converted to seconds, the clock
            // starts now, and a tinted header row goes above the questions, with totals on the
            // left and remaining time on the right.
            if (jsondata["data"]["paperInfo"]["maxMinute"] != null)
            {
                maxExpiredTime = 60 * (int)jsondata["data"]["paperInfo"]["maxMinute"];
                startTick = Platform.GetTickCount();
                Panel header = new Panel();
                header.InternalOffset = new Rect(32, 0, 32, 0);
                header.DockStype = DockStype.HorizontalBottom;
                header.Height = Title.Height;
                header.BackGroundColor = Color.yellow;
                // Quartering the alpha gives the header a translucent yellow tint.
                header.BackGroundColor.a /= 4;
                Body.AddChild(header);
                left.DockStype = DockStype.Full;
                left.TextHorizontalAlign = TextHorizontalAlign.Left;
                left.TextVerticalAlign = TextVerticalAlign.Middle;
                left.ForeColor = Configure.颜色5;
                left.FontSize = Configure.字体大小4;
                header.AddChild(left);
                right.DockStype = DockStype.Full;
                right.Text = string.Format("1:36", 0, 0);
                right.TextHorizontalAlign = TextHorizontalAlign.Right;
                right.TextVerticalAlign = TextVerticalAlign.Middle;
                right.ForeColor = Configure.颜色7;
                right.FontSize = Configure.字体大小4;
                header.AddChild(right);
            }
            else
            {
                // Sentinel above the OnGUI threshold, so untimed papers get no countdown and no
                // timeout.
                maxExpiredTime = 0xffff * 20;
            }
            questContainer.DockStype = DockStype.HorizontalBottom ;
            Body.AddChild(questContainer);
            // totalQuestCount is counted here but never read.
            int totalQuestCount = 0;
            for (int i = 0; i < jsondata["data"]["paperInfo"]["kinds"].Count; i++)
            {
                for (int j = 0; j < jsondata["data"]["paperInfo"]["kinds"][i]["items"].Count; j++)
                {
                    totalQuestCount++;
                }
            }

            // The course name label is the first child of questContainer, above every question
            // block.
            var courseNamelabel = new Label();
            courseNamelabel.Text = this.m_courseName;
            courseNamelabel.FontSize = 70;
            courseNamelabel.ForeColor = Configure.颜色6;
            courseNamelabel.TextVerticalAlign = TextVerticalAlign.Middle;
            courseNamelabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            courseNamelabel.DockStype = DockStype.HorizontalBottom;
            courseNamelabel.Height = 160;
            questContainer.AddChild(courseNamelabel);
            //-----------------重要按钮切分线----------------------
            jumpPanel.DockStype = DockStype.Full;
            jumpPanel.InternalOffset = new Rect(5, 5, 0, 0);
            menu.BackGroundColor = Color.clear;
            menu.BackgroundImage = null;
            jumpPanel.BackGroundColor = Color.gray;
            jumpPanel.BackGroundColor.a /= 2;
            menu.AddChild(jumpPanel);
            int questScore = 0;
            // Questions are laid out group by group in the server's kinds order; each group that
            // has items gets a grey title bar taken from its title field.
            for (int x = 0; x < jsondata["data"]["paperInfo"]["kinds"].Count; x++)
            {
                if (jsondata["data"]["paperInfo"]["kinds"][x]["items"].Count > 0)
                {
                    Panel partHeaderContainer = new Panel();
                    partHeaderContainer.Height = 120;
                    partHeaderContainer.DockStype = DockStype.HorizontalBottom;
                    partHeaderContainer.InternalOffset = new Rect(20, 20, 20, 20);
                    partHeaderContainer.BackGroundColor = 0xdcdcdc.GetColor();
                    questContainer.AddChild(partHeaderContainer);

                    Label header = new Label();
                    header.Text = (string)jsondata["data"]["paperInfo"]["kinds"][x]["title"];
                    header.FontSize = Configure.字体大小4;
                    header.ForeColor = Configure.颜色5;
                    header.TextVerticalAlign = TextVerticalAlign.Middle;
                    header.DockStype = DockStype.Full;
                    partHeaderContainer.AddChild(header);
                }
                for (int y = 0; y < jsondata["data"]["paperInfo"]["kinds"][x]["items"].Count; y++)
                {
                    // A 40-pixel spacer goes above each question.
                    Panel p = new Panel();
                    p.Height = 40;
                    p.DockStype = DockStype.HorizontalBottom;
                    questContainer.AddChild(p);

                    // AutoHeight lets the question view grow to fit its title and answer widgets.
                    TableGridView currentview = new TableGridView(0.13f);
                    currentview.AllowWarp = true;
                    currentview.DockStype = DockStype.HorizontalBottom;
                    currentview.AutoHeight = true;
                    // The question JsonData is kept in Tag so GetAnswerJson can later read its
                    // itemId, Kind, SortOrder and options.
                    JsonData quest = jsondata["data"]["paperInfo"]["kinds"][x]["items"][y];
                    currentview.Tag = quest;
                    questContainer.InternalOffset = new Rect(32, 32, 32, 32);
                    questContainer.AddChild(currentview);
                    //--------------点选小框--------------
                    optionlist.Add(currentview);
                    // Each jump button carries its question view in Tag and starts white; the
                    // answer callbacks below turn it donecolor.
                    Button jump = new Button();
                    jump.Tag = currentview;
                    jump.Height = 210;
                    jump.AsyncAction = true;
                    jump.Width = 210;
                    jump.FontSize = Configure.字体大小4;

                    // The button shows curQuestCount + 1 before the title below increments
                    // curQuestCount, so both use the same number: the first question gets button 1
                    // and a title starting 1、.
                    jump.Text = (curQuestCount + 1).ToString();
                    jump.ForeColor = Configure.颜色5;
                    jump.BackColor = Color.white;
                    jump.OnClick = () =>
                    {
                        // Clicking scrolls questContainer to this question's view and hides the
                        // menu.
                        questContainer.ScrollPosition.y = currentview.Y;
                        menu.Hiden = true;
                    };
                    jumpPanel.AddChild(jump);
                    //重新加载分类
                    currentview.Controls.Clear();
                    currentview.ForeColor = Configure.颜色5;
                    currentview.FontSize = Configure.字体大小4;
                    //组织作业内容
                    string qcontent = quest["Body"].ToString().ReplaceHtmlTag().Trim();
                    // The title is the question body with HTML tags removed and trimmed, prefixed
                    // by its number and followed by its score in brackets.
                    var qindex = currentview.BuildItem(string.Format("{0}、{1} ({2}分)", ++curQuestCount, qcontent, quest["Score"].ToString()), null);
                    qindex.AutoSize = true;
                    qindex.WordWarp = true;
                    currentview.AddControlLine(new Control[] { qindex });
                    int maxNumberInLine = 1;
                    // Scores add up here for the header text set at the end of SetId.
                    questScore += (int)quest["Score"];
                    // Kind picks the answer widget: 0 single choice in a two-column grid, 1
                    // multiple choice, 2 true or false, 3 fill in the blanks; any other kind gets
                    // only its title.
                    switch ((int)quest["Kind"])
                    {
                        case 0://单选
                            Dictionary<string, object> options = new Dictionary<string, object>();
                            int count1 = quest["options"].Count;
                            for (int z = 0; z < count1; z++)
                            {
                                // Option bodies are the dictionary keys and optionIds the values,
                                // so two options with the same text make Add throw.
                                options.Add((string)quest["options"][z]["Body"], quest["options"][z]["optionId"].ToString());
                            }
                            CheckBoxGrid singleCheck = new CheckBoxGrid(2);
                            singleCheck.SetList(false, options);
                            singleCheck.FontSize = Configure.字体大小3;
                            singleCheck.ForeColor = Configure.颜色5;
                            singleCheck.GridColor = 0xdcdcdc.GetColor();
                            singleCheck.GridSize = 1;
                            singleCheck.AutoHeight = true;
                            singleCheck.Padding = 60;
                            // Any state change, even clearing a choice, marks the question
                            // answered and refreshes the progress bar.
                            singleCheck.OnItemStateChanged = (item)=>
                                {
                                    jump.BackColor = donecolor ;
                                    FlushPersent();
                                    return true;
                                };
                            currentview.AddControlLine(new Control[] { singleCheck });
                            currentview.Visible = true;
                            break;
                        case 1:
                            Dictionary<string, object> multiOptions = new Dictionary<string, object>();
                            int count2 = quest["options"].Count;
                            for (int z = 0; z < count2; z++)
                            {
                                // Options get letter prefixes counting from 97, the character a,
                                // so the third option reads c、 followed by its body.
                                multiOptions.Add(((char)(97 + z)) + "、" + (string)quest["options"][z]["Body"], quest["options"][z]["optionId"].ToString());
                            }
                            // maxNumberInLine is 1, so each option takes its own row.
                            CheckBoxGrid multiCheck = new CheckBoxGrid(maxNumberInLine);
                            multiCheck.SetList(true, multiOptions);
                            multiCheck.FontSize = Configure.字体大小3;
                            multiCheck.ForeColor = Configure.颜色5;
                            multiCheck.GridColor = 0xdcdcdc.GetColor();
                            multiCheck.GridSize = 1;
                            multiCheck.AutoHeight = true;
                            multiCheck.Padding = 60;
                            multiCheck.OnItemStateChanged = (item)=>
                            {
                                jump.BackColor = donecolor;
                                FlushPersent();
                                return true;
                            };
                            currentview.AddControlLine(new Control[] { multiCheck });
                            currentview.Visible = true;
                            break;
                        case 2:
                            //判断题
                            Dictionary<string, object> yesOrNoOptions = new Dictionary<string, object>();
                            int count3 =  quest["options"].Count;
                            for (int z = 0; z < count3; z++)
                            {
                                yesOrNoOptions.Add(((char)(97 + z)) + "、" + (string)quest["options"][z]["Body"], quest["options"][z]["optionId"].ToString());
                            }
                            CheckBoxGrid yesOrNoCheck = new CheckBoxGrid(maxNumberInLine);
                            // Laid out like multiple choice, but SetList gets false, as the
                            // single-choice grid does, instead of true.
                            yesOrNoCheck.SetList(false, yesOrNoOptions);
                            yesOrNoCheck.FontSize = Configure.字体大小3;
                            yesOrNoCheck.ForeColor = Configure.颜色5;
                            yesOrNoCheck.GridColor = 0xdcdcdc.GetColor();
                            yesOrNoCheck.GridSize = 1;
                            yesOrNoCheck.AutoHeight = true;
                            yesOrNoCheck.Padding = 60;
                            yesOrNoCheck.OnItemStateChanged = (item)=>
                            {
                                jump.BackColor = donecolor;
                                FlushPersent();
                                return true;
                            };
                            currentview.AddControlLine(new Control[] { yesOrNoCheck });
                            currentview.Visible = true;
                            break;
                        case 3:
                            //填空题
                            int bc = quest["options"].Count;
                            currentview.FontSize = Configure.字体大小2;
                            currentview.ForeColor = Configure.颜色3;
                            // Each option gets a bordered answer row, made of a numbered label and
                            // a TextBox tagged with that option's optionId, then a 30-pixel
                            // spacer.
                            for (int i = 0; i < bc; i++)
                            {
                                TableGridView answerLine = new TableGridView(0.13f);
                                answerLine.BorderSize = 1;
                                answerLine.Padding = 50;
                                answerLine.BorderColor = 0xdcdcdc.GetColor();
                                answerLine.AutoHeight = true;
                                answerLine.InternalOffset = new Rect(10, 10, 10, 10);
                                Label label1 = new Label();
                                label1.Text = string.Format("填空{0}:", i + 1);
                                label1.FontSize = Configure.字体大小3;
                                label1.ForeColor = Configure.颜色5;
                                label1.TextVerticalAlign = TextVerticalAlign.Middle;

                                TextBox box = new TextBox();
                                box.Tag = quest["options"][i]["optionId"];
                                box.FontSize = Configure.字体大小3;
                                box.ForeColor = Configure.颜色5;
                                box.BackColor.a = 0;
                                box.TextHorizontalAlign = TextHorizontalAlign.Left;
                                box.TextVerticalAlign = TextVerticalAlign.Middle;
                                box.Height = 60;
                                // An empty box turns the button back to white and a non-empty one
                                // to donecolor; with several blanks, the box edited last decides
                                // the colour.
                                box.TextChanged = () =>
                                {
                                    if (!string.IsNullOrEmpty(box.Text))
                                    {
                                        jump.BackColor = donecolor;
                                    }
                                    else
                                    {
                                        jump.BackColor = Color.white;
                                    }
                                    FlushPersent();
                                };
                                box.EmptyText = string.Format("在此输入第{0}空的答案", i + 1);
                                answerLine.AddObjectLine(new Control[]{label1 , box});
                                currentview.AddChild(answerLine);
                                Panel ql = new Panel();
                                ql.Height = 30;
                                ql.DockStype = DockStype.HorizontalBottom ;
                                currentview.AddChild(ql);
                            }
                            currentview.Visible = true;
                            break;
                    }
                    // A 30-pixel spacer closes each question block.
                    Panel cc = new Panel();
                    cc.Height = 30;
                    cc.DockStype = DockStype.HorizontalBottom;
                    questContainer.AddChild(cc);
                }
            }
            // The submit button is the last child of questContainer and runs Save only after the
            // user confirms.
            Button submit = new Button();
            submit.DockStype = DockStype.Full;
            submit.active = submit.normal = GDI.GetSingleColorTexture(Configure.颜色7);
            submit.Text = "提 交";
            submit.ForeColor = Color.white;
            submit.FontSize = Configure.字体大小5;
            submit.OnClick = () =>
            {
                MessageBox.Show("确定要提交答案吗？", true).SetDone(() => { Save(); });
            };
            Panel sp = new Panel();
            sp.InternalOffset = new Rect(20, 20, 20, 20);
            sp.Height = 180;
            sp.DockStype = DockStype.HorizontalBottom;
            sp.AddChild(submit);
            questContainer.AddChild(sp);
            // Totals come from optionlist's count and the summed scores. The left label is added
            // to the header only for timed papers, so untimed papers do not display this text.
            left.Text = string.Format("共{0}题，{1}分，计时{2}", optionlist.Count, questScore, Toolkit.SecToTime(maxExpiredTime));
        }

        #region 选项排序
        /// <summary>
        /// 冒泡排序法
        /// </summary>
        /// <param name="list">int数组</param>
        public static void BubbleSort(List<int> list)
        {
            // Sorts ascending in place. Whenever a later element is smaller than position i, the
            // two swap, so 3,1,2 becomes 1,3,2 on the first pass and 1,2,3 on the second.
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = i; j < list.Count; j++)
                {
                    if (list[i] > list[j])
                    {
                        int tem = list[i];
                        list[i] = list[j];
                        list[j] = tem;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Builds the answer sheet as a JSON array with one object per question, grouped by Kind
        /// from 0 to 3 and, within a kind, by ascending SortOrder; index numbers questions in that
        /// output order.
        /// </summary>
        public string GetAnswerJson()
        {
            JsonWriter writer = new JsonWriter();
            writer.WriteArrayStart();
            int index = 0;
            // The distinct SortOrder values of all questions, sorted ascending, give the order
            // within each kind.
            List<int> sortlist = new List<int>();
            foreach (TableGridView x in optionlist)
            {
                JsonData quest = x.Tag as JsonData;
                int SortOrder = (int)quest["SortOrder"];
                if (!sortlist.Contains(SortOrder))
                {
                    sortlist.Add(SortOrder);
                }
            }
            BubbleSort(sortlist);
            // Looping over kinds 0 to 3 and skipping mismatches below means a question whose Kind
            // is outside 0 to 3 never appears in the output.
            for (int i = 0; i < 4; i++)
            {
                foreach(int sortIndex in sortlist)
                {
                    foreach (TableGridView x in optionlist)
                    {
                        JsonData quest = x.Tag as JsonData;
                        int SortOrder = (int)quest["SortOrder"];
                        int itemId = (int)quest["itemId"];
                        int kind = (int)quest["Kind"];
                        //为什么要这样呢？因为服务端json的问题，kind的值要是int[4]型的个数必须是4个 ，所以先依次把每种类型的题目排好序
                        if (i != kind)
                        {
                            continue;
                        }
                        if (SortOrder != sortIndex)
                        {
                            continue;
                        }
                        writer.WriteObjectStart();
                        writer.WritePropertyName("itemId");
                        writer.Write(itemId);
                        writer.WritePropertyName("kind");
                        // kind is written as a string, while itemId, SortOrder and index are
                        // written as numbers.
                        writer.Write(kind.ToString());
                        writer.WritePropertyName("SortOrder");
                        writer.Write(SortOrder);
                        writer.WritePropertyName("index");
                        writer.Write(index++);
                        writer.WritePropertyName("answer");
                        writer.WriteArrayStart();
                        switch (kind)
                        {
                            case 0://单项选择题
                            case 1://多项选择题
                            case 2://判断题
                                // The selected positions come from the first CheckBoxGrid among
                                // the view's direct children.
                                List<int> answerIndex = null;
                                //找到CheckBoxGrid
                                foreach (Control ctrl in x.Controls)
                                {
                                    if (ctrl is CheckBoxGrid)
                                    {
                                        answerIndex = (ctrl as CheckBoxGrid).SelectedIndics;
                                        break;
                                    }
                                }
                                // Keying by optionId makes the SortedList yield options in
                                // ascending optionId order; a repeated optionId makes Add throw.
                                SortedList<int, int> sportItem = new SortedList<int, int>();
                                for (int count1 = 0; count1 < quest["options"].Count; count1++)
                                {
                                    var key = (int)quest["options"][count1]["optionId"];
                                    sportItem.Add(key, key);
                                }
                                foreach(var sortItem in sportItem)
                                {
                                    // For each optionId, this loop finds the option's position in
                                    // the options array. That position is written as index and
                                    // checked against SelectedIndics. Options with ids 12 and 7 at
                                    // positions 0 and 1 come out as id 7 with index 1, then id 12
                                    // with index 0.
                                    for (int count1 = 0; count1 < quest["options"].Count; count1++)
                                    {
                                        var itemSortOrder = (int)quest["options"][count1]["optionId"];
                                        if (sortItem.Key != itemSortOrder)
                                        {
                                            continue;
                                        }
                                        writer.WriteObjectStart();
                                        writer.WritePropertyName("optionId");
                                        writer.Write(itemSortOrder);
                                        writer.WritePropertyName("SortOrder");
                                        writer.Write((int)quest["options"][count1]["SortOrder"]);
                                        writer.WritePropertyName("index");
                                        writer.Write(count1);
                                        writer.WritePropertyName("answerAs");
                                        // answerAs is 1 when the option's position is among the
                                        // selected indices and 0 otherwise.
                                        writer.Write(answerIndex.Contains(count1) ? 1 : 0);
                                        writer.WriteObjectEnd();
                                    }
                                }
                                  
                                break;
                            case 3:
                                //填空
                                List<TextBox> tboptions = new List<TextBox>();
                                List<TableGridView> tableGridView = new List<TableGridView>();
                                foreach(Control ctrl in x.Controls)
                                {
                                    if (ctrl is TableGridView)
                                    {
                                        tableGridView.Add(ctrl as TableGridView);
                                    }
                                }
                                foreach(TableGridView tg in tableGridView)
                                {
                                    foreach (Control ctrl in tg.Controls)
                                    {
                                        if (ctrl is TextBox)
                                        {
                                            tboptions.Add(ctrl as TextBox);
                                        }
                                    }
                                }
                                SortedList<int, int> tbsportItem = new SortedList<int, int>();
                                for (int count1 = 0; count1 < quest["options"].Count; count1++)
                                {
                                    var key = (int)quest["options"][count1]["optionId"];
                                    tbsportItem.Add(key, key);
                                }
                                foreach (var sortItem in tbsportItem)
                                {
                                    for (int count1 = 0; count1 < quest["options"].Count; count1++)
                                    {
                                        var itemSortOrder = (int)quest["options"][count1]["optionId"];
                                        if (sortItem.Key != itemSortOrder)
                                        {
                                            continue;
                                        }
                                        writer.WriteObjectStart();
                                        writer.WritePropertyName("optionId");
                                        writer.Write(itemSortOrder);
                                        writer.WritePropertyName("SortOrder");
                                        writer.Write((int)quest["options"][count1]["SortOrder"]);
                                        writer.WritePropertyName("index");
                                        writer.Write(count1);
                                        writer.WritePropertyName("answerAs");
                                        // Fill-in answers send the typed text as answerAs instead
                                        // of 1 or 0; an untouched box sends its text as it stands.
                                        writer.Write(tboptions[count1].Text);
                                        writer.WriteObjectEnd();
                                    }
                                }
                                break;
                        }
                        writer.WriteArrayEnd();
                        writer.WriteObjectEnd();
                    }
                }
                
                
                
            }
           
            writer.WriteArrayEnd();
            string result = writer.ToString();
            // When Toolkit.IsDebug() is true, the finished JSON is also written to
            // HWGetAnswerJson.txt under GDI.AppDataPath.
            if (Toolkit.IsDebug())
            {
                string dmp = System.IO.Path.Combine(GDI.AppDataPath, "HWGetAnswerJson.txt");
                System.IO.File.WriteAllText(dmp, result);
            }
            return result;
        }

        /// <summary>
        /// Progress is the share of jump buttons painted donecolor. With 10 questions, 3 answered
        /// and a headline 1000 wide, the bar is 1000 * 3 / 10 = 300; multiplying before dividing
        /// stops integer division from truncating to zero.
        /// </summary>
        public void FlushPersent()
        {
            int count = jumpPanel.Controls.Count;
            int FinCount = 0;
            foreach (Control c in jumpPanel.Controls)
            {
                if ((c as Button).BackColor == donecolor)
                {
                    FinCount++;
                }
            }
            // The bar is laid over headline on every call, so it follows headline's current
            // position and size.
            progressbar.Height = headline.Height;
            progressbar.X = headline.X;
            progressbar.Y = headline.Y;
            progressbar.Visible = true;
            progressbar.Width = headline.Width * FinCount / count;
        }
        /// <summary>
        /// Sends the paper fields stored by SetId together with the answer JSON. A reply with an
        /// err entry is shown and the page stays open, so the user can submit again.
        /// </summary>
        void Save()
        {
            JsonData jsondata = API.appSaveAnswerSheet(assessName, domainId, domainType, startedAt,  GetAnswerJson());
            if(jsondata["err"] != null)
            {
                MessageBox.Show(jsondata["err"].ToString());
                return;
            }
            if (jsondata["success"] != null)
            {
                Close();
                // A reply without isPass marks a random homework, which goes to MySource.GoOnStudy
                // with the course name and OnClose. Otherwise the server's message and earned
                // score are shown after the page closes.
                if (jsondata["data"]["isPass"] == null)//是随机作业
                {
                    MySource.GoOnStudy( jsondata , this.m_courseName, OnClose);
                    return;
                }
                MessageBox.Show(string.Format("{0}，本次得分：{1}。", (string)jsondata["data"]["msg"], (int)jsondata["data"]["earnScore"]));
            }
        }
        /// <summary>
        /// Back button handler; the page closes only after the user confirms.
        /// </summary>
        void closemenu() {
            MessageBox.Show("是否确定要退出？", true).SetDone(()=> { Close(); });
        }
        /// <summary>
        /// Bound to the title-bar list button, and flips the menu between shown and hidden.
        /// </summary>
        void togglemenu() {
            menu.Hiden = !menu.Hiden;
        }
    }
    /// <summary>
    /// Orders ints from largest to smallest by returning y - x: Compare(5, 2) gives -3, so 5 sorts
    /// before 2.
    /// </summary>
    public class PersonComparer : IComparer<int>
    {

        public PersonComparer() { }

        public int Compare(int x, int y)
        {
            return y - x;
        }
    }
}
