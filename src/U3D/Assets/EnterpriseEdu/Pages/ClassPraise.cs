/*
 * Builds the purchase page for one course. The constructor calls API.appVerifyBuyCourse once and
 * fills the page from the first entry of data.courseList plus data.depositBalance: cover image,
 * price, title, duration, an optional owner organisation and a purchasability line. Below these
 * come a password box and a buy button. The button hashes the typed password and sends it with
 * courseId to API.appSaveCoursePurchase, and a reply with a purchase detail is shown in a message
 * box that closes the page when dismissed. The balance row at the bottom answers taps only with a
 * fixed notice.
 */
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class ClassPraise : Two
    {
        public ClassPraise(int courseId)
            : base("购买课程")
        {
            SetTitleLeftButtonBack();
            // Every field read below comes from this one response, taken during construction and
            // never refreshed, so price, buy status and balance reflect the moment the page
            // opened.
            var json = API.appVerifyBuyCourse(courseId);

            var image = new ImageBox();
            image.Width = Body.Width;
            // The cover keeps a 16:9 shape: a body 1600 wide gives an image 900 high.
            image.Height = image.Width * 9 / 16;
            // Only courseList[0] is used anywhere on the page, even if the response lists more
            // courses.
            image.Image = Toolkit.GetTextureFromUrl((string)json["data"]["courseList"][0]["cover"]);
            Body.AddChild(image);

            var wrapPanel = new Framework.UserControl.FlowLayoutPanel();
            // AutoHeight lets the flow panel take its height from its contents instead of a fixed
            // value.
            wrapPanel.AutoHeight = true;
            Body.AddChild(wrapPanel);
            wrapPanel.InternalOffset = new Rect(32f, 32f, 32f, 32f);
            wrapPanel.DockStype = DockStype.Bottom;

            var image1 = new ImageBox();
            image1.Image = Resource.EnterpriseEdu.买课_价格图标;
            image1.Width = 57;
            // 70 plus one padding matches the height of the price label below, whose font size is
            // 70, so the icon and the price share one row height.
            image1.Height = 70 + GDI.Padding;
            image1.Style = ImageStyle.居中;
            image1.X = 390;
            image1.Y = 0;
            wrapPanel.AddChild(image1);

            var label = new Framework.UserControl.Label();
            // A missing unit price is displayed as "0" rather than left blank.
            if (json["data"]["courseList"][0]["unitPrice"] == null)
            {
                label.Text = "0";
            }
            else
            {
                label.Text = json["data"]["courseList"][0]["unitPrice"].ToString();
            }
            label.ForeColor = Toolkit.GetColor(16745472);
            label.FontSize = 70;
            label.Width = 200;
            label.Height = label.FontSize + GDI.Padding;
            wrapPanel.AddChild(label);

            var label1 = new Framework.UserControl.Label();
            label1.Text = (string)json["data"]["courseList"][0]["titleZh"];
            label1.ForeColor = Configure.颜色6;
            label1.FontSize = Configure.字体大小6;
            label1.DockStype = DockStype.Bottom;
            label1.Height = label1.FontSize + GDI.Padding;
            wrapPanel.AddChild(label1);

            var labelPanel = new Framework.UserControl.Panel();
            labelPanel.DockStype = DockStype.Bottom;
            labelPanel.Height = 30;
            wrapPanel.AddChild(labelPanel);

            var label2 = new Framework.UserControl.Label();
            label2.Text = (string)json["data"]["courseList"][0]["courseDuration"];
            label2.ForeColor = Configure.颜色3;
            label2.FontSize = Configure.字体大小3;
            label2.DockStype = DockStype.Bottom;
            label2.Height = label2.FontSize + GDI.Padding;
            wrapPanel.AddChild(label2);

            // The owner organisation line is added only when the response has that field;
            // otherwise the block has one line fewer.
            if (json["data"]["courseList"][0]["ownerOrgFullname"] != null)
            {
                var label3 = new Framework.UserControl.Label();
                label3.Text = (string)json["data"]["courseList"][0]["ownerOrgFullname"];
                label3.ForeColor = Configure.颜色3;
                label3.FontSize = Configure.字体大小3;
                label3.DockStype = DockStype.Bottom;
                label3.Height = label3.FontSize + GDI.Padding;
                wrapPanel.AddChild(label3);
            }
            var label4 = new Framework.UserControl.Label();
            label4.ForeColor = Configure.颜色3;
            label4.FontSize = Configure.字体大小3;
            // A null buyError keeps the default colour with the fixed purchasable text, and any
            // other value is shown as the server's error text in red. The buy button is added and
            // clickable in both cases.
            if (json["data"]["courseList"][0]["buyError"] == null)
            {
                label4.Text = "可买";
            }
            else
            {
                label4.Text = (string)json["data"]["courseList"][0]["buyError"];
                label4.ForeColor = Color.red;
            }
            label4.DockStype = DockStype.Bottom;
            label4.Height = label4.FontSize + GDI.Padding;
            wrapPanel.AddChild(label4);

            var labelPanel2 = new Framework.UserControl.Panel();
            labelPanel2.DockStype = DockStype.Bottom;
            labelPanel2.Height = 60;
            wrapPanel.AddChild(labelPanel2);

            var panelpasswordpanel0 = new Framework.UserControl.Panel();
            panelpasswordpanel0.DockStype = DockStype.Bottom;
            panelpasswordpanel0.Height = 1;
            panelpasswordpanel0.BackGroundColor = Configure.颜色8;
            wrapPanel.AddChild(panelpasswordpanel0);

            var panelpasswordpanel3 = new Framework.UserControl.Panel();
            panelpasswordpanel3.DockStype = DockStype.Bottom;
            panelpasswordpanel3.Height = 20;
            wrapPanel.AddChild(panelpasswordpanel3);
            var label6 = new Framework.UserControl.Label();
            label6.Text = "支付密码";
            label6.ForeColor = Configure.颜色6;
            label6.FontSize = Configure.字体大小5;
            // These widths come from the page's own Width, not from wrapPanel: the password label
            // takes a quarter of it and the input box half.
            label6.Width = this.Width / 4;
            label6.Height = label6.FontSize + GDI.Padding;
            wrapPanel.AddChild(label6);

            var input = new Framework.UserControl.TextBox();
            input.EmptyText = "帐户登录密码";
            input.ForeColor = Configure.颜色3;
            input.FontSize = Configure.字体大小5;
            input.Width = this.Width / 2;
            // IsPassword masks the typed characters; the text itself is read only when the buy
            // button is clicked.
            input.IsPassword = true;
            input.BackColor = Color.clear;
            input.Height = input.FontSize + GDI.Padding;
            wrapPanel.AddChild(input);

            var labelpasswordpanel1 = new Framework.UserControl.Panel();
            labelpasswordpanel1.DockStype = DockStype.Bottom;
            labelpasswordpanel1.Height = 20;
            wrapPanel.AddChild(labelpasswordpanel1);

            var panelpasswordpanel1 = new Framework.UserControl.Panel();
            panelpasswordpanel1.DockStype = DockStype.Bottom;
            panelpasswordpanel1.Height = 1;
            panelpasswordpanel1.BackGroundColor = Configure.颜色8;
            wrapPanel.AddChild(panelpasswordpanel1);

            var panel1 = new Framework.UserControl.Panel();
            panel1.InternalOffset = new UnityEngine.Rect(40f, 40f, 40f, 40f);
            panel1.Height = Configure.字体大小5 + GDI.Padding * 12;
            panel1.DockStype = DockStype.Bottom;
            var btn = new Framework.UserControl.Button();
            btn.DockStype = DockStype.Full;
            btn.Text = "购 买";
            btn.ForeColor = Color.white;
            btn.FontSize = Configure.字体大小5;
            btn.normal = btn.active = GDI.GetSingleColorTexture(Configure.颜色7);
            btn.OnClick = new System.Action(() =>
            {
                // The typed password is hashed by Toolkit.EncodeMd5 and lowercased before sending,
                // so the request carries a lowercase hash string rather than the typed text.
                JsonData json1 = API.appSaveCoursePurchase(courseId, Toolkit.EncodeMd5(input.Text).ToLower());
                // Both data and data.purchaseDetail must be non-null to count as success; any
                // other reply leaves the page open with no message.
                if (json1["data"] != null && json1["data"]["purchaseDetail"] != null)
                {
                    Framework.UserControl.MessageBox.Show(json1["data"]["purchaseDetail"].ToString()).SetDone(() =>
                    {
                        // Close runs in the message box's done callback, so the page stays until
                        // the purchase detail has been acknowledged.
                        Close();
                    }).SetLevel(2).SetTitle("购买成功");
                }
            });
            panel1.AddChild(btn);
            wrapPanel.AddChild(panel1);

            var panelpasswordpanel2 = new Framework.UserControl.Panel();
            panelpasswordpanel2.DockStype = DockStype.Bottom;
            panelpasswordpanel2.Height = 1;
            panelpasswordpanel2.BackGroundColor = Configure.颜色8;
            wrapPanel.AddChild(panelpasswordpanel2);

            var labelPanel3 = new Framework.UserControl.Panel();
            labelPanel3.DockStype = DockStype.Bottom;
            labelPanel3.Height = 30;
            wrapPanel.AddChild(labelPanel3);

            var label7 = new Framework.UserControl.Label();
            var panel2 = new Framework.UserControl.Panel();

            panel2.DockStype = DockStype.Bottom;
            panel2.Height = 120;
            // Tapping the balance row shows a fixed notice; no recharge page is opened from here.
            panel2.OnClick = new System.Action(() =>
            {
                Framework.UserControl.MessageBox.Show("敬请期待!");
            });
            wrapPanel.AddChild(panel2);
            // depositBalance is read from the top-level data object, not from the course entry,
            // and is turned into text with ToString.
            label7.Text = "帐户余额：" + json["data"]["depositBalance"].ToString();
            label7.Width = this.Width / 2;
            label7.ForeColor = Configure.颜色3;
            label7.FontSize = Configure.字体大小3;
            label7.DockStype = DockStype.Bottom;
            label7.TextVerticalAlign = TextVerticalAlign.Middle;
            // Making the label as tall as its 120-high row lets the middle alignment centre the
            // text vertically within the row.
            label7.Height = panel2.Height;
            panel2.AddChild(label7);
            var label8 = new Framework.UserControl.Label();
            label8.Text = "去充值";
            label8.ForeColor = Configure.颜色3;
            label8.FontSize = Configure.字体大小3;
            label8.DockStype = DockStype.Right;
            label8.Width = this.Width / 4;
            label8.TextHorizontalAlign = TextHorizontalAlign.Center;
            label8.TextVerticalAlign = TextVerticalAlign.Middle;
            label8.Height = panel2.Height;
            panel2.AddChild(label8);

            var image2 = new ImageBox();
            image2.Image = Resource.EnterpriseEdu.买课_小箭头;
            image2.Width = 57;
            // The arrow is 6 shorter than its row: 120 - 6 = 114.
            image2.Height = panel2.Height - 6;
            image2.Style = ImageStyle.居中;
            image2.DockStype = DockStype.Right;
            image2.X = 390;
            image2.Y = 0;
            panel2.AddChild(image2);
        }
    }
}
