/*
 * Displays one item's name and count as a selectable cell in the item-give panel. init reads the
 * ItemVO from data and the shared MapEventService. A click highlights this cell and stores its
 * item as the service's current selection. The selection stays exclusive through one event: a
 * clicked cell first broadcasts MAP_EVENT_ITEM_SELECT_CLOSE, which clears the highlight on every
 * listening cell, and then marks itself.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapEventItemCell : MVCSView
    {
        private ItemVO _itemVo;

        private MapEventService _mapEventService;

        private bool _isSelected;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapEventItemCell>();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_danyao_Icon"]).onClick = OnSelect;
            
            addEventListener(GlobalEvent.MAP_EVENT_ITEM_SELECT_CLOSE, CancelSelect);
        }
        public override void OnRemove()
        {
            // Drops the same handler added in OnRegister, so a removed cell no longer reacts to
            // selection broadcasts.
            removeEventListener(GlobalEvent.MAP_EVENT_ITEM_SELECT_CLOSE, CancelSelect);
        }
        
        public override int depth()
        {
            return 55;
        }

        private void OnSelect(GameObject go)
        {
            // The broadcast comes before this cell's own highlight because this cell listens for
            // the same event; the reverse order would let CancelSelect clear the new selection.
            dispatchEvent(GlobalEvent.MAP_EVENT_ITEM_SELECT_CLOSE);
            _isSelected = true;

            objDic["obj_sprite_selected"].SetActive(true);

            // MapEventItemGiveUIView.OnSure reads this value when the confirm button is pressed.
            _mapEventService.CurrentSelectItem = _itemVo;
        }

        private void CancelSelect(GEvent gEvent)
        {
            _isSelected = false;
            objDic["obj_sprite_selected"].SetActive(false);
        }

        public override void init()
        {
            _mapEventService = (MapEventService) getService(MapEventService.NAME);
            // data must be an ItemVO. Any other type makes the cast throw, and null makes InitUI
            // fail when it reads _itemVo.name.
            _itemVo = (ItemVO) data;
            InitUI();
        }

        public void InitUI()
        {
            objDic["obj_label_name"].GetComponent<UILabel>().text = _itemVo.name;
            objDic["obj_label_count"].GetComponent<UILabel>().text = _itemVo.num.ToString();
        }

    }
}
