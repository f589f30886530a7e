using System;
using System.IO;
using U3D.Assets.Framework;
using UnityPlayer;

/// <summary>
/// The app under the player stand-in, started once for the whole test run (its start-up code
/// runs once per process, as in Unity). What the first frame showed is kept for the start test.
/// </summary>
static class App
{
    static Player s_Player;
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
                    s_Player = new Player(Path.Combine(Path.GetTempPath(), "u3d-test-" + Guid.NewGuid().ToString("N")));
                    s_Player.Start();
                    StartScreen = s_Player.Run("screen");
                    StartTop = GDI.WindowList[0].GetType();
                }
                return s_Player;
            }
        }
    }
}
