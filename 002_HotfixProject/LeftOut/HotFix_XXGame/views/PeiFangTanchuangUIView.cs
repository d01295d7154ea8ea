/*
 * Recipe picker popup. init takes a list of AlchemysVO as data, asks the host to create one
 * PeiFangPanel per recipe in the grid and hides the detail area. A CONFIRM_CHECKMARK event with a
 * nonzero id selects a recipe, and msgDanfang then shows the product name, its description and
 * each ingredient against the player's stock. Confirm sends the chosen id onward and closes, the
 * item background opens a source popup for the product, and the mask closes without choosing. XSYD
 * events 35 and 37 are raised here, and 36 is removed.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
	public class PeiFangTanchuangUIView : MVCSView
    {
        #region 变量

        public static string NAME = "PeiFangTanchuangUIView";

        // model
        private ConfigModel m_ConfigModel;
        private GameModel m_gameModel;
        /// <summary>
        /// 0 means no recipe is selected; any other value is a key into baseAlchemyVOArr.
        /// </summary>
        public int dataId = 0;//数据ID
        public List<AlchemysVO> danfangList;//丹方数据
        private Dictionary<int, GameObject> peifangItemDic = new Dictionary<int, GameObject>();
        /// <summary>
        /// Counts the panels requested by initDanfang and gives each one its index; it is compared
        /// with peifangItemDic.Count to tell when all panels have reported back.
        /// </summary>
        private int pfIndex = 0;

        #endregion
        public override void addComponent(GameObject view)
        {
            view.AddComponent<PeiFangTanchuangUIView>();
        }

        public override void init()
        {
            // model
            m_ConfigModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            danfangList = data as List<AlchemysVO>;
            peifangItemDic = new Dictionary<int, GameObject>();
            // 初始化丹方列表
            initDanfang(0);
            // 初始化选中丹方
            dataId = 0;
            // 消息处理
            msgDanfang();
        }

        public override int depth()
        {
            return 25;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = sureHandler;
            UIEventListener.Get(objDic["obj_itemBg"]).onClick = PopItemFrom;
            addEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }
        #region 消息处理
        // 丹方选中
        private void ConfirmCheckmarkHandler(GEvent evt)
        {
            // An id of 0 is ignored, so this event can change the selection but never clear it.
            if ((int)evt.data != 0)
            {
                // dataId如果等于零，则没有选中
                dataId = (int)evt.data; // 保存当前丹方
                Debug.Log("收到了3333333333333333333333" + dataId);
                msgDanfang(); // 更新描述
            }
        }
        #endregion
        // 获取弹出窗口from 内容
        private void PopItemFrom(GameObject go)
        {
            ItemFromData popItemFromData = new ItemFromData();
            AlchemysVO alchemysVO = m_ConfigModel.baseAlchemyVOArr[dataId];
            popItemFromData.m_itemVO = m_ConfigModel.baseItemVOArr[alchemysVO.item_id];
            popItemFromData.fromID = m_ConfigModel.ItemFrom[popItemFromData.m_itemVO.itemId].fromIDs;
            // The popup opens only when there are sources. null or a single 0 such as {0} returns
            // here, while {0, 5} or {7} continue.
            if (popItemFromData.fromID == null || (popItemFromData.fromID.Length <= 1 && popItemFromData.fromID[0] == 0))
            {
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, popItemFromData, false, 1f));
        }
        // 关闭炼丹图鉴
        private void closeHandler(GameObject btn)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // 确定
        private void sureHandler(GameObject go)
        {
            // With no selection the button does nothing and the popup stays open.
            if (dataId != 0)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 36);
                // The XSYD target is found by a fixed child path under uiCanvas, so it depends on
                // that hierarchy existing.
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(37, uiCanvas.transform.Find("RefiningUI(Clone)/obj_xuanzheBg/obj_btn_jia")));

                dispatchEvent(GlobalEvent.SEND_DANFANG_ID_TO_LIANDAN, dataId); // 发送丹方id 开炉炼丹
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        private void initDanfang(int pinjie)
        {
            // 初始化丹方列表
            for (int i = 0; i < danfangList.Count; i++)
            {
                // Only pinjie 0 creates panels. init passes 0; any other value loops without
                // creating anything.
                if (pinjie == 0)
                {
                    PeiFangPanelUIViewVO vo = new PeiFangPanelUIViewVO();
                    vo.alchemysVO = danfangList[i];
                    vo.index = pfIndex;
                    // Each panel calls this action back with its object and the index given here.
                    vo.action = creatPeifangItemHandler;
                    pfIndex++;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/Refining/PeiFangPanel", objDic["obj_grid"].transform, PeiFangPanelUIView.NAME, vo));
                }
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        private void creatPeifangItemHandler(GameObject obj, int i)
        {
            peifangItemDic[i] = obj;
            // Fires once every requested panel has reported. With 3 recipes pfIndex is 3, and the
            // third distinct callback raises XSYD 35 on panel 0.
            if (peifangItemDic.Count == pfIndex)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(35, peifangItemDic[0].transform));
            }
        }

        private void msgDanfang()
        {
            if (dataId != 0)
            {
                objDic["obj_shuxing"].SetActive(true);
                AlchemysVO alchemysVO = m_ConfigModel.baseAlchemyVOArr[dataId];
                objDic["obj_danfang_name"].GetComponent<UILabel>().text = m_ConfigModel.baseItemVOArr[alchemysVO.item_id].name;
                objDic["obj_shuxing_arr"].GetComponent<UILabel>().text = m_ConfigModel.baseItemVOArr[alchemysVO.item_id].des;
                // Ingredient i fills label obj_cailiao_i, reading its id and count from parallel
                // arrays at the same index.
                for (int i = 0; i < alchemysVO.itemIdArr.Length; i++)
                {
                    ItemVO aItemVO = m_ConfigModel.baseItemVOArr[alchemysVO.itemIdArr[i]];
                    int cl = alchemysVO.itemNumArr[i];
                    int haveCL = m_gameModel.getNumByItemId(alchemysVO.itemIdArr[i]);
                    // The text is need/have. Needing 3 with 1 held shows 3/1 inside a color tag;
                    // needing 3 with 4 held shows a plain 3/4.
                    if (cl > haveCL)
                    {
                        objDic[$"obj_cailiao_{i}"].GetComponent<UILabel>().text = $"{aItemVO.name}:[FF772F]{cl}/{haveCL}[-]";
                    }
                    else
                    {
                        objDic[$"obj_cailiao_{i}"].GetComponent<UILabel>().text = $"{aItemVO.name}:{cl}/{haveCL}";
                    }
                }
            }
            else
            {
                objDic["obj_shuxing"].SetActive(false);
            }
        }
    }
}
