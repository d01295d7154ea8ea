/*
 * Runs tower-climb fights and the tower leaderboard. TowerFight copies the tower model's own and
 * enemy rosters into FightReadyModel, sets fight type 100, restores HP and assigns consecutive
 * positions. When FIGHT_OVER arrives with a result for a fight of type 100 or above, it revives
 * fallen roles and opens the end UI. On a win it also raises the single or multi level, then
 * reports type, level, outcome and elapsed server time through MDService. GetTowerRank sends a
 * request over the websocket. The reply comes back through netDataHandler, which rebuilds the
 * model's rank list and dispatches TOWER_RANK_UPDATE.
 */
using System;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame
{
    /// <summary>
    /// One leaderboard row, filled field by field from a rank entry in the server reply.
    /// </summary>
    public class TowerRankData
    {
        public int RankId;
        public int Floor;
        public int Uid;
        public string Menpai;
        public string Avatar;
        public Sex Sex;
        public int Likes;

        public TowerRankData(int rankId, int floor, int uid, string menpai, string avatar, Sex sex, int likes)
        {
            RankId = rankId;
            Floor = floor;
            Uid = uid;
            Menpai = menpai;
            Avatar = avatar;
            Sex = sex;
            Likes = likes;
        }
    }
    /// <summary>
    /// 爬塔服务
    /// </summary>
    public class TowerClimbingService : MVCSService,INetDataHandler
    {
        public static string NAME = "TowerClimbingService";

        private FightReadyModel _frModel;
        private TowerClimbingModel _Towermodel;
        private WebSocketService _webSocketService;

        private GameModel _gameModel;

        protected override void init()
        {
            _frModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _Towermodel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            // Registering here routes incoming packets to netDataHandler.
            _webSocketService.register(this);
            addEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
        }

        /// <summary>
        /// 战斗开始
        /// </summary>
        public void TowerFight()
        {
            // Stores the start time so that FinghtEnd can compute the elapsed cost.
            _Towermodel.StartClimbingTime = _gameModel.CurrentServerTime;
            // Both dictionaries are cleared first because Dictionary.Add throws on a key left over
            // from the previous fight.
            _frModel.TowerRoleDic.Clear();
            _frModel.EnemyDic.Clear();

            // 100 marks a tower fight. fightOverHandler ignores results when FightType is below
            // 100.
            _frModel.FightType = 100;

            foreach (var kv in _Towermodel.TowerRoleDic)
            {
                _frModel.TowerRoleDic.Add(kv.Key, kv.Value);
            }

            foreach (var kv in _Towermodel.TowerEenmyRoleDic)
            {
                _frModel.EnemyDic.Add(kv.Key, kv.Value);
            }

            var placeIndex = 0;
            // Only keys 0 to Count−1 are visited. placeIndex skips null entries so positions stay
            // consecutive. For example, with keys 0, 1 and 2 where 1 is null, key 0 gets fightPos
            // 0 and key 2 gets fightPos 1.
            for (int i = 0; i < _frModel.TowerRoleDic.Count; i++)
            {
                if (_frModel.TowerRoleDic.ContainsKey(i) && _frModel.TowerRoleDic[i] != null)
                {
                    _frModel.TowerRoleDic[i].nowHp = _frModel.TowerRoleDic[i].hp;
                    _frModel.TowerRoleDic[i].fightPos = placeIndex;
                    placeIndex += 1;
                }
            }
        }

        /// <summary>
        ///  战斗结束
        /// </summary>
        /// <param name="gEvent"></param>
        private void fightOverHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;
            // The result codes are the ones in the log line below. Only 2 counts as a win.
            var result = (int)gEvent.data;

            Debug.Log($"塔战斗---【0平局  1输了  2赢了 3時間到 4逃跑】战斗结果類型:{result}");
            if (_frModel.FightType < 100) //跳过深渊战场逻辑
                return;
            _frModel.EnemyDic.Clear();
            foreach (var item in _frModel.TowerRoleDic.Values)
            {
                if (item == null) continue;
                // Roles with fightPos −1 are skipped. Roles at zero HP are restored to full hp.
                if (item.fightPos == -1) continue;
                if (item.nowHp <= 0)
                    item.nowHp = item.hp;
            }
            ShowFightOverUi(result==2);

        }

        private void ShowFightOverUi(bool isWin)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/towerFightEnd/TowerFightEndUI",uiCanvas.transform,TowerFightEndUI.NAME,isWin));
            FinghtEnd(isWin);
        }


        /// <summary>
        /// 战斗结束
        /// </summary>
        /// <param name="isWin"></param>
        private void FinghtEnd(bool isWin)
        {
            if (isWin)
            {
                if (_Towermodel.CurTowerType == 1)
                {
                    // CurTowerType 1 is single; any other value raises MultiLevel.
                    _Towermodel.SingleLevel++;
                }
                else
                {
                    _Towermodel.MultiLevel++;
                }
            }

            // Elapsed time is server time now minus the start stored by TowerFight. For example, a
            // start of 1000 and a current time of 1065 give a cost of 65. The start is then reset
            // to 0.
            int cost = _gameModel.CurrentServerTime - _Towermodel.StartClimbingTime;
            _Towermodel.StartClimbingTime = 0;
            var service = getService(MDService.NAME) as MDService;
            // After a win the reported level has already been incremented. The outcome is sent as
            // 1 for a win and 2 for anything else.
            service.sendTowerClimbing(_Towermodel.CurTowerType,
                _Towermodel.CurTowerType == 1
                    ? _Towermodel.SingleLevel
                    : _Towermodel.MultiLevel, isWin ? 1 : 2, cost);
        }


        public void GetTowerRank(int type)
        {
            ReqGetTowerRank req = new ReqGetTowerRank
            {
                Type = type
            };
            _webSocketService.SendMsg(Command.CmdGetTowerRank, req);
        }

        public void netDataHandler(Packet pkt)
        {
            Command msgID = pkt.Command;
            switch (msgID)
            {
                case Command.CmdGetTowerRank:
                {
                    var _climbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
                    // The list is cleared before refilling, so it holds only the latest reply.
                    _climbingModel.towerRankList.Clear();
                    var ack = AckGetTowerRank.Parser.ParseFrom(pkt.Body);

                    foreach (var rankInfo in ack.RankList)
                    {
                        _climbingModel.towerRankList.Add(new TowerRankData(rankInfo.RankId,rankInfo.Floor,rankInfo.Uid,rankInfo.Menpai,rankInfo.Avatar,rankInfo.Sex,rankInfo.Likes));
                    }

                    // The player's own rank, floor and today's likes come from the top-level reply
                    // fields, not from the list.
                    _climbingModel.MyRankIng = ack.RankId;
                    _climbingModel.MyLevle = ack.Floor;
                    _climbingModel.Today_Likes = ack.TodayLiked;
                    dispatchEvent(GlobalEvent.TOWER_RANK_UPDATE);
                }
                    break;

                default:
                    break;
            }
        }
    }
}
