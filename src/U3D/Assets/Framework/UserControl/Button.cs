/*
 * Clickable Label whose OnGUI registers the click area through GDIAPI.Button, filled with
 * BackColor only when no normal texture is set. It then draws the normal texture with Style, then
 * the text, then the focus mark, in that order.
 */
using System;
using U3D.Assets.Framework.Controls;
using UnityEngine;
namespace U3D.Assets.Framework.UserControl {
    class Button : Label, IClick {
        public Button() {
            this.Height = 30;
            this.Width = 100;
            this.TextHorizontalAlign = TextHorizontalAlign.Center;
            this.TextVerticalAlign = TextVerticalAlign.Middle;
            this.BackColor = Color.clear;
            this.DrawFocus = KbdHandler.DrawFocusDefault;
        }
        public bool KeepChecked = false;
        public TextureObj normal;
        public TextureObj active;

        public bool AsyncAction = false;
        public ImageStyle Style = ImageStyle.拉伸;
        public override void OnGUI() {
            TextureObj backTex = null;
            if (normal == null)
            {
                if (this.BackColor.a > 0.01f) {
                    backTex = GDI.GetSingleColorTexture(this.BackColor);
                }
            }
            if (OnClick != null && Enabled) {
                // By default OnClick goes through GDI.SetAction with the Button result; with
                // AsyncAction it runs immediately inside OnGUI when that result is at most 1.
                if (!AsyncAction) {
                    GDI.SetAction(OnClick, GDIAPI.Button(this, backTex));
                } else if (GDIAPI.Button(this, backTex) <= 1) {
                    OnClick();
                }
            } else {
                GDIAPI.Button(this, backTex);
            }
            TextureObj texObj = normal;
            if (texObj != null) {
                // Width, Height and the text measures are passed by ref, so these drawing calls
                // can change the button's own size.
                ImageBox.DrawTexture(this.X, this.Y, ref Width, ref Height, texObj, this.Style);
            }
            Label.DrawText(this.X, this.Y, ref Width, ref Height, ref TextWidth, ref TextHeight, ref SubTextLength, this.TextOffset, Text, FontSize, ForeColor, WordWarp, AutoSize, TextStyle, this.TextHorizontalAlign, this.TextVerticalAlign);
            if (this.DrawFocus != null) {
                this.DrawFocus(this);
            }
        }
        public System.Action OnClick {
            get;
            set;
        }
        public KbdHandler.DrawFocus DrawFocus {
            get;
            set;
        }
    }
}
