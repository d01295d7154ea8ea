/*
 * View contract: attach a GameObject, report a depth, init, register and remove hooks, and
 * destruction through an IPool.
 */
using UnityEngine;

namespace ILRuntimeMVCS
{
    public interface IView
    {
        void addComponent(GameObject obj);

        int depth();

        void init();
        void OnRegister();

        void OnRemove();

        void Destroy_pool(IPool thisObj);
    }
}
