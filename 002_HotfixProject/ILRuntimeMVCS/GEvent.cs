/*
 * Envelope handed to listeners and commands by Dispatcher; data carries the dispatched payload and
 * is null when none was given.
 */
using UnityEngine;
namespace ILRuntimeMVCS
{
    public class GEvent
    {
        /*============================参数类型===================================*/

        public object data;

        /*============================功能函数===================================*/
        public GEvent()
        {
            data = null;
        }

        public GEvent(System.Object aData)
        {
            data = aData;
        }
    }
}
