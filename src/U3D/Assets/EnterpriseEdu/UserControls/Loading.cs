/*
 * Draws a full-screen loading spinner by picking one of twelve circle textures from the current
 * tick count and drawing it with ImageStyle.居中 over the screen size. While drawing it also watches
 * for a single long touch and calls Other.Service.Abort when that touch has lasted more than 1000
 * ticks.
 */
using U3D.Assets.Framework;
using U3D.Assets.Other;
namespace U3D.Assets.EnterpriseEdu.UserControls {
    class Loading : Framework.UserControl.ILoading {
        public Loading() {

        }
        public void Draw() {
            TextureObj tex = null;
            int width = GDI.ScreenWidth;
            int height = GDI.ScreenHeight;
            // The tick count becomes a frame index from 0 to 11: dividing by 100 gives one frame
            // per 100 ticks, and the modulo wraps every 1200. For example 2350 becomes 23, and 23
            // % 12 = 11 selects circle_12.
            int tick = Platform.GetTickCount();
            tick /= 100;
            tick %= 12;
            switch (tick) {
                case 0:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_01;
                    break;
                case 1:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_02;
                    break;
                case 2:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_03;
                    break;
                case 3:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_04;
                    break;
                case 4:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_05;
                    break;
                case 5:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_06;
                    break;
                case 6:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_07;
                    break;
                case 7:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_08;
                    break;
                case 8:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_09;
                    break;
                case 9:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_10;
                    break;
                case 10:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_11;
                    break;
                case 11:
                    tex = Resource.EnterpriseEdu.loading_loading_circle_12;
                    break;
            }
            UnityEngine.Color originalColor = UnityEngine.Color.gray;
            originalColor.a = 0.5f;
            if (Framework.Touches.TouchCount == 1) {

                // Only a lone touch counts, and its age is current tick minus start tick, so one
                // finger held past 1000 ticks calls Abort on each Draw while it stays down.
                if (Framework.Touches.TouchList[0].curTick - Framework.Touches.TouchList[0].beginTick > 1000) {
                    Other.Service.Abort();
                }

            }
            // width and height are local copies of the screen size, so any change DrawTexture
            // makes through the ref parameters does not reach GDI.
            Framework.UserControl.ImageBox.DrawTexture(0, 0, ref width, ref height, tex, Framework.UserControl.ImageStyle.居中);
        }
    }
}
