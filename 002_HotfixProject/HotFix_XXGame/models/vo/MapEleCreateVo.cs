/*
 * Holds the data for creating one map element; ExtraInfo defaults to empty and IsShow to true.
 */
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 地图元件创建vo
    /// </summary>
    public class MapEleCreateVo
    {
        public int mapId;
        public int Id;
        public int Type;
        public int WordPosX;
        public int WordPosY;
        public int Status;
        public string ExtraInfo = "";

        public bool IsShow = true;
    }
}
