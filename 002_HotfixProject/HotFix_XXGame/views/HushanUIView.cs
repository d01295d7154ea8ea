/*
 * Runs the defense array panel. It shows the array's level, whether the array is running and its
 * countdown, and the cost to open it, and it lets the player upgrade the array or toggle it. init
 * starts the panel's music, caches the models and the service, and draws the level and state.
 * OnRegister registers this view with HushanService, whose callbacks (buildLvupHandler,
 * OpenHuShanHandler, CloseHuShanHandler, OpeningHandler) redraw the panel. Upgrades go through the
 * shared BuildLvUpUI, and the answer comes back as BUILD_ENOUGH_LVUP and is forwarded to the
 * service.
 */
using System.Collections.Generic;
using System;
using ILRuntimeMVCS;

using UnityEngine;
using Spine;
using Spine.Unity;

using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views {
    //护山大阵
    class HushanUIView : MVCSView, IHushanBackHandlerToUI{
    
        public static string NAME = "HushanUIView";

        private HushanModel m_HushanModel;
        private HushanService m_HushanService;
        private ConfigModel m_ConfigModel;

        private UILabel timeLab;
        private int waitFrame = 1;

        public GameObject lv1;
        public GameObject lv2;
        public GameObject lv3;
        public GameObject lv4;
        public List<GameObject> objList;

        /// <summary>
        /// While true, UpgradeHandler does nothing. lvupSineComplete sets it back to false when the
        /// level-up animation ends.
        /// </summary>
        public bool isMove;
        
        public override void addComponent(GameObject view){
          
            view.AddComponent<HushanUIView>();
        }

  
        
        public override void init() {

            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] {"bgm_hushan_duan", "bgm_hushan"});

            m_HushanService = this.getService(HushanService.NAME) as HushanService;
            m_HushanModel = this.getModel(HushanModel.NAME) as HushanModel;
            m_ConfigModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            
            allAboutLvUp();
            // Must be assigned before updateUI, whose idle branch writes to it, and before
            // OpeningHandler ticks arrive.
            timeLab = this.objDic["obj_time"].GetComponent<UILabel>();
            updateUI();
        }


   
        public void allAboutLvUp()
        {
            isMove = false;
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_HushanModel.lv)+"级";

            lv2 = this.objDic["obj_text_lv2"];
        }
        

        /////////////////更新UI
        private void updateUI(){
            objDic["obj_fazhen_name"].GetComponent<UILabel>().text = "五行八卦阵";
            // GetLessTime above 0 means the array is running, so the opening cost panel is hidden.
            // At 0 or below, the cost shows the first entry of expendNumArr and the clock shows a
            // fixed 12:00:00.
            if (m_HushanModel.GetLessTime>0){
                objDic["obj_weikaiqi"].SetActive(false);
                objDic["obj_kaiqi"].SetActive(true);
                this.objDic["obj_xiaohao_bg"].SetActive(false);
                objDic["obj_sp_tip"].GetComponent<UISprite>().spriteName = "bhkq";
                objDic["obj_sp_lab"].GetComponent<UISprite>().spriteName = "guanbi";
            }
            
                else{
                    objDic["obj_weikaiqi"].SetActive(true);
                    objDic["obj_kaiqi"].SetActive(false);
                    this.objDic["obj_xiaohao_bg"].SetActive(true);
                    objDic["obj_lab_xiaohao"].GetComponent<UILabel>().text = m_HushanModel.HuShanExpend().expendNumArr[0].ToString();
                    timeLab.text = "12:00:00";
                    objDic["obj_sp_tip"].GetComponent<UISprite>().spriteName = "bhsj";
                     objDic["obj_sp_lab"].GetComponent<UISprite>().spriteName = "kaiqi";
                }
        }

        public override void OnRegister()
        {
            m_HushanService.register(this);
            //点击升级按钮
            UIEventListener.Get(this.objDic["obj_lvup"]).onClick = this.UpgradeHandler;
            //点击关闭按钮
            UIEventListener.Get(this.objDic["obj_btn_Close"]).onClick = this.CloseHandler;
            
            UIEventListener.Get(this.objDic["obj_btn_start"]).onClick = this.OnOpenHandler;
            
            UIEventListener.Get(this.objDic["obj_btn_Help"]).onClick = this.HelpHandler;
           
            this.addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
        }
        
        public override void OnRemove()
        {
            m_HushanService.logout(this);
            this.removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
        }

        //点击升级按钮事件
        private void UpgradeHandler(GameObject go)
        {
            if (isMove) return;
            LvupNeedVO lvupNeedVO = m_HushanModel.needBuildLvup();

            // A null result from needBuildLvup is treated as the top level.
            if (lvupNeedVO == null) {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }
            
            DaDianModel daDianModel = (DaDianModel) this.getModel(DaDianModel.NAME);
            // This building may not pass the main hall's level, so equal levels stop the upgrade.
            if (m_HushanModel.lv == daDianModel.lv){
                string str1 = "建筑等级已达上限，请先提升大殿等级";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str1);
                return;
            }
            lvupNeedVO.buildIndex = GlobalBuildIndex.HSDZ;

            var strList = new List<string>();
            // Shows the probability for the next level. HuShanLvupVODic must contain lv+1 whenever
            // needBuildLvup returns a non-null value, or the indexer throws.
            var str = "成功抵御入侵概率:" + m_ConfigModel.HuShanLvupVODic[m_HushanModel.lv+1].prob;
            strList.Add(str);
            // Here obj carries extra text lines to BuildLvUpUI. buildEnoughLvupHandler later reads
            // obj from the returned event as an int choice.
            lvupNeedVO.obj = strList;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, 
                new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform,UPupgradeUIView.NAME,lvupNeedVO));
        }

        //点击关闭按钮事件
        private void CloseHandler(GameObject go) {
            // The main UI is requested before this panel is destroyed through DestroyService.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI,new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform,MainUIView.NAME, null, true));
            DestroyService destroyService = getService(DestroyService.NAME) as DestroyService;
            destroyService.DestroyObj(gameObject);
        }

        private void OnOpenHandler(GameObject go) {
            // An open array requests 0 and a closed one requests 12, which matches the 12:00:00
            // shown in the idle state.
            if (m_HushanModel.IsOpen){
                m_HushanService.OpenHuShan(0);
            }
            else{
                m_HushanService.OpenHuShan(12);
            }

        }

        private void HelpHandler(GameObject go) {

            var str1 = getLanguage("HSDZHELP1");

            var str2 = getLanguage("HSDZHELP2");

            var str3 = getLanguage("HSDZHELP3");



            // Three localized help lines are joined with newlines into a single tip.
            var str = str1 + "\n" + str2 + "\n" + str3;
            this.dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str);
        }


        public void buildLvupHandler(int lv, int power, int[] expend){
            
            objDic["obj_lvSpine"].SetActive(true);
            // Plays animation "1" once on track 0. TimeScale is reset to 1 so the animation always
            // runs at normal speed.
            var tp = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 1;
            // Complete clears isMove. The "color" event swaps in the new level text partway
            // through the animation, so the label changes on that event rather than when this
            // callback runs.
            tp.Complete += lvupSineComplete;
            tp.Event += lvupSpineEvent;

            waitFrame = 1;
            // Sends key 20004 together with the new level as a tuple.
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, new ValueTuple<int, int>(20004, lv));

        }

        public void lvupSpineEvent(TrackEntry trackIndex, Spine.Event e) {
            if (e.Data.Name == "color") {
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_HushanModel.lv)+"级";
            }
        }

        private void lvupSineComplete(TrackEntry trackEntry) {
            isMove = false;
        }



        private void buildEnoughLvupHandler(GEvent evt){
          
            LvupNeedVO lvupNeedVO = (LvupNeedVO) evt.data;
            // Every building's upgrade panel raises this event, so only requests carrying HSDZ are
            // handled here.
            if (lvupNeedVO.buildIndex != GlobalBuildIndex.HSDZ) return;
            // Choices 0 and 1 pass through unchanged. Any other value, including negatives, is
            // sent as 2.
            int _num = (int) lvupNeedVO.obj;
            if (_num == 0)
                m_HushanService.buildLvup(0);
            else if( _num == 1)
                m_HushanService.buildLvup(1);
            else
                m_HushanService.buildLvup(2);
        }

        public void OpenHuShanHandler(int openTime, int hours)
        {
            // A non-positive openTime leaves the panel as it is. Otherwise the panel redraws and
            // sends key 20009.
            if (openTime <= 0) return;
            updateUI();
            this.dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20009);
        }

        public void CloseHuShanHandler(float lessAllTime)
        {
            updateUI();
            Debug.Log("关闭大阵");
        }

        public void OpeningHandler(float lessAllTime)
        {
            // The float is truncated to an int before formatting.
            timeLab.text = TimeNumToStr.getTimeStr((int)lessAllTime, false);
        }
    }
}
