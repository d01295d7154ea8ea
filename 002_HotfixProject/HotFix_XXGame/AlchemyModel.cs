/*
 * Holds the alchemy room's level and the state of the batch in progress, and derives the numbers
 * the room needs from ConfigModel tables. initFirstData loads the level and batch fields from the
 * server building info, then openAlchemy, calAdd and calsucc recompute unlocked recipes, speed and
 * success rate; ResetAlchemyStat zeroes the batch and recomputes the last two. needBuildLvup
 * prices the next level against items held in GJGModel, while getAlchemySubProNum and getMaxNum
 * size a batch from recipe materials and the item counts reached through NewItemService.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;

namespace HotFix_XXGame
{
    public class AlchemyModel : MVCSModel
    {
        public static string NAME = "AlchemyModel";

        /// <summary>
        /// Looked up from the shared service table on every read; the dictionary indexer throws if
        /// NewItemService is not registered.
        /// </summary>
        private NewItemService _newItemService
        {
            get { return (HotFix_XXGame.services.NewItemService)MVCSBaseData.serviceDic[NewItemService.NAME]; }
        }

        /// <summary>
        /// 炼丹房等级
        /// </summary>
        public int lv = 1;
        //当前缓慢移动的时间差，用于计算功法+n/秒（缓慢增长）
        public float nextTimeLess;
        public float nextAllTimeLess = -0.001f;
        public int nowAlchemyId;//当前炼的丹id
        public int nowAlchemyNum;//当前炼的数量
        public int startTime;
        public float oneNeedTime;//炼丹需要多少分钟promin
        public int allEndTime;//完成炼丹任务的时间cusfinstic
        public int lessNum;//还有多少个没有开始放入炉子中func

        public int successNum;//成功数量psucnu 
        public int succ;//成功概率alchemyau 

        public int lixianNum;//离线通知次数
        public string lixianName;//离线炼丹道具名称
        public Dictionary<int, bool> openAlchemyDic = new Dictionary<int, bool>();//已经开启的丹   

        public float addSpeed = 1f;//炼丹增加速度

        /// <summary>
        /// Scans DDRoles on each read and returns the first role with workType 3 met in enumeration
        /// order, or null when there is none.
        /// </summary>
        public RoleVO firstRole
        {
            get
            {
                foreach (RoleVO roleVo in ((NewRoleModel)getModel(NewRoleModel.NAME)).DDRoles.Values)
                {
                    if (roleVo.workType == 3)
                    {
                        return roleVo;
                    }
                }
                return null;
            }
        }

        public void initFirstData(Xiuxian.Zhangmen.Road.BuildingCommonInfo toClient_LDFInfo)
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            // lv is set before openAlchemy because the unlock test compares recipes against it.
            lv = toClient_LDFInfo.Lv;
            BaseRoleDataVO bvo = new BaseRoleDataVO();
            openAlchemy();



            // An empty string or an empty JSON object means no batch is stored, and the batch
            // fields keep their current values.
            if (toClient_LDFInfo.ExInfo == "{}" || toClient_LDFInfo.ExInfo == "")
            {
                //如果么有炼丹
                Debug.Log("没有刷新招募数据");
            }
            else
            {
                //如果有炼丹
                JsonData levelsData = JsonMapper.ToObject(toClient_LDFInfo.ExInfo);
                // Each key falls back to 0 when absent, so a partial record still loads.
                allEndTime = levelsData.Keys.Contains("endt") ? (int)levelsData["endt"] : 0;//cusfinst
                // oneNedT goes through ToString and float.Parse so both integer and fractional
                // JSON numbers are accepted.
                oneNeedTime = levelsData.Keys.Contains("oneNedT") ? float.Parse(levelsData["oneNedT"].ToString()) : 0;//prom n

                startTime = levelsData.Keys.Contains("st") ? (int)levelsData["st"] : 0;//当前炼丹开始时间
                nowAlchemyNum = levelsData.Keys.Contains("an") ? (int)levelsData["an"] : 0;//当前炼丹数量
                lessNum = levelsData.Keys.Contains("ln") ? (int)levelsData["ln"] : 0;//等待炼制数量
                nowAlchemyId = levelsData.Keys.Contains("id") ? (int)levelsData["id"] : 0;//当前炼制的丹品阶

                successNum = levelsData.Keys.Contains("sucn") ? (int)levelsData["sucn"] : 0;

                Debug.Log("炼丹信息  " + startTime + "  " + nowAlchemyNum + "  " + lessNum + "  " + nowAlchemyId);
            }

            // Both run on every path; with no stored batch and nowAlchemyId still 0, calsucc
            // leaves succ at 0.
            calAdd(nowAlchemyId);
            calsucc(nowAlchemyId);
        }

        public void ResetAlchemyStat()
        {
            nextTimeLess = 0;
            nextAllTimeLess = -0.001f;
            startTime = 0;
            allEndTime = 0;
            oneNeedTime = 0;
            lessNum = 0;
            nowAlchemyNum = 0;
            nowAlchemyId = 0;
            successNum = 0;

            // Called with defaults, so speed is recomputed from the current role and succ ends at
            // 0 because the id is 0.
            calAdd();
            calsucc();
        }

        /// <summary>
        /// 计算当前升级花费
        /// </summary>
        /// <returns></returns>
        public LvupNeedVO needBuildLvup()
        {

            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);

            // Returns null at or above alchemyMaxLv; otherwise every cost comes from the config
            // entry for lv + 1.
            if (lv >= configModel.alchemyMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }

            LvupNeedVO vo = new LvupNeedVO();
            vo.proIdArr = gjgModel.getProIdArr(configModel.AlchemyLvupVODic[lv + 1].proIdArr);
            vo.proNumArr = configModel.AlchemyLvupVODic[lv + 1].proNumArr;
            vo.rmb = configModel.AlchemyLvupVODic[lv + 1].rmb;
            int proKindCount = vo.proIdArr.Length;
            vo.hasProNumArr = new int[proKindCount];
            int allNum = 0;
            // Sums min(held, needed) per item, that is, the part of the requirement already
            // covered.
            int allBqNum = 0;
            for (int i = 0; i < proKindCount; i++)
            {
                allNum += vo.proNumArr[i];
                vo.hasProNumArr[i] = gjgModel.proDic()[vo.proIdArr[i]].num;
                if (vo.hasProNumArr[i] < vo.proNumArr[i])
                {
                    allBqNum += vo.hasProNumArr[i];
                }
                else
                {
                    allBqNum += vo.proNumArr[i];
                }
            }
            // Price for the missing share: need {10, 20}, hold {4, 30} and rmb 300 give 24 of 30
            // covered, so (1 - 0.8) × 300 = 60. Math.Round rounds halves to even.
            vo.bq_rmb = (int)Math.Round((1d - (float)allBqNum / (float)allNum) * vo.rmb);
            vo.has_rmb = gameModel.rmb;


            return vo;
        }

        public void openAlchemy()
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            foreach (var vo in configModel.AlchemysVODic)
            {
                // Every recipe in the config gets an entry, true once lv reaches its build_lv;
                // keys absent from the config are left as they are.
                if (lv >= vo.Value.build_lv)
                {
                    openAlchemyDic[vo.Key] = true;
                }
                else
                {
                    openAlchemyDic[vo.Key] = false;
                }
            }

        }

        public void calAdd(int pinjie = 0)
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            float yy = 0;//药师系数
            // Reset first, so with no workType 3 role the speed stays 0.
            addSpeed = 0;
            // Each firstRole read rescans DDRoles. Formula example: sldLv 5, chenghao 2, table add
            // 50 and alchemy 40 give 0.7 × 25 / 100 = 0.175 plus 0.5 × 40 / 100 = 0.2, so addSpeed
            // is 0.375; yy stays 0 when no title matches.
            if (firstRole != null)
            {
                foreach (var vo in configModel.alchemyADDDic)
                {
                    if (vo.Value.chenghao == firstRole.alchemyChenghao)
                    {
                        yy = (float)vo.Value.add / 100;
                        break;
                    }
                }
                //炼丹=0.7×（炼丹师等级+炼丹师称号×10）+药师系数*药师属性
                addSpeed = 0.7f * (firstRole.alchemySldLv + firstRole.alchemyChenghao * 10) / 100 + yy * firstRole.alchemy / 100;
            }
        }
        public void calsucc(int alchemyId = 0)
        {
            int SLDSUCC = 0;
            succ = 0;
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            // Id 0 means no recipe and leaves succ at 0; otherwise succ is the room level's succ
            // plus the recipe's, for example 10 + 60 = 70.
            if (alchemyId != 0)
            {
                SLDSUCC = configModel.AlchemysVODic[alchemyId].succ;
                succ = configModel.AlchemyLvupVODic[lv].succ + SLDSUCC;
            }

        }

        public AlchemyNeedVO getAlchemySubProNum(int alchemyId, int num, int type)
        {
            AlchemyNeedVO vo = new AlchemyNeedVO();

            YaoyuanModel yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);

            // Each material's total is the per-unit amount × num, for example 3 per pill × 4 pills
            // = 12.
            int itemLen = configModel.AlchemysVODic[alchemyId].itemIdArr.Length;
            vo.itemIdArr = new int[itemLen];
            vo.itemNumArr = new int[itemLen];
            vo.num = num;

            for (int i = 0; i < itemLen; i++)
            {
                int itemId = configModel.AlchemysVODic[alchemyId].itemIdArr[i];
                int itemNum = configModel.AlchemysVODic[alchemyId].itemNumArr[i];
                vo.itemIdArr[i] = itemId;
                vo.itemNumArr[i] = itemNum * num;

                //扣除材料
                if (type == 1)
                {
                    // type 1 removes the totals from inventory, type 2 returns them, and any other
                    // type only fills in the result.
                    _newItemService.ReduceItemByItemId(vo.itemIdArr[i], vo.itemNumArr[i]);
                }
                else if (type == 2)
                {
                    //添加材料
                    _newItemService.AddItem(vo.itemIdArr[i], vo.itemNumArr[i]);
                }
            }

            return vo;
        }

        public int getMaxNum(int alchemyId)
        {

            YaoyuanModel yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);

            int itemLen = configModel.AlchemysVODic[alchemyId].itemIdArr.Length;
            int[] num = new int[itemLen];
            for (int i = 0; i < itemLen; i++)
            {
                int itemId = configModel.AlchemysVODic[alchemyId].itemIdArr[i];
                int itemNum = configModel.AlchemysVODic[alchemyId].itemNumArr[i];
                int hasItemNum = _newItemService.GetCountByItemId(itemId);
                // Whole batches this material supports: need 2 and hold 9 gives 4.
                if (hasItemNum < itemNum)
                {
                    num[i] = 0;
                }
                else
                {
                    num[i] = hasItemNum / itemNum;
                }
            }

            // After sorting, the smallest count comes first, so the scarcest material sets the
            // limit: counts {4, 2} give 2. The recipe must list at least one material since num[0]
            // is read.
            Array.Sort(num);

            return num[0];
        }

        //---------------- 加速丹  ---------------

        public int ReturnID(int chenghao, int sldLv)
        {
            ConfigModel cfgModel = (ConfigModel)getModel(ConfigModel.NAME);

            foreach (var vo in cfgModel.alchemySLDDic)
            {
                // Both title and proficiency level must match; returns the entry's own Key field,
                // or 0 when nothing matches.
                if (vo.Value.chenghao == chenghao && vo.Value.sldLv == sldLv)
                {
                    return vo.Value.Key;
                }
            }
            return 0;
        }
    }
}
