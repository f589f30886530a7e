/*
 * Wraps Unity textures, including multi-frame GIF data, in CommonTextureObj, which draws the
 * current frame with immediate-mode GUI and steps animated frames by each frame's delay as it is
 * drawn. TextureMgr maps URLs to weakly held TextureObj instances. GetTextureFromUrl hands back a
 * 1x1 gray placeholder at once, and LoadLocalTexture later fills it from a local file, a disk
 * cache file or an HTTP download. GetTotal_MT prunes dead or disposed cache entries at most every
 * 3000 ms and reports timing figures. Timer runs an action at a minimum interval, and Touches
 * turns touch or left-mouse input into TouchItem records in GUI coordinates, polled once per
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Threading;

namespace U3D.Assets.Framework
{
	/// <summary>
	/// Keeps its frames in data and acts on the frame at currentIndex; width and height are cached
	/// copies refreshed from that frame after size-changing calls and on each IsDisposed_MT check.
	/// </summary>
	public class CommonTextureObj{
		int m_width;
		int m_height;
		public int width { get { return m_width; } }
		public int height { get { return m_height; } }

		public string name { get; set; }

		UniGif.GifTexture[] data;
		/// <summary>
		/// Tick of the last frame change, or of the last draw while there is a single frame,
		/// compared against the frame delay in UpdateDraw.
		/// </summary>
		public int updateTick = 0;
		int currentIndex = 0;
		/// <summary>
		/// Set by Dispose or by IsDisposed_MT once the frame's texture is gone; no code here sets
		/// it back to false.
		/// </summary>
		public bool disposed = false;
		/// <summary>
		/// Each constructor builds a single frame with delay 0, so UpdateDraw never animates it
		/// until SetGif_MT supplies more frames.
		/// </summary>
		public CommonTextureObj(Texture2D temp) {
			data = new UniGif.GifTexture[1];
			data[currentIndex] = new UniGif.GifTexture(temp,0);
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		public CommonTextureObj(int w, int h) {
			data = new UniGif.GifTexture[1];
			data[currentIndex] = new UniGif.GifTexture(new Texture2D(w, h),0);
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		public CommonTextureObj(int w, int h, TextureFormat t, bool mipmap) {
			data = new UniGif.GifTexture[1];
			data[currentIndex] = new UniGif.GifTexture(new Texture2D(w, h, t, mipmap),0);
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		public void Resize_MT(int w, int h) {
			data[currentIndex].texture2d.Resize(w, h);
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		/// <summary>
		/// currentIndex is kept, so the new list must hold more than currentIndex frames; for an
		/// object that has only had one frame, any non-empty list works.
		/// </summary>
		public void SetGif_MT(List<UniGif.GifTexture> gifs) {
			data = gifs.ToArray();
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		public void Apply_MT() {
			data[currentIndex].texture2d.Apply();
			m_width = data[currentIndex].texture2d.width;
			m_height = data[currentIndex].texture2d.height;
		}

		/// <summary>
		/// Returns false when disposed, otherwise whatever Texture2D.LoadImage returns for the
		/// bytes.
		/// </summary>
		public bool LoadImage_MT(byte[] buf) {
			if (IsDisposed_MT()) return false;

			return data[currentIndex].texture2d.LoadImage(buf);
		}

		public void SetPixel_MT(int x, int y, Color c) {
			if (IsDisposed_MT()) return;
			data[currentIndex].texture2d.SetPixel(x, y, c);
		}

		public void SetPixels_MT(Color[] list) {
			if (IsDisposed_MT()) return;
			data[currentIndex].texture2d.SetPixels(list);
		}

		/// <summary>
		/// The frame is advanced before the disposed check, so IsDisposed_MT then tests and
		/// measures the frame that will actually be drawn.
		/// </summary>
		public void Draw_MT(Rect r) {
			UpdateDraw();
			if (IsDisposed_MT()) return;
			GUI.DrawTexture(r, data[currentIndex].texture2d);
		}


		/// <summary>
		/// r2 is in 0..1 texture coordinates, selecting the part of the frame to stretch over r.
		/// </summary>
		public void Draw_MT(Rect r,Rect r2){
			UpdateDraw();
			if (IsDisposed_MT()) return;
			GUI.DrawTextureWithTexCoords(r, data[currentIndex].texture2d,r2);
		}

		/// <summary>
		/// Advances at most one frame per call: with delaySec 0.1, a draw more than 100 ms after
		/// updateTick moves to the next frame and wraps to 0 after the last, so slow drawing shows
		/// frames late rather than skipping any.
		/// </summary>
		void UpdateDraw() {
			int current=  Other.Platform.GetTickCount();
			if (data != null) {
				if (data.Length > 1) {
					if (current - updateTick > data[currentIndex].delaySec * 1000) {
						updateTick = current;
						currentIndex++;
						currentIndex %= data.Length;
					}
				} else {
					updateTick = current;
				}
			}
		}


		/// <summary>
		/// Unity's == reports destroyed objects as null and reading a destroyed texture's size
		/// throws MissingReferenceException; either case marks the object disposed. While data is
		/// null the flag is returned unchanged.
		/// </summary>
		public bool IsDisposed_MT() {
						if (disposed==false&&data != null) {
							 try {
								if(data[currentIndex]==null||data[currentIndex].texture2d==null){
									disposed=true;
								}else{
									m_width = data[currentIndex].texture2d.width;
									m_height = data[currentIndex].texture2d.height;
								}
							} catch (MissingReferenceException) {
								disposed = true;
							}
						}
			return disposed;
			}
		
		/// <summary>
		/// Only drops frame references and does not destroy the Texture2D objects; the elapsed ms
		/// feed TextureMgr.MaxUnloadTime, which GetTotal_MT reports.
		/// </summary>
		public void Dispose() {
			int start=Other.Platform.GetTickCount();
			for (int i = 0; i < data.Length; i++) {
				if (data[i] != null) {
					data[i].texture2d = null;
					data[i] = null;
				}
			}
			int unloadTime = Other.Platform.GetTickCount ()-start;
			TextureMgr.MaxUnloadTime = Math.Max (TextureMgr.MaxUnloadTime, unloadTime);
			disposed = true;
		}

		~CommonTextureObj(){
			Dispose();
		}
	}
	class TextureMgr
	{

	
		public static Dictionary<string, WeakReference> s_textureCache = new Dictionary<string, WeakReference>();


		/// <summary>
		/// Set under GDI.AppDataPath by the first GetTempCacheFileName call.
		/// </summary>
		public static string s_textureCachePath = string.Empty;
		/// <summary>
		/// Reads the file on the calling thread and decodes on the main thread. The first three
		/// bytes pick the decoder: "GIF" goes to UniGif, "Ogg" replaces txt.data with a movie
		/// texture, anything else goes to LoadImage. Nothing is decoded when
		/// GDI.DontDownloadPicture is set, or when the file does not exist.
		/// </summary>
		public static void LoadLocalTexture(string path, TextureObj txt) {
			if (!File.Exists(path))
				return;
			byte[] buf = File.ReadAllBytes(path);
			if (GDI.DontDownloadPicture == false) { 
				GDI.InvokeInMainThread(delegate {
				// The coroutine's callback swaps the decoded frames into the existing
				// CommonTextureObj, so whoever already holds txt sees the animation without
				// getting a new object.
				if (buf.Length >= 3 && (char)buf[0] == 'G' &&(char)buf[1]=='I'&& (char)buf[2]=='F') {
					Main.s_Main.StartCoroutine(UniGif.GetTextureListCoroutine(Main.s_Main, buf, delegate(List<UniGif.GifTexture> list, int loopCount, int w, int h) {
						(txt.data as  CommonTextureObj).SetGif_MT(list);
					}, FilterMode.Bilinear, TextureWrapMode.Clamp, false));
				} else if (buf.Length >= 3 && (char) buf[0] == 'O' && (char) buf [1] == 'g' && (char) buf [2] == 'g') {
						// From here txt.data is no longer a CommonTextureObj, so "txt.data as
						// CommonTextureObj" yields null for this object.
						MMT.MobileMovieTexture mmt = new MMT.MobileMovieTexture ();
						txt.data = mmt;
						mmt.Path = path;
						mmt.Start ();
												
				} else {
                        // The decode time in ms is kept only as a maximum, shown by GetTotal_MT.
                        int tick = Other.Platform.GetTickCount();
						(txt.data as CommonTextureObj).LoadImage_MT(buf);
                        int usetick = Other.Platform.GetTickCount() - tick;
                        MaxLoadTime = Math.Max(MaxLoadTime, usetick);
				}
				});
			}
		}

		/// <summary>
		/// When true, the first GetTempCacheFileName call may delete the whole cache directory.
		/// </summary>
		public static bool RemoveCacheOnStart = true;
		public static string GetTempCacheFileName(string url) {
			if (string.IsNullOrEmpty(s_textureCachePath)) {
				s_textureCachePath = Path.Combine(GDI.AppDataPath, "textureCachePath");

				// The cache directory is wiped only on first use while nothing but this url's
				// placeholder is cached yet, so files belonging to live textures are not removed.
				// Delete failures are ignored.
				if (s_textureCache.Count <= 1) {
					try { 
						if (RemoveCacheOnStart && Directory.Exists(s_textureCachePath)) {
							Directory.Delete(s_textureCachePath, true);
						}
					} catch { }
				
					if (!Directory.Exists(s_textureCachePath)) {
						Directory.CreateDirectory(s_textureCachePath);
					}
				}

			}
			// Recreated on every call in case the directory was removed after first use.
			if (!Directory.Exists(s_textureCachePath)) {
				Directory.CreateDirectory(s_textureCachePath);
			}
			return Path.Combine(s_textureCachePath, url.ToLower().GetHashCode() + ".jpg");
		}

        public static int MaxLoadTime = 0;
        public static int MaxUnloadTime = 0;
		/// <summary>
		/// Rebuilt at most every 3000 ms; between rebuilds GetTotal_MT returns the previous text.
		/// </summary>
		static string totalInfo = string.Empty;
		public static string GetTotal_MT() {
			UpdateTotalInfo_MT();
			return totalInfo;
		}
		static int lastUnloadTick = 0;
		/// <summary>
		/// GC.Collect clears the weak cache entries of TextureObj instances that are no longer
		/// reachable, so the next UpdateTotalInfo_MT pass drops them.
		/// </summary>
		public static void UnloadUnusedTexture_MT() {
			
			Resources.UnloadUnusedAssets();
			GC.Collect ();
		}
	
		static void UpdateTotalInfo_MT() {
			int tick = Other.Platform.GetTickCount();
            // With lastUnloadTick 8000, a call at tick 10000 returns the old text; one at 11001
            // rebuilds it.
            if (tick - lastUnloadTick > 3000) { 
			    lastUnloadTick = tick;
                totalInfo = string.Empty;
                List<string> toRemove = new List<string>();
                // Keys are collected in toRemove and removed after the loop, since removing from a
                // dictionary during foreach throws.
                foreach (KeyValuePair<string, WeakReference> kv in s_textureCache) {


                    TextureObj target = (kv.Value.Target as TextureObj);

                    if (target == null) {
                        toRemove.Add(kv.Key);
                    }
                    else if (kv.Value.IsAlive == false || target.IsDisposed_MT() == true) {
                        // An entry that is still alive but reports itself disposed gets Dispose
                        // called before it is dropped.
                        target.Dispose();
                        toRemove.Add(kv.Key);
                    }
                    else {
                        if (Other.Toolkit.IsDebug()) {
							int index=kv.Key.IndexOf("/",8);
							totalInfo += (index >= 0 ? kv.Key.Substring(index) : kv.Key) + "\r\n";
                        }
                    }
                }
                // The summary gives the largest load ms, the largest unload ms, then the kept and
                // removed counts; kept is counted before the removals below.
                totalInfo+="\r\n图片加载耗时/释放耗时/有效/无效:"+MaxLoadTime+","+MaxUnloadTime+","+(s_textureCache.Count-toRemove.Count)+","+toRemove.Count;
                lock (s_textureCache)
                    foreach (string key in toRemove)
                        s_textureCache.Remove(key);
            }
		}
		public static TextureObj GetTextureFromUrl(string url) {
			if (!url.Contains("://")) {
				url = "file://" + url;
			}
			TextureObj ret = null;
			bool cached;
			lock (s_textureCache)
				cached = s_textureCache.ContainsKey(url);
			if (cached) {
				// The cache is written only on the main thread, under the lock that guards the
				// read above; ret is read right after, so this relies on InvokeInMainThread
				// having run the delegate by then.
				GDI.InvokeInMainThread(delegate {
					WeakReference wret = s_textureCache[url];
					TextureObj tret = wret.Target as TextureObj;
					// A dead, null or disposed entry is removed, so the code below creates a fresh
					// placeholder for this url.
					if (wret.IsAlive && tret != null && tret.IsDisposed_MT() == false) {
						ret = tret;
					} else {
						lock (s_textureCache)
							s_textureCache.Remove(url);
					}
					tret = null;
				});
				if (ret != null) {
					return ret;
				}
			}
			//添加空的
			GDI.InvokeInMainThread(delegate {
				// A 1x1 gray texture shown until decoding finishes.
				TextureObj txt = new TextureObj(1, 1);
				(txt.data as CommonTextureObj).SetPixel_MT(0, 0, Color.gray);
				(txt.data as CommonTextureObj).Apply_MT();
				ret = txt;
				// Another thread may have added the same url since the read above: its entry is
				// replaced rather than added twice.
				lock (s_textureCache)
					s_textureCache[url] = new WeakReference(ret,false);
			});
			
			// 如果是本地文件，直接发送到GDI端解码
			if (url.StartsWith("file://")) {
				LoadLocalTexture(url.Substring(7), ret);
			}
			
			
			if (url.StartsWith("http://")) {
				string cachefilePath=GetTempCacheFileName(url);
				// A cached file from an earlier download is decoded directly with no network
				// request.
				if(File.Exists(cachefilePath)){
					LoadLocalTexture(cachefilePath, ret);
				}
				else  { 
					// The bytes are written to the cache file before decoding, so later requests
					// for the same url take the File.Exists branch; an error is only logged in
					// debug builds, and any bytes that did arrive are still used.
					Other.Service.RegisterTask(url, null, delegate(byte[] buf, Exception ex) {
					
						if (ex != null) {
							if (Other.Toolkit.IsDebug()) { 
								GDI.Info("下载图片出错:" + ex.Message + "," + url);
							}
						}
						if (buf != null) {
							 File.WriteAllBytes(cachefilePath,buf);
							  LoadLocalTexture(cachefilePath, ret);
							
						}
					});
				}
			}
			return ret;
		}
	
	
	}

    /// <summary>
    /// Run has to be called repeatedly; it fires when at least m_internal ms have passed since the
    /// last firing. m_lastTick starts at 0, so with interval 1000 the first call fires once the
    /// tick count reaches 1000.
    /// </summary>
    class Timer {
        int m_lastTick = 0;
        public Action m_action;
        int m_internal = 1000;
        public Timer(Action a, int i) {
            m_action = a;
            m_internal = i;
        }

        public void Run() {
            int tick = Other.Platform.GetTickCount();
            if (tick - m_lastTick >= m_internal) {
                m_lastTick = tick;
                m_action();
            }
        }
    }


	/// <summary>
	/// -1 marks fields not yet set; the delta fields hold the change since the previous sample, not
	/// since the touch began.
	/// </summary>
	class TouchItem{
		public int beginX=-1;
		public int beginY=-1;
		public int beginTick=-1;
		public int curX=-1;
		public int curY=-1;
		public int curTick=-1;
		public int deltaX=-1;
		public int deltaY=-1;
		public int deltaTick=-1;
		public TouchPhase phase=TouchPhase.Stationary;
	}

	class Touches
	{
		/// <summary>
		/// Nine slots are filled in Update: a slot is created when a touch first uses it, and slot
		/// 0 is also used for the mouse.
		/// </summary>
		public static TouchItem[] TouchList = new TouchItem[9];
		public static int TouchCount = 0;

		public const int MinTickInternal = 200;
		public Touches(){
		}
		/// <summary>
		/// On a 960-wide screen the first touch counts as held after moving more than 30 px across,
		/// more than 20 px down (both limits use the width) or lasting over 200 ms, and only while
		/// touching or within 200 ms of its last sample. Update must have run first so slot 0
		/// exists.
		/// </summary>
		public static bool IsTouchHold() {

			return (Math.Abs(TouchList[0].curX - TouchList[0].beginX) > GDI.ScreenWidth / 32 
			        || Math.Abs(TouchList[0].curY - TouchList[0].beginY) > GDI.ScreenWidth / 48 
			        || TouchList[0].curTick - TouchList[0].beginTick > MinTickInternal)
				&& ((TouchCount > 0) || (Other.Platform.GetTickCount() - TouchList[0].curTick) < MinTickInternal);
		}
		public static bool LastMouseButton0State = false;
		/// <summary>
		/// Input positions start at the bottom-left and GUI ones at the top-left, hence the flip
		/// before mapping through the inverse GUI.matrix; without the system scale the result is
		/// also divided by GDI.GUIWidthScale.
		/// </summary>
		static Vector2 ToTouchAbsPos(Vector2 org) {
			org.y = Screen.height - org.y;
			if (GDI.UseSystemScale) {
				Vector3 tmp = GUI.matrix.inverse.MultiplyPoint(new Vector3(org.x, org.y, 0));
				org.x = tmp.x;
				org.y = tmp.y;
			} else {
				Vector3 tmp = GUI.matrix.inverse.MultiplyPoint(new Vector3(org.x, org.y, 0));
				org.x = tmp.x / GDI.GUIWidthScale;
				org.y = tmp.y / GDI.GUIWidthScale;
			}
			return org;
		}

		/// <summary>
		/// Draws a gray 20-pixel cross at each touch counted in the last Update.
		/// </summary>
		public static void OnGUI() {
			if (TouchCount > 0) {
				for (int i = 0; i < TouchCount; i++) {
					Rect r = new Rect(TouchList[i].curX - 10, TouchList[i].curY, 20, 1);
					GDIAPI.DrawTexture(r, GDI.GetSingleColorTexture(Color.gray));
					Rect r2 = new Rect(TouchList[i].curX, TouchList[i].curY - 10, 1, 20);
					GDIAPI.DrawTexture(r2, GDI.GetSingleColorTexture(Color.gray));
				}
			}
		}

		public static void Update() {
			int tick = Other.Platform.GetTickCount();
			// Reset every call, so a touch counts only during updates that see it.
			TouchCount = 0;
			#region 点击的间隔小于最短间隔
			// Within 200 ms after a touch ended, the whole update is skipped with TouchCount left
			// at 0, so a second tap inside that window is not recorded.
			if ((TouchList[0] != null)
				&& (tick - TouchList[0].curTick) < MinTickInternal
				&& (TouchList[0].phase == TouchPhase.Ended)) {
				return;
			}
			#endregion
			if (Input.touchCount > 0) {
				TouchCount = Math.Min(Input.touchCount, TouchList.Length);


				for (int i = 0; i < Input.touchCount && i < TouchList.Length; i++) {
					if (TouchList[i] == null) {
						TouchList[i] = new TouchItem();
					}
					TouchList[i].phase = Input.touches[i].phase;
					if (Input.touches[i].phase == TouchPhase.Began) {
						Vector2 v = ToTouchAbsPos(Input.touches[i].position);
						TouchList[i].beginX = TouchList[i].curX = (int)(v.x);
						TouchList[i].beginY = TouchList[i].curY = (int)(v.y);
						TouchList[i].beginTick = TouchList[i].curTick = tick;
						TouchList[i].deltaX = TouchList[i].deltaY = TouchList[i].deltaTick = 0;
					} else if (Input.touches[i].phase == TouchPhase.Moved
						|| Input.touches[i].phase == TouchPhase.Stationary
						|| Input.touches[i].phase == TouchPhase.Ended) {
						Vector2 v = ToTouchAbsPos(Input.touches[i].position);
						TouchList[i].deltaX = (int)v.x - TouchList[i].curX;
						TouchList[i].deltaY = (int)v.y - TouchList[i].curY;
						TouchList[i].deltaTick = tick - TouchList[i].curTick;
						TouchList[i].curX = (int)(v.x);
						TouchList[i].curY = (int)(v.y);
						TouchList[i].curTick = tick;
					}
				}
			} else if (TouchList[0] == null) {
				TouchList[0] = new TouchItem();
			}

			// The left mouse button stands in for a single touch in slot 0 only when no touch is
			// present; the down, held and up checks run in that order, so the press frame is
			// recorded as Began.
			if (Input.touchCount <= 0) {
				if (Input.GetMouseButtonDown(0)) {
			
                    TouchList[0].phase = TouchPhase.Began;
                    Vector2 v = ToTouchAbsPos(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
					TouchList[0].beginX = TouchList[0].curX = (int)(v.x);
					TouchList[0].beginY = TouchList[0].curY = (int)(v.y);
					TouchList[0].beginTick = TouchList[0].curTick = tick;
					TouchList[0].deltaX = TouchList[0].deltaY = TouchList[0].deltaTick = 0;

					TouchCount = 1;
				} else if (Input.GetMouseButton(0)) {
					TouchList[0].phase = TouchPhase.Moved;
					Vector2 v = ToTouchAbsPos(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
					TouchList[0].deltaX = (int)v.x - TouchList[0].curX;
					TouchList[0].deltaY = (int)v.y - TouchList[0].curY;
					TouchList[0].deltaTick = tick - TouchList[0].curTick;
					TouchList[0].curX = (int)v.x;
					TouchList[0].curY = (int)v.y;
					TouchList[0].curTick = tick;
					TouchCount = 1;
				} else if (Input.GetMouseButtonUp(0)) {
					TouchList[0].phase = TouchPhase.Ended;
					Vector2 v = ToTouchAbsPos(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
					TouchList[0].deltaX = (int)v.x - TouchList[0].curX;
					TouchList[0].deltaY = (int)v.y - TouchList[0].curY;
					TouchList[0].deltaTick = tick - TouchList[0].curTick;
					TouchList[0].curX = (int)v.x;
					TouchList[0].curY = (int)v.y;
					TouchList[0].curTick = tick;
					
					TouchCount = 1;
				}
			}
		}


	}
}
