using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 数据表变动：NPC
    /// </summary>
    public class NPC
    {
        /// <summary>
        /// 对方ID
        /// </summary>
        public int Key;

        /// <summary>
        /// 主公姓名
        /// </summary>
        public string name1;

        /// <summary>
        /// 对方姓名
        /// </summary>
        public string name2;

        /// <summary>
        /// 切图类型  1 ：猪，2： 人
        /// </summary>
        public int picType;

        /// <summary>
        /// 头像
        /// </summary>
        public string pic;

        /// <summary>
        /// 战斗类型
        /// </summary>
        public int fightType;

        /// <summary>
        /// 参考技能列表
        /// </summary>
        public string[] fhids;
    }
}
