/*
 * Tracks the retreat hall: its level, its three retreat slots with the disciples in them, and the
 * experience bonus the level grants. initFirstData must run first, because it caches the
 * GameModel, GJGModel, ConfigModel and NewRoleModel that the other methods read. It then fills the
 * slots from disciples already in retreat and sets the bonus. The remaining methods filter owned
 * disciples for those in retreat or free to enter it, time a retreat from a disciple's realm, and
 * price the next building level.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.unitls;
using System;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class JLZModel : MVCSModel
    {
        public static string NAME = " JLZModel";

        public int lv = 1;//藏经阁建筑等级

        /// <summary>
        /// Slots 1 to maxIndex always exist as keys, and a null value marks an empty slot.
        /// </summary>
        public Dictionary<int, RoleVO> ClosedRoleDic = new Dictionary<int, RoleVO>();//key->闭关位置value->角色输数据


        private ConfigModel configModel;

        private GJGModel gJGModel;

        private GameModel gameModel;

        private NewRoleModel _newRoleModel;//拥有的角色model

        /// <summary>
        /// The bonus as a fraction, set by InitCuurentexpadd from the current level.
        /// </summary>
        public float Currentexpadd;

        public int maxIndex;

        public void initFirstData(BuildingCommonInfo toClient_JvlingHallInfo)
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            gJGModel = (GJGModel)getModel(GJGModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);

            //获取当前藏经阁等级
            lv = toClient_JvlingHallInfo.Lv;

            maxIndex = 3;

            //初始化字典，全部闭关坑为空
            for (int i = 1; i <= maxIndex; i++)
            {
                // Add throws on a key that already exists, so this slot setup runs once per model
                // instance.
                ClosedRoleDic.Add(i, null);
            }

            //插入角色进入闭关坑
            List<RoleVO> lists = GetClosingDisciple();
            foreach (RoleVO vo in lists)
            {
                // The indexer overwrites an empty slot; a closeIndex outside 1 to 3 would add a
                // new key instead of failing.
                ClosedRoleDic[vo.closeIndex] = vo;
            }

            //初始化加成领悟值
            InitCuurentexpadd();
        }


        //获取现在闭关的弟子
        public List<RoleVO> GetClosingDisciple()
        {
            List<RoleVO> list = new List<RoleVO>();
            foreach (RoleVO vo in _newRoleModel.DDRoles.Values)
            {
                // A disciple counts as in retreat only when isDeath equals -1 and workType equals
                // 5.
                if (vo.isDeath == -1 && vo.workType == 5)
                {
                    list.Add(vo);
                }
            }
            return list;
        }

        //获取可以送去闭关的弟子
        public List<RoleVO> GetCanRetreatRoleList()
        {
            AlchemyModel alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            CastingModel castingModel = getModel(CastingModel.NAME) as CastingModel;

            List<RoleVO> tempList = new List<RoleVO>();
            foreach (RoleVO role in _newRoleModel.DDRoles.Values)
            {
                // Alchemy and casting disciples are skipped only while their building's timer is
                // still running; once it reaches 0 they fall through to the general check.
                if (role.workType == (int)RoleWorkType.Alchemy && alchemyModel.nextAllTimeLess > 0)
                {
                    continue;
                }

                if (role.workType == (int)RoleWorkType.Casting && castingModel.CastLessTime > 0)
                {
                    continue;
                }

                // Besides excluding four work types, a disciple qualifies only with lvupType 2 and
                // no retreat end time set.
                if (role.workType != (int)RoleWorkType.ZMDZ &&
                    role.workType != (int)RoleWorkType.DKY &&
                    role.workType != (int)RoleWorkType.MJGTZ &&
                    role.workType != (int)RoleWorkType.FYBZ && role.lvupType == 2 && role.closedEndTime == 0)
                {
                    tempList.Add(role);
                }
            }

            return tempList;


        }

        public void InitCuurentexpadd()
        {
            // expadd is stored as a percentage: an entry of 15 gives 0.15.
            Currentexpadd = configModel.JlzLvupVODic[lv].expadd * 0.01f;
        }

        public int ClosedNeedtime(int kengwei,bool hasDanyao) {
            RoleVO role = null;
            if (ClosedRoleDic.TryGetValue(kengwei, out role))
            {
                if (role != null)
                {
                    // The duration comes from the breakthrough config for the disciple's jj, and
                    // time is multiplied by 60 to return seconds.
                    var tupo = configModel.TupoVODic[role.jj];
                    if (hasDanyao)
                    {
                        //有丹药
                        return tupo.time * 60 / 2;
                    }
                    return tupo.time * 60;
                }
                else
                {
                    // An existing but empty slot is logged and yields 0, the same result as an
                    // unknown slot number.
                    DebugTest.Error("设置闭关需要时间坑位错误");
                    return 0;
                }
            }
            return 0;
        }



        //计算建造所需材料
        public LvupNeedVO needBuildLvup()
        {
            // At the cap there is no further level, so null is returned.
            if (lv >= configModel.jlzMaxLv)
            {
                return null;
            }

            LvupNeedVO vo = new LvupNeedVO();
            vo.proIdArr = gJGModel.getProIdArr(configModel.JlzLvupVODic[lv + 1].proIdArr);
            vo.proNumArr = configModel.JlzLvupVODic[lv + 1].proNumArr;
            vo.rmb = configModel.JlzLvupVODic[lv + 1].rmb;

            int parNum = vo.proIdArr.Length;
            vo.hasProNumArr = new int[parNum];
            int allNum = 0;
            int hasNum = 0;
            for (int i = 0; i < parNum; i++)
            {
                allNum = allNum + vo.proNumArr[i];
                vo.hasProNumArr[i] = gJGModel.proDic()[vo.proIdArr[i]].num;
                if (vo.hasProNumArr[i] < vo.proNumArr[i])
                {
                    hasNum = hasNum + vo.hasProNumArr[i];
                }
                else
                {
                    hasNum = hasNum + vo.proNumArr[i];
                }

            }
            // Priced the same way as the recruitment building: owned amounts are capped per
            // material, and the missing fraction of the total is charged as rmb, rounded.
            vo.bq_rmb = (int)Math.Round((1 - ((float)hasNum) / ((float)allNum)) * vo.rmb);
            vo.has_rmb = gameModel.rmb;
            return vo;

        }
    }
}
