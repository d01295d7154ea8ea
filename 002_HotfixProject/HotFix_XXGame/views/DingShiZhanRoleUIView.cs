/*
 * Shows a selection screen for roles that are alive (isDeath of -1) and have workType 0, and hands
 * the actual picking to a separate PickRoleToActionUI view. init plays background music, fetches
 * the models and services it needs by NAME from the framework, then builds the picker. OnRegister
 * wires the close and confirm buttons to the same handler, which destroys this view's GameObject.
 * The GETROLE_SELECT_MAINUI listener added in OnRegister is removed in OnRemove, and the two calls
 * must stay paired so no handler outlives the view.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using System.Linq;
using HotFix_XXGame.unitls;
using System.Collections.Generic;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using System;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    public class DingShiZhanRoleUIView : MVCSView
    {
        public static string NAME = "DingShiZhanRoleUIView";
        private GetRoleService getRoleService;
        private ConfigModel configModel;
        private GetRoleModel getRoleModel;
        private NewRoleModel _newRoleModel;
        private Dictionary<int, RoleVO> nowRoleDic;
        private GameModel gameModel;
        private DaDianModel model;
        public List<GameObject> objPosList;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        public string label;


        private RedObj redObj;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DingShiZhanRoleUIView>();
        }

        public override void init()
        {
           
            // Music is requested by event, not played here, so whichever listener handles
            // PLAY_BGM_OBO decides what the two strings mean.
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new String[]{"", "bgm_wenxian"});
            Debug.Log("init+TOOOOOOOO********");
           
            // Every model and service is fetched before GreatSelectRoleItem runs, because that
            // call reads _newRoleModel; reordering these lines would leave it null.
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            model = (DaDianModel)getModel(DaDianModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);


            GreatSelectRoleItem();

        }


        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_close_btn"]).onClick = closeHandler;
            // Confirm does no work of its own here; like the close button it only destroys the
            // view.
            UIEventListener.Get(objDic["obj_rolequeren_btn"]).onClick = closeHandler;
            
            addEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
            
        }

        public override void OnRemove()
        {
           
            removeEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
            
        }
        

        private void changeUI(GEvent evt)
        {
        }

        public void closeHandler(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);

        }

        public override int depth()
        {
            return 4;
        }

        /// <summary>
        /// The two toggles are set opposite each other so only one of the two objects is visible.
        /// </summary>
        public void ChangeRole()
        {
            objDic["obj_role_click"].SetActive(true);
            objDic["obj_roleitem"].SetActive(false);
        }

        public void onClickRole(GameObject btn)
        {
           
        }

        /// <summary>
        /// Copies from GetAllRoleList only the entries with isDeath equal to -1 and workType equal
        /// to 0, keeping their order; roles with (isDeath, workType) of (-1,0), (0,0) and (-1,1)
        /// yield just the first. The result is a new list, so changing it does not touch the
        /// model's list.
        /// </summary>
        private List<RoleVO> getRoleList()
        {
            List<RoleVO> rs = new List<RoleVO>();
            List<RoleVO> rs1 = new List<RoleVO>();

            List<RoleVO> roleList = new List<RoleVO>();
            roleList = _newRoleModel.GetAllRoleList();
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].isDeath == -1 && roleList[i].workType == 0)
                {
                    rs.Add(roleList[i]);
                }
            }

            return rs.Concat(rs1).ToList();
        }

        private void GreatSelectRoleItem()
        {
            // Clearing the grid first keeps a rebuild from stacking children left by an earlier
            // call.
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
            var rolelist = getRoleList();
            PickRoleToActionData pickData = new PickRoleToActionData();
            // The picker receives every value of DDRoles, in the dictionary's enumeration order,
            // not the filtered list.
            pickData.roleList = _newRoleModel.DDRoles.Values.ToList();
            

            // The prefab path, the parent (uiCanvas), the view name and pickData go out through
            // CREAT_GAME_OBJ, with pickData as the payload.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/PickRoleToActionUI", uiCanvas.transform, PickRoleToActionUIView.NAME, pickData));

        }

        protected override void gameUpdate()
        {

        }
    }
}
