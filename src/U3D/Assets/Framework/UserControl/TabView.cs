/*
 * Tabbed container built on a SplitContainer: one side holds a flow panel of tab buttons, the
 * other the page bodies, and only the selected page is visible. With reverse the tab strip sits at
 * the bottom, otherwise at the top. AddPage creates a tab button whose click recolours the tabs
 * and swaps the visible page. OnGUI keeps the strip at TabHeight and, with AutoHeight, sizes the
 * whole view from the selected page's height.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Other;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	class TabView :  Container,IAutoHeight
    {
        /// <summary>
        /// Pages by tab title; titles stay unique because AddPage ignores repeats.
        /// </summary>
        private Dictionary<string, Container> m_TabPages = new Dictionary<string, Container>();
        private FlowLayoutPanel tab = new FlowLayoutPanel();
        /// <summary>
        /// Replaced in the constructor by whichever split panel holds the pages.
        /// </summary>
        private Container body = new Container();
        private SplitContainer split = new SplitContainer();
        public int TabHeight;
        public TabView(bool reverse)
        {
            m_reverse = reverse;
            BackGroundColor.a = 0;
            AddChild(split);
            split.DockStype = DockStype.Full;
            tab.DockStype = DockStype.Full;
            tab.BackGroundColor.a = 0;
            split.BackGroundColor = Color.gray;
            split.SplitLineWidth = 2;
            split.Panel1.BackGroundColor = Color.white;
            split.Panel2.BackGroundColor = Color.white;
            TabHeight = FontSize + GDI.Padding * 2;
            if (reverse)
            {
                // A percentage close to 1 (or close to 0 below) leaves the layout to the split
                // container's minimum-size clamp, so the tab side ends up exactly TabHeight tall
                // and the body takes the rest.
                split.SplitLinePercent = 0.9999f;
                body = split.Panel1;
                split.Panel2.AddChild(tab);
                split.Panel2MinSize = TabHeight;
            }
            else
            {
                split.SplitLinePercent = 0.0001f;
                body = split.Panel2;
                split.Panel1.AddChild(tab);
                split.Panel1MinSize = TabHeight;
            }
            
        }

        /// <summary>
        /// Adding an existing title does nothing. The first page added is selected and visible;
        /// later pages start hidden with black tab text, while the selected tab is grey.
        /// </summary>
        public void AddPage(string page, Container c)
        {
            if (m_TabPages.ContainsKey(page))
            {
                return;
            }
            c.DockStype = DockStype.Full;
            c.BackGroundColor.a = 0;
            m_TabPages.Add(page, c);
            body.AddChild(c);
            Button tabbutton = new Button();
            tabbutton.FontSize = FontSize;
            tabbutton.KeepChecked = true;
            
            tabbutton.DockStype = DockStype.FillHorz;
            tabbutton.ForeColor = Color.gray;
            tabbutton.normal = GDI.GetSingleColorTexture(Color.clear);
            tabbutton.active = GDI.GetSingleColorTexture(Color.clear);
            tabbutton.Text = page;
            // The clicked tab turns grey and the others black; every body child is hidden and then
            // the clicked page is shown, so one page is visible after each click.
            tabbutton.OnClick = () =>
            {
                foreach (Control tabchild in tab.Controls)
                {
                    if (tabchild == tabbutton )
                    {
                        (tabchild as Button).ForeColor = Color.gray;
                    }
                    else
                    {
                        (tabchild as Button).ForeColor = Color.black;
                    }
                }
                foreach (Control control in body.Controls)
                {
                    control.Visible = false;
                    if (control == c)
                    {
                        selectedPage = control as Container;
                    }
                }

                selectedPage.Visible = true;
            };
            if (body.Controls.Count > 1)
            {
                c.Visible = false; tabbutton.ForeColor = Color.black;
            }
            else
            {
                selectedPage = c;
            }
            tab.AddChild(tabbutton);

        }
		/// <summary>
		/// Null until the first AddPage; OnGUI dereferences it, so at least one page must be added
		/// before the view is drawn.
		/// </summary>
		private Container selectedPage = null;

        public override void OnGUI()
        {
            // Reapplied every frame so a changed TabHeight takes effect.
            if (m_reverse)
            {
                split.Panel2MinSize = TabHeight;
            }
            else
            {
                split.Panel1MinSize = TabHeight;
            }
            // The page and split are switched to horizontal fill only, the body panel takes the
            // selected page's height, and the view's height becomes the split height plus internal
            // offsets, capped by a positive MaxHeight.
            if (AutoHeight)
            {
                selectedPage.DockStype = DockStype.FillHorzExceptParent;
                split.DockStype = DockStype.FillHorzExceptParent;
                if (!m_reverse)
                {
                    split.Panel2.Height = selectedPage.Height;
                    split.Height = split.Panel1.Height + split.Panel2.Height + split.SplitLineWidth;
                }
                else
                {
                    split.Panel1.Height = selectedPage.Height;
                    split.Height = split.Panel1.Height + split.Panel2.Height + split.SplitLineWidth;
                }
                Height = (int)(split.Height + InternalOffset.y + InternalOffset.height);
				if (Height > MaxHeight && MaxHeight > 0)
				{
					Height = MaxHeight;
				}
                // Auto height conflicts with horizontal fill docking: the view is painted green as
                // a marker, and in debug builds an exception is thrown.
                if ((DockStype & DockStype.FillHorz) == DockStype.FillHorz)
                {
                    GDIAPI.DrawTexture(new UnityEngine.Rect(X, Y, Width, Height), GDI.GetSingleColorTexture(UnityEngine.Color.green));
                    if (Toolkit.IsDebug())
                    {
                        throw new Exception("TabView自动高度与自动停靠矛盾.");
                    }
                }
            }
            else
            {
                selectedPage.DockStype = DockStype.Full;
            }
            base.OnGUI();
        }

        /// <summary>
        /// Returns null for an unknown title.
        /// </summary>
        public Container GetPage(string page)
        {
            if (!m_TabPages.ContainsKey(page))
            {
                return null;
            }
            return m_TabPages[page];


        }





		public int MaxHeight { get; set; }



		public bool AutoHeight { get; set; }



        private bool m_reverse = false;
    }
}
