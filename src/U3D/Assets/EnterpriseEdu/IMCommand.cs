using LitJson;

namespace U3D.Assets.EnterpriseEdu
{
    /// <summary>
    /// 命令类型
    /// </summary>
    enum IMCommand
    {
        /// <summary>
        /// 确认
        /// </summary>
        confirm,
        /// <summary>
        /// 验证
        /// </summary>
        credential,
        /// <summary>
        /// 关闭
        /// </summary>
        close,
        /// <summary>
        /// 发送
        /// </summary>
        send,
        /// <summary>
        /// 推送
        /// </summary>
        push,
    }
}
