/*
 * Builds and holds the client-side state of the DaDian building from a BuildingCommonInfo whose
 * ExInfo is a JSON string: level, Yunyou counters, comma-separated gt, gf and tianfu id lists,
 * unlocked maps and one MenPaiVO per configured menpai. initFirstData drives setup in order: it
 * parses the lists, calls RefreshGtGfGetDict to bucket collected ids by type and level and
 * recompute the fajue buff, calls updateGfLearned to tally learned gf per type, then calls InitMp.
 * Config and sibling models are fetched through getModel on each call, so ConfigModel must already
 * be filled. Other methods price the next level-up and decide whether a role is free for other
 * work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Random = UnityEngine.Random;

namespace HotFix_XXGame.models {
    public class DaDianModel : MVCSModel {
        // 总览面板需要
        public bool isFriendUnClock = false;

        /// <summary>
        /// Counts entries in collectTianfuList, duplicates included.
        /// </summary>
        public int tfNum => collectTianfuList.Count;

        /// <summary>
        /// Counts come from the "get" lists, not the learned lists.
        /// </summary>
        public int GetGtGfCount(bool isGt) => isGt ? gtGetList.Count : gfGetList.Count;


        // 韵佑使用
        public int YunyouCount = 0;
        /// <summary>
        /// Same time units as GameModel.CurrentServerTime; once this moment has passed,
        /// initFirstData zeroes YunyouCount and schedules the next reset.
        /// </summary>
        public int YunyouCountResetTime = 0;

        /// <summary>
        /// Read from the ExInfo key "jlzUnclock", 0 when the key is absent.
        /// </summary>
        public int jlzUnclock = 0;

        public static string NAME = "DaDianModel";
        public int lv = 1;
        /// <summary>
        /// Indexed by gf type minus one (types 1..4); both arrays are rebuilt from scratch by
        /// updateGfLearned.
        /// </summary>
        public int[] gfAdd = new int[4];
        public int[] learnedGFNum = new int[4];
        public List<int> gtLearnedList = new List<int>();
        public List<int> gfLearnedList = new List<int>();
        public List<int> gtGetList = new List<int>();
        public List<int> gfGetList = new List<int>();
        public List<int> collectTianfuList = new List<int>();
        /// <summary>
        /// Average of fajueBuffByType over the four types, written only by RefreshFajueBuff.
        /// </summary>
        private float fajueBuff = 0f;
        private float[] fajueBuffByType = new float[4];

        public float FajueBuff => fajueBuff;
        public float[] FajueBuffByType => fajueBuffByType;

        /// <summary>
        /// Collection progress is rewarded in steps of half of a level's total, so a rate is
        /// granted as 0, half or full.
        /// </summary>
        public static readonly float FAJUE_COLLECT_PROGRESS_STEP = 0.5f;

        /// <summary>
        /// Maps type to level to the collected ids at that type and level; entries are only added
        /// in this code, never removed.
        /// </summary>
        Dictionary<int, Dictionary<int, List<int>>> gfGetDict
            = new Dictionary<int, Dictionary<int, List<int>>>();

        Dictionary<int, Dictionary<int, List<int>>> gtGetDict
            = new Dictionary<int, Dictionary<int, List<int>>>();

        public Dictionary<int, Dictionary<int, List<int>>> GfGetDict => gfGetDict;
        public Dictionary<int, Dictionary<int, List<int>>> GtGetDict => gtGetDict;

        // 主线解锁地图
        public List<int> UnlockedMapList = new List<int>();

        // 地图信息
        public Dictionary<int, RoleVO> otherRoleVODic = new Dictionary<int, RoleVO>();
        public Dictionary<int, string> mapWH = new Dictionary<int, string>();

        // 玩家自身门派
        public Dictionary<int, MenPaiVO> MPVODic = new Dictionary<int, MenPaiVO>();

        /// <summary>
        /// Every ExInfo key is optional; DaDianLvupVODic[lv] must exist for the received level or
        /// the lookup throws.
        /// </summary>
        public void initFirstData(BuildingCommonInfo toClient_MainHallInfo) {
            GameModel gmodel = getModel(GameModel.NAME) as GameModel;

            lv = toClient_MainHallInfo.Lv;
            ConfigModel cmodel = getModel(ConfigModel.NAME) as ConfigModel;

            MaxRoleNum = cmodel.DaDianLvupVODic[lv].maxPersonNum;

            JsonData exJson = JsonMapper.ToObject(toClient_MainHallInfo.ExInfo);

            // The (int) cast on JsonData expects the stored value to be an integer.
            jlzUnclock = exJson.Keys.Contains("jlzUnclock") ? (int)exJson["jlzUnclock"] : 0;

            YunyouCount = exJson.Keys.Contains("yyCount") ? (int)exJson["yyCount"] : 0;
            // A missing yyResetTime falls back to the same TimeUtil call used for the reset below.
            YunyouCountResetTime = exJson.Keys.Contains("yyResetTime")
                    ? (int)exJson["yyResetTime"]
                    : TimeUtil.GetNextDayTaskTime(gmodel.CurrentServerTime, 8)
                ;
            // Example: stored reset time 1000, server time 1200, so the count restarts at 0 and a
            // new reset time is computed from 1200.
            if (YunyouCountResetTime <= gmodel.CurrentServerTime) {
                YunyouCount = 0; // 第二个时间参数要和dailyTaskModel对齐
                YunyouCountResetTime = TimeUtil.GetNextDayTaskTime(gmodel.CurrentServerTime, 8);
            }

            // An empty string keeps the list as initialised; "3,7,7" gives [3,7,7], while a blank
            // entry such as "3,,7" makes int.Parse throw because this split keeps empty entries.
            if (exJson.Keys.Contains("tflist")) {
                string tfStr = (string)exJson["tflist"];
                if (tfStr != "")
                    collectTianfuList = tfStr.Split(',').Select(int.Parse).ToList();
            }

            if (exJson.Keys.Contains("gtlist")) {
                string gtStr = (string)exJson["gtlist"];
                if (gtStr != "")
                    gtLearnedList = gtStr.Split(',').Select(int.Parse).ToList();
            }

            if (exJson.Keys.Contains("gflist")) {
                string gfStr = (string)exJson["gflist"];
                if (gfStr != "")
                    gfLearnedList = gfStr.Split(',').Select(int.Parse).ToList();
            }

            if (exJson.Keys.Contains("gtGetlist")) {
                string getGtStr = (string)exJson["gtGetlist"];
                if (getGtStr != "")
                    gtGetList = getGtStr.Split(',').Select(int.Parse).ToList();
            }

            if (exJson.Keys.Contains("gfGetlist")) {
                string getGfStr = (string)exJson["gfGetlist"];
                if (getGfStr != "")
                    gfGetList = getGfStr.Split(',').Select(int.Parse).ToList();
            }

            // Must follow the parsing of gtGetList and gfGetList, which it reads to fill the
            // per-type dictionaries and the fajue buff.
            RefreshGtGfGetDict();

            if (exJson.Keys.Contains("unlockedMap")) {
                var unlockedMapStr = (string)exJson["unlockedMap"];
                if (unlockedMapStr != "") {
                    Debug.Log("已经解锁的地图id: " + unlockedMapStr);
                    // RemoveEmptyEntries lets a trailing comma pass, so "4,5," gives [4,5].
                    UnlockedMapList = unlockedMapStr.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse)
                        .ToList();
                }
            }

            // Depends on gfLearnedList having been parsed above.
            updateGfLearned();
            // InitMp uses Dictionary.Add, so running initFirstData twice on the same instance
            // throws on duplicate menpai keys.
            InitMp(exJson);
        }


        /// <summary>
        /// Returns null at DaDianMaxLv; otherwise prices the step to lv + 1 using materials held in
        /// GJGModel and current rmb.
        /// </summary>
        public LvupNeedVO needBuildLvup() {
            GameModel gmodel = getModel(GameModel.NAME) as GameModel;
            ConfigModel cmodel = getModel(ConfigModel.NAME) as ConfigModel;
            GJGModel gjgmodel = getModel(GJGModel.NAME) as GJGModel;
            if (lv >= cmodel.DaDianMaxLv) {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO vo = new LvupNeedVO();
            vo.proIdArr = gjgmodel.getProIdArr(cmodel.DaDianLvupVODic[lv + 1].proIdArr);
            vo.proNumArr = cmodel.DaDianLvupVODic[lv + 1].proNumArr;
            vo.rmb = cmodel.DaDianLvupVODic[lv + 1].rmb;
            // proNumArr is indexed in step with proIdArr, so it needs at least as many entries.
            int proLen = vo.proIdArr.Length;
            vo.hasProNumArr = new int[proLen];
            int proNumArrCount = 0;
            int haveProNumArrCount = 0;
            for (int i = 0; i < proLen; i++) {
                proNumArrCount += vo.proNumArr[i];
                vo.hasProNumArr[i] = gjgmodel.proDic()[vo.proIdArr[i]].num;
                // Held amounts are capped at the requirement, so surplus of one material cannot
                // offset a shortfall of another.
                if (vo.hasProNumArr[i] < vo.proNumArr[i]) {
                    haveProNumArrCount += vo.hasProNumArr[i];
                }
                else {
                    haveProNumArrCount += vo.proNumArr[i];
                }
            }
            // Missing share of materials scaled by rmb and rounded: needs 10 and 10, holds 5 and
            // 15, capped total 15 of 20, (1 - 0.75) * 100 + 0.5 = 25.5, cast to 25.
            vo.bq_rmb = (int)((1d - (float)haveProNumArrCount / (float)proNumArrCount) * vo.rmb + 0.5);
            vo.has_rmb = gmodel.rmb;
            return vo;
        }


        /// <summary>
        /// Resets both arrays first, so calling it again after gfLearnedList changes gives fresh
        /// totals.
        /// </summary>
        public void updateGfLearned() {
            learnedGFNum = new int[4];
            gfAdd = new int[4];
            ConfigModel cmodel = getModel(ConfigModel.NAME) as ConfigModel;
            for (int i = 0; i < gfLearnedList.Count; i++) {
                int _skillId = gfLearnedList[i];
                // skillDic lookup throws for an unknown id; gf types outside 1..4 are ignored.
                int _gfType = cmodel.skillDic[_skillId].gfType;
                if (_gfType >= 1 && _gfType <= 4) {
                    learnedGFNum[_gfType - 1] += 1;
                }
            }

            for (int i = 0; i < learnedGFNum.Length; i++) {
                int _learnedNum = learnedGFNum[i];
                // Walks gongfaAddDic in enumeration order and stops at the first threshold not
                // reached, keeping the add of the last one met: thresholds 2→5 and 4→10 with 3
                // learned give 5, with 0 learned give 0.
                foreach (var kv in cmodel.gongfaAddDic) {
                    if (_learnedNum < kv.Value.num) {
                        break;
                    }
                    else {
                        gfAdd[i] = kv.Value.add;
                    }
                }
            }
        }

        /// <summary>
        /// Creates one MenPaiVO per configured menpai, then overlays saved values from MPInfo.
        /// </summary>
        private void InitMp(JsonData json) {
            foreach (KeyValuePair<int, MenPaiVO> kv in (getModel(ConfigModel.NAME) as ConfigModel).MenPaiVODic) {
                MPVODic.Add(kv.Key, CreatNewMp(kv.Key));
            }

            if (!json.Keys.Contains("MPInfo") || json["MPInfo"].ToString() == "") {
                return;
            }

            Debug.Log($"门派相关信息:{json["MPInfo"]}");

            // Each comma entry is id_unlock_curRs_endTime, e.g. "2_1_30_0" unlocks menpai 2 with
            // curRs 30; ids not in config are skipped and entries with fewer than four parts
            // throw.
            List<string> MpInfoStr = new List<string>(json["MPInfo"].ToString().Split(','));
            if (MpInfoStr.Count <= 0) {
                return;
            }

            foreach (string infoStr in MpInfoStr) {
                string[] miniMpInfos = infoStr.Split('_');
                int mpId = int.Parse(miniMpInfos[0]);
                if (!MPVODic.ContainsKey(mpId)) {
                    continue;
                }

                MPVODic[mpId].isUnlock = int.Parse(miniMpInfos[1]) == 1;
                MPVODic[mpId].curRs = int.Parse(miniMpInfos[2]);
                MPVODic[mpId].MPWodiEndTime = int.Parse(miniMpInfos[3]);
            }
        }

        /// <summary>
        /// 根据服务器传来的数据，初始化门派中的弟子信息
        /// </summary>
        /// <param name="ackGetWoDiRecord"></param>
        public void InitMpWdRoles(AckGetWoDiRecord ackGetWoDiRecord) {
            // Appends role ids to each menpai's hasWoDiRoleDbId; records for unknown menpai are
            // logged and dropped.
            var list = ackGetWoDiRecord.WodiRecords;
            if (list.Count == 0) {
                return;
            }

            foreach (Md_WoDi w in list) {
                if (MPVODic.ContainsKey(w.MenpaiId)) {
                    MPVODic[w.MenpaiId].hasWoDiRoleDbId.Add(w.DiziId);
                }
                else {
                    Debug.LogError($"未知的门派 Id：【{w.MenpaiId}】，roleId：【{w.DiziId}】");
                }
            }
        }

        /// <summary>
        /// curRs starts at the configured oriRs; the array fields are assigned by reference, so
        /// they are the same array objects held in config.
        /// </summary>
        private MenPaiVO CreatNewMp(int id) {
            ConfigModel cmodel = (getModel(ConfigModel.NAME) as ConfigModel);
            MenPaiVO mpVo = new MenPaiVO() {
                Key = cmodel.MenPaiVODic[id].Key,
                mpName = cmodel.MenPaiVODic[id].mpName,
                mpDes = cmodel.MenPaiVODic[id].mpDes,
                oriRs = cmodel.MenPaiVODic[id].oriRs,
                curRs = cmodel.MenPaiVODic[id].oriRs,
                r1 = cmodel.MenPaiVODic[id].r1,
                r2 = cmodel.MenPaiVODic[id].r2,
                r3 = cmodel.MenPaiVODic[id].r3,
                r4 = cmodel.MenPaiVODic[id].r4,
                r5 = cmodel.MenPaiVODic[id].r5,
                resArr = cmodel.MenPaiVODic[id].resArr,
                resXSArr = cmodel.MenPaiVODic[id].resXSArr,
                gtArr = cmodel.MenPaiVODic[id].gtArr,
                gfArr = cmodel.MenPaiVODic[id].gfArr,
                isUnlock = false
            };
            return mpVo;
        }

        /// <summary>
        /// 判断弟子是否可进行其他操作
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="type">指定工作类型</param>
        /// <returns></returns>
        public bool judgeRoleCanDoOthers(RoleVO roleVo, int type = 0) {
            AlchemyModel alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel; // 是否处于炼丹过程中
            CastingModel castingModel = getModel(CastingModel.NAME) as CastingModel; // 是否处于锻造过程中
            NewRoleService newRoleService = (MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService);

            // Only roles with isDeath equal to -1 can pass.
            if (roleVo.isDeath == -1) {
                // Work types 0 to 2 always pass; 3 and 4 pass only when their model exists and its
                // remaining time is at or below zero; 200, or a workType equal to type, also
                // passes.
                if (roleVo.workType == 0 || roleVo.workType == 1 || roleVo.workType == 2 ||  //闲置、修炼、治疗
                    (roleVo.workType == 3 && alchemyModel != null && alchemyModel.nextAllTimeLess <= 0f) || //处于炼丹过程，不能操作
                    (roleVo.workType == 4 && castingModel != null && castingModel.CastLessTime <= 0) ||
                    (roleVo.workType == 200 || roleVo.workType == type) //历练中,大佬考验中
                ) // 法宝制作时状态不对
                {
                    return true;
                }
            }

            // newRoleService may be missing, in which case the status part of the message is
            // empty.
            Debug.Log($"该弟子 {newRoleService?.getRoleStatus(roleVo)} 无法进行其他操作。");

            return false;
        }

        // 刷新功法图鉴集合
        public void RefreshGtGfGetDict() {
            // Appends every id in the get lists into the nested dictionaries, then recomputes the
            // buff from them.
            gtGetList.ForEach(AddGtToDict);
            gfGetList.ForEach(AddGfToDict);

            RefreshFajueBuff();
        }

        public void AddGtToDict(int id) {
            var gtDic = (getModel(ConfigModel.NAME) as ConfigModel).gtDic;
            var vo = gtDic[id];
            // Types 0 and 5 are left out of the dictionary; an id missing from gtDic throws.
            if (vo.type == 0 || vo.type == 5) {
                return;
            }

            if (!gtGetDict.ContainsKey(vo.type)) {
                gtGetDict.Add(vo.type, new Dictionary<int, List<int>>());
            }

            if (!gtGetDict[vo.type].ContainsKey(vo.lv)) {
                gtGetDict[vo.type].Add(vo.lv, new List<int>());
            }

            gtGetDict[vo.type][vo.lv].Add(id);
        }

        public void AddGfToDict(int id) {
            var skillDic = (getModel(ConfigModel.NAME) as ConfigModel).skillDic;
            var vo = skillDic[id];
            // Same bucketing as AddGtToDict, keyed by gfType from skillDic.
            if (vo.gfType == 0 || vo.gfType == 5) {
                return;
            }

            if (!gfGetDict.ContainsKey(vo.gfType)) {
                gfGetDict.Add(vo.gfType, new Dictionary<int, List<int>>());
            }

            if (!gfGetDict[vo.gfType].ContainsKey(vo.lv)) {
                gfGetDict[vo.gfType].Add(vo.lv, new List<int>());
            }

            gfGetDict[vo.gfType][vo.lv].Add(id);
        }


        public static int GetGtGfGetNumByType(int type, Dictionary<int, Dictionary<int, List<int>>> searchDict,
            string includedLv = "1234") {
            return GetGtGfListByType(type, searchDict, includedLv).Count;
        }

        /// <summary>
        /// Matches by substring: a level key is kept when its text occurs in includedLv, so the
        /// default "1234" keeps levels 1 to 4 and would also keep 12, 23 or 34.
        /// </summary>
        public static List<int> GetGtGfListByType(int type, Dictionary<int, Dictionary<int, List<int>>> searchDict,
            string includedLv = "1234") {
            var ret = new List<int>();
            if (!searchDict.ContainsKey(type)) {
                return ret;
            }

            foreach (var lvListPair in searchDict[type]) {
                if (includedLv.Contains(lvListPair.Key.ToString())) {
                    ret.AddRange(lvListPair.Value);
                }
            }

            return ret;
        }

        public void RefreshFajueBuff() {
            ConfigModel cmodel = getModel(ConfigModel.NAME) as ConfigModel;

            // Full per-level rate, indexed by level minus one.
            float[] onlyRate = { 0.05f, 0.08f, 0.12f, 0.2f };

            List<List<int>> numList = new List<List<int>>();
            for (int i = 0; i < 4; i++) {
                numList.Add(new List<int>() { 0, 0, 0, 0 });
            }

            // numList[type-1][lv-1] accumulates collected gf and gt counts together; types 0 and 5
            // add nothing.
            foreach (var typeTollListPair in GfGetDict) {
                int type = typeTollListPair.Key;
                switch (type) {
                    case 0:
                        continue;
                    case 5:
                        break;
                    default:
                        foreach (var lvIdListPair in typeTollListPair.Value) {
                            // Levels outside 1..4 are skipped.
                            if (lvIdListPair.Key == 0 || lvIdListPair.Key > 4) {
                                continue;
                            }

                            int lv = lvIdListPair.Key;
                            numList[type - 1][lv - 1] += lvIdListPair.Value.Count;
                        }

                        break;
                }
            }

            foreach (var typeTollListPair in GtGetDict) {
                int type = typeTollListPair.Key;
                switch (type) {
                    case 0:
                        continue;
                    case 5:
                        break;
                    default:
                        foreach (var lvIdListPair in typeTollListPair.Value) {
                            if (lvIdListPair.Key == 0 || lvIdListPair.Key > 4) {
                                continue;
                            }

                            int lv = lvIdListPair.Key;
                            numList[type - 1][lv - 1] += lvIdListPair.Value.Count;
                        }

                        break;
                }
            }

            fajueBuff = 0;
            for (int i = 1; i <= 4; i++) {
                fajueBuffByType[i - 1] = 0;
                for (int j = 1; j <= 4; j++) {
                    // Collected count over configured total, in half steps: 3 of 4 at level 2
                    // gives floor(3/0.5/4)=1, so 1*0.08*0.5=0.04; all 4 give 0.08. Max(1, …) keeps
                    // the divisor nonzero when config has none.
                    fajueBuffByType[i - 1] +=
                        Mathf.FloorToInt(numList[i - 1][j - 1] / FAJUE_COLLECT_PROGRESS_STEP /
                                         Math.Max(1, GetGtGfNumByTypeNLv(i, j, cmodel.gtVOClassifiedDict) +
                                                     GetGtGfNumByTypeNLv(i, j, cmodel.gfVOClassifiedDict)))
                        * onlyRate[j - 1] * FAJUE_COLLECT_PROGRESS_STEP;
                }

                fajueBuff += fajueBuffByType[i - 1];
                Debug.Log($"法诀 {i} 加成为 {fajueBuffByType[i - 1]}\n来自DaDianModel:422");
            }

            // Each type can reach 0.05+0.08+0.12+0.2=0.45, so the average also tops out at 0.45.
            fajueBuff /= 4;
        }

        /// <summary>
        /// Counts configured ids at exactly one type and level, used as the denominator in
        /// RefreshFajueBuff.
        /// </summary>
        public static int GetGtGfNumByTypeNLv(int type, int lv,
            Dictionary<int, Dictionary<int, List<int>>> searched) {
            return GetGtGfListByType(type, searched, lv.ToString()).Count;
        }


        /// <summary>
        /// Set from DaDianLvupVODic[lv].maxPersonNum in initFirstData.
        /// </summary>
        public int MaxRoleNum;
    }
}
