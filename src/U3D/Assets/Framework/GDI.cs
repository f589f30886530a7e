/*
 * Static GUI host for a Unity app, driven once per frame by OnGUI: Update handles touches, keys
 * and Escape; Draw paints the front window, then the first message box and the current menu over a
 * half-transparent grey overlay; Event runs timers and per-frame callbacks; DrawLog paints
 * diagnostics. Windows sit in WindowList with the front at index 0, and Add, Active and Remove
 * reorder it under a lock on the list. Actions queued by SetAction run one at a time on a
 * background worker thread that Event keeps alive. Other threads reach the GUI through
 * InvokeInMainThread, which queues a callback and blocks until the next frame runs it. Init must
 * run first to set the logical screen size and scale.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

using UnityEngine;

using U3D.Assets.EnterpriseEdu;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using U3D.Assets.Other.UserException;
using U3D.Assets.Resource;

namespace U3D.Assets.Framework
{
	internal class GDI
	{
		public delegate bool InternalCall();

		public static bool UseSystemScale = false;
		public static int 截屏索引 = 0;
		/// <summary>
		/// Written to Screen.orientation at the start of every OnGUI, and read by ScreenWidth and
		/// ScreenHeight to decide whether to swap the stored sizes.
		/// </summary>
		public static ScreenOrientation ScreenOrientation = ScreenOrientation.Portrait;

		/// <summary>
		/// Logical width for the current orientation. For example, with s_ScreenWidth 720 and
		/// s_ScreenHeight 1280, any orientation other than the two portrait ones returns 1280.
		/// </summary>
		public static int ScreenWidth
		{
			get
			{
				if (ScreenOrientation != ScreenOrientation.Portrait && ScreenOrientation != ScreenOrientation.PortraitUpsideDown)
					return s_ScreenHeight;
				return s_ScreenWidth;
			}
		}

		public static int ScreenHeight
		{
			get
			{
				if (ScreenOrientation != ScreenOrientation.Portrait && ScreenOrientation != ScreenOrientation.PortraitUpsideDown)
					return s_ScreenWidth;
				return s_ScreenHeight;
			}
		}

		/// <summary>
		/// Logical portrait size set by Init; the width equals the expected width passed to Init,
		/// and the height is scaled to match.
		/// </summary>
		public static int s_ScreenWidth = 0;
		public static int s_ScreenHeight = 0;
		public static int ScreenDeviceWidth = 0;
		public static int ScreenDeviceHeight = 0;
		public static IMsgBoxProvider MsgBoxProvider = new MsgBoxProvider();
		/// <summary>
		/// Init replaces this with ExpectWidth / 25; SetAction ignores touches whose distance is
		/// this value or more.
		/// </summary>
		public static int MaxTouchOffset = 25;
		public static int ActionCount = 0;
		public static int FrameCount = 0;
		public static int MsFromLastFrame = 0;
		public static int CurTick = 0;
		public static UnityEngine.Font DefaultFont = null;
		public static float GUIWidthScale = 1.0f;
		public static int Padding = 14;
		public static bool ShowTotalInfo = false;
		public static bool DontDownloadPicture = false;
		public static Window s_TopWindow = null;
		public static bool UserDebug = false;
		public static bool IsLoading = false;
		public static Thread s_ActionThread = null;
		public static int s_LastUpdateTick = 0;
		public static string AppDataPath = UnityEngine.Application.persistentDataPath;

		public static Control MouseTopControl = null;

		public static ILoading Loading = new SimpleLoading();

		/// <summary>
		/// One cached one-pixel texture per colour, filled by GetSingleColorTexture and never
		/// emptied.
		/// </summary>
		private static Dictionary<Color, TextureObj> ColorList = new Dictionary<Color, TextureObj>();
		public static List<Window> WindowList = new List<Window>();

		private static Dictionary<Action, Timer> TimerList = new Dictionary<Action, Timer>();  //定时器
		private static List<InternalCall> InternalList = new List<InternalCall>();  //执行序列
		public static List<Action> CurrentAction = new List<Action>();  //执行序列
		/// <summary>
		/// Smallest touch distance accepted so far; Event resets it to int.MaxValue / 2 at the end
		/// of each frame, so the first touch action of a frame always gets in.
		/// </summary>
		private static int ActionDistance = 0;
		public static Control CurrentMenu = null;

		public static void Init(int realwidth, int realheight, int ExpectWidth)
		{
			// A positive 截屏索引 replaces the real device size with one fixed pair per index from 1
			// to 6; any other positive value leaves it unchanged.
			if (截屏索引 > 0)
			{
				switch (截屏索引)
				{
					case 1: realwidth = 640; realheight = 960; break;
					case 2: realwidth = 640; realheight = 1136; break;
					case 3: realwidth = 750; realheight = 1334; break;
					case 4: realwidth = 768; realheight = 1024; break;
					case 5: realwidth = 621; realheight = 1104; break;
					case 6: realwidth = 1024; realheight = 1366; break;
				}
			}
			// Clearing the main thread makes IsMainThread true everywhere until the next OnGUI
			// records the real thread, so InvokeInMainThread runs inline meanwhile.
			GDI.s_MainThread = null;
			ScreenDeviceWidth = realwidth;
			ScreenDeviceHeight = realheight;
			// Example: a real size of 1080x1920 with ExpectWidth 720 gives a scale of 1.5, a
			// logical size of 720x1280 and MaxTouchOffset 28.
			GUIWidthScale = (float)ScreenDeviceWidth / (float)ExpectWidth;
			s_ScreenWidth = ExpectWidth;
			s_ScreenHeight = (int)(ScreenDeviceHeight / GUIWidthScale);

			MaxTouchOffset = ExpectWidth / 25;
			DefaultFont = UnityEngine.Resources.Load<UnityEngine.Font>("Other/System/simhei");

			U3D.Assets.Resource.Other.Init();
		}

		/// <summary>
		/// Cached one-pixel texture per colour. The texture is built on the main thread, and the
		/// lock guards the lookup, and against a second thread adding the same colour first.
		/// </summary>
		public static TextureObj GetSingleColorTexture(Color c)
		{
			lock (ColorList)
			{
				if (ColorList.ContainsKey(c))
					return ColorList[c];
			}
			TextureObj texture = null;

			InvokeInMainThread(delegate ()
			{
				texture = new TextureObj(1, 1);
				((CommonTextureObj)texture.data).SetPixel_MT(0, 0, c);
				((CommonTextureObj)texture.data).Apply_MT();
				lock (ColorList)
				{
					if (!ColorList.ContainsKey(c))
						ColorList.Add(c, texture);
				}
			});
			// If two callers race on the same colour, each gets the texture it built, but only the
			// first one is kept in the cache.
			return texture;
		}

		/// <summary>
		/// Sums each parent's position and InternalOffset up to the root, ignoring scrolling.
		/// Example: a child at (10,5) inside a parent at (100,200) with offset (2,3) gives
		/// (112,208).
		/// </summary>
		public static Rect GetAbsRect(Control c)
		{
			var rect = new Rect(c.X, c.Y, c.Width, c.Height);
			while (c.Parent != null)
			{
				rect.x += c.Parent.X + c.Parent.InternalOffset.x;
				rect.y += c.Parent.Y + c.Parent.InternalOffset.y;
				c = c.Parent;
			}
			return rect;
		}
		
		/// <summary>
		/// Like GetAbsRect but subtracts each parent's ScrollPosition, and reports enabled only if
		/// the control and every ancestor are enabled.
		/// </summary>
		public static Rect GetScreenRect(Control c, ref bool enable)
		{
			Rect rect = new Rect(c.X, c.Y, c.Width, c.Height);
			enable = c.Enabled;
			while (c.Parent != null)
			{
				rect.x += c.Parent.X + c.Parent.InternalOffset.x - c.Parent.ScrollPosition.x;
				rect.y += c.Parent.Y + c.Parent.InternalOffset.y - c.Parent.ScrollPosition.y;
				enable = enable && c.Parent.Enabled;
				c = c.Parent;
			}
			return rect;
		}

		/// <summary>
		/// 返回父控件与子控件都拥有的区域，注意，它返回的坐标是绝对坐标
		/// </summary>
		public static Rect GetAbsRectWithParent(Control c, ref bool enable)
		{
			var result = GetAbsRect(c);
			enable = c.Enabled;
			while (c.Parent != null)
			{
				c = c.Parent;
				var pRect = GetAbsRect(c);
				var x = System.Math.Max(pRect.x, result.x);
				var y = System.Math.Max(pRect.y, result.y);
				// Intersects with each ancestor in turn. Example: a child at x 50 with width 100
				// inside a parent at x 0 with width 120 gives x 50, width min(120,150) - 50 = 70;
				// without overlap the size comes out zero or negative.
				result.width = System.Math.Min(pRect.width + pRect.x, result.width + result.x) - x;
				result.height = System.Math.Min(pRect.height + pRect.y, result.height + result.y) - y;
				result.x = x;
				result.y = y;
				enable = enable && c.Enabled;
			}
			return result;
		}

		public static void Add(Window window)
		{
			lock (WindowList)
			{
				// A newly added window goes to the front and becomes the one Draw paints, unless
				// it is a message box.
				WindowList.Insert(0, window);
			}
		}

		/// <summary>
		/// Per-frame callbacks: Event calls each one once per frame and drops it once it returns
		/// true. The same delegate instance is not added twice.
		/// </summary>
		public static bool AddTimer(InternalCall t)
		{
			lock (InternalList)
			{
				if (!InternalList.Contains(t))
				{
					InternalList.Add(t);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Keyed by the timer's action, so a second timer with the same action is rejected with
		/// false.
		/// </summary>
		public static bool AddTimer(Timer t)
		{
			lock (TimerList)
			{
				if (!TimerList.ContainsKey(t.m_action))
				{
					TimerList.Add(t.m_action, t);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Matches the exact runtime type, not subclasses, and takes the first hit from the front;
		/// the window is then moved to the front and told it is active.
		/// </summary>
		public static bool Active(Type t)
		{
			Window window = null;
			lock (WindowList)
			{
				foreach (var w in WindowList)
				{
					if (w.GetType() == t)
					{
						window = w;
						break;
					}
				}
			}
			if (window != null)
			{
				lock (WindowList)
				{
					WindowList.Remove(window);
					WindowList.Insert(0, window);
				}
				window.OnActive();
				return true;
			}
			return false;
		}

		/// <summary>
		/// If no window of type T is found, the passed-in value is kept, and when it is not null it
		/// is still inserted at the front and activated.
		/// </summary>
		public static void Active<T>(ref T window) where T: Window
		{
			lock (WindowList)
			{
				foreach (var w in WindowList)
				{
					if (w.GetType() == typeof(T))
					{
						window = w as T;
						break;
					}
				}
			}
			if (window != null)
			{
				lock (WindowList)
				{
				    WindowList.Remove(window);
				    WindowList.Insert(0,window);
				}
				window.OnActive();
			}
		}

		public static void Info(string info)
		{
			// The message stays for 3 seconds plus 30 ms per character; a 20-character message
			// lasts 3600 ms.
			int existtime = 3000 + info.Length * 30;
			int tick = Platform.GetTickCount() + existtime;
			int fontsize = s_ScreenWidth / 20;
			GDI.InvokeInMainThread(delegate ()
			{
				var temp = new GUIContent(info);
				// Registered from the main thread and called each frame by Event; the red text's
				// alpha falls from 1 toward 0 as the deadline nears, and returning true after the
				// deadline removes it.
				AddTimer(delegate() {
					GUI.skin.label.fontSize = fontsize;
					GUI.skin.label.wordWrap = true;
					Color c1 = Color.red, c2 = Color.white;
					float lencolor = (float)(tick - Platform.GetTickCount()) / (float)existtime;
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					c1.a = lencolor;
					GUI.skin.label.normal.textColor = c1;
					lencolor *= 10;
					lencolor = (int)lencolor;
					lencolor /= 10;
					c2.a = lencolor;
					GDIAPI.Label(new Rect(20, 20, GDI.s_ScreenWidth - 40, GDI.s_ScreenHeight - 40), temp);
					if (Platform.GetTickCount() > tick)
						return true;
					return false;
				});
			});
		}

		public static void Remove(Window window)
		{
			lock (WindowList)
			{
				WindowList.Remove(window);
			}
		}

		/// <summary>
		/// Checks index 0 only, so a message box at the front also counts as the top window.
		/// </summary>
		public static bool IsTopWindow(Window window)
		{
			if (WindowList.Count <= 0)
				return false;
			return WindowList[0] == window;
		}

		/// <summary>
		/// A negative distance appends the action unconditionally. A touch distance is dropped when
		/// it reaches MaxTouchOffset, when the action is already queued or while loading; otherwise
		/// the closest touch of the frame wins. Example with MaxTouchOffset 28: a touch at 10 is
		/// inserted at the head, one at 5 then replaces it, and a later one at 12 is ignored.
		/// </summary>
		public static void SetAction(Action action, int distance = -1)
		{
			if (action == null)
				return;
			lock (CurrentAction)
			{
				if (distance < 0)
				{
					CurrentAction.Add(action);
				}
				else
				{
					if (distance >= MaxTouchOffset)
						return;
					if (CurrentAction.Contains(action))
						return;
					if (IsLoading)
						return;
					if (distance <= ActionDistance)
					{
						if (ActionDistance > MaxTouchOffset || CurrentAction.Count == 0)
							CurrentAction.Insert(0, action);
						else
							CurrentAction[0] = action;
						ActionDistance = distance;
					}
				}
			}
		}

		/// <summary>
		/// Passing null clears the menu; a menu that Draw later sees hidden is cleared there.
		/// </summary>
		public static void SetMenu(Control menu)
		{
			CurrentMenu = menu;
			if (CurrentMenu != null)
				CurrentMenu.Visible = true;
		}

		public static bool IsMainThread()
		{
			return s_MainThread == Thread.CurrentThread || s_MainThread == null;
		}

		/// <summary>
		/// Off the main thread this queues a one-shot callback and polls every 10 ms until the next
		/// frame runs it; an exception from the action is reported and still releases the waiting
		/// thread.
		/// </summary>
		public static void InvokeInMainThread(Action action)
		{
			if (IsMainThread())
			{
				action.Invoke();
			}
			else
			{
				bool done = false;
				AddTimer(delegate()
				{
					try
					{
						action.Invoke();
						done = true;
					}
					catch (Exception ex)
					{
						done = true;
						DoException("等待", ex);
					}
					return true;
				});
				while (!done)
				{
					Thread.Sleep(10);
				}
			}
		}

		/// <summary>
		/// In debug builds the message gains the extra fields of known exception types and a stack
		/// trace; otherwise only a NullReferenceException gets its trace. Messages shorter than 10
		/// characters show as a fading Info line, longer ones as an error box titled with the tag.
		/// Any failure while reporting is swallowed.
		/// </summary>
		public static void DoException(string tag, Exception ex)
		{
			try
			{
				string info = ex.Message;
				if (Toolkit.IsDebug())
				{
					if (ex is NetworkException)
					{
						info += "\r\n" + (ex as NetworkException).URL;
						info += "\r\n" + (ex as NetworkException).Info;
					}
					if (ex is ServiceDataError)
					{
						info += "\r\n" + (ex as ServiceDataError).URL;
					}
					if (ex is JsonParseError)
					{
						info += "\r\n" + (ex as JsonParseError).JSON;
					}
					if (ex is ImageFormatError)
					{
						info += "\r\n" + (ex as ImageFormatError).URL;
					}
					if (ex.InnerException != null)
					{
						info += "\r\n" + ex.InnerException.Message;
						info += "\r\n" + ex.InnerException.StackTrace;
					}
					else
					{
						info += "\r\n" + ex.StackTrace;
					}
				}
				else
				{
					if (ex is NullReferenceException)
					{
						info += "\r\nNullReferenceException:" + ex.StackTrace;
					}
				}
				if (info.Length < 10)
				{
					Info(tag + ":" + info);
				}
				else
				{
					MessageBox.Error(info, false).SetTitle(tag);
				}
			}
			catch { }
		}

		private static void Update()
		{
			Touches.Update();
			int tick = Platform.GetTickCount();

			KbdHandler.OnKey_MT();
			// Escape is handled at most once per 500 ms while held. A running action is aborted
			// first if Service.Abort succeeds; otherwise a visible menu is hidden, or the front
			// window gets OnBack and is closed when it returns false.
			if (UnityEngine.Input.GetKey(KeyCode.Escape) && tick - s_LastUpdateTick > 500)
			{
				s_LastUpdateTick = tick;
				if (CurrentAction != null && CurrentAction.Count > 0 && s_ActionThread != null && s_ActionThread.IsAlive)
				{
					if (Service.Abort())
					{
						return;
					}
				}
				if (CurrentMenu != null && CurrentMenu.Visible)
				{
					CurrentMenu.Visible = false;
				}
				else if (WindowList.Count > 0)
				{
					var window = WindowList[0];
					if (!window.OnBack())
						window.Close();
				}
			}
		}

		public static string Log = "";
		public static Thread s_MainThread = null;
		public static Thread s_LogStackThread = null;

		/// <summary>
		/// The trace is taken from the calling thread; the thread argument only supplies the id
		/// written into each line. Every frame becomes one line appended to logcst.txt under
		/// AppDataPath, and a null thread lands in the catch.
		/// </summary>
		public static void LogStack(string log, Thread thread)
		{
			try
			{
				StackTrace st = new StackTrace();
				string t = log + "(" + thread.ManagedThreadId.ToString() + ")";
				foreach (StackFrame sf in st.GetFrames())
				{
					string desc = t + "(" + sf.GetFileName() + ",第" + sf.GetFileLineNumber() + "行)-";
					do
					{
						if (sf.GetMethod() == null)
							break;
						if (sf.GetMethod().DeclaringType != null)
							desc += sf.GetMethod().DeclaringType.FullName + ".";
						desc += sf.GetMethod().Name + "()" + (string.IsNullOrEmpty(log) ? "" : ":" + log + "|") + (GDI.IsLoading ? "等待" : "空闲");
					} while (false);
					File.AppendAllText(GDI.AppDataPath + "/logcst.txt", desc + "\r\n");
				}
			}
			catch (Exception ex)
			{
				File.AppendAllText(GDI.AppDataPath + "/logcst.txt", ex.Message);
				File.AppendAllText(GDI.AppDataPath + "/logcst.txt", ex.StackTrace);
			}
		}

		/// <summary>
		/// Every 20 seconds compares FrameCount; if no frame was drawn meanwhile, it writes stack
		/// lines for the four threads and ends, otherwise it appends the round number to the log
		/// file.
		/// </summary>
		private static void CheckDeadLock(string logfile)
		{
			for (int i = 0; i < Int32.MaxValue; i++)
			{
				int lastframe = GDI.FrameCount;
				Thread.Sleep(20 * 1000);
				if (lastframe == GDI.FrameCount)
				{
					LogStack(logfile, GDI.s_MainThread);
					LogStack(logfile, GDI.s_ActionThread);
					LogStack(logfile, Service.s_CmdLoadThread);
					LogStack(logfile, Service.s_DlLoadThread);
					break;
				}
				else
				{
					File.AppendAllText(logfile, i + ",");
				}
			};
		}

		/// <summary>
		/// Runs only in debug builds, and starts no second watcher while one is alive.
		/// </summary>
		private static void CheckStackLogThread()
		{
			do
			{
				if (!Toolkit.IsDebug())
					break;
				if (s_LogStackThread != null && s_LogStackThread.IsAlive)
					break;
				string logfullpath = Path.Combine(AppDataPath, "logstack.txt");
				s_LogStackThread = new Thread(() => CheckDeadLock(logfullpath));
				s_LogStackThread.Start();
			} while (false);
		}

		private static void DrawLog()
		{
			if (ShowTotalInfo)
				Total();
			if (!string.IsNullOrEmpty(Log))
			{
				GUI.skin.label.fontSize = 24;
				GUI.skin.label.normal.textColor = Color.red;
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				int w = 0;
				int h = 0;
				GDIAPI.LabelAutoSize(new Rect(0, 0, ScreenWidth, ScreenHeight), Log, false, true, FontStyle.Normal, ref w, ref h);
				// Log is built up during a frame, drawn once and then cleared, so text added after
				// this point shows on the next frame.
				Log = "";
			}

			if (ShowTotalInfo)
			{
				// Blinking indicator that changes colour every 10 frames; for example frame 25
				// gives 25 / 10 % 3 = 2, blue.
				switch (FrameCount / 10 % 3)
				{
					case 0:
						GDIAPI.DrawTexture(new Rect(1, 1, 4, 4), GetSingleColorTexture(Color.red));
						break;
					case 1:
						GDIAPI.DrawTexture(new Rect(1, 1, 4, 4), GetSingleColorTexture(Color.green));
						break;
					case 2:
						GDIAPI.DrawTexture(new Rect(1, 1, 4, 4), GetSingleColorTexture(Color.blue));
						break;
				}
			}
		}

		public static string GetTotal()
		{
			string rtn = "";
			rtn += "已绘帧数量:" + FrameCount + "\r\n";
			lock (WindowList)
			{
				foreach (var c in WindowList)
				{
					rtn += c.GetType() + "\r\n";
				}
			}
			return rtn;
		}

		private static void Total()
		{
			if (ShowTotalInfo)
			{
				GDI.Log += GetTotal() + "\r\n";
				GDI.Log += Service.GetTotal() + "\r\n";
				GDI.Log += Container.GetTotal() + "\r\n";
				GDI.Log += TextureMgr.GetTotal_MT() + "\r\n";
				GDI.Log += "即时消息登录发包:" + WSMgr.SendLoginPckCount + "\r\n";
			}
		}

		private static void Draw()
		{
			Container.ControlDrawed = 0;
			Container.ControlPassed = 0;
			lock (WindowList)
			{
				Window topWindow = null;
				bool hasMsgBox = false;
				// Null entries are removed in place, with the index stepped back so none is
				// skipped. The top window is the first window from the front that is not a message
				// box, and the scan stops once that and a message box have both been seen.
				for (int i = 0; i < WindowList.Count; i++)
				{
					if (WindowList[i] == null)
					{
						WindowList.RemoveAt(i);
						--i;
						continue;
					}
					if (WindowList[i] is IMsgBox)
					{
						hasMsgBox = true;
						if (topWindow != null)
							break;
					}
					else
					{
						if (topWindow == null)
							topWindow = WindowList[i];
					}
				}
				s_TopWindow = topWindow;
				if (topWindow != null)
				{
					// The front window is drawn disabled while a message box or menu covers it.
					GUI.enabled = !hasMsgBox && CurrentMenu == null;
					topWindow.OnGUI();
					GUI.enabled = !IsLoading;
				}
				if (hasMsgBox)
				{
					Color c = Color.gray;
					c.a /= 2;
					GDIAPI.DrawTexture(new Rect(0, 0, ScreenWidth, ScreenHeight), GDI.GetSingleColorTexture(c));
					// Only the message box nearest the front is drawn.
					for (int i = 0; i < WindowList.Count; i++)
					{
						if (WindowList[i] is IMsgBox)
						{
							GUI.enabled = !IsLoading;
							WindowList[i].OnGUI();
							GUI.enabled = !IsLoading;
							break;
						}
					}
				}
				if (CurrentMenu != null)
				{
					if (CurrentMenu.Visible)
					{
						Color c = Color.gray;
						c.a /= 2;
						GDIAPI.DrawTexture(new Rect(0, 0, ScreenWidth, ScreenHeight), GDI.GetSingleColorTexture(c));
						CurrentMenu.X = (ScreenWidth - CurrentMenu.Width) / 2;
						CurrentMenu.Y = (ScreenHeight - CurrentMenu.Height) / 2;
						CurrentMenu.OnGUI();
						// The full-screen clear button sits over the menu, so a tap that yields 1
						// or less hides the menu, and the next frame clears CurrentMenu.
						if (GDIAPI.Button(new Rect(0, 0, ScreenWidth, ScreenHeight), GetSingleColorTexture(Color.clear)) <= 1)
						{
							CurrentMenu.Visible = false;
						}
					}
					else
					{
						CurrentMenu = null;
					}
				}
			}
			// The loading indicator shows only while an action is queued and the worker is alive
			// to run it.
			if (GDI.CurrentAction.Count > 0 && s_ActionThread != null && s_ActionThread.IsAlive)
			{
				Loading.Draw();
			}
			Touches.OnGUI();
		}

		private static void Event()
		{
			ActionDistance = int.MaxValue / 2;
			if (s_ActionThread == null || s_ActionThread.IsAlive == false)
			{
				// A single worker runs queued actions in order; the entry is removed only after it
				// finishes, so Draw shows the loading indicator while it runs. A new worker is
				// started when this one is no longer alive. It is a background thread, so it does
				// not keep the process alive once the GUI has ended.
				s_ActionThread = new Thread(delegate()
				{
					while (true)
					{
						Thread.Sleep(10);
						if (CurrentAction.Count > 0)
						{
							Action theAction = null;
							try
							{
								ActionCount++;
								lock (CurrentAction)
									theAction = CurrentAction[0];
								if (theAction != null)
									theAction();
							}
							catch (Exception ex)
							{
								DoException("事件", ex);
							}
							// A touch may have inserted a new action ahead of this one meanwhile:
							// the entry that ran is removed, not the head.
							lock (CurrentAction)
								CurrentAction.Remove(theAction);
						}
					}
				});
				s_ActionThread.IsBackground = true;
				s_ActionThread.Start();
			}
			lock (TimerList)
			{
				foreach (var temp in TimerList)
				{
					temp.Value.Run();
				}
			}

			lock (InternalList)
			{
				// Walks backwards so RemoveAt does not skip entries; callbacks added during the
				// walk land at the end and first run on the next frame.
				for (int i = InternalList.Count - 1; i >= 0; --i)
				{
					if (InternalList[i]())
						InternalList.RemoveAt(i);
				}
			}
		}

		public static void OnGUI()
		{
			try
			{
				// Recorded every frame so IsMainThread and InvokeInMainThread know which thread
				// draws.
				GDI.s_MainThread = Thread.CurrentThread;
				GDI.FrameCount++;
				int tick = Platform.GetTickCount();
				GDI.MsFromLastFrame = tick - GDI.CurTick;
				GDI.CurTick = tick;
				GDI.MouseTopControl = Container.MouseTopControl;
				Screen.orientation = GDI.ScreenOrientation;
				// With a positive 截屏索引 the statistics are turned off and the GUI is drawn through
				// a rotation with a shift of ScreenDeviceHeight.
				if (截屏索引 > 0)
				{
					ShowTotalInfo = false;
					GUI.matrix = Matrix4x4.TRS(new Vector3(ScreenDeviceHeight, 0, 0), Quaternion.FromToRotation(Vector3.down, Vector3.right), new Vector3(1, 1, 1));
				}
				// Input is handled before drawing, and timers and callbacks run after it.
				Update();
				Draw();
				Event();
				DrawLog();
			}
			catch (Exception e)
			{
				// Outside debug builds a failing frame is swallowed so the next frame still runs.
				if (Toolkit.IsDebug())
					throw e;
			}
		}
	}
}
