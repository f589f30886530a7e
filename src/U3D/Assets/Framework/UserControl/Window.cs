/*
 * Full-screen container that registers itself with GDI when created. On Close it removes itself,
 * reactivates the new front window and frees its control tree on the main thread.
 */
using UnityEngine;
using System.Collections.Generic;

namespace U3D.Assets.Framework.UserControl
{
    class Window : Container
    {
        public Window()
        {
            this.Height = GDI.ScreenHeight;
            this.Width = GDI.ScreenWidth;
            this.X = 0;
            this.Y = 0;
            this.BackGroundColor = Color.white;
            GDI.Add(this);
        }

        public System.Action OnClose;

        public virtual void Close()
        {
            if (OnClose != null)
                GDI.SetAction(OnClose);
            // 必须主线程关闭
            bool isActive = GDI.WindowList[0] == this;
            GDI.Remove(this);
            // Closing a message box does not call OnActive on the window beneath it.
            if (isActive && GDI.WindowList.Count > 0 && GDI.WindowList[0] != this && !(this is IMsgBox))
            {
                GDI.WindowList[0].OnActive();
            }
            GDI.InvokeInMainThread(delegate
            {
                ClearAll(this);
                TextureMgr.UnloadUnusedTexture_MT();
            });
        }

        /**
         * 递归地释放所有子控件
         * */
        public void ClearAll(Container t)
        {
            // Nested containers are emptied before this one, depth first.
            foreach(var control in t.Controls)
            {
                if (control is Container)
                    ClearAll(control as Container);
            }
            
            t.Controls.Clear();
        }

        public Control Focus;

        public virtual void OnActive()
        {
        }

        public virtual bool OnBack()
        {
            return false;
        }
    }
}
