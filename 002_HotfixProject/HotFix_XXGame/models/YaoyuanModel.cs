/*
 * Runs a multi-line production building, with lines numbered 1 to yaoyuanMaxLine: it tracks each
 * line's assigned power, line level, capacity and open state, and turns elapsed ticks into stock.
 * initFirstData must run first, because it sets lv, lotDrawModel and every per-line dictionary
 * from the server snapshot, then replays offline ticks through timeUpGetPro. Line stock lives in
 * ItemVO objects from NewItemService, which proDic fetches (or creates at zero) on every call, so
 * writes to their num change the shared items. calAdd derives the output multiplier from assigned
 * roles. timeUpGetPro adds capped output, grants roles yaoyuanSLD, sends a YaoyuanService message
 * and refreshes red points.
 */
using UnityEngine;
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using System;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class YaoyuanModel : MVCSModel
    {
        public static string NAME = "YaoyuanModel";

        /// <summary>
        /// Resolved from the shared serviceDic on every access, so the service must be registered
        /// before any method here that touches items runs.
        /// </summary>
        private     NewItemService _newItemService { get { return (NewItemService)MVCSBaseData.serviceDic[NewItemService.NAME]; } }
        /// <summary>
        /// Building level: it indexes YaoyuanLvupVODic and is compared against each line's build_lv
        /// in openLine.
        /// </summary>
        public int lv = 1;
        /// <summary>
        /// Per-line level keyed by line id. It defaults to 1 in initFirstData and is then
        /// overwritten by the lines the server reports.
        /// </summary>
        public Dictionary<int, int> whLvDic = new Dictionary<int, int>();
        public Dictionary<int, bool> openLineDic = new Dictionary<int, bool>();
        /// <summary>
        /// Power assigned per line. After initFirstData, the sum of its values plus proPowLess
        /// equals proPow, and changeProPow keeps that balance.
        /// </summary>
        public Dictionary<int, int> proPowDic = new Dictionary<int, int>();
        /// <summary>
        /// Per-line stock cap, read from YaoyuanWhLvupVODicDic[line][line level].res.
        /// </summary>
        public Dictionary<int, int> proFullDic = new Dictionary<int, int>();
        public Dictionary<int, int> proForItemIdKey = new Dictionary<int, int>();
        /// <summary>
        /// Reverse map from item id to line id, rebuilt in initFirstData. getProIdArr throws for
        /// any item id missing from it.
        /// </summary>
        public Dictionary<int, int> itemIdForProId = new Dictionary<int, int>();
        /// <summary>
        /// Output multiplier. It starts at 1 and is reset and rebuilt on each calAdd call.
        /// </summary>
        public float add = 1;
        /// <summary>
        /// Within this class it is only ever set to false, when initFirstData finds no assigned
        /// role.
        /// </summary>
        public bool isNormal = true;

        /// <summary>
        /// Seconds until the next production tick, derived from the server's last production time.
        /// </summary>
        public float nextTimeLess;
        /// <summary>
        /// Power not yet assigned to any line.
        /// </summary>
        public int proPowLess;
        /// <summary>
        /// Total power budget for the current lv.
        /// </summary>
        public int proPow;

        /// <summary>
        /// Builds a new dictionary on every call, but its values are the service's ItemVO
        /// references, so callers that change num change the stored item. A missing item is created
        /// with count 0, so the first call has a side effect.
        /// </summary>
        public Dictionary<int, ItemVO> proDic()
        {
            Dictionary<int, ItemVO> proDicTemp = new Dictionary<int, ItemVO>();

            ConfigModel      configModel = (ConfigModel)getModel(ConfigModel.NAME);
            NewItemModel         itemModel = (NewItemModel)getModel(NewItemModel.NAME);
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                var itemId = configModel.YaoyuanProductsVODic[i].item_id;
                var itemVo = _newItemService.GetFirstItemVoByItemId(itemId, "-10000");
                if (itemVo == null)
                {
                    // AddItem returns a collection, and only its first element is kept as the
                    // line's item.
                    itemVo = _newItemService.AddItem(itemId, 0, false, "-10000")[0];
                }
                proDicTemp.Add(i, itemVo);
            }
            return proDicTemp;
        }

        /// <summary>
        /// Returns a snapshot of counts. Later changes to the items are not reflected in it.
        /// </summary>
        public Dictionary<int, int> proNumDic()
        {
            Dictionary<int, int> proNumDicTemp = new Dictionary<int, int>();
            foreach (KeyValuePair<int, ItemVO> kv in proDic())
            {
                proNumDicTemp.Add(kv.Key, kv.Value.num);
            }
            return proNumDicTemp;
        }

        /// <summary>
        /// Recomputed on every access: the first role in DDRoles enumeration with workType 2 and
        /// workChildType 0, or null if none. If several match, enumeration order decides which one
        /// is returned.
        /// </summary>
        public RoleVO firstRole
        {
            get
            {
                foreach (RoleVO roleVo in ((NewRoleModel)getModel(NewRoleModel.NAME)).DDRoles.Values)
                {
                    if ((int)roleVo.workType == 2 && (int)roleVo.workChildType == 0)
                    {
                        return roleVo;
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Builds a fresh map of workType-2 roles keyed by their nonzero workChildType. If two
        /// roles share a child type, the one enumerated later replaces the earlier one.
        /// </summary>
        public Dictionary<int, RoleVO> inRoleDic
        {
            get
            {
                Dictionary<int, RoleVO> inRoleDic1 = new Dictionary<int, RoleVO>();
                foreach (RoleVO roleVo in ((NewRoleModel)getModel(NewRoleModel.NAME)).DDRoles.Values)
                {
                    if ((int)roleVo.workType == 2 && (int)roleVo.workChildType != 0)
                    {
					inRoleDic1[(int)roleVo.workChildType] =roleVo;
                    }
                }
                return inRoleDic1;
            }

        }

        private LotDrawModel lotDrawModel;

        /// <summary>
        /// Loads the server snapshot. The order matters: lv feeds openLine and proPow, the defaults
        /// must exist before server lines overwrite them, and calAdd must run before timeUpGetPro
        /// uses add.
        /// </summary>
        public void initFirstData(BuildingProductInfo toClient_yyInfo)
        {
            lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            GameModel      gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel         configModel = (ConfigModel)getModel(ConfigModel.NAME);

            lv = (int)toClient_yyInfo.Lv;
            int num = 0;
            // A LastProductTime of 0 means nothing was produced yet, so a full interval is
            // waiting. The interval is doubled when no role is assigned.
            if (toClient_yyInfo.LastProductTime == 0)
            {
                if (firstRole != null ||isHasRole())
                {
                    nextTimeLess = (float)configModel.yaoyuanNextTime;
                }
                else
                {
                    nextTimeLess = (float)configModel.yaoyuanNextTime * 2;
                    isNormal = false;
                }
            }
            else
            {
                // Converts offline seconds into whole ticks. Example with yaoyuanNextTime 30 and
                // 95 seconds offline: with a role, num = 3 and nextTimeLess = 30 - 5 = 25; without
                // a role the interval is 60, so num = 1 and nextTimeLess = 60 - 35 = 25.
                int seconOffline = (int)gameModel.serverTime - toClient_yyInfo.LastProductTime;
                if (firstRole != null ||isHasRole())
                {
                    num = seconOffline / configModel.yaoyuanNextTime;
                    nextTimeLess = (float)(30 - seconOffline % configModel.yaoyuanNextTime);
                }
                else
                {
                    num = seconOffline / (configModel.yaoyuanNextTime * 2);
                    nextTimeLess = (float)(60 - seconOffline % (configModel.yaoyuanNextTime * 2));
                    isNormal = false;
                }
            }
            proPow = configModel.YaoyuanLvupVODic[lv].pro_pow;

            this.openLine();
            //计算属性
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                itemIdForProId[configModel.YaoyuanProductsVODic[i].item_id] = i;
                proPowDic[i] = 0;
                whLvDic[i] = 1;
                proFullDic[i] = configModel.YaoyuanWhLvupVODicDic[i][(int)this.whLvDic[i]].res;
            }
            int proPowNow = 0;
            int orderCount= toClient_yyInfo.ProductLines.Count;
            // Only lines present in the snapshot are updated. Each Pid must be a configured line
            // id, or the capacity lookup throws.
            for (int n = 0; n < orderCount; n++)
            {
                int pidn = toClient_yyInfo.ProductLines[n].Pid;
                this.proPowDic[pidn] = (int)toClient_yyInfo.ProductLines[n].Power;
                this.whLvDic[pidn] = (int)toClient_yyInfo.ProductLines[n].Lv;
                this.proFullDic[pidn] = configModel.YaoyuanWhLvupVODicDic[pidn][this.whLvDic[pidn]].res;
                proPowNow = proPowNow + (int)toClient_yyInfo.ProductLines[n].Power;
            }
            // Example: proPow 10 with reported line powers 3 and 4 leaves proPowLess = 3.
            this.proPowLess = this.proPow - (int)proPowNow;
            // The first calAdd gives timeUpGetPro its multiplier. The second one picks up any
            // yaoyuanShengChanSldLv gained during the replay, because that level feeds add.
            this.calAdd();
            if (firstRole != null || isHasRole())
            {
                // num is passed as bei, so the offline ticks scale a single tick's output. With
                // num 0, nothing is added unless a lot value of type 40000 raises bei. Offline
                // ticks are only replayed when some role is assigned.
                timeUpGetPro(num);
            }
            this.calAdd();
            // Also refreshes red points on the path where no role is assigned and timeUpGetPro was
            // skipped.
            this.JudgeOverflow();
        }


        /// <summary>
        /// True when at least one non-chief workType-2 role is in inRoleDic.
        /// </summary>
        public bool isHasRole()
        {
            foreach (KeyValuePair<int, RoleVO> pair in inRoleDic)
            {
                if (pair.Value != null)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Maps item ids to line ids position by position. It requires initFirstData to have filled
        /// itemIdForProId.
        /// </summary>
        public int[] getProIdArr(int[] itemIdArr)
        {
            int orderCount = itemIdArr.Length;
            int[] proIdArr = new int[orderCount];
            for (int i = 0; i < orderCount; i++)
            {
                proIdArr[i] = itemIdForProId[itemIdArr[i]];
            }
            return proIdArr;
        }

        /// <summary>
        /// 获取到建筑升级所需要的材料信息
        /// </summary>
        public JingLianNeedVO needJingLian(int jlID, int type)
        {
            _ = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            JingLianNeedVO jingLianNeedVO = new JingLianNeedVO();
            jingLianNeedVO.id = configModel.jinglianDic[jlID].pro_id;

            jingLianNeedVO.needNum = configModel.jinglianDic[jlID].pro_num;
            int length = configModel.jinglianDic[jlID].pro_id.Length;
            jingLianNeedVO.haveNum = new int[length];

            for (int i = 0; i < length; i++)
            {
                jingLianNeedVO.haveNum[i] = _newItemService.GetCountByItemId(jingLianNeedVO.id[i]);
                if (type == 1)
                {
                    _newItemService.ReduceItemByItemId(jingLianNeedVO.id[i], jingLianNeedVO.needNum[i]);
                }
            }
            return jingLianNeedVO;
        }

        /// <summary>
        /// 药园提升等级所需要的材料=====
        /// </summary>
        public LvupNeedVO needBuildLvup()
        {
            GameModel      gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel         configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel          gjgModel = (GJGModel)getModel(GJGModel.NAME);
            if (lv >= configModel.yaoyuanMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO lvupNeedVO = new LvupNeedVO();
            lvupNeedVO.proIdArr = gjgModel.getProIdArr(configModel.YaoyuanLvupVODic[lv + 1].proIdArr);
            //升到lv的话需要up表lv+1那一行的数据
            lvupNeedVO.proNumArr = configModel.YaoyuanLvupVODic[lv + 1].proNumArr;
            lvupNeedVO.rmb = configModel.YaoyuanLvupVODic[lv + 1].rmb;
            int orderCount = lvupNeedVO.proIdArr.Length;
            lvupNeedVO.hasProNumArr = new int[orderCount];
            int num = 0;
            int num1 = 0;
            // Held counts are capped at each need, so a surplus of one material cannot offset a
            // shortage of another. Example: needs 10 and 5, held 4 and 8, gives num 15 and num1 =
            // 4 + 5 = 9. With rmb 100, bq_rmb = round((1 - 9/15) * 100) = 40.
            for (int i = 0; i < orderCount; i++)
            {
                num = num + lvupNeedVO.proNumArr[i];
                lvupNeedVO.hasProNumArr[i] = gjgModel.proDic()[lvupNeedVO.proIdArr[i]].num;
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    num1 = num1 + lvupNeedVO.hasProNumArr[i];
                }
                else
                {
                    num1 = num1 + lvupNeedVO.proNumArr[i];
                }
            }
            lvupNeedVO.bq_rmb = (int)Math.Round(((1d - (float)num1 / (float)num) * lvupNeedVO.rmb), 0);
            lvupNeedVO.has_rmb = gameModel.rmb;
            return lvupNeedVO;
        }

        /// <summary>
        /// 计算药园特定生产线升级所需的物资
        /// </summary>
        public LvupNeedVO needWhLvup(int id)
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            if (whLvDic[id] >= configModel.yaoyuanMaxWhLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO lvupNeedVO = new LvupNeedVO();
            lvupNeedVO.proIdArr = gjgModel.getProIdArr(configModel.YaoyuanWhLvupVODicDic[id][whLvDic[id] + 1].proIdArr);
            //升到lv的话需要up表lv+1那一行的数据
            lvupNeedVO.proNumArr = configModel.YaoyuanWhLvupVODicDic[id][whLvDic[id] + 1].proNumArr;
            lvupNeedVO.rmb = configModel.YaoyuanWhLvupVODicDic[id][whLvDic[id] + 1].rmb;
            int orderCount = lvupNeedVO.proIdArr.Length;
            lvupNeedVO.hasProNumArr = new int[orderCount];
            int num = 0;
            int num1 = 0;
            for (int i = 0; i < orderCount; i++)
            {
                num = num + lvupNeedVO.proNumArr[i];
                lvupNeedVO.hasProNumArr[i] = gjgModel.proDic()[lvupNeedVO.proIdArr[i]].num;
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    num1 = num1 + lvupNeedVO.hasProNumArr[i];
                }
                else
                {
                    num1 = num1 + lvupNeedVO.proNumArr[i];
                }
            }
            lvupNeedVO.bq_rmb = (int)Math.Round(((1d - (float)num1 / (float)num) * lvupNeedVO.rmb), 0);
            lvupNeedVO.has_rmb = gameModel.rmb;
            return lvupNeedVO;
        }

        /// <summary>
        /// 根据药园等级确定药园生产线的开关状态
        /// </summary>
        public void openLine()
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                if (lv >= configModel.YaoyuanProductsVODic[i].build_lv)
                {
                    openLineDic[i] = true;
                }
                else
                {
                    openLineDic[i] = false;
                }
            }
        }

        /// <summary>
        /// 获取未开启生产线的相应物资的itemId
        /// </summary>
        public int[] getCloseRes()
        {
            List<int> itemIdList = new List<int>();

            foreach (KeyValuePair<int, bool> pair in openLineDic)
            {
                if (!pair.Value)
                {
                    itemIdList.Add(pair.Key);
                }
            }
            int[] itemIdArr = new int[itemIdList.Count];
            for (int j = 0; j < itemIdList.Count; j++)
            {
                itemIdArr[j] = proDic()[itemIdList[j]].itemId;
            }
            return itemIdArr;
        }

        /// <summary>
        /// 计算药园的产出加成
        /// </summary>
        public void calAdd()
        {
            ConfigModel   configModel = (ConfigModel)getModel(ConfigModel.NAME);
            add = 1;
            if (firstRole != null)
            {
                float num1 = firstRole.yaoyuanShengChanSldLv / 10 / 10f + 0.1f;
                add = add + (0.8f * (int)firstRole.yaoyuanShengChanSldLv / 100 + num1 * (int)firstRole.yaoyuan / 100) * 0.45f;
            }

            // Only slots 1 to yaoyuanMaxRoleIn count here. Roles with a child type outside that
            // range are ignored.
            for (int i = 1; i <= configModel.yaoyuanMaxRoleIn; i++)
            {
                if (inRoleDic.ContainsKey(i) && inRoleDic[i] != null)
                {
                    float num1 = inRoleDic[i].yaoyuanShengChanSldLv / 10 / 10f + 0.1f;
                    add = add + (0.8f * (int)inRoleDic[i].yaoyuanShengChanSldLv / 100 + num1 * (int)inRoleDic[i].yaoyuan / 100) * 0.25f;
                }
            }
            Debug.Log(string.Format("药园add{0}", add));
        }

        /// <summary>
        /// 根据时间推进计算生产的物资的数量
        /// </summary>
        /// <param name="bei"></param>
        public void timeUpGetPro(float bei = 1f)
        {
            ConfigModel   configModel = (ConfigModel)getModel(ConfigModel.NAME);
            // beiPrecious is copied before the lot bonus, so type 40003 raises only this copy
            // while bei stays unchanged.
            float beiPrecious = bei;
            //药园生产加成调整
            LotValue lotVo = lotDrawModel.GetCurrentLotValue(3);
            if (lotVo != null)
            {
                if (lotVo.type == 40000)
                {
                    bei = bei + lotVo.value;
                }else if (lotVo.type == 40003)
                {
                    beiPrecious = beiPrecious + lotVo.value;
                }
            }

            Dictionary<int, RoleVO> inRoleDic = this.inRoleDic;
            // A line uses beiPrecious only when the lot type is 40003, BulidingType is 1 and
            // ResourceType equals this line's id. Every other line uses bei.
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                float hahaha;
                if (lotVo!=null)
                {
                    if (lotVo.type== 40003) {
                        if (lotDrawModel.BulidingType == 1)
                        {
                            if (lotDrawModel.ResourceType == i)
                            {
                                hahaha = beiPrecious;
                            }
                            else
                            {
                                hahaha = bei;
                            }

                        }
                        else
                        {
                            hahaha = bei;
                        }
                    }
                    else
                    {
                        hahaha = bei;
                    }
                }
                else
                {
                    hahaha = bei;
                }

                // Output of one tick, rounded. Config arrays are 0-based while line ids start at
                // 1. Example: power 3, yaoyuanChanchuNum 2 and add 1.1395 give 6.837, which rounds
                // to 7.
                int num1 = (int)Mathf.Round(proPowDic[i] * configModel.yaoyuanChanchuNum[i - 1] * add);

                // Stock before this tick, kept so the capped branch can measure how much room was
                // actually filled.
                int num = proDic()[i].num;

                // Lines already full, or lines with zero output, are skipped entirely and grant no
                // yaoyuanSLD.
                if (proDic()[i].num < (int)proFullDic[i] && num1 != 0)
                {
                    // Convert.ToInt32 rounds the float product to the nearest integer, with halves
                    // going to the even number. For example, 7 * 2.5 = 17.5 becomes 18.
                    this.proDic()[i].num = this.proDic()[i].num + Convert.ToInt32((int)num1 * hahaha);

                    // When capped, yaoyuanSLD is based on the room filled, not on the output
                    // produced. Example: capacity 50, stock 40 and an output of 21 leave stock at
                    // 50 and grant 10 * yaoyuanSLDzhi.
                    if (proDic()[i].num > proFullDic[i])
                    {
                        proDic()[i].num = proFullDic[i];

                        // This always holds here, because the outer check required stock below
                        // capacity.
                        if (proFullDic[i] - num > 0)
                        {
                            // Below level 100, yaoyuanSLD rises until it reaches neeExp for the
                            // next level. The level only goes up if row b's djj is at most jj,
                            // where b is the current level or 1 at level 0. Otherwise yaoyuanSLD
                            // is held at neeExp. At most one level is gained per line per call.
                            if (firstRole != null && firstRole.yaoyuanShengChanSldLv < 100)
                            {
                                float sldAdd = (proFullDic[i] - num) * configModel.yaoyuanSLDzhi[i - 1];
                                firstRole.yaoyuanSLD += sldAdd;
                                if (firstRole.yaoyuanSLD >= configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp)
                                {
                                    int b = 0;
                                    if (firstRole.yaoyuanShengChanSldLv==0)
                                    {
                                        b = 1;
                                    }
                                    else
                                    {
                                        b = firstRole.yaoyuanShengChanSldLv;
                                    }
                                    if (configModel.shengchanSLDDic[b].djj <= firstRole.jj)
                                    {
                                        firstRole.yaoyuanSLD = firstRole.yaoyuanSLD - configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp;
                                        firstRole.yaoyuanShengChanSldLv = firstRole.yaoyuanShengChanSldLv + 1;
                                    }
                                    else
                                    {
                                        firstRole.yaoyuanSLD = configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp;
                                    }
                                }
                                Debug.Log("药园--首席弟子yaoyuanSLD" + firstRole.yaoyuanSLD + "等级"+ firstRole.yaoyuanShengChanSldLv);
                                
                            }

                            // Each slotted role gains the same capped amount under the same level
                            // rule as the chief.
                            for (int j = 0; j <= configModel.yaoyuanMaxRoleIn; j++)
                            {
                                if (inRoleDic.ContainsKey(j) && inRoleDic[j] != null && inRoleDic[j].yaoyuanShengChanSldLv < 100)
                                {
                                    float sldAdd = (proFullDic[i] - num) * configModel.yaoyuanSLDzhi[i - 1];

                                    inRoleDic[j].yaoyuanSLD += sldAdd;
                                    if (inRoleDic[j].yaoyuanSLD >= configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp)
                                    {
                                        int b = 0;
                                        if (inRoleDic[j].yaoyuanShengChanSldLv == 0)
                                        {
                                            b = 1;
                                        }
                                        else
                                        {
                                            b = inRoleDic[j].yaoyuanShengChanSldLv;
                                        }
                                        if (configModel.shengchanSLDDic[b].djj <= inRoleDic[j].jj)
                                        {
                                            inRoleDic[j].yaoyuanSLD = inRoleDic[j].yaoyuanSLD - configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp;
                                            inRoleDic[j].yaoyuanShengChanSldLv = inRoleDic[j].yaoyuanShengChanSldLv + 1;
                                        }
                                        else
                                        {
                                            inRoleDic[j].yaoyuanSLD = configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp;
                                        }
                                    }
                                    Debug.Log("药园--弟子yaoyuanSLD" + inRoleDic[j].yaoyuanSLD + "等级" + inRoleDic[j].yaoyuanShengChanSldLv);
                                   
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the stock stays under capacity, yaoyuanSLD comes from the full
                        // scaled output of this tick.
                        float num2 = (int)num1 * hahaha * configModel.yaoyuanSLDzhi[i - 1];
                        if (firstRole != null && firstRole.yaoyuanShengChanSldLv < 100)
                        {
                            firstRole.yaoyuanSLD += num2;
                            if (firstRole.yaoyuanSLD >= configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp)
                            {
                                int b = 0;
                                if (firstRole.yaoyuanShengChanSldLv == 0)
                                {
                                    b = 1;
                                }
                                else
                                {
                                    b = firstRole.yaoyuanShengChanSldLv;
                                }
                                if (configModel.shengchanSLDDic[b].djj <= firstRole.jj)
                                {
                                    firstRole.yaoyuanSLD = firstRole.yaoyuanSLD - configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp;
                                    firstRole.yaoyuanShengChanSldLv = firstRole.yaoyuanShengChanSldLv + 1;
                                }
                                else
                                {
                                    firstRole.yaoyuanSLD = configModel.shengchanSLDDic[firstRole.yaoyuanShengChanSldLv + 1].neeExp;
                                }
                            }
                            Debug.Log("没满药园--首席弟子yaoyuanSLD"+ firstRole.yaoyuanSLD + "等级"+ firstRole.yaoyuanShengChanSldLv);
                            
                        }

                        // Slotted roles get the same num2 and follow the same level rule as the
                        // chief.
                        for (int j = 0; j <= configModel.yaoyuanMaxRoleIn; j++)
                        {
                            if (inRoleDic.ContainsKey(j) && inRoleDic[j] != null && inRoleDic[j].yaoyuanShengChanSldLv < 100)
                            {
                                inRoleDic[j].yaoyuanSLD = inRoleDic[j].yaoyuanSLD + num2;
                                if (inRoleDic[j].yaoyuanSLD >= configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp)
                                {
                                    int b = 0;
                                    if (inRoleDic[j].yaoyuanShengChanSldLv == 0)
                                    {
                                        b = 1;
                                    }
                                    else
                                    {
                                        b = inRoleDic[j].yaoyuanShengChanSldLv;
                                    }

                                    if (configModel.shengchanSLDDic[b].djj <= inRoleDic[j].jj)
                                    {
                                        inRoleDic[j].yaoyuanSLD = inRoleDic[j].yaoyuanSLD - configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp;
                                        inRoleDic[j].yaoyuanShengChanSldLv = inRoleDic[j].yaoyuanShengChanSldLv + 1;
                                    }
                                    else
                                    {
                                        inRoleDic[j].yaoyuanSLD = configModel.shengchanSLDDic[inRoleDic[j].yaoyuanShengChanSldLv + 1].neeExp;
                                    }
                                }
                                
                                Debug.Log("没满药园--弟子yaoyuanSLD" + inRoleDic[j].yaoyuanSLD + "等级" + inRoleDic[j].yaoyuanShengChanSldLv);
                               
                            }
                        }
                    }
                }
                
            }
            (MVCSBaseData.serviceDic[YaoyuanService.NAME] as YaoyuanService).sendBuildMsg();
            JudgeOverflow();
        }

       /// <summary>
        /// 判断溢出
        /// </summary>
        private void JudgeOverflow()
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            RedPointService  redPointService = (RedPointService)MVCSBaseData.serviceDic[RedPointService.NAME]; ;

            Dictionary<int, bool> proMaxDic = new Dictionary<int, bool>();

            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                proMaxDic.Add(i,proDic()[i].num >= proFullDic[i]);
            }

            foreach (var kv in proMaxDic)
            {
                if (kv.Value == true)
                {
                    redPointService.AddRedPoint(RedPointType.YY, kv.Key.ToString());
                }
                else
                {
                    redPointService.RemoveRedPoint(RedPointType.YY, kv.Key);
                }
            }
        }
        /// <summary>
        /// The parameter hides the field of the same name, and true doubles the output. Example:
        /// power 3, yaoyuanChanchuNum 2 and add 1 give 12 when true and 6 when false.
        /// </summary>
        public int getProNum(int id, bool isNormal)
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            if (isNormal == true)
            {
                return (int)Mathf.Round(proPowDic[id] * configModel.yaoyuanChanchuNum[id - 1] * 2 * add);
            }
            else
            {
                return (int)Mathf.Round(proPowDic[id] * configModel.yaoyuanChanchuNum[id - 1] * add);
            }
        }

        /// <summary>
        /// Return codes: 0 means applied or unchanged, 1 a negative request, 2 not enough spare
        /// power, 3 a release that would push spare power past proPow. Example: proPow 10,
        /// proPowLess 3, line at 4. Setting 8 needs 4, so it returns 2. Setting 6 succeeds and
        /// leaves proPowLess at 1.
        /// </summary>
        public int changeProPow(int id, int num)
        {

            if (num < 0) return 1;
            if (proPowDic[id] < num)
            {
                int num1 = num - proPowDic[id];
                if (proPowLess < num1) return 2;
                proPowDic[id] = num;
                proPowLess = proPowLess - num1;
            }

            else if (proPowDic[id] > num)
            {
                int num1 = proPowDic[id] - num;
                if (proPowLess + num1 > proPow) return 3;
                proPowDic[id] = num;
                proPowLess = proPowLess + num1;
            }

            return 0;
        }
        /// <summary>
        /// Room left per line, keyed by item id. Closed or full lines report 0. Two lines with the
        /// same item id would make Add throw.
        /// </summary>
        public Dictionary<int,int> CanAddCount() {
            Dictionary<int, int> proCanAdd = new Dictionary<int, int>();

            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                int itemId = proDic()[i].itemId;
                int count;
                if (openLineDic[i])
                {
                    if (proDic()[i].num >= (int)proFullDic[i])
                    {
                        count = 0;
                    }
                    else
                    {
                        count = proFullDic[i] - proDic()[i].num;
                    }
                }
                else
                {
                    count = 0;
                }
                proCanAdd.Add(itemId, count);
            }
            return proCanAdd;
        }

    }
}
