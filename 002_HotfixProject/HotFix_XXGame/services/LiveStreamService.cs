/*
 * Manages live-stream rooms and a cloud card-draw betting quiz over the websocket. Each request
 * method wraps a protobuf request in a Packet tagged with a command and sends it through
 * WebSocketService. netDataHandler receives server replies, parses each body according to its
 * command and routes it to an On handler. Those handlers copy the activity id, type and end time
 * into LiveStreamModel and dispatch GlobalEvents to the views. init must run first, so that the
 * models and socket are set and this service is registered. While isRun is true, gameUpdate polls
 * each frame for the quiz end time, and StartCDCLogic then shows a confirm popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.globals;
using CoolFramework;
using Google.Protobuf;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// Implements INetDataHandler so that, once init registers it, WebSocketService can pass
    /// incoming Packets to netDataHandler.
    /// </summary>
    public class LiveStreamService : MVCSService ,INetDataHandler
    {
        /// <summary>
        /// Lookup key in the same pattern as the LiveStreamModel.NAME, GameModel.NAME and
        /// WebSocketService.NAME keys used in init.
        /// </summary>
        public static string NAME = "LiveStreamService";
        WebSocketService _webSocketService;
        /// <summary>
        /// Shared quiz state, written by OnLiveCreate, OnCdcCreate, OnCdcGuestDetail and
        /// JudgeStartCDC, and cleared by ResetModel in OnCmdCdcGuestDraw; StartCDCLogic reads
        /// CdcTotalNumber and CloudActId from it.
        /// </summary>
        public LiveStreamModel _liveStreamModel;
        /// <summary>
        /// Used here only for serverTime, which is compared against CdcEndTime to decide when the
        /// quiz ends.
        /// </summary>
        GameModel _gameModel;
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void init()
        {
            _liveStreamModel = getModel(LiveStreamModel.NAME) as LiveStreamModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            // A direct cast throws InvalidCastException on a wrong type, unlike the as casts
            // above, which yield null.
            _webSocketService = (WebSocketService)getService(WebSocketService.NAME);         
            // Without this registration, server replies never reach netDataHandler, and none of
            // the On handlers run.
            _webSocketService.register(this);
        }

        /// <summary>
        /// 游戏主循环执行函数
        /// </summary>
        public bool isRun = false;
        /// <summary>
        /// isRun defaults to false, so no end-time polling happens until some caller sets it.
        /// </summary>
        protected override void gameUpdate()
        {
            if (!isRun)
            {
                return;
            }

            // Checked every frame so the quiz starts within a frame of the server time reaching
            // CdcEndTime.
            JudgeStartCDC();
		}

        #region 协议解析
        /// <summary>
        /// 协议解析
        /// </summary>
        /// <param name="pkt"></param>
        public void netDataHandler(Packet pkt)
        {
            // A nonzero Result is an error reply; the body is not parsed, login errors are dropped
            // silently, and every other error is toasted and logged.
            if (pkt.Result != 0)
            {
                if (pkt.Command == Command.CmdLogin)
                {
                    return;
                }
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                UnityEngine.Debug.LogError("netDataHandler--CMD:" + pkt.Command + "  ERROR:" + pkt.Error);
                return;
            }

            // Each case parses pkt.Body with the generated protobuf parser for that command; any
            // command not listed falls to default and is ignored.
            switch (pkt.Command)
            {
                case Command.CmdLiveCreate:
                    {
                        LiveRoomData liveRoomData = Xiuxian.Zhangmen.Road.LiveRoomData.Parser.ParseFrom(pkt.Body);
                        OnLiveCreate(liveRoomData);
                    }
                    break;
                case Command.CmdLiveEnter:
                    {
                        // The enter reply's body is not read; only the success itself matters.
                        OnLiveEnter();
                    }
                    break;
                case Command.CmdLiveClose:
                    {
                        // Close replies and bet replies are only logged and change no model state.
                        UnityEngine.Debug.Log("服务端回调-关闭直播成功");
                    }
                    break;
                case Command.CmdLiveList:
                    {
                        AckLiveList ackLiveList = Xiuxian.Zhangmen.Road.AckLiveList.Parser.ParseFrom(pkt.Body);
                        OnLiveList(ackLiveList);
                    }
                    break;
                case Command.CmdCdcCreate:
                    {
                        LiveActivityInfo liveActivityInfo = Xiuxian.Zhangmen.Road.LiveActivityInfo.Parser.ParseFrom(pkt.Body);
                        OnCdcCreate(liveActivityInfo);
                    }
                    break;
                case Command.CmdCdcGuestDetail:
                    {
                        CdcGuestDetail cdcGuestDetail = Xiuxian.Zhangmen.Road.CdcGuestDetail.Parser.ParseFrom(pkt.Body);
                        OnCdcGuestDetail(cdcGuestDetail);
                    }
                    break;
                case Command.CmdCdcGetMyBet:
                    {
                        AckCdcGetMyBet ackCdcGetMyBet = Xiuxian.Zhangmen.Road.AckCdcGetMyBet.Parser.ParseFrom(pkt.Body);
                        OnCmdCdcGetMyBet(ackCdcGetMyBet);
                    }
                    break;
                case Command.CmdCdcGuestBet:
                    {
                        UnityEngine.Debug.Log("服务端回调-云抽卡竞猜下注成功");
                    }
                    break;
                case Command.CmdCdcGuestDraw:
                    {
                        AckCdcGuestDraw ackCdcGuestDraw = Xiuxian.Zhangmen.Road.AckCdcGuestDraw.Parser.ParseFrom(pkt.Body);
                        OnCmdCdcGuestDraw(ackCdcGuestDraw);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 服务端直播数据返回
        /// </summary>
        /// <param name="liveRoomData"></param>
        void OnLiveCreate(LiveRoomData liveRoomData)
        {
            UnityEngine.Debug.Log("OnLiveCreate--roomId:" + liveRoomData.RoomInfo.RoomId+",streamId:"+liveRoomData.RoomInfo.StreamId);
            // Storing the activity here lets JudgeStartCDC begin watching CdcEndTime as soon as
            // the room is created.
            _liveStreamModel.CloudActId = liveRoomData.ActInfo.ActId;
            _liveStreamModel.CloudActType = (int)liveRoomData.ActInfo.ActType;
            _liveStreamModel.CdcEndTime = liveRoomData.ActInfo.EndTime;

            // Calls InitLive with player type 1 and the cloud user id and name from DataManager,
            // which creates the engine and logs into the room the server returned.
            InitLive(1, liveRoomData.RoomInfo.RoomId, liveRoomData.RoomInfo.StreamId, DataManager.cloudUserId, DataManager.cloudUserName);
        }     

        /// <summary>
        /// 服务端进入直播回调
        /// </summary>
        void OnLiveEnter()
        {
            // IsLive becomes true only on this server reply, not when the enter request is sent.
            _liveStreamModel.IsLive = true;

            //这里才是实事直播里正式开始
            UnityEngine.Debug.Log("OnLiveEnter--进入直播成功");
            dispatchEvent(GlobalEvent.ENTER_LIVE_ROOM);
        }

        /// <summary>
        /// 服务端直播列表返回
        /// </summary>
        /// <param name="liveList"></param>
        void OnLiveList(AckLiveList liveList)
        {
            UnityEngine.Debug.Log(string.Format("OnLiveList--房间数量:{0}", liveList.Rooms.Count));
            for (int i = 0; i < liveList.Rooms.Count; i++)
            {
                UnityEngine.Debug.Log("OnLiveList--roomId:" + liveList.Rooms[i].RoomInfo.RoomId+", streamId:"+ liveList.Rooms[i].RoomInfo.StreamId);
            }
            // The whole ack is forwarded, so listeners get every room and can read its ids
            // themselves.
            dispatchEvent(GlobalEvent.LIVE_LIST, liveList);
        }

        /// <summary>
        /// 服务端云抽卡竞猜——开启回调
        /// </summary>
        /// <param name="liveActivityInfo"></param>
        void OnCdcCreate(LiveActivityInfo liveActivityInfo)
        {
            UnityEngine.Debug.Log("OnCdcCreate--活动id：" + liveActivityInfo.ActId + "， " + "结束时间戳：" + liveActivityInfo.EndTime + "，" + "活动类型：" + liveActivityInfo.ActType);
            // The same three fields as in OnLiveCreate are set, for a quiz opened inside an
            // existing room.
            _liveStreamModel.CloudActType = (int)liveActivityInfo.ActType;
            _liveStreamModel.CloudActId = liveActivityInfo.ActId;
            _liveStreamModel.CdcEndTime = liveActivityInfo.EndTime;

            dispatchEvent(GlobalEvent.OPEN_QUIZ_READONLY_UI);
        }

        /// <summary>
        /// 服务端云抽卡竞猜——大厅详情回调
        /// </summary>
        /// <param name="cdcGuestDetail"></param>
        void OnCdcGuestDetail(CdcGuestDetail cdcGuestDetail)
        {
            UnityEngine.Debug.Log("OnCdcGuestDetail--活动id：" + cdcGuestDetail.ActId+ "， 已下注总人数:"+ cdcGuestDetail.TotalNumber);

            // nums keeps the per-card bet counts in card order, so index 0 is the card logged as
            // 1.
            List<int> nums = new List<int>();
            for (int i = 0; i < cdcGuestDetail.BetNumbers.Count; i++)
            {
                UnityEngine.Debug.Log("OnCdcGuestDetail--卡：" + (i+1) + "，下注人数:" + cdcGuestDetail.BetNumbers[i]);
                nums.Add(cdcGuestDetail.BetNumbers[i]);

                // One CDC_GUEST_DETAIL_CHANGE event is dispatched per card, carrying the
                // zero-based card index and that card's bet count.
                QuizItemData quizItemData = new QuizItemData(i, cdcGuestDetail.BetNumbers[i],0,true);
                dispatchEvent(GlobalEvent.CDC_GUEST_DETAIL_CHANGE, quizItemData);
            }
            // The total is stored before the check below because StartCDCLogic reads
            // CdcTotalNumber to choose its branch.
            _liveStreamModel.CdcTotalNumber = cdcGuestDetail.TotalNumber;

            _liveStreamModel.UpdateCdcGuestDetail(cdcGuestDetail.ActId, nums);

            UnityEngine.Debug.Log(string.Format("OnCdcGuestDetail -- JudgeStartCDC：竞猜人数：{0}", _liveStreamModel.CdcTotalNumber));

            // Handles detail that arrives after the end time has passed, when JudgeStartCDC's
            // one-second window may already be gone; for example, with CdcEndTime 100 and
            // serverTime 105 the quiz starts here. It also requires a nonzero CloudActId.
            if (_liveStreamModel.CloudActId != 0 && _liveStreamModel.CdcEndTime != 0 && _liveStreamModel.CdcEndTime <= _gameModel.serverTime)
            {
                StartCDCLogic();
            }
        }

        /// <summary>
        /// 服务端云抽卡竞猜——入口回调
        /// </summary>
        /// <param name="ackCdcGetMyBet"></param>
        void OnCmdCdcGetMyBet(AckCdcGetMyBet ackCdcGetMyBet)
        {
            UnityEngine.Debug.Log("OnCmdCdcGetMyBet--活动id：" + ackCdcGetMyBet.ActInfo.ActId + " (0表示没有开启云抽卡)，"+ "卡片id：" + ackCdcGetMyBet.CardIdx + " (0表示未下注)") ;

            // The card index, activity id and end time are only passed to listeners through
            // QuizUIData; the model is not updated here.
            QuizUIData quizUIData = new QuizUIData(ackCdcGetMyBet.CardIdx, ackCdcGetMyBet.ActInfo.ActId, ackCdcGetMyBet.ActInfo.EndTime );
            dispatchEvent(GlobalEvent.CDC_GET_MY_BET, quizUIData);
        }

        /// <summary>
        /// 服务端云抽卡竞猜——抽卡回调
        /// </summary>
        /// <param name="ackCdcGuestDraw"></param>
        void OnCmdCdcGuestDraw(AckCdcGuestDraw ackCdcGuestDraw)
        {
            UnityEngine.Debug.Log("OnCmdCdcGuestDraw--云抽卡竞猜 抽卡回调");
            for (int i = 0; i < ackCdcGuestDraw.Winners.Count; i++)
            {
                UnityEngine.Debug.Log("OnCmdCdcGuestDraw--卡：" + (i+1) + ", " +  "获得者id：" + ackCdcGuestDraw.Winners[i].Uid + ", " + "获得者名称：" + ackCdcGuestDraw.Winners[i].Menpai);
            }
            // The model is reset whether or not there are winners; CDC_GUEST_DRAW_CB fires only if
            // at least one winner was returned.
            _liveStreamModel.ResetModel();
            if (ackCdcGuestDraw.Winners.Count != 0)
            {
                dispatchEvent(GlobalEvent.CDC_GUEST_DRAW_CB);
            }
        }

        #endregion


        #region 请求协议

        /// <summary>
        /// 直播——创建
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="cid"></param>
        public void LiveCreate(string uid,string cid)
        {
            // Every request method follows the same steps: serialize the request, copy its bytes
            // into Packet.Body, serialize the Packet, and send the result.
            ReqLiveCreate reqLiveCreate = new ReqLiveCreate();
            reqLiveCreate.KyUid = uid;
            reqLiveCreate.KyCid = cid;

            byte[] buff = reqLiveCreate.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdLiveCreate;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 直播——进入房间
        /// </summary>
        /// <param name="roomId"></param>
        public void LiveEnter(string roomId)
        {
            ReqLiveEnter reqLiveEnter = new ReqLiveEnter();
            reqLiveEnter.RoomId = roomId;

            byte[] buff = reqLiveEnter.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdLiveEnter;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);
            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 直播——关闭
        /// </summary>
        /// <param name="roomId"></param>
        public void LiveClose(string roomId)
        {
            ReqLiveClose reqLiveClose = new ReqLiveClose();
            reqLiveClose.RoomId = roomId;

            byte[] buff = reqLiveClose.ToByteArray();
           
            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdLiveClose;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);
          
            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }


        //直播房间列表
        public void LiveGetList()
        {
            // The list request has no body; the packet carries only the command.
            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdLiveList;

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }


        /// <summary>
        /// 云抽卡竞猜——开启云抽卡
        /// </summary>
        public void CdcCreate()
        {
            // Like LiveGetList, this sends a bare command packet; the server's reply arrives as
            // CmdCdcCreate and is handled by OnCdcCreate.
            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdCdcCreate;

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 云抽卡竞猜——获得大厅下注人数
        /// </summary>
        public void CdcGetGuestDetail(int actId)
        {
            ReqCdcGuestDetail reqCdcGuestDetail = new ReqCdcGuestDetail();
            reqCdcGuestDetail.ActId = actId;

            byte[] buff = reqCdcGuestDetail.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdCdcGuestDetail;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 云抽卡竞猜——入口
        /// </summary>
        public void CdcGetMyBet(string roomId)
        {
            ReqCdcGetMyBet reqCdcGetMyBet = new ReqCdcGetMyBet();
            reqCdcGetMyBet.RoomId = roomId;

            byte[] buff = reqCdcGetMyBet.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdCdcGetMyBet;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);


            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 云抽卡竞猜——下注
        /// </summary>
        public void CdcGuestBet(int actId,int cardIdx)
        {
            ReqCdcGuestBet reqCdcGuestBet = new ReqCdcGuestBet();
            reqCdcGuestBet.ActId = actId;
            reqCdcGuestBet.CardIdx = cardIdx;

            byte[] buff = reqCdcGuestBet.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdCdcGuestBet;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }

        /// <summary>
        /// 云抽卡竞猜——抽卡开奖
        /// </summary>
        public void CdcGuestDraw(int actId, List<ItemVO> items)
        {
            ReqCdcGuestDraw reqCdcGuestBet = new ReqCdcGuestDraw();
            reqCdcGuestBet.ActId = actId;

            // A null list is accepted and sends an empty Cards list, which is how StartCDCLogic
            // settles a quiz with no bettors.
            if (items!=null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    CdcCardItemInfo cdcCardItemInfo = new CdcCardItemInfo();
                    cdcCardItemInfo.ItemId = items[i].itemId;
                    cdcCardItemInfo.ItemName = items[i].name;
                    // IsTian is 1 for lv 4 or higher and 0 otherwise; for example, lv 5 gives 1
                    // and lv 3 gives 0.
                    cdcCardItemInfo.IsTian = items[i].lv >= 4 ? 1 : 0;
                    reqCdcGuestBet.Cards.Add(cdcCardItemInfo);
                }
            }

            byte[] buff = reqCdcGuestBet.ToByteArray();

            Xiuxian.Zhangmen.Road.Packet pack = new Xiuxian.Zhangmen.Road.Packet();
            pack.Command = Command.CmdCdcGuestDraw;
            pack.Body = Google.Protobuf.ByteString.CopyFrom(buff);

            byte[] packBuff = pack.ToByteArray();
            _webSocketService.sendMsg(packBuff);
        }
        #endregion

        /// <summary>
        /// 进入广州通信
        /// </summary>
        public void GZEnterRoom()
        {
            // Opens LiveStreamUI and creates the LivePopBtn object under uiCanvas, then closes the
            // main UI and the live list UI.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/live/LiveStreamUI", uiCanvas.transform, LiveStreamUI.NAME));
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/live/LivePopBtn", uiCanvas.transform, LivePopBtn.NAME));

            dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
            dispatchEvent(GlobalEvent.CLOSE_LIVE_LIST_UI);
        }


        /// <summary>
        /// 判断开始云抽卡
        /// </summary>
        private void JudgeStartCDC()
        {
            // Fires only inside a window of less than one unit after the end time: with CdcEndTime
            // 100, serverTime 100 fires and serverTime 101 does not. A zero end time means no quiz
            // is pending.
            if (_liveStreamModel.CdcEndTime != 0 && _liveStreamModel.CdcEndTime <= _gameModel.serverTime && _gameModel.serverTime - _liveStreamModel.CdcEndTime < 1)
            {
                StartCDCLogic();
                // Clearing the end time makes the check fire once per quiz, until a handler stores
                // a new end time.
                _liveStreamModel.CdcEndTime = 0;
            }
        }

        /// <summary>
        /// 开始云抽卡逻辑
        /// </summary>
        private void StartCDCLogic()
        {
            UnityEngine.Debug.Log(string.Format("----开始 云抽卡判断逻辑---竞猜总人数：{0}", _liveStreamModel.CdcTotalNumber));

            // The read-only quiz UI is closed in both branches before the result popup appears.
            dispatchEvent(GlobalEvent.CLOSE_QUIZ_READONLY_UI);

            // When nobody bet, a single-button notice is shown and the draw is sent at once with
            // no cards, so the server settles the activity immediately.
            if (_liveStreamModel.CdcTotalNumber == 0)
            {
                //开启 云抽卡确认弹窗
                ConfirmPopupData cpData = new ConfirmPopupData();
                cpData.popupDes = "由于没有玩家参与竞猜，本次云竞猜流盘，保证金已通过邮件退还";
                cpData.sureBtnDes = "确定";
                cpData.isSingle = true;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpData));

                CdcGuestDraw(_liveStreamModel.CloudActId,null);
            }
            else
            {
                //开启 云抽卡确认弹窗
                ConfirmPopupData cpData = new ConfirmPopupData();
                cpData.popupDes = "您的云竞猜已开始，请立即前去抽取功法";
                cpData.sureBtnDes = "立即前往";
                cpData.isSingle = true;
                // Confirming the popup opens the CloudDrawCard UI; this branch itself sends no
                // draw request.
                cpData.sureCB = ( o => {
                    dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/live/CloudDrawCard", uiCanvas.transform, CloudDrawCard.NAME));
                    return;
                } );

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpData));
            }
        }

        /// <summary>
        /// 启动直播SDK初始化逻辑
        /// </summary>
        public void InitLive(int playerType,string roomId, string streamId, string userID, string userName)
        {
            // The player type and the room and stream ids are stored on DataManager before the
            // engine is created.
            DataManager.PlayerType = playerType;
            DataManager.roomId = roomId;
            DataManager.streamId = streamId;

            //创建引擎
            ZegoUtils.CreateEngine();
            // Login is called after CreateEngine, using the same roomId just stored on
            // DataManager.
            ZegoUtils.LoginRoom(userID, userName, roomId);
        }


    }
}
