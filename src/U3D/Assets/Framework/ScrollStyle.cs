using UnityEngine;

namespace U3D.Assets.Framework
{
	/// <summary>
	/// Values are separate bits, so Bound|VisibleBorder gives 5. No [Flags] is set.
	/// </summary>
	public enum ScrollStyle
	{
		/// <summary>
		/// 不带高亮边框
		/// </summary>
		NoBound = 0x00,
		/// <summary>
		/// 带高亮边框
		/// </summary>
		Bound = 0x01,
		/// <summary>
		/// 滚动条可视
		/// </summary>
		VisibleBorder = 0x04,
	}
}
