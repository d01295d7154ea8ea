/*
 * Shows a preview tile with one item's icon and name, grayed and unclickable when the item is
 * locked. Clicking the tile broadcasts YULAN_ITEM_PICK with its ItemVO. Every tile listening to
 * that event shows its obj_Xuanzhong marker only if the picked itemId equals its own, so tiles
 * sharing the event behave as a single selection. The listener is added in OnRegister and removed
 * in OnRemove.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class ZhuangbeiYulanItem : MVCSView
    {
        public static string NAME = "ZhuangbeiYulanItem";
        public ZhuangbeiYulanData yulanData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ZhuangbeiYulanItem>();
        }
        public override void init()
        {
            yulanData = data as ZhuangbeiYulanData;
            InitUi();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = BgHandler;
            addEventListener(GlobalEvent.YULAN_ITEM_PICK, updateUiHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.YULAN_ITEM_PICK, updateUiHandler);
        }

        public override int depth() { return 55; }

        private void updateUiHandler(GEvent obj)
        {
            if (obj == null) { return;}
            var item = obj.data as ItemVO;
            // Tiles are matched by itemId rather than by reference, so a different ItemVO instance
            // with the same id still selects this tile.
            if (item.itemId == yulanData.itemVO.itemId)
            {
                objDic["obj_Xuanzhong"].SetActive(true);
            }
            else
            {
                objDic["obj_Xuanzhong"].SetActive(false);
            }
        }

        private void BgHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.YULAN_ITEM_PICK, yulanData.itemVO);
        }
        private void InitUi()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], yulanData.itemVO);
            objDic["obj_label_name"].GetComponent<UILabel>().text = yulanData.itemVO.name;
            setRoleGray(!yulanData.isUnclock);
        }
        /// 图片全部变成黑色
        /// <summary>
        /// 图片全部变成黑色
        /// </summary>
        /// <param name="isGray">是否灰色</param>
        private void setRoleGray(bool isGray)
        {
            // A new material is built from the Custom/MaskGray2 shader, and the background and the
            // icon share it. Disabling the collider stops the UIEventListener click on the
            // background from firing. In the other branch, setting the material to null returns
            // both sprites to their default, and the collider is enabled again.
            if (isGray)
            {
                Material newMaterial = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_itemBg_big"].GetComponent<UISprite>().material = newMaterial;
                objDic["obj_sprite_icon"].GetComponent<UISprite>().material = newMaterial;
                objDic["obj_itemBg_big"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                objDic["obj_itemBg_big"].GetComponent<UISprite>().material = null;
                objDic["obj_sprite_icon"].GetComponent<UISprite>().material = null;
                objDic["obj_itemBg_big"].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
