/*
 * Holds the data model of an editable grid map. Each GridData is one cell, packed to and from an
 * underscore-separated string, and MapData keeps the cells by their "x_y" key along with
 * per-region data. Saving turns every cell into its string inside a MapSaveData. Loading reads
 * that JSON with LitJson and converts it back through MapSaveData.ToMapData. Besides the saved
 * fields, each cell carries runtime element fields that the string format leaves out, and
 * GetElementType and GetElementID let a runtime element override the cell's fixed interaction
 * point.
 */
using System.Collections.Generic;
using LitJson;

namespace Map
{
    public class GridData
    {
        public int Region;
        public int Land;
        public int Touch;
        public int TouchId;
        public int WordPosX;
        public int WordPosY;
        public string Extra = "";

        // 热更地图运行时: 当前元素类型(-1 为无)、元素 id、附加信息、可否交互
        public int Type = -1;
        public int TypeId;
        public string ExtraInfo = "";
        public bool CanInteractive = true;

        public GridData()
        {
        }

        public GridData(string gridDataString)
        {
            // Format is "Region_Land_Touch_TouchId_X_Y[_Extra]". The first four parts may be
            // empty, meaning 0, while X and Y must be present. Example: "1__2__4_7_a_b" gives
            // Region 1, Land 0, Touch 2, TouchId 0, position (4,7) and Extra "a_b".
            string[] strs = gridDataString.Split('_');
            Region = int.Parse(strs[0] == string.Empty ? "0" : strs[0]);
            Land = int.Parse(strs[1] == string.Empty ? "0" : strs[1]);
            Touch = int.Parse(strs[2] == string.Empty ? "0" : strs[2]);
            TouchId = int.Parse(strs[3] == string.Empty ? "0" : strs[3]);
            WordPosX = int.Parse(strs[4]);
            WordPosY = int.Parse(strs[5]);
            Extra = "";
            // Extra may itself contain underscores, so every part after the sixth is joined back
            // with '_' and the trailing separator is removed.
            if (strs.Length > 6)
            {
                for (int i = 6; i < strs.Length; i++)
                {
                    Extra += strs[i] + "_";
                }

                Extra = Extra.Substring(0, Extra.Length - 1);
            }
        }

        public string GetKey()
        {
            // Same "x_y" form used as the key of GridDataDictionary.
            return WordPosX + "_" + WordPosY;
        }

        /// <summary>墙壁(2)和水面(3)无法寻路</summary>
        public bool CanPass()
        {
            return Land != 2 && Land != 3;
        }

        /// <summary>
        /// 固定交互点（Touch）中的敌人：怪物与首领都立在怪物交互点上
        /// </summary>
        public static class TouchType
        {
            public const int ITEM_TYPE_ENEMEY = 1;
            public const int ITEM_TYPE_BOSS = 1;
        }

        /// <summary>
        /// 地图事件的元素类型: 0战斗 1采摘 2NPC 3传送点 4剧情 5物品交互 6门派弟子 7副本宝箱 100奇遇 -1无;
        /// 运行时刷出的元素(Type)在前，地图固定的交互点(Touch)在后
        /// </summary>
        public int GetElementType()
        {
            // A runtime element takes precedence: Type 5 returns 4 even when Touch is 9. Touch is
            // consulted only when Type is -1, and then Touch 9 returns 3. A Type without a case is
            // returned unchanged, and a Touch without a case gives -1.
            if (Type != -1)
            {
                switch (Type)
                {
                    case 3: return 1;   // 隐藏物体（现身后采摘）
                    case 4: return 6;   // 门派弟子
                    case 5: return 4;   // 剧情点
                    case 100:
                    case 101: return 100; // 奇遇
                    default: return Type; // 0怪物 1资源 2NPC
                }
            }
            switch (Touch)
            {
                case 1: return 0;   // 怪物
                case 2: return 1;   // 资源
                case 3: return 2;   // NPC
                case 4:             // 起始点（回门派的传送点）
                case 5:
                case 9: return 3;   // 传送点
                case 6: return 1;   // 隐藏物体（采摘，全部拾取）
                case 8: return 5;   // 物品交互
                case 7: return 4;   // 剧情触发
                case 10: return 7;  // 副本宝箱
                default: return -1;
            }
        }

        /// <summary>元素的 id: 运行时刷出的元素为 TypeId，固定交互点为 TouchId</summary>
        public int GetElementID()
        {
            return Type != -1 ? TypeId : TouchId;
        }

        public void ResetTouch()
        {
            Touch = 0;
            TouchId = 0;
        }

        public void ResetType()
        {
            // CanInteractive is left unchanged.
            Type = -1;
            TypeId = 0;
            ExtraInfo = "";
        }

        public override string ToString()
        {
            // Inverse of the string constructor: zero fields become empty, and Extra is appended
            // only when it is non-empty, so "1__2__4_7_a_b" round-trips. The runtime fields are
            // not written.
            return (Region == 0 ? string.Empty : Region.ToString()) + "_" +
                   (Land == 0 ? string.Empty : Land.ToString()) + "_" +
                   (Touch == 0 ? string.Empty : Touch.ToString()) + "_" +
                   (TouchId == 0 ? string.Empty : TouchId.ToString()) + "_" + WordPosX+ "_" + WordPosY 
                   + (Extra==""?string.Empty:("_"+Extra));
        }
    }

    public class RegionData
    {
        public Dictionary<string, int> RefreshCount = new Dictionary<string, int>();
        public Dictionary<string, List<string>> RefreshProbability = new Dictionary<string, List<string>>();
    }

    public class MapData
    {
        public int GridWidth;
        public int GridHeight;
        public Dictionary<string, GridData> GridDataDictionary = new Dictionary<string, GridData>();

        public Dictionary<string, RegionData> RegionDataDictionary =
            new Dictionary<string, RegionData>();


        public MapSaveData ToMapSaveData()
        {
            List<string> list = new List<string>();
            // One string per cell, in dictionary enumeration order. Keys aren't stored separately
            // because each string carries its own X and Y.
            foreach (KeyValuePair<string, GridData> pair in GridDataDictionary)
            {
                list.Add(pair.Value.ToString());
            }

            MapSaveData mapData = new MapSaveData()
            {
                GridWidth = GridWidth,
                GridHeight = GridHeight,
                GridDataList = list,
                RegionDataDictionary = RegionDataDictionary
            };
            return mapData;
        }

        public static MapData AnalysisMapData(string mapString)
        {
            // The JSON maps onto MapSaveData first, and ToMapData then builds the grid and region
            // content.
            MapData mapData =
                JsonMapper.ToObject<MapSaveData>(mapString).ToMapData();
            return mapData;
        }
    }
}
