using UnityEngine;

namespace U3D.Assets.Framework.UserControl
{
    /// <summary>
    /// 图片显示方式
    /// </summary>
    public enum ImageStyle
    {
        /// <summary>
        /// 居中显示
        /// </summary>
        居中 = 0,
        /// <summary>
        /// 拉伸
        /// </summary>
        拉伸 = 1,
        /// <summary>
        /// 保持比例居中(默认方式)
        /// </summary>
        保持比例居中 = 2,
        /// <summary>
        /// 靠左
        /// </summary>
        靠左 = 3,
        /// <summary>
        /// 靠右
        /// </summary>
        靠右 = 4,
        /// <summary>
        /// 自动大小
        /// </summary>
        自动大小 = 5,
        /// <summary>
        /// 自动高度
        /// </summary>
        自动高度 = 6,
        /// <summary>
        /// 自动宽度
        /// </summary>
        自动宽度 = 7,
        /// <summary>
        /// 保持比例切割
        /// </summary>
        保持比例切割 = 8,
        /// <summary>
        /// 铺满（拉伸）
        /// </summary>
        FullFill = 拉伸,
    }
}
