/*
 * Keeps the client-side state of a leveled building: its level, five daily counters with a start
 * timestamp, unlock flags and bonus multipliers. It also computes material costs from ConfigModel
 * tables. initFirstData is the entry point. It sets lv from the server message, fills
 * openCastingDic through openMap, and resets add and addFuLu. It then parses the counters from the
 * ExInfo JSON and ends with fuluInitTime, which clears them once server time passes the local day
 * after lianzhiTime. The need* methods build cost lists and, when their type argument is 1, deduct
 * the items through NewItemService before reading back what remains.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;
using pb = global::Google.Protobuf;
using PT = global::Xiuxian.Zhangmen.Road;
using LitJson;

namespace HotFix_XXGame.models
{
    public class CastingModel : MVCSModel
    {
        /// <summary>
        /// Key under which this model is registered; the class fetches other models the same way,
        /// through getModel and their NAME.
        /// </summary>
        public static string NAME = "CastingModel";

        /// <summary>
        /// 炼制坊等级
        /// </summary>
        public int lv = 1;

        /// <summary>
        /// Reset to 1 and then raised by the casting role's bonus in calCastingAdd.
        /// </summary>
        public float add = 1f;

        /// <summary>
        /// Reset to 1 in calFuLuAdd and raised only when a role and a nonzero lantuId are both
        /// present.
        /// </summary>
        public float addFuLu = 1f;


        /// <summary>
        /// The five counters come from ExInfo keys "lnu" through "lnu5". They are zeroed when
        /// ExInfo is empty or when fuluInitTime sees a day rollover.
        /// </summary>
        public int lianfuluNum1 = 0;
        public int lianfuluNum2 = 0;
        public int lianfuluNum3 = 0;
        public int lianfuluNum4 = 0;
        public int lianfuluNum5 = 0;
        /// <summary>
        /// Unix seconds, read from "lestm" or set by RecordStartTime; fuluInitTime compares server
        /// time against the local day containing it.
        /// </summary>
        public int lianzhiTime = 0;
        /// <summary>
        /// Seconds left until the next local midnight, set in initFirstData; at 22:00 local it is
        /// 7200.
        /// </summary>
        public float nowTime = 0;

        public float xishu = 1f;

        /// <summary>
        /// Keyed by CastingMapVODic id; openMap writes only the rows whose type is 1.
        /// </summary>
        public Dictionary<int, bool> openCastingDic = new Dictionary<int, bool>();
        public Dictionary<int, bool> openFabaoDic = new Dictionary<int, bool>();
        public Dictionary<int, bool> openFuluDic = new Dictionary<int, bool>();

        public List<int> oneCastingDic = new List<int>();
        public List<int> oneFabaoDic = new List<int>();
        public List<int> oneFuluDic = new List<int>();
        public int succ = 50;

        /// <summary>
        /// Set by calsuccFabao, 0 when there is no casting role or the id is 0, and capped at 1.
        /// </summary>
        public float succFaBao = 0f;

        /// <summary>
        /// Both unlock flags derive from lv alone, so they change as soon as initFirstData
        /// reassigns lv.
        /// </summary>
        public bool isUnlockChongzhu
        {
            get { return this.lv >= 11; }
        }

        public bool isUnlockFumo
        {
            get { return this.lv >= 9; }
        }

        /// <summary>
        /// The model is fetched again on every access rather than cached.
        /// </summary>
        private NewRoleModel newRoleModel
        {
            get
            {
                return (getModel(NewRoleModel.NAME) as NewRoleModel);
            }
        }

        private NewItemService _newItemService
        {
            get
            {
                return ((NewItemService)MVCSBaseData.serviceDic[services.NewItemService.NAME]);
            }
        }

        /// <summary>
        /// 炼制角色
        /// </summary>
        public RoleVO castingRole
        {
            // Every access rescans DDRoles and returns the first role with workType 4 and
            // workChildType 100, or null when none matches. Which role wins among several depends
            // on the dictionary's enumeration order.
            get
            {
                RoleVO role = null;
                foreach (RoleVO role_vo in newRoleModel.DDRoles.Values)
                {
                    if (role_vo.workType == 4 && role_vo.workChildType == 100)
                    {
                        role = role_vo;
                        break;
                    }
                }
                return role;
            }
        }
        /// <summary>
        /// 符箓的角色
        /// </summary>
        public RoleVO fuluRole
        {
            // Same scan as castingRole but matches workChildType 102.
            get
            {
                RoleVO role = null;
                foreach (RoleVO role_vo in newRoleModel.DDRoles.Values)
                {
                    if (role_vo.workType == 4 && role_vo.workChildType == 102)
                    {
                        role = role_vo;
                        break;
                    }
                }
                return role;
            }
        }

        public int CastLessTime;

        public bool isLianqi = false;
        public FightDataVO reFightBefore = new FightDataVO();

        public void initFirstData(PT.BuildingCommonInfo toClient_LQFInfo)
        {
            // lv must be set before openMap, which compares it to each row's build_lv. The
            // calFuLuAdd call below passes no id, so it only resets addFuLu to 1.
            this.lv = toClient_LQFInfo.Lv;
            this.CastLessTime = 0;

            //免费炼制开启条件
            openMap();
            //免费炼制对应角色
            calCastingAdd();
            //免费炼符对应角色
            calFuLuAdd();
            // Seconds to the next local midnight: local day start plus 86400 minus now. At 15:30
            // local this gives 30600.
            System.DateTime nowTime = System.DateTime.Now;
            long nowTimeStamp = ConvertUnixTimeStamp(nowTime);
            long todayStamp = ConvertDayStartStamp(nowTimeStamp);
            long tomStamp = todayStamp + 86400L;
            this.nowTime = tomStamp - nowTimeStamp;
            // "{}" and "" both count as no data; only the five counters are zeroed here, and
            // lianzhiTime keeps its previous value.
            if (toClient_LQFInfo.ExInfo == "{}" || toClient_LQFInfo.ExInfo == "")
            {
                lianfuluNum1 = 0;
                lianfuluNum2 = 0;
                lianfuluNum3 = 0;
                lianfuluNum4 = 0;
                lianfuluNum5 = 0;
            }
            else
            {
                JsonData data = JsonMapper.ToObject(toClient_LQFInfo.ExInfo);
                // Each key is optional and falls back to 0 when absent.
                lianfuluNum1 = data.Keys.Contains("lnu") ? (int)data["lnu"] : 0;
                lianfuluNum2 = data.Keys.Contains("lnu2") ? (int)data["lnu2"] : 0;
                lianfuluNum3 = data.Keys.Contains("lnu3") ? (int)data["lnu3"] : 0;
                lianfuluNum4 = data.Keys.Contains("lnu4") ? (int)data["lnu4"] : 0;
                lianfuluNum5 = data.Keys.Contains("lnu5") ? (int)data["lnu5"] : 0;
                lianzhiTime = data.Keys.Contains("lestm") ? (int)data["lestm"] : 0;
            }
            // Runs last so that counters parsed from a previous day are cleared immediately.
            fuluInitTime();
        }

        public void fuluInitTime()
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            System.DateTime nowTime = System.DateTime.Now;
            long nowTimeStamp = ConvertUnixTimeStamp(nowTime);
            long todayStamp = ConvertDayStartStamp(nowTimeStamp);
            // lastDay is local midnight of the day containing lianzhiTime. With lianzhiTime 0 this
            // is the epoch day, so current server time always triggers the reset.
            long lastDay = ConvertDayStartStamp(lianzhiTime);
            long tomStamp = lastDay + 86400L;
            // The comparison uses the server clock (gameModel.serverTime), while the day boundary
            // is derived from the local time zone.
            if (gameModel.serverTime >= tomStamp)
            {
                lianzhiTime = 0;
                lianfuluNum1 = 0;
                lianfuluNum2 = 0;
                lianfuluNum3 = 0;
                lianfuluNum4 = 0;
                lianfuluNum5 = 0;
            }
        }


        /// <summary>
        /// 需要的建筑材料
        /// </summary>
        public LvupNeedVO needBuildLvup()
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            int playerLv = this.lv;

            if (playerLv >= cm.castingMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO lvupNeedVO = new LvupNeedVO();
            lvupNeedVO.proIdArr = gjgModel.getProIdArr(cm.CastingLvupVODic[playerLv + 1].proIdArr);
            lvupNeedVO.proNumArr = cm.CastingLvupVODic[playerLv + 1].proNumArr;
            lvupNeedVO.rmb = cm.CastingLvupVODic[playerLv + 1].rmb;

            int num = lvupNeedVO.proIdArr.Length;
            lvupNeedVO.hasProNumArr = new int[num];
            int hasNum = 0;
            int needNum = 0;
            for (int i = 0; i < num; i++)
            {
                needNum += lvupNeedVO.proNumArr[i];
                // Each material counts toward hasNum only up to its required amount, so a surplus
                // of one material cannot offset a shortage of another.
                lvupNeedVO.hasProNumArr[i] = gjgModel.proDic()[lvupNeedVO.proIdArr[i]].num;
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    hasNum += lvupNeedVO.hasProNumArr[i];
                }
                else
                {
                    hasNum += lvupNeedVO.proNumArr[i];
                }
            }
            // The currency cost scales with the missing share. Needing 100 and 50, owning 80 and
            // 70, gives hasNum 130 of 150; with rmb 30 the cost is (1 − 0.867) × 30 = 4.
            // Math.Round uses banker's rounding here.
            lvupNeedVO.bq_rmb = (int)Math.Round(((1.0 - (float)hasNum / (float)needNum) * lvupNeedVO.rmb));

            lvupNeedVO.has_rmb = gameModel.rmb;
            return lvupNeedVO;
        }

        /// <summary>
        /// 炼制飞剑
        /// </summary>
        public CastVO needCastingPeiFang(RoleVO roleVo, int type)
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            CastVO castVo;
            castVo = cm.CastVODic[roleVo.jj];
            int castItemIdNum = castVo.needItemIdArr.Length;
            for (int i = 0; i < castItemIdNum; i++)
            {
                if (type == 1)
                {
                    (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).ReduceItemByItemId(castVo.needItemIdArr[i], castVo.needINumArr[i]);
                }
            }
            return castVo;
        }

        /// <summary>
        /// 所需的飞剑
        /// </summary>
        /// <param name="castingMapId"></param>
        /// <returns></returns>
        public CastingNeedVO needCasting(int castingMapId, int type)
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            CastingNeedVO castingNeedVO = new CastingNeedVO();
            castingNeedVO.itemIdArr = cm.CastingMapVODic[castingMapId].itemIdArr;
            castingNeedVO.itemNumArr = cm.CastingMapVODic[castingMapId].itemNumArr;

            int num = castingNeedVO.itemIdArr.Length;
            castingNeedVO.hasItemNumArr = new int[num];
            for (int i = 0; i < num; i++)
            {
                if (type == 1)
                {
                    (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).ReduceItemByItemId(castingNeedVO.itemIdArr[i], castingNeedVO.itemNumArr[i]);
                }
                castingNeedVO.hasItemNumArr[i] = (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).GetCountByItemId(castingNeedVO.itemIdArr[i]);
            }
            return castingNeedVO;
        }
        /// <summary>
        /// 所需的法宝
        /// </summary>
        /// <param name="fabaoMapId"></param>
        /// <returns></returns>
        public CastingNeedVO needFabao(int fabaoMapId, int type)
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            CastingNeedVO castingNeedVO = new CastingNeedVO();
            castingNeedVO.itemIdArr = cm.FabaoVODic[fabaoMapId].itemIdArr;
            castingNeedVO.itemNumArr = cm.FabaoVODic[fabaoMapId].itemNumArr;

            int num = castingNeedVO.itemIdArr.Length;
            castingNeedVO.hasItemNumArr = new int[num];
            for (int i = 0; i < num; i++)
            {
                if (type == 1)
                {
                    (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).ReduceItemByItemId(castingNeedVO.itemIdArr[i], castingNeedVO.itemNumArr[i]);
                }
                castingNeedVO.hasItemNumArr[i] = (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).GetCountByItemId(castingNeedVO.itemIdArr[i]);
            }
            return castingNeedVO;
        }
        /// <summary>
        /// 所需的法箓
        /// </summary>
        /// <param name="fuluMapId"></param>
        /// <returns></returns>
        public CastingNeedVO needFulu(int fuluMapId, int type)
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);

            CastingNeedVO castingNeedVO = new CastingNeedVO();
            castingNeedVO.itemIdArr = cm.FuluVODic[fuluMapId].itemIdArr;
            castingNeedVO.itemNumArr = cm.FuluVODic[fuluMapId].itemNumArr;

            int num = castingNeedVO.itemIdArr.Length;
            castingNeedVO.hasItemNumArr = new int[num];
            for (int i = 0; i < num; i++)
            {
                if (type == 1)
                {
                    (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).ReduceItemByItemId(castingNeedVO.itemIdArr[i], castingNeedVO.itemNumArr[i]);
                }
                castingNeedVO.hasItemNumArr[i] = (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).GetCountByItemId(castingNeedVO.itemIdArr[i]);
            }
            return castingNeedVO;
        }

        //重铸装备
        public CastingNeedVO needReCasting(RoleVO roleVo, int itemLv, int useType)
        {
            // Returns null without touching inventory when no role is given.
            if (roleVo == null)
            {
                return null;
            }
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            CastingNeedVO castingNeedVO = new CastingNeedVO();
            Debug.Log("重铸装备的品阶" + itemLv + "角色的境界" + roleVo.jj);
            // Always two entries. The first is item id 2 with lingshiNumArr[itemLv]; the second is
            // the row's first ItemIdArr id with itemNumArr[itemLv]. Both count arrays are indexed
            // directly by itemLv.
            castingNeedVO.itemIdArr = new int[2];
            castingNeedVO.itemNumArr = new int[2];
            castingNeedVO.itemIdArr[0] = 2;
            castingNeedVO.itemNumArr[0] = cm.ReCastingVODic[roleVo.jj].lingshiNumArr[itemLv];
            castingNeedVO.itemIdArr[1] = cm.ReCastingVODic[roleVo.jj].ItemIdArr[0];
            castingNeedVO.itemNumArr[1] = cm.ReCastingVODic[roleVo.jj].itemNumArr[itemLv];
            int num = castingNeedVO.itemIdArr.Length;
            castingNeedVO.hasItemNumArr = new int[num];


            for (int i = 0; i < num; i++)
            {
                if (useType == 1)
                {
                    (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).ReduceItemByItemId(castingNeedVO.itemIdArr[i], castingNeedVO.itemNumArr[i]);
                }
                castingNeedVO.hasItemNumArr[i] = (MVCSBaseData.serviceDic[services.NewItemService.NAME] as services.NewItemService).GetCountByItemId(castingNeedVO.itemIdArr[i]);
            }
            return castingNeedVO;
        }

        #region 炼制符箓

        /// <summary>
        /// Walks ids 1 through castingMaxNum, so those keys must all exist in CastingMapVODic. Rows
        /// of other types are neither added nor removed.
        /// </summary>
        public void openMap()
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            for (int i = 1; i <= cm.castingMaxNum; i++)
            {
                if (cm.CastingMapVODic[i].type == 1)
                {
                    if (this.lv >= cm.CastingMapVODic[i].build_lv)
                    {
                        this.openCastingDic[i] = true;
                    }
                    else
                    {
                        this.openCastingDic[i] = false;
                    }
                }
            }
        }

        /// <summary>
        /// 计算飞剑加成
        /// </summary>
        public void calCastingAdd()
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            float historyAdd = 0;
            this.add = 1;
            if (castingRole != null)
            {
                foreach (var cast in cm.castAddDic)
                {
                    // If several entries share the title, the last one enumerated sets historyAdd.
                    if (cast.Value.chenghao == castingRole.castChenghao)
                    {
                        historyAdd = cast.Value.add / 100f;
                    }
                }
                this.add += ((float)castingRole.castingSldLv + castingRole.castChenghao * 10) / 100 + ((float)historyAdd * castingRole.casting) / 100;
            }
        }

        /// <summary>
        /// 额外掉落概率
        /// </summary>
        /// <returns></returns>
        public float diaoluoAdd()
        {
            int gai1 = UnityEngine.Random.Range(1, 50);
            int[] gai2 = new int[] { 20, 30, 40, 50, 60 };
            int sInd = UnityEngine.Random.Range(0, gai2.Length);
            int quan = UnityEngine.Random.Range(0, 100);
            return 1f + ((gai1 / 100f) + (((float)gai2[sInd] / 100f) * quan / 100f)) * 0.2f;
        }

        /// <summary>
        /// 炼制法宝加成
        /// </summary>
        /// <param name="kid"></param>
        public void calsuccFabao(int kid)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            succFaBao = 0f;
            if (castingRole != null && kid != 0)
            {
                int lv = cm.FabaoVODic[kid].lv;
                float suc = (float)cm.FabaoSuccDic[lv].sldsuc[castingRole.castChenghao] / 100;
                float sucs = (float)cm.FabaoSuccDic[lv].chenghaoSuc[castingRole.castChenghao] / 100;
                //这里是加成，不是生成符箓的加成
                succFaBao = suc + 0.5f * sucs * (float)castingRole.casting / 100;
                if (succFaBao >= 1) { succFaBao = 1; }
                UnityEngine.Debug.Log("算加成的ID" + succFaBao);
            }
        }

        /// <summary>
        /// 计算符箓加成
        /// </summary>
        public void calFuLuAdd(int lantuId = 0)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            float historyAdd = 0;
            this.addFuLu = 1f;
            if (fuluRole != null && lantuId != 0)
            {
                int lv;
                // Ids below 5 are used directly as the level; larger ids are looked up in
                // FuluVODic.
                if (lantuId < 5)
                {
                    lv = lantuId;
                }
                else
                {
                    lv = cm.FuluVODic[lantuId].lv;
                }
                foreach (var cast in cm.FuluADDDic)
                {
                    // The last FuluADDDic entry matching both the level and the role's
                    // fuluChenghao wins. A level of 0 never matches, so historyAdd stays 0.
                    if (cast.Value.pj == lv && cast.Value.chenghao == fuluRole.fuluChenghao && lv != 0)
                    {
                        historyAdd = cast.Value.add / 100f;
                    }
                }
                // The history part is historyAdd × casting / 100. An entry with add 30 and casting
                // 40 contributes 0.12.
                this.addFuLu += (fuluRole.FuluSldLv / 50) + ((float)historyAdd * fuluRole.casting) / 100;
            }
        }

        /// <summary>
        /// 根据itemId确定生成的id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int getIdByItemId(int itemId)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            for (int i = 1; i <= cm.castingMaxNum; i++)
            {
                foreach (int key in cm.CastingMapVODic[i].item_id)
                {
                    if (key == itemId)
                    {
                        return cm.CastingMapVODic[i].Key;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 算生成飞剑
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public CastVO getCastVO(RoleVO roleVo)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            CastVO vo = new CastVO();
            foreach (KeyValuePair<int, CastVO> keyValuePair in cm.CastVODic)
            {
                if (keyValuePair.Value.Key == roleVo.jj)
                {
                    vo = new CastVO(keyValuePair.Value);
                    break;
                }
            }
            return vo;
        }

        /// <summary>
        /// 根据熟练等级和成号算id
        /// </summary>
        /// <param name="chenghao"></param>
        /// <param name="sldLv"></param>
        /// <returns></returns>
        public int ReturnID(int chenghao, int sldLv)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            foreach (var vo1 in cm.castSLDDic)
            {
                if (vo1.Value.chenghao == chenghao && vo1.Value.sldLV == sldLv)
                {
                    return vo1.Value.Key;
                }
            }
            return 0;
        }


        /// <summary>
        /// 根据需求获取ID数组
        /// </summary>
        /// <param name="type"></param>
        /// <param name="roleJj"></param>
        /// <param name="itemLv"></param>
        /// <returns></returns>
        public int[] GetItemIDArr(int type, int roleJj, int itemLv = 5)
        {
            List<int> itemIdList = new List<int>();
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);

            foreach (ItemVO itemVO in cm.ItemVODic.Values)
            {
                int left = -1;
                // Type 1 accepts item types 201–230 inclusive. Types 2, 3 and 4 accept exactly
                // 231, 241 and 261. Any other type leaves left at -1, so it matches only items
                // whose type is -1.
                if (type == 1)
                {
                    if (itemVO.type >= 201 && itemVO.type <= 230 && itemVO.lv == itemLv && itemVO.childType == roleJj)
                    {
                        itemIdList.Add(itemVO.itemId);
                        continue;
                    }
                }
                else if (type == 2)
                {
                    left = 231;
                }
                else if (type == 3)
                {
                    left = 241;
                }
                else if (type == 4)
                {
                    left = 261;
                }
                if (itemVO.type == left && itemVO.lv == itemLv && itemVO.childType == roleJj)
                {
                    itemIdList.Add(itemVO.itemId);
                }
            }
            return itemIdList.ToArray();
        }

        /// <summary>
        /// Returns the first CastingMapVO of the given type in dictionary enumeration order, or
        /// null.
        /// </summary>
        public CastingMapVO getEquipIdMap(int type = 1)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);

            foreach (CastingMapVO itemVO in cm.CastingMapVODic.Values)
            {
                if (itemVO.type == type)
                {
                    return itemVO;
                }
            }
            return null;
        }

        #endregion

        #region 炼制飞剑
        //炼制飞剑时间

        /// <summary>
        /// 获取当前自然时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public long ConvertUnixTimeStamp(DateTime time)
        {
            DateTime startDateTime = new DateTime(1970, 1, 1);
            TimeSpan ts = time.ToUniversalTime() - startDateTime;
            return (long)ts.TotalSeconds;
        }

        /// <summary>
        /// 时间戳转标准时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime ConvertUnixDateTime(long time)
        {
            DateTime UnixTime = new DateTime(1970, 1, 1, 0, 0, 0);
            DateTime newDateTime = UnixTime.AddSeconds(time);
            return newDateTime;
        }

        /// <summary>
        /// 获取当日信号
        /// （获取当日的开始时间戳）
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public long ConvertDayStartStamp(long time)//当日信号
        {
            DateTime theTime = DateTime.SpecifyKind(ConvertUnixDateTime(time), DateTimeKind.Utc).ToLocalTime();
            DateTime daySt = new DateTime(theTime.Year, theTime.Month, theTime.Day, 0, 0, 0, DateTimeKind.Local);
            long Sdf = ConvertUnixTimeStamp(daySt);
            return Sdf;
        }

        /// <summary>
        /// 记录点击飞剑的时间
        /// </summary>
        public void RecordStartTime()
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            lianzhiTime = (int)gameModel.serverTime;
        }
        /// <summary>
        /// 获取炼制飞剑的最大数量
        /// </summary>
        /// <param name="type">1飞剑，2法宝、3符箓</param>
        /// <returns></returns>
        public int GetMaxCastEquip(int type)
        {
            return 0;
        }
        #endregion
    }
}
