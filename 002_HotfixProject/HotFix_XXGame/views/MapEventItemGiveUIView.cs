/*
 * Lets the player pick an owned item to hand over for the map event at the head of
 * MapEventService's queue. init requests one MapEventItemCell per entry in
 * NewItemModel.AllItemVos, and the cells write the picked item to CurrentSelectItem. Confirming
 * checks that item's id and owned count against the event, removes the items on a match, and
 * records True or False in CurrentChangeItemResult; cancelling records Cancel. Both closing paths
 * hide the panel, schedule its destruction, clear IsExecuting and call ToNext.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapEventItemGiveUIView : MVCSView
    {
        private NewItemModel _newItemModel;

        private MapEventService _mapEventService;

        private NewItemService _newItemService;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapEventItemGiveUIView>();
        }
        public override void init()
        {
            _newItemModel = (NewItemModel) getModel(NewItemModel.NAME);
            
            _mapEventService = (MapEventService) getService(MapEventService.NAME);

            _newItemService = (NewItemService) getService(NewItemService.NAME);

            foreach (var itemVo in _newItemModel.AllItemVos)
            {
                // Each entry's Value becomes the new cell's data, which MapEventItemCell.init
                // casts to ItemVO.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapEvent/MapEventItemCell", objDic["obj_grid"].transform, "MapEventItemCell", itemVo.Value));
            }
            
            // Called once after the loop so the grid arranges all requested cells together.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = OnSure;
            UIEventListener.Get(objDic["obj_btn_cancel"]).onClick = OnCancel;
        }

        public override int depth()
        {
            return 50;
        }

        private void OnSure(GameObject go)
        {
            // Without a selection the panel stays open with a toast, and no service state changes.
            if (_mapEventService.CurrentSelectItem == null)
            {  DebugTest.Error("没选");
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请选择一个物品");
                return;
            }
            
            MapEventVo mapEventVo = _mapEventService.CurrentMapEvents.Peek();
            // For example, an event with ActEventId 7 and ActEventNum 3 succeeds only if item 7 is
            // selected and at least 3 are owned; then 3 are removed.
            int eventCount = System.Convert.ToInt32(mapEventVo.ActEventNum);
            if (_mapEventService.CurrentSelectItem.itemId == mapEventVo.ActEventId && _newItemService.GetCountByItemId(_mapEventService.CurrentSelectItem.itemId) >= eventCount)
            {
                DebugTest.Error("选对了");
                _newItemService.ReduceItemByItemId(_mapEventService.CurrentSelectItem.itemId, eventCount);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"失去物品{_mapEventService.CurrentSelectItem.name}x{eventCount}");
                _mapEventService.CurrentChangeItemResult = ChangeItemResult.True;
            }
            else
            {
                DebugTest.Error("选错了");
                _mapEventService.CurrentChangeItemResult = ChangeItemResult.False;
            }

            // Alpha 0 hides the panel at once. DoInvoke delays destruction and passes the game
            // object, which DoDestroy casts back.
            GetComponent<UIPanel>().alpha = 0;
            DoInvoke(DoDestroy, 1,gameObject);

            // A match and a mismatch end the same way, freeing the service and advancing it.
            _mapEventService.IsExecuting = false;
            _mapEventService.ToNext();
        }

        private void OnCancel(GameObject go)
        {
            // Cancel is a third result, distinct from the False recorded for a wrong or
            // insufficient pick.
            _mapEventService.CurrentChangeItemResult = ChangeItemResult.Cancel;
            GetComponent<UIPanel>().alpha = 0;
            DoInvoke(DoDestroy, 1,gameObject);

            _mapEventService.IsExecuting = false;
            _mapEventService.ToNext();
        }

        private void DoDestroy(object obj)
        {
            Object.Destroy((GameObject) obj);
        }
    }
}
