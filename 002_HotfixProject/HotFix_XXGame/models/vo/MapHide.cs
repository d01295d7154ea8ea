/*
 * Holds one row with a key, a type, a hide id and extra info text.
 */
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 遮挡vo
    /// </summary>
    public class MapHide
    {
        public int Key;
        public int type;
        public int hideId;
        public string hideExtraInfo;
    }
}
