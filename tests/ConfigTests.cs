using System.Linq;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using UnityEngine;
using Xunit;

public class ConfigTests
{
    static void SetAddress(string url)
    {
        App.ShowLogin();
        for (int i = 0; i < 5; i++)
            App.Player.Run("tap 540 960");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Config));
        App.Player.Run("tap 300 337");
        App.Player.Run("type " + string.Concat(Enumerable.Repeat(@"\b", 40)) + url);
        App.Player.Run("drag 540 1700 540 500");
        App.Player.Run("wait 800");
        App.Tap("确定");
        Assert.True(App.WaitFor(() => GDI.s_TopWindow is Login));
    }

    [Fact]
    public void ConfirmSavesTheServerAddress()
    {
        // Reading App.Player first starts the app and sets its address, so the address captured
        // here is the one that has to be restored.
        string original = App.Player == null ? null : Configure.URL;
        SetAddress("http://127.0.0.1:1");
        Assert.Equal("http://127.0.0.1:1", Configure.URL);
        Assert.Equal("http://127.0.0.1:1", PlayerPrefs.GetString("OESYS_URL"));
        SetAddress(original);
        Assert.Equal(original, PlayerPrefs.GetString("OESYS_URL"));
    }
}
