/*
 * Backpack item modes numbered explicitly: None 0, then Backpack, JieZiDai, BattleRes, See and
 * RoleDetail as 1 to 5.
 */
namespace HotFix_XXGame.views
{
    public enum BackpackItemType
    {
        None = 0,
        Backpack = 1,
        JieZiDai = 2,
        BattleRes = 3,
        /// <summary>
        /// 查看
        /// </summary>
        See = 4,
        RoleDetail = 5
    }
}
