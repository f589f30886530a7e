/*
 * Shows a message box with red, green and blue bars on a 0 to 255 scale and a swatch button below
 * them; moving any bar recolors the swatch, and closing with done passes the swatch color to
 * ondone. Alpha stays as given in c.
 */
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	class ColorSelectDialog
	{

		public ColorSelectDialog () {
		}

		public delegate void OnColorDone(Color c);
		public static void ShowDialog(Color c,OnColorDone ondone) {
			FlowLayoutPanel flow=new FlowLayoutPanel();

		
			ProgressBar red=new ProgressBar();
			red.Height=60;
			red.DockStype=DockStype.Top;
			red.MaxValue=255;
			red.CurValue=c.r*255;
			flow.AddChild(red);

			ProgressBar green=new ProgressBar();
			green.Height=60;
			green.DockStype=DockStype.Top;
			green.MaxValue=255;
			green.CurValue=c.g*255;
			flow.AddChild(green);

			ProgressBar blue=new ProgressBar();
			blue.Height=60;
			blue.DockStype=DockStype.Top;
			blue.MaxValue=255;
			blue.CurValue=c.b*255;
			flow.AddChild(blue);


			Button total=new Button();
			total.Height=60;
			total.DockStype=DockStype.Top;
			total.BackColor=c;
			flow.AddChild(total);

			// Each channel is the bar value over its maximum, e.g. 128/255 gives about 0.502.
			red.OnValueChanged=green.OnValueChanged=blue.OnValueChanged=delegate(){
				total.BackColor.r=red.CurValue/red.MaxValue;
				total.BackColor.g=green.CurValue/green.MaxValue;
				total.BackColor.b=blue.CurValue/blue.MaxValue;
			};
			MessageBox.Show(flow, true).SetDone(delegate {
				ondone(total.BackColor);
			});
		}

	}
}
