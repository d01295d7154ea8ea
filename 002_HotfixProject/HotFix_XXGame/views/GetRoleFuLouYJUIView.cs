/*
 * Runs the reward popup for ten tiered talent-collection rewards. Stage n needs 3·n collected
 * talents and raises all talent effects by a fixed percentage. JLnum2 holds the tier being viewed
 * and JLnum1 the tier viewed before it. Each tier button and the claim button set these two fields
 * and then call JiangLiThing, which rebuilds the description text and the grid of reward items
 * from TianfuCollectVODic, then calls ChangeUI to update the highlights, locks and connector
 * sprites from getRoleModel.CollectStage. Closing the popup makes the hidden GetRoleUI_1 panel
 * visible again and destroys this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class GetRoleFuLouYJUIView : MVCSView
    {
        private GetRoleService getRoleService;
        private ConfigModel configModel;
        private GetRoleModel getRoleModel;
        private Dictionary<int, RoleVO> nowRoleDic;
        private GameModel gameModel;
        private DaDianModel model;
        public static string NAME = "GetRoleFuLouYJUIView";
        private GameObject objPos1;
        private GameObject objPos2;
        private GameObject objPos3;
        public List<GameObject> objPosList;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        /// <summary>
        /// JLnum2 is the tier being viewed, from 1 to 10, with 0 meaning none. JLnum1 is the tier
        /// viewed before it, kept so ChangeUI can turn off its highlight.
        /// </summary>
        public int JLnum2 = 1;
        public int JLnum1;
        /// <summary>
        /// Percentage text placed into the description. It follows the same tier-to-percentage
        /// table as the onClickJL handlers and ChangeUI.
        /// </summary>
        public string label;
        int waitFrame = 1;
        public List<GameObject> objList;

        public bool isMove = false;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<GetRoleFuLouYJUIView>();
        }

        private RedObj redObj;

        // 在此处添加事件
        public override void init()
        {

            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "", "bgm_wenxian" });


            // Starts at 0, so if every reward is already claimed, ChangeUI highlights no tier and
            // no reward grid is built.
            JLnum2 = 0;

            Debug.Log("init+TOOOOOOOO********");
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            model = (DaDianModel)getModel(DaDianModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);

            Debug.Log(getRoleModel.CollectStage);

            // CollectStage counts the tiers already claimed, so the next claimable tier is
            // CollectStage + 1. For example, stage 0 opens on tier 1 with "50%".
            if(getRoleModel.CollectStage >= 0&& getRoleModel.CollectStage < 10)
            {
                JLnum2 = getRoleModel.CollectStage+1;

                label = "50%";
                ChangeUI();
                JiangLiThing();
            }
            else
            {
                // A stage of 10 or more, or a negative one, shows the "all rewards claimed" text
                // and hides the claim button and the last lock icon.
                objDic["obj_Label_bg"].GetComponent<UILabel>().text = "你已经解锁并领取了所有奖励";
                objDic["obj_lingqu_btn"].SetActive(false);
                objDic["obj_jianglisuo10"].SetActive(false);
            }
            ChangeUI();
        }

        protected override void gameUpdate()
        {
        }

        // 在此处添加监听
        public override void OnRegister()
        {
			UIEventListener.Get(objDic["obj_lingqu_btn"]).onClick = onLingQu;

            UIEventListener.Get(objDic["obj_item_jiangli1"]).onClick = onClickJL1;
            UIEventListener.Get(objDic["obj_item_jiangli2"]).onClick = onClickJL2;
            UIEventListener.Get(objDic["obj_item_jiangli3"]).onClick = onClickJL3;
            UIEventListener.Get(objDic["obj_item_jiangli4"]).onClick = onClickJL4;
            UIEventListener.Get(objDic["obj_item_jiangli5"]).onClick = onClickJL5;
            UIEventListener.Get(objDic["obj_item_jiangli6"]).onClick = onClickJL6;
            UIEventListener.Get(objDic["obj_item_jiangli7"]).onClick = onClickJL7;
            UIEventListener.Get(objDic["obj_item_jiangli8"]).onClick = onClickJL8;
            UIEventListener.Get(objDic["obj_item_jiangli9"]).onClick = onClickJL9;
            UIEventListener.Get(objDic["obj_item_jiangli10"]).onClick = onClickJL10;

			UIEventListener.Get(objDic["obj_btn_close"]).onClick = closeHandler;
            addEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
        }

        // 在此处移除监听
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GETROLE_SELECT_MAINUI, changeUI);
        }

        private void changeUI(GEvent evt)
        {
        }

		public void closeHandler(GameObject btn)
		{
            GameObject.Find("Camera/GetRoleUI_1(Clone)").GetComponent<UIPanel>().alpha = 1;
			GameObject.Destroy(gameObject);
		}

		public void onLingQu(GameObject btn)
		{
			// A claim needs the viewed tier to be the next unclaimed one and at least
			// 3·(CollectStage+1) collected talents. For example, at stage 2 tier 3 must be shown
			// and 9 talents collected.
			if(model.collectTianfuList.Count >= (getRoleModel.CollectStage+1)*3 && JLnum2 == getRoleModel.CollectStage+1)
			{
				getRoleService.CollectReward();
                Debug.Log(getRoleModel.CollectStage);
			}
            else if(JLnum2<getRoleModel.CollectStage+1)
            {
                // Viewed tier is below the next one, so its reward was already taken.
                string showToastMsg = "你已经领取过该奖励了";
				dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, showToastMsg);
            }
            else if(model.collectTianfuList.Count < (getRoleModel.CollectStage+1)*3 && JLnum2 == getRoleModel.CollectStage+1)
            {
                // Viewed tier is the next one, but fewer than 3·tier talents have been collected.
                string showToastMsg ="你还未达到领取该奖励的天赋数目";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, showToastMsg);
            }
            else if(JLnum2>getRoleModel.CollectStage+1)
            {
                // Viewed tier is beyond the next claimable one, so earlier tiers must be claimed
                // first.
                string showToastMsg = "你需要先领取完之前的奖励";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, showToastMsg);
            }

            JLnum1 = JLnum2;
            // CollectStage is read again after the claim attempt, so the view moves to whatever
            // next tier the model now reports.
            JLnum2 = getRoleModel.CollectStage+1;
            JiangLiThing();

            // When the model reports stage 10, the final text replaces the tier description and
            // the reward grid is emptied.
            if(getRoleModel.CollectStage ==10)
            {
                objDic["obj_Label_bg"].GetComponent<UILabel>().text = "你已经解锁并领取了所有奖励";
                objDic["obj_lingqu_btn"].SetActive(false);
                objDic["obj_jianglisuo10"].SetActive(false);
                Transform parent = objDic["obj_fuloujiangli_grid"].transform;
                // DestroyImmediate is used because it lowers childCount at once. A deferred
                // Destroy would leave the count unchanged and this loop would never end.
                while( parent.transform.childCount >0)
                {
                    GameObject.DestroyImmediate(parent.transform.GetChild(0).gameObject);
                }    
            }

            ChangeUI();

            
		}
        /// <summary>
        /// Each tier button moves the current tier into JLnum1, selects its own tier and
        /// percentage, and rebuilds the panel. Tier 1 needs 3 talents and gives 50%.
        /// </summary>
        public void onClickJL1(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 1;
            label = "50%";
            JiangLiThing();
        }
        public void onClickJL2(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 2;
            label = "70%";
            JiangLiThing();
        }
        public void onClickJL3(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 3;
            label = "100%";
            JiangLiThing();
        }
        public void onClickJL4(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 4;
            label = "130%";
            JiangLiThing();
        }
        public void onClickJL5(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 5;
            label = "160%";
            JiangLiThing();
        }
        public void onClickJL6(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 6;
            label = "200%";
            JiangLiThing();
        }
        public void onClickJL7(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 7;
            label = "250%";
            JiangLiThing();
        }
        public void onClickJL8(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 8;
            label = "300%";
            JiangLiThing();
        }
        public void onClickJL9(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 9;
            label = "350%";
            JiangLiThing();
        }
        public void onClickJL10(GameObject btn)
        {
            JLnum1 = JLnum2;
            JLnum2 = 10;
            label = "400%";
            JiangLiThing();
        }

        /// <summary>
        /// Rebuilds the description and the reward grid for JLnum2, then refreshes highlights
        /// through ChangeUI.
        /// </summary>
        public void JiangLiThing()
        {
            Transform parent = objDic["obj_fuloujiangli_grid"].transform;

            JiangLiData JL =new JiangLiData();
            JL.JLidNum = 0;
            string num = "";
            if(JLnum2 != 0)
            {
                // Required talent count is three per tier. For example, tier 4 shows "12", and
                // tier 0 leaves the number empty.
                num = (3*JLnum2).ToString();
            }
            
            // The [ffad39]…[-] pairs are NGUI color markup around the count and the percentage.
            objDic["obj_Label_bg"].GetComponent<UILabel>().text = "收集 [ffad39]"+ num + "[-] 种人道印记可解锁永久增强 [ffad39]"+ label +"[-] 所有天赋的效果" ;
            // Only tiers 1–10 have config entries. Outside that range the text changes but the
            // grid is left as it is.
            if (JLnum2 > 0 && JLnum2 < 11)
            {

                JL._TianfuCollectVO = configModel.TianfuCollectVODic[JLnum2];
                // Old reward items are removed right away so Reposition lays out only the items
                // created for this tier.
                while( parent.transform.childCount >0)
                {
                    GameObject.DestroyImmediate(parent.transform.GetChild(0).gameObject);
                }

                
                // Up to three items are created, one for each non-zero field of the tier config:
                // tfid gives JLidNum 1, moneyType gives 2 and item gives 3. Each uses its own
                // JiangLiData instance.
                if (JL._TianfuCollectVO.tfid != 0)
                {
                    JL.JLidNum = 1;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/getjiangli_item", objDic["obj_fuloujiangli_grid"].transform, JiangLiItem.NAME, JL));
                }

                JiangLiData JL1 = new JiangLiData();
                JL1.JLidNum = 0;
                JL1._TianfuCollectVO = configModel.TianfuCollectVODic[JLnum2];
                if (JL1._TianfuCollectVO.moneyType != 0)
                {
                    JL1.JLidNum = 2;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/getjiangli_item", objDic["obj_fuloujiangli_grid"].transform, JiangLiItem.NAME, JL1));
                }

                JiangLiData JL2 = new JiangLiData();
                JL2.JLidNum = 0;
                JL2._TianfuCollectVO = configModel.TianfuCollectVODic[JLnum2];
                if (JL2._TianfuCollectVO.item != 0)
                {
                    JL2.JLidNum = 3;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/getjiangli_item", objDic["obj_fuloujiangli_grid"].transform, JiangLiItem.NAME, JL2));
                }
                parent.GetComponent<UIGrid>().Reposition();
            }
            ChangeUI();
        }
        public void ChangeUI()
        {

            // Turns on the selection marker of the viewed tier, named obj_click1 to obj_click10.
            if (JLnum2 != 0 && JLnum2 < 11)
            {
                objDic["obj_click" + JLnum2.ToString()].SetActive(true);
            }

            // Turns off the marker of the previously viewed tier, unless it is the same tier.
            if (JLnum1 != 0 && JLnum1 != JLnum2)
            {
                objDic["obj_click" + JLnum1.ToString()].SetActive(false);
            }
            // For each claimed tier, the lock icon is hidden. The connector sprites are switched
            // to "xian_1" only up to index 9, because the loop skips index 10.
            if(getRoleModel.CollectStage>0 && getRoleModel.CollectStage<11)
            {
                for(int i =1;i<getRoleModel.CollectStage+1;i++)
                {
                    objDic["obj_jiangli"+getRoleModel.CollectStage.ToString()+"_1"].SetActive(false);
                    if(i<10)
                    {
                        objDic["obj_xian"+i.ToString()].GetComponent<UISprite>().spriteName = "xian_1";
                    }
                    objDic["obj_jianglisuo"+i.ToString()].SetActive(false);
                }
                // When tiers remain, the marker of the next claimable tier is shown.
                if(getRoleModel.CollectStage<10)
                {
                    objDic["obj_jiangli" + (getRoleModel.CollectStage+1).ToString() + "_1"].SetActive(true);
                }
                
            }

            // Maps the viewed tier to its percentage, the same table the onClickJL handlers use.
            // Tier 0 keeps the current label.
            switch (JLnum2)
            {
                case 1:
                    label = "50%";
                break;

                case 2:
                    label = "70%";
                break;

                case 3:
                    label = "100%";
                break;

                case 4:
                    label = "130%";
                break;

                case 5:
                    label = "160%";
                break;

                case 6:
                    label = "200%";
                break;

                case 7:
                    label = "250%";
                break;

                case 8:
                    label = "300%";
                break;

                case 9:
                    label = "350%";
                break;

                case 10:
                    label = "400%";
                break;
            }



        }
    }
}
