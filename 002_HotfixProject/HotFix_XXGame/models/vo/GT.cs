using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 自己的gt VO
    /// </summary>
    public class gt
    {
        public int Key;
        /// <summary>
        /// 血统名称
        /// </summary>
        public string name;
        public string showName;
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        public int type;               		//type1-#红#色 2#橙#色 3#紫#色 4#蓝#色,5:逸品血统:6:稀世血统
		public int bd1;						//比对  
		public int bd5;						//比对  
		public int bd10;					//比对
		public int nowChong=1;				//现在第几重
		public int isaddHP;					//是否加血
		public int isaddGJ;					//是否加攻击
		public int isaddSpeed;				//是否加速度
		public int isaddJY;
		public int isaddMZ;					//是否加明中
		public int isaddWF;					//是否加物
		public int isaddMF;					//是否加魔
		public int isaddBJ;					//是否加爆击
		public int isaddSB;					//是否加闪避
		public int isaddRX;					//是否加弹反
		public int isaddZX;					//是否加耐久
		public int isaddXX;					//是否加吸血
		public int isaddHF;					//是否加回复
		public int isaddJS;					//是否加异常抗性
		public int isaddLJ;					//是否加霸体
		public int isaddFJ;					//是否加反击次数
		public int isaddFS;					//是否加反伤
		public int isaddDZ;					//是否加打中回复
		public int isaddXTgj;				//是否加死神攻击
		public int isaddBJhurt;				//是否加爆击伤害
		public int isaddKB;					//是否加开爆率
		public int isaddZS;					//是否加坐骑
		public int issubHurt;				//是否虚弱
		public int tdwq;                    //天赋武器
		public string msg;	//图标	jt 加通	jl 加力	tl 铁躯	lj 霸体	fs 反伤	jq 坚强	xx 吸血	hf 恢复     jj 抗异常	jy 精英	fj 反击	za 战嗷	sb 闪避	jd 巨盾	xj 心剑	bq 破山	wt 无情	xg 修罗   zj战斗 zj死神 zj破刃
    }
}
