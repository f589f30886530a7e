/*
 * Renders a small subset of HTML as nested framework controls inside a scrollable flow panel.
 * FlushTag splits markup into a flat list of start, end, self-closing and text items. That list is
 * kept in tagList and passed to BuildUI, which walks it with a stack of containers and dispatches
 * each tag name through tagHandler to create panels, image buttons or video buttons.
 * ApplyAttribute then binds each item to its control, wires clicks, loads images through the
 * shared imageSrcList cache and applies inline style entries via HandleSingleStyle. SizeChanged
 * re-applies size and position styles later, while BuildHtml and the Get/Set attribute helpers
 * read or rewrite the raw tag text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Other;

namespace U3D.Assets.Framework.UserControl
{
        class WebPreviewer : FlowLayoutPanel
        {
            /// <summary>
            /// Base prepended to relative href and src values; SetHtmlContent leaves it ending in
            /// '/'.
            /// </summary>
            public string m_absurl = string.Empty;
            /// <summary>
            /// When true, each text run becomes one wrapping label; when false, AppendString adds
            /// one label per character.
            /// </summary>
            public bool wordsAsLabel = false;
            /// <summary>
            /// Multiplier for font-size px values, e.g. 16px with FontScale 1.5 gives font size 24.
            /// </summary>
            public float FontScale = 1f;
            /// <summary>
            /// Kind of item FlushTag produces: StartTag like '&lt;p&gt;', EndTag like '&lt;/p&gt;',
            /// FullTag ending in '/&gt;' like '&lt;br/&gt;', and Content for the text between tags;
            /// Null is only the initial value.
            /// </summary>
            public enum TagType
            {
                Null,
                StartTag,
                EndTag,
                Content,
                FullTag,
            }
            /// <summary>
            /// One parsed item: Content holds the raw text, angle brackets included for tags;
            /// bindControl is the control ApplyAttribute made for it; styleList is its parsed style
            /// attribute, kept so SizeChanged can re-apply it.
            /// </summary>
            public class tagInfo
            {
                public Control bindControl;
                public TagType type = TagType.Null;
                public string Content = string.Empty;
                public Dictionary<string, string> styleList = new Dictionary<string, string>();
            }
            public delegate void OnHrefClick(string argument);
            public Dictionary<string, OnHrefClick> clickHandler = new Dictionary<string, OnHrefClick>();
            public delegate void OnControlClick(string tagname, Control p);

            /// <summary>
            /// Texture cache keyed both by raw src text and by resolved URL; SetImage and
            /// ApplyAttribute access it under a lock on the dictionary itself.
            /// </summary>
            public Dictionary<string, TextureObj> imageSrcList = new Dictionary<string, TextureObj>();
            /// <summary>
            /// Shared grey texture given to img tags that have no src.
            /// </summary>
            public static TextureObj EmptyImage = GDI.GetSingleColorTexture(Color.gray);
            /// <summary>
            /// Every item parsed so far, in document order; BuildUI(), SizeChanged, GetSubTag and
            /// BuildHtml all work from it.
            /// </summary>
            List<tagInfo> tagList = new List<tagInfo>();

            /// <summary>
            /// Maps lower-case tag names to builders; a tag not listed here creates no control, but
            /// its text still goes into the current container.
            /// </summary>
            Dictionary<string, tagHandleAction> tagHandler = new Dictionary<string, tagHandleAction>();
            /// <summary>
            /// When true, clickable controls call onEdit with the tag name and control instead of
            /// following href.
            /// </summary>
            public bool EditMode = false;
            public OnControlClick onEdit;
            static Dictionary<string, int> lw;

            public WebPreviewer()
            {
                BorderColor = Color.gray;
                BorderSize = 1;
                InternalOffset = new UnityEngine.Rect(0, 0, 0, 0);
                this.ScrollStyle = ScrollStyle.VisibleBorder;
                GridSize = 0;
                // a, p and span share one builder, so they produce identical panels.
                tagHandler.Add("img", Img);
                tagHandler.Add("video", Video);
                tagHandler.Add("a", a_p_span);
                tagHandler.Add("br", Br);
                tagHandler.Add("p", a_p_span);
                tagHandler.Add("div", div);
                tagHandler.Add("span", a_p_span);
            }

            /// <summary>
            /// Clears the base URL, texture cache, child controls and parsed items, so any texture
            /// registered with SetImage before this point is dropped.
            /// </summary>
            public void Reset()
            {
                m_absurl = string.Empty;
                imageSrcList.Clear();
                this.Controls.Clear();
                tagList.Clear();
            }
            public void SetHtmlContent(string absurl, string content)
            {
                Reset();
                m_absurl = absurl;
                if (!m_absurl.EndsWith("/"))
                    m_absurl += "/";
                AppendHtmlContent(content);
            }
            /// <summary>
            /// Registers or replaces a texture under a key; removing first keeps Add from throwing
            /// on a duplicate. The key must equal the raw src text or the resolved URL for
            /// ApplyAttribute to find it, and only controls built after this call use it.
            /// </summary>
            public void SetImage(string url, TextureObj txt)
            {
                lock (imageSrcList)
                {
                    if (imageSrcList.ContainsKey(url))
                        imageSrcList.Remove(url);
                    imageSrcList.Add(url, txt);
                }
            }

            /// <summary>
            /// Parses new markup, appends its items after the existing ones and builds their
            /// controls after the current children.
            /// </summary>
            public void AppendHtmlContent(string content)
            {
                List<tagInfo> nt = FlushTag(content);
                tagList.AddRange(nt);

                BuildUI(nt, append: true);
            }

            /// <summary>
            /// Parses new markup and puts both its items and its controls before the existing ones;
            /// BuildUI with append false does the control reordering.
            /// </summary>
            public void InsertHtmlContent(string content)
            {
                List<tagInfo> nt = FlushTag(content);
                tagList.InsertRange(0, nt);

                BuildUI(nt, append: false);
            }




            /// <summary>
            /// Returns t and everything nested inside it, without its matching end tag, by counting
            /// start and end tags from t onward. For [&lt;div&gt;, 'x', &lt;b&gt;, &lt;/b&gt;,
            /// &lt;/div&gt;] and t = &lt;div&gt;, the depth goes 1, 1, 2, 1, 0, so the result is
            /// [&lt;div&gt;, 'x', &lt;b&gt;, &lt;/b&gt;]. If t is a Content or FullTag item, or is
            /// not in tagList, the result is empty.
            /// </summary>
            public List<tagInfo> GetSubTag(tagInfo t)
            {
                List<tagInfo> sublist = new List<tagInfo>();
                int c = 0;
                bool begin = false;
                foreach (tagInfo info in tagList)
                {
                    if (info == t)
                        begin = true;
                    if (begin)
                    {
                        if (info.type == TagType.StartTag)
                            c++;
                        if (info.type == TagType.EndTag)
                            c--;
                        if (c == 0)
                            break;
                        sublist.Add(info);
                    }
                }
                return sublist;
            }

            void PrintTag()
            {

            }

            /// <summary>
            /// Rebuilds every control from tagList; ApplyAttribute points each handled tag's
            /// bindControl at its new control.
            /// </summary>
            public void BuildUI()
            {
                this.Controls.Clear();
                BuildUI(tagList, true);
            }
            /// <summary>
            /// Walks the tags with a stack of containers: the top of the stack receives text and
            /// new controls, handled start tags push, and an end tag pops only the container its
            /// own start tag pushed (img, video and br push none), which keeps the stack aligned
            /// with the handlers that pushed.
            /// </summary>
            public void BuildUI(List<tagInfo> ti, bool append)
            {
                List<Container> stack = new List<Container>();
                stack.Add(this);
                // With append false, the current children are lifted out and re-added after the
                // new controls, so inserted content appears first.
                List<Control> save = new List<Control>();
                if (append == false)
                {
                    save.AddRange(Controls);
                    Controls.Clear();
                }

                foreach (tagInfo item in ti)
                {
                    // Content items give an empty name, so they reach the text branch without
                    // matching a handler.
                    string tag = GetTagName(item).ToLower();
                    if (item.type == TagType.EndTag)
                    {
                        // Matching the name against the top container's own tag keeps a stray or
                        // unhandled end tag from popping a parent, and Count > 1 keeps the root
                        // (this) on the stack. For '<p><b>x</b></p>', </b> pops nothing and </p>
                        // pops the p panel.
                        if (tagHandler.ContainsKey(tag) && stack.Count > 1 && GetTagName((tagInfo)stack[stack.Count - 1].Tag) == tag)
                            stack.RemoveAt(stack.Count - 1);
                    }
                    else
                    {
                        if (item.type == TagType.Content)
                        {
                            // Whitespace-only text collapses to empty after FromHtml and adds
                            // nothing.
                            string str = FromHtml(item.Content);
                            if (!string.IsNullOrEmpty(str))
                                AppendString(stack[stack.Count - 1], str);
                        }
                        if (item.type == TagType.StartTag || item.type == TagType.FullTag)
                        {
                            // Unknown tags are skipped; their children land in the enclosing
                            // container.
                            if (tagHandler.ContainsKey(tag))
                                tagHandler[tag](stack, item);
                        }
                    }
                }
                if (append == false)
                    Controls.AddRange(save);
            }

            public void Br(List<Container> stack, tagInfo item)
            {
                // A line break is a text label holding CR LF in the current container, not a
                // pushed container.
                AppendString(stack[stack.Count - 1], "\r\n"); ;
            }

            /// <summary>
            /// Creates an auto-height panel inside the current container and pushes it, so
            /// following text and tags go inside it until the matching end tag. A self-closing form
            /// is popped at once and stays empty.
            /// </summary>
            public void a_p_span(List<Container> stack, tagInfo item)
            {
                FlowLayoutPanel fp_a = new FlowLayoutPanel();
                fp_a.GridSize = 0;
                fp_a.Tag = item;
                fp_a.AutoHeight = true;
                fp_a.ScrollStyle = ScrollStyle.VisibleBorder;
                stack[stack.Count - 1].AddChild(fp_a);
                ApplyAttribute(item, fp_a);
                stack.Add(fp_a);

                if (item.type == TagType.FullTag)
                    stack.RemoveAt(stack.Count - 1);
            }

            /// <summary>
            /// Same as a_p_span, but the panel starts at the current container's width before
            /// ApplyAttribute runs.
            /// </summary>
            public void div(List<Container> stack, tagInfo item)
            {
                FlowLayoutPanel fp_d = new FlowLayoutPanel();
                fp_d.Width = stack[stack.Count - 1].Width;
                fp_d.AutoHeight = true;
                fp_d.GridSize = 0;
                fp_d.ScrollStyle = ScrollStyle.VisibleBorder;
                fp_d.Tag = item;
                stack[stack.Count - 1].AddChild(fp_d);
                ApplyAttribute(item, fp_d);
                stack.Add(fp_d);

                if (item.type == TagType.FullTag)
                    stack.RemoveAt(stack.Count - 1);
            }

            /// <summary>
            /// AddChild runs before ApplyAttribute because ApplyAttribute reads p.Parent for click
            /// and style defaults.
            /// </summary>
            public void Img(List<Container> stack, tagInfo item)
            {
                Button bt_img = new Button() ;
                bt_img.Style = ImageStyle.自动大小;
                bt_img.DockStype = DockStype.Center;
                bt_img.Tag = item;
                stack[stack.Count - 1].AddChild(bt_img);
                ApplyAttribute(item, bt_img);

            }

            /// <summary>
            /// Placeholder button of 400 by 300; ApplyAttribute replaces its text with the resolved
            /// src when one is given.
            /// </summary>
            public void Video(List<Container> stack, tagInfo item)
            {
                Button bt_v = new Button();
                bt_v.Tag = item;
                bt_v.ForeColor = Color.white;
                bt_v.BackColor = Color.gray;
                bt_v.Width = 400;
                bt_v.Height = 300;
                bt_v.Text = "视频源";
                stack[stack.Count - 1].AddChild(bt_v);
                ApplyAttribute(item, bt_v);
            }

            //预览框专用
            static public string ToHtml(string t)
            {
                t = t.Replace("\r\n", "<br />");
                t = t.Replace(" ", "&nbsp;");
                return t;
            }

            static public string FromHtml(string t)
            {
                // The raw "\r\n" and "\n" must be removed before "<br />" is turned into "\r\n", or the
                // breaks just created would be stripped again.
                t = t.Replace("\r\n", string.Empty);
                t = t.Replace("\n", string.Empty);
                t = t.Replace("<br />", "\r\n");
                t = t.Replace("\t", string.Empty);
                // Spaces are dropped only after '<br />' has been converted, since that marker
                // holds a space; '&nbsp;' becomes a space last so it survives. 'a b&nbsp;c\t'
                // gives 'ab c'.
                t = t.Replace(" ", string.Empty);
                t = t.Replace("&nbsp;", " ");
                return t;
            }

            /// <summary>
            /// Labels copy the container's current ForeColor and FontSize, so styles applied to a
            /// panel before its text arrives carry into that text. In word mode the single label
            /// wraps at the container's inner width minus 2 pixels.
            /// </summary>
            void AppendString(Container p, string text)
            {
                if (wordsAsLabel)
                {
                    Label l = new Label();
                    l.Text = text;
                    l.TextOffset = 0;
                    l.ForeColor = p.ForeColor;
                    l.FontSize = p.FontSize;
                    l.AutoSize = true;
                    l.WordWarp = true;
                    l.Width = p.Width - (int)p.InternalOffset.x - (int)p.InternalOffset.width - 2;
                    p.AddChild(l);
                }
                else
                {
                    // Per-character mode: 'ab' adds two auto-sized labels that the container lays
                    // out one after another.
                    foreach (char t in text)
                    {
                        Label l = new Label();
                        l.Text = t.ToString();
                        l.TextOffset = 0;
                        l.ForeColor = p.ForeColor;
                        l.FontSize = p.FontSize;
                        l.AutoSize = true;
                        p.AddChild(l);
                    }
                }
            }

            /// <summary>
            /// Must run after the control is added, since click, font, colour and width defaults
            /// are read from p.Parent. All inherited values are set before the style entries are
            /// applied, so style entries override them.
            /// </summary>
            public void ApplyAttribute(tagInfo tag, Control p)
            {
                tag.bindControl = p;
                if (p is IClick)
                {
                    (p as IClick).OnClick = p.Parent.OnClick;
                    if (!EditMode)
                    {
                        string href = GetTagAttribute(tag, "href");
                        if (!string.IsNullOrEmpty(href))
                        {
                            if (href.Contains("://"))
                            {
                                string protocal = href.Remove(href.IndexOf("://"));
                                if (clickHandler.ContainsKey(protocal))
                                    (p as IClick).OnClick = () => { clickHandler[protocal](href.Substring(protocal.Length + 3)); };
                            }
                            if ((p as IClick).OnClick == null)
                            {
                                if (!href.Contains("://"))
                                    href = m_absurl + href;
                                if (!href.Contains("://"))
                                    href = "file://" + href;
                                (p as IClick).OnClick = () => { GDI.InvokeInMainThread(() => Application.OpenURL(href)); }; //DO NOT REMOVE GDI.Invoke
                            }
                        }
                    }
                    else
                    {
                        (p as IClick).OnClick = () =>
                        {
                            // The lambda captures tag and p, so a click reports this item's name
                            // and control to whatever onEdit is set at click time.
                            if (onEdit != null)
                                onEdit(GetTagName(tag), p);
                        };
                    }
                }

                //apply Attribute
                if (GetTagName(tag) == "img")
                {
                    string apply_str = GetTagAttribute(tag, "src");
                    if (p is Button)
                    {
                        if (!string.IsNullOrEmpty(apply_str))
                        {
                            // Looks up the raw src first, then the resolved absolute URL. A newly
                            // loaded texture is cached under the resolved URL, so later tags with
                            // the same src reuse it. Each look-up holds the lock that SetImage takes.
                            TextureObj cached;
                            bool found;
                            lock (imageSrcList)
                                found = imageSrcList.TryGetValue(apply_str, out cached);
                            if (found)
                            {
                                (p as Button).normal = (p as Button).active = cached;
                            }
                            else
                            {
                                if (!apply_str.Contains("://"))
                                    apply_str = m_absurl + apply_str;
                                if (!apply_str.Contains("://"))
                                    apply_str = "file://" + apply_str;
                               
                                
                                lock (imageSrcList)
                                    found = imageSrcList.TryGetValue(apply_str, out cached);
                                if (found)
                                {
                                    (p as Button).normal = (p as Button).active = cached;
                                }
                                else
                                {
                                    (p as Button).normal = (p as Button).active = Toolkit.GetTextureFromUrl(apply_str);
                                    // The cache is locked here and in SetImage. The re-check
                                    // inside the lock guards against another thread adding the key
                                    // after the look-up, which would make Add throw.
                                    lock (imageSrcList)
                                    {
                                        if (!imageSrcList.ContainsKey(apply_str))
                                            imageSrcList.Add(apply_str, (p as Button).normal);
                                    }
                                }

                            }
                        }
                        else
                        {
                            (p as Button).normal = (p as Button).active = EmptyImage;
                        }
                    }
                }

                if (GetTagName(tag) == "video")
                {
                    string apply_str = GetTagAttribute(tag, "src");
                    if (p is Button)
                    {
                        if (!string.IsNullOrEmpty(apply_str))
                        {
                            // Video src is resolved the same way as href and shown, wrapped and
                            // centred, as the button text.
                            if (!apply_str.Contains("://"))
                                apply_str = m_absurl + apply_str;
                            if (!apply_str.Contains("://"))
                                apply_str = "file://" + apply_str;
                            (p as Button).Text = apply_str;
                            (p as Button).WordWarp = true;
                            (p as Button).TextVerticalAlign = TextVerticalAlign.Middle;
                            (p as Button).TextHorizontalAlign = TextHorizontalAlign.Center;
                        }
                    }
                }

                string style = GetTagAttribute(tag, "style");
                // Font, colour, width and background are first taken from the parent, so a style
                // entry replaces the inherited value and a missing one keeps it.
                p.FontSize = p.Parent.FontSize;
                p.ForeColor = p.Parent.ForeColor;
                p.Width = p.Parent.Width;
                if (p is Container)
                    (p as Container).BackGroundColor = p.Parent.BackGroundColor;
                // Saved on the tag so SizeChanged can re-apply it without reparsing.
                tag.styleList = StyleToList(style);
                foreach ( KeyValuePair<string, string> keypair in tag.styleList)
                {
                    HandleSingleStyle(keypair.Key, keypair.Value, p, false);
                }
            }

            /// <summary>
            /// Re-applies only size and position entries (justSize true) to each bound control,
            /// with percentages taken from the parent's current size; colour, margin and font
            /// entries return early. Items without a control, such as text and end tags, are
            /// skipped.
            /// </summary>
            public virtual void SizeChanged()
            {
                foreach (tagInfo tag in tagList)
                {
                    string style = GetTagAttribute(tag, "style");
                    if (tag.bindControl == null)
                        continue;
                    if (tag.styleList == null)
                        tag.styleList = StyleToList(style);
                    foreach (KeyValuePair<string, string> keypair in tag.styleList)
                    {
                        HandleSingleStyle(keypair.Key, keypair.Value, tag.bindControl, true);
                    }
                }
            }

            /// <summary>
            /// Splits on ';', then on ':' and space, and keeps only entries with exactly two parts:
            /// 'width: 50%;color:#fff' gives width→50% and color→#fff, while 'border: 1px solid' is
            /// dropped. Keys keep their case, a repeated key makes Dictionary.Add throw
            /// ArgumentException, and an empty style gives an empty dictionary.
            /// </summary>
            static Dictionary<string, string> StyleToList(string style)
            {
                Dictionary<string, string> list = new Dictionary<string, string>();
                foreach (string singleStyle in style.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] singleStyleKeyValue = singleStyle.Split(": ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (singleStyleKeyValue.Length == 2)
                        list.Add(singleStyleKeyValue[0], singleStyleKeyValue[1]);
                }
                return list;
            }

            /// <summary>
            /// "#rrggbb" or "#rgb" as 0xrrggbb, or -1 for any other colour, such as a colour name,
            /// which then leaves the inherited colour.
            /// </summary>
            static int HexColor(string value)
            {
                int rgb;
                string hex = value.StartsWith("#") ? value.Substring(1) : string.Empty;
                // '#f80' expands to 'ff8800', which parses to 0xff8800.
                if (hex.Length == 3)
                    hex = new string(new[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                if (hex.Length == 6 && int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out rgb))
                    return rgb;
                return -1;
            }

            /// <summary>
            /// Lengths take a 'px' or '%' suffix. A percentage is of the parent's inner size minus
            /// 2: width 50% with parent width 400 and side offsets 10 and 10 gives 50 * (400 - 10 -
            /// 10 - 2) / 100 = 189. Unknown keys and suffixes do nothing, and a non-integer number
            /// such as '12.5px' makes int.Parse throw FormatException.
            /// </summary>
            void HandleSingleStyle(string key, string value, Control p, bool justSize)
            {
                switch (key.ToLower())
                {
                    case "max-width":
                        // max-width only shrinks: with Width 300, '200px' gives 200 and '500px'
                        // leaves 300.
                        if (value.EndsWith("px"))
                            p.Width = Math.Min(p.Width, int.Parse(value.Substring(0, value.Length - 2)));
                        if (value.EndsWith("%"))
                            p.Width = Math.Min(p.Width, (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Width - p.Parent.InternalOffset.x - p.Parent.InternalOffset.width - 2)) / 100));
                        break;
                    case "max-height":
                        if (value.EndsWith("px"))
                            p.Height = Math.Min(p.Height, (int.Parse(value.Substring(0, value.Length - 2))));
                        if (value.EndsWith("%"))
                            p.Height = Math.Min(p.Height, (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Height - p.Parent.InternalOffset.y - p.Parent.InternalOffset.height - 2)) / 100));
                        break;
                    case "margin-left":
                        if (justSize) return;
                        // Margins set the container's InternalOffset sides, which its children's
                        // percentage sizes also subtract; non-container controls ignore them.
                        if (p is Container && value.EndsWith("px"))
                            (p as Container).InternalOffset.x = (int.Parse(value.Substring(0, value.Length - 2)));
                        break;
                    case "margin-top":
                        if (justSize) return;
                        if (p is Container && value.EndsWith("px"))
                            (p as Container).InternalOffset.y = (int.Parse(value.Substring(0, value.Length - 2)));
                        break;
                    case "margin-right":
                        if (justSize) return;
                        if (p is Container && value.EndsWith("px"))
                            (p as Container).InternalOffset.width = (int.Parse(value.Substring(0, value.Length - 2)));
                        break;
                    case "margin-bottom":
                        if (justSize) return;
                        if (p is Container && value.EndsWith("px"))
                            (p as Container).InternalOffset.height = (int.Parse(value.Substring(0, value.Length - 2)));
                        break;
                    case "background":
                        if (justSize) return;
                        if (p is Container && HexColor(value) >= 0)
                            (p as Container).BackGroundColor = Toolkit.GetColor(HexColor(value));
                        break;
                    case "color":
                        if (justSize) return;
                        if (HexColor(value) >= 0)
                            p.ForeColor = Toolkit.GetColor(HexColor(value));
                        break;
                    case "font-size":
                        if (justSize) return;
                        if (value.EndsWith("px"))
                            p.FontSize = (int)((int.Parse(value.Substring(0, value.Length - 2))) * FontScale);
                        break;
                    case "left":
                        if (value.EndsWith("px"))
                        {
                            // Any left, top, width or height given in px or % switches a Button to
                            // ImageStyle.拉伸.
                            p.X = (int.Parse(value.Substring(0, value.Length - 2)));
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        if (value.EndsWith("%"))
                        {
                            p.X = (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Width - p.Parent.InternalOffset.x - p.Parent.InternalOffset.width - 2)) / 100);
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        break;
                    case "top":
                        if (value.EndsWith("px"))
                        {
                            p.Y = (int.Parse(value.Substring(0, value.Length - 2)));
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        if (value.EndsWith("%"))
                        {
                            p.Y = (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Height - p.Parent.InternalOffset.y - p.Parent.InternalOffset.height - 2)) / 100);
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        break;
                    case "width":
                        if (value.EndsWith("px"))
                        {
                            p.Width = (int.Parse(value.Substring(0, value.Length - 2)));
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        if (value.EndsWith("%"))
                        {
                            p.Width = (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Width - p.Parent.InternalOffset.x - p.Parent.InternalOffset.width - 2)) / 100);
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        // An explicit width clears the horizontal docking flags, so the
                        // DockStype.Center that Img sets stops affecting X.
                        p.DockStype &= ~ (DockStype.Center | DockStype.Left | DockStype.Right) ;//X居中 取消
                        break;
                    case "height":
                        if (value.EndsWith("px"))
                        {
                            p.Height = (int.Parse(value.Substring(0, value.Length - 2)));
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        if (value.EndsWith("%"))
                        {
                            p.Height = (int)((int.Parse(value.Substring(0, value.Length - 1))) * ((p.Parent.Height - p.Parent.InternalOffset.y - p.Parent.InternalOffset.height - 2)) / 100);
                            if (p is Button)
                                (p as Button).Style = ImageStyle.拉伸;
                        }
                        // A fixed height also stops a flow panel from growing to fit its children.
                        if (p is FlowLayoutPanel)
                            (p as FlowLayoutPanel).AutoHeight = false;
                        p.DockStype &= ~(DockStype.Center | DockStype.Top | DockStype.Bottom);//Y居中 取消
                        break;
                    case "position":
                        // Any other position value leaves DockStype unchanged.
                        if (value == "relative")
                            p.DockStype = DockStype.Relative;
                        break;
                }
            }

            /// <summary>
            /// Concatenates the raw item text, putting one tab per open start tag before each item;
            /// an end tag lowers the depth before its own indent. [&lt;div&gt;, 'x', &lt;/div&gt;]
            /// gives '&lt;div&gt;\tx&lt;/div&gt;'. No line breaks are added, and edits made by
            /// SetTagAttribute show up here because they rewrite Content.
            /// </summary>
            public string BuildHtml()
            {
                PrintTag();
                string html = string.Empty;
                int tabCount = 0;
                foreach (tagInfo info in tagList)
                {
                    if (info.type == TagType.EndTag)
                        tabCount--;
                    for (int i = 0; i < tabCount; i++)
                    {
                        html += "\t";
                    }
                    html += info.Content;
                    if (info.type == TagType.StartTag)
                        tabCount++;
                }
                return html;
            }

            //从Style中获取属性
            public static string GetTagStyleAttribute(tagInfo info, string attname)
            {
                // Parses the whole style attribute on every call; the lookup is case-sensitive,
                // and a missing key gives an empty string.
                string style = GetTagAttribute(info, "style");
                Dictionary<string, string> str = StyleToList(style);
                if (str.ContainsKey(attname))
                    return str[attname];
                return string.Empty;
            }

            //设置Style属性 
            public static void SetTagStyleAttribute(tagInfo info, string attname, string value)
            {
                // Rewrites the style attribute as 'key:value;' pairs without spaces; an empty
                // value returns unchanged, so this cannot remove an entry.
                if (string.IsNullOrEmpty(value))
                    return;
                string style = GetTagAttribute(info, "style");
                Dictionary<string, string> str = StyleToList(style);
                if (str.ContainsKey(attname))
                    str[attname] = value;
                else
                    str.Add(attname, value);
                style = string.Empty;
                foreach (KeyValuePair<string, string> keypair in str)
                {
                    style += string.Format("{0}:{1};", keypair.Key, keypair.Value);
                }
                SetTagAttribute(info, "style", style);
            }

            //设置标签属性(整行重建)
            public static void SetTagAttribute(tagInfo info, string attname, string value)
            {
                // An empty value leaves the tag unchanged. Otherwise Content is rebuilt word by
                // word: the first word (the tag name) is kept, the new attribute goes right after
                // it, and every word whose lower-cased text starts with attname is dropped. '<img
                // src="a.png" style="x:1;">' with style 'w:5px;' becomes '<img style="w:5px;"
                // src="a.png"' and then gets '>' back.
                if (string.IsNullOrEmpty(value))
                    return;
                string newinfo = string.Empty;
                bool doneOnce = false;
                foreach (string tagContent in info.Content.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrEmpty(newinfo) && !doneOnce)
                    {
                        doneOnce = true;
                        newinfo += string.Format(" {0}=\"{1}\"", attname, value);
                    }
                    if (tagContent.ToLower().StartsWith(attname))
                        continue;
                    if (newinfo.Length == 0)
                        newinfo = tagContent;
                    else
                        newinfo += " " + tagContent;
                }
                // A tag of one word gets the attribute before its closing '>' or '/>'. If the last
                // dropped word held the closing '>', it is added back.
                if (info.type == TagType.FullTag || (info.type == TagType.StartTag))
                {
                    if (!doneOnce)
                        newinfo = newinfo.Insert(newinfo.TrimEnd('>', '/').Length, string.Format(" {0}=\"{1}\"", attname, value));
                    if (!newinfo.EndsWith(">"))
                        newinfo += ">";
                }
                info.Content = newinfo;
            }

            //获取tag属性
            static public string GetTagAttribute(tagInfo info, string attname)
            {
                // Finds the first occurrence of the lower-cased name followed by '="' and returns
                // the text up to the next double quote: '<a href="x.html">' gives 'x.html'. A
                // missing attribute or closing quote gives an empty string, never null, and only
                // double-quoted values are found.
                string t = info.Content;
                string tmp = attname.ToLower() + "=\"";
                int e = t.IndexOf(tmp);
                if (e < 0) return string.Empty;
                e += tmp.Length;
                int f = t.IndexOf("\"", e) - e;
                if (f < 0) return string.Empty;
                return t.Substring(e, f);
            }

            //获取tag名称
            public static string GetTagName(tagInfo info)
            {
                // Start and self-closing tags take the text between '<' and the first space;
                // without a space, '<', the last character and any trailing '/' are stripped:
                // '<img src=…>' gives 'img', '<br/>' gives 'br', '<P>' gives 'p'. End tags drop
                // '</' and '>'.
                if (info.type == TagType.StartTag || info.type == TagType.FullTag)
                {
                    string all = info.Content;
                    int s = all.IndexOf(' ', 1);
                    if (s < 0)
                        return all.Substring(1, info.Content.Length - 2).TrimEnd('/').ToLower();
                    else
                        return all.Substring(1, s - 1).ToLower();
                }
                if (info.type == TagType.EndTag)
                    return info.Content.Substring(2, info.Content.Length - 3).ToLower();
                return string.Empty;
            }

            /// <summary>
            /// Single pass: a '&lt;' outside a tag closes a text item running from the end of the
            /// previous tag, and a '&gt;' inside a tag closes a tag item starting at its '&lt;'. A
            /// '&lt;' inside a tag and a '&gt;' outside one are plain characters.
            /// '&lt;p&gt;hi&lt;/p&gt;' gives ['', '&lt;p&gt;', 'hi', '&lt;/p&gt;'], since a text
            /// item, possibly empty, comes before every tag.
            /// </summary>
            static List<tagInfo> FlushTag(string t)
            {
                List<tagInfo> list = new List<tagInfo>();
                bool tagBegin = false;
                tagInfo sti = new tagInfo();
                tagInfo sci = new tagInfo();
                int instr = 0;
                int begin = 0, end = 0;
                int lastStringIndex = 0, lastStringLen = 0;

                for (int i = 0; i < t.Length; i++)
                {
                    if (instr != 0)
                        continue;
                    char c = t[i];
                    //content
                    if (c == '<' && !tagBegin)
                    {
                        tagBegin = true;
                        begin = i;
                        lastStringLen = begin - lastStringIndex;
                        sci.Content = t.Substring(lastStringIndex, lastStringLen);
                        list.Add(sci);
                        sci.type = TagType.Content;
                        lastStringIndex = lastStringLen = 0;
                        sci = new tagInfo();
                    }
                    //tag
                    if (c == '>' && tagBegin)
                    {
                        tagBegin = false;
                        end = i - begin + 1;

                        // '/' just before '>' marks a self-closing tag, '/' just after '<' marks
                        // an end tag, and anything else is a start tag.
                        if (t[i - 1] == '/')
                            sti.type = TagType.FullTag;
                        else if (t[begin + 1] == '/')
                            sti.type = TagType.EndTag;
                        else
                            sti.type = TagType.StartTag;


                        sti.Content = t.Substring(begin, end);
                        list.Add(sti);
                        end = begin = 0;
                        sti = new tagInfo();
                        lastStringIndex = i + 1;
                    }
                }
                return list;
            }

            /// <summary>
            /// Signature of each tagHandler entry: the container stack, whose last element is the
            /// current parent, and the item to build.
            /// </summary>
            public delegate void tagHandleAction(List<Container> stack, tagInfo item);
        }
   
}
