/*
 * Runs the battle screen on top of FightingService. init plays the fight music, starts the fight,
 * requests role objects for up to four own and four enemy entries, and restores the saved time
 * scale. Each frame, gameUpdate fades the start mask, steps the screen shake and redraws the
 * countdown. Events and buttons drive the rest: FIGHT_ZP starts a shake, the speed button cycles
 * and saves Time.timeScale, and the escape button or FIGHT_OVER/FIF_CSEND tear the view down. Once
 * FIGHT_OVER sets isRemove, the speed and escape buttons do nothing.
 */
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

using Spine.Unity;
using Spine;

namespace HotFix_XXGame.views
{ 
    class FightingUIView : MVCSView
    {

        /// <summary>
        /// Fetched in init; every handler and gameUpdate reads or changes flags on it, so init must
        /// run before any of them.
        /// </summary>
        FightingService fightingService;
        public static string NAME = "FightingUIView";

        /// <summary>
        /// Set only by fightOverHandler; it blocks the speed and escape buttons while the delayed
        /// teardown is pending.
        /// </summary>
        private bool isRemove;

        private UILabel f_uILabel;
        private UILabel m_uILabel;
        /// <summary>
        /// zpNum counts the shake steps still to play (6 down to 0), and zpFrame counts frames so
        /// that a step is applied only on even frames.
        /// </summary>
        private int zpNum;
        private int zpFrame;


        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FightingUIView>();
        }
        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_fight");
            fightingService = (FightingService)getService(FightingService.NAME);
            fightingService.fightingStart();

            int a = fightingService.myList.Count;
            // Only the first four list entries are used. A null entry is skipped but keeps its
            // index, so slot numbers still match list positions.
            for (int i = 0; i < 4; i++)
            {
                if (a > i)
                {
                    if (fightingService.myList[i] != null)
                    {
                        Debug.Log(fightingService.myList[i].roleId + "ID");
                        // Each own role gets a role clip under obj_player and a head icon in the
                        // bottom grid, and both carry slot index i.
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("fightRoleClip/obj/" + fightingService.myList[i].roleId, objDic["obj_player"].transform, RoleView.NAME, i));
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/BigRoleHead",  objDic["obj_zsy_bottom_bottomGrid"].transform, HeadUIview.NAME, i));
                        
                    }
                    
                }
            }
            objDic["obj_zsy_bottom_bottomGrid"].GetComponent<UIGrid>().Reposition();

            a = fightingService.enemyList.Count;
            for (int i = 0; i < 4; i++)
            {
                if (a > i)
                {
                    if (fightingService.enemyList[i] != null)
                    {
                        // Enemy slots are numbered 4+i, so they follow own slots 0–3 and stay
                        // separate from them.
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("fightRoleClip/obj/" + fightingService.enemyList[i].roleId, objDic["obj_player"].transform, RoleView.NAME, 4+i));
                    }
                }
            }

            // Restores the speed the player last chose with speedUpHandler; without a saved value
            // the fight runs at normal speed.
            if (PlayerPrefs.HasKey("timeScale"))
            {
                Time.timeScale = PlayerPrefs.GetFloat("timeScale");
            }
            else
            {
                Time.timeScale = 1;
            }
            // The label shows a step number rather than the factor: 1→×1, 1.5→×2, 2→×3, 2.5→×4.
            // Any other saved value leaves the label unchanged.
            if (Time.timeScale == 1)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + Time.timeScale;
            }
            else if (Time.timeScale == (float)1.5)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (2);
            }
            else if (Time.timeScale == 2)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (3);
            }
            else if (Time.timeScale == (float)2.5)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (4);
            }


            // Cached here because gameUpdate writes to these labels every frame; its null check
            // covers frames before init.
            f_uILabel = objDic["obj_djs_mintext"].GetComponent<UILabel>();
            m_uILabel = objDic["obj_stext"].GetComponent<UILabel>();
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_ZP, fightZPHandler);
            addEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
            addEventListener(GlobalEvent.FIF_CSEND, TestfightOverHandler);
            // The buttons are wired here, and OnRemove does not unwire them.
            UIEventListener.Get(objDic["obj_escape_btn"]).onClick = CloseUIView;
            UIEventListener.Get(objDic["obj_speedUp_btn"]).onClick = speedUpHandler;
            UIEventListener.Get(objDic["obj_tgzd_btn"]).onClick = tgzdHandler;

        }


        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_ZP, fightZPHandler);
            removeEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
            removeEventListener(GlobalEvent.FIF_CSEND, TestfightOverHandler);
        }

        private void tgzdHandler(GameObject gameObject)
        {

            // The flag also makes fightZPHandler ignore later shake requests.
            fightingService.isTGZD = true;
            fightingService.tgzd();
        }

        private void speedUpHandler(GameObject gameObject)
        {
            if (!(isRemove))
            {
                // Cycles 1 → 1.5 → 2 → 2.5 → 1. Any other value, such as a stray saved one, resets
                // to 1.
                if (Time.timeScale == 1)
                {
                    Time.timeScale = (float)1.5;
                }
                else if (Time.timeScale == (float)1.5)
                {
                    Time.timeScale = 2;
                }
                else if (Time.timeScale == 2)
                {
                    Time.timeScale = (float)2.5;
                }
                else
                {
                    Time.timeScale = 1;
                }
                
                // Saved so that the next fight's init starts at the same speed.
                PlayerPrefs.SetFloat("timeScale", Time.timeScale);
                if (Time.timeScale == 1)
                {
                    objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + Time.timeScale;
                }
                else if (Time.timeScale == (float)1.5)
                {
                    objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (2);
                }
                else if (Time.timeScale == 2)
                {
                    objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (3);
                }
                else if (Time.timeScale == (float)2.5)
                {
                    objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + (4);
                }
            }
         }

       
        private void CloseUIView(GameObject gameObject)
        {
            if (!(isRemove))
            {
                // Time scale goes back to 1 so screens outside the fight do not inherit the battle
                // speed.
                fightingService.isOver = true;
                fightingService.clear();
                Time.timeScale = 1;
                // When iscsZD is set, the flag is cleared and the main UI is opened directly.
                // Otherwise the exit is announced as FIGHT_OVER with code 4, an event this view
                // also listens to.
                if (fightingService.iscsZD)
                {
                    fightingService.iscsZD = false;
                    dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
                }
                else
                {
                    Debug.Log("战斗的测试rrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrr");
                    dispatchEvent(GlobalEvent.FIGHT_OVER, 4);
                }   
                
                Destroy(base.gameObject);
            }


           
        }

        private void fightOverHandler(GEvent evt)
        {
            // The event data must be a boxed int; other data fails this cast.
            int a = (int)evt.data;
            Time.timeScale = 1;
            isRemove = true;
            switch (a)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
            // Hides the panel at once and lets removeFight run after a 0.5 second delay.
            GetComponent<UIPanel>().alpha = 0;
            DoInvoke(removeFight, 0.5f);


        }

        private void TestfightOverHandler(GEvent evt)
        {
            // Same delayed teardown as fightOverHandler, but it leaves isRemove and the time scale
            // unchanged.
            GetComponent<UIPanel>().alpha = 0;
            DoInvoke(removeFight, 0.5f);
        }

        

        /// <summary>
        /// Clears the service and destroys the view. Unlike CloseUIView, it opens the main UI
        /// without resetting iscsZD.
        /// </summary>
        private void removeFight(object obj=null)
        {
            fightingService.clear();
            Destroy(gameObject);
            if (fightingService.iscsZD)
            {
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            }
 
        }






        #region 震屏效果

        private void fightZPHandler(GEvent evt)
        {
            if(fightingService.isTGZD)
            {
                //跳过震屏
                return;
            }
            // A request that arrives during a running shake is dropped, so shakes never overlap or
            // restart.
            if(zpNum>0)
            {
                return;
            }
            zpNum = 6;
            // Resetting zpFrame makes the first step land two frames later, when zp raises it to
            // 2.
            zpFrame = 0;
        }

        void zp()
        {
            zpFrame++;
            // Example: steps 6–2 move obj_player by (15,15), (0,-30), (-30,30), (0,-21), (21,21),
            // a net (6,15). Step 1 does not reverse these moves; it sets localPosition to zero.
            if(zpFrame  % 2 == 0 && zpNum > 0)
            {
                switch(zpNum)
                {
                    case 6:
                        objDic["obj_player"].transform.localPosition += new Vector3(5, 5, 0)*3;
                        break;
                    case 5:
                        objDic["obj_player"].transform.localPosition += new Vector3(0, -10, 0) * 3;
                        break;
                    case 4:
                        objDic["obj_player"].transform.localPosition += new Vector3(-10, 10, 0) * 3;
                        break;
                    case 3:
                        objDic["obj_player"].transform.localPosition += new Vector3(0, -7, 0) * 3;
                        break;
                    case 2:
                        objDic["obj_player"].transform.localPosition += new Vector3(7, 7, 0) * 3;
                        break;
                    case 1:
                        objDic["obj_player"].transform.localPosition = new Vector3(0, 0, 0) * 3;
                        break;
                }
                zpNum--;
            }

        }

        #endregion 

        protected override void gameUpdate()
        {

            #region 战斗开始的遮罩

            // Alpha drops by 0.02 per frame, so a mask starting at 1 takes about 50 frames,
            // whatever the time scale.
            if(objDic["obj_maskPanel"].GetComponent<UIPanel>().alpha>0)
            {
                objDic["obj_maskPanel"].GetComponent<UIPanel>().alpha -= 0.02f;
                if(objDic["obj_maskPanel"].GetComponent<UIPanel>().alpha <=0)
                {
                    // Runs only on the frame alpha first reaches 0 or below; later frames fail the
                    // >0 test, so these three calls happen once.
                    this.fightingService.initBDJN();
                    fightingService.initFulu();
                    fightingService.playCCComplete();
                }
            }
            #endregion

            // Called every frame so zpFrame keeps counting even when no shake is active.
            zp();

            #region 倒计时

            // Time.deltaTime is scaled by Time.timeScale, so sped-up fights also advance temptime
            // faster.
            fightingService.temptime += Time.deltaTime;
            if (f_uILabel != null && m_uILabel != null)
            {
                // The cast is applied before %. Example: getoverTime 125.7 → 125 → minutes "2",
                // seconds 5, padded to "05".
                int s = (int)this.fightingService.getoverTime()%60;
                f_uILabel.text = ((int)this.fightingService.getoverTime() / 60).ToString();
                if (s< 10)
                {
                    m_uILabel.text = "0" + s.ToString();
                }
                else
                {
                    m_uILabel.text = s.ToString();
                }
            }
            #endregion

        }



    }

}
