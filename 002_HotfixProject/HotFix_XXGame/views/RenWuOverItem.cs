/*
 * Shows a task result with a grid of rewards. init takes a YinJiData payload and fills the grid
 * with four RenWuJLItem entries. The confirm and claim buttons each destroy the view and log a
 * message. The recall handler builds a confirmation popup through the same object-creation event
 * used for the rewards.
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
    public class RenWuOverItem : MVCSView
    {
        public static string NAME = "RenWuOverItem";
        public RoleVO m_Role;
        public YinJiData dat;
        
        private ConfigModel m_configModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RenWuOverItem>();
        }
        public override void init()
        {
            dat = data as YinJiData;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            
            
            
            OnClickyj();
            
        }
        public override void OnRegister()
        {

            UIEventListener.Get(objDic["obj_queren_btn"]).onClick = onFailqueren;
            UIEventListener.Get(objDic["obj_lingqu_btn"]).onClick =onLingQu;
        }
        
        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 3;
        }
      
        private void closeHandler(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);

        }

        private void OnClickyj()
        {

            Transform obj=objDic["obj_jiangli_grid"].transform;
            // The count is fixed at four, and each entry is created with a null payload rather
            // than values taken from dat.
            for (int i = 0; i < 4; i++)
            {
                
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/renwu/renwujiangli_item",objDic["obj_jiangli_grid"].transform, RenWuJLItem.NAME, null));
            }

            // Reposition runs after all four creation requests so the grid arranges the children
            // together.
            obj.GetComponent<UIGrid>().Reposition();

        }

        private void onClickZhaoHui(GameObject btn)
        {
            ConfirmPopupData popupData = new ConfirmPopupData();
               
               // Asks whether to recall the disciple, warning that the trial stops and gives no
               // reward.
               popupData.popupDes = "此时召回弟子将终止历练，不会获得奖励，是否确认召回？";
               popupData.cancleBtnDes = "否";
               popupData.sureBtnDes =  "是";
               popupData.sureCB = (o) =>
               {
                   
               };
               // With cancelCB null, choosing "no" runs no extra code.
               popupData.cancelCB = null;
               dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popupData ));

        }

        /// <summary>
        /// Each of these button handlers removes only this view.
        /// </summary>
        public void onFailqueren(GameObject btn)
        {
           GameObject.Destroy(this.gameObject);
           Debug.Log("确认成功");
        }

        public void onLingQu(GameObject bth)
        {
            GameObject.Destroy(this.gameObject);
            Debug.Log("领取成功");
        }

        protected override void gameUpdate()
        {

        }
    }
}
