/*
 * Loads nine textures from Unity Resources into the static s_textureCache dictionary and exposes
 * each one through a static getter that looks up its key and casts the value to TextureObj. Init
 * must be called before any getter, because a missing key makes the lookup throw
 * KeyNotFoundException. It must also run only once, because Dictionary.Add throws
 * ArgumentException on a repeated key. A loaded texture whose size differs from its expected size
 * is named key@width,height with the expected size, and a texture of the expected size gets a null
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework.Controls;

namespace U3D.Assets.Resource
{
  /// <summary>
  /// 资源调用类
  /// </summary>
  public class Other
  {
    /// <summary>
    /// DLL中所有文件缓存
    /// </summary>
    public static Dictionary<string, object> s_textureCache = new Dictionary<string, object>();
    /// <summary>
    /// 返回
    /// </summary>
    public static TextureObj System_返回 { get { return (TextureObj)s_textureCache["System_返回"]; } }
    /// <summary>
    /// 进度条底纹
    /// </summary>
    public static TextureObj System_进度条底纹 { get { return (TextureObj)s_textureCache["System_进度条底纹"]; } }
    /// <summary>
    /// 进度条高亮跑动
    /// </summary>
    public static TextureObj System_进度条高亮跑动 { get { return (TextureObj)s_textureCache["System_进度条高亮跑动"]; } }
    /// <summary>
    /// 配置
    /// </summary>
    public static TextureObj System_配置 { get { return (TextureObj)s_textureCache["System_配置"]; } }
    /// <summary>
    /// Player icon getters; each key is one that Init adds, so these work only after Init has run.
    /// </summary>
    public static TextureObj player_pause { get { return (TextureObj)s_textureCache["player_pause"]; } }
    public static TextureObj player_play { get { return (TextureObj)s_textureCache["player_play"]; } }
    public static TextureObj player_stop { get { return (TextureObj)s_textureCache["player_stop"]; } }

    /// <summary>
    /// Datepicker time buttons, keyed the same way as the getters above.
    /// </summary>
    public static TextureObj control_datepicker_时间ADD { get { return (TextureObj)s_textureCache["control_datepicker_时间ADD"]; } }
    public static TextureObj control_datepicker_时间SUB { get { return (TextureObj)s_textureCache["control_datepicker_时间SUB"]; } }

    /// <summary>
    /// 初始化内部方法
    /// </summary>
    public static void Init()
    {
      // Reused for each entry, but every block assigns a new TextureObj to it before caching it.
      TextureObj obj;
      // The cache key is the Resources path without the leading Other folder, with slashes turned
      // to underscores: Other/System/返回 becomes System_返回.
      obj = new TextureObj((Texture2D)Resources.Load("Other/System/返回", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      // Expected size 39 by 69: a 40 by 69 texture is named System_返回@39,69, while an exact 39 by
      // 69 texture gets a null name.
      if (obj.width != 39 || obj.height != 69) obj.name = "System_返回@39,69"; else obj.name = null; s_textureCache.Add("System_返回", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/System/进度条底纹", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      // Both progress bar textures expect 368 by 24.
      if (obj.width != 368 || obj.height != 24) obj.name = "System_进度条底纹@368,24"; else obj.name = null; s_textureCache.Add("System_进度条底纹", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/System/进度条高亮跑动", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      if (obj.width != 368 || obj.height != 24) obj.name = "System_进度条高亮跑动@368,24"; else obj.name = null; s_textureCache.Add("System_进度条高亮跑动", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/System/配置", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      // The 配置 texture expects 27 by 27.
      if (obj.width != 27 || obj.height != 27) obj.name = "System_配置@27,27"; else obj.name = null; s_textureCache.Add("System_配置", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/player/pause", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      // Each of the three player icons expects 44 by 44.
      if (obj.width != 44 || obj.height != 44) obj.name = "player_pause@44,44"; else obj.name = null; s_textureCache.Add("player_pause", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/player/play", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      if (obj.width != 44 || obj.height != 44) obj.name = "player_play@44,44"; else obj.name = null; s_textureCache.Add("player_play", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/player/stop", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      if (obj.width != 44 || obj.height != 44) obj.name = "player_stop@44,44"; else obj.name = null; s_textureCache.Add("player_stop", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/control/datepicker/时间ADD", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      // Both datepicker textures expect 200 by 200.
      if (obj.width != 200 || obj.height != 200) obj.name = "control_datepicker_时间ADD@200,200"; else obj.name = null; s_textureCache.Add("control_datepicker_时间ADD", obj);
      obj = new TextureObj((Texture2D)Resources.Load("Other/control/datepicker/时间SUB", typeof(Texture2D))); if (obj == null) obj = new TextureObj(1, 1);
      if (obj.width != 200 || obj.height != 200) obj.name = "control_datepicker_时间SUB@200,200"; else obj.name = null; s_textureCache.Add("control_datepicker_时间SUB", obj);
    }
  }
}
