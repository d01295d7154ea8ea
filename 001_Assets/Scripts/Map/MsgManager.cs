/*
 * Defines message names for the map editor and a registry that maps each name to one combined
 * delegate. Register adds a handler to that name's delegate, UnRegister removes it, and the name
 * is dropped when no handler is left. Send runs the stored delegate only when its type matches the
 * call exactly: Send(name) needs Action and Send<T> needs Action<T>; other cases do nothing.
 */
using System;
using System.Collections.Generic;

namespace Map
{
    /// <summary>
    /// 地图编辑器的消息名
    /// </summary>
    public static class MsgName
    {
        public const string CreatePopEnd = "CreatePopEnd";
        public const string SavePopEnd = "SavePopEnd";
        public const string RegionChange = "RegionChange";
        public const string LandChange = "LandChange";
        public const string AddWallMSG = "AddWallMSG";
        public const string CleanAllRegion = "CleanAllRegion";
        public const string CleanAllLand = "CleanAllLand";
        public const string FixedPointSelect = "FixedPointSelect";
        public const string FixedPointClear = "FixedPointClear";
    }

    /// <summary>
    /// 地图编辑器界面之间的消息：按消息名注册、注销、发送
    /// </summary>
    public class MsgManager
    {
        /// <summary>
        /// One delegate per name, combined from every registered handler of that name.
        /// </summary>
        private readonly Dictionary<string, Delegate> msgDic = new Dictionary<string, Delegate>();

        public void Register(string name, Action action)
        {
            Add(name, action);
        }

        public void Register<T>(string name, Action<T> action)
        {
            Add(name, action);
        }

        public void UnRegister(string name, Action action)
        {
            Remove(name, action);
        }

        public void UnRegister<T>(string name, Action<T> action)
        {
            Remove(name, action);
        }

        public void Send(string name)
        {
            // Names with no handlers are ignored.
            Delegate d;
            if (msgDic.TryGetValue(name, out d))
            {
                (d as Action)?.Invoke();
            }
        }

        public void Send<T>(string name, T arg)
        {
            // For example, after Register<int>("RegionChange", f), Send("RegionChange", 3) calls
            // f(3), but Send<long>("RegionChange", 3L) finds an Action<int>, the cast yields null,
            // and nothing runs.
            Delegate d;
            if (msgDic.TryGetValue(name, out d))
            {
                (d as Action<T>)?.Invoke(arg);
            }
        }

        private void Add(string name, Delegate action)
        {
            Delegate d;
            msgDic.TryGetValue(name, out d);
            // On the first add d is null and Combine returns the handler itself. Adding the same
            // handler twice makes it run twice, and handlers of different delegate types under one
            // name make Combine throw.
            msgDic[name] = Delegate.Combine(d, action);
        }

        private void Remove(string name, Delegate action)
        {
            Delegate d;
            if (msgDic.TryGetValue(name, out d))
            {
                // Delegate.Remove takes out the last matching occurrence; a null result means none
                // are left, so the name is dropped.
                d = Delegate.Remove(d, action);
                if (d == null)
                {
                    msgDic.Remove(name);
                }
                else
                {
                    msgDic[name] = d;
                }
            }
        }
    }
}
