/*
 * Holds one shop entry: the item sold, its price, draw chance and discount, and the quantity,
 * per-purchase limit, currency and shop it belongs to.
 */
namespace HotFix_XXGame.models.vo
{
    public class GoodsItemVO
    {
        public int id;
        public int itemId;
        public int price;
        public float chance;

		public int quantity = 1; // 这个物品应该一次给多少

		public float discount = 1f; // 打折

		public int buyCount = 1; // 玩家一次购买时只能购买的个数

		public int costId = 1; // 货币类型1仙元石2菁华

		public int remained = 1; // 剩余购买个数

		public int shopId = 1; // 店铺id
    }
}
