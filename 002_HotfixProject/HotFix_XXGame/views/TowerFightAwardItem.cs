/*
 * Shows one reward won in a tower fight and adds a pickup spine effect to it. init fills the icon,
 * the name and an "X"-prefixed count from the ItemVO. It then dispatches CREAT_GAME_OBJ, asking
 * for the ItemGetSpine prefab to be built with this item's transform, driven by PublicSpineManage
 * and given the SpineManageData.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class TowerFightAwardItem : MVCSView
    {
        public static string NAME = "TowerFightAwardItem";
        ItemVO m_itemVo;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerFightAwardItem>();
        }
        public override void init()
        {
            m_itemVo = data as ItemVO;
            updateUI();
            // Order 502 sits one above the depth of 501 returned below; animationName and isLoop
            // are not set here.
            SpineManageData _spine = new SpineManageData
            {
                Size = new Vector3(80, 80, 0),
                Order = 501 + 1
            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/uiSpine/ItemGetSpine", gameObject.transform, PublicSpineManage.NAME, _spine));
        }
        public override void OnRegister()
        {
        }
        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 501;
        }
        void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_itemVo);
            objDic["obj_label_name"].GetComponent<UILabel>().text = m_itemVo.name;
            // For example, num 5 shows "X5".
            objDic["obj_label_count"].GetComponent<UILabel>().text = "X"+m_itemVo.num;
        }
    }
}
