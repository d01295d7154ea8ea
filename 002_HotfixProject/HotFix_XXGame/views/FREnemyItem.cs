/*
 * Shows one enemy entry on the fight-ready screen. init reads the FightReadyModel and the
 * FRRoleItemData passed in as view data, then fills the head icon and name. OnRegister listens for
 * MAP_SHOW_ENEMY, which redraws the entry, and for clicks on the head background. OnRemove drops
 * only the event listener.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    public class FREnemyItem : MVCSView
    {
        public static string NAME = "FREnemyItem";
        private RoleVO m_roleVo;
        private FRRoleItemData m_data;

        FightReadyModel m_frModel;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<FREnemyItem>();
        }

        public override void init()
        {
            this.m_frModel = this.getModel(FightReadyModel.NAME) as FightReadyModel;

            // The view data must be an FRRoleItemData, or the cast yields null and the next line
            // throws.
            this.m_data = this.data as FRRoleItemData;
            this.m_roleVo = this.m_data.role;

            this.updateUI(false);
        }
        public override void OnRegister()
        {
            this.addEventListener(GlobalEvent.MAP_SHOW_ENEMY, this.showInfoHandler);
            UIEventListener.Get(this.objDic["obj_headBg"]).onClick = this.onShowDetail;
        }

        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.MAP_SHOW_ENEMY, this.showInfoHandler);
        }

        public override int depth()
        {
            return 7;
        }

        private void showInfoHandler(GEvent gEvent)
        {
            this.updateUI(true);
        }

        private void onShowDetail(UnityEngine.GameObject btn)
        {
            int roleMaxjj = m_frModel.GetMaxLvFromFightRoles();

            // For example, an enemy max of 25 against a team max of 14 gives 11, which raises the
            // toast; a gap of exactly 10 shows nothing.
            if (m_frModel.GetMaxLvFromEnemy() - roleMaxjj > 10)
            {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "敌人境界过高无法查看");
            }
        }

        private void updateUI(bool bShowInfo = false)
        {
            // The unknown placeholder is always hidden and the head background always shown.
            this.objDic["obj_sp_unknown"].SetActive(false);
            this.objDic["obj_headBg"].SetActive(true);

            ChangeAtlasAndSprite.ChangeHeadIcon(this.objDic["obj_sp_icon"], m_roleVo);
            this.objDic["obj_label_name"].GetComponent<UILabel>().text = this.m_roleVo.mon_name;
        }
    }
}
