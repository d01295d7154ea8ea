/*
 * One selectable row in the tf list built by RoletfTest. It shows a Tianfu name and key, and
 * starts selected when the slot's stored tf equals its key. Clicking a row broadcasts FIF_ITEMXZ
 * with its key, and every row with a different key shows itself unselected. When FIF_XRQD fires,
 * the selected row writes its key into fightModel for its slot.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    class FighttfItem : MVCSView
    {
        public static new string NAME = "FighttfItem";

        Fightingtestmsg fightingtestmsg;
        FightModel fightModel;

        /// <summary>
        /// Whether this row is the current choice. confirmpitchon saves only when this is true.
        /// </summary>
        bool ispitchon;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FighttfItem>();
        }
        public override void init()
        {
            fightingtestmsg = (Fightingtestmsg)data;
            fightModel = (FightModel)getModel(FightModel.NAME);

            UIEventListener.Get(objDic["obj_okBtn"]).onClick = pitchon;
            changeShow();

        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
            addEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
            removeEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
        }
        void changeShow()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = fightingtestmsg.mpcname;
            objDic["obj_id"].GetComponent<UILabel>().text = fightingtestmsg.item.ToString();
            // With no stored entry for this slot yet, the row starts unselected.
            if (!fightModel.getgetroleFightDataVoDicKey(fightingtestmsg.id))
            {
                return;
                
            }
            if (fightingtestmsg.item == fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).tf)
            {
                ispitchon = true;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
            }
           
            
        }
        void pitchon(GameObject go)
        {
            ispitchon = true;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";

            // The broadcast also reaches this row, but otherpitchon leaves it selected because the
            // keys match.
            dispatchEvent(GlobalEvent.FIF_ITEMXZ, fightingtestmsg.item);

        }

        void otherpitchon(GEvent gEvent)
        {
            // The event data must be a boxed int key. Only rows whose key differs from the clicked
            // one become unselected.
            if ((int)gEvent.data != fightingtestmsg.item) {
                ispitchon = false;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.black;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "未选中";
            }

        }

        void confirmpitchon(GEvent gEvent)//将信息保存在当前fightModel里面
        {
            if (ispitchon)
            {
                // A new RoleFightDataVo carrying only tf is passed to roleFightDataVoDicAdd,
                // together with the slot id, 8 and gfinder.
                RoleFightDataVo roleFightDataVo = new RoleFightDataVo();
              
                roleFightDataVo.tf = fightingtestmsg.item;
                fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, roleFightDataVo, 8, fightingtestmsg.gfinder);

            }
           
        }
        public override int depth()
        {
            return 201;
        }
    }
}
