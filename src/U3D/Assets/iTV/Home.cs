using UnityEngine;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.iTV
{
    /// <summary>
    /// 功能导航
    /// </summary>
    class Home : Window
    {
        /// <summary>
        /// 功能导航
        /// </summary>
        public Home() { }
    }
}
