/*
 * Wraps Android and Unity platform services in static calls that each hop onto the main thread
 * through GDI.InvokeInMainThread: quitting, picking a file, opening a URL, downloading a file and
 * starting native video playback. Data passes to and from the native side through static fields on
 * the Java activity class, read and written with AndroidJavaClass. Waiting work, such as a pending
 * file choice or a running download, is a GDI.InternalCall given to GDI.AddTimer; the callbacks
 * return true when they are finished and false to keep waiting. Playback opens a PlayerUI window
 * that polls the activity and closes when playback ends.
 */
using System;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework;
using U3D.Assets.Other;
using U3D.Assets.Other.UserException;
using UnityEngine;
namespace U3D.Assets.Other
{
    class Platform
    {
        /// <summary>
        /// 文件选择代理;
        /// </summary>
        /// <param name="path"></param>
        public delegate void OnFileSelected(string path);

        /// <summary>
        /// Captured once when the class is first used, so GetTickCount measures from that moment
        /// and not from system start; int subtraction keeps differences correct across a TickCount
        /// wrap.
        /// </summary>
        static int starttick = Environment.TickCount;
        public enum MIME
        {
            Image,
            Video,
        }

        /// <summary>
        /// Cached SDK level, where 0 means it has not been read yet.
        /// </summary>
        static int SDK_INT = 0;

        /// <summary>
        /// 获取相对于系统启动以来的毫秒数
        /// </summary>
        /// <returns></returns>
        public static int GetTickCount()
        {
            return Environment.TickCount - starttick;
        }

        static int GetAndroidVersion()
        {
            // Reads the activity's static field only while the cache is 0, so a field value of 0
            // is read again on every call.
            if (SDK_INT == 0)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.BRIVIREN.u3dplayer.MainActivity");
                SDK_INT = jc.GetStatic<int>("s_SDKVersion");
            }
            return SDK_INT;
        }

        public static void Quit()
        {
            GDI.InvokeInMainThread(() =>
            {
                Application.Quit();
            });
        }

        public static void OpenFileDialog(MIME mime, OnFileSelected action)
        {
            GDI.InvokeInMainThread(() =>
            {
                // Below 19 the user sees a message and action is never called.
                if (GetAndroidVersion() < 19)
                {
                    MessageBox.Show("系统版本过低，无法选择文件，请使用4.4.2及更新版本的系统。");
                    return;
                }
                AndroidJavaClass jc = new AndroidJavaClass("com.BRIVIREN.u3dplayer.MainActivity");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("s_CurrentActivity");
                // Clears the shared result field first so the poll below cannot pick up an earlier
                // selection.
                jc.SetStatic<string>("s_SelectedFiles", string.Empty);
                switch (mime)
                {
                    case MIME.Image: jo.Call("SelectFile", "image/*"); break;
                    case MIME.Video: jo.Call("SelectFile", "video/*"); break;
                    // An unknown MIME value returns before any polling is scheduled.
                    default: return;
                }
                string ret = string.Empty;
                // Deadline 60 seconds out; if started at tick 5000, the timer gives up after tick
                // 65000 without calling action.
                int tick = GetTickCount() + 60000;
                if (jc != null && action != null)
                {
                    // Runs on each timer tick and hands the activity's raw result string to action
                    // as soon as it is non-empty.
                    GDI.InternalCall c = delegate()
                    {
                        ret = jc.GetStatic<string>("s_SelectedFiles");
                        if (!string.IsNullOrEmpty(ret))
                        {
                            action.Invoke(ret);
                            return true;
                        }
                        if (GetTickCount() > tick) return true;
                        return false;
                    };
                    GDI.AddTimer(c);
                }
            });
        }

        /// <summary>
        /// 跳转到外部浏览器
        /// </summary>
        /// <param name="title">窗口标题</param>
        /// <param name="url">Url</param>
        public static void ShowUrl(string title, string url)
        {
            GDI.InvokeInMainThread(() =>
            {
                // In debug builds the URL opens through Unity and title is ignored.
                if (Toolkit.IsDebug())
                {
                    Application.OpenURL(url);
                    return;
                }
                AndroidJavaObject jo = null;
                if (jo == null)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.BRIVIREN.u3dplayer.MainActivity");
                    jo = jc.GetStatic<AndroidJavaObject>("s_CurrentActivity");
                }
                jo.Call("ShowUrl", title, url);
            });

        }

        /// <summary>
        /// 下载更新
        /// </summary>
        /// <param name="url"></param>
        public static void Download(string url, string filename)
        {
            // The file is resolved under AppDataPath and opened with OpenURL once it has been
            // written.
            string fullpath = System.IO.Path.Combine(GDI.AppDataPath, filename);
            Download(url, fullpath, () =>
            {
                GDI.Info("下载完成:" + fullpath);
                Application.OpenURL(fullpath);
            });
        }

        public static void Download(string url, string filename, System.Action ondone)
        {
            try
            {
                //开始下载
                WWW w = null;
                // The WWW request is created on the main thread, and the timer callback below
                // reads the captured w on every tick.
                GDI.InvokeInMainThread(() =>
                {
                    w = new WWW(url);
                });

                GDI.InternalCall c = delegate()
                {
                    // Any request error is logged and stops polling without calling ondone.
                    if (!string.IsNullOrEmpty(w.error))
                    {
                        GDI.Info(w.error);
                        return true;
                    }
                    string filepath = filename;
                    if (!filepath.StartsWith("file://"))
                        filepath = System.IO.Path.Combine(GDI.AppDataPath, filepath);
                    if (w.isDone)
                    {
                        System.IO.Stream stream;
                        System.IO.FileInfo fi = new System.IO.FileInfo(filepath);
                        if (!fi.Exists)
                        {
                            stream = fi.Create();
                        }
                        else
                        {
                            stream = fi.OpenWrite();
                        }
                        // Truncating prevents an existing, longer file from keeping stale trailing
                        // bytes after the new content.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        stream.SetLength(0);
                        stream.Write(w.bytes, 0, w.bytes.Length);
                        stream.Close();
                        if (ondone != null) ondone();
                        return true;
                    }
                    else
                    {
                        // While the download is unfinished, each tick draws a full-screen progress
                        // label; progress 0.42 shows as 42%.
                        GUI.skin.label.normal.textColor = Color.white;
                        GUI.skin.label.fontSize = 40;
                        GUI.skin.label.wordWrap = true;
                        GUI.skin.label.alignment = TextAnchor.LowerLeft;
                        GDIAPI.Label(new Rect(0, 0, GDI.s_ScreenWidth, GDI.s_ScreenHeight),
                            "正在下载(" + filepath + "):" + (int)(w.progress * 100) + "%");
                    }
                    return false;
                };
                GDI.AddTimer(c);
            }
            catch (Exception e)
            {
                // Only exceptions thrown while the download task is being set up are caught here
                // and reported with their message and stack trace.
                GDI.DoException("下载文件", new UserException.UserException(
                    "添加下载任务失败:" + e.Message, e.StackTrace));
            }
         }

        public static void Play(string covor, string url, int frameStart, int frameDuration, string internalCallback, string complateCallback, string verifyCallback, string signCallback, string marinfo, string vercode, int internalsec, System.Action onDone)
        {
            System.Action onok = delegate()
            {
                // The playable URL is fetched from the web service using the given url with
                // "&IOS=1" appended.
                string newurl = Service.WebServiceGetString(url + "&IOS=1");
                if (Toolkit.CurOSType() == Toolkit.OSType.Editor)
                {
                    // In the editor, start and duration are appended to marinfo, every argument is
                    // written comma-joined to PlayArgument.txt, and the request URL opens in the
                    // browser.
                    marinfo += "\r\ns:" + frameStart + ",d:" + frameDuration;
                    string playarg = System.IO.Path.Combine(GDI.AppDataPath, "PlayArgument.txt");
                    if(!string.IsNullOrEmpty(playarg))
                    {
                        string content=covor+","+newurl+","+frameStart+","+frameDuration+","+internalCallback+","+complateCallback+","+verifyCallback+","+signCallback+","+marinfo+","+vercode+","+internalsec;
                        System.IO.File.WriteAllText(playarg, content);
                    }
                    GDI.InvokeInMainThread(()=>
                    {
                        Application.OpenURL(url+"&IOS=1");
                    });
                
                }
                // A PlayerUI is created on every platform, and onDone is attached as its close
                // handler.
                GDI.InvokeInMainThread(() =>
                {
                    if (Toolkit.CurOSType() != Toolkit.OSType.Editor)
                    {
                        AndroidJavaObject jo = null;
                        AndroidJavaClass jc = new AndroidJavaClass("com.BRIVIREN.u3dplayer.MainActivity");
                        jo = jc.GetStatic<AndroidJavaObject>("s_CurrentActivity");
                        jo.Call("PlayUrl", covor, newurl, frameStart, frameDuration, internalCallback, complateCallback, verifyCallback, signCallback, marinfo, vercode, internalsec);
                    }
                    PlayerUI ui = new PlayerUI();
                    ui.OnClose = onDone;
                });
            };
            bool viaCarrierData = false;
            GDI.InvokeInMainThread(() =>
            {
                // On a carrier data network, playback waits for the user to confirm the data-usage
                // prompt; otherwise onok runs at once.
                viaCarrierData = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
            });
            if (viaCarrierData)
            {
                MessageBox.Show("移动网络下播放将消耗流量，是否继续？", true).SetDone(onok);
            }
            else
            {
                onok();
            }
        }

        /// <summary>
        /// Window that stays open while native playback runs and closes itself when the activity
        /// reports that playback has ended.
        /// </summary>
        class PlayerUI : Window
        {
            int lastUpdate;
            int i = 0;
            public override void OnGUI()
            {
                int tick = GetTickCount();
                // Polls the activity at most once per second, and i counts the polls.
                if (tick - lastUpdate > 1000)
                {
                    i++;
                    lastUpdate = tick;
                    AndroidJavaClass jc = new AndroidJavaClass("com.BRIVIREN.u3dplayer.MainActivity");
                    string url = jc.GetStatic<string>("s_PlayUrl");
                    // A null s_PlayUrl means playback has ended, so the window closes.
                    if (url == null)
                    {
                        Close();return;
                    }
                }

                // Outside the editor, the window also closes once the screen is back in portrait
                // at the recorded width after more than three polls, which is at least about four
                // seconds.
                if (Screen.orientation == ScreenOrientation.Portrait && Toolkit.CurOSType() != Toolkit.OSType.Editor
                    && Screen.width==GDI.s_ScreenWidth && i>3)
                {
                    Close();return;
                }
            }
        }
    }
}
