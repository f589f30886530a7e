/*
 * Builds a discovery page with a banner carousel, four image tiles that open other pages, and a
 * search bar held in a 192-high footer. The carousel gets one slide per course from
 * API.appCourseBanner, added on the main thread, and each slide opens that course's details. When
 * the reply has no items or Toolkit.IsDebug() is true, the carousel shows fixed sample media
 * instead. The footer is made by placing it at the page's bottom and shrinking Body by its height,
 * and its search button opens a search page for the typed keyword.
 */
using LitJson;
using U3D.Assets.EnterpriseEdu.Pages.UserControls;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    using EnterpriseEdu = U3D.Assets.Resource.EnterpriseEdu;

    class Found : Two
    {

        /// <summary>
        /// Bottom strip that holds the search bar; it is set once in the constructor.
        /// </summary>
        public Container Foot;
        public Found() : base("发现")
        {
            Foot = new Container();
            Foot.Height = 192;
            Foot.X = 0;
            Foot.Width = Width;
            // Foot sits on the bottom edge and Body loses the same 192, so the two do not overlap.
            Foot.Y = Height - Foot.Height;
            AddChild(Foot);
            Body.Height -= Foot.Height;
            Foot.InternalOffset = new Rect(32, 32, 32, 32);

            SetTitleLeftButtonBack();
            Body.GridSize = 32;


            Body.InternalOffset = new Rect(32, 32, 32, 32);


            ImageView im = new ImageView(EnterpriseEdu.发现_轮播小圈_蓝, EnterpriseEdu.发现_轮播小圈_白);

            im.Width = 1016;
            im.Height = 600;
            im.FontSize = Configure.字体大小4;

            Body.AddChild(im);

            JsonData r = API.appCourseBanner();
            // Slides come from the server only when the reply has items and Toolkit.IsDebug() is
            // false.
            if (r["data"].Count > 0 && !Toolkit.IsDebug())
            {
                GDI.InvokeInMainThread(() =>
                {
                    for (int i = 0; i < r["data"].Count; i++)
                    {
                        // courseId is copied on each pass so each slide's handler opens its own
                        // course.
                        int courseId = (int)r["data"][i]["courseId"];
                        im.AddImage(Toolkit.GetTextureFromUrl((string)r["data"][i]["cover"]), (string)r["data"][i]["courseTitleZh"], () =>
                        {
                            new CourseDetails(courseId);

                        });
                    }
                });
            }
            else
            {
                // Fallback slides drawn from fixed sample media, one of them a video file.
                im.AddImage(Toolkit.GetTextureFromUrl("http://media.example:10080/3.jpg"), "图片3");
                im.AddImage(Toolkit.GetTextureFromUrl("http://media.example:10080/4.jpg"), "动画4");
                im.AddImage(Toolkit.GetTextureFromUrl("http://media.example:10080/5.jpg"), "动画5");
                im.AddImage(Toolkit.GetTextureFromUrl("http://media.example:10080/6.ogv"), "视频6");
            }

            Panel pn21 = new Panel();
            pn21.Height = 1;
            pn21.DockStype = DockStype.Left | DockStype.Right;
            pn21.BackGroundColor = Configure.颜色8;
            Body.AddChild(pn21);

            // Four bordered 490 by 273 tiles: the first opens SourceProfessional, and the other
            // three open SortedCourse with 0, 1 and 2.
            Panel p11 = new Panel();
            p11.Height = 273;
            p11.Width = 490;
            p11.BackgroundImage = EnterpriseEdu.发现_图一;
            p11.BorderSize = 1;
            p11.BorderColor = Configure.颜色8;
            p11.OnClick = () =>
            {
                new Pages.SourceProfessional();
            };
            Body.AddChild(p11);
            Panel p12 = new Panel();
            p12.Height = 273;
            p12.Width = 490;
            p12.BackgroundImage = EnterpriseEdu.发现_图二;
            p12.BorderSize = 1;
            p12.BorderColor = Configure.颜色8;
            p12.OnClick = () =>
            {
                new Pages.SortedCourse(0);
            };
            Body.AddChild(p12);


            Panel p13 = new Panel();
            p13.Height = 273;
            p13.Width = 490;
            p13.BackgroundImage = EnterpriseEdu.发现_图三;
            p13.BorderSize = 1;
            p13.BorderColor = Configure.颜色8;
            p13.OnClick = () =>
            {
                new Pages.SortedCourse(1);
            };
            Body.AddChild(p13);


            Panel p14 = new Panel();
            p14.Height = 273;
            p14.Width = 490;
            p14.BackgroundImage = EnterpriseEdu.发现_图四;
            p14.BorderSize = 1;
            p14.BorderColor = Configure.颜色8;
            p14.OnClick = () =>
            {
                new Pages.SortedCourse(2);
            };
            Body.AddChild(p14);


            // Search bar as tall as the title bar, docked to the footer's bottom; the square
            // search button takes the bar's height as its width.
            Panel pn01 = new Panel();
            pn01.DockStype = DockStype.Left | DockStype.Right | DockStype.Bottom;
            pn01.Height = Title.Height;
            pn01.BorderSize = 1;
            pn01.BorderColor = Configure.颜色8;
            pn01.InternalOffset.x = 32;

            TextBox keyword = new TextBox();
            keyword.EmptyText = "在此输入搜索关键字...";
            keyword.FontSize = Configure.字体大小3;
            keyword.ForeColor = Configure.颜色6;
            keyword.DockStype = DockStype.Left | DockStype.Top | DockStype.Bottom;
            keyword.Width = 800;
            keyword.BackColor = Color.white;
            pn01.AddChild(keyword);


            Button searchbtn = new Button();
            searchbtn.Width = pn01.Height;
            searchbtn.Height = pn01.Height;
            searchbtn.DockStype = DockStype.Right;
            searchbtn.normal = searchbtn.active = EnterpriseEdu.发现_搜索按钮;
            searchbtn.Style = ImageStyle.居中;
            // The keyword is passed as typed, including an empty one.
            searchbtn.OnClick = () =>
            {
                new SourceSearch(keyword.Text);
            };
            pn01.AddChild(searchbtn);

            Foot.AddChild(pn01);
        }
    }
}
