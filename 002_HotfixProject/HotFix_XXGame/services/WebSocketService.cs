/*
 * Manages the game's WebSocket through Main.Instance. connect opens the socket and subscribes to
 * decoded Packet events, which are passed to every registered INetDataHandler. Outgoing bytes are
 * normally queued by sendMsg and drained one per frame in gameUpdate, but only while connected,
 * not reconnecting and not held by isNotSendMsg; sendMsgNotInList bypasses the queue. Each frame
 * also runs the retry loop and the closeListener checks that mark the link as dropped. App pause
 * and resume stop the timeout countdown in the background and send a heartbeat on return.
 */
using UnityEngine;
using ILRuntimeMVCS;
using System.Collections.Generic;
using Xiuxian.Zhangmen.Road;
using System;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using Google.Protobuf;
using System.Threading;
using System.Net.WebSockets;
using XMainClient;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    public class WebSocketService : MVCSService
    {
        #region attr

        /// <summary>
        /// Set by reConnect and by the timeout in closeListener. While it is true the queue is held
        /// and closeListener does nothing.
        /// </summary>
        public bool isReconnect = false;

        public bool firsetConnectComplete;

        List<System.Object> iList = new List<System.Object>();

        /// <summary>
        /// 发送队列
        /// </summary>
        List<byte[]> bufList = new List<byte[]>();

        public static string NAME = "WebSocketService";

        private readonly string surl = "wss://beta.game-server.example/xxfx";//测试服


        /// <summary>
        /// 重连时间
        /// </summary>
        float reConnectTime = 0;
        /// <summary>
        /// 重连次数
        /// </summary>
        int reTimes = 0;

        /// <summary>
        /// 是否非活动状态，不允许发送心跳
        /// </summary>
        public bool isNotSendMsg = false;
        /// <summary>
        /// 是否在后台
        /// </summary>
        bool isInHT = false;

        #endregion

        #region 生命周期
        protected override void init()
        {
            // Hooks Main's pause callback so onApplicationPause sees every switch between
            // background and foreground.
            Main.instance.onApplicationPause = onApplicationPause;
        }

        //app前后台转换
        void onApplicationPause(bool focus)
        {
            // A true argument is treated as going to the background: queued sends stop and
            // closeListener stops counting down.
            if (focus)//后台
            {
                isNotSendMsg = true;
                isInHT = true;
                Debug.Log("进入后台");
            }
            else
            {
                isInHT = false;

                // isNotSendMsg is left true here, so the queue stays held; only the heartbeat goes
                // out, sent directly.
                if (isNotSendMsg)
                {
                    Packet pk = new Packet
                    {
                        Command = Command.CmdHeartbeat
                    };

                    ReqHeartbeat reqHeartbeat = new ReqHeartbeat();

                    DateTime time = DateTime.Now;
                    time = time.ToUniversalTime();
                    // Ticks are 100 ns long, so once the constant offset is subtracted, dividing
                    // by 10,000,000 gives whole UTC seconds, truncated to int.
                    reqHeartbeat.Timestamp = (int)((time.Ticks - 621355968000000000L) / 10000000);
                    byte[] reqHeartbeatBytes = reqHeartbeat.ToByteArray();
                    pk.Body = ByteString.CopyFrom(reqHeartbeatBytes);
                    byte[] bytes = pk.ToByteArray();
                    sendMsgNotInList(bytes);
                }
                Debug.Log("进入前台");
            }
        }
        #endregion

        #region 方法
        public void connect()
        {
            // connectCompleteAction starts TimeService. cutupAction is empty, so drops are found
            // by polling in closeListener and reConnectHandler.
            Main.Instance.initWebSocket(surl, connectCompleteAction, cutupAction);

            //收到游戏数据监听
            addEventListener(GlobalEvent.NET_DATA_PROTOBUF, wsNetDataHandler);
        }
        public void reConnect()
        {
            isReconnect = true;

            // isReconnect keeps the queue and closeListener idle during the attempt. On completion
            // this path dispatches WEBSOCKET_CONNECT_COMPLETE instead of restarting TimeService.
            Main.Instance.initWebSocket(surl, reConnectCompleteAction, cutupAction);
        }

        void connectCompleteAction()
        {
            //初始化时间
            TimeService timeService = (TimeService)getService(TimeService.NAME);
            timeService.setInitTime();
            timeService.isRun = true;
        }

        void reConnectCompleteAction()
        {
            dispatchEvent(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE);
        }

        void cutupAction()
        {

        }
        void cutupHandler()
        {
            ConfirmPopupData data = new ConfirmPopupData()
            {
                popupDes = getLanguage("SOCKETCLOSE"),
                sureBtnDes = "重新连接",
                isSingle = true,
                sureCB = (System.Object o) => {
                    // Resetting both counters lets reConnectHandler try again on the next frame.
                    // reTimes 6 had stopped it, and a zero timer fires at once.
                    reConnectTime = 0;
                    reTimes = 0;
                }
            };

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));
        }

        void reConnectHandler()
        {
            if (firsetConnectComplete)
            {
                // Retries run only after firsetConnectComplete. After a drop, a zero timer fires
                // attempt 1 and then waits 5 s, and attempts 1 to 5 follow 5 s apart. When the
                // timer expires with reTimes at 5, the popup is shown and reTimes 6 stops further
                // tries. A live connection resets both counters.
                if (reTimes < 6)
                {
                    if (!Main.Instance.gameWebSocket.isConnect)
                    {
                        reConnectTime -= UnityEngine.Time.deltaTime;
                        if (reConnectTime <= 0)
                        {
                            if (reTimes == 5)
                            {
                                cutupHandler();
                                reTimes = 6;
                            }
                            else
                            {

                                reConnect();
                                reConnectTime = 5;
                                reTimes++;
                                DebugTest.Print("尝试重连:" + reTimes);
                            }

                        }
                    }
                    else
                    {
                        reConnectTime = 0;
                        reTimes = 0;
                    }
                }
            }
   
        }

        void wsNetDataHandler(GEvent evt)
        {
            // evt.data is cast to Packet, and each non-null listener receives the same instance.
            Packet data = (Packet)evt.data;

            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((INetDataHandler)iList[i]).netDataHandler(data);
                }
            }
        }

        /// <summary>
        /// 注册接受数据
        /// </summary>
        /// <param name="indh"></param>
        public void register(INetDataHandler indh)
        {
            iList.Add(indh);
        }

        /// <summary>
        /// 移除接受数据
        /// </summary>
        /// <param name="indh"></param>
        public void logout(INetDataHandler indh)
        {
            iList.Remove(indh);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="databytes"></param>
        public void sendMsg(byte[] databytes)
        {
            // The queue is first in, first out: sendMsgList sends bufList[0] and removes it, one
            // packet per frame.
            bufList.Add(databytes);
        }

        public void sendMsgNotInList(byte[] databytes)
        {
            if (!Main.Instance.gameWebSocket.isConnect)
                return;

            Main.Instance.sendMsg(databytes);
        }

        void sendMsgList()
        {
            if (Main.Instance.gameWebSocket.isConnect && !isReconnect && !isNotSendMsg)
            {
                if (bufList.Count > 0)
                {
                    Main.Instance.sendMsg(bufList[0]);
                    bufList.RemoveAt(0);
                }
            }
        }
        

        protected override void gameUpdate()
        {
            sendMsgList();
            reConnectHandler();
            closeListener();
        }

        #region 监听是否socket断开


        //监听是否socket断开
        public void closeListener()
        {
            if (Main.instance.gameWebSocket.isConnect&& !isReconnect)
            {
                if (!isInHT)
                {//在前台
                    // Unscaled time means timeScale does not slow the timeout; while in the
                    // background the countdown is skipped.
                    Main.instance.gameWebSocket.netCutTime -= Time.unscaledDeltaTime;
                    if (Main.instance.gameWebSocket.netCutTime <= 0)
                    {
                        DebugTest.Error("延迟过久");
                        Main.Instance.gameWebSocket.isConnect = false;
                        isReconnect = true;
                    }
                }
                // Lost reachability only clears isConnect and leaves isReconnect false, so
                // reConnectHandler starts retrying on the next frame.
                switch (Application.internetReachability)
                {
                    case NetworkReachability.NotReachable:
                        Main.Instance.gameWebSocket.isConnect = false;
                        DebugTest.Error("网络断开");
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion


        public void SendMsg(Command command, IMessage message = null, bool inList = true)
        {
            // ServerDataUtil builds the packet bytes. inList chooses between the frame-paced queue
            // and the immediate send, which is dropped when offline.
            byte[] dataBytes = ServerDataUtil.SendMsgConvertBytes(message, command);
            if (inList)
            { 
                sendMsg(dataBytes);
            }
            else
            {
                sendMsgNotInList(dataBytes);
            }
        }

        /// <summary>
        /// 同步发送协议
        /// </summary>
        /// <param name="command">协议码</param>
        /// <param name="message">消息体</param>
        /// <param name="action">收到消息后执行回调</param>
        [Obsolete]
        public async void SendMsg(Command command, IMessage message, Action<Packet> action)
        {
            //发送消息
            SendMsg(command, message, true);
            //接受消息
            var result = new Byte[10240];
            //接受消息到result
            WebSocketReceiveResult resultData = await Main.instance.gameWebSocket.ws.ReceiveAsync(new ArraySegment<byte>(result), new CancellationToken());
            //解析数据
            byte[] bytes = new byte[409600];
            // Only one ReceiveAsync is awaited, so the packet is built from the next frame
            // received, at most 10240 bytes. Those bytes are copied through the larger buffer into
            // an array of exactly the received size.
            int index = 0;
            int count = resultData.Count;
            Buffer.BlockCopy(result, 0, bytes, index, count);
            index += count;
            byte[] b = new byte[index];
            Buffer.BlockCopy(bytes, 0, b, 0, index);

            Packet packet = Packet.Parser.ParseFrom(b);
            DebugTest.Print(string.Format("收到回复完成,消息:{0},类型：{1}",message,command));
            //执行回调
            action(packet);
            DebugTest.Print(string.Format("执行回调完成,消息:{0},类型：{1}", message, command));
        }

        #endregion
    }
}
