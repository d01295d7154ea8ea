/*
 * Holds shared map-editing state: string-keyed grid and region dictionaries, grid size and counts,
 * a background file path, two level indices and label arrays for terrain and touch-point types.
 * Its three color methods turn a 1-based category index into an evenly spaced, fully saturated
 * hue, and return transparent white for 0 or below.
 */
namespace Map
{
    using UnityEngine;
    using System.Collections.Generic;
    public class MapDataManager : Singleton<MapDataManager>
    {
        public Dictionary<string, GridData> GridDataDictionary;
        public Dictionary<string, RegionData> RegionDataDictionary;
        public string BgFilePath;
        public int MainLevel = -1;
        public int SecondLevel = -1;
        /// <summary>
        /// 地图数据储存路径
        /// </summary>
        public string MapDictionary = Application.persistentDataPath + "/Map/";

        public string[] LandDescribe = new string[]{"平原","森林","山","河流"};
        public string[] RandomTouchDescribe = new string[]{"怪物","资源","NPC","隐藏物体","门派弟子","区域剧情"};
        /// <summary>
        /// 固定触点的类型描述
        /// </summary>
        public string[] FixedTouchDescribe = new string[]{"无","怪物","资源","NPC","门派传送点","传送点","隐藏物体","剧情触发","交互物品" };

        /// <summary>
        /// The private constructor blocks creation with new from outside the class.
        /// </summary>
        private MapDataManager() { }

        public int GridWidth
        {
            get;
            set;
        }

        public int GridHeight
        {
            get;
            set;
        }
        //行 = 纵坐标
        public int RowCount
        {
            get;
            set;
        }
        //列 = 横坐标
        public int ColCount
        {
            get;
            set;
        }

        public Color GetColorByLand(int land)
        {
            // Alpha 0 makes non-positive indices draw as fully transparent.
            var color = new Color(1, 1, 1, 0);
            if (land > 0)
            {
                // With four land labels the step is 1/3, so land 2 gets hue 1/3, which is green.
                color = Color.HSVToRGB(1f / (LandDescribe.Length-1)  * (land-1), 1, 1);
            }
            return color;
        }

        public Color GetColorByRegion(int region)
        {
            var color = new Color(1, 1, 1, 0);
            if (region > 0)
            {
                // The divisor 14 is fixed and tied to no array; region 8 gives hue 0.5.
                color = Color.HSVToRGB(1f / 14 * (region-1), 1, 1);
            }
            return color;
        }

        public Color GetColorByFixedPoint(int fixedPoint)
        {
            var color = new Color(1, 1, 1, 0);
            if (fixedPoint > 0)
            {
                // Entry 0 of the nine labels means none, so the step is 1/8; fixedPoint 5 gives
                // hue 0.5, which is cyan.
                color = Color.HSVToRGB(1f/(FixedTouchDescribe.Length-1) * (fixedPoint-1), 1, 1);
            }
            return color;
        }
    }
}
