/*
 * One entry in the learnable-item list. It shows an item's icon, name and count for a given role
 * and, on click, opens a study-only detail popup matched to the item type, 1000 or 1100. The item
 * and role arrive together as DDxiuxiItemData through data in init. ShowRedPoint marks the entry
 * when the item's lv beats the role's relevant level and the role has not learned it.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload built by DDxiuxiUI for each entry; both fields are read by the click handler and by
    /// ShowRedPoint.
    /// </summary>
    public class DDxiuxiItemData
    {
        public ItemVO itemVo;
        public RoleVO roleVo;
    }
    

    public class DDxiuxiItem : MVCSView
    {
        public static string NAME = "DDxiuxiItem";
        private ConfigModel m_configModel;
        private GameModel m_gameModel;
        private DDxiuxiItemData m_gtGfSelectData;
        private NewRoleService _newRoleService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDxiuxiItem>();
        }
        //初始化数据显示及事件加载。
        public override void init()
        {
            m_gtGfSelectData = data as DDxiuxiItemData;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            initUI();
        }
        //初始化事件监听
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_little"]).onClick = selectHandler;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return UIDepth.INDEX_53;
        }

        private void selectHandler(GameObject btn)
        {
            // Types other than 1000 and 1100 do nothing on click.
            if (m_gtGfSelectData.itemVo.type == 1000)//选择功体
            {
                GongTiShuDetailData gongTiShuDetailData = new GongTiShuDetailData();
                gongTiShuDetailData.isOnlyStudy = true;
                gongTiShuDetailData.itemVO = m_gtGfSelectData.itemVo;
                // Both popups get isOnlyStudy true and the role, plus the config entry looked up
                // by the item's gtId or gfId.
                gongTiShuDetailData.gt = m_configModel.gtDic[m_gtGfSelectData.itemVo.gtId];
                gongTiShuDetailData.role = m_gtGfSelectData.roleVo;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI", uiCanvas.transform, GongTiShuDetailUI.NAME, gongTiShuDetailData));

            }
            else if (m_gtGfSelectData.itemVo.type == 1100)//选择功法
            {
                FajueShuDetailData fajueShuDetailData = new FajueShuDetailData();
                fajueShuDetailData.isOnlyStudy = true;
                fajueShuDetailData.itemVO = m_gtGfSelectData.itemVo;
                fajueShuDetailData.skill = m_configModel.skillDic[m_gtGfSelectData.itemVo.gfId];
                fajueShuDetailData.role = m_gtGfSelectData.roleVo;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI", uiCanvas.transform, FajueShuDetailUI.NAME, fajueShuDetailData));
            }
        }

        private void initUI()
        {
            m_gameModel.SetIcon(objDic["obj_sp_gtgfIcon"], m_gtGfSelectData.itemVo.itemId);
            objDic["obj_label_gtgfName"].GetComponent<UILabel>().text = m_gtGfSelectData.itemVo.name;
            // A count of exactly 1 hides the count badge; any other count is written into the
            // label.
            if (m_gtGfSelectData.itemVo.num == 1)
            {
                objDic["obj_lable_num_bg"].SetActive(false);
                return;
            }
            objDic["obj_label_num"].GetComponent<UILabel>().text = m_gtGfSelectData.itemVo.num+"";
        }

        /// <summary>
        /// Only sets obj_redPoint active; nothing here turns it off.
        /// </summary>
        protected override void ShowRedPoint()
        {
            if (m_gtGfSelectData.itemVo.type == 1000)
            {

                // An empty slot at selectGTGFIndex counts as -1, so any item lv of 0 or more
                // passes the level test.
                int tempLv = m_gtGfSelectData.roleVo.gtArr[m_gtGfSelectData.roleVo.selectGTGFIndex] == null ?
                    -1 : m_gtGfSelectData.roleVo.gtArr[m_gtGfSelectData.roleVo.selectGTGFIndex].lv;

                //如果道具的gt等级大于临时存储的gt等级
                if (m_gtGfSelectData.itemVo.lv > tempLv
                    && _newRoleService.HasLearnedGt(m_gtGfSelectData.roleVo, m_gtGfSelectData.itemVo.gtId) == false)
                {
                    objDic["obj_redPoint"].SetActive(true);
                }
            }
            if (m_gtGfSelectData.itemVo.type == 1100)
            {
                //1.最低的功法品阶
                int GfLv1 = _newRoleService.GetMinGfLvInRole(m_gtGfSelectData.roleVo);
                //2.道具功法等级>功法品阶，且弟子没有修炼
                if (m_gtGfSelectData.itemVo.lv > GfLv1 && _newRoleService.HasLearnedGf(m_gtGfSelectData.roleVo, m_gtGfSelectData.itemVo.gfId) == false)
                {
                    objDic["obj_redPoint"].SetActive(true);
                }
            }
        }
    }
}
