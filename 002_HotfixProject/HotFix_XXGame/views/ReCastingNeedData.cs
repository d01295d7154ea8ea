/*
 * Holds an item id with two counts, itemNum and hasItemNum.
 */
namespace HotFix_XXGame.views
{
    public class ReCastingNeedData
    {
        public int itemId;
        public int itemNum;
        public int hasItemNum;
    }
}
