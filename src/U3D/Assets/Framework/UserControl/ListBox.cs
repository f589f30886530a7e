/*
 * Draws a wrapping picker wheel: the string items are stacked vertically, the selected one sits in
 * a centred band, and items fade out towards the top and bottom edges. Scrolling uses the base
 * Panel's ScrollPosition, which is moved by touch dragging or by the two edge panels, each click
 * shifting it by one item height. On each OnGUI call the helper panels are laid out first. The
 * control then keeps Scrolled set while a touch is held, snaps to the nearest item once the drift
 * passes half an item, or eases back toward the centre. Finally it draws every item around
 * SelectedIndex, raising SelectedItemChanged whenever Text and SelectedIndex move.
 */
using U3D.Assets.Framework;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace U3D.Assets.Framework.UserControl
{
    class ListBox : Panel
    {
        /// <summary>
        /// Items in display order; SelectedIndex and Text refer into this list.
        /// </summary>
        private List<string> m_list = new List<string>();

		/// <summary>
		/// Raised from OnGUI after the selection moves, whether from a snap or from Text being set
		/// from outside.
		/// </summary>
		public Action SelectedItemChanged;

		/// <summary>
		/// Can briefly leave the range 0..Count-1 during a snap; OnGUI wraps it back before the
		/// item is read.
		/// </summary>
		public int SelectedIndex;

        /// <summary>
        /// Set by a held touch or an edge-panel click; while true, a drift of more than half an
        /// item from the centre triggers a snap, which clears it.
        /// </summary>
        private bool Scrolled = false;

		/// <summary>
		/// Child sized in OnGUI to twice the box height, giving the base Panel content to scroll
		/// over.
		/// </summary>
		private Panel p = new Panel();
        private Panel add = new Panel();
		private Panel sub = new Panel();
		public ListBox()
		{
            BackGroundColor = Color.white;
			ScrollStyle = ScrollStyle.VisibleBorder;
			this.AddChild (p);
		    BuildButtons();
		}

		/// <summary>
		/// Loads the items first, so Text already names a list entry before the first draw.
		/// </summary>
		public ListBox(IEnumerable<string> list)
		{
		    SetList(list);
            BackGroundColor = Color.white;
		    ScrollStyle = ScrollStyle.VisibleBorder;
		    this.AddChild(p);
		    BuildButtons();
		}

	    private void BuildButtons()
	    {
            Color transparentColor = Color.clear;
            Button buttonUp = new Button();
            Button buttonDown = new Button();
            buttonUp.normal = buttonUp.active = U3D.Assets.Resource.Other.control_datepicker_时间ADD;
            buttonDown.normal = buttonDown.active = U3D.Assets.Resource.Other.control_datepicker_时间SUB;
            buttonDown.BackColor = buttonUp.BackColor = transparentColor;

            // Each click moves the scroll by one item height (the same formula OnGUI uses) and
            // sets Scrolled, so the next OnGUI snaps the selection one item along and raises
            // SelectedItemChanged.
            add.OnClick = delegate
            {
                Scrolled = true;
                int itemHeight = FontSize + GDI.Padding * 4;

                ScrollPosition.y += itemHeight;
            };

            sub.OnClick = delegate
            {
                Scrolled = true;
                int itemHeight = FontSize + GDI.Padding * 4;

                ScrollPosition.y -= itemHeight;
            };

            buttonDown.Style = buttonUp.Style = ImageStyle.FullFill;
            buttonDown.OnClick = sub.OnClick;
            buttonUp.OnClick = add.OnClick;
            buttonUp.DockStype = buttonDown.DockStype = DockStype.Fill;
            //将按钮添加到对应的容器
            add.InternalOffset = new Rect(0, 25, 0, 25);
            sub.InternalOffset = new Rect(0, 25, 0, 25);
            add.AddChild(buttonUp);
            sub.AddChild(buttonDown);
            AddChild(sub);
            AddChild(add);
        }

	    /// <summary>
	    /// Replaces all items. Text is kept only if it names an item in the new list; otherwise it
	    /// becomes the first item, which needs the list to be non-empty. SelectedIndex is left
	    /// alone here and realigned with Text by the next OnGUI.
	    /// </summary>
	    public void SetList (IEnumerable<string> list)
		{
		    m_list.Clear ();
			foreach (var item in list)
			{
			    m_list.Add (item);
			}
		    if (string.IsNullOrEmpty(Text) || !m_list.Contains(Text))
			{
				Text = m_list [0];
			}
		}

        /// <summary>
        /// Returning on an empty list also keeps the modulo expressions below from dividing by
        /// zero.
        /// </summary>
        public override void OnGUI()
        {
            if (m_list.Count == 0)
            {
                return;
            }

            #region 处理容器

            p.DockStype = DockStype.FillHorzExceptParent;
            p.Height = Height * 2;
            p.Width = Width;
            p.Y = p.X = 0;
            // Example: FontSize 20 and GDI.Padding 2 give itemHeight 28; with Height 100, centerY
            // is (100 - 28) / 2 = 36, the scroll position at which the selected item is centred.
            int itemHeight = FontSize + GDI.Padding * 4;
			int centerY = (Height - itemHeight) / 2;

            // When Text is set from outside and differs from the current item, the selection jumps
            // to it and the wheel recentres without animation. If Text is not in the list, IndexOf
            // returns -1, the modulo wraps it onto the last item, and Text becomes that item.
            if (!string.IsNullOrEmpty(Text) && Text != m_list[(((SelectedIndex + m_list.Count) % m_list.Count))])
            {
                SelectedIndex = m_list.IndexOf(Text);
                Text = m_list[(SelectedIndex + m_list.Count) % m_list.Count];
				ScrollPosition.y = centerY;
				if (SelectedItemChanged != null)
				{
					SelectedItemChanged ();
				}
            }
            // While a finger is down the position follows the drag and only Scrolled is recorded;
            // snapping waits until the touch ends.
            if (Touches.IsTouchHold())
            {
                Scrolled = true;
            }
            else if ((Math.Abs(ScrollPosition.y - centerY) > itemHeight / 2 && Scrolled))
            {
                Scrolled = false;
                // Snaps by whole items: with centerY 36 and itemHeight 28, a position of 100 gives
                // offset (int)(64 / 28) = 2, moving the selection two items and the position to
                // 44. The remaining gap of 8 is under half an item, so no extra step is taken, and
                // the ease-back below closes it over later frames.
                int offset = (int)((ScrollPosition.y - centerY) / itemHeight);
                SelectedIndex += offset;
                ScrollPosition.y -= offset * itemHeight;
                if (ScrollPosition.y - centerY > itemHeight / 2)
                {
                    SelectedIndex++;
                    ScrollPosition.y -= itemHeight;
                }
                else if (ScrollPosition.y - centerY < -itemHeight / 2)
                {
                    SelectedIndex--;
                    ScrollPosition.y += itemHeight;
                }



                // Adding twice the count before the modulo wraps negative indices down to -2 ×
                // Count: with 5 items, -3 becomes 7 and then 2.
                SelectedIndex += m_list.Count * 2;
                SelectedIndex %= m_list.Count;
				ScrollPosition.y--;
                Text = m_list[SelectedIndex];
				
				if (SelectedItemChanged != null)
				{
					SelectedItemChanged ();
				}
            }
            else
            {
                // Eases toward centerY by a twentieth of the gap per frame but at least one pixel,
                // so a gap of 40 closes by 2 at first and small gaps still finish.
                if (ScrollPosition.y - centerY > 1)
				{
					ScrollPosition.y -= Math.Max(1, (ScrollPosition.y - centerY) / 20f);
                }

				// Here the gap is negative, so its size is centerY minus the position, and the
				// ease-back runs as fast as above.
				if (ScrollPosition.y - centerY < -1)
				{
					ScrollPosition.y += Math.Max(1, (centerY - ScrollPosition.y) / 20f);
				}
            }

            sub.Height = add.Height = itemHeight;
            sub.Width = add.Width = Width;
            sub.X = add.X = 0;
            // The edge panels are offset by the current scroll position, placing them at the top
            // and bottom of the visible area rather than of the scrolled content.
            sub.Y = (int)ScrollPosition.y;
			add.Y = Height - add.Height + (int)ScrollPosition.y;
            #endregion

            base.OnGUI();
            int offsetY = (int)ScrollPosition.y;
			GUI.skin.label.fontSize = (int)(FontSize * 1.3f);

            GUI.skin.label.normal.textColor = ForeColor;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            // Draws the selected item and those after it downward from the centre line, wrapping
            // round the list, so every item appears once in this pass.
            int startIndex = SelectedIndex;
            for (int i = 0; i < m_list.Count; i++)
            {
                int currentItemHeight = i * itemHeight;
                // The highlight band is placed with centerY rather than the scroll offset, so it
                // stays fixed in the centre while the text moves under it.
                if (m_list[(startIndex + m_list.Count) % m_list.Count] == Text)
                {
					Color shadow = Color.gray;
					shadow.a /= 8;
                    GDIAPI.DrawTexture(new Rect(X, (currentItemHeight + Y - centerY + (Height - itemHeight)), Width, itemHeight),GDI.GetSingleColorTexture(shadow));
                }

                Rect itemBackRect = new Rect(X, (currentItemHeight + Y - offsetY + (Height - itemHeight)), Width, itemHeight);
				// Alpha fades linearly with distance from the centre line, measured from the box's
				// own top. It reaches 0 at a distance of centerY and goes negative beyond that.
				float curItemAlpha = 1 - Math.Abs((itemBackRect.y - Y - centerY) / centerY);

				Color curForeColor = ForeColor;
				curForeColor.a *= curItemAlpha;
				GUI.skin.label.normal.textColor = curForeColor;
				GDIAPI.Label(itemBackRect, m_list[(startIndex + m_list.Count) % m_list.Count]);
                startIndex++;
            }
            // Restores the colour the first loop faded, then draws the items before the selection
            // upward; i runs from -1 to -(Count - 1), so both sides of the wheel show the list.
            GUI.skin.label.normal.textColor = ForeColor;
            int startIndex2 = this.SelectedIndex - 1;
            for (int i = -1; i > -m_list.Count; i--)
            {
                int currentItemHeight = i * itemHeight;
                Rect itemBackRect = new Rect(X, (currentItemHeight + Y - offsetY + (Height - itemHeight)), Width, itemHeight);

				#region 透明度处理

					float curItemAlpha = 1 - Math.Abs((itemBackRect.y - Y - centerY) / centerY);

					Color curForeColor = ForeColor;
					curForeColor.a *= curItemAlpha;
					GUI.skin.label.normal.textColor = curForeColor;

				#endregion

				GDIAPI.Label(itemBackRect, m_list[(startIndex2 + m_list.Count) % m_list.Count]);
                startIndex2--;
            }
            
        }
    }
}
