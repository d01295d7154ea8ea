/*
 * Fills one reward entry of a tower list from an ItemVO passed as view data. init casts the data,
 * and updateUI sets the icon, the name label and the quantity label found in objDic.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class TowerAwardItem : MVCSView
    {
        public static string NAME = "TowerAwardItem";
        ItemVO m_itemVo;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerAwardItem>();
        }
        public override void init()
        {
            m_itemVo = data as ItemVO;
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
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_itemVo);
            objDic["obj_label_name"].GetComponent<UILabel>().text = m_itemVo.name;
            // Prints the bare number, so num 3 shows "3", unlike the "X3" used by
            // TowerFightAwardItem.
            objDic["obj_num"].GetComponent<UILabel>().text = string.Format("{0}", m_itemVo.num);
        }
    }
}
