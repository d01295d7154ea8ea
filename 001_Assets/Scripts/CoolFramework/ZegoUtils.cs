/*
 * Wraps one shared Zego Express engine behind static calls: create it once, log into a room, pull
 * a stream onto a Renderer-based or RawImage-based surface, then stop the stream, log out and
 * destroy. Every method reads the same static engine field, so CreateEngine must run before
 * LoginRoom or either pull method, and DestroyEngine clears the field for the next CreateEngine.
 * Room callbacks are attached on login and player callbacks on each pull. Apart from the
 * room-connected case, which notifies Main by player type, the callbacks only log. The video
 * surface components are created on first use and kept in static fields across calls.
 */
using System;
using CoolFramework;
using UnityEngine;
using ZEGO;

namespace CoolFramework
{
    /// <summary>
    /// 即构引擎封装类
    /// </summary>
    public static class ZegoUtils
    {
        /// <summary>
        /// The one engine instance used by every method; null until CreateEngine runs and null
        /// again after DestroyEngine.
        /// </summary>
        private static ZegoExpressEngine engine;
        /// <summary>
        /// Cached Renderer surface. Nothing in this class resets it, so it stays set once the first
        /// pull has created it.
        /// </summary>
        private static RendererVideoSurface _rendererVideoSurface;
        private static GameObject _remoteVideoPlane;
        /// <summary>
        /// Cached RawImage surface; like the Renderer one, it is created on the first RawImage pull
        /// and never reset here.
        /// </summary>
        private static RawImageVideoSurface _rawImageVideoSurface;

        /// <summary>
        /// 创建即构引擎
        /// </summary>
        public static void CreateEngine()
        {
            ShowLog("创建 即构引擎");
            // Repeated calls return here, so the existing engine keeps the settings it was created
            // with.
            if (engine!=null)
            {
                return;
            }
            
            uint appID = DataManager.IsZegoTest ? 0u : 0u;
            string appSign = DataManager.IsZegoTest ? "YOUR_TEST_APP_SIGN" : "YOUR_APP_SIGN";
            ShowLog($"初始化SDK appId：{appID}，isTest：{DataManager.IsZegoTest}");
            // The test flag picks the app sign and is also passed to CreateEngine as the
            // test-environment argument, with the general scenario.
            engine = ZegoExpressEngine.CreateEngine(appID, appSign, DataManager.IsZegoTest, ZegoScenario.General);
        }

        /// <summary>
        /// 释放即构引擎
        /// </summary>
        public static void DestroyEngine()
        {
            ShowLog("销毁 即构引擎");
            ZegoExpressEngine.DestroyEngine(() => { Debug.Log("destroy Zego engine callback success"); });
            // The field is cleared right after requesting destruction, without waiting for the
            // callback, so a following CreateEngine no longer returns early.
            engine = null;
        }

        /// <summary>
        /// 登陆房间
        /// </summary>
        /// <param name="userName">玩家姓名</param>
        /// <param name="roomID">房间id</param>
        /// <param name="userID">玩家id</param>
        public static void LoginRoom(string userID,string userName, string roomID = "123666")
        {
            // roomID defaults to "123666", the same default LogOutRoom uses, so the two match when
            // neither call passes a room.
            ShowLog("登录房间 userID：" + userID + "，userName：" + userName + "，roomID：" + roomID);
            // Handlers are attached before LoginRoom so the first state changes reach them. Plain
            // assignment replaces any handler set earlier instead of adding another.
            engine.onRoomStateUpdate = OnRoomStateUpdate;
            engine.onRoomUserUpdate = OnRoomUserUpdate;
            engine.onRoomStreamUpdate = OnRoomStreamUpdate;
            var user = new ZegoUser();//创建即构user对象
            user.userID = userID;
            user.userName = userName;
            engine?.LoginRoom(roomID, user);
        }

        /// <summary>
        /// 退出房间
        /// </summary>
        /// <param name="roomID">房间id</param>
        public static void LogOutRoom(string roomID="123666")
        {
            ShowLog("退出房间");
            engine?.LogoutRoom(roomID);
            // Only the remembered Renderer target is cleared; the cached surface components stay
            // for later pulls.
            _remoteVideoPlane = null;
        }

        /// <summary>
        /// 拉流渲染至GameObject上
        /// 使用 Renderer 组件渲染视频画面
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="remoteVideoPlane">播放端的目标对象</param>
        public static void PullStream2Renderer(string streamId, GameObject remoteVideoPlane)
        {
            ShowLog("拉流 (Renderer) streamId："+streamId);
            // An empty stream id or a missing target returns before any surface is added or any
            // stream is played.
            if (streamId == string.Empty || remoteVideoPlane == null)
            {
                return;
            }

            _remoteVideoPlane = remoteVideoPlane;
            // The component is added only once; a later call with another GameObject reuses the
            // component already on the first object.
            if (_rendererVideoSurface == null)
            {
                _rendererVideoSurface = remoteVideoPlane.AddComponent<RendererVideoSurface>();
            }

            if (_rendererVideoSurface != null)
            {
                // The surface is told which stream to show and which engine supplies its frames
                // before StartPlayingStream starts delivering them.
                _rendererVideoSurface.SetPlayVideoInfo(streamId);
                _rendererVideoSurface.SetVideoSource(engine);
            }

            // Player callbacks are reassigned on every pull, so both pull methods share the same
            // logging handlers.
            engine.onPlayerStateUpdate = OnPlayerStateUpdate;
            engine.onPlayerMediaEvent = OnPlayerMediaEvent;
            engine.onPlayerQualityUpdate = OnPlayerQualityUpdate;
            engine.StartPlayingStream(streamId);
        }

        /// <summary>
        /// 拉流渲染至GameObject上
        /// 使用 RawImage 组件渲染视频画面
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="remoteVideoRawImage">播放端的目标对象</param>
        public static void PullStream2RawImage(string streamId, GameObject remoteVideoRawImage)
        {
            ShowLog("拉流 (RawImage) streamId："+streamId);
            if (streamId == string.Empty || remoteVideoRawImage == null)
            {
                return;
            }

            if (_rawImageVideoSurface == null)
            {
                _rawImageVideoSurface = remoteVideoRawImage.AddComponent<RawImageVideoSurface>();
                var trans = _rawImageVideoSurface.transform;
                // The transform is set only when the component is first created: it is rotated -90
                // degrees about Z, placed at the world origin and scaled to 128 by 1 by 72. Later
                // calls leave the transform as it is.
                trans.Rotate(0,0,-90);
                trans.position = new Vector3(0,0,0);
                trans.localScale = new Vector3(128,1,72);
            }

            if (_rawImageVideoSurface != null)
            {
                _rawImageVideoSurface.SetPlayVideoInfo(streamId);
                _rawImageVideoSurface.SetVideoSource(engine);
            }
            
            engine.onPlayerStateUpdate = OnPlayerStateUpdate;
            engine.onPlayerMediaEvent = OnPlayerMediaEvent;
            engine.onPlayerQualityUpdate = OnPlayerQualityUpdate;
            engine.StartPlayingStream(streamId);
        }

        /// <summary>
        /// 停止拉流
        /// </summary>
        /// <param name="streamId"></param>
        public static void StopPlaySteam(string streamId)
        {
            ShowLog("停止拉流 streamId："+streamId);
            // Stopping leaves both surface components in place, so a later pull reuses them.
            engine.StopPlayingStream(streamId);
            DismissPlayerStreamId();
        }
        
        /// <summary>
        /// 清除远端视频对象
        /// </summary>
        private static void DismissPlayerStreamId()
        {
            _remoteVideoPlane = null;
        }


        // 房间状态变化回调
        private static void OnRoomStateUpdate(string roomId, ZegoRoomState state, int errorCode, string extendedData)
        {
            ShowLog(
                $"OnRoomStateUpdate--roomId:{roomId}, state:{state}, errorCode:{errorCode}, extendedData:{extendedData}");

            // Only the Connected state triggers game logic. PlayerType 1 calls the anchor handler,
            // 2 calls the audience handler, and any other type, like any other state, is only
            // logged.
            if (state == ZegoRoomState.Connected)
            {
                if (DataManager.PlayerType==1)
                {
                    Main.instance.ZegoZBLoginRoom();//主播登陆成功
                }else if (DataManager.PlayerType==2)
                {
                    Main.instance.ZegoGZLoginRoom();//观众登陆成功
                }
            }
        }

        // 房间在线用户状态变化回调
        private static void OnRoomUserUpdate(string roomId, ZegoUpdateType updateType, System.Collections.Generic.List<ZegoUser> userList, UInt32 userCount)
        {
            ShowLog($"OnRoomUserUpdate: roomId:{roomId}, updateType:{updateType}, userCount:{userCount}");
            // Each user in the update batch is logged on its own line.
            for (var m = 0; m < userList.Count; m++)
            {
                ShowLog("OnRoomUserUpdate-用户信息:user_id:" + userList[m].userID + "\n user_name:" + userList[m].userName);
            }
        }

        // 房间串流状态更新回调
        private static void OnRoomStreamUpdate(string roomId, ZegoUpdateType updateType,
            System.Collections.Generic.List<ZegoStream> streamInfoList, string extendedData)
        {
            ShowLog($"OnRoomStreamUpdate: roomId:{roomId}, updateType:{updateType}, userCount:{extendedData}");
            // These events are only logged and no stream is pulled here, so callers must pass
            // stream ids to the pull methods themselves.
            for (var m = 0; m < streamInfoList.Count; m++)
            {
                ShowLog("OnRoomStreamUpdate-用户信息: user_id:" + streamInfoList[m].user.userID +
                        " user_name:" + streamInfoList[m].user.userName + " stream_id:" + streamInfoList[m].streamID);
            }
        }

        // 拉流状态更新回调
        private static void OnPlayerStateUpdate(string streamId, ZegoPlayerState state, int errorCode, string extendedData)
        {
            ShowLog("OnPlayerStateUpdate: stream_id:" + streamId + ", " +
                    $"state:{state}, " + $"error_code:{errorCode}, " + "extended_data:" + extendedData);
        }
        
        // 播放器媒体事件回调
        private static void OnPlayerMediaEvent(string streamId, ZegoPlayerMediaEvent media_event)
        {
            ShowLog("OnPlayerMediaEvent: stream_id:" + streamId + ", " +
                    $"zego_player_media_event:{media_event}");
        }
        
        // 拉流质量更新回调
        private static void OnPlayerQualityUpdate(string streamId, ZegoPlayStreamQuality quality)
        {
            ShowLog("OnPlayerQualityUpdate: stream_id:" + streamId + ", " +
                    $"zego_stream_quality:{quality.level}, " + $"audio_render_fps:{quality.audioRenderFPS}, " +
                    $"video_recv_fps:{quality.videoRecvFPS}");
        }

        private static void ShowLog(string msg)
        {
            // Messages are dropped without error whenever Main.instance is null; otherwise they
            // get the "Zego:" prefix.
            if (Main.instance!=null)
            {
                Main.instance.ShowLog("Zego:"+msg);    
            }
        }
    }
}
