using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class TaskJQ
    {
        /// <summary>
        /// 对话只id
        /// </summary>
        public int id;
        /// <summary>
        /// 地图id
        /// </summary>
        public int mapid;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        /// <summary>
        /// npcid
        /// </summary>
        public int npcid;
        /// <summary>
        /// 还需要npc
        /// </summary>
        public int[] hxid;
        /// <summary>
        /// 任务id
        /// </summary>
        public int taskid;
        /// <summary>
        /// 触发条件
        /// </summary>
        public string condition;
        /// <summary>
        /// 对话内容
        /// </summary>
        public string word;
    }
}
