/*
 * Shows one material needed for an upgrade: its icon and a "have/need" count, colored red when
 * short and green otherwise. `BuildLvUpNeedMaterialsData` arrives as the view's `data` in `init`,
 * which also fetches `ConfigModel` before drawing. Clicking the small item background looks up the
 * item's source IDs in config and, if any exist, asks for an `ItemFromView` popup through
 * `CREAT_GAME_OBJ`.
 */
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload read from `data` in `init`. `itemVO` drives the icon and the source lookup, and
    /// `needNum` and `haveNum` feed the count label.
    /// </summary>
    public class BuildLvUpNeedMaterialsData
    {

        public ItemVO itemVO;
        public int needNum;
        public int haveNum;
    }
    public class BuildLvUpResIcon : MVCSView
    {
        public static string NAME = "BuildLvUpResIcon";
        public BuildLvUpNeedMaterialsData materialsData;
        private ConfigModel configModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<BuildLvUpResIcon>();
        }

        /// <summary>
        /// `materialsData` and `configModel` must be set before `updateUI` runs, and before any
        /// click, because both the label code and `ItemFromOnClick` dereference them.
        /// </summary>
        public override void init()
        {
            materialsData = data as BuildLvUpNeedMaterialsData;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_small"]).onClick = ItemFromOnClick;
        }

        public override int depth()
        {
            return 30;
        }

        private void ItemFromOnClick(GameObject btn)
        {
            ItemFromData fromdata = new ItemFromData();
            fromdata.m_itemVO = materialsData.itemVO;
            // Source IDs are keyed by `itemId`. A null array, or a single entry of 0, means the
            // item has no sources, so no popup is created.
            fromdata.fromID = configModel.ItemFromCfgDic[fromdata.m_itemVO.itemId].fromIDs;
            if (fromdata.fromID == null || (fromdata.fromID.Length == 1 && fromdata.fromID[0] == 0))
            {
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform,
                ItemFromView.NAME, fromdata));
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], materialsData.itemVO);
            // Only a shortfall turns the owned count red. For example, have 3 and need 5 shows a
            // red 3 and then "/5", while have 5 and need 5 shows a green 5. The `[rrggbb]…[-]`
            // pairs are NGUI label color tags.
            if (materialsData.needNum > materialsData.haveNum)
            {
                objDic["obj_num"].GetComponent<UILabel>().text = "[ff3f3f]" + IntNumToStringNum.GetStringNum(materialsData.haveNum) + "[-]" + "[ffebc6]" + "/" + IntNumToStringNum.GetStringNum(materialsData.needNum) + "[-]";
            }
            else
            {
                objDic["obj_num"].GetComponent<UILabel>().text = "[22ec6e]" + IntNumToStringNum.GetStringNum(materialsData.haveNum) + "[-]" + "[ffebc6]" + "/" + IntNumToStringNum.GetStringNum(materialsData.needNum) + "[-]";
            }
        }
    }
}
