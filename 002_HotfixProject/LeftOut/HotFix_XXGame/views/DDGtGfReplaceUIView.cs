/*
 * Shows, for one role, a scrolling list of candidate entries to swap in, built from the role's Gt
 * lists or its Skill lists depending on which one the passed data carries. UiType picks the source
 * list: 1 takes the normal lists and 2 takes the common lists. init reads the passed data, and
 * initUI then announces the current key and renders one item per entry. Picking an item closes
 * this view and opens a confirmation popup, whose ok callback sends a refresh event chosen by
 * UiType. The replace button sends a protocol request instead, and DD_GTGF_ADD_ITEMS appends one
 * entry and redraws the whole grid.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.views.dadian;

namespace HotFix_XXGame.views {
    /// <summary>
    /// 弟子详情界面 功体功法 替换
    /// </summary>
    public class DDGtGfReplaceUIView : MVCSView {

        public static string NAME = "DDGtGfReplaceUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGtGfReplaceUIView>();
        }

        private GameModel m_gameModel;
        private ConfigModel m_configModel;

        private DDGtGfReplaceData m_gtgfData;
        private List<DDGtGfReplaceData> m_dataList;

        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // data must be a DDGtGfReplaceData with RoleVo set, because initUI and onSure read it
            // without a type check.
            m_gtgfData = data as DDGtGfReplaceData;
            
            initUI();
        }

        public override void OnRegister()
        {
            // Clicking the background mask closes the view in the same way as closeUI.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_replace"]).onClick = onSure;

            //scroll item click
            addEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, itemClickHandler);
            //add itemView
            addEventListener(GlobalEvent.DD_GTGF_ADD_ITEMS, initItems);
        }

        public override void OnRemove()
        {
            // These are the same two handlers registered in OnRegister, so events stop reaching
            // this view once it is removed.
            removeEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, itemClickHandler);
            removeEventListener(GlobalEvent.DD_GTGF_ADD_ITEMS, initItems);
        }

        public override int depth()
        {
            return 50;
        }

        #region 事件

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        private void onSure(GameObject btn)
        {
            //发送替换协议
            DDGtGfSendData szData = new DDGtGfSendData();
            // Gt wins when both are set. For example, a Gt with Key 7 gives _type 2 and _intPara
            // 7, while a Skill alone gives _type 3 with the Skill's key.
            if (m_gtgfData.Gt != null)
            {
                szData._type = 2;
                szData._intPara = m_gtgfData.Gt.Key;
            }
            else
            {
                szData._type = 3;
                szData._intPara = m_gtgfData.Skill.Key;
            }
            // The role UID goes in as the only entry of the list parameter.
            szData._intParaList.Add(m_gtgfData.RoleVo.UID);//roleID
            dispatchEvent(GlobalEvent.SEND_PROTOCOL, new RoleGetGtGfReqVo(szData));
            // The view closes as soon as the request is dispatched and does not wait for a reply.
            closeUI();
        }

        private void itemClickHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            // Events whose payload is not a DDGtGfReplaceData are ignored.
            DDGtGfReplaceData gtgfItemData = gEvent.data as DDGtGfReplaceData;
            if (gtgfItemData == null)
            {
                return;
            }

            if (gtgfItemData.Gt != null)
                Debug.Log("gt.key/gt.lv/gt.isLvUp " + gtgfItemData.Gt.Key + "/" + gtgfItemData.Gt.lv + "/" + gtgfItemData.Gt.lvup); 

            //创建确认
            CreatRoleData data = new CreatRoleData();
            data.closefun = null;
            // The popup keeps okfun as its callback, so the refresh event fires only if the user
            // confirms there.
            data.okfun = okfun;
            data.itemVO = null;
            data.roleVO = m_gtgfData.RoleVo;

            // Both cases use Type 1, and only replace differs: 3 for a Gt and 4 for a Skill. If
            // neither is set, replace and gt/skill stay unassigned.
            if (gtgfItemData.Gt != null)
            {
                data.Type = 1;
                data.replace = 3;
                data.gt = gtgfItemData.Gt;
            }
            else if (gtgfItemData.Skill != null)
            {
                data.Type = 1;
                data.replace = 4;
                data.skill = gtgfItemData.Skill;
            }

            // This view is destroyed before the popup is created, so the two are never shown
            // together.
            closeUI();
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
            new CreatObjVO("ui/dadian/creatRole/GtGfReplacePopup", uiCanvas.transform, DDGtGfReplacePopupUIView.NAME, data));
        }

        private void okfun()
        {
            //type 1置换 2赋予
            if (m_gtgfData.UiType == 1)
            {
                dispatchEvent(GlobalEvent.DD_GTGF_REPLACE_REFRESH);
            }
            else if (m_gtgfData.UiType == 2)
            {
                //刷新赋予界面
                dispatchEvent(GlobalEvent.DD_GTGF_REPLACE_FUYU_REFRESH);
            }
        }

        #endregion


        #region function

        private void initUI()
        {
            // Only one field is filled, _gtId for a Gt or a one-key _gfList for a Skill, so
            // listeners can tell the current entry apart.
            DDGtGfSelectOrNotData selectIdData = new DDGtGfSelectOrNotData();
            if (m_gtgfData.Gt != null)
            {
                selectIdData._gtId = m_gtgfData.Gt.Key;
            }
            else if (m_gtgfData.Skill != null)
            {
                selectIdData._gfList.Add(m_gtgfData.Skill.Key);
            }
            dispatchEvent(GlobalEvent.DD_GTGF_SELECT_OR_NOT, selectIdData);
            m_dataList = new List<DDGtGfReplaceData>();
            Vector3 postion = Vector3.zero;
            if (m_gtgfData.Gt != null)
            {
                // Every generated entry copies the opening data's Scale as its position.
                postion = m_gtgfData.Scale;
                RoleGtGtOrGf _GtOrGf = m_gtgfData.RoleVo.GtOrGfDetail;
                //functype 1推送 2置换 3赋予 4换丹修炼 5炼制 6栏位解锁 7帮助 8丹药服用
                if (m_gtgfData.UiType == 2)
                {

                    // With a UiType other than 1 or 2, nothing is added, and the grid ends up
                    // cleared and empty.
                    for (int i = 0; i < _GtOrGf.commonGts.Count; i++)
                    {
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = _GtOrGf.commonGts[i], Skill = null, RoleVo = m_gtgfData.RoleVo, Scale = postion, UiType = 2 });
                    }
                }
                else if (m_gtgfData.UiType == 1)
                {
                    for (int i = 0; i < _GtOrGf.normalGts.Count; i++)
                    {
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = _GtOrGf.normalGts[i], Skill = null, RoleVo = m_gtgfData.RoleVo, Scale = postion, UiType = 1 });
                    }
                }
            }
            else if (m_gtgfData.Skill != null)
            {
                postion = m_gtgfData.Scale;
                RoleGtGtOrGf _GtOrGf = m_gtgfData.RoleVo.GtOrGfDetail;
                if (m_gtgfData.UiType == 2)
                {
                    for (int i = 0; i < _GtOrGf.commonGfs.Count; i++)
                    {
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = null, Skill = _GtOrGf.commonGfs[i], RoleVo = m_gtgfData.RoleVo, Scale = postion, UiType = 2 });
                    }
                }else if (m_gtgfData.UiType == 1)
                {
                    for (int i = 0; i < _GtOrGf.normalGfs.Count; i++)
                    {
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = null, Skill = _GtOrGf.normalGfs[i], RoleVo = m_gtgfData.RoleVo, Scale = postion, UiType = 1 });
                    }
                }
            }
            // Passing null renders the list as built, without appending anything.
            initItems(null);
        }

        private void initItems(GEvent gEvent)
        {
            if(gEvent != null)
            {
                DDGtGfReplaceData data = gEvent.data as DDGtGfReplaceData;
                if(data != null)
                {
                    if (data.Gt != null)
                    {
                        // An appended entry takes its Scale from the event, but its RoleVo and
                        // UiType come from this view's own data.
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = data.Gt, Skill = null, RoleVo = m_gtgfData.RoleVo, Scale = data.Scale, UiType = m_gtgfData.UiType });
                    }
                    else if (data.Skill != null)
                    {
                        m_dataList.Add(new DDGtGfReplaceData() { Gt = null, Skill = data.Skill, RoleVo = m_gtgfData.RoleVo, Scale = data.Scale, UiType = m_gtgfData.UiType });
                    }
                }
            }

            // The null check skips rendering if the add event arrives before initUI has created
            // the list.
            if (m_dataList != null)
            {
                Transform grid = objDic["obj_grid"].transform;

                // Unity's Destroy takes effect at the end of the frame, so childCount stays the
                // same while this loop runs.
                for (int i = 0; i < grid.childCount; i++)
                {
                    GameObject.Destroy(grid.GetChild(i).gameObject);
                }

                for (var i = 0; i < m_dataList.Count; i++)
                {
                    // Items are requested in list order, one per entry, and this includes every
                    // earlier entry on each redraw.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, 
                        new CreatObjVO("ui_4/dadian/creatRole/DDGtGfItem", objDic["obj_grid"].transform,
                            DDGtGfReplaceItem.NAME, m_dataList[i]));
                }
                // The grid is repositioned and the scroll view reset so the rebuilt items are laid
                // out from the start.
                this.objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
                this.objDic["obj_scrollView"].GetComponent<UIScrollView>().ResetPosition();

            }
        }

        #endregion

        //关闭回到之前状态
        private void closeUI()
        {
            // Closing destroys the whole GameObject rather than hiding it.
            onClose(null);
        }
    }
}
