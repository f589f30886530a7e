/*
 * Shows a paged course list, chosen by the type passed in, with a keyword search bar docked below
 * it. The constructor sizes a flow panel to the body, and Flush then requests the first page for
 * that type, sets the title and appends one item per returned record. The panel's waterfall
 * callback calls Flush again, and the pageStart field carries the server's next offset between
 * those calls.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
    using U3D.Assets.Framework;
    using U3D.Assets.Framework.Controls;
    using U3D.Assets.Framework.UserControl;
    using U3D.Assets.Resource;
    using UnityEngine;
    using LitJson;

    internal class SortedCourse : Two
    {
        /// <summary>
        /// Offset sent with each request. It starts at 0 and is replaced by data.pageStart from
        /// every response.
        /// </summary>
        private int pageStart;
        public SortedCourse(int type)
            : base(string.Empty)
        {
            SetTitleLeftButtonBack();

            Body.GridSize = 32;
            Body.InternalOffset = new Rect(32, 32, 32, 32);

            FlowLayoutPanel flp = new FlowLayoutPanel();
            // Subtracts Title.Height, which is also the height given to the search bar docked at
            // the bottom.
            flp.Height = Body.Height - Title.Height - (int)(Body.InternalOffset.y + Body.InternalOffset.height) - GDI.Padding * 2;
            flp.DockStype = DockStype.Client;
            Body.AddChild(flp);

            Flush(type, flp);

            Panel searchBar = new Panel();
            searchBar.DockStype = DockStype.Bottom;
            searchBar.Height = Title.Height;
            searchBar.BorderSize = 1;
            searchBar.BorderColor = Configure.颜色8;
            searchBar.InternalOffset.x = 32;

            TextBox keyword = new TextBox();
            keyword.EmptyText = "在此输入搜索关键字...";
            keyword.FontSize = Configure.字体大小3;
            keyword.ForeColor = Configure.颜色6;
            keyword.DockStype = DockStype.Fill;
            keyword.Width = 800;
            keyword.BackColor = Color.white;
            searchBar.AddChild(keyword);

            Button search = new Button();
            search.Width = searchBar.Height;
            search.Height = searchBar.Height;
            search.DockStype = DockStype.Right;
            search.normal = search.active = EnterpriseEdu.发现_搜索按钮;
            search.Style = ImageStyle.居中;
            search.OnClick = delegate
            {
                // Each click constructs a SourceSearch with the text exactly as typed, including
                // empty text.
                new SourceSearch(keyword.Text);
            };
            searchBar.AddChild(search);

            Body.AddChild(searchBar);
        }

        void Flush(int type, FlowLayoutPanel list)
        {
            JsonData jd = null;
            // Types 2, 1 and 0 pick the request and title. Any other type leaves jd null, so
            // nothing is listed and the waterfall stays off.
            switch (type)
            {
                case 2:
                    jd = API.appBuyCountCourseWaterfall(pageStart);
                    titleLabel.Text = "最热";
                    break;
                case 1:
                    jd = API.appActivateCourseWaterfall(pageStart);
                    titleLabel.Text = "最新";
                    break;
                case 0:
                    jd = API.appRecommendCourseWaterfall(pageStart);
                    titleLabel.Text = "排行";
                    break;
            }
            if (jd != null)
            {
                // Reassigned on every page. The closure reuses the same type and panel, so the
                // next request goes out with the pageStart stored just below.
                list.onWaterdown = delegate
                {
                    Flush(type, list);
                };
                list.EnableWaterfall = true;
                pageStart = (int)jd["data"]["pageStart"];
                for (int i = 0; i < jd["data"]["info"].Count; i++)
                    SourceSearch.BuildItem(list, jd["data"]["info"][i]);
            }
        }
    }
}
