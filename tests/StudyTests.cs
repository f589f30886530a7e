/*
 * Logs in the test account 100000002, works through its lessons, homework, exams, survey, notes,
 * history and favourites through screen taps, and checks the results in the server State. Each
 * test first sets the lesson or lecture fields it depends on, such as Position, HomeworkScore,
 * ExamScore and PraisePoint, and sets them back at the end. Player output is captured with
 * Printed, and callback URLs taken from it are fetched directly to act as the video player. Taps
 * use texts matched exactly through Has, or offsets from an item's Rect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using UnityEngine;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>Studying as 张三: my lessons and the next-step chain, courseware, exams and homework,
/// the survey, history and favourites. Each test sets the seeded lesson state it needs.</summary>
public class StudyTests
{
    /// <summary>
    /// Returns null while App.Player is null, so the helpers below never read State before the app
    /// runs.
    /// </summary>
    static EduServer.Data State { get { return App.Player != null ? App.Server.State : null; } }
    /// <summary>
    /// First throws when the id is not seeded, failing the test at once.
    /// </summary>
    static EduServer.Lesson Lesson(int id) { return State.Lessons.First(l => l.LessonId == id); }
    static EduServer.Lecture Lecture(int id) { return State.Lectures.First(l => l.LectureId == id); }
    /// <summary>
    /// Unlike a Contains on the screen dump, this matches an item's whole trimmed text.
    /// </summary>
    static bool Has(string text) { return App.Items().Any(f => f[5].Trim() == text); }
    static void WaitShows(string text) { Assert.True(App.WaitFor(() => App.Screen().Contains(text)), "not on screen: " + text + "\n" + App.Screen()); }

    /// <summary>The rect (x, y, w, h) of the first drawn item with this text or texture name.</summary>
    static int[] Rect(string text)
    {
        var f = App.Items().First(p => p[5].Trim() == text);
        // Fields 1 to 4 of the item, parsed as integers, give x, y, width and height.
        return f.Skip(1).Take(4).Select(int.Parse).ToArray();
    }
    /// <summary>App.Tap, saying what was on screen when the text is not there.</summary>
    static void Tap(string text)
    {
        // Has needs an exact match, so a text that only occurs inside a longer one fails here with
        // the screen dump.
        Assert.True(Has(text), "not on screen: " + text + "\n" + App.Screen());
        App.Tap(text);
    }
    /// <summary>Taps what asks the question, waits for it and answers 确定.</summary>
    static void Confirm(string tap, string question)
    {
        Tap(tap);
        WaitShows(question);
        Tap("确定");
    }

    static void StopVideo()
    {
        App.Player.Run("stop");
        // Both the cleared PlayUrl and a top window whose type name has no PlayerUI are needed
        // before the next step.
        Assert.True(App.WaitFor(() => PlayerHooks.PlayUrl == null && !GDI.s_TopWindow.GetType().FullName.Contains("PlayerUI")));
    }
    /// <summary>Drags the list up past its end (which loads the next page) until done holds.</summary>
    static void PullUpUntil(Func<bool> done)
    {
        // Six drags at most; each waits until no line starts with "..." and done holds, and the
        // final assertion reports the screen.
        for (int i = 0; i < 6 && !done(); i++)
        {
            App.Player.Run("drag 540 1700 540 300");
            App.WaitFor(() => !App.Screen().Contains("\n...") && done());
        }
        Assert.True(done(), App.Screen());
    }
    static void TapAt(int x, int y) { App.Player.Run(string.Format("tap {0} {1}", x, y)); }

    /// <summary>Logs 张三 in and dismisses the reminders (and the side menu, if open) on Main.</summary>
    static void Home()
    {
        // 100000002 logs in here, not the account PostTests uses.
        App.Login("100000002", "123456");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && Has("提示")));
        Tap("确定");
        Assert.True(App.WaitFor(() => !Has("提示")));
        // Escape is sent only when 我的收藏 shows, that is when the side menu is open.
        if (Has("我的收藏")) App.Player.Run("key Escape");
        Assert.True(App.WaitFor(() => !Has("我的收藏")));
    }

    /// <summary>Opens 必修课 or 选修课 from Main.</summary>
    static void OpenLessons(string card)
    {
        Home();
        Tap(card);
        // The lessons page counts as loaded once some percentage is drawn.
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MySource && App.Screen().Contains("%")), GDI.s_TopWindow + "\n" + App.Screen());
    }

    /// <summary>Taps the big play button of the lesson card titled course and confirms the prompt.</summary>
    static void PlayLesson(string course, string prompt)
    {
        var r = Rect(course);
        // The play button is reached by fixed offsets from the card title's rect.
        TapAt(r[0] + 225, r[1] - 173);
        WaitShows(prompt);
        Tap("确定");
    }

    /// <summary>Opens 企业文化概论's homework from its play button, picks the choice, fills in 价值观 and hands it in.</summary>
    static void DoHomework(string choice)
    {
        // Resetting the score to -1 makes the prompt below offer the homework.
        Lecture(702).HomeworkScore = -1;
        OpenLessons("必修课");
        PlayLesson("企业文化概论", "现在做作业吗？");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is HomeWork && App.Screen().Contains(choice)));
        Tap(choice);
        Tap("在此输入第1空的答案");
        App.Player.Run("type 价值观");
        Confirm("提 交", "确定要提交答案吗？");
    }

    /// <summary>Records what the app prints (PlayUrl, OpenURL) while body runs.</summary>
    static List<string> Printed(Action<List<string>> body)
    {
        var printed = new List<string>();
        var old = PlayerHooks.Output;
        PlayerHooks.Output = s => { lock (printed) printed.Add(s); };
        try { body(printed); }
        finally { PlayerHooks.Output = old; }
        // body gets the same list, so it can poll lines while they arrive.
        return printed;
    }

    /// <summary>Types into the dialog's text box (under 请输入:), replacing what is there, and taps 确定.</summary>
    static void TypeInDialog(string text)
    {
        WaitShows("请输入:");
        var r = Rect("请输入:");
        // The box is tapped at a fixed distance under the prompt's rect, taken from its y plus its
        // height.
        TapAt(540, r[1] + r[3] + 175);
        // Twenty \b sequences go before the text to erase what the box already holds.
        App.Player.Run("type " + string.Concat(Enumerable.Repeat(@"\b", 20)) + text);
        Tap("确定");
    }

    [Fact]
    public void PlayButtonAsksTheNextStepAndPlaysTheVideoWithTheKeyCookieInTheCallbacks()
    {
        // A position of 600 makes the play prompt offer to continue; any playing video is stopped
        // first.
        Lecture(701).Position = 600;
        App.Player.Run("stop");
        OpenLessons("必修课");
        Assert.Contains("剩余", App.Screen());
        var printed = Printed(p =>
        {
            PlayLesson("安全生产基础", "继续学习《第一讲 安全意识》？");
            Assert.True(App.WaitFor(() => PlayerHooks.PlayUrl != null));
        });
        Assert.EndsWith("/EduWeb/video/501.mp4", PlayerHooks.PlayUrl);
        // Splitting the PlayUrl line on spaces puts the two numbers at indexes 3 and 4 and the
        // position callback URL at index 5.
        var args = printed.First(s => s.StartsWith("PlayUrl ")).Split(' ');
        Assert.Equal(new[] { "600", "1200" }, args.Skip(3).Take(2));
        // The key is the first name=value pair of the cookie for the server path with its first
        // four characters dropped, and it must appear in the callback.
        string key = U3D.Assets.Other.Service.s_client.GetCookie(Configure.URL + Configure.Path).Split(';')[0].Substring(4);
        Assert.StartsWith(Configure.URL + Configure.Path + "appSavePlayerPoint.htm?authKey=" + key + "&lectureId=701&pos=%s", args[5]);
        // The native player saves its position through that URL; the lesson list then shows it.
        new System.Net.WebClient().DownloadString(args[5].Replace("%s", "900"));
        App.Player.Run("stop");
        // The position 900 written through the callback must show as 25% in the list after the
        // video stops.
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MySource && App.Screen().Contains("25%")));
        Lecture(701).Position = 600;
    }

    [Fact]
    public void NextStepLeadsToHomeworkExamSurveyOrSaysTheLessonIsDone()
    {
        Lecture(702).HomeworkScore = -1;
        // Resetting homework, exam and survey sends the three lessons to homework, exam and survey
        // in turn.
        Lesson(303).ExamScore = -1;
        Lesson(305).PraisePoint = 0;
        OpenLessons("必修课");
        PlayLesson("企业文化概论", "《第一讲 企业使命》已学完，现在做作业吗？");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is HomeWork && App.Screen().Contains("企业使命回答的是什么问题？")));
        OpenLessons("选修课");
        PlayLesson("Excel 数据分析", "现在参加《Excel 数据分析》的考试吗？");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is HomeWork && App.Screen().Contains("共4题，100分，计时00:30:00")));
        // The homework page stayed under Login and now holds the exam: none of its questions are left.
        Assert.DoesNotContain("企业使命回答的是什么问题？", App.Screen());
        OpenLessons("选修课");
        PlayLesson("职场沟通技巧", "请对《职场沟通技巧》做课程评价。");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Survey && App.Screen().Contains("讲师的讲解是否清楚？")));
        // With PraisePoint 6 the lesson counts as done: the message offers only 确定.
        Lesson(305).PraisePoint = 6;
        OpenLessons("选修课");
        var r = Rect("职场沟通技巧");
        TapAt(r[0] + 225, r[1] - 173);
        WaitShows("《职场沟通技巧》已全部完成。");
        Assert.DoesNotContain("取消", App.Screen());
        Tap("确定");
        Lesson(305).PraisePoint = 0;
    }

    [Fact]
    public void ExamBuildsTheAnswerSheetForEachKindAndTheStandInMarksIt()
    {
        Lesson(303).ExamScore = -1;
        OpenLessons("选修课");
        PlayLesson("Excel 数据分析", "考试吗？");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is HomeWork && App.Screen().Contains("剩余:00:")));
        Tap("插入");
        // The progress bar over the title grows to a quarter of it: one of four answered.
        Assert.True(App.WaitFor(() => App.Screen().Split('\n').Any(l => l.EndsWith(" #FFEB04FF") && l.Split(' ')[3] == "270")), App.Screen());
        Tap("a、求和");
        Tap("b、计数");
        Tap("EnterpriseEdu/考试/题目列表");
        Assert.True(App.WaitFor(() => Has("3")));
        // Field 3 does not stop here, because the list reaches the screen height and its second
        // row shows.
        Assert.True(Has("4"), App.Screen());  // the list is as tall as the screen: the second row shows
        Tap("3");
        Tap("a、对");
        Tap("b、错");
        // Tapping a, then b, then a again leaves a as the one true/false answer.
        Tap("a、对");
        Tap("在此输入第1空的答案");
        App.Player.Run("type SUM");
        var sheet = JArray.Parse(((HomeWork)GDI.s_TopWindow).GetAnswerJson());
        // The sheet holds the four kinds in order; choices read 1 when ticked and 0 when not, and
        // the blank holds its typed text.
        Assert.Equal(new[] { "0", "1", "2", "3" }, sheet.Select(q => (string)q["kind"]));
        Assert.Equal(new[] { 1, 0, 0 }, sheet[0]["answer"].Select(a => (int)a["answerAs"]));
        Assert.Equal(new[] { 1, 1, 0 }, sheet[1]["answer"].Select(a => (int)a["answerAs"]));  // several choices stay ticked
        Assert.Equal(new[] { 1, 0 }, sheet[2]["answer"].Select(a => (int)a["answerAs"]));     // true/false keeps one
        Assert.Equal("SUM", (string)sheet[3]["answer"][0]["answerAs"]);
        Confirm("提 交", "确定要提交答案吗？");
        WaitShows("恭喜，考试通过，本次得分：100。");
        // The server's score of 100 is kept on the lesson and set back to -1 after the test.
        Assert.Equal(100, Lesson(303).ExamScore);
        Tap("确定");
        Lesson(303).ExamScore = -1;
    }

    [Fact]
    public void HomeworkWithAWrongAnswerScoresPartAndAsksForTheHomeworkAgain()
    {
        // A wrong choice earns 50 and the same homework is offered again.
        DoHomework("企业明年赚多少");
        WaitShows("作业得分：50分。《第一讲 企业使命》已学完，现在做作业吗？");
        Assert.Equal(50, Lecture(702).HomeworkScore);
        Tap("取消");
        Lecture(702).HomeworkScore = -1;
    }

    [Fact]
    public void HomeworkPassedGoesOnToTheNextVideoAndTheListRefreshesWhenItEnds()
    {
        Lecture(704).Position = 0;
        App.Player.Run("stop");
        DoHomework("企业为什么存在");
        // A passed homework moves on to the next lecture, whose play callback is fetched with 750
        // to show 75% after the video stops.
        WaitShows("作业得分：100分。继续学习《第二讲 核心价值观》？");
        var printed = Printed(p =>
        {
            Tap("确定");
            Assert.True(App.WaitFor(() => PlayerHooks.PlayUrl != null));
        });
        var pointCb = printed.First(s => s.StartsWith("PlayUrl ")).Split(' ')[5];
        new System.Net.WebClient().DownloadString(pointCb.Replace("%s", "750"));
        StopVideo();
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MySource && App.Screen().Contains("75%")));
        Lecture(702).HomeworkScore = -1;
        Lecture(704).Position = 0;
    }

    [Fact]
    public void SurveySavesStarsRecommendRemarksAndItemsAndTheReviewsIncludeIt()
    {
        Lesson(305).PraisePoint = 0;
        OpenLessons("选修课");
        PlayLesson("职场沟通技巧", "做课程评价");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Survey && App.Screen().Contains("课程调查")));
        // Stars are kept in screen order, yellow and grey alike; index 7 is the course's eighth
        // star and index 18 the first item's ninth, each tapped 32 pixels in from its corner.
        var stars = App.Screen().Split('\n').Where(l => l.EndsWith("EnterpriseEdu/问卷/黄星星") || l.EndsWith("EnterpriseEdu/问卷/灰星星")).Select(l => l.Split(' ')).ToList();
        TapAt(int.Parse(stars[7][1]) + 32, int.Parse(stars[7][2]) + 32);    // 8 of the course's 10 stars
        TapAt(int.Parse(stars[18][1]) + 32, int.Parse(stars[18][2]) + 32);  // 9 for the first item
        // The first 说点什么吧 takes the course remark and the second the reply for the second item,
        // which keeps an empty score.
        Tap("说点什么吧");
        App.Player.Run("type 很实用");
        Tap("说点什么吧");
        App.Player.Run("type 多些案例");
        Confirm("提 交", "确定要提交评分吗？");
        WaitShows("感谢您对《职场沟通技巧》的评价！");
        var l = Lesson(305);
        Assert.Equal(8, l.PraisePoint);
        Assert.True(l.IsRecommend);
        Assert.Equal("很实用", l.PraiseRemarks);
        Assert.Equal(new[] { "9", "" }, l.SurveyReplies.Select(i => (string)i["score"] ?? ""));
        Assert.Equal("多些案例", (string)l.SurveyReplies[1]["reply"]);
        // The saved remark also appears first in the reviews the API returns.
        var praise = API.appCoursePraise(0, 204)["data"]["praise"];
        Assert.Equal("很实用", (string)praise[0]["praiseRemarks"]);
        Tap("确定");
        l.PraisePoint = 0;
    }

    [Fact]
    public void CoursewarePlaysAChapterAndABookmarkAndDownloadsAMaterial()
    {
        App.Player.Run("stop");
        OpenLessons("必修课");
        var r = Rect("安全生产基础");
        // The courseware opens from a fixed offset below the card title.
        TapAt(r[0] + 225, r[1] + 280);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Courseware && App.Screen().Contains("第二讲 消防器材")));
        Tap("第一讲 安全意识");
        WaitShows("隐患排查要点");
        var printed = Printed(p =>
        {
            Tap("EnterpriseEdu/课件/播放");
            Assert.True(App.WaitFor(() => PlayerHooks.PlayUrl != null));
            StopVideo();
            Tap("章节");
            WaitShows("应急处置");
            Tap("应急处置");
            Assert.True(App.WaitFor(() => PlayerHooks.PlayUrl != null));
            StopVideo();
        });
        var plays = printed.Where(s => s.StartsWith("PlayUrl ")).Select(s => s.Split(' ')).ToList();
        // The bookmark plays with 650 and 1800, and the chapter with 1200 and int.MaxValue.
        Assert.Equal(new[] { "650", "1800" }, plays[0].Skip(3).Take(2));
        Assert.Equal(new[] { "1200", int.MaxValue.ToString() }, plays[1].Skip(3).Take(2));
        string file = Path.Combine(GDI.AppDataPath, "安全生产手册.txt");
        // The file is deleted first, so its text below can only come from the download that opens
        // it.
        File.Delete(file);
        Tap("教辅");
        WaitShows("安全生产手册.txt");
        printed = Printed(p =>
        {
            Tap("安全生产手册.txt");
            Assert.True(App.WaitFor(() => { lock (p) return p.Contains("OpenURL " + file); }), string.Join("\n", p) + App.Screen());
        });
        Assert.StartsWith("安全生产手册", File.ReadAllText(file));
    }

    [Fact]
    public void NotesAreAddedEditedAndDeletedOnTheServerAndTheListShowsEachChange()
    {
        // Only note 721 is kept for lecture 701, so after add, edit and delete exactly one
        // remains.
        State.Notes.RemoveAll(n => n.LectureId == 701 && n.SysId != 721);
        OpenLessons("必修课");
        var r = Rect("安全生产基础");
        TapAt(r[0] + 225, r[1] + 280);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Courseware));
        Tap("第一讲 安全意识");
        WaitShows("笔记");
        Tap("笔记");
        WaitShows("四不放过原则");
        Tap("EnterpriseEdu/课件/添加");
        TypeInDialog("先排查后作业");
        WaitShows("先排查后作业");
        Assert.Equal("先排查后作业", State.Notes.Last(n => n.LectureId == 701).Body);
        r = Rect("先排查后作业");
        // Edit and delete are tapped at fixed x positions on the note's row.
        TapAt(882, r[1] + 114);
        TypeInDialog("先排查再作业");
        WaitShows("先排查再作业");
        Assert.Equal("先排查再作业", State.Notes.Last(n => n.LectureId == 701).Body);
        r = Rect("先排查再作业");
        TapAt(1013, r[1] + 117);
        WaitShows("是否确定要删除？");
        Tap("确定");
        Assert.True(App.WaitFor(() => !App.Screen().Contains("先排查再作业")));
        Assert.Equal(1, State.Notes.Count(n => n.LectureId == 701));
    }

    [Fact]
    public void AddingToHistoryMovesTheLessonOutOfMyLessons()
    {
        OpenLessons("必修课");
        var r = Rect("企业文化概论");
        TapAt(r[0] + 225, r[1] + 280);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Courseware));
        Confirm("EnterpriseEdu/课件/加入修课历史", "是否要将此课程加入到成长历程？");
        WaitShows("已加入成长历程");
        Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MySource && !App.Screen().Contains("企业文化概论")));
        // The lesson is set back to active with no ExitOn, so later tests find it in 必修课.
        Assert.Equal("closed", Lesson(302).Status);
        Lesson(302).Status = "active";
        Lesson(302).ExitOn = null;
    }

    [Fact]
    public void HistoryShowsPastLessonsByTabAndPagesOnPullUp()
    {
        Home();
        // History is opened directly with SetAction, not from a menu.
        GDI.SetAction(() => new History());
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is History && App.Screen().Contains("CERT-2023-0315")));
        Assert.DoesNotContain(App.Screen().Split('\n'), l => l.EndsWith(" 06"));
        // A line ending " 06" appears only after a pull-up loads the next page.
        PullUpUntil(() => App.Screen().Split('\n').Any(l => l.EndsWith(" 06")));
        // Up to eight downward drags bring the tab bar back into view.
        for (int i = 0; i < 8 && !Has("选修课"); i++) App.Player.Run("drag 540 300 540 1700");
        Tap("选修课");
        WaitShows("CERT-2023-0317");
        Assert.DoesNotContain("CERT-2023-0315", App.Screen());
    }

    [Fact]
    public void FavouritesListByTypeOpenWithOneTapAndDelete()
    {
        // The full list is copied so it can be put back at the end.
        var saved = State.Favorites.ToList();
        // Favourites that other tests have just added would come first: start from the seeded ones.
        State.Favorites.RemoveAll(f => f.StudentId == 2 && !f.Time.StartsWith("2024"));
        Home();
        App.Player.Run("tap 84 64");
        Tap("我的收藏");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is CollectedCourseList && App.Screen().Contains("灭火器多久检查一次？")));
        Assert.Contains("午休时间怎么安排", App.Screen());
        Assert.DoesNotContain("企业文化概论", App.Screen());
        PullUpUntil(() => App.Screen().Contains("企业文化概论"));
        App.Player.Run("drag 540 300 540 1700");
        // After the drag back to the top, 删除 removes the first favourite, which must then be gone
        // from State.
        Confirm("删除", "是否确定要删除收藏？");
        WaitShows("删除成功");
        Assert.DoesNotContain(State.Favorites, f => f.StudentId == 2 && f.Type == 3 && f.ObjectId == 401);
        Tap("确定");
        Assert.True(App.WaitFor(() => !App.Screen().Contains("灭火器多久检查一次？")));
        // One tap on a course favourite opens its CourseDetails window.
        Tap("Excel 数据分析");
        Assert.True(App.WaitFor(() => GDI.WindowList.Any(w => w is CourseDetails)));
        State.Favorites.Clear();
        State.Favorites.AddRange(saved);
    }
}
