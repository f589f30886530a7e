/*
 * Builds a w by h panel holding an image button that runs action; a non-empty title adds a
 * half-transparent black strip along the bottom, FontSize plus GDI.Padding tall, with a centered
 * white caption two points larger than the panel's font size.
 */
using System;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	class ImageTitle : Panel
	{
		public ImageTitle(Action action,String title, TextureObj image,int w,int h){
			ScrollStyle=ScrollStyle.Bound;
			Button btn=new Button();
			btn.Width=w;
			btn.Height=h;
			btn.active=btn.normal=image;
			btn.OnClick=action;
			
			AddChild(btn);
			
			if(title.Length>0){
				ImageBox captionBack=new ImageBox();
				Color c=Color.black;
				// Halves black's alpha to 0.5.
				c.a/=2;
				captionBack.Image=GDI.GetSingleColorTexture(c);
				captionBack.Width=w;
				captionBack.Height=FontSize+GDI.Padding;
				captionBack.X=0;
				captionBack.Y=h-FontSize-GDI.Padding;
				AddChild(captionBack);
				
				
				Label caption=new Label();
				caption.Text=title;
				caption.FontSize=FontSize+2;
				caption.Width=w;
				caption.ForeColor=Color.white;
				caption.Y=h-FontSize-GDI.Padding;
				caption.AutoSize=false;
				caption.Height=FontSize+GDI.Padding;
				caption.TextHorizontalAlign=TextHorizontalAlign.Center;
				AddChild(caption);
			}
			this.Width=w;
			this.Height=h;
		}
	}
}
