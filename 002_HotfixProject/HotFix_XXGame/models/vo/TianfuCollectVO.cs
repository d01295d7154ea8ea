/*
 * Data row pairing a tfid with a currency cost and an item with its count.
 */
namespace HotFix_XXGame.models.vo
{
    public class TianfuCollectVO
    {
        public int Key;
        public int tfid;//主键id
        public int moneyType;//消耗货币类型id
        public int moneyCount;//消耗货币数量id
        public int item;
        public int itemCount;
    }
}
