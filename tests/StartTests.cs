using U3D.Assets.EnterpriseEdu.Pages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void StartOpensLoginPageWithItsFields()
    {
        var player = App.Player;
        Assert.Equal(typeof(Login), App.StartTop);
        Assert.Contains("用户名", App.StartScreen);
        Assert.Contains("密码", App.StartScreen);
        Assert.Contains("登录", App.StartScreen);
        // Other tests may have run first and left a dialog below Login, which keeps Login's fields
        // from taking a tap: start again from Login alone.
        App.ShowLogin();
        player.Run("tap 300 875");
        Assert.Equal("", player.Run("type " + string.Concat(System.Linq.Enumerable.Repeat(@"\b", 30)) + "abc"));
        Assert.Contains(" abc", player.Run("screen"));
        player.Run(@"type \b\b\b");
    }
}
