/*
 * Splits its area between two child containers, recomputing their bounds on every OnGUI before the
 * base draws them. Horizontal orientation stacks Panel1 above Panel2; the other orientation places
 * them side by side. Panel1 gets SplitLinePercent of the size, raised to Panel1MinSize and then
 * lowered so Panel2MinSize still fits, so the second limit wins when both cannot hold. Panel2
 * takes what remains after the split line.
 */
namespace U3D.Assets.Framework.UserControl
{
    class SplitContainer : Container
    {
        public int SplitLineWidth;
        public Orientation Orientation = Orientation.Horizontal;
        public Container Panel1 = new Container();
        public Container Panel2 = new Container();
        public float SplitLinePercent = 0.5f;
        public int Panel1MinSize = 1;
        public int Panel2MinSize = 1;

        public SplitContainer()
        {
            AddChild(Panel1);
            AddChild(Panel2);
        }

        public override void OnGUI()
        {
            if (Orientation == Orientation.Horizontal)
            {
                Panel1.X = X;
                Panel1.Y = Y;
                Panel1.Width = Width;
                // Example: Height 200, SplitLinePercent 0.0001, Panel1MinSize 30 and
                // SplitLineWidth 2 give Panel1 0, raised to 30, and Panel2 starting 32 below the
                // top with height 168.
                Panel1.Height = (int)(SplitLinePercent * Height);
                if (Panel1.Height < Panel1MinSize)
                {
                    Panel1.Height = Panel1MinSize;
                }
                if (Panel1.Height + Panel2MinSize > Height)
                {
                    Panel1.Height = Height - Panel2MinSize;
                }

                Panel2.X = X;
                Panel2.Y = Panel1.Y + Panel1.Height + SplitLineWidth;
                Panel2.Width = Width;
                Panel2.Height = Height - Panel1.Height - SplitLineWidth;
            }
            else
            {
                Panel1.X = X;
                Panel1.Y = Y;
                Panel1.Width = (int)(SplitLinePercent * Width);
                Panel1.Height = Height;
                if (Panel1.Width < Panel1MinSize)
                {
                    Panel1.Width = Panel1MinSize;
                }
                if (Panel1.Width + Panel2MinSize > Width)
                {
                    Panel1.Width = Width - Panel2MinSize;
                }

                Panel2.X = Panel1.Width + Panel1.X + SplitLineWidth;
                Panel2.Y = Y;
                Panel2.Width = Width - Panel1.Width - SplitLineWidth;
                Panel2.Height = Height;
            }

            
            base.OnGUI();
        }
    }

}
