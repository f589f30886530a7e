namespace U3D.Assets.Framework
{
    /// <summary>
    /// 垂直对齐方式
    /// </summary>
    enum TextVerticalAlign
    {
        /// <summary>
        /// 垂直置顶
        /// </summary>
        Top = 0,
        /// <summary>
        /// 垂直居中
        /// </summary>
        Middle = 1,
        /// <summary>
        /// 垂直置底
        /// </summary>
        Bottom = 2,
    }
}
