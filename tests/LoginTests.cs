/*
 * Logs in against the test server through the player and checks what follows: Main with the
 * student's data, the IM connection, the stored preferences, the server's wrong-password message,
 * and logout ending the server session.
 */
using System.Linq;
using LitJson;
using Newtonsoft.Json.Linq;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Other;
using Xunit;
using MainPage = U3D.Assets.EnterpriseEdu.Pages.Main;

public class LoginTests
{
    [Fact]
    public void RightPasswordOpensMainAndConnectsIm()
    {
        App.Login("100000002", "123456");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage));
        Assert.Contains("必修课", App.Player.Run("screen"));
        Assert.True(App.WaitFor(() => (string)MainPage.sudentSummary["data"]["realName"] == "张三"));
        Assert.True(App.WaitFor(() => IMWSMgr.global != null));
        var im = IMWSMgr.global;
        Assert.True(App.WaitFor(() =>
        {
            // The push is resent on every poll, with a 300 ms wait, so the case passes once any
            // one message lands in msgList, which is read under its own lock.
            App.Server.PushTo(2, new JObject { ["cmd"] = 4, ["groupId"] = 1, ["messageId"] = 7, ["body"] = "你好" });
            App.Player.Run("wait 300");
            lock (im.msgList) return im.msgList.Count > 0;
        }));
    }

    [Fact]
    public void LoginKeepsTheUserNameButNotThePassword()
    {
        App.Login("100000002", "123456");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage));
        Assert.Equal("100000002", UnityEngine.PlayerPrefs.GetString("OESYS_UID"));
        // PlayerPrefs.GetString returns an empty string for a missing key, so this holds whether
        // the password was cleared or never stored.
        Assert.Equal("", UnityEngine.PlayerPrefs.GetString("OESYS_PWD"));
    }

    [Fact]
    public void WrongPasswordShowsServerMessageAndStaysOnLogin()
    {
        App.Login("100000002", "wrong");
        Assert.True(App.WaitFor(() => App.Player.Run("screen").Contains("用户名或密码错误")));
        Assert.IsType<Login>(GDI.s_TopWindow);
    }

    [Fact]
    public void LogoutReturnsToLoginAndEndsTheSession()
    {
        App.Login("100000003", "123456");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is MainPage && IMWSMgr.global != null));
        // A reminders box may cover Main; it is dismissed before the menu button is tapped.
        if (App.Player.Run("screen").Contains("提示"))
            App.Tap("确定");
        App.Player.Run("tap 84 64");
        Assert.True(App.WaitFor(() => App.Player.Run("screen").Contains(" 签到")));
        App.Player.Run("drag 300 1600 300 900"); // 退出 is below the fold of the side menu
        App.Player.Run("wait 800");
        App.Tap("退出");
        Assert.True(App.WaitFor(() => App.Player.Run("screen").Contains("是否要退出？")));
        App.Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Login));
        // Asked directly, the server now answers the summary request with its login-required text,
        // so the session really ended.
        JsonData r = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentSummary.stu", false);
        Assert.Contains("请登录", (string)r["success"]);
    }
}
