/*
 * Builds a form page for changing the security question: the user types the current password,
 * picks a new question from a server-supplied list, and types the answer. The question list is
 * fetched once, while the constructor runs, through API.appStudentInfoEditDict. The submit handler
 * reads the three controls when clicked and posts them through API.appSaveStudentModifySecurityQ.
 * When the reply carries a "success" field, a message box shows it and the page closes once that
 * box is done. Each control's Y position is worked out from the control above it.
 */
using System.Collections.Generic;
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class ModifyQA:Two
    {
        public ModifyQA():base("修改安全问题")
        {
            this.SetTitleLeftButtonBack();
            // Insets the body's content by 32 on every side, so child X and Y values are measured
            // inside that margin.
            this.Body.InternalOffset = new Rect(32,32,32,32);
            
            var label1 = new Label();
            label1.Text = "密码:";
            label1.FontSize = Configure.字体大小5;
            label1.ForeColor = Configure.颜色6;
            label1.X = 10;
            label1.Y = 20;
            label1.TextVerticalAlign = TextVerticalAlign.Middle;
            label1.Width = Body.Width - 20;
            // Label height is the font size plus four paddings, so the text centres vertically
            // with some room.
            label1.Height = label1.FontSize + GDI.Padding * 4;
            Body.AddChild(label1);

            //输入密码
            TextBox input1 = new TextBox();
            input1.X = 10;
            // The input is placed 50 below the label's top edge, not below its bottom.
            input1.Y = label1.Y+50;
            input1.Height = 40;
            input1.Width = Body.Width - 60;
            input1.EmptyText = string.Empty;
            input1.FontSize = Configure.字体大小5;
            input1.IsPassword = true;
            input1.ForeColor = Configure.颜色3;
            // This replaces the height of 40 set above. The box is sized to the font plus six
            // paddings, matching the combo box and the button panel.
            input1.Height = Configure.字体大小5 + GDI.Padding*6;
            Body.AddChild(input1);

            var label2 = new Label();
            label2.Text = "新问题:";
            label2.FontSize = Configure.字体大小5;
            label2.ForeColor = Configure.颜色6;
            label2.X = 10;
            label2.Width = Body.Width - 20;
            // Later rows are offset from the bottom of the control above (its Y plus Height) plus
            // a 50 gap.
            label2.Y = input1.Y + input1.Height + 50;
            label2.Height = label1.FontSize + GDI.Padding * 4;
            label2.TextVerticalAlign = TextVerticalAlign.Middle;
            Body.AddChild(label2);

            List<string> values = new List<string>();
            JsonData api = API.appStudentInfoEditDict();
            // If the list is null, the combo box is built with no entries and the user has nothing
            // to pick.
            if (api["data"]["allSecurityQuestion"] != null)
            {
                for (int i = 0; i < api["data"]["allSecurityQuestion"].Count; i++)
                {
                    // Each question's "titleZh" text is added in server order. The combo box's
                    // Text is what gets submitted, so the question is sent as this displayed
                    // title.
                    values.Add(api["data"]["allSecurityQuestion"][i]["titleZh"].ToString());
                }
            }
            ComboBox questionBox = new ComboBox(values);
            questionBox.X = 10;
            questionBox.Y = label2.Y + 50;
            questionBox.Height = 40;
            questionBox.Width = Body.Width - 60;
            questionBox.BackColor = Color.gray;
            // Scales the gray's alpha down by eight (1 becomes 0.125), giving a faint tint behind
            // the combo box.
            questionBox.BackColor.a /= 8;
            questionBox.TextHorizontalAlign = TextHorizontalAlign.Left;
            questionBox.Height = Configure.字体大小5 + GDI.Padding * 6;
            questionBox.FontSize = Configure.字体大小5;
            questionBox.ForeColor = Configure.颜色3;
            Body.AddChild(questionBox);

            var label3 = new Label();
            label3.Text = "问题答案:";
            label3.FontSize = Configure.字体大小5;
            label3.ForeColor = Configure.颜色6;
            label3.X = 10;
            label3.Width = Body.Width - 20;
            label3.Y = questionBox.Y + questionBox.Height + 50;
            label3.TextVerticalAlign = TextVerticalAlign.Middle;
            label3.Height = label1.FontSize + GDI.Padding * 4;
            Body.AddChild(label3);


            //输入答案
            TextBox input2 = new TextBox();
            input2.X = 10;
            input2.Y = label3.Y + 50;
            input2.Height = 40;
            input2.Width = Body.Width - 60;
            input2.EmptyText = string.Empty;
            input2.FontSize = Configure.字体大小5;
            input2.ForeColor = Configure.颜色3;
            input2.Height = Configure.字体大小5 + GDI.Padding * 6;
            Body.AddChild(input2);

            //填充空白，让按钮可以靠底部。
            var filler = new Panel();
            // The filler, the divider line, the footer and the button panel are all docked to the
            // bottom. They are added in this order, and that order decides how they stack along
            // the bottom edge.
            filler.Height = 140;
            filler.DockStype = DockStype.Bottom;
            Body.AddChild(filler);

            var hr = new ImageBox();
            hr.Height = 1;
            // The divider is a 1-pixel-high image stretched from a single-colour texture.
            hr.Image = GDI.GetSingleColorTexture(Configure.颜色8);
            hr.DockStype = DockStype.Bottom;
            Body.AddChild(hr);

            var footer = new Panel();
            footer.Height = 100;
            footer.DockStype = DockStype.Bottom;
            Body.AddChild(footer);

            var buttonPanel = new Panel();
            // Insets the button 32 from the left and right; the button then fills the rest of the
            // panel because it is docked Full.
            buttonPanel.InternalOffset = new Rect(32, 0, 32, 0);
            buttonPanel.Height = Configure.字体大小5 + GDI.Padding * 6;
            buttonPanel.DockStype = DockStype.Bottom;

            var submit = new Button();
            submit.DockStype = DockStype.Full;
            submit.Text = "提交";
            submit.ForeColor = Color.white;
            submit.FontSize = Configure.字体大小5;
            // The same texture is used for the normal and pressed states, so the button does not
            // change look when pressed.
            submit.normal = submit.active = GDI.GetSingleColorTexture(Configure.颜色7);
            submit.OnClick = () =>
            {
                // The password is sent as its lowercase MD5 hex string, the answer as typed, and
                // the question as the combo box's current text.
                JsonData api = API.appSaveStudentModifySecurityQ(input1.Text.EncodeMd5().ToLower(), questionBox.Text, input2.Text);
                // With no "success" field in the reply, nothing happens: no message is shown and
                // the page stays open.
                if (api["success"] != null)
                {
                    MessageBox.Show(api["success"].ToString()).SetDone(() =>
                    {
                        // The page closes only after the message box reports done, not at once.
                        this.Close();
                    });
                }
            };
            buttonPanel.AddChild(submit);
            Body.AddChild(buttonPanel);

        }
    }
}
