/*
 * Plain data row pairing a Key with a message string.
 */
namespace HotFix_XXGame.models.vo
{
    public class XsydVO
    {
        public int Key;
        public string msg;
    }
}
