/*
 * A data record with a key, a string, two int values, two type/gl/num groups and an int array.
 */
namespace HotFix_XXGame.models.vo
{
    public class FightDrop
    {
        public int Key;
        public string monN;
        public int expGl;
        public int lsGL;
        public int a1Type;
        public int a1Gl;
        public int a1Num;
        public int a2Type;
        public int a2Gl;
        public int a2Num;
        public int[] taskDrop;
    }
}
