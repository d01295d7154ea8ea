/*
 * Shows one pill item as a clickable icon with its count and a shortened name, built from the
 * ItemVO passed in as view data. A click broadcasts the item on two events. Every item listens for
 * the selection event and turns its own highlight on or off by comparing DBId. It also listens for
 * the update event, which refreshes its count or removes it once the count drops to zero.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    /// <summary>
    /// 丹药物品
    /// </summary>
    public class DDDanYaoItem : MVCSView
    {
        public static string NAME = "DDDanYaoItem";
        /// <summary>
        /// Taken from the view data in init; each handler compares its DBId with the ItemVO carried
        /// by the event.
        /// </summary>
        private ItemVO itemVO;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDDanYaoItem>();
        }

        public override void init()
        {
            itemVO = data as ItemVO;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_danyao_Icon"]).onClick = onEnter;

            addEventListener(GlobalEvent.DD_DANYAO_SELECT, selectItemHandler);
            addEventListener(GlobalEvent.DD_DANYAO_UPDATE_ITEM, updateItem);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_DANYAO_SELECT, selectItemHandler);
            removeEventListener(GlobalEvent.DD_DANYAO_UPDATE_ITEM, updateItem);
        }

        public override int depth()
        {
            return 55;
        }

        private void selectItemHandler(GEvent gEvent)
        {
            if(gEvent.data == null)
            {
                return;
            }
            ItemVO item = gEvent.data as ItemVO;
            if(item == null)
            {
                return;
            }

            // Only the item whose DBId matches the selected one shows its highlight, so selecting
            // one pill turns the highlight off on every other listening item.
            objDic["obj_sprite_selected"].SetActive(itemVO.DBId ==item.DBId);
        }

        private void updateItem(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            ItemVO item = gEvent.data as ItemVO;
            if (item.DBId == itemVO.DBId)
            {
                // At zero or below, the view destroys itself and announces
                // DD_DANYAO_UPDATE_REFRESH_SC; the return skips writing the count label.
                if(itemVO.num <=0)
                {
                    GameObject.Destroy(gameObject);
                    dispatchEvent(GlobalEvent.DD_DANYAO_UPDATE_REFRESH_SC);
                    return;
                }
                objDic["obj_label_count"].GetComponent<UILabel>().text = itemVO.num +"";
            }
        }

        private void onEnter(GameObject btn)
        {
            // The same ItemVO goes out on both events: DD_DANYAO_SELECT drives the highlight in
            // selectItemHandler, and DD_DANYAO_SEND_SELECT goes to other listeners.
            dispatchEvent(GlobalEvent.DD_DANYAO_SELECT, itemVO);
            dispatchEvent(GlobalEvent.DD_DANYAO_SEND_SELECT, itemVO);
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_Icon"], itemVO);
            objDic["obj_label_count"].GetComponent<UILabel>().text = itemVO.num + "";
            // The name is cut with MyString.subString using start 0, length 5 and a "..." suffix,
            // while the count is written in full.
            objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(itemVO.name, 0, 5, "...");
        }
    }
}
