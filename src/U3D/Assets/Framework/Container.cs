/*
 * Holds a list of child Controls and draws them inside a group, optionally scrolled vertically by
 * touch drag with fling inertia and an elastic waterfall overscroll that can queue onWaterup or
 * onWaterdown. OnGUI first measures the visible children with CalcInnerControlRect and paints
 * background and click area. When the content overflows or waterfall is on and the style is
 * VisibleBorder, it runs CalcScrollbar to update ScrollPosition and then draws the children
 * shifted by it. Children outside the view are skipped, except during a short idle window after
 * scrolling stops or a child is added. The static fields are shared by every container:
 * TopScrollbarContainer marks the one owning the current drag or fling, MouseTopControl the last
 * clickable control under the first touch, and two counters tally drawn and skipped children.
 */
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Framework.UserControl;
using UnityEngine;

namespace U3D.Assets.Framework {

    /// <summary>
    /// Container 表示一个GUI容器（窗体）,容器可以进行滚动操作（当内部控件超过边界时）
    /// </summary>
    public class Container : Control, IClick
    {
        /// <summary>
        /// Culling is off while DrawAllInnerCount is above MaxDrawAllInnerStart and below
        /// MaxDrawAllInnerCount, that is on the first and second idle frames after a reset; from
        /// the third idle frame on, off-view children are skipped again.
        /// </summary>
        const int MaxDrawAllInnerCount = 3;
        const int MaxDrawAllInnerStart = 0;
        public TextureObj BackgroundImage;
        public List<Control> Controls = new List<Control>();
        public Vector2 ScrollPosition = new Vector2();
        public ScrollStyle ScrollStyle = ScrollStyle.VisibleBorder;
        public Color BackGroundColor = Color.clear;
        public Rect InternalOffset = new Rect(0, 0, 0, 0);
        public bool HasScroll;
        public Color BorderColor = Color.black;
        public bool EnableWaterfall;
        public int BorderSize;
        public System.Action onWaterdown;
        public System.Action onWaterup;
        /// <summary>
        /// The container that claimed the first touch in its Began phase; only it follows drag
        /// moves, keeps a fling going and draws the scroll indicator. It is cleared when a fling
        /// dies out or a release happens near or past an end.
        /// </summary>
        static Container TopScrollbarContainer;
        /// <summary>
        /// Fling speed in deltaY units per touch tick, taken at release; it is subtracted from
        /// ScrollPosition.y each frame, so positive values move toward the top, and it decays
        /// toward zero.
        /// </summary>
        float ScrollSpeed;
        /// <summary>
        /// Set only by CheckTopControl and not cleared by this class, so it keeps the last match
        /// after the touch ends.
        /// </summary>
        public static Control MouseTopControl;
        /// <summary>
        /// Running tallies of drawn and culled children, increased by OnGUI across all containers
        /// and reported by GetTotal.
        /// </summary>
        public static int ControlDrawed;
        public static int ControlPassed;
        /// <summary>
        /// Counts consecutive idle frames; AddChild and any frame with a touch or a moving fling
        /// reset it to zero.
        /// </summary>
        int DrawAllInnerCount = 0;
        public Container()
        {
            this.DrawFocus = KbdHandler.DrawFocusDefault;
        }
        /// <summary>
        /// Optional hook called with each child right after its OnGUI, in any container; culled
        /// children are not passed to it.
        /// </summary>
        public static DrawControl afterDraw = null;
        public static string GetTotal()
        {
            return "控件绘制/跳过:" + ControlDrawed + "," + ControlPassed;
        }
        public delegate void DrawControl(Control c);
        /// <summary>
        /// Throws when asked to adopt itself or its own parent. A parentless child is adopted and
        /// appended, and a child already pointing here but missing from the list is appended again.
        /// A child owned by another container is left alone without error. Both adding paths reset
        /// DrawAllInnerCount so the new child is drawn without culling on the next idle frames.
        /// </summary>
        public virtual void AddChild(Control child)
        {
            if (child == this)
            {
                throw new Exception("不能将自己添加到子控件");
            }
            if (child == this.Parent)
            {
                throw new Exception("不能将父级添加到子控件");
            }
            lock (this.Controls)
                if (child.Parent == null)
                {
                    child.Parent = this;
                    DrawAllInnerCount = 0;
                    this.Controls.Add(child);
                }
                else if (child.Parent == this && !this.Controls.Contains(child))
                {
                    DrawAllInnerCount = 0;
                    this.Controls.Add(child);
                }

        }
        /// <summary>
        /// Detaches only children whose Parent is this container; others are ignored. The list is
        /// locked because OnGUI iterates it under the same lock.
        /// </summary>
        public virtual void RemoveChild(Control child)
        {
            lock (this.Controls)
                if (child.Parent == this)
                {
                    child.Parent = null;
                    this.Controls.Remove(child);
                }
        }
        /// <summary>
        /// Moves ScrollPosition.y just enough to bring c into the client height, which is Height
        /// minus the top and bottom InternalOffset. Example: Height 300, offsets 10 and 10, scroll
        /// 0, child Y 400 and height 50; its bottom 450 exceeds 280, so scroll becomes 450 - 300 +
        /// 20 = 170. The top check runs second, so a child taller than the view ends up
        /// top-aligned. Controls not in the list leave the scroll unchanged.
        /// </summary>
        public void ScrollTo(Control c)
        {
            if (this.Controls.Contains(c))
            {
                if (c.Y + c.Height > this.ScrollPosition.y + this.Height - this.InternalOffset.y - this.InternalOffset.height)
                {
                    this.ScrollPosition.y = c.Y + c.Height - this.Height + this.InternalOffset.y + this.InternalOffset.height;
                }
                if (c.Y < this.ScrollPosition.y)
                {
                    this.ScrollPosition.y = c.Y;
                }
            }
        }
        /// <summary>
        /// Same two-step adjustment for a rectangle in content coordinates, with no membership
        /// check.
        /// </summary>
        public void ScrollTo(Rect c)
        {
            if (c.y + c.height > this.ScrollPosition.y + this.Height - this.InternalOffset.y - this.InternalOffset.height)
            {
                this.ScrollPosition.y = c.y + c.height - this.Height + this.InternalOffset.y + this.InternalOffset.height;
            }
            if (c.y < this.ScrollPosition.y)
            {
                this.ScrollPosition.y = c.y;
            }
        }
        public System.Action OnClick
        {
            get;
            set;
        }
        public KbdHandler.DrawFocus DrawFocus
        {
            get;
            set;
        }
        /// <summary>
        /// Updates ScrollPosition.y and HasScroll for one frame and always returns false. It does
        /// nothing while GUI is disabled or GDI has queued actions, and only the VisibleBorder
        /// style reacts to touches. innerControlRect is the children's bounds and clientRect the
        /// visible area, so innerControlRect.height - clientRect.height is the largest normal
        /// scroll offset.
        /// </summary>
        public bool CalcScrollbar(Rect innerControlRect, Rect clientRect)
        {
            if (!GUI.enabled)
            {
                return false;
            }
            if (GDI.CurrentAction.Count > 0)
            {
                return false;
            }
            this.HasScroll = false;
            if (innerControlRect.height > this.Height - this.InternalOffset.y - this.InternalOffset.height)
            {
                HasScroll = true;
            }

            if (this.ScrollStyle == ScrollStyle.VisibleBorder)
            {
                // 起落滚动条 
                if (Touches.TouchCount == 1)
                {
                    // Exactly one touch means drag handling; no touches or two and more run the
                    // fling and spring-back branch instead.
                    if (Touches.TouchList[0].phase == TouchPhase.Began)
                    {
                        // A touch that begins inside this container claims it. A nested
                        // container's CalcScrollbar runs later in the same frame, from inside this
                        // one's child loop, so an inner hit takes the touch over from its parent.
                        var screenRect = GDI.GetAbsRect(this);
                        if (screenRect.x < Touches.TouchList[0].curX && screenRect.x + screenRect.width > Touches.TouchList[0].curX &&
                            screenRect.y < Touches.TouchList[0].curY && screenRect.y + screenRect.height > Touches.TouchList[0].curY)
                        {
                            TopScrollbarContainer = this;
                        }
                    }
                    if (TopScrollbarContainer == this)
                    {
                        if (Touches.TouchList[0].phase == TouchPhase.Moved)
                        {
                            int d = Touches.TouchList[0].deltaY;
                            if (this.EnableWaterfall)
                            {

                                // Past either end the drag is divided by 8 so the content lags the
                                // finger. With integer division a move of 1 to 7 units there does
                                // nothing, and 40 gives 5.
                                if (ScrollPosition.y < 0)
                                {
                                    d /= 8;
                                }
                                else if (ScrollPosition.y > innerControlRect.height - clientRect.height)
                                {
                                    d /= 8;
                                }
                                ScrollPosition.y -= d;
                            }
                            else
                            {
                                // Without waterfall the position is clamped to 0 at the top. The
                                // bottom clamp to innerControlRect.height - clientRect.height
                                // applies only when the content is taller than the view.
                                ScrollPosition.y -= d;
                                if (this.ScrollPosition.y < 0)
                                {
                                    this.ScrollPosition.y = 0;
                                }
                                if (this.ScrollPosition.y > innerControlRect.height - clientRect.height && innerControlRect.height > clientRect.height)
                                {
                                    this.ScrollPosition.y = innerControlRect.height - clientRect.height;
                                }
                            }
                        }
                        if (Touches.TouchList[0].phase == TouchPhase.Ended)
                        {

                            // A fling starts only when the release happens more than GDI.Padding
                            // inside both ends. Speed is capped at 5/1000 of the screen height per
                            // tick in each direction, for example ±6.4 on a screen 1280 high.
                            if (ScrollPosition.y > GDI.Padding && ScrollPosition.y < innerControlRect.height - clientRect.height - GDI.Padding)
                            {
                                if (Touches.TouchList[0].deltaY != 0 && Touches.TouchList[0].deltaTick > 1 && Touches.TouchList[0].curTick - Touches.TouchList[0].beginTick >= 32)//防止出现点两下的 1ms 间隔 导致的速度巨大
                                {
                                    float Speed = (float)Touches.TouchList[0].deltaY / (float)Touches.TouchList[0].deltaTick;
                                    if (Speed > 0)
                                    {
                                        ScrollSpeed = System.Math.Min(Speed, GDI.s_ScreenHeight * 5f / 1000f);
                                    }
                                    else
                                    {
                                        ScrollSpeed = System.Math.Max(Speed, GDI.s_ScreenHeight * 5f / -1000f);
                                    }
                                }
                                else
                                {
                                    this.ScrollSpeed = 0;
                                }
                            }
                            else
                            {
                                // Releasing near or past an end stops all motion and gives up
                                // ownership at once.
                                this.ScrollSpeed = 0;
                                TopScrollbarContainer = null;
                            }
                            if (EnableWaterfall)
                            {
                                // A waterfall callback needs a drag longer than ScreenHeight/40
                                // and an overscroll beyond ScreenHeight/32, which is 32 and 40
                                // units on a screen 1280 high. Pulling past the top queues
                                // onWaterup and past the bottom onWaterdown, both through
                                // GDI.SetAction with -1.
                                if (Math.Abs(Touches.TouchList[0].curY - Touches.TouchList[0].beginY) > GDI.ScreenHeight / 40)
                                {
                                    var bottomMaxAllow = GDI.ScreenHeight / 32;
                                    if (this.ScrollPosition.y < 0 - bottomMaxAllow)
                                    {
                                        GDI.SetAction(this.onWaterup, -1);
                                    }
                                    if (this.ScrollPosition.y > bottomMaxAllow + innerControlRect.height - clientRect.height)
                                    {
                                        GDI.SetAction(this.onWaterdown, -1);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (TopScrollbarContainer == this)
                    {
                        // Below 0.101 in either direction the fling ends and ownership is
                        // released. Otherwise the position moves by speed times frame time, and
                        // the speed shrinks toward zero by 0.15 per 30 ms; it is set to zero if it
                        // would change sign. Example: speed 3 over a 30 ms frame moves 90 and
                        // leaves 2.85.
                        if (ScrollSpeed < 0.101f && ScrollSpeed > -0.101f)
                        {
                            TopScrollbarContainer = null;
                            ScrollSpeed = 0;
                        }
                        else
                        {
                            ScrollPosition.y -= ScrollSpeed * GDI.MsFromLastFrame;
                            float old = ScrollSpeed;
                            if (ScrollSpeed > 0)
                            {
                                ScrollSpeed -= 0.15f * (GDI.MsFromLastFrame / 30f);
                            }
                            else
                            {
                                ScrollSpeed += 0.15f * (GDI.MsFromLastFrame / 30f);
                            }
                            if (old * ScrollSpeed <= 0)
                            {
                                ScrollSpeed = 0;
                            }
                        }
                    }
                    else
                    {
                        ScrollSpeed = 0;
                    }
                    if (EnableWaterfall)
                    {
                        // Spring-back: a negative position halves each frame (-40, -20, -10). Past
                        // the bottom it moves halfway back to the bottom bound, or halves toward 0
                        // when the content is shorter than the view. Any spring-back also stops
                        // the fling.
                        if (ScrollPosition.y < 0)
                        {
                            ScrollPosition.y /= 2;
                            ScrollSpeed = 0;
                        }
                        if (ScrollPosition.y > innerControlRect.height - clientRect.height)
                        {
                            ScrollSpeed = 0;
                            if (innerControlRect.height > clientRect.height)
                            {
                                this.ScrollPosition.y = (this.ScrollPosition.y + innerControlRect.height - clientRect.height) / 2;
                            }
                            else
                            {
                                this.ScrollPosition.y = this.ScrollPosition.y / 2;
                            }
                        }
                    }
                    else
                    {
                        // Here overshoot from a fling is clamped back at once and the fling
                        // stopped.
                        if (ScrollPosition.y < 0)
                        {
                            ScrollSpeed = 0;
                            this.ScrollPosition.y = 0;
                        }
                        if (this.ScrollPosition.y > innerControlRect.height - clientRect.height && innerControlRect.height > clientRect.height)
                        {
                            ScrollSpeed = 0;
                            this.ScrollPosition.y = innerControlRect.height - clientRect.height;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Hooks for subclasses. They are called under the Controls lock inside the drawing group,
        /// before and after the children, with the scroll offset and content size truncated to int.
        /// </summary>
        public virtual void BeforeDraw(int x, int y, int iw, int ih)
        {
        }
        public virtual void AfterDraw(int x, int y, int iw, int ih)
        {
        }
        /// <summary>
        /// Draws top, left, bottom and right strips, each BorderSize thick, inside the container's
        /// bounds in parent coordinates. OnGUI calls it after closing the group, so the border does
        /// not scroll with the children.
        /// </summary>
        public void DrawBorder()
        {
            if (this.BorderSize > 0 && this.BorderColor.a > 0.01f)
            {
                var tx = GDI.GetSingleColorTexture(this.BorderColor);
                GDIAPI.DrawTexture(new Rect(X, Y, this.Width, this.BorderSize), tx);
                GDIAPI.DrawTexture(new Rect(X, Y, this.BorderSize, this.Height), tx);
                GDIAPI.DrawTexture(new Rect(X, Y + this.Height - this.BorderSize, this.Width, this.BorderSize), tx);
                GDIAPI.DrawTexture(new Rect(X + this.Width - this.BorderSize, Y, this.BorderSize, this.Height), tx);
            }
        }
        /// <summary>
        /// Grows the given rectangle to enclose every visible child, so the caller's starting value
        /// counts; OnGUI passes an empty rect at 0,0. Docked children are resized first through
        /// DockToolKit.RelateResizeWithDock, so their current size is the one measured. Example:
        /// children at Y 10 height 50 and Y 200 height 80 give height 280.
        /// </summary>
        public virtual void CalcInnerControlRect(ref Rect innerControlRect)
        {
            lock (this.Controls)
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    Control c = this.Controls[i];
                    if (c.Visible == false)
                        continue;
                    DockToolKit.RelateResizeWithDock(c);
                    if (c.X < innerControlRect.x)
                    {
                        innerControlRect.x = Math.Min(c.X, innerControlRect.x);
                    }
                    if (c.Y < innerControlRect.y)
                    {
                        innerControlRect.y = Math.Min(c.Y, innerControlRect.y);
                    }
                    if (c.Width + c.X > innerControlRect.x + innerControlRect.width)
                    {
                        innerControlRect.width = Math.Max(innerControlRect.width, c.Width + c.X - innerControlRect.x);
                    }
                    if (c.Height + c.Y > innerControlRect.y + innerControlRect.height)
                    {
                        innerControlRect.height = Math.Max(innerControlRect.height, c.Height + c.Y - innerControlRect.y);
                    }
                }
        }

        /// <summary>
        /// Records item as MouseTopControl when it is enabled, implements IClick, is reported
        /// enabled by GDI.GetAbsRectWithParent, and the first touch lies strictly inside its
        /// absolute rect. It runs just before each child draws, so when several match, the last one
        /// drawn wins, including controls in nested containers.
        /// </summary>
        public void CheckTopControl(Control item)
        {
            if (!item.Enabled)
            {
                return;
            }
            int TouchX = 0, TouchY = 0;
            if (Touches.TouchCount > 0)
            {
                TouchX = Touches.TouchList[0].curX;
                TouchY = Touches.TouchList[0].curY;

                if (item is IClick)
                {
                    var enable = true;
                    Rect r = GDI.GetAbsRectWithParent(item, ref enable);
                    if (enable && r.x < TouchX && r.x + r.width > TouchX && r.y < TouchY && r.y + r.height > TouchY)
                    {
                        MouseTopControl = item;
                    }
                }
            }
        }
        /// <summary>
        /// The order matters. The children's bounds decide whether the scrolling path runs, and
        /// CalcScrollbar must move ScrollPosition before the children are shifted by it. Border and
        /// focus come last so they sit on top.
        /// </summary>
        public override void OnGUI()
        {
            if (!this.Visible)
                return;
            Rect innerControlRect = new Rect();

            this.CalcInnerControlRect(ref innerControlRect);

            Rect fixedRect = new Rect(this.X, this.Y, this.Width, this.Height);
            if (this.BackGroundColor.a > 0.001f)
            {
                GDIAPI.DrawTexture(fixedRect, GDI.GetSingleColorTexture(this.BackGroundColor));
            }
            if (this.BackgroundImage != null)
            {
                GDIAPI.DrawTexture(fixedRect, this.BackgroundImage);
            }
            // With OnClick set the whole container acts as a button; the result of GDIAPI.Button
            // goes to GDI.SetAction, as in Button.
            if (this.OnClick != null)
            {
                GDI.SetAction(this.OnClick, GDIAPI.Button(this, null));
            }

            //计算绝对矩形
            Rect rect = new Rect(this.X + this.InternalOffset.x, this.Y + this.InternalOffset.y, this.Width - this.InternalOffset.x - this.InternalOffset.width, this.Height - this.InternalOffset.y - this.InternalOffset.height);
            // rect is the client area in parent coordinates: InternalOffset.x and .y are trimmed
            // from the left and top, and its width and height from the right and bottom. a is this
            // container's absolute rect, used only for culling, and the enable flag returned with
            // it is not read here.
            bool enable = false;
            Rect a = GDI.GetAbsRectWithParent(this, ref enable);

            // A frame is idle when nothing touches the screen and the fling has stopped. Touching
            // or moving keeps the counter at zero, so culling stays on while scrolling.
            if (Touches.TouchCount == 0 && Math.Abs(ScrollSpeed) <= 0.001f)
            {
                ++DrawAllInnerCount;
            }
            else
            {
                DrawAllInnerCount = 0;
            }

            var DrawAllInnerControl = DrawAllInnerCount > MaxDrawAllInnerStart && DrawAllInnerCount < MaxDrawAllInnerCount;

            //绘制内部控件
            if (EnableWaterfall || innerControlRect.height > rect.height)
            {
                // Only VisibleBorder scrolls here; a Bound container whose content overflows falls
                // through to the fixed path below.
                if (this.ScrollStyle == ScrollStyle.VisibleBorder)
                {

                    this.CalcScrollbar(innerControlRect, rect);
                    GDIAPI.BeginGroup(rect, this.ScrollPosition.x, this.ScrollPosition.y);
                    lock (this.Controls)
                    {
                        this.BeforeDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                        for (int i = 0; i < this.Controls.Count; i++)
                        {
                            Control c = this.Controls[i];
                            if (!c.Visible)
                                continue;
                            // The child's Y is shifted by the scroll offset only while it is
                            // culled and drawn, then restored, so its stored position stays in
                            // content coordinates.
                            int y = c.Y;
                            c.Y -= (int)this.ScrollPosition.y;

                            Rect absRect = GDI.GetAbsRectWithParent(c, ref enable);
                            // A child is skipped when its local Y lies outside 0..Height, or when
                            // its absolute rect is wholly above or below this container's absolute
                            // rect or off the screen; its Y is restored before continuing.
                            if (!DrawAllInnerControl)
                                if (c.Y > this.Height || c.Y + c.Height < 0 ||
                                    absRect.y + absRect.height < a.y ||
                                    absRect.y > a.y + a.height ||
                                    absRect.y + absRect.height < 0 ||
                                    absRect.y > GDI.s_ScreenHeight//这个不要给alpha惹麻烦
                                    )
                                {
                                    ControlPassed++;
                                    c.Y = y;
                                    continue;
                                }
                            ControlDrawed++;
                            CheckTopControl(c);
                            c.OnGUI();
                            if (afterDraw != null)
                            {
                                afterDraw(c);
                            }
                            c.Y = y;
                        }
                        this.AfterDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                    }
                    GDIAPI.EndGroup();
                    // The scroll indicator is drawn only for the container owning the current
                    // touch or fling. It comes after the group is closed so it stays fixed, and it
                    // is hidden while overscrolled by more than 0.1.
                    if (TopScrollbarContainer == this)//处于最上层的被单独绘制  在滚动完成后
                    {
                        if (this.ScrollPosition.y >= -0.1f && this.ScrollPosition.y <= innerControlRect.height - rect.height + 0.1f)
                        {
                            // The track is sb + 2*sbc = 10 units wide against the right edge, in
                            // gray brightened by 1.5 (0.5 becomes 0.75 per channel), and the thumb
                            // is 8 wide. scrollRatio maps content to view: Height 300 and content
                            // 900 give 1/3, a thumb (300 - 2) / 3 = 99 tall, and scroll 300 puts
                            // it 100 down.
                            float sb = 8;//滚动条宽度 
                            float sbc = 1;//滚动条边框
                            var fixg = new Rect(X + Width - sb - sbc * 2, Y, sb + sbc * 2, Height);
                            var c = Color.gray;
                            c.r *= 1.5f;
                            c.g *= 1.5f;
                            c.b *= 1.5f;
                            GDIAPI.DrawTexture(fixg,
                            GDI.GetSingleColorTexture(c));
                            float scrollRatio = this.Height / innerControlRect.height;
                            int scrollHeight = (int)((this.Height - sbc * 2) * scrollRatio);
                            int scrollY = (int)(this.ScrollPosition.y * scrollRatio);
                            var scrballR = new Rect(X + Width - sbc - sb, Y + scrollY + sbc, sb, scrollHeight);
                            GDIAPI.DrawTexture(scrballR, GDI.GetSingleColorTexture(Color.gray));
                        }
                    }

                    // Skips the non-scrolling paths and goes straight to border and focus.
                    goto next;
                }
            }
            // Fixed path: children are drawn in the client rect with no scroll offset or Y shift,
            // under the same culling.
            if (this.ScrollStyle == ScrollStyle.Bound || this.ScrollStyle == ScrollStyle.VisibleBorder)
            {
                GDIAPI.BeginGroup(rect, 0, 0);
                lock (this.Controls)
                {
                    this.BeforeDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        Control c = this.Controls[i];
                        if (!c.Visible)
                            continue;
                        Rect absRect = GDI.GetAbsRectWithParent(c, ref enable);
                        if (!DrawAllInnerControl)
                            if (c.Y > this.Height || c.Y + c.Height < 0 ||
                                absRect.y + absRect.height < a.y ||
                                absRect.y > a.y + a.height ||
                                absRect.y + absRect.height < 0 ||
                                absRect.y > GDI.s_ScreenHeight//这个不要给alpha惹麻烦
                                )
                            {
                                ControlPassed++;
                                continue;
                            }
                        ControlDrawed++;
                        CheckTopControl(c);

                        c.OnGUI();
                        if (afterDraw != null)
                        {
                            afterDraw(c);
                        }
                    }
                    this.AfterDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                }
                GDIAPI.EndGroup();
            }
            else //绘制跟随
            {
                // Follow path for other styles: the group starts at the offset origin but is sized
                // to the children's bounds instead of the client rect.
                GDIAPI.BeginGroup(new Rect(this.X + this.InternalOffset.x, this.Y + this.InternalOffset.y, innerControlRect.width, innerControlRect.height), 0, 0);
                lock (this.Controls)
                {
                    this.BeforeDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        Control c = this.Controls[i];
                        if (!c.Visible)
                            continue;


                        Rect absRect = GDI.GetAbsRectWithParent(c, ref enable);
                        if (!DrawAllInnerControl)
                            if (c.Y > this.Height || c.Y + c.Height < 0 ||
                                absRect.y + absRect.height < a.y ||
                                absRect.y > a.y + a.height ||
                                absRect.y + absRect.height < 0 ||
                                absRect.y> GDI.s_ScreenHeight//这个不要给alpha惹麻烦
                                )
                            {
                                ControlPassed++;
                                continue;
                            }
                        ControlDrawed++;
                        CheckTopControl(c);
                        c.OnGUI();
                        if (afterDraw != null)
                        {
                            afterDraw(c);
                        }
                    }
                    this.AfterDraw((int)this.ScrollPosition.x, (int)this.ScrollPosition.y, (int)innerControlRect.width, (int)innerControlRect.height);
                }
                GDIAPI.EndGroup();
            }
        // All paths meet here. DrawFocus, set to KbdHandler.DrawFocusDefault by the constructor,
        // is called last so the focus mark is drawn over border and children.
        next:
            this.DrawBorder();

            if (this.DrawFocus != null)
            {
                this.DrawFocus(this);
            }
        }
    }
}
