/*
 * Single shared event hub: one lazily created instance maps integer event types to multicast
 * listener delegates, and each dispatch either runs a registered command or calls those listeners
 * synchronously. Types arrive as object and are unboxed with (int).
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace ILRuntimeMVCS
{
    class Dispatcher
    {
        private Dictionary<int, Action<GEvent>> eventListerners = new Dictionary<int, Action<GEvent>>();
        private static Dispatcher instance;

        public static Dispatcher getInstance()
        {
            if (instance == null)
            {
                instance = new Dispatcher();
            }
            return instance;
        }

        public void addEventListener(object type, Action<GEvent> listener)
        {
            int tempType = (int)type;
            if (!eventListerners.ContainsKey(tempType))
            {
                // Seeds a null entry so the += below can combine onto it; adding the same listener
                // twice makes it run twice per dispatch.
                eventListerners[tempType] = null;
            }
            eventListerners[tempType] += listener;
        }

        public void removeEventListener(System.Object type, Action<GEvent> listener)
        {
            int tempType = (int)type;
            if (!eventListerners.ContainsKey(tempType))
            {
                return;
            }
            // Removing the last listener leaves the key with a null value, so hasEventListener
            // still reports true.
            eventListerners[tempType] -= listener;
        }

        public void removeEventListener(System.Object type)
        {
            int tempType = (int)type;
            if (eventListerners.ContainsKey(tempType))
            {
                eventListerners.Remove(tempType);
            }
        }

        public void dispatchEvent(System.Object type, System.Object obj)
        {
            int tempType = (int)type;
            // A command mapped in MVCSBaseData.commandDic takes precedence: a fresh instance is
            // created for each dispatch, and listeners for that type are not called.
            if (MVCSBaseData.commandDic.ContainsKey(tempType) && MVCSBaseData.commandDic[tempType] != null)
            {
                ICommand command = (ICommand)Activator.CreateInstance(MVCSBaseData.commandDic[tempType]);
                command.execute(new GEvent(obj));
            }
            else
            {
                if (eventListerners.ContainsKey(tempType) && eventListerners[tempType] != null)
                {
                    eventListerners[tempType](new GEvent(obj));
                }
            }
        }

        public void dispatchEvent(System.Object type)
        {
            this.dispatchEvent(type, null);
        }

        public bool hasEventListener(System.Object type)
        {
            return eventListerners.ContainsKey((int)type);
        }
    }
}
