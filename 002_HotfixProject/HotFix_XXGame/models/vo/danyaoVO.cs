/*
 * Data row holding a key, an int array fyjj and an amount addNum.
 */
namespace HotFix_XXGame.models.vo
{
    public class danyaoData
    {
        public int Key;
        public int[] fyjj;
        public int addNum;
    }

}
