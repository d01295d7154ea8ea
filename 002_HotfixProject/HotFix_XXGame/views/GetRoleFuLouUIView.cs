/*
 * Shows a grid with one item per talent config entry, each marked by whether that talent id is
 * already in the collected list. init fills the grid through CREAT_GAME_OBJ and then repositions
 * it. The reward button sets the alpha of the panel "Camera/GetRoleUI_1(Clone)" to zero and opens
 * the reward popup handled by GetRoleFuLouYJUIView. That popup's close handler sets the alpha back
 * to one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class GetRoleFuLouUIView : MVCSView
    {
        private GetRoleService getRoleService;
        private ConfigModel configModel;
        private GetRoleModel getRoleModel;
        private DaDianModel ddModel;
        private Dictionary<int, RoleVO> nowRoleDic;
        private GameModel gameModel;
        public static string NAME = "GetRoleFuLouUIView";
        private GameObject objPos1;
        private GameObject objPos2;
        private GameObject objPos3;
        public List<GameObject> objPosList;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        public GameObject lv1;
        public GameObject lv2;
        public GameObject lv3;
        public GameObject lv4;
        public Transform parent;

        int waitFrame = 1;
        public List<GameObject> objList;

        public bool isMove = false;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<GetRoleFuLouUIView>();
        }

        private RedObj redObj;

        // 在此处添加事件
        public override void init()
        {

            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "", "bgm_wenxian" });


            Debug.Log("init+TOOOOOOOO********");
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            ddModel = (DaDianModel)getModel(DaDianModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            // The grid transform is cached so it can be repositioned after the items are
            // requested.
            parent = objDic["obj_yingjiGrid"].transform;

            Debug.Log("天赋表情况");
            Debug.Log(ddModel.collectTianfuList.Count);

            // Indexes run from 1 up to Count - 2. With 12 entries, for example, items are created
            // for indexes 1 through 10.
            for(int i=1;i<configModel.TianfuDic.Count-1;i++)
            {
                YinJiData YJinstruct = new YinJiData();   
                // An item counts as owned when the config entry's Key is in the collected talent
                // list. The flag and the id travel to the item view in a YinJiData.
                if (ddModel.collectTianfuList.Contains(configModel.TianfuDic[i].Key))
                {
                    YJinstruct.isHaveYJ = true;

                }
                else
                {
                    YJinstruct.isHaveYJ = false;
                }
                YJinstruct.id = configModel.TianfuDic[i].Key;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/getyinji_item", objDic["obj_yingjiGrid"].transform, YinJiItem.NAME,YJinstruct));
            }
                // Lays out the grid's current children once the creation events have been
                // dispatched.
                parent.GetComponent<UIGrid>().Reposition();   
        }

        // 在此处添加监听
        public override void OnRegister()
        {
			UIEventListener.Get(objDic["obj_btn_JL"]).onClick = OnclickJL;

            addEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
        }

        // 在此处移除监听
        public override void OnRemove()
        {

            removeEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
        }

        private void changeUI(GEvent evt)
        {
        }

		public void OnclickJL(GameObject btn)
		{
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
            // Sets the alpha of the panel found by scene path instead of deactivating it, which
            // makes it invisible. GetRoleFuLouYJUIView.closeHandler restores it to 1.
            GameObject.Find("Camera/GetRoleUI_1(Clone)").GetComponent<UIPanel>().alpha = 0;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/zmdz_fuloujiangli", uiCanvas.transform, GetRoleFuLouYJUIView.NAME));
		}

        private void updateAnimation(GEvent evt)
        {
        }

    }
}
