/*
 * Wraps Unity's immediate-mode GUI calls so callers can pass rects in design units. Unless
 * GDI.UseSystemScale is set, each wrapper multiplies position, size and font size by
 * GDI.GUIWidthScale, snaps the rect through 修正, draws, and then restores any font size it changed.
 * The two Button overloads draw a texture and turn a just-ended single touch into a distance from
 * the rect, with 0x3fffffff as the result when there is no such touch. Calls must be made during
 * Unity's GUI pass, since they use GUI and GUI.skin.
 */
using UnityEngine;
using System;
using U3D.Assets.Framework.UserControl;


namespace U3D.Assets.Framework
{
    class GDIAPI
    {
        /// <summary>
        /// 修正 turns any width or height below maxsize into exactly minsize, so every rect it
        /// returns is at least 1.1 wide and high, and no size strictly between 1.1 and 1.9
        /// survives.
        /// </summary>
        public const float minsize = 1.1f;
        public const float maxsize = 1.9f;
        public static bool ExtendButtonRect = true;
        /// <summary>
        /// When false, the wrappers still scale rects, measure and hit-test, but skip the GUI draw
        /// call; the text-input wrappers then return the text they were given.
        /// </summary>
        public static bool DrawInner = true;
        /// <summary>
        /// A null text is drawn as an empty label. The scaled font size is undone after drawing,
        /// but the assigned DefaultFont stays on the shared label style.
        /// </summary>
        public static void Label(Rect r, string text)
        {
            if (text == null)
                text = string.Empty;

            if (GDI.DefaultFont != null)
                GUI.skin.label.font = GDI.DefaultFont;
            // GUI.skin.label is shared by every label, so the size is saved and restored; without
            // this each call would compound the scaling, e.g. 14 becomes 21 at scale 1.5, then 31
            // on the next call.
            int fontsizetemp = GUI.skin.label.fontSize;
            if (!GDI.UseSystemScale)
            {
                // The cast truncates, so 14 * 1.3 = 18.2 gives a font size of 18.
                GUI.skin.label.fontSize = (int)(GUI.skin.label.fontSize * GDI.GUIWidthScale);
                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }

            if (DrawInner)
                GUI.Label(r, text);


            if (!GDI.UseSystemScale)
                GUI.skin.label.fontSize = fontsizetemp;
        }



        /// <summary>
        /// Scaling is applied here even under system scale. The width and height outputs are in
        /// design units: measured pixels divided by the scale, so 60 px at scale 1.5 gives 40.
        /// The shared label style's font size, wrapping and font style are put back after drawing.
        /// </summary>
        public static void LabelAutoSize(Rect r, string text,bool autosize,bool warp,FontStyle style,ref int width,ref int height)
        {
            if( text == null)
                text = string.Empty;

            if (GDI.DefaultFont != null)
                GUI.skin.label.font = GDI.DefaultFont;
            int fontsizetemp = GUI.skin.label.fontSize;
            bool warptemp = GUI.skin.label.wordWrap;
            FontStyle styletemp = GUI.skin.label.fontStyle;

            // The outputs start as the design rect's size truncated to int; the wrap branch
            // overwrites only height, so width keeps this value when wrapping.
            height = (int)r.height;
            width = (int)r.width;
            GUI.skin.label.fontSize = (int)(GUI.skin.label.fontSize * GDI.GUIWidthScale);
            GUI.skin.label.wordWrap = warp;
            GUI.skin.label.fontStyle = style;
            r.x *= GDI.GUIWidthScale;
            r.y *= GDI.GUIWidthScale;
            r.width *= GDI.GUIWidthScale;
            r.height *= GDI.GUIWidthScale;
            r = 修正(r);
            Rect r2 = r;
            if (warp)
            {
                // Height is measured against the scaled, snapped width; autosize applies it only
                // to the drawn copy r2, leaving r as requested.
                float h = U3D.Assets.Framework.UserControl.Label.CalcHeight(text, r2.width);
                if (autosize)
                    r2.height = h;
                height = (int)(h / GDI.GUIWidthScale);
            }
            else 
            {
                // Without wrap, both dimensions come from the measured size, so both outputs are
                // overwritten whether or not autosize is set.
                Vector2 size = U3D.Assets.Framework.UserControl.Label.CalcSize(text);
                if (autosize)
                {
                    r2.width = size.x;
                    r2.height = size.y;
                }
                height = (int)(size.y / GDI.GUIWidthScale);
                width = (int)(size.x / GDI.GUIWidthScale);
            }

            if (DrawInner)
                GUI.Label(r2, text);

            GUI.skin.label.fontSize = fontsizetemp;
            GUI.skin.label.wordWrap = warptemp;
            GUI.skin.label.fontStyle = styletemp;
        }

        /// <summary>
        /// Unlike the string overload, a null content or a null content text draws nothing instead
        /// of an empty label.
        /// </summary>
        public static void Label(Rect r, GUIContent text)
        {
            if (text == null)
                return;
            if (text.text == null)
                return;

            if (GDI.DefaultFont != null)
                GUI.skin.label.font = GDI.DefaultFont;
            int fontsizetemp = GUI.skin.label.fontSize;
            if (!GDI.UseSystemScale)
            {
                GUI.skin.label.fontSize = (int)(GUI.skin.label.fontSize * GDI.GUIWidthScale);
                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }

            if (DrawInner)
                GUI.Label(r, text);

            if (!GDI.UseSystemScale)
                GUI.skin.label.fontSize = fontsizetemp;
        }

        /// <summary>
        /// Truncates position toward zero (10.7 gives 10, -0.5 gives 0) but leaves sizes fractional
        /// above the floor: width 0.5 gives 1.1, 1.5 gives 1.1, and 2.3 stays 2.3.
        /// </summary>
        public static Rect 修正(Rect r)
        {
            r.x = (int)r.x;
            r.y = (int)r.y;
            r.width = Math.Max(minsize, r.width);
            r.height = Math.Max(minsize, r.height);
            if (r.width < maxsize)
                r.width = minsize;
            if (r.height < maxsize)
                r.height = minsize;
            return r;
        }

        /// <summary>
        /// Returns the distance from Toolkit.DistanceFromRect for a single touch that has just
        /// ended and is not a hold, or 0x3fffffff otherwise. The texture is drawn on every call,
        /// whether or not a touch arrives.
        /// </summary>
        public static int Button(Rect absR, TextureObj txt)
        {
            if (!GDI.UseSystemScale)
            {
                absR.x *= GDI.GUIWidthScale;
                absR.y *= GDI.GUIWidthScale;
                absR.width *= GDI.GUIWidthScale;
                absR.height *= GDI.GUIWidthScale;
                absR = 修正(absR);
            }

            if (txt != null)
                if (DrawInner)
                    txt.Draw_MT(absR);

            // This value is returned if any check below fails: GUI disabled, not exactly one
            // touch, touch not ended, or a hold.
            int distance = 0x3fffffff;
            if (GUI.enabled && Touches.TouchCount == 1 && Touches.TouchList[0].phase == TouchPhase.Ended)
            {
                bool valid = true;

                if (valid)
                {
                    if (!Touches.IsTouchHold())
                    {
                        float x, y;
                        x = Touches.TouchList[0].curX;
                        y = Touches.TouchList[0].curY;
                        // The touch point is scaled by the same factor so it is in the same space
                        // as absR; under system scale absR was left unscaled, so it is scaled here.
                        x *= GDI.GUIWidthScale;
                        y *= GDI.GUIWidthScale;
                        if (GDI.UseSystemScale)
                            absR = 修正(new Rect(absR.x * GDI.GUIWidthScale, absR.y * GDI.GUIWidthScale, absR.width * GDI.GUIWidthScale, absR.height * GDI.GUIWidthScale));
                        distance = U3D.Assets.Other.Toolkit.DistanceFromRect((int)x, (int)y, absR, GDI.MaxTouchOffset);
                    }
                }
            }
            return distance;
        }


        /// <summary>
        /// Only the control held in GDI.MouseTopControl is hit-tested, so overlapping controls do
        /// not both react to one tap. A null control has no rect: nothing is drawn or hit.
        /// </summary>
        public static int Button(Control c, TextureObj txt)
        {
            if (c == null)
                return 0x3fffffff;
            Rect absR = new Rect(c.X, c.Y, c.Width, c.Height);
            if (!GDI.UseSystemScale)
            {
                absR.x *= GDI.GUIWidthScale;
                absR.y *= GDI.GUIWidthScale;
                absR.width *= GDI.GUIWidthScale;
                absR.height *= GDI.GUIWidthScale;
                absR = 修正(absR);
            }
            if (txt != null)
                if (DrawInner)
                    txt.Draw_MT(absR);

            int distance = 0x3fffffff;
            if (GDI.MouseTopControl == c || c == null)
            {
                if (GUI.enabled)
                {
                    if (c == null || (c.Visible && c.Enabled))
                    {
                        if (Touches.TouchCount == 1 && Touches.TouchList[0].phase == TouchPhase.Ended)
                        {
                            bool valid = true;

                            {
                                // The hit rect comes from GetAbsRectWithParent rather than from
                                // c's own X and Y, and it is always scaled, even under system
                                // scale, so that it matches the scaled touch point; drawing used
                                // absR instead. If valid comes back false, no distance is
                                // computed.
                                Rect r = GDI.GetAbsRectWithParent(c, ref valid);
                                r.x *= GDI.GUIWidthScale;
                                r.y *= GDI.GUIWidthScale;
                                r.width *= GDI.GUIWidthScale;
                                r.height *= GDI.GUIWidthScale;
                                r = 修正(r);
                                if (valid)
                                {
                                    if (!Touches.IsTouchHold())
                                    {
                                        float x, y;
                                        x = Touches.TouchList[0].curX;
                                        y = Touches.TouchList[0].curY;
                                        x *= GDI.GUIWidthScale;
                                        y *= GDI.GUIWidthScale;
                                        distance = U3D.Assets.Other.Toolkit.DistanceFromRect((int)x, (int)y, r, GDI.MaxTouchOffset);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return distance;
        }

        public static void DrawTexture(Rect r, TextureObj txt)
        {
            // Under system scale the rect stays in design units, and a width or height within 0.1
            // of 1 is replaced by minsize divided by the scale, e.g. 1.1 / 2 = 0.55 at scale 2, so
            // that multiplying by the scale again gives minsize.
            if (!GDI.UseSystemScale)
            {
                r.x = r.x * GDI.GUIWidthScale;
                r.y = r.y * GDI.GUIWidthScale;
                r.width = r.width * GDI.GUIWidthScale;
                r.height = r.height * GDI.GUIWidthScale;
                r = 修正(r);
            }
            else
            {
                //在非等比例下放大时图片不满一个像素点 渲染失败
                if (Math.Abs(1.0f - r.width) < 0.1f)
                { r.width = minsize / GDI.GUIWidthScale; }
                // Height gets the same correction as width; sizes further from 1, such as 0.5 or
                // 1.2, pass through unchanged.
                if (Math.Abs(1.0f - r.height) < 0.1f)
                { r.height = minsize / GDI.GUIWidthScale; }
            }

            if (txt != null)
                if (DrawInner)
                    txt.Draw_MT(r);
        }


        /// <summary>
        /// Uses the same sizing rules as DrawTexture; r2 is passed to Draw_MT as given and is not
        /// scaled.
        /// </summary>
        public static void DrawTextureWithTexCoords(Rect r, TextureObj txt, Rect r2)
        {
            if (!GDI.UseSystemScale)
            {
                r.x = r.x * GDI.GUIWidthScale;
                r.y = r.y * GDI.GUIWidthScale;
                r.width = r.width * GDI.GUIWidthScale;
                r.height = r.height * GDI.GUIWidthScale;
                r = 修正(r);
            }
            else
            {
                if (Math.Abs(1.0f - r.width) < 0.1f)
                { r.width = minsize / GDI.GUIWidthScale; }
                if (Math.Abs(1.0f - r.height) < 0.1f)
                { r.height = minsize / GDI.GUIWidthScale; }
            }

            if (txt != null)
                if (DrawInner)
                    txt.Draw_MT(r, r2);
        }

        /// <summary>
        /// The caller's style is modified: its font is set to DefaultFont and left that way, while
        /// its font size is scaled only for the draw and then restored. Returns the edited text
        /// from GUI.TextArea, or text itself when DrawInner is false.
        /// </summary>
        public static string TextArea(Rect r, string text, GUIStyle style)
        {
            if (GDI.DefaultFont != null)
                style.font = GDI.DefaultFont;
            int fontsizetemp = style.fontSize;
            if (!GDI.UseSystemScale)
            {
                style.fontSize = (int)(fontsizetemp * GDI.GUIWidthScale);

                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }
            string intext = text;
            if (DrawInner)
                intext = GUI.TextArea(r, text, style);

            if (!GDI.UseSystemScale)
                style.fontSize = fontsizetemp;
            return intext;
        }


        /// <summary>
        /// Handles the style and return value the same way as TextArea, but draws through
        /// GUI.TextField.
        /// </summary>
        public static string TextField(Rect r, string text, GUIStyle style)
        {
            if (GDI.DefaultFont != null)
                style.font = GDI.DefaultFont;
            int fontsizetemp = style.fontSize;
            if (!GDI.UseSystemScale)
            {
                style.fontSize = (int)(fontsizetemp * GDI.GUIWidthScale);
                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }
            string intext = text;
            if (DrawInner)
                intext = GUI.TextField(r, text, style);

            if (!GDI.UseSystemScale)
                style.fontSize = fontsizetemp;
            return intext;
        }

        /// <summary>
        /// Handles the style and return value the same way as TextField; x is the mask character
        /// handed to GUI.PasswordField.
        /// </summary>
        public static string PasswordField(Rect r, string text, char x, GUIStyle style)
        {
            if (GDI.DefaultFont != null)
                style.font = GDI.DefaultFont;
            int fontsizetemp = style.fontSize;
            if (!GDI.UseSystemScale)
            {
                style.fontSize = (int)(fontsizetemp * GDI.GUIWidthScale);
                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }
            string intext = text;
            if (DrawInner)
                intext = GUI.PasswordField(r, text, x, style);

            if (!GDI.UseSystemScale)
                style.fontSize = fontsizetemp;

            return intext;
        }


        /// <summary>
        /// Opens a clip group at the scaled, snapped rect; Unity requires each BeginGroup to be
        /// matched by EndGroup in the same GUI pass.
        /// </summary>
        public static void BeginGroup(Rect r, float scrollBarX, float scrollBarY)
        {
            if (!GDI.UseSystemScale)
            {
                r.x *= GDI.GUIWidthScale;
                r.y *= GDI.GUIWidthScale;
                r.width *= GDI.GUIWidthScale;
                r.height *= GDI.GUIWidthScale;
                r = 修正(r);
            }
            GUI.BeginGroup(r);
        }

        /// <summary>
        /// Closes the group opened by BeginGroup and applies no scaling.
        /// </summary>
        public static void EndGroup()
        {
            GUI.EndGroup();
        }

    }
}
