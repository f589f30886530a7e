/*
 * Holds flat drawing settings: white background, gray border, normal and active textures, and
 * border and corner sizes starting at 0.
 */
using UnityEngine;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.Style {
    internal class FlatStyle {
        public Color BackColor = Color.white;
        public Color BorderColor = Color.gray;

        public TextureObj normal;
        public TextureObj active;

        public int BorderSize = 0;
        public int CornerSize = 0;

        public FlatStyle() {

        }
    }
}
