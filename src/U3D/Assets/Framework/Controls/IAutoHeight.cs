/*
 * Lets a control expose an AutoHeight switch paired with a readable and writable MaxHeight value.
 */
using U3D.Assets.Framework.UserControl;
using UnityEngine;

namespace U3D.Assets.Framework.Controls
{
	public interface IAutoHeight
	{
		int MaxHeight { get; set; }
		bool AutoHeight { get; set; }
	}
}
