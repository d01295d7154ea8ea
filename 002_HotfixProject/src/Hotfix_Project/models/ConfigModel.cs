using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        #region 角色信息
        /// <summary>
		/// 1   角色表
		/// </summary>
		public Dictionary<int, RoleVO> RoleVoDic;

        /// <summary>
        /// 7   道具表
        /// </summary>
        public Dictionary<int, ItemVO> ItemVODic;

        /// <summary>
        /// 百家姓字典
        /// </summary>
        public string[] surnameArr;
        /// <summary>
        /// 男名字
        /// </summary>
        public string[] name_manArr;
        /// <summary>
        /// 女名字
        /// </summary>
        public string[] name_womanArr;

        /// <summary>
        /// 16   经验表
        /// </summary>
        public Dictionary<int, ExpVO> ExpVODic;

        public int roleMaxLv;

        #endregion

        #region 居所相关


        #region 公棘岗
        /// <summary>
		/// 2   公棘岗可生产字典
		/// </summary>
		public Dictionary<int, GJGProductsVO> GJGProductsVODic;

        /// <summary>
        /// 3   公棘岗升级字典
        /// </summary>
        public Dictionary<int, GJGLvupVO> GJGLvupVODic;

        /// <summary>
        /// 3   公棘岗仓库升级字典
        /// </summary>
        public Dictionary<int, Dictionary<int, GJGWhLvupVO>> GJGWhLvupVODicDic;
        public Dictionary<int, GJGWhLvupVO> GJGWhLvupVODic;

        public List<int> gjgNumList;
        public int gjgNextTime;
        public int gjgMaxLine;
        public int gjgMaxLv;
        public int gjgMaxWhLv;
        public float[] gjgSLDzhi;
        public int[] gigChanchuNum;
        #endregion

        #region 妖源窝
        /// <summary>
		/// 2   妖源窝可生产字典
		/// </summary>
		public Dictionary<int, YaoyuanProductsVO> YaoyuanProductsVODic;

        /// <summary>
        /// 3   妖源窝升级字典
        /// </summary>
        public Dictionary<int, YaoyuanLvupVO> YaoyuanLvupVODic;

        /// <summary>
        /// 3   妖源窝仓库升级字典
        /// </summary>
        public Dictionary<int, Dictionary<int, YaoyuanWhLvupVO>> YaoyuanWhLvupVODicDic;
        public Dictionary<int, YaoyuanWhLvupVO> YaoyuanWhLvupVODic;

        public List<int> yaoyuanNumList;
        public int yaoyuanNextTime;
        public int yaoyuanMaxLine;
        public int yaoyuanMaxRoleIn;
        public int yaoyuanMaxLv;
        public int yaoyuanMaxWhLv;
        public float[] yaoyuanSLDzhi;
        public int[] yaoyuanChanchuNum;
        #endregion


        /// <summary>
        /// 生产设定库
        /// </summary>
        public Dictionary<int, shengchanSLD> shengchanSLDDic;

        public List<List<int>> jyNumList;
        public List<int> ldNumList;
        public List<int> lqNumList;
        public List<int> mlNumList;
        #endregion

        #region 基地相关


        #region 精炼
        /// <summary>
		/// 2   精炼词条库
		/// </summary>
		public Dictionary<int, jinglian> jinglianDic;

        /// <summary>
        /// 词条名称
        /// </summary>
        public string[] jinglianName;
        #endregion

        #region 炼金
        /// <summary>
        /// 2   炼金功能表
        /// </summary>
        public Dictionary<int, AlchemysVO> AlchemysVODic;

        /// <summary>
        /// 2   炼金升级表
        /// </summary>
        public Dictionary<int, AlchemyLvupVO> AlchemyLvupVODic;
        /// <summary>
        /// 2   炼金设定库
        /// </summary>
        public Dictionary<int, alchemySLD> alchemySLDDic;
        /// <summary>
        /// 2   炼金设定附加表
        /// </summary>
        public Dictionary<int, alchemyADD> alchemyADDDic;
        /// <summary>
        /// 2   炼金设定库
        /// </summary>
        public Dictionary<int, alchemySLDzhi> alchemySLDzhiDic;

        public int alchemyMaxLv;
        #endregion

        #region 铸造
        /// <summary>
        /// 2   铸丹地图表
        /// </summary>
        public Dictionary<int, CastingMapVO> CastingMapVODic;

        /// <summary>
		/// 2   法宝功能表
		/// </summary>
		public Dictionary<int, FabaoVO> FabaoVODic;

        /// <summary>
		/// 2   符箓功能表
		/// </summary>
		public Dictionary<int, FuluVO> FuluVODic;
        /// <summary>
        /// 铸造仓库升级
        /// </summary>
        public Dictionary<int, CastingLvupVO> CastingLvupVODic;
        /// <summary>
        /// 洗脉升级
        /// </summary>
        public Dictionary<int, ReCastingVO> ReCastingVODic;

        /// <summary>
        /// 铸造设定库
        /// </summary>
        public Dictionary<int, CastVO> CastVODic;
        public Dictionary<int, castSLD> castSLDDic;
        public Dictionary<int, castAdd> castAddDic;
        /// <summary>
        /// 符箓设定
        /// </summary>
        public Dictionary<int, FuluADD> FuluADDDic;
        /// <summary>
        /// 法宝设定
        /// </summary>
        public Dictionary<int, FabaoSucc> FabaoSuccDic;
        /// <summary>
        /// 符箓设定
        /// </summary>
        public Dictionary<int, fuluSLD> fuluSLDDic;

        public int castingMaxLv;
        public int castingMaxNum;
        public int castingPZMaxLv;
        public int fabaoMaxNum;
        public int fuluMaxNum;

        public int[] castingSLDzhi;
        public int[] castingFuLuSLDzhi;
        public int[] castingFaBaoSLDzhi;
        public float[] castingXiShu;
        #endregion

        #region 角色管理
        /// <summary>
		/// 2   角色管理升级表
		/// </summary>
		public Dictionary<int, GetRoleLvupVO> GetRoleLvupVODic;

        public float getRoleRefreshTime;

        public int getRoleMaxLv;

        public int maxGetRoleNum;

        public int teamMaxRole;
        #endregion

        #region 包袱
        public Dictionary<int, BackpackLvupVO> BackpackLvupVODic;

        public int gjgMaxRoleIn;
        public int backpackMaxLv;
        public int MapBagMaxCount;
        #endregion

        #region 焦灼
        public Dictionary<int, JlzLvupVO> JlzLvupVODic;
        public int jzhMaxLv;
        public int jlzMaxLv;
        public int jlzMaxKengwei;
        public readonly int[] jlzKengfweiMoney;
        public readonly int[] jlzKengfweiRMB;

        #endregion

        #region 虎胁
        public Dictionary<int, HuShanLvupVO> HuShanLvupVODic;
        public int hushanMaxLv;
        #endregion

        #region 地点增加
        public Dictionary<int, DaDianLvupVO> DaDianLvupVODic;
        public int DaDianMaxLv;
        #endregion

        #region 运营
        public Dictionary<int, YunyouVO> YunyouVODic;
        public Dictionary<int, YunyouJLVO> YunyouJLVODic;
        public Dictionary<int, List<int>> YunyouCailiaoKu;
        public int[] YunyouEndEarly;
        public int yunYouCountdown;
        public int[] yunyouJJXS;
        #endregion
        #endregion

        #region 无底洞
        public Dictionary<int, WodiZhiweiVO> WodiZhiweiVODic;

        public Dictionary<int, WodiMenpaiVO> WodiMenpaiVODic;
        public Dictionary<int, WodiActionVO> WodiActionVODic;
        public Dictionary<int, WodiShuhuiVO> WodiShuhuiVODic;
        /// <summary>
        /// 无底洞潜力配置
        /// </summary>
        public Dictionary<int, WodiQianli> WodiQianliDic;
        /// <summary>
        /// 门派通用配置
        /// </summary>
        public Dictionary<int, MenPaiVO> MenPaiVODic;
        /// <summary>
        /// 门派每个角色资质配置
        /// </summary>
        public Dictionary<int, MPRoles> MPRolesDic;
        /// <summary>
        /// 凤凰涅槃
        /// </summary>
        public Dictionary<int, FuhuoVO> FuhuoVODic;
        /// <summary>
        /// 角色突破
        /// </summary>
        public Dictionary<int, TupoVO> TupoVODic;


        public int dieForeverCDTime;
        public int judgeDieForeverTime;
        public int[] renmingCDTime;
        /// <summary>
        /// 自修时间加成
        /// </summary>
        public float[] jobXiulianAdd;
        public int kouyaDieCDTime;
        public int mpWodiCountdown;
        public int roleWodiCD;
        public int wdFirstCZCD;
        public int wdZWJudgeCD1;
        public int wdZWJudgeCD2;
        public int[] mpGxArr;
        public int[] cefanGLXS;
        public float[] cefanZWXS;
        public float[] cefanSexXS;
        public int[] totalZZMaxArr;
        public int[] totalZZMinArr;
        public int[] mpZZMaxArr;

        #endregion

        #region 词条

        public Dictionary<int, gtLvUp> gtLvUpDic;
        public Dictionary<int, newskillLvUp> newskillLvUpDic;
        public Dictionary<int, skillEffect> skillEffectDic;
        public Dictionary<int, skillMsg> skillMsgDic;
        public int[] gtLvBattle;

        public Dictionary<int, skillLvUp> skillLvUpDic;
        public Dictionary<int, gongfaAdd> gongfaAddDic;
        public Dictionary<int, Tianfu> TianfuDic;
        public Dictionary<int, TianfuCollectVO> TianfuCollectVODic;
        public Dictionary<int, danyaoData> danyaoDataDic;
        public Dictionary<int, buf> bufDic;
        public Dictionary<int, debuf> debufDic;
        public Dictionary<int, bdjn> bdjnDic;
        public Dictionary<int, gt> gtDic;
        public Dictionary<int, skill> skillDic;
        public Dictionary<int, Dictionary<int, List<int>>> gtVOClassifiedDict;
        public Dictionary<int, Dictionary<int, List<int>>> gfVOClassifiedDict;

        public int[] skillNeedPoints;
        public int[] skillPoints;
        public int[] gfCompoundNeedNum;
        public int[] gtCompoundNeedNum;

        public string[] castChenghao;
        public string[] castChenghaoName;
        public string[] alchemyChenghao;
        #endregion

        #region 战斗相关


        #region 大杂烩
        /// <summary>
		/// 2   怪物等级预设表
		/// </summary>
		public int[] monLvArr;
        /// <summary>
        /// 2   境界系数
        /// </summary>
        public Dictionary<int, Dictionary<int, float>> jjxsDic;
        /// <summary>
        /// 2   jiesuo权重
        /// </summary>
        public Dictionary<int, Dictionary<int, SkillNumDataVO>> skillDataNum;
        /// <summary>
        /// 2   攻击指令技能Vo类
        /// </summary>
        public Dictionary<int, List<SkillGLVO>> gjzlSkillGLVODic;
        /// <summary>
        /// 2   防守技能Vo类
        /// </summary>
        public Dictionary<int, List<SkillGLVO>> fzSkillGLVODic;
        /// <summary>
        /// 2   攻击技能最大等级
        /// </summary>
        public Dictionary<int, int> gjzlSkillMaxLv;
        /// <summary>
        /// 2   防守技能最大等级
        /// </summary>
        public Dictionary<int, int> fzSkillMaxLv;

        #endregion

        #region 历练相关

        /// <summary>
        /// 2   小历练基础时间
        /// </summary>
        public int[] ExperienceBaseTime;
        /// <summary>
        /// 2   小历练基础收益
        /// </summary>
        public int[] ExperienceBaseAward;
        /// <summary>
        /// 2   小历练基础收益
        /// </summary>
        public int[] ExperienceCount;
        /// <summary>
        /// 2   小历练刷新概率
        /// </summary>
        public List<List<int>> ExperienceRefreshData;
        #endregion

        #region 面板设置

        public Vector3[] RolesPos;
        public Vector3[] QSPos;
        public float[] WidthOfPicture;
        public Vector2[] PicSize;
        #endregion

        #region 保存经验相关库

        public int[] tfKu1;
        public int[] tfKu2;
        public int[] tfNumAdd;
        public int[] gfKu1;
        public int[] gfKu2;
        public int[] gfKu3;
        public int[] gfKu4;
        public int[] gfKu1xms;
        public int[] gfKu1xs;
        public int[] gfKu1m;
        public int[] gfKu1mm;
        public int[] gfKu2m;
        public int[] gtKu1;
        public int[] gtKu1mm;
        public int[] gtKu1xs;
        public int[] gtKu1m;
        public int[] gtKu1t;
        public int[] gtKu1d;
        public int[] gtKu1x;
        public int[] gtKu1h;
        public readonly int[] CaiLiaoKu_ld;
        public readonly int[] CaiLiaoKu_lq;
        public readonly int[] CaiLiaoKu_fm1;
        public readonly int[] CaiLiaoKu_fm2;
        public readonly int[] DanYaoKu_total;

        public int[] gtspKuLv1;
        public int[] gtspKuLv2;
        public int[] gtspKuLv3;
        public int[] gtspKuLv4;
        public int[] fajueSpKu1;
        public int[] fajueSpKu2;
        public int[] fajueSpKu3;
        public int[] fajueSpKu4;
        #endregion
        #region "符"相关
        /// <summary>
        /// 功法或天赋对应符箓信息 
        /// 功法或天赋id  索引  符箓图鉴Prop
        /// </summary>
        public Dictionary<int, Dictionary<GlobalFMKey, FuMoDataVO>> fuMoDataDic;
        /// <summary>
        /// 符对应功法技能类库(使用)
        /// 物品id  物品等级 技能库id
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> itemLvGLDic;

        /// <summary>
        /// 符对应功法技能类库（存储）
        /// 物品id  物品等级 技能库id
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> itemLvGLCLDic;

        #endregion
        /// <summary>
        /// 战斗数据表
        /// </summary>
        public Dictionary<int, Dictionary<int, FightDataVO>> itemDataDic;

        public int[] xsDan;

        public int[] hyxxDan;

        public int[] xygzDan;

        public string[] SsBox1;  

        public string[][] SsBox2;

        public string[][] SsBox3;

        public string[][] SsBox4;

        public string[][] SsBox5;

        public string[][] SsBox6;
        /// <summary>
        /// 动态战斗数据
        /// </summary>
        public Dictionary<int, Dictionary<int, FightDataGTVO>> gtFightDataDic;
        #endregion

        #region 副本掉落
        /// <summary>
		/// 27  敌人掉落
		/// </summary>
		public Dictionary<int, EnemyDrop> EnemyDropDic;
        public Dictionary<int, FightDrop> FightDropDic;
        public Dictionary<int, FightTaskDrop> FightTaskDropDic;
        public Dictionary<int, FightDrop> DungeonDropDic;
        public Dictionary<int, DungeonExtraDropVO> DungeonExtraDropVODic;
        /// <summary>
        /// 敌人预设表
        /// </summary>
        public Dictionary<int, NPC> NPCDic;
        /// <summary>
        /// 任务表
        /// </summary>
        public Dictionary<int, HotFix_XXGame.models.vo.Task> TaskDic;
        /// <summary>
        /// 成就表
        /// </summary>
        public Dictionary<int, Achievement> AchievementDic;
        /// <summary>
        /// 任务表
        /// </summary>
        public Dictionary<int, DailyTask> DailyTaskDic;
        /// <summary>
        /// 奖励表
        /// </summary>
        public Dictionary<int, Activity> ActivityDic;
        /// <summary>
		/// 每日活跃度奖励
		/// </summary>
		public Dictionary<int, DayActivityAward> DayActivityAwardDic;

        public Dictionary<int, WeekTaskAward> WeekTaskAwardDic;
        public Dictionary<int, WeekActivityAward> WeekActivityAwardDic;
        #endregion

        #region 乾坤塔
        public readonly Dictionary<int, TowerVO> SingleTowerDic;
        public readonly Dictionary<int, TowerVO> MultiTowerDic;
        public readonly Dictionary<int, ExperienceVO> ExperienceVODic;
        #endregion

        #region 大地图
        /// <summary>
        /// 配置
        /// </summary>
        public Dictionary<int, MapRes> MapResDic;
        public Dictionary<int, MapMonster> MapMonsterDic;
        public Dictionary<int, MapConfig> MapConfigDic;
        public Dictionary<int, MapTransfer> MapTransferDic;
        public Dictionary<int, MapHide> MapHideDic;
        public Dictionary<int, DungeonVO> DungeonVODic;
        public Dictionary<int, DungeonBox> DungeonBoxDic;
        public Dictionary<int, DungeonBoxDetail> DungeonBoxDetailDic;
        public Dictionary<int, LotDrawVo> LotDrawVoDic;
        public Dictionary<int, MapItemVo> MapItemVoDic;
        public Dictionary<string, MapEventVo> MapEventVoDic;
        public Dictionary<int, AdventureVo> AdventureVoDic;
        public Dictionary<string, RedPointVo> RedPointVoDic;

        #region Public KeyValue
        public int drawNextFreeCD;

        public int drawGiveCount;

        public int tenFreeCount;

        public float[] drawGtGl1;
        public int[] drawGtNeed1;
        public float[] drawGtGl2;
        public int[] drawGtNeed2;
        public float[] drawGfGl1;
        public int[] drawGfNeed1;
        public float[] drawGfGl2;
        public int[] drawGfNeed2;

        /// <summary>
        /// 确认归元框的文本列表
        /// </summary>
        public string[] CloseArr;
        #endregion
        #endregion

        #region 奇遇
        public readonly Dictionary<int, AdventureAward> AdventureAwardDic;
        public readonly Dictionary<int, AdvFightDrop> AdvFightDropDic;
        public readonly Dictionary<int, AdvEnemyCfg> AdvEnemyCfgDic;
        #endregion

        #region 前往提示
        public readonly Dictionary<int, FromHintCfg> FromHintCfgDic;
        public readonly Dictionary<int, ItemFromCfg> ItemFromCfgDic;
        #endregion

        #region 活动
        public readonly Dictionary<int, XSLoginAward> XSLoginAwardDic;
        public readonly Dictionary<int, ActiveAward> ActiveAwardDic;
        public readonly Dictionary<int, LevelAward> LevelAwardDic;
        #endregion

        #region 跑马灯
        public readonly Dictionary<int, ledMsg> ledMsgDic;
        #endregion

        #region 商店


        public int[] UpdateLSShop;
        public int[] UpdateXYShop;
        public int[] UpdateGFShop;

        public string[] shopDialogue;

        #endregion

        #region 宗门事务任务
        public readonly Dictionary<string, AffairTaskVo> AffairTaskVoDic;
        #endregion

        #region 护送妖王
        public readonly Dictionary<int, EscortTaskVo> EscortTaskVoDic;
        #endregion 

        #region 修时修道


        public int[] shopZbPinzhi;

        public Dictionary<int, List<int>> zbPriceDic;


        public int[] gfBaseExp;

        public int[] gfMaxExp;

        #endregion

        #region 新手引导
        public Dictionary<int, XsydVO> XsydVODic;
        public Dictionary<int, XsydNodeVO> XsydNodeVODic;
        #endregion

        /// <summary>
        /// 货币类道具ID
        /// </summary>
        public int moneyItemID;
        public int rmbItemID;

        #region 大区
        public const int djNum = 10;
        #endregion

        public int maxBaseRoleNum;
        public int maxManPicNum;
        public int maxWomanPicNum;

        private Dictionary<int, List<int>> rolePicForZizhi;
        public Dictionary<int, int> roleAtTypeDic;

        public float expUpTime;
        public float OffLineExpPer;

        public float wodiExpPer;

        public float tiliUpTime;
        public int maxTili;

        public int SetOutNeedTiLi;

        #region 充值系统相关

        /// <summary>
        /// charge
        /// doubleCountDist  用于计算充值系数的配置项 key 1234 value 充值系数因素
        /// </summary>
        public Dictionary<int, float> rechargeConfig;


        #endregion
    }
}
