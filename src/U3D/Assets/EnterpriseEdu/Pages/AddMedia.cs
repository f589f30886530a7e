using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// 添加自媒体：填写标题、正文并选择图片，发布时在本地生成花页文件夹
    /// （title.txt、index.html 与图片），交给花页发布页面上传。
    /// </summary>
    class AddMedia : Two
    {
        string m_org;
        List<string> m_images = new List<string>();
        TextBox m_title = new TextBox();
        TextBox m_body = new TextBox();
        FlowLayoutPanel m_imageList = new FlowLayoutPanel();

        public AddMedia(string org)
            : base("添加自媒体")
        {
            m_org = org;
            SetTitleLeftButton(Resource.EnterpriseEdu.添加自媒体_关闭, () =>
            {
                MessageBox.Show("是否要退出？", true).SetDone(() => { Close(); });
            });
            Body.InternalOffset = new Rect(32, 32, 32, 32);

            m_title.EmptyText = "请输入标题";
            m_title.FontSize = Configure.字体大小5;
            m_title.Height = 100;
            m_title.BackColor = Color.white;
            m_title.DockStype = DockStype.Horizontal;
            Body.AddChild(m_title);

            m_body.EmptyText = "请输入正文";
            m_body.WordWarp = true;
            m_body.FontSize = Configure.字体大小3;
            m_body.TextVerticalAlign = TextVerticalAlign.Top;
            m_body.Height = 500;
            m_body.BackColor = Color.white;
            m_body.DockStype = DockStype.Horizontal;
            Body.AddChild(m_body);

            Button add = new Button();
            add.active = add.normal = Resource.EnterpriseEdu.添加自媒体_添加图片;
            add.Style = ImageStyle.居中;
            add.Width = 200;
            add.Height = 200;
            add.OnClick = () =>
            {
                Platform.OpenFileDialog(Platform.MIME.Image, AddImage);
            };
            Body.AddChild(add);

            m_imageList.AutoHeight = true;
            m_imageList.DockStype = DockStype.Horizontal;
            Body.AddChild(m_imageList);

            Button publish = new Button();
            publish.DockStype = DockStype.Horizontal;
            publish.Height = Configure.字体大小5 + GDI.Padding * 6;
            publish.Text = "发 布";
            publish.ForeColor = Color.white;
            publish.FontSize = Configure.字体大小5;
            publish.normal = publish.active = GDI.GetSingleColorTexture(Configure.颜色7);
            publish.OnClick = Publish;
            Body.AddChild(publish);
        }

        void AddImage(string path)
        {
            m_images.Add(path);
            Panel item = new Panel();
            item.Width = 200;
            item.Height = 200;
            ImageBox image = new ImageBox();
            image.DockStype = DockStype.Full;
            image.Style = ImageStyle.保持比例切割;
            image.Image = Toolkit.GetTextureFromUrl(path);
            item.AddChild(image);
            Button del = new Button();
            del.active = del.normal = Resource.EnterpriseEdu.添加自媒体_删除;
            del.Style = ImageStyle.居中;
            del.Width = 60;
            del.Height = 60;
            del.X = 140;
            del.OnClick = () =>
            {
                m_images.Remove(path);
                m_imageList.Controls.Remove(item);
            };
            item.AddChild(del);
            m_imageList.AddChild(item);
        }

        void Publish()
        {
            if (string.IsNullOrEmpty(m_title.Text))
            {
                MessageBox.Show("标题不能为空!");
                return;
            }
            Guid g = Guid.NewGuid();
            string folder = Path.Combine(GDI.AppDataPath, g.ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "title.txt"), m_org + "\n" + m_title.Text);
            string html = "<html><head><meta charset=\"utf-8\"><title>" + SecurityElement.Escape(m_title.Text) + "</title></head><body>";
            html += "<h1>" + SecurityElement.Escape(m_title.Text) + "</h1>";
            foreach (var line in (m_body.Text ?? string.Empty).Split('\n'))
                html += "<p>" + SecurityElement.Escape(line) + "</p>";
            string thumb = string.Empty;
            for (int i = 0; i < m_images.Count; i++)
            {
                string name = i + Path.GetExtension(m_images[i]);
                File.Copy(m_images[i], Path.Combine(folder, name), true);
                html += "<img src=\"" + name + "\"/>";
                if (i == 0) thumb = name;
            }
            File.WriteAllText(Path.Combine(folder, "index.html"), html + "</body></html>");
            Close();
            new PublishFlowerPage(g, folder, thumb);
        }
    }
}
