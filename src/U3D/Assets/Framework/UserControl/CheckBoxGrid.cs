/*
 * Grid of CheckBoxes laid out by TableGridView, one per option label, acting as a radio group when
 * multiple selection is off. SetList rebuilds the children and wires each box's click to uncheck
 * its siblings and report its index through OnItemStateChanged. The query methods read the boxes
 * back by position.
 */
using System.Collections.Generic;
using U3D.Assets.Other;

namespace U3D.Assets.Framework.UserControl {
    class CheckBoxGrid : TableGridView {
        public bool MultSelect = false;
        public CheckBoxGrid(int cols, bool mul, IEnumerable<string> option) {
            // Holds cols - 1 shares of 1/cols each; for example, cols 4 gives three entries of
            // 0.25. cols 0 makes a negative array length, which throws OverflowException.
            this.colPersent = new float[cols - 1];
            for (int i = 0; i < cols - 1; i++) {
                this.colPersent[i] = 1 / (float)cols;
            }
            this.SetList(mul, option);
        }
        public CheckBoxGrid(int cols, bool mul, params string[] option) : this(cols, mul, (IEnumerable<string>)option) {
        }
        public CheckBoxGrid(int cols) {
            this.colPersent = new float[cols - 1];
            for (int i = 0; i < cols - 1; i++) {
                this.colPersent[i] = 1 / (float)cols;
            }
            this.Height = GDI.Padding * 2;
        }
        Dictionary<string, object> m_option;
        /// <summary>
        /// Rebuilds the grid with the dictionary keys as labels and keeps the dictionary for
        /// GetValue. Each box gets IconOffset Padding here, but OnGUI resets it to Padding/2 on
        /// every draw.
        /// </summary>
        public void SetList(bool mul, Dictionary<string, object> option) {
            m_option = option;
            MultSelect = mul;
            this.Controls.Clear();
            int index = 0;
            List<CheckBox> c = new List<CheckBox>();
            foreach (var v in m_option) {
                var cbox = new CheckBox();
                cbox.WordWarp = true;
                cbox.AutoSize = true;
                cbox.IconOffset = Padding;
                cbox.Text = v.Key;
                cbox.RadioButton = !mul;
                int tempIndex = index;
                // Runs only while the grid is Enabled. In single mode the box has already toggled
                // itself, so the handler silently unchecks every other box and forces this one
                // back to checked; clicking a selected radio keeps it selected. The bool returned
                // by OnItemStateChanged is not used.
                cbox.OnClick = () => {
                    if (this.Enabled) {
                        if (!mul) {
                            foreach (Control _c in this.Controls) {
                                if (_c != cbox) {
                                    (_c as CheckBox).SetState(false);
                                }
                            }
                            cbox.SetState(true);
                        }
                        if (this.OnItemStateChanged != null) {
                            this.OnItemStateChanged(tempIndex);
                        }
                    }
                };
                c.Add(cbox);
                index++;
            }
            this.AddAll(c.ToArray());
            this.AutoHeight = true;
        }
        public delegate bool OnItemStateChanged_Event(int index);
        /// <summary>
        /// Labels become dictionary keys with null values, so a repeated label makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public void SetList(bool mul, IEnumerable<string> option) {
            Dictionary<string, object> sOption = new Dictionary<string, object>();
            foreach (var o in option) {
                sOption.Add(o, null);
            }
            this.SetList(mul, sOption);
        }

        public OnItemStateChanged_Event OnItemStateChanged = null;
        /// <summary>
        /// Uses the Checked setter, so an unchecked box raises its click handler; in single mode
        /// that clears the others and raises OnItemStateChanged. A negative index passes the count
        /// test, and the list indexer then throws.
        /// </summary>
        public void Select(int i) {
            if (this.Controls.Count > i) {
                (this.Controls[i] as CheckBox).Checked = true;
            }
        }
        /// <summary>
        /// Each draw pushes the grid's ForeColor, FontSize and half its Padding onto the boxes
        /// before the base layout runs.
        /// </summary>
        public override void OnGUI() {
            foreach (Control c in this.Controls) {
                c.ForeColor = this.ForeColor;
                c.FontSize = this.FontSize;
                if (c is CheckBox) {
                    (c as CheckBox).IconOffset = this.Padding / 2;
                }
            }
            base.OnGUI();
        }

        public string GetText(int i) {
            return this.Controls[i].Text;
        }
        public object GetValue(int i) {
            // Looks the value up by the box's label; boxes built from a string list give null.
            return this.m_option[this.Controls[i].Text];
        }

        public bool GetChecked(int i) {
            return (this.Controls[i] as CheckBox).Checked;
        }
        /// <summary>
        /// Positions, in Controls order, of the checked boxes.
        /// </summary>
        public List<int> SelectedIndics {

            get {

                int p = 0;
                List<int> selectedIndics = new List<int>();

                foreach (Control c in this.Controls) {
                    if ((c as CheckBox).Checked) {
                        selectedIndics.Add(p);

                    }
                    p++;
                    
                }
                return selectedIndics;
            }
        }
    }
}
