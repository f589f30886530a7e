/*
 * A progress source reports its current state as an int through GetPresent.
 */
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Framework.UserControl
{
    /// <summary>
    /// 拥有ILoading接口的正在更新进度信息
    /// </summary>
    interface IProgress
    {
        int GetPresent();
    }
}
