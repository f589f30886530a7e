/*
 * Sets a control's position inside its parent from its DockStype flags, and for stretched sides
 * its size as well. It leaves the control untouched when there is no parent or the style is None
 * or Relative. Center centres the control on the full parent size. Other styles below Relative are
 * read flag by flag, horizontal then vertical, against the parent's size minus its InternalOffset
 * margins, except that inside a FlowLayoutPanel only X and the width are set.
 */
namespace U3D.Assets.Framework
{
    class DockToolKit
    {
        public DockToolKit()
        {

        }

        /// <summary>
        /// 根据停靠关系调整控件位置
        /// </summary>
        /// <param name="control">控件</param>
        public static void RelateResizeWithDock(Control control)
        {
            if (control.Parent == null)
                return;
            if (control.DockStype == DockStype.None)
                return;
            if (control.DockStype == DockStype.Relative)
                return;
            if (control.DockStype == DockStype.Center)
            {
                // Centring uses the whole parent size, not the inner size: a parent 400 wide and a
                // control 100 wide give X = 150.
                control.X = (control.Parent.Width - control.Width) / 2;
                control.Y = (control.Parent.Height - control.Height) / 2;
                return;
            }
            //忽略原位置
            if (control.DockStype < DockStype.Relative)
            {
                // A flow panel places its children itself; a docked child there spans its width.
                if (control.Parent is UserControl.FlowLayoutPanel)
                {
                    control.X = 0;
                    control.Width = control.Parent.Width - (int)(control.Parent.InternalOffset.x + control.Parent.InternalOffset.width);
                    // Returning here skips the vertical rules, so Y is not set for flow panel
                    // children.
                    return;
                }
                //Left Right
                if ((control.DockStype & (DockStype.Left | DockStype.Right)) == (DockStype.Left | DockStype.Right))
                {
                    control.X = 0;
                    control.Width = control.Parent.Width - (int)(control.Parent.InternalOffset.x + control.Parent.InternalOffset.width) - control.X;
                }
                else
                {
                    if ((control.DockStype & DockStype.Left) != 0)
                    {
                        control.X = 0;
                    }
                    if ((control.DockStype & DockStype.Right) != 0)
                    {
                        // Right alone aligns the right edge with the inner width: with the numbers
                        // above and a Width of 100, X = 400 - 10 - 100 = 290.
                        control.X = control.Parent.Width - (int)(control.Parent.InternalOffset.x + control.Parent.InternalOffset.width) - control.Width;
                    }
                }

                //Top Bottom
                if ((control.DockStype & (DockStype.Top | DockStype.Bottom)) == (DockStype.Top | DockStype.Bottom))
                {
                    control.Y = 0;
                    control.Height = control.Parent.Height - (int)(control.Parent.InternalOffset.y + control.Parent.InternalOffset.height) - control.Y;
                }
                else
                {
                    if ((control.DockStype & DockStype.Top) != 0)
                    {
                        control.Y = 0;
                    }
                    if ((control.DockStype & DockStype.Bottom) != 0)
                    {
                        control.Y = control.Parent.Height - (int)(control.Parent.InternalOffset.y + control.Parent.InternalOffset.height) - control.Height;
                    }
                    // This is checked after Top and Bottom, so a Center flag overrides them. It
                    // centres vertically on the full parent height and ignores InternalOffset.
                    if ((control.DockStype & DockStype.Center) != 0)
                    {
                        control.Y = (control.Parent.Height - control.Height) / 2;
                    }
                }
            }
        }
    }
}
