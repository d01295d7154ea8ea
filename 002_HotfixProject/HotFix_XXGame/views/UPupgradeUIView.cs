/*
 * Popup for upgrading one building. It takes a LvupNeedVO as data and shows the current and next
 * level, the diamond balance against the cost, one icon per required material and the level-up
 * bonus text. When every material count is met, the upgrade button raises BUILD_ENOUGH_LVUP and
 * the task updates. Otherwise that button, like the diamond button, opens ZuanShiLvUpUIView with
 * the same LvupNeedVO. OnRegister binds m_UpgradeUIButton, which init sets, so init has to run
 * first. Along the way the popup advances the XSYD steps 11→12→13 and 21→22→23.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class UPupgradeUIView:MVCSView
    {
        public static string NAME = "UPupgradeUIView";

        private AffairTaskService _affairTaskService;

        private LvupNeedVO lvupNeedVO;
        private ConfigModel configModel;
        private GameModel gameModel;
        private GameObject m_UpgradeUIButton;

        private GameObject parentGrid;

        private UILabel nowLab;
        private UILabel afterLab;

        public override void addComponent(GameObject view)
        {
            (view as GameObject).AddComponent<UPupgradeUIView>();
        }

        public override void init()
        {
            _affairTaskService = (AffairTaskService) getService(AffairTaskService.NAME);
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            // The view's data must be a LvupNeedVO; the direct cast throws otherwise. Its arrays
            // and obj/obj2 drive all of the display.
            lvupNeedVO = (LvupNeedVO)data;
            nowLab =objDic["obj_before_Lv"].GetComponent<UILabel>();
            afterLab = objDic["obj_after_Lv"].GetComponent<UILabel>();
            m_UpgradeUIButton = objDic["obj_btn_tisheng"];
            parentGrid = objDic["obj_cailiaoGrid"];
            updateUI();
            // Removes XSYD steps 11 and 21 and replaces them with 12 and 22, both pointing at the
            // upgrade button.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI,11);
            dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(12,objDic["obj_btn_tisheng"].transform));
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI,21);
            dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(22,objDic["obj_btn_tisheng"].transform));
            // Waits until the end of the frame before laying out the grid. That gives the material
            // icons requested in updateUI a chance to be added first.
            DoStartCoroutine(ShowScore());
        }

        IEnumerator ShowScore()
        {
            yield return new WaitForEndOfFrame();
            parentGrid.GetComponent<UIGrid>().Reposition();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_btn_zuanshiTiSheng"]).onClick = immediatelyUpgradeHandler;
            UIEventListener.Get(m_UpgradeUIButton).onClick = UpgradeHandler;
        }
        
        public override int depth() {
            return 29;
        } 
        /// <summary>
        /// Every path clears the XSYD steps 12 and 22, points steps 13 and 23 at a close button
        /// found by hierarchy path, and destroys this popup.
        /// </summary>
        private void UpgradeHandler(GameObject go)
        {
            if (IsUpgrade() == false)
            {
                ZuanshiBtnData zuanshiBtnData=new ZuanshiBtnData();
                zuanshiBtnData.upType = 1;
                zuanshiBtnData.type = 1;
                zuanshiBtnData.lvupNeedVO = lvupNeedVO;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/ZuanshiLvUpUI", uiCanvas.transform,
                    ZuanShiLvUpUIView.NAME, zuanshiBtnData));
            }
            else
            {
                // obj held the bonus text list that SetBuildLvUpInfo read during init. Replacing
                // it with 0 does not change what this view already shows.
                lvupNeedVO.obj = 0;
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBUILDLEVELUP);
                dispatchEvent(GlobalEvent.BUILD_ENOUGH_LVUP, lvupNeedVO);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40001);
                // Records a BuildingLv task count update only on the real upgrade path, not when
                // the diamond popup opens.
                _affairTaskService.UpdateCount(TargetType.BuildingLv,"",-1,true);
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI,12);
            dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(13,uiCanvas.transform.Find("DDMainUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_close")));
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI,22);
            dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(23,uiCanvas.transform.Find("DDMainUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_close")));
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// 判断是否可以升级
        /// </summary>
        /// <returns></returns>
        private bool IsUpgrade()
        {
            // Walks materials by position, so hasProNumArr and proNumArr must be at least as long
            // as proIdArr. With no materials the result is true. For example, has {5,2} and need
            // {3,4} fail at index 1 and return false.
            for (int i = 0; i < lvupNeedVO.proIdArr.Length; i++)
            {
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Always goes to the diamond popup, whether or not materials suffice. It differs from the
        /// shortfall path in UpgradeHandler only by type 2, and it advances no XSYD step.
        /// </summary>
        private void immediatelyUpgradeHandler(GameObject go)
        {
            ZuanshiBtnData zuanshiBtnData=new ZuanshiBtnData();
            zuanshiBtnData.upType = 1;
            zuanshiBtnData.type = 2;
            zuanshiBtnData.lvupNeedVO = lvupNeedVO;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/ZuanshiLvUpUI", uiCanvas.transform,
            ZuanShiLvUpUIView.NAME, zuanshiBtnData));
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Both the cancel button and the background come here. The cancel sound always plays, but
        /// while the XSYD service reports isXSYD the popup stays open.
        /// </summary>
        private void CloseHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCANCEL);
            var xsydService = (XSYDService) getService(XSYDService.NAME);
            if (xsydService.isXSYD)
            {
                return;
            }
            GameObject.Destroy(gameObject);
        }

        private void updateUI()
        {
            // The owned diamonds are shown red when below the cost and green otherwise, followed
            // by "/cost" in a fixed colour.
            if (gameModel.rmb < lvupNeedVO.rmb)
            {
                objDic["obj_zuanshi_lab"].GetComponent<UILabel>().text = string.Format("[ff3f3f]{0}[-][ffebc6]{1}{2}[-]",
                    IntNumToStringNum.GetStringNum(gameModel.rmb), "/", lvupNeedVO.rmb);
            }
            else
            {
                objDic["obj_zuanshi_lab"].GetComponent<UILabel>().text = string.Format("[22ec6e]{0}[-][ffebc6]{1}{2}[-]",
                    IntNumToStringNum.GetStringNum(gameModel.rmb), "/", lvupNeedVO.rmb);
            }
            int[] needIdArr = null;
            // Each case reads that building's level from its model and looks up the config row for
            // level+1. The config dictionaries must hold a row for the next level, and buildIndex
            // must match a case, because needIdArr is used right after.
            switch (lvupNeedVO.buildIndex)
            {
                case GlobalBuildIndex.ALCHEMY:
                    var alchemyModel = (AlchemyModel) getModel(AlchemyModel.NAME);
                    nowLab.text = alchemyModel.lv+"";
                    afterLab.text = (alchemyModel.lv+1)+"";
                    needIdArr =configModel.AlchemyLvupVODic[alchemyModel.lv+1].proIdArr;
                    break;
                case GlobalBuildIndex.CASTING:
                    var castingModel = (CastingModel) getModel(CastingModel.NAME);
                    nowLab.text = castingModel.lv+"";
                    afterLab.text = (castingModel.lv+1)+"";
                    needIdArr =configModel.CastingLvupVODic[castingModel.lv+1].proIdArr;
                    break;
                case GlobalBuildIndex.GJG:
                    var gjgModel = (GJGModel) getModel(GJGModel.NAME);
                    nowLab.text = gjgModel.lv + "";
                    afterLab.text = (gjgModel.lv + 1) + "";
                    needIdArr = configModel.GJGLvupVODic[gjgModel.lv + 1].proIdArr;
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    var yaoyuanModel = (YaoyuanModel) getModel(YaoyuanModel.NAME);
                    nowLab.text = yaoyuanModel.lv + "";
                    afterLab.text = (yaoyuanModel.lv + 1) + "";
                    needIdArr = configModel.YaoyuanLvupVODic[yaoyuanModel.lv + 1].proIdArr;
                    break;
                case GlobalBuildIndex.ZDMAIN:
                    var daDianModel = (DaDianModel) getModel(DaDianModel.NAME);
                    nowLab.text = daDianModel.lv + "";
                    afterLab.text = (daDianModel.lv + 1) + "";
                    needIdArr = configModel.DaDianLvupVODic[daDianModel.lv + 1].proIdArr;
                    break;
                case GlobalBuildIndex.HSDZ:
                    var hushanDZModel = (HushanModel) getModel(HushanModel.NAME);
                    nowLab.text = hushanDZModel.lv + "";
                    afterLab.text = (hushanDZModel.lv + 1) + "";
                    needIdArr = configModel.HuShanLvupVODic[hushanDZModel.lv + 1].proIdArr;
                    break;
                case GlobalBuildIndex.JLZ:
                    var JLZModel = (JLZModel) getModel(HotFix_XXGame.models.JLZModel.NAME);
                    nowLab.text = JLZModel.lv + "";
                    afterLab.text = (JLZModel.lv + 1) + "";
                    needIdArr = configModel.JlzLvupVODic[JLZModel.lv + 1].proIdArr;
                    break;
                case GlobalBuildIndex.GETROLE:
                    var getroleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
                    nowLab.text = getroleModel.lv + "";
                    afterLab.text = (getroleModel.lv + 1) + "";
                    needIdArr = configModel.GetRoleLvupVODic[getroleModel.lv + 1].proIdArr;
                    break;
                // The backpack tracks its level in SetOutModel.backpackLv rather than in a lv
                // field.
                case GlobalBuildIndex.BACKPACK:
                    var backpackModel = (SetOutModel)getModel(SetOutModel.NAME);
                    nowLab.text = backpackModel.backpackLv + "";
                    afterLab.text = (backpackModel.backpackLv + 1) + "";
                    needIdArr = configModel.BackpackLvupVODic[backpackModel.backpackLv + 1].proIdArr;
                    break;
            }

            // Material ids come from the config row while the counts come from lvupNeedVO, so both
            // are matched by position. Each entry asks for one BuildLvUpResIcon under parentGrid.
            for (int i = 0; i < needIdArr.Length; i++)
            {
                BuildLvUpNeedMaterialsData data=new BuildLvUpNeedMaterialsData();

                data.itemVO = configModel.ItemVODic[needIdArr[i]];
                data.needNum = lvupNeedVO.proNumArr[i];
                data.haveNum = lvupNeedVO.hasProNumArr[i];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpNeedIconItem", parentGrid.transform, BuildLvUpResIcon.NAME, data));
                
            }
            
            SetBuildLvUpInfo();
        }
        
        //设置建筑升级属性加成
        private void SetBuildLvUpInfo()
        {
            // obj must hold a List<string> with at least one entry, because infoList[0] is read on
            // both branches.
            var infoList = lvupNeedVO.obj as List<string>;

            // Two or more lines switch to layout B; a single line uses layout A with only
            // infoList[0].
            if (infoList.Count>1)
            {
                objDic["obj_xiaoguo_A"].SetActive(false);
                objDic["obj_xiaoguo_B"].SetActive(true);
                objDic["obj_B_lab1"].GetComponent<UILabel>().text = infoList[0];

                // When obj2 is null, obj_B_lab2 and the icon keep whatever the prefab set.
                if (lvupNeedVO.obj2 != null)
                {
                    string str= infoList[1];
                    // The pattern accepts only an optional minus sign and digits. "-12" counts as
                    // an item id, while "+5%" is appended to the second line and the icon is
                    // hidden.
                    Regex reg=new Regex("^-?\\d+$");
                    if (!reg.IsMatch(lvupNeedVO.obj2.ToString()))
                    {
                        str += lvupNeedVO.obj2.ToString();
                        objDic["obj_B_icon"].SetActive(false);
                    }
                    else
                    {
                        objDic["obj_B_icon"].SetActive(true);
                        // A numeric obj2 is used as an ItemVODic key, so it must name a configured
                        // item. In this case the second line stays infoList[1] with no suffix.
                        var itemvo = configModel.ItemVODic[Convert.ToInt32(lvupNeedVO.obj2.ToString())];
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_B_icon"],itemvo);
                        objDic["obj_icon_name"].GetComponent<UILabel>().text = itemvo.name;
                    }

                    objDic["obj_B_lab2"].GetComponent<UILabel>().text = str;
                    
                    
                }
            }
            else
            {
                objDic["obj_xiaoguo_B"].SetActive(false);
                objDic["obj_xiaoguo_A"].SetActive(true);
                objDic["obj_A_lab"].GetComponent<UILabel>().text = infoList[0];
            }
        }

    }
}
