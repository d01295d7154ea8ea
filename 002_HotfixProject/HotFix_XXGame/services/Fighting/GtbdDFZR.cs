/*
 * GtbdBase subclass whose BDsx override has an empty body.
 */
namespace HotFix_XXGame.services.Fighting
{
    //重写buff父类中的某些方法
    public class GtbdDFZR: GtbdBase
    {
        /// <summary>
        /// Fixed at 0, but inside BDsx the runtype parameter hides it.
        /// </summary>
        private readonly  int runtype = 0;
        public override  void BDsx(int runtype)
        {
        }
    }
}
