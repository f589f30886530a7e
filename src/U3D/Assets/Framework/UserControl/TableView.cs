/*
 * Lays out rows of cells in a flow panel, where each cell gets a share of the panel's inner width.
 * The shares come from the column fractions passed to the constructor. Each AddLine or
 * AddObjectLine variant builds or accepts one control per value. The first cells get their column
 * fraction and the final cell gets whatever is left of 1. AddControl records each fraction in
 * controlWidthList at the index the child will take. OnGUI then turns those fractions into pixel
 * widths every frame, before the base panel draws the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
    class TableView : FlowLayoutPanel, IClick
    {
        /// <summary>
        /// Each value is the fraction of the row width for one column. The remainder, 1 minus the
        /// fractions used, goes to a trailing cell.
        /// </summary>
        public TableView(params float[] persent)
        {
            // Background and grid start fully transparent, and the table docks as Full in its
            // parent.
            this.BackGroundColor.a = 0;
            this.GridColor.a = 0;
            this.DockStype = DockStype.Full;
            this.colPersent = persent;
        }

        public Color GridColor = Color.clear;

        /// <summary>
        /// Stores the cell's fraction at index Controls.Count, the slot OnGUI reads for the next
        /// appended child. The list is padded ahead with 1.0, a full-width share, so that index
        /// exists.
        /// </summary>
        private void AddControl(Control control, float persent)
        {
            while (this.controlWidthList.Count < this.Controls.Count + 10)
                this.controlWidthList.Add(1.0f);
            // Plain labels are auto-sized and vertically centred in the row; buttons are not.
            if (control is Label)
                if (!(control is Button))
                {
                    (control as Label).AutoSize = true;
                    (control as Label).TextVerticalAlign = TextVerticalAlign.Middle;
                }
            this.controlWidthList[this.Controls.Count] = persent;
            this.AddChild(control);
        }

        /// <summary>
        /// Adds one row of text labels and returns the created cells in order.
        /// </summary>
        public List<Control> AddLine(params string[] data)
        {
            List<Control> list = new List<Control>();
            float used = 0;
            // At most colPersent.Length + 1 cells are made, and extra values are dropped. With
            // fractions {0.3, 0.3} and values a, b, c, d: a and b get 0.3 each, c gets 1 - 0.6 =
            // 0.4, and d is ignored.
            for (int i = 0; i < data.Length && i < this.colPersent.Length + 1; i++)
            {
                Label lb = new Label();
                lb.FontSize = this.FontSize;
                lb.Text = data[i];
                lb.ForeColor = this.ForeColor;
                lb.BackColor = this.BackGroundColor;
                // The last value takes the remaining width, so a single value fills the whole row
                // whatever the fractions are.
                if (i >= data.Length - 1)
                {
                    this.AddControl(lb, 1 - used);
                    list.Add(lb);
                    break;
                }
                // Past the defined columns, the trailing cell takes the remainder and ends the
                // row.
                if (i >= this.colPersent.Length)
                {
                    this.AddControl(lb, 1 - used);
                    list.Add(lb);
                    break;
                }
                this.AddControl(lb, this.colPersent[i]);
                used += this.colPersent[i];
                list.Add(lb);
            }
            return list;
        }

        /// <summary>
        /// Same layout as AddLine, but each cell is a transparent, left-aligned, auto-sized button.
        /// Every cell runs the one action passed in.
        /// </summary>
        public List<Control> AddLine(Action action, params string[] data)
        {
            List<Control> list = new List<Control>();
            float used = 0;
            for (int i = 0; i < data.Length && i < this.colPersent.Length + 1; i++)
            {
                Button b = new Button();
                b.FontSize = this.FontSize;
                b.ForeColor = this.ForeColor;
                b.Text = data[i];
                b.TextHorizontalAlign = TextHorizontalAlign.Left;
                b.normal = b.active = GDI.GetSingleColorTexture(Color.clear);
                b.OnClick = action;
                b.AutoSize = true;
                if (i >= data.Length - 1)
                {
                    this.AddControl(b, 1 - used);
                    list.Add(b);
                    break;
                }
                if (i >= this.colPersent.Length)
                {
                    this.AddControl(b, 1 - used);
                    list.Add(b);
                    break;
                }
                this.AddControl(b, this.colPersent[i]);
                used += this.colPersent[i];
                list.Add(b);
            }
            return list;
        }

        /// <summary>
        /// Adds ready-made controls as cells and wraps any other value in a label showing its
        /// ToString text. A null value gives a label whose text is not set.
        /// </summary>
        public List<Control> AddObjectLine(params object[] data)
        {
            List<Control> list = new List<Control>();
            float used = 0;
            for (int i = 0; i < data.Length && i < this.colPersent.Length + 1; i++)
            {
                Control ctlr = data[i] as Control;
                if (ctlr == null)
                {
                    ctlr = new Label();
                    ctlr.FontSize = this.FontSize;
                    (ctlr as Label).BackColor = this.BackGroundColor;
                    ctlr.ForeColor = this.ForeColor;
                    if (data[i] != null)
                        ctlr.Text = data[i].ToString();
                }
                if (i >= data.Length - 1)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                if (i >= this.colPersent.Length)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                this.AddControl(ctlr, this.colPersent[i]);
                used += this.colPersent[i];
                list.Add(ctlr);
            }
            return list;
        }

        /// <summary>
        /// Builds a mixed row in which Action values are not cells. Each Action becomes the click
        /// handler for the non-control values after it, which turn into left-aligned buttons.
        /// Values before any Action become labels.
        /// </summary>
        public List<Control> AddObjectListLine(object[] data)
        {
            List<Control> list = new List<Control>();
            float used = 0;
            Action action = null;
            // i walks the data while j counts only cells, so column fractions follow cells; j--
            // undoes the loop's j++ for a skipped Action. For example, {"a", act, "b"} with
            // fractions {0.5} makes a a label at 0.5 and b a button taking the remaining 0.5.
            for (int i = 0, j = 0; i < data.Length && j < this.colPersent.Length + 1; i++, j++)
            {
                if (data[i] is Action)
                {
                    action = data[i] as Action;
                    j--;
                    continue;
                }
                Control ctlr = data[i] as Control;
                if (ctlr == null)
                {
                    if (action != null)
                    {
                        ctlr = new Button();
                        (ctlr as Button).OnClick = action;
                        (ctlr as Button).TextHorizontalAlign = TextHorizontalAlign.Left;
                    }
                    else
                    {
                        ctlr = new Label();
                    }
                    ctlr.FontSize = this.FontSize;
                    (ctlr as Label).BackColor = this.BackGroundColor;
                    ctlr.ForeColor = this.ForeColor;
                    if(data[i] != null)
                        ctlr.Text = data[i].ToString();
                }
                if (i >= data.Length - 1)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                if (j >= this.colPersent.Length)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                this.AddControl(ctlr, this.colPersent[j]);
                used += this.colPersent[j];
                list.Add(ctlr);
            }
            return list;
        }

        /// <summary>
        /// Strings become transparent, left-aligned buttons and TextureObj values become buttons
        /// drawn with that texture; both run the shared action. Control values are added as they
        /// are.
        /// </summary>
        public List<Control> AddObjectLine(Action action, params object[] data)
        {
            List<Control> list = new List<Control>();
            float used = 0;
            for (int i = 0; i < data.Length && i < this.colPersent.Length + 1; i++)
            {
                Control ctlr = data[i] as Control;
                if (ctlr == null)
                {
                    if (data[i] is string)
                    {
                        ctlr = new Button();
                        ctlr.FontSize = this.FontSize;
                        (ctlr as Button).OnClick = action;
                        (ctlr as Button).TextHorizontalAlign = TextHorizontalAlign.Left;
                        ctlr.ForeColor = this.ForeColor;
                        (ctlr as Button).normal = GDI.GetSingleColorTexture(Color.clear);
                        (ctlr as Button).active = GDI.GetSingleColorTexture(Color.clear);
                        ctlr.Text = data[i].ToString();
                    }
                    if (data[i] is TextureObj)
                    {
                        ctlr = new Button();
                        (ctlr as Button).normal = data[i] as TextureObj;
                        (ctlr as Button).active = data[i] as TextureObj;
                        (ctlr as Button).OnClick = action;
                    }
                }
                if (i >= data.Length - 1)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                if (i >= this.colPersent.Length)
                {
                    this.AddControl(ctlr, 1 - used);
                    list.Add(ctlr);
                    break;
                }
                this.AddControl(ctlr, this.colPersent[i]);
                used += this.colPersent[i];
                list.Add(ctlr);
            }
            return list;
        }

        /// <summary>
        /// Column fractions from the constructor, indexed by a cell's position within its row.
        /// </summary>
        private float[] colPersent;
        /// <summary>
        /// When set, OnGUI switches labels, but not buttons, to auto-size with word wrap on every
        /// frame.
        /// </summary>
        public bool AllowWarp = false;
        /// <summary>
        /// Width fraction per child, indexed like Controls. Entries beyond the added children stay
        /// at 1.0.
        /// </summary>
        private List<float> controlWidthList = new List<float>();

        public override void OnGUI()
        {
            // The child list stays locked for the whole pass, so its count and indexes stay in
            // step with controlWidthList.
            lock (this.Controls)
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    Control c = this.Controls[i];
                    if (c == null)
                        continue;
                    // Width = floor(fraction × inner width) − GridSize. An inner width of 500, a
                    // fraction of 0.3 and a GridSize of 2 give 148.
                    c.Width = (int)System.Math.Floor((controlWidthList[i] * (Width - InternalOffset.width - InternalOffset.x))) - GridSize;
                    if (c is Label)
                        if (!(c is Button))
                            if (AllowWarp)
                            {
                                (c as Label).AutoSize = true;
                                (c as Label).WordWarp = true;
                            }
                }
            base.OnGUI();
        }
    }
}
