/*
 * Lets the player pick a role and a count, then consumes an elixir item for that role through
 * EatElixirService. init reads the item and where it was opened from out of the view's data, loads
 * the candidate roles for that source, spawns one BackpackRoleSelectItem row per role and draws
 * the item and the counter. Clicking a row broadcasts the chosen role so every row updates its
 * highlight and this panel stores it in roleVO. The plus and minus buttons move fuyongNum between
 * 0 and maxNum, and the confirm button calls the service by the item's childType, resets the
 * counter, asks the backpack list to refresh and closes the panel once the item count is used up.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;
using RoleVO = HotFix_XXGame.models.vo.RoleVO;

namespace HotFix_XXGame.views.setout
{
    public class BackPackDanYaoFuShiUIView : MVCSView
    {
        public static String NAME = "BackPackDanYaoFuShiUIView";
        /// <summary>
        /// The item and its source, cast from the view's data in init.
        /// </summary>
        public BackpackDetaicLComeType iData;
        /// <summary>
        /// Roles offered for selection; only the Backpack and JieZiDai sources fill it, and
        /// InitRoleUI iterates it.
        /// </summary>
        public List<RoleVO> roleVOs;
        /// <summary>
        /// Role picked in the row list, set by roleHandler; it stays null until a row is clicked,
        /// which keeps onFuyong from acting.
        /// </summary>
        public RoleVO roleVO;
        private SetOutModel setOutModel;
        private MapModel _mapModel;
        public EatElixirService eatElixirService;

        /// <summary>
        /// Count the player has chosen to consume, kept within 0..maxNum by the minus and plus
        /// handlers.
        /// </summary>
        public int fuyongNum;

        public int maxNum;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BackPackDanYaoFuShiUIView>();
        }

        public override void init()
        {
            this.iData = data as BackpackDetaicLComeType;
            setOutModel = this.getModel(SetOutModel.NAME) as SetOutModel;
            _mapModel = this.getModel(MapModel.NAME) as MapModel;
            this.eatElixirService =
                this.getService(EatElixirService.NAME) as EatElixirService;
            // Backpack offers every role from the set-out model, while JieZiDai offers only the
            // team currently selected on the map.
            switch (iData.backpackItemType)
            {
                case BackpackItemType.None:
                    break;
                case BackpackItemType.Backpack:
                    roleVOs = setOutModel.GetRoleVOs();
                    break;
                case BackpackItemType.JieZiDai:
                    roleVOs = setOutModel.getTeamRole(_mapModel.selectTeamId);
                    break;
                case BackpackItemType.JieZiHuanSelect:
                    break;
                case BackpackItemType.BattleRes:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            fuyongNum = 0;
            // The count is capped at 10: an item with num 25 gives maxNum 10, and num 3 gives 3.
            maxNum = iData.itemVO.num > 10 ? 10 : iData.itemVO.num;
            InitRoleUI();
            updateUI();

            updateNum();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_fuyong"]).onClick = onFuyong;
            UIEventListener.Get(objDic["obj_btn_jian"]).onClick = NumJianHandler;
            UIEventListener.Get(objDic["obj_btn_jia"]).onClick = NumJiaHandler;
            // The role rows dispatch this event when clicked, so roleHandler can record the
            // choice.
            addEventListener(GlobalEvent.BACKPACK_SEND_ITEMTO_ROLE, roleHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_SEND_ITEMTO_ROLE, roleHandler);
        }

        public override int depth()
        {
            return 25;
        }

        private void roleHandler(GEvent gEvent)
        {
            roleVO = (RoleVO) gEvent.data;
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        private void onFuyong(GameObject btn)
        {
            // Nothing is consumed until a role is chosen and the count is at least 1.
            if (roleVO == null)
            {
                return;
            }

            if (fuyongNum <= 0)
            {
                return;
            }

            // childType selects the service call: 1 restores HP without a role argument and only
            // when not opened from the Backpack, 2 strength, 3 experience, 5 breakthrough, and 4
            // does nothing.
            switch (iData.itemVO.childType)
            {
                case 1:
                    if (iData.backpackItemType != BackpackItemType.Backpack)
                    {
                        eatElixirService.eatBackHP(iData.itemVO.itemId, fuyongNum);
                    }

                    break;
                case 2:
                    this.eatElixirService.eatAddStrength(iData.itemVO.itemId, fuyongNum, roleVO);

                    break;
                case 3:
                    this.eatElixirService.eatAddExp(iData.itemVO.itemId, fuyongNum, roleVO);

                    break;
                case 4:
                    break;
                case 5:
                    this.eatElixirService.eatAddTupo(iData.itemVO.itemId, fuyongNum, roleVO);
                    break;
            }

            // The counter restarts at 0, and the cap is re-read from the item's num as it stands
            // after the service call.
            fuyongNum = 0;
            maxNum = iData.itemVO.num > 10 ? 10 : iData.itemVO.num;
            updateNum();

            // Lets the backpack list redraw with the new item count.
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

            // The panel closes itself once no units of the item remain.
            if (iData.itemVO.num <= 0)
            {
                GameObject.Destroy(gameObject);
            }
        }

        private void NumJianHandler(GameObject go)
        {
            // Stops at 0 so the count never goes negative.
            if (fuyongNum > 0)
            {
                fuyongNum--;
            }

            updateNum();
        }

        private void NumJiaHandler(GameObject go)
        {
            // Stops at maxNum, so at most 10 units or the item's count can be chosen.
            if (fuyongNum < maxNum)
            {
                fuyongNum++;
            }

            updateNum();
        }

        /// <summary>
        /// 初始化弟子
        /// </summary>
        private void InitRoleUI()
        {
            // Each role is sent on a CREAT_GAME_OBJ event with the row prefab path, the grid as
            // parent and the row view name; the row reads it back as a RoleVO in its init.
            var rolesGrid = objDic["obj_grid"].transform;
            for (int i = 0; i < roleVOs.Count; i++)
            {
                CangkuRolesData cangkuRolesData = new CangkuRolesData();
                cangkuRolesData.role = roleVOs[i];

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui_4/backpack/BackpackRoleSelectItem", rolesGrid,
                    BackpackRoleSelectItem.NAME, roleVOs[i]));
            }

            // Lays out the grid after all rows have been requested.
            rolesGrid.GetComponent<UIGrid>().Reposition();
        }

        private void updateNum()
        {
            objDic["obj_Label_num"].GetComponent<UILabel>().text = fuyongNum + "/" + maxNum;
            // A count of 3 with a cap of 10 shows "3/10" and puts the slider at 0.3.
            objDic["obj_slider"].GetComponent<UISlider>().value = (float) fuyongNum / (float) maxNum;
        }

        private void updateUI()
        {
            objDic["obj_name_lab"].GetComponent<UILabel>().text = iData.itemVO.name;
            objDic["obj_gongxiao1"].GetComponent<UILabel>().text = iData.itemVO.des;
            // The second effect label is cleared for every item.
            objDic["obj_gongxiao2"].GetComponent<UILabel>().text = "";
            ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic["obj_icon_danyao"], iData.itemVO);
        }
    }

    /// <summary>
    /// 背包角色选择类
    /// </summary>
    public class BackpackRoleSelectItem : MVCSView
    {
        public static string NAME = "BackpackRoleSelectItem";
        /// <summary>
        /// Kept alongside roleVO; init sets only roleVO from the view's data.
        /// </summary>
        private CangkuRolesData rolesData;
        private RoleVO roleVO;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<BackpackRoleSelectItem>();
        }

        public override void init()
        {
            roleVO = data as RoleVO;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_headBg"]).onClick = enterHandler;
            // Every row listens, so a single click updates the highlight on all rows.
            addEventListener(GlobalEvent.BACKPACK_ITEM_PICKROLE, selectItemHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_ITEM_PICKROLE, selectItemHandler);
        }

        public override int depth()
        {
            return 55;
        }

        /// <summary>
        /// Ignores events that carry no RoleVO.
        /// </summary>
        private void selectItemHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            RoleVO roleVO1 = gEvent.data as RoleVO;
            if (roleVO1 == null)
            {
                return;
            }

            // Rows match on dbId: the matching row shows its selection mark with a dark brown
            // name, and every other row hides it and uses a light cream name.
            objDic["obj_Xuanzhong"].SetActive(roleVO.dbId == roleVO1.dbId);
            if (roleVO.dbId == roleVO1.dbId)
            {
                objDic["obj_label_name"].GetComponent<UILabel>().color =
                    new Color(104f / 255f, 77f / 255f, 46f / 255f);
            }
            else
            {
                objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(1f, 235f / 255f, 198f / 255f);
            }
        }

        private void enterHandler(GameObject btn)
        {
            Debug.Log("这个弟子" + roleVO.name);
            // The first event refreshes highlights in every row, and the second hands the role to
            // the open consume panel.
            dispatchEvent(GlobalEvent.BACKPACK_ITEM_PICKROLE, roleVO);
            dispatchEvent(GlobalEvent.BACKPACK_SEND_ITEMTO_ROLE, roleVO);
        }


        private void updateUI()
        {
            objDic["obj_label_name"].GetComponent<UILabel>().text = roleVO.name;
            // Sets the row's head image from the role.
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_sprite_role"], roleVO);
        }
    }
}
