/*
 * Moves one GameObject's local position from a start point toward an end point by a fixed step on
 * each gameUpdate tick, then snaps it to the end and invokes a completion callback.
 * MoveLocalPosition places the object at the start, builds a MoveUtil that holds the step, the
 * endpoints and the callback, and sets _isMoving. gameUpdate reads that shared state on every
 * tick. Only one move is tracked at a time, so a new call replaces the one in progress.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame
{
    /// <summary>
    /// 传入一个对象和目的地和时间!--让对象移动
    /// </summary>
    public class MovePositionService : MVCSService
    {
        private bool _isMoving;  //是否开始移动了
        private Vector3 _velocity = Vector3.zero;

        private MoveUtil _moveUtil;

        public static string NAME = "MovePositionService";
        public MovePositionService()
        {
            
        }
        //往一个位置移动(存普通Transform上的周标得加)
        public void MoveLocalPosition(GameObject go,Vector3 startPos,Vector3 endPos,float time = 1,Action<object> action=null,object arg = null)
        {
            // Equal endpoints return without moving the object or invoking the callback. A zero
            // step would never pass the finish test anyway.
            if (startPos == endPos)
            {
                return;
            }
            go.transform.localPosition = startPos;
            
            // Overwrites any move still running, so that move's callback is never invoked.
            _moveUtil = new MoveUtil(go,startPos, endPos, time, action, arg);
            _isMoving = true;
        }

        //判断是否到达目的地!用向量数学 点乘来算方向
        private bool IsMoveOver(Vector3 curPos,Vector3 startPos, Vector3 endPos)
        {
            // Once the current position has passed the end along the travel direction, the dot
            // product turns positive. For example, with start (0,0,0), end (100,0,0) and current
            // (100.1,0,0), the dot is 100·0.1 = 10, which is above 5, so the move is finished.
            // Standing exactly on the end gives 0, so the object takes one more step before it
            // counts as finished.
            var start2End = endPos - startPos;
            var endCur = curPos - endPos;
            var dot = Vector3.Dot(start2End, endCur);
            return dot > 5;
        }

        protected override void gameUpdate()
        {
            if (_isMoving)
            {
                if (_moveUtil != null)
                {
                    if (_moveUtil.GO != null)
                    {
                        var pos = _moveUtil.GO.transform.localPosition;
                        // The step is added once per tick and does not depend on frame time, so
                        // the real duration follows the tick rate.
                        pos += _moveUtil.PosInterval;
                        _moveUtil.GO.transform.localPosition = pos;
                        if (IsMoveOver(_moveUtil.GO.transform.localPosition, _moveUtil.StartPos, _moveUtil.EndPos)) //判断是否到达目的地了
                        {
                            // Snapping to EndPos removes the overshoot before the callback runs.
                            _moveUtil.GO.transform.localPosition = _moveUtil.EndPos;
                            _isMoving = false;
                            _moveUtil.CompleteAction?.Invoke(_moveUtil.Arg);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 移动的工具类
    /// </summary>
    public class MoveUtil
    {
        public GameObject GO;
        public Vector3 StartPos;  //移动开始
        public Vector3 EndPos;  //移动结束
        public float Duration;  //移动花费的时间
        public Action<object> CompleteAction;  // 移动完成后回调
        public object Arg;  //回调的参数
        public Vector3 PosInterval;  //每次移动的位移量

        public MoveUtil(GameObject go, Vector3 startPos, Vector3 endPos, float duration, Action<object> completeAction, object arg)
        {
            GO = go;
            StartPos = startPos;
            EndPos = endPos;
            Duration = duration;
            CompleteAction = completeAction;
            Arg = arg;
            // The step is the total distance / duration / 45, so the end is reached after about
            // duration·45 ticks. For example, a move from (0,0,0) to (90,0,0) with duration 1
            // gives 2 units per tick over 45 ticks.
            PosInterval = (endPos - startPos)/duration/45;  //计算出每次的位移量
        }
    }
}
