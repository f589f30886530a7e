/*
 * Draws a horizontal bar filled in proportion to CurValue / MaxValue, an optional thumb image at
 * the fill edge and centred text; when Enabled and OnValueChanged is set, a tap inside the bar
 * sets the value from its position.
 */
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	class ProgressBar : Control
	{
		public int OffsetX;
		public int OffsetY;
		public float CurValue = 33;
		public float MaxValue = 100;
		public int BorderSize = 1;
		public TextureObj ForeImage = GDI.GetSingleColorTexture(Color.blue);

		public TextureObj BackImage = GDI.GetSingleColorTexture(Color.gray);
		public TextureObj Image = GDI.GetSingleColorTexture(Color.red);
		public System.Action OnValueChanged;
		int SubTextLength;
		public override void OnGUI()
		{
			GDIAPI.DrawTexture(new Rect(X + OffsetX, Y + OffsetY, Width-OffsetX*2, Height-OffsetY*2), BackImage);
			// A one-pixel-wide ForeImage is stretched as a plain colour, and imageC lengthens or
			// shortens it so the fill meets the thumb. With MaxValue 100 and a 20-pixel image,
			// CurValue 0 adds 10, 50 adds 0 and 100 subtracts 10.
			if (ForeImage.width == 1)
			{
				int imageC = 0;
				if (Image != null)
				{
					imageC = (int)((MaxValue / 2 - CurValue) / (MaxValue / 2) * Image.width / 2);
				}
				GDIAPI.DrawTexture(new Rect(X + OffsetX + BorderSize, Y + BorderSize+OffsetY,
					(Width - BorderSize * 2 - OffsetX*2) * (CurValue / MaxValue) + imageC, Height - OffsetY * 2 - BorderSize * 2), ForeImage);
			}
			else
			{
				// Wider textures are cropped by texture coordinates to the filled fraction instead
				// of being squashed.
				GDIAPI.DrawTextureWithTexCoords(new Rect(X + OffsetX + BorderSize, Y + BorderSize + OffsetY,
					(Width - BorderSize * 2 - OffsetX*2) * (CurValue / MaxValue), Height - OffsetY*2  - BorderSize * 2), ForeImage, new Rect(0, 0, (CurValue / MaxValue), 1));
			}


			if (Image != null)
			{
				// The thumb keeps its aspect ratio at the inner height and travels across the
				// width minus its own, so at full value its right side meets the bar's inner right
				// edge.
				int imageWidth = Image.width * (Height - OffsetY*2) / Image.height;
				int imageP = (int)((Width -imageWidth- OffsetX*2) * (CurValue / MaxValue));
				GDIAPI.DrawTexture(new Rect(X + OffsetX + imageP, Y + OffsetY, imageWidth, Height - OffsetY*2), Image);
			}

			if (!string.IsNullOrEmpty(Text))
			{

				int fontSize = FontSize;
				int offsety = (Height - fontSize) / 2;
				int curHeight = fontSize + 2;

				int textWidth = 0;
				int textHeight = 0;
				Label.DrawText(X, Y + offsety - 1, ref Width, ref curHeight, ref textWidth, ref textHeight,
						   ref SubTextLength, 0, Text, fontSize, ForeColor, false, false, FontStyle.Normal, TextHorizontalAlign.Center, TextVerticalAlign.Middle);

			}
			if (Enabled && OnValueChanged != null)
			{
				// Reacts only to a single touch that is not being held.
				if (Touches.TouchCount == 1 && !Touches.IsTouchHold())
				{
					Rect r = GDI.GetAbsRect(this);
					TouchItem touch = Touches.TouchList[0];
					if (touch.curX > r.x && touch.curX < r.x + r.width
						&& touch.curY > r.y && touch.curY < r.y + r.height)
					{

						// A tap at 30% of the width with MaxValue 100 sets CurValue to 30; the
						// result is truncated to a whole number.
						float rate =  (touch.curX - r.x) / r.width;
						CurValue = (int)(rate * MaxValue);
						OnValueChanged();
					}
				}
			}
		}
    }
}
