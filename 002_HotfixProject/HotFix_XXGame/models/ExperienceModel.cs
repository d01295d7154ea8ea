/*
 * Manages a daily board of experience tasks, stored in ExperienceDataDic under keys 0 to
 * ShowCount-1, and settles tasks that have finished. The board's size and task levels follow the
 * highest jj among the roles in NewRoleModel, while durations, rewards and task choices come from
 * ConfigModel tables. When RefreshTime has passed, InitData regenerates the board through GetData.
 * It then either starts fresh data or restores saved JSON through JsonToData, which also ends any
 * role's task whose time has run out. DataToJson writes the form that JsonToData reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;

namespace HotFix_XXGame.models {
    /// <summary>
    /// One slot on the board. EndTime holds a duration that is added to the assigned role's
    /// weipaiStartTime, not an absolute time, and DiZiName links the slot to a role by name.
    /// </summary>
    public class ExperienceData {
        public int Id;
        public int Status;
        public int EndTime;
        public int ExperienceId;
        public int Jj;
        public string DiZiName;

        public ExperienceData(int id, int status, int endTime, int experienceId, int jj, string name) {
            Id = id;
            Status = status;
            EndTime = endTime;
            ExperienceId = experienceId;
            Jj = jj;
            DiZiName = name;
        }

    }


    public class ExperienceModel : MVCSModel {
        public static string NAME = "ExperienceModel";

        public const string Key = "Experience";

        public Dictionary<int, RoleVO> ExperienceRoles { get; } = new Dictionary<int, RoleVO>();


        private NewRoleModel _newRoleModel
        {
            get { return (NewRoleModel)getModel(NewRoleModel.NAME); }
        }

        private ConfigModel _configModel
        {
            get { return (ConfigModel)getModel(ConfigModel.NAME); }
        }

        private GameModel gameModel
        {
            get { return (GameModel)getModel(GameModel.NAME); }
        }

        private ExperienceService experienceService
        {
            get { return (ExperienceService)MVCSBaseData.serviceDic[ExperienceService.NAME]; }
        }

        public Dictionary<int, ExperienceData> ExperienceDataDic = new Dictionary<int, ExperienceData>();
        public RoleVO _tempRole;
        public int refreshCount;
        public int ShowCount;
        public int curMaxJJ;
        public int RefreshTime;
        public int RenWuNum;

        public override void init() {
         
        }

        /// <summary>
        /// RefreshTime starts at 0, so on the first call this branch runs and GetData builds a
        /// board before any saved JSON is read; a later JsonToData clears that board and replaces
        /// it.
        /// </summary>
        public void InitData(string info) {
            if (RefreshTime <= gameModel.CurrentServerTime) {
                RefreshTime = TimeUtil.GetNextDayTaskTime(gameModel.CurrentServerTime, 8);
                GetData();
                experienceService.SendMsg();
            }

            // With no saved data, the refresh count is zeroed, the show count is taken from config
            // for the current highest jj, and the service is asked to refresh with 2.
            if (info == "{}" || info == "" || info == "[]") {                
                //进行数据初始化（刷新次数）
                getCurMaxjj();
                Debug.LogError(string.Format("111111111_{0}", curMaxJJ));
                ShowCount = _configModel.ExperienceCount[curMaxJJ];
                refreshCount = 0;
                RefreshTime = TimeUtil.GetNextDayTaskTime(gameModel.CurrentServerTime, 8);
                ((ExperienceService)MVCSBaseData.serviceDic[ExperienceService.NAME]).Refresh(2);
            } else {
                DebugTest.Error("******" + info);
                JsonToData(info);
            }
        }

        /// <summary>
        /// Only raises curMaxJJ and never lowers it, so a value loaded from a save or set earlier
        /// stays when every role's jj is lower.
        /// </summary>
        private void getCurMaxjj() {
            foreach (var item in _newRoleModel.DDRoles.Values) {
                if (item.jj > curMaxJJ)
                {
                    curMaxJJ = item.jj;
                }
            }
        }

        public string DataToJson() {
            JsonData data = new JsonData();
            data["maxjj"] = curMaxJJ;
            data["showCount"] = ShowCount;
            data["refNum"] = refreshCount;
            data["refTime"] = RefreshTime;
            data["Extra"] = JsonMapper.ToObject(JsonMapper.ToJson(ExperienceDataDic.Values.ToList()));//数组
            return data.ToJson();
        }

        /// <summary>
        /// Clears the board before loading so that entries from an earlier GetData do not collide
        /// with the saved keys.
        /// </summary>
        private void JsonToData(string json) {
            ExperienceDataDic.Clear();
            JsonData data = JsonMapper.ToObject(json);         
            curMaxJJ = MyString.GetValueInt(data, "maxjj");
            ShowCount = MyString.GetValueInt(data, "showCount");
            refreshCount = MyString.GetValueInt(data, "refNum");
            RefreshTime = MyString.GetValueInt(data, "refTime");
            foreach (JsonData item in data["Extra"]) {
                int id = MyString.GetValueInt(item, "Id");
                int status = MyString.GetValueInt(item, "Status");
                int endTime = MyString.GetValueInt(item, "EndTime");
                int expId = MyString.GetValueInt(item, "ExperienceId");
                int jj = MyString.GetValueInt(item, "Jj");
                string zdName = MyString.GetValueString(item, "DiZiName");
                ExperienceData data2 = new ExperienceData(id, status, endTime, expId, jj, zdName);
                ExperienceDataDic.Add(data2.Id, data2);             
                foreach (var roleItem in _newRoleModel.DDRoles.Values) {
                    if (roleItem.name == zdName) {
                        // A role matched by name whose start time plus the slot's duration is
                        // already past has its task ended now; for example, a start of 1000 and a
                        // duration of 600 end the task at any time after 1600.
                        if (roleItem.weipaiStartTime + endTime < gameModel.CurrentServerTime) {
                            experienceService.EndRenWu(roleItem, id);
                        }
                    }
                }                
            }
            // A saved refresh time in the past re-enters InitData with an empty string; its first
            // branch regenerates the board, and its empty-data branch then resets the counters.
            if(RefreshTime < gameModel.CurrentServerTime) {
                InitData("");
            }
        }

        /// <summary>
        /// Picks ShowCount tasks from the config entries whose minJj is at most curMaxJJ and fills
        /// keys 0 to ShowCount-1.
        /// </summary>
        public void GetData() {
            getCurMaxjj();
            ShowCount = _configModel.ExperienceCount[curMaxJJ];         
            //拿到满足随机池的所有编号 
            List<int> list = new List<int>();
            foreach (var item in _configModel.ExperienceVODic) {
                if (item.Value.minJj <= curMaxJJ) {
                    list.Add(item.Key);
                }
            }
            var config = _configModel.ExperienceVODic;
            //轮转ShowCount次，使用GLRand随机出ExperienceVODic的Value添加进ExperienceDataDic
            for (int i = 0; i < ShowCount; i++) {
                int n = GLRand.RandList<int>(list);             
                ExperienceVO experVo = config[n];

                // Unity's integer Random.Range excludes the upper bound, so the level falls from
                // two below to two above curMaxJJ, clamped to 0 at the bottom. For example,
                // curMaxJJ 5 gives 3 to 7, while 7 or more uses an upper bound of 10, so 7 gives 5
                // to 9.
                int jj = UnityEngine.Random.Range(curMaxJJ - 2 < 0 ? 0 : curMaxJJ - 2, curMaxJJ + 2 >= 9 ? 10 : curMaxJJ + 3);
                // A fixed jj in the config overrides the random level, and the level is then
                // raised to at least minJj.
                if (experVo.jj != 0) jj = experVo.jj;
                if (experVo.minJj > jj) jj = experVo.minJj;

                // New slots start with status -1 and an empty role name; the duration adds the
                // task's extra time to the base time for its level.
                ExperienceData data = new ExperienceData(i, -1, experVo.extraTime + _configModel.ExperienceBaseTime[jj], experVo.Key, jj, "");
                Debug.Log("uuuuuuuuuuuuuuuu走到了" + i + "函数");
                //结算
                if (ExperienceDataDic.ContainsKey(i)) {
                    ExperienceData data2 = ExperienceDataDic[i];
                    if (data2.Status != 0) {
                        //获得经验刷新应该刷新但没刷新，进行结算
                        if (data2.Status == 2) {
                            int ytxMoney = config[data2.ExperienceId].awardCount[0] + _configModel.ExperienceBaseAward[data2.Jj];
                            gameModel.money += ytxMoney;
                            foreach (RoleVO roleItem in _newRoleModel.DDRoles.Values) {
                                if (roleItem.name == data2.DiZiName) {
                                    roleItem.workChildType = 0;
                                    roleItem.workType = 0;
                                }
                            }
                            Dispatcher.getInstance().dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石  +{0}", ytxMoney)); 
                            Debug.Log("跑到了第" + i + "个函数");
                        }
                        ExperienceDataDic[i] = data;
                    }
                } else {
                    ExperienceDataDic.Add(i, data);
                }          
            }
        }

    }

}
