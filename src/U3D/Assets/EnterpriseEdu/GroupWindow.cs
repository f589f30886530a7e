/*
 * Hands a group window a JSON message and a needsave flag; OnMsg returns a bool.
 */
using U3D.Assets.Framework;

namespace U3D.Assets.EnterpriseEdu
{
	/// <summary>
	/// 群窗口界面
	/// </summary>
	interface GroupWindow
	{
		bool OnMsg(LitJson.JsonData r, bool needsave);
	}
}
