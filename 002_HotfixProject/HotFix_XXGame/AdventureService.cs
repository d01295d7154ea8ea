/*
 * Watches accumulated play time on every update and asks AdventureModel.InformAdventureAll to
 * trigger adventure events when set thresholds are reached. Each update first adds the frame's
 * delta to DaDianTime or MapTime, chosen by GameModel.TimeAddType. It then checks five tiers for
 * each of those counters, and advances DayTime, firing an event whenever DayTime crosses one of
 * six minute marks. Every 901 updates it also scans roles in workType 300 and requests event 7
 * once per role and start time. The counters live on GameModel, while the fired flags and recorded
 * keys are kept here.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame
{
    public class AdventureService : MVCSService
    {
        public static string NAME = "AdventureService";
        private AdventureModel _adventureModel;
        private GameModel _gameModel;
        private NewRoleModel _newRoleModel;
        private WebSocketService _webSocketService;

        /// <summary>
        /// Index k marks the k-th MapTime tier (300, 600, 1200, 1800, 3600 seconds) as fired;
        /// nothing in this class clears a flag, so each tier fires at most once per service
        /// instance.
        /// </summary>
        private bool[] _mapTimeTrigger; //进入地图 定时触发
        private bool[] _daDianTimeTrigger; //其他功能 定时触发
        /// <summary>
        /// Keys of the form DBId_yunYouStartTime for roles whose event 7 was accepted; a new start
        /// time gives a new key, so the same role can trigger again later.
        /// </summary>
        private List<string> _yunYouTrigger; //云游状态 定时触发

        /// <summary>
        /// Minute mark to adventure id for DayTime, compared against minutes × 60, so key 20 fires
        /// id 403 at 1200 seconds.
        /// </summary>
        private Dictionary<int, int> _adventureTypeDayTime;
        
        private int _index;
        private int _maxIndex;

        protected override void init()
        {
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;

            _mapTimeTrigger = new bool[5];
            _daDianTimeTrigger = new bool[5];
            _yunYouTrigger = new List<string>();
            _adventureTypeDayTime = new Dictionary<int, int>()
            {
                {120, 406},
                {60, 405},
                {30, 404},
                {20, 403},
                {10, 402},
                {5, 401}
            };
            
            _index = 0;
            // gameUpdate counts _index from 0 up to 900 and runs YunYouIngJudge on the following
            // call, so the role scan happens once every 901 updates.
            _maxIndex = 60 * 15;
        }

        protected override void gameUpdate()
        {
            AddTime();
            JudgeMapTimeAdventure();
            JudgeDaDianTimeAdventure();
            JudgeDayTimeAdventure();

            if (_index < _maxIndex)
            {
                _index += 1;
                return;
            }

            _index = 0;
            YunYouIngJudge();
        }

        private void AddTime()
        {
            // Values other than 1 or 2 add nothing here; DayTime is advanced separately in
            // JudgeDayTimeAdventure whatever this type is.
            switch (_gameModel.TimeAddType)
            {
                case 0:
                    return;
                case 1:
                    _gameModel.DaDianTime += Time.deltaTime;
                    break;
                case 2:
                    _gameModel.MapTime += Time.deltaTime;
                    break;
            }
        }

        private void
            JudgeDaDianTimeAdventure()
        {
            // Tiers are tested from highest to lowest and the else-if chain fires at most one per
            // call: with DaDianTime already at 4000 and no tier fired, id 205 fires now, then 204,
            // 203, 202 and 201 on the next four calls.
            if (_gameModel.DaDianTime >= 3600 && !_daDianTimeTrigger[4])
            {
                _adventureModel.InformAdventureAll(205);
                _daDianTimeTrigger[4] = true;
            }
            else if (_gameModel.DaDianTime >= 1800 && !_daDianTimeTrigger[3])
            {
                _adventureModel.InformAdventureAll(204);
                _daDianTimeTrigger[3] = true;
            }
            else if (_gameModel.DaDianTime >= 1200 && !_daDianTimeTrigger[2])
            {
                _adventureModel.InformAdventureAll(203);
                _daDianTimeTrigger[2] = true;
            }
            else if (_gameModel.DaDianTime >= 600 && !_daDianTimeTrigger[1])
            {
                _adventureModel.InformAdventureAll(202);
                _daDianTimeTrigger[1] = true;
            }
            else if (_gameModel.DaDianTime >= 300 && !_daDianTimeTrigger[0])
            {
                _adventureModel.InformAdventureAll(201);
                _daDianTimeTrigger[0] = true;
            }
        }

        private void JudgeMapTimeAdventure()
        {
            // Same one-per-call descending scheme as the DaDian tiers, with ids 301 to 305.
            if (_gameModel.MapTime >= 3600 && !_mapTimeTrigger[4])
            {
                _adventureModel.InformAdventureAll(305);
                _mapTimeTrigger[4] = true;
            }
            else if (_gameModel.MapTime >= 1800 && !_mapTimeTrigger[3])
            {
                _adventureModel.InformAdventureAll(304);
                _mapTimeTrigger[3] = true;
            }
            else if (_gameModel.MapTime >= 1200 && !_mapTimeTrigger[2])
            {
                _adventureModel.InformAdventureAll(303);
                _mapTimeTrigger[2] = true;
            }
            else if (_gameModel.MapTime >= 600 && !_mapTimeTrigger[1])
            {
                _adventureModel.InformAdventureAll(302);
                _mapTimeTrigger[1] = true;
            }
            else if (_gameModel.MapTime >= 300 && !_mapTimeTrigger[0])
            {
                _adventureModel.InformAdventureAll(301);
                _mapTimeTrigger[0] = true;
            }
        }

        private void JudgeDayTimeAdventure()
        {
            var oldTime = _gameModel.DayTime;
            _gameModel.DayTime += Time.deltaTime;
            
            JudgeDayTimeAdventureUtil(120, oldTime, _gameModel.DayTime);
            JudgeDayTimeAdventureUtil(60, oldTime, _gameModel.DayTime);
            JudgeDayTimeAdventureUtil(30, oldTime, _gameModel.DayTime);
            JudgeDayTimeAdventureUtil(20, oldTime, _gameModel.DayTime);
            JudgeDayTimeAdventureUtil(10, oldTime, _gameModel.DayTime);
            JudgeDayTimeAdventureUtil(5, oldTime, _gameModel.DayTime);
        }

        private void JudgeDayTimeAdventureUtil(int targetTime, float oldTime, float curTime)
        {
            // Fires only on the call where the value crosses the mark: old 299.98 and current
            // 300.01 fire id 401 for the 5-minute mark, and the next call does not. One large step
            // can fire several marks at once.
            if (curTime >= targetTime * 60 && oldTime < targetTime * 60)
            {
                _adventureModel.InformAdventureAll(_adventureTypeDayTime[targetTime]);
            }
        }
        private void YunYouIngJudge()
        {
            foreach (var roleVO in _newRoleModel.DDRoles.Values)
            {
                if (roleVO.workType == 300 && !_yunYouTrigger.Contains($"{roleVO.DBId}_{roleVO.yunYouStartTime}"))
                {
                    DebugTest.Print($"判断云游中触发随机事件,弟子id{roleVO.DBId},云游起始时间{roleVO.yunYouStartTime}");
                    // The key is stored only when InformAdventureAll returns true, so a refused
                    // request is retried on the next scan.
                    if (_adventureModel.InformAdventureAll(7))
                    {
                        _yunYouTrigger.Add($"{roleVO.DBId}_{roleVO.yunYouStartTime}");
                    }
                }
            }
        }
    }
}
