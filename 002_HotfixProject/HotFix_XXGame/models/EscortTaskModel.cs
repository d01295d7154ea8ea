/*
 * Tracks the current escort task, per-level completion counts and a battle count, and persists
 * them as JSON. init caches the config and game models, creates an empty task list for each Lv
 * except Default and fills the award table. A new player goes through InitData, which zeroes the
 * counters and has EscortTaskService refresh the task. A returning player goes through LoadData,
 * which restores the saved state and starts a one-second timer that asks the service for a refresh
 * once the server time reaches NextRefreshTime.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using ILRuntimeMVCS;
using LitJson;


namespace HotFix_XXGame.models
{
    /// <summary>
    /// Pairs a level with a minimum and a maximum award amount.
    /// </summary>
    public class EscortTaskUtil
    {
        public Lv Lv { get; set; }
        public int AwardRmbMin { get; set; }
        public int AwardRmbMax { get; set; }

        public EscortTaskUtil(Lv lv, int awardRmbMin, int awardRmbMax)
        {
            Lv = lv;
            AwardRmbMin = awardRmbMin;
            AwardRmbMax = awardRmbMax;
        }
    }

    public class EscortTaskModel: MVCSModel
    {
        public const string Key = "EscortTaskData";
        public Dictionary<int, EscortTaskVo> EscortTaskVoDic
        {
            // Reads through the ConfigModel cached in init, so it is only usable after init has
            // run.
            get { return _configModel.EscortTaskVoDic; }
        }
        /// <summary>
        /// Holds one list per Lv except Default once init has run; GetVoId reads the list for the
        /// current task's level.
        /// </summary>
        public Dictionary<Lv, List<EscortTaskVo>> EscortTaskVoDicByLv = new Dictionary<Lv, List<EscortTaskVo>>();
        public Dictionary<int, string> ReceiveNpc=new Dictionary<int, string>();

        public EscortTaskData EscortTaskData { get; set; } = new EscortTaskData();
        public Dictionary<Lv, int> CompleteCount { get; set; } = new Dictionary<Lv, int>();
        public int CurrentBattleCount { get; set; }
        public int MaxBattleCount
        {
            get { return 5; }
        }

        private ConfigModel _configModel;
        private GameModel _gameModel;
        public Dictionary<Lv, EscortTaskUtil> EscortTaskUtils { get; } = new Dictionary<Lv, EscortTaskUtil>();

        /// <summary>
        /// Adds a zero count for each Lv except Default, so it expects CompleteCount to be empty,
        /// and then triggers the first task refresh.
        /// </summary>
        public void InitData()
        {
            foreach (Lv lv in Enum.GetValues(typeof(Lv)))
            {
                if(lv==Lv.Default) continue;
                CompleteCount.Add(lv,0);
            }
            ((EscortTaskService)MVCSBaseData.serviceDic["EscortTaskService"]).RefreshEscortTask();
        }

        public void LoadData(string json)
        {
            DebugTest.Error("加载护送任务数据:"+json);
            StringToData(json);
            ((TimerSystemService)MVCSBaseData.serviceDic["TimerSystemService"]).AddTimeTask(TimerTaskKey.EscortTaskRefresh,TimeOut,null,1,-1,PeTimerUnit.Second);
        }

        /// <summary>
        /// Runs on every timer tick and calls the refresh only once the server time reaches the
        /// stored NextRefreshTime.
        /// </summary>
        private void TimeOut(object o)
        {
            if (_gameModel.CurrentServerTime >= EscortTaskData.NextRefreshTime)
            {
                ((EscortTaskService)MVCSBaseData.serviceDic["EscortTaskService"]).RefreshEscortTask();
            }
        }

        public override void init()
        {
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            _gameModel = (GameModel) getModel(GameModel.NAME);
            foreach (Lv lv in Enum.GetValues(typeof(Lv)))
            {
                if(lv==Lv.Default) continue;
                EscortTaskVoDicByLv.Add(lv,new List<EscortTaskVo>());
            }
            // Award ranges rise with the key level, from 5 to 10 for Fan up to 60 to 80 for Tian.
            EscortTaskUtils.Add(Lv.Fan,new EscortTaskUtil(Lv.Tian,5,10));
            EscortTaskUtils.Add(Lv.Huang,new EscortTaskUtil(Lv.Tian,15,25));
            EscortTaskUtils.Add(Lv.Xuan,new EscortTaskUtil(Lv.Tian,30,35));
            EscortTaskUtils.Add(Lv.Di,new EscortTaskUtil(Lv.Tian,45,55));
            EscortTaskUtils.Add(Lv.Tian,new EscortTaskUtil(Lv.Tian,60,80));
        }

        /// <summary>
        /// Stores the task under Data, the completion counts under Counter and the battle count at
        /// the top level; StringToData reads the same keys.
        /// </summary>
        public string DataToString()
        {
            JsonData jd = new JsonData();
            jd["Data"] = JsonMapper.ToObject(JsonMapper.ToJson(EscortTaskData));
            jd["Counter"] = JsonMapper.ToObject(JsonMapper.ToJson(CompleteCount));
            jd["CurrentBattleCount"] = CurrentBattleCount;
            return jd.ToJson();
        }

        private void StringToData(string json)
        {
            JsonData jd = JsonMapper.ToObject(json);
            EscortTaskData = JsonMapper.ToObject<EscortTaskData>(jd["Data"].ToJson());
            JsonData jd2 = jd["Counter"];
            // Like InitData, this adds one entry per Lv except Default, so it also expects
            // CompleteCount to be empty.
            foreach (Lv lv in Enum.GetValues(typeof(Lv)))
            {
                if(lv==Lv.Default) continue;
                CompleteCount.Add(lv,MyString.GetValueInt(jd2,lv.ToString()));
            }
            CurrentBattleCount = MyString.GetValueInt(jd, "CurrentBattleCount");
        }

        /// <summary>
        /// Collects the keys of tasks at the current task's level whose ReceiveNpc matches the
        /// current one, and returns one of them picked at random by GLRand.RandList.
        /// </summary>
        public int GetVoId()
        {
            List<int> tempList=new List<int>();
            foreach (var vo in EscortTaskVoDicByLv[EscortTaskData.Lv])
            {
                if (vo.ReceiveNpc == EscortTaskData.ReceiveNpc)
                {
                    tempList.Add(vo.Key);
                }
            }
            
            return GLRand.RandList<int>(tempList);
        }

        public bool IsInEscortTask
        {
            // Status 2 is the only value treated as an escort in progress.
            get { return EscortTaskData.Status == 2; }
        }
    }
}
