/*
 * Builds a feedback form with a single-choice grid of two types, a bordered multi-line text box
 * and a submit button. Submitting sends the selected type's text and the body text to
 * API.appCreateFeedback. When the response has a success entry, its text is shown in a message box
 * whose Done action closes the page. If no type is selected, the user is prompted instead.
 */
using UnityEngine;
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;

namespace U3D.Assets.EnterpriseEdu.Pages {
    class FeekBack : Two {

        /// <summary>
        /// Single-row grid of the two feedback types. The constructor preselects index 0.
        /// </summary>
        CheckBoxGrid cbg = new CheckBoxGrid (1, false, new string[] { "建议", "投诉" });
        TextBox body = new TextBox ();
        TextBox email = new TextBox ();

        public FeekBack () : base ("反馈建议") {
            SetTitleLeftButtonBack ();

            Body.InternalOffset = new Rect (32, 32, 32, 32);

            API.appFeedbackDict ();
            {
                Panel pdi = new Panel ();
                pdi.DockStype = DockStype.Top;
                pdi.Height = 20;
                Body.AddChild (pdi);

                cbg.FontSize = Configure.字体大小4;
                cbg.ForeColor = Configure.颜色6;
                // Preselects the first type, so a type is chosen by default.
                cbg.Select (0);
                Body.AddChild (cbg);

                Panel pdi2 = new Panel ();
                pdi2.DockStype = DockStype.Top;
                pdi2.Height = 20;
                Body.AddChild (pdi2);
            }


            // A fixed 250-tall bordered box. The text box fills it, inset by 10 on each side.
            Panel panelBody = new Panel ();
            panelBody.DockStype = DockStype.Top;
            panelBody.Height = 250;
            panelBody.BorderSize = 1;
            panelBody.InternalOffset = new Rect (10, 10, 10, 10);
            panelBody.BorderColor = Configure.颜色8;
            {
                body.DockStype = DockStype.Full;
                body.WordWarp = true;
                body.FontSize = Configure.字体大小4;
                body.ForeColor = Configure.颜色6;
                body.TextHorizontalAlign = TextHorizontalAlign.Left;
                body.TextVerticalAlign = TextVerticalAlign.Top;
                body.EmptyText = "请详细描述你的建议和感想吧...";
                body.EmptyTextColor = Configure.颜色3;
                body.BackColor = Color.white;
                panelBody.AddChild (body);
            }
            Body.AddChild (panelBody);

            {
                Panel pdi = new Panel ();
                pdi.DockStype = DockStype.Top;
                pdi.Height = 20;
                Body.AddChild (pdi);
            }


            {
                Panel pdi = new Panel ();
                pdi.DockStype = DockStype.Top;
                pdi.Height = 50;
                Body.AddChild (pdi);
            }

            Button _button = new Button ();
            _button.DockStype = DockStype.Full;
            _button.FontSize = Configure.字体大小5;
            _button.ForeColor = Color.white;
            _button.BackColor = Configure.颜色7;
            _button.Text = "提 交";
            _button.OnClick = delegate () {
                // Reads SelectedIndics[0] below only after this check confirms at least one type
                // is selected.
                if (cbg.SelectedIndics.Count == 0) {
                    MessageBox.Show ("请选择反馈类型!");
                    return;
                }
                JsonData json = API.appCreateFeedback (cbg.GetText (cbg.SelectedIndics[0]), body.Text);
                // Only a response with a success entry shows a message and closes the page. Any
                // other response leaves the form as it is.
                if (null != json["success"]) {
                    MessageBox.Show ((string) json["success"]).SetDone (delegate () {
                        Close ();
                    });
                }
            };
            // The button fills a panel 1000 wide and 140 tall, inset 20 on the left and right and
            // 15 at the top.
            Panel p = new Panel ();
            p.AddChild (_button);
            p.InternalOffset = new Rect (20, 15, 20, 0);
            p.Width = 1000;
            p.Height = 140;
            Body.AddChild (p);
        }
    }

}
