/*
 * Sends activity reward requests to the server as protobuf Packet messages through
 * WebSocketService, and applies the server's replies to ActivityModel. It also answers red-point
 * queries from that model's state. init looks up the services and models, listens for daily-task
 * vitality changes, and registers with the socket service so netDataHandler receives packets. Each
 * request method fills a Packet with a Command and, where needed, a serialized request body.
 * netDataHandler parses each reply by its command, sets XSDayGetState values on the sign-in,
 * activity and level entries, and dispatches an update event. The Has…RedPoint methods then scan
 * those states for canGet.
 */
using ILRuntimeMVCS;

using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using LitJson;
using Xiuxian.Zhangmen.Road;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace HotFix_XXGame.services {

    class ActivityService : MVCSService, INetDataHandler {

        public static string NAME = "ActivityService";
        private WebSocketService webSocketService;
        private GameModel gameModel;
        private DailyTaskModel taskModel;

        private ActivityModel activityModel;
        protected override void init()
        {
            webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            activityModel = getModel(ActivityModel.NAME) as ActivityModel;
            taskModel = getModel(DailyTaskModel.NAME) as DailyTaskModel;

            // Whenever daily-task vitality changes, the handler below refreshes activeSum and
            // reports the new total to the server.
            addEventListener(GlobalEvent.DAYTASK_CHANGE_VITALITY, SaveActive);

            // Without this registration netDataHandler would not receive the reply packets for the
            // requests sent here.
            webSocketService.register(this);
        }

        /// <summary>
        /// The total comes from taskModel rather than from the event payload, is stored in
        /// activeSum, and is sent through the int overload.
        /// </summary>
        private void SaveActive(GEvent obj) {
            int value = (int)obj.data;
            activityModel.activeSum = taskModel.GetDayActivityCount();
            SaveActive(taskModel.GetDayActivityCount());
        }

        //请求累计登陆奖励信息
        public void GetSignInData() {
            Packet packet = new Packet();
            packet.Command = Command.CmdTotalLoginInfo;
            webSocketService.sendMsg(packet.ToByteArray());
        }
        //保存活跃值
        public void SaveActive(int value) {
            Packet packet = new Packet();
            packet.Command = Command.CmdSaveZhangmenRoad;
            ReqSaveZhangMenRoad req = new ReqSaveZhangMenRoad();
            req.Vitality = value;

            packet.Body = ByteString.CopyFrom(req.ToByteArray());
            webSocketService.sendMsg(packet.ToByteArray());
        }

        //请求活动数据
        public void GetActiveData() {
            Packet packet = new Packet();
            packet.Command = Command.CmdGetZhangmenRoad;
            webSocketService.sendMsg(packet.ToByteArray());
        }
        //请求境界列表
        public void GetLevelData() {
            Packet packet = new Packet();
            packet.Command = Command.CmdJuntianFajianInfo;
            webSocketService.sendMsg(packet.ToByteArray());
        }

        //领取活跃值奖励
        public void GetActiveAward(int id) {
            Packet packet = new Packet();
            packet.Command = Command.CmdSaveZhangmenRoad;

            // Builds a JSON object keyed by each entry's activeNum, in dictionary enumeration
            // order. For example, with activeNums 20 and 40 and id 40, the result is {"20":<int of
            // entry 20's xs>,"40":1}. An empty activeData yields {}.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");

            Dictionary<int, ActiveAward> dic = activityModel.activeData;
            for (int i = 0; i < dic.Count; i++) {

                KeyValuePair<int, ActiveAward> item = dic.ElementAt(i);
                sb.Append('"');
                sb.Append(item.Value.activeNum);
                sb.Append('"');
                sb.Append(':');

                if (id == item.Value.activeNum) {
                    sb.Append(1);
                } else {
                    sb.Append((int)item.Value.xs);
                }

                // A comma goes only between entries, so the last one has no trailing separator.
                if (i != dic.Count - 1) {
                    sb.Append(',');
                }
            }

            sb.Append("}");

            ReqSaveZhangMenRoad req = new ReqSaveZhangMenRoad();
            req.Status = sb.ToString();
            // The current daily vitality travels with the status so the server sees both in one
            // save.
            req.Vitality = taskModel.GetDayActivityCount();

            packet.Body = ByteString.CopyFrom(req.ToByteArray());
            webSocketService.sendMsg(packet.ToByteArray());
        }
        //领取等陆奖励
        public void GetSignInAward(int id) {
            Packet packet = new Packet();
            packet.Command = Command.CmdTotalLoginGave;
            ReqTotalLoginGave req = new ReqTotalLoginGave();
            req.Day = id;
            byte[] body = req.ToByteArray();

            packet.Body = ByteString.CopyFrom(body);
            webSocketService.sendMsg(packet.ToByteArray());
        }
        //领取渡劫奖励
        public void GetLevelAward(int level, int itemID) {
            Packet packet = new Packet();
            packet.Command = Command.CmdJuntianFajianGave;
            byte[] body = new JunTianFaJianGave() { JingJie = level, GiveId = itemID }.ToByteArray();

            packet.Body = ByteString.CopyFrom(body);
            webSocketService.sendMsg(packet.ToByteArray());
        }

        /// <summary>
        /// Commands other than the three below are ignored.
        /// </summary>
        public void netDataHandler(Packet pkt) {
            switch (pkt.Command) {
                case Command.CmdTotalLoginInfo:
                    AckTotalLoginInfo signInRsp = AckTotalLoginInfo.Parser.ParseFrom(pkt.Body);
                    gameModel.loginDays = signInRsp.Days;
                    RepeatedField<int> Status = signInRsp.Status;
                    // Status index i maps to day key i+1, so daysData must hold keys 1 to
                    // Status.Count or the indexer throws. Days within the login count are canGet
                    // when their status is 0 and had otherwise; later days are locked. Example:
                    // Days=3 and Status [1,0,0,0] give day1 had, day2 canGet, day3 canGet and day4
                    // locked.
                    for (int i = 0; i < Status.Count; i++) {
                        if (signInRsp.Days >= i + 1) {
                            if (Status[i] == 0) {
                                activityModel.daysData[i + 1].xs = XSDayGetState.canGet;
                            } else {
                                activityModel.daysData[i + 1].xs = XSDayGetState.had;
                            }
                        } else {
                            activityModel.daysData[i + 1].xs = XSDayGetState.locked;
                        }
                    }
                    dispatchEvent(GlobalEvent.UPDATA_XSLOGINAWARD);
                    break;
                case Command.CmdGetZhangmenRoad:
                    AckGetZhangMenRoad activeRsp = AckGetZhangMenRoad.Parser.ParseFrom(pkt.Body);
                    // A server vitality of 0 falls back to the locally counted daily activity.
                    if (activeRsp.Vitality == 0) {
                        activityModel.activeSum = taskModel.GetDayActivityCount();   
                    } else {
                        activityModel.activeSum = activeRsp.Vitality;
                    }
                    activityModel.activeRefreshTime = activeRsp.RefreshTime;
                    // Status is parsed as JSON where a value of "1" marks a claimed threshold. A
                    // claimed entry is had if activeSum reaches its activeNum, otherwise locked.
                    // An unclaimed entry is canGet if reached, otherwise locked. Example: with
                    // activeSum 50, an unclaimed 40 becomes canGet and an unclaimed 60 becomes
                    // locked.
                    JsonData jd = JsonMapper.ToObject(activeRsp.Status);
                    Dictionary<int, ActiveAward> activeDic = activityModel.activeData;
                    for (int i = 0; i < activeDic.Count; i++) {
                        KeyValuePair<int, ActiveAward> item = activeDic.ElementAt(i);
                        if (jd.Keys.Contains(item.Value.activeNum.ToString()) && jd[item.Value.activeNum.ToString()].ToString() == "1") {
                            if (activityModel.activeSum >= item.Value.activeNum) {
                                item.Value.xs = XSDayGetState.had;
                            } else {
                                item.Value.xs = XSDayGetState.locked;
                            }
                        } else {
                            if (activityModel.activeSum >= item.Value.activeNum) {
                                item.Value.xs = XSDayGetState.canGet;
                            } else {
                                item.Value.xs = XSDayGetState.locked;
                            }
                        }
                    }
                    dispatchEvent(GlobalEvent.UPDATA_ACTIVEAWARD);
                    break;
                case Command.CmdJuntianFajianInfo:
                    AckJunTianFaJianInfo levelRsp = AckJunTianFaJianInfo.Parser.ParseFrom(pkt.Body);
                    Dictionary<int, LevelAward> levelDic = activityModel.levelData;

                    for (int i = 0; i < levelRsp.GaveInfos.Count; i++) {
                        JunTianFaJianGave item = levelRsp.GaveInfos[i];
                        int level = item.JingJie + 1; // 发来的是该行 Key - 1（LevelActItem）
                        int giveID = item.GiveId;

                        // GiveId 0 updates xs1 and GiveId 1 updates xs2; any other id is skipped.
                        // GaveCount above 0 means had and otherwise locked, so this reply never
                        // sets canGet.
                        if (giveID == 0) {
                            if (item.GaveCount > 0) {
                                // levelDic must contain the adjusted level key or the indexer
                                // throws.
                                levelDic[level].xs1 = XSDayGetState.had;
                            } else {
                                levelDic[level].xs1 = XSDayGetState.locked;
                            }
                        } else if (giveID == 1) {
                            if (item.GaveCount > 0) {
                                levelDic[level].xs2 = XSDayGetState.had;
                            } else {
                                levelDic[level].xs2 = XSDayGetState.locked;
                            }
                        }
                    }
                    dispatchEvent(GlobalEvent.UPDATA_LEVELAWARD);
                    break;
            }
        }

        /// <summary>
        /// Returns true at the first activity entry in canGet, and false when none are, including
        /// when the dictionary is empty.
        /// </summary>
        public bool HasActiveDataRedPoint() {
            Dictionary<int, ActiveAward> activeDic = activityModel.activeData;
            foreach (var item in activeDic) {
                if (item.Value.xs == XSDayGetState.canGet) {
                    return true;
                }
            }
            return false;
        }

        public bool HasLevelDataRedPoint() {
            Dictionary<int, LevelAward> levelDic = activityModel.levelData;
            foreach (var item in levelDic) {
                // A level counts if either of its two reward slots can be claimed.
                if (item.Value.xs1 == XSDayGetState.canGet || item.Value.xs2 == XSDayGetState.canGet) {
                    return true;
                }
            }
            return false;
        }

        public bool HasDaysDataRedPoint() {
            // Walks daysData with an explicit enumerator, applying the same canGet check as the
            // other scans.
            Dictionary<int, XSDayItem>.Enumerator enum1 = activityModel.daysData.GetEnumerator();
            while (enum1.MoveNext()) {
                if (enum1.Current.Value.xs == XSDayGetState.canGet) {
                    return true;
                }
            }
            return false;
        }

        public bool HasRootRedPoint() {
            // Evaluated left to right and stops at the first true, so later scans run only when
            // earlier ones find nothing.
            return HasDaysDataRedPoint() || HasActiveDataRedPoint() || HasLevelDataRedPoint();
        }
    }
}
