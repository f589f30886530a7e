/*
 * Abstract base of every GUI element here. It holds position and size in the parent's coordinates,
 * text, font size, colour, dock mode, visibility, enabled flag, owning Container and a free Tag;
 * each subclass draws itself in OnGUI, which its parent Container calls.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using UnityEngine;

namespace U3D.Assets.Framework {
    /// <summary>
    /// Control表示一个GUI控件
    /// </summary>
    public abstract class Control
    {
        public int X;
        public int Y;
        public int Width = 200;
        public int Height = 150;
        public string Text = string.Empty;
        public bool Visible = true;
        public int FontSize = 18;
        public bool GUIScale;
        public Color ForeColor = Color.black;
        public DockStype DockStype = DockStype.None;
        public Container Parent;
        public bool Enabled = true;
        public object Tag;
        protected Control()
        {
        }
        public abstract void OnGUI();
    }
}
