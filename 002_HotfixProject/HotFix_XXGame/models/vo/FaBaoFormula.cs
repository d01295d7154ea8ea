/*
 * A plain record holding an int key and two int values, chenghao and add.
 */
namespace HotFix_XXGame.models.vo
{
    public class castAdd
    {
        public int Key;
        public int chenghao;
        public int add;
    }
}
