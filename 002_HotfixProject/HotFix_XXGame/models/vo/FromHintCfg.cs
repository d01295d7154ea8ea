/*
 * Holds one row of source hint text with integer isShow and type values.
 */
namespace HotFix_XXGame.models.vo
{
    public class FromHintCfg
    {
        public int Key;
        public string fromMsg;
        public int isShow;
        public int type;
    }
}
