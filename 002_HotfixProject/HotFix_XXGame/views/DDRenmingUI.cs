/*
 * Builds the appointment panel. For each zhiwei index from 3 to 9, it labels the cultivation bonus
 * and fills a grid with two DDRenMingItem slots from NewRoleModel. A RENMING_END_UPDATEUI event
 * carrying one index rebuilds only that grid. Closing opens DDZongMenShiWuUI, reports an Appoint
 * task update and destroys this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class DDRenmingUI : MVCSView
    {
        public static string NAME = "DDRenmingUI";
        GameModel gameModel;
        public ConfigModel configModel;
        public NewRoleModel _newRoleModel;
        private AffairTaskService _affairTaskService;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRenmingUI>();
        }
        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _affairTaskService = (AffairTaskService) getService(AffairTaskService.NAME);
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_help"]).onClick = onHelp;
            addEventListener(GlobalEvent.RENMING_END_UPDATEUI, RefreshUI);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.RENMING_END_UPDATEUI, RefreshUI);
        }

        public override int depth()
        {
            return 40;
        }
        void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/DDZongMenShiWuUI",
                            uiCanvas.transform, DDZongMenShiWuUIView.NAME));
            _affairTaskService.UpdateCount(TargetType.Appoint, "");
            GameObject.Destroy(this.gameObject);
        }

        void onHelp(GameObject btn)
        {

            // The four help texts are joined with blank lines into one tip message.
            string h1 = getLanguage("RENMINGHELP1");
            string h2 = getLanguage("RENMINGHELP2");
            string h3 = getLanguage("RENMINGHELP3");
            string h4 = getLanguage("RENMINGHELP4");

            string finalStr = h1 + "\n\n" + h2 + "\n\n" + h3 + "\n\n" + h4;


            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, finalStr);
        }

        void updateUI()
        {
            for (int i = 3; i <= 9; i++)
            {
                // Index i reads jobXiulianAdd[i - 3], so the config array needs at least seven
                // entries. The product with 100 is truncated; for example, 0.155 shows 15%.
                int percentum = (int)(configModel.jobXiulianAdd[i - 3] * 100);
                objDic[string.Format("obj_jc_{0}", i)].GetComponent<UILabel>().text = "修炼速率增加:" + percentum + "%";
            }

            InitRole();
        }

        private void InitRole()
        {
            for (int i = 3; i <= 9; i++)
            {
                List<RoleVO> roles = _newRoleModel.GetRoleByZhiwei(i);
                for (int j = 0; j < 2; j++)
                {
                    RenmingData renmingData = new RenmingData();
                    renmingData.zhiweiIndex = i;
                    // Slot j takes the j-th role if one exists. With one role, slot 0 shows it and
                    // slot 1 is empty; roles past the second are not shown.
                    renmingData.role = roles.Count - 1 >= j ? roles[j] : null;

                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/renming/DDRenMingItem",
                                    objDic[string.Format("obj_grid_{0}", i)].transform, DDRenMingItem.NAME, renmingData));
                }

                objDic[string.Format("obj_grid_{0}", i)].GetComponent<UIGrid>().Reposition();
            }
        }
        private void RefreshUI(GEvent gEvent)
        {
            // The event data must be a boxed int index. That grid's old items are destroyed, then
            // the row is rebuilt the same way InitRole builds it.
            int i = (int)gEvent.data;
            NGUITools.DestroyChildren(objDic[string.Format("obj_grid_{0}", i)].transform);

            List<RoleVO> roles = _newRoleModel.GetRoleByZhiwei(i);
            for (int j = 0; j < 2; j++)
            {
                RenmingData renmingData = new RenmingData();
                renmingData.zhiweiIndex = i;
                renmingData.role = roles.Count - 1 >= j ? roles[j] : null;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/renming/DDRenMingItem",
                                objDic[string.Format("obj_grid_{0}", i)].transform, DDRenMingItem.NAME, renmingData));
            }

            objDic[string.Format("obj_grid_{0}", i)].GetComponent<UIGrid>().Reposition();
        }
    }
}
