using System;
using System.Linq;
using EduServer;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>知道: browsing and searching questions, asking, reading, answering, votes and reports,
/// favouring, choosing the best answer. Seed: 张三 (2) asked 401 (unsolved); 李四 (3) asked 403, 406,
/// 408 (unsolved) and 410 (solved, six answers, 413 adopted); 王五 (4) asked 405, 407 (unsolved) and 417
/// (solved, its answer seen).</summary>
public class KnowledgeTests
{
    /// <summary>Waits for the condition with no tap handler running (taps made meanwhile are dropped).</summary>
    static bool Ready(Func<bool> condition) { return App.WaitFor(() => GDI.CurrentAction.Count == 0 && condition()); }
    static bool Shows(string text) { return Ready(() => App.Screen().Contains(text)); }
    /// <summary>Waits for a label (not a text box) that reads text.</summary>
    static bool ShowsLabel(string text) { return Ready(() => Lines().Any(l => l.StartsWith("label ") && Fields(l)[5] == text)); }
    static string[] Fields(string line) { return line.Split(new[] { ' ' }, 6); }
    /// <summary>The screen's lines that carry a text: kind x y w h text.</summary>
    static System.Collections.Generic.List<string> Lines() { return App.Screen().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => Fields(l).Length == 6).ToList(); }

    static void TapLine(string line)
    {
        var f = Fields(line);
        App.Player.Run(string.Format("tap {0} {1}", int.Parse(f[1]) + int.Parse(f[3]) / 2, int.Parse(f[2]) + int.Parse(f[4]) / 2));
    }

    /// <summary>Taps the first drawn label starting with prefix that comes after the label anchor
    /// (e.g. the 点赞 button of one answer), or the first one at all when anchor is null.</summary>
    static void TapAfter(string anchor, string prefix)
    {
        var lines = Lines();
        int from = anchor == null ? 0 : lines.FindIndex(l => Fields(l)[5] == anchor);
        TapLine(lines.Skip(from).First(l => l.StartsWith("label ") && Fields(l)[5].StartsWith(prefix)));
    }

    /// <summary>The text of the first label after anchor starting with one of prefixes, e.g. "点赞(1)".</summary>
    static string LabelAfter(string anchor, params string[] prefixes)
    {
        var lines = Lines();
        return lines.Skip(lines.FindIndex(l => Fields(l)[5] == anchor)).Select(l => Fields(l)[5]).FirstOrDefault(t => prefixes.Any(t.StartsWith));
    }

    /// <summary>Taps the text box under a label (the boxes draw nothing while empty) and types text.</summary>
    static void TypeBelow(string label, int dy, string text)
    {
        var f = Fields(App.Screen().Split('\n').First(l => l.StartsWith("label ") && Fields(l)[5].Trim() == label));
        App.Player.Run(string.Format("tap 540 {0}", int.Parse(f[2]) + int.Parse(f[4]) + dy));
        App.Player.Run("type " + string.Concat(Enumerable.Repeat(@"\b", 30)) + text);
    }

    /// <summary>Logs in, closes the reminders box and opens 知道 from its tile on the home page.</summary>
    static void OpenKnowledge(string uid, string pwd)
    {
        App.Login(uid, pwd);
        Assert.True(Ready(() => GDI.s_TopWindow is MainPage));
        if (Ready(() => App.Screen().Contains(" 提示\n"))) App.Tap("确定"); // the reminders box
        Assert.True(Ready(() =>
        {
            if (!(GDI.s_TopWindow is Knowledge)) App.Tap("知道"); // again if a tap came while the home page was busy
            return GDI.s_TopWindow is Knowledge && App.Screen().Contains("开始回答");
        }));
    }

    /// <summary>On Knowledge: picks the tab, searches for keyword and waits for the row with text.</summary>
    static void Search(string tab, string keyword, string text)
    {
        App.Tap(tab);
        TypeBelow("知道", 76, keyword); // the search box
        TapLine(App.Screen().Split('\n').First(l => l.Contains("知道/搜索icon")));
        Assert.True(ShowsLabel(text));
    }

    /// <summary>From Knowledge: finds the question by keyword under tab and opens its details.</summary>
    static void OpenQuestion(string tab, string keyword, string text)
    {
        Search(tab, keyword, text);
        TapAfter(null, text); // the row, not the search box that holds the same text
        Assert.True(Ready(() => GDI.s_TopWindow is KnowledgeDetails && App.Screen().Contains("开始回答")));
    }

    static void ScrollDown() { App.Player.Run("drag 540 1700 540 400"); App.Player.Run("wait 500"); }

    /// <summary>The server stand-in's state (starting the app first, which starts the server).</summary>
    static Data State { get { var started = App.Player; return App.Server.State; } }
    static Question Q(int id) { return State.Questions.First(q => q.SysId == id); }

    [Fact]
    public void BrowsePagesOnScrollAndSearchFindsOrSaysNothingMatches()
    {
        OpenKnowledge("100000002", "123456");
        var page = (Knowledge)GDI.s_TopWindow;
        Assert.Equal(Server.QuestionPageSize, page.PageStart); // 待解决, the first page
        for (int i = 0; i < 8 && page.PageStart == Server.QuestionPageSize; i++) ScrollDown();
        Assert.True(page.PageStart > Server.QuestionPageSize);
        Search("待解决", "透视表", "Excel 怎么做数据透视表？");
        Assert.Single(App.Screen().Split('\n'), l => l.EndsWith("开始回答"));
        TypeBelow("知道", 76, "没有这样的问题");
        TapLine(App.Screen().Split('\n').First(l => l.Contains("知道/搜索icon")));
        Assert.True(Shows("没有符合条件的记录"));
        Assert.DoesNotContain("开始回答", App.Screen());
    }

    [Fact]
    public void TabsFilterSolvedUnsolvedAndMineAndMineCarriesTheUnseenAnswerBadge()
    {
        var asked = new Question { SysId = State.NewId(), CreatedBy = 4, Kind = "其他", Text = "徽标测试" + Guid.NewGuid().ToString("N").Substring(0, 6), CreatedAt = "2024-01-01 00:00:00" };
        asked.Answers.Add(new Answer { SysId = State.NewId(), CreatedBy = 3, Body = "未读的回答", CreatedAt = "2024-01-01 01:00:00" });
        State.Questions.Add(asked);
        OpenKnowledge("100000004", "abc123");
        // "灭火器" matches 张三's unsolved 401 and 王五's solved 417
        Search("已解决", "灭火器", "灭火器有哪几种？");
        Assert.DoesNotContain("灭火器多久检查一次？", App.Screen());
        App.Tap("待解决");
        Assert.True(Shows("灭火器多久检查一次？"));
        Assert.DoesNotContain("灭火器有哪几种？", App.Screen());
        App.Tap("我的");
        Assert.True(Shows("灭火器有哪几种？"));
        Assert.DoesNotContain("灭火器多久检查一次？", App.Screen());
        Func<bool> badge = () => App.Screen().Split('\n').Any(l => l.Contains("提示/叹号") && int.Parse(Fields(l)[2]) < 635);
        Assert.True(Ready(badge));
        OpenQuestion("我的", asked.Text, asked.Text);
        Assert.Contains("未读的回答", App.Screen());
        App.Player.Run("key Escape");
        Assert.True(Ready(() => GDI.s_TopWindow is Knowledge));
        App.Tap("我的");
        Assert.True(ShowsLabel(asked.Text));
        Assert.True(Ready(() => !badge()));
    }

    [Fact]
    public void AskStoresTheQuestionUnderTheChosenCategoryAndListsItAsMineAndUnsolved()
    {
        OpenKnowledge("100000002", "123456");
        App.Tap("我要提问");
        Assert.True(Shows("问题类型:"));
        App.Tap("其他"); // the combo box shows a category from getQuestionDict; tapping opens the list
        Assert.True(Shows("办公软件"));
        App.Tap("办公软件");
        string text = "打印机卡纸怎么办" + Guid.NewGuid().ToString("N").Substring(0, 6);
        TypeBelow("问题题干:", 200, text);
        App.Tap("提 交");
        Assert.True(Shows("提问成功"));
        App.Tap("确定");
        Assert.True(Ready(() => GDI.s_TopWindow is Knowledge && App.Screen().Contains(text))); // 待解决, newest first
        var q = State.Questions.Single(x => x.Text == text);
        Assert.Equal(2, q.CreatedBy);
        Assert.Equal("办公软件", q.Kind);
        App.Tap("我的");
        Assert.True(ShowsLabel(text));
    }

    [Fact]
    public void DetailsShowTheBestAnswerBannerAndEvaluationAndPageTheAnswers()
    {
        OpenKnowledge("100000004", "abc123");
        OpenQuestion("已解决", "VLOOKUP", "VLOOKUP 查不到数据怎么办？");
        var s = App.Screen();
        Assert.Contains("最佳答案", s);
        Assert.Contains("提问者评价：讲得很清楚，谢谢！", s);
        Assert.True(s.IndexOf("最佳答案") < s.IndexOf("第四个参数要写 FALSE 精确匹配。"));
        Assert.DoesNotContain("区域要用绝对引用。", s); // the sixth answer: on the second page
        for (int i = 0; i < 8 && !App.Screen().Contains("区域要用绝对引用。"); i++) ScrollDown();
        Assert.Contains("区域要用绝对引用。", App.Screen());
    }

    [Fact]
    public void AnswerShowsInTheDetailsAndRaisesTheCount()
    {
        OpenKnowledge("100000004", "abc123");
        int before = Q(406).Answers.Count;
        OpenQuestion("待解决", "安全帽", "安全帽多久更换一次？");
        App.Tap("开始回答");
        Assert.True(Shows("问题回答:"));
        string text = "一般两年半更换" + Guid.NewGuid().ToString("N").Substring(0, 6);
        TypeBelow("问题回答:", 200, text);
        App.Tap("提 交");
        Assert.True(Shows("回答成功"));
        App.Tap("确定");
        Assert.True(Ready(() => GDI.s_TopWindow is KnowledgeDetails && App.Screen().Contains(text)));
        Assert.Equal(before + 1, Q(406).Answers.Count);
        App.Player.Run("key Escape");
        Assert.True(Ready(() => GDI.s_TopWindow is Knowledge));
        TapLine(App.Screen().Split('\n').First(l => l.Contains("知道/搜索icon")));
        Assert.True(Shows("回答(" + (before + 1) + ")"));
    }

    [Fact]
    public void VoteReportAndFavourAQuestion()
    {
        OpenKnowledge("100000002", "123456");
        OpenQuestion("已解决", "VLOOKUP", "VLOOKUP 查不到数据怎么办？");
        const string answer = "先检查查找值的格式。"; // 411 by 王五
        var a = Q(410).Answers.First(x => x.SysId == 411);
        int likes = a.RecommendedBy.Count;
        TapAfter(answer, "点赞(");
        Assert.True(Ready(() => LabelAfter(answer, "点赞(") == "点赞(" + (likes + 1) + ")"));
        Assert.Contains(2, a.RecommendedBy);

        TapAfter(answer, "举报");
        Assert.True(Shows("是否确定要举报？"));
        App.Tap("确定");
        Assert.True(Shows("举报成功"));
        App.Tap("确定");
        Assert.True(Ready(() => LabelAfter(answer, "举报", "已举报") == "已举报"));
        Assert.Contains(2, a.InformedBy);

        TapAfter(null, "举报"); // the question's own 举报 in the card at the top
        Assert.True(Shows("是否确定要举报？"));
        App.Tap("确定");
        Assert.True(Shows("举报成功"));
        App.Tap("确定");
        Assert.Contains(2, Q(410).InformedBy);

        TapLine(App.Screen().Split('\n').First(l => l.Contains("知道/收藏")));
        Assert.True(Shows("收藏成功"));
        App.Tap("确定");
        Assert.Contains(State.Favorites, f => f.StudentId == 2 && f.Type == 3 && f.ObjectId == 410);
    }

    [Fact]
    public void OneVotePerStudentOnAnAnswer()
    {
        OpenKnowledge("100000004", "abc123");
        OpenQuestion("已解决", "VLOOKUP", "VLOOKUP 查不到数据怎么办？");
        const string answer = "第四个参数要写 FALSE 精确匹配。"; // 413 by 张三, the best answer
        var a = Q(410).Answers.First(x => x.SysId == 413);
        int likes = a.RecommendedBy.Count, dislikes = a.DisagreedBy.Count;
        TapAfter(answer, "差评(");
        Assert.True(Ready(() => LabelAfter(answer, "差评(") == "差评(" + (dislikes + 1) + ")"));
        App.Player.Run("key Escape");
        Assert.True(Ready(() => GDI.s_TopWindow is Knowledge));
        App.Tap("VLOOKUP 查不到数据怎么办？");
        Assert.True(Ready(() => GDI.s_TopWindow is KnowledgeDetails && App.Screen().Contains(answer)));
        Assert.Equal("差评(" + (dislikes + 1) + ")", LabelAfter(answer, "差评("));
        TapAfter(answer, "点赞(");
        Assert.True(Shows("您已评价过该回答"));
        Assert.Equal(likes, a.RecommendedBy.Count);
        Assert.Equal(dislikes + 1, a.DisagreedBy.Count);
    }

    [Fact]
    public void ChooseTheBestAnswerOnOwnUnsolvedQuestionMovesItToSolved()
    {
        var asked = new Question { SysId = State.NewId(), CreatedBy = 2, Kind = "其他", Text = "最佳测试" + Guid.NewGuid().ToString("N").Substring(0, 6), CreatedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
        var answer = new Answer { SysId = State.NewId(), CreatedBy = 3, Body = "李四的回答", CreatedAt = asked.CreatedAt };
        asked.Answers.Add(answer);
        State.Questions.Add(asked);
        OpenKnowledge("100000002", "123456");
        OpenQuestion("待解决", asked.Text, asked.Text);
        App.Tap("选为最佳");
        Assert.True(Shows("对答案的评价内容:"));
        TypeBelow("对答案的评价内容:", 200, "说得对");
        App.Tap("提 交");
        Assert.True(Shows("已选为最佳答案"));
        App.Tap("确定");
        Assert.True(Ready(() => GDI.s_TopWindow is KnowledgeDetails && App.Screen().Contains("提问者评价：说得对")));
        Assert.Contains("最佳答案", App.Screen());
        Assert.DoesNotContain("选为最佳", App.Screen());
        Assert.Equal(answer.SysId, asked.AdoptAnswerId);
        App.Player.Run("key Escape");
        Assert.True(Ready(() => GDI.s_TopWindow is Knowledge));
        App.Tap("待解决"); // the search box still holds the question's text
        Assert.True(Shows("没有符合条件的记录"));
        App.Tap("已解决");
        Assert.True(ShowsLabel(asked.Text));
    }

    [Fact]
    public void ChooseBestIsOfferedOnlyOnOnesOwnUnsolvedQuestion()
    {
        OpenKnowledge("100000004", "abc123");
        OpenQuestion("待解决", "年假", "年假怎么申请？"); // 李四's, answered by 王五
        Assert.Contains("在办公系统里提交请假单。", App.Screen());
        Assert.DoesNotContain("选为最佳", App.Screen());

        OpenKnowledge("100000003", "123456");
        OpenQuestion("待解决", "年假", "年假怎么申请？");
        Assert.Contains("选为最佳", App.Screen());
        App.Player.Run("key Escape");
        OpenQuestion("已解决", "VLOOKUP", "VLOOKUP 查不到数据怎么办？"); // solved: not on any page
        for (int i = 0; i < 8 && !App.Screen().Contains("区域要用绝对引用。"); i++) ScrollDown();
        Assert.Contains("区域要用绝对引用。", App.Screen());
        Assert.DoesNotContain("选为最佳", App.Screen());
    }

    [Fact]
    public void ChooseBestIsNotOfferedWhenTheAdoptedAnswerIsNotAmongTheAnswersShown()
    {
        // Solved, but its adopted answer is no longer in the list the server sends.
        var asked = new Question { SysId = State.NewId(), CreatedBy = 4, Kind = "其他", Text = "已采纳测试" + Guid.NewGuid().ToString("N").Substring(0, 6), CreatedAt = "2024-01-01 00:00:00", AdoptAnswerId = State.NewId(), Evaluate = "好" };
        asked.Answers.Add(new Answer { SysId = State.NewId(), CreatedBy = 3, Body = "另一个回答", CreatedAt = "2024-01-01 01:00:00", SeenByAsker = true });
        State.Questions.Add(asked);
        OpenKnowledge("100000004", "abc123");
        OpenQuestion("我的", asked.Text, asked.Text);
        Assert.Contains("另一个回答", App.Screen());
        Assert.DoesNotContain("选为最佳", App.Screen());
    }
}
