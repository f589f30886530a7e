/*
 * Text input that draws a live IMGUI text or password field when it holds focus or m_editOnClick
 * is set. Otherwise it shows its text through the inherited button drawing, with the field moved
 * off-screen and its text made transparent. Focus is tracked in the static Focus string shared by
 * all boxes. Clicking a box stores its generated control name there, and each frame the box asks
 * for IMGUI focus back while it owns that name. Typed text is cut down to Chinese or printable
 * characters, an empty box shows EmptyText, and a changed value queues TextChanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using U3D.Assets.Other;

namespace U3D.Assets.Framework.UserControl
{
    class TextBox : Button
    {
        public bool IsPassword = false;
        public bool ReadOnly = false;
        public Action OnEnter = null;
        public string EmptyText = string.Empty;
        public Color EmptyTextColor = Color.gray;
        public Action TextChanged;
        private GUIStyle pwdstyle = new GUIStyle();
        /// <summary>
        /// Name of the text box that should hold keyboard focus; one value is shared by all
        /// instances.
        /// </summary>
        public static string Focus = string.Empty;
        /// <summary>
        /// Generated on the first OnGUI call and then used as this box's IMGUI control name.
        /// </summary>
        private string ControlName = string.Empty;

        public bool m_editOnClick = false;
        public Action OnPrefixClear;
        /// <summary>
        /// Default for m_editOnClick, read only when a box is constructed.
        /// </summary>
        public static bool EditOnClick = false;
        
        public TextBox()
        {
            // The handler reads m_editOnClick at click time, so setting it on the next line still
            // takes effect.
            this.OnClick = () => { if (!m_editOnClick && !ReadOnly) TextBox.Focus = this.ControlName; };
            m_editOnClick = EditOnClick;
            this.BackColor = Color.gray;
            // The background is gray at one eighth of its alpha, and the placeholder colour is set
            // to half alpha.
            this.BackColor.a /= 8;
            this.ForeColor = Color.gray;
            this.EmptyTextColor.a /= 2;
            this.AsyncAction = true;
            this.TextOffset = 0;
            this.TextHorizontalAlign = TextHorizontalAlign.Left;
        }

        private GUIStyle style = new GUIStyle();

        public override void OnGUI()
        {
            string backup = this.Text;
            // Off-screen rectangle used while unfocused, so the field exists each frame without
            // being visible.
            Rect rect = new Rect(-100, -100, 99, 99);
            if (TextBox.Focus == this.ControlName || m_editOnClick)
            {
                this.style.alignment = TextAnchor.UpperLeft;
                this.style.fontSize = this.FontSize;
                this.style.active.textColor = this.ForeColor;
                this.style.normal.textColor = this.ForeColor;
                this.style.hover.textColor = this.ForeColor;
                this.style.focused.textColor = this.ForeColor;
                rect = new Rect(this.X, this.Y, this.Width, this.Height);
            }
            else
            {
                this.style.alignment = TextAnchor.UpperLeft;
                this.style.fontSize = this.FontSize;
                this.style.active.textColor = Color.clear;
                this.style.normal.textColor = Color.clear;
                this.style.hover.textColor = Color.clear;
                this.style.focused.textColor = Color.clear;
            }
            this.style.wordWrap = this.WordWarp;
            this.style.alignment = Label.GetTextAnchor(this.TextHorizontalAlign, this.TextVerticalAlign);
            // The first call only builds a name from the hash code and tick count and draws
            // nothing; drawing starts on the next call.
            if (string.IsNullOrEmpty(this.ControlName))
            {
                this.ControlName = "Focus:" + this.GetHashCode() + "," + U3D.Assets.Other.Platform.GetTickCount();
                return;
            }
            // Attaches the name to the field drawn next, so the GetNameOfFocusedControl and
            // FocusControl calls below can find it.
            if (!m_editOnClick)
                GUI.SetNextControlName(this.ControlName);
            // The style backgrounds are cleared, so only the BackColor texture drawn next shows
            // behind the text.
            style.focused.background = style.hover.background = style.active.background = style.normal.background = null;
            GDIAPI.DrawTexture(rect, GDI.GetSingleColorTexture(this.BackColor));
            
            if (!this.ReadOnly)
            {
                // Word-wrapped boxes use a plain text field even when IsPassword is set.
                if (WordWarp)
                {
                    Text = GDIAPI.TextField(rect, this.Text, style);
                }
                else if (IsPassword)
                {
                    Text = GDIAPI.PasswordField(rect, this.Text, '*', style);
                }
                else
                {
                    Text = GDIAPI.TextField(rect, this.Text, style);
                }
                
                // 过滤掉不能识别的字符
                string newStr = string.Empty;
                List<int> invalidList = new List<int>();
                // Each character that fails the check is dropped and its code is reported in four
                // hex digits: code 9 would be listed as "0009,". Text is reassigned only when
                // something was removed.
                foreach (var ch in this.Text)
                {
                    if (Toolkit.IsChineseOrPrintable(ch))
                        newStr += ch;
                    else
                        invalidList.Add((int)ch);
                }

                if (invalidList.Count > 0)
                {
                    string err = "去除不能识别的字符:";
                    foreach (var invalid in invalidList)
                        err += string.Format("{0:X4},", invalid);
                    GDI.Info(err);
                    this.Text = newStr;
                }
            }
            
            string drawEmptyText = this.EmptyText;
            if (!m_editOnClick)
            {
                string newFocus = GUI.GetNameOfFocusedControl();
                // When IMGUI focus is elsewhere but this box still owns Focus, focus is asked for
                // again. Otherwise the box is drawn as a button, showing a password as one '*' per
                // character and then restoring the real text.
                if (newFocus != this.ControlName)
                {
                    if (TextBox.Focus == this.ControlName)
                        GUI.FocusControl(this.ControlName);
                    else
                        if (this.IsPassword)
                        {
                            string backupPwd = this.Text;
                            this.Text = string.Empty.PadLeft(backupPwd.Length, '*');
                            base.OnGUI();
                            this.Text = backupPwd;
                        }
                        else
                            base.OnGUI();
                }
            }

            // The placeholder is drawn whenever the text is empty, focused or not. It sets the
            // shared GUI.skin.label properties to do so.
            if (this.Text.Length == 0 && drawEmptyText.Length > 0)
            {
                GUI.skin.label.fontSize = this.FontSize;
                GUI.skin.label.normal.textColor = this.EmptyTextColor;
                GUI.skin.label.alignment = style.alignment;
                GDIAPI.Label(new Rect(this.X, this.Y, this.Width, this.Height), drawEmptyText);
            }

            // backup holds the text from the start of this call, so both typing and filtering
            // trigger the handler. The handler is queued through GDI.SetAction rather than run
            // here.
            if (backup != this.Text && TextChanged != null)
            {
                GDI.SetAction(TextChanged);
            }
        }
    }
}
