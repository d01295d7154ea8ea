/*
 * Test panel that lists every entry in ConfigModel.gtDic as a gt_item in a grid, tagging each with
 * the panel's id. Every exit recreates RoleFightView under uiCanvas with the same id and destroys
 * this panel's GameObject. Confirm dispatches FIF_XRQD first. Cancel dispatches no event and
 * instead stores an empty RoleFightDataVo in FightModel.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    class RolegtTest : MVCSView
    {
        public static string NAME = "RolegtTest";
        private Fightingtestmsg fightingtestmsg;
        private ConfigModel configModel;
        private FightModel fightModel;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RolegtTest>();
        }
        public override void init()
        {
            // data must be a Fightingtestmsg, or the cast throws.
            fightingtestmsg = (Fightingtestmsg)data;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightModel = getModel(FightModel.NAME) as FightModel;
            UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
            UIEventListener.Get(objDic["obj_Close"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
            initUI();
        }
        private void initUI()
        {
            gt();
            // Lays out whatever children the grid holds once gt has dispatched every creation
            // event.
            objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();

        }
        private void gt()
        {
            // Items appear in dictionary enumeration order.
            List<gt> list = new List<gt>(configModel.gtDic.Values);
            for (int i = 0; i < list.Count; i++)
            {
                // Unlike the skill list, these item messages carry only key, name and id; gfinder
                // is not copied.
                Fightingtestmsg msg = new Fightingtestmsg();
                msg.item = list[i].Key;
                msg.mpcname = list[i].name;
                msg.id = fightingtestmsg.id;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/gt_item", objDic["obj_gjg_grid"].transform, FightgtItem.NAME, msg));
            }
        }
        private void btnqr(GameObject go)
        {
            dispatchEvent(GlobalEvent.FIF_XRQD);//确认选择
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            // Destroys the whole panel object after the fight view is requested.
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void closeUI(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void Qxshose(GameObject go)
        {
            RoleFightDataVo vo = new RoleFightDataVo();
            // Stores a newly constructed RoleFightDataVo for this id, together with the literal 10
            // and the panel's gfinder, before closing.
            fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, vo, 10, fightingtestmsg.gfinder);
            closeUI(null);
        }

        public override int depth()
        {
            // Returns 200 as this view's depth.
            return 200;
        }
    }
}
