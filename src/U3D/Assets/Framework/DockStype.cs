/*
 * Dock styles as bit flags: Left 1, Top 2, Right 4, Bottom 8, and Full 15 combines all four.
 */
using UnityEngine;

namespace U3D.Assets.Framework
{
	public enum DockStype
	{
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		Full = 15,
		None = 16,
		Center = 32,
		/// <summary>
		/// 相对
		/// </summary>
		Relative = 64,
		/// <summary>
		/// Horizontal is 1 | 4 = 5; Fill through HorizontalBottom below all share that same value.
		/// </summary>
		Horizontal = Left | Right,
		Vertical = Top | Bottom,
		Fill = Left | Right,
		Client = Left | Right,
		FillHorz = Left | Right,
		FillHorzExceptParent = Left | Right,
		BottomFull = Left | Right,
		HorizontalBottom = Left | Right,
		RightFill = Right | Top | Bottom,
		RightTop = Right | Top,
		RightMiddle = Right | Center,
	}
}
