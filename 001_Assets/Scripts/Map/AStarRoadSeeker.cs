/*
 * Finds a path across a grid of RoadNode cells with A*. Cells are looked up in a caller-supplied
 * dictionary by an "x_y" string key, and moves go to any of eight neighbours at cost 10 straight
 * or 14 diagonal. SeekPath seeds the open list through SetFirstNodeF, then repeatedly takes the
 * lowest-F open node, closes it and scores its passable neighbours through SearchRoundNodes and
 * SetNodeF, which read the current node from a shared field. Scores and Parent links are written
 * onto the RoadNode objects themselves, and GetPath follows those links back to the start. When
 * the open list empties, the closed node judged closest to the target becomes the path end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Map
{
    public class RoadNode
    {
        public int Cx;
        public int Cy;

        public int F; //  F = G + H  
        public int G; //从起点到该点的移动消耗  
        public int H; //从该点到终点的估算移动消耗  
        public int S; // 代价最小时，从该点到终点的估算移动消耗
        public bool Pass;

        public RoadNode Parent; //  父节点       

        public string ToString()
        {
            return "Cx:" + Cx + " Cy:" + Cy + " F:" + F + " G:" + G + " H:" + H + " S:" + S;
        }
    }

    public class AStarRoadSeeker
    {
        public enum Result
        {
            Unreachable, // 找不到可走到达的路线
            Reachable, // 找到可行的路线     
            OutOfStepRange, // 超出计算范围
        }


        List<RoadNode> _openList;
        List<RoadNode> _closeList;

        RoadNode _startNode;
        RoadNode _currentNode;
        RoadNode _targetNode;
        
        /// <summary>
        /// Shared with the caller; keys must use the "x_y" form built in SearchRoundNodes, or
        /// neighbours are not found.
        /// </summary>
        private readonly Dictionary<string, RoadNode> _roadNodes;
        private int COST_STRAIGHT = 10;
        private int COST_DIAGONAL = 14;

        /// <summary>
        /// Upper bound on loop iterations in SeekPath; past it the search gives up with
        /// OutOfStepRange and an empty list.
        /// </summary>
        private int maxStep = 2000;
        /// <summary>
        /// Neighbour offsets, clockwise from (0,-1); even indices are straight moves and odd
        /// indices diagonal.
        /// </summary>
        private readonly int[][] _round = new[]
        {
            new[] { 0, -1 }, new[] { 1, -1 }, new[] { 1, 0 }, new[] { 1, 1 },
            new[] { 0, 1 }, new[] { -1, 1 }, new[] { -1, 0 }, new[] { -1, -1 }
        };

        public AStarRoadSeeker(Dictionary<string, RoadNode> roadNodes)
        {
            _roadNodes = roadNodes;
        }

        public Result SeekPath(RoadNode startNode, RoadNode targetNode, out List<RoadNode> roadNodes)
        {
            Debug.Log(startNode.Cx + "_" + startNode.Cy + "===>" + targetNode.Cx + "_" + targetNode.Cy);

            _startNode = startNode;
            _currentNode = startNode;
            _targetNode = targetNode;

            _openList = new List<RoadNode>();
            _closeList = new List<RoadNode>();

            int step = 0;
            SetFirstNodeF();
            while (_openList.Count > 0)
            {
                step++;
                if (step > maxStep)
                {
                    Debug.Log("没找到目标计算步骤为：" + step);
                    roadNodes = new List<RoadNode>();
                    return Result.OutOfStepRange;
                }

                // Sorting by F puts the cheapest open node at index 0; nodes with equal F are left
                // in whatever order the sort gives.
                _openList.Sort((RoadNode x, RoadNode y) => x.F.CompareTo(y.F));
                _currentNode = _openList[0];
                _openList.Remove(_currentNode);
                _closeList.Add(_currentNode);

                // Neighbours are scored before the target test, so reaching the target still
                // expands its neighbours once.
                SearchRoundNodes(_currentNode);

                if (_currentNode == _targetNode)
                {
                    Debug.Log("找到目标计算步骤为：" + step);
                    roadNodes = GetPath(_targetNode);
                    return Result.Reachable;
                }
            }

            Debug.Log("没找到目标计算步骤为：" + step);
            // The loop ran at least once with the start node, so the closed list is not empty here
            // and SeekNearestPath can take its first entry.
            roadNodes = SeekNearestPath();
            return Result.Unreachable;
        }

        /// <summary>
        /// 找到步长消耗最低的路线
        /// </summary>
        private List<RoadNode> SeekNearestPath()
        {
            // Orders by S, the diagonal-aware distance to the target, then by F; nodes with S 20
            // and 24 put the 20 first whatever their F.
            _closeList.Sort((RoadNode x, RoadNode y) =>
            {
                if (x.S != y.S)
                    return x.S.CompareTo(y.S);
                return x.F.CompareTo(y.F);
            });
            for (int i = 0; i < 4 && i < _closeList.Count; i++)
            {
                Debug.Log(_closeList[i].ToString());
            }

            return GetPath(_closeList[0]);
        }

        /// <summary>
        /// 目标格子的父节点信息，可查到从哪个格子来的，从某个格子追溯到起点位置
        /// </summary>
        /// <returns>The path.</returns>
        /// <param name="targetNode">Target node.</param>
        private List<RoadNode> GetPath(RoadNode targetNode)
        {
            List<RoadNode> paths = new List<RoadNode>();
            var node = targetNode;

            // Relies on the Parent chain written in this search ending at _startNode; the start
            // itself is added after the loop.
            while (node != _startNode)
            {
                paths.Insert(0, node);
                node = node.Parent;
            }

            paths.Insert(0, _startNode);
            return paths;
        }
        
        /// <summary>
        /// 寻找周围八个节点
        /// </summary>
        /// <param name="node"></param>
        private void SearchRoundNodes(RoadNode node)
        {
            for (int i = 0; i < _round.Length; i++)
            {
                var cx = _round[i][0];
                var cy = _round[i][1];
                int x = node.Cx + cx;
                int y = node.Cy + cy;
                string key = x + "_" + y;
                // Offsets that fall outside the map have no dictionary entry and are skipped;
                // closed or impassable cells are skipped too.
                if (_roadNodes.ContainsKey(key))
                {
                    var searchNode = _roadNodes[key];
                    if (!_closeList.Contains(searchNode) && searchNode.Pass)
                    {
                        SetNodeF(searchNode);
                    }
                }
            }
        }

        /// <summary>
        /// 初始节点数据
        /// </summary>
        private void SetFirstNodeF()
        {
            _openList.Add(_startNode);
            _startNode.G = 0;
            var xDis = Mathf.Abs(_targetNode.Cx - _startNode.Cx);
            var yDis = Mathf.Abs(_targetNode.Cy - _startNode.Cy);
            var min = Mathf.Min(xDis, yDis);
            var max = Mathf.Max(xDis, yDis);
            // S counts diagonal steps where possible: for xDis 3 and yDis 5 it is 3*14 + 2*10 =
            // 62, while H on the next line is (3+5)*10 = 80.
            _startNode.S = min * COST_DIAGONAL + (max - min) * COST_STRAIGHT;
            _startNode.H = (xDis + yDis) * COST_STRAIGHT;
            _startNode.F = _startNode.G + _startNode.H;
        }

        /// <summary>
        /// 计算周围节点数据
        /// </summary>
        /// <param name="node"></param>
        private void SetNodeF(RoadNode node)
        {
            int nodeG;
            // Sharing a row or column with the current node means a straight step; otherwise the
            // offset was diagonal.
            if (node.Cx == _currentNode.Cx || node.Cy == _currentNode.Cy)
            {
                nodeG = _currentNode.G + COST_STRAIGHT;
            }
            else
            {
                nodeG = _currentNode.G + COST_DIAGONAL;
            }

            // An open node is only re-parented when this route gives a strictly lower G; a tie
            // keeps the existing parent and scores.
            if (_openList.Contains(node))
            {
                if (nodeG < node.G)
                {
                    node.G = nodeG;
                }
                else
                {
                    return;
                }
            }
            else
            {
                node.G = nodeG;
                _openList.Add(node);
            }

            // Reached for new nodes and improved ones; H and S depend only on position, so
            // recomputing them gives the same values each time.
            node.Parent = _currentNode;
            int xDis = Mathf.Abs(_targetNode.Cx - node.Cx);
            int yDis = Mathf.Abs(_targetNode.Cy - node.Cy);
            var min = Mathf.Min(xDis, yDis);
            var max = Mathf.Max(xDis, yDis);
            node.S = min * COST_DIAGONAL + (max - min) * COST_STRAIGHT;
            node.H = (xDis + yDis) * COST_STRAIGHT;
            node.F = node.G + node.H;
        }
    }
}
