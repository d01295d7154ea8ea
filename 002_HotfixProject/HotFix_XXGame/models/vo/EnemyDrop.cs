/*
 * A plain data record with an int key, one int value and eight int arrays, all null until
 * assigned.
 */
namespace HotFix_XXGame.models.vo
{
    public class EnemyDrop
    {
        public int Key;
        public int baseLS;
        public int[] clGLArr;
        public int[] clNum;
        public int[] zbJJGLArr;
        public int[] zbGLArr0;
        public int[] zbGLArr1;
        public int[] dyTypeGl;
        public int[] dyNumArr0;
        public int[] dyNumArr1;
    }
}
