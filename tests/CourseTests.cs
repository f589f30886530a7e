using System.Collections.Generic;
using System.Linq;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using UnityEngine;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>
/// Finding courses: Found, the catalogue, the sorted feeds, search, course details and buying a
/// course. They log in as 钱八 (100000008), whom only these tests use, so his favourites,
/// purchases and balance touch no other test.
/// </summary>
public class CourseTests
{
    /// <summary>
    /// This is the server-side id of the student who logs in as 100000008 in OpenFound; Student and
    /// the favourite, lesson and balance checks use it.
    /// </summary>
    const int StudentId = 8;
    /// <summary>
    /// This is a texture name as it appears in the screen dump; Tap finds it in the text field like
    /// a label.
    /// </summary>
    const string SearchButton = "EnterpriseEdu/发现/搜索按钮";

    /// <summary>
    /// This is a substring test on the whole dump, polled for up to App.WaitFor's 10 s, so part of
    /// a line also counts.
    /// </summary>
    static bool Shows(string text) { return App.WaitFor(() => App.Screen().Contains(text)); }

    static void See(string text) { Assert.True(Shows(text), "not shown: " + text + "\n" + string.Join(" | ", Labels())); }

    /// <summary>The texts drawn, top of the page first.</summary>
    static List<string> Labels()
    {
        // Each item splits into kind x y w h text, so f[0] picks labels out from textures and f[5]
        // is the drawn text.
        return App.Items().Where(f => f[0] == "label").Select(f => f[5].Trim()).ToList();
    }

    /// <summary>Taps a text (or texture) once the page has drawn it and no tap is still being handled.</summary>
    static void Tap(string text)
    {
        // App.Tap takes the first item with this text and fails when none is drawn. Waiting here
        // also holds the tap until no action runs, since the app drops taps made during one.
        Assert.True(App.WaitFor(() => GDI.CurrentAction.Count == 0 && App.Items().Any(f => f[5].Trim() == text)), "not shown: " + text);
        App.Tap(text);
    }

    /// <summary>
    /// This reads the server state afresh on each use, so a balance checked after a purchase is the
    /// current one.
    /// </summary>
    static EduServer.Student Student { get { return App.Server.State.Student(StudentId); } }

    static void OpenFound()
    {
        App.Login("100000008", "123456");
        // After logging in, a 提示 box shows first and has to be closed before Main comes to the
        // top.
        See("提示");
        Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage));
        Tap("发现");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Found));
    }

    /// <summary>Taps the page's search box, types the keyword (if any) and taps its search button.</summary>
    static void SearchFor(string keyword)
    {
        Tap("在此输入搜索关键字...");
        // With an empty keyword the box is only focused, so SearchFor("") searches with nothing
        // typed.
        if (keyword.Length > 0) App.Player.Run("type " + keyword);
        Tap(SearchButton);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is SourceSearch));
    }

    static void OpenCourse(string keyword, string title)
    {
        OpenFound();
        SearchFor(keyword);
        See(title);
        Tap(title);
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is CourseDetails && Labels().Contains(title)));
    }

    static void ScrollDown()
    {
        // Dragging from y 1600 up to 300 moves the list up by one screen, and the wait lets the
        // next page load.
        App.Player.Run("drag 540 1600 540 300");
        App.Player.Run("wait 300");
    }

    static void ScrollUp()
    {
        // Three long downward drags bring the list back to its top, where the tabs can be tapped.
        for (int i = 0; i < 3; i++)
            App.Player.Run("drag 540 300 540 1600");
        App.Player.Run("wait 300");
    }

    /// <summary>Opens the drop-down tab, opens the category (unless its chips show) and picks the chip.</summary>
    static void Pick(string tab, string category, string chip)
    {
        Tap(tab);
        // A null category, as for 行业, means the chips show as soon as the tab opens.
        if (category != null && !Labels().Contains(chip)) Tap(category);
        Tap(chip);
        Tap("确定");
    }

    static void OpenCatalogue()
    {
        OpenFound();
        Tap("EnterpriseEdu/发现/图一");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is SourceProfessional));
        See("请选择分类");
    }

    [Fact]
    public void FoundShowsTheBannerTheTilesAndASlideOpensItsCourse()
    {
        OpenFound();
        var banners = App.Server.State.Courses.Where(c => c.Banner).Select(c => c.CourseTitleZh).ToList();
        // Any banner course may be on the slide shown at the moment, so one of them is enough.
        Assert.True(App.WaitFor(() => Labels().Any(banners.Contains)));
        var screen = App.Screen();
        foreach (var tile in new[] { "图一", "图二", "图三", "图四" })
            Assert.Contains("EnterpriseEdu/发现/" + tile, screen);
        Assert.Contains("在此输入搜索关键字...", screen);
        // This point lies in the banner, and tapping it should open whichever banner course is
        // showing.
        App.Player.Run("tap 540 400");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is CourseDetails && Labels().Any(banners.Contains)));
    }

    [Fact]
    public void CatalogueListsTheChosenCategoryPageByPage()
    {
        OpenCatalogue();
        Pick("目录", "安全管理", "安全生产");
        See("安全管理/安全生产");
        See("安全生产法规解读");
        // The first page holds only the first course of 安全生产. The next scroll brings the second,
        // and one more reaches the end message.
        Assert.DoesNotContain("安全生产标准化", App.Screen());
        ScrollDown();
        See("安全生产标准化");
        ScrollDown();
        See("没有新课程!");
    }

    [Fact]
    public void CatalogueStartsAgainForAnotherCategoryOrSourceAndSaysWhenOneIsEmpty()
    {
        OpenCatalogue();
        Pick("目录", "安全管理", "安全生产");
        See("安全生产法规解读");
        ScrollDown();
        See("安全生产标准化");
        ScrollUp();
        // A new category replaces the list rather than adding to it, so the course from the
        // earlier category must be gone.
        Pick("目录", "安全管理", "消防安全");
        See("消防器材使用");
        Assert.DoesNotContain("安全生产法规解读", App.Screen());
        Pick("目录", "安全管理", "职业健康");
        See("没有课程!");
        // Switching the source to 平台课 clears the chosen category.
        Tap("平台课");
        See("请选择分类");
        Pick("目录", "信息技术", "办公软件");
        See("Excel 函数与图表");
        Assert.DoesNotContain("消防器材使用", App.Screen());
    }

    [Fact]
    public void SortedFeedsComeInTheirOrderPageOpenACourseAndSearch()
    {
        OpenFound();
        // Each row gives a tile, the heading expected as the first label, and two titles expected
        // in that order. For example, 图二 shows 排行 with Python 编程入门 above Excel 函数与图表.
        foreach (var f in new[] { new[] { "图二", "排行", "Python 编程入门", "Excel 函数与图表" }, new[] { "图三", "最新", "Python 编程入门", "安全生产标准化" }, new[] { "图四", "最热", "Excel 函数与图表", "Python 编程入门" } })
        {
            // Escape goes back from the last feed to Found. On the first pass Found is already on
            // top.
            if (!(GDI.s_TopWindow is Found)) App.Player.Run("key Escape");
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is Found));
            Tap("EnterpriseEdu/发现/" + f[0]);
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is SortedCourse && Labels().Contains(f[3])));
            var labels = Labels();
            Assert.Equal(f[1], labels[0]);
            Assert.True(labels.IndexOf(f[2]) < labels.IndexOf(f[3]));
        }
        // 高效沟通技巧 only shows on the second page of the last feed, 最热.
        Assert.DoesNotContain("高效沟通技巧", App.Screen());
        ScrollDown();
        See("高效沟通技巧");
        Tap("高效沟通技巧");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is CourseDetails && Labels().Contains("倾听、表达与跨部门协作。")));
        App.Player.Run("key Escape");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is SortedCourse));
        // Search also works from the SortedCourse page, not only from Found.
        SearchFor("写作");
        See("商务写作");
    }

    [Fact]
    public void SearchMatchesTitlesAndTheIndustryAndCatalogueFiltersNarrowIt()
    {
        OpenFound();
        SearchFor("安全");
        See("有限空间作业安全");
        Assert.Contains("班组安全管理", App.Screen());
        Pick("行业", null, "制造业");
        // The 制造业 filter drops one search hit and keeps the other. Adding the 消防安全 catalogue
        // filter then leaves no courses.
        Assert.True(App.WaitFor(() => !Labels().Contains("有限空间作业安全") && Labels().Contains("班组安全管理")));
        Pick("目录", "安全管理", "消防安全");
        See("没有课程!");
    }

    [Fact]
    public void SearchRefusesAnEmptyOrTooLongKeyword()
    {
        OpenFound();
        SearchFor("");
        // The empty search still opened SourceSearch, and tapping its button again with the box
        // empty brings up the message.
        Tap(SearchButton);
        See("关键字不能为空！");
        Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is SourceSearch));
        Tap("在此输入搜索关键字...");
        // This typed text is 17 characters long, one more than the 16 the message allows.
        App.Player.Run("type 一二三四五六七八九十一二三四五六七");
        Tap(SearchButton);
        See("搜索文件过长(0-16)");
    }

    [Fact]
    public void CourseDetailsShowInfoKeepAFavouritePlayThePreviewAndPageTheReviews()
    {
        OpenCourse("法规", "安全生产法规解读");
        See("8.3分");
        var screen = App.Screen();
        Assert.Contains("解读安全生产法及配套法规，明确企业与员工的责任。", screen);
        Assert.Contains("4学时", screen);

        Tap("收藏");
        See("收藏成功");
        Tap("确定");
        // The server now records a favourite with type 1 for course 211, the course opened above.
        Assert.Contains(App.Server.State.Favorites, f => f.StudentId == StudentId && f.Type == 1 && f.ObjectId == 211);

        var printed = new List<string>();
        var output = PlayerHooks.Output;
        // Output is swapped so the PlayUrl line the preview prints can be caught. The lock is
        // needed because the frame thread calls Output, and finally restores the old writer.
        PlayerHooks.Output = s => { lock (printed) printed.Add(s); };
        try
        {
            Tap("试听");
            Assert.True(App.WaitFor(() => { lock (printed) return printed.Any(p => p.StartsWith("PlayUrl ")); }));
        }
        finally { PlayerHooks.Output = output; }
        Assert.Contains("/EduWeb/video/611.mp4 30 300", printed.First(p => p.StartsWith("PlayUrl ")));
        // Stopping playback hands control back to CourseDetails.
        App.Player.Run("stop");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is CourseDetails));

        Assert.DoesNotContain("讲得很清楚。", App.Screen());
        // The reviews sit below the course info, so up to six scrolls are allowed to reach the
        // first one.
        for (int i = 0; i < 6 && !App.Screen().Contains("讲得很清楚。"); i++)
            ScrollDown();
        See("讲得很清楚。");
        Assert.Contains(" 10分", App.Screen());
        ScrollDown();
        // One more scroll pages past the last review.
        See("没有更多评价记录");
    }

    [Fact]
    public void PreviewReportsAReplyThatHoldsNoVideoAddress()
    {
        OpenCourse("法规", "安全生产法规解读");
        var preview = App.Server.State.Course(211).Try;
        string file = preview.File;
        preview.File = null; // the server then answers appEncodeVideoFilename with an error
        try
        {
            Tap("试听");
            See("没有找到课件");
            Tap("确定");
        }
        finally { preview.File = file; }
    }

    /// <summary>Opens the course's purchase page (选课) and waits for the balance.</summary>
    static void OpenPurchase(string keyword, string title, int balance)
    {
        OpenCourse(keyword, title);
        Tap("选课");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is ClassPraise));
        See("帐户余额：" + balance);
    }

    static void Pay(string password)
    {
        // This taps the payment password field. The 20 backspaces clear what an earlier Pay typed,
        // because Pay is called twice in one test.
        App.Player.Run("tap 575 1287");
        App.Player.Run("type " + string.Concat(Enumerable.Repeat(@"\b", 20)) + password);
        Tap("购 买");
    }

    [Fact]
    public void BuyingIsRefusedWhileTheBalanceIsZero()
    {
        OpenPurchase("法规", "安全生产法规解读", 0);
        Assert.Contains("余额不足，请先充值", App.Screen());
        Pay("123456");
        See("事件:余额不足，请先充值");
        Assert.Equal(0, Student.Balance);
        Assert.DoesNotContain(App.Server.State.Lessons, l => l.StudentId == StudentId && l.CourseId == 211);
    }

    [Fact]
    public void ATestSetBalancePaysForTheCourseWithTheRightPassword()
    {
        // BuyingIsRefusedWhileTheBalanceIsZero needs this student at 0, so finally resets the
        // balance whatever the outcome.
        App.Server.SetBalance(StudentId, 100);
        try
        {
            OpenPurchase("化学品", "危险化学品管理", 100);
            Assert.Contains("可买", App.Screen());
            Pay("654321");
            See("支付密码错误");
            // A wrong password must leave the balance untouched.
            Assert.Equal(100, Student.Balance);
            Pay("123456");
            See("购买成功");
            // The balance goes from 100 to 20, so this course costs 80.
            Assert.Contains("余额：20", App.Screen());
            Tap("确定");
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is CourseDetails));
            Assert.Equal(20, Student.Balance);
            Assert.Contains(App.Server.State.Lessons, l => l.StudentId == StudentId && l.CourseId == 212 && l.Status == "active");
        }
        finally { App.Server.SetBalance(StudentId, 0); }
    }
}
