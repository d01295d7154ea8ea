/*
 * Moves this object through a list of points, one at a time, at moveSpeed units per second in
 * local space. PlayMoveAnimation queues the points and stores the callback; Update moves toward
 * the queue head each frame, and on arrival dequeues it and reports that point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 地图编辑器调试模式下的寻路执行点：沿路径逐格移动，每走完一格回调
    /// </summary>
    public class MapPlayer : MonoBehaviour
    {
        public float moveSpeed = 200f;

        private readonly Queue<Vector2> waitPosQueue = new Queue<Vector2>();
        private Action<Vector2> stepEndAction;

        /// <summary>
        /// A new call drops any points left from an earlier path and replaces the callback.
        /// </summary>
        public void PlayMoveAnimation(List<Vector2> posList, Action<Vector2> action)
        {
            waitPosQueue.Clear();
            foreach (Vector2 pos in posList)
            {
                waitPosQueue.Enqueue(pos);
            }
            stepEndAction = action;
        }

        private void Update()
        {
            if (waitPosQueue.Count == 0)
            {
                return;
            }
            Vector2 target = waitPosQueue.Peek();
            // The Vector2 target becomes a Vector3 with z 0. With moveSpeed 200 at 60 frames per
            // second each step is about 3.33 units, so a 100-unit hop takes about 30 frames.
            Vector3 next = Vector3.MoveTowards(transform.localPosition, target, moveSpeed * Time.deltaTime);
            transform.localPosition = next;
            // MoveTowards lands exactly on the target once the step covers the remaining distance,
            // so this check is reached; the comparison ignores z.
            if (Vector2.Distance(next, target) < 0.01f)
            {
                waitPosQueue.Dequeue();
                stepEndAction?.Invoke(target);
            }
        }
    }
}
