/*
 * Extension and static helpers for a Unity client. They unpack packed integer colours, format
 * second counts as clock text, hash and escape strings, strip HTML, and answer fixed platform
 * queries. Texture work goes through TextureMgr, TextureObj and the GDI/GDIAPI layer. GetRound
 * builds its pixels inside a delegate handed to GDI.InvokeInMainThread and returns the texture
 * variable that delegate assigns. The methods share no state of their own.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using U3D.Assets.Framework;
using UnityEngine;

namespace U3D.Assets.Other
{
    /// <summary>
    /// 常用工具：颜色、时间、编码、贴图与平台信息。
    /// </summary>
    static class Toolkit
    {
        public enum OSType
        {
            Android,
            IOS,
            Editor,
        }

        /// <summary>
        /// 0xRRGGBB 转为不透明颜色
        /// </summary>
        public static Color GetColor(this int rgb)
        {
            // Each channel is one byte scaled to 0..1, and bits above the low 24 are masked away.
            // For 0x3366CC: red 0x33 = 51 gives 0.2, green 0x66 = 102 gives 0.4, blue 0xCC = 204
            // gives 0.8.
            return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
        }

        /// <summary>
        /// 0xAARRGGBB 转为颜色
        /// </summary>
        public static Color GetColor(uint argb)
        {
            // Only the low 24 bits go to the int overload, and the top byte is read separately as
            // alpha. For 0x80FF0000 this gives red 1 and alpha 128/255 ≈ 0.502.
            Color c = GetColor((int)(argb & 0xFFFFFF));
            c.a = ((argb >> 24) & 0xFF) / 255f;
            return c;
        }

        /// <summary>
        /// 秒数转为 hh:mm:ss
        /// </summary>
        public static string SecToTime(this int seconds)
        {
            // For 3725 the fields are 3725/3600 = 1, 3725/60 % 60 = 2 and 3725 % 60 = 5, giving
            // "01:02:05". Hours are not wrapped, so 90000 gives "25:00:00".
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        /// <summary>
        /// MD5 的十六进制文本
        /// </summary>
        public static string EncodeMd5(this string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                // A null input is hashed the same as an empty string, over its UTF-8 bytes.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? string.Empty));
                // BitConverter gives dash-separated uppercase pairs, so removing the dashes leaves
                // 32 uppercase hex characters.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 去掉HTML标签与常见实体
        /// </summary>
        public static string ReplaceHtmlTag(this string s)
        {
            // Removes each run from "<" to the next ">". A "<" with no later ">" stays in the
            // text.
            s = Regex.Replace(s, "<[^>]*>", "");
            // "&amp;" is replaced last, so "&amp;lt;" ends as "&lt;" rather than being decoded
            // twice into "<".
            return s.Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
        }

        /// <summary>
        /// URL参数编码；isQuery为true时s是整段查询串，只编码其中的名字和值
        /// </summary>
        public static string EncodeArgument(string s, bool isQuery = false)
        {
            if (!isQuery)
                return Uri.EscapeDataString(s);
            string[] pairs = s.Split('&');
            for (int i = 0; i < pairs.Length; i++)
            {
                // Only the first "=" splits the pair. Any later "=" is escaped inside the value,
                // so "a b=c=d" becomes "a%20b=c%3Dd". A pair without "=" is escaped whole, and
                // empty pairs stay empty between the joined "&".
                int eq = pairs[i].IndexOf('=');
                pairs[i] = eq < 0 ? Uri.EscapeDataString(pairs[i])
                    : Uri.EscapeDataString(pairs[i].Substring(0, eq)) + "=" + Uri.EscapeDataString(pairs[i].Substring(eq + 1));
            }
            return string.Join("&", pairs);
        }

        public static TextureObj GetTextureFromUrl(string url)
        {
            return TextureMgr.GetTextureFromUrl(url);
        }

        /// <summary>
        /// size×size的圆形贴图：直径inner以内与圆外为c1，其间为c2
        /// </summary>
        public static TextureObj GetRound(int size, int inner, Color c1, Color c2)
        {
            TextureObj texture = null;
            GDI.InvokeInMainThread(delegate()
            {
                texture = new TextureObj(size, size);
                CommonTextureObj data = (CommonTextureObj)texture.data;
                // The centre lies between pixel indices, so the circle is symmetric. For size 5
                // the centre is 2, and for size 4 it is 1.5.
                float center = (size - 1) / 2f;
                for (int y = 0; y < size; y++)
                {
                    for (int x = 0; x < size; x++)
                    {
                        // d is twice the distance, so it is compared directly with the diameters.
                        // For size 5, corner (0,0) gives 2·√8 ≈ 5.66 > 5, so it gets c1. Edge
                        // pixel (2,0) gives 4, so it gets c2 when inner ≤ 4.
                        double d = 2 * Math.Sqrt((x - center) * (x - center) + (y - center) * (y - center));
                        data.SetPixel_MT(x, y, d <= size && d >= inner ? c2 : c1);
                    }
                }
                // Uploads the pixel changes once, after every pixel has been set.
                data.Apply_MT();
            });
            return texture;
        }

        public static Vector2 GetTextureObjSize(TextureObj t)
        {
            return new Vector2(t.width, t.height);
        }

        /// <summary>
        /// 点到矩形的距离，矩形内为0；不超过max
        /// </summary>
        public static int DistanceFromRect(int x, int y, Rect r, int max = int.MaxValue)
        {
            // dx is 0 while x lies within the rectangle's horizontal span. For a span of 0..10 and
            // x = 13, dx is 3. With dy = 4 the result is 5, then capped by max and truncated to
            // int.
            float dx = Math.Max(Math.Max(r.x - x, x - (r.x + r.width)), 0);
            float dy = Math.Max(Math.Max(r.y - y, y - (r.y + r.height)), 0);
            return (int)Math.Min(Math.Sqrt(dx * dx + dy * dy), max);
        }

        /// <summary>
        /// 三段式横向背景：左右两端按高度等比，中间拉伸
        /// </summary>
        public static void DrawBox(TextureObj left, TextureObj middle, TextureObj right, Rect r)
        {
            // End caps keep their aspect ratio. A 20×40 texture in an 80-high rectangle is drawn
            // 40 wide. A null texture or one of zero height gets width 0.
            float lw = left == null || left.height == 0 ? 0 : left.width * r.height / left.height;
            float rw = right == null || right.height == 0 ? 0 : right.width * r.height / right.height;
            GDIAPI.DrawTexture(new Rect(r.x, r.y, lw, r.height), left);
            GDIAPI.DrawTexture(new Rect(r.x + lw, r.y, r.width - lw - rw, r.height), middle);
            GDIAPI.DrawTexture(new Rect(r.x + r.width - rw, r.y, rw, r.height), right);
        }

        public static bool IsChineseOrPrintable(char ch)
        {
            // True for every non-control character, whatever its script.
            return !char.IsControl(ch);
        }

        public static bool IsDebug()
        {
            return GDI.UserDebug;
        }

        public static OSType CurOSType()
        {
            // Returns Android on every platform.
            return OSType.Android;
        }

        public static object GetOSType()
        {
            // Gives the enum name as text, for example "Android", typed as object.
            return CurOSType().ToString();
        }
    }
}
