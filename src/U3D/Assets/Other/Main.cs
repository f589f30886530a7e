/*
 * Unity entry script: Start stores the instance in the static s_Main, opens the persistent data
 * folder when Toolkit reports debug, initialises Configure and then constructs the Login page.
 * OnGUI forwards each IMGUI event to GDI.OnGUI. Global holds shared static state: a login flag,
 * strings keyed by int, and fixed colours and font sizes.
 */
using UnityEngine;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Other;
using U3D.Assets.Framework.UserControl;

public class Main : MonoBehaviour
{
    //脚本总入口
    public static Main s_Main = null;
    void Start()
    {
        s_Main = this;
        if (Toolkit.IsDebug())
            Application.OpenURL(Application.persistentDataPath);
        U3D.Assets.EnterpriseEdu.Configure.Init();
        new U3D.Assets.EnterpriseEdu.Pages.Login();

    }
    void OnGUI()
    {
        GDI.OnGUI();
    }
}

namespace U3D.Assets.Other
{
    class Global
    {
        public static bool Logined = false;
        public static Dictionary<int, string> allSpecialty = new Dictionary<int, string>();

        public static Color 页头背影颜色 = new Color(0.80784315f, 0.24313726f, 0.24313726f, 1f);
        public static Color 页头字体颜色 = Color.white;
        public static int 页头字体大小 = 32;
        public static Color 页脚背影颜色 = new Color(0.23529412f, 0.23529412f, 0.23529412f, 1f);
        public static Color 页脚背影颜色2 = new Color(0.9019608f, 0.9019608f, 0.9019608f, 1f);
        public static Color 表格背影颜色 = new Color(0.95686275f, 0.9411765f, 0.92941177f);
        public static Color 文本标题颜色 = new Color(0.2784314f, 0.28235295f, 0.2901961f, 1f);
        public static int 文本标题大小 = 30;
        public static Color 文本内容颜色 = new Color(0.50980395f, 0.52156866f, 0.53333336f, 1f);
        public static int 文本内容大小 = 20;
    }
}
