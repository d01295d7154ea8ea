/*
 * Tracks connection liveness and game clocks through a heartbeat. While isRun is set, gameUpdate
 * advances gameModel.serverTime and clientTime by unscaled frame time and sends a heartbeat every
 * 5 seconds. Outside the Windows editor it stops doing this and shows a single popup once more
 * than 120 seconds (300 when Insider is 1) have passed since lastTime. netDataHandler, registered
 * with WebSocketService in init, uses each heartbeat reply to resync serverTime and refresh
 * lastTime. It also sends one CmdCheatReport when clientTime runs more than 120 seconds ahead of
 * the reply's timestamp.
 */
using System;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Object = UnityEngine.Object;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class TimeService : MVCSService, INetDataHandler
    {
        public static string NAME = "TimeService";
        public bool isRun = false;
        private WebSocketService webSocketService;
        private GameModel gameModel;
        /// <summary>
        /// Starts at 5 so the first running update sends a heartbeat at once.
        /// </summary>
        private float hertTime = 5f;
        private bool hasTip;

        /// <summary>
        /// Threshold in seconds, overwritten on every update outside the editor.
        /// </summary>
        int time = 30;

        /// <summary>
        /// Whole Unix seconds of the last heartbeat reply or setInitTime call. It is 0 until one of
        /// those runs, so setInitTime must be called before isRun is set, or the very first check
        /// sees a huge gap and raises the popup.
        /// </summary>
        private long lastTime;
        protected override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            webSocketService.register(this);
        }

        /// <summary>
        /// 重设时间服务，在从后台切换前台，或长时间loading后
        /// </summary>
        public void setInitTime()
        {

            // Ticks are 100 ns units, so subtracting the tick count of the Unix epoch and dividing
            // by 10,000,000 gives whole seconds since the epoch.
            long M = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            lastTime = M;
        }

        protected override void gameUpdate()
        {
            if (!isRun)
                return;

            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                time = gameModel.Insider == 1 ? 300 : 120;
                long M = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
                // While the gap exceeds the threshold, the method returns on every frame, which
                // freezes both clocks and the heartbeat. hasTip limits this to one popup until its
                // confirm button clears the flag and reloads SampleScene.
                if (M - lastTime > time)
                {
                    if (!hasTip)
                    {
                        hasTip = true;
                        ConfirmPopupData data = new ConfirmPopupData();
                        data.popupDes = "网络异常，请检查网络！";
                        data.sureBtnDes = "确认";
                        data.isSingle = true;
                        data.sureCB = (o) =>
                        {
                            hasTip = false;
                            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");

                        };
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));
                    }
                    return;
                }
            }
            // Unscaled time keeps these clocks at real speed whatever Time.timeScale is.
            gameModel.serverTime += Time.unscaledDeltaTime;
            gameModel.clientTime += Time.unscaledDeltaTime;
            hertTime += Time.unscaledDeltaTime;
            if (hertTime >= 5f)
            {
                hertTime = 0;
                sendHert();
            }
        }

        void sendHert()
        {

            if (Main.Instance.gameWebSocket.isConnect)
            {
                Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
                packet.Command = Xiuxian.Zhangmen.Road.Command.CmdHeartbeat;
                var HeartbeatPack = new Xiuxian.Zhangmen.Road.ReqHeartbeat();
                // The timestamp is truncated to int seconds. A heartbeat is sent only while the
                // socket reports connected; otherwise this beat is skipped, although the 5-second
                // timer has already reset.
                HeartbeatPack.Timestamp = (int)((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000);
                var b_p = HeartbeatPack.ToByteArray();
                packet.Body = Google.Protobuf.ByteString.CopyFrom(b_p);

                var sendpkt = packet.ToByteArray();
                webSocketService.sendMsgNotInList(sendpkt);
                DebugMessage.Instance.SetColor(Color.red);
            }

        }

        public void netDataHandler(Xiuxian.Zhangmen.Road.Packet pkt)
        {
            switch (pkt.Command)
            {
                case Xiuxian.Zhangmen.Road.Command.CmdHeartbeat:
                    {
                        // The reply body is parsed as the same ReqHeartbeat message. Its Timestamp
                        // replaces serverTime, and refreshing lastTime is what keeps the gap check
                        // in gameUpdate from firing.
                        var Heartbeatpkt = Xiuxian.Zhangmen.Road.ReqHeartbeat.Parser.ParseFrom(pkt.Body);
                        webSocketService.isNotSendMsg = false;
                        gameModel.serverTime = Heartbeatpkt.Timestamp;
                        lastTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

                        TweenColor.Begin(DebugMessage.Instance.logBtn, 2f, Color.yellow).AddOnFinished(() =>
                        {
                            TweenColor.Begin(DebugMessage.Instance.logBtn, 2f, Color.red);
                        });

                        // Example: clientTime 1000 and timestamp 850 give 150 > 120, so Memo is
                        // "150". gameModel.isJubao limits this to one report, and nothing in this
                        // class clears it.
                        if (gameModel.clientTime > Heartbeatpkt.Timestamp + 120)
                        {
                            Debug.Log("本地时间与服务器端时间差大于120s");
                            if (!gameModel.isJubao)
                            {
                                gameModel.isJubao = true;

                                Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
                                packet.Command = Xiuxian.Zhangmen.Road.Command.CmdCheatReport;
                                Xiuxian.Zhangmen.Road.CheatReport creport = new Xiuxian.Zhangmen.Road.CheatReport();
                                creport.Type = 1;
                                creport.Memo = (gameModel.clientTime - Heartbeatpkt.Timestamp) + "";
                                var b_p = creport.ToByteArray();
                                packet.Body = Google.Protobuf.ByteString.CopyFrom(b_p);

                                var sendpkt = packet.ToByteArray();
                                webSocketService.sendMsg(sendpkt);
                            }
                        }
                    }
                    break;
            }



        }




    }
}
