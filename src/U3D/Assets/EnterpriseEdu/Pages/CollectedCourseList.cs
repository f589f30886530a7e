/*
 * Lists the user's favourites one page at a time and lets each one be opened or removed. Flush
 * asks API.appMyFavor for the page at pageStart, stores the cursor the server returns and appends
 * one row per entry through BuildItem. The constructor runs Flush once and hooks it to Body's
 * waterfall callback for later pages. Each row opens a course, forum or knowledge page depending
 * on its domain type, and its delete control asks for confirmation before calling
 * API.appDeleteFavor and hiding the row.
 */
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class CollectedCourseList : Two
    {
        /// <summary>
        /// The values match the domainType numbers in the favourite records; BuildItem switches on
        /// them to pick which page to open.
        /// </summary>
        private enum FavorType
        {
            course = 1,
            //课程收藏
            flower = 2,
            //百花谈收藏
            konwledge = 3,
            //知道收藏

        }

        /// <summary>
        /// Paging cursor sent with each request. It starts at 0 and is replaced by the server's
        /// pageStart after every response, so the server decides where the next page begins.
        /// </summary>
        private int pageStart;

        public CollectedCourseList()
            : base("我的收藏")
        {
            SetTitleLeftButtonBack();
            // The first page loads now; pulling up past the end loads the next one.
            Body.EnableWaterfall = true;
            Body.onWaterdown = Flush;
            Flush();
        }

        /// <summary>
        /// Builds one row 340 high from fields already pulled out of the response. id is the
        /// favourite's own id, used for deletion, while domainid identifies the favourited item
        /// that the row opens.
        /// </summary>
        public Control BuildItem(int id, string t, string iconurl, int domainid, int domaintype, string sum, string activatedOn, string createdByName)
        {
            var panel2 = new Framework.UserControl.Panel();
            panel2.OnClick = () =>
            {
                // A domaintype outside the three enum values matches no case, so tapping such a
                // row does nothing.
                switch (domaintype)
                {
                    case (int)FavorType.course:
                        new CourseDetails(domainid);
                        break;

                    case (int)FavorType.flower:
                        Forum.OpenFlower(titleLabel.Text, domainid);
                        break;

                    case (int)FavorType.konwledge:
                        new KnowledgeDetails(domainid);
                        break;
                }
            };

            //课程icon
            var ib = new ImageBox();
            ib.Width = 200;
            ib.Height = 200;
            // A null or empty cover URL falls back to a bundled icon, which is why Flush passes an
            // empty string when cover is absent.
            if (!string.IsNullOrEmpty(iconurl))
            {
                ib.Image = Toolkit.GetTextureFromUrl(iconurl);
            }
            else
            {
                ib.Image = Resource.EnterpriseEdu.收藏_知道_图标;
            }

            ib.Style = ImageStyle.保持比例切割;
            ib.X = 800;
            ib.Y = 10;
            panel2.AddChild(ib);

            //课程名
            var label = new Framework.UserControl.Label();
            label.Text = t;
            label.X = 36;
            label.Width = 700;
            label.FontSize = Configure.字体大小3;
            label.ForeColor = Configure.颜色6;
            label.WordWarp = true;
            panel2.AddChild(label);

            //所属总数
            var label2 = new Framework.UserControl.Label();
            label2.Text = sum;
            label2.AutoSize = true;
            label2.FontSize = Configure.字体大小2;
            label2.ForeColor = Configure.颜色2;
            label2.Width = 100;
            label2.X = 30;
            label2.Y = 160;
            label2.Height = label2.FontSize + GDI.Padding;
            panel2.AddChild(label2);

            //删除按钮
            var panel = new Framework.UserControl.Panel();
            panel.Width = 200;
            panel.Height = 130;
            panel.X = 580;
            panel.Y = 125;
            panel.ScrollStyle = ScrollStyle.Bound;

            panel2.AddChild(panel);
            var dl = new ImageBox();
            dl.Image = Resource.EnterpriseEdu.百花谈_删除;
            dl.Width = 57;
            dl.Height = 44;
            dl.X = 0;
            dl.Style = ImageStyle.靠右;
            dl.Y = 40;
            panel.AddChild(dl);

            var label3 = new Framework.UserControl.Button();
            label3.Text = "删除";
            label3.AutoSize = true;
            label3.FontSize = Configure.字体大小2;
            label3.ForeColor = Configure.颜色2;
            label3.Width = 100;
            label3.X = 70;
            label3.Y = 37;
            label3.Height = label3.FontSize + GDI.Padding;
            panel.AddChild(label3);
            // The delete button and the panel around it share one handler, so tapping either the
            // text or the icon area brings up the same confirmation.
            label3.OnClick = panel.OnClick = () =>
            {
                Framework.UserControl.MessageBox.Show("是否确定要删除收藏？", true).SetDone(() =>
                {
                    // This request is sent from the confirmation box's done callback, not directly
                    // from the tap.
                    JsonData json = API.appDeleteFavor(id);

                    if (json["success"] != null)
                    {
                        Framework.UserControl.MessageBox.Show((string)json["success"]).SetDone(() =>
                        {
                            // The row is only hidden, not removed from Body, and only after the
                            // success message is dismissed; a reply without a success entry leaves
                            // it visible.
                            panel2.Visible = false;
                        });
                    }
                });
            };

            //收藏日期
            var label4 = new Framework.UserControl.Label();
            label4.Text = activatedOn;
            label4.AutoSize = true;
            label4.FontSize = Configure.字体大小2;
            label4.ForeColor = Configure.颜色2;
            label4.Width = 100;
            label4.X = 30;
            label4.Y = 230;
            label4.Height = label4.FontSize + GDI.Padding;
            panel2.AddChild(label4);

            //添加人
            var label6 = new Framework.UserControl.Label();
            label6.Text = createdByName;
            label6.AutoSize = true;
            label6.FontSize = Configure.字体大小2;
            label6.ForeColor = Configure.颜色2;
            label4.Width = 100;
            label6.X = 260;
            label6.Y = 230;
            label6.Height = label4.FontSize + GDI.Padding;
            panel2.AddChild(label6);

            //底线
            var xline = new Framework.UserControl.Panel();
            xline.DockStype = DockStype.Bottom;
            xline.Height = 1;
            xline.Y = 305;
            xline.BackGroundColor = Configure.颜色8;
            panel2.AddChild(xline);

            panel2.InternalOffset = new Rect(32f, 32f, 32f, 0);
            panel2.DockStype = DockStype.Bottom;
            panel2.Height = 340;
            panel2.ScrollStyle = ScrollStyle.Bound;

            return panel2;
        }

        public void Flush()
        {
            //课程收藏信息
            JsonData json =
            
              API.appMyFavor(pageStart);
            // The cursor is updated from this response before any rows are added, ready for the
            // next waterfall call.
            pageStart = (int)json["data"]["pageStart"];
            // An empty info array adds no rows, but pageStart has still been updated.
            for (int i = 0; i < json["data"]["info"].Count; i++)
            {
                //收藏日期
                string createdOn = (string)json["data"]["info"][i]["createdOn"];
                //课程所属人数
                string sum = (string)json["data"]["info"][i]["sum"];
                //课程id
                int domainid = (int)json["data"]["info"][i]["domainId"];
                int domaintype = (int)json["data"]["info"][i]["domainType"];

                // createdByFullname and cover are optional in the response; when absent they
                // default to empty strings, and an empty cover makes BuildItem use its fallback
                // icon.
                string submitUser = string.Empty;
                if (json["data"]["info"][i]["createdByFullname"] != null)
                {
                    submitUser = (string)json["data"]["info"][i]["createdByFullname"];
                }

                string iconurl = string.Empty;
                if (json["data"]["info"][i]["cover"] != null)
                {
                    iconurl = (string)json["data"]["info"][i]["cover"];
                }

                // createdOn is passed as BuildItem's activatedOn parameter, so the date shown on
                // each row is the favourite's creation date.
                var item = BuildItem((int)json["data"]["info"][i]["favorId"], (string)json["data"]["info"][i]["title"], iconurl, domainid, domaintype, sum, createdOn, submitUser);
                // Rows are appended after those already in Body, so later pages extend the list in
                // response order.
                Body.AddChild(
                   item
                );
            }
        }
    }
}
