/*
 * Builds a page where the user writes an answer to the question identified by the sysId passed in,
 * and submits it. The constructor lays out a label, a bordered multi-line text box, spacer panels,
 * a separator line and a submit button inside Body. Clicking the button sends the text box
 * contents with sysId to API.saveAnswer. When the reply carries a success entry, its text is shown
 * in a message box, and the page closes once that box is dismissed.
 */
using LitJson;
using U3D.Assets.Framework;
using UnityEngine;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class AnswerQuestion : Two
    {
        public AnswerQuestion(int sysId)
            : base("回答问题")
        {
            SetTitleLeftButtonBack();
            Body.InternalOffset = new Rect(32, 32, 32, 32);

            var label1 = new Framework.UserControl.Label();
            label1.Text = "问题回答:";
            label1.FontSize = Configure.字体大小5;
            label1.ForeColor = Configure.颜色6;
            label1.X = 10;
            label1.Width = Body.Width - 20;
            label1.Y = 50;
            label1.TextVerticalAlign = TextVerticalAlign.Middle;
            // The height is the font size plus four paddings, so the label follows Configure.字体大小5
            // instead of a fixed pixel value.
            label1.Height = label1.FontSize + GDI.Padding * 4;
            Body.AddChild(label1);

            var panel2 = new Framework.UserControl.Panel();
            panel2.X = 10;
            // The box sits 50 below the label, so with label1.Y at 50 the answer box starts at Y
            // 100.
            panel2.Y = label1.Y + 50;
            panel2.Height = 420;
            panel2.BorderSize = 1;
            panel2.BorderColor = Configure.颜色8;
            panel2.InternalOffset = new Rect(20, 5, 5, 10);
            panel2.Width = Body.Width - 60;
            panel2.ForeColor = Configure.颜色3;

            var body = new Framework.UserControl.TextBox();
            body.EmptyText = string.Empty;
            body.WordWarp = true;
            body.FontSize = Configure.字体大小5;
            body.TextVerticalAlign = TextVerticalAlign.Top;
            body.BackColor = Color.white;
            body.DockStype = DockStype.Full;
            panel2.AddChild(body);
            Body.AddChild(panel2);

            var panel3 = new Framework.UserControl.Panel();
            panel3.Height = 140;
            panel3.DockStype = DockStype.Bottom;
            Body.AddChild(panel3);

            var imagebox = new Framework.UserControl.ImageBox();
            imagebox.Height = 1;
            imagebox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imagebox.DockStype = DockStype.Bottom;
            Body.AddChild(imagebox);

            var panel4 = new Framework.UserControl.Panel();
            panel4.Height = 100;
            panel4.DockStype = DockStype.Bottom;
            Body.AddChild(panel4);

            var panel = new Framework.UserControl.Panel();
            panel.InternalOffset = new Rect(32, 0, 32, 0);
            panel.Height = Configure.字体大小5 + GDI.Padding * 6;
            panel.DockStype = DockStype.Bottom;
            var btn = new Framework.UserControl.Button();
            btn.DockStype = DockStype.Full;
            btn.Text = "提 交";
            btn.ForeColor = Color.white;
            btn.FontSize = Configure.字体大小5;
            btn.normal = btn.active = GDI.GetSingleColorTexture(Configure.颜色7);
            btn.OnClick = () =>
            {
                // body.Text is read when the button is clicked, so the text typed last is what
                // gets sent.
                JsonData json = API.saveAnswer(body.Text, sysId);

                // Without a success entry nothing is shown and the page stays open with the typed
                // answer, so the user can submit again.
                if (json["success"] != null)
                {
                    Framework.UserControl.MessageBox.Show(json["success"].ToString()).SetDone(() =>
                    {
                        Close();
                    });
                }
            };
            panel.AddChild(btn);
            Body.AddChild(panel);
        }
    }
}
