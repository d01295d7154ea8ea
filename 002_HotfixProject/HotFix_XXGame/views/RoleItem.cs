/*
 * Shows one role entry in a role panel, built from the GetRoleData passed in as view data. init
 * looks up the models and services, sets a model size and name plate position from the parent
 * slot, then calls updateUiView, which fills in the labels and sprites and requests the role model
 * through a CREAT_GAME_OBJ event. That model arrives in creatRoleHandler, which places it. When
 * the data is flagged isRefresh, the model stays hidden until the refresh Spine animation raises
 * its "Refresh" event. Clicking obj_man_0 clears several XSYD guide layers and opens a detail view
 * with the same data.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class RoleItem : MVCSView
    {
        public static string NAME = "RoleItem";
        GameModel gameModel;
        DaDianModel daDianModel;
        NewRoleModel _newRoleModel;
        GetRoleService getRoleService;
        AchievementService achievementService;
        /// <summary>
        /// Cast with as, so it is null when data is not a GetRoleData, and every later access to it
        /// would then throw.
        /// </summary>
        GetRoleData roleData;
        Spine.Unity.SkeletonAnimation shuaxinAni;

        /// <summary>
        /// Set by creatRoleHandler. attEventHandler later shows it when the refresh animation
        /// reaches its "Refresh" event.
        /// </summary>
        GameObject roleObj;
        /// <summary>
        /// Uniform scale for the role model: 90 in slot obj_pos1, 80 in any other slot.
        /// </summary>
        float RoleSize;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RoleItem>();
        }

        public override void init()
        {
            roleData = data as GetRoleData;
            daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            achievementService = (AchievementService)getService(AchievementService.NAME);

            // Slot obj_pos1 gets the larger model, and its name plate moves to y 444 while keeping
            // its x and z.
            if (base.gameObject.transform.parent.name == "obj_pos1")
            {
                RoleSize = 90;
                Vector3 v3 = objDic["obj_nameban_0"].transform.localPosition;
                objDic["obj_nameban_0"].transform.localPosition = new Vector3(v3.x, 444, v3.z);
            }
            else
            {
                RoleSize = 80;
            }

            // Must be fetched before updateUiView, which clears and plays this animation for
            // refreshed data.
            shuaxinAni = objDic["obj_shuaxin"].GetComponent<Spine.Unity.SkeletonAnimation>();
            updateUiView();

            // Slot 0 starts XSYD guide steps 1 and 5, both aimed at this entry's obj_man_0 found
            // by a full path under uiCanvas; Find returns null if any name on that path differs.
            if (roleData.weizhi == 0)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(1, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos0/RoleItem(Clone)/Panel/obj_man_0")));
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(5, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos0/RoleItem(Clone)/Panel/obj_man_0")));
            }
        }

        public override void OnRegister()
        {
            // Assigning onClick replaces any handler already on obj_man_0.
            UIEventListener.Get(objDic["obj_man_0"]).onClick= roleMsgHandler;
        }

        public override void OnRemove()
        {

        }
        public override int depth()
        {
            return 4;
        }
        void getRoleHandler(GameObject btn,bool isDown)
        {
            if (isDown)
            {
                if (_newRoleModel.DDRoles.Count >= daDianModel.MaxRoleNum)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子数量已达上限");
                    return;
                }
                if (objDic["obj_btn_zm0"] == btn)
                {
                    if (getRoleService.getRole(roleData.weizhi) == 1)
                    {
                        achievementService.GetRoleAchievement(roleData.roleVO);
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, (40008));
                        dispatchEvent(GlobalEvent.GETROLE_SUCC_UPDATE_MSG, roleData.weizhi);
                        GameObject.Destroy(gameObject);
                    }
                    else
                    {
                        string str = "资源不足";
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                    }
                }
            }
        }

        void roleMsgHandler(GameObject btn)
        {
            // Removes guide layers 7, 6, 5, 3, 2 and 1 (not 4), then creates the detail UI,
            // passing the same roleData.
            if (objDic["obj_man_0"] == btn)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 7);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 6);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 5);

                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 3);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 2);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 1);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/getRoleDetailUI_4", uiCanvas.transform, getRoleDetailView.NAME, roleData, false, 1));
            }
        }



        public void updateUiView()
        {
            objDic["obj_name_0"].GetComponent<UILabel>().text = roleData.roleVO.name;
            string zz = "";
            // zizhi 5 gives the parent backdrop taizi3, 4 gives taizi2, and any other value, 0
            // included, gives taizi1.
            switch (roleData.roleVO.zizhi)
            {
                case 5:
                    base.gameObject.transform.parent.GetComponent<UISprite>().spriteName = "taizi3";
                    break;
                case 4:
                    base.gameObject.transform.parent.GetComponent<UISprite>().spriteName = "taizi2";
                    break;
                default:
                    base.gameObject.transform.parent.GetComponent<UISprite>().spriteName = "taizi1";
                    break;
            }
            // The quality icon name is built from the raw value, e.g. zizhi 4 gives "zizhi_4".
            zz = "zizhi_" + roleData.roleVO.zizhi;
            objDic["obj_zizhi"].GetComponent<UISprite>().spriteName = zz;
            Debug.Log(roleData.roleVO.zizhi);
            // The prefab path ends in roleId, e.g. roleId 1001 gives "roleClip/obj/1001";
            // creatRoleHandler receives the created model.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + roleData.roleVO.roleId, objDic["obj_man_0"].transform, CommonView.NAME,
                new CommonBackFun(creatRoleHandler), false, 1.0f));
          
         
            if (roleData.isRefresh)
            {
                // Track 0 is cleared so animation "1" starts fresh and plays once; the
                // subscription is on this entry only.
                shuaxinAni.state.ClearTrack(0);
                Spine.TrackEntry entry = shuaxinAni.state.SetAnimation(0, "1", false);
                entry.Event += attEventHandler;
                // Only zizhi 5 adds the gaojieRole Spine effect, placed at y 75 with order 20.
                if (roleData.roleVO.zizhi == 5)
                {
                    SpineManageData spineVO = new SpineManageData();
                    spineVO.LocalPosition = new Vector3(0, 75, 0);
                    spineVO.animationName = "1";
                    spineVO.Order = 20;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/uiSpine/zmdz/gaojieRole", base.gameObject.transform, PublicSpineManage.NAME, spineVO, false));
                }
            }
            else
            {
                // Without a refresh, the refresh animation object is hidden entirely.
                objDic["obj_shuaxin"].SetActive(false);
            }
        }
        void attEventHandler(Spine.TrackEntry trackIndex, Spine.Event e)
        {
            Debug.Log("*************************+" + e.Data.Name);
            // Only the event named "Refresh" reveals the model; any other event is just logged.
            if (e.Data.Name == "Refresh")
            {
                roleObj.SetActive(true);
            }
        }
        void creatRoleHandler(GameObject obj)
        {
            roleObj = obj;
            // The model is moved to (26, -215) and scaled by RoleSize on x and y, so init must set
            // RoleSize before updateUiView requests the model.
            obj.transform.localPosition = new Vector3(26, -215, 0);
            obj.transform.localScale = new Vector3(RoleSize, RoleSize, 1);
            obj.GetComponent<MeshRenderer>().sortingOrder = 12;
            // In slot obj_pos1 the sorting order is raised from 12 to 13.
            if (base.gameObject.transform.parent.name == "obj_pos1")
            {
                obj.GetComponent<MeshRenderer>().sortingOrder = 13;
            }
            // For refreshed data the model starts hidden, so it only appears when attEventHandler
            // sees the "Refresh" event.
            if (roleData.isRefresh)
            {
                roleObj.SetActive(false);
            }
        }
    }
}
