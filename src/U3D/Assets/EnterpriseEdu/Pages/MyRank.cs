/*
 * Shows the student's statistics page, filled from a single API.appStudentRank call made in the
 * constructor. The top panel shows the study time, the percentage of the company beaten, and the
 * required-course progress, with an animated progress bar. A second panel shows a rank image, a
 * title, a prompt and a button that opens History. A footer flow panel lists counts as key/value
 * rows built by buildNotize. The constructor leaves two delegates, resetPos and resetSize, which
 * OnGUI runs on every call before base drawing. The first keeps one row of auto-sized labels lined
 * up. The second grows the progress bar step by step and clears itself when the bar reaches its
 * target.
 */
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;
using EnterpriseEduResource = U3D.Assets.Resource.EnterpriseEdu;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class MyRank : Two
    {
        /// <summary>
        /// Lines up the first statistics row again from the labels' current widths. It is never
        /// cleared, so it runs on every OnGUI.
        /// </summary>
        System.Action resetPos;
        /// <summary>
        /// One step of the progress-bar animation. It sets itself to null when the bar reaches its
        /// target, which stops OnGUI from calling it.
        /// </summary>
        System.Action resetSize;
        public MyRank():base("统计")
        {
            this.SetTitleLeftButtonBack();
            var api = API.appStudentRank();
            // The "studyHours" value is treated as a count of seconds by the branches below.
            int studySeconds = (int)api["data"]["studyHours"];
            //背景
            var back = new Panel();
            back.BackgroundImage = EnterpriseEduResource.统计_大背景;
            back.ScrollStyle = ScrollStyle.Bound;
            back.Width = this.Width;
            back.Height = 908;
            this.Body.AddChild(back);

            //在公司的统计
            {
                var label0 = new Label();
                label0.Text = "你已经完成";
                label0.ForeColor = Color.white;
                label0.FontSize = Configure.字体大小2;
                label0.Width = 250;
                label0.X = 300;
                label0.Y = 160;
                label0.AutoSize = true;
                label0.TextVerticalAlign = TextVerticalAlign.Middle;
                label0.TextHorizontalAlign = TextHorizontalAlign.Right;
                back.AddChild(label0);

                var label1 = new Label();

                // Above one hour, this label shows whole hours and the next label shows the
                // leftover minutes. For 5400, it shows 1 here and (5400 % 3600) / 60 = 30 minutes
                // next. Exactly 3600 takes the else branch and shows 60 minutes. Under 60 seconds,
                // it shows 0.
                if (studySeconds > 3600)
                {
                    label1.Text = (studySeconds/3600).ToString();
                }
                else
                {
                    label1.Text = (studySeconds/60).ToString();
                }
                
                label1.ForeColor = Color.white;
                // With AutoSize on, the label widths can change after layout, so these chained X
                // values are only a first guess; resetPos recomputes them.
                label1.X = label0.X + label0.Width;
                label1.Width = 100;
                label1.FontSize = Configure.字体大小6;
                label1.AutoSize = true;
                // Raised 18 above the surrounding text so the larger-font number lines up with the
                // smaller labels beside it.
                label1.Y = label0.Y - 18;
                label1.TextVerticalAlign = TextVerticalAlign.Middle;
                label1.TextHorizontalAlign = TextHorizontalAlign.Center;
                back.AddChild(label1);

                var label2 = new Label();
                if (studySeconds > 3600)
                {
                    label2.Text = "小时" + ((studySeconds%3600)/60) + "分钟的学习";
                }
                else
                {
                     label2.Text = "分钟的学习";
                }
                
                
                label2.ForeColor = Color.white;
                label2.X = label1.X + label1.Width;
                label2.FontSize = label0.FontSize;
                label2.AutoSize = true;
                label2.TextVerticalAlign = TextVerticalAlign.Middle;
                label2.TextHorizontalAlign = TextHorizontalAlign.Left;
                label2.Y = label0.Y;
                label2.Width = 250;
                back.AddChild(label2);

                // Captures only this block's three labels. The rows below keep their positions
                // from construction.
                this.resetPos = () =>
                {
                    label1.X = label0.X + label0.Width;
                    label2.X = label1.X + label1.Width;
                };
            }

            {
                var label0 = new Label();
                label0.Text = "击败了全公司";
                label0.ForeColor = Color.white;
                label0.FontSize = Configure.字体大小4;
                label0.Width = 320;
                label0.X = 100;
                label0.Y = 460;
                label0.AutoSize = true;
                label0.TextVerticalAlign = TextVerticalAlign.Middle;
                label0.TextHorizontalAlign = TextHorizontalAlign.Right;
                back.AddChild(label0);

                var label1 = new Label();
                // A missing "defeat" shows as 0. Otherwise the value is parsed as a float and cut
                // to a whole number: "87.6" becomes 87.
                if (api["data"]["defeat"] == null)
                {
                    label1.Text = "0";
                }
                else
                {
                    label1.Text = (int) float.Parse(api["data"]["defeat"].ToString()) + "";
                }
                label1.ForeColor = Color.white;
                label1.X = label0.X + label0.Width;
                label1.Width = 300;
                // Replaces the width of 300 with an estimate of 140 per digit plus 40. For "87",
                // that is 40 + 2 * 140 = 320, and the two labels after it start that far to the
                // right.
                label1.Width = 40 + label1.Text.Length*140;
                label1.FontSize = 300;
                label1.AutoSize = true;
                // The 300-point number is lifted 200 above the text line so it sits beside the
                // smaller words.
                label1.Y = label0.Y - 200;
                label1.TextVerticalAlign = TextVerticalAlign.Middle;
                label1.TextHorizontalAlign = TextHorizontalAlign.Left;
                back.AddChild(label1);

                var label2 = new Label();
                label2.Text = "同学";
                label2.ForeColor = Color.white;
                label2.X = label1.X + label1.Width;
                label2.FontSize = label0.FontSize;
                label2.AutoSize = true;
                label2.TextVerticalAlign = TextVerticalAlign.Middle;
                label2.TextHorizontalAlign = TextHorizontalAlign.Left;
                label2.Y = label0.Y;
                label2.Width = 250;
                back.AddChild(label2);

                var label3 = new Label();
                label3.Text = "%";
                label3.ForeColor = Color.white;
                // Shares its X with the label above, but sits on a different row: label1.Y + 50
                // instead of label0.Y.
                label3.X = label1.X + label1.Width;
                label3.FontSize = label0.FontSize + GDI.Padding;
                label3.AutoSize = true;
                label3.TextVerticalAlign = TextVerticalAlign.Middle;
                label3.TextHorizontalAlign = TextHorizontalAlign.Left;
                label3.Y = label1.Y + 50;
                label3.Width = 250;
                back.AddChild(label3);
            }

            {
                var label0 = new Label();
                label0.Text = "必修进度:" + (string)api["data"]["obligateProgressText"];
                label0.ForeColor = Color.white;
                label0.FontSize = Configure.字体大小4;
                label0.Width = 500;
                label0.X = 40;
                label0.Y = 660;
                label0.TextVerticalAlign = TextVerticalAlign.Middle;
                label0.TextHorizontalAlign = TextHorizontalAlign.Left;
                back.AddChild(label0);

                var label1 = new Label();
                // The progress value is parsed as a float and cut to a whole number for display.
                label1.Text = (int)(float.Parse(api["data"]["obligateProgress"].ToString())) + "";
                label1.ForeColor = Color.white;
                label1.X = label0.X + label0.Width;
                label1.Width = 200;
                label1.FontSize = 100;
                label1.Y = label0.Y - 10;
                label1.TextVerticalAlign = TextVerticalAlign.Middle;
                label1.TextHorizontalAlign = TextHorizontalAlign.Right;
                back.AddChild(label1);

                var label2 = new Label();
                label2.Text = "%";
                label2.ForeColor = Color.white;
                label2.X = label1.X + label1.Width;
                label2.FontSize = label0.FontSize + GDI.Padding;
                label2.TextVerticalAlign = TextVerticalAlign.Middle;
                label2.TextHorizontalAlign = TextHorizontalAlign.Left;
                label2.Y = label0.Y + GDI.Padding;
                label2.Width = 250;
                back.AddChild(label2);
            }
            {
                //计算宽度。
                int obligateProgress;
                obligateProgress = (int)(float.Parse(api["data"]["obligateProgress"].ToString()));
                // Target bar width in pixels. The multiply comes before the divide so integer
                // division keeps precision: a width of 1000 at 45 percent gives 450.
                int obligateProgressPos = back.Width*obligateProgress/100;

                var back1 = new ImageBox();
                back1.Y = 770;
                back1.Height = 140;
                // The bar starts 1 pixel wide; resetSize widens it toward obligateProgressPos.
                back1.Width = 1;
                back1.Style = ImageStyle.拉伸;
                back1.Image = EnterpriseEduResource.统计_进度条_进度块;
                back.AddChild(back1);

                var point = new ImageBox();
                point.X = 1;
                point.Image = EnterpriseEduResource.统计_进度条_进度小圆点;
                point.Width = point.Height = 20;
                // Centres the 20-pixel dot on the bar's top edge at Y 770.
                point.Y = 770 - point.Height/2;
                point.Style = ImageStyle.居中;
                back.AddChild(point);

                int i = 0;
                this.resetSize = () =>
                {
                    // i++ compares the old value, so the first 31 calls (i from 0 to 30) do
                    // nothing and the animation starts on the 32nd.
                    if (i ++ > 30)
                    {
                        int sub = obligateProgressPos - back1.Width;
                        if (back1.Width < obligateProgressPos - 1)
                        {
                            // Each call closes one twentieth of the remaining gap, and always at
                            // least 1 pixel. With a target of 450 starting from 1, the first step
                            // adds 449 / 20 = 22, and the steps get smaller as the bar nears the
                            // target.
                            back1.Width += Math.Max(1, sub/20);
                        }
                        else
                        {
                            // The bar counts as finished within 1 pixel of the target. At 0
                            // percent the target is 0, so this branch runs on the first active
                            // call and the bar stays 1 wide.
                            this.resetSize = null;
                        }

                        // Keeps the dot centred on the bar's right end; this runs on the finishing
                        // call as well.
                        point.X = back1.Width - point.Width/2;
                    }
                };
            }

            //下面的统计
            var bottom = new Panel();
            bottom.Width = this.Width;
            bottom.Height = 760;
            bottom.ScrollStyle = ScrollStyle.Bound;
            bottom.InternalOffset = new Rect(0, 0, 0, 0);
            this.Body.AddChild(bottom);

            //左边的图片
            var jianzhang = new ImageBox();
            jianzhang.Width = 440;
            jianzhang.Height = 440;
            jianzhang.Y = 160;
            jianzhang.X = 70;
            jianzhang.Style = ImageStyle.拉伸;
            // The rank image is loaded from the URL in "rankThumb".
            jianzhang.Image = Toolkit.GetTextureFromUrl((string)api["data"]["rankThumb"]);
            bottom.AddChild(jianzhang);

            //右边的显示
            var titleBack = new ImageBox();
            titleBack.X = 680;
            titleBack.Y = 190;
            titleBack.Width = 80;
            titleBack.Height = 80;
            titleBack.Style = ImageStyle.居中;
            titleBack.Image = EnterpriseEduResource.统计_头衔icon;
            bottom.AddChild(titleBack);

            var title = new Label();
            title.X = titleBack.Width + titleBack.X;
            title.Width = 140;
            title.FontSize = Configure.字体大小6;
            title.ForeColor = Configure.颜色6;
            title.Height = titleBack.Height;
            title.Y = titleBack.Y;
            title.TextVerticalAlign = TextVerticalAlign.Middle;
            title.TextHorizontalAlign = TextHorizontalAlign.Left;
            title.Text = (string)api["data"]["rankTitle"];
            bottom.AddChild(title);

            var descript = new Label();
            descript.X = 570;
            descript.Width = 480;
            descript.FontSize = Configure.字体大小2;
            descript.ForeColor = Configure.颜色6;
            descript.Height = titleBack.Height;
            descript.Y = 320;
            descript.TextVerticalAlign = TextVerticalAlign.Middle;
            descript.TextHorizontalAlign = TextHorizontalAlign.Center;
            // If "rankPrompt" is missing, the description label is left with no text.
            if (api["data"]["rankPrompt"] != null)
            {
                descript.Text = (string) api["data"]["rankPrompt"];
            }
            
            bottom.AddChild(descript);

           

            var history = new Button();
            history.Text = "成长历程";
            history.BackColor = Configure.颜色7;
            history.Y = 440;
            history.X = 650;
            history.Width = 340;
            history.Height = 80;
            history.ForeColor = Color.white;
            history.FontSize = Configure.字体大小2;
            history.OnClick = () =>
            {
                // The click only constructs History; this page keeps no reference to it.
                new History();
            };
            bottom.AddChild(history);

            //底部浮动区域
            var floatBox = new Panel();
            floatBox.ScrollStyle = ScrollStyle.NoBound;
            floatBox.DockStype = DockStype.Bottom;
            floatBox.Height = 21;
            this.Body.GridSize = 0;
            this.Body.AddChild(floatBox);

            var bump = new ImageBox();
            bump.Width = 600;
            bump.Height = 22;
            bump.X = bump.Y = 0;
            bump.Style = ImageStyle.居中;
            bump.Image = EnterpriseEduResource.统计_下部背景凸起;
            floatBox.AddChild(bump);

            //底部的数据。
            var footer = new FlowLayoutPanel();
            footer.Width = Width;
            footer.AutoHeight = true;
            footer.ScrollStyle = ScrollStyle.Bound;
            footer.InternalOffset = new Rect(32, 0, 0, 0);
            footer.BackGroundColor = Toolkit.GetColor(0xF5F5F5);
            this.Body.AddChild(footer);

            var filler = new Panel();
            filler.DockStype = DockStype.Bottom;
            filler.Height = 30;
            footer.AddChild(filler);

             // Each count that is missing from the reply shows as "0".
             footer.AddChild(this.buildNotize("选课总数:",api["data"]["buyCount"]==null?"0":api["data"]["buyCount"].ToString()));
            footer.AddChild(this.buildNotize("完成总数:", api["data"]["GraduatedCount"] == null ? "0" : api["data"]["GraduatedCount"].ToString()));
            footer.AddChild(this.buildNotize("存档总数:", api["data"]["issuedCount"] == null ? "0" : api["data"]["issuedCount"].ToString()));

            var passRate ="无";
            if (api["data"]["avgExamPassPercent"] != null)
            {
                // The value's text gets a percent sign appended, for example 80 becomes "80%".
                // With no value, "无" is shown instead.
                passRate = api["data"]["avgExamPassPercent"].ToString()+"%";
                // Texts longer than 5 characters are cut to their first 4 and the percent sign.
                // For example, "66.6667%" becomes "66.6%".
                if (passRate.Length > 5)
                {
                    passRate = passRate.Substring(0, 4) + "%";
                }
            }
            footer.AddChild(this.buildNotize("考过率:", passRate));

            // A 1-pixel bottom-docked line with a 30-high filler after it separates the first four
            // rows from the last four.
            var divider = new Panel();
            divider.DockStype = DockStype.Bottom;
            divider.Height = 1;
            divider.BackGroundColor = Configure.颜色8;
            footer.AddChild(divider);

            var filler1 = new Panel();
            filler1.DockStype = DockStype.Bottom;
            filler1.Height = 30;
            footer.AddChild(filler1);

            footer.AddChild(this.buildNotize("在读课程:", api["data"]["activeCount"] == null ? "0" : api["data"]["activeCount"].ToString()));
            footer.AddChild(this.buildNotize("退课总数:", api["data"]["closedCount"] == null ? "0" : api["data"]["closedCount"].ToString()));
            footer.AddChild(this.buildNotize("待考课程:", api["data"]["activeExamCount"] == null ? "0" : api["data"]["activeExamCount"].ToString()));
            footer.AddChild(this.buildNotize("关注课程:", api["data"]["collectCount"] == null ? "0" : api["data"]["collectCount"].ToString()));
            
             
        }
        public override void OnGUI()
        {
            // resetPos runs before resetSize, and both run before base.OnGUI, so this call already
            // draws with the updated positions and bar width.
            if (this.resetPos != null)
            {
                this.resetPos();
            }

            if (this.resetSize != null)
            {
                this.resetSize();
            }

            base.OnGUI();
        }

        //显示基本信息。
        public Panel buildNotize(string key,string value)
        {
            // Each row is a 500 by 100 panel. The key is right-aligned in a 290-wide label at X 0,
            // and the value is left-aligned from X 300, leaving a 10-pixel gap. Both labels are as
            // tall as the panel, so the text centres vertically in the row.
            var body = new Panel();
            body.Width = 500;
            body.Height = 100;

            var label = new Label();
            label.X = 0;
            label.Width = 290;
            label.FontSize = Configure.字体大小5;
            label.ForeColor = Configure.颜色6;
            label.Height = body.Height;
            label.Y = 0;
            label.TextVerticalAlign = TextVerticalAlign.Middle;
            label.TextHorizontalAlign = TextHorizontalAlign.Right;
            label.AutoSize = true;
            label.WordWarp = true;
            label.Text = key;
            body.AddChild(label);

            var p = new Label();
            p.X = 300;
            p.Width = 170;
            p.FontSize = Configure.字体大小5;
            p.ForeColor = Configure.颜色6;
            p.Height = body.Height;
            p.Y = 0;
            p.TextVerticalAlign = TextVerticalAlign.Middle;
            p.TextHorizontalAlign = TextHorizontalAlign.Left;
            p.AutoSize = true;
            p.WordWarp = true;
            p.Text = value;
            body.AddChild(p);

            return body;
        }

        
    }  
}
