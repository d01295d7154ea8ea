namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 附件物品（邮件附件、FJItemUIView 显示的一格）：物品 id 和数量
    /// </summary>
    public class FJItemBaseDataVO
    {
        public int itemId;
        public int num;
    }
}
