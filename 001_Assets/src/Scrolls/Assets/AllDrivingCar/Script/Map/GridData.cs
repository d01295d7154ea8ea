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
            string[] strs = gridDataString.Split('_');
            Region = int.Parse(strs[0] == string.Empty ? "0" : strs[0]);
            Land = int.Parse(strs[1] == string.Empty ? "0" : strs[1]);
            Touch = int.Parse(strs[2] == string.Empty ? "0" : strs[2]);
            TouchId = int.Parse(strs[3] == string.Empty ? "0" : strs[3]);
            WordPosX = int.Parse(strs[4]);
            WordPosY = int.Parse(strs[5]);
            Extra = "";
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
            return WordPosX + "_" + WordPosY;
        }

        /// <summary>墙壁(2)和水面(3)无法寻路</summary>
        public bool CanPass()
        {
            return Land != 2 && Land != 3;
        }

        public void ResetTouch()
        {
            Touch = 0;
            TouchId = 0;
        }

        public void ResetType()
        {
            Type = -1;
            TypeId = 0;
            ExtraInfo = "";
        }

        public override string ToString()
        {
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
            MapData mapData =
                JsonMapper.ToObject<MapSaveData>(mapString).ToMapData();
            return mapData;
        }
    }
}
