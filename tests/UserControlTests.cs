/*
 * Each test builds one control, feeds it a list, text, layout settings or markup, and then checks
 * the result, either straight from its properties or after drawing it. Drawing and message-box
 * work go through GDI.InvokeInMainThread, so OnGUI runs on the main thread. The message-box test
 * reads back the app's screen and item list, then closes the box.
 */
using System.Threading.Tasks;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;
using Xunit;

/// <summary>The framework's controls on their own: the date wheel, the message box, the grid, the
/// combo box and the markup previewer that draws chat rows. Drawn ones are drawn by the app's own
/// frames, and none is left on screen.</summary>
public class UserControlTests
{
    /// <summary>Draws the control in the next frames, one call a frame.</summary>
    static void Draw(Control c, int frames = 1)
    {
        var started = App.Player;
        // Each pass hands one OnGUI call to the main thread, so frames = 5 gives the control five
        // drawing passes to settle.
        for (int i = 0; i < frames; i++)
            GDI.InvokeInMainThread(c.OnGUI);
    }

    [Fact]
    public void WheelGivenATextNotInItsListSettlesOnItsLastItemOnce()
    {
        var wheel = new ListBox(new[] { "1月", "2月", "3月" });
        int changed = 0;
        wheel.SelectedItemChanged = () => changed++;
        wheel.Text = "13月";
        // Five frames let the wheel settle on an item. The count of 1 then shows the change event
        // fired once, not once per frame.
        Draw(wheel, 5);
        Assert.Equal("3月", wheel.Text);
        Assert.Equal(1, changed);
    }

    [Fact]
    public void WheelFadesItsItemsTheSameWhereverItStands()
    {
        var top = new ListBox(new[] { "1月", "2月" }) { Height = 600 };
        // Both wheels have the same items and height and differ only in Y = 500, so any alpha
        // difference comes from position alone.
        var lower = new ListBox(new[] { "1月", "2月" }) { Height = 600, Y = 500 };
        Color atTop = Color.clear, atLower = Color.clear;
        var started = App.Player;
        GDI.InvokeInMainThread(() =>
        {
            top.OnGUI();
            // The colour is read right after each OnGUI call, before the next control draws,
            // because both controls set the same shared GUI.skin label style.
            atTop = GUI.skin.label.normal.textColor;
            lower.OnGUI();
            atLower = GUI.skin.label.normal.textColor;
        });
        Assert.Equal(atTop.a, atLower.a);
    }

    [Fact]
    public void MessageBoxShowsTheTitleItIsGiven()
    {
        var started = App.Player;
        SimpleMessageBox box = null;
        GDI.InvokeInMainThread(() =>
        {
            box = new SimpleMessageBox();
            box.AddControl("文件不存在", false);
            box.SetTitle("错误");
        });
        // The box is closed in finally, so a failed assertion still leaves nothing on screen.
        try
        {
            // WaitFor polls until the message text shows on screen. The title check then looks for
            // an item whose sixth field, trimmed, equals the title.
            Assert.True(App.WaitFor(() => App.Screen().Contains("文件不存在")));
            Assert.Contains(App.Items(), f => f[5].Trim() == "错误");
        }
        finally { GDI.InvokeInMainThread(box.Close); }
    }

    [Fact]
    public void GridWithoutColumnsTakesARowAtFullWidth()
    {
        var grid = new TableGridView { Width = 300 };
        var cell = new Panel();
        grid.AddControlLine(cell);
        Draw(grid);
        // The expected width is the grid width less one Padding: with Padding 10 it would be 290.
        Assert.Equal(300 - grid.Padding, cell.Width);
    }

    [Fact]
    public void NegativeFlowStartWithNoChildrenLaysOutAndReturns()
    {
        var grid = new TableGridView(2) { FlowLayoutStartIndex = -1 };
        var flow = new FlowLayoutPanel { FlowLayoutStartIndex = -1 };
        // Layout runs on a worker task with a ten-second limit, so a layout that never returns
        // fails the test instead of hanging it.
        Assert.True(Task.Run(() => { grid.Layout(); flow.Layout(); }).Wait(10000));
    }

    [Fact]
    public void ComboListedAgainKeepsTheChosenItem()
    {
        var combo = new ComboBox(new[] { "甲", "乙", "丙" });
        combo.Text = "甲";
        // Setting the same list again must leave SelectdIndex at 0, the index of the chosen "甲".
        combo.SetList(new[] { "甲", "乙", "丙" });
        Assert.Equal(0, combo.SelectdIndex);
    }

    [Fact]
    public void PreviewerKeepsWhatFollowsAVideoInItsOwnBlock()
    {
        var view = new WebPreviewer();
        view.SetHtmlContent("", "<div><video src=\"v.mp4\"></video>甲</div>乙<p>丙</p>");
        // The video and "甲" share the first div, so the root holds three controls (the div, "乙"
        // and the paragraph) and the div holds two.
        Assert.Equal(3, view.Controls.Count);
        Assert.Equal(2, ((Container)view.Controls[0]).Controls.Count);
    }

    [Fact]
    public void PreviewerMarkupKeepsInsertedContentFirst()
    {
        var view = new WebPreviewer();
        view.SetHtmlContent("", "<p>乙</p>");
        view.InsertHtmlContent("<p>甲</p>");
        string html = view.BuildHtml();
        Assert.True(html.IndexOf("甲") < html.IndexOf("乙"), html);
    }

    [Fact]
    public void AttributeIsWrittenIntoATagThatHadNone()
    {
        var tag = new WebPreviewer.tagInfo { type = WebPreviewer.TagType.StartTag, Content = "<p>" };
        // The tag has no attributes, so the call has to create a style attribute; its value ends
        // in a semicolon.
        WebPreviewer.SetTagStyleAttribute(tag, "color", "#ff0000");
        Assert.Equal("color:#ff0000;", WebPreviewer.GetTagAttribute(tag, "style"));
    }

    [Fact]
    public void ShortHexColourIsReadAndAColourNameLeavesTheInheritedOne()
    {
        var view = new WebPreviewer();
        view.SetHtmlContent("", "<p style=\"color:#f00\">甲</p><p style=\"color:blue\">乙</p>");
        // "#f00" is the three-digit form of red. "blue" is a colour name, so the second paragraph
        // keeps the previewer's own ForeColor.
        Assert.Equal(Color.red, view.Controls[0].ForeColor);
        Assert.Equal(view.ForeColor, view.Controls[1].ForeColor);
    }
}
