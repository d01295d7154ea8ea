namespace HotFix_XXGame.constant.map
{
    /// <summary>
    /// 地图格子的固定触点（GridData.Touch，地图编辑器 FixedTouchDescribe 的序号）中藏宝谷玩家要分辨的几种
    /// </summary>
    public enum TouchType
    {
        /// <summary>门派传送点：回宗门</summary>
        TRANSFER_BY_NODOR = 4,
        /// <summary>传送点</summary>
        TRANSFER_BY_HAS_DOOR = 5,
        /// <summary>剧情触发</summary>
        TRIGGER = 7,
        /// <summary>传送到本图的另一位置</summary>
        TRANSFER_TO_CUR_MAP_POS = 9,
    }

    /// <summary>
    /// 地形（GridData.Land，地图编辑器 LandDescribe 的序号；墙壁与水面不可寻路）
    /// </summary>
    public enum LandType
    {
        DEFAULT_LAND = 0,
        OBSTACLE_LAND = 2,
        WATER_LAND = 3,
    }
}

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 地图事件界面显示的元素类型（GridData.GetElementType 的返回值）
    /// </summary>
    public static class Element
    {
        public const int NPC = 2;
        public const int MENPAI = 6;
    }

    /// <summary>
    /// 地图事件的目标类型（MapEventVo.ActTargetType）
    /// </summary>
    public enum ActTargetType
    {
        NODE = 0,
        CURRENTGRID = 1,
        NPC = 2,
        MONSTER = 3,
        GRID = 4,
        PLAYER = 5,
    }
}
