/*
 * Holds the parsed game configuration as public fields on ConfigModel, an MVCSModel: one
 * Dictionary per table keyed by row id (a few keyed by string), plus arrays and single values for
 * settings that are one number or one list. Dictionary and List fields are created empty at
 * declaration, so lookups work before loading and just find nothing. Arrays and scalars have no
 * initializer here and stay null or 0 until a loader sets them. Loader methods in other parts of
 * this partial class, such as the InitData_ methods of the fight part, write these fields, so
 * loading must come before any reads. Readonly fields keep the instance they start with and can
 * only be filled in place.
 */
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
		public Dictionary<int, RoleVO> RoleVoDic = new Dictionary<int, RoleVO>();

        /// <summary>
        /// 7   道具表
        /// </summary>
        public Dictionary<int, ItemVO> ItemVODic = new Dictionary<int, ItemVO>();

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
        public Dictionary<int, ExpVO> ExpVODic = new Dictionary<int, ExpVO>();

        /// <summary>
        /// A plain int with no initializer, so it reads 0 until a loader assigns it; any level
        /// check against it before loading compares with 0.
        /// </summary>
        public int roleMaxLv;

        #endregion

        #region 居所相关


        #region 公棘岗
        /// <summary>
		/// 2   公棘岗可生产字典
		/// </summary>
		public Dictionary<int, GJGProductsVO> GJGProductsVODic = new Dictionary<int, GJGProductsVO>();

        /// <summary>
        /// 3   公棘岗升级字典
        /// </summary>
        public Dictionary<int, GJGLvupVO> GJGLvupVODic = new Dictionary<int, GJGLvupVO>();

        /// <summary>
        /// 3   公棘岗仓库升级字典
        /// </summary>
        public Dictionary<int, Dictionary<int, GJGWhLvupVO>> GJGWhLvupVODicDic = new Dictionary<int, Dictionary<int, GJGWhLvupVO>>();
        /// <summary>
        /// This map is separate from the two-level GJGWhLvupVODicDic above, which is keyed twice by
        /// int. Adding a row to one map does not add it to the other, so a loader has to fill
        /// whichever of the two its readers use.
        /// </summary>
        public Dictionary<int, GJGWhLvupVO> GJGWhLvupVODic = new Dictionary<int, GJGWhLvupVO>();

        /// <summary>
        /// The list starts empty, the ints below read 0, and the two arrays stay null until
        /// assigned, so indexing gjgSLDzhi or gigChanchuNum before loading throws a
        /// NullReferenceException.
        /// </summary>
        public List<int> gjgNumList = new List<int>();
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
		public Dictionary<int, YaoyuanProductsVO> YaoyuanProductsVODic = new Dictionary<int, YaoyuanProductsVO>();

        /// <summary>
        /// 3   妖源窝升级字典
        /// </summary>
        public Dictionary<int, YaoyuanLvupVO> YaoyuanLvupVODic = new Dictionary<int, YaoyuanLvupVO>();

        /// <summary>
        /// 3   妖源窝仓库升级字典
        /// </summary>
        public Dictionary<int, Dictionary<int, YaoyuanWhLvupVO>> YaoyuanWhLvupVODicDic = new Dictionary<int, Dictionary<int, YaoyuanWhLvupVO>>();
        /// <summary>
        /// Same split as the gjg group: a flat map beside the two-level YaoyuanWhLvupVODicDic, and
        /// each one is filled on its own.
        /// </summary>
        public Dictionary<int, YaoyuanWhLvupVO> YaoyuanWhLvupVODic = new Dictionary<int, YaoyuanWhLvupVO>();

        /// <summary>
        /// Mirrors the gjg settings and adds yaoyuanMaxRoleIn; the list starts empty, the ints at 0
        /// and the arrays at null until a loader sets them.
        /// </summary>
        public List<int> yaoyuanNumList = new List<int>();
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
        public Dictionary<int, shengchanSLD> shengchanSLDDic = new Dictionary<int, shengchanSLD>();

        /// <summary>
        /// A list of lists, so each jyNumList[i] is itself a List&lt;int&gt; that must be created
        /// before items go into it. The three flat lists after it are created empty here, and each
        /// has Count 0 until filled.
        /// </summary>
        public List<List<int>> jyNumList = new List<List<int>>();
        public List<int> ldNumList = new List<int>();
        public List<int> lqNumList = new List<int>();
        public List<int> mlNumList = new List<int>();
        #endregion

        #region 基地相关


        #region 精炼
        /// <summary>
		/// 2   精炼词条库
		/// </summary>
		public Dictionary<int, jinglian> jinglianDic = new Dictionary<int, jinglian>();

        /// <summary>
        /// 词条名称
        /// </summary>
        public string[] jinglianName;
        #endregion

        #region 炼金
        /// <summary>
        /// 2   炼金功能表
        /// </summary>
        public Dictionary<int, AlchemysVO> AlchemysVODic = new Dictionary<int, AlchemysVO>();

        /// <summary>
        /// 2   炼金升级表
        /// </summary>
        public Dictionary<int, AlchemyLvupVO> AlchemyLvupVODic = new Dictionary<int, AlchemyLvupVO>();
        /// <summary>
        /// 2   炼金设定库
        /// </summary>
        public Dictionary<int, alchemySLD> alchemySLDDic = new Dictionary<int, alchemySLD>();
        /// <summary>
        /// 2   炼金设定附加表
        /// </summary>
        public Dictionary<int, alchemyADD> alchemyADDDic = new Dictionary<int, alchemyADD>();
        /// <summary>
        /// 2   炼金设定库
        /// </summary>
        public Dictionary<int, alchemySLDzhi> alchemySLDzhiDic = new Dictionary<int, alchemySLDzhi>();

        /// <summary>
        /// Reads 0 until loaded, like the other max-level ints in this class.
        /// </summary>
        public int alchemyMaxLv;
        #endregion

        #region 铸造
        /// <summary>
        /// 2   铸丹地图表
        /// </summary>
        public Dictionary<int, CastingMapVO> CastingMapVODic = new Dictionary<int, CastingMapVO>();

        /// <summary>
		/// 2   法宝功能表
		/// </summary>
		public Dictionary<int, FabaoVO> FabaoVODic = new Dictionary<int, FabaoVO>();

        /// <summary>
		/// 2   符箓功能表
		/// </summary>
		public Dictionary<int, FuluVO> FuluVODic = new Dictionary<int, FuluVO>();
        /// <summary>
        /// 铸造仓库升级
        /// </summary>
        public Dictionary<int, CastingLvupVO> CastingLvupVODic = new Dictionary<int, CastingLvupVO>();
        /// <summary>
        /// 洗脉升级
        /// </summary>
        public Dictionary<int, ReCastingVO> ReCastingVODic = new Dictionary<int, ReCastingVO>();

        /// <summary>
        /// 铸造设定库
        /// </summary>
        public Dictionary<int, CastVO> CastVODic = new Dictionary<int, CastVO>();
        /// <summary>
        /// castSLDDic and castAddDic start empty and are separate from CastVODic, so an id found in
        /// one need not exist in the others. The Dictionary indexer throws KeyNotFoundException for
        /// an absent id, while TryGetValue returns false.
        /// </summary>
        public Dictionary<int, castSLD> castSLDDic = new Dictionary<int, castSLD>();
        public Dictionary<int, castAdd> castAddDic = new Dictionary<int, castAdd>();
        /// <summary>
        /// 符箓设定
        /// </summary>
        public Dictionary<int, FuluADD> FuluADDDic = new Dictionary<int, FuluADD>();
        /// <summary>
        /// 法宝设定
        /// </summary>
        public Dictionary<int, FabaoSucc> FabaoSuccDic = new Dictionary<int, FabaoSucc>();
        /// <summary>
        /// 符箓设定
        /// </summary>
        public Dictionary<int, fuluSLD> fuluSLDDic = new Dictionary<int, fuluSLD>();

        /// <summary>
        /// Single values with no initializer, 0 until assigned; a loop bounded by one of them runs
        /// zero times before loading.
        /// </summary>
        public int castingMaxLv;
        public int castingMaxNum;
        public int castingPZMaxLv;
        public int fabaoMaxNum;
        public int fuluMaxNum;

        /// <summary>
        /// Three int[] tables and one float[] table. All four are null until a loader assigns them,
        /// and each keeps whatever length the loader gives it, so index against its own Length.
        /// </summary>
        public int[] castingSLDzhi;
        public int[] castingFuLuSLDzhi;
        public int[] castingFaBaoSLDzhi;
        public float[] castingXiShu;
        #endregion

        #region 角色管理
        /// <summary>
		/// 2   角色管理升级表
		/// </summary>
		public Dictionary<int, GetRoleLvupVO> GetRoleLvupVODic = new Dictionary<int, GetRoleLvupVO>();

        /// <summary>
        /// A float, unlike the int settings around it, so it can hold a fractional value.
        /// </summary>
        public float getRoleRefreshTime;

        public int getRoleMaxLv;

        public int maxGetRoleNum;

        public int teamMaxRole;
        #endregion

        #region 包袱
        /// <summary>
        /// Keyed by int like the other level-up maps; the three ints after it read 0 until set.
        /// </summary>
        public Dictionary<int, BackpackLvupVO> BackpackLvupVODic = new Dictionary<int, BackpackLvupVO>();

        public int gjgMaxRoleIn;
        public int backpackMaxLv;
        public int MapBagMaxCount;
        #endregion

        #region 焦灼
        /// <summary>
        /// A level-up map followed by three separate ints, each 0 until a loader assigns it.
        /// </summary>
        public Dictionary<int, JlzLvupVO> JlzLvupVODic = new Dictionary<int, JlzLvupVO>();
        public int jzhMaxLv;
        public int jlzMaxLv;
        public int jlzMaxKengwei;
        /// <summary>
        /// These two arrays are readonly and have no initializer here, so only a ConfigModel
        /// constructor can assign them. Other code can change their elements but cannot replace the
        /// arrays.
        /// </summary>
        public readonly int[] jlzKengfweiMoney;
        public readonly int[] jlzKengfweiRMB;

        #endregion

        #region 虎胁
        /// <summary>
        /// One level-up map plus its max-level int; the same pairing recurs for DaDian below.
        /// </summary>
        public Dictionary<int, HuShanLvupVO> HuShanLvupVODic = new Dictionary<int, HuShanLvupVO>();
        public int hushanMaxLv;
        #endregion

        #region 地点增加
        public Dictionary<int, DaDianLvupVO> DaDianLvupVODic = new Dictionary<int, DaDianLvupVO>();
        public int DaDianMaxLv;
        #endregion

        #region 运营
        /// <summary>
        /// YunyouVODic and YunyouJLVODic hold one row per int id, while YunyouCailiaoKu maps each
        /// id to a whole List&lt;int&gt;. The arrays and the countdown int after them are null or 0
        /// until assigned.
        /// </summary>
        public Dictionary<int, YunyouVO> YunyouVODic = new Dictionary<int, YunyouVO>();
        public Dictionary<int, YunyouJLVO> YunyouJLVODic = new Dictionary<int, YunyouJLVO>();
        public Dictionary<int, List<int>> YunyouCailiaoKu = new Dictionary<int, List<int>>();
        public int[] YunyouEndEarly;
        public int yunYouCountdown;
        public int[] yunyouJJXS;
        #endregion
        #endregion

        #region 无底洞
        /// <summary>
        /// Each table in this region is its own int-keyed map, created empty here and filled
        /// separately.
        /// </summary>
        public Dictionary<int, WodiZhiweiVO> WodiZhiweiVODic = new Dictionary<int, WodiZhiweiVO>();

        public Dictionary<int, WodiMenpaiVO> WodiMenpaiVODic = new Dictionary<int, WodiMenpaiVO>();
        public Dictionary<int, WodiActionVO> WodiActionVODic = new Dictionary<int, WodiActionVO>();
        public Dictionary<int, WodiShuhuiVO> WodiShuhuiVODic = new Dictionary<int, WodiShuhuiVO>();
        /// <summary>
        /// 无底洞潜力配置
        /// </summary>
        public Dictionary<int, WodiQianli> WodiQianliDic = new Dictionary<int, WodiQianli>();
        /// <summary>
        /// 门派通用配置
        /// </summary>
        public Dictionary<int, MenPaiVO> MenPaiVODic = new Dictionary<int, MenPaiVO>();
        /// <summary>
        /// 门派每个角色资质配置
        /// </summary>
        public Dictionary<int, MPRoles> MPRolesDic = new Dictionary<int, MPRoles>();
        /// <summary>
        /// 凤凰涅槃
        /// </summary>
        public Dictionary<int, FuhuoVO> FuhuoVODic = new Dictionary<int, FuhuoVO>();
        /// <summary>
        /// 角色突破
        /// </summary>
        public Dictionary<int, TupoVO> TupoVODic = new Dictionary<int, TupoVO>();


        /// <summary>
        /// Time and countdown settings stored as ints, with renmingCDTime as an int array; they
        /// read 0 or null until a loader assigns them.
        /// </summary>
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
        /// <summary>
        /// Lookup arrays of mixed element types, int[] and float[], each null until assigned.
        /// totalZZMaxArr and totalZZMinArr are separate arrays, and nothing here keeps them the
        /// same length.
        /// </summary>
        public int[] mpGxArr;
        public int[] cefanGLXS;
        public float[] cefanZWXS;
        public float[] cefanSexXS;
        public int[] totalZZMaxArr;
        public int[] totalZZMinArr;
        public int[] mpZZMaxArr;

        #endregion

        #region 词条

        /// <summary>
        /// Skill and trait tables keyed by int, each an independent map; gtLvBattle is the only
        /// array in this first group.
        /// </summary>
        public Dictionary<int, gtLvUp> gtLvUpDic = new Dictionary<int, gtLvUp>();
        public Dictionary<int, newskillLvUp> newskillLvUpDic = new Dictionary<int, newskillLvUp>();
        public Dictionary<int, skillEffect> skillEffectDic = new Dictionary<int, skillEffect>();
        public Dictionary<int, skillMsg> skillMsgDic = new Dictionary<int, skillMsg>();
        public int[] gtLvBattle;

        public Dictionary<int, skillLvUp> skillLvUpDic = new Dictionary<int, skillLvUp>();
        public Dictionary<int, gongfaAdd> gongfaAddDic = new Dictionary<int, gongfaAdd>();
        public Dictionary<int, Tianfu> TianfuDic = new Dictionary<int, Tianfu>();
        public Dictionary<int, TianfuCollectVO> TianfuCollectVODic = new Dictionary<int, TianfuCollectVO>();
        public Dictionary<int, danyaoData> danyaoDataDic = new Dictionary<int, danyaoData>();
        public Dictionary<int, buf> bufDic = new Dictionary<int, buf>();
        public Dictionary<int, debuf> debufDic = new Dictionary<int, debuf>();
        public Dictionary<int, bdjn> bdjnDic = new Dictionary<int, bdjn>();
        public Dictionary<int, gt> gtDic = new Dictionary<int, gt>();
        public Dictionary<int, skill> skillDic = new Dictionary<int, skill>();
        /// <summary>
        /// Two-level maps ending in lists of ints, with both the outer and inner dictionaries keyed
        /// by int. The inner dictionary and the list must both be created before a value is added
        /// under a new key.
        /// </summary>
        public Dictionary<int, Dictionary<int, List<int>>> gtVOClassifiedDict = new Dictionary<int, Dictionary<int, List<int>>>();
        public Dictionary<int, Dictionary<int, List<int>>> gfVOClassifiedDict = new Dictionary<int, Dictionary<int, List<int>>>();

        /// <summary>
        /// skillNeedPoints and skillPoints are separate int arrays, null until assigned, and
        /// nothing here keeps their lengths equal.
        /// </summary>
        public int[] skillNeedPoints;
        public int[] skillPoints;
        public int[] gfCompoundNeedNum;
        public int[] gtCompoundNeedNum;

        /// <summary>
        /// String arrays, null until a loader assigns them.
        /// </summary>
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
        public Dictionary<int, Dictionary<int, float>> jjxsDic = new Dictionary<int, Dictionary<int, float>>();
        /// <summary>
        /// 2   jiesuo权重
        /// </summary>
        public Dictionary<int, Dictionary<int, SkillNumDataVO>> skillDataNum = new Dictionary<int, Dictionary<int, SkillNumDataVO>>();
        /// <summary>
        /// 2   攻击指令技能Vo类
        /// </summary>
        public Dictionary<int, List<SkillGLVO>> gjzlSkillGLVODic = new Dictionary<int, List<SkillGLVO>>();
        /// <summary>
        /// 2   防守技能Vo类
        /// </summary>
        public Dictionary<int, List<SkillGLVO>> fzSkillGLVODic = new Dictionary<int, List<SkillGLVO>>();
        /// <summary>
        /// 2   攻击技能最大等级
        /// </summary>
        public Dictionary<int, int> gjzlSkillMaxLv = new Dictionary<int, int>();
        /// <summary>
        /// 2   防守技能最大等级
        /// </summary>
        public Dictionary<int, int> fzSkillMaxLv = new Dictionary<int, int>();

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
        public List<List<int>> ExperienceRefreshData = new List<List<int>>();
        #endregion

        #region 面板设置

        /// <summary>
        /// Set by InitData_fightPos, which allocates one slot per fightPos row and writes each row
        /// at the index named by its Key, with z set to 0. Keys must run from 0 to the row count
        /// minus 1. With 9 rows, Keys 0 to 8 fill every slot and a Key of 9 throws
        /// IndexOutOfRangeException. A repeated Key overwrites one slot and leaves another at
        /// Vector3.zero.
        /// </summary>
        public Vector3[] RolesPos;
        /// <summary>
        /// QSPos, WidthOfPicture and PicSize are not written by InitData_fightPos and stay null
        /// until assigned.
        /// </summary>
        public Vector3[] QSPos;
        public float[] WidthOfPicture;
        public Vector2[] PicSize;
        #endregion

        #region 保存经验相关库

        /// <summary>
        /// Plain int[] tables, each null until assigned and independent of the others in length.
        /// </summary>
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
        /// <summary>
        /// These five arrays are readonly and have no initializer here, so only a ConfigModel
        /// constructor can assign them. After that their elements can still change, but the arrays
        /// cannot be replaced.
        /// </summary>
        public readonly int[] CaiLiaoKu_ld;
        public readonly int[] CaiLiaoKu_lq;
        public readonly int[] CaiLiaoKu_fm1;
        public readonly int[] CaiLiaoKu_fm2;
        public readonly int[] DanYaoKu_total;

        /// <summary>
        /// More int[] tables, each null until assigned.
        /// </summary>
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
        public Dictionary<int, Dictionary<GlobalFMKey, FuMoDataVO>> fuMoDataDic = new Dictionary<int, Dictionary<GlobalFMKey, FuMoDataVO>>();
        /// <summary>
        /// 符对应功法技能类库(使用)
        /// 物品id  物品等级 技能库id
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> itemLvGLDic = new Dictionary<int, Dictionary<int, int>>();

        /// <summary>
        /// 符对应功法技能类库（存储）
        /// 物品id  物品等级 技能库id
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> itemLvGLCLDic = new Dictionary<int, Dictionary<int, int>>();

        #endregion
        /// <summary>
        /// 战斗数据表
        /// </summary>
        public Dictionary<int, Dictionary<int, FightDataVO>> itemDataDic = new Dictionary<int, Dictionary<int, FightDataVO>>();

        /// <summary>
        /// Three int[] settings, each null until assigned.
        /// </summary>
        public int[] xsDan;

        public int[] hyxxDan;

        public int[] xygzDan;

        /// <summary>
        /// SsBox1 is a flat string[]. SsBox2 to SsBox6 are jagged string[][], so each row is its
        /// own array and rows can differ in length. An inner row stays null until one is assigned
        /// to it.
        /// </summary>
        public string[] SsBox1;  

        public string[][] SsBox2;

        public string[][] SsBox3;

        public string[][] SsBox4;

        public string[][] SsBox5;

        public string[][] SsBox6;
        /// <summary>
        /// 动态战斗数据
        /// </summary>
        public Dictionary<int, Dictionary<int, FightDataGTVO>> gtFightDataDic = new Dictionary<int, Dictionary<int, FightDataGTVO>>();
        #endregion

        #region 副本掉落
        /// <summary>
		/// 27  敌人掉落
		/// </summary>
		public Dictionary<int, EnemyDrop> EnemyDropDic = new Dictionary<int, EnemyDrop>();
        /// <summary>
        /// DungeonDropDic holds the same FightDrop type as FightDropDic but is a separate map, so
        /// the same id can map to different rows in each.
        /// </summary>
        public Dictionary<int, FightDrop> FightDropDic = new Dictionary<int, FightDrop>();
        public Dictionary<int, FightTaskDrop> FightTaskDropDic = new Dictionary<int, FightTaskDrop>();
        public Dictionary<int, FightDrop> DungeonDropDic = new Dictionary<int, FightDrop>();
        public Dictionary<int, DungeonExtraDropVO> DungeonExtraDropVODic = new Dictionary<int, DungeonExtraDropVO>();
        /// <summary>
        /// 敌人预设表
        /// </summary>
        public Dictionary<int, NPC> NPCDic = new Dictionary<int, NPC>();
        /// <summary>
        /// 任务表
        /// </summary>
        public Dictionary<int, HotFix_XXGame.models.vo.Task> TaskDic = new Dictionary<int, HotFix_XXGame.models.vo.Task>();
        /// <summary>
        /// 成就表
        /// </summary>
        public Dictionary<int, Achievement> AchievementDic = new Dictionary<int, Achievement>();
        /// <summary>
        /// 任务表
        /// </summary>
        public Dictionary<int, DailyTask> DailyTaskDic = new Dictionary<int, DailyTask>();
        /// <summary>
        /// 奖励表
        /// </summary>
        public Dictionary<int, Activity> ActivityDic = new Dictionary<int, Activity>();
        /// <summary>
		/// 每日活跃度奖励
		/// </summary>
		public Dictionary<int, DayActivityAward> DayActivityAwardDic = new Dictionary<int, DayActivityAward>();

        public Dictionary<int, WeekTaskAward> WeekTaskAwardDic = new Dictionary<int, WeekTaskAward>();
        public Dictionary<int, WeekActivityAward> WeekActivityAwardDic = new Dictionary<int, WeekActivityAward>();
        #endregion

        #region 乾坤塔
        /// <summary>
        /// These maps are readonly, so their references cannot be replaced after construction. A
        /// reload has to Clear and refill these same instances, and any code holding a reference
        /// sees the current contents.
        /// </summary>
        public readonly Dictionary<int, TowerVO> SingleTowerDic = new Dictionary<int, TowerVO>();
        public readonly Dictionary<int, TowerVO> MultiTowerDic = new Dictionary<int, TowerVO>();
        public readonly Dictionary<int, ExperienceVO> ExperienceVODic = new Dictionary<int, ExperienceVO>();
        #endregion

        #region 大地图
        /// <summary>
        /// 配置
        /// </summary>
        public Dictionary<int, MapRes> MapResDic = new Dictionary<int, MapRes>();
        /// <summary>
        /// Each map starts empty and is keyed by row id; the indexer throws KeyNotFoundException
        /// for an id no row supplied.
        /// </summary>
        public Dictionary<int, MapMonster> MapMonsterDic = new Dictionary<int, MapMonster>();
        public Dictionary<int, MapConfig> MapConfigDic = new Dictionary<int, MapConfig>();
        public Dictionary<int, MapTransfer> MapTransferDic = new Dictionary<int, MapTransfer>();
        public Dictionary<int, MapHide> MapHideDic = new Dictionary<int, MapHide>();
        public Dictionary<int, DungeonVO> DungeonVODic = new Dictionary<int, DungeonVO>();
        public Dictionary<int, DungeonBox> DungeonBoxDic = new Dictionary<int, DungeonBox>();
        public Dictionary<int, DungeonBoxDetail> DungeonBoxDetailDic = new Dictionary<int, DungeonBoxDetail>();
        public Dictionary<int, LotDrawVo> LotDrawVoDic = new Dictionary<int, LotDrawVo>();
        public Dictionary<int, MapItemVo> MapItemVoDic = new Dictionary<int, MapItemVo>();
        /// <summary>
        /// Keyed by string rather than int, as is RedPointVoDic below, so lookups need the exact
        /// string key, which by default matches case-sensitively.
        /// </summary>
        public Dictionary<string, MapEventVo> MapEventVoDic = new Dictionary<string, MapEventVo>();
        public Dictionary<int, AdventureVo> AdventureVoDic = new Dictionary<int, AdventureVo>();
        public Dictionary<string, RedPointVo> RedPointVoDic = new Dictionary<string, RedPointVo>();

        #region Public KeyValue
        /// <summary>
        /// Single int settings, 0 until assigned.
        /// </summary>
        public int drawNextFreeCD;

        public int drawGiveCount;

        public int tenFreeCount;

        /// <summary>
        /// Four pairs of a float[] and an int[], each null until assigned. Their lengths are
        /// independent, so reading a pair side by side needs both lengths checked.
        /// </summary>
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
        /// <summary>
        /// Readonly like the other fixed maps, so these are filled in place and never swapped for
        /// new instances.
        /// </summary>
        public readonly Dictionary<int, AdventureAward> AdventureAwardDic = new Dictionary<int, AdventureAward>();
        public readonly Dictionary<int, AdvFightDrop> AdvFightDropDic = new Dictionary<int, AdvFightDrop>();
        public readonly Dictionary<int, AdvEnemyCfg> AdvEnemyCfgDic = new Dictionary<int, AdvEnemyCfg>();
        #endregion

        #region 前往提示
        public readonly Dictionary<int, FromHintCfg> FromHintCfgDic = new Dictionary<int, FromHintCfg>();
        public readonly Dictionary<int, ItemFromCfg> ItemFromCfgDic = new Dictionary<int, ItemFromCfg>();
        #endregion

        #region 活动
        public readonly Dictionary<int, XSLoginAward> XSLoginAwardDic = new Dictionary<int, XSLoginAward>();
        public readonly Dictionary<int, ActiveAward> ActiveAwardDic = new Dictionary<int, ActiveAward>();
        public readonly Dictionary<int, LevelAward> LevelAwardDic = new Dictionary<int, LevelAward>();
        #endregion

        #region 跑马灯
        public readonly Dictionary<int, ledMsg> ledMsgDic = new Dictionary<int, ledMsg>();
        #endregion

        #region 商店


        /// <summary>
        /// Int arrays and one string array of texts, each null until assigned.
        /// </summary>
        public int[] UpdateLSShop;
        public int[] UpdateXYShop;
        public int[] UpdateGFShop;

        public string[] shopDialogue;

        #endregion

        #region 宗门事务任务
        /// <summary>
        /// Readonly and keyed by string, unlike most maps here; string keys match case-sensitively
        /// by default.
        /// </summary>
        public readonly Dictionary<string, AffairTaskVo> AffairTaskVoDic = new Dictionary<string, AffairTaskVo>();
        #endregion

        #region 护送妖王
        public readonly Dictionary<int, EscortTaskVo> EscortTaskVoDic = new Dictionary<int, EscortTaskVo>();
        #endregion 

        #region 修时修道


        public int[] shopZbPinzhi;

        /// <summary>
        /// Filled by InitData_zbPrice, where each row stores a new List&lt;int&gt; under its Key
        /// and replaces any earlier list for that Key. For example, a price attribute of 100_200
        /// gives a two-item list.
        /// </summary>
        public Dictionary<int, List<int>> zbPriceDic = new Dictionary<int, List<int>>();


        /// <summary>
        /// gfBaseExp and gfMaxExp are separate int[] arrays, each null until assigned.
        /// </summary>
        public int[] gfBaseExp;

        public int[] gfMaxExp;

        #endregion

        #region 新手引导
        public Dictionary<int, XsydVO> XsydVODic = new Dictionary<int, XsydVO>();
        public Dictionary<int, XsydNodeVO> XsydNodeVODic = new Dictionary<int, XsydNodeVO>();
        #endregion

        /// <summary>
        /// 货币类道具ID
        /// </summary>
        public int moneyItemID;
        /// <summary>
        /// An int id like moneyItemID; both read 0 until assigned.
        /// </summary>
        public int rmbItemID;

        #region 大区
        /// <summary>
        /// A const, so it is fixed at compile time, shared by every ConfigModel, and cannot be
        /// changed by any loader.
        /// </summary>
        public const int djNum = 10;
        #endregion

        /// <summary>
        /// Single counts with no initializer, each 0 until assigned.
        /// </summary>
        public int maxBaseRoleNum;
        public int maxManPicNum;
        public int maxWomanPicNum;

        /// <summary>
        /// The only private field in this part, so only members of ConfigModel can reach it. Each
        /// int key maps to a List&lt;int&gt; that exists only once it has been added.
        /// </summary>
        private Dictionary<int, List<int>> rolePicForZizhi = new Dictionary<int, List<int>>();
        /// <summary>
        /// Maps one int to another and is created empty.
        /// </summary>
        public Dictionary<int, int> roleAtTypeDic = new Dictionary<int, int>();

        /// <summary>
        /// Float and int settings, 0 until assigned; tiliUpTime is a float while maxTili and
        /// SetOutNeedTiLi are ints.
        /// </summary>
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
        public Dictionary<int, float> rechargeConfig = new Dictionary<int, float>();


        #endregion
    }
}
