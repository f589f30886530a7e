/*
 * Holds shared static state: two textures that start null, six colors with initial values, and a
 * Debug flag that starts false; any code can reassign them.
 */
using UnityEngine;
using U3D.Assets.Framework;

namespace U3D.Assets.Framework
{
    class Global
    {
        //加载条底图
        public static TextureObj 加载进度条背景 = null;
        //加载条游标
        public static TextureObj 加载进度条游标 = null;

        public static Color 对话框背景色 = Color.white;
        public static Color 对话框前景色 = Color.gray;

        public static Color 对话框按钮背影色 = U3D.Assets.Other.Toolkit.GetColor(15790320);
        public static Color 对话框按钮前景色 = Color.gray;

        public static Color 对话框标题背景色 = Color.gray;
        public static Color 对话框标题前景色 = Color.black;

        
        public static bool Debug = false;
    }
}
