/*
 * Chains ComboBoxes in a grid where each box's item list depends on the choices before it. Each
 * box carries a GetSubList delegate in its Tag. A selection change copies that box's Text and
 * Value onto this control and rebuilds every later box by calling its delegate with them. The
 * delegate returns the items and sets the box's starting index through its ref argument.
 */
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
	class MulComboBox : TableGridView
	{
		public delegate Dictionary<string, object> GetSubList (string key, object value, ref int index);
		public object Value;
		private List<ComboBox> list = new List<ComboBox> ();

		public MulComboBox (int cols)
			: base(cols)
		{
		}

		public void SetList(GetSubList[] actionList)
		{
			list.Clear ();
			foreach (var item in actionList)
			{
				var box = new ComboBox ();
				box.ForeColor = ForeColor;
				box.FontSize = FontSize;
				box.Height = box.FontSize + GDI.Padding;
				box.Tag = item;
				list.Add (box);
			}
			for (int index = 0; index < list.Count; index++)
			{
				// A per-iteration copy, so each closure keeps its own box index instead of sharing
				// the loop variable.
				var i = index;
				if (i != list.Count - 1)
				{
					list [i].SelectedItemChanged = () =>
					{
						Text = list [i].Text;
						Value = list [i].Value;
						FlushSingleNote (i + 1);
					};
				}
				else
				{
					list [i].SelectedItemChanged = () =>
					{
						Text = list [i].Text;
						Value = list [i].Value;
					};
				}
			}
			AddAll (list.ToArray ());
			FlushSingleNote (0);
		}

		/// <summary>
		/// Recurses to the end of the chain, so refreshing box i also refreshes every box after it.
		/// </summary>
		private void FlushSingleNote (int i)
		{
			if (i >= list.Count)
			{
				return;
			}
			int k = 0;
			var items = (list [i].Tag as GetSubList) (Text, Value, ref k);
			list [i].SetList (items);
			list [i].SelectdIndex = k;
			FlushSingleNote (i + 1);
		}
	}
}
