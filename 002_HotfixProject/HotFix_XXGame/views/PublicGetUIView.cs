/*
 * Shows a popup listing obtained items. init reads a PublicGetUIData payload, creates one
 * PublicGetitem per entry in a grid, lays out the grid and grows the background to fit. Panel
 * depth and sorting order come from the payload. Clicking the mask plays a close sound and
 * destroys the popup.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using System.Collections.Generic;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    public class PublicGetUIView : MVCSView
    {
        public static string NAME = "PublicGetUIView";
        public PublicGetUIData GetUIData;
        private List<ItemGt> GetItems;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<PublicGetUIView>();
        }
        public override void init()
        {
            GetUIData = data as PublicGetUIData;
            if (GetUIData != null)
            {
              GetItems  = GetUIData.GetItems;
            }

            initUI();
            // Depth and sorting order are applied after initUI, from the payload, so the popup
            // stacks where the caller asked.
            this.gameObject.GetComponent<UIPanel>().depth = GetUIData.deth;
            this.gameObject.GetComponent<UIPanel>().sortingOrder = GetUIData.SortOrder;

        }
        private void ActiveBoxCollider(object obj)
        {
            objDic["obj_zsy_bl_mask"].GetComponent<BoxCollider>().enabled = true;
        }
        public override int depth()
        {
            return 500;
        }
        public override void OnRegister()
        {

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
        }
        public override void OnRemove()
        {

        }

        private void OnPress(GameObject go, bool state)
        {
            // The flag is inverted: pressing sends false and releasing sends true.
            dispatchEvent(GlobalEvent.MAP_TOUCH, !state);
        }

        private void OnClose(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);

            UnityEngine.GameObject.Destroy(base.gameObject);

        }


        private void initUI()
        {
   
            foreach (var item in GetItems)
            {
              // Each child gets a BaseItemData in See mode, showing itemGt.num and carrying
              // ItemwNum as itemNum.
              dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/toolui/PublicGetitem", objDic["obj_grid"].transform, PublicGetItem.NAME, new BaseItemData { data=item.itemGt, showNum = item.itemGt.num, backpackItemType = BackpackItemType.See,itemNum=item.ItemwNum } ));
        
            }
            UIGrid UIg= objDic["obj_grid"].GetComponent<UIGrid>();
            UIg.Reposition();
            UISprite Us=objDic["obj_bg"].GetComponent<UISprite>();
            // Integer division truncates: 9 items with cellHeight 100 give 9/4 = 2 and add 200; 3
            // items give 0 and leave the height unchanged. ResizeCollider then fits the collider
            // to the new size.
            Us.height = Us.height + Mathf.RoundToInt(GetItems.Count/4*UIg.cellHeight);
            Us.ResizeCollider();

        }


      
    }

}
