/*
 * Tracks markers for new content and draws a small badge icon on controls that have one. A control
 * opts in through its Tag, in one of three forms: a GetUnreadMsgCount delegate, a list of category
 * keys from BuidTag(params), or a count pair from BuidTag(int). For each category, flowerMax holds
 * the newest id reported by the server or by SetMaxId, PlayerPrefs holds the id last seen, and
 * updateCount holds counts set through SetCount. A list-tagged control shows the badge while a
 * category's stored id is below its newest id, and Update(key) clears it by storing the newest id.
 */
using LitJson;
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Resource;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu
{
    class Notize
    {
        /// <summary>
        /// Serves three purposes: prefix of every PlayerPrefs key written here, prefix of the
        /// unread-message file name IMWSMgr builds, and marker key of the count-pair tag.
        /// </summary>
        public static string 更新前缀 = "NOTIZE";
        /// <summary>
        /// Tag form for a callback: the badge is drawn while it returns more than zero.
        /// </summary>
        public delegate int GetUnreadMsgCount();

        /// <summary>
        /// 绘制角标
        /// </summary>
        public static void DrawWithImageType(Control c, int drawCount)
        {
            // Default placement is a 33x33 square in the control's bottom-right corner. Image
            // boxes in 居中 style and labels replace it below.
            Rect rect = new Rect(c.X + c.Width - 33, c.Y + c.Height - 33, 33, 33);
            if (c is Framework.UserControl.ImageBox)
            {
                Framework.UserControl.ImageBox image = c as Framework.UserControl.ImageBox;
                if (image.Style == Framework.UserControl.ImageStyle.居中)
                {
                    // The badge grows with the image's smaller side: a 200x100 control gives 36 +
                    // 100/20 = 41 pixels square.
                    rect.width = 36 + Math.Min(image.Width, image.Height) / 20;
                    rect.height = 36 + Math.Min(image.Width, image.Height) / 20;
                    int actualWidth = image.Image.width;
                    int actualHeight = image.Image.height;
                    // Centres the badge on the right edge of the centred image and lines it up
                    // with the image's top. Both offsets use integer halves of the spare space.
                    rect = new Rect(c.X + c.Width - (c.Width - actualWidth) / 2 - rect.width / 2,
                        c.Y + (c.Height - actualHeight) / 2, rect.width, rect.height);
                }
            }
            if (c is Framework.UserControl.Label)
            {
                Framework.UserControl.Label label = c as Framework.UserControl.Label;
                int actualWidth = label.TextWidth;
                int actualHeight = label.TextHeight;
                // A font size of 48 gives 36 + 48/12 = 40 pixels square.
                rect.width = 36 + label.FontSize / 12;
                rect.height = 36 + label.FontSize / 12;
                // Side effect: the label's word wrap is switched off every time its badge position
                // is computed.
                label.WordWarp = false;
                // Starts at the right edge and top of centred text, shifted by TextOffset. The
                // alignment checks below then move it by half the spare space to match left,
                // right, top or bottom aligned text.
                rect = new Rect(c.X + c.Width - (c.Width - actualWidth) / 2 + label.TextOffset,
                        c.Y + (c.Height - actualHeight) / 2 + label.TextOffset, rect.width, rect.height);
                if (label.TextHorizontalAlign == TextHorizontalAlign.Left)
                {
                    rect.x -= ((c.Width - actualWidth) / 2);
                }
                if (label.TextHorizontalAlign == TextHorizontalAlign.Right)
                {
                    rect.x += ((c.Width - actualWidth) / 2);
                }
                if (label.TextVerticalAlign == TextVerticalAlign.Top)
                {
                    rect.y -= ((c.Height - actualHeight) / 2);
                }
                if (label.TextVerticalAlign == TextVerticalAlign.Bottom)
                {
                    rect.y += ((c.Height - actualHeight) / 2);
                }
            }
            GDIAPI.DrawTexture(rect, Resource.EnterpriseEdu.提示_叹号);
        }

        public static void Draw(Control c)
        {
            if (c.Tag != null)
            {
                if (c.Tag is GetUnreadMsgCount)
                {
                    int count = ((GetUnreadMsgCount)c.Tag).Invoke();
                    if (count > 0)
                    {
                        DrawWithImageType(c, count);
                    }
                }

                // A list tag draws at most one badge. The flower check comes first, then the
                // download counts, and each branch returns after drawing.
                if (c.Tag is List<string>)
                {
                    var l = c.Tag as List<string>;
                    bool drawflower = false;
                    for (int i = 0; i < l.Count; i++)
                    {
                        string key = l[i];
                        // A key counts only if its newest id is known. For example, newest 12 with
                        // stored 10 draws the badge; stored 12 does not.
                        if (flowerMax.ContainsKey(key) && GetValue(key) < flowerMax[key])
                        {
                            drawflower = true;
                            break;
                        }
                    }
                    if (drawflower)
                    {
                        DrawWithImageType(c, 1);
                        return;
                    }

                    // Adds the first key with a positive SetCount value and stops there.
                    int download = 0;
                    for (int i = 0; i < l.Count; i++)
                    {
                        string key = l[i];
                        if (updateCount.ContainsKey(key) && updateCount[key] > 0)
                        {
                            download += updateCount[key];
                            break;
                        }
                    }
                    if (download > 0)
                    {
                        DrawWithImageType(c, download);
                        return;
                    }
                }

                if (c.Tag is KeyValuePair<string, int>)
                {
                    KeyValuePair<string, int> l = (KeyValuePair<string, int>)c.Tag;
                    // Only a pair whose key equals the prefix is treated as a count tag, and only
                    // a positive value draws.
                    if (l.Key == 更新前缀 && l.Value > 0)
                    {
                        DrawWithImageType(c, l.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 添加更新计数器
        /// </summary>
        public static KeyValuePair<string, int> BuidTag(int count)
        {
            return new KeyValuePair<string, int>(更新前缀, count);
        }

        /// <summary>
        /// 添加水花
        /// </summary>
        public static List<string> BuidTag(params string[] p)
        {
            List<string> tags = new List<string>();
            tags.AddRange(p);
            return tags;
        }

        static Dictionary<string, int> flowerMax = new Dictionary<string, int>();
        static Dictionary<string, int> updateCount = new Dictionary<string, int>();
        /// <summary>
        /// Reads the stored last-seen id of a category through the main thread. Returns -1 if the
        /// read throws.
        /// </summary>
        private static int GetValue(string key)
        {
            try
            {
                int value = 0;
                GDI.InvokeInMainThread(delegate()
                {
                    // Unity's GetInt returns 0 for a key that was never stored.
                    value = PlayerPrefs.GetInt(更新前缀 + key);
                });
                return value;
            }
            catch
            {
                return -1;
            }
        }

        private static void SetValue(string key, int value)
        {
            GDI.InvokeInMainThread(delegate()
            {
                PlayerPrefs.SetInt(更新前缀 + key, value);
            });
        }

        private static void Remove(string key)
        {
            GDI.InvokeInMainThread(delegate()
            {
                PlayerPrefs.DeleteKey(更新前缀 + key);
            });
        }

        /// <summary>
        /// 界面更新，清除小红灯
        /// </summary>
        public static void Update(string key)
        {
            // Marks a category as seen by storing its newest id, which makes the list-tag check
            // fail and removes the badge. Keys without a known newest id are ignored.
            if (flowerMax.ContainsKey(key))
            {
                SetValue(key, flowerMax[key]);
            }
        }

        public static void SetCount(string key, int count)
        {
            // Replaces or adds the count. Only the list-tag branch of Draw reads these values.
            if (updateCount.ContainsKey(key))
            {
                updateCount[key] = count;
            }
            else
            {
                updateCount.Add(key, count);
            }
        }

        public static int GetCount(string key)
        {
            if (updateCount.ContainsKey(key))
            {
                return updateCount[key];
            }
            // Unknown keys read as 0.
            return 0;
        }

        public static void SetMaxId(string key, int maxid)
        {
            // Has the same effect as a flowerMax entry in a server reply: sets the newest id that
            // Draw compares with the stored one.
            if (flowerMax.ContainsKey(key))
            {
                flowerMax[key] = maxid;
            }
            else
            {
                flowerMax.Add(key, maxid);
            }
        }

        /// <summary>
        /// 提示解析
        /// </summary>
        public static void OnJson(string url, JsonData r)
        {
            // Runs on the main thread because it writes PlayerPrefs and flowerMax, which Draw
            // reads while drawing. data.cat with data.maxId stores that id as last seen for the
            // category. data.flowerMax is an array of {cat,maxId} entries giving each category's
            // newest id. A missing or mistyped field throws into the catch, which reports only in
            // debug builds. Entries updated before the throw keep their new values.
            GDI.InvokeInMainThread(delegate()
            {
                try
                {
                    if (r != null && r["data"] != null && !r["data"].IsArray)
                    {
                        if (r["data"]["cat"] != null && r["data"]["maxId"] != null)
                        {
                            SetValue((string)r["data"]["cat"], (int)r["data"]["maxId"]);
                        }
                        if (r["data"]["flowerMax"] != null)
                        {
                            for (int i = 0; i < r["data"]["flowerMax"].Count; i++)
                            {
                                string cat = (string)r["data"]["flowerMax"][i]["cat"];
                                int maxId = (int)r["data"]["flowerMax"][i]["maxId"];
                                if (flowerMax.ContainsKey(cat))
                                {
                                    flowerMax[cat] = maxId;
                                }
                                else
                                {
                                    flowerMax.Add(cat, maxId);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    if (Toolkit.IsDebug())
                    {
                        MessageBox.Show("Notize.OnJson:" + url + "\r\n" + r.ToString());
                    }
                }
            });
        }
    }
}
