/*
 * A centred dialog window with a title strip, a message area and OK/Cancel buttons below it. One
 * of the two AddControl overloads builds the layout: a title label docked at the top, then a
 * horizontal SplitContainer with the content in its upper panel and the buttons in its lower
 * panel. On each frame, OnGUI sizes the window from the title and content heights, clamps it to
 * the screen, and centres it. A button click stores Result, hides and closes the window, then runs
 * the callback registered through SetDone or SetCancel. The setters return the same instance, so
 * calls can be chained before or after AddControl.
 */
using System;
using System.Linq;

using U3D.Assets.Framework;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
    class SimpleMessageBox : Window, IMsgBox
    {
        SplitContainer split = new SplitContainer();
        Label title = new Label();
        /// <summary>
        /// True after OK and false after Cancel; it stays false while neither button has been
        /// clicked.
        /// </summary>
        public bool Result;
        /// <summary>
        /// Content shown in the upper panel, assigned only by AddControl; OnGUI reads its Height,
        /// so AddControl must run before the first OnGUI.
        /// </summary>
        Control Control;
        Action onDone;
        Action onCancel;
        public SimpleMessageBox()
        {


        }
        public override void OnGUI()
        {
            // The upper panel height is the title height plus the content height plus the panel's
            // top and bottom inner offsets. For example, a 40 title, 120 content and the 10/10
            // offsets set by AddControl give 180.
            split.Panel1.Height = (int)( title.Height +Control.Height+ split.Panel1.InternalOffset.y + split.Panel1.InternalOffset.height );
            this.Height = split.Panel1.Height + split.Panel2.Height + split.SplitLineWidth;

            // The upper clamp runs first and the lower clamp second, so a screen shorter than 100
            // still yields a height of 100.
            if (this.Height > GDI.ScreenHeight)
            {

                this.Height = GDI.ScreenHeight;
            }
            if (this.Height < 100)
            {
                this.Height = 100;
            }
            // Centres the window; a 1080 screen and a 400-high window give Y = 340.
            this.Y = (GDI.ScreenHeight - this.Height) / 2;
            this.X = (GDI.ScreenWidth - this.Width) / 2;
            // Title text is copied from Text on every frame, so SetTitle and the "title" key set
            // Text.
            this.title.Text = this.Text;
            base.OnGUI();
        }
        /// <summary>
        /// Makes the window a square 60% the size of its current smaller side, so 800x600 becomes
        /// 360x360, then builds a word-wrapped, auto-sized Label holding the given text.
        /// </summary>
        public void AddControl(string notize, bool showCancel) 
        {
            Text = "提示";
            float scale = 0.6f;
            int len = Math.Min(Width, Height);
            Width = (int)(len * scale);
            Height = (int)(len * scale);
            title.Text = "提示";
            title.TextHorizontalAlign = TextHorizontalAlign.Center;
            title.FontSize += 12;
            title.X = title.Y = 0;
            
            title.ForeColor = Global.对话框标题前景色;
            title.DockStype = DockStype.Top;
            // The title strip is as tall as its enlarged font plus padding above and below.
            title.Height = title.FontSize + GDI.Padding * 2;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            title.BackColor = Global.对话框标题背景色;
            AddChild(title);
            this.BackGroundColor = Global.对话框背景色;
            this.ForeColor = Global.对话框前景色;
            Control = new Label();
            (Control as Label).AutoSize = true;
            (Control as Label).WordWarp = true;
            Control.Text = notize;
            this.Control.FontSize += 10;
            Control.Y = title.Y + title.Height;
            Control.DockStype = DockStype.Top;
            this.Control.ForeColor = Global.对话框前景色;
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.X = GDI.Padding;
            btnOK.Y = 2;
            btnOK.FontSize += 12;
            // With a 360 width and padding 10, OK gets 170. With Cancel it shrinks to 165 and
            // Cancel sits at X 185 with width 165, ending at 350. Without Cancel, OK doubles to
            // 340.
            btnOK.Width = this.Width / 2 - GDI.Padding; ;
            btnOK.Height = 90;
            btnOK.ForeColor = Global.对话框按钮前景色;
            btnOK.normal = btnOK.active = GDI.GetSingleColorTexture(Global.对话框按钮背影色);
            // Result is set before Close and before the callback, so a callback that calls
            // GetResult sees the new value. The handler reads onDone at click time, so SetDone can
            // be called after AddControl.
            btnOK.OnClick = delegate
            {
                Result = true;
                this.Visible = false;
                Close();
                if (this.onDone!=null)
                {
                    this.onDone();
                }
            };
            if (showCancel)
            {
                btnOK.Width -= GDI.Padding / 2;
                Button btnCancel = new Button();

                btnCancel.Text = "取消";
                btnCancel.X = btnOK.X + btnOK.Width + GDI.Padding;
                btnCancel.Y = 2;

                btnCancel.Width = btnOK.Width;
                btnCancel.Height = 90;
                btnCancel.FontSize += 12;
                btnCancel.ForeColor = Global.对话框按钮前景色;
                btnCancel.normal = btnCancel.active = GDI.GetSingleColorTexture(Global.对话框按钮背影色);
                btnCancel.OnClick = delegate
                {
                    Result = false;
                    this.Visible = false;
                    Close();
                    if (this.onCancel != null)
                    {
                        this.onCancel();
                    }
                };

                split.Panel2.AddChild(btnCancel);
            }
            else
            {
                btnOK.Width *= 2;
            }
            // This 0.4 value is replaced below. The 0.999 value pushes the split to the
            // bottom, leaving Panel2 at its minimum: the button height plus 8 pixels of margin.
            split.SplitLinePercent = 0.4f;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.AddChild(Control);
            split.Panel1.InternalOffset = new Rect(10, 10, 10, 10);
            split.Panel2.AddChild(btnOK);
            split.Panel2.ScrollStyle = ScrollStyle.NoBound;
            split.SplitLinePercent = 0.999f;
            // With 90-high buttons, the lower panel keeps at least 98 pixels.
            split.Panel2MinSize = btnOK.Height+8;
            // Zeroing alpha makes both panels transparent, so the window's own background colour
            // shows through.
            split.Panel1.BackGroundColor.a = 0;
            split.Panel2.BackGroundColor.a = 0;
            split.DockStype = DockStype.Full;
            AddChild(split);
        }
        /// <summary>
        /// Sizes the window from the caller's control: its width, and its height plus 70 for the
        /// title and buttons. The control itself is changed: its Y, docking and a font size raised
        /// by 10, plus AutoSize and wrapping when it is a Label.
        /// </summary>
        public void AddControl(Control notize, bool showCancel)
        {
            Text = "提示";
            Width = notize.Width;
           
            Height = notize.Height+70;
            title.Text = "提示";
            title.TextHorizontalAlign = TextHorizontalAlign.Center;
            title.FontSize += 12;
            title.X = title.Y = 0;

            title.ForeColor = Global.对话框标题前景色;
            title.DockStype = DockStype.Top;
            title.Height = title.FontSize + GDI.Padding * 2;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            title.BackColor = Global.对话框标题背景色;
            AddChild(title);

            Control = notize;
            Control.Y = title.Y + title.Height;
            this.Control.FontSize += 10;
            Control.DockStype = DockStype.Top;
            if (Control is Label)
            {
                (Control as Label).AutoSize = true;
                (Control as Label).WordWarp = true;
            }
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.X = GDI.Padding;
            btnOK.Y = 2;
            btnOK.FontSize += 12;
            btnOK.Width = this.Width / 2 - GDI.Padding; ;
            btnOK.Height = 90;
            btnOK.ForeColor = Global.对话框按钮前景色;
            btnOK.normal = btnOK.active = GDI.GetSingleColorTexture(Global.对话框按钮背影色);
            btnOK.OnClick = delegate
            {
                Result = true;
                this.Visible = false;
                Close();
                if (this.onDone != null)
                {
                    this.onDone();
                }
            };
            if (showCancel)
            {
                btnOK.Width -= GDI.Padding / 2;
                Button btnCancel = new Button();

                btnCancel.Text = "取消";
                btnCancel.X = btnOK.X + btnOK.Width + GDI.Padding;
                btnCancel.Y = 2;

                btnCancel.Width = btnOK.Width;
                btnCancel.Height = 90;
                btnCancel.FontSize += 12;
                btnCancel.ForeColor = Global.对话框按钮前景色;
                btnCancel.normal = btnCancel.active = GDI.GetSingleColorTexture(Global.对话框按钮背影色);
                btnCancel.OnClick = delegate
                {
                    Result = false;
                    this.Visible = false;
                    Close();
                    if (this.onCancel != null)
                    {
                        this.onCancel();
                    }
                };

                split.Panel2.AddChild(btnCancel);
            }
            else
            {
                btnOK.Width *= 2;
            }
            split.SplitLinePercent = 0.4f;
            split.Orientation = Orientation.Horizontal;
            // The content is placed in the upper panel and the buttons in the lower panel, as in
            // the text overload.
            split.Panel1.AddChild(Control);
            split.Panel2.AddChild(btnOK);
            split.Panel1.InternalOffset = new Rect(10, 10, 10, 10);
            split.Panel2.ScrollStyle = ScrollStyle.NoBound;
            
            split.SplitLinePercent = 0.999f;
            split.Panel2MinSize = btnOK.Height+8 ;
            split.Panel1.BackGroundColor.a = 0;
            split.Panel2.BackGroundColor.a = 0;
            split.DockStype = DockStype.Full;
            AddChild(split);
        }
        public Control GetInnerControl()
        {
            return Control;
        }


        public bool IsVisible()
        {
            return Visible;
        }

        public bool GetResult()
        {
            return Result;
        }

        /// <summary>
        /// Both recognised keys write Text, which OnGUI then copies into the title. Any other key
        /// is ignored, and a null value throws when ToString is called.
        /// </summary>
        public void SetExtendValue(string key, object value)
        {
            switch (key)
            {
                case "title":
                    Text = value.ToString();
                    return;
                case "text":
                    this.Text = value.ToString();
                    return;
            }
        }

        public IMsgBox SetDone(Action action)
        {
            onDone = action;
            return this;
        }

        public IMsgBox SetCancel(Action action)
        {
            onCancel = action;
            return this;
        }

        public IMsgBox SetTitle(string t)
        {
            Text = t;
            return this;
        }

        /// <summary>
        /// Ignores the level and only returns this instance for chaining.
        /// </summary>
        public IMsgBox SetLevel(int level)
        {
            return this;
        }

        /// <summary>
        /// Returns the lower panel's colour, whose alpha AddControl has set to 0.
        /// </summary>
        public UnityEngine.Color GetBackColor()
        {
            return split.Panel2.BackGroundColor;
        }
    }
}
