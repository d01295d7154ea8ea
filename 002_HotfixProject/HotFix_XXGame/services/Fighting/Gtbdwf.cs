/*
 * GtbdBase subclass that keeps a readonly runtype of 2.
 */
namespace HotFix_XXGame.services.Fighting
{
    public class Gtbdwf : GtbdBase
    {
        public override  void BDsx(int runtype)
        {
        }

        /// <summary>
        /// Within BDsx the parameter named runtype hides this field.
        /// </summary>
        private readonly  int runtype = 2;
    }
}
