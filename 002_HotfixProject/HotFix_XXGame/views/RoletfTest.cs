/*
 * Picker panel for a slot's tf value, opened with a Fightingtestmsg whose id names the slot.
 * initUI spawns one FighttfItem per Tianfu in configModel.TianfuDic under obj_gjg_grid and lays
 * out the grid. Confirm fires FIF_XRQD so the selected row saves its key, then reopens
 * RoleFightView for the same slot and destroys this panel. Close reopens RoleFightView without
 * saving.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    class RoletfTest : MVCSView
    {
        public static new string NAME = "RoletfTest";

        Fightingtestmsg fightingtestmsg;
        ConfigModel configModel;
        FightModel fightModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RoletfTest>();
        }

        public override void init()
        {
            fightingtestmsg = (Fightingtestmsg)data;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightModel = getModel(FightModel.NAME) as FightModel;
            UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
            UIEventListener.Get(objDic["obj_Close"]).onClick = CloseUI;
            UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
            initUI();

        }

        void initUI()
        {
            tf();
            objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
        }
        void tf()
        {

            List<Tianfu> tianfulist = new List<Tianfu>(configModel.TianfuDic.Values);
            for (int i = 0; i < tianfulist.Count; i++)
            {
                // Each row gets its own message, with the key and name from its Tianfu and this
                // panel's slot id, so the row reads and writes the same fightModel entry.
                Fightingtestmsg fightingtestmsg = new Fightingtestmsg();
                fightingtestmsg.item = tianfulist[i].Key;
                fightingtestmsg.mpcname = tianfulist[i].name;
                fightingtestmsg.id = this.fightingtestmsg.id;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/tf_item", objDic["obj_gjg_grid"].transform, FighttfItem.NAME,fightingtestmsg));
            }

        }//天赋


        void btnqr(GameObject go)
        {

            // FIF_XRQD is dispatched while the rows still exist, before this panel and its grid
            // are destroyed.
            dispatchEvent(GlobalEvent.FIF_XRQD);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            GameObject.Destroy(this.gameObject);
        }

        void CloseUI(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            GameObject.Destroy(this.gameObject);
        }

        /// <summary>
        /// Stores an empty RoleFightDataVo for this slot, passing 8 and 0, and then closes the
        /// panel as the close button does.
        /// </summary>
        void Qxshose(GameObject go)
        {
            RoleFightDataVo roleFightDataVo = new RoleFightDataVo();
            fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, roleFightDataVo, 8, 0);
            // Passing null is fine because CloseUI never reads its argument.
            CloseUI(null);

        }
        public override int depth()
        {
            return 200;
        }
    }
}
