using UnityEngine;

namespace U3D.Assets.Framework
{
	/// <summary>
	/// 水平文字对齐方式
	/// </summary>
	enum TextHorizontalAlign
	{
		/// <summary>
		/// 水平左对齐
		/// </summary>
		Left = 0,
		/// <summary>
		/// 水平居中
		/// </summary>
		Center = 1,
		/// <summary>
		/// 水平右对齐
		/// </summary>
		Right = 2,
	}
}
