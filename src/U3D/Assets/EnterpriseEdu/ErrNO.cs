using LitJson;

namespace U3D.Assets.EnterpriseEdu
{
	/// <summary>
	/// Numbers are explicit. default(ErrNO) is 0, which matches no member.
	/// </summary>
	enum ErrNO
	{
		/// <summary>
		/// 未注册
		/// </summary>
		unregister = 1,
		/// <summary>
		/// 未登录
		/// </summary>
		unlogin = 2,
		/// <summary>
		/// 成员失效
		/// </summary>
		memberinvalid = 3,
		/// <summary>
		/// 被群主移出
		/// </summary>
		groupdrop = 4,
		/// <summary>
		/// 错误提示
		/// </summary>
		prompt = 5,
	}
}
