/*
 * Builds and queries the player's roster of role records from a server reply. InitRoleData clears
 * the three dictionaries and turns each reply entry into a RoleVO through NewRoleService. It
 * copies the brief fields, parses the entry's JSON attribute string in SetRoleAttributes, then
 * files the role by its inZMDZ value via RoleClassify. Learned gt and skill lists are parsed
 * before the equipped gtArr and skillArr slots, because those slots are resolved by id from the
 * learned lists. The list and max-level queries below read only DDRoles, and init must run first
 * because attribute parsing uses the cached ConfigModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public class NewRoleModel : MVCSModel
    {
        public static string NAME = "NewRoleModel";

        //快速访问
        private NewItemService NewItemService =>
            MVCSBaseData.serviceDic[NewItemService.NAME] as NewItemService;

        //门派（大殿）弟子
        public Dictionary<string, RoleVO> DDRoles { get; } = new Dictionary<string, RoleVO>();

        //闻贤阁弟子
        public Dictionary<string, RoleVO> MPRoles { get; } = new Dictionary<string, RoleVO>();

        //武学馆弟子
        public Dictionary<string, RoleVO> WXGRoles { get; } = new Dictionary<string, RoleVO>();


        /// <summary>
        /// Cached once by init; InitRoleLearnGt and InitRoleLearnSkill call into _configModel, so
        /// loading attribute strings that hold learned gt or skill entries before init would hit a
        /// null reference.
        /// </summary>
        private GameModel _gameModel;
        private ConfigModel _configModel;
        /// <summary>
        /// Unlike the two cached models above, these are fetched from the model registry on each
        /// access.
        /// </summary>
        private TeamModel _teamModel => (TeamModel) getModel(TeamModel.NAME);
        private ExperienceModel _experienceModel => (ExperienceModel) getModel(ExperienceModel.NAME);


        public int CurMaxJJ = 0;

        public override void init()
        {
            _gameModel = (GameModel) getModel(GameModel.NAME);
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
        }

        /// <summary>
        /// Empties all three dictionaries so that a reload replaces the previous roster instead of
        /// merging into it.
        /// </summary>
        void ClearData()
        {
            DDRoles.Clear();
            MPRoles.Clear();
            WXGRoles.Clear();
        }

        /// <summary>
        /// Rebuilds the roster from a server reply; every role held before is dropped first, so the
        /// result reflects only this reply.
        /// </summary>
        public void InitRoleData(Xiuxian.Zhangmen.Road.AckGetDiZi ackGetDiZi)
        {
            //清除
            ClearData();

            int roleCount = ackGetDiZi.DiziList.Count;
            Debug.Log(string.Format("弟子数量：{0}", roleCount));

            // With no entries in the reply, a fixed item grant is requested through NewItemService
            // and the method returns with all dictionaries left empty.
            if (roleCount == 0)
            {
                NewItemService.AddItem(101001, 4000, false, "-10000");
                return;
            }


            NewRoleService _newRoleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
            for (int i = 0; i < roleCount; i++)
            {
                Xiuxian.Zhangmen.Road.DiZiDetail DiZiDetail = ackGetDiZi.DiziList[i];
                // Each entry carries its detailed attributes as a JSON object string; the brief
                // fields below come from the separate BriefInfo message.
                JsonData jsonAttrib = JsonMapper.ToObject(DiZiDetail.Attrib);

                // A missing roleDataId falls back to 1, and that value is passed to CreatNewRoleVo
                // to build the base record.
                int roleDataId = jsonAttrib.Keys.Contains("roleDataId") ? (int) jsonAttrib["roleDataId"] : 1;
                RoleVO tempRoleVO = _newRoleService.CreatNewRoleVo(roleDataId, DiZiDetail.RoleId, -1);

                //第一块数据
                tempRoleVO.lv = DiZiDetail.BriefInfo.Lv;
                tempRoleVO.exp = (float)DiZiDetail.BriefInfo.Exp;
                tempRoleVO.menPaiId = DiZiDetail.BriefInfo.MenpaiId;
                // These two are stored divided by 1000, so a raw 2500 becomes 2.5; the remaining
                // SLD fields are copied unscaled.
                tempRoleVO.gjgSLD = DiZiDetail.BriefInfo.SldGjg / 1000f;
                tempRoleVO.yaoyuanSLD = DiZiDetail.BriefInfo.SldYy / 1000f;
                tempRoleVO.alchemySLD = DiZiDetail.BriefInfo.SldLd;
                tempRoleVO.castingSLD = DiZiDetail.BriefInfo.SldLqZb;
                tempRoleVO.castingFuLuSLD = DiZiDetail.BriefInfo.SldLqFl;
                // The DBId printed here is still the one set by CreatNewRoleVo; it is replaced
                // with the server id only after the attributes are parsed.
                Debug.Log("role DbId:" + tempRoleVO.DBId + ", " + jsonAttrib.ToJson());

                // An attribute object with no keys marks a broken entry: the role already built
                // for it is never classified, so it appears in no dictionary.
                if (jsonAttrib.ToJson() == "{}")
                {
                    Debug.Log("！！！！ 弟子的信息為空 异常数据！！！！！");
                    continue;
                }

                SetRoleAttributes(ref tempRoleVO, jsonAttrib);
                // The server id is written to both the role and its base record, and it must be
                // set before RoleClassify, which keys every dictionary by DBId.
                tempRoleVO.DBId = DiZiDetail.BriefInfo.DiziId;
                tempRoleVO.baseRoleDataVO.DBId = DiZiDetail.BriefInfo.DiziId;

                RoleClassify(tempRoleVO);
            }
        }


        /// <summary>
        /// Files a role by inZMDZ: 0 goes to DDRoles, 1 to WXGRoles, 2 to MPRoles, and any other
        /// value is dropped without a log. If the DBId is already present in the target dictionary,
        /// the earlier role is kept and an error is logged instead of overwriting it.
        /// </summary>
        public void RoleClassify(RoleVO roleVo)
        {
            switch (roleVo.inZMDZ)
            {
                case 0:
                    if (DDRoles.ContainsKey(roleVo.DBId))
                        Debug.LogError("已经存在 大殿弟子 " + roleVo.DBId);
                    else
                        DDRoles.Add(roleVo.DBId, roleVo);
                    break;
                case 1:
                    if (WXGRoles.ContainsKey(roleVo.DBId))
                        Debug.LogError("已经存在 门派弟子 " + roleVo.DBId);
                    else
                        WXGRoles.Add(roleVo.DBId, roleVo);
                    break;
                case 2:
                    if (MPRoles.ContainsKey(roleVo.DBId))
                        Debug.LogError("已经存在 闻贤阁弟子 " + roleVo.DBId);
                    else
                        MPRoles.Add(roleVo.DBId, roleVo);
                    break;
            }
        }

        /// <summary>
        /// Each field is read only if its key is present, otherwise a default is used. Most
        /// defaults are 0, but zizhi, optuon, castingSldLv, alchemySldLv and FuluSldLv default to
        /// 1, tili to 100, and inBUILDPos, isDeath and wodiMenPaiId to -1. The (int) casts are
        /// LitJson conversions, so a present key must hold a JSON integer.
        /// </summary>
        private void SetRoleAttributes(ref RoleVO roleVo, JsonData json)
        {
            roleVo.name = json.Keys.Contains("n") ? (string) json["n"] : "";
            Debug.Log("【" + roleVo.name + "】:" + json.ToJson());
            roleVo.sex = json.Keys.Contains("sex") ? (int) json["sex"] : 0;
            roleVo.lvupType = json.Keys.Contains("lvupT") ? (int) json["lvupT"] : 0;
            roleVo.zizhi = json.Keys.Contains("zz") ? (int) json["zz"] : 1;
            roleVo.optuon = json.Keys.Contains("opt") ? (int) json["opt"] : 1;

            roleVo.tfid = json.Keys.Contains("tfid") ? (int) json["tfid"] : 0;
            roleVo.workType = json.Keys.Contains("wt") ? (int) json["wt"] : 0;
            roleVo.workChildType = json.Keys.Contains("wct") ? (int) json["wct"] : 0;
            roleVo.tili = json.Keys.Contains("tili") ? (int) json["tili"] : 100;
            // Because inZMDZ defaults to 0, a role without "iz" ends up in DDRoles.
            roleVo.inZMDZ = json.Keys.Contains("iz") ? (int) json["iz"] : 0;
            roleVo.inZMDZPos = json.Keys.Contains("izp") ? (int) json["izp"] : 0;
            roleVo.inBUILDPos = json.Keys.Contains("ibp") ? (int) json["ibp"] : -1;
            roleVo.dyExpAdd = json.Keys.Contains("dyExpAdd") ? (int) json["dyExpAdd"] : 0;
            roleVo.expFull = json.Keys.Contains("expFull") ? (int) json["expFull"] : 0;
            roleVo.nowHp = json.Keys.Contains("nHP") ? (int) json["nHP"] : 0;
            roleVo.zhiwei = json.Keys.Contains("zw") ? (int) json["zw"] : 0;
            // -1 is the isDeath value the query methods below treat as eligible, so a role missing
            // "idh" counts as available.
            roleVo.isDeath = json.Keys.Contains("idh") ? (int) json["idh"] : -1;
            roleVo.deathTime = json.Keys.Contains("dht") ? (int) json["dht"] : 0;
            roleVo.reLifeTime = json.Keys.Contains("rlt") ? (int) json["rlt"] : 0;
            roleVo.renmingTime = json.Keys.Contains("rmt") ? (int) json["rmt"] : 0;

            roleVo.startClosedTime = json.Keys.Contains("sct") ? (int) json["sct"] : 0;
            roleVo.closeIndex = json.Keys.Contains("ci") ? (int) json["ci"] : 0;
            roleVo.closedNeedTime = json.Keys.Contains("nct") ? (int) json["nct"] : 0;
            roleVo.closedEndTime = json.Keys.Contains("ect") ? (int) json["ect"] : 0;

            roleVo.gfexp = json.Keys.Contains("gfexp") ? (int) json["gfexp"] : 0;
            roleVo.yunYouStartTime = json.Keys.Contains("yyst") ? (int) json["yyst"] : 0;
            roleVo.yunYouNeedTime = json.Keys.Contains("yynt") ? (int) json["yynt"] : 0;
            roleVo.yunYouEndTime = json.Keys.Contains("yyet") ? (int) json["yyet"] : 0;

            roleVo.weipaiStartTime = json.Keys.Contains("wpst") ? (int) json["wpst"] : 0;
            roleVo.weipaiNeedTime = json.Keys.Contains("wpnt") ? (int) json["wpnt"] : 0;

            roleVo.expAllTime = json.Keys.Contains("eat") ? (int) json["eat"] : 0;
            roleVo.expStartTime = json.Keys.Contains("est") ? (int) json["est"] : 0;

            roleVo.wodiZhiwei = json.Keys.Contains("wdzw") ? (int) json["wdzw"] : 0;
            roleVo.wodiQianli = json.Keys.Contains("wdql") ? (int) json["wdql"] : 0;
            roleVo.wodiMenPaiId = json.Keys.Contains("wdmpId") ? (int) json["wdmpId"] : -1;
            roleVo.wodiCaoZuoTime = json.Keys.Contains("wdczt") ? (int) json["wdczt"] : 0;
            roleVo.wodiCaoZuoCD = json.Keys.Contains("wdczcd") ? (int) json["wdczcd"] : 0;
            roleVo.roleWodiEndTime = json.Keys.Contains("wdet") ? (int) json["wdet"] : 0;
            roleVo.wdZWJudgeTime = json.Keys.Contains("wdzwjt") ? (int) json["wdzwjt"] : 0;
            roleVo.wdStartCloseTime = json.Keys.Contains("wdsct") ? (int) json["wdsct"] : 0;

            //新屬性
            roleVo.kouyaTime = json.Keys.Contains("kyt") ? (int) json["kyt"] : 0;
            roleVo.reLifeNeedTime = json.Keys.Contains("rlnt") ? (int) json["rlnt"] : 0;
            roleVo.endRelifeTime = json.Keys.Contains("endRlnt") ? (int) json["endRlnt"] : 0;
            roleVo.renmingNeedTime = json.Keys.Contains("rmnt") ? (int) json["rmnt"] : 0;
            roleVo.startDieForeverCdTime = json.Keys.Contains("sdfCDt") ? (int) json["sdfCDt"] : 0;

            roleVo.tupoGL = json.Keys.Contains("tpGL") ? (int) json["tpGL"] : 0;
            roleVo.tupoBaseGL = json.Keys.Contains("tpBaseGL") ? (int) json["tpBaseGL"] : 0;
            roleVo.tupoLowerGL = json.Keys.Contains("tpLowerGL") ? (int) json["tpLowerGL"] : 0;
            roleVo.gtSkillAdd = json.Keys.Contains("gtSkillAdd") ? (int) json["gtSkillAdd"] : 0;


            roleVo.baseRoleDataVO.tipo = json.Keys.Contains("tipo") ? (int) json["tipo"] : 0;
            roleVo.baseRoleDataVO.gengu = json.Keys.Contains("gengu") ? (int) json["gengu"] : 0;
            roleVo.baseRoleDataVO.speed = json.Keys.Contains("speed") ? (int) json["speed"] : 0;
            roleVo.baseRoleDataVO.shenshi = json.Keys.Contains("shenshi") ? (int) json["shenshi"] : 0;
            roleVo.baseRoleDataVO.jiyuan = json.Keys.Contains("jiyuan") ? (int) json["jiyuan"] : 0;
            roleVo.baseRoleDataVO.meili = json.Keys.Contains("meili") ? (int) json["meili"] : 0;
            roleVo.baseRoleDataVO.gjg = json.Keys.Contains("gjg") ? (int) json["gjg"] : 0;
            roleVo.baseRoleDataVO.yaoyuan = json.Keys.Contains("yaoyuan") ? (int) json["yaoyuan"] : 0;
            roleVo.baseRoleDataVO.alchemy = json.Keys.Contains("alchemy") ? (int) json["alchemy"] : 0;
            roleVo.baseRoleDataVO.casting = json.Keys.Contains("casting") ? (int) json["casting"] : 0;
            roleVo.baseRoleDataVO.addGTHurt = json.Keys.Contains("addGTHurt") ? (int) json["addGTHurt"] : 0;

            roleVo.yaoyuanShengChanSldLv = json.Keys.Contains("yySCSldLv") ? (int) json["yySCSldLv"] : 0;
            roleVo.gjgShengChanSldLv = json.Keys.Contains("gjgSCSldLv") ? (int) json["gjgSCSldLv"] : 0;
            roleVo.castingSldLv = json.Keys.Contains("castingSldLv") ? (int) json["castingSldLv"] : 1;
            roleVo.alchemySldLv = json.Keys.Contains("alchemySldLv") ? (int) json["alchemySldLv"] : 1;
            roleVo.FuluSldLv = json.Keys.Contains("FuluSldLv") ? (int) json["FuluSldLv"] : 1;
            roleVo.castChenghao = json.Keys.Contains("jobtil") ? (int) json["jobtil"] : 0;
            roleVo.alchemyChenghao = json.Keys.Contains("ldtil") ? (int) json["ldtil"] : 0;
            roleVo.fuluChenghao = json.Keys.Contains("fltil") ? (int) json["fltil"] : 0;
            roleVo.selectGTGFIndex = json.Keys.Contains("gtgfIndex") ? (int) json["gtgfIndex"] : 0;
            
            

            // "learnGt" is a comma list of id_level tokens; for example "101_3,102_1" yields two
            // gt records with nowChong 3 and 1. A missing key or an empty string leaves
            // learnGtList as CreatNewRoleVo set it.
            if (json.Keys.Contains("learnGt"))
            {
                if (json["learnGt"].ToString() != "")
                {
                    List<string> strList = new List<string>(json["learnGt"].ToString().Split(','));
                    if (strList.Count > 0)
                    {
                        InitRoleLearnGt(roleVo, strList);
                    }
                }
            }


            if (json.Keys.Contains("learnSkill"))
            {
                if (json["learnSkill"].ToString() != "")
                {
                    List<string> strList = new List<string>(json["learnSkill"].ToString().Split(','));
                    if (strList.Count > 0)
                    {
                        InitRoleLearnSkill(roleVo, strList);
                    }
                }
            }


            // Parsed after learnGt because the slots are looked up in learnGtList. Exactly three
            // comma entries are required, and any other count leaves gtArr untouched without a
            // log.
            if (json.Keys.Contains("gtArr"))
            {
                if (json["gtArr"].ToString() != "")
                {
                    string[] strArray = json["gtArr"].ToString().Split(',');
                    if (strArray.Length == 3)
                    {
                        InitRoleGtArr(roleVo, strArray);
                    }
                }
            }

            // Each of the three skill slot strings needs exactly six entries; a different count is
            // ignored silently, unlike zbFbArr below, which logs an error.
            if (json.Keys.Contains("skillArr0"))
            {
                if (json["skillArr0"].ToString() != "")
                {
                    string[] strArray = json["skillArr0"].ToString().Split(',');
                    if (strArray.Length == 6)
                    {
                        InitRoleSkillArr(roleVo, strArray, 0);
                    }
                }
            }

            if (json.Keys.Contains("skillArr1"))
            {
                if (json["skillArr1"].ToString() != "")
                {
                    string[] strArray = json["skillArr1"].ToString().Split(',');
                    if (strArray.Length == 6)
                    {
                        InitRoleSkillArr(roleVo, strArray, 1);
                    }
                }
            }

            if (json.Keys.Contains("skillArr2"))
            {
                if (json["skillArr2"].ToString() != "")
                {
                    string[] strArray = json["skillArr2"].ToString().Split(',');
                    if (strArray.Length == 6)
                    {
                        InitRoleSkillArr(roleVo, strArray, 2);
                    }
                }
            }

            // Copies five entries into the ZbFbArr array the role already holds instead of
            // allocating a new one; the error log shows the DBId from CreatNewRoleVo, since the
            // server id is written later.
            if (json.Keys.Contains("zbFbArr") && json["zbFbArr"].ToString() != "")
            {
                string[] strArray = json["zbFbArr"].ToString().Split(',');
                if (strArray.Length == 5)
                {
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        roleVo.ZbFbArr[i] = strArray[i];
                    }
                }
                else
                {
                    Debug.LogError("角色的装备数据异常，name：" + roleVo.name + ", dbid:" + roleVo.DBId);
                }
            }
            
            
            
            //二级数据

            int tempCount = json.Keys.Contains("sklen") ? (int) json["sklen"] : 0;
        
            var hp = roleVo.hp;

          
        }

        /// <summary>
        /// Replaces learnGtList with a new list built from the tokens. int.Parse throws on a
        /// non-numeric id or level, and a token without an underscore makes singleStr[1] throw an
        /// index error.
        /// </summary>
        private void InitRoleLearnGt(RoleVO roleVo, List<string> pList)
        {
            roleVo.learnGtList = new List<gt>();
            for (int i = 0; i < pList.Count; i++)
            {
                string[] singleStr = pList[i].Split('_');
                gt tempGtVo = _configModel.creatNewGT(int.Parse(singleStr[0]));
                tempGtVo.nowChong = int.Parse(singleStr[1]);
                roleVo.learnGtList.Add(tempGtVo);
            }
        }

        /// <summary>
        /// Uses the same token format and failure cases as InitRoleLearnGt, but sets skillLv
        /// instead of nowChong.
        /// </summary>
        private void InitRoleLearnSkill(RoleVO roleVo, List<string> pList)
        {
            roleVo.learnSkillList = new List<skill>();
            foreach (var item in pList)
            {
                string[] singleStr = item.Split('_');
                skill tempSkillVo = _configModel.creatNewSkill(int.Parse(singleStr[0]));
                tempSkillVo.skillLv = int.Parse(singleStr[1]);
                roleVo.learnSkillList.Add(tempSkillVo);
            }
        }

        /// <summary>
        /// Allocates a fresh three-slot array; "-1" leaves a slot null, and so does an id not found
        /// in learnGtList. For "101,-1,102", slots 0 and 2 hold the learned records with those keys
        /// and slot 1 stays null.
        /// </summary>
        private void InitRoleGtArr(RoleVO roleVo, string[] strArray)
        {
            roleVo.gtArr = new gt[3];
            for (int i = 0; i < strArray.Length; i++)
            {
                if (strArray[i] != "-1")
                    roleVo.gtArr[i] = GetGtFromLearnGtById(roleVo, int.Parse(strArray[i]));
            }
        }

        /// <summary>
        /// type selects which of skillArr0, skillArr1 or skillArr2 receives the six-slot array; any
        /// other type builds the array but assigns it nowhere. Slots resolve the same way as in
        /// InitRoleGtArr.
        /// </summary>
        private void InitRoleSkillArr(RoleVO roleVo, string[] strArray, int type)
        {
            skill[] mArray = new skill[6];
            for (int i = 0; i < strArray.Length; i++)
            {
                if (strArray[i] != "-1")
                {
                    mArray[i] = GetSkillFromLearnSkillById(roleVo, int.Parse(strArray[i]));
                }
            }

            switch (type)
            {
                case 0:
                    roleVo.skillArr0 = mArray;
                    break;
                case 1:
                    roleVo.skillArr1 = mArray;
                    break;
                case 2:
                    roleVo.skillArr2 = mArray;
                    break;
            }
        }

        /// <summary>
        /// Linear search that returns the first learned record whose Key matches, or null. The
        /// returned record is the instance held in learnGtList, so the slot and the list share it.
        /// </summary>
        private gt GetGtFromLearnGtById(RoleVO roleVo, int id)
        {
            foreach (var vo in roleVo.learnGtList)
            {
                if (vo.Key == id)
                {
                    return vo;
                }
            }

            return null;
        }

        /// <summary>
        /// Skill counterpart of the search above: first match by Key from learnSkillList, or null.
        /// </summary>
        private skill GetSkillFromLearnSkillById(RoleVO roleVo, int id)
        {
            foreach (var vo in roleVo.learnSkillList)
            {
                if (vo.Key == id)
                {
                    return vo;
                }
            }

            return null;
        }


        /// <summary>
        /// Copies DDRoles into a new list sorted by lv in descending order, by negating the
        /// ascending comparison; List.Sort is not stable, so roles of equal level have no fixed
        /// order.
        /// </summary>
        public List<RoleVO> GetAllRoleList()
        {
            var tempList = DDRoles.Values.ToList();

            tempList.Sort((x, y) => { return -x.lv.CompareTo(y.lv); });
            return tempList;
        }

        /// <summary>
        /// Keeps roles with isDeath -1 whose workType is either 0 or the requested value; passing 0
        /// returns only roles with workType 0.
        /// </summary>
        public List<RoleVO> GetFreeAndWorkTypeRoleList(int workType)
        {
            List<RoleVO> tempList = new List<RoleVO>();
            foreach (var roleVO in DDRoles.Values)
            {
                if (roleVO.isDeath != -1)
                    continue;

                if (roleVO.workType == 0 || roleVO.workType == workType)
                {
                    tempList.Add(roleVO);
                }
            }

            return tempList;
        }

        /// <summary>
        /// Applies the same isDeath -1 filter and then matches zhiwei exactly.
        /// </summary>
        public List<RoleVO> GetRoleByZhiwei(int zhiwei)
        {
            List<RoleVO> tempList = new List<RoleVO>();
            foreach (var roleVO in DDRoles.Values)
            {
                if (roleVO.isDeath != -1)
                    continue;

                if (roleVO.zhiwei == zhiwei)
                {
                    tempList.Add(roleVO);
                }
            }

            return tempList;
        }

        /// <summary>
        /// Walks every team in TeamModel regardless of type and returns the DDRoles entry for each
        /// member. A member in several teams is added once per team, and ids missing from DDRoles
        /// are logged and skipped.
        /// </summary>
        public List<RoleVO> GetMainRoles()
        {
            List<RoleVO> tempList = new List<RoleVO>();
            foreach (var teamData in _teamModel.TeamDatas)
            {
                foreach (var teamRoleData in teamData.TeamRoleDatas)
                {
                    if (DDRoles.ContainsKey(teamRoleData.RoleId))
                    {
                        tempList.Add(DDRoles[teamRoleData.RoleId]);
                    }
                    else
                        DebugTest.Error("队伍中没有此弟子，dbId:" + teamRoleData.RoleId);
                }
            }

            return tempList;
        }

        /// <summary>
        /// Counts roles at or above roleLv, including those whose isDeath is not -1.
        /// </summary>
        public int GetRoleCountByLv(int roleLv)
        {
            int tempCount = 0;
            foreach (var roleVO in DDRoles.Values)
            {
                if (roleVO.lv >= roleLv)
                    tempCount++;
            }

            return tempCount;
        }

        /// <summary>
        /// 获取弟子功法招式拥有的最大级数
        /// </summary>
        /// <param name="isGt">是否功法</param>
        /// <returns></returns>
        public int GetMaxGtGfLvInLearned(bool isGt)
        {
            // Starts at 0, so with no roles or no learned entries the result is 0; otherwise it is
            // the highest nowChong (when isGt) or skillLv across every learned list in DDRoles.
            int tempMaxLv = 0;
            foreach (var roleVO in DDRoles.Values)
            {
                if (isGt)
                {
                    foreach (var gxVo in roleVO.learnGtList)
                    {
                        tempMaxLv = tempMaxLv > gxVo.nowChong ? tempMaxLv : gxVo.nowChong;
                    }
                }
                else
                {
                    foreach (var gxVo in roleVO.learnSkillList)
                    {
                        tempMaxLv = tempMaxLv > gxVo.skillLv ? tempMaxLv : gxVo.skillLv;
                    }
                }
            }

            return tempMaxLv;
        }


        /// <summary>
        /// 获取弟子 指定功法 的最大等级
        /// </summary>
        /// <param name="gtId"></param>
        /// <returns></returns>
        public int GetSpecificGtMaxLv(int gtId)
        {
            // Takes the highest nowChong among learned gt records whose Key equals gtId in any
            // DDRoles role, or 0 when no role has it.
            int lv = 0;
            foreach (var roleVO in DDRoles.Values)
            {
                foreach (var gxVo in roleVO.learnGtList)
                {
                    if (gxVo.Key == gtId)
                    {
                        lv = Mathf.Max(lv, gxVo.nowChong);
                    }
                }
            }

            return lv;
        }
    }
}
