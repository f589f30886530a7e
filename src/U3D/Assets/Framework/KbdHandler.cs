/*
 * Drives keyboard navigation for the window stack: each frame OnKey_MT reads the arrow and Enter
 * keys but acts only on the frame a key is released. It picks the first message box in
 * GDI.WindowList, or else GDI.s_TopWindow, and rebuilds the list of enabled clickable controls
 * inside it. A short press then moves that window's Focus to the nearest control in the arrow's
 * direction, or fires the focused control's OnClick on Enter. A key held over 500 ms instead
 * scrolls the nearest waterfall or scrollable ancestor. DrawFocusDefault reads the window cached
 * by the last OnKey_MT call to outline the focused control.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using U3D.Assets.Framework.Controls;
using U3D.Assets.Framework.Style;
using UnityEngine;
using U3D.Assets.Other;

namespace U3D.Assets.Framework
{
	/// <summary>
	/// 键盘处理
	/// </summary>
	public class KbdHandler
	{
		/// <summary>
		/// Controls that Enter and the arrows can target, in depth-first order of the window tree;
		/// it is cleared and refilled on each handled key release, so it is only current right
		/// after OnKey_MT acts.
		/// </summary>
		private static List<Control> s_CanbeFocusList = new List<Control>();
        //锁定长按
        private static int lastUpdateTick = 0;
        /// <summary>
        /// Key seen held and the tick it started; both are left untouched on the frame a key is
        /// released, so downTick then still holds when that key went down and the hold length can
        /// be measured.
        /// </summary>
        private static UnityEngine.KeyCode downCode = UnityEngine.KeyCode.None;
        private static int downTick = 0;
  
		/// <summary>
		/// Refreshed on every OnKey_MT call, before any early return; DrawFocusDefault compares
		/// against it, so the outline follows the window chosen on the last call.
		/// </summary>
		private static UserControl.Window s_TopWindowOrMsgBox = null;
		/// <summary>
		/// Signature for routines that paint a focus marker for a control; DrawFocusDefault matches
		/// it.
		/// </summary>
		public delegate void DrawFocus(Control c);

		//将可以触发 点击 的元素加入 列表
		private static void GetCanbeFocusList(Container window)
		{
			foreach (Control c in window.Controls)
			{
              if (  (c is IClick) && c.Enabled && (c as IClick).OnClick != null)
				{
					s_CanbeFocusList.Add(c);
				}

				if (c is Container)
				{
					GetCanbeFocusList(c as Container);
				}
			}
		}



		/// <summary>
		/// Draws a gray box at 0.3 alpha reaching 3 pixels past every edge of c, only when c is the
		/// cached window's Focus; a 100x30 control at (10,20) gets a box at (7,17) sized 106x36. It
		/// uses c's X and Y as given, without converting to screen space.
		/// </summary>
		public static void DrawFocusDefault(Control c)
		{
			if (	s_TopWindowOrMsgBox != null  && s_TopWindowOrMsgBox.Focus == c)
			{
				int grow = 3;
				Color foColor = Color.gray;
				foColor.a = 0.3f;
			  
				GDIAPI.DrawTexture(new Rect( c.X - grow, c.Y - grow, c.Width + grow * 2, c.Height + grow * 2), GDI.GetSingleColorTexture(foColor));
			}
		}

		/// <summary>
		/// A message box anywhere in GDI.WindowList takes priority over GDI.s_TopWindow, and when
		/// several exist the one with the lowest index wins; the result is null when there is
		/// neither.
		/// </summary>
		private static UserControl.Window GetTopWindow() {
			UserControl.Window topWindowOrMsgBox = GDI.s_TopWindow;
			for(int i = 0; i < GDI.WindowList.Count; i++){
				if(GDI.WindowList[i] is UserControl.IMsgBox){
					topWindowOrMsgBox = GDI.WindowList[i];
					break;
				}
			}
			return topWindowOrMsgBox;
		}

		public static void OnKey_MT ()
		{
            int nTick = Platform.GetTickCount( );
		    // Each key is checked separately, so when several are released in one frame the later
		    // checks overwrite earlier ones: Enter beats Up, Up beats Down, Down beats Left, Left
		    // beats Right. Return is folded into KeypadEnter.
		    KeyCode keyNew = KeyCode.None;
			if (Input.GetKeyUp(KeyCode.RightArrow))
			{
				keyNew = KeyCode.RightArrow;
			}
			if (Input.GetKeyUp(KeyCode.LeftArrow))
			{
				keyNew = KeyCode.LeftArrow;

			}
			if (Input.GetKeyUp(KeyCode.DownArrow))
			{
				keyNew = KeyCode.DownArrow;
			}
			if (Input.GetKeyUp(KeyCode.UpArrow))
			{
				keyNew = KeyCode.UpArrow;
			}
			if (Input.GetKeyUp(KeyCode.KeypadEnter) ||Input.GetKeyUp(KeyCode.Return))
			{
				keyNew = KeyCode.KeypadEnter;
			}
			
            
            
            // Same priority order, but for keys currently held; this feeds only the hold timer.
            KeyCode code = KeyCode.None;
            if (Input.GetKey(KeyCode.RightArrow))
            {
                code = KeyCode.RightArrow;
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                code = KeyCode.LeftArrow;

            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                code = KeyCode.DownArrow;
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                code = KeyCode.UpArrow;
            }
            if (Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.Return))
            {
                code = KeyCode.KeypadEnter;
            }
            
            // Restart the hold timer whenever the held key changes, except on a release frame.
            // Example: Down pressed at tick 1000 sets downTick to 1000; on release at 1700 keyNew
            // is Down, so downTick stays 1000 and the 700 ms gap counts as a long press.
            if (downCode != code)
            {
                if (keyNew == KeyCode.None)
                {
                    downCode = code;
                    downTick = nTick;
                }
            }
			s_TopWindowOrMsgBox = GetTopWindow();


			if (s_TopWindowOrMsgBox == null)
			{
				return;
			}
			if (keyNew == KeyCode.None)
			{
				//不是按键响应消息，而是按键缩短的消息
				return;
			}
            // A release less than 100 ms after the last handled one is dropped, and lastUpdateTick
            // only advances when a release is handled.
            if (nTick < lastUpdateTick + 100)
            {
                return;
            }
            lastUpdateTick = nTick;
			s_CanbeFocusList.Clear();
			GetCanbeFocusList(s_TopWindowOrMsgBox);
			
			// Focus may point at a control that was removed, disabled or lost its handler since
			// the last key; it is cleared so navigation restarts from the first candidate.
			if (s_TopWindowOrMsgBox.Focus != null && !s_CanbeFocusList.Contains(s_TopWindowOrMsgBox.Focus))
			{
				s_TopWindowOrMsgBox.Focus = null;
			}
            //移动滚动条
            if (nTick - downTick >500)
            {
                // Long press: climb from the focus until a parent has EnableWaterfall; if none
                // does, focus ends at the root with no parent and the HasScroll search below runs
                // instead. Left, Right and Enter do nothing in this mode.
                Control focus = s_TopWindowOrMsgBox.Focus;
                if (focus != null && focus.Parent != null)
                {
                    while (focus.Parent != null)
                    {
                        if (focus.Parent.EnableWaterfall)
                        {
                            break;
                        }
                        else
                        {
                            focus = focus.Parent;
                        }
                    }
                }
                if( focus != null && focus.Parent != null)
                {
                    // The scroll step is the height of the focused control itself, not of the
                    // ancestor found; the waterfall handler is queued through GDI.SetAction with
                    // -1, and when that handler is unset the scroll is skipped too.
                    switch (keyNew)
                    {
                        case KeyCode.DownArrow:
                            if (focus.Parent.onWaterdown != null)
                            {
                                focus.Parent.ScrollPosition.y = focus.Parent.ScrollPosition.y + s_TopWindowOrMsgBox.Focus.Height;
                                GDI.SetAction(focus.Parent.onWaterdown, -1);
                            }
                            break;
                        case KeyCode.UpArrow:
                            if (focus.Parent.onWaterup != null)
                            {
                                focus.Parent.ScrollPosition.y = focus.Parent.ScrollPosition.y - s_TopWindowOrMsgBox.Focus.Height;
                                GDI.SetAction(focus.Parent.onWaterup, -1);
                            }
                            break;
                    }
                }
                else
                {
                    // No waterfall ancestor: scroll the nearest parent with HasScroll by the focus
                    // height, with no handler involved.
                    focus = s_TopWindowOrMsgBox.Focus;
                    while (focus != null && focus.Parent != null)
                    {
                        if (focus.Parent.HasScroll)
                        {
                            break;
                        }
                        else
                        {
                            focus = focus.Parent;
                        }
                    }
                    if (focus != null && focus.Parent != null)
                    {
                        switch (keyNew)
                        {
                            case KeyCode.DownArrow:
                                focus.Parent.ScrollPosition.y = focus.Parent.ScrollPosition.y + s_TopWindowOrMsgBox.Focus.Height;
                                break;
                            case KeyCode.UpArrow:
                                focus.Parent.ScrollPosition.y = focus.Parent.ScrollPosition.y - s_TopWindowOrMsgBox.Focus.Height;
                                break;
                        }
                    }
                }
            }
            else
            {
                
                switch (keyNew)
                {
                    // Enter queues the focused control's OnClick through GDI.SetAction instead of
                    // calling it here.
                    case KeyCode.KeypadEnter:
                        //触发点击事件
                        if (s_TopWindowOrMsgBox.Focus != null && s_TopWindowOrMsgBox.Focus is IClick)
                        {
                            if ((s_TopWindowOrMsgBox.Focus as IClick).OnClick != null)
                            {
                                GDI.SetAction((s_TopWindowOrMsgBox.Focus as IClick).OnClick, -1);
                            }
                        }
                        break;
                    case KeyCode.UpArrow:
                    case KeyCode.DownArrow:
                    case KeyCode.LeftArrow:
                    case KeyCode.RightArrow:
                        // With no focus the first collected control is chosen, which is the first
                        // clickable one in depth-first order; an empty list leaves focus null.
                        if (s_TopWindowOrMsgBox.Focus == null)
                        {
                            //一个元素都还没有的时候
                            //先默认 指向第0个
                            if ((s_CanbeFocusList.Count) > 0)
                            {
                                s_TopWindowOrMsgBox.Focus = s_CanbeFocusList[0];
                            }
                        }
                        else
                        {
                            //已经有指定对象 则判断 上下左右谁，离 得最近

                            bool enable = true;
                            // The same enable variable is passed to every GetScreenRect call
                            // below, and a candidate is skipped when it is false after its own
                            // call.
                            Rect focusRect = GDI.GetScreenRect(s_TopWindowOrMsgBox.Focus, ref enable);
                            Vector2 pos = new Vector2(focusRect.x + focusRect.width / 2, focusRect.y + focusRect.height / 2);
                            //b 是临近 第一层
                            Container parentcontainer = s_TopWindowOrMsgBox.Focus.Parent;
                            // Starting threshold, twice the 65535 base score, so any candidate
                            // scoring below it can be taken.
                            float minDistance = 65535 * 2;


                            string strlog = string.Empty;
                            // Focus is overwritten each time a better candidate is found; pos,
                            // focusRect and parentcontainer were captured first, so every score is
                            // still measured from the original control.
                            foreach (Control c in s_CanbeFocusList)
                            {
                                if (c == s_TopWindowOrMsgBox.Focus)
                                {
                                    continue;
                                }
                                Rect cRect = GDI.GetScreenRect(c, ref enable);
                                if (enable)
                                {
                                    Vector2 posc = new Vector2(cRect.x + cRect.width / 2, cRect.y + cRect.height / 2);

                                    // Score is 65535, minus the focus height for vertical keys or
                                    // its width for horizontal keys when the candidate shares the
                                    // focus's parent, plus Toolkit.DistanceFromRect from the focus
                                    // edge midpoint on the key's side. Example, Down with a
                                    // 20-high focus: a sibling at distance 30 scores 65545,
                                    // beating another container's control at 40 (65575) but not
                                    // one at 5 (65540).
                                    float distance = 65535;//远一点 这样 优选 同类关系进行判定
                                    if (c.Parent == parentcontainer)
                                    {
                                        if (keyNew == KeyCode.UpArrow || keyNew == KeyCode.DownArrow)
                                        {
                                            distance -= focusRect.height;
                                                    
                                        }
                                        else
                                        {
                                            distance -= focusRect.width;
                                        }
                                         
                                    }
                                    // A candidate counts only when its centre lies strictly beyond
                                    // the focus centre in the key's direction, so controls level
                                    // with the focus are never chosen and the focus stays put when
                                    // none qualifies.
                                    switch (keyNew)
                                    {
                                    	case KeyCode.UpArrow:
                                    		distance += Toolkit.DistanceFromRect((int)pos.x,(int)focusRect.y, cRect);
                                    		if (posc.y < pos.y && distance < minDistance)
                                    		{
                                    			minDistance = distance;
                                    			s_TopWindowOrMsgBox.Focus = c;
                    							strlog +=	">";
                                    		}
                                    	break;
                                    case KeyCode.DownArrow:
                                    distance += Toolkit.DistanceFromRect((int)pos.x,(int)focusRect.y + (int)focusRect.height, cRect);
                                    			if (posc.y > pos.y && distance < minDistance)
                                    {
                                            		minDistance = distance;
                                            		s_TopWindowOrMsgBox.Focus = c;
                                            		strlog +=	">";
                                    }
                                    break;
                                    case KeyCode.LeftArrow:
                                    distance += Toolkit.DistanceFromRect((int)focusRect.x, (int)pos.y, cRect);
                                    			if (posc.x < pos.x && distance < minDistance)
                                    {
                                            		minDistance = distance;
                                            		s_TopWindowOrMsgBox.Focus = c;
                                            		strlog +=	">";
                                    }
                                    break;
                                    case KeyCode.RightArrow:
                                    distance += Toolkit.DistanceFromRect((int)focusRect.x + (int)focusRect.width, (int)pos.y, cRect);
                                    	if (posc.x > pos.x && distance < minDistance) {
                                    	minDistance = distance;
                                            		s_TopWindowOrMsgBox.Focus = c;
                                    	strlog +=	">";
                                    	}
                                    break;
                                    }
                                }
                            }
                        }
                        // Bring the new focus into view: ViewRect starts in the parent's
                        // coordinates and is shifted by each non-scrolling ancestor's X, Y and
                        // InternalOffset until a parent with HasScroll is reached and given
                        // ScrollTo; with no such ancestor nothing scrolls.
                        if (s_TopWindowOrMsgBox.Focus != null && s_TopWindowOrMsgBox.Focus.Parent != null)
                        {
                            Control focus = s_TopWindowOrMsgBox.Focus;
                            Rect ViewRect = new Rect(focus.X, focus.Y, focus.Width, focus.Height);
                            while (focus.Parent != null)
                            {
                                if (focus.Parent.HasScroll)
                                {
                                    focus.Parent.ScrollTo(ViewRect);
                                    break;
                                }
                                else
                                {
                                    ViewRect.x += focus.Parent.X + focus.Parent.InternalOffset.x;
                                    ViewRect.y += focus.Parent.Y + focus.Parent.InternalOffset.y;
                                    focus = focus.Parent;
                                }
                            }
                        }
                        break;
                }
            }

			
		}
	}
}
