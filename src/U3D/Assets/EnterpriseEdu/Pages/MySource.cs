/*
 * Builds the page that lists the user's required or elective courses and starts the next study
 * step from it. The constructor stores which kind to show and calls Flush. Flush fetches all
 * lessons through API.appMyLesson, clears Body and adds one card per matching lesson. A card's
 * play button calls GoOnStudy, which asks the server for the next step and, after the user
 * confirms, plays a video through ToStudy or opens a homework, exam or survey page. The card's
 * info strip opens Courseware. Flush is passed along as the completion callback, so the list can
 * rebuild itself when those pages close; it is also handed on to Platform.Play.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
using System;

using UnityEngine;

using LitJson;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Resource;

//我的课程
class MySource : Two
{
    /// <summary>
    /// Compared with each lesson's isElective flag in Flush; a lesson is listed only when the two
    /// values are equal.
    /// </summary>
    private bool m_bMust;

    public MySource(bool must) : base(must ? "必修课" : "选修课")
    {
        m_bMust = must;
        this.SetTitleLeftButtonBack();
        // Fills the list at construction; later refreshes come from the OnClose and onDone
        // callbacks that Flush wires to each card.
        this.Flush();
    }

    public override void OnGUI()
    {
        base.OnGUI();
    }

    //刷新一下界面
    public void Flush()
    {
        // Fetches every lesson on each call; the required/elective split happens in the loop
        // below, and the page is rebuilt from scratch each time.
        LitJson.JsonData result = API.appMyLesson();
        //清除原来的
        this.Body.Controls.Clear();
        this.Body.GridSize = 32;
        this.Body.BackGroundColor = U3D.Assets.Other.Toolkit.GetColor(0xe5e5e5);
        this.Body.InternalOffset = new Rect(32, 32, 0, 0);

        //如果没课程就显示提示
        if (result["data"]["lesson"].Count == 0)
        {
            // Only a notice: the loop then runs zero times and Body stays empty.
            GDI.Info("没有课程!");
        }

        // Lesson values are declared inside the loop body, so each iteration's click lambdas
        // capture their own lessonId, courseId, title and intro rather than the last card's.
        for (int i = 0; i < result["data"]["lesson"].Count; i++)
        {
            //排除不是需要的
            if (((bool)result["data"]["lesson"][i]["isElective"]) != m_bMust) continue;

            //有关课程ID的数据
            int lessonId = (int)result["data"]["lesson"][i]["lessonId"];
            int courseId = (int)result["data"]["lesson"][i]["courseId"];

            //需要显示的数据
            string courseTitle = result["data"]["lesson"][i]["courseTitleZh"].ToString();
            // These are the defaults shown when the server sends null for the study fields checked
            // below: the 还没有开始学习 text, 0 percent and an empty remaining-days label.
            string lectureTitle = "还没有开始学习";
            int lecturePercent = 0;
            string remainDays = String.Empty;
            // A null intro becomes an empty string before it is handed to Courseware.
            string intro = result["data"]["lesson"][i]["intro"] == null ? String.Empty : (string)result["data"]["lesson"][i]["intro"];
            bool canWatchVideo = (bool)result["data"]["lesson"][i]["courseIsVideo"];
            bool studyIsUrgent = (bool)result["data"]["lesson"][i]["studyUrgent"];

            //检查一下空数据
            if (result["data"]["lesson"][i]["studyTitle"] != null) lectureTitle = (string)result["data"]["lesson"][i]["studyTitle"];
            // studyPercent arrives as text such as "45%": the sign is stripped and the rest
            // parsed, giving 45; Int32.Parse throws on any other non-numeric text.
            if (result["data"]["lesson"][i]["studyPercent"] != null) lecturePercent = Int32.Parse(result["data"]["lesson"][i]["studyPercent"].ToString().Replace("%", String.Empty));
            if (result["data"]["lesson"][i]["studyDayRemain"] != null) remainDays = result["data"]["lesson"][i]["studyDayRemain"].ToString();

            //课程框
            Panel CoursePanel = new Panel();
            // Each card is 490 by 650, and every child below is placed inside it by fixed offsets
            // from these sizes.
            CoursePanel.Width = 490;
            CoursePanel.Height = 650;
            CoursePanel.BackGroundColor = Color.white;

            //课程封面
            Framework.UserControl.ImageBox Cover = new U3D.Assets.Framework.UserControl.ImageBox();
            Cover.Image = U3D.Assets.Other.Toolkit.GetTextureFromUrl((string)result["data"]["lesson"][i]["cover"]);

            //根据宽度来计算出改变的高
            Cover.Width = CoursePanel.Width;
            // Keeps the cover at 16:9 with integer division: 490 * 9 / 16 = 4410 / 16 = 275.
            Cover.Height = (Cover.Width * 9) / 16;
            Cover.Style = ImageStyle.拉伸;

            CoursePanel.AddChild(Cover);


            //播放按钮
            Framework.UserControl.Button PlayButton = new U3D.Assets.Framework.UserControl.Button();
            PlayButton.normal = PlayButton.active = U3D.Assets.Resource.EnterpriseEdu.我的课程_播放按钮;
            PlayButton.Width = 202;
            PlayButton.Height = 202;
            // X 144 with width 202 centres the button across the 490-wide card: 144 + 202 + 144 =
            // 490.
            PlayButton.X = 144;
            PlayButton.Y = 36;
            PlayButton.Style = ImageStyle.居中;
            // Flush is the completion callback, so the card list reloads after whatever step
            // GoOnStudy starts.
            PlayButton.OnClick = () => GoOnStudy(lessonId, courseTitle, Flush);
            CoursePanel.AddChild(PlayButton);

            //课程名
            Label CourseTitle = new Label();
            CourseTitle.FontSize = Configure.字体大小3;
            CourseTitle.ForeColor = Configure.颜色4;
            CourseTitle.X = 18;
            // Sits 35 below the cover's bottom edge, so moving or resizing the cover moves the
            // labels beneath it.
            CourseTitle.Y = 35 + Cover.Y + Cover.Height;
            CourseTitle.Text = courseTitle;
            CourseTitle.Width = 450;
            CourseTitle.Height = CourseTitle.FontSize + GDI.Padding;
            CoursePanel.AddChild(CourseTitle);

            //课件名
            Label LectureTitle = new Label();
            LectureTitle.FontSize = Configure.字体大小2;
            LectureTitle.ForeColor = Configure.颜色2;
            LectureTitle.X = 18;
            LectureTitle.Y = CourseTitle.Y + 70;
            LectureTitle.Text = lectureTitle;
            LectureTitle.Width = 450;
            LectureTitle.Height = LectureTitle.FontSize + GDI.Padding;
            CoursePanel.AddChild(LectureTitle);

            //进度条
            ProgressBar lectureProcess = new ProgressBar();
            lectureProcess.MaxValue = 100;
            // With MaxValue 100, the parsed percent maps straight onto the bar.
            lectureProcess.CurValue = lecturePercent;
            lectureProcess.Height = 6;
            lectureProcess.Width = 460;
            lectureProcess.X = 18;
            lectureProcess.Y = LectureTitle.Y + 80 + Configure.字体大小2;
            lectureProcess.ForeColor = U3D.Assets.Other.Toolkit.GetColor(0x55f6fe);
            lectureProcess.BackImage = GDI.GetSingleColorTexture(Configure.颜色4);
            lectureProcess.ForeImage = lectureProcess.Image = GDI.GetSingleColorTexture(lectureProcess.ForeColor);
            lectureProcess.BorderSize = 0;
            lectureProcess.Enabled = false;
            CoursePanel.AddChild(lectureProcess);

            //百分比数字
            Label Percent = new Label();
            Percent.FontSize = 58;
            Percent.ForeColor = Configure.颜色4;
            Percent.X = 300;
            Percent.Y = LectureTitle.Y + 55;
            Percent.TextHorizontalAlign = TextHorizontalAlign.Right;
            Percent.Text = lecturePercent + "%";
            // Runs from X 300 to 10 short of the card's right edge, giving 490 - 300 - 10 = 180
            // width for the right-aligned text.
            Percent.Width = CoursePanel.Width - Percent.X - 10;
            Percent.Height = Percent.FontSize + GDI.Padding;
            CoursePanel.AddChild(Percent);

            //课程详情
            Panel Info = new Panel();
            Info.X = 0;
            Info.Y = 530;
            Info.BackGroundColor = U3D.Assets.Other.Toolkit.GetColor(0xf5f5f5);
            Info.Width = CoursePanel.Width;
            // The strip runs from Y 530 to the card bottom, so it is 650 - 530 = 120 high;
            // RemainDays, Arrow and the video icon all take their height from it.
            Info.Height = CoursePanel.Height - Info.Y;
            // The lambda assigns OnClose on the new Courseware page, so closing that page
            // refreshes this list; the full lesson reply is passed to it as well.
            Info.OnClick = () => new Courseware(lessonId, courseId, intro, result).OnClose = this.Flush;
            CoursePanel.AddChild(Info);

            //剩余日期
            Label RemainDays = new Label();
            RemainDays.FontSize = Configure.字体大小2;
            RemainDays.ForeColor = Configure.颜色4;
            RemainDays.X = 18;
            RemainDays.Y = 0;
            RemainDays.Text = remainDays;
            RemainDays.Width = 420;
            RemainDays.TextHorizontalAlign = TextHorizontalAlign.Left;
            // Urgent study turns the remaining-days text red, overriding the colour set above.
            if (studyIsUrgent) RemainDays.ForeColor = Color.red;
            RemainDays.TextVerticalAlign = TextVerticalAlign.Middle;
            RemainDays.Height = Info.Height;
            Info.AddChild(RemainDays);

            //箭头图标
            Framework.UserControl.ImageBox Arrow = new Framework.UserControl.ImageBox();
            Arrow.Height = Info.Height;
            Arrow.Width = 80;
            Arrow.Image = U3D.Assets.Resource.EnterpriseEdu.我的课程_展开;
            Arrow.Style = ImageStyle.靠左;
            Arrow.DockStype = DockStype.Right;
            Info.AddChild(Arrow);

            //是否有视频更新
            if (canWatchVideo)
            {
                Framework.UserControl.ImageBox canWatchVideoIcon = new Framework.UserControl.ImageBox();
                canWatchVideoIcon.Height = Info.Height - 10;
                canWatchVideoIcon.Width = 80;
                canWatchVideoIcon.Image = U3D.Assets.Resource.EnterpriseEdu.我的课程_视频标识;
                canWatchVideoIcon.Style = ImageStyle.居中;
                canWatchVideoIcon.DockStype = DockStype.Left;
                Info.AddChild(canWatchVideoIcon);
                // Moves the text past the 80-wide icon docked on the left: 18 + 80 = 98.
                RemainDays.X += canWatchVideoIcon.Width;
            }

            //添加到列表,就这样一行一行显示,不用太纠结移动端的屏幕类型.
            this.Body.AddChild(CoursePanel);
        }
    }

    /// <summary>
    /// Resolves the video address, formats the verification codes, builds the server callback URLs
    /// from the session cookie and hands everything to Platform.Play. When the reply has no
    /// address, it shows the reply and returns without passing onDone on.
    /// </summary>
    public static void ToStudy(int lessonId, int coursewareId, int lectureId, int framestart, int framelength, string studentId, int interval, string verifyCodes, System.Action onDone = null)
    {
        //构建文件类
        string file;
        if (Configure.UseHighBitrate)
        {


            // With high bitrate, the last "http" in the reply is used; the other branch uses the
            // first. For a reply holding two addresses on separate lines, this branch takes the
            // second one. Everything from the next CRLF onward is then cut off.
            string tmp = API.appEncodeVideoFilename(coursewareId);
            int current = tmp.LastIndexOf("http");
            // A reply without "http" is treated as a message: it is shown and playback does not
            // start.
            if (current < 0)
            {
                MessageBox.Show(tmp);
                return;
            }
            tmp = tmp.Substring(current);
            current = tmp.IndexOf("\r\n");
            if (current > 0) tmp = tmp.Substring(0, current);
            file = tmp;
        }
        else
        {
            string tmp = API.appEncodeVideoFilename(coursewareId);
            int current = tmp.IndexOf("http");
            if (current < 0)
            {
                MessageBox.Show(tmp);
                return;
            }
            tmp = tmp.Substring(current);
            current = tmp.IndexOf("\r\n");
            if (current > 0) tmp = tmp.Substring(0, current);
            file = tmp;
        }


        //验证码
        string verifyCode = string.Empty;
        // Empty input leaves verifyCode as an empty string, not an empty JSON array.
        if (!string.IsNullOrEmpty(verifyCodes))
        {
            // The input lists all times first, then all codes, separated by ';' or ','; each item
            // in the first half pairs with the same index in the second half. For example
            // "10;20,ab;cd" gives [{"time":10,"code":"ab"},{"time":20,"code":"cd"}]. With an odd
            // count the last item is left out, and times are inserted unquoted.
            string[] codes = verifyCodes.Split(new char[] { ';', ',' });
            for (int i = 0; i < codes.Length / 2; i++)
            {
                if (verifyCode.Length == 0) verifyCode += "["; else verifyCode += ",";
                verifyCode += "{\"time\":" + codes[i] + ",\"code\":\"" + codes[i + codes.Length / 2] + "\"}";
            }
            verifyCode += "]";
        }

        //构建接口
        string authKey = U3D.Assets.Other.Service.s_client.GetCookie(Configure.URL + Configure.Path);
        // The cookie string must contain "key=" followed later by ';'; the text between them
        // becomes authKey.
        int pos = authKey.IndexOf("key=");
        authKey = authKey.Substring(pos + 4);
        pos = authKey.IndexOf(";");
        authKey = authKey.Substring(0, pos);

        authKey = U3D.Assets.Other.Toolkit.EncodeArgument(authKey);
        // All four URLs below share authKey and lectureId; the literal %s markers in the point and
        // bookmark URLs reach Platform.Play unfilled.
        string lectureIdArgument = U3D.Assets.Other.Toolkit.EncodeArgument(lectureId.ToString());

        //同步信息
        string strPointApi = Configure.URL + Configure.Path + "appSavePlayerPoint.htm?authKey=" + authKey + "&lectureId=" + lectureIdArgument + "&pos=%s";

        //结束回调
        string strEndApi = Configure.URL + Configure.Path + "appFinishPlayerPoint.htm?authKey=" + authKey + "&lectureId=" + lectureIdArgument;

        //提交验证码
        string strCodeApi = Configure.URL + Configure.Path + "appSavePlayerVerify.htm?authKey=" + authKey + "&lectureId=" + lectureIdArgument;

        //保存读书笔记
        string strBookApi = Configure.URL + Configure.Path + "appCreateStudyBookmark.htm?authKey=" + authKey + "&lectureId=" + lectureIdArgument + "&frameStart=%s&title=%s";

        //传输给平台
        U3D.Assets.Other.Platform.Play(Configure.streamAdsFile, file, framestart, framelength, strPointApi, strEndApi, strCodeApi, strBookApi, studentId, verifyCode, interval, onDone);
    }

    /// <summary>
    /// Acts on one appNextStudy reply. It always shows data.prompt, but only when showChoose is
    /// true and an action is present does confirming run that action. With showChoose missing or
    /// false, the dialog is informational only.
    /// </summary>
    public static void GoOnStudy(JsonData result, string courseName, System.Action onDone)
    {
        //没有数据则退出
        if (result["data"] == null) return;


        //需要用户选择
        bool chooseable = result["data"]["showChoose"] != null && (bool)result["data"]["showChoose"];

        //提示确认对话框
        IMsgBox box = MessageBox.Show((string)result["data"]["prompt"], chooseable);

        // The action check comes before SetDone, so a choosable prompt without an action is still
        // shown, but no handler is attached to it.
        if (chooseable)
        {
            //分析action动作
            if (result["data"]["action"] == null) return;
            // Read outside the callback because the study, exam and survey branches all use it.
            int lessonId = (int)result["data"]["lessonId"];
            box.SetDone(() =>
            {
                string action = result["data"]["action"].ToString();
                switch (action)
                {
                    case "study"://播放课件  
                        int lectureId = (int)result["data"]["lectureId"]; //课件Id
                        int courseWareId = (int)result["data"]["coursewareId"]; //课件Id
                        int framestart = (int)result["data"]["framestart"];//开始在时间轴的那里
                        int framelength = (int)result["data"]["framelength"];//视频的总长度
                        int courseId = (int)result["data"]["courseId"]; //课程编号
                        // A second request starts the video session; studentKey and the optional
                        // verifyCode list come from this reply, while interval comes from the
                        // original result.
                        JsonData res = API.appStartVideo(courseId, framestart, framelength);
                        // If this reply has no data, nothing plays and onDone is never passed on.
                        if (res["data"] != null)
                        {
                            //播放视频
                            string verifycodes = String.Empty;
                            if (res["data"]["verifyCode"] != null) verifycodes = (string)res["data"]["verifyCode"];
                            ToStudy(lessonId, courseWareId, lectureId, framestart, framelength, res["data"]["studentKey"].ToString(), (int)result["data"]["interval"], verifycodes, onDone);
                        };
                        break;
                    case "exam":
                        //使用做考试
                        int courseId0 = (int)result["data"]["courseId"]; //课程编号
                        HomeWork exam = null;
                        // Reuses the HomeWork page that GDI.Active hands back through ref, and
                        // builds a new one only when it stays null. The exam branch passes true
                        // where homework passes false.
                        GDI.Active<HomeWork>(ref exam);
                        if (exam == null) exam = new HomeWork(true);
                        exam.SetId(lessonId, courseId0, true, courseName);
                        exam.OnClose = onDone;
                        break;
                    case "homework":
                        //使用做作业
                        int lectureId1 = (int)result["data"]["lectureId"]; //课件Id
                        int courseWareId1 = (int)result["data"]["coursewareId"]; //课件Id
                        HomeWork homework = null;
                        GDI.Active<HomeWork>(ref homework);
                        if (homework == null) homework = new HomeWork(false);
                        // Homework is keyed by lectureId and coursewareId, while the exam above is
                        // keyed by lessonId and courseId.
                        homework.SetId(lectureId1, courseWareId1, false, courseName);
                        homework.OnClose = onDone;
                        break;
                    case "survey":
                        //弹出调查问卷
                        Survey s = new Survey(lessonId);
                        s.OnClose = onDone;
                        break;
                    case "error":
                        // The error action repeats the same prompt text already shown in the first
                        // dialog, prefixed with 错误.
                        MessageBox.Error("错误:" + result["data"]["prompt"].ToString(), false);
                        break;
                    default:
                        // Unknown actions are shown by name rather than silently ignored.
                        MessageBox.Show("未处理的的操作:" + action);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Entry point for a card's play button: fetches the next step for the lesson and passes the
    /// reply to the overload above.
    /// </summary>
    public static void GoOnStudy(int lessonId, string courseName, System.Action onDone)
    {
        JsonData result = API.appNextStudy(lessonId);
        GoOnStudy(result, courseName, onDone);
    }
}
}
