/*
 * One selectable entry in the steal list. It shows the icon and name of the item whose id arrives
 * as data, and toggles its pick mark on WODI_TOURES_SELECT. A click dispatches its own id through
 * that event, so every entry and the parent DDWodiStealSelectResUI receive the same selection, and
 * only the entry with that id marks itself.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.setout;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class WodiStealSelectResItem : MVCSView
    {
        public static string NAME = "WodiStealSelectResItem";

        public int resItemid;

        ConfigModel m_configModel;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<WodiStealSelectResItem>();
        }


        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;

            // data must be a boxed int. The id must also be a key of ItemVODic for InitUI to find
            // the item.
            resItemid = (int)data;

            InitUI();
        }


        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = onItemClicked;

            // The listener is removed in OnRemove, so destroyed entries stop reacting to
            // selections.
            addEventListener(GlobalEvent.WODI_TOURES_SELECT, SelectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.WODI_TOURES_SELECT, SelectHandler);
        }

        public override int depth()
        {
            return 31;
        }

        private void SelectHandler(GEvent gEvent)
        {
            // A null payload is ignored. Any other id clears the mark unless it equals resItemid.
            if (gEvent.data == null) return;
            if ((int)gEvent.data == resItemid)
            {
                objDic["obj_pick"].SetActive(true);
            }
            else
            {
                objDic["obj_pick"].SetActive(false);
            }
        }

        private void onItemClicked(GameObject btn)
        {
            dispatchEvent(GlobalEvent.WODI_TOURES_SELECT, resItemid);
        }

        private void InitUI()
        {
            ItemVO itemVO = m_configModel.ItemVODic[resItemid];
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_icon"], itemVO);
            objDic["obj_label_itemName"].GetComponent<UILabel>().text = itemVO.name;
        }
    }
}
