/*
 * Shows one preview entry for an ItemVO passed in as view data, and opens a detail popup when it
 * is clicked. init resolves ConfigModel and the ItemVO before initUI fills the icon, name and lock
 * mask, so initUI depends on both fields being set first. The type field picks one of three
 * branches for both display and click handling: Gt types read the gt record from gtDic by gtId, Gf
 * types read the skill record from skillDic by gfId, and any other type uses the ItemVO's own
 * data. Popups are not built here; a CREAT_GAME_OBJ event carries the prefab path, parent and data
 * to be created elsewhere.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.setout;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DrawPreviewItem : MVCSView
    {

        public static string NAME = "DrawPreviewItem";

        /// <summary>
        /// Item being previewed; set from the view's data in init and read by both initUI and the
        /// click handler.
        /// </summary>
        private ItemVO m_data;

        private ConfigModel m_configModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DrawPreviewItem>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_data = data as ItemVO;
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg"]).onClick = onItemClicked;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return (int)LAYERSDEEPCONFIG.PUBLICGET_DADIANINFO;
        }

        /// <summary>
        /// Only Gt and Gf get their own detail popups here. TemporaryGt and TemporaryGf, which
        /// initUI draws like Gt and Gf, fall through to the generic ItemDescribePop with the raw
        /// ItemVO. Every branch marks the popup with BackpackItemType.See and parents it under
        /// uiCanvas.
        /// </summary>
        private void onItemClicked(GameObject go)
        {
            if (m_data.type == (int)ItemGtGfType.Gt)
            {
                GongTiShuDetailData goodsDetailUIData = new GongTiShuDetailData();
                goodsDetailUIData.comeType = BackpackItemType.See;
                goodsDetailUIData.itemVO = m_configModel.GetGtGfItemById(1000, m_data.gtId);
                goodsDetailUIData.gt = m_configModel.gtDic[m_data.gtId];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI", uiCanvas.transform, GongTiShuDetailUI.NAME, goodsDetailUIData));
            }
            else if (m_data.type == (int)ItemGtGfType.Gf)
            {
                FajueShuDetailData goodsDetailUIData = new FajueShuDetailData();
                goodsDetailUIData.comeType = BackpackItemType.See;
                goodsDetailUIData.itemVO = m_configModel.GetGtGfItemById(1100, m_data.gfId);
                goodsDetailUIData.skill = m_configModel.skillDic[m_data.gfId];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI", uiCanvas.transform, FajueShuDetailUI.NAME, goodsDetailUIData));
            }
            else
            {
                BackpackDetailComeType goodsDetailUIData = new BackpackDetailComeType();
                goodsDetailUIData.itemVO = m_data;
                goodsDetailUIData.backpackItemType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ItemDescribePop", uiCanvas.transform, ItemDescribePop.NAME, goodsDetailUIData));
            }
        }

        private void initUI()
        {
            if (m_data.type == (int)ItemGtGfType.Gt || m_data.type == (int)ItemGtGfType.TemporaryGt)
            {
                gt g = m_configModel.gtDic[m_data.gtId];
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"], g);
                objDic["obj_label_name"].GetComponent<UILabel>().text = g.name;
            }
            else if (m_data.type == (int)ItemGtGfType.Gf || m_data.type == (int)ItemGtGfType.TemporaryGf)
            {
                skill gf = m_configModel.skillDic[m_data.gfId];
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], gf);
                objDic["obj_label_name"].GetComponent<UILabel>().text = gf.name;
            }
            else
            {
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_icon"], m_data);
                objDic["obj_label_name"].GetComponent<UILabel>().text = m_data.name;
            }
            // The mask object is shown exactly when isLock is true and hidden otherwise.
            objDic["obj_sp_mask"].SetActive(m_data.isLock);
        }
    }
}
