/*
 * Maps an item Key to its array of source ids in fromIDs.
 */
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 道具途径配置表
    /// </summary>
    public class ItemFromCfg
    {
        public int Key;
        public int[] fromIDs;
    }
}
