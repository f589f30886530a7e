/*
 * Runs Main, its side menu and tiles, and the personal pages behind them through the player,
 * checking both the drawn screen and the test server's stored state. The helpers build on
 * App.Items, whose entries carry a rect in fields 1 to 4 and the text in field 5: Find locates a
 * drawn text, Tap waits for it and taps its centre, and Menu, Tile and PickRegion tell same-named
 * texts apart by fixed x, y or width. Start logs in and BackToMain returns between pages, so each
 * case begins and continues from Main.
 */
using System;
using System.IO;
using System.Linq;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

/// <summary>Main page, its side menu and tiles, and the personal pages they open.</summary>
public class PersonalTests
{

    /// <summary>The rect (x, y, w, h) of the first drawn text equal to text that passes where, or null.</summary>
    static int[] Find(string text, Func<int[], bool> where = null)
    {
        foreach (var f in App.Items())
        {
            // Text is trimmed before comparing, and the first match in drawing order that passes
            // where wins.
            if (f[5].Trim() != text) continue;
            var r = new[] { int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]) };
            if (where == null || where(r)) return r;
        }
        return null;
    }

    /// <summary>
    /// Taps the centre using integer halves after App.Idle: a rect 282, 100, 264, 60 is tapped at
    /// 414, 130.
    /// </summary>
    static void TapAt(int[] r) { App.Idle(); App.Player.Run(string.Format("tap {0} {1}", r[0] + r[2] / 2, r[1] + r[3] / 2)); }

    static void Tap(string text, Func<int[], bool> where = null)
    {
        int[] r = null;
        // Find is retried until it matches, with r set as a side effect; the text is the failure
        // message.
        Assert.True(App.WaitFor(() => (r = Find(text, where)) != null), text);
        TapAt(r);
    }

    static bool Shows(string text) { return App.WaitFor(() => App.Screen().Contains(text)); }

    /// <summary>Logs in and dismisses the reminders box, leaving Main on top.</summary>
    static void Start(string uid = "100000002", string pwd = "123456")
    {
        App.Login(uid, pwd);
        // The welcome text belongs to the reminders box, so this waits until that box is drawn
        // over Main before its button is tapped.
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && App.Screen().Contains("欢迎使用企业在线学习平台！")));
        App.Tap("确定");
        Assert.True(App.WaitFor(() => !GDI.WindowList.OfType<IMsgBox>().Any()));
    }

    /// <summary>
    /// Side-menu items are the texts drawn at x 282.
    /// </summary>
    static readonly Func<int[], bool> InMenu = r => r[0] == 282;

    static void ToggleMenu()
    {
        App.Idle();
        // The same button the logout case taps; the wait lets the toggle take effect before
        // MenuOpen is checked.
        App.Player.Run("tap 84 64");
        App.Player.Run("wait 800");
    }

    /// <summary>
    /// Either the first or the last item counts, since scrolling the menu can leave only one of
    /// them on screen.
    /// </summary>
    static bool MenuOpen() { return Find("签到", InMenu) != null || Find("退出", InMenu) != null; }

    /// <summary>Opens (or closes) the side menu. The menu button's click is queued behind other actions,
    /// and Main rebuilds the menu when it comes back on top, so the state is awaited before a second try.</summary>
    static void ShowMenu(bool open)
    {
        // At most two toggles, stopping as soon as the menu is already in the wanted state.
        for (int i = 0; i < 2 && MenuOpen() != open; i++)
        {
            ToggleMenu();
            if (App.WaitFor(() => MenuOpen() == open)) break;
        }
        Assert.True(App.WaitFor(() => MenuOpen() == open));
    }

    /// <summary>Opens the side menu if it is closed, scrolls it when the item is below the fold, and taps the item.</summary>
    static void Menu(string item)
    {
        ShowMenu(true);
        int[] r;
        // Up to three drags while the item is missing or starts below y 1680; an item at y 1750,
        // for example, is dragged up before the tap.
        for (int i = 0; i < 3 && ((r = Find(item, InMenu)) == null || r[1] > 1680); i++)
        {
            App.Player.Run("drag 300 1600 300 900");
            App.Player.Run("wait 800");
        }
        Tap(item, InMenu);
    }

    /// <summary>Closes the side menu if it is open and taps a tile by its caption.</summary>
    static void Tile(string caption)
    {
        ShowMenu(false);
        // Tile captions are texts 264 wide with y between 400 and 700, which keeps a tile apart
        // from a menu item of the same text, such as 统计.
        Tap(caption, r => r[1] > 400 && r[1] < 700 && r[2] == 264);
    }

    /// <summary>Waits for the queued actions (page loads) to finish, closes any dialog and brings Main back.</summary>
    static void BackToMain()
    {
        Assert.True(App.Idle());
        GDI.InvokeInMainThread(() =>
        {
            // The boxes are copied with ToList first, because closing a window while enumerating
            // WindowList could change the list under the loop.
            foreach (var box in GDI.WindowList.OfType<IMsgBox>().Cast<Window>().ToList()) box.Close();
            MainPage m = null;
            GDI.Active(ref m);
        });
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && !GDI.WindowList.OfType<IMsgBox>().Any()));
    }

    [Fact]
    public void MainShowsTheStudentCoursesPostsAndTilesOpenTheirPages()
    {
        Start();
        var s = App.Screen();
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(s, "2门在读").Count); // 必修课 and 选修课
        Assert.Contains("集团年会回顾", s);
        Assert.Contains("推荐一本好书", s);
        ShowMenu(true);
        Assert.True(Shows("张三") && Shows("示范企业集团"));
        // Each tile must open its own page type, with BackToMain restoring Main and closing any
        // box before the next tile.
        Tile("在江湖");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Ranking));
        BackToMain();
        Tile("统计");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MyRank));
        BackToMain();
        Tile("发现");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Found));
        BackToMain();
        Tile("知道");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Knowledge));
        BackToMain();
    }

    [Fact]
    public void CheckInShowsThePointsOnceADay()
    {
        Start("100000007");
        var me = App.Server.State.Student(7);
        int before = me.Loyalty;
        Menu("签到");
        Assert.True(Shows("签到成功，积分+5"));
        // The server keeps LastAttendOn as yyyy-MM-dd, compared with today's local date.
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), me.LastAttendOn);
        Assert.Equal(before + 5, me.Loyalty);
        App.Tap("确定");
        // A second check-in the same day shows the already-done message and leaves the points at
        // before + 5.
        Menu("签到");
        Assert.True(Shows("今天已经签到过了"));
        Assert.Equal(before + 5, me.Loyalty);
    }

    /// <summary>Taps the avatar in the side menu (under the student's name) and scrolls ModifyInfo to the region row.</summary>
    static void OpenProfile(string name = "张三")
    {
        ShowMenu(true);
        // The name at x 2 shows the menu header has loaded before the avatar tap at 360, 312.
        Assert.True(App.WaitFor(() => Find(name, r => r[0] == 2) != null));
        App.Idle();
        App.Player.Run("tap 360 312");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is ModifyInfo && App.Screen().Contains("性别：")));
        App.Player.Run("drag 540 1700 540 300");
        App.Player.Run("wait 600");
        App.Player.Run("drag 540 1700 540 500");
        App.Player.Run("wait 800");
    }

    /// <summary>Opens the region combo showing current and picks item from its popup.</summary>
    static void PickRegion(string current, string item)
    {
        // A combo is a text 318 wide above y 1700 and popup items are texts at x 228, so the same
        // place name in the combo and in the popup are told apart.
        Tap(current, r => r[1] < 1700 && r[2] == 318);
        Tap(item, r => r[0] == 228);
        // The pick is done once the combo itself shows the chosen item.
        Assert.True(App.WaitFor(() => Find(item, r => r[2] == 318) != null));
    }

    [Fact]
    public void ProfileEditSavesRegionAndBirthdayAndShowsThemAgain()
    {
        Start();
        OpenProfile();
        Assert.True(Shows("南京大学") && Shows("玄武区"));
        PickRegion("江苏省", "上海市");
        PickRegion("黄浦区", "徐汇区");
        App.Player.Run("drag 540 500 540 1700");
        App.Player.Run("drag 540 500 540 1700");
        Tap("1990年1月31日");
        Assert.True(Shows("请选择一个日期"));
        // Each tap at 200, 675 in the date picker moves the year back one, so two taps turn 1990
        // into 1988; the wait lets the first take effect.
        App.Player.Run("tap 200 675");
        App.Player.Run("wait 300");
        App.Player.Run("tap 200 675");
        Assert.True(Shows("1988年"));
        App.Tap("确定");
        Assert.True(Shows("1988年1月31日"));
        App.Player.Run("drag 540 1700 540 300");
        App.Player.Run("drag 540 1700 540 300");
        Tap("保存修改");
        Assert.True(Shows("资料修改成功"));
        var me = App.Server.State.Student(2);
        // The server must hold the region code and the yyyy-MM-dd birthday the page sent.
        Assert.Equal("310104", (string)me.Extra["homeRegionCode"]);
        Assert.Equal("1988-01-31", (string)me.Extra["birthday"]);
        App.Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage));
        // Reopening the page must show the saved region and birthday again after leaving it.
        OpenProfile();
        Assert.True(Shows("上海市辖区") && Shows("徐汇区"));
        App.Player.Run("drag 540 500 540 1700");
        App.Player.Run("drag 540 500 540 1700");
        Assert.True(Shows("1988年1月31日"));
    }

    [Fact]
    public void ProfileSaveWithTwoSpecialtiesReachesTheServer()
    {
        Start("100000007");
        // Calls the save API directly with a two-item specialty array, checking that such a
        // request is accepted and stored.
        var r = API.appSaveStudentInfoEdit(new DateTime(1993, 5, 6), "东南大学", "本科", "七", 1, "", "", "", "", "孙", "", "", "", "", 0, new[] { 1, 2 }, "", "", "");
        Assert.Equal("资料修改成功", (string)r["success"]);
        Assert.Equal("东南大学", (string)App.Server.State.Student(7).Extra["degreeSchool"]);
    }

    [Fact]
    public void RegionPickerLoadsTheCitiesAndDistrictsOfTheChosenLevel()
    {
        Start("100000003");
        OpenProfile("李四");
        // 李四 has no region yet: the first province shows, with no city or district under it.
        Assert.True(Shows("北京市"));
        Assert.Null(Find("北京市辖区"));
        PickRegion("北京市", "江苏省");
        Assert.True(Shows("南京市") && Shows("玄武区"));
        // Opening the city combo must list the cities of the newly chosen province and none of the
        // earlier one.
        Tap("南京市", r => r[2] == 318);
        Assert.True(App.WaitFor(() => Find("无锡市", r => r[0] == 228) != null));
        Assert.Null(Find("北京市辖区", r => r[0] == 228));
        Tap("无锡市", r => r[0] == 228);
        Assert.True(App.WaitFor(() => Find("锡山区", r => r[2] == 318) != null));
        // Picking another city moves the district combo to a district of that city; its popup must
        // list that city's districts and none of the previous city's.
        Tap("锡山区", r => r[2] == 318);
        Assert.True(App.WaitFor(() => Find("惠山区", r => r[0] == 228) != null));
        Assert.Null(Find("玄武区", r => r[0] == 228));
        Tap("惠山区", r => r[0] == 228);
        Assert.True(App.WaitFor(() => Find("惠山区", r => r[2] == 318) != null));
    }

    [Fact]
    public void AvatarUploadReplacesTheAvatarHereAndInTheMenu()
    {
        Start();
        OpenProfile();
        // Two drags back to the top of ModifyInfo, where the avatar and its change button are.
        App.Player.Run("drag 540 300 540 1700");
        App.Player.Run("drag 540 300 540 1700");
        Tap("点击更换");
        App.Player.Run("pick " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "rank", "4.png"));
        Assert.True(Shows("是否要上传头像?"));
        App.Tap("确定");
        // The same size text then shows on this page and, after returning, in the menu's avatar
        // texture line, while the server stores a thumb path prefixed with the student's id.
        Assert.True(Shows("160x104"));
        Assert.StartsWith("/EduWeb/upload/2_", App.Server.State.Student(2).ThumbFile);
        App.Player.Run("key Escape");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage));
        ShowMenu(true);
        Assert.True(Shows("texture 210 162 300 300 #00000000 160x104"));
    }

    static void TypeInto(int y, string text)
    {
        App.Player.Run("tap 540 " + y);
        App.Player.Run("type " + string.Concat(Enumerable.Repeat(@"\b", 20)) + text);
    }

    static void SubmitPassword(string current, string fresh, string again)
    {
        // Current, new and repeated password fields sit at y 318, 544 and 770.
        TypeInto(318, current);
        TypeInto(544, fresh);
        TypeInto(770, again);
        App.Tap("提交");
    }

    [Fact]
    public void PasswordChangeNeedsMatchingEntriesAndTheRightCurrentPassword()
    {
        Start("100000007");
        Menu("修改密码");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is ModifyPwd));
        // Mismatched new entries come first, then a wrong current password; neither may change the
        // stored password.
        SubmitPassword("123456", "abc1234", "abc1235");
        Assert.True(Shows("新密码两次输入不一致！"));
        App.Tap("确定");
        SubmitPassword("999999", "abc1234", "abc1234");
        Assert.True(Shows("当前密码错误"));
        Assert.Equal("123456", App.Server.State.Student(7).Password);
    }

    [Fact]
    public void PasswordChangeLetsOnlyTheNewPasswordLogIn()
    {
        Start("100000007");
        try
        {
            // The finally resets student 7's password on the shared server, so later cases log in
            // with 123456 even when an assert here fails.
            Menu("修改密码");
            Assert.True(App.WaitFor(() => GDI.s_TopWindow is ModifyPwd));
            SubmitPassword("123456", "abc1234", "abc1234");
            Assert.True(Shows("密码修改成功"));
            // Logging in again with the old password must be refused before the new one succeeds.
            App.Login("100000007", "123456");
            Assert.True(Shows("用户名或密码错误"));
            Start("100000007", "abc1234");
        }
        finally { App.Server.State.Student(7).Password = "123456"; }
    }

    [Fact]
    public void SecurityQuestionFromTheDictionaryIsSaved()
    {
        Start("100000004", "abc123");
        Menu("安全问题");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is ModifyQA));
        // Fields at y 346 and 854 take the password and the answer; the question is picked from
        // the popup at x 228.
        TypeInto(346, "abc123");
        Tap("您最喜欢的颜色是？");
        Tap("您就读的小学名称是？", r => r[0] == 228);
        TypeInto(854, "实验小学");
        App.Tap("提交");
        Assert.True(Shows("安全问题修改成功"));
        var me = App.Server.State.Student(4);
        Assert.Equal("您就读的小学名称是？", me.SecurityQuestion);
        Assert.Equal("实验小学", me.SecurityAnswer);
    }

    [Fact]
    public void CertificatesShowTheStudentsImages()
    {
        Start();
        Menu("我的证书");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Certificate));
        Assert.True(Shows("800x560") && Shows("800x566"));
    }

    [Fact]
    public void MyRankShowsStudyTimeProgressAndTitleAndOpensHistory()
    {
        Start();
        Tile("统计");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MyRank));
        Assert.True(Shows("小时30分钟的学习") && Shows("必修进度:5/7门") && Shows("列兵") && Shows("学分达到50即可晋升班长"));
        Assert.NotNull(Find("80"));
        App.Tap("成长历程");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is History));
    }

    static void SetStoredRank(int studentId, int rank)
    {
        // Deletes any stored icon for the student and sets its stored rank; a negative rank
        // deletes that too, as for a student never seen on this device.
        PlayerPrefs.DeleteKey("iconKey>>" + studentId);
        if (rank < 0) PlayerPrefs.DeleteKey("rankKey>>" + studentId);
        else PlayerPrefs.SetInt("rankKey>>" + studentId, rank);
    }

    static string Arrow(string name)
    {
        var row = Find(name);
        // A texture line splits into texture, x, y and so on; the arrow is the 排行 texture whose y
        // is within 80 of the named row, and its file name after the last slash is returned, or
        // null when there is none.
        var line = App.Screen().Split('\n').FirstOrDefault(l => l.StartsWith("texture ") && l.Contains(" EnterpriseEdu/排行/") && Math.Abs(int.Parse(l.Split(' ')[2]) - row[1]) < 80);
        return line == null ? null : line.Substring(line.LastIndexOf('/') + 1);
    }

    [Fact]
    public void RankingShowsTheBoardWithArrowsAgainstTheStoredRanks()
    {
        Start();
        SetStoredRank(3, 2);  // 李四 was 2nd, now 1st
        SetStoredRank(2, 1);  // 张三 was 1st, now 2nd
        SetStoredRank(4, -1); // 王五 never seen here
        Tile("在江湖");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Ranking && App.Screen().Contains("58学分")));
        Assert.True(Shows("击败了全公司80%的同学"));
        Assert.Equal("上升", Arrow("李四"));
        Assert.Equal("下降", Arrow("张三"));
        Assert.Null(Arrow("王五"));
        Assert.Equal(1, PlayerPrefs.GetInt("rankKey>>3"));
        // Unchanged ranks keep the last arrow; a student now seen once still has none.
        BackToMain();
        Tile("在江湖");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Ranking && App.Screen().Contains("58学分")));
        Assert.Equal("上升", Arrow("李四"));
        Assert.Equal("下降", Arrow("张三"));
        Assert.Null(Arrow("王五"));
    }

    [Fact]
    public void AccountShowsBalanceAndPagesTransactionsInTheDateRange()
    {
        Start();
        Menu("我的帐户");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Account));
        Assert.True(Shows("帐户余额：0元"));
        App.Tap("查询交易记录");
        Assert.True(Shows("没有更多记录!"));
        // The range starts 30 days back, shown in that date's own format.
        Tap(DateTime.Now.AddDays(-30).ToString("yyyy年M月d日"));
        Assert.True(Shows("请选择一个日期"));
        // One tap per year above 2023 brings the start year down to 2023, keeping month and day.
        for (int y = DateTime.Now.AddDays(-30).Year; y > 2023; y--)
        {
            App.Player.Run("tap 200 675");
            App.Player.Run("wait 300");
        }
        App.Tap("确定");
        Assert.True(Shows(string.Format("2023年{0:M月d日}", DateTime.Now.AddDays(-30))));
        App.Tap("查询交易记录");
        Assert.True(Shows("2024-03-12") && Shows("购买课程-31,"));
        // Dragging up loads the next page of records until the end message shows again.
        App.Player.Run("drag 540 1700 540 300");
        App.Player.Run("drag 540 1700 540 300");
        Assert.True(Shows("2024-03-01"));
        App.Player.Run("drag 540 1700 540 300");
        Assert.True(Shows("没有更多记录!"));
    }

    [Fact]
    public void FeedbackIsSentWithItsKind()
    {
        Start();
        Menu("反馈建议");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is FeekBack));
        App.Player.Run("tap 540 460");
        App.Player.Run("type 食堂的菜太咸了");
        App.Tap("投诉");
        App.Tap("提 交");
        Assert.True(Shows("感谢您的反馈！"));
        // The newest stored feedback must carry the logged-in student's id, the chosen kind and
        // the typed text.
        var f = App.Server.State.Feedbacks.Last();
        Assert.Equal(2, f.StudentId);
        Assert.Equal("投诉", f.Kind);
        Assert.Equal("食堂的菜太咸了", f.Body);
    }

    [Fact]
    public void StatisticsShowsCountersCoursesAndReminders()
    {
        Start();
        // Reached from the side menu, 统计 opens Statistics, while the tile with the same caption
        // opens MyRank.
        Menu("统计");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Statistics));
        Assert.True(Shows("选课总数:12") && Shows("安全生产基础") && Shows("2030-12-31") && Shows("Excel 数据分析"));
        App.Tap("提醒");
        Assert.True(Shows("欢迎使用企业在线学习平台！"));
    }
}
