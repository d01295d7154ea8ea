/*
 * Declares two plain data records, each keyed by an int and each with a chenghao field.
 */
namespace HotFix_XXGame.models.vo
{
    public class alchemyADD
    {
        public int Key;
        public int chenghao;
        public int add;
    }

    public class alchemySLD
    {
        public int Key;
        public int rolejj;
        public int chenghao;
        public int sldLv;
        public int needEXP;
    }
}
