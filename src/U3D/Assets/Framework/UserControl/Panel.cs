/*
 * Container that starts at 100×100 and, when AutoHeight is set, resizes after each draw to its
 * content height plus internal offsets, capped by a positive MaxHeight.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
    class Panel : Container,IAutoHeight
    {
		public Panel()
		{
			Height = 100;
			Width = 100;
		}

		public override void AfterDraw(int x, int y, int iw, int ih)
		{
			base.AfterDraw(x, y, iw, ih);
			if (AutoHeight)
			{
				Height = (int)(ih + InternalOffset.y + InternalOffset.height);
				if (Height > MaxHeight && MaxHeight > 0)
				{
					Height = MaxHeight;
				}
			}
		}

		public int MaxHeight { get; set; }

		public bool AutoHeight { get; set; }

	}

}
