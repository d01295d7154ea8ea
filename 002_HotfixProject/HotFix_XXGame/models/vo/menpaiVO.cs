using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 门派VO
    /// </summary>
    public class MenPaiVO
    {
        public int Key;
        /// <summary>
        /// 门派名称
        /// </summary>
        public string mpName;
        public string mpDes;
        /// <summary>
        /// 门派资源数量
        /// </summary>
        public int[] resArr;
        /// <summary>
        /// 门派修行基础区间
        /// </summary>
        public int[] resXSArr;
        /// <summary>
        /// 门派功法集合
        /// </summary>
        public int[] gtArr;
        /// <summary>
        /// 门派神通集合（1神通槽/2神通槽/绝学）
        /// </summary>
        public int[] gfArr;
        /// <summary>
        /// 侵略度初始值 
        /// </summary>
        public int oriRs;
        /// <summary>
        /// 启程R1 
        /// </summary>
        public int r1;
        /// <summary>
        /// 远行R2 
        /// </summary>
        public int r2;
        /// <summary>
        /// 遇险R3 
        /// </summary>
        public int r3;
        /// <summary>
        /// 斗法R4 
        /// </summary>
        public int r4;
        /// <summary>
        /// 吞并R5 
        /// </summary>
        public int r5;
        /// <summary>
        /// 当前R 
        /// </summary>
        public int curRs;
        /// <summary>
        /// 门派结束时间
        /// </summary>
        public int MPWodiEndTime;
        /// <summary>
        /// 是否解锁，1解锁0未解锁
        /// </summary>
        public bool isUnlock;
        public List<string> hasWoDiRoleDbId = new List<string>();
    }
}
