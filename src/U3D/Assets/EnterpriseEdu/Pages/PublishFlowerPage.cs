/*
 * Shows progress for one upload started in the constructor and lets the user cancel, retry or
 * leave. The constructor lays out a percent badge, a progress bar, a log label and one action
 * button. It wires upload.onDone to log failed items and relabel the button. OnGUI reads
 * upload.GetProgress() each frame to move the bar and the badge. Both the back button and OnBack
 * close the page only after a confirmation, which also cancels the upload.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Resource;
using UnityEngine;

class PublishFlowerPage : Two
{
    /// <summary>
    /// These fields are shared by the constructor's click and done handlers and by OnGUI.
    /// </summary>
    private ProgressBar progressBar = new ProgressBar();
    private Button percentButton = new Button();
    private Label log = new Label();
    private U3D.Assets.EnterpriseEdu.Others.FileUpload upload = new U3D.Assets.EnterpriseEdu.Others.FileUpload();

    public PublishFlowerPage(Guid guid, string path, string thumb)
        : base("花页发布")
    {
        Body.InternalOffset = new Rect(32, 32, 32, 32);
        Button back = new U3D.Assets.Framework.UserControl.Button();
        back.active = back.normal = U3D.Assets.Resource.Other.System_返回;
        back.OnClick = () =>
        {
            // Same confirm, cancel and close sequence as OnBack, for the title-bar button.
            U3D.Assets.Framework.UserControl.IMsgBox box = U3D.Assets.Framework.UserControl.MessageBox.Show("是否要退出？", true);
            box.SetDone(() =>
            {
                upload.Cancel();
                this.Close();
            });
        };
        back.Height = Title.Height;
        back.Style = ImageStyle.居中;
        back.Width = 168;
        Title.AddChild(back);


        //添加花苞控件 
        Panel FlowerPanel = new Panel();
        FlowerPanel.Height = 250;
        FlowerPanel.DockStype = DockStype.Top;
        Body.AddChild(FlowerPanel);

        percentButton.Y = 100;
        percentButton.normal = percentButton.active = U3D.Assets.Resource.EnterpriseEdu.百花谈发布_百分比背景;
        percentButton.X = 0;
        percentButton.ForeColor = Color.white;
        percentButton.FontSize = Configure.字体大小2;
        percentButton.Width = 150;
        percentButton.Height = 120;
        percentButton.Style = ImageStyle.居中;
        FlowerPanel.AddChild(percentButton);

        //添加进度条
        Panel progressPanel = new Panel();
        progressPanel.DockStype = DockStype.Top;
        progressPanel.Height = 80;
        progressBar.DockStype = DockStype.Full;
        progressBar.Image = U3D.Assets.Resource.EnterpriseEdu.百花谈发布_进度圆圈;
        // The bar uses 1000 steps; OnGUI scales the progress fraction onto this range.
        progressBar.MaxValue = 1000;
        progressBar.ForeImage = GDI.GetSingleColorTexture(Configure.颜色7);
        progressPanel.AddChild(progressBar);

        ImageBox ProgressBack = new ImageBox();
        ProgressBack.DockStype = DockStype.Full;
        ProgressBack.Image = U3D.Assets.Resource.EnterpriseEdu.百花谈发布_进度条背景;
        progressPanel.AddChild(ProgressBack);

        Body.AddChild(progressPanel);

        //添加提示
        Panel StatusPanel = new Panel();
        StatusPanel.Height = 100;
        StatusPanel.DockStype = DockStype.Top;
        Body.AddChild(StatusPanel);

        //添加日志panel
        Panel LogPanel = new Panel();
        LogPanel.DockStype = DockStype.Top;
        LogPanel.BorderColor = Configure.颜色8;
        LogPanel.BorderSize = 1;
        LogPanel.Height = 500;
        LogPanel.InternalOffset = new Rect(10, 10, 10, 10);
        Body.AddChild(LogPanel);

        //日志
        log.DockStype = DockStype.Full;
        log.Text = "开始上传";
        log.FontSize = Configure.字体大小4;
        log.BackColor = Color.white;
        log.ForeColor = Configure.颜色6;
        LogPanel.AddChild(log);

        //添加间隔
        Panel SpaceX = new Panel();
        SpaceX.Height = 200;
        SpaceX.DockStype = DockStype.Top;
        Body.AddChild(SpaceX);

        //添加取消
        Panel SubmitPanel = new Panel();
        SubmitPanel.DockStype = DockStype.Top;
        SubmitPanel.Height = 160;
        SubmitPanel.InternalOffset = new Rect(20, 0, 20, 0);
        Body.AddChild(SubmitPanel);
        Button submit = new Button();
        SubmitPanel.AddChild(submit);
        submit.DockStype = DockStype.Full;
        submit.Text = "取 消";
        submit.FontSize = Configure.字体大小6;
        submit.ForeColor = Color.white;
        submit.normal = submit.active = GDI.GetSingleColorTexture(Configure.颜色7);
        // One button with three roles, chosen at click time: while uploading it cancels, once done
        // with failures it retries, and once done without failures it closes the page.
        submit.OnClick = () =>
        {
            //如果完成了.并且失败的列表个数大于0.那么再次重试
            if (upload.IsDone())
            {
                if (upload.GetErrorList().Count > 0)
                {
                    upload.Retry();
                    this.AppendLog("继续上传");
                    submit.Text = "取消";
                }
                else//成功是关闭当前界面
                {
                    this.Close();
                }
            }
            else
            {
                upload.Cancel();
            }
        };

        //完成的回调
        this.upload.onDone = delegate
        {
            // Every failed item is written to the log, and the button becomes 重试, so the next
            // click goes to the Retry branch.
            if (upload.GetErrorList().Count > 0)
            {
                foreach (string str in upload.GetErrorList())
                {
                    this.AppendLog(str);
                }
                submit.Text = "重试";
            }
            else
            {
                submit.Text = "完成";
            }
        };
        // Started once onDone is set, so an upload that ends at once still reports.
        // Nothing is uploaded for an empty path, so the progress stays at whatever the uploader
        // reports.
        if (!String.IsNullOrEmpty(path)) upload.StartTransfer(guid, path, thumb);
    }

    //退出也询问是否要退出
    public override bool OnBack()
    {
        IMsgBox box = MessageBox.Show("是否要退出？", true);
        box.SetDone(() =>
        {
            upload.Cancel();
            this.Close();
        });
        // Returning true keeps the page open; it closes only through the confirmation dialog,
        // which also cancels the upload.
        return true;
    }

    //日志之前插入一行字符串
    private void AppendLog(string line)
    {
        // Prepends, so the newest line is on top: after 开始上传, AppendLog("继续上传") reads 继续上传 then
        // 开始上传.
        this.log.Text = line + "\r\n" + this.log.Text;
    }

    //每帧都要设置进度条
    public override void OnGUI()
    {
        //以时间为比例的进度值.与流量无关.只是完成的状态而已
        float p = upload.GetProgress();
        // p is treated as a 0 to 1 fraction. At 0.5, the bar gets 500 of 1000, the badge moves to
        // X 425 and reads 50%.
        this.progressBar.CurValue = this.progressBar.MaxValue * p;
        //0-850,中间值当做文字框占用的宽度
        this.percentButton.X = (int)(p * 850);
        this.percentButton.Text = (int)(p * 100) + "%";
        base.OnGUI();
    }
}
}
