/*
 * Keeps, per map, the set of grid cells the player has uncovered and stores it through MapModel as
 * one string. Each Dispersethefog call reloads that set when the current map differs from the last
 * one loaded. It then converts the position to a grid cell and marks that cell and its eight
 * neighbours as cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 战争迷雾（迷雾ID 1）：记录玩家走过散开的格子，按地图存档
    /// </summary>
    public class FogService : MVCSService
    {
        public static String NAME = "FogService";

        private SingleMapModel _singleMapModel;
        private MapModel _mapModel;

        // 已经散开的格子ids
        private List<string> _clearedIds = new List<string>();
        /// <summary>
        /// Id of the map whose fog _clearedIds holds; starting at -1 makes the first call load the
        /// saved fog.
        /// </summary>
        private int _loadedMapId = -1;

        /// <summary>
        /// Offsets for the centre and its eight surrounding cells, so one call clears a 3x3 block.
        /// </summary>
        private int[][] _disperseRound = new int[][]
        {
            new[] {0, 0}, new[] {0, -1}, new[] {1, -1}, new[] {1, 0}, new[] {1, 1}, new[] {0, 1},
            new[] {-1, 1}, new[] {-1, 0}, new[] {-1, -1}
        };

        protected override void init()
        {
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;
        }

        /// <summary>
        /// 散开迷雾
        /// </summary>
        /// <param name="pos">要散开的中心点</param>
        /// <param name="isSave">是否存档</param>
        public void Dispersethefog(Vector2 pos, bool isSave)
        {
            if (_loadedMapId != _mapModel.curMapId)
            {
                _loadedMapId = _mapModel.curMapId;
                var value = _mapModel.GetMapFog();
                // The saved form is the ids joined by '|'; a null or empty string gives an empty
                // set.
                _clearedIds = string.IsNullOrEmpty(value) ? new List<string>() : value.Split('|').ToList();
            }

            Vector2 point = _singleMapModel.getWordPointByCenterPoint(new Vector2(pos.x, pos.y));
            // The casts truncate toward zero, so 2.7 becomes 2 and -0.5 becomes 0.
            int curX = (int) point.x;
            int curY = (int) point.y;
            var dirty = false;
            for (int i = 0; i < _disperseRound.Length; i++)
            {
                // Ids are "x_y": a centre of 5,3 adds 5_3, then 5_2, 6_2 and so on through 4_2.
                string id = $"{curX + _disperseRound[i][0]}_{curY + _disperseRound[i][1]}";
                if (!_clearedIds.Contains(id))
                {
                    dirty = true;
                    _clearedIds.Add(id);
                }
            }

            // A save happens only when a new id was added. With isSave false the new ids stay in
            // memory and are written by the next saving call on this map.
            if (dirty && isSave)
            {
                _mapModel.SaveMapFog(string.Join("|", _clearedIds));
            }
        }
    }
}
