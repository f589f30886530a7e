/*
 * Banner carousel that shows one image button at a time with a caption strip and optional position
 * dots. AddImage appends a full-size button whose Tag is the caption. Next, Prev and a dot click
 * all hide every image, and OnGUI then shows the one at m_currentIndex at full size. OnGUI also
 * moves to the next image every 3000 ticks, then draws a translucent strip, the caption and the
 * dots over the bottom of the banner.
 */
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
namespace U3D.Assets.EnterpriseEdu.Pages.UserControls
{
    class ImageView : Container
    {
        /// <summary>
        /// Index into m_ButtonList of the image OnGUI shows; kept in range by the modulo in Next
        /// and Prev.
        /// </summary>
        private int m_currentIndex;
        private TextureObj m_selpoint;
        private TextureObj m_compoint;

        private List<Button> m_ButtonList = new List<Button>();
        /// <summary>
        /// Dot buttons are never added as children; OnGUI positions and draws them itself.
        /// </summary>
        private List<Button> m_PointButtonList = new List<Button>();
        public ImageView()
        {
        }
        public ImageView(TextureObj selpoint, TextureObj compoint)
        {
            this.m_selpoint = selpoint;
            this.m_compoint = compoint;
        }
        /// <summary>
        /// Empties the list and removes its image buttons and the dot buttons.
        /// </summary>
        public void Clear()
        {
            m_ButtonList.Clear();
            m_PointButtonList.Clear();
            Controls.Clear();
        }
        /// <summary>
        /// Each add also calls Next, so the index moves as images come in. Adding three images
        /// leaves it at 0, then 1, then 2, showing the newest.
        /// </summary>
        public void AddImage(TextureObj image, string text, Action action = null)
        {
            Button item = new Button();
            item.X = 0;
            item.Y = 0;
            item.Width = Width;
            item.Height = Height;
            item.normal = item.active = image;
            item.OnClick = action;
            item.Tag = text;
            m_ButtonList.Add(item);
            AddChild(item);
            // Dots are created on the main thread and only when both dot textures were supplied;
            // with the parameterless constructor no dots are made.
            GDI.InvokeInMainThread(delegate()
            {
                if (m_selpoint != null && m_compoint != null)
                {
                    Button button = new Button();
                    button.Width = m_selpoint.width + GDI.Padding * 2;
                    button.Height = m_selpoint.height + GDI.Padding * 2;
                    // The dot's Tag is its position, taken before it is added, so dots are
                    // numbered 0, 1, 2 and so on.
                    button.Tag = m_PointButtonList.Count;
                    button.Style = ImageStyle.居中;
                    button.OnClick = delegate()
                    {
                        // Only hides the images; the next OnGUI shows the image at the new index.
                        m_currentIndex = (int)(button.Tag);
                        foreach (Button item in m_ButtonList)
                        {
                            item.Visible = false;
                        }
                    };
                    m_PointButtonList.Add(button);
                }
            });
            Next();
        }
        private void Next()
        {
            m_currentIndex++;
            // With one image this stays at 0; with three, index 2 wraps to 0.
            m_currentIndex %= m_ButtonList.Count;
            foreach (Button item in m_ButtonList)
            {
                item.Visible = false;
            }
        }
        private void Prev()
        {
            m_currentIndex--;
            // Adding Count before the modulo keeps the result non-negative: with 3 images, index 0
            // becomes -1 + 3 = 2.
            m_currentIndex += m_ButtonList.Count;
            m_currentIndex %= m_ButtonList.Count;
            foreach (Button item in m_ButtonList)
            {
                item.Visible = false;
            }
        }
        int autoChangeTick = 3000;
        private int lastChangeTick;
        public override void OnGUI()
        {
            // With no images there is nothing to show, and the modulo in Next would divide by
            // zero.
            if (m_ButtonList.Count == 0)
            {
                return;
            }
            // Advances at most once per frame, when more than autoChangeTick ticks have passed
            // since the last change.
            if (Platform.GetTickCount() - lastChangeTick > autoChangeTick)
            {
                lastChangeTick = Platform.GetTickCount();
                Next();
            }
            m_ButtonList[m_currentIndex].Height = Height;
            m_ButtonList[m_currentIndex].Width = Width;
            m_ButtonList[m_currentIndex].Style = ImageStyle.拉伸;
            m_ButtonList[m_currentIndex].Visible = true;
            // The strip at the bottom is FontSize plus twice GDI.Padding high; the caption and
            // dots are drawn inside it.
            int labelHeight = FontSize + GDI.Padding * 2;
            base.OnGUI();
            UnityEngine.Color color = UnityEngine.Color.black;
            color.a = 0.3f;
            GDIAPI.DrawTexture(new UnityEngine.Rect(X, Height - labelHeight + Y, Width, labelHeight),
                GDI.GetSingleColorTexture(color)
                );

            UnityEngine.GUI.skin.label.fontSize = FontSize;
            UnityEngine.GUI.skin.label.normal.textColor = UnityEngine.Color.white;

            GDIAPI.Label(new UnityEngine.Rect(GDI.Padding + X, Height - FontSize - GDI.Padding + Y, Width, FontSize + GDI.Padding),
                m_ButtonList[m_currentIndex].Tag.ToString());

            for (int i = 0; i < m_PointButtonList.Count; i++)
            {
                Button pointBtn = m_PointButtonList[i];
                if (pointBtn == null)
                {
                    continue;
                }
                if (i == m_currentIndex)
                {
                    pointBtn.normal = pointBtn.active = m_selpoint;
                }
                else
                {
                    pointBtn.normal = pointBtn.active = m_compoint;
                }
                // Dots are right-aligned in index order. With 3 dots, dot 0 is three dot-widths
                // from the right edge and dot 2 is one dot-width from it.
                pointBtn.X = X + Width - (m_PointButtonList.Count - i) * pointBtn.Width;
                // Centres each dot vertically within the caption strip.
                pointBtn.Y = Y + Height - labelHeight + (labelHeight - pointBtn.Height)/2;
                pointBtn.OnGUI();
            }
        }
    }
}
