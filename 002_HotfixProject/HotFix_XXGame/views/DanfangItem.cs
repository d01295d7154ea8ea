/*
 * Displays one alchemy recipe entry in a selection list. init casts data to DanfangItemVo, sets
 * the icon and name from the config and game models, greys the entry when the alchemy model marks
 * its key false, then passes its GameObject and index to the supplied callback. Clicking the icon
 * broadcasts CONFIRM_CHECKMARK with this entry's key, and each registered entry shows its
 * checkmark only when the key matches its own.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;

using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DanfangItem : MVCSView
    {

        public static string NAME = "DanfangItem";
        private AlchemysVO m_AlchemysVO;
        private AlchemyModel model;
        public GameModel m_gameModel;


        public override void addComponent(GameObject view)
        {
            view.AddComponent<DanfangItem>();
        }

        public override void init()
        {
            // Starts hidden, and only a CONFIRM_CHECKMARK event carrying this entry's key makes it
            // visible.
            objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 0;

            var vo = (DanfangItemVo)data;
            m_AlchemysVO = vo.alchemysVO;
            var configModel = getModel(ConfigModel.NAME) as ConfigModel;
            model = getModel(AlchemyModel.NAME) as AlchemyModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;

            m_gameModel.SetIcon(objDic["obj_icon"], m_AlchemysVO.item_id);
            var itemName = configModel.ItemVODic[m_AlchemysVO.item_id].name;
            // A name ending in this character loses its last two characters, so a four-character
            // name keeps only its first two.
            if (itemName.EndsWith("品"))
            {
                itemName = itemName.Substring(0, itemName.Length - 2);
            }
            objDic["obj_nameLab"].GetComponent<UILabel>().text = itemName;

            // Keys missing from the dictionary leave both materials as they are.
            if (model.openAlchemyDic.ContainsKey(m_AlchemysVO.Key))
            {
                setRoleGray(!model.openAlchemyDic[m_AlchemysVO.Key]);
            }
            // Runs last, so the callback receives an entry whose icon, name and grey state are
            // already set.
            vo.action(gameObject, vo.index);
        }



        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_icon"]).onClick = startHandler;
            addEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }

        public override void OnRemove() {
            removeEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }

        void ConfirmCheckmarkHandler(GEvent evt) {
            var key = (int)evt.data;
            if (m_AlchemysVO.Key == key)
            {
                objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 1;
            }
            else {
                objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 0;
            }
        }




        private void startHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 35);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(36, uiCanvas.transform.Find("SelectDanfangUI(Clone)/bg/obj_btn_sure")));

            // While nextAllTimeLess is positive, a click still sends the two events above but
            // leaves every checkmark unchanged.
            if ((getModel(AlchemyModel.NAME) as AlchemyModel).nextAllTimeLess > 0)
            {
                return;
            }
                dispatchEvent(GlobalEvent.CONFIRM_CHECKMARK, m_AlchemysVO.Key);
        }


        public override int depth()
        {
            return 30;
        }



        private void setRoleGray(bool isGray)
        {
            if (isGray)
            {
                // Each call creates a new material that both sprites share, and passing false
                // resets both to null.
                var mat = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_icon"].GetComponent<UISprite>().material = mat;
                objDic["obj_itemBg_little"].GetComponent<UISprite>().material = mat;
            }
            else
            {
                objDic["obj_icon"].GetComponent<UISprite>().material = null;
                objDic["obj_itemBg_little"].GetComponent<UISprite>().material = null;
            }
        }

    }
}
