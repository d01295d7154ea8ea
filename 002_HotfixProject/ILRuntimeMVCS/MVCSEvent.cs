/*
 * Base class giving subclasses such as MVCSService protected shortcuts to the shared Dispatcher
 * instance, so they can subscribe and dispatch without holding it; every method forwards its
 * arguments unchanged.
 */
using UnityEngine;
using System;
namespace ILRuntimeMVCS
{
    public class MVCSEvent
    {
        protected void addEventListener(System.Object type, Action<GEvent> listener)
        {
            Dispatcher.getInstance().addEventListener(type, listener);
        }

        protected void removeEventListener(System.Object type, Action<GEvent> listener)
        {
            Dispatcher.getInstance().removeEventListener(type, listener);
        }

        protected void removeEventListener(System.Object type)
        {
            Dispatcher.getInstance().removeEventListener(type);
        }

        protected void dispatchEvent(System.Object type, System.Object obj)
        {
            // Runs synchronously, so the listeners or command for the type finish before this
            // returns.
            Dispatcher.getInstance().dispatchEvent(type, obj);
        }

        protected void dispatchEvent(System.Object type)
        {
            Dispatcher.getInstance().dispatchEvent(type);
        }

        protected bool hasEventListener(System.Object type)
        {
            return Dispatcher.getInstance().hasEventListener(type);
        }
    }
}
