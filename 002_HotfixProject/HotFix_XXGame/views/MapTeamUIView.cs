/*
 * Builds a team panel over the map: it spawns one item per fighting role, sums their Zhanli into a
 * total label, and shows the first danyao stack the player holds in a slot. The confirm button
 * consumes one unit through EatElixirService, asks listeners to redraw HP, then reloads the slot
 * from NewItemService so the shown count stays current. The picker opened from the empty slot
 * reports its choice back through MAP_SEND_DANYAO_PICK, which replaces _itemVo. init must run
 * before any handler, since it resolves the model and services they all use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapTeamUIView : MVCSView
    {
        public static string NAME = "MapTeamUIView";
        private FightReadyModel _fightReadyModel;
        private NewItemService _newItemService;
        private EatElixirService _eatElixirService;
        /// <summary>
        /// Currently selected stack; null means nothing is chosen, which FuYong answers with a
        /// toast instead of eating.
        /// </summary>
        private ItemVO _itemVo;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTeamUIView>();
        }

        public override void init()
        {
            _fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            _eatElixirService = getService(EatElixirService.NAME) as EatElixirService;
            _itemVo = null;
            InitRole();
            // False makes InitDanyao scan the inventory rather than force the empty placeholder.
            InitDanyao(false);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = Close;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = FuYong;
            UIEventListener.Get(objDic["obj_noDanyao"]).onClick = OnPick;
            // Removed in OnRemove with the same delegate, so a destroyed panel stops receiving
            // picks.
            addEventListener(GlobalEvent.MAP_SEND_DANYAO_PICK,DanyaoEndHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_SEND_DANYAO_PICK,DanyaoEndHandler);
        }

        public override int depth()
        {
            return 10;
        }
        private void InitRole()
        {
            List<RoleVO> fightRoleList = _fightReadyModel.GetFightRoleList();
            Transform obj = objDic["obj_role"].transform;
            // Old children are cleared first so repeated calls don't stack duplicate role items in
            // the grid.
            NGUITools.DestroyChildren(obj);
            int num = 0;
            for (int i = 0; i < fightRoleList.Count; i++)
            {
                num += fightRoleList[i].Zhanli;
                // Each role item is created through CREAT_GAME_OBJ with its RoleVO as data, and
                // Reposition below lays them out once all are added.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/mapui/MapTeamRoleItem", obj, MapTeamRoleItem.NAME, fightRoleList[i]));
            }

            objDic["obj_lab_allZhanli"].GetComponent<UILabel>().text = num.ToString();
            obj.GetComponent<UIGrid>().Reposition();
        }

        private void InitDanyao(bool isXsyd)
        {
            // True forces the placeholder without consulting inventory; the slot keeps whatever
            // _itemVo held.
            if (isXsyd)
            {
                objDic["obj_jiahao"].SetActive(true);
                objDic["obj_danyaoIcon"].SetActive(false);
                objDic["obj_danyao_name"].GetComponent<UILabel>().text = "丹药选择";
                return;
            }
            int dyId = 0;
            // Ids are scanned in ascending order and the first with a positive count wins, e.g.
            // holding 301003 and 301007 selects 301003.
            for (int i = 301001; i <= 301010; i++)
            {
                if (_newItemService.GetCountByItemId(i) > 0)
                {
                    dyId = i;
                    break;
                }
            }

            // dyId stays 0 when nothing in the range is held, which shows the placeholder; callers
            // null _itemVo beforehand.
            if (dyId != 0)
            {
                _itemVo = _newItemService.GetFirstItemVoByItemId(dyId, "-10000");
                RefreshDanyaoUI(_itemVo);
            }
            else
            {
                objDic["obj_jiahao"].SetActive(true);
                objDic["obj_danyaoIcon"].SetActive(false);
                objDic["obj_danyao_name"].GetComponent<UILabel>().text = "丹药选择";
            }
        }

        private void RefreshDanyaoUI(ItemVO item)
        {
            ConfigModel configModel = getModel(ConfigModel.NAME) as ConfigModel;
            objDic["obj_jiahao"].SetActive(false);
            objDic["obj_danyaoIcon"].SetActive(true);
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyaoIcon"],item);
            objDic["obj_num"].GetComponent<UILabel>().text = "数量: " + item.num;
            // The heal amount comes from danyaoDataDic keyed by itemId, so every shown id needs an
            // entry there.
            objDic["obj_danyao_xiaoguo"].GetComponent<UILabel>().text = string.Format("群体回复[22ec6e]{0}[-]点生命", configModel.danyaoDataDic[item.itemId].addNum);
            objDic["obj_danyao_name"].GetComponent<UILabel>().text = item.name;
        }

        private void Close(GameObject go)
        {
            // Map touch is re-enabled before the panel is destroyed.
            dispatchEvent(GlobalEvent.MAP_TOUCH,true);
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnPick(GameObject obj)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/mapui/MapDanyaoUI", uiCanvas.transform, MapDanyaoUIView.NAME));
        }

        private void FuYong(GameObject obj)
        {
            if (_itemVo != null)
            {
                // If any role has nowHp below hp the item is eaten at once; otherwise a confirm
                // popup asks first and calls onSure on confirm.
                if (_fightReadyModel.GetFightRoleList().Any((RoleVO q) => q.nowHp < q.hp))
                {
                    onSure();
                    return;
                }

                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = "队伍中的所有弟子血量已满，\n是否仍要服用" + _itemVo.name + "？";
                confirmPopupData.cancleBtnDes = "取消";
                confirmPopupData.sureBtnDes = "确定";
                confirmPopupData.sureCB = onSure;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"未选丹药");
            }
        }

        /// <summary>
        /// The unused object parameter lets this method serve as the popup's sureCB.
        /// </summary>
        private void onSure(object obj = null)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"服用成功");
            int itemId = _itemVo.itemId;
            _eatElixirService.eatBackHP(itemId, 1);
            dispatchEvent(GlobalEvent.MAP_ROLE_REFRESH_HP);
            // The count is re-read after eating: if units remain the next stack of the same id is
            // shown, else the slot rescans for another id.
            if (_newItemService.GetCountByItemId(itemId) > 0)
            {
                _itemVo = _newItemService.GetFirstItemVoByItemId(itemId, "-10000");
                RefreshDanyaoUI(_itemVo);
            }
            else
            {
                _itemVo = null;
                InitDanyao(false);
            }
        }

        private void DanyaoEndHandler(GEvent evt)
        {
            // The picked stack is cast from the event data and shown directly.
            _itemVo = evt.data as ItemVO;
            RefreshDanyaoUI(_itemVo);
        }
    }
}
