using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;
using UnityPlayer;

/// <summary>
/// The app under the player stand-in, started once for the whole test run (its start-up code
/// runs once per process, as in Unity), pointed by PlayerPrefs at the server stand-in on a free
/// loopback port. What the first frame showed is kept for the start test.
/// </summary>
static class App
{
    static Player s_Player;
    public static EduServer.Server Server;
    public static string StartScreen;
    public static Type StartTop;

    public static Player Player
    {
        get
        {
            lock (typeof(App))
            {
                if (s_Player == null)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                    Server = new EduServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
                    Server.Start(port);
                    string data = Path.Combine(Path.GetTempPath(), "u3d-test-" + Guid.NewGuid().ToString("N"));
                    PlayerHooks.SetDataPath(data);
                    PlayerPrefs.SetString("OESYS_URL", "http://127.0.0.1:" + port);
                    PlayerPrefs.SetString("PATH", "/EduWeb/");
                    PlayerPrefs.SetString("IMURL", "ws://127.0.0.1:" + port + "/imws");
                    PlayerPrefs.Save();
                    s_Player = new Player(data);
                    s_Player.Start();
                    StartScreen = s_Player.Run("screen");
                    StartTop = GDI.WindowList[0].GetType();
                }
                return s_Player;
            }
        }
    }

    /// <summary>Waits until no action runs: the app drops a tap made while one is loading.</summary>
    public static bool Idle() { return WaitFor(() => GDI.CurrentAction.Count == 0 && !GDI.IsLoading); }

    /// <summary>What the last frame drew, a line an item: kind x y w h text.</summary>
    public static string Screen() { return Player.Run("screen"); }

    /// <summary>The items of the last frame, each as its six fields.</summary>
    public static List<string[]> Items() { return Screen().Split('\n').Select(l => l.Split(new[] { ' ' }, 6)).Where(f => f.Length == 6).ToList(); }

    /// <summary>Taps the middle of the first drawn text that equals text.</summary>
    public static void Tap(string text)
    {
        Idle();
        string[] f = Items().First(x => x[5].Trim() == text);
        Player.Run(string.Format("tap {0} {1}", int.Parse(f[1]) + int.Parse(f[3]) / 2, int.Parse(f[2]) + int.Parse(f[4]) / 2));
    }

    /// <summary>Waits up to 10 s for the condition, running frames meanwhile.</summary>
    public static bool WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
            Player.Run("wait 100");
        return condition();
    }

    /// <summary>Brings Login back to the top, as the app does when a session has gone.</summary>
    public static void ShowLogin()
    {
        var started = Player;
        // An action still running (a login opening Main and then its 提示 box) would put its
        // dialog over Login after this: let it finish first.
        Idle();
        GDI.InvokeInMainThread(() =>
        {
            foreach (var box in GDI.WindowList.OfType<IMsgBox>().Cast<Window>().ToList())
                box.Close();
            // Main keeps its side menu open across a logout: close it, as Back on Main does.
            foreach (var main in GDI.WindowList.OfType<U3D.Assets.EnterpriseEdu.Pages.Main>())
                ((AutoHideMenu)typeof(U3D.Assets.EnterpriseEdu.Pages.Main).GetField("menu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main)).Hiden = true;
            Login w = null;
            GDI.Active(ref w);
            if (w == null) new Login();
        });
        WaitFor(() => GDI.s_TopWindow is Login);
    }

    /// <summary>Types the user name and password into Login and taps 登录.</summary>
    public static void Login(string uid, string pwd)
    {
        ShowLogin();
        string clear = string.Concat(Enumerable.Repeat(@"\b", 30));
        Player.Run("tap 300 875");
        Player.Run("type " + clear + uid);
        Player.Run("tap 300 1000");
        Player.Run("type " + clear + pwd);
        Tap("登录");
    }
}
