namespace HotFix_XXGame.services
{
    /// <summary>
    ///  聊天列表的消息格子类型
    /// </summary>
    public enum CellType
    {
        Npc = 1, //尊贵隆重提示NPC类型
        ActItem,//奖励物品按钮类型
    }
}
