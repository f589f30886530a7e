/*
 * Defines immediate-mode GUI controls on top of the framework's Control, Container and Button
 * types: a check-box list, a drop-down combo box, a year-month-day date picker, a flowing row
 * layout panel, an image box with several scaling modes, and a text label. Each control keeps its
 * state in public fields. It re-applies font size, colours and child geometry inside OnGUI on
 * every frame before calling the base OnGUI. Popups such as the combo box grid and the date panel
 * are built once and then shown through GDI.SetMenu or MessageBox.Show. Click callbacks update the
 * selection and raise optional handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using U3D.Assets.Framework;

namespace U3D.Assets.Framework.UserControl {
    /// <summary>
    /// A flow panel of CheckBox children, one per option, acting as radio buttons when MultSelect
    /// is false; because it inherits FlowLayoutPanel, the boxes are placed and wrapped by Layout
    /// every frame.
    /// </summary>
    class CheckBoxList : FlowLayoutPanel {
        /// <summary>
        /// Only assigned by SetList; the click handlers capture the mul argument instead, so
        /// changing this field afterwards does not change how existing boxes behave.
        /// </summary>
        public bool MultSelect;
        /// <summary>
        /// The bool result is not read by the click handler; the index passed is the option's
        /// position in the order SetList enumerated it.
        /// </summary>
        public delegate bool OnItemStateChanged_Event(int index);
        public OnItemStateChanged_Event OnItemStateChanged;
        /// <summary>
        /// The v flag makes every box stretch across the panel with word wrap, one per row;
        /// otherwise boxes size to their text and flow side by side.
        /// </summary>
        public CheckBoxList(bool mul, bool v, IEnumerable<string> option) {
            SetList(mul, v, option);
        }
        /// <summary>
        /// Starts with a height of two paddings so the empty panel still occupies space until
        /// SetList turns on AutoHeight.
        /// </summary>
        public CheckBoxList() {
            this.Height = GDI.Padding * 2;
        }
        /// <summary>
        /// Keeps the last option map so GetValue can look values up by a box's text.
        /// </summary>
        Dictionary<string, object> m_option;
        /// <summary>
        /// Rebuilds all children from scratch, so any checked state from a previous list is lost;
        /// option keys become the box captions in dictionary enumeration order.
        /// </summary>
        public void SetList(bool mul, bool v, Dictionary<string, object> option) {
            this.m_option = option;
            this.MultSelect = mul;
            Controls.Clear();
            var index = 0;
            foreach (var item in m_option) {
                var cbox = new CheckBox();
                // With both dock sides set the box takes the full panel width, which forces the
                // flow layout to put each box on its own row.
                if (v) {
                    cbox.DockStype = DockStype.Left | DockStype.Right;
                    cbox.WordWarp = true;
                    cbox.AutoSize = true;
                } else {
                    cbox.AutoSize = true;
                }
                // Radio mode is the inverse of multi-select, so single-select lists render as
                // radio buttons.
                cbox.RadioButton = !mul;
                cbox.Text = item.Key;
                // A per-iteration copy is required because the lambda below would otherwise
                // capture the shared loop counter and every box would report the final count.
                int tempIndex = index;
                cbox.OnClick = ()=> {
                    // In single-select mode clicking a box clears every other child and re-checks
                    // this one, so clicking an already selected radio keeps it selected instead of
                    // toggling it off.
                    if (!mul) {
                        foreach (var c in Controls) {
                            if (c != cbox) {
                                (c as CheckBox).SetState(false);
                            }
                        }
                        cbox.SetState(true);
                    }
                    if (OnItemStateChanged != null) {
                        OnItemStateChanged(tempIndex);
                    }
                };
                AddChild(cbox);
                index += 1;
            }
            // Setting AutoHeight after the children exist lets Layout grow the panel height to fit
            // all rows on the next frame.
            AutoHeight = true;
        }
        /// <summary>
        /// Converts plain captions into a map with null values; Dictionary.Add throws
        /// ArgumentException if the same caption appears twice.
        /// </summary>
        public void SetList(bool mul, bool v, IEnumerable<string> option) {
            var dic = new Dictionary<string, object>();
            foreach (var item in option) {
                dic.Add(item, null);
            }
            SetList(mul, v, dic);
        }
        /// <summary>
        /// Sets Checked directly rather than going through the click handler, so in single-select
        /// mode other boxes keep their state and OnItemStateChanged is not called.
        /// </summary>
        public void Select(int i) {
            if (Controls.Count > i) {
                (Controls[i] as CheckBox).Checked = true;
            }
        }
        /// <summary>
        /// Pushes the panel's colour and font size into every child each frame, so restyling the
        /// list restyles all boxes.
        /// </summary>
        public override void OnGUI() {
            foreach (var item in Controls) {
                item.ForeColor = this.ForeColor;
                item.FontSize = this.FontSize;
            }
            base.OnGUI();

        }
        public string GetText(int i) {
            return Controls[i].Text;
        }
        /// <summary>
        /// Looks the value up by the box's displayed text, so it relies on each box's Text staying
        /// equal to its option key.
        /// </summary>
        public object GetValue(int i) {
            return this.m_option[this.Controls[i].Text];
        }
        public bool GetChecked(int i) {
            return (Controls[i] as CheckBox).Checked;
        }
        /// <summary>
        /// Collects positions of checked boxes in child order; for example, with boxes checked at
        /// positions 0 and 2 of four, the result is [0, 2], and it is empty when none is checked.
        /// </summary>
        public List<int> SelectedIndics {
            get {
                int index = 0;
                var ret = new List<int>();
                foreach (var item in Controls) {
                    if ((item as CheckBox).Checked) {
                        ret.Add(index);
                    }
                    index += 1;
                }
                return ret;
            }
        }

    }

    /// <summary>
    /// A button that shows its current choice as its text and, when clicked, toggles a popup grid
    /// of item buttons registered with GDI.SetMenu.
    /// </summary>
    class ComboBox : Button {
        /// <summary>
        /// Holds one Button per list item; it is hidden until the combo box is clicked.
        /// </summary>
        TableGridView popup = new TableGridView(1);
        public Action SelectedItemChanged;
        /// <summary>
        /// Drives the selection: OnGUI copies Text and Value from the item at this index every
        /// frame, so writing Text alone does not stick unless it names that item.
        /// </summary>
        public int SelectdIndex = 0;
        public object Value;
        public ComboBox(IEnumerable<string> list) {
            this.Height = this.FontSize + GDI.Padding;
            // Clicking toggles the popup, and it is handed to GDI.SetMenu only when it becomes
            // visible and has at least one item.
            OnClick = () =>{
                popup.Visible = !popup.Visible;
                if (popup.Visible) {
                    if (popup.Controls.Count > 0) {
                        GDI.SetMenu(popup);

                    }
                }
            };
            SetList(list);
            popup.Visible = false;
            popup.ScrollStyle = ScrollStyle.VisibleBorder;
        }
        public ComboBox() {
            OnClick = () => {
                popup.Visible = !popup.Visible;
                if (popup.Visible) {
                    if (popup.Controls.Count > 0) {
                        GDI.SetMenu(popup);
                    }
                }
            };
            popup.Visible = false;
            popup.ScrollStyle = ScrollStyle.VisibleBorder;
        }
        /// <summary>
        /// Rebuilds the popup items from a caption-to-value map; the current Text and Value survive
        /// only if Text is still one of the keys.
        /// </summary>
        public void SetList(Dictionary<string, object> list) {
            if (list.ContainsKey(Text) == false) {
                Text = string.Empty;
                Value = null;
            }
            popup.Controls.Clear();
            int index = 0;
            // Each item is its font size plus four paddings tall; with FontSize 20 and Padding 2
            // that is 28 pixels.
            int itemHeight = FontSize + GDI.Padding * 4;
            foreach (var item in list) {
                var buttonitem = new Button();
                buttonitem.Width = this.Width;
                buttonitem.Height = itemHeight;
                buttonitem.Text = item.Key;
                buttonitem.FontSize = this.FontSize;
                buttonitem.ForeColor = this.ForeColor;
                buttonitem.TextVerticalAlign = TextVerticalAlign.Middle;
                buttonitem.DockStype = DockStype.Left | DockStype.Right;
                buttonitem.BackColor = this.BackColor;
                // The item's value travels in Tag so the click handler and OnGUI can copy it into
                // Value.
                buttonitem.Tag = item.Value;
                int tempIndex = index;
                // The preselected index follows the current text, or the value when no item has
                // that text; with a null value this matches every null-valued entry, so the last
                // one wins.
                if (Text == item.Key || (Value == item.Value && !list.ContainsKey(Text))) {
                    SelectdIndex = tempIndex;
                }
                index += 1;
                // Picking the caption already shown changes nothing and raises no event; picking
                // another updates index, text and value, then hides the popup.
                buttonitem.OnClick = () => {
                    if (Text != buttonitem.Text) {
                        SelectdIndex = tempIndex;
                        Text = buttonitem.Text;
                        Value = buttonitem.Tag;
                        // The handler runs only when one is attached; the popup is hidden either
                        // way by the line after this block.
                        if (SelectedItemChanged != null) {
                            popup.Visible = false;
                            SelectedItemChanged();
                        }
                    }
                    popup.Visible = false;
                };
                popup.AddControlLine(buttonitem);
            }
            popup.Width = (int)(GDI.s_ScreenWidth * 0.6f);
            popup.BackGroundColor = Global.对话框按钮背影色;
            popup.InternalOffset = new UnityEngine.Rect(10, 10, 10, 10);
            // Height is rows times row height plus the vertical insets; for example 5 items of 28
            // pixels with GridSize 0 and insets y 10 and height 10 gives 140 + 20 = 160.
            popup.Height = (itemHeight + popup.GridSize) * list.Count + (int)(popup.InternalOffset.height + popup.InternalOffset.y);
            // Caps the popup at 70 percent of screen height here; OnGUI recomputes the height each
            // frame with a 90 percent cap, which overrides this one.
            if (popup.Height > (GDI.s_ScreenHeight * 0.7f)) {
                popup.Height = (int)(GDI.s_ScreenHeight * 0.7f);
            }
        }
        /// <summary>
        /// Converts plain captions into a map with null values; duplicate captions make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public void SetList(IEnumerable<string> list) {
            var d = new Dictionary<string,object>();
            foreach (var item in list) {
                d.Add(item, null);
            }
            SetList(d);
        }
        /// <summary>
        /// Restyles the popup items every frame and re-applies the selection, so SelectdIndex
        /// rather than Text decides what is shown.
        /// </summary>
        public override void OnGUI() {
            int index = 0;
            int itemHeight = FontSize + GDI.Padding * 4;
            foreach (Control c in popup.Controls) {
                if (c is Button) {
                    c.FontSize = FontSize;
                    c.Height = itemHeight;
                    // Highlights the item matching the current caption using the popup grid
                    // colour, which is the mean of the fore and back colours set below.
                    if (c.Text == Text) {
                        (c as Button).BackColor = popup.GridColor;
                    } else {
                        (c as Button).BackColor = this.BackColor;
                    }
                    // Only Button children are counted, so index ends as the number of item
                    // buttons; the item at SelectdIndex overwrites Text and Value.
                    if (index++ == SelectdIndex) {
                        Text = c.Text;
                        Value = c.Tag;
                    }
                }
            }
            // An out-of-range index is reset after the loop, so the first item is applied on the
            // next frame; with no items it is simply set to 0.
            if (SelectdIndex < 0 || SelectdIndex >= index) {
                SelectdIndex = 0;
            }
            popup.GridSize = 0;
            popup.GridColor = (ForeColor + BackColor) / 2;
            popup.Height = (itemHeight + popup.GridSize) * (popup.Controls.Count) + (int)(popup.InternalOffset.y + popup.InternalOffset.height);
            if (popup.Height > GDI.s_ScreenHeight * 0.9f) {
                popup.Height = (int)(GDI.s_ScreenHeight * 0.9f);
            }
            // Uses a single flat background colour for both the normal and pressed looks of the
            // combo button.
            this.normal = GDI.GetSingleColorTexture(BackColor);
            this.active = GDI.GetSingleColorTexture(BackColor);
            base.OnGUI();
        }

    }

    /// <summary>
    /// A button showing a date as year-month-day text; clicking opens a message box holding three
    /// side-by-side ListBoxes, and the Date field follows their selections.
    /// </summary>
    class DatePicker : Button {
        /// <summary>
        /// Container for the three lists; it is reused and reparented each time the picker opens.
        /// </summary>
        Panel p = new Panel();
        ListBox year;
        ListBox month;
        ListBox day;
        public Action DateChanged;
        /// <summary>
        /// Kept in step with the three lists by YearMonthChanged and DayChanged, so it changes
        /// while the user scrolls, before Done is pressed.
        /// </summary>
        public System.DateTime Date = DateTime.Now;
        public Color BackGroundColor = Color.clear;
        public UnityEngine.Rect InternalOffset = new Rect(0, 0, 0, 0);
        public DatePicker(DateTime start) {
            Date = start;
            var items = new List<string>();
            // Builds 80 year entries running from Date.Year - 59 through Date.Year + 20, each
            // formatted with the 年 suffix that YearMonthChanged strips off again.
            for (int i = Date.Year - 60; i < Date.Year + 20; i++) {
                items.Add(string.Format("{0}年", i + 1));
            }
            year = new ListBox();
            month = new ListBox();
            day = new ListBox();
            year.FontSize = month.FontSize = day.FontSize = FontSize;
            year.SetList(items);
            month.SetList(new string[] {
                "1月",
                "2月",
                "3月",
                "4月",
                "5月",
                "6月",
                "7月",
                "8月",
                "9月",
                "10月",
                "11月",
                "12月"
            });
            // Year and month captions must be set before YearMonthChanged runs, because it parses
            // them back into numbers to size the day list.
            year.Text = start.Year + "年";
            month.Text = start.Month + "月";
            YearMonthChanged();
            day.Text = start.Day + "日";
            DayChanged();
            // Handlers are attached only after the initial captions and Date are in place.
            day.SelectedItemChanged = DayChanged;
            year.SelectedItemChanged = YearMonthChanged;
            month.SelectedItemChanged = YearMonthChanged;

            Width = year.Width + month.Width + day.Width + 10;
            Height = FontSize + GDI.Padding;
            // Opening detaches the panel and lists from any previous parent and re-adds them, so
            // repeated openings do not stack duplicate children.
            this.OnClick = () => {
                p.Visible = true;
                p.DockStype = DockStype.Left | DockStype.Right;
                p.Parent = null;
                year.Parent = null;
                month.Parent = null;
                day.Parent = null;
                p.AddChild(year);
                p.AddChild(month);
                p.AddChild(day);
                // With no year entries the panel is not sized or shown.
                if (year.Controls.Count <= 0) {
                    return;
                }
                // The panel is 80 percent of screen width and 80 percent of that tall; for
                // example, on a 1000-pixel screen it is 800 by 640.
                p.Width = (int)(GDI.s_ScreenWidth * 0.8f);
                p.Height = (int)(p.Width * 0.8f);

                // Each list gets a third of the inner width minus a 3-pixel gap; with 800 pixels
                // and zero insets that is 800 / 3 - 3 = 263, giving X positions 0, 266 and 532
                // below.
                year.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;
                month.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;
                day.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;


                year.X = 0;
                month.X = year.X + year.Width + 3;
                day.X = month.X + month.Width + 3;
                year.Y = month.Y = day.Y = 0;
                year.Height = month.Height = day.Height = p.Height;

                year.Visible = month.Visible = day.Visible = true;
                year.FontSize = month.FontSize = day.FontSize = FontSize;
                // The panel is shown inside a modal message box whose background colour is then
                // copied onto the panel and lists so they blend in.
                var msg = MessageBox.Show(p, true);
                msg.SetTitle("请选择一个日期");

                p.DockStype = DockStype.Left | DockStype.Right;
                year.BackGroundColor = month.BackGroundColor = day.BackGroundColor = p.BackGroundColor = msg.GetBackColor();
                // Done refreshes the button caption from Date and passes DateChanged to
                // GDI.SetAction rather than invoking it inline.
                msg.SetDone(()=>{
                    Text = string.Format("{0}年{1}月{2}日", Date.Year, Date.Month, Date.Day);
                    if (DateChanged != null) {
                        GDI.SetAction(DateChanged);
                    }
                    p.Visible = false;
                });
                // Cancel only hides the panel; Date has already been updated by the list
                // callbacks, so it is not restored here.
                msg.SetCancel(() =>{
                    p.Visible = false;
                });
            };
            year.FontSize = FontSize;
            year.ForeColor = ForeColor;
            month.FontSize = FontSize;
            month.ForeColor = ForeColor;
            day.FontSize = FontSize;
            day.ForeColor = ForeColor;
            Text = string.Format("{0}年{1}月{2}日", Date.Year, Date.Month, Date.Day);
        }
        /// <summary>
        /// Rebuilds the day list for the chosen year and month using DateTime.DaysInMonth; for
        /// example, 2月 in a leap year yields 29 entries. It then rebuilds Date from the current day
        /// caption.
        /// </summary>
        public void YearMonthChanged() {
            List<string> dtlist = new List<string>();
            var dayCount = 30;
            var yearInt = int.Parse(year.Text.Replace("年", string.Empty));
            var monthInt = int.Parse(month.Text.Replace("月", string.Empty));
            dayCount = DateTime.DaysInMonth(yearInt, monthInt);
            for (int i = 0; i < dayCount; i++) {
                dtlist.Add(string.Format("{0}日", i + 1));
            }
            day.SetList(dtlist);
            //select day
            int d = int.Parse(day.Text.Replace("日", string.Empty));
            // Combines the parsed year and month with the day caption still selected in the day
            // list.
            Date = new DateTime(yearInt, monthInt, d);
        }
        /// <summary>
        /// Rebuilds Date from the three captions whenever the day selection changes; each caption
        /// must end in its suffix and parse as an integer.
        /// </summary>
        private void DayChanged() {
            var yearInt = int.Parse(year.Text.Replace("年", string.Empty));
            var monthInt = int.Parse(month.Text.Replace("月", string.Empty));
            var dayInt = int.Parse(day.Text.Replace("日", string.Empty));
            Date = new DateTime(yearInt, monthInt, dayInt);
        }
        /// <summary>
        /// Keeps the lists' font and colour in step with the button every frame, and re-sizes them
        /// while the panel is visible.
        /// </summary>
        public override void OnGUI() {
            year.FontSize = month.FontSize = day.FontSize = FontSize;
            year.ForeColor = month.ForeColor = day.ForeColor = ForeColor;

            if (p.Visible) {
                // These positions place each list directly after the previous one, without the
                // 3-pixel gap used when the panel opens.
                year.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;
                month.X = year.X + year.Width;
                month.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;
                day.X = month.X + month.Width;
                day.Width = (int)(p.Width - p.InternalOffset.x - p.InternalOffset.width) / 3 - 3;

                year.Height = month.Height = day.Height = p.Height;
            }
            base.OnGUI();
        }
    }
    /// <summary>
    /// 自动横向布局.自动高度.自动换行
    /// </summary>
    class FlowLayoutPanel : Container, U3D.Assets.Framework.Controls.IAutoHeight {
        /// <summary>
        /// When positive, caps the height that AutoHeight computes; zero or negative means no cap.
        /// </summary>
        public int MaxHeight { get; set; }
        public bool AutoHeight { get; set; }
        public bool AutoWidth;
        /// <summary>
        /// Pixel gap left between neighbouring children and between rows.
        /// </summary>
        public int GridSize = 3;
        public bool AutoWarp = true;
        /// <summary>
        /// Rotates the placement order: the child at this index is placed first. Negative values
        /// count back from the end.
        /// </summary>
        public int FlowLayoutStartIndex = 0;
        /// <summary>
        /// Holds the original X and Y of Relative-docked children between StoreXY and ResetXY.
        /// </summary>
        Dictionary<Control, UnityEngine.Vector2> XYStore = new Dictionary<Control, UnityEngine.Vector2>();
        public FlowLayoutPanel() {
        }
        /// <summary>
        /// Places visible children left to right in rows, wrapping when the next child would cross
        /// the inner width, and optionally grows Width and Height to fit. For example, with an
        /// inner width of 100, GridSize 3 and 40-pixel children, they land at 0 and 43, and the
        /// third starts a new row.
        /// </summary>
        public void Layout() {
            int right = 0;
            int top = 0;
            int rowH = 0;
            // A negative start index is wrapped into range by adding the child count; with zero
            // children it is left as it is.
            while (FlowLayoutStartIndex < 0 && this.Controls.Count > 0) {
                FlowLayoutStartIndex += this.Controls.Count;
            }
            // Height restarts at just the vertical insets so the loop can grow it to the real
            // content height.
            if (AutoHeight) {
                this.Height = (int)(this.InternalOffset.y + this.InternalOffset.height);
            }
            // Children are read by rotated index; with 4 children and a start index of 3, the
            // order is 3, 0, 1, 2.
            lock (this.Controls) {
                List<Control> sortedChilds = new List<Control>();
                for (int i = 0; i < Controls.Count; i++) {
                    int index = (i + FlowLayoutStartIndex) % Controls.Count;
                    var child = Controls[index];
                    sortedChilds.Add(child);
                    // Hidden children take no space and do not trigger a wrap.
                    if (child.Visible == false) {
                        continue;
                    }

                    if (this.AutoWarp) {
                        // A child wider than the whole row wraps only if the current row already
                        // has something in it, so it starts a fresh row without leaving an empty
                        // one above it.
                        if (child.Width > (Width - InternalOffset.x - InternalOffset.width)) {
                            if (right > GridSize) {
                                right = 0;
                                top = top + rowH + GridSize;
                                rowH = 0;
                            }
                        } else {
                            if (right + child.Width > (Width - InternalOffset.x - InternalOffset.width)) {
                                right = 0;
                                top = top + rowH + GridSize;
                                rowH = 0;
                            }
                        }
                    }

                    if (child.DockStype != DockStype.Relative) {
                        child.X = right;
                        child.Y = top;
                    } else {
                        // These offsets are added on every layout pass, so StoreXY must save and
                        // ResetXY must put back the original values around each pass, or the child
                        // drifts further every frame.
                        child.X += right;
                        child.Y += top;
                    }
                    // AutoWidth only ever widens the panel to the widest child plus horizontal
                    // insets; it never shrinks it.
                    if (this.AutoWidth) {
                        Width = System.Math.Max(Width, (int)(child.Width + InternalOffset.x + InternalOffset.width));
                    }

                    // Advances the cursor past this child and tracks the tallest child in the row,
                    // which sets the next row's top.
                    right = right + child.Width + GridSize;
                    rowH = System.Math.Max(rowH, child.Height);
                    // Height is recomputed after each child, so it ends as the bottom of the last
                    // row plus one gap and the vertical insets.
                    if (AutoHeight) {
                        this.Height = (int)(top + GridSize + rowH + InternalOffset.y + InternalOffset.height);
                        if (this.Height > this.MaxHeight && this.MaxHeight > 0) {
                            this.Height = this.MaxHeight;
                        }
                        // Auto height conflicts with docking to both top and bottom; that case
                        // paints the panel red and, in debug builds, throws.
                        if ((this.DockStype & (DockStype.Top | DockStype.Bottom)) == (DockStype.Top | DockStype.Bottom)) {
                            GDIAPI.DrawTexture(new UnityEngine.Rect(X, Y, Width, Height),
                                GDI.GetSingleColorTexture(UnityEngine.Color.red));
                            if (U3D.Assets.Other.Toolkit.IsDebug()) {
                                throw new Exception("FlowLayoutPanel自动高度与自动停靠(上下)矛盾.");
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Snapshots Relative-docked children's positions; the dictionary is cleared first so each
        /// frame starts fresh.
        /// </summary>
        public void StoreXY() {
            XYStore.Clear();
            lock (Controls) {
                foreach (var item in Controls) {
                    if (item.DockStype == DockStype.Relative) {
                        XYStore.Add(item, new UnityEngine.Vector2(item.X, item.Y));
                    }
                }
            }
        }
        /// <summary>
        /// Puts back the snapshotted positions so the offsets Layout added do not accumulate across
        /// frames.
        /// </summary>
        public void ResetXY() {
            foreach (var kvp in XYStore) {
                kvp.Key.X = (int)kvp.Value.x;
                kvp.Key.Y = (int)kvp.Value.y;
            }
        }
        /// <summary>
        /// Base drawing must run between Layout and ResetXY so children draw at their laid-out
        /// positions before those are undone.
        /// </summary>
        public override void OnGUI() {
            StoreXY();
            Layout();
            base.OnGUI();
            ResetXY();
        }
    }
    /// <summary>
    /// Draws a TextureObj inside the control's bounds using one of several fit modes; the auto-size
    /// modes write the computed size back into Width and Height.
    /// </summary>
    class ImageBox : Control {
        public TextureObj Image;
        public ImageStyle Style = ImageStyle.拉伸;
        public ImageBox() {
        }
        /// <summary>
        /// Fits the texture inside the box while keeping its aspect ratio, centring it with bars on
        /// the sides or top and bottom. For example, for a 200x100 box and a 100x100 texture, the
        /// drawn width is 100 and offsetX is 50.
        /// </summary>
        public static void DrawTextureWithImageResolution(int x, int y, int w, int h, TextureObj t) {
            var rate = (float)w / (float)h;
            var rate2 = (float)t.width / (float)t.height;
            // A box relatively wider than the texture gets side bars; otherwise it gets top and
            // bottom bars.
            if (rate > rate2) {
                var offsetX = (int)(((float)w - ((float)t.width * (float)(h) / (float)t.height)) / 2f);
                GDIAPI.DrawTexture(new Rect(x + offsetX, y, w - (offsetX * 2), h), t);
            } else {
                var offsetY = (int)(((float)h - ((float)t.height * (float)(w) / (float)t.width)) / 2f);
                GDIAPI.DrawTexture(new Rect(x, y + offsetY, w, h - (offsetY * 2)), t);
            }
        }

        /// <summary>
        /// Width and height are passed by ref because the auto modes replace them with the size
        /// they compute. A null texture draws nothing and leaves them unchanged.
        /// </summary>
        public static void DrawTexture(int x, int y, ref int w, ref int h, TextureObj t, ImageStyle style) {
            if (t != null) {
                switch (style) {
                    // Takes the texture's own size rounded up, then draws it with the 居中 mode at
                    // that size.
                    case ImageStyle.自动大小: {
                            var size = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            w = (int)System.Math.Ceiling(size.x);
                            h = (int)System.Math.Ceiling(size.y);
                            DrawTexture(x, y, ref w, ref h, t, ImageStyle.居中);
                        }
                        break;
                    // Keeps the width and derives the height from the texture ratio; for example,
                    // a 400x200 texture in a 100-wide box gives a rate of 4 and a height of 50. It
                    // is then stretched to that size.
                    case ImageStyle.自动高度: {
                            var size = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            float rate = size.x / w;
                            h = (int)System.Math.Ceiling(size.y / rate);
                            DrawTexture(x, y, ref w, ref h, t, ImageStyle.拉伸);
                        }
                        break;
                    // Keeps the height and derives the width from the texture ratio in the same
                    // way, then stretches it to that size.
                    case ImageStyle.自动宽度: {
                            var size = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            float rate = size.y / h;
                            w = (int)System.Math.Ceiling(size.x / rate);
                            DrawTexture(x, y, ref w, ref h, t, ImageStyle.拉伸);
                        }
                        break;
                    // Fills the whole box without distortion by cropping the texture through
                    // normalized texture coordinates, taking the crop from the centre.
                    case ImageStyle.保持比例切割: {
                            var rate = (float)w / (float)h;
                            var rate2 = (float)t.width / (float)t.height;
                            // For a 200x100 box over a 100x100 texture, y1 is 50 rows and y2 is
                            // 25, giving a texture rect of (0, 0.25, 1, 0.5).
                            if (rate > rate2) {
                                var y1 = t.width / rate;
                                float y2 = (t.height - (y1)) / 2;
                                GDIAPI.DrawTextureWithTexCoords(new Rect(x, y, w, h), t, new Rect(0, y2 / t.height, 1, y1 / t.height));
                            } else {
                                var x1 = t.height * (rate);
                                float x2 = (t.width - (x1)) / 2;
                                GDIAPI.DrawTextureWithTexCoords(new Rect(x, y, w, h), t, new Rect(x2 / t.width, 0, x1 / t.width, 1));
                            }
                        }
                        break;
                    case ImageStyle.拉伸:
                        GDIAPI.DrawTexture(new Rect(x, y, w, h), t);
                        break;
                    case ImageStyle.保持比例居中:
                        DrawTextureWithImageResolution(x, y, w, h, t);
                        break;
                    // A texture that fits is drawn at its natural size in the centre; a larger one
                    // is letterboxed via DrawTextureWithImageResolution.
                    case ImageStyle.居中:
                        if (t.width <= w && t.height <= h) {
                            var loc = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            int xerr = (w - (int)loc.x) / 2;
                            int yerr = (h - (int)loc.y) / 2;
                            GDIAPI.DrawTexture(new Rect((float)x + xerr, (float)y + yerr, loc.x, loc.y), t);
                        } else {
                            DrawTextureWithImageResolution(x, y, w, h, t);
                        }
                        break;
                    // Only a texture strictly smaller in both directions is drawn at natural size
                    // against the right edge and centred vertically; otherwise it is stretched to
                    // fill the box.
                    case ImageStyle.靠右:
                        if (t.width < w && t.height < h) {
                            var loc = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            int xerr = (w - (int)loc.x);
                            int yerr = (h - (int)loc.y) / 2;
                            GDIAPI.DrawTexture(new Rect((float)x + xerr, (float)y + yerr, loc.x, loc.y), t);
                        } else {
                            GDIAPI.DrawTexture(new Rect(x, y, w, h), t);
                        }
                        break;
                    // Same rule as 靠right, but the texture sits against the left edge.
                    case ImageStyle.靠左:
                        if (t.width < w && t.height < h) {
                            var loc = U3D.Assets.Other.Toolkit.GetTextureObjSize(t);
                            int yerr = (h - (int)loc.y) / 2;
                            GDIAPI.DrawTexture(new Rect((float)x, (float)y + yerr, loc.x, loc.y), t);
                        } else {
                            GDIAPI.DrawTexture(new Rect(x, y, w, h), t);
                        }
                        break;
                }
            }
        }
        public override void OnGUI() {
            if (Image == null) {
                return;
            }
            // Passing the control's own Width and Height by ref lets the auto modes resize the
            // control as they draw.
            DrawTexture(this.X, this.Y, ref this.Width, ref this.Height, this.Image, this.Style);
        }
    }
    /// <summary>
    /// Draws text inside its bounds with a chosen alignment, optional wrapping and auto-sizing;
    /// without auto-size it shortens over-long text with an ellipsis.
    /// </summary>
    class Label : Control {
        public bool AutoSize;
        public TextHorizontalAlign TextHorizontalAlign;
        public TextVerticalAlign TextVerticalAlign;
        public bool WordWarp;
        public UnityEngine.FontStyle TextStyle;
        public int TextWidth = 0;
        public int TextHeight = 0;
        /// <summary>
        /// One GUIContent is shared by all labels, and the lock keeps concurrent measurements from
        /// overwriting each other's text.
        /// </summary>
        static UnityEngine.GUIContent content = new UnityEngine.GUIContent();
        public Color BackColor = Color.cyan;
        /// <summary>
        /// Measures with the shared GUI.skin.label style, whose font size is whatever DrawText last
        /// set, so results depend on the most recent draw.
        /// </summary>
        public static UnityEngine.Vector2 CalcSize(string text) {
            lock (content) {
                content.text = text;
                return UnityEngine.GUI.skin.label.CalcSize(content);
            }
        }
        public static float CalcHeight(string text, float width) {
            lock (content) {
                content.text = text;
                return UnityEngine.GUI.skin.label.CalcHeight(content, width);
            }
        }
        /// <summary>
        /// The background alpha is cleared so labels are transparent unless a caller sets a colour.
        /// </summary>
        public Label() {
            BackColor.a = 0;
        }
        public int TextOffset = 2;
        protected int SubTextLength = 0;
        /// <summary>
        /// Maps the nine horizontal and vertical combinations to Unity's TextAnchor; any other pair
        /// falls back to MiddleCenter.
        /// </summary>
        public static UnityEngine.TextAnchor GetTextAnchor(TextHorizontalAlign TextHorizontalAlign, TextVerticalAlign TextVerticalAlign) {
            UnityEngine.TextAnchor anchor = UnityEngine.TextAnchor.MiddleCenter;
            if (TextHorizontalAlign == TextHorizontalAlign.Left && TextVerticalAlign == TextVerticalAlign.Top) {
                anchor = UnityEngine.TextAnchor.UpperLeft;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Left && TextVerticalAlign == TextVerticalAlign.Middle) {
                anchor = UnityEngine.TextAnchor.MiddleLeft;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Left && TextVerticalAlign == TextVerticalAlign.Bottom) {
                anchor = UnityEngine.TextAnchor.LowerLeft;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Center && TextVerticalAlign == TextVerticalAlign.Top) {
                anchor = UnityEngine.TextAnchor.UpperCenter;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Center && TextVerticalAlign == TextVerticalAlign.Middle) {
                anchor = UnityEngine.TextAnchor.MiddleCenter;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Center && TextVerticalAlign == TextVerticalAlign.Bottom) {
                anchor = UnityEngine.TextAnchor.LowerCenter;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Right && TextVerticalAlign == TextVerticalAlign.Top) {
                anchor = UnityEngine.TextAnchor.UpperRight;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Right && TextVerticalAlign == TextVerticalAlign.Middle) {
                anchor = UnityEngine.TextAnchor.MiddleRight;
            }
            if (TextHorizontalAlign == TextHorizontalAlign.Right && TextVerticalAlign == TextVerticalAlign.Bottom) {
                anchor = UnityEngine.TextAnchor.LowerRight;
            }
            return anchor;
        }
        /// <summary>
        /// TextLength persists between calls through the ref and holds how many characters to show;
        /// w and h receive the measured text size. Null or empty text returns early and leaves
        /// every ref unchanged.
        /// </summary>
        public static void DrawText(int X, int Y, ref int Width, ref int Height, ref int w, ref int h, ref int TextLength, int TextOffset, string Text, int FontSize, Color ForeColor, bool WordWarp, bool AutoSize, UnityEngine.FontStyle style, TextHorizontalAlign TextHorizontalAlign, TextVerticalAlign TextVerticalAlign) {
            if (Text == null) {
                return;
            }
            if (Text.Length == 0) {
                return;
            }
            // These writes change the global skin label style, so font size and colour stay set
            // for later GUI.skin.label users; only the alignment is restored at the end.
            UnityEngine.GUI.skin.label.fontSize = FontSize;
            UnityEngine.GUI.skin.label.normal.textColor = ForeColor;
            UnityEngine.GUI.skin.label.normal.background = null;
            UnityEngine.GUI.skin.label.alignment = GetTextAnchor(TextHorizontalAlign, TextVerticalAlign);
            // A length of zero means "show everything", so it is reset to the full text length.
            if (TextLength == 0) {
                TextLength = Text.Length;
            }
            var st = Text;
            // A shorter positive length cuts the text and appends an ellipsis; for example, a
            // length of 5 on "Hello World" shows "Hello…".
            if (TextLength < Text.Length && TextLength > 0) {
                st = Text.Substring(0, TextLength) + "…";
            }
            // The text rectangle is inset by TextOffset on every side, and the measured size comes
            // back through w and h.
            GDIAPI.LabelAutoSize(new Rect(
                (X + TextOffset),
                (Y + TextOffset),
                (Width - TextOffset * 2),
                (Height - TextOffset * 2)),
                st,
                AutoSize,
                WordWarp,
                style,
                ref w,
                ref h);

            // Auto-size takes the measured size plus the insets; with wrapping on, the width stays
            // fixed and only the height grows.
            if (AutoSize) {
                if (WordWarp == false) {
                    Width = w + TextOffset * 2;
                }
                Height = h + TextOffset * 2;
            } else {
                // Without auto-size the visible length moves by one character per call, so
                // truncation settles over several frames. For example, with Width 100 and FontSize
                // 16 it shrinks while w exceeds 100, grows while w is below 68, and holds in
                // between.
                if (WordWarp == false) {
                    if (w > Width) {
                        TextLength -= 1;
                    }
                    if (w < Width - FontSize * 2) {
                        TextLength += 1;
                    }
                } else {
                    // With wrapping, the length is tuned against the height instead, shrinking
                    // when the text overflows and growing while it is shorter than the box.
                    if (h > Height) {
                        TextLength -= 1;
                    }
                    if (h < Height) {
                        TextLength += 1;
                    }
                }
            }
            // The shared skin alignment is put back to LowerLeft so the next GUI.skin.label user
            // is not left with this label's anchor.
            UnityEngine.GUI.skin.label.alignment = TextAnchor.LowerLeft;
        }
        /// <summary>
        /// SubTextLength is passed by ref so the truncation length carries over from frame to
        /// frame.
        /// </summary>
        public override void OnGUI() {
            // The background is drawn only when its alpha is noticeably above zero, which the
            // constructor's default does not meet.
            if (BackColor.a > 0.001) {
                GDIAPI.DrawTexture(new Rect(X, Y, Width, Height), GDI.GetSingleColorTexture(BackColor));
            }
            Label.DrawText(
                X,
                Y,
                ref Width,
                ref Height,
                ref TextWidth,
                ref TextHeight,
                ref SubTextLength,
                TextOffset,
                Text,
                FontSize,
                ForeColor,
                WordWarp,
                AutoSize,
                TextStyle,
                TextHorizontalAlign,
                TextVerticalAlign);
        }
    }
}
