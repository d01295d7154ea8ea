/*
 * Saves string key-value pairs by packing them into a DataDictList protobuf message and sending it
 * over WebSocketService as CmdSaveDataDict. One overload sends a single pair, and the other sends
 * every entry of a dictionary in one message.
 */
using Google.Protobuf;
using ILRuntimeMVCS;
using System.Collections.Generic;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class KeyValueSaveLoadService : MVCSService
    {
        public static string NAME = "KeyValueSaveLoadService";

        /// <summary>
        /// Looked up in the service registry on each access, not cached.
        /// </summary>
        WebSocketService SocketService { get { return (WebSocketService)getService(WebSocketService.NAME); } }

        public void Save(string key, string value)
        {
            DataDictList dictList = new DataDictList();
            dictList.DictList.Add(new DataDict { Key = key, Value = value });
            SocketService.SendMsg(Xiuxian.Zhangmen.Road.Command.CmdSaveDataDict, dictList, true);
        }

        public void Save(Dictionary<string, string> dic)
        {
            DataDictList dictList = new DataDictList();
            // An empty dictionary still sends a message, with an empty list.
            foreach (var kv in dic)
            {
                dictList.DictList.Add(new DataDict { Key = kv.Key, Value = kv.Value });
            }
            SocketService.SendMsg(Xiuxian.Zhangmen.Road.Command.CmdSaveDataDict, dictList, true);
        }
    }
}
