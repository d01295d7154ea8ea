/*
 * Displays one material cost as an icon and a "have/need" count from a GFXiuXiItemData payload,
 * colored by whether the need exceeds what is held. When the payload carries a skill, gameUpdate
 * replaces that count with skill-experience progress read from the skill level-up table.
 * configModel must be set in init before gameUpdate reads it.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// itemId keys ConfigModel.ItemVODic, itemNum is the required amount and hasItemNum the held
    /// amount; m_skill and m_gongFaDetailData are read together, only in gameUpdate.
    /// </summary>
    public class GFXiuXiItemData
    {
        public int itemId;
        public int itemNum;
        public int hasItemNum;

        public skill m_skill;
        public DDGongFaDetailData m_gongFaDetailData;
    }
}
namespace HotFix_XXGame.views
{
    public class GFXiuXiItem : MVCSView, IExperienceHandler
    {
        public RoleVO m_Role;

        public static string NAME = "GFXiuXiItem";
        public GFXiuXiItemData itemData;
        private ConfigModel configModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<GFXiuXiItem>();
        }
        public override void init()
        {
            itemData = data as GFXiuXiItemData;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_Role = data as RoleVO;
            updateUI();
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // itemId must exist as a key in ItemVODic, or the dictionary indexer throws
            // KeyNotFoundException.
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], configModel.ItemVODic[itemData.itemId]);
            objDic["obj_cailiao_numLab"].GetComponent<UILabel>().text = $"{itemData.hasItemNum}/{itemData.itemNum}";
            // The test is strictly greater, so holding exactly the needed amount, such as 3/3,
            // takes the second color. Each component is divided by 255 because Unity's Color takes
            // values from 0 to 1.
            if (itemData.itemNum > itemData.hasItemNum)
            {
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().color = new Color(255f / 255f, 90f / 255f, 57f / 255f);
            }
            else
            {
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().color = new Color(255f / 255f, 135f / 255f, 198f / 255f);
            }
        }
        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return 90;
        }



        private void closeHandler(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);

        }

        private void OnClickyj(GameObject btn)
        {
        }

        private void updateUI()
        {

        }

        protected override void gameUpdate()
        {
            if (itemData.m_skill != null)
            {
                int lv = itemData.m_skill.lv;
                lv = lv == 5 ? 4 : lv;
                // lv is clamped so that 5 reads the same column as 4: lv 3 reads exp[2] and lv 5
                // reads exp[3]. lv is expected to be at least 1. The row comes from the next skill
                // level, skillLv + 1, so that key must exist.
                int needExp = configModel.skillLvUpDic[itemData.m_skill.skillLv + 1].exp[lv - 1];
                int curExp = itemData.m_gongFaDetailData.roleVo.gfexp;
                // Overwrites the material count set in init; 120 current and 300 needed experience
                // shows "120/300".
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().text = $"{curExp}/{needExp}";
            }

        }

        #region IExperienceHandler实现

        public void refreshHandler()
        {
        }

        public void startHandler()
        {
        }

        public void endHandler()
        {
        }

        #endregion
    }
}
