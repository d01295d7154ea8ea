namespace HotFix_XXGame
{
    /// <summary>
    /// 附件物品（邮件附件 FJItemUIView 的数据）
    /// </summary>
    public class FJItemBaseDataVO
    {
        public int itemId;
        public int num;
    }
}
