using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 地图资源VO
    /// </summary>
    public class MapRes
    {
        public int Key;
        /// <summary>
        /// 地点名称
        /// </summary>
        public string name;
        /// <summary>
        /// 获得资源物品ID
        /// </summary>
        public int propId;
        /// <summary>
        /// 开放的地图ID
        /// </summary>
        public int mapId;
        /// <summary>
        /// （必得资源数量，随机资源数量）
        /// </summary>
        public int[] numArr;
    }
}
