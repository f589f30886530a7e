/*
 * Builds and supplies a message-box window. GetMsgBox returns a new EEMsgBox on each call. The
 * caller fills it through one of the AddControl overloads, and the chainable setters change the
 * title, the icon and the callbacks. AddControl lays out a white container with an icon sitting
 * across its top edge, a title, a divider, the caller's content and a button bar. A button click
 * records Result, hides and closes the window, then passes the stored Done or Cancel action to
 * GDI.SetAction, so SetDone and SetCancel must be called before the click for the action to run.
 */
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework;
using UnityEngine;
using System;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class EEMsgBoxProvider : IMsgBoxProvider
    {
        public EEMsgBoxProvider()
        {
        }

        /// <summary>
        /// Creates a new box on every call, so Result and the callbacks never carry over from an
        /// earlier box.
        /// </summary>
        public IMsgBox GetMsgBox()
        {
            return new EEMsgBox();
        }
    }


    class EEMsgBox : Window, IMsgBox
    {
        /// <summary>
        /// Records which button closed the box: true for the confirm button, false for cancel. It
        /// stays false until a click happens.
        /// </summary>
        bool Result;
        ImageBox icon = new ImageBox();
        Label title = new Label();
        /// <summary>
        /// Set by the Control overload of AddControl. It stays null until then, and OnGUI checks
        /// for that before clamping.
        /// </summary>
        Control innerControl = null;
        System.Action Done = null;
        System.Action Cancel = null;

        public EEMsgBox()
        {
            // Makes the window's own background fully transparent, so only the container built in
            // AddControl shows.
            BackGroundColor.a = 0f;
        }

        public override void OnGUI()
        {
            // Caps the content height at 80% of the window width on every draw. For example, Width
            // 1000 gives a cap of 800. A Panel also loses AutoHeight so that it does not grow back
            // past the cap.
            int maxHeight = (int)(Width * 0.8f);
            if (null != innerControl && innerControl.Height > maxHeight)
            {
                innerControl.Height = maxHeight;
                if (innerControl is Panel)
                    (innerControl as Panel).AutoHeight = false;
            }

            base.OnGUI();
        }

        /// <summary>
        /// Builds the whole layout around c from the window's current Width and Height, so the
        /// window must be sized before this call. showCancel chooses between one wide confirm
        /// button and two half-width buttons split by a gray line.
        /// </summary>
        public void AddControl(Control c, bool showCancel)
        {
            FlowLayoutPanel container = new FlowLayoutPanel();
            container.Width = (int)(Width * 0.9f);
            container.X = (int)(Width * 0.05f);
            // Centres the content area vertically but never places it above 120. For example,
            // Width 1000 and Height 1800 give (1800 - 1000) / 2 = 400.
            container.Y = Math.Max(120, (Height - Width) / 2);
            container.Height = Width;
            container.BackGroundColor = GetBackColor();
            container.AutoHeight = true;
            // The 85-unit top offset leaves room inside the container for the lower half of the
            // icon, which overlaps the container's top edge.
            container.InternalOffset = new Rect(0, 85, 0, 0);
            AddChild(container);

            //icon
            icon.X = container.X;
            // The icon is 220 tall and starts 110 above the container, so its middle lies on the
            // container's top border.
            icon.Y = container.Y - 110;
            icon.Height = 220;
            icon.Image = U3D.Assets.Resource.EnterpriseEdu.弹窗_小鸟;
            icon.Style = ImageStyle.居中;
            icon.Width = container.Width;
            AddChild(icon);


            //title
            title.Text = string.Empty;
            title.X = 0;
            title.DockStype = DockStype.Top;
            title.Height = 120;
            title.Y = 80;
            // This is only the default title. SetTitle writes to the same Label, so it can be
            // called before or after AddControl.
            title.Text = "提示";
            title.FontSize = Configure.字体大小5;
            title.ForeColor = Configure.颜色5;
            title.TextHorizontalAlign = TextHorizontalAlign.Center;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            container.AddChild(title);

            // A 2-tall gray image inside a 4-tall panel, inset 32 on the left and right, forms the
            // divider under the title.
            ImageBox h = new ImageBox();
            h.Height = 2;
            h.Image = GDI.GetSingleColorTexture(Color.gray);
            h.X = 0;
            h.Y = 0;
            h.DockStype = DockStype.Top;
            Panel hp = new Panel();
            hp.DockStype = DockStype.Top;
            hp.Height = 4;
            hp.InternalOffset = new Rect(32, 0, 32, 0);
            hp.AddChild(h);
            container.AddChild(hp);

            //inner control
            innerControl = c;
            innerControl.DockStype = DockStype.Top;
            innerControl.Y = 240;
            // Starts the content at 560 tall. OnGUI lowers this when it exceeds the width-based
            // cap.
            innerControl.Height = 560;
            container.AddChild(innerControl);


            Panel bar = new Panel();
            bar.DockStype = DockStype.Top;
            bar.Height = 140;
            bar.ScrollStyle = ScrollStyle.Bound;
            container.AddChild(bar);

            // With a cancel button, a 2-wide gray vertical line at the container's midpoint
            // separates the two buttons.
            if (showCancel)
            {
                Panel p = new Panel();
                p.DockStype = DockStype.Vertical;
                p.Y = 0;
                p.BackGroundColor = Color.gray;
                p.X = container.Width / 2;
                p.Width = 2;
                bar.AddChild(p);
            }

            Button b = new Button();
            b.Height = 140;
            // Both button states use a plain texture in the container colour, so the button blends
            // into the bar.
            b.normal = b.active = GDI.GetSingleColorTexture(GetBackColor());
            b.Text = "确定";
            b.FontSize = Configure.字体大小5;
            b.ForeColor = Configure.颜色7;
            b.Y = 0;
            b.Width = container.Width / 2 - GDI.Padding;
            b.DockStype = DockStype.Left;
            // Result is set and the window is hidden and closed before Done reaches GDI.SetAction,
            // so GetResult already reads true by then.
            b.OnClick = delegate ()
            {
                Result = true;
                this.Visible = false;
                this.Close();
                GDI.SetAction(Done, -1);
            };
            bar.AddChild(b);
            // With a single button, the button is undocked and centred with 80 on each side. For
            // example, a container width of 900 gives a 740-wide button at X 80.
            if (!showCancel)
            {
                b.DockStype = DockStype.None;
                b.Width = container.Width - 160;
                b.X = 80;
            }

            if (showCancel)
            {
                Button b2 = new Button();
                b2.Height = 140;
                b2.normal = b2.active = GDI.GetSingleColorTexture(GetBackColor());
                b2.Text = "取消";
                b2.FontSize = Configure.字体大小5;
                b2.ForeColor = Configure.颜色6;
                b2.Y = 0;
                b2.Width = container.Width / 2 - GDI.Padding;
                b2.DockStype = DockStype.Right;
                b2.OnClick = delegate ()
                {
                    Result = false;
                    this.Visible = false;
                    this.Close();
                    GDI.SetAction(Cancel, -1);
                };
                bar.AddChild(b2);
            }

            // A thin gray line docked at the top of the bar separates the buttons from the content
            // above.
            Panel p3 = new Panel();
            p3.DockStype = DockStype.Top;
            p3.Y = 0;
            p3.BackGroundColor = Color.gray;
            p3.Height = 2;
            bar.AddChild(p3);
        }

        /// <summary>
        /// Wraps plain text in a word-wrapping, auto-sized Label inside a white Panel padded by 40
        /// on every side, then passes it to the Control overload. The two appended line breaks
        /// leave blank space below the text.
        /// </summary>
        public void AddControl(String c, bool showCancel)
        {
            Label label = new Label();
            label.TextHorizontalAlign = TextHorizontalAlign.Left;
            label.TextVerticalAlign = TextVerticalAlign.Top;
            label.Text = c + "\r\n " + "\r\n ";
            label.TextOffset = 0;
            label.WordWarp = true;
            label.DockStype = DockStype.Top;
            label.AutoSize = true;
            label.FontSize = Configure.字体大小5;
            label.ForeColor = Configure.颜色3;
            Panel p = new Panel();
            p.AutoHeight = true;
            p.InternalOffset = new Rect(40, 40, 40, 40);
            p.BackGroundColor = GetBackColor();
            p.AddChild(label);
            AddControl(p, showCancel);
        }

        public Control GetInnerControl()
        {
            return innerControl;
        }

        public void SetExtendValue(String key, object value)
        {
        }

        public bool IsVisible()
        {
            return Visible;
        }

        public bool GetResult()
        {
            return Result;
        }

        public IMsgBox SetDone(System.Action action)
        {
            this.Done = action;
            return this;
        }

        public IMsgBox SetCancel(System.Action action)
        {
            this.Cancel = action;
            return this;
        }

        public IMsgBox SetTitle(string t)
        {
            title.Text = t;
            return this;
        }

        /// <summary>
        /// Picks the icon image. Level 0 gives 弹窗_小鸟 and level 2 gives 弹窗_选课成功. Every other value,
        /// including 1 and negative numbers, gives 弹窗_小鸟红色.
        /// </summary>
        public IMsgBox SetLevel(int i)
        {
            switch (i)
            {
                case 0:
                    icon.Image = Resource.EnterpriseEdu.弹窗_小鸟;
                    break;
                case 2:
                    icon.Image = Resource.EnterpriseEdu.弹窗_选课成功;
                    break;
                default:
                    icon.Image = Resource.EnterpriseEdu.弹窗_小鸟红色;
                    break;
            }
            return this;
        }
        /// <summary>
        /// Pure white. The container, the text panel and the button textures all use it so they
        /// match.
        /// </summary>
        public Color GetBackColor()
        {
            return Other.Toolkit.GetColor(0xffffff);
        }
    }
}
