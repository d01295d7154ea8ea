/*
 * Draws a single map grid cell with three sprites and a label. init sizes them from
 * SingleMapModel's grid dimensions and starts them transparent. It then positions and names the
 * cell and applies the colours and region id carried by a RoadGridData. The public setters can
 * recolour the cell later, because init has already fetched the sprites they use.
 */
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class RoadGridData
    {
        public Vector2 localPosition;
        public string nodeName;
        public Color landColor;     //土地颜色
        public Color regionColor;   //区域颜色
        public Color fixedPointColor;   //定身点颜色
        public int regionId;
    }

    public class RoadGridView : MVCSView
    {
        public static string NAME = "RoadGridView";

        //显示地板的sprite
        private UISprite regionSprite;
        private UISprite landSprite;
        private UISprite fixedPointSprite;
        private UILabel regionId;

        private RoadGridData m_data;

        private SingleMapModel m_mapModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RoadGridView>();
        }

        public override void init()
        {
            //获取参数
            m_mapModel = getModel(SingleMapModel.NAME) as SingleMapModel;

            //初始化组件
            regionSprite = objDic["obj_regionSprite"].GetComponent<UISprite>();
            landSprite = objDic["obj_landSprite"].GetComponent<UISprite>();
            fixedPointSprite = objDic["obj_fixedPointSprite"].GetComponent<UISprite>();
            regionId = objDic["obj_regionId"].GetComponent<UILabel>();

            //设置参数
            int width = m_mapModel.GridWidth;
            int height = m_mapModel.GridHeight;
            Debug.Log("---gridWidth:" + width);
            Debug.Log("---gridHeight:" + height);
            regionSprite.GetComponent<UIWidget>().width = width;
            regionSprite.GetComponent<UIWidget>().height = height;
            // Land fills 90% of the cell, and the fixed-point marker takes half the width at full
            // height, truncated by the int cast. For example, a 75 by 40 cell gives a 75x40
            // region, 67x36 land and a 37x40 fixed point.
            landSprite.GetComponent<UIWidget>().width = (int)(width * 0.9f);
            landSprite.GetComponent<UIWidget>().height = (int)(height * 0.9f);
            //定身点
            fixedPointSprite.GetComponent<UIWidget>().width = (int)(width * 0.5f);
            fixedPointSprite.GetComponent<UIWidget>().height = height;

            //初始状态为透明
            landSprite.color = regionSprite.color = fixedPointSprite.color = new Color(0, 0, 0, 0);

            //数据
            m_data = data as RoadGridData;
            this.gameObject.transform.localPosition = m_data.localPosition;
            this.transform.name = m_data.nodeName;
            setLandColor(m_data.landColor);
            setRegionColor(m_data.regionColor,m_data.regionId);
            setFixedPointColor(m_data.fixedPointColor);
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 20;
        }

        public void setRegionColor(Color color, int id)
        {
            // Any colour with non-zero alpha is shown at 0.8 opacity, while zero alpha keeps the
            // region hidden. A region id of 0 clears the label instead of printing 0.
            color.a = color.a == 0 ? 0f : 0.8f;
            regionSprite.color = color;
            if (id != 0)
            {
                regionId.text = id.ToString();
            }
            else
            {
                regionId.text = "";
            }
        }

        public void setLandColor(Color color)
        {
            // Land is drawn at 0.5 opacity for any non-zero alpha, unlike setFixedPointColor,
            // which applies its colour with the alpha as given.
            color.a = color.a == 0 ? 0f : 0.5f;
            landSprite.color = color;
        }

        public void setFixedPointColor(Color color)
        {
            fixedPointSprite.color = color;
        }

    }
}
