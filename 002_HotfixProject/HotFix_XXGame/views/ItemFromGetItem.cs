/*
 * Shows one row of an item's source list: its hint text and a go button. Pressing the button casts
 * the row's Type to ItemFromType, then either opens the matching screen through
 * createGOCloseOthers or shows a toast. It then destroys the popup that holds the row. The row's
 * data must be an ItemFromGetData set before init, since init reads it and fills the label at
 * once.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views.ActivityUI;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ItemFromGetItem:ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "ItemFromGetItem";

        /// <summary>
        /// Set in init from data; if data is another type it is null, and both UpdateUI and
        /// GoToOther then throw.
        /// </summary>
        ItemFromGetData m_getData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ItemFromGetItem>();
        }

        public override void init()
        {
            m_getData = data as ItemFromGetData;
            UpdateUI();
        }

        private void UpdateUI()
        {
            objDic["obj_from_hint"].GetComponent<UILabel>().text = m_getData.fromHint;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_go"]).onClick = GoToOther;
        }

        private void GoToOther(GameObject go)
        {
            // Several types share one target: MainTask and DailyTask open the task screen, and
            // YunYou and Wodi open the DDMain screen. LiLian and HuSong open the same list screen,
            // the four shop types open the shop, and both Pvp types only show a toast. A Type with
            // no case opens nothing but still closes the popup below.
            switch ((ItemFromType)m_getData.Type)
            {
                case ItemFromType.Csm:
                    ShowChuansongMen();
                    break;
                case ItemFromType.MainTask:
                    ShowTask();
                    break;
                case ItemFromType.DailyTask:
                    ShowTask();
                    break;
                case ItemFromType.Achievement:
                    ShowChengJiu();
                    break;
                case ItemFromType.YunYou:
                    ShowDDMain();
                    break;
                case ItemFromType.Wodi:
                    ShowDDMain();
                    break;
                case ItemFromType.Gjg:
                    ShowGJG();
                    break;
                case ItemFromType.Yy:
                    ShowYaoyuan();
                    break;
                case ItemFromType.LianDan:
                    ShowLianDan();
                    break;
                case ItemFromType.Cast:
                    ShowLianQi();
                    break;
                case ItemFromType.DrawCard:
                    ShowChouKa();
                    break;
                case ItemFromType.LiLian:
                    ShowLiLian();
                    break;
                case ItemFromType.HuSong:
                    ShowLiLian();
                    break;
                case ItemFromType.SevenLogin:
                    ShowSevenLogin();
                    break;
                case ItemFromType.RmbShop:
                case ItemFromType.FajueShop:
                case ItemFromType.MoneyShop:
                case ItemFromType.GtPointsShop:
                    ShowShop();
                    break;
                case ItemFromType.Pvp:
                case ItemFromType.PvpRace:
                    ShowPVP();
                    break;
            }

            //关闭自身
            Transform popup = uiCanvas.transform.Find("ItemFormPopup(Clone)");
            // Looks up the popup by its exact instance name under uiCanvas; Unity appends (Clone)
            // to instantiated objects, so this matches an instance of that prefab. If no such
            // object is found, nothing is closed.
            if (popup != null)
            {
                GameObject.Destroy(popup.gameObject);
            }
        }

        /// <summary>
        /// Returns 1001, one more than ItemFromView's 1000.
        /// </summary>
        public override int depth()
        {
            //页面的图层
            return 1001;
        }
        
        void ShowLianQi()
        {
            // Each Show method passes createGOCloseOthers a prefab path, the parent, the view name
            // to attach, the view's data and false.
            createGOCloseOthers("ui_4/cast/CastingBuildUI", uiCanvas.transform, CastingBuildUIView.NAME, null, false);
        }
        void ShowLianDan()
        {
            createGOCloseOthers("ui_4/Refining/RefiningUI", uiCanvas.transform, RefiningUIView.NAME, null, false);
        }
        /// <summary>
        /// Loads the same GjgBuildUI prefab as ShowGJG but attaches YYUIView instead of GjgUIView.
        /// </summary>
        void ShowYaoyuan()
        {
            createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, YYUIView.NAME, null, false);
        }

        void ShowDDMain()
        {
            NewRoleModel newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            // If the model is null, the ?. yields null and null == 0 is false, so the screen still
            // opens; only an empty DDRoles list stops here with a toast.
            if (newRoleModel?.DDRoles.Count == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请先到闻贤楼招募弟子!");
                return;
            }
            createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform, DDMainUIView.NAME, null, false);
        }
        void ShowChengJiu()
        {
            createGOCloseOthers("ui_4/chengjiu/ChengJiuUI", uiCanvas.transform, ChengJiuUI.NAME, null, false);
        }
        void ShowTask()
        {
            // The task screen receives a MapToTask built with 0 as its data.
            createGOCloseOthers("ui_4/taskNew/Task", uiCanvas.transform, HotFix_XXGame.views.task.TaskMainUIView.NAME, new HotFix_XXGame.views.task.MapToTask(0), false);
        }
        void ShowGJG()
        {
            createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, GjgUIView.NAME,null, false);
        }
        //传送门
        void ShowChuansongMen()
        {
            createGOCloseOthers("ui_4/chufa/SetOutUI", uiCanvas.transform,SetOutUIView.NAME, null, false);

        }
        //商店
        void ShowShop()
        {
            createGOCloseOthers("ui_4/newShop/ShopUI", uiCanvas.transform, ShopUIView.NAME, null, false);
        }
        void ShowChouKa()
        {
            // Passes the integer 1 as the draw card screen's data.
            createGOCloseOthers("ui_4/drawCard/DrawCardUI", uiCanvas.transform, DrawCardUIView.NAME, 1, false);
        }
        void ShowPVP()
        {
            // Both Pvp types end here: a toast and no screen.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "暂未开放");
        }
        void ShowLiLian()
        {
            createGOCloseOthers("ui_4/renwu/renwu_list_MainUI", uiCanvas.transform, DingShiZhaiMainUIView.NAME, null, false);
        }
        /// <summary>
        /// Same prefab and view as ShowLiLian.
        /// </summary>
        void ShowHuSong()
        {
            createGOCloseOthers("ui_4/renwu/renwu_list_MainUI", uiCanvas.transform, DingShiZhaiMainUIView.NAME, null, false);
        }
        void ShowSevenLogin()
        {
            createGOCloseOthers("ui_4/Activity/ActivityUI", uiCanvas.transform, ActivityMainUI.NAME, null, false);
        }

        public override void OnRemove()
        {
        }
    }
}
