/*
 * Holds the app-wide settings as static fields and sets up the framework at startup. Init must run
 * before services and pages are used. It initialises resources and the drawing layer, installs the
 * message box, the loading control and the after-draw hook, and registers a JSON hook that turns
 * server errors into exceptions. It then sets the dialog colours and finally replaces the server
 * addresses with any values saved in PlayerPrefs. Save writes those same four settings back on the
 * main thread, so the next Init reads what Save stored.
 */
using LitJson;
using System;
using System.IO;
using System.Text;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;
using Global = U3D.Assets.Framework.Global;

namespace U3D.Assets.EnterpriseEdu
{
    class Configure
    {
        /// <summary>
        /// Built-in default server root. Init replaces it with the saved "OESYS_URL" preference
        /// unless that preference is empty.
        /// </summary>
        public static string URL = "http://www.jaldevex.com";
        public static string IMURL = "ws://www.jaldevex.com:8888/imws";
        public static string Path = "/EduWeb/";
        /// <summary>
        /// Stored as an int preference: 0 means false and any other value means true.
        /// </summary>
        public static bool UseHighBitrate = false;
        public static bool Debug = false;
        public static int 字体大小1 = 30;
        public static int 字体大小2 = 40;
        public static int 字体大小3 = 47;
        public static int 字体大小4 = 50;
        public static int 字体大小5 = 54;
        public static int 字体大小6 = 60;
        public static Color 颜色1 = Toolkit.GetColor(0x939393);
        public static Color 颜色2 = Toolkit.GetColor(0x8D8F91);
        public static Color 颜色3 = Toolkit.GetColor(0x6F6F6F);
        public static Color 颜色4 = Toolkit.GetColor(0x48494B);
        public static Color 颜色5 = Toolkit.GetColor(0x3F3F3F);
        public static Color 颜色6 = Toolkit.GetColor(0x000000);
        public static Color 颜色7 = Toolkit.GetColor(0xFF3232);
        public static Color 颜色8 = Toolkit.GetColor(0xC4C4C4);
        public static string Version = "v3.6.1.1";

        public static string streamAdsFile = "http://192.168.2.31:8080/EduWeb/front/images/defaultImg/defaultStreamAds.jpg";

        public static void Init()
        {
            Resource.EnterpriseEdu.Init();
            GDI.Init(Screen.width, Screen.height, 1080);

            GDI.MsgBoxProvider = new EEMsgBoxProvider();
            GDI.Loading = new UserControls.Loading();

            // Installs Notize.Draw as the container's after-draw callback, so badge icons on
            // controls come from Notize's checks of each control's Tag.
            Container.afterDraw = Notize.Draw;

            // Runs for every JSON reply the service layer hands over. Array replies skip the
            // checks and go straight to Notize.OnJson. An object with an "err" key, or with a
            // "success" text containing either of the two phrases below, raises ServiceDataError
            // instead, so Notize never sees it.
            Service.s_OnJsonDone = delegate(string url, JsonData data)
            {
                if (!data.IsArray)
                {
                    if (data["err"] != null)
                    {
                        throw new Other.UserException.ServiceDataError(url, data["err"].ToString());
                    }
                    if (data["success"] != null)
                    {
                        if (data["success"].ToString().Contains("请登录") || data["success"].ToString().Contains("没有找到学员"))
                        {
                            // Opens a Login page only when one is not already active, so repeated
                            // failures do not stack login windows. The exception is thrown either
                            // way.
                            if (!GDI.Active(typeof(U3D.Assets.EnterpriseEdu.Pages.Login)))
                            {
                                new U3D.Assets.EnterpriseEdu.Pages.Login();
                                if (Toolkit.IsDebug()) MessageBox.Show("请重新登录！");
                            }
                            throw new Other.UserException.ServiceDataError(url, data["success"].ToString());
                        }
                    }
                }
                Notize.OnJson(url, data);
            };

            Global.加载进度条背景 = Resource.Other.System_进度条底纹;
            Global.加载进度条游标 = Resource.Other.System_进度条高亮跑动;
            Global.对话框按钮背影色 = Toolkit.GetColor(0xE7E7E7);
            Global.对话框按钮前景色 = Color.black;
            Global.对话框背景色 = Color.white;
            Global.对话框前景色 = Color.gray;
            Global.对话框标题背景色 = Color.gray;
            Global.对话框标题前景色 = Color.white;

            // Read after the defaults above. GetString returns an empty string for a missing key,
            // and the checks below put the built-in defaults back in that case.
            URL = PlayerPrefs.GetString("OESYS_URL");
            Path = PlayerPrefs.GetString("PATH");
            IMURL = PlayerPrefs.GetString("IMURL");
            // A missing key reads as 0, i.e. false.
            UseHighBitrate = PlayerPrefs.GetInt("UseHighBitrate", 0) == 0 ? false : true;
            if (string.IsNullOrEmpty(IMURL)) IMURL = "ws://www.jaldevex.com:8888/imws";
            if (string.IsNullOrEmpty(URL)) URL = "http://www.jaldevex.com";
            if (string.IsNullOrEmpty(Path)) Path = "/EduWeb/";
        }

        public static void Save()
        {
            // PlayerPrefs is a Unity API meant for the main thread, so the writes are marshalled
            // there and Save can be called from any thread.
            GDI.InvokeInMainThread(delegate()
            {

                PlayerPrefs.SetString("OESYS_URL", URL);
                PlayerPrefs.SetString("PATH", Path);
                PlayerPrefs.SetString("IMURL", IMURL);
                PlayerPrefs.SetInt("UseHighBitrate", UseHighBitrate ? 1 : 0);
                // Flushes the preferences to storage now instead of waiting for the application to
                // quit.
                PlayerPrefs.Save();
            });
        }
    }
}
