/*
 * Stores a map in a form that can be written to file: the grid size, one string per cell, and
 * named regions. ToMapData turns this into a MapData whose cells are keyed by "x_y" position.
 */
using System.Collections.Generic;

namespace Map
{
    /// <summary>
    /// 地图存盘格式：格子数据写成字符串列表（见 GridData.ToString）
    /// </summary>
    public class MapSaveData
    {
        public int GridWidth;
        public int GridHeight;
        public List<string> GridDataList = new List<string>();
        public Dictionary<string, RegionData> RegionDataDictionary = new Dictionary<string, RegionData>();

        public MapData ToMapData()
        {
            MapData mapData = new MapData
            {
                GridWidth = GridWidth,
                GridHeight = GridHeight,
                RegionDataDictionary = RegionDataDictionary ?? new Dictionary<string, RegionData>()
            };
            foreach (string str in GridDataList)
            {
                GridData gridData = new GridData(str);
                // For example, a cell at WordPosX 3 and WordPosY 5 is stored under "3_5"; two
                // strings with the same position keep only the later one.
                mapData.GridDataDictionary[gridData.WordPosX + "_" + gridData.WordPosY] = gridData;
            }
            return mapData;
        }
    }

    /// <summary>
    /// 保存地图弹窗填写的关卡
    /// </summary>
    public class SavePopData
    {
        /// <summary>
        /// SavePop fills both fields with integers of 0 or more.
        /// </summary>
        public int MainLevel;
        public int SecondLevel;
    }
}
