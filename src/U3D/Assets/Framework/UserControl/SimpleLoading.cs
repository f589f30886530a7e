/*
 * Draws a dimmed full-screen overlay with a centered bar background and a cursor texture that
 * scrolls through a 5000 ms cycle, drawn in two pieces so it wraps around. A full-screen button
 * can call Service.Abort, and nothing is drawn unless both Global textures are set.
 */
using System;
using UnityEngine;
using U3D.Assets.Other;

namespace U3D.Assets.Framework.UserControl
{
	class SimpleLoading : ILoading
	{
		public SimpleLoading(){
		}

		public void Draw () {
			
			TextureObj t = Global.加载进度条背景;
			TextureObj t2 = Global.加载进度条游标;
			if (t != null && t2 != null) {
				Color c=Color.gray;
				c.a/=2;
				Vector2 v = Toolkit.GetTextureObjSize(t);
				
				GDIAPI.DrawTexture(new Rect(0, 0, GDI.ScreenWidth,GDI.ScreenHeight), GDI.GetSingleColorTexture(c));
				Rect r = new Rect((GDI.ScreenWidth - v.x) / 2, (GDI.ScreenHeight - v.y) / 2, v.x, v.y);
				
				GDIAPI.DrawTexture(r, t);

				int count = 5000;
				// x counts down from 5000: at tick%5000 = 1000, x is 4000, so the left piece shows
				// the texture's last 20% over the bar's first 20% and the right piece its first
				// 80% after it.
				float x = Math.Abs(Platform.GetTickCount() % count);

				x = count - x;
				if (GDIAPI.Button(new Rect(0,0,GDI.ScreenWidth,GDI.ScreenHeight), GDI.GetSingleColorTexture(Color.clear)) <= 1)
				{
					Service.Abort();
				}
				GDIAPI.DrawTextureWithTexCoords(new Rect((GDI.ScreenWidth - v.x) / 2, (GDI.ScreenHeight- v.y) / 2, (1 - x / count) * v.x, v.y), t2,
					new Rect(x / count, 0, 1 - x / count, 1));

				GDIAPI.DrawTextureWithTexCoords(new Rect((GDI.ScreenWidth - v.x) / 2 + (1 - x / count) * v.x, (GDI.ScreenHeight - v.y) / 2, x / count * v.x, v.y), t2,
					new Rect(0, 0, x / count, 1));

			}
		}
	}
}
