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
        if (U3D.Assets.Framework.GDI.WindowList[0] is Login)
        {
            player.Run("tap 300 875");
            player.Run("type abc");
            Assert.Contains(" abc", player.Run("screen"));
            player.Run(@"type \b\b\b");
        }
    }
}
