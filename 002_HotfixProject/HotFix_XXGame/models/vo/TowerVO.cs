/*
 * Data row with a key and three int arrays for enemies, items and item amounts.
 */
namespace HotFix_XXGame.models.vo
{
    public class TowerVO
    {
        public int Key;
        public int[] enemyArr;
        public int[] itemArr;
        public int[] itemNum;
    }
}
