/*
 * Shows the student's IM groups as a list of rows, and each row opens that group's chat. The
 * constructor stores the student summary in Main.sudentSummary, which the chat page reads for the
 * user's id and avatar, then sets up the side menu and builds the list. Flush rebuilds the list
 * from the server on every activation. Each row's label carries a counter of this group's messages
 * in IMWSMgr.global.msgList.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using LitJson;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// 首页
    /// </summary>
    class IMMgr : Three
    {
        public IMMgr()
            : base("江湖")
        {
            Main.sudentSummary = API.appStudentSummary();
            SetTitleLeftButton(Resource.EnterpriseEdu.个人中心_菜单按钮, () =>
            {
                menu.Hiden = !menu.Hiden;
            });
            AddChild(menu);
            Main.InitMenu(Body, menu, Main.sudentSummary);
            Body.InternalOffset = new UnityEngine.Rect(32, 32, 32, 32);
            Body.GridSize = 10;
            Flush();
        }

        public override void OnActive()
        {
            base.OnActive();
            Flush();
        }

        /// <summary>
        /// Clearing first makes each refresh replace the list instead of adding to it; every group
        /// row is followed by a 1-pixel divider.
        /// </summary>
        void Flush()
        {
            Body.Controls.Clear();
            JsonData ret = API.getStudentIMGroup();
            for (int i = 0; i < ret["data"]["info"].Count; ++i)
            {
                TextureObj texture = null;
                // Icons cycle through four images by position: the sixth group (i = 5) gets 5 % 4
                // = 1, which is the second image.
                switch (i%4)
                {
                    case 0:
                        texture = Resource.EnterpriseEdu.群消息_群组1;
                        break;
                    case 1:
                        texture = Resource.EnterpriseEdu.群消息_群组2;
                        break;
                    case 2:
                        texture = Resource.EnterpriseEdu.群消息_群组3;
                        break;
                    case 3:
                        texture = Resource.EnterpriseEdu.群消息_群组4;
                        break;
                }
                Body.AddChild(BuildItem(texture, (int)ret["data"]["info"][i]["groupId"], (string)ret["data"]["info"][i]["groupTitle"]));
                Panel p = new Panel();
                p.Height = 1;
                p.DockStype = DockStype.Top;
                p.BackGroundColor = Configure.颜色8;
                Body.AddChild(p);
            }
        }

        //返回true已经吃掉此次返回
        public override bool OnBack()
        {
            // The first back press only hides an open menu; when the menu is already hidden, it
            // exits the app.
            if (!menu.Hiden)
            {
                menu.Hiden = true;
                return true;
            }
            Main.Exit();
            return true;
        }

        Control BuildItem(TextureObj image, int groupId, string groupName)
        {
            Panel result = new Panel();
            result.DockStype = DockStype.Top;
            result.Height = 180;
            result.InternalOffset = new UnityEngine.Rect(20, 20, 20, 20);
            // Each click builds a new IMGroup for this groupId.
            result.OnClick = () =>
            {
                new IMGroup(groupId);
            };

            ImageBox icon = new ImageBox();
            icon.Height = 140;
            icon.Width = 200;
            icon.X = icon.Y = 0;
            icon.Image = image;
            icon.Style = ImageStyle.居中;
            result.AddChild(icon);

            Label label = new Label();
            result.AddChild(label);
            label.X = 250;
            label.Y = 0;
            label.Height = 140;
            label.Width = 700;
            label.FontSize = Configure.字体大小6;
            label.ForeColor = Configure.颜色5;
            label.Text = groupName;
            label.TextHorizontalAlign = TextHorizontalAlign.Left;
            label.TextVerticalAlign = TextVerticalAlign.Middle;
            // The Tag holds a callback that counts this group's messages in IMWSMgr.global.msgList
            // at the moment it is called. It returns 0 when offline.
            label.Tag = new Notize.GetUnreadMsgCount(() =>
            {
                int c = 0;
                if (IMWSMgr.global != null)
                {
                    foreach (JsonData r in IMWSMgr.global.msgList)
                    {
                        if ((int)r["groupId"] == groupId) c++;
                    }
                }
                return c;
            });

            return result;
        }

        AutoHideMenu menu = new AutoHideMenu(0.666f);
    }
}
