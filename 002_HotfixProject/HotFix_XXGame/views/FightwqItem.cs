/*
 * Shows one equipment choice row, with its icon and name, and keeps its selected mark in step with
 * the other rows through global events. Fightingtestmsg.zbtype picks which field of the role's
 * stored RoleFightDataVo the row is compared with on draw and written to on confirm: 1 wuqi, 2 yf,
 * 3 xzi, 4 ps, 5 fb, and 6 none. A click on obj_item marks the row and broadcasts its item on
 * FIF_ITEMXZ, so rows holding another item clear. FIF_XRQD then makes a selected row write its
 * item and pcname to the model.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class FightwqItem : MVCSView
    {
        public static string NAME = "FightwqItem";
        private Fightingtestmsg fightingtestmsg;
        private FightModel fightModel;
        /// <summary>
        /// Gates confirmpitchon; it is set by a click or a matching stored value and cleared by
        /// another row's broadcast.
        /// </summary>
        private bool ispitchon = false;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FightwqItem>();
        }
        public override void init()
        {
            fightingtestmsg = (Fightingtestmsg)data;
            fightModel = (FightModel)getModel(FightModel.NAME);
            // The icon itself is the click target here, not a separate button.
            UIEventListener.Get(objDic["obj_item"]).onClick = pitchon;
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
        //item头像、名字、是否选中渲染
        private void changeShow()
        {
            // Type 5 swaps the sprite's atlas before spriteName is set, so the name is looked up
            // in that atlas; other types keep the atlas already on the sprite.
            if (fightingtestmsg.zbtype == 5)
            {
                objDic["obj_item"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_5").GetComponent<UIAtlas>();
            }
            objDic["obj_item"].GetComponent<UISprite>().spriteName = fightingtestmsg.pcname;
            objDic["obj_name"].GetComponent<UILabel>().text = fightingtestmsg.mpcname;

            // No stored entry for the role leaves the row unselected.
            if (!fightModel.getgetroleFightDataVoDicKey(fightingtestmsg.id))
            {
                return;
            }
            int Wqishow = 0;
            // Type 6 and any value outside 1 to 5 leave Wqishow at 0, so such a row is never
            // preselected.
            switch (fightingtestmsg.zbtype)
            {
                case 1:
                    Wqishow = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).wuqi;
                    break;
                case 2:
                    Wqishow = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).yf;
                    break;
                case 3:
                    Wqishow = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).xzi;
                    break;
                case 4:
                    Wqishow = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).ps;
                    break;
                case 5:
                    Wqishow = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).fb;
                    break;
                case 6:
                    break;
            }
            // Zero stands for no stored item; otherwise only the row whose item matches is marked,
            // and unlike the gfs and gt rows no level label is filled.
            if (Wqishow != 0)
            {
                if (Wqishow == fightingtestmsg.item)
                {
                    ispitchon = true;
                    objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
                    objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
                }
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
            // A row holding the broadcast item keeps its state; every other listening row clears.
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
                // wuqiname is filled with pcname for every type, not only type 1.
                vo.wuqiname = fightingtestmsg.pcname;
                switch (fightingtestmsg.zbtype)
                {
                    case 1:
                        vo.wuqi = fightingtestmsg.item;
                        break;
                    case 2:
                        vo.yf = fightingtestmsg.item;
                        break;
                    case 3:
                        vo.xzi = fightingtestmsg.item;
                        break;
                    case 4:
                        vo.ps = fightingtestmsg.item;
                        break;
                    case 5:
                        vo.fb = fightingtestmsg.item;
                        break;
                    case 6:
                        break;
                }
                // The code passed is zbtype + 2: zbtype 3 (xzi) sends 5, and zbtype 6 sends 8 with
                // no item field set; the slot is always 0 here.
                fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, vo, fightingtestmsg.zbtype + 2, 0);
            }
        }

        public override int depth()
        {
            return 260;
        }
    }
}
