/*
 * Loads a fixed list of Texture2D assets from Unity's Resources folders under EnterpriseEdu, wraps
 * each in a TextureObj and stores it in one shared static dictionary, then exposes each entry
 * through its own static getter. Init must run before any getter is read: it fills s_textureCache
 * in the order written, and each getter only indexes that dictionary by a string key and casts the
 * result back to TextureObj. For every asset Init builds the TextureObj, builds a 1 by 1
 * TextureObj instead when the null comparison holds, and compares width and height with hard-coded
 * numbers. A size mismatch leaves a name of the form key@width,height on the object, while an
 * exact match sets name to null. Keys join the folder and the file name with an underscore and
 * keep any hyphen from the file name, while getter names turn that hyphen into an underscore.
 */
using U3D.Assets.Framework;
using System.Collections.Generic;
namespace U3D.Assets.Resource {
    /// <summary>
    /// Every member is static, so the cache and all getters are shared by all callers and no
    /// instance is ever needed to reach a texture.
    /// </summary>
    public class EnterpriseEdu {
        /// <summary>
        /// Maps each string key to its TextureObj, typed as object, so every getter has to cast. It
        /// starts empty and, within this class, only Init writes to it. Because it is public, other
        /// code can add or replace entries: a value under a getter's key that is not a TextureObj
        /// makes that getter throw InvalidCastException, and an entry added under a key Init uses
        /// later makes Init throw at that key.
        /// </summary>
        public static Dictionary<string, object> s_textureCache = new Dictionary<string, object>();
        /// <summary>
        /// Each getter indexes the dictionary directly with no TryGetValue, so reading one before
        /// Init has added its key throws KeyNotFoundException rather than returning null. After
        /// Init, repeated reads return the same TextureObj instance, since nothing in this class
        /// replaces an entry once it is added.
        /// </summary>
        public static TextureObj 问卷_灰星星 { get { return (TextureObj)s_textureCache["问卷_灰星星"]; } }
        public static TextureObj 问卷_黄星星 { get { return (TextureObj)s_textureCache["问卷_黄星星"]; } }
        public static TextureObj 课程详情_分享 { get { return (TextureObj)s_textureCache["课程详情_分享"]; } }
        public static TextureObj 课程详情_收藏 { get { return (TextureObj)s_textureCache["课程详情_收藏"]; } }
        public static TextureObj 课程详情_试听 { get { return (TextureObj)s_textureCache["课程详情_试听"]; } }
        /// <summary>
        /// The key keeps the hyphen from the asset file name 课程详情-星星1, while the property name uses
        /// an underscore. The two spellings have to be kept in step by hand: changing the literal
        /// here without changing the matching Add in Init makes this getter throw
        /// KeyNotFoundException.
        /// </summary>
        public static TextureObj 课程详情_课程详情_星星1 { get { return (TextureObj)s_textureCache["课程详情_课程详情-星星1"]; } }
        /// <summary>
        /// Same hyphen rule as 课程详情_课程详情_星星1: the lookup string is 课程详情_课程详情-星星2, not the property
        /// name.
        /// </summary>
        public static TextureObj 课程详情_课程详情_星星2 { get { return (TextureObj)s_textureCache["课程详情_课程详情-星星2"]; } }
        /// <summary>
        /// Third of the hyphenated star keys; the literal must match the key passed to Add in Init
        /// character for character.
        /// </summary>
        public static TextureObj 课程详情_课程详情_星星3 { get { return (TextureObj)s_textureCache["课程详情_课程详情-星星3"]; } }
        public static TextureObj 课程详情_选课 { get { return (TextureObj)s_textureCache["课程详情_选课"]; } }
        public static TextureObj 课件_三角1 { get { return (TextureObj)s_textureCache["课件_三角1"]; } }
        public static TextureObj 课件_三角2 { get { return (TextureObj)s_textureCache["课件_三角2"]; } }
        public static TextureObj 课件_删除 { get { return (TextureObj)s_textureCache["课件_删除"]; } }
        public static TextureObj 课件_加入修课历史 { get { return (TextureObj)s_textureCache["课件_加入修课历史"]; } }
        /// <summary>
        /// The key is 课件_播放-不可用 with a hyphen, so it does not clash with 课件_播放 on the next line,
        /// and it differs from the property name 课件_播放_不可用.
        /// </summary>
        public static TextureObj 课件_播放_不可用 { get { return (TextureObj)s_textureCache["课件_播放-不可用"]; } }
        public static TextureObj 课件_播放 { get { return (TextureObj)s_textureCache["课件_播放"]; } }
        public static TextureObj 课件_文件图标 { get { return (TextureObj)s_textureCache["课件_文件图标"]; } }
        public static TextureObj 课件_添加 { get { return (TextureObj)s_textureCache["课件_添加"]; } }
        public static TextureObj 课件_编辑 { get { return (TextureObj)s_textureCache["课件_编辑"]; } }
        /// <summary>
        /// Menu keys carry two-digit numbers from the file names, so the lookup is 菜单_01 rather
        /// than 菜单_1; a caller building keys from integers would need zero padding to reach these
        /// entries directly in s_textureCache.
        /// </summary>
        public static TextureObj 菜单_01 { get { return (TextureObj)s_textureCache["菜单_01"]; } }
        public static TextureObj 菜单_02 { get { return (TextureObj)s_textureCache["菜单_02"]; } }
        public static TextureObj 菜单_03 { get { return (TextureObj)s_textureCache["菜单_03"]; } }
        public static TextureObj 菜单_04 { get { return (TextureObj)s_textureCache["菜单_04"]; } }
        public static TextureObj 菜单_05 { get { return (TextureObj)s_textureCache["菜单_05"]; } }
        public static TextureObj 菜单_06 { get { return (TextureObj)s_textureCache["菜单_06"]; } }
        public static TextureObj 菜单_07 { get { return (TextureObj)s_textureCache["菜单_07"]; } }
        public static TextureObj 菜单_08 { get { return (TextureObj)s_textureCache["菜单_08"]; } }
        public static TextureObj 菜单_09 { get { return (TextureObj)s_textureCache["菜单_09"]; } }
        public static TextureObj 菜单_10 { get { return (TextureObj)s_textureCache["菜单_10"]; } }
        public static TextureObj 菜单_11 { get { return (TextureObj)s_textureCache["菜单_11"]; } }
        public static TextureObj 菜单_12 { get { return (TextureObj)s_textureCache["菜单_12"]; } }
        public static TextureObj 菜单_13 { get { return (TextureObj)s_textureCache["菜单_13"]; } }
        public static TextureObj 菜单_14 { get { return (TextureObj)s_textureCache["菜单_14"]; } }
        public static TextureObj 菜单_15 { get { return (TextureObj)s_textureCache["菜单_15"]; } }
        public static TextureObj 菜单_白透明背景 { get { return (TextureObj)s_textureCache["菜单_白透明背景"]; } }
        public static TextureObj 菜单_黑透明背景 { get { return (TextureObj)s_textureCache["菜单_黑透明背景"]; } }
        public static TextureObj 考试_题目列表 { get { return (TextureObj)s_textureCache["考试_题目列表"]; } }
        public static TextureObj 群消息_右小箭头 { get { return (TextureObj)s_textureCache["群消息_右小箭头"]; } }
        public static TextureObj 群消息_左小箭头 { get { return (TextureObj)s_textureCache["群消息_左小箭头"]; } }
        public static TextureObj 群消息_群组1 { get { return (TextureObj)s_textureCache["群消息_群组1"]; } }
        public static TextureObj 群消息_群组2 { get { return (TextureObj)s_textureCache["群消息_群组2"]; } }
        public static TextureObj 群消息_群组3 { get { return (TextureObj)s_textureCache["群消息_群组3"]; } }
        public static TextureObj 群消息_群组4 { get { return (TextureObj)s_textureCache["群消息_群组4"]; } }
        public static TextureObj 统计_下部背景凸起 { get { return (TextureObj)s_textureCache["统计_下部背景凸起"]; } }
        public static TextureObj 统计_大背景 { get { return (TextureObj)s_textureCache["统计_大背景"]; } }
        public static TextureObj 统计_头衔icon { get { return (TextureObj)s_textureCache["统计_头衔icon"]; } }
        public static TextureObj 统计_头衔头像 { get { return (TextureObj)s_textureCache["统计_头衔头像"]; } }
        public static TextureObj 统计_统计头像背后圆圈 { get { return (TextureObj)s_textureCache["统计_统计头像背后圆圈"]; } }
        /// <summary>
        /// The key keeps the hyphen of the file 进度条-进度块, so the property 统计_进度条_进度块 and its key
        /// differ in that one character.
        /// </summary>
        public static TextureObj 统计_进度条_进度块 { get { return (TextureObj)s_textureCache["统计_进度条-进度块"]; } }
        /// <summary>
        /// Like 统计_进度条_进度块, this getter reads a hyphenated key, 统计_进度条-进度小圆点.
        /// </summary>
        public static TextureObj 统计_进度条_进度小圆点 { get { return (TextureObj)s_textureCache["统计_进度条-进度小圆点"]; } }
        public static TextureObj 知道_回答 { get { return (TextureObj)s_textureCache["知道_回答"]; } }
        public static TextureObj 知道_回答icon { get { return (TextureObj)s_textureCache["知道_回答icon"]; } }
        public static TextureObj 知道_搜索icon { get { return (TextureObj)s_textureCache["知道_搜索icon"]; } }
        public static TextureObj 知道_收藏 { get { return (TextureObj)s_textureCache["知道_收藏"]; } }
        public static TextureObj 知道_最佳答案icon { get { return (TextureObj)s_textureCache["知道_最佳答案icon"]; } }
        public static TextureObj 知道_箭头 { get { return (TextureObj)s_textureCache["知道_箭头"]; } }
        public static TextureObj 知道_设为最佳 { get { return (TextureObj)s_textureCache["知道_设为最佳"]; } }
        public static TextureObj 百花谈发布_百分比背景 { get { return (TextureObj)s_textureCache["百花谈发布_百分比背景"]; } }
        public static TextureObj 百花谈发布_进度圆圈 { get { return (TextureObj)s_textureCache["百花谈发布_进度圆圈"]; } }
        public static TextureObj 百花谈发布_进度条背景 { get { return (TextureObj)s_textureCache["百花谈发布_进度条背景"]; } }
        /// <summary>
        /// File names written in Latin letters are used unchanged, so the key is 百花谈_fankui_number
        /// exactly as Init adds it.
        /// </summary>
        public static TextureObj 百花谈_fankui_number { get { return (TextureObj)s_textureCache["百花谈_fankui_number"]; } }
        public static TextureObj 百花谈_view_number { get { return (TextureObj)s_textureCache["百花谈_view_number"]; } }
        public static TextureObj 百花谈_企业1 { get { return (TextureObj)s_textureCache["百花谈_企业1"]; } }
        public static TextureObj 百花谈_企业2 { get { return (TextureObj)s_textureCache["百花谈_企业2"]; } }
        public static TextureObj 百花谈_删除 { get { return (TextureObj)s_textureCache["百花谈_删除"]; } }
        public static TextureObj 百花谈_小鸟1 { get { return (TextureObj)s_textureCache["百花谈_小鸟1"]; } }
        public static TextureObj 百花谈_小鸟2 { get { return (TextureObj)s_textureCache["百花谈_小鸟2"]; } }
        public static TextureObj 百花谈_我的1 { get { return (TextureObj)s_textureCache["百花谈_我的1"]; } }
        public static TextureObj 百花谈_我的2 { get { return (TextureObj)s_textureCache["百花谈_我的2"]; } }
        public static TextureObj 百花谈_牛人1 { get { return (TextureObj)s_textureCache["百花谈_牛人1"]; } }
        public static TextureObj 百花谈_牛人2 { get { return (TextureObj)s_textureCache["百花谈_牛人2"]; } }
        public static TextureObj 添加自媒体_上一页 { get { return (TextureObj)s_textureCache["添加自媒体_上一页"]; } }
        public static TextureObj 添加自媒体_上移 { get { return (TextureObj)s_textureCache["添加自媒体_上移"]; } }
        public static TextureObj 添加自媒体_下一页 { get { return (TextureObj)s_textureCache["添加自媒体_下一页"]; } }
        public static TextureObj 添加自媒体_下移 { get { return (TextureObj)s_textureCache["添加自媒体_下移"]; } }
        public static TextureObj 添加自媒体_关闭 { get { return (TextureObj)s_textureCache["添加自媒体_关闭"]; } }
        public static TextureObj 添加自媒体_删除 { get { return (TextureObj)s_textureCache["添加自媒体_删除"]; } }
        public static TextureObj 添加自媒体_图片占位 { get { return (TextureObj)s_textureCache["添加自媒体_图片占位"]; } }
        public static TextureObj 添加自媒体_左图右文 { get { return (TextureObj)s_textureCache["添加自媒体_左图右文"]; } }
        public static TextureObj 添加自媒体_左文右图 { get { return (TextureObj)s_textureCache["添加自媒体_左文右图"]; } }
        public static TextureObj 添加自媒体_添加图片 { get { return (TextureObj)s_textureCache["添加自媒体_添加图片"]; } }
        public static TextureObj 添加自媒体_添加文字 { get { return (TextureObj)s_textureCache["添加自媒体_添加文字"]; } }
        public static TextureObj 添加自媒体_添加视频 { get { return (TextureObj)s_textureCache["添加自媒体_添加视频"]; } }
        public static TextureObj 添加自媒体_相机 { get { return (TextureObj)s_textureCache["添加自媒体_相机"]; } }
        public static TextureObj 添加自媒体_选择视频文件 { get { return (TextureObj)s_textureCache["添加自媒体_选择视频文件"]; } }
        /// <summary>
        /// Reads key 收藏_知道-图标; the hyphen comes from the file name 知道-图标 and is not carried into
        /// the property name.
        /// </summary>
        public static TextureObj 收藏_知道_图标 { get { return (TextureObj)s_textureCache["收藏_知道-图标"]; } }
        public static TextureObj 提醒_必修标识 { get { return (TextureObj)s_textureCache["提醒_必修标识"]; } }
        public static TextureObj 提醒_超期标识 { get { return (TextureObj)s_textureCache["提醒_超期标识"]; } }
        public static TextureObj 提示_叹号 { get { return (TextureObj)s_textureCache["提示_叹号"]; } }
        public static TextureObj 提示_提示背景 { get { return (TextureObj)s_textureCache["提示_提示背景"]; } }
        public static TextureObj 排行_上升 { get { return (TextureObj)s_textureCache["排行_上升"]; } }
        public static TextureObj 排行_下降 { get { return (TextureObj)s_textureCache["排行_下降"]; } }
        public static TextureObj 我的课程_展开 { get { return (TextureObj)s_textureCache["我的课程_展开"]; } }
        public static TextureObj 我的课程_播放按钮 { get { return (TextureObj)s_textureCache["我的课程_播放按钮"]; } }
        public static TextureObj 我的课程_视频图标 { get { return (TextureObj)s_textureCache["我的课程_视频图标"]; } }
        public static TextureObj 我的课程_视频标识 { get { return (TextureObj)s_textureCache["我的课程_视频标识"]; } }
        public static TextureObj 弹窗_小鸟 { get { return (TextureObj)s_textureCache["弹窗_小鸟"]; } }
        public static TextureObj 弹窗_小鸟红色 { get { return (TextureObj)s_textureCache["弹窗_小鸟红色"]; } }
        public static TextureObj 弹窗_选课成功 { get { return (TextureObj)s_textureCache["弹窗_选课成功"]; } }
        public static TextureObj 帐户_小图标 { get { return (TextureObj)s_textureCache["帐户_小图标"]; } }
        public static TextureObj 发现_下拉箭头 { get { return (TextureObj)s_textureCache["发现_下拉箭头"]; } }
        public static TextureObj 发现_图一 { get { return (TextureObj)s_textureCache["发现_图一"]; } }
        public static TextureObj 发现_图三 { get { return (TextureObj)s_textureCache["发现_图三"]; } }
        public static TextureObj 发现_图二 { get { return (TextureObj)s_textureCache["发现_图二"]; } }
        public static TextureObj 发现_图四 { get { return (TextureObj)s_textureCache["发现_图四"]; } }
        public static TextureObj 发现_搜索按钮 { get { return (TextureObj)s_textureCache["发现_搜索按钮"]; } }
        /// <summary>
        /// Reads the hyphenated key 发现_轮播小圈-白; the property replaces the hyphen with an underscore.
        /// </summary>
        public static TextureObj 发现_轮播小圈_白 { get { return (TextureObj)s_textureCache["发现_轮播小圈-白"]; } }
        /// <summary>
        /// Reads 发现_轮播小圈-蓝, paired with the 白 entry above; the two keys differ only in their last
        /// character.
        /// </summary>
        public static TextureObj 发现_轮播小圈_蓝 { get { return (TextureObj)s_textureCache["发现_轮播小圈-蓝"]; } }
        public static TextureObj 发现_选中对勾 { get { return (TextureObj)s_textureCache["发现_选中对勾"]; } }
        public static TextureObj 修课历史_icon { get { return (TextureObj)s_textureCache["修课历史_icon"]; } }
        public static TextureObj 修课历史_必修课图标 { get { return (TextureObj)s_textureCache["修课历史_必修课图标"]; } }
        public static TextureObj 修课历史_必修选修课中间分隔线 { get { return (TextureObj)s_textureCache["修课历史_必修选修课中间分隔线"]; } }
        public static TextureObj 修课历史_每个块中下部的分割线 { get { return (TextureObj)s_textureCache["修课历史_每个块中下部的分割线"]; } }
        public static TextureObj 修课历史_编号背景 { get { return (TextureObj)s_textureCache["修课历史_编号背景"]; } }
        public static TextureObj 修课历史_选修课图标 { get { return (TextureObj)s_textureCache["修课历史_选修课图标"]; } }
        public static TextureObj 企业_专题1 { get { return (TextureObj)s_textureCache["企业_专题1"]; } }
        public static TextureObj 企业_专题2 { get { return (TextureObj)s_textureCache["企业_专题2"]; } }
        public static TextureObj 企业_文化1 { get { return (TextureObj)s_textureCache["企业_文化1"]; } }
        public static TextureObj 企业_文化2 { get { return (TextureObj)s_textureCache["企业_文化2"]; } }
        public static TextureObj 企业_流程1 { get { return (TextureObj)s_textureCache["企业_流程1"]; } }
        public static TextureObj 企业_流程2 { get { return (TextureObj)s_textureCache["企业_流程2"]; } }
        public static TextureObj 企业_资讯1 { get { return (TextureObj)s_textureCache["企业_资讯1"]; } }
        public static TextureObj 企业_资讯2 { get { return (TextureObj)s_textureCache["企业_资讯2"]; } }
        public static TextureObj 买课_价格图标 { get { return (TextureObj)s_textureCache["买课_价格图标"]; } }
        public static TextureObj 买课_小箭头 { get { return (TextureObj)s_textureCache["买课_小箭头"]; } }
        /// <summary>
        /// Reads 个人中心_个人中心-灰, distinct from the plain 个人中心_个人中心 key on the next line only by the
        /// hyphenated suffix.
        /// </summary>
        public static TextureObj 个人中心_个人中心_灰 { get { return (TextureObj)s_textureCache["个人中心_个人中心-灰"]; } }
        public static TextureObj 个人中心_个人中心 { get { return (TextureObj)s_textureCache["个人中心_个人中心"]; } }
        /// <summary>
        /// Reads 个人中心_企业-灰; the same hyphen-to-underscore rule as the other 灰 getters applies.
        /// </summary>
        public static TextureObj 个人中心_企业_灰 { get { return (TextureObj)s_textureCache["个人中心_企业-灰"]; } }
        public static TextureObj 个人中心_企业 { get { return (TextureObj)s_textureCache["个人中心_企业"]; } }
        public static TextureObj 个人中心_企业课 { get { return (TextureObj)s_textureCache["个人中心_企业课"]; } }
        public static TextureObj 个人中心_平台课 { get { return (TextureObj)s_textureCache["个人中心_平台课"]; } }
        /// <summary>
        /// Reads 个人中心_待定-灰, paired with 个人中心_待定 below.
        /// </summary>
        public static TextureObj 个人中心_待定_灰 { get { return (TextureObj)s_textureCache["个人中心_待定-灰"]; } }
        public static TextureObj 个人中心_待定 { get { return (TextureObj)s_textureCache["个人中心_待定"]; } }
        public static TextureObj 个人中心_我的课程图标1 { get { return (TextureObj)s_textureCache["个人中心_我的课程图标1"]; } }
        public static TextureObj 个人中心_我的课程图标2 { get { return (TextureObj)s_textureCache["个人中心_我的课程图标2"]; } }
        public static TextureObj 个人中心_排行 { get { return (TextureObj)s_textureCache["个人中心_排行"]; } }
        public static TextureObj 个人中心_浏览量 { get { return (TextureObj)s_textureCache["个人中心_浏览量"]; } }
        public static TextureObj 个人中心_消息按钮 { get { return (TextureObj)s_textureCache["个人中心_消息按钮"]; } }
        public static TextureObj 个人中心_点赞量 { get { return (TextureObj)s_textureCache["个人中心_点赞量"]; } }
        /// <summary>
        /// Reads 个人中心_百花谈-灰; its 个人中心_ prefix keeps it apart from the 百花谈_ keys of the other
        /// folder.
        /// </summary>
        public static TextureObj 个人中心_百花谈_灰 { get { return (TextureObj)s_textureCache["个人中心_百花谈-灰"]; } }
        public static TextureObj 个人中心_百花谈 { get { return (TextureObj)s_textureCache["个人中心_百花谈"]; } }
        public static TextureObj 个人中心_知道按钮 { get { return (TextureObj)s_textureCache["个人中心_知道按钮"]; } }
        public static TextureObj 个人中心_统计 { get { return (TextureObj)s_textureCache["个人中心_统计"]; } }
        public static TextureObj 个人中心_菜单按钮 { get { return (TextureObj)s_textureCache["个人中心_菜单按钮"]; } }
        public static TextureObj 个人中心_退出 { get { return (TextureObj)s_textureCache["个人中心_退出"]; } }
        public static TextureObj 专业列表箭头_紫1 { get { return (TextureObj)s_textureCache["专业列表箭头_紫1"]; } }
        public static TextureObj 专业列表箭头_紫2 { get { return (TextureObj)s_textureCache["专业列表箭头_紫2"]; } }
        public static TextureObj 专业列表箭头_红1 { get { return (TextureObj)s_textureCache["专业列表箭头_红1"]; } }
        public static TextureObj 专业列表箭头_红2 { get { return (TextureObj)s_textureCache["专业列表箭头_红2"]; } }
        public static TextureObj 专业列表箭头_绿1 { get { return (TextureObj)s_textureCache["专业列表箭头_绿1"]; } }
        public static TextureObj 专业列表箭头_绿2 { get { return (TextureObj)s_textureCache["专业列表箭头_绿2"]; } }
        public static TextureObj 专业列表箭头_蓝1 { get { return (TextureObj)s_textureCache["专业列表箭头_蓝1"]; } }
        public static TextureObj 专业列表箭头_蓝2 { get { return (TextureObj)s_textureCache["专业列表箭头_蓝2"]; } }
        public static TextureObj 专业列表_价格icon { get { return (TextureObj)s_textureCache["专业列表_价格icon"]; } }
        public static TextureObj 专业列表_小点儿1 { get { return (TextureObj)s_textureCache["专业列表_小点儿1"]; } }
        public static TextureObj 专业列表_小点儿2 { get { return (TextureObj)s_textureCache["专业列表_小点儿2"]; } }
        public static TextureObj 专业列表_小点儿3 { get { return (TextureObj)s_textureCache["专业列表_小点儿3"]; } }
        public static TextureObj 专业列表_小点儿4 { get { return (TextureObj)s_textureCache["专业列表_小点儿4"]; } }
        public static TextureObj 专业列表_活跃度icon { get { return (TextureObj)s_textureCache["专业列表_活跃度icon"]; } }
        public static TextureObj 专业列表_点赞icon { get { return (TextureObj)s_textureCache["专业列表_点赞icon"]; } }
        public static TextureObj 专业列表_热度icon { get { return (TextureObj)s_textureCache["专业列表_热度icon"]; } }
        public static TextureObj 专业列表_评分icon { get { return (TextureObj)s_textureCache["专业列表_评分icon"]; } }
        /// <summary>
        /// Keys for the Login folder start with the Latin folder name, so the lookup is Login_bg,
        /// joined the same way as the other folder and file pairs.
        /// </summary>
        public static TextureObj Login_bg { get { return (TextureObj)s_textureCache["Login_bg"]; } }
        public static TextureObj Login_inputbg_left { get { return (TextureObj)s_textureCache["Login_inputbg_left"]; } }
        public static TextureObj Login_inputbg_middle { get { return (TextureObj)s_textureCache["Login_inputbg_middle"]; } }
        public static TextureObj Login_inputbg_right { get { return (TextureObj)s_textureCache["Login_inputbg_right"]; } }
        public static TextureObj Login_password_icon { get { return (TextureObj)s_textureCache["Login_password_icon"]; } }
        public static TextureObj Login_username_icon { get { return (TextureObj)s_textureCache["Login_username_icon"]; } }
        public static TextureObj Login_启动界面 { get { return (TextureObj)s_textureCache["Login_启动界面"]; } }
        public static TextureObj Login_登录_icon { get { return (TextureObj)s_textureCache["Login_登录_icon"]; } }
        public static TextureObj Login_配置 { get { return (TextureObj)s_textureCache["Login_配置"]; } }
        /// <summary>
        /// The loading folder's files are themselves named loading_circle_NN, so each key repeats
        /// loading, once from the folder and once from the file name: loading_loading_circle_01
        /// through loading_loading_circle_12.
        /// </summary>
        public static TextureObj loading_loading_circle_01 { get { return (TextureObj)s_textureCache["loading_loading_circle_01"]; } }
        public static TextureObj loading_loading_circle_02 { get { return (TextureObj)s_textureCache["loading_loading_circle_02"]; } }
        public static TextureObj loading_loading_circle_03 { get { return (TextureObj)s_textureCache["loading_loading_circle_03"]; } }
        public static TextureObj loading_loading_circle_04 { get { return (TextureObj)s_textureCache["loading_loading_circle_04"]; } }
        public static TextureObj loading_loading_circle_05 { get { return (TextureObj)s_textureCache["loading_loading_circle_05"]; } }
        public static TextureObj loading_loading_circle_06 { get { return (TextureObj)s_textureCache["loading_loading_circle_06"]; } }
        public static TextureObj loading_loading_circle_07 { get { return (TextureObj)s_textureCache["loading_loading_circle_07"]; } }
        public static TextureObj loading_loading_circle_08 { get { return (TextureObj)s_textureCache["loading_loading_circle_08"]; } }
        public static TextureObj loading_loading_circle_09 { get { return (TextureObj)s_textureCache["loading_loading_circle_09"]; } }
        public static TextureObj loading_loading_circle_10 { get { return (TextureObj)s_textureCache["loading_loading_circle_10"]; } }
        public static TextureObj loading_loading_circle_11 { get { return (TextureObj)s_textureCache["loading_loading_circle_11"]; } }
        public static TextureObj loading_loading_circle_12 { get { return (TextureObj)s_textureCache["loading_loading_circle_12"]; } }
        /// <summary>
        /// Runs the same four steps for each asset in turn: load the Texture2D by its Resources
        /// path, wrap it, check its size, and add it under its key. Dictionary.Add throws
        /// ArgumentException on a key already present and the cache is never cleared, so calling
        /// Init a second time fails at the first entry, 问卷_灰星星, with nothing added by that call. If
        /// any step throws part way through the first call, earlier keys stay in the cache and
        /// later ones are missing, so their getters throw.
        /// </summary>
        public static void Init() {
            // Resources.Load with typeof(Texture2D) returns null when no Texture2D sits at
            // EnterpriseEdu/问卷/灰星星; the cast passes that null on to the TextureObj constructor
            // unchanged. The path is the folder and file name, and the key below joins the same
            // two parts with an underscore.
            TextureObj 问卷_灰星星 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/问卷/灰星星", typeof(UnityEngine.Texture2D)));
            // The TextureObj's own comparison with null decides whether the loaded wrapper is
            // kept; when it reports null, a new 1 by 1 TextureObj takes its place, so the size
            // check below always has an object whose width and height it can read.
            if (问卷_灰星星 == null) {
                问卷_灰星星 = new TextureObj(1, 1);
            }

            // Expects 97 by 99. A 1 by 1 object fails both halves, so its name becomes
            // 问卷_灰星星@97,99, which records the key and the expected size together; an asset that
            // loaded at exactly 97 by 99 passes and goes to the else branch.
            if (问卷_灰星星.width != 97 || 问卷_灰星星.height != 99) {
                问卷_灰星星.name = "问卷_灰星星@97,99";
            } else {
                // An exact size match clears name to null, so among cached TextureObj values a
                // non-null name marks one whose size differs from what Init expects.
                问卷_灰星星.name = null;
            }

            // The key literal must equal the one the 问卷_灰星星 getter reads; here neither has a
            // hyphen, so the key and the property name match.
            s_textureCache.Add("问卷_灰星星", 问卷_灰星星);
            TextureObj 问卷_黄星星 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/问卷/黄星星", typeof(UnityEngine.Texture2D)));
            if (问卷_黄星星 == null) {
                问卷_黄星星 = new TextureObj(1, 1);
            }

            // Shares the 97 by 99 expectation with 问卷_灰星星 but renames with its own key, giving
            // 问卷_黄星星@97,99 when the loaded size is anything else, such as 97 by 98 or 1 by 1.
            if (问卷_黄星星.width != 97 || 问卷_黄星星.height != 99) {
                问卷_黄星星.name = "问卷_黄星星@97,99";
            } else {
                问卷_黄星星.name = null;
            }

            s_textureCache.Add("问卷_黄星星", 问卷_黄星星);
            // Starts the 课程详情 folder: path EnterpriseEdu/课程详情/分享 yields key 课程详情_分享, the folder
            // and file joined by an underscore.
            TextureObj 课程详情_分享 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/分享", typeof(UnityEngine.Texture2D)));
            if (课程详情_分享 == null) {
                课程详情_分享 = new TextureObj(1, 1);
            }

            // Expects 116 wide and 115 high. The two numbers are tested against separate
            // properties, so a 115 by 116 asset fails here even though it holds the same two
            // numbers, and is named 课程详情_分享@116,115.
            if (课程详情_分享.width != 116 || 课程详情_分享.height != 115) {
                课程详情_分享.name = "课程详情_分享@116,115";
            } else {
                课程详情_分享.name = null;
            }

            s_textureCache.Add("课程详情_分享", 课程详情_分享);
            TextureObj 课程详情_收藏 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/收藏", typeof(UnityEngine.Texture2D)));
            if (课程详情_收藏 == null) {
                课程详情_收藏 = new TextureObj(1, 1);
            }

            // Unlike 课程详情_分享 beside it, this one expects a square 116 by 116, so a 116 by 115
            // asset fails on height and is named 课程详情_收藏@116,116.
            if (课程详情_收藏.width != 116 || 课程详情_收藏.height != 116) {
                课程详情_收藏.name = "课程详情_收藏@116,116";
            } else {
                课程详情_收藏.name = null;
            }

            s_textureCache.Add("课程详情_收藏", 课程详情_收藏);
            TextureObj 课程详情_试听 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/试听", typeof(UnityEngine.Texture2D)));
            if (课程详情_试听 == null) {
                课程详情_试听 = new TextureObj(1, 1);
            }

            // Also square at 116 by 116; because the test uses ||, a single dimension off by one
            // pixel is enough to keep the name set.
            if (课程详情_试听.width != 116 || 课程详情_试听.height != 116) {
                课程详情_试听.name = "课程详情_试听@116,116";
            } else {
                课程详情_试听.name = null;
            }

            s_textureCache.Add("课程详情_试听", 课程详情_试听);
            // The file name 课程详情-星星1 carries a hyphen, so the Resources path and the key both keep
            // it, while the local variable and the getter use an underscore.
            TextureObj 课程详情_课程详情_星星1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/课程详情-星星1", typeof(UnityEngine.Texture2D)));
            if (课程详情_课程详情_星星1 == null) {
                课程详情_课程详情_星星1 = new TextureObj(1, 1);
            }

            // Expects 37 by 35; a 1 by 1 object fails both halves and is named
            // 课程详情_课程详情-星星1@37,35, with the hyphen from the key rather than from the variable
            // name.
            if (课程详情_课程详情_星星1.width != 37 || 课程详情_课程详情_星星1.height != 35) {
                课程详情_课程详情_星星1.name = "课程详情_课程详情-星星1@37,35";
            } else {
                课程详情_课程详情_星星1.name = null;
            }

            // Added under the hyphenated key that the getter reads; adding it under the variable's
            // underscore spelling instead would make that getter throw KeyNotFoundException.
            s_textureCache.Add("课程详情_课程详情-星星1", 课程详情_课程详情_星星1);
            TextureObj 课程详情_课程详情_星星2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/课程详情-星星2", typeof(UnityEngine.Texture2D)));
            if (课程详情_课程详情_星星2 == null) {
                课程详情_课程详情_星星2 = new TextureObj(1, 1);
            }

            // Same 37 by 35 target as 星星1; on a mismatch the name is 课程详情_课程详情-星星2@37,35.
            if (课程详情_课程详情_星星2.width != 37 || 课程详情_课程详情_星星2.height != 35) {
                课程详情_课程详情_星星2.name = "课程详情_课程详情-星星2@37,35";
            } else {
                课程详情_课程详情_星星2.name = null;
            }

            // Hyphenated key again, matching the 课程详情_课程详情_星星2 getter's literal.
            s_textureCache.Add("课程详情_课程详情-星星2", 课程详情_课程详情_星星2);
            TextureObj 课程详情_课程详情_星星3 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/课程详情-星星3", typeof(UnityEngine.Texture2D)));
            if (课程详情_课程详情_星星3 == null) {
                课程详情_课程详情_星星3 = new TextureObj(1, 1);
            }

            // Third of the 37 by 35 set; for example a 35 by 37 asset fails on both width and
            // height and keeps the name 课程详情_课程详情-星星3@37,35.
            if (课程详情_课程详情_星星3.width != 37 || 课程详情_课程详情_星星3.height != 35) {
                课程详情_课程详情_星星3.name = "课程详情_课程详情-星星3@37,35";
            } else {
                课程详情_课程详情_星星3.name = null;
            }

            // Last of the three hyphenated star keys; each of the three keeps its hyphen in both
            // the name string and the Add.
            s_textureCache.Add("课程详情_课程详情-星星3", 课程详情_课程详情_星星3);
            TextureObj 课程详情_选课 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课程详情/选课", typeof(UnityEngine.Texture2D)));
            if (课程详情_选课 == null) {
                课程详情_选课 = new TextureObj(1, 1);
            }

            // Expects 115 wide and 116 high, the transpose of 课程详情_分享's 116 by 115; swapping the
            // two numbers here would reject an asset that passes now.
            if (课程详情_选课.width != 115 || 课程详情_选课.height != 116) {
                课程详情_选课.name = "课程详情_选课@115,116";
            } else {
                课程详情_选课.name = null;
            }

            s_textureCache.Add("课程详情_选课", 课程详情_选课);
            // Starts the 课件 folder; EnterpriseEdu/课件/三角1 becomes key 课件_三角1.
            TextureObj 课件_三角1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/三角1", typeof(UnityEngine.Texture2D)));
            if (课件_三角1 == null) {
                课件_三角1 = new TextureObj(1, 1);
            }

            // Expects 33 by 22, wider than tall; a 22 by 33 asset fails here even though it meets
            // 课件_三角2's target below.
            if (课件_三角1.width != 33 || 课件_三角1.height != 22) {
                课件_三角1.name = "课件_三角1@33,22";
            } else {
                课件_三角1.name = null;
            }

            s_textureCache.Add("课件_三角1", 课件_三角1);
            TextureObj 课件_三角2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/三角2", typeof(UnityEngine.Texture2D)));
            if (课件_三角2 == null) {
                课件_三角2 = new TextureObj(1, 1);
            }

            // Expects 22 by 33, the reverse of 课件_三角1; the check compares each dimension on its
            // own, so the two entries cannot share one expected size.
            if (课件_三角2.width != 22 || 课件_三角2.height != 33) {
                课件_三角2.name = "课件_三角2@22,33";
            } else {
                课件_三角2.name = null;
            }

            s_textureCache.Add("课件_三角2", 课件_三角2);
            TextureObj 课件_删除 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/删除", typeof(UnityEngine.Texture2D)));
            if (课件_删除 == null) {
                课件_删除 = new TextureObj(1, 1);
            }

            // Expects 53 by 64; for example a 64 by 53 asset fails because its width 64 is not 53,
            // and it is named 课件_删除@53,64.
            if (课件_删除.width != 53 || 课件_删除.height != 64) {
                课件_删除.name = "课件_删除@53,64";
            } else {
                课件_删除.name = null;
            }

            s_textureCache.Add("课件_删除", 课件_删除);
            TextureObj 课件_加入修课历史 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/加入修课历史", typeof(UnityEngine.Texture2D)));
            if (课件_加入修课历史 == null) {
                课件_加入修课历史 = new TextureObj(1, 1);
            }

            // Expects 78 by 59; only an exact match on both numbers clears the name, so a 78 by 60
            // asset still ends up as 课件_加入修课历史@78,59.
            if (课件_加入修课历史.width != 78 || 课件_加入修课历史.height != 59) {
                课件_加入修课历史.name = "课件_加入修课历史@78,59";
            } else {
                课件_加入修课历史.name = null;
            }

            s_textureCache.Add("课件_加入修课历史", 课件_加入修课历史);
            // The file 播放-不可用 keeps its hyphen in the path and in the key; the variable 课件_播放_不可用
            // uses an underscore and has no effect on the key.
            TextureObj 课件_播放_不可用 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/播放-不可用", typeof(UnityEngine.Texture2D)));
            if (课件_播放_不可用 == null) {
                课件_播放_不可用 = new TextureObj(1, 1);
            }

            // Expects 61 by 61, the same as 课件_播放 below, yet each object comes from its own file
            // and is checked on its own.
            if (课件_播放_不可用.width != 61 || 课件_播放_不可用.height != 61) {
                课件_播放_不可用.name = "课件_播放-不可用@61,61";
            } else {
                课件_播放_不可用.name = null;
            }

            // Key 课件_播放-不可用 must match the getter's literal exactly, hyphen included.
            s_textureCache.Add("课件_播放-不可用", 课件_播放_不可用);
            TextureObj 课件_播放 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/播放", typeof(UnityEngine.Texture2D)));
            if (课件_播放 == null) {
                课件_播放 = new TextureObj(1, 1);
            }

            // Square 61 by 61. Since 课件_播放 and 课件_播放-不可用 are different keys, both Add calls
            // succeed without a duplicate-key exception.
            if (课件_播放.width != 61 || 课件_播放.height != 61) {
                课件_播放.name = "课件_播放@61,61";
            } else {
                课件_播放.name = null;
            }

            s_textureCache.Add("课件_播放", 课件_播放);
            TextureObj 课件_文件图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/文件图标", typeof(UnityEngine.Texture2D)));
            if (课件_文件图标 == null) {
                课件_文件图标 = new TextureObj(1, 1);
            }

            // Expects 36 by 44, taller than wide; a 1 by 1 object is named 课件_文件图标@36,44.
            if (课件_文件图标.width != 36 || 课件_文件图标.height != 44) {
                课件_文件图标.name = "课件_文件图标@36,44";
            } else {
                课件_文件图标.name = null;
            }

            s_textureCache.Add("课件_文件图标", 课件_文件图标);
            TextureObj 课件_添加 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/添加", typeof(UnityEngine.Texture2D)));
            if (课件_添加 == null) {
                课件_添加 = new TextureObj(1, 1);
            }

            // Square 66 by 66, the same target as 知道_收藏 and both 提示 entries later; each is still
            // checked against its own loaded object.
            if (课件_添加.width != 66 || 课件_添加.height != 66) {
                课件_添加.name = "课件_添加@66,66";
            } else {
                课件_添加.name = null;
            }

            s_textureCache.Add("课件_添加", 课件_添加);
            TextureObj 课件_编辑 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/课件/编辑", typeof(UnityEngine.Texture2D)));
            if (课件_编辑 == null) {
                课件_编辑 = new TextureObj(1, 1);
            }

            // Expects 62 by 62; one pixel off in either dimension leaves the name set to
            // 课件_编辑@62,62.
            if (课件_编辑.width != 62 || 课件_编辑.height != 62) {
                课件_编辑.name = "课件_编辑@62,62";
            } else {
                课件_编辑.name = null;
            }

            s_textureCache.Add("课件_编辑", 课件_编辑);
            // Starts fifteen numbered 菜单 entries, 01 through 15. The file names are two-digit
            // strings, so the path is EnterpriseEdu/菜单/01 and the key 菜单_01.
            TextureObj 菜单_01 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/01", typeof(UnityEngine.Texture2D)));
            if (菜单_01 == null) {
                菜单_01 = new TextureObj(1, 1);
            }

            // Expects 64 by 64, the same square as 菜单_05, 菜单_07 and 菜单_13.
            if (菜单_01.width != 64 || 菜单_01.height != 64) {
                菜单_01.name = "菜单_01@64,64";
            } else {
                菜单_01.name = null;
            }

            s_textureCache.Add("菜单_01", 菜单_01);
            TextureObj 菜单_02 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/02", typeof(UnityEngine.Texture2D)));
            if (菜单_02 == null) {
                菜单_02 = new TextureObj(1, 1);
            }

            // Expects 64 wide by 58 high; unlike 菜单_01, the height differs, so a 64 by 64 asset
            // fails here on height alone.
            if (菜单_02.width != 64 || 菜单_02.height != 58) {
                菜单_02.name = "菜单_02@64,58";
            } else {
                菜单_02.name = null;
            }

            s_textureCache.Add("菜单_02", 菜单_02);
            TextureObj 菜单_03 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/03", typeof(UnityEngine.Texture2D)));
            if (菜单_03 == null) {
                菜单_03 = new TextureObj(1, 1);
            }

            // Expects 52 by 67, the same size that 个人中心_知道按钮 expects later.
            if (菜单_03.width != 52 || 菜单_03.height != 67) {
                菜单_03.name = "菜单_03@52,67";
            } else {
                菜单_03.name = null;
            }

            s_textureCache.Add("菜单_03", 菜单_03);
            TextureObj 菜单_04 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/04", typeof(UnityEngine.Texture2D)));
            if (菜单_04 == null) {
                菜单_04 = new TextureObj(1, 1);
            }

            // Expects 50 by 58, the same target as 菜单_15.
            if (菜单_04.width != 50 || 菜单_04.height != 58) {
                菜单_04.name = "菜单_04@50,58";
            } else {
                菜单_04.name = null;
            }

            s_textureCache.Add("菜单_04", 菜单_04);
            TextureObj 菜单_05 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/05", typeof(UnityEngine.Texture2D)));
            if (菜单_05 == null) {
                菜单_05 = new TextureObj(1, 1);
            }

            // Square 64 by 64 again; a mismatch names it 菜单_05@64,64.
            if (菜单_05.width != 64 || 菜单_05.height != 64) {
                菜单_05.name = "菜单_05@64,64";
            } else {
                菜单_05.name = null;
            }

            s_textureCache.Add("菜单_05", 菜单_05);
            TextureObj 菜单_06 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/06", typeof(UnityEngine.Texture2D)));
            if (菜单_06 == null) {
                菜单_06 = new TextureObj(1, 1);
            }

            // Expects 60 by 57; a 60 by 58 asset passes the width test, fails the height test and
            // is named 菜单_06@60,57.
            if (菜单_06.width != 60 || 菜单_06.height != 57) {
                菜单_06.name = "菜单_06@60,57";
            } else {
                菜单_06.name = null;
            }

            s_textureCache.Add("菜单_06", 菜单_06);
            TextureObj 菜单_07 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/07", typeof(UnityEngine.Texture2D)));
            if (菜单_07 == null) {
                菜单_07 = new TextureObj(1, 1);
            }

            // Another 64 by 64 entry; only the number in its key tells it apart from 菜单_01 and
            // 菜单_05, so each Add still gets a distinct key.
            if (菜单_07.width != 64 || 菜单_07.height != 64) {
                菜单_07.name = "菜单_07@64,64";
            } else {
                菜单_07.name = null;
            }

            s_textureCache.Add("菜单_07", 菜单_07);
            TextureObj 菜单_08 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/08", typeof(UnityEngine.Texture2D)));
            if (菜单_08 == null) {
                菜单_08 = new TextureObj(1, 1);
            }

            // Expects 58 by 64, taller than wide, the reverse orientation of 菜单_02's 64 by 58.
            if (菜单_08.width != 58 || 菜单_08.height != 64) {
                菜单_08.name = "菜单_08@58,64";
            } else {
                菜单_08.name = null;
            }

            s_textureCache.Add("菜单_08", 菜单_08);
            TextureObj 菜单_09 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/09", typeof(UnityEngine.Texture2D)));
            if (菜单_09 == null) {
                菜单_09 = new TextureObj(1, 1);
            }

            // Expects 43 by 78, the narrowest of the 菜单 icons; a 1 by 1 object is named
            // 菜单_09@43,78.
            if (菜单_09.width != 43 || 菜单_09.height != 78) {
                菜单_09.name = "菜单_09@43,78";
            } else {
                菜单_09.name = null;
            }

            s_textureCache.Add("菜单_09", 菜单_09);
            TextureObj 菜单_10 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/10", typeof(UnityEngine.Texture2D)));
            if (菜单_10 == null) {
                菜单_10 = new TextureObj(1, 1);
            }

            // Expects 64 by 44; within this folder no other entry expects a height of 44, so a 64
            // by 64 asset fails here on height.
            if (菜单_10.width != 64 || 菜单_10.height != 44) {
                菜单_10.name = "菜单_10@64,44";
            } else {
                菜单_10.name = null;
            }

            s_textureCache.Add("菜单_10", 菜单_10);
            TextureObj 菜单_11 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/11", typeof(UnityEngine.Texture2D)));
            if (菜单_11 == null) {
                菜单_11 = new TextureObj(1, 1);
            }

            // Expects 56 by 89, the same target as 菜单_12 next.
            if (菜单_11.width != 56 || 菜单_11.height != 89) {
                菜单_11.name = "菜单_11@56,89";
            } else {
                菜单_11.name = null;
            }

            s_textureCache.Add("菜单_11", 菜单_11);
            TextureObj 菜单_12 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/12", typeof(UnityEngine.Texture2D)));
            if (菜单_12 == null) {
                菜单_12 = new TextureObj(1, 1);
            }

            // Also 56 by 89; a mismatch is reported as 菜单_12@56,89.
            if (菜单_12.width != 56 || 菜单_12.height != 89) {
                菜单_12.name = "菜单_12@56,89";
            } else {
                菜单_12.name = null;
            }

            s_textureCache.Add("菜单_12", 菜单_12);
            TextureObj 菜单_13 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/13", typeof(UnityEngine.Texture2D)));
            if (菜单_13 == null) {
                菜单_13 = new TextureObj(1, 1);
            }

            // The fourth 64 by 64 entry in this folder; a mismatch gives 菜单_13@64,64.
            if (菜单_13.width != 64 || 菜单_13.height != 64) {
                菜单_13.name = "菜单_13@64,64";
            } else {
                菜单_13.name = null;
            }

            s_textureCache.Add("菜单_13", 菜单_13);
            TextureObj 菜单_14 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/14", typeof(UnityEngine.Texture2D)));
            if (菜单_14 == null) {
                菜单_14 = new TextureObj(1, 1);
            }

            // Expects 61 by 61, the same square as both 课件 play entries.
            if (菜单_14.width != 61 || 菜单_14.height != 61) {
                菜单_14.name = "菜单_14@61,61";
            } else {
                菜单_14.name = null;
            }

            s_textureCache.Add("菜单_14", 菜单_14);
            TextureObj 菜单_15 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/15", typeof(UnityEngine.Texture2D)));
            if (菜单_15 == null) {
                菜单_15 = new TextureObj(1, 1);
            }

            // Expects 50 by 58, as 菜单_04 does; this is the last numbered entry, so 菜单_01 to 菜单_15
            // make fifteen keys.
            if (菜单_15.width != 50 || 菜单_15.height != 58) {
                菜单_15.name = "菜单_15@50,58";
            } else {
                菜单_15.name = null;
            }

            s_textureCache.Add("菜单_15", 菜单_15);
            TextureObj 菜单_白透明背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/白透明背景", typeof(UnityEngine.Texture2D)));
            if (菜单_白透明背景 == null) {
                菜单_白透明背景 = new TextureObj(1, 1);
            }

            // Expects exactly 20 by 20; any larger or smaller asset, including the 1 by 1 object,
            // leaves the name 菜单_白透明背景@20,20.
            if (菜单_白透明背景.width != 20 || 菜单_白透明背景.height != 20) {
                菜单_白透明背景.name = "菜单_白透明背景@20,20";
            } else {
                菜单_白透明背景.name = null;
            }

            s_textureCache.Add("菜单_白透明背景", 菜单_白透明背景);
            TextureObj 菜单_黑透明背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/菜单/黑透明背景", typeof(UnityEngine.Texture2D)));
            if (菜单_黑透明背景 == null) {
                菜单_黑透明背景 = new TextureObj(1, 1);
            }

            // Same 20 by 20 target as 菜单_白透明背景; each keeps its own key in the name it may get.
            if (菜单_黑透明背景.width != 20 || 菜单_黑透明背景.height != 20) {
                菜单_黑透明背景.name = "菜单_黑透明背景@20,20";
            } else {
                菜单_黑透明背景.name = null;
            }

            s_textureCache.Add("菜单_黑透明背景", 菜单_黑透明背景);
            TextureObj 考试_题目列表 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/考试/题目列表", typeof(UnityEngine.Texture2D)));
            if (考试_题目列表 == null) {
                考试_题目列表 = new TextureObj(1, 1);
            }

            // The only asset loaded from the 考试 folder; it expects 73 by 43, and a mismatch gives
            // 考试_题目列表@73,43.
            if (考试_题目列表.width != 73 || 考试_题目列表.height != 43) {
                考试_题目列表.name = "考试_题目列表@73,43";
            } else {
                考试_题目列表.name = null;
            }

            s_textureCache.Add("考试_题目列表", 考试_题目列表);
            TextureObj 群消息_右小箭头 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/右小箭头", typeof(UnityEngine.Texture2D)));
            if (群消息_右小箭头 == null) {
                群消息_右小箭头 = new TextureObj(1, 1);
            }

            // Expects 23 by 22, as 群消息_左小箭头 does next; a 23 by 23 asset fails on height.
            if (群消息_右小箭头.width != 23 || 群消息_右小箭头.height != 22) {
                群消息_右小箭头.name = "群消息_右小箭头@23,22";
            } else {
                群消息_右小箭头.name = null;
            }

            s_textureCache.Add("群消息_右小箭头", 群消息_右小箭头);
            TextureObj 群消息_左小箭头 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/左小箭头", typeof(UnityEngine.Texture2D)));
            if (群消息_左小箭头 == null) {
                群消息_左小箭头 = new TextureObj(1, 1);
            }

            // Also 23 by 22; a 22 by 23 asset fails both comparisons and is named 群消息_左小箭头@23,22.
            if (群消息_左小箭头.width != 23 || 群消息_左小箭头.height != 22) {
                群消息_左小箭头.name = "群消息_左小箭头@23,22";
            } else {
                群消息_左小箭头.name = null;
            }

            s_textureCache.Add("群消息_左小箭头", 群消息_左小箭头);
            TextureObj 群消息_群组1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/群组1", typeof(UnityEngine.Texture2D)));
            if (群消息_群组1 == null) {
                群消息_群组1 = new TextureObj(1, 1);
            }

            // Expects 128 by 128, the size shared by the four 群消息_群组 entries.
            if (群消息_群组1.width != 128 || 群消息_群组1.height != 128) {
                群消息_群组1.name = "群消息_群组1@128,128";
            } else {
                群消息_群组1.name = null;
            }

            s_textureCache.Add("群消息_群组1", 群消息_群组1);
            TextureObj 群消息_群组2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/群组2", typeof(UnityEngine.Texture2D)));
            if (群消息_群组2 == null) {
                群消息_群组2 = new TextureObj(1, 1);
            }

            // Second of the four 128 by 128 entries; a mismatch gives 群消息_群组2@128,128.
            if (群消息_群组2.width != 128 || 群消息_群组2.height != 128) {
                群消息_群组2.name = "群消息_群组2@128,128";
            } else {
                群消息_群组2.name = null;
            }

            s_textureCache.Add("群消息_群组2", 群消息_群组2);
            TextureObj 群消息_群组3 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/群组3", typeof(UnityEngine.Texture2D)));
            if (群消息_群组3 == null) {
                群消息_群组3 = new TextureObj(1, 1);
            }

            // Third 128 by 128 entry; a 127 by 128 asset fails on width alone.
            if (群消息_群组3.width != 128 || 群消息_群组3.height != 128) {
                群消息_群组3.name = "群消息_群组3@128,128";
            } else {
                群消息_群组3.name = null;
            }

            s_textureCache.Add("群消息_群组3", 群消息_群组3);
            TextureObj 群消息_群组4 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/群消息/群组4", typeof(UnityEngine.Texture2D)));
            if (群消息_群组4 == null) {
                群消息_群组4 = new TextureObj(1, 1);
            }

            // Last of the four; 群消息_群组1 through 群消息_群组4 each have their own key, so no Add
            // collides.
            if (群消息_群组4.width != 128 || 群消息_群组4.height != 128) {
                群消息_群组4.name = "群消息_群组4@128,128";
            } else {
                群消息_群组4.name = null;
            }

            s_textureCache.Add("群消息_群组4", 群消息_群组4);
            TextureObj 统计_下部背景凸起 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/下部背景凸起", typeof(UnityEngine.Texture2D)));
            if (统计_下部背景凸起 == null) {
                统计_下部背景凸起 = new TextureObj(1, 1);
            }

            // Expects 122 by 22, a wide and short image; a 122 by 23 asset fails only on height.
            if (统计_下部背景凸起.width != 122 || 统计_下部背景凸起.height != 22) {
                统计_下部背景凸起.name = "统计_下部背景凸起@122,22";
            } else {
                统计_下部背景凸起.name = null;
            }

            s_textureCache.Add("统计_下部背景凸起", 统计_下部背景凸起);
            TextureObj 统计_大背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/大背景", typeof(UnityEngine.Texture2D)));
            if (统计_大背景 == null) {
                统计_大背景 = new TextureObj(1, 1);
            }

            // Expects 1079 by 907, one of the larger targets here; a 1 by 1 object fails and is
            // named 统计_大背景@1079,907.
            if (统计_大背景.width != 1079 || 统计_大背景.height != 907) {
                统计_大背景.name = "统计_大背景@1079,907";
            } else {
                统计_大背景.name = null;
            }

            s_textureCache.Add("统计_大背景", 统计_大背景);
            TextureObj 统计_头衔icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/头衔icon", typeof(UnityEngine.Texture2D)));
            if (统计_头衔icon == null) {
                统计_头衔icon = new TextureObj(1, 1);
            }

            // Expects 60 by 44; the key joins the 统计 folder name with the file name 头衔icon
            // unchanged, Latin letters included.
            if (统计_头衔icon.width != 60 || 统计_头衔icon.height != 44) {
                统计_头衔icon.name = "统计_头衔icon@60,44";
            } else {
                统计_头衔icon.name = null;
            }

            s_textureCache.Add("统计_头衔icon", 统计_头衔icon);
            TextureObj 统计_头衔头像 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/头衔头像", typeof(UnityEngine.Texture2D)));
            if (统计_头衔头像 == null) {
                统计_头衔头像 = new TextureObj(1, 1);
            }

            // Expects 438 by 437, which is not square; a 438 by 438 asset fails on height and is
            // named 统计_头衔头像@438,437.
            if (统计_头衔头像.width != 438 || 统计_头衔头像.height != 437) {
                统计_头衔头像.name = "统计_头衔头像@438,437";
            } else {
                统计_头衔头像.name = null;
            }

            s_textureCache.Add("统计_头衔头像", 统计_头衔头像);
            TextureObj 统计_统计头像背后圆圈 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/统计头像背后圆圈", typeof(UnityEngine.Texture2D)));
            if (统计_统计头像背后圆圈 == null) {
                统计_统计头像背后圆圈 = new TextureObj(1, 1);
            }

            // Square 504 by 504; a mismatch gives 统计_统计头像背后圆圈@504,504.
            if (统计_统计头像背后圆圈.width != 504 || 统计_统计头像背后圆圈.height != 504) {
                统计_统计头像背后圆圈.name = "统计_统计头像背后圆圈@504,504";
            } else {
                统计_统计头像背后圆圈.name = null;
            }

            s_textureCache.Add("统计_统计头像背后圆圈", 统计_统计头像背后圆圈);
            // The file name 进度条-进度块 keeps its hyphen in both path and key, while the getter
            // 统计_进度条_进度块 uses underscores.
            TextureObj 统计_进度条_进度块 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/进度条-进度块", typeof(UnityEngine.Texture2D)));
            if (统计_进度条_进度块 == null) {
                统计_进度条_进度块 = new TextureObj(1, 1);
            }

            // Expects 772 by 138; a mismatch gives 统计_进度条-进度块@772,138, hyphen included.
            if (统计_进度条_进度块.width != 772 || 统计_进度条_进度块.height != 138) {
                统计_进度条_进度块.name = "统计_进度条-进度块@772,138";
            } else {
                统计_进度条_进度块.name = null;
            }

            // Hyphenated key, matching the literal that the 统计_进度条_进度块 getter reads.
            s_textureCache.Add("统计_进度条-进度块", 统计_进度条_进度块);
            TextureObj 统计_进度条_进度小圆点 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/统计/进度条-进度小圆点", typeof(UnityEngine.Texture2D)));
            if (统计_进度条_进度小圆点 == null) {
                统计_进度条_进度小圆点 = new TextureObj(1, 1);
            }

            // Expects 17 by 17, one of the smaller targets here; the name on a mismatch is
            // 统计_进度条-进度小圆点@17,17.
            if (统计_进度条_进度小圆点.width != 17 || 统计_进度条_进度小圆点.height != 17) {
                统计_进度条_进度小圆点.name = "统计_进度条-进度小圆点@17,17";
            } else {
                统计_进度条_进度小圆点.name = null;
            }

            // Hyphenated key again; dropping the hyphen here would leave the 统计_进度条_进度小圆点 getter
            // without a matching entry.
            s_textureCache.Add("统计_进度条-进度小圆点", 统计_进度条_进度小圆点);
            TextureObj 知道_回答 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/回答", typeof(UnityEngine.Texture2D)));
            if (知道_回答 == null) {
                知道_回答 = new TextureObj(1, 1);
            }

            // Expects 44 by 44, as 知道_回答icon does next.
            if (知道_回答.width != 44 || 知道_回答.height != 44) {
                知道_回答.name = "知道_回答@44,44";
            } else {
                知道_回答.name = null;
            }

            s_textureCache.Add("知道_回答", 知道_回答);
            TextureObj 知道_回答icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/回答icon", typeof(UnityEngine.Texture2D)));
            if (知道_回答icon == null) {
                知道_回答icon = new TextureObj(1, 1);
            }

            // Also 44 by 44; 知道_回答 and 知道_回答icon are separate keys, so both Add calls succeed.
            if (知道_回答icon.width != 44 || 知道_回答icon.height != 44) {
                知道_回答icon.name = "知道_回答icon@44,44";
            } else {
                知道_回答icon.name = null;
            }

            s_textureCache.Add("知道_回答icon", 知道_回答icon);
            TextureObj 知道_搜索icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/搜索icon", typeof(UnityEngine.Texture2D)));
            if (知道_搜索icon == null) {
                知道_搜索icon = new TextureObj(1, 1);
            }

            // Expects 115 by 116, the same as 课程详情_选课; a 116 by 116 asset fails on width.
            if (知道_搜索icon.width != 115 || 知道_搜索icon.height != 116) {
                知道_搜索icon.name = "知道_搜索icon@115,116";
            } else {
                知道_搜索icon.name = null;
            }

            s_textureCache.Add("知道_搜索icon", 知道_搜索icon);
            TextureObj 知道_收藏 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/收藏", typeof(UnityEngine.Texture2D)));
            if (知道_收藏 == null) {
                知道_收藏 = new TextureObj(1, 1);
            }

            // Expects 66 by 66; its key differs from 课程详情_收藏 by the folder prefix, so the two
            // entries never collide.
            if (知道_收藏.width != 66 || 知道_收藏.height != 66) {
                知道_收藏.name = "知道_收藏@66,66";
            } else {
                知道_收藏.name = null;
            }

            s_textureCache.Add("知道_收藏", 知道_收藏);
            TextureObj 知道_最佳答案icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/最佳答案icon", typeof(UnityEngine.Texture2D)));
            if (知道_最佳答案icon == null) {
                知道_最佳答案icon = new TextureObj(1, 1);
            }

            // Expects 64 by 56; a 1 by 1 object is named 知道_最佳答案icon@64,56.
            if (知道_最佳答案icon.width != 64 || 知道_最佳答案icon.height != 56) {
                知道_最佳答案icon.name = "知道_最佳答案icon@64,56";
            } else {
                知道_最佳答案icon.name = null;
            }

            s_textureCache.Add("知道_最佳答案icon", 知道_最佳答案icon);
            TextureObj 知道_箭头 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/箭头", typeof(UnityEngine.Texture2D)));
            if (知道_箭头 == null) {
                知道_箭头 = new TextureObj(1, 1);
            }

            // Expects 42 by 74, taller than wide; a 74 by 42 asset fails both halves.
            if (知道_箭头.width != 42 || 知道_箭头.height != 74) {
                知道_箭头.name = "知道_箭头@42,74";
            } else {
                知道_箭头.name = null;
            }

            s_textureCache.Add("知道_箭头", 知道_箭头);
            TextureObj 知道_设为最佳 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/知道/设为最佳", typeof(UnityEngine.Texture2D)));
            if (知道_设为最佳 == null) {
                知道_设为最佳 = new TextureObj(1, 1);
            }

            // Expects 47 by 44, the same as 个人中心_点赞量 and 专业列表_点赞icon later.
            if (知道_设为最佳.width != 47 || 知道_设为最佳.height != 44) {
                知道_设为最佳.name = "知道_设为最佳@47,44";
            } else {
                知道_设为最佳.name = null;
            }

            s_textureCache.Add("知道_设为最佳", 知道_设为最佳);
            // The 百花谈发布 folder is separate from 百花谈; keys from the two start with different
            // prefixes, 百花谈发布_ and 百花谈_, so same-named files cannot collide.
            TextureObj 百花谈发布_百分比背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈发布/百分比背景", typeof(UnityEngine.Texture2D)));
            if (百花谈发布_百分比背景 == null) {
                百花谈发布_百分比背景 = new TextureObj(1, 1);
            }

            // Expects 134 by 101; a mismatch gives 百花谈发布_百分比背景@134,101.
            if (百花谈发布_百分比背景.width != 134 || 百花谈发布_百分比背景.height != 101) {
                百花谈发布_百分比背景.name = "百花谈发布_百分比背景@134,101";
            } else {
                百花谈发布_百分比背景.name = null;
            }

            s_textureCache.Add("百花谈发布_百分比背景", 百花谈发布_百分比背景);
            TextureObj 百花谈发布_进度圆圈 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈发布/进度圆圈", typeof(UnityEngine.Texture2D)));
            if (百花谈发布_进度圆圈 == null) {
                百花谈发布_进度圆圈 = new TextureObj(1, 1);
            }

            // Square 80 by 80; a 1 by 1 object is named 百花谈发布_进度圆圈@80,80.
            if (百花谈发布_进度圆圈.width != 80 || 百花谈发布_进度圆圈.height != 80) {
                百花谈发布_进度圆圈.name = "百花谈发布_进度圆圈@80,80";
            } else {
                百花谈发布_进度圆圈.name = null;
            }

            s_textureCache.Add("百花谈发布_进度圆圈", 百花谈发布_进度圆圈);
            TextureObj 百花谈发布_进度条背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈发布/进度条背景", typeof(UnityEngine.Texture2D)));
            if (百花谈发布_进度条背景 == null) {
                百花谈发布_进度条背景 = new TextureObj(1, 1);
            }

            // Expects 940 by 80; it shares the 80 height with 百花谈发布_进度圆圈 but not the width, so an
            // 80 by 80 asset fails here.
            if (百花谈发布_进度条背景.width != 940 || 百花谈发布_进度条背景.height != 80) {
                百花谈发布_进度条背景.name = "百花谈发布_进度条背景@940,80";
            } else {
                百花谈发布_进度条背景.name = null;
            }

            s_textureCache.Add("百花谈发布_进度条背景", 百花谈发布_进度条背景);
            // The Latin file name fankui_number is used as is, so path
            // EnterpriseEdu/百花谈/fankui_number gives key 百花谈_fankui_number.
            TextureObj 百花谈_fankui_number = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/fankui_number", typeof(UnityEngine.Texture2D)));
            if (百花谈_fankui_number == null) {
                百花谈_fankui_number = new TextureObj(1, 1);
            }

            // Square 39 by 39; a mismatch gives 百花谈_fankui_number@39,39.
            if (百花谈_fankui_number.width != 39 || 百花谈_fankui_number.height != 39) {
                百花谈_fankui_number.name = "百花谈_fankui_number@39,39";
            } else {
                百花谈_fankui_number.name = null;
            }

            s_textureCache.Add("百花谈_fankui_number", 百花谈_fankui_number);
            TextureObj 百花谈_view_number = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/view_number", typeof(UnityEngine.Texture2D)));
            if (百花谈_view_number == null) {
                百花谈_view_number = new TextureObj(1, 1);
            }

            // Expects 51 by 39; it shares the height with 百花谈_fankui_number, so a 39 by 39 asset
            // fails here on width.
            if (百花谈_view_number.width != 51 || 百花谈_view_number.height != 39) {
                百花谈_view_number.name = "百花谈_view_number@51,39";
            } else {
                百花谈_view_number.name = null;
            }

            s_textureCache.Add("百花谈_view_number", 百花谈_view_number);
            TextureObj 百花谈_企业1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/企业1", typeof(UnityEngine.Texture2D)));
            if (百花谈_企业1 == null) {
                百花谈_企业1 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a mismatch gives 百花谈_企业1@116,116.
            if (百花谈_企业1.width != 116 || 百花谈_企业1.height != 116) {
                百花谈_企业1.name = "百花谈_企业1@116,116";
            } else {
                百花谈_企业1.name = null;
            }

            s_textureCache.Add("百花谈_企业1", 百花谈_企业1);
            TextureObj 百花谈_企业2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/企业2", typeof(UnityEngine.Texture2D)));
            if (百花谈_企业2 == null) {
                百花谈_企业2 = new TextureObj(1, 1);
            }

            // Same 116 by 116 target as 百花谈_企业1, checked on its own object.
            if (百花谈_企业2.width != 116 || 百花谈_企业2.height != 116) {
                百花谈_企业2.name = "百花谈_企业2@116,116";
            } else {
                百花谈_企业2.name = null;
            }

            s_textureCache.Add("百花谈_企业2", 百花谈_企业2);
            TextureObj 百花谈_删除 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/删除", typeof(UnityEngine.Texture2D)));
            if (百花谈_删除 == null) {
                百花谈_删除 = new TextureObj(1, 1);
            }

            // Expects 31 by 38; the key differs from 课件_删除 and 添加自媒体_删除 by its prefix, so all
            // three are stored.
            if (百花谈_删除.width != 31 || 百花谈_删除.height != 38) {
                百花谈_删除.name = "百花谈_删除@31,38";
            } else {
                百花谈_删除.name = null;
            }

            s_textureCache.Add("百花谈_删除", 百花谈_删除);
            TextureObj 百花谈_小鸟1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/小鸟1", typeof(UnityEngine.Texture2D)));
            if (百花谈_小鸟1 == null) {
                百花谈_小鸟1 = new TextureObj(1, 1);
            }

            // Expects 115 by 116; a 116 by 116 asset fails on width and is named 百花谈_小鸟1@115,116.
            if (百花谈_小鸟1.width != 115 || 百花谈_小鸟1.height != 116) {
                百花谈_小鸟1.name = "百花谈_小鸟1@115,116";
            } else {
                百花谈_小鸟1.name = null;
            }

            s_textureCache.Add("百花谈_小鸟1", 百花谈_小鸟1);
            TextureObj 百花谈_小鸟2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/小鸟2", typeof(UnityEngine.Texture2D)));
            if (百花谈_小鸟2 == null) {
                百花谈_小鸟2 = new TextureObj(1, 1);
            }

            // Same 115 by 116 target as 百花谈_小鸟1.
            if (百花谈_小鸟2.width != 115 || 百花谈_小鸟2.height != 116) {
                百花谈_小鸟2.name = "百花谈_小鸟2@115,116";
            } else {
                百花谈_小鸟2.name = null;
            }

            s_textureCache.Add("百花谈_小鸟2", 百花谈_小鸟2);
            TextureObj 百花谈_我的1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/我的1", typeof(UnityEngine.Texture2D)));
            if (百花谈_我的1 == null) {
                百花谈_我的1 = new TextureObj(1, 1);
            }

            // Square 115 by 115; unlike 百花谈_小鸟1's 115 by 116, a 115 by 116 asset fails here.
            if (百花谈_我的1.width != 115 || 百花谈_我的1.height != 115) {
                百花谈_我的1.name = "百花谈_我的1@115,115";
            } else {
                百花谈_我的1.name = null;
            }

            s_textureCache.Add("百花谈_我的1", 百花谈_我的1);
            TextureObj 百花谈_我的2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/我的2", typeof(UnityEngine.Texture2D)));
            if (百花谈_我的2 == null) {
                百花谈_我的2 = new TextureObj(1, 1);
            }

            // Same 115 by 115 target as 百花谈_我的1.
            if (百花谈_我的2.width != 115 || 百花谈_我的2.height != 115) {
                百花谈_我的2.name = "百花谈_我的2@115,115";
            } else {
                百花谈_我的2.name = null;
            }

            s_textureCache.Add("百花谈_我的2", 百花谈_我的2);
            TextureObj 百花谈_牛人1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/牛人1", typeof(UnityEngine.Texture2D)));
            if (百花谈_牛人1 == null) {
                百花谈_牛人1 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a mismatch gives 百花谈_牛人1@116,116.
            if (百花谈_牛人1.width != 116 || 百花谈_牛人1.height != 116) {
                百花谈_牛人1.name = "百花谈_牛人1@116,116";
            } else {
                百花谈_牛人1.name = null;
            }

            s_textureCache.Add("百花谈_牛人1", 百花谈_牛人1);
            TextureObj 百花谈_牛人2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/百花谈/牛人2", typeof(UnityEngine.Texture2D)));
            if (百花谈_牛人2 == null) {
                百花谈_牛人2 = new TextureObj(1, 1);
            }

            // Same 116 by 116 target as 百花谈_牛人1; this is the last entry of the 百花谈 folder.
            if (百花谈_牛人2.width != 116 || 百花谈_牛人2.height != 116) {
                百花谈_牛人2.name = "百花谈_牛人2@116,116";
            } else {
                百花谈_牛人2.name = null;
            }

            s_textureCache.Add("百花谈_牛人2", 百花谈_牛人2);
            // Starts the 添加自媒体 folder, whose fourteen entries all use keys beginning 添加自媒体_.
            TextureObj 添加自媒体_上一页 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/上一页", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_上一页 == null) {
                添加自媒体_上一页 = new TextureObj(1, 1);
            }

            // Expects 34 by 56, the same as 添加自媒体_下一页.
            if (添加自媒体_上一页.width != 34 || 添加自媒体_上一页.height != 56) {
                添加自媒体_上一页.name = "添加自媒体_上一页@34,56";
            } else {
                添加自媒体_上一页.name = null;
            }

            s_textureCache.Add("添加自媒体_上一页", 添加自媒体_上一页);
            TextureObj 添加自媒体_上移 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/上移", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_上移 == null) {
                添加自媒体_上移 = new TextureObj(1, 1);
            }

            // Expects 278 by 95, the same as 添加自媒体_下移 and 添加自媒体_删除.
            if (添加自媒体_上移.width != 278 || 添加自媒体_上移.height != 95) {
                添加自媒体_上移.name = "添加自媒体_上移@278,95";
            } else {
                添加自媒体_上移.name = null;
            }

            s_textureCache.Add("添加自媒体_上移", 添加自媒体_上移);
            TextureObj 添加自媒体_下一页 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/下一页", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_下一页 == null) {
                添加自媒体_下一页 = new TextureObj(1, 1);
            }

            // Expects 34 by 56, as 添加自媒体_上一页 does; a 56 by 34 asset fails both halves.
            if (添加自媒体_下一页.width != 34 || 添加自媒体_下一页.height != 56) {
                添加自媒体_下一页.name = "添加自媒体_下一页@34,56";
            } else {
                添加自媒体_下一页.name = null;
            }

            s_textureCache.Add("添加自媒体_下一页", 添加自媒体_下一页);
            TextureObj 添加自媒体_下移 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/下移", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_下移 == null) {
                添加自媒体_下移 = new TextureObj(1, 1);
            }

            // Expects 278 by 95; a mismatch gives 添加自媒体_下移@278,95.
            if (添加自媒体_下移.width != 278 || 添加自媒体_下移.height != 95) {
                添加自媒体_下移.name = "添加自媒体_下移@278,95";
            } else {
                添加自媒体_下移.name = null;
            }

            s_textureCache.Add("添加自媒体_下移", 添加自媒体_下移);
            TextureObj 添加自媒体_关闭 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/关闭", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_关闭 == null) {
                添加自媒体_关闭 = new TextureObj(1, 1);
            }

            // Expects 98 by 112; a 1 by 1 object is named 添加自媒体_关闭@98,112.
            if (添加自媒体_关闭.width != 98 || 添加自媒体_关闭.height != 112) {
                添加自媒体_关闭.name = "添加自媒体_关闭@98,112";
            } else {
                添加自媒体_关闭.name = null;
            }

            s_textureCache.Add("添加自媒体_关闭", 添加自媒体_关闭);
            TextureObj 添加自媒体_删除 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/删除", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_删除 == null) {
                添加自媒体_删除 = new TextureObj(1, 1);
            }

            // Third 278 by 95 entry in this folder; a 278 by 96 asset fails on height alone.
            if (添加自媒体_删除.width != 278 || 添加自媒体_删除.height != 95) {
                添加自媒体_删除.name = "添加自媒体_删除@278,95";
            } else {
                添加自媒体_删除.name = null;
            }

            s_textureCache.Add("添加自媒体_删除", 添加自媒体_删除);
            TextureObj 添加自媒体_图片占位 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/图片占位", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_图片占位 == null) {
                添加自媒体_图片占位 = new TextureObj(1, 1);
            }

            // Expects 506 by 363; a mismatch gives 添加自媒体_图片占位@506,363.
            if (添加自媒体_图片占位.width != 506 || 添加自媒体_图片占位.height != 363) {
                添加自媒体_图片占位.name = "添加自媒体_图片占位@506,363";
            } else {
                添加自媒体_图片占位.name = null;
            }

            s_textureCache.Add("添加自媒体_图片占位", 添加自媒体_图片占位);
            TextureObj 添加自媒体_左图右文 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/左图右文", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_左图右文 == null) {
                添加自媒体_左图右文 = new TextureObj(1, 1);
            }

            // Expects 93 by 80, shared with the next four 添加自媒体 entries.
            if (添加自媒体_左图右文.width != 93 || 添加自媒体_左图右文.height != 80) {
                添加自媒体_左图右文.name = "添加自媒体_左图右文@93,80";
            } else {
                添加自媒体_左图右文.name = null;
            }

            s_textureCache.Add("添加自媒体_左图右文", 添加自媒体_左图右文);
            TextureObj 添加自媒体_左文右图 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/左文右图", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_左文右图 == null) {
                添加自媒体_左文右图 = new TextureObj(1, 1);
            }

            // Same 93 by 80 target; a mismatch gives 添加自媒体_左文右图@93,80.
            if (添加自媒体_左文右图.width != 93 || 添加自媒体_左文右图.height != 80) {
                添加自媒体_左文右图.name = "添加自媒体_左文右图@93,80";
            } else {
                添加自媒体_左文右图.name = null;
            }

            s_textureCache.Add("添加自媒体_左文右图", 添加自媒体_左文右图);
            TextureObj 添加自媒体_添加图片 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/添加图片", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_添加图片 == null) {
                添加自媒体_添加图片 = new TextureObj(1, 1);
            }

            // Same 93 by 80 target; a 93 by 81 asset fails on height.
            if (添加自媒体_添加图片.width != 93 || 添加自媒体_添加图片.height != 80) {
                添加自媒体_添加图片.name = "添加自媒体_添加图片@93,80";
            } else {
                添加自媒体_添加图片.name = null;
            }

            s_textureCache.Add("添加自媒体_添加图片", 添加自媒体_添加图片);
            TextureObj 添加自媒体_添加文字 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/添加文字", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_添加文字 == null) {
                添加自媒体_添加文字 = new TextureObj(1, 1);
            }

            // Same 93 by 80 target; a 1 by 1 object is named 添加自媒体_添加文字@93,80.
            if (添加自媒体_添加文字.width != 93 || 添加自媒体_添加文字.height != 80) {
                添加自媒体_添加文字.name = "添加自媒体_添加文字@93,80";
            } else {
                添加自媒体_添加文字.name = null;
            }

            s_textureCache.Add("添加自媒体_添加文字", 添加自媒体_添加文字);
            TextureObj 添加自媒体_添加视频 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/添加视频", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_添加视频 == null) {
                添加自媒体_添加视频 = new TextureObj(1, 1);
            }

            // Last of the five 93 by 80 entries.
            if (添加自媒体_添加视频.width != 93 || 添加自媒体_添加视频.height != 80) {
                添加自媒体_添加视频.name = "添加自媒体_添加视频@93,80";
            } else {
                添加自媒体_添加视频.name = null;
            }

            s_textureCache.Add("添加自媒体_添加视频", 添加自媒体_添加视频);
            TextureObj 添加自媒体_相机 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/相机", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_相机 == null) {
                添加自媒体_相机 = new TextureObj(1, 1);
            }

            // Square 200 by 200, the same as 添加自媒体_选择视频文件 and 收藏_知道-图标.
            if (添加自媒体_相机.width != 200 || 添加自媒体_相机.height != 200) {
                添加自媒体_相机.name = "添加自媒体_相机@200,200";
            } else {
                添加自媒体_相机.name = null;
            }

            s_textureCache.Add("添加自媒体_相机", 添加自媒体_相机);
            TextureObj 添加自媒体_选择视频文件 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/添加自媒体/选择视频文件", typeof(UnityEngine.Texture2D)));
            if (添加自媒体_选择视频文件 == null) {
                添加自媒体_选择视频文件 = new TextureObj(1, 1);
            }

            // Square 200 by 200; a mismatch gives 添加自媒体_选择视频文件@200,200.
            if (添加自媒体_选择视频文件.width != 200 || 添加自媒体_选择视频文件.height != 200) {
                添加自媒体_选择视频文件.name = "添加自媒体_选择视频文件@200,200";
            } else {
                添加自媒体_选择视频文件.name = null;
            }

            s_textureCache.Add("添加自媒体_选择视频文件", 添加自媒体_选择视频文件);
            // The file 知道-图标 keeps its hyphen, so the key is 收藏_知道-图标 while the getter is
            // 收藏_知道_图标.
            TextureObj 收藏_知道_图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/收藏/知道-图标", typeof(UnityEngine.Texture2D)));
            if (收藏_知道_图标 == null) {
                收藏_知道_图标 = new TextureObj(1, 1);
            }

            // Square 200 by 200; the name on a mismatch uses the hyphenated key, 收藏_知道-图标@200,200.
            if (收藏_知道_图标.width != 200 || 收藏_知道_图标.height != 200) {
                收藏_知道_图标.name = "收藏_知道-图标@200,200";
            } else {
                收藏_知道_图标.name = null;
            }

            // Hyphenated key, matching the literal read by the 收藏_知道_图标 getter.
            s_textureCache.Add("收藏_知道-图标", 收藏_知道_图标);
            TextureObj 提醒_必修标识 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/提醒/必修标识", typeof(UnityEngine.Texture2D)));
            if (提醒_必修标识 == null) {
                提醒_必修标识 = new TextureObj(1, 1);
            }

            // Expects 67 by 44, as 提醒_超期标识 does next.
            if (提醒_必修标识.width != 67 || 提醒_必修标识.height != 44) {
                提醒_必修标识.name = "提醒_必修标识@67,44";
            } else {
                提醒_必修标识.name = null;
            }

            s_textureCache.Add("提醒_必修标识", 提醒_必修标识);
            TextureObj 提醒_超期标识 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/提醒/超期标识", typeof(UnityEngine.Texture2D)));
            if (提醒_超期标识 == null) {
                提醒_超期标识 = new TextureObj(1, 1);
            }

            // Also 67 by 44; a mismatch gives 提醒_超期标识@67,44.
            if (提醒_超期标识.width != 67 || 提醒_超期标识.height != 44) {
                提醒_超期标识.name = "提醒_超期标识@67,44";
            } else {
                提醒_超期标识.name = null;
            }

            s_textureCache.Add("提醒_超期标识", 提醒_超期标识);
            TextureObj 提示_叹号 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/提示/叹号", typeof(UnityEngine.Texture2D)));
            if (提示_叹号 == null) {
                提示_叹号 = new TextureObj(1, 1);
            }

            // Square 66 by 66; a 1 by 1 object is named 提示_叹号@66,66.
            if (提示_叹号.width != 66 || 提示_叹号.height != 66) {
                提示_叹号.name = "提示_叹号@66,66";
            } else {
                提示_叹号.name = null;
            }

            s_textureCache.Add("提示_叹号", 提示_叹号);
            TextureObj 提示_提示背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/提示/提示背景", typeof(UnityEngine.Texture2D)));
            if (提示_提示背景 == null) {
                提示_提示背景 = new TextureObj(1, 1);
            }

            // Same 66 by 66 target as 提示_叹号.
            if (提示_提示背景.width != 66 || 提示_提示背景.height != 66) {
                提示_提示背景.name = "提示_提示背景@66,66";
            } else {
                提示_提示背景.name = null;
            }

            s_textureCache.Add("提示_提示背景", 提示_提示背景);
            TextureObj 排行_上升 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/排行/上升", typeof(UnityEngine.Texture2D)));
            if (排行_上升 == null) {
                排行_上升 = new TextureObj(1, 1);
            }

            // Expects 24 by 44, as 排行_下降 does next; a 44 by 24 asset fails both halves.
            if (排行_上升.width != 24 || 排行_上升.height != 44) {
                排行_上升.name = "排行_上升@24,44";
            } else {
                排行_上升.name = null;
            }

            s_textureCache.Add("排行_上升", 排行_上升);
            TextureObj 排行_下降 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/排行/下降", typeof(UnityEngine.Texture2D)));
            if (排行_下降 == null) {
                排行_下降 = new TextureObj(1, 1);
            }

            // Also 24 by 44; a mismatch gives 排行_下降@24,44.
            if (排行_下降.width != 24 || 排行_下降.height != 44) {
                排行_下降.name = "排行_下降@24,44";
            } else {
                排行_下降.name = null;
            }

            s_textureCache.Add("排行_下降", 排行_下降);
            TextureObj 我的课程_展开 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/我的课程/展开", typeof(UnityEngine.Texture2D)));
            if (我的课程_展开 == null) {
                我的课程_展开 = new TextureObj(1, 1);
            }

            // Expects 64 by 38; a 64 by 64 asset fails on height.
            if (我的课程_展开.width != 64 || 我的课程_展开.height != 38) {
                我的课程_展开.name = "我的课程_展开@64,38";
            } else {
                我的课程_展开.name = null;
            }

            s_textureCache.Add("我的课程_展开", 我的课程_展开);
            TextureObj 我的课程_播放按钮 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/我的课程/播放按钮", typeof(UnityEngine.Texture2D)));
            if (我的课程_播放按钮 == null) {
                我的课程_播放按钮 = new TextureObj(1, 1);
            }

            // Square 202 by 202; a mismatch gives 我的课程_播放按钮@202,202.
            if (我的课程_播放按钮.width != 202 || 我的课程_播放按钮.height != 202) {
                我的课程_播放按钮.name = "我的课程_播放按钮@202,202";
            } else {
                我的课程_播放按钮.name = null;
            }

            s_textureCache.Add("我的课程_播放按钮", 我的课程_播放按钮);
            TextureObj 我的课程_视频图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/我的课程/视频图标", typeof(UnityEngine.Texture2D)));
            if (我的课程_视频图标 == null) {
                我的课程_视频图标 = new TextureObj(1, 1);
            }

            // Expects 90 by 102; a 1 by 1 object is named 我的课程_视频图标@90,102.
            if (我的课程_视频图标.width != 90 || 我的课程_视频图标.height != 102) {
                我的课程_视频图标.name = "我的课程_视频图标@90,102";
            } else {
                我的课程_视频图标.name = null;
            }

            s_textureCache.Add("我的课程_视频图标", 我的课程_视频图标);
            TextureObj 我的课程_视频标识 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/我的课程/视频标识", typeof(UnityEngine.Texture2D)));
            if (我的课程_视频标识 == null) {
                我的课程_视频标识 = new TextureObj(1, 1);
            }

            // Expects 40 by 49; a 49 by 40 asset fails both halves.
            if (我的课程_视频标识.width != 40 || 我的课程_视频标识.height != 49) {
                我的课程_视频标识.name = "我的课程_视频标识@40,49";
            } else {
                我的课程_视频标识.name = null;
            }

            s_textureCache.Add("我的课程_视频标识", 我的课程_视频标识);
            TextureObj 弹窗_小鸟 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/弹窗/小鸟", typeof(UnityEngine.Texture2D)));
            if (弹窗_小鸟 == null) {
                弹窗_小鸟 = new TextureObj(1, 1);
            }

            // Square 214 by 214, shared by all three 弹窗 entries.
            if (弹窗_小鸟.width != 214 || 弹窗_小鸟.height != 214) {
                弹窗_小鸟.name = "弹窗_小鸟@214,214";
            } else {
                弹窗_小鸟.name = null;
            }

            s_textureCache.Add("弹窗_小鸟", 弹窗_小鸟);
            TextureObj 弹窗_小鸟红色 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/弹窗/小鸟红色", typeof(UnityEngine.Texture2D)));
            if (弹窗_小鸟红色 == null) {
                弹窗_小鸟红色 = new TextureObj(1, 1);
            }

            // Same 214 by 214 target as 弹窗_小鸟.
            if (弹窗_小鸟红色.width != 214 || 弹窗_小鸟红色.height != 214) {
                弹窗_小鸟红色.name = "弹窗_小鸟红色@214,214";
            } else {
                弹窗_小鸟红色.name = null;
            }

            s_textureCache.Add("弹窗_小鸟红色", 弹窗_小鸟红色);
            TextureObj 弹窗_选课成功 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/弹窗/选课成功", typeof(UnityEngine.Texture2D)));
            if (弹窗_选课成功 == null) {
                弹窗_选课成功 = new TextureObj(1, 1);
            }

            // Third 214 by 214 entry; a mismatch gives 弹窗_选课成功@214,214.
            if (弹窗_选课成功.width != 214 || 弹窗_选课成功.height != 214) {
                弹窗_选课成功.name = "弹窗_选课成功@214,214";
            } else {
                弹窗_选课成功.name = null;
            }

            s_textureCache.Add("弹窗_选课成功", 弹窗_选课成功);
            TextureObj 帐户_小图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/帐户/小图标", typeof(UnityEngine.Texture2D)));
            if (帐户_小图标 == null) {
                帐户_小图标 = new TextureObj(1, 1);
            }

            // Expects 266 by 267, which is not square; a 266 by 266 asset fails on height.
            if (帐户_小图标.width != 266 || 帐户_小图标.height != 267) {
                帐户_小图标.name = "帐户_小图标@266,267";
            } else {
                帐户_小图标.name = null;
            }

            s_textureCache.Add("帐户_小图标", 帐户_小图标);
            TextureObj 发现_下拉箭头 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/下拉箭头", typeof(UnityEngine.Texture2D)));
            if (发现_下拉箭头 == null) {
                发现_下拉箭头 = new TextureObj(1, 1);
            }

            // Expects 33 by 20; a mismatch gives 发现_下拉箭头@33,20.
            if (发现_下拉箭头.width != 33 || 发现_下拉箭头.height != 20) {
                发现_下拉箭头.name = "发现_下拉箭头@33,20";
            } else {
                发现_下拉箭头.name = null;
            }

            s_textureCache.Add("发现_下拉箭头", 发现_下拉箭头);
            TextureObj 发现_图一 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/图一", typeof(UnityEngine.Texture2D)));
            if (发现_图一 == null) {
                发现_图一 = new TextureObj(1, 1);
            }

            // Expects 490 by 273, shared by the four numbered 发现 images.
            if (发现_图一.width != 490 || 发现_图一.height != 273) {
                发现_图一.name = "发现_图一@490,273";
            } else {
                发现_图一.name = null;
            }

            s_textureCache.Add("发现_图一", 发现_图一);
            // Entries are added in the order 图一, 图三, 图二, 图四; since every getter looks up by key,
            // this order has no effect on what any getter returns.
            TextureObj 发现_图三 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/图三", typeof(UnityEngine.Texture2D)));
            if (发现_图三 == null) {
                发现_图三 = new TextureObj(1, 1);
            }

            // Same 490 by 273 target as 发现_图一.
            if (发现_图三.width != 490 || 发现_图三.height != 273) {
                发现_图三.name = "发现_图三@490,273";
            } else {
                发现_图三.name = null;
            }

            s_textureCache.Add("发现_图三", 发现_图三);
            TextureObj 发现_图二 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/图二", typeof(UnityEngine.Texture2D)));
            if (发现_图二 == null) {
                发现_图二 = new TextureObj(1, 1);
            }

            // Same 490 by 273 target; a 490 by 274 asset fails on height.
            if (发现_图二.width != 490 || 发现_图二.height != 273) {
                发现_图二.name = "发现_图二@490,273";
            } else {
                发现_图二.name = null;
            }

            s_textureCache.Add("发现_图二", 发现_图二);
            TextureObj 发现_图四 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/图四", typeof(UnityEngine.Texture2D)));
            if (发现_图四 == null) {
                发现_图四 = new TextureObj(1, 1);
            }

            // Last 490 by 273 entry; a 1 by 1 object is named 发现_图四@490,273.
            if (发现_图四.width != 490 || 发现_图四.height != 273) {
                发现_图四.name = "发现_图四@490,273";
            } else {
                发现_图四.name = null;
            }

            s_textureCache.Add("发现_图四", 发现_图四);
            TextureObj 发现_搜索按钮 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/搜索按钮", typeof(UnityEngine.Texture2D)));
            if (发现_搜索按钮 == null) {
                发现_搜索按钮 = new TextureObj(1, 1);
            }

            // Square 64 by 64; a mismatch gives 发现_搜索按钮@64,64.
            if (发现_搜索按钮.width != 64 || 发现_搜索按钮.height != 64) {
                发现_搜索按钮.name = "发现_搜索按钮@64,64";
            } else {
                发现_搜索按钮.name = null;
            }

            s_textureCache.Add("发现_搜索按钮", 发现_搜索按钮);
            // The file 轮播小圈-白 keeps its hyphen, so the key is 发现_轮播小圈-白.
            TextureObj 发现_轮播小圈_白 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/轮播小圈-白", typeof(UnityEngine.Texture2D)));
            if (发现_轮播小圈_白 == null) {
                发现_轮播小圈_白 = new TextureObj(1, 1);
            }

            // Square 31 by 31; the name on a mismatch is 发现_轮播小圈-白@31,31.
            if (发现_轮播小圈_白.width != 31 || 发现_轮播小圈_白.height != 31) {
                发现_轮播小圈_白.name = "发现_轮播小圈-白@31,31";
            } else {
                发现_轮播小圈_白.name = null;
            }

            // Hyphenated key, matching the 发现_轮播小圈_白 getter's literal.
            s_textureCache.Add("发现_轮播小圈-白", 发现_轮播小圈_白);
            TextureObj 发现_轮播小圈_蓝 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/轮播小圈-蓝", typeof(UnityEngine.Texture2D)));
            if (发现_轮播小圈_蓝 == null) {
                发现_轮播小圈_蓝 = new TextureObj(1, 1);
            }

            // Same 31 by 31 target; the name on a mismatch is 发现_轮播小圈-蓝@31,31.
            if (发现_轮播小圈_蓝.width != 31 || 发现_轮播小圈_蓝.height != 31) {
                发现_轮播小圈_蓝.name = "发现_轮播小圈-蓝@31,31";
            } else {
                发现_轮播小圈_蓝.name = null;
            }

            // Hyphenated key, paired with the 白 entry.
            s_textureCache.Add("发现_轮播小圈-蓝", 发现_轮播小圈_蓝);
            TextureObj 发现_选中对勾 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/发现/选中对勾", typeof(UnityEngine.Texture2D)));
            if (发现_选中对勾 == null) {
                发现_选中对勾 = new TextureObj(1, 1);
            }

            // Expects 22 by 15; a 15 by 22 asset fails both halves.
            if (发现_选中对勾.width != 22 || 发现_选中对勾.height != 15) {
                发现_选中对勾.name = "发现_选中对勾@22,15";
            } else {
                发现_选中对勾.name = null;
            }

            s_textureCache.Add("发现_选中对勾", 发现_选中对勾);
            // The 修课历史 folder's first file is the Latin name icon, giving key 修课历史_icon.
            TextureObj 修课历史_icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/icon", typeof(UnityEngine.Texture2D)));
            if (修课历史_icon == null) {
                修课历史_icon = new TextureObj(1, 1);
            }

            // Square 92 by 92; a mismatch gives 修课历史_icon@92,92.
            if (修课历史_icon.width != 92 || 修课历史_icon.height != 92) {
                修课历史_icon.name = "修课历史_icon@92,92";
            } else {
                修课历史_icon.name = null;
            }

            s_textureCache.Add("修课历史_icon", 修课历史_icon);
            TextureObj 修课历史_必修课图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/必修课图标", typeof(UnityEngine.Texture2D)));
            if (修课历史_必修课图标 == null) {
                修课历史_必修课图标 = new TextureObj(1, 1);
            }

            // Square 116 by 116, the same as 修课历史_选修课图标.
            if (修课历史_必修课图标.width != 116 || 修课历史_必修课图标.height != 116) {
                修课历史_必修课图标.name = "修课历史_必修课图标@116,116";
            } else {
                修课历史_必修课图标.name = null;
            }

            s_textureCache.Add("修课历史_必修课图标", 修课历史_必修课图标);
            TextureObj 修课历史_必修选修课中间分隔线 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/必修选修课中间分隔线", typeof(UnityEngine.Texture2D)));
            if (修课历史_必修选修课中间分隔线 == null) {
                修课历史_必修选修课中间分隔线 = new TextureObj(1, 1);
            }

            // Expects 29 by 62; a mismatch gives 修课历史_必修选修课中间分隔线@29,62.
            if (修课历史_必修选修课中间分隔线.width != 29 || 修课历史_必修选修课中间分隔线.height != 62) {
                修课历史_必修选修课中间分隔线.name = "修课历史_必修选修课中间分隔线@29,62";
            } else {
                修课历史_必修选修课中间分隔线.name = null;
            }

            s_textureCache.Add("修课历史_必修选修课中间分隔线", 修课历史_必修选修课中间分隔线);
            TextureObj 修课历史_每个块中下部的分割线 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/每个块中下部的分割线", typeof(UnityEngine.Texture2D)));
            if (修课历史_每个块中下部的分割线 == null) {
                修课历史_每个块中下部的分割线 = new TextureObj(1, 1);
            }

            // Expects only 2 pixels wide by 177 high; a 1 by 1 object fails on both, and even a 3
            // by 177 asset fails on width.
            if (修课历史_每个块中下部的分割线.width != 2 || 修课历史_每个块中下部的分割线.height != 177) {
                修课历史_每个块中下部的分割线.name = "修课历史_每个块中下部的分割线@2,177";
            } else {
                修课历史_每个块中下部的分割线.name = null;
            }

            s_textureCache.Add("修课历史_每个块中下部的分割线", 修课历史_每个块中下部的分割线);
            TextureObj 修课历史_编号背景 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/编号背景", typeof(UnityEngine.Texture2D)));
            if (修课历史_编号背景 == null) {
                修课历史_编号背景 = new TextureObj(1, 1);
            }

            // Square 132 by 132; a mismatch gives 修课历史_编号背景@132,132.
            if (修课历史_编号背景.width != 132 || 修课历史_编号背景.height != 132) {
                修课历史_编号背景.name = "修课历史_编号背景@132,132";
            } else {
                修课历史_编号背景.name = null;
            }

            s_textureCache.Add("修课历史_编号背景", 修课历史_编号背景);
            TextureObj 修课历史_选修课图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/修课历史/选修课图标", typeof(UnityEngine.Texture2D)));
            if (修课历史_选修课图标 == null) {
                修课历史_选修课图标 = new TextureObj(1, 1);
            }

            // Same 116 by 116 target as 修课历史_必修课图标.
            if (修课历史_选修课图标.width != 116 || 修课历史_选修课图标.height != 116) {
                修课历史_选修课图标.name = "修课历史_选修课图标@116,116";
            } else {
                修课历史_选修课图标.name = null;
            }

            s_textureCache.Add("修课历史_选修课图标", 修课历史_选修课图标);
            // Starts the 企业 folder, whose eight entries come in numbered pairs.
            TextureObj 企业_专题1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/专题1", typeof(UnityEngine.Texture2D)));
            if (企业_专题1 == null) {
                企业_专题1 = new TextureObj(1, 1);
            }

            // Square 115 by 115, as 企业_专题2 is; a 115 by 116 asset fails on height.
            if (企业_专题1.width != 115 || 企业_专题1.height != 115) {
                企业_专题1.name = "企业_专题1@115,115";
            } else {
                企业_专题1.name = null;
            }

            s_textureCache.Add("企业_专题1", 企业_专题1);
            TextureObj 企业_专题2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/专题2", typeof(UnityEngine.Texture2D)));
            if (企业_专题2 == null) {
                企业_专题2 = new TextureObj(1, 1);
            }

            // Same 115 by 115 target as 企业_专题1.
            if (企业_专题2.width != 115 || 企业_专题2.height != 115) {
                企业_专题2.name = "企业_专题2@115,115";
            } else {
                企业_专题2.name = null;
            }

            s_textureCache.Add("企业_专题2", 企业_专题2);
            TextureObj 企业_文化1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/文化1", typeof(UnityEngine.Texture2D)));
            if (企业_文化1 == null) {
                企业_文化1 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a 115 by 115 asset that would pass for 企业_专题1 fails here.
            if (企业_文化1.width != 116 || 企业_文化1.height != 116) {
                企业_文化1.name = "企业_文化1@116,116";
            } else {
                企业_文化1.name = null;
            }

            s_textureCache.Add("企业_文化1", 企业_文化1);
            TextureObj 企业_文化2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/文化2", typeof(UnityEngine.Texture2D)));
            if (企业_文化2 == null) {
                企业_文化2 = new TextureObj(1, 1);
            }

            // Same 116 by 116 target as 企业_文化1.
            if (企业_文化2.width != 116 || 企业_文化2.height != 116) {
                企业_文化2.name = "企业_文化2@116,116";
            } else {
                企业_文化2.name = null;
            }

            s_textureCache.Add("企业_文化2", 企业_文化2);
            TextureObj 企业_流程1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/流程1", typeof(UnityEngine.Texture2D)));
            if (企业_流程1 == null) {
                企业_流程1 = new TextureObj(1, 1);
            }

            // Expects 115 by 116, unlike the square pairs on either side.
            if (企业_流程1.width != 115 || 企业_流程1.height != 116) {
                企业_流程1.name = "企业_流程1@115,116";
            } else {
                企业_流程1.name = null;
            }

            s_textureCache.Add("企业_流程1", 企业_流程1);
            TextureObj 企业_流程2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/流程2", typeof(UnityEngine.Texture2D)));
            if (企业_流程2 == null) {
                企业_流程2 = new TextureObj(1, 1);
            }

            // Same 115 by 116 target as 企业_流程1.
            if (企业_流程2.width != 115 || 企业_流程2.height != 116) {
                企业_流程2.name = "企业_流程2@115,116";
            } else {
                企业_流程2.name = null;
            }

            s_textureCache.Add("企业_流程2", 企业_流程2);
            TextureObj 企业_资讯1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/资讯1", typeof(UnityEngine.Texture2D)));
            if (企业_资讯1 == null) {
                企业_资讯1 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a mismatch gives 企业_资讯1@116,116.
            if (企业_资讯1.width != 116 || 企业_资讯1.height != 116) {
                企业_资讯1.name = "企业_资讯1@116,116";
            } else {
                企业_资讯1.name = null;
            }

            s_textureCache.Add("企业_资讯1", 企业_资讯1);
            TextureObj 企业_资讯2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/企业/资讯2", typeof(UnityEngine.Texture2D)));
            if (企业_资讯2 == null) {
                企业_资讯2 = new TextureObj(1, 1);
            }

            // Same 116 by 116 target as 企业_资讯1.
            if (企业_资讯2.width != 116 || 企业_资讯2.height != 116) {
                企业_资讯2.name = "企业_资讯2@116,116";
            } else {
                企业_资讯2.name = null;
            }

            s_textureCache.Add("企业_资讯2", 企业_资讯2);
            TextureObj 买课_价格图标 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/买课/价格图标", typeof(UnityEngine.Texture2D)));
            if (买课_价格图标 == null) {
                买课_价格图标 = new TextureObj(1, 1);
            }

            // Expects 34 by 48; a 1 by 1 object is named 买课_价格图标@34,48.
            if (买课_价格图标.width != 34 || 买课_价格图标.height != 48) {
                买课_价格图标.name = "买课_价格图标@34,48";
            } else {
                买课_价格图标.name = null;
            }

            s_textureCache.Add("买课_价格图标", 买课_价格图标);
            TextureObj 买课_小箭头 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/买课/小箭头", typeof(UnityEngine.Texture2D)));
            if (买课_小箭头 == null) {
                买课_小箭头 = new TextureObj(1, 1);
            }

            // Expects 39 by 69; a 69 by 39 asset fails both halves.
            if (买课_小箭头.width != 39 || 买课_小箭头.height != 69) {
                买课_小箭头.name = "买课_小箭头@39,69";
            } else {
                买课_小箭头.name = null;
            }

            s_textureCache.Add("买课_小箭头", 买课_小箭头);
            // The file 个人中心-灰 keeps its hyphen, so the key is 个人中心_个人中心-灰, repeating 个人中心 once
            // from the folder and once from the file.
            TextureObj 个人中心_个人中心_灰 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/个人中心-灰", typeof(UnityEngine.Texture2D)));
            if (个人中心_个人中心_灰 == null) {
                个人中心_个人中心_灰 = new TextureObj(1, 1);
            }

            // Expects 71 by 73, the size shared by the 个人中心, 企业, 待定 and 百花谈 entries in this
            // folder, with and without the 灰 suffix.
            if (个人中心_个人中心_灰.width != 71 || 个人中心_个人中心_灰.height != 73) {
                个人中心_个人中心_灰.name = "个人中心_个人中心-灰@71,73";
            } else {
                个人中心_个人中心_灰.name = null;
            }

            // Hyphenated key, matching the 个人中心_个人中心_灰 getter's literal.
            s_textureCache.Add("个人中心_个人中心-灰", 个人中心_个人中心_灰);
            TextureObj 个人中心_个人中心 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/个人中心", typeof(UnityEngine.Texture2D)));
            if (个人中心_个人中心 == null) {
                个人中心_个人中心 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; a mismatch gives 个人中心_个人中心@71,73.
            if (个人中心_个人中心.width != 71 || 个人中心_个人中心.height != 73) {
                个人中心_个人中心.name = "个人中心_个人中心@71,73";
            } else {
                个人中心_个人中心.name = null;
            }

            s_textureCache.Add("个人中心_个人中心", 个人中心_个人中心);
            TextureObj 个人中心_企业_灰 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/企业-灰", typeof(UnityEngine.Texture2D)));
            if (个人中心_企业_灰 == null) {
                个人中心_企业_灰 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; the name on a mismatch uses the hyphenated key,
            // 个人中心_企业-灰@71,73.
            if (个人中心_企业_灰.width != 71 || 个人中心_企业_灰.height != 73) {
                个人中心_企业_灰.name = "个人中心_企业-灰@71,73";
            } else {
                个人中心_企业_灰.name = null;
            }

            // Hyphenated key for the 个人中心_企业_灰 getter.
            s_textureCache.Add("个人中心_企业-灰", 个人中心_企业_灰);
            TextureObj 个人中心_企业 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/企业", typeof(UnityEngine.Texture2D)));
            if (个人中心_企业 == null) {
                个人中心_企业 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; a 73 by 71 asset fails both halves.
            if (个人中心_企业.width != 71 || 个人中心_企业.height != 73) {
                个人中心_企业.name = "个人中心_企业@71,73";
            } else {
                个人中心_企业.name = null;
            }

            s_textureCache.Add("个人中心_企业", 个人中心_企业);
            TextureObj 个人中心_企业课 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/企业课", typeof(UnityEngine.Texture2D)));
            if (个人中心_企业课 == null) {
                个人中心_企业课 = new TextureObj(1, 1);
            }

            // Expects 115 by 116; a mismatch gives 个人中心_企业课@115,116.
            if (个人中心_企业课.width != 115 || 个人中心_企业课.height != 116) {
                个人中心_企业课.name = "个人中心_企业课@115,116";
            } else {
                个人中心_企业课.name = null;
            }

            s_textureCache.Add("个人中心_企业课", 个人中心_企业课);
            TextureObj 个人中心_平台课 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/平台课", typeof(UnityEngine.Texture2D)));
            if (个人中心_平台课 == null) {
                个人中心_平台课 = new TextureObj(1, 1);
            }

            // Square 115 by 115, while 个人中心_企业课 above expects 115 by 116; a 115 by 116 asset
            // passes there but fails here.
            if (个人中心_平台课.width != 115 || 个人中心_平台课.height != 115) {
                个人中心_平台课.name = "个人中心_平台课@115,115";
            } else {
                个人中心_平台课.name = null;
            }

            s_textureCache.Add("个人中心_平台课", 个人中心_平台课);
            TextureObj 个人中心_待定_灰 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/待定-灰", typeof(UnityEngine.Texture2D)));
            if (个人中心_待定_灰 == null) {
                个人中心_待定_灰 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; the name on a mismatch is 个人中心_待定-灰@71,73.
            if (个人中心_待定_灰.width != 71 || 个人中心_待定_灰.height != 73) {
                个人中心_待定_灰.name = "个人中心_待定-灰@71,73";
            } else {
                个人中心_待定_灰.name = null;
            }

            // Hyphenated key for the 个人中心_待定_灰 getter.
            s_textureCache.Add("个人中心_待定-灰", 个人中心_待定_灰);
            TextureObj 个人中心_待定 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/待定", typeof(UnityEngine.Texture2D)));
            if (个人中心_待定 == null) {
                个人中心_待定 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target as its 灰 counterpart above.
            if (个人中心_待定.width != 71 || 个人中心_待定.height != 73) {
                个人中心_待定.name = "个人中心_待定@71,73";
            } else {
                个人中心_待定.name = null;
            }

            s_textureCache.Add("个人中心_待定", 个人中心_待定);
            TextureObj 个人中心_我的课程图标1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/我的课程图标1", typeof(UnityEngine.Texture2D)));
            if (个人中心_我的课程图标1 == null) {
                个人中心_我的课程图标1 = new TextureObj(1, 1);
            }

            // Expects 183 by 184, as 个人中心_我的课程图标2 does.
            if (个人中心_我的课程图标1.width != 183 || 个人中心_我的课程图标1.height != 184) {
                个人中心_我的课程图标1.name = "个人中心_我的课程图标1@183,184";
            } else {
                个人中心_我的课程图标1.name = null;
            }

            s_textureCache.Add("个人中心_我的课程图标1", 个人中心_我的课程图标1);
            TextureObj 个人中心_我的课程图标2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/我的课程图标2", typeof(UnityEngine.Texture2D)));
            if (个人中心_我的课程图标2 == null) {
                个人中心_我的课程图标2 = new TextureObj(1, 1);
            }

            // Same 183 by 184 target; a 184 by 184 asset fails on width.
            if (个人中心_我的课程图标2.width != 183 || 个人中心_我的课程图标2.height != 184) {
                个人中心_我的课程图标2.name = "个人中心_我的课程图标2@183,184";
            } else {
                个人中心_我的课程图标2.name = null;
            }

            s_textureCache.Add("个人中心_我的课程图标2", 个人中心_我的课程图标2);
            TextureObj 个人中心_排行 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/排行", typeof(UnityEngine.Texture2D)));
            if (个人中心_排行 == null) {
                个人中心_排行 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a mismatch gives 个人中心_排行@116,116.
            if (个人中心_排行.width != 116 || 个人中心_排行.height != 116) {
                个人中心_排行.name = "个人中心_排行@116,116";
            } else {
                个人中心_排行.name = null;
            }

            s_textureCache.Add("个人中心_排行", 个人中心_排行);
            TextureObj 个人中心_浏览量 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/浏览量", typeof(UnityEngine.Texture2D)));
            if (个人中心_浏览量 == null) {
                个人中心_浏览量 = new TextureObj(1, 1);
            }

            // Expects 55 by 32; a 1 by 1 object is named 个人中心_浏览量@55,32.
            if (个人中心_浏览量.width != 55 || 个人中心_浏览量.height != 32) {
                个人中心_浏览量.name = "个人中心_浏览量@55,32";
            } else {
                个人中心_浏览量.name = null;
            }

            s_textureCache.Add("个人中心_浏览量", 个人中心_浏览量);
            TextureObj 个人中心_消息按钮 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/消息按钮", typeof(UnityEngine.Texture2D)));
            if (个人中心_消息按钮 == null) {
                个人中心_消息按钮 = new TextureObj(1, 1);
            }

            // Expects 65 by 67; a 65 by 65 asset fails on height.
            if (个人中心_消息按钮.width != 65 || 个人中心_消息按钮.height != 67) {
                个人中心_消息按钮.name = "个人中心_消息按钮@65,67";
            } else {
                个人中心_消息按钮.name = null;
            }

            s_textureCache.Add("个人中心_消息按钮", 个人中心_消息按钮);
            TextureObj 个人中心_点赞量 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/点赞量", typeof(UnityEngine.Texture2D)));
            if (个人中心_点赞量 == null) {
                个人中心_点赞量 = new TextureObj(1, 1);
            }

            // Expects 47 by 44, the same target as 知道_设为最佳.
            if (个人中心_点赞量.width != 47 || 个人中心_点赞量.height != 44) {
                个人中心_点赞量.name = "个人中心_点赞量@47,44";
            } else {
                个人中心_点赞量.name = null;
            }

            s_textureCache.Add("个人中心_点赞量", 个人中心_点赞量);
            TextureObj 个人中心_百花谈_灰 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/百花谈-灰", typeof(UnityEngine.Texture2D)));
            if (个人中心_百花谈_灰 == null) {
                个人中心_百花谈_灰 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; its key 个人中心_百花谈-灰 carries the 个人中心_ prefix and never collides
            // with keys from the 百花谈 folder.
            if (个人中心_百花谈_灰.width != 71 || 个人中心_百花谈_灰.height != 73) {
                个人中心_百花谈_灰.name = "个人中心_百花谈-灰@71,73";
            } else {
                个人中心_百花谈_灰.name = null;
            }

            // Hyphenated key for the 个人中心_百花谈_灰 getter.
            s_textureCache.Add("个人中心_百花谈-灰", 个人中心_百花谈_灰);
            TextureObj 个人中心_百花谈 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/百花谈", typeof(UnityEngine.Texture2D)));
            if (个人中心_百花谈 == null) {
                个人中心_百花谈 = new TextureObj(1, 1);
            }

            // Same 71 by 73 target; a mismatch gives 个人中心_百花谈@71,73.
            if (个人中心_百花谈.width != 71 || 个人中心_百花谈.height != 73) {
                个人中心_百花谈.name = "个人中心_百花谈@71,73";
            } else {
                个人中心_百花谈.name = null;
            }

            s_textureCache.Add("个人中心_百花谈", 个人中心_百花谈);
            TextureObj 个人中心_知道按钮 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/知道按钮", typeof(UnityEngine.Texture2D)));
            if (个人中心_知道按钮 == null) {
                个人中心_知道按钮 = new TextureObj(1, 1);
            }

            // Expects 52 by 67, the same size as 菜单_03.
            if (个人中心_知道按钮.width != 52 || 个人中心_知道按钮.height != 67) {
                个人中心_知道按钮.name = "个人中心_知道按钮@52,67";
            } else {
                个人中心_知道按钮.name = null;
            }

            s_textureCache.Add("个人中心_知道按钮", 个人中心_知道按钮);
            TextureObj 个人中心_统计 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/统计", typeof(UnityEngine.Texture2D)));
            if (个人中心_统计 == null) {
                个人中心_统计 = new TextureObj(1, 1);
            }

            // Square 116 by 116; a mismatch gives 个人中心_统计@116,116.
            if (个人中心_统计.width != 116 || 个人中心_统计.height != 116) {
                个人中心_统计.name = "个人中心_统计@116,116";
            } else {
                个人中心_统计.name = null;
            }

            s_textureCache.Add("个人中心_统计", 个人中心_统计);
            TextureObj 个人中心_菜单按钮 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/菜单按钮", typeof(UnityEngine.Texture2D)));
            if (个人中心_菜单按钮 == null) {
                个人中心_菜单按钮 = new TextureObj(1, 1);
            }

            // Expects 57 by 44; a 44 by 57 asset fails both halves.
            if (个人中心_菜单按钮.width != 57 || 个人中心_菜单按钮.height != 44) {
                个人中心_菜单按钮.name = "个人中心_菜单按钮@57,44";
            } else {
                个人中心_菜单按钮.name = null;
            }

            s_textureCache.Add("个人中心_菜单按钮", 个人中心_菜单按钮);
            TextureObj 个人中心_退出 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/个人中心/退出", typeof(UnityEngine.Texture2D)));
            if (个人中心_退出 == null) {
                个人中心_退出 = new TextureObj(1, 1);
            }

            // Expects 69 by 79; this is the last entry of the 个人中心 folder.
            if (个人中心_退出.width != 69 || 个人中心_退出.height != 79) {
                个人中心_退出.name = "个人中心_退出@69,79";
            } else {
                个人中心_退出.name = null;
            }

            s_textureCache.Add("个人中心_退出", 个人中心_退出);
            // The folder 专业列表箭头 is separate from 专业列表; its keys begin 专业列表箭头_, with no underscore
            // between 列表 and 箭头.
            TextureObj 专业列表箭头_紫1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/紫1", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_紫1 == null) {
                专业列表箭头_紫1 = new TextureObj(1, 1);
            }

            // Square 33 by 33, the size shared by all eight 专业列表箭头 entries.
            if (专业列表箭头_紫1.width != 33 || 专业列表箭头_紫1.height != 33) {
                专业列表箭头_紫1.name = "专业列表箭头_紫1@33,33";
            } else {
                专业列表箭头_紫1.name = null;
            }

            s_textureCache.Add("专业列表箭头_紫1", 专业列表箭头_紫1);
            TextureObj 专业列表箭头_紫2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/紫2", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_紫2 == null) {
                专业列表箭头_紫2 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target; a mismatch gives 专业列表箭头_紫2@33,33.
            if (专业列表箭头_紫2.width != 33 || 专业列表箭头_紫2.height != 33) {
                专业列表箭头_紫2.name = "专业列表箭头_紫2@33,33";
            } else {
                专业列表箭头_紫2.name = null;
            }

            s_textureCache.Add("专业列表箭头_紫2", 专业列表箭头_紫2);
            TextureObj 专业列表箭头_红1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/红1", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_红1 == null) {
                专业列表箭头_红1 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target; a 33 by 34 asset fails on height.
            if (专业列表箭头_红1.width != 33 || 专业列表箭头_红1.height != 33) {
                专业列表箭头_红1.name = "专业列表箭头_红1@33,33";
            } else {
                专业列表箭头_红1.name = null;
            }

            s_textureCache.Add("专业列表箭头_红1", 专业列表箭头_红1);
            TextureObj 专业列表箭头_红2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/红2", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_红2 == null) {
                专业列表箭头_红2 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target as the other arrows.
            if (专业列表箭头_红2.width != 33 || 专业列表箭头_红2.height != 33) {
                专业列表箭头_红2.name = "专业列表箭头_红2@33,33";
            } else {
                专业列表箭头_红2.name = null;
            }

            s_textureCache.Add("专业列表箭头_红2", 专业列表箭头_红2);
            TextureObj 专业列表箭头_绿1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/绿1", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_绿1 == null) {
                专业列表箭头_绿1 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target; a 1 by 1 object is named 专业列表箭头_绿1@33,33.
            if (专业列表箭头_绿1.width != 33 || 专业列表箭头_绿1.height != 33) {
                专业列表箭头_绿1.name = "专业列表箭头_绿1@33,33";
            } else {
                专业列表箭头_绿1.name = null;
            }

            s_textureCache.Add("专业列表箭头_绿1", 专业列表箭头_绿1);
            TextureObj 专业列表箭头_绿2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/绿2", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_绿2 == null) {
                专业列表箭头_绿2 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target as 专业列表箭头_绿1.
            if (专业列表箭头_绿2.width != 33 || 专业列表箭头_绿2.height != 33) {
                专业列表箭头_绿2.name = "专业列表箭头_绿2@33,33";
            } else {
                专业列表箭头_绿2.name = null;
            }

            s_textureCache.Add("专业列表箭头_绿2", 专业列表箭头_绿2);
            TextureObj 专业列表箭头_蓝1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/蓝1", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_蓝1 == null) {
                专业列表箭头_蓝1 = new TextureObj(1, 1);
            }

            // Same 33 by 33 target; a 32 by 33 asset fails on width.
            if (专业列表箭头_蓝1.width != 33 || 专业列表箭头_蓝1.height != 33) {
                专业列表箭头_蓝1.name = "专业列表箭头_蓝1@33,33";
            } else {
                专业列表箭头_蓝1.name = null;
            }

            s_textureCache.Add("专业列表箭头_蓝1", 专业列表箭头_蓝1);
            TextureObj 专业列表箭头_蓝2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表箭头/蓝2", typeof(UnityEngine.Texture2D)));
            if (专业列表箭头_蓝2 == null) {
                专业列表箭头_蓝2 = new TextureObj(1, 1);
            }

            // Last of the eight 33 by 33 arrows, each with its own key so all eight Add calls
            // succeed.
            if (专业列表箭头_蓝2.width != 33 || 专业列表箭头_蓝2.height != 33) {
                专业列表箭头_蓝2.name = "专业列表箭头_蓝2@33,33";
            } else {
                专业列表箭头_蓝2.name = null;
            }

            s_textureCache.Add("专业列表箭头_蓝2", 专业列表箭头_蓝2);
            TextureObj 专业列表_价格icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/价格icon", typeof(UnityEngine.Texture2D)));
            if (专业列表_价格icon == null) {
                专业列表_价格icon = new TextureObj(1, 1);
            }

            // Expects 24 by 34; a 34 by 24 asset fails both halves.
            if (专业列表_价格icon.width != 24 || 专业列表_价格icon.height != 34) {
                专业列表_价格icon.name = "专业列表_价格icon@24,34";
            } else {
                专业列表_价格icon.name = null;
            }

            s_textureCache.Add("专业列表_价格icon", 专业列表_价格icon);
            TextureObj 专业列表_小点儿1 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/小点儿1", typeof(UnityEngine.Texture2D)));
            if (专业列表_小点儿1 == null) {
                专业列表_小点儿1 = new TextureObj(1, 1);
            }

            // Square 14 by 14, the size shared by the four 专业列表_小点儿 entries.
            if (专业列表_小点儿1.width != 14 || 专业列表_小点儿1.height != 14) {
                专业列表_小点儿1.name = "专业列表_小点儿1@14,14";
            } else {
                专业列表_小点儿1.name = null;
            }

            s_textureCache.Add("专业列表_小点儿1", 专业列表_小点儿1);
            TextureObj 专业列表_小点儿2 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/小点儿2", typeof(UnityEngine.Texture2D)));
            if (专业列表_小点儿2 == null) {
                专业列表_小点儿2 = new TextureObj(1, 1);
            }

            // Same 14 by 14 target; a mismatch gives 专业列表_小点儿2@14,14.
            if (专业列表_小点儿2.width != 14 || 专业列表_小点儿2.height != 14) {
                专业列表_小点儿2.name = "专业列表_小点儿2@14,14";
            } else {
                专业列表_小点儿2.name = null;
            }

            s_textureCache.Add("专业列表_小点儿2", 专业列表_小点儿2);
            TextureObj 专业列表_小点儿3 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/小点儿3", typeof(UnityEngine.Texture2D)));
            if (专业列表_小点儿3 == null) {
                专业列表_小点儿3 = new TextureObj(1, 1);
            }

            // Same 14 by 14 target; a 14 by 15 asset fails on height.
            if (专业列表_小点儿3.width != 14 || 专业列表_小点儿3.height != 14) {
                专业列表_小点儿3.name = "专业列表_小点儿3@14,14";
            } else {
                专业列表_小点儿3.name = null;
            }

            s_textureCache.Add("专业列表_小点儿3", 专业列表_小点儿3);
            TextureObj 专业列表_小点儿4 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/小点儿4", typeof(UnityEngine.Texture2D)));
            if (专业列表_小点儿4 == null) {
                专业列表_小点儿4 = new TextureObj(1, 1);
            }

            // Last 14 by 14 entry; a 1 by 1 object is named 专业列表_小点儿4@14,14.
            if (专业列表_小点儿4.width != 14 || 专业列表_小点儿4.height != 14) {
                专业列表_小点儿4.name = "专业列表_小点儿4@14,14";
            } else {
                专业列表_小点儿4.name = null;
            }

            s_textureCache.Add("专业列表_小点儿4", 专业列表_小点儿4);
            TextureObj 专业列表_活跃度icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/活跃度icon", typeof(UnityEngine.Texture2D)));
            if (专业列表_活跃度icon == null) {
                专业列表_活跃度icon = new TextureObj(1, 1);
            }

            // Square 39 by 39; a mismatch gives 专业列表_活跃度icon@39,39.
            if (专业列表_活跃度icon.width != 39 || 专业列表_活跃度icon.height != 39) {
                专业列表_活跃度icon.name = "专业列表_活跃度icon@39,39";
            } else {
                专业列表_活跃度icon.name = null;
            }

            s_textureCache.Add("专业列表_活跃度icon", 专业列表_活跃度icon);
            TextureObj 专业列表_点赞icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/点赞icon", typeof(UnityEngine.Texture2D)));
            if (专业列表_点赞icon == null) {
                专业列表_点赞icon = new TextureObj(1, 1);
            }

            // Expects 47 by 44, as 个人中心_点赞量 and 知道_设为最佳 do.
            if (专业列表_点赞icon.width != 47 || 专业列表_点赞icon.height != 44) {
                专业列表_点赞icon.name = "专业列表_点赞icon@47,44";
            } else {
                专业列表_点赞icon.name = null;
            }

            s_textureCache.Add("专业列表_点赞icon", 专业列表_点赞icon);
            TextureObj 专业列表_热度icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/热度icon", typeof(UnityEngine.Texture2D)));
            if (专业列表_热度icon == null) {
                专业列表_热度icon = new TextureObj(1, 1);
            }

            // Expects 57 by 32; a 55 by 32 asset, which would pass for 个人中心_浏览量, fails here on
            // width.
            if (专业列表_热度icon.width != 57 || 专业列表_热度icon.height != 32) {
                专业列表_热度icon.name = "专业列表_热度icon@57,32";
            } else {
                专业列表_热度icon.name = null;
            }

            s_textureCache.Add("专业列表_热度icon", 专业列表_热度icon);
            TextureObj 专业列表_评分icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/专业列表/评分icon", typeof(UnityEngine.Texture2D)));
            if (专业列表_评分icon == null) {
                专业列表_评分icon = new TextureObj(1, 1);
            }

            // Expects 37 by 35, the same target as the three 课程详情 星星 entries.
            if (专业列表_评分icon.width != 37 || 专业列表_评分icon.height != 35) {
                专业列表_评分icon.name = "专业列表_评分icon@37,35";
            } else {
                专业列表_评分icon.name = null;
            }

            s_textureCache.Add("专业列表_评分icon", 专业列表_评分icon);
            // The Login folder has a Latin name, so path EnterpriseEdu/Login/bg gives key
            // Login_bg.
            TextureObj Login_bg = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/bg", typeof(UnityEngine.Texture2D)));
            if (Login_bg == null) {
                Login_bg = new TextureObj(1, 1);
            }

            // Expects 1080 by 1920, taller than wide; a 1920 by 1080 asset fails both comparisons
            // and is named Login_bg@1080,1920.
            if (Login_bg.width != 1080 || Login_bg.height != 1920) {
                Login_bg.name = "Login_bg@1080,1920";
            } else {
                Login_bg.name = null;
            }

            s_textureCache.Add("Login_bg", Login_bg);
            TextureObj Login_inputbg_left = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/inputbg_left", typeof(UnityEngine.Texture2D)));
            if (Login_inputbg_left == null) {
                Login_inputbg_left = new TextureObj(1, 1);
            }

            // Expects 10 by 304, as Login_inputbg_right does; a 1 by 1 object is named
            // Login_inputbg_left@10,304.
            if (Login_inputbg_left.width != 10 || Login_inputbg_left.height != 304) {
                Login_inputbg_left.name = "Login_inputbg_left@10,304";
            } else {
                Login_inputbg_left.name = null;
            }

            s_textureCache.Add("Login_inputbg_left", Login_inputbg_left);
            TextureObj Login_inputbg_middle = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/inputbg_middle", typeof(UnityEngine.Texture2D)));
            if (Login_inputbg_middle == null) {
                Login_inputbg_middle = new TextureObj(1, 1);
            }

            // Expects 7 by 180, a different height from the 304 of the left and right pieces.
            if (Login_inputbg_middle.width != 7 || Login_inputbg_middle.height != 180) {
                Login_inputbg_middle.name = "Login_inputbg_middle@7,180";
            } else {
                Login_inputbg_middle.name = null;
            }

            s_textureCache.Add("Login_inputbg_middle", Login_inputbg_middle);
            TextureObj Login_inputbg_right = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/inputbg_right", typeof(UnityEngine.Texture2D)));
            if (Login_inputbg_right == null) {
                Login_inputbg_right = new TextureObj(1, 1);
            }

            // Same 10 by 304 target as Login_inputbg_left.
            if (Login_inputbg_right.width != 10 || Login_inputbg_right.height != 304) {
                Login_inputbg_right.name = "Login_inputbg_right@10,304";
            } else {
                Login_inputbg_right.name = null;
            }

            s_textureCache.Add("Login_inputbg_right", Login_inputbg_right);
            TextureObj Login_password_icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/password_icon", typeof(UnityEngine.Texture2D)));
            if (Login_password_icon == null) {
                Login_password_icon = new TextureObj(1, 1);
            }

            // Expects 56 by 63, as Login_username_icon does; a 63 by 56 asset fails both halves.
            if (Login_password_icon.width != 56 || Login_password_icon.height != 63) {
                Login_password_icon.name = "Login_password_icon@56,63";
            } else {
                Login_password_icon.name = null;
            }

            s_textureCache.Add("Login_password_icon", Login_password_icon);
            TextureObj Login_username_icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/username_icon", typeof(UnityEngine.Texture2D)));
            if (Login_username_icon == null) {
                Login_username_icon = new TextureObj(1, 1);
            }

            // Same 56 by 63 target as Login_password_icon.
            if (Login_username_icon.width != 56 || Login_username_icon.height != 63) {
                Login_username_icon.name = "Login_username_icon@56,63";
            } else {
                Login_username_icon.name = null;
            }

            s_textureCache.Add("Login_username_icon", Login_username_icon);
            TextureObj Login_启动界面 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/启动界面", typeof(UnityEngine.Texture2D)));
            if (Login_启动界面 == null) {
                Login_启动界面 = new TextureObj(1, 1);
            }

            // Expects 1080 by 1920, the same as Login_bg; a mismatch gives Login_启动界面@1080,1920.
            if (Login_启动界面.width != 1080 || Login_启动界面.height != 1920) {
                Login_启动界面.name = "Login_启动界面@1080,1920";
            } else {
                Login_启动界面.name = null;
            }

            s_textureCache.Add("Login_启动界面", Login_启动界面);
            TextureObj Login_登录_icon = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/登录_icon", typeof(UnityEngine.Texture2D)));
            if (Login_登录_icon == null) {
                Login_登录_icon = new TextureObj(1, 1);
            }

            // The file name 登录_icon already contains an underscore, so the key Login_登录_icon has
            // two, only the first coming from the folder join; the expected size is 285 by 285.
            if (Login_登录_icon.width != 285 || Login_登录_icon.height != 285) {
                Login_登录_icon.name = "Login_登录_icon@285,285";
            } else {
                Login_登录_icon.name = null;
            }

            s_textureCache.Add("Login_登录_icon", Login_登录_icon);
            TextureObj Login_配置 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/Login/配置", typeof(UnityEngine.Texture2D)));
            if (Login_配置 == null) {
                Login_配置 = new TextureObj(1, 1);
            }

            // Square 70 by 70; a mismatch gives Login_配置@70,70.
            if (Login_配置.width != 70 || Login_配置.height != 70) {
                Login_配置.name = "Login_配置@70,70";
            } else {
                Login_配置.name = null;
            }

            s_textureCache.Add("Login_配置", Login_配置);
            // The loading folder's files are named loading_circle_01 to loading_circle_12, so each
            // key repeats loading, once from the folder and once from the file.
            TextureObj loading_loading_circle_01 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_01", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_01 == null) {
                loading_loading_circle_01 = new TextureObj(1, 1);
            }

            // Square 140 by 140, the size shared by all twelve loading entries.
            if (loading_loading_circle_01.width != 140 || loading_loading_circle_01.height != 140) {
                loading_loading_circle_01.name = "loading_loading_circle_01@140,140";
            } else {
                loading_loading_circle_01.name = null;
            }

            s_textureCache.Add("loading_loading_circle_01", loading_loading_circle_01);
            TextureObj loading_loading_circle_02 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_02", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_02 == null) {
                loading_loading_circle_02 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a mismatch gives loading_loading_circle_02@140,140.
            if (loading_loading_circle_02.width != 140 || loading_loading_circle_02.height != 140) {
                loading_loading_circle_02.name = "loading_loading_circle_02@140,140";
            } else {
                loading_loading_circle_02.name = null;
            }

            s_textureCache.Add("loading_loading_circle_02", loading_loading_circle_02);
            TextureObj loading_loading_circle_03 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_03", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_03 == null) {
                loading_loading_circle_03 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a 140 by 141 asset fails on height.
            if (loading_loading_circle_03.width != 140 || loading_loading_circle_03.height != 140) {
                loading_loading_circle_03.name = "loading_loading_circle_03@140,140";
            } else {
                loading_loading_circle_03.name = null;
            }

            s_textureCache.Add("loading_loading_circle_03", loading_loading_circle_03);
            TextureObj loading_loading_circle_04 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_04", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_04 == null) {
                loading_loading_circle_04 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target as the other loading entries.
            if (loading_loading_circle_04.width != 140 || loading_loading_circle_04.height != 140) {
                loading_loading_circle_04.name = "loading_loading_circle_04@140,140";
            } else {
                loading_loading_circle_04.name = null;
            }

            s_textureCache.Add("loading_loading_circle_04", loading_loading_circle_04);
            TextureObj loading_loading_circle_05 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_05", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_05 == null) {
                loading_loading_circle_05 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a 1 by 1 object is named loading_loading_circle_05@140,140.
            if (loading_loading_circle_05.width != 140 || loading_loading_circle_05.height != 140) {
                loading_loading_circle_05.name = "loading_loading_circle_05@140,140";
            } else {
                loading_loading_circle_05.name = null;
            }

            s_textureCache.Add("loading_loading_circle_05", loading_loading_circle_05);
            TextureObj loading_loading_circle_06 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_06", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_06 == null) {
                loading_loading_circle_06 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a 139 by 140 asset fails on width.
            if (loading_loading_circle_06.width != 140 || loading_loading_circle_06.height != 140) {
                loading_loading_circle_06.name = "loading_loading_circle_06@140,140";
            } else {
                loading_loading_circle_06.name = null;
            }

            s_textureCache.Add("loading_loading_circle_06", loading_loading_circle_06);
            TextureObj loading_loading_circle_07 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_07", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_07 == null) {
                loading_loading_circle_07 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a mismatch gives loading_loading_circle_07@140,140.
            if (loading_loading_circle_07.width != 140 || loading_loading_circle_07.height != 140) {
                loading_loading_circle_07.name = "loading_loading_circle_07@140,140";
            } else {
                loading_loading_circle_07.name = null;
            }

            s_textureCache.Add("loading_loading_circle_07", loading_loading_circle_07);
            TextureObj loading_loading_circle_08 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_08", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_08 == null) {
                loading_loading_circle_08 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target as the rest of the set.
            if (loading_loading_circle_08.width != 140 || loading_loading_circle_08.height != 140) {
                loading_loading_circle_08.name = "loading_loading_circle_08@140,140";
            } else {
                loading_loading_circle_08.name = null;
            }

            s_textureCache.Add("loading_loading_circle_08", loading_loading_circle_08);
            TextureObj loading_loading_circle_09 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_09", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_09 == null) {
                loading_loading_circle_09 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a mismatch gives loading_loading_circle_09@140,140.
            if (loading_loading_circle_09.width != 140 || loading_loading_circle_09.height != 140) {
                loading_loading_circle_09.name = "loading_loading_circle_09@140,140";
            } else {
                loading_loading_circle_09.name = null;
            }

            s_textureCache.Add("loading_loading_circle_09", loading_loading_circle_09);
            TextureObj loading_loading_circle_10 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_10", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_10 == null) {
                loading_loading_circle_10 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; the two-digit suffix 10 comes straight from the file name.
            if (loading_loading_circle_10.width != 140 || loading_loading_circle_10.height != 140) {
                loading_loading_circle_10.name = "loading_loading_circle_10@140,140";
            } else {
                loading_loading_circle_10.name = null;
            }

            s_textureCache.Add("loading_loading_circle_10", loading_loading_circle_10);
            TextureObj loading_loading_circle_11 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_11", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_11 == null) {
                loading_loading_circle_11 = new TextureObj(1, 1);
            }

            // Same 140 by 140 target; a mismatch gives loading_loading_circle_11@140,140.
            if (loading_loading_circle_11.width != 140 || loading_loading_circle_11.height != 140) {
                loading_loading_circle_11.name = "loading_loading_circle_11@140,140";
            } else {
                loading_loading_circle_11.name = null;
            }

            s_textureCache.Add("loading_loading_circle_11", loading_loading_circle_11);
            TextureObj loading_loading_circle_12 = new TextureObj((UnityEngine.Texture2D)UnityEngine.Resources.Load("EnterpriseEdu/loading/loading_circle_12", typeof(UnityEngine.Texture2D)));
            if (loading_loading_circle_12 == null) {
                loading_loading_circle_12 = new TextureObj(1, 1);
            }

            // Last 140 by 140 entry; a 1 by 1 object is named loading_loading_circle_12@140,140.
            if (loading_loading_circle_12.width != 140 || loading_loading_circle_12.height != 140) {
                loading_loading_circle_12.name = "loading_loading_circle_12@140,140";
            } else {
                loading_loading_circle_12.name = null;
            }

            // Final Add; when it returns, Init has added 182 entries, one for each getter, and
            // every getter can be read without a KeyNotFoundException.
            s_textureCache.Add("loading_loading_circle_12", loading_loading_circle_12);
        }
    }
}
