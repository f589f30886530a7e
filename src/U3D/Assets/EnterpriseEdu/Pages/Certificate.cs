/*
 * Shows the user's certificates: one call to API.appMyCertificate returns a base path and a list
 * of parts, and each part becomes an auto-height image docked in Body.
 */
using LitJson;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;

namespace U3D.Assets.EnterpriseEdu.Pages
{
    class Certificate : Two
    {
        public Certificate()
            : base("我的证书")
        {
            SetTitleLeftButtonBack();
            JsonData json = API.appMyCertificate();
            string certPath = (string)json["data"]["certPath"];
            Body.InternalOffset = new UnityEngine.Rect(32f, 32f, 32f, 32f);
            Body.GridSize = 20;
            for (int i = 0; i < json["data"]["info"].Count; i++)
            {
                var image = new ImageBox();
                image.Style = ImageStyle.自动高度;
                image.DockStype = DockStype.Bottom;
                // The image address is certPath followed directly by the entry's certPart, with no
                // separator inserted.
                image.Image = TextureMgr.GetTextureFromUrl(certPath + (string)json["data"]["info"][i]["certPart"]);
                Body.AddChild(image);
            }
        }
    }
}
