namespace U3D.Assets.EnterpriseEdu.Pages
{
    /// <summary>
    /// 学习分类，其数值用作提示标记的分类键
    /// </summary>
    enum EducationType
    {
        // Topic keys are "7_<sysId>", as Enterprise's topic buttons build them.
        自主学习 = 7,
        选修研制 = 1,
        选修学习,
        选修训练,
        收藏,
        栏目,
        图书,
        杂志,
    }
}
