/*
 * Shows the daily experience list. init pulls the config, experience and game models and the
 * experience service, renews the data once the stored refresh time has passed, builds one grid
 * item per experience entry, then calls the service's SendMsg. The refresh button opens a confirm
 * popup; its yes callback runs refreshHandler, which charges the cost, bumps the refresh count and
 * rebuilds the grid through shuaxinUpdate. gameUpdate keeps a countdown label to the refresh time.
 * The view registers with the experience service in OnRegister and logs out in OnRemove.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace HotFix_XXGame.views
{
    public class DingShiZhaiUIView : MVCSView, IExperienceHandler
    {
        public static string NAME = "DingShiZhaiUIView";
        private ConfigModel configModel;
        private ExperienceModel experienceModel;
        public ExperienceData ExperienceVo;
        public List<int> baseTime = new List<int>() { 30, 50, 60, 60, 80, 80, 100, 120, 150, 180 };
        private ExperienceService _experienceService;
        private GameModel gameModel;
        /// <summary>
        /// Holds the cost of the latest refresh, read in refreshHandler.
        /// </summary>
        private int money;
        private RedObj redObj;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DingShiZhaiUIView>();
        }
        public override int depth()
        {
            return 2;
        }
        public override void init()
        {
            Debug.Log("init+TOOOOOOOO********");
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            experienceModel = (ExperienceModel)getModel(ExperienceModel.NAME);
            _experienceService = (ExperienceService)getService(ExperienceService.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            Debug.Log(experienceModel.ShowCount + "qwerqwerqwer");
            Debug.Log(experienceModel.curMaxJJ + "======================");
            // When the stored refresh time is at or before server time, the data is fetched again
            // and RefreshTime is moved forward by TimeUtil.GetNextDayTaskTime, called with 8. This
            // runs before updateRenWu so the grid is built from the new data.
            if(experienceModel.RefreshTime <= gameModel.CurrentServerTime)
            {
                experienceModel.GetData();
                experienceModel.RefreshTime = TimeUtil.GetNextDayTaskTime(gameModel.CurrentServerTime, 8);
            }

            updateRenWu();
            Debug.Log(experienceModel.ShowCount + "qwerqwerqwer");
            _experienceService.SendMsg();
        }
        public override void OnRegister()
        {
            // Registering here pairs with logout in OnRemove.
            _experienceService.register(this);
            UIEventListener.Get(objDic["obj_shuaxin_btn"]).onClick = onShuaXin;
        }

        public override void OnRemove()
        {
            _experienceService.logout(this);
        }
        //刷新人物
        public void updateRenWu()
        {
            var container = objDic["obj_renwu_Grid"].transform;
            // One item data per dictionary entry, filled in enumeration order. expVosId keeps the
            // dictionary key and id keeps the entry's own ExperienceId.
            var data_item = new experienceItemData[experienceModel.ExperienceDataDic.Count];
            var count = 0;
            foreach (KeyValuePair<int, ExperienceData> kv in experienceModel.ExperienceDataDic)
            {
                data_item[count] = new experienceItemData();
                data_item[count].id = kv.Value.ExperienceId;
                data_item[count].expVosId = kv.Key;
                data_item[count].DiZiName = kv.Value.DiZiName;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_item_4", objDic["obj_renwu_Grid"].transform, RenWuItem.NAME, data_item[count], false, 1.0f));
                Debug.Log("已经跑过了刷新生成" + count);

                count++;
            }
            // Lays out the grid after every item creation request has been dispatched.
            container.GetComponent<UIGrid>().Reposition();
            
        }
        //刷新界面
        public void onShuaXin(GameObject btn)
        {
            Debug.Log(experienceModel.refreshCount);
            ConfirmPopupData tempData = new ConfirmPopupData();
            // The daily cap is 10, so at refreshCount 10 only the toast appears. At refreshCount
            // 3, for example, the popup quotes ExperienceRefreshData[curMaxJJ][3].
            if(10-experienceModel.refreshCount ==0)
            {
                string opt = "今日刷新次数已满";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, opt);
                return;
            }
            tempData.popupDes = "是否花费" + configModel.ExperienceRefreshData[experienceModel.curMaxJJ][experienceModel.refreshCount] + "仙玉刷新历练（正在进行中的历练无法刷新）？";
            tempData.cancleBtnDes = "否";
            tempData.sureBtnDes = "是";
            // Only the confirm button leads on to refreshHandler; cancel has no callback, so
            // declining changes nothing.
            tempData.sureCB = (o) =>
            {
                refreshHandler();
            };
            tempData.cancelCB = null;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, tempData, false, 1.0f));
        }
        
        public void shuaxinUpdate()
        {
            var container = objDic["obj_renwu_Grid"].transform;
            experienceModel.GetData();
            // ShowCount is read after GetData. Unity's Object.Destroy takes effect at the end of
            // the frame, so GetChild(i) keeps pointing at the old children while this loop runs.
            for (var i = 0; i <experienceModel.ShowCount; i++)
            {
                UnityEngine.Object.Destroy(container.GetChild(i).gameObject);
            }
            container.GetComponent<UIGrid>().Reposition();
            updateRenWu();
        }

        protected override void gameUpdate()
        {
            // The label shows RefreshTime minus server time, formatted by TimeNumToStr.
            objDic["obj_shuaxin_timeneed"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(experienceModel.RefreshTime - gameModel.CurrentServerTime, false);

        }
        public void refreshHandler()
        {
            if(experienceModel.refreshCount >=0)
            {
                // The cost is read before refreshCount is incremented, so it matches the price
                // quoted in the popup. For example, a cost of 20 against 15 in gameModel.money
                // stops with a toast and leaves both count and money unchanged.
                money = configModel.ExperienceRefreshData[experienceModel.curMaxJJ][experienceModel.refreshCount];
                if(money > gameModel.money)
                {
                    Debug.Log("灵石不足");
                    string opt = "灵石不足，无法刷新";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, opt);
                    return;
                }
                // Count and money are changed here before the list is rebuilt.
                experienceModel.refreshCount++;
                gameModel.money -= money;                
                shuaxinUpdate();
                Debug.Log("已经成功刷新resfresh");
            }
                
        }
        public void startHandler()
        {
          
        }
        public void endHandler()
        {

        }
    }
}
