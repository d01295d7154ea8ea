/*
 * Shows a popup listing the ItemVO entries returned by GetItemByType(300, -1, "-10000"). The
 * player picks one and sets a count, and the matching EatElixirService method consumes that many.
 * init keeps items whose fyjj[0] fits the role's jj and whose childType passes the filter. It
 * requests one DDDanYaoItem entry per item through CREAT_GAME_OBJ, then sends DD_DANYAO_SELECT for
 * the first item at the end of the frame. DD_DANYAO_SEND_SELECT changes the selection and resets
 * the count. After a consume, DD_DANYAO_UPDATE_REFRESH_SC prunes used-up items and reselects the
 * first, or destroys the popup when none remain.
 */
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.dadian;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDDanYaoFuShiUIView : MVCSView
    {
        public static string NAME = "DDDanYaoFuShiUIView";

        private GameModel gameModel;

        private ConfigModel configModel;
        public EatElixirService eatElixirService;
        /// <summary>
        /// Items shown in obj_grid, in service order after filtering; index 0 is selected by
        /// default and after each refresh.
        /// </summary>
        public List<ItemVO> list;
        /// <summary>
        /// Current selection; init leaves it null when no item survives the filter.
        /// </summary>
        private ItemVO itemVO;
        private RoleVO _roleVO;
        private NewItemService _newItemService;
        private DanYaoFuShiData _fushiData;
        /// <summary>
        /// Count for the next consume; the plus and minus handlers keep it within 0..maxNum, and
        /// updateUI and a successful consume reset it to 0.
        /// </summary>
        public int fuyongNum;
        /// <summary>
        /// The selected item's num capped at 10: num 25 gives 10, num 4 gives 4.
        /// </summary>
        public int maxNum;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDDanYaoFuShiUIView>();
        }

        public override void init()
        {
            // data must be a DanYaoFuShiData, because RoleVo and ChildType are read from it
            // straight away.
            _fushiData = data as DanYaoFuShiData;
            _roleVO = _fushiData.RoleVo;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            eatElixirService = getService(EatElixirService.NAME) as EatElixirService;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            list = new List<ItemVO>();
            var dataList = _newItemService.GetItemByType(300, -1, "-10000");
            foreach (ItemVO entity in dataList)
            {
                // The dictionary is indexed directly, so every returned itemId needs a
                // danyaoDataDic entry or the indexer throws.
                var fJson = configModel.danyaoDataDic[entity.itemId];
                // fyjj[0] of -1 accepts any role; any other value must equal the role's jj, e.g.
                // fyjj[0] 3 with jj 2 skips the item.
                if (fJson.fyjj[0] != -1 && fJson.fyjj[0] != _roleVO.jj)
                {
                    continue;
                }

                // ChildType 0 keeps child types 2, 3, 6 and 9; any other value keeps only items of
                // exactly that child type.
                if (_fushiData.ChildType == 0)
                {
                    if (entity.childType == 2 ||
                        entity.childType == 3 ||
                        entity.childType == 6 ||
                        entity.childType == 9)
                    {
                        list.Add(entity);
                    }
                }
                else
                {
                    if (entity.childType == _fushiData.ChildType)
                    {
                        list.Add(entity);
                    }
                }

            }

            // InitDanyao reads only list, so it can run before itemVO is chosen.
            InitDanyao();
            if (list != null && list.Count > 0)
            {
                objDic["obj_danyaoAllobj"].SetActive(true);
                itemVO = list[0];
                updateUI();
            }
            else
            {
                this.itemVO = null;
                objDic["obj_danyaoAllobj"].SetActive(false);
            }

            if (itemVO != null)
            {
                // The DD_DANYAO_SELECT for the first item leaves at the end of this frame, after
                // the entry creation requested by InitDanyao above.
                DoStartCoroutine(SelectFirst(this.itemVO));
            }
        }

        private IEnumerator SelectFirst(ItemVO itemVO)
        {
            yield return new WaitForEndOfFrame();
            dispatchEvent(GlobalEvent.DD_DANYAO_SELECT, itemVO);
        }

        public override void OnRegister()
        {
            //关闭
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            //服用
            UIEventListener.Get(objDic["obj_btn_fuyong"]).onClick = onSure;
            //减一颗
            UIEventListener.Get(objDic["obj_btn_jian"]).onClick = NumJianHandler;
            //加一颗
            UIEventListener.Get(objDic["obj_btn_jia"]).onClick = NumJiaHandler;
            //丹药图标
            UIEventListener.Get(objDic["obj_icon_danyao"]).onClick = ShowItemDesc;
            //滚动列表添加
            addEventListener(GlobalEvent.DD_DANYAO_SEND_SELECT, selectItemHandler);
            //刷新滚动列表
            addEventListener(GlobalEvent.DD_DANYAO_UPDATE_REFRESH_SC, updateScroll);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_DANYAO_SEND_SELECT, selectItemHandler);
            removeEventListener(GlobalEvent.DD_DANYAO_UPDATE_REFRESH_SC, updateScroll);
        }

        public override int depth()
        {
            return 50;
        }

        #region event handler

        /// <summary>
        /// updateUI resets fuyongNum to 0 and recomputes maxNum for the new item before the labels
        /// are redrawn.
        /// </summary>
        private void selectItemHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;
            itemVO = gEvent.data as ItemVO;
            updateUI();
            updateNum();
        }

        private void updateScroll(GEvent gEvent)
        {
            DoStartCoroutine(RefreshScTime());
        }

        private IEnumerator RefreshScTime()
        {
            // Yields one frame, then drops items whose num has fallen below 1.
            yield return 0; 
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].num < 1)
                {
                    list.RemoveAt(i);
                }
            }

            // If items remain, the first is selected again and announced, and the grid is re-laid
            // out; if none remain, the popup destroys itself.
            if (list != null && list.Count > 0)
            {
                itemVO = list[0];
                updateUI();
                dispatchEvent(GlobalEvent.DD_DANYAO_SELECT, itemVO);
                objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            }
            else
            {
                GameObject.Destroy(gameObject);
            }
        }

        /// <summary>
        /// The mask click and onSure with no selection both close through here, so
        /// DD_ROLEDETAIL_CHANGE_STATUS is sent first.
        /// </summary>
        private void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// A missing role or a zero count returns without consuming anything.
        /// </summary>
        private void onSure(GameObject btn)
        {
            if (itemVO == null)
            {
                onClose(null);
                return;
            }

            Debug.Log("吃丹药ID" + itemVO.itemId);
            if (_roleVO == null) return;
            if (fuyongNum == 0) return;
            // b stays true for child types with no case below; those take the success path without
            // a service call.
            bool b = true;
            switch (itemVO.childType)
            {
                // Child type 1 is refused with a toast and nothing is consumed.
                case 1:
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "无法服用该丹药");
                    return;
                case 2://心 
                    b = eatElixirService.eatAddStrength(itemVO.itemId, fuyongNum, _roleVO);
                    break;
                case 3://经验
                    b = eatElixirService.eatAddExpSpeed(itemVO.itemId, fuyongNum, _roleVO);
                    break;
                case 6:
                    // eatAddShenshi is the one call that does not receive the role.
                    b = eatElixirService.eatAddShenshi(itemVO.itemId, fuyongNum);
                    break;
                case 9:
                    b = eatElixirService.eatAddFajueExp(itemVO.itemId, fuyongNum, _roleVO);
                    break;
                case 10:
                    b = eatElixirService.eatAddExp(itemVO.itemId, fuyongNum, _roleVO);
                    break;
            }
            if (!b)
            {
                DebugTest.Error("服用失败");
                return;
            }
            // On success the role change is broadcast, the count returns to 0 and
            // DD_DANYAO_UPDATE_ITEM carries the consumed item.
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, _roleVO);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "服用成功");
            fuyongNum = 0;
            updateNum();
            dispatchEvent(GlobalEvent.DD_DANYAO_UPDATE_ITEM, itemVO);
        }

        //显示物件详情
        private void ShowItemDesc(GameObject obj)
        {
            ItemFromData item = new ItemFromData();
            item.m_itemVO = itemVO;
            // ItemFromCfgDic is indexed directly; a fromIDs of null or the single value 0 opens no
            // source popup.
            item.fromID = configModel.ItemFromCfgDic[item.m_itemVO.itemId].fromIDs;
            if (item.fromID == null || (item.fromID.Length == 1 && item.fromID[0] == 0))
            {
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, item));
        }

        //丹药 减
        private void NumJianHandler(GameObject go)
        {
            // Lower bound 0; no sound or redraw at the bound.
            if (fuyongNum > 0)
            {
                fuyongNum -= 1;
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMREDUCE);
                updateNum();
            }
        }

        //丹药 加
        private void NumJiaHandler(GameObject go)
        {
            // Upper bound maxNum, so at most min(num, 10) per consume.
            if (fuyongNum < maxNum)
            {
                fuyongNum += 1;
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMADD);
                updateNum();
            }
        }

        #endregion

        #region function method

        private void InitDanyao()
        {
            for (int i = 0; i < list.Count; i++)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/roleDetail/DDdanyaoItem", objDic["obj_grid"].transform,
                        DDDanYaoItem.NAME, list[i]));
            }
            // Repositions the grid after the creation requests for every entry have been
            // dispatched.
            this.objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        #endregion
        private void updateNum()
        {
            // The label shows chosen/owned, e.g. 3/25; the slider shows chosen over maxNum, so 3
            // of a cap of 10 gives 0.3.
            objDic["obj_Label_num"].GetComponent<UILabel>().text = fuyongNum + "/" + itemVO.num;
            ((UIProgressBar)objDic["obj_slider"].GetComponent<UISlider>()).value = ((float)fuyongNum)/((float) maxNum);
        }

        private void updateUI()
        {
            fuyongNum = 0;
            // Recomputes the cap before updateNum uses it as the slider denominator.
            maxNum = itemVO.num > 10 ? 10 : itemVO.num;
            objDic["obj_name_lab"].GetComponent<UILabel>().text = itemVO.name;
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon_danyao"], itemVO);
            objDic["obj_jieshao_lab"].GetComponent<UILabel>().text = itemVO.des;
            updateNum();
        }
    }
}
