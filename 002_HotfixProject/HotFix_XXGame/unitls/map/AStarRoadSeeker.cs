/*
 * Runs an A* search over a grid of RoadNode cells looked up by "x_y" string keys, stepping to the
 * eight neighbours at cost 10 straight and 14 diagonal. SeekPath resets the open and closed lists
 * and seeds the start node with SetFirstNodeF. It then repeatedly moves the lowest-F open node to
 * the closed list and expands its neighbours through SearchRoundNodes and SetNodeF, which write G,
 * H, F, S and Parent straight into the shared node objects. On reaching the target, GetPath
 * follows Parent links back to the start. Otherwise SeekNearestPath returns the route to the
 * closed node nearest the target.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.unitls.map
{

    /// <summary>
    /// A grid cell; Cx and Cy form its dictionary key, and the cost fields and Parent are rewritten
    /// by every search that reaches it.
    /// </summary>
    public class RoadNode
    {
        public int Cx;
        public int Cy;
        public int F; //总消耗(G+H)
        public int G; //直线/斜线移动消耗
        /// <summary>
        /// Computed as (dx + dy) * 10; for dx = 3, dy = 1 this gives 40.
        /// </summary>
        public int H; //曼哈顿距离消耗
        /// <summary>
        /// Computed as min(dx, dy) * 14 + (max - min) * 10; for dx = 3, dy = 1 this gives 14 + 20 =
        /// 34.
        /// </summary>
        public int S; //最短路径消耗
        public bool Pass; //是否可以通过
        public RoadNode Parent; //上一节点

        public string ToString()
        {
            return "Cx:" + Cx + " Cy:" + Cy + " F:" + F + " G:" + G + " H:" + H + " S:" + S;
        }
    }

    public class AStarRoadSeeker
    {

        public enum Result
        {
            Unreachable = 0, // 0不可达时返回最近的寻路路线
            Reachable, // 找到路线
            OutOfStepRange // 超出步数,废弃
        }

        private List<RoadNode> _openList; //可选列表
        private List<RoadNode> _closeList; //不可选列表
        private RoadNode _startNode; //开始节点
        private RoadNode _currentNode; //当前节点
        private RoadNode _targetNode; //目标节点
        private readonly Dictionary<string, RoadNode> _roadNodes; //所有节点
        private int COST_STRAIGHT = 10; //横竖向移动消耗
        private int COST_DIAGONAL = 14; //斜向移动消耗
        /// <summary>
        /// The loop breaks when its counter reaches this value, so with 50 at most 49 nodes are
        /// expanded.
        /// </summary>
        private int maxStep = 50;

        /// <summary>
        /// Offsets added to the current cell's column and row, in the order the neighbours are
        /// visited.
        /// </summary>
        private readonly int[][] _round = new int[][]
        {
        new[]{ 0, -1 }, new[]{ 1, -1 }, new[]{ 1, 0 }, new[]{ 1, 1 },
        new[]{ 0, 1 }, new[]{ -1, 1 }, new[]{ -1, 0 }, new[]{ -1, -1 }
        };

        public AStarRoadSeeker(Dictionary<string, RoadNode> roadNodes)
        {
            // The dictionary is held by reference, so the cost fields each search writes are
            // visible to anyone else holding these nodes.
            _roadNodes = roadNodes;
        }

        // 查找路径模块
        public Result SeekPath(RoadNode startNode, RoadNode targetNode, out List<RoadNode> roadNodes)
        {
            // The open list starts empty on every call, so stale G and Parent values from an
            // earlier call are overwritten the first time a node is reached in this call.
            _startNode = startNode; //开始节点
            _currentNode = startNode; //当前节点
            _targetNode = targetNode; //目标节点
            _openList = new List<RoadNode>(); //可选列表
            _closeList = new List<RoadNode>(); //不可选列表
            var _count = 0;

            // A*算法第一阶段：计算当前节点的F值
            SetFirstNodeF();
            // Ends when every reachable node has been expanded or when the step cap is hit.
            while (_openList.Count > 0)
            {
                _count++;
                if (_count >= maxStep)
                {
                    break;
                }
                // A*算法第二阶段：找出一条最优路径
                _openList.Sort((x, y) => x.F.CompareTo(y.F));// 排序F值
                _currentNode = _openList[0];// 赋值F值最小的Node为当前节点
                _openList.Remove(_currentNode);// 把当前节点从可选列表移除
                _closeList.Add(_currentNode);// 把当前节点添加到不可选列表
                // Neighbours are expanded before the goal test, so when the target is taken its
                // neighbours are still added to the open list, without changing the returned path.
                SearchRoundNodes(_currentNode);// 寻找周围的点

                // 找到目标点了,抢救任务结束
                if (_currentNode == _targetNode)
                {
                    roadNodes = GetPath(_targetNode); // 找到要走的每一个点
                    return Result.Reachable;
                }
            }
            // 找不到节点,那么把离Target最近的节点添加到路径中
            roadNodes = SeekNearestPath();
            return Result.Unreachable;
        }

        // 起点节点到目标节点不可达，获取最接近目标节点位置的路线
        private List<RoadNode> SeekNearestPath()
        {
            // Smallest S (distance to the target) comes first, with ties broken by lower F; for
            // example, a node with S 20 beats one with S 34.
            _closeList.Sort((x, y) =>
            {
                if (x.S != y.S)
                {
                    return x.S.CompareTo(y.S); // 按照离目标节点位置进行排序
                }
                else
                {
                    return x.F.CompareTo(y.F); // 按照F值排序
                }
            });
            // If the start node itself is nearest, the route contains only the start.
            return GetPath(_closeList[0]); // 返回最接近目标点的路线
        }


        // 找到要走的每一个点
        private List<RoadNode> GetPath(RoadNode targetNode)
        {
            List<RoadNode> roadNodes = new List<RoadNode>();
            // Follows Parent links back to _startNode; if targetNode is the start, the loop body
            // never runs and the list holds the start alone.
            for (RoadNode node = targetNode; node != _startNode; node = node.Parent)
            {
                // Inserting at the front reverses the backward walk, so the list runs from the
                // start to the end node.
                roadNodes.Insert(0, node); // 因为是通过父节点才能找到开始节点,所以路径需要从后往前查找
            }
            roadNodes.Insert(0, _startNode);
            return roadNodes;
        }

        // 寻找周围的点
        private void SearchRoundNodes(RoadNode node)
        {
            for (var i = 0; i < _round.Length; i++)
            {
                var rx = _round[i][0]; // 按顺时针查找周围节点
                var ry = _round[i][1];
                var sx = node.Cx + rx; // 搜索节点的列行
                var sy = node.Cy + ry;
                // For example, cell (4, 7) with offset (1, -1) gives the key "5_6".
                var key = sx + "_" + sy;

                if (_roadNodes.ContainsKey(key))
                {
                    var roadNode = _roadNodes[key]; // 取到这个点
                    // Cells missing from the dictionary, cells marked not passable and cells
                    // already closed are skipped.
                    if (!_closeList.Contains(roadNode) && roadNode.Pass) // 判断这个节点是否是阻挡点 或者 已经处理过了的点
                    {
                        SetNodeF(roadNode);
                    }
                }
            }
        }

        // 设置初始节点的F值
        private void SetFirstNodeF()
        {
            _openList.Add(_startNode); // 把开始节点加入待处理列表
            _startNode.G = 0; // 设置G值
            var dx = Mathf.Abs(_targetNode.Cx - _startNode.Cx);
            var dy = Mathf.Abs(_targetNode.Cy - _startNode.Cy);
            var min = Mathf.Min(dx, dy);
            var max = Mathf.Max(dx, dy);
            _startNode.S = min * COST_DIAGONAL + (max - min) * COST_STRAIGHT;
            _startNode.H = (dx + dy) * COST_STRAIGHT; // 设置H值
            _startNode.F = _startNode.G + _startNode.H; // 设置F值
        }

        // 设置Node的F值
        private void SetNodeF(RoadNode node)
        {
            int _g;
            // Neighbours differ by at most one on each axis, so sharing a column or a row means a
            // straight step.
            if (node.Cx == _currentNode.Cx || node.Cy == _currentNode.Cy)
            { // 判断是直线移动的节点?
                _g = _currentNode.G + COST_STRAIGHT; // 计算G值
            }
            else // 斜线
            {
                _g = _currentNode.G + COST_DIAGONAL; // 计算G值
            }
            // For an open node, the new route is kept only if it is cheaper; for example, G 28 via
            // two diagonals is replaced by 20 when the node is reached straight from a node with G
            // 10.
            if (_openList.Contains(node)) { // 判断是否当前节点已经处理过了
                if (_g < node.G) // G值比较大的情况
                {
                    node.G = _g; // 替换G值
                }
                else
                {
                    return; // 不替换
                }
            }
            else
            {
                node.G = _g;
                _openList.Add(node);
            }
            // H and S depend only on position, so on an update F changes only through the new G.
            node.Parent = _currentNode;
            var dx = Mathf.Abs(_targetNode.Cx - node.Cx);
            var dy = Mathf.Abs(_targetNode.Cy - node.Cy);
            var min = Mathf.Min(dx, dy);
            var max = Mathf.Max(dx, dy);
            node.S = min * COST_DIAGONAL + (max - min) * COST_STRAIGHT;
            node.H = (dx + dy) * COST_STRAIGHT;
            node.F = node.G + node.H;
        }
    }
}
