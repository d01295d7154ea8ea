/*
 * Keeps the escort task record in EscortTaskModel in step with play and saves it through
 * KeyValueSaveLoadService after each change. RefreshEscortTask resets the record to an unaccepted
 * task. StatusChange moves the status along 0→1→2→3, or from 2 to 4, and pays the reward on
 * reaching 3. ToBattle rolls a random encounter while an escort is in progress, and gameUpdate
 * reads two debug keys.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class EscortTaskService : MVCSService
    {
        private GameModel _gameModel;
        private MapModel _mapModel;
        private ConfigModel _configModel;
        private KeyValueSaveLoadService _keyValueSaveLoadService;
        private FightReadyService _fightReadyService;
        private EscortTaskModel _escortTaskModel;
        /// <summary>
        /// Resolves the models and services by name, and every other member reads these fields, so
        /// init must run first.
        /// </summary>
        protected override void init()
        {
            _escortTaskModel = (EscortTaskModel)getModel("EscortTaskModel");
            _gameModel = (GameModel)getModel("GameModel");
            _mapModel = (MapModel)getModel(MapModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _keyValueSaveLoadService = (KeyValueSaveLoadService)getService(KeyValueSaveLoadService.NAME);
            _fightReadyService = (FightReadyService)getService(FightReadyService.NAME);
        }
        public void Save()
        {
            _keyValueSaveLoadService.Save("EscortTaskData", _escortTaskModel.DataToString());
        }
        // 刷新
        public void RefreshEscortTask()
        {
            // Replaces the record as a whole, so status, level and VoId from the previous task are
            // dropped. With Lv.Default, StatusChange(1) leaves the new task unaccepted until a
            // real level is passed.
            _escortTaskModel.EscortTaskData = new EscortTaskData()
            {
                //第一次设置默认vo, 必须与Default一致
                Id = "0",
                Lv = Lv.Default,
                Status = 0,
                ReceiveTime = _gameModel.CurrentServerTime,
                NextRefreshTime = TimeUtil.GetNextDayTaskTime(_gameModel.CurrentServerTime, 8),
                ReceiveNpc = 83,
            };
            // 将任务数据保存下来
            Save();
            DebugTest.Error($"刷新护送任务:Npc:{_escortTaskModel.EscortTaskData.ReceiveNpc}");
        }

        /// <summary>
        /// Applies a requested status only when the current status is its single allowed
        /// predecessor, so repeated or out-of-order calls change nothing. For example, a call with
        /// 3 while the status is 1 leaves it at 1. Values outside 1 to 4 are logged and return
        /// before saving, while ignored transitions still save.
        /// </summary>
        public void StatusChange(int status, Lv lv = Lv.Default)
        {
            if (!new int[] { 1, 2, 3, 4 }.Contains(status))
            {
                DebugTest.Error($"护送任务状态更新错误,status:{status}");
                return;
            }
            switch (status)
            {
                case 1:
                    // 如果当前状态为未接取，并且有新的任务配置Id，改为进行中，其他情况不动
                    if (_escortTaskModel.EscortTaskData.Status == 0 && lv != Lv.Default)
                    {
                        _escortTaskModel.EscortTaskData.Status = 1;
                        _escortTaskModel.EscortTaskData.Lv = lv;
                        _escortTaskModel.EscortTaskData.VoId=_escortTaskModel.GetVoId();
                    }
                    break;
                case 2:
                    // 如果当前状态为进行中，改为已完成，其他情况不动
                    if (_escortTaskModel.EscortTaskData.Status == 1)
                    {
                        _escortTaskModel.EscortTaskData.Status = 2;
                    }
                    break;
                case 3:
                    // 如果当前状态为已完成，改为领取奖励，其他情况不动
                    if (_escortTaskModel.EscortTaskData.Status == 2)
                    {
                        // The award is paid before the status changes and the count is
                        // incremented. The payout range and the CompleteCount slot are both keyed
                        // by the task's current Lv.
                        GetAward();
                        _escortTaskModel.EscortTaskData.Status = 3;
                        _escortTaskModel.CompleteCount[_escortTaskModel.EscortTaskData.Lv]++;
                    }
                    break;
                case 4:
                    // 如果当前状态为已完成，改为失败，可能是作弊
                    if (_escortTaskModel.EscortTaskData.Status == 2)
                    {
                        _escortTaskModel.EscortTaskData.Status = 4;
                    }
                    break;
            }
            // 将任务数据保存
            Save();
        }

        /// <summary>
        /// Returns true only when a fight was started. No roll happens in fly mode or when curMapId
        /// is -1. Otherwise the map must allow monster triggers, an escort must be in progress, the
        /// battle count must be below its maximum, and GLRand.IsSelectProbability(0.1) must pass.
        /// </summary>
        public bool ToBattle()
        {
            if (_mapModel.IsFlyModel || _mapModel.curMapId == -1)
            {
                return false;
            }
            if (_configModel.MapConfigDic[_mapModel.curMapId].CanTriggerMonster1 &&
                _escortTaskModel.IsInEscortTask &&
                _escortTaskModel.CurrentBattleCount < _escortTaskModel.MaxBattleCount &&
                GLRand.IsSelectProbability(0.1))
            {
                // Map touch is disabled, the UI refreshed and player movement halted before
                // GotoFight, so the fight begins with the player stopped.
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                dispatchEvent(GlobalEvent.MAP_EVENT_REFRESH_UI, 0);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
                FightReadyData data = new FightReadyData
                {
                    // 对应 编号为 3 的 遭遇战 的怪物
                    mapMonsterId = 3,
                    fightType = 0
                };
                _fightReadyService.GotoFight(data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws an amount from GLRand between AwardRmbMin and AwardRmbMax for the current Lv, adds
        /// it to rmb and shows it in a toast. With a range of 10 to 20 and a draw of 14, rmb grows
        /// by 14.
        /// </summary>
        private void GetAward()
        {
            int awardRmbMin = _escortTaskModel.EscortTaskUtils[_escortTaskModel.EscortTaskData.Lv].AwardRmbMin;
            int awardRmbMax = _escortTaskModel.EscortTaskUtils[_escortTaskModel.EscortTaskData.Lv].AwardRmbMax;
            int awardRmb = (int)GLRand.GetRandomNumber(awardRmbMin, awardRmbMax);
            _gameModel.rmb += awardRmb;
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"仙玉x{awardRmb}");
        }




        /// <summary>
        /// Polled every frame: releasing P logs the current record, and releasing O forces a reset
        /// through RefreshEscortTask, which also saves.
        /// </summary>
        protected override void gameUpdate()
        {
            if (Input.GetKeyUp(KeyCode.P))
            {
                DebugTest.Error($"当前护送数据:{_escortTaskModel.EscortTaskData}");
            }
            if (Input.GetKeyUp(KeyCode.O))
            {
                RefreshEscortTask();
            }
        }

    }
}
