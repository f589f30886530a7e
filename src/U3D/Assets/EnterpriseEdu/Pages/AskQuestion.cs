/*
 * Builds a page for posting a new question: the user picks a question type from a list fetched
 * from the server and writes the question text. The constructor reads the type list once from
 * API.getQuestionDict and hands it to a ComboBox. The submit button later reads the ComboBox's
 * current text and the text box contents and sends them to API.saveQuestion. A success reply is
 * shown in a message box that closes the page when dismissed.
 */
using System.Collections.Generic;
using LitJson;
using U3D.Assets.Framework;
using UnityEngine;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class AskQuestion : Two
    {
        public AskQuestion()
            : base("提问")
        {
            SetTitleLeftButtonBack();
            Body.InternalOffset = new Rect(32, 32, 32, 32);

            var label1 = new Framework.UserControl.Label();
            label1.Text = "问题类型:";
            label1.FontSize = Configure.字体大小5;
            label1.ForeColor = Configure.颜色6;
            label1.X = 10;
            label1.Width = Body.Width - 20;
            label1.Y = 50;
            label1.Height = label1.FontSize + GDI.Padding * 4;
            label1.TextVerticalAlign = TextVerticalAlign.Middle;
            Body.AddChild(label1);

            // Each entry of data.knowledgeKind contributes its titleZh, in the order the server
            // returns them; an empty knowledgeKind array leaves the list empty.
            var kinds = new List<string>();
            var dict = API.getQuestionDict();
            for (int i = 0; i < dict["data"]["knowledgeKind"].Count; i++)
            {
                kinds.Add((string)dict["data"]["knowledgeKind"][i]["titleZh"]);
            }
            var panel = new Framework.UserControl.Panel();
            panel.X = 10;
            panel.Y = label1.Y + 50;
            panel.Height = 40;
            panel.Width = Body.Width - 60;
            panel.InternalOffset = new Rect(20, 5, 5, 10);
            panel.BorderSize = 1;
            panel.BorderColor = Configure.颜色8;
            // This assignment replaces the 40 set above, so the row's final height is the font
            // size plus six paddings.
            panel.Height = Configure.字体大小5 + GDI.Padding * 6;
            Body.AddChild(panel);

            // The ComboBox is filled with the type titles, and its Text is what gets submitted, so
            // the question type is sent as a title string rather than a position in the list.
            var type = new Framework.UserControl.ComboBox(kinds);
            type.FontSize = Configure.字体大小5;
            type.ForeColor = Configure.颜色3;
            type.DockStype = DockStype.Full;
            panel.AddChild(type);

            var label2 = new Framework.UserControl.Label();
            label2.Text = "问题题干:";
            label2.FontSize = Configure.字体大小5;
            label2.ForeColor = Configure.颜色6;
            label2.X = 10;
            label2.Width = Body.Width - 20;
            // label2 sits 100 below the bottom of the type row: with panel.Y at 100, the question
            // label starts at 200 plus the row height.
            label2.Y = panel.Y + panel.Height + 100;
            label2.TextVerticalAlign = TextVerticalAlign.Middle;
            label2.Height = label2.FontSize + GDI.Padding * 4;
            Body.AddChild(label2);

            var panel2 = new Framework.UserControl.Panel();
            panel2.X = 10;
            panel2.Y = label2.Y + 50;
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
            // This 1-pixel-high image filled with a single colour serves as a horizontal separator
            // line.
            imagebox.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            imagebox.DockStype = DockStype.Bottom;
            Body.AddChild(imagebox);

            var panel4 = new Framework.UserControl.Panel();
            panel4.Height = 100;
            panel4.DockStype = DockStype.Bottom;
            Body.AddChild(panel4);

            var panel5 = new Framework.UserControl.Panel();
            panel5.InternalOffset = new Rect(32, 0, 32, 0);
            panel5.Height = Configure.字体大小5 + GDI.Padding * 6;
            panel5.DockStype = DockStype.Bottom;
            var btn = new Framework.UserControl.Button();
            btn.DockStype = DockStype.Full;
            btn.Text = "提 交";
            btn.ForeColor = Color.white;
            btn.FontSize = Configure.字体大小5;
            btn.normal = btn.active = GDI.GetSingleColorTexture(Configure.颜色7);
            btn.OnClick = () =>
            {
                // The second argument is always -1; the other two are the typed text and the
                // chosen type title, both read when the button is clicked.
                JsonData json = API.saveQuestion(body.Text, -1, type.Text);
                // Without a success entry the page stays open and keeps its input.
                if (json["success"] != null)
                {
                    Framework.UserControl.MessageBox.Show(json["success"].ToString()).SetDone(() =>
                    {
                        Close();
                    });
                }
            };
            panel5.AddChild(btn);
            Body.AddChild(panel5);
        }
    }
}
