/*
 * Shows a form for writing an evaluation of an answer and submits it. The constructor builds a
 * caption, a bordered word-wrapping TextBox, spacing, a divider and a submit button. The two ids
 * passed in are captured by the button's handler, which sends them with the typed text to
 * API.choiceAdoptAnswer.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
using U3D.Assets.Framework.UserControl;

using LitJson;
using U3D.Assets.Resource;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.Framework;

using UnityEngine;

class SelectAnswer : Two
{
    public SelectAnswer(int answerid, int questionId) : base("评价答案")
    {
        this.SetTitleLeftButtonBack();
        this.Body.InternalOffset = new Rect(32, 32, 32, 32);

        //加入标题
        Label lable = new Label();
        lable.Text = "对答案的评价内容:";
        lable.FontSize = Configure.字体大小5;
        lable.ForeColor = Configure.颜色6;
        lable.X = 10;
        // Widths are taken from Body.Width at construction time: the caption is 20 narrower and
        // the text frame 60 narrower.
        lable.Width = this.Body.Width - 20;
        lable.Y = 50;
        lable.TextVerticalAlign = TextVerticalAlign.Middle;
        // The caption height reserves four paddings on top of the font size.
        lable.Height = lable.FontSize + GDI.Padding * 4;
        this.Body.AddChild(lable);

        //添加背景
        Panel boundPanel = new Panel();
        boundPanel.X = 10;
        boundPanel.Y = lable.Y + 50;
        boundPanel.Height = 420;
        boundPanel.BorderSize = 1;
        boundPanel.BorderColor = Configure.颜色8;
        boundPanel.InternalOffset = new Rect(20, 5, 5, 10);
        boundPanel.Width = this.Body.Width - 60;
        boundPanel.ForeColor = Configure.颜色3;

        //添加评论框
        TextBox text = new TextBox();
        text.EmptyText = string.Empty;
        text.WordWarp = true;
        text.FontSize = Configure.字体大小5;
        text.TextVerticalAlign = TextVerticalAlign.Top;
        text.BackColor = Color.white;
        text.DockStype = DockStype.Full;
        boundPanel.AddChild(text);

        this.Body.AddChild(boundPanel);

        //添加间隔
        Panel SpaceX = new Panel();
        SpaceX.Height = 140;
        SpaceX.DockStype = DockStype.Top;
        this.Body.AddChild(SpaceX);

        //添加分隔线
        ImageBox Divline = new ImageBox();
        Divline.Height = 1;
        Divline.Image = GDI.GetSingleColorTexture(Configure.颜色8);
        Divline.DockStype = DockStype.Top;
        this.Body.AddChild(Divline);

        //添加间隔
        Panel SpaceY = new Panel();
        SpaceY.Height = 100;
        SpaceY.DockStype = DockStype.Top;
        this.Body.AddChild(SpaceY);

        //添加发布板块
        Panel buttonPanel = new Panel();
        buttonPanel.InternalOffset = new Rect(32, 0, 32, 0);
        buttonPanel.Height = Configure.字体大小5 + GDI.Padding * 6;
        buttonPanel.DockStype = DockStype.Top;

        Button submitButton = new Button();
        submitButton.DockStype = DockStype.Full;
        submitButton.Text = "提 交";
        submitButton.ForeColor = Color.white;
        submitButton.FontSize = Configure.字体大小5;
        submitButton.normal = submitButton.active = GDI.GetSingleColorTexture(Configure.颜色7);
        submitButton.OnClick = delegate
        {
            // The text is sent as typed; an empty box is not blocked here.
            JsonData result = API.choiceAdoptAnswer(answerid, questionId, text.Text);

            // Only a reply with a success field shows a message and closes the page once it is
            // acknowledged; any other reply leaves the page open with its text in place.
            if (result["success"] != null)
            {
                IMsgBox box = MessageBox.Show(result["success"].ToString());
                box.SetDone(() =>
                {
                    this.Close();
                });
            }
        };
        buttonPanel.AddChild(submitButton);
        this.Body.AddChild(buttonPanel);
    }
}
}
