/*
 * A plain record holding an int key and two int arrays, both null until assigned.
 */
namespace HotFix_XXGame.models.vo
{
    public class FabaoSucc
    {
        public int Key;
        public int[] sldsuc;
        public int[] chenghaoSuc;
    }
}
