/*
 * Container that paints a three-part box from Left, Middle and Right across its bounds before
 * drawing its children; its background colour is made transparent so the box shows.
 */
using U3D.Assets.Framework;
using U3D.Assets.Other;
using UnityEngine;
namespace U3D.Assets.Framework.UserControl {
    class BackGround : Container {
        public TextureObj Left;
        public TextureObj Middle;
        public TextureObj Right;
        public BackGround() {
            this.BackGroundColor.a = 0;
        }
        public override void OnGUI() {
            Toolkit.DrawBox(Left, Middle, Right, new Rect(X, Y, Width, Height));
            base.OnGUI();
        }
    }
}
