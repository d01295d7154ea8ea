using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class Task
    {
        /// <summary>
        /// 任务编号
        /// </summary>
        public int Key;

        /// <summary>
        /// 地图别表
        /// </summary>
        public int mapid;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string name;
        /// <summary>
        /// 任务描述
        /// </summary>
        public string msg1;
        /// <summary>
        /// 任务描述2
        /// </summary>
        public string msg2;
        /// <summary>
        /// 类别1 物品 2 打怪
        /// </summary>
        public int type;
        /// <summary>
        /// 怪物id
        /// </summary>
        public int[] monids;
        /// <summary>
        /// 怪物数量
        /// </summary>
        public int[] monnum;
        /// <summary>
        /// 物品id
        /// </summary>
        public int[] itemids;
        /// <summary>
        /// 物品数量
        /// </summary>
        public int[] itemnum;
        /// <summary>
        /// 接收任务的npc
        /// </summary>
        public string recnpc;
        /// <summary>
        /// 接收任务条件
        /// </summary>
        public string ReceiveCondition;
        /// <summary>
        /// 完成任务条件
        /// </summary>
        public string CompleteCondition;
        /// <summary>
        /// 交付npc
        /// </summary>
        public string tonpc;
        /// <summary>
        /// 可获得金币
        /// </summary>
        public int getjb;
        /// <summary>
        /// 可获得真石
        /// </summary>
        public int getzs;
        /// <summary>
        /// 可获得物品id
        /// </summary>
        public int[] getitemids;
        /// <summary>
        /// 可获得物品数量
        /// </summary>
        public int[] getitemnum;
        /// <summary>
        /// 可获得物品概率
        /// </summary>
        public int[] getitemstatus;
        /// <summary>
        /// 子任务id
        /// </summary>
        public int[] childid;

        public bool IsShow;
        /// <summary>
        /// 目标
        /// </summary>
        public string Dest;
        /// <summary>
        /// 每日最大完成次数
        /// </summary>
        public int MaxCompleteCount;
        /// <summary>
        /// 冷却时间（秒）
        /// </summary>
        public int TaskCoolDown;
        /// <summary>
        /// 未接取时文字描述
        /// </summary>
        public string Msg1Cd;
        /// <summary>
        /// 已接取时文字描述
        /// </summary>
        public string Msg2Cd;
        /// <summary>
        /// 是否子任务
        /// </summary>
        public bool IsChild { get; set; }
    }
}
