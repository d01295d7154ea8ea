using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Test panel that lists every skill in ConfigModel.skillDic as a gf_item in a grid. Each item
    /// gets its own Fightingtestmsg carrying the panel's id and gfinder. Every exit recreates
    /// RoleFightView under uiCanvas with the same id and destroys this panel's GameObject. Confirm
    /// first dispatches FIF_XRQD, cancel first dispatches FIF_QXGF, and close sends nothing extra.
    /// </summary>
    class RolegfTest : MVCSView
    {
        public static string NAME = "RolegfTest";
        private Fightingtestmsg fightingtestmsg;
        private ConfigModel configModel;
        private FightModel fightModel;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RolegfTest>();
        }
        public override void init()
        {
            // data must be a Fightingtestmsg, or the cast throws.
            fightingtestmsg = (Fightingtestmsg)data;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightModel = getModel(FightModel.NAME) as FightModel;
            UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
            UIEventListener.Get(objDic["obj_Close"]).onClick = CloseUI;
            UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
            initUI();
        }
        private void initUI()
        {
            gf();
            // Runs after gf has dispatched every creation event, so it lays out the children the
            // grid holds at that moment.
            objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
        }
        private void gf()
        {
            // Copies the dictionary values into a list so they can be indexed; item order follows
            // dictionary enumeration.
            List<skill> list = new List<skill>(configModel.skillDic.Values);
            for (int i = 0; i < list.Count; i++)
            {
                // Each item gets a new message, so items share no state: item is the skill key,
                // mpcname its name, and id and gfinder come from this panel.
                Fightingtestmsg msg = new Fightingtestmsg();
                msg.item = list[i].Key;
                msg.gfinder = fightingtestmsg.gfinder;
                msg.mpcname = list[i].name;
                msg.id = fightingtestmsg.id;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/gf_item", objDic["obj_gjg_grid"].transform, FightgfItem.NAME, msg));
            }
        }
        private void btnqr(GameObject go)
        {
            dispatchEvent(GlobalEvent.FIF_XRQD);//确认选择
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            // Destroys the whole panel object, not just this component, after the fight view is
            // requested.
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void CloseUI(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void Qxshose(GameObject go)
        {
            dispatchEvent(GlobalEvent.FIF_QXGF);//取消选择
            // Cancel reuses the close path after its own event; the null argument is never read.
            CloseUI(null);
        }

        public override int depth()
        {
            // Returns 200 as this view's depth.
            return 200;
        }
    }
}
