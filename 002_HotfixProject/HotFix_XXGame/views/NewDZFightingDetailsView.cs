/*
 * Shows a popup with one role's fighting details. init takes the role from the view's data and the
 * config model, then fills the header, the attribute list and the talent section in turn. The
 * talent step reads the config model, so that lookup has to happen first. The attribute items are
 * not built here: they are requested through a game-object creation event, then the grid is laid
 * out. Clicking the background plays the close sound and destroys the popup's game object.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.views
{
    class NewDZFightingDetailsView:MVCSView
    {
        private ConfigModel configModel;
        private RoleVO roleVO;
        public static string NAME = "NewDZFightingDetailsView";

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewDZFightingDetailsView>();
        }
        public override void init()
        {
            // The header, attribute and talent steps all dereference roleVO, so the view's data
            // must be a RoleVO.
            roleVO = data as RoleVO;

            // Fetched before DzTianFu runs, because that step reads TianfuDic from it.
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            CreatHead();
            ShuXingItem();
            DzTianFu();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnClose;
        }

        public override void OnRemove()
        {
        }

        private void CreatHead()
        {
            objDic["obj_RoleName"].GetComponent<UILabel>().text = roleVO.name;  
            unitls.ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_BigRoleHead"],roleVO);
            if (objDic["obj_role_jj_level"] != null&& objDic["obj_role_jj_level"].GetComponent<UILabel>()!=null)
            {
                string chongStr = "";
                // Only jjChong 10 together with lvupType 2 gets the fixed label. Any other case,
                // e.g. jjChong 3, gets the Chinese numeral for 3 plus the suffix.
                if(roleVO.jjChong==10&& roleVO.lvupType==2)
                { chongStr = "圆满"; }
                else
                {
                    chongStr = unitls.NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
                }
                // The final text is the realm name for roleVO.jj followed by the step text chosen
                // above.
                objDic["obj_role_jj_level"].GetComponent<UILabel>().text = HotFix_XXGame.unitls.Utils.GetJingJieName(roleVO.jj)+ chongStr;
            }

            UISprite zidi2 = objDic["obj_role_jj_bg"].GetComponent<UISprite>();
            zidi2.atlas = resLoader.Load<UnityEngine.GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
            // The sprite index is one below zizhi: zizhi 1 picks "p_biaoqian_0", and zizhi 3 picks
            // "p_biaoqian_2".
            zidi2.spriteName = string.Format("p_biaoqian_{0}", roleVO.zizhi - 1);
            zidi2.alpha = 0.7f;
        }
        private void DzTianFu()
        {
            // A tfid of 0 means there is no talent. The section is hidden instead of looked up, so
            // TianfuDic is never indexed with 0.
            if(roleVO.tfid !=0)
            {
                objDic["obj_tianfu_name"].GetComponent<UILabel>().text = configModel.TianfuDic[roleVO.tfid].name;
                objDic["obj_tianfu_msg"].GetComponent<UILabel>().text = configModel.TianfuDic[roleVO.tfid].msg;
            }
            else
            {
                objDic["obj_tianfu"].SetActive(false);
            }
        }
        private void OnClose(GameObject go)
        {
            Debug.Log("关闭了弟子详情");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void ShuXingItem()
        {
            // The request carries the prefab path, the grid's transform as parent, the item view
            // name and this role. Reposition then lays out whatever children the grid holds.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/shuxingItem", objDic["obj_Grid"].transform, NewFightingShuXing.NAME, roleVO,false));
            objDic["obj_Grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Higher than the 51 that the fight head item returns.
        /// </summary>
        public override int depth()
        {
            return 55;
        }
    }
}
