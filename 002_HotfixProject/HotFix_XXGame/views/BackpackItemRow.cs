/*
 * Rebuilds one row of the backpack grid when a broadcast row-creation event names this row's
 * GameObject, and later starts spine animations on that row's items. RefreshItems takes the row
 * number, item list and visibility from the event, empties the table and requests one BackpackItem
 * per item through CREAT_GAME_OBJ. ShowSpineAnimation then matches the event's row number against
 * rowNum and relays each table child's instance id. Listeners are added in OnRegister and removed
 * in OnRemove.
 */
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    public class BackpackItemRow : MVCSView
    {
        public static readonly string NAME = "BackpackItemRow";
        private static readonly Vector2 ITEMVO_SIZE = new Vector2(132, 175);

        private Vector2 panelSize;
        private GameObject table;

        private List<BaseItemData> itemsInside;
        private bool isSpineAnimationShowed;
        private int rowNum;
        private bool isShown;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BackpackItemRow>();
        }
        public override void init()
        {
            table = objDic["obj_table"];
            isSpineAnimationShowed = false;
            isShown = false;
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.BACKPACK_CREATE_ROW, RefreshItems);
            addEventListener(GlobalEvent.BACKPACK_SHOW_SPINE_ROW, ShowSpineAnimation);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_CREATE_ROW, RefreshItems);
            removeEventListener(GlobalEvent.BACKPACK_SHOW_SPINE_ROW, ShowSpineAnimation);
        }

        /// <summary>
        /// 接收 globalEvent， 刷新该行的ItemVO
        /// </summary>
        /// <param name="gEvent"></param>
        private void RefreshItems(GEvent gEvent)
        {
            if (gEvent.data == null || !(gEvent.data is BackpackItemRowInfo))
            {
                Debug.LogError("BackpackItemRow 收到错误的事件数据");
                return;
            }

            BackpackItemRowInfo info = (BackpackItemRowInfo)gEvent.data;
            // Every row receives BACKPACK_CREATE_ROW, so only the row whose GameObject instance id
            // matches the event acts on it.
            if (info.gameObjectID != gameObject.GetInstanceID())
            {
                return;
            }

            if (itemsInside != null)
            {
                itemsInside.Clear();
            }
            isSpineAnimationShowed = false;
            this.rowNum = info.rowNum;
            // The event's list is copied, so later changes to info.generatedItems do not alter
            // this row's items.
            this.itemsInside = new List<BaseItemData>(info.generatedItems);
            this.isShown = info.isShown;
            // Alpha 0 keeps the row laid out but invisible when the event marks it as not shown.
            GetComponent<UIPanel>().alpha = (isShown ? 1 : 0);

            // Old item objects are removed before new ones are requested, so a refresh replaces
            // the previous items instead of adding to them.
            NGUITools.DestroyChildren(table.transform);

            foreach (BaseItemData itemData in itemsInside)
            {
                // Each item is tagged as a backpack item and given the event's refresh flag before
                // its view is requested.
                itemData.backpackItemType = BackpackItemType.Backpack;
                itemData.isRrefreshed = info.isRefreshed;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/BackpackItem", table.transform, BackpackItem.NAME, itemData, false));
            }

            table.GetComponent<UITable>().Reposition();
        }

        private void ShowSpineAnimation(GEvent gEvent)
        {
            // The event data is a row number; rows other than this one ignore it.
            if ((int)gEvent.data != rowNum)
            {
                return;
            }

            List<Transform> itemGameObjects = table.GetComponent<UITable>().GetChildList();
            foreach (Transform tf in itemGameObjects)
            {
                dispatchEvent(GlobalEvent.BACKPACK_SHOW_SPINE_ITEM, tf.gameObject.GetInstanceID());
            }
            isSpineAnimationShowed = true;
        }
    }
}
