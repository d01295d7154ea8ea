/*
 * Shows one daily-task row and lets the player act on it. init reads the row's DailyTaskVo from
 * the view data, copies its current and required counts, and draws the row through updateUI.
 * updateUI wires the single action button to one of two handlers. GoToComplete opens the screen
 * for the task's target building. GetAwardBtn claims the reward through DailyTaskService and
 * redraws the row. Which handler is bound depends on the task's m_status at the last redraw.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views.task
{
    public class DayTaskItem : MVCSView
    {
        public static string NAME = "DayTaskItem";
        public DailyTaskVo dailyTaskVo;
        public DailyTaskService _dailyTaskService;
        /// <summary>
        /// Progress so far, copied from m_dailyTaskTimeNum in init and not refreshed afterwards.
        /// </summary>
        public int nowCount;
        /// <summary>
        /// Count needed to finish, copied from m_finashTaskNum in init.
        /// </summary>
        public int finishCount;

        private BuildUnlockModel _unlockModel;
        MapToTask mapToTaskUI;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DayTaskItem>();
        }

        public override void init()
        {
            mapToTaskUI = data as MapToTask;
            _dailyTaskService = getService(DailyTaskService.NAME) as DailyTaskService;
            nowCount = 0; finishCount = 0;
            // The view data is read as a DailyTaskVo, and every later step reads its fields, so
            // the row needs that object as its data.
            dailyTaskVo = data as DailyTaskVo;
            nowCount = dailyTaskVo.m_dailyTaskTimeNum;
            finishCount = dailyTaskVo.m_finashTaskNum;
            _unlockModel = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            updateUI();
        }

        public override int depth()
        {
            return 70;
        }


       /// <summary>
       /// 领取奖励的按钮
       /// </summary>
       /// <param name="btn"></param>
        public void GetAwardBtn(GameObject btn)
        {
            if (dailyTaskVo.m_status == 0)
            {
                Debug.Log("点击了领取");
                _dailyTaskService.GetAward(dailyTaskVo);
                updateUI();
            }
        }

        /// <summary>
        /// 去完成的按钮
        /// </summary>
        /// <param name="btn"></param>
        public void GoToComplete(GameObject btn)
        {
            // While FromTo is 1, a toast asks the player to end the current exploration first and
            // no screen is opened.
            if (dailyTaskVo.FromTo == 1)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请先结束本次探索");
                return;
            }
            // Each target building code opens its screen with createGOCloseOthers and then asks
            // the main UI to close. Codes 4 and 5 do this only when BuildUnlockModel reports the
            // building unlocked; otherwise a toast asks the player to unlock it. Codes 9, 11 and
            // any unlisted code do nothing.
            switch(dailyTaskVo.m_targetBuild)
            {
                //大殿血祭
                case 1:
                    createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform,DDMainUIView.NAME,null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //功绩殿家族
                case 2:
                    createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, GjgUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //会武殿圣像
                case 3:
                    // Uses the same prefab path as case 2 but registers it under YYUIView's name.
                    createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, YYUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //丹炉 
                case 4:
                    if (_unlockModel.IsUnclock(BuildName.DL))
                    {
                        createGOCloseOthers("ui_4/Refining/RefiningUI", uiCanvas.transform, RefiningUIView.NAME, null);
                        dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请解锁丹炉");
                    }               
                    break;
                //渊火搁
                case 5:
                    if (_unlockModel.IsUnclock(BuildName.YHG))
                    {
                        createGOCloseOthers("ui_4/cast/CastingBuildUI", uiCanvas.transform, CastingBuildUIView.NAME, null);
                        dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请解锁渊火搁");
                    }
                    break;
                //招魔之炉 打造页面
                case 6:
                    createGOCloseOthers("ui_4/zmdz/GetRoleUI_1", uiCanvas.transform, GetRoleMainUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //吉露赈
                case 7:
                    createGOCloseOthers("ui_4/jlz/JuLingZhengUI", uiCanvas.transform, JlzUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //每日祈福
                case 8:
                    createGOCloseOthers("ui/hushan/hushanUI", uiCanvas.transform, HushanUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 9:
                case 11:
                    break;
                case 14:
                    createGOCloseOthers("ui_4/newShop/ShopUI", uiCanvas.transform, ShopUIView.NAME, null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //背包
                case 10:
                    createGOCloseOthers("ui_4/backpack/BackpackUI", uiCanvas.transform, BackpackUIView.NAME,null);
                   dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                //出发
                case 12:
                    createGOCloseOthers("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME,null);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 13:
                    // Unlike the other cases, this screen is opened through a CREAT_OPEN_UI event
                    // and only the task UI is closed, leaving the main UI as it is.
                    dispatchEvent(GlobalEvent.CREAT_OPEN_UI,new CreatObjVO("ui_4/drawCard/DrawCardUI", uiCanvas.transform, DrawCardUIView.NAME,1));
                    dispatchEvent(GlobalEvent.CLOSE_TASKUI);
                    break;
                default:
                    break;
            }
        }

        private void updateUI()
        {
            // Every underscore in the description becomes the required count, e.g. "Win _ battles"
            // with m_finashTaskNum 3 reads "Win 3 battles".
            string msg = dailyTaskVo.m_des.Replace("_", dailyTaskVo.m_finashTaskNum.ToString());
            objDic["obj_msg"].GetComponent<UILabel>().text = msg;
            //修改进度条
            objDic["obj_progress_label"].GetComponent<UILabel>().text = Mathf.Min(nowCount,finishCount) + "/" + finishCount;
            // Float division gives fractional progress: 1 of 4 gives 0.25, and a count above the
            // target gives a value above 1.
            float progress = (float)nowCount / (float)finishCount;
            objDic["obj_ProgressBg"].GetComponent<UISlider>().value = progress;

            //修改活跃度数值
            objDic["obj_label_2"].GetComponent<UILabel>().text = dailyTaskVo.m_livenessNum.ToString();

            //进度一致披上金色
            if (nowCount>=finishCount)
            {
                objDic["obj_Foreground"].GetComponent<UISprite>().spriteName = "richang_tiao_2";
            }

            ShowMoney();

            // Both widgets start hidden, so a status other than -1, 0 or 1 leaves the row with no
            // button and no stamp.
            objDic["obj_btnbg"].SetActive(false);
            objDic["obj_status"].SetActive(false);
            switch (dailyTaskVo.m_status)
            {
                // -1 (not done) shows the go-complete button, 0 (done but unclaimed) shows the
                // claim button, and 1 (claimed) shows only the status stamp.
                case -1:
                    TaskIncomplete();break;
                case 0:
                    TaskCompleteButNotAwarded();break;
                case 1:
                    HasAwarded();break;
            }

            // Resizes the stamp sprite to its native pixel size whether or not it is shown.
            objDic["obj_status"].GetComponent<UISprite>().MakePixelPerfect();
        }
        
        private void ShowMoney()
        {
            string _str = dailyTaskVo.m_awardType;
            switch (_str)
            {
                case "-1":
                    break;
                case "-2":
                    break;
            }
        }

        private void TaskIncomplete()
        {
            objDic["obj_status"].SetActive(false);
            objDic["obj_btnbg"].SetActive(true);
            objDic["obj_btnbg"].GetComponent<UISprite>().spriteName = "btn_1_qwc";
            objDic["obj_btnbg"].GetComponent<UIButton>().normalSprite = "btn_1_qwc";
            objDic["obj_btnbg"].GetComponent<UIButton>().pressedSprite = "btn_1_qwc_a";
            // Assigning onClick, rather than adding to it, keeps the button bound to exactly one
            // handler when the row is redrawn with another status.
            UIEventListener.Get(objDic["obj_btnbg"]).onClick = GoToComplete;
        }
        private void TaskCompleteButNotAwarded()
        {
            objDic["obj_status"].SetActive(false);
            objDic["obj_btnbg"].SetActive(true);
            objDic["obj_btnbg"].GetComponent<UISprite>().spriteName = "btn_1_lingqu";
            objDic["obj_btnbg"].GetComponent<UIButton>().normalSprite = "btn_1_lingqu";
            objDic["obj_btnbg"].GetComponent<UIButton>().pressedSprite = "btn_1_lingqu_a";
            UIEventListener.Get(objDic["obj_btnbg"]).onClick = GetAwardBtn;
        }
        private void HasAwarded()
        {
            objDic["obj_status"].SetActive(true);
            objDic["obj_btnbg"].SetActive(false);
        }

    }
}
