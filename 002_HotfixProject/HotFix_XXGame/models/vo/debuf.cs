/*
 * Debuff counterpart of buf, holding table values, a bdjn reference, two RoleVO references, timers
 * and display flags. AnalyzeData sets res to "d_" followed by Key. Each instance starts with its
 * own empty FightDataVO in jyItemFightData and a duTurnNum of 3.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class debuf : IAnalyzeData
    {
		public int Key;//唯一标识
        public HotFix_XXGame.models.vo.bdjn bd;
        public float nowTime;
        public float nowTimeMiao;
        public float crNowTimeMiao;
        public int fbly;
        public int _ID;
        public int _deID;
        public HotFix_XXGame.models.vo.RoleVO sfRoleVO;
        /// <summary>
        /// A second RoleVO reference beside sfRoleVO; both stay null here.
        /// </summary>
        public HotFix_XXGame.models.vo.RoleVO _deroleVO;
		public string          name;
        public string showName;
        public int remove;//移除时间 小于0原地移除10000500移除
        public int isAdd;
        public int lv;
        public float time;
        public int time_all;
        public float subMaxHp;
        public float subHp;
        public int subHpGd;
        public int subSpeed;
        public int subWf;
        public int subMf;
        public int subMz;
        public int subGj;
        public float fs;
        public int isStop;
        public int isStopGf;
        public int subZl;
        public int subSb;
        public int subBj;
        public int myzd;
        public int cr;
        public int hfsh;
        public int fygt;
        public int isFz;
        public int isGjFd;
        public int subRx;
        public int sjgj;
        public int jyzb;
        public int wfsb;
        public int jdjy;
        public int useJY;
        public int rxyx;
        public string res;
        public int index;
        public bool isShow;
        public string msg;
        public string pic;
        public bool isPiao;
        public bool isFB;
        /// <summary>
        /// Allocated for each instance, so it is not null by default. Its inherited properties send
        /// save events only after its DBId is set.
        /// </summary>
        public FightDataVO jyItemFightData = new FightDataVO();
        //中毒回合数
        public int duTurnNum = 3;
        
        public IAnalyzeData AnalyzeData()
        {
            // For example, Key 7 gives "d_7"; the prefix keeps these names apart from buf's "b_"
            // names.
            res = string.Format("d_{0}", Key);
            return this;
        }


        /// <summary>
        /// 魔化效果,魔化时为每点伤害回复的血量
        /// </summary>
        public int mhHurtAddHp;
    }
}
