/*
 * Static helpers that each get a new box from GDI.MsgBoxProvider, give it a string or a control as
 * content and return it; only ShowModel waits for the user and returns the answer.
 */
using System.Threading;

namespace U3D.Assets.Framework.UserControl
{
	class MsgBoxProvider : IMsgBoxProvider
	{
		/// <summary>
		/// Each call creates a separate SimpleMessageBox.
		/// </summary>
		public IMsgBox GetMsgBox()
		{
			return new SimpleMessageBox ();
		}
	}

	class MessageBox
	{
		/// <summary>
		/// Blocks the calling thread, polling every 10 ms until the box is no longer visible, then
		/// returns its result, so the box has to be closed by code running on another thread.
		/// </summary>
		public static bool ShowModel(string notize)
		{
			var msg = GDI.MsgBoxProvider.GetMsgBox ();
			msg.AddControl (notize, true);
			while (msg.IsVisible())
			{
				Thread.Sleep(10);
			}
			return msg.GetResult ();
		}

        public static IMsgBox Show(string notize)
        {
            var msg = GDI.MsgBoxProvider.GetMsgBox();
            msg.AddControl(notize, false);
            return msg;
        }

        public static IMsgBox Info(Control notize)
        {
            var msg = GDI.MsgBoxProvider.GetMsgBox();
            msg.AddControl(notize, false);
            return msg;
        }

        /// <summary>
        /// Like Show, but also sets level 1 and a fixed title on the box.
        /// </summary>
        public static IMsgBox Error(string notize, bool cancel)
        {
            var msg = GDI.MsgBoxProvider.GetMsgBox();
            msg.AddControl(notize, cancel);
            msg.SetLevel(1);
            msg.SetTitle("错误");
            return msg;
        }

        public static IMsgBox Show(string notize,bool cancel)
        {
            var msg = GDI.MsgBoxProvider.GetMsgBox();
            msg.AddControl(notize, cancel);
            return msg;
        }

        public static IMsgBox Show(Control notize, bool cancel)
        {
            var msg = GDI.MsgBoxProvider.GetMsgBox();
            msg.AddControl(notize, cancel);
            return msg;
        }
    }
}
