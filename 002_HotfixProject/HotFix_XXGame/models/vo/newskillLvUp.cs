/*
 * A skill level row whose AnalyzeData splits the decimal Key into parts and overwrites LV,
 * hurttype and studysum with them.
 */
namespace HotFix_XXGame.models.vo
{
    public class newskillLvUp : IAnalyzeData
    {
        public int Key;
        public int LV;
        public int studysum;
        public int[] CL1;
        public int[] CL2;
        /// <summary>
        /// 层
        /// </summary>
        public int ceng;
        public int jj;

        public int hurttype;


        public IAnalyzeData AnalyzeData()
        {
            // For Key 12345 this gives LV 123, hurttype 4 and studysum 5; a negative Key yields
            // negative parts.
            LV = Key / 100;
            hurttype = Key / 10 %10;
            studysum = Key % 10;

            return this;
        }
    }
}
