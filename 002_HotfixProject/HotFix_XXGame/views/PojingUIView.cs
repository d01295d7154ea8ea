/*
 * Shows the breakthrough dialog for the RoleVO passed as data: the pill from JLZServices, how many
 * are owned, and the final rate with or without it. Either start button dispatches
 * JLZ_START_POJING with 0 or 1 and destroys the dialog; cancel and the mask only destroy it.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PojingUIView : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "PojingUIView";

        private RoleVO _roleVo;
        private ItemVO _itemVo;

        private services.JLZServices _jlzServices;
        private services.NewItemService _newItemService;

        /// <summary>
        /// Owned count of the pill; stays 0 when no pill is found.
        /// </summary>
        public int danYaoTotalNum;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<PojingUIView>();
        }

        public override void init()
        {
            _roleVo = data as RoleVO;
            danYaoTotalNum = 0;
            _jlzServices = getService(services.JLZServices.NAME) as services.JLZServices;
            _newItemService = getService(services.NewItemService.NAME) as services.NewItemService;

            UpdateUi();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_pojing"]).onClick = NoDanyaoPojing;
            UIEventListener.Get(objDic["obj_btn_fuyong"]).onClick = HasDanPojing;
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
        }

        private void NoDanyaoPojing(GameObject go)
        {
            // Sends 0 to start without the pill, while HasDanPojing sends 1.
            dispatchEvent(GlobalEvent.JLZ_START_POJING, 0);
            GameObject.Destroy(this.gameObject);
        }
        private void HasDanPojing(GameObject go)
        {
            dispatchEvent(GlobalEvent.JLZ_START_POJING, 1);
            GameObject.Destroy(this.gameObject);
        }

        private void OnClose(GameObject go)
        {
            GameObject.Destroy(this.gameObject);
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 100;
        }

        private void UpdateUi()
        {
            // If no pill is returned, nothing below runs, so the icon, labels and use button keep
            // the prefab's state.
            _itemVo = _jlzServices.getTupoYao(_roleVo);

            if (_itemVo != null)
            {
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_icon"], _itemVo);
                objDic["obj_danyao_name"].GetComponent<UILabel>().text = _itemVo.name;
                danYaoTotalNum = _newItemService.GetCountByItemId(_itemVo.itemId);
                // Shown against a need of one, for example 3/1.
                objDic["obj_danyao_num"].GetComponent<UILabel>().text = danYaoTotalNum + "/" + 1;
                int upgrade;
                // The rate is requested with flag 1 when at least one pill is owned and with 0
                // otherwise, so the shown rate assumes the pill is used whenever one is owned.
                if (danYaoTotalNum > 0)
                {
                    upgrade = _jlzServices.getTupoFinalGL(_roleVo, 1);
                }
                else
                {
                    upgrade = _jlzServices.getTupoFinalGL(_roleVo, 0);
                }

                // A rate of 50 or more gets the first color markup and anything below 50 gets the
                // second; the value is shown as a percent, for example 65%.
                if (upgrade >= 50)
                {
                    objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}%[-]", upgrade);
                }
                else
                {
                    objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}%[-]", upgrade);
                }

                // When a pill is found, the use button shows only if at least one is owned.
                objDic["obj_btn_fuyong"].SetActive(danYaoTotalNum > 0);

                objDic["obj_lab_danyao_des"].GetComponent<UILabel>().text = string.Format("服用『{0}』可增加[22ec6e]{1}%[-]的突破概率", _itemVo.name, _jlzServices.getTupoYaoAddGl(_itemVo.itemId));
            }

        }
    }
}
