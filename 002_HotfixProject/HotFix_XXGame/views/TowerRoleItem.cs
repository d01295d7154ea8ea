/*
 * One role card in the tower lineup. init takes a TowerRoleData as view data, fills the name and
 * aptitude sprite, and requests the role's Spine object; the creation callback positions, scales
 * and tints that object. Selection is broadcast: clicking a type 1 card that has a role dispatches
 * TOWER_ROLE_ITEM_PICK with its RoleVO, and each listening card compares DBId to light itself and
 * show its start button, or to dim itself. The start button checks the next floor, lineup slot 0
 * and ticket stock, spends one ticket, then opens the floor detail view and signals the single
 * fight start.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
namespace HotFix_XXGame.views
{
    public class TowerRoleItem : MVCSView
    {
        public static string NAME = "TowerRoleItem";
        TowerRoleData _towerRoleData;
        TowerClimbingModel _towerClimbingModel;
        NewItemService _newItemService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerRoleItem>();
        }
        public override void init()
        {
            // The as cast gives null for any other type, and updateUI then dereferences the
            // result.
            _towerRoleData = data as TowerRoleData;
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_pick"]).onClick = EnterClick;
            UIEventListener.Get(objDic["obj_btn_jnru"]).onClick = OnSure;
            addEventListener(GlobalEvent.TOWER_ROLE_ITEM_PICK, SelectHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.TOWER_ROLE_ITEM_PICK, SelectHandler);
        }
        public override int depth()
        {
            return 15;
        }
        void SelectHandler(GEvent evt)
        {
            if (_towerRoleData.roleVo == null)
            {
                return;
            }
            // The Spine object must already exist as the first child of obj_role; GetChild(0)
            // throws if a pick arrives before creatRoleHandler has run.
            GameObject _obj = objDic["obj_role"].transform.GetChild(0).gameObject;
            // When the event data is not a RoleVO, ?. yields null, the comparison fails and the
            // card dims.
            if (_towerRoleData.roleVo.DBId==(evt.data as RoleVO)?.DBId)
            { 
                //选中为亮
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.R = 1;
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.G = 1;
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.B = 1;
                objDic["obj_btn_jnru"].SetActive(true);
                objDic["obj_xuanzhong"].SetActive(false);
            }
            else
            {
                //未选中为暗
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.R = 111 / 255f;
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.G = 105 / 255f;
                _obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.B = 105 / 255f;
                objDic["obj_btn_jnru"].SetActive(false);
                objDic["obj_xuanzhong"].SetActive(true);
            }
        }


        void OnSure(GameObject go)
        {
            DebugTest.Print("单人出发");
            // Type 2 cards never start a fight from this button.
            if (_towerRoleData.TowerType == 2)
            {
                return;
            }
            // All checks run before the ticket is spent, in this order: a next floor exists,
            // lineup slot 0 is filled, and at least one of item 800029 is held.
            TowerVO _vo = _towerClimbingModel.GetNextLevel();
            int _ticketNum = _newItemService.GetCountByItemId(800029);
            if (_vo == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高层");
                return;
            }
            if (_towerClimbingModel.TowerRoleDic[0]==null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "未选上阵阵容");
                return;
            }
            if (_ticketNum <= 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "门票数量不足");
                return;
            }
            // One item 800029 is taken for each start that passes every check.
            _newItemService.ReduceItemByItemId(800029, 1);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, _newItemService.GetNameByItemId(800029) + " -1");
            // CurTowerVo is set before the fight views open; TowerFightEndUI later reads its floor
            // key and rewards from it.
            _towerClimbingModel.CurTowerVo = _vo;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerFloorDetail", uiCanvas.transform, HotFix_XXGame.views.Tower.TowerFloorDetail.NAME, _vo));
            dispatchEvent(GlobalEvent.TOWER_SINGLE_FIGHT_START);
        }
        public void EnterClick(GameObject btn)
        {
            Debug.LogError("选中弟子");
            // Only type 1 cards with a role broadcast a pick, and every TowerRoleItem receives it,
            // including this one.
            if (_towerRoleData.TowerType == 1 && _towerRoleData.roleVo != null)
            {
                dispatchEvent(GlobalEvent.TOWER_ROLE_ITEM_PICK, _towerRoleData.roleVo);
            }
        }
        void updateUI()
        {
            // Type 2 cards get no active pick collider, so they cannot be selected.
            if (_towerRoleData.TowerType==2)
            {
                objDic["obj_btn_pick"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                objDic["obj_btn_pick"].GetComponent<BoxCollider>().enabled = true;
            }
            // Both markers start hidden, and creatRoleHandler or SelectHandler sets them later.
            objDic["obj_btn_jnru"].SetActive(false);
            objDic["obj_xuanzhong"].SetActive(false);
            objDic["obj_name"].GetComponent<UILabel>().text = _towerRoleData.roleVo.name;
            objDic["obj_role_zizhi"].GetComponent<UISprite>().spriteName = "zizhi_" + _towerRoleData.roleVo.zizhi;
            // The role prefab path is built from roleId, and creatRoleHandler is passed as the
            // callback for the created object.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/"+_towerRoleData.roleVo.roleId, objDic["obj_role"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler)));
        }
        void creatRoleHandler(GameObject obj)
        {
            // The index 0 card of a type 1 tower starts lit with its start button shown, matching
            // what SelectHandler does for a picked card. Other cards that are not type 2 start
            // dimmed, and type 2 cards keep their default tint.
            if (_towerRoleData.index==0 && _towerRoleData.TowerType==1)
            {
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.R = 1;
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.G = 1;
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.B = 1;
                objDic["obj_btn_jnru"].SetActive(true);
                objDic["obj_xuanzhong"].SetActive(false);
            }
            else if (_towerRoleData.TowerType!=2)
            {
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.R = 111 / 255f;
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.G = 105 / 255f;
                obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.B = 105 / 255f;
            }
            obj.transform.localPosition = Vector3.zero;
            // The sorting order depth()+1 = 16 places the Spine mesh one step above the card's own
            // depth of 15.
            obj.transform.localScale = new Vector3(75,75,1);
            obj.GetComponent<MeshRenderer>().sortingOrder = depth()+1;
        }

        void SetGray(bool isGray)
        {
            if (isGray)
            {
                var shader = UnityEngine.Shader.Find("Custom/MaskGray2");
                Material material = new Material(shader);
                objDic["obj_zizhi"].GetComponent<UISprite>().material = material;
                objDic["obj_name_di"].GetComponent<UISprite>().material = material;
            }
            else
            {
                objDic["obj_zizhi"].GetComponent<UISprite>().material = null;
                objDic["obj_name_di"].GetComponent<UISprite>().material = null;
            }

        }

    }
}
