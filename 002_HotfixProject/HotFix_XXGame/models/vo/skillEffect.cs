/*
 * Data row with a key, name, level and message text.
 */
namespace HotFix_XXGame.models.vo
{
    public class skillEffect
    {
        public int Key;
        public string name;
        public int lv;
        public string msg;
    }
}
