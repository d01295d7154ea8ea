namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 活动按钮显示类型
    /// </summary>
    public enum ActShowType
    {
        None = 0,//不显示
        Point,//显示感叹号
        Outline,//显示光圈
    }
}
