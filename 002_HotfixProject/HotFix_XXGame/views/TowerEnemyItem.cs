/*
 * Shows one enemy of a tower stage. init takes a RoleVO from the view data, and updateUI sets its
 * head icon and its mon_name label through the objDic entries.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class TowerEnemyItem : MVCSView
    {
        public static string NAME = "TowerEnemyItem";
        RoleVO m_Mon;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerEnemyItem>();
        }
        public override void init()
        {
            // updateUI reads m_Mon.mon_name, so data must be a RoleVO; the as-cast yields null for
            // any other type.
            m_Mon = data as RoleVO;
            updateUI();
        }
        public override void OnRegister()
        {
        }
        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 25;
        }
        void updateUI()
        {
            
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_sprite_role"], m_Mon);
            objDic["obj_label_name"].GetComponent<UILabel>().text = m_Mon.mon_name;
        }
    }
}
