/*
 * Draws one map-editor cell as three stacked sprites plus a region number label. Init must run
 * first: it looks up the four children by name, sizes them from MapDataManager's cell size, and
 * makes everything transparent. The setters change the color of one layer each, and showInfo
 * decides which layers are visible.
 */
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 地图编辑器的一个格子：区域、地形、定身点三层颜色与区域编号
    /// </summary>
    public class RoadGrid : MonoBehaviour
    {
        private UISprite regionSprite;
        private UISprite landSprite;
        private UISprite fixedPointSprite;
        private UILabel regionId;

        public void Init()
        {
            // Needs children named exactly regionSprite, landSprite, fixedPointSprite and
            // regionId; the setters use the fields stored here.
            regionSprite = transform.Find("regionSprite").GetComponent<UISprite>();
            landSprite = transform.Find("landSprite").GetComponent<UISprite>();
            fixedPointSprite = transform.Find("fixedPointSprite").GetComponent<UISprite>();
            regionId = transform.Find("regionId").GetComponent<UILabel>();

            int width = Singleton<MapDataManager>.Instance.GridWidth;
            int height = Singleton<MapDataManager>.Instance.GridHeight;
            regionSprite.width = width;
            regionSprite.height = height;
            // The int cast truncates. For example, with 64 by 64 cells the land sprite is 57 by 57
            // and the fixed-point sprite is 32 wide and 64 high.
            landSprite.width = (int)(width * 0.9f);
            landSprite.height = (int)(height * 0.9f);
            fixedPointSprite.width = (int)(width * 0.5f);
            fixedPointSprite.height = height;

            //初始状态为透明
            landSprite.color = regionSprite.color = fixedPointSprite.color = new Color(0, 0, 0, 0);
            regionId.text = "";
        }

        public void setRegionColor(Color color, int id)
        {
            // Any alpha above 0 becomes 0.8 and alpha 0 stays invisible; for example, alpha 1 or
            // 0.3 both become 0.8. Region id 0 shows no number.
            color.a = color.a == 0 ? 0f : 0.8f;
            regionSprite.color = color;
            regionId.text = id != 0 ? id.ToString() : "";
        }

        public void setLandColor(Color color)
        {
            // Same rule as the region layer, but visible land uses alpha 0.5.
            color.a = color.a == 0 ? 0f : 0.5f;
            landSprite.color = color;
        }

        public void setFixedPointColor(Color color)
        {
            // Used as given, alpha included, with no adjustment.
            fixedPointSprite.color = color;
        }

        /// <summary>
        /// 显示哪一层：0 全部，1 地形，2 区域，3 定身点
        /// </summary>
        public void showInfo(int showID)
        {
            // Any showID other than 0 to 3 hides all layers, including the region number.
            landSprite.gameObject.SetActive(showID == 0 || showID == 1);
            regionSprite.gameObject.SetActive(showID == 0 || showID == 2);
            regionId.gameObject.SetActive(showID == 0 || showID == 2);
            fixedPointSprite.gameObject.SetActive(showID == 0 || showID == 3);
        }
    }
}
