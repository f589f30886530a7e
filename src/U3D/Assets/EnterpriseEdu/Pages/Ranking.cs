/*
 * Builds the leaderboard page: one row per ranked student, plus a footer with the user's own rank,
 * credits and defeat text, all taken from a single API.appSortByRank reply. For each row,
 * BuildItem compares the current rank with the rank stored in PlayerPrefs for that student and
 * picks an up or down arrow. Rows are added inside GDI.InvokeInMainThread, and PlayerPrefs.Save
 * runs after the last row, so the ranks written in that pass are persisted together.
 */
namespace U3D.Assets.EnterpriseEdu.Pages
{
using U3D.Assets.Framework.UserControl;

using LitJson;
using U3D.Assets.Resource;
using U3D.Assets.EnterpriseEdu;

using UnityEngine;
using Framework;

class Ranking : Three
{
    public Ranking()
        : base("在江湖", 200)
    {
        this.SetTitleLeftButtonBack();
        // Fetched once; the same reply feeds both the rows and the footer.
        JsonData result = API.appSortByRank();

        GDI.InvokeInMainThread(() =>
        {
            //加载数据到列表中
            for (int i = 0; i < result["data"]["ranks"].Count; i++)
            {
                // Each field is cast directly, so rankThumb and studentName must be strings, and
                // studyCredit, rank and studentId must be ints in the reply.
                Body.AddChild(BuildItem((string)result["data"]["ranks"][i]["rankThumb"], (string)result["data"]["ranks"][i]["studentName"], (int)result["data"]["ranks"][i]["studyCredit"], (int)result["data"]["ranks"][i]["rank"], (int)result["data"]["ranks"][i]["studentId"]));
            }
            PlayerPrefs.Save();
        });

        //加入标题
        Label RankText = new Label();
        Label RankValue = new Label();
        Label ScoreValue = new Label();
        Label ScoreText = new Label();

        //添加文字排名
        RankText.Text = "排名";
        RankText.TextHorizontalAlign = TextHorizontalAlign.Left;
        RankText.TextVerticalAlign = TextVerticalAlign.Middle;
        RankText.ForeColor = Configure.颜色6;
        RankText.FontSize = Configure.字体大小6;
        RankText.X = 32;
        RankText.Width = 150;
        // The footer is split into two halves: this row of rank and credit labels on top,
        // DefeatedLabel below.
        RankText.Height = Foot.Height / 2;
        Foot.AddChild(RankText);

        //添加排名
        RankValue.Text = result["data"]["myRank"].ToString();
        RankValue.TextHorizontalAlign = TextHorizontalAlign.Left;
        RankValue.TextVerticalAlign = TextVerticalAlign.Middle;
        RankValue.ForeColor = Color.red;
        RankValue.FontSize = Configure.字体大小5;
        // Labels chain left to right from X 32: RankText spans 32–182, RankValue 182–782,
        // ScoreValue 782–882 and ScoreText 882–1032.
        RankValue.X = RankText.X + RankText.Width;
        RankValue.Width = 600;
        // Shifted 3 pixels down; ScoreValue gets the same offset.
        RankValue.Y += 3;
        RankValue.Height = RankText.Height;
        Foot.AddChild(RankValue);

        //添加分数
        ScoreValue.Text = result["data"]["studyCredit"].ToString();
        ScoreValue.TextHorizontalAlign = TextHorizontalAlign.Right;
        ScoreValue.TextVerticalAlign = TextVerticalAlign.Middle;
        ScoreValue.ForeColor = Color.red;
        ScoreValue.FontSize = Configure.字体大小5;
        ScoreValue.X = RankValue.X + RankValue.Width;
        ScoreValue.Width = 100;
        ScoreValue.Y += 3;
        ScoreValue.Height = RankText.Height;
        Foot.AddChild(ScoreValue);

        //添加分数取值
        ScoreText.Text = "学分";
        ScoreText.TextHorizontalAlign = TextHorizontalAlign.Right;
        ScoreText.TextVerticalAlign = TextVerticalAlign.Middle;
        ScoreText.ForeColor = Configure.颜色6;
        ScoreText.FontSize = Configure.字体大小6;
        ScoreText.X = ScoreValue.X + ScoreValue.Width;
        ScoreText.Width = 150;
        ScoreText.Height = RankText.Height;
        Foot.AddChild(ScoreText);

        //添加击败文本
        Label DefeatedLabel = new Label();
        DefeatedLabel.Text = result["data"]["defeat"].ToString();
        DefeatedLabel.TextHorizontalAlign = TextHorizontalAlign.Left;
        DefeatedLabel.TextVerticalAlign = TextVerticalAlign.Middle;
        DefeatedLabel.ForeColor = Configure.颜色4;
        DefeatedLabel.FontSize = Configure.字体大小6;

        DefeatedLabel.X = RankText.X;
        // Starts 6 above the footer's midpoint, so it overlaps the bottom of the first row
        // slightly.
        DefeatedLabel.Y = Foot.Height / 2 - 6;
        DefeatedLabel.Width = 1000;
        DefeatedLabel.Height = RankText.Height;
        Foot.AddChild(DefeatedLabel);
    }
    /// <summary>
    /// Returns one 165-high row: avatar, rank, name, trend arrow and credits, each 160 high and
    /// placed after the previous one by X offsets, with a 1-pixel line at Y 162. May write to
    /// PlayerPrefs; the caller saves.
    /// </summary>
    public Panel BuildItem(string url, string name, int score, int rank, int studentId)
    {
        Panel main = new Panel();
        main.Height = 165;
        main.DockStype = DockStype.Top;
        main.InternalOffset = new Rect(32, 0, 0, 0);
        main.OnClick = () =>
        {
        };

        Panel r0 = new Panel();

        r0.Width = r0.Height = 160;
        r0.InternalOffset = new Rect(10, 10, 10, 10);
        main.AddChild(r0);

        ImageBox i0 = new ImageBox();
        i0.Image = U3D.Assets.Other.Toolkit.GetTextureFromUrl(url);
        i0.DockStype = DockStype.Full;
        i0.Style = ImageStyle.拉伸;
        r0.AddChild(i0);

        Label r1 = new Label();
        r1.Text = rank.ToString();
        r1.TextHorizontalAlign = TextHorizontalAlign.Center;
        r1.TextVerticalAlign = TextVerticalAlign.Middle;
        r1.ForeColor = Configure.颜色5;
        r1.FontSize = Configure.字体大小5;
        r1.Width = 100;
        r1.Height = 160;
        // Rank starts at the avatar's right edge, and the name starts 20 past the end of the
        // 100-wide rank label.
        r1.X = r0.X + r0.Width;
        main.AddChild(r1);

        Label r2 = new Label();
        r2.Text = name;
        r2.TextHorizontalAlign = TextHorizontalAlign.Left;
        r2.TextVerticalAlign = TextVerticalAlign.Middle;
        r2.ForeColor = Configure.颜色6;
        r2.FontSize = Configure.字体大小6;
        r2.X = r1.X + r1.Width + 20;
        r2.Width = 420;
        r2.Height = 160;
        main.AddChild(r2);

        ImageBox arrow = new ImageBox();

        arrow.Style = ImageStyle.居中;
        arrow.Width = 26;
        arrow.Height = 150;
        arrow.X = r2.X + r2.Width;
        main.AddChild(arrow);


        //升降数据
        string rankKey = "rankKey>>" + studentId;
        string arrowKey = "iconKey>>" + studentId;
        // -1 means no rank has been stored for this student yet.
        int lastRank = PlayerPrefs.GetInt(rankKey, -1);

        // The current rank is stored when it differs from the stored one or nothing was stored, so
        // the next visit compares against it.
        if (lastRank != rank || lastRank < 0)
        {
            PlayerPrefs.SetInt(rankKey, rank);
        }

        // Direction changes only on a real move from a stored rank. A larger number than before
        // stores 0, the down icon; a smaller one stores 1, the up icon. For example, stored 5 and
        // now 3 stores 1.
        if (lastRank != rank &&
            lastRank >= 0
            )
        {
            PlayerPrefs.SetInt(arrowKey, lastRank < rank ? 0 : 1);
        }

        // Read back even when the rank is unchanged, so the arrow from the last move stays until
        // the rank moves again; -1 leaves the arrow with no image.
        int direction = PlayerPrefs.GetInt(arrowKey, -1);

        if (direction == 0)
        {
            arrow.Image = U3D.Assets.Resource.EnterpriseEdu.排行_下降;
        }
        if (direction == 1)
        {
            arrow.Image = U3D.Assets.Resource.EnterpriseEdu.排行_上升;
        }

        Label r3 = new Label();
        r3.Text = score.ToString() + "学分";
        r3.TextHorizontalAlign = TextHorizontalAlign.Left;
        r3.TextVerticalAlign = TextVerticalAlign.Middle;
        r3.ForeColor = Configure.颜色5;
        r3.FontSize = Configure.字体大小5;
        r3.Width = 280;
        r3.Height = 160;
        r3.X = arrow.X + arrow.Width + 30;
        main.AddChild(r3);

        Panel splitLine = new Panel();
        splitLine.BackGroundColor = Configure.颜色8;
        splitLine.Height = 1;
        splitLine.Y = 162;
        splitLine.DockStype = DockStype.Top;
        main.AddChild(splitLine);
        return main;
    }
}
}
