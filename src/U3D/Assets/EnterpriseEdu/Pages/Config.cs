/*
 * Builds a settings page with one labelled row per setting: three editable text fields seeded from
 * Configure, four check boxes seeded from Configure and GDI flags, and two read-only values. Each
 * builder adds its label and then a bordered panel to Body, so the order of the Build calls sets
 * the order on screen. The edited controls are kept in locals. The confirm button's handler copies
 * them back into the same static fields they were read from, calls Configure.Save and closes the
 * page. If the page is left without pressing it, nothing is written back.
 */
using System;
using System.IO;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    internal class Config : Two
    {
        public Config()
            : base("配置")
        {
            SetTitleLeftButtonBack();

            // The returned controls are kept because the confirm handler reads their edited state
            // later. Text rows start from ToString of the current value.
            var url = BuildEditItem("地址：", Configure.URL);
            var im = BuildEditItem("即时消息：", Configure.IMURL);
            var path = BuildEditItem("目录：", Configure.Path);
            var UseHighBitrate = BuildCheckItem("使用原画视频：", "画面更清晰，但会使用更多流量", Configure.UseHighBitrate);
            var debug = BuildCheckItem("调试：", "调试模式将显示比平时更多的信息", GDI.UserDebug);
            var nopic = BuildCheckItem("无图模式：", "结省流量及降低内存占用", GDI.DontDownloadPicture);
            var total = BuildCheckItem("统计信息：", "检测卡屏及内存泄漏等", GDI.ShowTotalInfo);
            // The read-only rows' controls are discarded because nothing is saved from them.
            BuildReadOnlyItem("版本号：", Configure.Version);
            BuildReadOnlyItem("数据目录：", GDI.AppDataPath);
            Body.InternalOffset = new Rect(32, 32, 32, 32);

            // Empty 60-high full-width panel that separates the last row from the confirm button.
            var panel = new Panel();
            panel.DockStype = DockStype.Full;
            panel.Height = 60;
            Body.AddChild(panel);

            var okButton = new Button();
            okButton.Height = 90;
            okButton.DockStype = DockStype.Full;
            okButton.Text = "确定";
            okButton.FontSize = Configure.字体大小6;
            okButton.ForeColor = Color.white;
            // The same texture is used for the normal and active states, so the button looks the
            // same when pressed.
            okButton.normal = okButton.active = GDI.GetSingleColorTexture(Configure.颜色7);
            // The values are read when the button is clicked, not when the page is built, so any
            // edits made before the click are included.
            okButton.OnClick = () =>
            {
                Configure.URL = url.Text;
                Configure.Path = path.Text;
                Configure.IMURL = im.Text;
                GDI.UserDebug = debug.Checked;
                GDI.DontDownloadPicture = nopic.Checked;
                Configure.UseHighBitrate = UseHighBitrate.Checked;
                GDI.ShowTotalInfo = total.Checked;
                // Save runs only after every assignment above, so all seven values are persisted
                // together before the page closes.
                Configure.Save();
                this.Close();
            };
            Body.AddChild(okButton);
        }

        /// <summary>
        /// Adds a key label and a white bordered panel holding a text box to Body, and returns the
        /// text box so its Text can be read later. A null value leaves the box at its default text.
        /// </summary>
        private TextBox BuildEditItem(string key, object value)
        {
            var textBox = new TextBox();

            var rowLabel = new Label();
            rowLabel.Text = key;
            rowLabel.X = 0;
            rowLabel.Y = 0;
            rowLabel.Height = 120;
            rowLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
            rowLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            rowLabel.FontSize = Configure.字体大小4;
            rowLabel.DockStype = DockStype.Full;
            rowLabel.ForeColor = Configure.颜色5;
            // The label takes a fifth of Body's width, truncated by the int cast; for example, a
            // Body.Width of 1085 gives 217.
            rowLabel.Width = (int)(Body.Width * 0.2F);
            Body.AddChild(rowLabel);

            var border = new Panel();
            border.DockStype = DockStype.Full;
            border.Height = 100;
            border.BorderSize = 1;
            border.BorderColor = Color.gray * 0.3F;
            border.InternalOffset = new Rect(20, 20, 20, 20);
            border.BackGroundColor = Color.white;
            textBox.DockStype = DockStype.Full;
            textBox.BackColor = Color.white;

            if (value != null)
            {
                textBox.Text = value.ToString();
            }
            textBox.FontSize = Configure.字体大小3;
            textBox.ForeColor = Configure.颜色5;
            textBox.TextHorizontalAlign = TextHorizontalAlign.Left;
            textBox.TextVerticalAlign = TextVerticalAlign.Middle;
            border.AddChild(textBox);
            Body.AddChild(border);
            return textBox;
        }

        /// <summary>
        /// Same layout as BuildEditItem. The only difference is that the text box is set ReadOnly,
        /// so it displays the value but cannot be edited.
        /// </summary>
        private TextBox BuildReadOnlyItem(string key, object value)
        {
            var textBox = new TextBox();

            var rowLabel = new Label();
            rowLabel.Text = key;
            rowLabel.X = 0;
            rowLabel.Y = 0;
            rowLabel.Height = 120;
            rowLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
            rowLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            rowLabel.FontSize = Configure.字体大小4;
            rowLabel.DockStype = DockStype.Full;
            rowLabel.ForeColor = Configure.颜色5;
            rowLabel.Width = (int)(Body.Width * 0.2F);
            Body.AddChild(rowLabel);

            var border = new Panel();
            border.DockStype = DockStype.Full;
            border.Height = 100;
            border.BorderSize = 1;
            border.BorderColor = Color.gray * 0.3F;
            border.InternalOffset = new Rect(20, 20, 20, 20);
            border.BackGroundColor = Color.white;
            textBox.DockStype = DockStype.Full;
            textBox.BackColor = Color.white;
            textBox.ReadOnly = true;

            if (value != null)
            {
                textBox.Text = value.ToString();
            }
            textBox.FontSize = Configure.字体大小3;
            textBox.ForeColor = Configure.颜色5;
            textBox.TextHorizontalAlign = TextHorizontalAlign.Left;
            textBox.TextVerticalAlign = TextVerticalAlign.Middle;
            border.AddChild(textBox);
            Body.AddChild(border);
            return textBox;
        }

        /// <summary>
        /// Adds a key label and a bordered panel holding a check box whose text is the hint string.
        /// The box starts checked according to value and is returned so the confirm handler can
        /// read Checked.
        /// </summary>
        private CheckBox BuildCheckItem(string key, string notize, bool value)
        {
            var checkBox = new CheckBox();

            var rowLabel = new Label();
            rowLabel.Text = key;
            rowLabel.X = 0;
            rowLabel.Y = 0;
            rowLabel.Height = 120;
            rowLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
            rowLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            rowLabel.FontSize = Configure.字体大小4;
            rowLabel.DockStype = DockStype.Full;
            rowLabel.ForeColor = Configure.颜色5;
            rowLabel.Width = (int)(Body.Width * 0.2F);
            Body.AddChild(rowLabel);

            var border = new Panel();
            border.DockStype = DockStype.Full;
            border.Height = 100;
            border.BorderSize = 1;
            border.BorderColor = Color.gray * 0.3F;
            border.InternalOffset = new Rect(20, 20, 20, 20);
            border.BackGroundColor = Color.white;
            checkBox.DockStype = DockStype.Full;
            checkBox.BackColor = Color.white;

            checkBox.Text = notize;
            checkBox.Checked = value;
            checkBox.FontSize = Configure.字体大小3;
            checkBox.ForeColor = Configure.颜色5;
            border.AddChild(checkBox);
            Body.AddChild(border);
            return checkBox;
        }
    }
}
