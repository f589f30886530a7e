/*
 * Check box, or with RadioButton a round button, drawn by hand: a square outline, a filled square
 * or one of two cached round textures, followed by the label text, all sized from FontSize and
 * Height. A click toggles the state and calls OnClick. The Checked setter also calls OnClick on a
 * change, while SetState changes the state silently.
 */
using System;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl {
    class CheckBox : Control, IClick {
        private bool m_checked;
        public bool AutoSize;
        public Color BackColor = Color.clear;
        public bool WordWarp;
        public bool RadioButton = false;
        public int IconOffset = GDI.Padding;
        public int SubTextLength;
        public CheckBox() {
            Height = GDI.Padding + FontSize;
            DrawFocus = KbdHandler.DrawFocusDefault;

        }
        /// <summary>
        /// OnClick fires only when the value really changes; assigning the current value does
        /// nothing.
        /// </summary>
        public bool Checked {
            get {
                return m_checked;
            }
            set {
                if (m_checked != value) {
                    m_checked = value;
                    if (OnClick != null) {
                        OnClick();
                    }
                }
            }
        }
        /// <summary>
        /// Changes the state without calling OnClick, so a group can uncheck other boxes without
        /// setting off their handlers.
        /// </summary>
        public void SetState(bool check) {
            this.m_checked = check;
        }
        TextureObj roundUnchecked;
        TextureObj roundChecked;
        Color roundColor;
        int roundSize;
        int roundStroke;
        public override void OnGUI() {
            // These assignments change Unity's shared GUI.skin, so the font size and text colours
            // also apply to toggles and buttons drawn afterwards.
            GUI.skin.toggle.fontSize = FontSize;
            var c = Color.black;
            GUI.skin.toggle.focused.textColor = c;
            GUI.skin.toggle.hover.textColor = c;
            GUI.skin.toggle.active.textColor = c;
            GUI.skin.toggle.normal.textColor = c;
            // The stroke is FontSize/10 for a square and FontSize/6 for a round icon. The icon is
            // centred vertically, and the square's offset is one less, making it 2 larger. Example
            // with Height 28 and FontSize 18: square stroke 1, offset 4, size 20; round stroke 3,
            // offset 5, size 18.
            int cbStroke = FontSize / 10;
            if (RadioButton)
                cbStroke = FontSize / 6;//在很小的时候显示不错
            int cbOffset = (Height - FontSize) / 2;//上下padding
            if (!RadioButton)
                cbOffset--;//矩形的时候特殊处理
            GUI.skin.button.fontSize = FontSize;
            GUI.skin.button.alignment = TextAnchor.MiddleLeft;
            // The click flips the field, not the Checked property, so OnClick runs exactly once
            // per click.
            GDI.SetAction(() => {
                m_checked = !m_checked;
                if (this.OnClick != null) {
                    this.OnClick();
                }
            }, GDIAPI.Button(this, GDI.GetSingleColorTexture(this.BackColor)));

            int check_size = Height - cbOffset * 2;
            int left_pos = IconOffset;
            if (RadioButton) {
                // The round textures are cached, and made again when ForeColor or the size changes.
                if (roundColor != this.ForeColor || roundSize != check_size || roundStroke != cbStroke) {
                    roundUnchecked = roundChecked = null;
                    roundColor = this.ForeColor;
                    roundSize = check_size;
                    roundStroke = cbStroke;
                }
                if (roundUnchecked == null) {
                    roundUnchecked = Toolkit.GetRound(check_size, check_size - cbStroke, Color.clear, this.ForeColor);
                }
                if (roundChecked == null) {
                    roundChecked = Toolkit.GetRound(check_size, 0, Color.clear, this.ForeColor);
                }
                TextureObj tex = null;
                if (Checked) {
                    tex = roundChecked;
                } else {
                    tex = roundUnchecked;
                }
                GDIAPI.DrawTexture(new Rect(X + left_pos, Y + cbOffset, check_size, check_size), tex);
            } else {
                if (Checked) {
                    // Color * 0.8f scales all four channels, alpha included, so the marks are
                    // darker and partly transparent compared with ForeColor.
                    GDIAPI.DrawTexture(new Rect(X + left_pos, Y + cbOffset, check_size, check_size), GDI.GetSingleColorTexture(this.ForeColor*0.8f));
                } else {
                    GDIAPI.DrawTexture(new Rect(X + left_pos, Y + cbOffset, check_size, cbStroke), GDI.GetSingleColorTexture(this.ForeColor*0.8f));
                    // The bottom and right strips sit one stroke inside the box's far edges.
                    GDIAPI.DrawTexture(new Rect(X + left_pos, Y + cbOffset + check_size - cbStroke, check_size, cbStroke), GDI.GetSingleColorTexture(this.ForeColor * 0.8f));
                    GDIAPI.DrawTexture(new Rect(X + left_pos + check_size - cbStroke, Y + cbOffset, cbStroke, check_size), GDI.GetSingleColorTexture(this.ForeColor * 0.8f));
                    GDIAPI.DrawTexture(new Rect(X + left_pos, Y + cbOffset, cbStroke, check_size), GDI.GetSingleColorTexture(this.ForeColor * 0.8f));
                }
            }

            // Text starts after the icon plus IconOffset on both sides: size 20 with IconOffset 5
            // puts it 30 units from X.
            int xoff = check_size + left_pos * 2;

            int labelX = X + xoff;
            int labelWidth = Width - xoff;
            int TextWidth = 0, TextHeight = 0;
            // labelWidth is passed by ref. With AutoSize, Width is rebuilt from the width DrawText
            // leaves there plus the icon space.
            Label.DrawText(labelX, Y, ref labelWidth, ref Height, ref TextWidth, ref TextHeight, ref SubTextLength, 0, Text, FontSize, this.ForeColor, WordWarp, this.AutoSize, FontStyle.Normal, TextHorizontalAlign.Left, TextVerticalAlign.Middle);
            if (AutoSize)
            {
                Width = labelWidth + xoff;
            }
            if (DrawFocus != null)
            {
                DrawFocus(this);
            }
        }
        public KbdHandler.DrawFocus DrawFocus
        {
            get;
            set;
        }
        public System.Action OnClick
        {
            get;
            set;
        }
    }
}
