using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	/// <summary>
	/// 排序方法
	/// </summary>
	enum Orientation
	{
		/// <summary>
		/// 横向排序
		/// </summary>
		Horizontal,
		/// <summary>
		/// 纵向排序
		/// </summary>
		Vertical,
	}
}
