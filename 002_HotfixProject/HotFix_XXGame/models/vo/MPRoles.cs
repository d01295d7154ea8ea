/*
 * Plain data row keyed by Key, holding int limits for counts and levels plus four int arrays; it
 * has no behaviour of its own.
 */
namespace HotFix_XXGame.models.vo
{
    public class MPRoles
    {
        public int Key;
        public string zw;
        public int maxGTChong;
        public int minGFNum;
        public int maxGFNum;
        public int maxGFLv;
        public int gfXh;
        public int[] gfLvNum;
        public int[] gtGL;
        public int[] gfGL;
        public int[] zbGL;
    }
}
