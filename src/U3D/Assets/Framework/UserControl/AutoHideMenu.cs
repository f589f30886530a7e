/*
 * Implements a side menu that slides in from the left with a one-finger horizontal swipe and eases
 * to fully open (X 0) or hidden (X -Width) once the touch is no longer held. Clicking it hides it,
 * and OnGUI throws unless its parent is a Window.
 */
using System;
using UnityEngine;
using U3D.Assets.Other;
using U3D.Assets.Framework;

namespace U3D.Assets.Framework.UserControl
{

	class AutoHideMenu : Container
	{

		//true隐藏
		public bool Hiden = true;
		public Action HidenChanged;


		public TextureObj BackImage;
		/// <summary>
		/// OnGUI sets InternalOffset.width to (1 - w) * Width, e.g. 0.4 and 800 give 480.
		/// </summary>
		float widthPersent = 0.4f;
		public AutoHideMenu (float w) {
			BackGroundColor = Color.clear;
			BackGroundColor.a = 0;
	
			BackgroundImage = GDI.GetSingleColorTexture(Color.gray);
			Y = 0;
			// Starting at ScreenWidth makes the first OnGUI move it to -Width, the hidden
			// position.
			X = GDI.ScreenWidth;
			Height = GDI.s_ScreenHeight;
			Width = GDI.s_ScreenWidth;
			this.OnClick = delegate() {
				Hiden = true;
			};
			this.widthPersent = w;
			
		}

		void HandleTouch() {
			if ( Touches.IsTouchHold()) {
				if (Touches.TouchCount == 1 && GUI.enabled) {
					TouchItem touch = Touches.TouchList[0];
					int pow = 2;
					// Only moves when horizontal travel exceeds twice the vertical travel.
					if (Math.Abs(touch.curX - touch.beginX) > Math.Abs(touch.curY - touch.beginY)*2) {
						// A swipe starting in the left tenth pulls the menu out at double speed:
						// Width 800 and 200 px of travel give X = -800 + 400 = -400, capped at 0.
						if (touch.beginX <= GDI.ScreenWidth / 10 && touch.curX > GDI.ScreenWidth / 10) {
							X = Math.Min(0,Width*-1+ (touch.curX - touch.beginX) * pow);
						} else {
							Rect r=GDI.GetAbsRect(this);
							if (r.x < Touches.TouchList[0].curX && r.x+r.width > Touches.TouchList[0].curX && r.y < Touches.TouchList[0].curY 
								&& r.y+r.height > Touches.TouchList[0].curY)  {
								X = Math.Min(0,(touch.curX - touch.beginX) * pow);
							}
						}
						if (X > Width * -1 / 2) {
							Hiden = false;
						} else {
							Hiden = true;
						}
						
					}
				}
			} else {
				// Each frame halves the distance to the target, e.g. open from -400: -200, -100,
				// -50.
				if (!Hiden) {
					X = X /2;
				} else {
					X = (X +  Width * -1) / 2;
				}
				
			}
		}
		public override void OnGUI () {
			if (X >= GDI.ScreenWidth) {
				X = -Width;
			}

			this.InternalOffset.width = (1f - widthPersent) * Width;
			if (Parent is Window) {
				this.HandleTouch();
				
				base.OnGUI();
			} else {
				throw new Other.UserException.UserException("本控件的父级必须是Window.","");
			}
			
		}
	}
}
