/*
 * Static entry points for the host: init builds a MainContext around the given GameObject,
 * received network bytes become a protobuf Packet broadcast as NET_DATA_PROTOBUF, and the two
 * room-login callbacks forward to LiveStreamService.
 */
using HotFix_XXGame;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;
using UnityEngine;

namespace HotFix_XXGame
{
    /// <summary>
    /// 主初始化
    /// </summary>
    public class HotFix_Main
    {
        public static void init(GameObject obj)
        {
            new MainContext(obj);
        }

        public static void recMsgHandler(byte[] msg)
        {
            Packet packet = Packet.Parser.ParseFrom(msg);

            Dispatcher.getInstance().dispatchEvent(GlobalEvent.NET_DATA_PROTOBUF, packet);
        }

        /// <summary>
        /// The as cast with ?. skips the call if the registered object is not a LiveStreamService;
        /// a missing key still throws.
        /// </summary>
        public static void zegoZBLoginRoomHandler()
        {
            (MVCSBaseData.serviceDic[LiveStreamService.NAME] as LiveStreamService)?.LiveEnter( DataManager.roomId);
        }

        public static void zegoGZLoginRoomHandler()
        {
            (MVCSBaseData.serviceDic[LiveStreamService.NAME] as LiveStreamService)?.GZEnterRoom();
        }
    }
}
