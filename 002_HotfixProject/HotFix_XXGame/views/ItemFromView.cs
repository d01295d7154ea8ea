/*
 * Shows one item's name, description, owned count and icon, then builds a row for each of its
 * source ids. ItemFromData supplies the item and the id array. Each id is looked up in
 * ConfigModel.FromHintCfgDic, and its hint and type are packed into an ItemFromGetData. A
 * CREAT_GAME_OBJ event then turns that data into an ItemFromGetItem under the button grid.
 * Clicking the mask destroys the panel.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Data this view expects: the item to show and its source ids, one row per id in array order;
    /// fromID must not be null.
    /// </summary>
    public class ItemFromData
    {
        public ItemVO m_itemVO;
        public int[] fromID;
    }
    public class ItemFromView : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "ItemFromView";

        GameModel m_gameModel;
        NewItemModel _newItemModel;
        NewItemService _newItemService;
        ConfigModel m_configModel;

        ItemVO m_itemVO;
        ItemFromData m_itemFromData;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ItemFromView>();
        }

        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            m_itemFromData = data as ItemFromData;
            m_itemVO = m_itemFromData.m_itemVO;

            UpdateUI();
        }

        

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            //页面的图层
            return 1000;
        }

        private void UpdateUI()
        {
            //刷新获取物名字 描述 数量
            objDic["obj_label_gainName"].GetComponent<UILabel>().text = m_itemVO.name;
            objDic["obj_label_des"].GetComponent<UILabel>().text = m_itemVO.des;
            if (_newItemModel.AllItemVosByItemId.ContainsKey(m_itemVO.itemId))
            {
                // If the item is found in AllItemVosByItemId, the label shows its owned total from
                // NewItemService, for example 7 as 数量：7; any other item shows 0- followed by the
                // VO's own num.
                objDic["obj_label_num"].GetComponent<UILabel>().text = "数量：" + _newItemService.GetCountByItemId(m_itemVO.itemId);
            }
            else
            {
                objDic["obj_label_num"].GetComponent<UILabel>().text = "数量：0-" + m_itemVO.num;

            }
            //刷新图片
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_gainIcon"], m_itemVO);
            int[] formIDs = m_itemFromData.fromID;
            for (int i = 0; i < formIDs.Length; i++)
            {
                ItemFromGetData vo = new ItemFromGetData();
                vo.fromID = formIDs[i];
                // Every id must be a key of FromHintCfgDic; an empty array creates no rows.
                vo.fromHint = m_configModel.FromHintCfgDic[vo.fromID].fromMsg;
                vo.Type = m_configModel.FromHintCfgDic[vo.fromID].type;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFromGetItem", objDic["obj_grid_btn"].transform, ItemFromGetItem.NAME, vo));
            }
            // Lays out the grid's children after all rows have been requested.
            objDic["obj_grid_btn"].GetComponent<UIGrid>().Reposition();
        }
        private void onClose(GameObject btn)
        {
            // Closes the whole panel from the mask click.
            GameObject.Destroy(this.gameObject);
        }
    }
}
