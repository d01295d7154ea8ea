/*
 * Shows one entry of a detail list as an icon and a name and opens the matching detail popup when
 * tapped. init fetches ConfigModel and the MenPaiDetailItemData payload, then initUI draws the
 * slot, and OnRegister binds the click to obj_itemBg_little, which the prefab is expected to have.
 * Both initUI and onItemClicked branch on _type, and _id is always read as an ItemVODic key.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views.setout;

namespace HotFix_XXGame.views
{
    public class DDMenPaiDetailItem : MVCSView
    {
        public static string NAME = "DDMenPaiDetailItem";
        
        private ConfigModel m_configModel;
        
        private MenPaiDetailItemData m_data;
        
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDMenPaiDetailItem>();
        }
        
        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            
            m_data = data as MenPaiDetailItemData;
            
            initUI();
        }
        
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_little"]).onClick = onItemClicked;
        }
        
        public override void OnRemove()
        {
        }
        
        public override int depth()
        {
            return 10;
        }
            
        /// <summary>
        /// Every branch opens its popup in See mode and passes false as the last CreatObjVO
        /// argument. Types 1 and 2 go through the ItemVO's gtId or gfId, so _id must name an ItemVO
        /// whose gtId or gfId is present in gtDic or skillDic. Any _type other than 1 to 3 makes
        /// the click do nothing.
        /// </summary>
        private void onItemClicked(GameObject go)
        {
            if (m_data._type == 1) // 功体
            {
                GongTiShuDetailData tiShuDetailData = new GongTiShuDetailData();
                tiShuDetailData.itemVO = m_configModel.ItemVODic[m_data._id];
                tiShuDetailData.gt = m_configModel.gtDic[tiShuDetailData.itemVO.gtId];
                tiShuDetailData.comeType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI", uiCanvas.transform, GongTiShuDetailUI.NAME, tiShuDetailData, false));
            }
            else if (m_data._type == 2)// 功法
            {
                FajueShuDetailData tiShuDetailData = new FajueShuDetailData();
                tiShuDetailData.itemVO = m_configModel.ItemVODic[m_data._id];
                tiShuDetailData.skill = m_configModel.skillDic[tiShuDetailData.itemVO.gfId];
                tiShuDetailData.comeType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI", uiCanvas.transform, FajueShuDetailUI.NAME, tiShuDetailData, false));
            }
            else if (m_data._type == 3)
            {
                BackpackDetailComeType tiShuDetailData = new BackpackDetailComeType();
                tiShuDetailData.itemVO = m_configModel.ItemVODic[m_data._id];
                tiShuDetailData.backpackItemType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ItemDescribePop", uiCanvas.transform, ItemDescribePop.NAME, tiShuDetailData, false));
            }
        }
        
        /// <summary>
        /// Unlike DDMPResItem, _id here is an item id even for types 1 and 2; for example, type 1
        /// reads ItemVODic[_id].gtId and then gtDic at that key. Names are shown in full, and any
        /// other _type leaves the slot untouched.
        /// </summary>
        private void initUI()
        {
            if (m_data._type == 1)
            {
                gt curGt = m_configModel.gtDic[m_configModel.ItemVODic[m_data._id].gtId];
                
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"], curGt, false);
                
                objDic["obj_label_itemName"].GetComponent<UILabel>().text = curGt.name;
            }else if(m_data._type == 2)
            {
                skill curSkill = m_configModel.skillDic[m_configModel.ItemVODic[m_data._id].gfId];
                
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], curSkill, false);
                
                objDic["obj_label_itemName"].GetComponent<UILabel>().text = curSkill.name;
            }
            else if(m_data._type == 3)
            {
                ItemVO curItemVo = m_configModel.ItemVODic[m_data._id];
                
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_icon"], curItemVo);
                
                objDic["obj_label_itemName"].GetComponent<UILabel>().text = curItemVo.name;
            }
        }
    }
}
