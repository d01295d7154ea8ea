/*
 * Batch material list: item ids, totals already multiplied, batch size.
 */
namespace HotFix_XXGame
{
    public class AlchemyNeedVO
    {
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int num;
    }
}
