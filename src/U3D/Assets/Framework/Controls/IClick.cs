/*
 * Controls with a click action expose a settable OnClick callback and a KbdHandler.DrawFocus
 * value, both readable and writable.
 */
using System;
using U3D.Assets.Framework;
using UnityEngine;

namespace U3D.Assets.Framework.Controls
{
    /// <summary>
    /// 拥有点击方法的控件
    /// </summary>
    interface IClick
    {
        Action OnClick { get; set; }
        KbdHandler.DrawFocus DrawFocus { get; set; }
    }
}
