namespace HotFix_XXGame.services
{
    /// <summary>
    /// 详情弹窗来源
    /// </summary>
    public enum DetailSource
    {
        FriendItem = 0,//点击好友item
        FriendAddItem,//点击添加好友item
    }
}
