/*
 * Asks the player whether to stop an alchemy run, showing the item's icon, its name and a sentence
 * with the counts already made and still left, all taken from the RefiningCancleTipData passed as
 * view data. Confirming cancels through AlchemyService only while AlchemyModel still reports
 * remaining time; every button then plays a sound and destroys the popup.
 */
using System;
using ILRuntimeMVCS;

using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class RefiningCancelUIView : MVCSView
    {
        public static string NAME = "RefiningCancelUIView";
        private UILabel _dse;
        private UILabel _name;
        private AlchemyService _mAlchemyService;
        private AlchemyModel _mAlchemyModel;
        private RefiningCancleTipData _refiningData;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<RefiningCancelUIView>();
        }

        public override void init()
        {

            ConfigModel configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _mAlchemyService = getService(AlchemyService.NAME) as AlchemyService;
            _mAlchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            _refiningData = data as RefiningCancleTipData;
            _dse = objDic["obj_lab_Describe"].GetComponent<UILabel>();
            _name = objDic["obj_name_danyao"].GetComponent<UILabel>();
            // When the payload is missing or of another type, the icon, name and description keep
            // whatever the prefab holds.
            if (_refiningData != null)
            {
                // Both lookups index ItemVODic by AlchemysVo.item_id, so that id must be a key
                // there.
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], configModel.ItemVODic[_refiningData.AlchemysVo.item_id]);
                _name.text = configModel.ItemVODic[_refiningData.AlchemysVo.item_id].name;
                _dse.text = "已成功炼制"+_refiningData.SuccNum+"个，是否终止炼制剩余的"+ _refiningData.LessNumm+"个？";
            }
           
        }
        public override void OnRegister()
        {
            // The mask and the cancel button share onClose, which plays the close sound rather
            // than the cancel sound.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = (onClose);
            UIEventListener.Get(objDic["obj_btn_Cancel"]).onClick = (onClose);
            UIEventListener.Get(objDic["obj_btn_Confirm"]).onClick = ConfirmHandler;


        }
        private void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void ConfirmHandler(GameObject go)
        {
            // When nextAllTimeLess is zero or below, no cancel request goes out, but the popup
            // still plays its sound and closes.
            if (_mAlchemyModel.nextAllTimeLess > 0)
            {
                _mAlchemyService.cancelAlchemy();
            }
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCANCEL);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        public override int depth()
        {
            return 10;
        }
    

    }
}
