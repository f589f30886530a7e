/*
 * Lists the group members in the reply it is given, with one 250 by 250 tile per entry in
 * data.info, showing the image from that entry's thumb url and its nickname.
 */
using LitJson;
using UnityEngine;
using U3D.Assets.Resource;
using U3D.Assets.Other;
using U3D.Assets.Framework.UserControl;

namespace U3D.Assets.EnterpriseEdu.Pages
{

    class GroupMember : Two
    {
        public GroupMember(JsonData r) : base("群成员")
        {

            SetTitleLeftButtonBack();
            Body.InternalOffset = new Rect(32, 32, 32, 32);
            for (int i = 0; i < r["data"]["info"].Count; i++)
            {
                string url = (string)r["data"]["info"][i]["thumb"];
                Body.AddChild(BuildImageTitle(Toolkit.GetTextureFromUrl(url), (string)r["data"]["info"][i]["nickname"], Configure.字体大小4, Configure.颜色4, 250, 250));
            }

        }
    }
}
