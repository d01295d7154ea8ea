/*
 * Runs a random "lot draw". A draw picks one of the distinct configured types, then a level using
 * the per-level probability weights, then a matching entry id. It stores that id and the server
 * time in the lot draw model, then notifies the achievement and adventure systems. A one-second
 * timer clears the id once the model reports no effect time left, and removes itself. The model
 * state can be sent to the server as JSON inside a protobuf packet; init must run first because it
 * fetches every model and service used.
 */
using Google.Protobuf;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame
{
    public class LotDrawService : MVCSService
    {
        public static string NAME = "LotDrawService";

        #region property variable

        LotDrawModel _lotDrawModel;
        ConfigModel _configModel;
        GameModel _gameModel;
        AdventureModel _adventureModel;

        TimerSystemService _timerSystemService;

        #endregion



        #region mvcs method

        protected override void init()
        {
            this._lotDrawModel = this.getModel(LotDrawModel.NAME) as LotDrawModel;
            this._configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;

            _timerSystemService = this.getService(TimerSystemService.NAME) as TimerSystemService;
        }

        #endregion

        #region interface function

        public void StartTimer()
        {
            // Ticks every second under the lot draw key, which GetLotLeftTimeEffect later uses to
            // delete this same task.
            _timerSystemService.AddTimeTask(TimerTaskKey.LotDrawTimer, GetLotLeftTimeEffect, null, 1, -1, PeTimerUnit.Second);
        }

        public void OnDrawLot()
        {
            // Duplicates are dropped so a type listed by many entries appears only once in the
            // list handed to the random pick.
            var typeList = new List<int>();
            foreach (var item in _configModel.LotDrawVoDic)
            {
                if (!typeList.Contains(item.Value.type))
                    typeList.Add(item.Value.type);
            }

            int type = GLRand.Rand(typeList);

            int lv = GetLvByType(type);

            _lotDrawModel.LastDrawTime = (int)_gameModel.serverTime;
            _lotDrawModel.CurrentLotDrawVoId = GetId(type, lv);
           
            AchievementService ser = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            ser.LotDrawAchievement(lv);

            _adventureModel.InformAdventureAll(AdventureCheckType.UseLotEffect, 0);
            DebugTest.Print("触发气运转盘随机事件");
        }

        public void GetLotLeftTimeEffect(object arg)
        {
            // Clearing the id and deleting the timer ends the draw's effect; no further ticks run
            // until StartTimer is called again.
            if (_lotDrawModel.EffectLeftTime <= 0)
            {
                _lotDrawModel.CurrentLotDrawVoId = 0;
                _timerSystemService.DeleteTimeTask(TimerTaskKey.LotDrawTimer);
            }
        }

        public void SendLotMsg()
        {
            WebSocketService service = (WebSocketService)getService(WebSocketService.NAME);

            //发送转盘数据
            Packet packkit = new Packet() { Command = Command.CmdSaveLuckyDraw };

            LuckyDrawInfo signInfo = new LuckyDrawInfo();
            // The JSON from LotToJson goes into LuckyDrawInfo, whose bytes become the body of the
            // outer Packet.
            signInfo.ExInfo = LotToJson();

            byte[] signInfoArray = signInfo.ToByteArray();
            packkit.Body = Google.Protobuf.ByteString.CopyFrom(signInfoArray);

            byte[] packkitArrary = packkit.ToByteArray();

            service.sendMsg(packkitArrary);

        }
        #endregion

        int GetLvByType(int type)
        {
            var wherelotDrawVos = _configModel.LotDrawVoDic.Values.Where(q => q.type == type);
            var rateDic = new Dictionary<int, float>();
            foreach (var item in wherelotDrawVos)
            {
                // Only the first entry seen for each level supplies its probability; later entries
                // with the same level add no weight.
                if (!rateDic.ContainsKey(item.lv))
                    rateDic.Add(item.lv, item.probability);
            }

            return GLRand.Rand(rateDic);
        }

        int GetId(int type, int lv)
        {
            try
            {
                // Chooses among entries matching both type and level and returns its key; on any
                // exception, such as no match, it logs and returns 0.
                return GLRand.RandList(_configModel.LotDrawVoDic.Values.Where(q => q.type == type && q.lv == lv)).Key;
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError(string.Format("LotDrawService.GetId    type:{0},lv:{1},错误消息：{2}", type, lv, ex.Message));
                return 0;
            }
        }

        string LotToJson()
        {
            var jsd = new JsonData();
            jsd["CurrentLotDrawVoId"] = _lotDrawModel.CurrentLotDrawVoId;
            jsd["LastDrawTime"] = _lotDrawModel.LastDrawTime;
            jsd["BulidingType"] = _lotDrawModel.BulidingType;
            jsd["ResourceType"] = _lotDrawModel.ResourceType;
            jsd["GoodsDisCount"] = _lotDrawModel.GoodsDisCount;
   
            // Unescape turns escape sequences written by ToJson, such as non-ASCII characters,
            // back into plain text.
            return Regex.Unescape(jsd.ToJson());
        }

        public bool IsCanDrawLot()
        {
            // Same condition under which the timer callback clears the current draw.
            return _lotDrawModel.EffectLeftTime <= 0;
        }
    }
}
