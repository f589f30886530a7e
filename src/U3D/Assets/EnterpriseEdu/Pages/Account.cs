/*
 * Builds the "我的帐户" page, which shows the account balance and points and a paged list of payments
 * filtered by a start and end date. The constructor fetches account info once and stacks controls
 * into Body. Payment rows are loaded through Body's waterfall callback, which the query button
 * also calls after clearing the list. The callback passes the current row count as the offset, so
 * each call appends the next page. The two DatePickers and resultList are fields, so that callback
 * and the button handler read their current state.
 */
using System;
using System.Linq;
using U3D.Assets.Framework;
using UnityEngine;
using U3D.Assets.Resource;
using U3D.Assets.Other;
using U3D.Assets.Framework.UserControl;
using LitJson;
namespace U3D.Assets.EnterpriseEdu.Pages {
    /// <summary>
    /// 我的帐户
    /// </summary>
    class Account : Two {

        public Account()
            : base("我的帐户") {
            this.SetTitleLeftButtonBack();
            // The account info is fetched synchronously while the page is built, so the balance
            // and points shown stay as they were when the page opened.
            var data = API.appAccountInfo();
            {
                var image = new ImageBox();
                image.Height = 320;
                image.DockStype = DockStype.BottomFull;
                image.Image = U3D.Assets.Resource.EnterpriseEdu.帐户_小图标;
                image.Style = ImageStyle.居中;
                this.Body.AddChild(image);
                // Balance and points are read from data.data and cast to int before formatting.
                // The first row gets a bottom line and the second does not.
                this.Body.AddChild(BuildCommonItem(string.Format("帐户余额：{0}元", (int)data["data"]["depositRemain"]), true, false));
                this.Body.AddChild(BuildCommonItem(string.Format("帐户积分：{0}", (int)data["data"]["loyaltyRemain"]), false, false));
            }
            {
                // A 1-high line in 颜色8, a grey 32-high panel and a second identical line form a
                // divider between the account summary and the query form.
                var image = new ImageBox();
                image.DockStype = DockStype.BottomFull;
                image.Y = 145;
                image.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                image.Height = 1;
                this.Body.AddChild(image);
            }
            {
                var panel = new Panel();
                panel.Height = 32;
                panel.DockStype = DockStype.BottomFull;
                panel.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
                this.Body.AddChild(panel);
            }
            {
                var image = new ImageBox();
                image.DockStype = DockStype.BottomFull;
                image.Y = 145;
                image.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                image.Height = 1;
                this.Body.AddChild(image);
            }
            {
                // The query form is laid out by a FlowLayoutPanel with GridSize 20. It holds two
                // 500-wide caption labels, then the two 500-wide date boxes beneath them, then a
                // 1000-wide button.
                var param = new FlowLayoutPanel();
                this.Body.AddChild(param);
                param.AutoHeight = true;
                param.DockStype = DockStype.BottomFull;
                param.InternalOffset = new Rect(30, 20, 0, 0);
                param.GridSize = 20;
                {
                    var label = new Label();
                    label.FontSize = Configure.字体大小4;
                    label.ForeColor = Configure.颜色6;
                    label.Width = 500;
                    label.TextVerticalAlign = TextVerticalAlign.Bottom;
                    label.Height = label.FontSize + GDI.Padding * 2;
                    label.Text = "开始时间：";
                    param.AddChild(label);
                }
                {
                    var label = new Label();
                    label.FontSize = Configure.字体大小4;
                    label.ForeColor = Configure.颜色6;
                    label.Width = 500;
                    label.TextVerticalAlign = TextVerticalAlign.Bottom;
                    label.Height = label.FontSize + GDI.Padding * 2;
                    label.Text = "结束时间：";
                    param.AddChild(label);
                }
                {
                    // start and end are created by their field initializers, which run before this
                    // constructor body, so they can be styled here.
                    this.start.DockStype = DockStype.Full;
                    this.start.FontSize = Configure.字体大小3;
                    this.start.TextHorizontalAlign = TextHorizontalAlign.Left;
                    this.start.ForeColor = Configure.颜色5;
                    var panel = new Panel();
                    panel.AddChild(this.start);
                    panel.InternalOffset = new Rect(20, 15, 0, 0);
                    panel.Width = 500;
                    panel.BorderColor = Configure.颜色8;
                    panel.BorderSize = 1;
                    param.AddChild(panel);
                }
                {
                    this.end.DockStype = DockStype.Full;
                    this.end.FontSize = Configure.字体大小3;
                    this.end.TextHorizontalAlign = TextHorizontalAlign.Left;
                    this.end.ForeColor = Configure.颜色5;
                    var panel = new Panel();
                    panel.AddChild(this.end);
                    panel.InternalOffset = new Rect(20, 15, 0, 0);
                    panel.Width = 500;
                    panel.BorderColor = Configure.颜色8;
                    panel.BorderSize = 1;
                    param.AddChild(panel);
                }
                {
                    var button = new Button();
                    button.DockStype = DockStype.Full;
                    button.FontSize = Configure.字体大小5;
                    button.ForeColor = Color.white;
                    button.BackColor = Configure.颜色7;
                    button.Text = "查询交易记录";
                    // Clearing the list resets the offset used by onWaterdown to 0, so the first
                    // page for the chosen dates is loaded again. onWaterdown is read when the
                    // button is clicked, not when this handler is created, so it sees the callback
                    // assigned further down.
                    button.OnClick = () => {
                        resultList.Controls.Clear();
                        this.Body.onWaterdown();
                    };
                    var panel = new Panel();
                    panel.AddChild(button);
                    panel.InternalOffset = new Rect(20, 15, 20, 0);
                    panel.Width = 1000;
                    panel.Height = 140;
                    param.AddChild(panel);
                }
            }
            this.Body.AddChild(BuildCommonItem("流水", true, false));
            {
                resultList.AutoHeight = true;
                resultList.DockStype = DockStype.BottomFull;
                this.Body.AddChild(resultList);
                // With waterfall enabled, Body calls onWaterdown to fetch more rows. The same
                // callback serves the query button.
                this.Body.EnableWaterfall = true;
                this.Body.onWaterdown = () => {
                    // The offset is the number of rows already in resultList. For example, after
                    // two pages of 10 rows each, the next request passes 20.
                    var payments = API.appStudentPayments(start.Date, end.Date, resultList.Controls.Count);
                    // An empty page shows "没有更多记录!" and appends nothing.
                    if (payments["data"]["info"].Count == 0)
                        GDI.Info("没有更多记录!");
                    for (var i = 0; i < payments["data"]["info"].Count; i++) {
                        var date = DateTime.Parse((string)payments["data"]["info"][i]["createdAt"]);
                        // Each row's text is paymentKindStr, then the amount as text, then a
                        // comma. The date is written as year-month-day with month and day padded
                        // to two digits, so month 3 appears as "03".
                        this.resultList.AddChild(BuildCommonItem2((string)payments["data"]["info"][i]["paymentKindStr"] + payments["data"]["info"][i]["amount"].ToString() + ",", string.Format("{0}-{1:D2}-{2:D2}", date.Year, date.Month, date.Day), true, false));
                    }
                };
            }
        }
        /// <summary>
        /// Builds one 150-high row holding a single label with InternalOffset Rect(32, 0, 32, 0).
        /// When bottomLine is true, a 1-high line in 颜色8 is added at Y 145. When autosize is true,
        /// the label is moved to Y 13 and wraps its text. The calls in this file always pass false
        /// for autosize.
        /// </summary>
        private Panel BuildCommonItem(string t, bool bottomLine, bool autosize) {
            var panel = new Panel();
            panel.InternalOffset = new Rect(32, 0, 32, 0);
            panel.DockStype = DockStype.BottomFull;
            panel.Height = 150;
            var label = new Label();
            label.Height = 150;
            label.FontSize = Configure.字体大小4;
            label.ForeColor = Configure.颜色6;
            label.DockStype = DockStype.BottomFull;
            label.TextVerticalAlign = TextVerticalAlign.Middle;
            label.Text = t;
            if (autosize) {
                label.Y = 13;
                label.WordWarp = true;
            }
            label.AutoSize = autosize;
            panel.AddChild(label);
            if (bottomLine) {
                var image = new ImageBox();
                image.DockStype = DockStype.BottomFull;
                image.Y = 145;
                image.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                image.Height = 1;
                panel.AddChild(image);
            }
            return panel;
        }
        /// <summary>
        /// Builds a payment row: a 750-wide text label and a 250-wide date label at X 750, so
        /// together they span 0 to 1000. Otherwise it works like BuildCommonItem, but with the
        /// smaller 字体大小3 font and 颜色5.
        /// </summary>
        private Panel BuildCommonItem2(string t, string date, bool bottomLine, bool autosize) {
            var panel = new Panel();
            panel.InternalOffset = new Rect(32, 0, 32, 0);
            panel.DockStype = DockStype.BottomFull;
            panel.Height = 150;
            var label = new Label();
            label.Height = 150;
            label.FontSize = Configure.字体大小3;
            label.ForeColor = Configure.颜色5;
            label.Width = 750;
            label.TextVerticalAlign = TextVerticalAlign.Middle;
            label.Text = t;
            if (autosize) {
                label.Y = 13;
                label.WordWarp = true;
            }
            label.AutoSize = autosize;
            panel.AddChild(label);
            {
                var l = new Label();
                // Copies the main label's Y, which is 13 when autosize is true, so the date stays
                // level with the text.
                l.Y = label.Y;
                l.X = 750;
                l.Text = date;
                l.FontSize = Configure.字体大小3;
                l.ForeColor = Configure.颜色5;
                l.TextVerticalAlign = TextVerticalAlign.Middle;
                l.Width = 250;
                panel.AddChild(l);
            }
            panel.ScrollStyle = ScrollStyle.Bound;
            if (bottomLine) {
                var image = new ImageBox();
                image.DockStype = DockStype.BottomFull;
                image.Y = 145;
                image.Image = GDI.GetSingleColorTexture(Configure.颜色8);
                image.Height = 1;
                panel.AddChild(image);
            }
            return panel;
        }
        /// <summary>
        /// The default range runs from 30 days before the page was built to the moment it was
        /// built.
        /// </summary>
        DatePicker start = new DatePicker(DateTime.Now - new TimeSpan(30, 0, 0, 0));
        DatePicker end = new DatePicker(DateTime.Now);
        /// <summary>
        /// This is the container for payment rows. Its Controls.Count doubles as the paging offset,
        /// so only payment rows may be added to it.
        /// </summary>
        FlowLayoutPanel resultList = new FlowLayoutPanel();
    }
}
