using System;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	class ImageTitle : Panel
	{
		/// <summary>
		/// Image button with an optional caption bar: a half-transparent black strip along the
		/// bottom edge, one line tall. An empty title skips the caption.
		/// </summary>
		public ImageTitle(Action action,String title, TextureObj image,int w,int h){
			ScrollStyle=ScrollStyle.Bound;
			Button btn=new Button();
			btn.Width=w;
			btn.Height=h;
			btn.active=btn.normal=image;
			btn.OnClick=action;
			
			AddChild(btn);
			
			if(title.Length>0){
				ImageBox label2=new ImageBox();
				Color c=Color.black;
				c.a/=2;
				label2.Image=GDI.GetSingleColorTexture(c);
				label2.Width=w;
				label2.Height=FontSize+GDI.Padding;
				label2.X=0;
				label2.Y=h-FontSize-GDI.Padding;
				AddChild(label2);
				
				
				Label label3=new Label();
				label3.Text=title;
				label3.FontSize=FontSize+2;
				label3.Width=w;
				label3.ForeColor=Color.white;
				label3.Y=h-FontSize-GDI.Padding;
				label3.AutoSize=false;
				label3.Height=FontSize+GDI.Padding;
				label3.TextHorizontalAlign=TextHorizontalAlign.Center;
				AddChild(label3);
			}
			this.Width=w;
			this.Height=h;
		}
	}
}
