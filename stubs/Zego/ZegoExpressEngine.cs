// Stands for the ZEGO Express live-streaming SDK (namespace ZEGO): the engine, its room and player
// callbacks and the user/stream records. Rooms live in memory, shared by every engine of the process:
// logging in connects at once and tells the others in the room; playing a stream starts at once.
// Only the members that CoolFramework.ZegoUtils calls.
using System;
using System.Collections.Generic;

namespace ZEGO
{
    public enum ZegoScenario { General, Communication, Live }
    public enum ZegoRoomState { Disconnected, Connecting, Connected }
    public enum ZegoUpdateType { Add, Delete }
    public enum ZegoPlayerState { NoPlay, PlayRequesting, Playing }
    public enum ZegoPlayerMediaEvent { AudioBreakOccur, AudioBreakResume, VideoBreakOccur, VideoBreakResume }
    public enum ZegoStreamQualityLevel { Excellent, Good, Medium, Bad, Die, Unknown }

    public class ZegoUser
    {
        public string userID;
        public string userName;
    }

    public class ZegoStream
    {
        public ZegoUser user;
        public string streamID;
    }

    public class ZegoPlayStreamQuality
    {
        public ZegoStreamQualityLevel level = ZegoStreamQualityLevel.Excellent;
        public double audioRenderFPS = 50;
        public double videoRecvFPS = 15;
    }

    public delegate void OnRoomStateUpdate(string roomID, ZegoRoomState state, int errorCode, string extendedData);
    public delegate void OnRoomUserUpdate(string roomID, ZegoUpdateType updateType, List<ZegoUser> userList, uint userCount);
    public delegate void OnRoomStreamUpdate(string roomID, ZegoUpdateType updateType, List<ZegoStream> streamList, string extendedData);
    public delegate void OnPlayerStateUpdate(string streamID, ZegoPlayerState state, int errorCode, string extendedData);
    public delegate void OnPlayerMediaEvent(string streamID, ZegoPlayerMediaEvent mediaEvent);
    public delegate void OnPlayerQualityUpdate(string streamID, ZegoPlayStreamQuality quality);

    public class ZegoExpressEngine
    {
        private class Member
        {
            public ZegoExpressEngine engine;
            public ZegoUser user;
        }

        // roomID -> who is in it
        private static readonly Dictionary<string, List<Member>> rooms = new Dictionary<string, List<Member>>();
        private static ZegoExpressEngine instance;

        public OnRoomStateUpdate onRoomStateUpdate;
        public OnRoomUserUpdate onRoomUserUpdate;
        public OnRoomStreamUpdate onRoomStreamUpdate;
        public OnPlayerStateUpdate onPlayerStateUpdate;
        public OnPlayerMediaEvent onPlayerMediaEvent;
        public OnPlayerQualityUpdate onPlayerQualityUpdate;

        private readonly HashSet<string> playing = new HashSet<string>();

        /// <summary>
        /// appID, appSign, isTestEnv and scenario are ignored here, unlike the ZEGO SDK, which
        /// authenticates with appID and appSign.
        /// </summary>
        public static ZegoExpressEngine CreateEngine(uint appID, string appSign, bool isTestEnv, ZegoScenario scenario)
        {
            if (instance == null)
            {
                instance = new ZegoExpressEngine();
            }
            return instance;
        }

        public static void DestroyEngine(Action onDestroyed = null)
        {
            if (instance != null)
            {
                foreach (string roomID in new List<string>(rooms.Keys))
                {
                    instance.LogoutRoom(roomID);
                }
                instance = null;
            }
            onDestroyed?.Invoke();
        }

        /// <summary>
        /// Connects at once and never fails, whereas the ZEGO SDK reaches its servers
        /// asynchronously and reports the outcome through later callbacks.
        /// </summary>
        public void LoginRoom(string roomID, ZegoUser user)
        {
            onRoomStateUpdate?.Invoke(roomID, ZegoRoomState.Connecting, 0, "{}");
            if (!rooms.TryGetValue(roomID, out List<Member> members))
            {
                members = new List<Member>();
                rooms[roomID] = members;
            }
            List<ZegoUser> others = new List<ZegoUser>();
            foreach (Member m in members)
            {
                others.Add(m.user);
            }
            members.Add(new Member { engine = this, user = user });
            onRoomStateUpdate?.Invoke(roomID, ZegoRoomState.Connected, 0, "{}");
            if (others.Count > 0)
            {
                onRoomUserUpdate?.Invoke(roomID, ZegoUpdateType.Add, others, (uint)others.Count);
            }
            foreach (Member m in members)
            {
                if (m.engine != this)
                {
                    m.engine.onRoomUserUpdate?.Invoke(roomID, ZegoUpdateType.Add, new List<ZegoUser> { user }, 1);
                }
            }
        }

        public void LogoutRoom(string roomID)
        {
            if (!rooms.TryGetValue(roomID, out List<Member> members)) return;
            Member me = members.Find(m => m.engine == this);
            if (me == null) return;
            members.Remove(me);
            if (members.Count == 0) rooms.Remove(roomID);
            onRoomStateUpdate?.Invoke(roomID, ZegoRoomState.Disconnected, 0, "{}");
            foreach (Member m in members)
            {
                m.engine.onRoomUserUpdate?.Invoke(roomID, ZegoUpdateType.Delete, new List<ZegoUser> { me.user }, 1);
            }
        }

        /// <summary>
        /// Playing succeeds at once whether or not anyone publishes streamID, with one fixed
        /// quality report; the ZEGO SDK pulls the stream from its servers and reports state and
        /// quality as they arrive.
        /// </summary>
        public void StartPlayingStream(string streamID)
        {
            onPlayerStateUpdate?.Invoke(streamID, ZegoPlayerState.PlayRequesting, 0, "{}");
            playing.Add(streamID);
            onPlayerStateUpdate?.Invoke(streamID, ZegoPlayerState.Playing, 0, "{}");
            onPlayerMediaEvent?.Invoke(streamID, ZegoPlayerMediaEvent.VideoBreakResume);
            onPlayerQualityUpdate?.Invoke(streamID, new ZegoPlayStreamQuality());
        }

        public void StopPlayingStream(string streamID)
        {
            if (playing.Remove(streamID))
            {
                onPlayerStateUpdate?.Invoke(streamID, ZegoPlayerState.NoPlay, 0, "{}");
            }
        }
    }
}
