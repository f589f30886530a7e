/*
 * Gathers the paths of all directories and then all files directly under the root "/" into one
 * list, wraps the list in a CheckBoxGrid, and shows that grid through MessageBox.Show.
 */
using System;
using System.Collections.Generic;
using U3D.Assets.Framework;
using System.IO;

namespace U3D.Assets.Framework.UserControl
{
    class Updateloading
    {
        public Updateloading()
        {

        }
        public static void ShowDialog(IProgress i,string ext)
        {
            List<string> f = new List<string>();
            foreach (string item in Directory.GetDirectories("/"))
            {
                f.Add(item);
            }

            foreach (string item in Directory.GetFiles("/"))
            {
                f.Add(item);
            }
            CheckBoxGrid a = new CheckBoxGrid(1, true, f);

            MessageBox.Show(a,true);
        }
    }
}
