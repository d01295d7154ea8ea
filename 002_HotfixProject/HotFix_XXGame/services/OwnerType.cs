namespace HotFix_XXGame.services
{
    /// <summary>
    /// 道具归属：装备、法宝的 Owner 为弟子的 DBId，在仓库中为 Bag
    /// </summary>
    public static class OwnerType
    {
        public const string Bag = "-10000";
    }
}
