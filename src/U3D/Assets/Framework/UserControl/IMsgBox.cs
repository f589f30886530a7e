/*
 * Message box contract: content is added as a control or a string, and the Set methods return the
 * box so calls can chain. IMsgBoxProvider supplies an instance.
 */
using System;
using U3D.Assets.Framework;
using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
	/// <summary>
	/// 消息框的接口
	/// </summary>
	interface IMsgBox
	{
		void AddControl(Control c, bool showCancel);

		void AddControl(string c, bool showCancel);

		Control GetInnerControl();

		IMsgBox SetDone(Action action);

		IMsgBox SetCancel(Action action);

		IMsgBox SetTitle(string title);

		IMsgBox SetLevel(int level);

		bool IsVisible();

		bool GetResult();

		Color GetBackColor();

	}

	/// <summary>
	/// 消息框的提供者接口
	/// </summary>
	interface IMsgBoxProvider
	{
		IMsgBox GetMsgBox();
	}
}
