/*
 * Base page layout that stacks three areas: a 128-high title bar, a 4-high coloured divider, and a
 * FlowLayoutPanel Body that fills the rest of the window. Helpers add a back or custom button on
 * the left of the title bar and right-aligned buttons or a control on the right. BuildImageTitle
 * makes an icon-over-caption tile, which subclasses use for navigation tabs. Subclasses put their
 * content in Body and may shrink it, as Three does for its footer.
 */
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Resource;
using UnityEngine;
namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Two : Window
    {
        public Container Title;
        public FlowLayoutPanel Body;
        protected ImageBox headline = new ImageBox();
        protected Label titleLabel = new Label();
        /// <summary>
        /// Each area's Y is computed from the one above it, so changing Title.Height moves the
        /// divider and Body and resizes Body, which ends at the window bottom.
        /// </summary>
        public Two(string title)
        {
            Title = new Container();
            Title.X = 0;
            Title.Y = 0;
            Title.Width = Width;
            Title.Height = 128;
            Title.ScrollStyle = ScrollStyle.Bound;
            AddChild(Title);
            titleLabel.Text = title;
            titleLabel.TextHorizontalAlign = TextHorizontalAlign.Center;
            titleLabel.TextVerticalAlign = TextVerticalAlign.Middle;
            titleLabel.ForeColor = Color.black;
            titleLabel.FontSize = Configure.字体大小6;
            // The title text is placed at X 160, leaving room on the left for the 168-wide button
            // added by the left-button helpers.
            titleLabel.X = 160;
            titleLabel.Width = 700;
            Title.AddChild(titleLabel);

            headline.X = 0;
            headline.Y = Title.Y + Title.Height;
            headline.Width = Width;
            headline.Height = 4;
            headline.Image = GDI.GetSingleColorTexture(Configure.颜色7);
            AddChild(headline);

            Body = new FlowLayoutPanel();

            Body.X = 0;
            Body.Y = headline.Y + headline.Height;
            Body.Width = Width;
            Body.Height = Height - Body.Y;
            AddChild(Body);
        }

        public void SetTitleLeftButton(TextureObj icon, Action action)
        {
            Button btn = new Button();
            btn.active = btn.normal = icon;
            btn.OnClick = action;
            btn.Height = Title.Height;
            btn.Style = ImageStyle.居中;
            btn.Width = 168;
            Title.AddChild(btn);
        }
        public void SetTitleLeftButtonBack()
        {
            Button btn = new Button();
            btn.active = btn.normal = Resource.Other.System_返回;
            // Closes the page, with no other action on the back button.
            btn.OnClick = delegate()
            {
                Close();
            };
            btn.Height = Title.Height;
            btn.Style = ImageStyle.居中;
            btn.Width = 168;
            Title.AddChild(btn);
        }

        public void SetTitleRightButtonDefault()
        {
            SetTitleRightButtons(
                new TextureObj[]{
                    Resource.EnterpriseEdu.个人中心_消息按钮,
         Resource.EnterpriseEdu.个人中心_知道按钮
                },
                new Action[]{
              delegate(){
              MessageBox.Show("敬请期待!");
              },
              delegate(){
                  new Knowledge();
              }
                });
        }
        /// <summary>
        /// Places square buttons (width equal to title height) from the right edge inward. With
        /// Title 1080 wide and 128 high, i=0 sits at X 952 and i=1 at X 824. action must have at
        /// least as many entries as icon.
        /// </summary>
        public void SetTitleRightButtons(TextureObj[] icon, Action[] action)
        {
            for (int i = 0; i < icon.Length; i++)
            {
                Button btn = new Button();
                btn.active = btn.normal = icon[i];
                btn.OnClick = action[i];
                btn.Y = 0;
                btn.Height = Title.Height;
                btn.Style = ImageStyle.居中;
                btn.Width = btn.Height;
                btn.X = Title.Width - (i + 1) * btn.Width;
                Title.AddChild(btn);
            }
        }
        /// <summary>
        /// Keeps the control's own width and aligns its right edge with the title bar's right edge.
        /// </summary>
        public void SetTitleRightButton(Control control)
        {
            control.Y = 0;
            control.Height = Title.Height;
            control.X = Title.Width - control.Width;
            Title.AddChild(control);
        }

        /// <summary>
        /// The label is fontsize + GDI.Padding high at the panel bottom and the image takes the
        /// rest. For a 140-high tab with font size F, the image is 140 - F - Padding high.
        /// </summary>
        public Container BuildImageTitle(TextureObj icon, string title, int fontsize, Color forecolor, int width, int height)
        {
            Panel panel = new Panel();
            panel.Width = width;
            panel.Height = height;
            panel.X = panel.Y = 0;

            ImageBox imagebox = new ImageBox();
            imagebox.Width = panel.Width;
            imagebox.Height = panel.Height - fontsize - GDI.Padding;
            imagebox.X = imagebox.Y = 0;
            imagebox.Image = icon;
            imagebox.Style = ImageStyle.居中;
            panel.AddChild(imagebox);

            Label label = new Label();
            label.Width = panel.Width;
            label.Height = fontsize + GDI.Padding;
            label.X = 0;
            label.Y = panel.Height - label.Height;
            label.Text = title;
            label.ForeColor = forecolor;
            label.FontSize = fontsize;
            label.TextVerticalAlign = TextVerticalAlign.Middle;
            label.TextHorizontalAlign = TextHorizontalAlign.Center;

            panel.AddChild(label);

            return panel;
        }
    }
}
