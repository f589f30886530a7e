/*
 * Drives the running app through App's screen reads, taps and player commands, and checks the
 * outcome against the server's in-memory State (posts, view counts, close reasons) and its upload
 * records. Most tests start with Open, which logs in, clears leftover post windows and picks a
 * tab. Actions go through Run, which first asserts that no action is running. Helpers that swap
 * PlayerHooks.Output always put the previous hook back in a finally block. Tests that change
 * seeded posts or server routes restore or close them in finally, so later tests see the seeded
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using U3D.Assets.EnterpriseEdu.Others;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>百花谈 (Forum), 知识库 (Enterprise), reading and closing posts, writing one (AddMedia) and its
/// upload (PublishFlowerPage, FileUpload), as 赵六 (100000011), a user only these tests use.</summary>
public class PostTests
{

    /// <summary>
    /// App.WaitFor polls the screen dump and returns false if the text never appears; callers wrap
    /// the result in an assertion.
    /// </summary>
    static bool Shows(string text) { return App.WaitFor(() => App.Screen().Contains(text)); }

    /// <summary>Waits until no action runs (a tap during one is dropped), then runs a player command.</summary>
    static void Run(string command)
    {
        // A busy app fails the test here instead of having the command silently ignored.
        Assert.True(App.Idle());
        App.Player.Run(command);
    }

    /// <summary>
    /// The "wait 10" pause goes through Run, so it also waits for idle, and then App.Tap looks the
    /// text up again on the current screen.
    /// </summary>
    static void Tap(string text)
    {
        Assert.True(Shows(text), text);
        Run("wait 10");
        App.Tap(text);
    }

    /// <summary>Two long drags: to the end of the list and past it (which loads more), or back to its top.</summary>
    static void Drag(string command) { Run(command); Run(command); }

    /// <summary>
    /// The row is passed as the assertion message, so a failure names the row that never appeared.
    /// </summary>
    static void TapThenShows(string tab, string row) { Tap(tab); Assert.True(Shows(row), row); }

    /// <summary>
    /// Returns null when no window of that type is open; it is the first match in WindowList order.
    /// </summary>
    static T Page<T>() { return GDI.WindowList.OfType<T>().FirstOrDefault(); }

    /// <summary>Waits until the first list row (the page scrolled to the top) is titled title.</summary>
    static bool FirstRowIs(string title) { return App.WaitFor(() => App.Screen().Contains(" 583 696 146 " + title + "\n")); }

    /// <summary>Logs in as 赵六, closes the reminders and any post pages left over, and taps a bottom tab.</summary>
    static void Open(string tab)
    {
        App.Login("100000011", "123456");
        // The reminder dialog's 确定 must appear on Main before it can be dismissed.
        Assert.True(App.WaitFor(() => Page<MainPage>() != null && App.Screen().Contains("确定")));
        Tap("确定");
        // The close loop runs on the main thread, and ToList takes a snapshot so closing windows
        // does not alter the sequence being enumerated.
        GDI.InvokeInMainThread(() =>
        {
            foreach (var w in GDI.WindowList.Where(w => w is Forum || w is Enterprise || w is AddMedia || w is PublishFlowerPage).ToList())
                w.Close();
        });
        // Any tab name other than 百花谈 taps the second position.
        Run(tab == "百花谈" ? "tap 670 1830" : "tap 408 1830");
        // The screen dump is the failure message, showing what was up instead of the expected
        // page.
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Forum || GDI.s_TopWindow is Enterprise), App.Screen());
    }

    /// <summary>Scrolls the list down (loading more) until the row titled row is in full view.</summary>
    static void ScrollTo(string row)
    {
        // Each WaitFor poll makes at most one move: a long upward drag when the row is not drawn
        // yet, or a 400-pixel drag that moves the row back from the top or bottom edge.
        Assert.True(App.WaitFor(() =>
        {
            // Field 5 of an item is its text and field 2 its y; the row is matched on its trimmed
            // title.
            var f = App.Items().FirstOrDefault(x => x[5].Trim() == row);
            if (f == null) Run("drag 540 1600 540 300");
            else if (int.Parse(f[2]) < 150) Run("drag 540 800 540 1200");
            else if (int.Parse(f[2]) > 1550) Run("drag 540 1200 540 800");
            else return true;
            // Returning false after a drag makes WaitFor poll again on the moved list.
            return false;
        }), row);
    }

    /// <summary>Taps the drawn text equal to text that lies in the 340-high list row titled row.</summary>
    static void TapInRow(string row, string text)
    {
        ScrollTo(row);
        var items = App.Items();
        // The row title's y marks the row's top, and the target must lie between that y and 340
        // below it, so the same text in another row is skipped.
        int top = int.Parse(items.First(f => f[5].Trim() == row)[2]);
        var hit = items.First(f => f[5].Trim() == text && int.Parse(f[2]) >= top && int.Parse(f[2]) < top + 340);
        // The tap goes to the item's centre: for an item at x 900, y 640, 80 wide and 40 high it
        // is "tap 940 660".
        Run(string.Format("tap {0} {1}", int.Parse(hit[1]) + int.Parse(hit[3]) / 2, int.Parse(hit[2]) + int.Parse(hit[4]) / 2));
    }

    /// <summary>Runs act and returns the first line the activity stand-in printed for ShowUrl.</summary>
    static string ShowUrl(Action act)
    {
        var lines = new List<string>();
        var old = PlayerHooks.Output;
        // Every access to lines takes the same lock, so the hook's additions and the polling reads
        // never overlap.
        PlayerHooks.Output = s => { lock (lines) lines.Add(s); };
        try
        {
            act();
            // The WaitFor result is ignored, so a missing ShowUrl line makes the method return
            // null instead of failing here.
            App.WaitFor(() => { lock (lines) return lines.Any(l => l.StartsWith("ShowUrl ")); });
        }
        finally { PlayerHooks.Output = old; }
        lock (lines) return lines.FirstOrDefault(l => l.StartsWith("ShowUrl "));
    }

    static string TempFile(string name, int size)
    {
        // A fresh directory for every call keeps files with the same name from different tests
        // apart.
        var dir = Path.Combine(Path.GetTempPath(), "u3d-posts-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var bytes = new byte[size];
        // Seeding with size means files of equal size always hold the same bytes.
        new System.Random(size).NextBytes(bytes);
        File.WriteAllBytes(Path.Combine(dir, name), bytes);
        return Path.Combine(dir, name);
    }

    /// <summary>
    /// The forum first loads with PageStart 5; 最热 sets Sort to 1 and reloads from the same start,
    /// and dragging past the end raises PageStart.
    /// </summary>
    [Fact]
    public void ForumTabsOrderPageAndShowBadges()
    {
        Open("百花谈");
        var forum = Page<Forum>();
        Assert.True(App.WaitFor(() => forum.PageStart == 5 && App.Screen().Contains("最热")));
        Tap("最热");
        Assert.True(App.WaitFor(() => forum.Sort == 1 && forum.PageStart == 5));
        Assert.True(FirstRowIs("羽毛球俱乐部招新"));
        Drag("drag 540 1600 540 300");
        Assert.True(App.WaitFor(() => forum.PageStart > 5));
        Drag("drag 540 300 540 1700");
        TapThenShows("牛人", "技能大赛一等奖经验谈");
        TapThenShows("小鸟", "午休时间怎么安排");
        TapThenShows("我的", "学习笔记分享");
        // 我的 must replace the 小鸟 rows rather than add to them.
        Assert.DoesNotContain("午休时间怎么安排", App.Screen());
    }

    [Fact]
    public void AListReplyWithoutRowsLeavesTheTabEmptyWithNoError()
    {
        Open("百花谈");
        // The server's private routes dictionary is read by reflection, so the 小鸟 list route can
        // be swapped for a reply that has pageStart but no rows, and the original is put back in
        // finally.
        var routes = (Dictionary<string, Func<EduServer.Req, JObject>>)typeof(EduServer.Server).GetField("routes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.Server);
        var bird = routes["appFlowerBird.stu"];
        routes["appFlowerBird.stu"] = r => EduServer.Server.Ok(new JObject { ["pageStart"] = 0 });
        try
        {
            Tap("小鸟");
            // Type 2 together with an empty CurrentAction shows that the reply was fully handled,
            // and the empty IMsgBox list shows that no error dialog came up.
            Assert.True(App.WaitFor(() => Page<Forum>().Type == 2 && GDI.CurrentAction.Count == 0));
            Assert.Empty(GDI.WindowList.OfType<IMsgBox>());
            Assert.DoesNotContain("工位收纳小技巧", App.Screen());
        }
        finally { routes["appFlowerBird.stu"] = bird; }
    }

    [Fact]
    public void ReadingATabClearsItsBadgeAndANewerPostBringsItBack()
    {
        Open("百花谈");
        var forum = Page<Forum>();
        // The badge is found by its texture at a fixed screen rect, not by text.
        Func<bool> badged = () => App.Screen().Contains("texture 164 201 42 42 EnterpriseEdu/提示/叹号");
        // The badge must be off before the newer post is added, so a later badge can only come
        // from that post.
        Assert.True(App.WaitFor(() => forum.PageStart == 5 && !badged()));
        NewerPostBadgesUntilRead(badged, new EduServer.Post { Category = "student", FlowerTitle = "新帖角标", Cover = "/EduWeb/upload/flower/1101.jpg", CreatedBy = 3, CreatedByName = "李四" },
            "牛人", "技能大赛一等奖经验谈", "身边事");
    }

    /// <summary>Adds the post as the newest; reading the other tab brings the badge and reading the post's own tab clears it.</summary>
    static void NewerPostBadgesUntilRead(Func<bool> badged, EduServer.Post post, string otherTab, string otherRow, string ownTab)
    {
        // A new id and the current time make the post the newest in State.
        post.FlowerId = App.Server.State.NewId();
        post.ActivatedOn = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        App.Server.State.Posts.Add(post);
        try
        {
            TapThenShows(otherTab, otherRow);
            Assert.True(App.WaitFor(badged));
            TapThenShows(ownTab, post.FlowerTitle);
            Assert.True(App.WaitFor(() => !badged()));
        }
        finally { post.Closed = true; }
    }

    [Fact]
    public void ANewerTopicPostBadgesTheTopicTabUntilItsTopicIsRead()
    {
        Open("知识库");
        TapThenShows("专题", "安全生产月启动");
        TapThenShows("廉洁从业", "廉洁从业承诺书");
        // The topic tab's badge is checked at a different rect from the forum badge.
        Func<bool> badged = () => App.Screen().Contains("texture 923 201 42 42 EnterpriseEdu/提示/叹号");
        Assert.True(App.WaitFor(() => !badged()));
        NewerPostBadgesUntilRead(badged, new EduServer.Post { Category = "governing", GovId = 12, FlowerTitle = "新专题角标", Cover = "/EduWeb/upload/flower/104.jpg", CreatedByName = "示范企业集团" },
            "安全生产", "安全生产月启动", "廉洁从业");
    }

    [Fact]
    public void ReadingAPostCountsTheViewAndShowsItsUrl()
    {
        Open("百花谈");
        TapThenShows("牛人", "销售冠军的一天");
        // The view count is read before the tap, so the check below shows that one read adds
        // exactly one view.
        var post = App.Server.State.Posts.First(p => p.FlowerId == 1109);
        int views = post.ViewCount;
        string line = ShowUrl(() => Tap("销售冠军的一天"));
        Assert.Equal(views + 1, post.ViewCount);
        // The port is matched as any digits; the URL carries the post's id, the user, the raised
        // view count and its other counters.
        Assert.Matches(@"^ShowUrl 牛人 http://127\.0\.0\.1:\d+/EduWeb/flower/1109\.htm\?flowerId=1109&stuId=11&viewCount=" + (views + 1) + "&relateCount=22&neutralCount=0&uselessCount=0&canGrade=1&commentsCount=0$", line);

        // This tap returns to Main, where the same kind of row opens under the 小鸟推荐 title.
        Run("tap 146 1830");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && App.Screen().Contains("集团年会回顾")));
        Assert.Contains("ShowUrl 小鸟推荐 ", ShowUrl(() => Tap("集团年会回顾")));
    }

    [Fact]
    public void ClosingOwnPostRemovesTheRow()
    {
        Open("百花谈");
        Tap("我的");
        TapInRow("我的第一篇随笔", "关闭");
        Assert.True(Shows("请输入关闭原因"));
        Tap("请输入关闭原因");
        // The reason goes straight to the text field tapped above, without Run's idle check.
        App.Player.Run("type 不再需要了");
        TapThenShows("确定", "关闭成功");
        Tap("确定");
        Assert.True(App.WaitFor(() => !App.Screen().Contains("我的第一篇随笔")));
        // Closing shows on the server as well: the post is flagged Closed and keeps the typed
        // reason.
        var post = App.Server.State.Posts.First(p => p.FlowerId == 1117);
        Assert.True(post.Closed);
        Assert.Equal("不再需要了", post.CloseReason);
    }

    [Fact]
    public void CloseReasonMustBeGivenAndAtMost100Characters()
    {
        Open("百花谈");
        Tap("我的");
        TapInRow("学习笔记分享", "关闭");
        Assert.True(Shows("请输入关闭原因"));
        TapThenShows("确定", "原因不能为空!");
        Tap("确定");
        TapInRow("学习笔记分享", "关闭");
        Assert.True(Shows("请输入关闭原因"));
        Tap("请输入关闭原因");
        App.Player.Run("type " + new string('字', 101));
        TapThenShows("确定", "原因长度不能大于100!");
        Tap("确定");
        Assert.False(App.Server.State.Posts.First(p => p.FlowerId == 1118).Closed);
    }

    [Fact]
    public void KnowledgeBaseListsSortsPagesAndOpensArticles()
    {
        Open("知识库");
        var page = Page<Enterprise>();
        // The default order puts 新员工入职培训 first, and 最热 puts 集团年会回顾 first without changing
        // PageStart.
        Assert.True(FirstRowIs("新员工入职培训"));
        Tap("最热");
        Assert.True(FirstRowIs("集团年会回顾"));
        Assert.Equal(5, page.PageStart);
        Drag("drag 540 1600 540 300");
        // One load past the end takes PageStart from 5 to 6 and shows a row from the next page.
        Assert.True(App.WaitFor(() => page.PageStart == 6 && App.Screen().Contains("志愿服务日纪实")));
        Drag("drag 540 300 540 1700");
        TapThenShows("流程", "报销流程说明");
        TapThenShows("专题", "安全生产月启动");
        TapThenShows("廉洁从业", "廉洁从业承诺书");
        TapThenShows("资讯", "新版安全标准解读");
        Assert.Contains("ShowUrl 资讯 ", ShowUrl(() => Tap("新版安全标准解读")));
    }

    /// <summary>Opens AddMedia with "+" and types a title.</summary>
    static void NewPost(string tab, string title)
    {
        Open(tab);
        Run("tap 1016 64");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is AddMedia));
        Tap("请输入标题");
        App.Player.Run("type " + title);
    }

    [Fact]
    public void AddMediaWritesThePostFolderAndOpensTheUpload()
    {
        // Publishing with no title is refused first; then two pictures are picked, which shows two
        // delete icons, and one is deleted, which leaves one.
        Open("知识库");
        Run("tap 1016 64");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is AddMedia));
        TapThenShows("发 布", "标题不能为空!");
        Tap("确定");
        Tap("请输入标题");
        App.Player.Run("type 图文帖子");
        Tap("请输入正文");
        App.Player.Run("type 正文内容");
        string pic = TempFile("a.jpg", 1000), other = TempFile("b.jpg", 500);
        foreach (var p in new[] { pic, other })
        {
            Run("tap 132 870");
            App.Player.Run("pick " + p);
            Assert.True(App.WaitFor(() => App.Screen().Split('\n').Count(l => l.Contains("添加自媒体/删除")) == (p == pic ? 1 : 2)));
        }
        Run("tap 405 1003");
        Assert.True(App.WaitFor(() => App.Screen().Split('\n').Count(l => l.Contains("添加自媒体/删除")) == 1));
        Tap("发 布");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is PublishFlowerPage));
        // The post folder is the most recently written directory whose title.txt holds exactly
        // "0001\n" followed by the title.
        var folder = Directory.GetDirectories(GDI.AppDataPath).Where(d => File.Exists(Path.Combine(d, "title.txt")) && File.ReadAllText(Path.Combine(d, "title.txt")) == "0001\n图文帖子")
            .OrderBy(Directory.GetLastWriteTimeUtc).Last();
        // Only the remaining picture is kept, saved as 0.jpg, beside index.html and title.txt.
        Assert.Equal(new[] { "0.jpg", "index.html", "title.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Contains("<p>正文内容</p><img src=\"0.jpg\"/>", File.ReadAllText(Path.Combine(folder, "index.html")));
        // Matching the first picture's bytes shows that the deleted one was the second.
        Assert.Equal(File.ReadAllBytes(pic), File.ReadAllBytes(Path.Combine(folder, "0.jpg")));
        Assert.True(Shows("完成"));
        Tap("完成");
        Assert.True(App.WaitFor(() => !(GDI.s_TopWindow is PublishFlowerPage)));
    }

    [Fact]
    public void UploadCanBeCancelledRetriedAndShowsUnderMine()
    {
        // The test taps 取 消 while this 4,000,000-byte picture uploads, then 重试, which shows 继续上传
        // and runs on to 100%.
        NewPost("百花谈", "上传测试帖");
        string pic = TempFile("big.jpg", 4000000);
        Run("tap 132 870");
        App.Player.Run("pick " + pic);
        Assert.True(App.WaitFor(() => App.Screen().Contains("添加自媒体/删除")));
        Tap("发 布");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is PublishFlowerPage));
        TapThenShows("取 消", "上传被取消");
        Assert.True(Shows("重试"));
        TapThenShows("重试", "继续上传");
        Assert.True(Shows("100%"));
        Assert.True(Shows("完成"));
        Tap("完成");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Forum));
        TapThenShows("我的", "上传测试帖");
        // CreatedBy 11 is the same user as stuId=11 in the post URL, and the cover served by the
        // server must be byte for byte the picked file.
        var post = App.Server.State.Posts.Last(p => p.FlowerTitle == "上传测试帖");
        Assert.Equal(11, post.CreatedBy);
        Assert.Equal(File.ReadAllBytes(pic), new System.Net.WebClient().DownloadData("http://127.0.0.1:" + App.Server.Port + post.Cover));
    }

    /// <summary>Uploads folder through FileUpload as the logged-in user; waits for onDone.</summary>
    static FileUpload Upload(Guid g, string folder, Action<FileUpload> whileRunning = null)
    {
        // onDone is set before StartTransfer, so a transfer that ends at once still signals done.
        var up = new FileUpload();
        var done = new ManualResetEvent(false);
        up.onDone = () => done.Set();
        up.StartTransfer(g, folder, "c.png");
        // whileRunning runs on the test thread after the transfer has started and before the wait.
        if (whileRunning != null) whileRunning(up);
        // Waits at most 30 seconds for onDone.
        Assert.True(done.WaitOne(30000));
        return up;
    }

    static string PostFolder(int pictureSize)
    {
        // The folder is the one TempFile made for the picture.
        string folder = Path.GetDirectoryName(TempFile("c.png", pictureSize));
        File.WriteAllText(Path.Combine(folder, "title.txt"), "1\n分段测试");
        File.WriteAllText(Path.Combine(folder, "index.html"), "<html><body><img src=\"c.png\"/></body></html>");
        // A zero-length file sits beside the post files.
        File.WriteAllBytes(Path.Combine(folder, "empty.png"), new byte[0]);
        return folder;
    }

    [Fact]
    public void UploadPlansSegmentsAndTheServerReassemblesTheFiles()
    {
        App.Login("100000011", "123456");
        Assert.True(App.WaitFor(() => Page<MainPage>() != null));
        // The picture is 131172 bytes.
        string folder = PostFolder(65536 * 2 + 100);
        var g = Guid.NewGuid();
        var up = Upload(g, folder);
        Assert.Empty(up.GetErrorList());
        Assert.Equal(1f, up.GetProgress());
        var u = App.Server.BigUploads[g.ToString("N")];
        Assert.Equal(new[] { true, true, true, false, false }, u.Begins);
        // The server keeps title.txt, index.html and c.png in that order, each with the folder's
        // bytes; empty.png is not among them.
        Assert.Equal(new[] { "title.txt", "index.html", "c.png" }, u.Files().Select(f => f.Key));
        foreach (var f in u.Files())
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, f.Key)), f.Value);
        // The post's Url is built from the Guid without dashes, and its title and cover come from
        // title.txt and the picture.
        var post = App.Server.State.Posts.Single(p => p.Url == "/EduWeb/flower/" + g.ToString("N") + "/index.html");
        Assert.Equal("分段测试", post.FlowerTitle);
        Assert.EndsWith("/c.png", post.Cover);
    }

    [Fact]
    public void UploadReadsAFileThatAnotherProgramHasOpen()
    {
        App.Login("100000011", "123456");
        Assert.True(App.WaitFor(() => Page<MainPage>() != null));
        string folder = PostFolder(100);
        // The picture stays open for reading for the whole upload, and the upload still reports no
        // errors.
        using (File.OpenRead(Path.Combine(folder, "c.png")))
            Assert.Empty(Upload(Guid.NewGuid(), folder).GetErrorList());
    }

    [Fact]
    public void RetryAfterACriticalReplyStartsAgainFromBegin()
    {
        App.Login("100000011", "123456");
        Assert.True(App.WaitFor(() => Page<MainPage>() != null));
        // The picture is 2621440 bytes; the callback below cancels once progress is above zero.
        string folder = PostFolder(65536 * 40);
        var g = Guid.NewGuid();
        var up = Upload(g, folder, running =>
        {
            while (running.GetProgress() == 0) Thread.Sleep(10);
            running.Cancel();
        });
        Assert.Equal(new[] { "上传被取消" }, up.GetErrorList());
        // Removing the server's record makes the first retry fail with 上传任务不存在 and drop progress
        // back to 0.
        App.Server.BigUploads.Remove(g.ToString("N"));
        var again = new ManualResetEvent(false);
        // onDone is replaced, and the event reset between retries, so each wait sees only the
        // retry just started.
        up.onDone = () => again.Set();
        // Retry is called only after IsDone holds.
        Assert.True(App.WaitFor(up.IsDone));
        up.Retry();
        Assert.True(again.WaitOne(30000));
        Assert.Equal(new[] { "上传任务不存在" }, up.GetErrorList());
        Assert.Equal(0f, up.GetProgress());
        again.Reset();
        Assert.True(App.WaitFor(up.IsDone));
        up.Retry();
        Assert.True(again.WaitOne(30000));
        // The second retry succeeds and the post exists, so the upload restarted from its
        // beginning rather than from the lost record.
        Assert.Empty(up.GetErrorList());
        Assert.Contains(App.Server.State.Posts, p => p.Url == "/EduWeb/flower/" + g.ToString("N") + "/index.html");
    }
}
