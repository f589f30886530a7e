/*
 * A loading indicator only has to provide one parameterless Draw call.
 */
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
    /// <summary>
    /// 加载的接口
    /// </summary>
    interface ILoading
    {
        void Draw();
    }
}
