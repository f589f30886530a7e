/*
 * Grid container that gives each child a fraction of the available width, then places the visible
 * children in rows, wrapping when a row is full. Children are added a row at a time through
 * AddObjectLine or AddAll, which store each child's fraction in controlWidthList by child index.
 * Each OnGUI turns those fractions into pixel widths, calls Layout to set positions and record row
 * and column boundaries in LineHeight and LineWidth, then draws. AfterDraw paints grid lines from
 * those boundaries when GridSize is positive. AutoHeight and AutoWidth let the grid resize to its
 * content.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
    using System.Collections.Generic;
    using UnityEngine;
	using System;

    class TableGridView : Container,IAutoHeight
    {
	    public Color GridColor = Color.black;
        public int Padding = 3;
        private List<int> LineHeight = new List<int>();
        private List<int> LineWidth = new List<int>();
        /// <summary>
        /// Width fractions for every column but the last, which takes whatever remains of the row.
        /// </summary>
        protected float[] colPersent;
		public bool AutoWarp = true;
		public bool AllowWarp = false;

        public int GridSize = 0;

		public bool AutoWidth = false;

		/// <summary>
		/// Index of the child placed first; the layout continues from there and wraps round to the
		/// start.
		/// </summary>
		public int FlowLayoutStartIndex = 0;
        public TableGridView(params float[] persent)
        {
            BackGroundColor.a = 0;
            colPersent = persent;
        }

		/// <summary>
		/// Splits evenly: 3 columns give one third to each of the first two, leaving the third the
		/// rest. cols must be at least 1.
		/// </summary>
		public TableGridView(int cols)
		{
		    colPersent = new float[cols - 1];
			for (int i = 0; i < cols - 1; i++)
			{
				colPersent[i] = 1.0f / cols;
			}
		}

        public TableGridView()
        {
            BackGroundColor.a = 0;
            colPersent = new float[0];
        }

        /// <summary>
        /// Width fraction per child, indexed like Controls.
        /// </summary>
        List<float> controlWidthList = new List<float>();

        private void AddControl(Control control, float persent)
        {
            // Pads with 1f so the slot for the next child index exists, keeping ten spare slots
            // ahead.
            while (controlWidthList.Count < Controls.Count + 10)
            {
                controlWidthList.Add(1f);
            }
			// Plain labels (not buttons) size to their text and centre vertically in the row.
			if (control is Label && !(control is Button))
			{
				(control as Label).AutoSize = true;
				(control as Label).TextVerticalAlign = TextVerticalAlign.Middle;
			}
            controlWidthList[this.Controls.Count] = persent;
            AddChild(control);
        }

        public Button BuildItem(string item, Action a)
        {
            Button b = new Button();
            b.FontSize = FontSize;
            b.OnClick = a;
            b.TextHorizontalAlign = TextHorizontalAlign.Left;
            b.ForeColor = ForeColor;
			b.normal = GDI.GetSingleColorTexture(BackGroundColor);
			b.active = GDI.GetSingleColorTexture(BackGroundColor);
            b.Text = item;
            return b;
        }

        public Button BuildItem(TextureObj item, Action a)
        {
            Button b = new Button();
            
            b.normal = item;
            b.active = item;
            b.OnClick = a;
            return b;
        }

        public List<Control> AddControlLine(params Control[] data)
		{
            return AddObjectLine(data,0);
        }

        public List<Control> AddObjectLine(Control[] data)
        {
            return AddObjectLine(data, 0);
        } 

        /// <summary>
        /// Steps through the array one row at a time, a row being one more control than colPersent
        /// has entries.
        /// </summary>
        public void AddAll(Control[] data)
		{
			for (int i = 0; i < data.Length;)
			{
                AddObjectLine(data,i);
			    i += colPersent.Length +1;
			}
		}

        /// <summary>
        /// Adds up to one row from start. The row's last control, or the array's last if it ends
        /// early, gets the remainder 1 - usedSize. Example: with fractions [0.3, 0.3], a full row
        /// gets 0.3, 0.3 and 0.4, and a final row of two gets 0.3 and 0.7.
        /// </summary>
        public List<Control> AddObjectLine(Control[] data,int start)
        {
            List<Control> result = new List<Control>();
            float usedSize = 0;
            for (int j = start; j < data.Length && j-start < colPersent.Length +1; j++)
            {
                var item = data[j];
                if (j >= data.Length - 1)
                {
                    AddControl(item, 1 - usedSize);
                    result.Add(item);
                    break;
                }
                if (j - start >= colPersent.Length)
                {
                    AddControl(item, 1 - usedSize);
                    result.Add(item);
                    break;
                }
                var persent = colPersent[j - start];
                AddControl(item, persent);
                usedSize += persent;
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Positions visible children left to right from half the padding, starts a new row when
        /// AutoWarp is set and the next child would pass the inner width, and records row bottoms
        /// in LineHeight and first-row cell edges in LineWidth for the grid lines.
        /// </summary>
        public void Layout()
        {

                int OffsetX = Padding / 2;
                int OffsetY = Padding / 2;
                int OffsetY1 = 0;
				// A negative start index is brought into range, so the layout can begin from any
				// child, with wrapping; with no children it is left as it is.
				while(FlowLayoutStartIndex < 0 && Controls.Count > 0)
				{
					FlowLayoutStartIndex += Controls.Count;
				}
				// The height is reset to the offsets only; CalcInnerControlRect sets it from the
				// content afterwards.
				if (AutoHeight)
				{
					Height = (int)(InternalOffset.y + InternalOffset.height);
				}
            // Locks Controls, the same object OnGUI locks, so the child list is not walked while
            // code holding that lock changes it.
            lock (Controls)
            {
                List<Control> sortedControls = new List<Control>();
                

                //记录换行
                int heightIndex = 0;
                int widthIndex = 0;
                LineHeight.Clear();
                LineWidth.Clear();
                if (OffsetY >= 0)
                {
                    if (LineHeight.Count <= heightIndex)
                    {
                        LineHeight.Add(0);
                    }
                    // The first boundary sits half a padding above the first row, where the top
                    // grid line goes.
                    LineHeight[heightIndex++] = -Padding / 2;
                }
                if (OffsetX >= 0)
                {
                    if (LineWidth.Count <= widthIndex)
                    {
                        LineWidth.Add(0);
                    }
                    LineWidth[widthIndex++] = -Padding / 2;
                }
                for(int count = 0; count < Controls.Count; count ++)
                {
                    Control c = Controls[(FlowLayoutStartIndex + count) % Controls.Count];
                    sortedControls.Add(c);
                    if (!c.Visible)
                    {
                        continue;
                    }



						// A child wider than the inner width starts a new row only if the current
						// row already holds something, so it sits alone; the next child then wraps
						// because OffsetX is already past the edge.
						if (AutoWarp)
						{
							//如果元素比容器宽，是个特殊情况，单独处理
							if (c.Width > Width - InternalOffset.x - InternalOffset.width)
							{
								if (OffsetX > Padding / 2)
								{
									if (LineHeight.Count <= heightIndex)
									{
										LineHeight.Add(0);
									}
									LineHeight[heightIndex++] = OffsetY + OffsetY1;
									OffsetX = Padding / 2;
									OffsetY += OffsetY1 + Padding;

									OffsetY1 = 0;
								}
							}
							else if (OffsetX + c.Width > Width - InternalOffset.x - InternalOffset.width)
							{
								// Example: Padding 3, inner width 300 and children 97 wide are
								// placed at X 1, 101 and 201; the fourth would end at 398, so it
								// starts a new row at Y = 1 + the first row's tallest child + 3.
								if (LineHeight.Count <= heightIndex)
								{
									LineHeight.Add(0);
								}
								LineHeight[heightIndex++] = OffsetY + OffsetY1;
								OffsetX = Padding / 2;
								OffsetY += OffsetY1 + Padding;

								OffsetY1 = 0;
							}
						}
						// Column edges are recorded only while the first row fills, so the
						// vertical grid lines follow the first row's cells.
						if (LineHeight.Count == 1)
						{
							if (LineWidth.Count <= widthIndex)
							{
								LineWidth.Add(0);
							}
							LineWidth[widthIndex++] = OffsetX + c.Width;
						}
					c.X = OffsetX;
					c.Y = OffsetY;

					// Grows the grid to fit its widest child plus offsets, but never beyond 80% of
					// GDI.ScreenWidth.
					if (AutoWidth)
					{
						Width = Math.Max(Width, (int)(c.Width + InternalOffset.x + InternalOffset.width));
						if (Width > GDI.ScreenWidth * 0.8f)
						{
							Width = (int)(GDI.ScreenWidth * 0.8f);
						}
					}
                    OffsetX += c.Width + Padding;
                    OffsetY1 = Math.Max(OffsetY1, c.Height);
                }
                if (OffsetY1 > 0)
                {
                    if (LineHeight.Count <= heightIndex)
                    {
                        LineHeight.Add(0);
                    }
                    LineHeight[heightIndex++] = OffsetY + OffsetY1;
                }
            }
        }

        /// <summary>
        /// Extends the inner rectangle by half a padding plus the grid line size so the bottom and
        /// right lines fit inside, and with AutoHeight sets the height from it, capped by a
        /// positive MaxHeight.
        /// </summary>
        public override void CalcInnerControlRect(ref Rect r)
        {
            base.CalcInnerControlRect(ref r);
            r.height += Padding / 2 + GridSize;
            r.width += Padding / 2 + GridSize;
			if (AutoHeight)
			{
				Height = (int)(r.height + InternalOffset.y + InternalOffset.height);
				if (Height > MaxHeight && MaxHeight > 0)
				{
					Height = MaxHeight;
				}
			}
        }

        /// <summary>
        /// Draws only when GridColor is not nearly transparent and GridSize is positive, and relies
        /// on Layout having filled LineHeight and LineWidth.
        /// </summary>
        public override void AfterDraw(int x, int y,int iw,int ih)
        {
            int lineSize = GridSize;
            if (GridColor.a > 0.01f && lineSize > 0)
            {
                var texture = GDI.GetSingleColorTexture(GridColor);

                int height = LineHeight[LineHeight.Count - 1] - LineHeight[0];
                int width = LineWidth[LineWidth.Count - 1] - LineWidth[0];
                x = 0;
                // The first line is drawn inside the top or left edge, the last is pulled back by
                // its full thickness, and middle lines are centred on their boundary; horizontal
                // lines span the first row's width and vertical lines the recorded height.
                for (int i = 0; i < LineHeight.Count; i++)
                {
                    if (i == LineHeight.Count - 1)
                    {
                        GDIAPI.DrawTexture(new Rect(-x, LineHeight[i] - y + Padding / 2 - lineSize, width, lineSize), texture);
                    }
                    else if (i == 0)
                    {
                        GDIAPI.DrawTexture(new Rect(-x, LineHeight[i] - y + Padding / 2, width, lineSize), texture);
                    }
                    else
                    {
                        GDIAPI.DrawTexture(new Rect(-x, LineHeight[i] - y + Padding / 2 - lineSize / 2, width, lineSize), texture);
                    }
                }
                for (int j = 0; j < LineWidth.Count; j++)
                {
                    if (j == LineWidth.Count - 1)
                    {
                        GDIAPI.DrawTexture(new Rect(LineWidth[j] - x + Padding / 2 - lineSize, -y, lineSize, height), texture);
                    }
                    else if (j == 0)
                    {
                        GDIAPI.DrawTexture(new Rect(LineWidth[j] - x + Padding / 2, -y, lineSize, height), texture);
                    }
                    else
                    {
                        GDIAPI.DrawTexture(new Rect(LineWidth[j] - x + Padding / 2 - lineSize / 2, -y, lineSize, height), texture);
                    }
                }
            }

            base.AfterDraw(x, y, iw, ih);
        }

        public override void OnGUI()
        {

            lock (Controls)
            {
                // Room left after one padding per column and the internal offsets. Example: Width
                // 300, Padding 3, three columns and no offsets give 291, so a one-third column
                // becomes 97 pixels.
                float availWidth = Width - Padding * (colPersent.Length + 1) - InternalOffset.width - InternalOffset.x;
                for (int i = 0; i < Controls.Count; i++)
                {
                    Control c = Controls[i];
                        if (c == null)
                        {
                            continue;
                        }
                        c.Width = (int) Math.Floor(controlWidthList [i] * availWidth);

					// With AllowWarp, plain labels also wrap words to the width just assigned.
					if (c is Label && !(c is Button) && AllowWarp)
					{
						(c as Label).AutoSize = true;
						(c as Label).WordWarp = true;
					}
                }
            }
            // Runs after the widths are set, since its wrapping decisions depend on them.
            Layout();
            base.OnGUI();
        }

	

		public int MaxHeight { get; set; }



		public bool AutoHeight { get; set; }

	}
}
