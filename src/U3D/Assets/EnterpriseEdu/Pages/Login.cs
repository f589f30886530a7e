/*
 * Builds the login screen: username and password fields on a framed background, a login button and
 * an invisible button in the centre. A successful login stores the username and deletes the stored
 * password key. It then closes this window, activates or creates Main, shows any reminders and
 * creates the global IMWSMgr. While this window draws, any existing IMWSMgr is closed and cleared,
 * so a connection from an earlier session does not stay open on the login screen. Clicking the
 * invisible button five times opens Config.
 */
using System;
using System.Text;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;
using LitJson;
using Toolkit = U3D.Assets.Other.Toolkit;
using Main = U3D.Assets.EnterpriseEdu.Pages.Main;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Login : Window
    {
        /// <summary>
        /// Count of clicks on the invisible centre button, kept modulo 5.
        /// </summary>
        private int ClickedCount = 0;
        public Login()
        {
            ImageBox bg = new ImageBox
            {
                DockStype = DockStype.Full,
                Image = U3D.Assets.Resource.EnterpriseEdu.Login_bg
            };
            this.AddChild(bg);

            // Input frame 80% of the window wide, with a 10% margin on each side, centred
            // vertically against a height of 300.
            BackGround bg1 = new BackGround
            {
                Left = Resource.EnterpriseEdu.Login_inputbg_left,
                Middle = Resource.EnterpriseEdu.Login_inputbg_middle,
                Right = Resource.EnterpriseEdu.Login_inputbg_right,
                Height = 250,
                Width = (int)(Width * 0.8),
                X = (int)(Width * 0.1),
                Y = (Height - 300) / 2,
                ScrollStyle = ScrollStyle.Bound,
            };

            AddChild(bg1);

            ImageBox login_icon = new ImageBox();
            login_icon.X = 390;
            login_icon.Y = 220;
            login_icon.Width = 290;
            login_icon.Height = 290;
            login_icon.Style = ImageStyle.居中;
            login_icon.Image = Resource.EnterpriseEdu.Login_登录_icon;

            AddChild(login_icon);


            // Shifts both rows and their icons up by 10 pixels inside the frame.
            int YOffset = -10;
            TextBox uid = new TextBox();
            uid.FontSize = 60;
            uid.Height = 90;
            uid.Y = 30 + YOffset;
            uid.BackColor = Color.clear;
            uid.X = 100;
            uid.Width = bg1.Width - uid.X - 30;
            uid.EmptyText = "用户名";
            uid.ForeColor = Color.white;
            // PlayerPrefs is read through InvokeInMainThread, which runs the call on Unity's main
            // thread; the password key is deleted after every successful login, so it is usually
            // empty here.
            GDI.InvokeInMainThread(delegate()
            {
                uid.Text = PlayerPrefs.GetString("OESYS_UID");
            });
         
            bg1.AddChild(uid);

            TextBox pwd = new TextBox();
            pwd.FontSize = 60;
            pwd.BackColor = Color.clear;
            pwd.Height = 90;
            pwd.X = 100;
            // The password row starts halfway down the frame, e.g. 30 + 250 / 2 − 10 = 145 for the
            // 250-pixel frame.
            pwd.Y = 30 + bg1.Height / 2 + YOffset;
            pwd.Width = bg1.Width - pwd.X - 30;
            pwd.EmptyText = "密码";
            pwd.IsPassword = true;
            pwd.ForeColor = Color.white;
            GDI.InvokeInMainThread(delegate()
            {
                pwd.Text = PlayerPrefs.GetString("OESYS_PWD");
            });
           
           
            bg1.AddChild(pwd);

            ImageBox uidSign = new ImageBox();
            uidSign.X = 30;
            uidSign.Y = 30 + YOffset;
            uidSign.Image = Resource.EnterpriseEdu.Login_username_icon;
            // Icon size is copied from its texture on the main thread, where the texture's
            // dimensions are read.
            GDI.InvokeInMainThread(delegate()
            {
                uidSign.Width = uidSign.Image.width;
                uidSign.Height = uidSign.Image.height;
            });
            
            bg1.AddChild(uidSign);

            ImageBox pwdSign = new ImageBox();
            pwdSign.X = 30;
            pwdSign.Y = 30 + bg1.Height / 2 + YOffset;
            pwdSign.Image = Resource.EnterpriseEdu.Login_password_icon;
            GDI.InvokeInMainThread(delegate()
            {
                pwdSign.Width = pwdSign.Image.width;
                pwdSign.Height = pwdSign.Image.height;
            });
           
            bg1.AddChild(pwdSign);


            BackGround loginbg = new BackGround();

            Button loginbtn = new Button();
            loginbtn.active = GDI.GetSingleColorTexture(Configure.颜色7);
            loginbtn.normal = GDI.GetSingleColorTexture(Configure.颜色7);
            loginbtn.Text = "登录";
            loginbtn.FontSize = Configure.字体大小5;
            loginbtn.ForeColor = Color.white;
            loginbtn.Width = bg1.Width;
            loginbtn.Height = bg1.Height / 2;
            loginbtn.X = bg1.X;
            // Same width and X as the frame, half its height, and placed 60 pixels below it.
            loginbtn.Y = bg1.Y + bg1.Height + 60;
            loginbtn.BackColor = Configure.颜色7;
            loginbtn.OnClick = delegate()
            {
                lock ("登录")
                {
                    try
                    {
                        // For one specific user id on iOS, Configure.URL and Configure.IMURL are
                        // replaced before the login request is sent.
                        if (Toolkit.CurOSType() == Toolkit.OSType.IOS && uid.Text == "100000001")
                        {
                            Configure.URL = "http://203.0.113.10:6708";
                            Configure.IMURL = "ws://203.0.113.10:8888/imws";
                        }
                        // The password is sent as its lowercase MD5 hex digest; nothing else
                        // happens unless API.Login returns true.
                        bool success = API.Login(uid.Text, Toolkit.EncodeMd5(pwd.Text).ToLower());
                        if (success)
                        {
                            // The prefix is the username's hash as 8 uppercase hex digits between
                            // "_" and ".", e.g. a hash of 255 gives "_000000FF.".
                            Notize.更新前缀 = string.Format("_{0:X8}.", uid.Text.GetHashCode());
                            GDI.InvokeInMainThread(delegate()
                            {
                                // Only the username is remembered; the password key is removed and
                                // the change is saved at once.
                                PlayerPrefs.SetString("OESYS_UID", uid.Text);
                                PlayerPrefs.DeleteKey("OESYS_PWD");
                                PlayerPrefs.Save();
                            });
                            this.Close();
                            Main main = null;
                            // If GDI.Active leaves main null, a new Main is created.
                            GDI.Active(ref main);
                            if (main == null) main = new Main();
                            JsonData reminders = API.appMyReminder();
                            // All reminder messages are joined with CRLF into a single message
                            // box, shown only when there is at least one.
                            if (reminders["data"].Count > 0)
                            {
                                string message = string.Empty;
                                for (int i = 0; i < reminders["data"].Count; i++)
                                {
                                    message += reminders["data"][i]["msg"] + "\r\n";
                                }
                                MessageBox.Show(message);
                            }
                            IMWSMgr.global = new IMWSMgr();
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Any exception thrown during the login steps is passed to GDI.DoException
                        // under the login label.
                        GDI.DoException("登录", e);
                    }
                }
            };
            AddChild(loginbtn);




            Button empty = new Button();
            empty.normal = empty.active = GDI.GetSingleColorTexture(Color.clear);
            empty.DockStype = DockStype.Center;
            empty.Width = 150;
            empty.Height = 150;
            empty.Style = ImageStyle.居中;
            // An invisible 150×150 button in the centre of the window.
            empty.OnClick = delegate()
            {

                ClickedCount++;
                // The count wraps every fifth click, e.g. clicks 1 to 4 leave 1 to 4, and the
                // fifth gives 0 and opens Config.
                ClickedCount = ClickedCount % 5;
                if (ClickedCount == 0)
                {
                    new Config();
                }
            };
            AddChild(empty);
        }

        public override bool OnBack()
        {
            return true;
        }

        public override void OnActive()
        {
            base.OnActive();
        }

        /// <summary>
        /// Runs before the base drawing on every GUI pass of this window, so any IMWSMgr present
        /// while the login screen shows is closed and set to null.
        /// </summary>
        public override void OnGUI()
        {
            if (IMWSMgr.global != null)
            {
                IMWSMgr.global.Close();
                IMWSMgr.global = null;
            }
            base.OnGUI();
        }
    }
}
