using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 地图怪物VO
    /// </summary>
    public class MapMonster
    {
        public int Key;
        /// <summary>
        /// 怪物名字
        /// </summary>
        public string name;
        /// <summary>
        /// 怪物图片
        /// </summary>
        public string pic;
        /// <summary>
        /// 怪物类型 1小怪/2精英怪/3BOSS怪（类型2必出护山使）
        /// </summary>
        public int type;
        /// <summary>
        /// 必出怪物ID列表
        /// </summary>
        public int[] fixedList;
        /// <summary>
        /// 必出怪物几率
        /// </summary>
        public int[] mobsNumGL;
        /// <summary>
        /// 随机怪物ID列表
        /// </summary>
        public int[] mobsType;
        /// <summary>
        /// 随机怪物几率
        /// </summary>
        public int[] mobsGL;
        /// <summary>
        /// 逃跑率
        /// </summary>
        public int taoPaoGl;
    }
}
