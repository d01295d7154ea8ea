/*
 * Displays one achievement row at its current stage, which is the first stage not yet claimed, and
 * animates a progress bar toward that stage's target. init reads the AchievementVo passed as data,
 * resolves the models and services, picks the stage with GetCurProgressInfo, draws it with
 * updateUI, and sets isStartPB 0.3 seconds later so gameUpdate starts filling the slider. Clicking
 * the claim button adds the stage award to gameModel.rmb and marks the stage's status as 1. It
 * then notifies the achievement service, removes the red point when the model's GetCurCj check
 * returns false, and reruns the stage selection and redraw. updateUI treats status -1, 0 and 1 as
 * not reached, claimable and claimed.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;




namespace HotFix_XXGame.views
{
    public class ChengjiuItem : MVCSView
    {
        AchievementService achievementService;
        GameModel gameModel;
        AchievementModel _achievementModel;

        public AchievementVo achievementVo;
        public static string NAME = "ChengjiuItem";
        RedPointService _redPointService;

        /// <summary>
        ///      当前阶段总需求
        /// </summary>
        public  int nowStageCount;
        /// <summary>
        /// 当前阶段奖励
        /// </summary>
        public  int nowAwardCount;
        /// <summary>
        /// 当前阶段状态
        /// </summary>
        public  int nowStatus;
        /// <summary>
        /// 当前信息索引
        /// </summary>
        public  int curCount;
        /// <summary>
        /// 当前数量
        /// </summary>
        public  int nowTimeNum;
        /// <summary>
        /// 当前进度
        /// </summary>
        float jindu;
        /// <summary>
        /// 是否开始进度条
        /// </summary>
        bool isStartPB;
        string msg;
        string msg1;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChengjiuItem>();
            view.GetComponent<ChengjiuItem>().isChange = true;
            view.GetComponent<ChengjiuItem>().changeSpeed = 6;
        }

        public override void init()
        {
            
            // Stays -1 if m_status is empty, because the selection loop then never runs and leaves
            // every field at the values set here.
            curCount = -1;

            nowStageCount = 0;
            nowAwardCount = 0;
            nowStatus = 0;

            achievementVo = data as AchievementVo;
            _achievementModel = (AchievementModel)getModel(AchievementModel.NAME);

            nowTimeNum = achievementVo.m_achievementTimeNum;
            achievementService = (AchievementService)getService(AchievementService.NAME);
            gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointService = (RedPointService)getService(RedPointService.NAME);

            GetCurProgressInfo();
            updateUI();
            // Resets the fill before the delayed animation starts, so the bar grows from empty.
            objDic["obj_ProgressBg"].GetComponent<UISlider>().value = 0;
            DoInvoke(startPB, 0.3f);//开启进度条动画
        }

        void startPB(object obj)
        {
            isStartPB = true;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_lingqu"]).onClick = ReceiveAward;
        }

        public override int depth()
        {
            return 52;
        }

        public void ReceiveAward(GameObject btn)
        {
            // The award is added before the stage is marked claimed, and nowAwardCount still holds
            // the stage chosen by the last GetCurProgressInfo call.
            gameModel.rmb += nowAwardCount;
            if (nowAwardCount>0)
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETYU);
            }
            
            // Setting status 1 makes the next GetCurProgressInfo skip this stage and move on to
            // the next unclaimed one.
            achievementVo.m_status[curCount] = 1;
            achievementService.AfterReceivingSendCJ(achievementVo.Key);
            if (!_achievementModel.GetCurCj(achievementVo))
            {
                _redPointService.RemoveRedPointChengJiu(achievementVo);
            }
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}", nowAwardCount));
            
            GetCurProgressInfo();
            updateUI();
            
        }

        public void updateUI()
        {
            objDic["obj_title"].GetComponent<UILabel>().text = achievementVo.m_name;
            objDic["obj_rmb_award"].GetComponent<UILabel>().text = nowAwardCount.ToString();
            objDic["obj_progress_label"].GetComponent<UILabel>().text = nowTimeNum + "/" + nowStageCount;

            msg = achievementVo.m_des;
            // Every underscore in the description is replaced by the stage target, so with a
            // target of 50, "reach _" becomes "reach 50".
            msg1 = msg.Replace("_", nowStageCount.ToString());
           

            objDic["obj_msg"].GetComponent<UILabel>().text = msg1;
            objDic["obj_btn_lingqu"].SetActive(false);
            objDic["obj_status_sp"].SetActive(false);

            // Float division: a count of 30 against a target of 50 gives 0.6, and 80 against 50
            // gives 1.6, which is clamped to 1 and switches to the full-bar sprite.
            jindu = (float)nowTimeNum / nowStageCount;
            if(jindu>=1)
            {
                jindu = 1;
                objDic["obj_Foreground"].GetComponent<UISprite>().spriteName = "jindu_2";
            }
            else
            {
                objDic["obj_Foreground"].GetComponent<UISprite>().spriteName = "jindu_3";
            }
            Debug.Log(string.Format("----------{0}", jindu));
            // Each redraw, including the one after a claim, restarts the fill from zero toward the
            // new jindu.
            objDic["obj_ProgressBg"].GetComponent<UISlider>().value = 0;

            switch (nowStatus)
            {
                case -1:
                    objDic["obj_title_bg"].GetComponent<UISprite>().spriteName = "weidacheng";
                    objDic["obj_status_sp"].GetComponent<UISprite>().spriteName = "weidacheng-biao";
                    objDic["obj_status_sp"].SetActive(true);
                    break;
                case 0:
                    // A claimable stage always shows target/target, so a count above the target is
                    // not displayed.
                    objDic["obj_progress_label"].GetComponent<UILabel>().text = nowStageCount + "/" + nowStageCount;
                    objDic["obj_title_bg"].GetComponent<UISprite>().spriteName = "yidacheng";
                    objDic["obj_btn_lingqu"].SetActive(true);
                    break;
                case 1:
                    objDic["obj_title_bg"].GetComponent<UISprite>().spriteName = "yidacheng";
                    objDic["obj_status_sp"].GetComponent<UISprite>().spriteName = "yilingqu";
                    objDic["obj_status_sp"].SetActive(true);
                    break;
            }
            objDic["obj_status_sp"].GetComponent<UISprite>().MakePixelPerfect();
        }

        protected override void gameUpdate()
        {
            if (!isStartPB)
                return;

            // With jindu at 0 the slider is left at the zero set by updateUI.
            if (jindu > 0)
            {
                if (objDic["obj_ProgressBg"].GetComponent<UISlider>().value < jindu)
                {

                    // Fills at 2 units per second, so a jindu of 0.6 is reached after about 0.3
                    // seconds, and any overshoot is cut back to jindu just below.
                    objDic["obj_ProgressBg"].GetComponent<UISlider>().value += Time.deltaTime * 2;
                    if (objDic["obj_ProgressBg"].GetComponent<UISlider>().value >= jindu)
                    {
                        objDic["obj_ProgressBg"].GetComponent<UISlider>().value = jindu;
                    }
                }
            } 
        }


        /// <summary>
        ///  获得当前进度和数据信息
        /// </summary>
        public void GetCurProgressInfo()
        {
            // Stages are scanned in order. With statuses [1,1,0] the first branch stops at index
            // 2. With [1,1,1] every stage is claimed, so the else branch shows the last stage with
            // status 1.
            for (int i = 0; i < achievementVo.m_status.Count; i++)
            {
                if (achievementVo.m_status[i] != 1)
                {
                    curCount = i;
                    nowStageCount = achievementVo.m_achievementStage[i];
                    nowAwardCount = achievementVo.m_award[i];
                    nowStatus = achievementVo.m_status[i];
                    nowTimeNum = achievementVo.m_achievementTimeNum;
                    break;
                }
                else if (i == achievementVo.m_status.Count - 1)
                {
                    curCount = i;
                    nowStageCount = achievementVo.m_achievementStage[i];
                    nowAwardCount = achievementVo.m_award[i];
                    nowStatus = achievementVo.m_status[i];
                    // When every stage is claimed, progress is set to the target so the bar reads
                    // full whatever the real count is.
                    nowTimeNum = nowStageCount;

                }
            }
        }


    }
}
