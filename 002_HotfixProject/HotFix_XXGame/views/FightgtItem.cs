/*
 * Shows one choice row for the gt value of a role and keeps its selected mark in step with the
 * other rows through global events. init reads the Fightingtestmsg from data, wires the button and
 * preselects the row when the model's stored gt equals this item, also showing the stored gtlv. A
 * click marks the row and broadcasts its item on FIF_ITEMXZ, so rows with a different item clear
 * themselves. On FIF_XRQD only a selected row writes its item and the level in obj_cclv to the
 * model.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class FightgtItem : MVCSView
    {
        public static string NAME = "FightgtItem";
        private Fightingtestmsg fightingtestmsg;
        private FightModel fightModel;
        /// <summary>
        /// Gates confirmpitchon; it is set by a click or a matching stored gt and cleared by
        /// another row's broadcast.
        /// </summary>
        private bool ispitchon = false;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FightgtItem>();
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
            // Paired with the removals in OnRemove so handlers do not outlive the view.
            addEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
            addEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
            removeEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
        }
        //名字、ID
        private void changeShow()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = fightingtestmsg.mpcname;
            objDic["obj_id"].GetComponent<UILabel>().text = fightingtestmsg.item.ToString();
            // No stored entry for the role leaves the row unselected, with obj_cclv unchanged.
            if (!fightModel.getgetroleFightDataVoDicKey(fightingtestmsg.id))
            {
                return;
            }
            int gt = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).gt;
            // Zero means nothing is stored, so no row is preselected; with gt 7 only the row whose
            // item is 7 is marked.
            if (gt == 0)
            {
                return;
            }
            else if (gt == fightingtestmsg.item)
            {
                ispitchon = true;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
                objDic["obj_cclv"].GetComponent<UILabel>().text = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).gtlv.ToString();
            }
        }
        private void pitchon(GameObject go)
        {
            ispitchon = true;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
            dispatchEvent(GlobalEvent.FIF_ITEMXZ, fightingtestmsg.item);
        }
        private void otherpitchon(GEvent gEvent)
        {
            // Compares the broadcast item with this row's; a row holding the same item keeps its
            // mark.
            if ((int)gEvent.data != fightingtestmsg.item)
            {
                ispitchon = false;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.black;
                objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "未选中";
            }
        }
        private void confirmpitchon(GEvent gEvent)
        {
            if (ispitchon)
            {
                RoleFightDataVo vo = new RoleFightDataVo();
                vo.gt = fightingtestmsg.item;
                // int.Parse throws a FormatException unless obj_cclv holds integer text.
                vo.gtlv = int.Parse(objDic["obj_cclv"].GetComponent<UILabel>().text);
                // Unlike the gfs row, this passes code 10 and slot 0, and only gt and gtlv are set
                // on the new vo.
                fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, vo, 10, 0);
            }
        }

        public override int depth()
        {
            return 201;
        }
    }
}
