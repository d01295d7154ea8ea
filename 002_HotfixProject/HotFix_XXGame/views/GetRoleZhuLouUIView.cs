/*
 * Drives a panel with three role slots, a refresh button with a remaining-count and cost label, a
 * building-level label with level-up effects, a probability panel and a red point. init resolves
 * models and services through the framework, caches the three slot parents from objDic, takes the
 * current role dictionary from GetRoleModel and fills the slots, then dispatches a run of numbered
 * XSYD events aimed at transforms in the built hierarchy. OnRegister registers the view with
 * GetRoleService and wires buttons and global events; OnRemove logs out of the service and drops
 * the event listeners. Level-up requests leave through a BuildLvUpUI prefab, refreshes through
 * GetRoleService.refreshRole, and isMove blocks the level-up button while it is true.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
    /// <summary>
    /// Also serves as the red-point view for the WXGFree type, through ShowRedPoint and the
    /// REFRESH_RED_POINT listener.
    /// </summary>
    public class GetRoleZhuLouUIView : MVCSView, IGetRoleHandler, IRedPointWXGUI
    {


        public static string NAME = "GetRoleZhuLouUIView";

        GetRoleService getRoleService;
        ConfigModel configModel;
        GetRoleModel getRoleModel;
        /// <summary>
        /// Slot index to role. It starts as the model's dictionary and refreshHandler replaces it
        /// whole; updateUI reads keys 0 to maxGetRoleNum-1.
        /// </summary>
        Dictionary<int, RoleVO> nowRoleDic;
        GameModel gameModel;

        private GameObject objPos1;
        private GameObject objPos2;
        private GameObject objPos3;
        /// <summary>
        /// Slot parents in the order obj_pos0, obj_pos1, obj_pos2, so index i lines up with
        /// nowRoleDic key i and with obj_zm{i}. updateUI indexes this list up to
        /// configModel.maxGetRoleNum, so that value must not be above three.
        /// </summary>
        public List<GameObject> objPosList;
        
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<GetRoleZhuLouUIView>();
        }

        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[]{"", "bgm_wenxian"});
            Debug.Log("init+TOOOOOOOO********");
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);

            // The list is rebuilt on every init, so the slots always come from this instance's
            // objDic.
            objPosList = new List<GameObject>();
            objPos1 = objDic["obj_pos0"];
            objPos2 = objDic["obj_pos1"];
            objPos3 = objDic["obj_pos2"];
            objPosList.Add(objPos1);
            objPosList.Add(objPos2);
            objPosList.Add(objPos3);

            nowRoleDic=getRoleModel.getRoleDic();
            // false marks the items built here as an initial fill rather than a refresh.
            updateUI(false);

            allAboutLvUp();
            InitLvStatusUI();

            // Each event pairs a step number with a transform found by full path under uiCanvas.
            // Find returns null when a path does not match, and that null is passed on in the
            // event as it is. The obj_pos paths only resolve once RoleItem(Clone) children exist
            // under the slots. Some targets are used twice: 1 and 5 share obj_pos0, 2 and 6 share
            // obj_pos1, 3 and 7 share obj_pos2.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(8, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_zsy_bottom_typeGroup/obj_btn_close")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(7, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos2/RoleItem(Clone)/Panel/obj_man_0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(6, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos1/RoleItem(Clone)/Panel/obj_man_0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(4, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_change")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(3, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos2/RoleItem(Clone)/Panel/obj_man_0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(2, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos1/RoleItem(Clone)/Panel/obj_man_0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(1, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos0/RoleItem(Clone)/Panel/obj_man_0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(5, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos0/RoleItem(Clone)/Panel/obj_man_0")));
        }


        public bool isMove = false;
        /// <summary>
        /// Clears isMove and writes the current building level as Chinese numerals plus the level
        /// suffix. lvupSpineEvent writes the same label again when a level-up animation fires its
        /// color event.
        /// </summary>
        public void allAboutLvUp()
        {
            isMove = false;
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(getRoleModel.lv) + "级";
        }
        private RedObj redObj;
        public override void OnRegister()
        {
            // Paired with logout in OnRemove. Without it the view is not registered with the
            // service.
            getRoleService.register(this);
            UIEventListener.Get(objDic["obj_btn_change"]).onClick=refreshRoleHandler;
            UIEventListener.Get(objDic["obj_btn_lvup"]).onClick = lvupHandler;
            UIEventListener.Get(objDic["obj_btn_Help"]).onClick=HelpHandler;
            UIEventListener.Get(objDic["obj_btn_gl"]).onClick = glHandler;
            // Clicking the mask behind the probability panel closes it.
            UIEventListener.Get(objDic["obj_zsy_bl_mask1"]).onClick = closeGlPanel;
            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.GETROLE_SUCC_UPDATE_MSG, updateAnimation);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override void OnRemove()
        {
            getRoleService.logout(this);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.GETROLE_SUCC_UPDATE_MSG, updateAnimation);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }


        /// <summary>
        /// Acts only on payloads tagged GETROLE. vo.obj is unboxed as an int slot index: 0 and 1
        /// pass straight through, and any other value, negatives included, becomes 2.
        /// </summary>
        private void buildEnoughLvupHandler(GEvent evt)
        {
            LvupNeedVO vo = (LvupNeedVO)evt.data;
            if (vo.buildIndex == GlobalBuildIndex.GETROLE)
            {
                int index =(int)vo.obj;
                if (index == 0)
                {
                    getRoleService.buildLvup(0);
                }
                else if (index == 1)
                {
                    getRoleService.buildLvup(1);
                }
                else
                {
                    getRoleService.buildLvup(2);
                }
            }
        }

        /// <summary>
        /// evt.data is a slot index. The slot's RoleItem children are removed and obj_zm{index} is
        /// shown, with animation "1" played once on a cleared track 0. refreshHandler hides the
        /// same object again.
        /// </summary>
        private void updateAnimation(GEvent evt)
        {
            int index = (int)evt.data;
            NGUITools.DestroyChildren(objDic["obj_pos" + index].transform);
            objDic["obj_zm" + index].SetActive(true);

            Spine.Unity.SkeletonAnimation spine = objDic["obj_zm" + index].GetComponent<Spine.Unity.SkeletonAnimation>();
            spine.state.ClearTrack(0);
            spine.state.SetAnimation(0, "1", false);
        }

        /// <summary>
        /// The checks run in order: isMove set, no next level (needBuildLvup returned null), then
        /// building level equal to DaDianModel's level. Each failure ends the handler, and all but
        /// the first show a toast. Only when all pass is the VO tagged GETROLE, given a one-line
        /// localized message list and sent to the BuildLvUpUI prefab.
        /// </summary>
        void lvupHandler(GameObject btn)
        {
            if (isMove)
            {
                return;
            }
            LvupNeedVO vo = getRoleModel.needBuildLvup();
            if (vo == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }

            DaDianModel daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            if (getRoleModel.lv == daDianModel.lv)
            {
                string msg2 = "建筑等级已达上限，请先提升大殿等级";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg2);
                return;
            }
            vo.buildIndex = GlobalBuildIndex.GETROLE;
            List<string> msg = new List<string>();
            msg.Add(getLanguage("ZMDZ_LVUPMSG"));
            vo.obj = msg;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform,
                UPupgradeUIView.NAME, vo, false, 1));
        }

        /// <summary>
        /// 100 minus refreshNum is the number of refreshes left, so the first check stops at
        /// exactly 100 used. The first two refreshes are free. From refreshNum 2 the cost is 50 +
        /// (refreshNum+1)*30, so 2 costs 140 and 3 costs 170, checked against gameModel.money. At
        /// refreshNum 1 the last free refresh is being spent, so the WXGFree red point is removed.
        /// </summary>
        void refreshRoleHandler(GameObject btn)
        {
            if (100-getRoleModel.refreshNum == 0)
            {
                string msg = "今日刷新次数已满";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                return;
            }
            if (getRoleModel.refreshNum >= 2)
            {
                int rmb = 50 + (getRoleModel.refreshNum + 1) * 30;
                if (rmb > gameModel.money)
                {
                    Debug.Log("灵石不足");
                    string msg = "灵石不足，无法刷新";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                    return;
                }
            }
            else if (getRoleModel.refreshNum == 1)
            {
                _redPointService.RemoveRedPoint(RedPointType.WXGFree);
            }
           
            // Clears XSYD step 4, which init aimed at obj_btn_change.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 4);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOINABATCH);
            getRoleService.refreshRole(0);
        }

        void HelpHandler(GameObject go)
        {
        
            var msg=getLanguage("ZMDZHELP1");
            var msg2 = getLanguage("ZMDZHELP2");
            var msgs = msg + "\n\n" + msg2;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, msgs);
        }

        /// <summary>
        /// Each randomArr value is divided by 1000 and shown as a percent, so 12500 becomes 12.5%.
        /// Indexes 0 to 4 are read, so each array needs at least five entries. Below level 50 the
        /// next level's odds are added, which needs a config entry for lv+1.
        /// </summary>
        void glHandler(GameObject go)
        {
            int[] ints = configModel.GetRoleLvupVODic[getRoleModel.lv].randomArr;
            objDic["obj_glPanel"].SetActive(true);
            string msg1 = "绝世无双（绝）：" + (ints[0]/1000f) + "%";
            string msg2 = "神妒鬼羡（神）：" + (ints[1]/ 1000f) + "%";
            string msg3 = "天纵之才（天）：" + (ints[2] /1000f) + "%";
            string msg4 = "出类拔萃（卓）：" + (ints[3] / 1000f) + "%";
            string msg5 = "平平无奇（凡）：" + (ints[4] / 1000f) + "%";
            if (getRoleModel.lv < 50)
            {
               var ints2 = configModel.GetRoleLvupVODic[getRoleModel.lv+1].randomArr;
                msg1 = msg1 + "（下一等级：" + (ints2[0] /1000f) + "%)";
                msg2 = msg2 + "（下一等级：" + (ints2[1] /1000f) + "%)";
                msg3 = msg3 + "（下一等级：" + (ints2[2] /1000f) + "%)";
                msg4 = msg4 + "（下一等级：" + (ints2[3] /1000f) + "%)";
                msg5 = msg5 + "（下一等级：" + (ints2[4] /1000f) + "%)";
            }
            string finalMsg=msg1+"\n\n" + msg2+ "\n\n" + msg3 + "\n\n" + msg4+ "\n\n" + msg5;
            objDic["obj_gltext"].GetComponent<UILabel>().text = finalMsg;
        }

        void closeGlPanel(GameObject obj)
        {
            objDic["obj_glPanel"].SetActive(false);
        }

        /// <summary>
        /// Clears XSYD step 8, asks for the main UI to be opened, then destroys this view's
        /// GameObject.
        /// </summary>
        void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 8);

            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform,
            MainUIView.NAME, null, true, 1));
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// GetComponentsInChildren includes the slot itself, so a count above 1 means it already
        /// holds an item. DestroyImmediate matters here: updateUI runs in the same frame and only
        /// creates an item when its own child check finds the slot empty. A deferred Destroy would
        /// leave the old child counted, and the new item would be skipped.
        /// </summary>
        public void refreshHandler(Dictionary<int, RoleVO> roleDic)
        {
            for (int i = 0; i < objPosList.Count; i++)
            {
                if (objPosList[i].GetComponentsInChildren<Transform>(true).Length > 1)
                {
                    GameObject.DestroyImmediate(objPosList[i].transform.GetChild(0).gameObject);
                }
                objDic["obj_zm" + i].SetActive(false);
            }
            nowRoleDic = roleDic;
            updateUI(true);
        }
        /// <summary>
        /// Plays the level-up animation "1" once at normal speed. Its Complete callback clears
        /// isMove, and its color event rewrites the level label. InitLvStatusUI re-evaluates the
        /// ready effect for the new level.
        /// </summary>
        public void buildLvupHandler(int lv)
        {
            objDic["obj_lvSpine"].SetActive(true);
            Spine.TrackEntry entry = objDic["obj_lvSpine"].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<Spine.Unity.SkeletonAnimation>().state.TimeScale=1.0f;
            entry.Complete += lvupSineComplete;
            entry.Event += lvupSpineEvent;
            InitLvStatusUI();

            dispatchEvent(GlobalEvent.CJ_INFO_SEND, (20003,lv));
        }

        public void lvupSpineEvent(Spine.TrackEntry trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "color")
            {
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(getRoleModel.lv) + "级";
            }
        }
        private void lvupSineComplete(Spine.TrackEntry trackEntry)
        {
            isMove = false;
        }

        /// <summary>
        /// A null VO means there is no next level, so both indicators are hidden. Otherwise
        /// validUpdate turns false at the first required amount above the held amount: needing
        /// [10,5] while holding [10,3] fails on index 1. It is forced back to true when
        /// gameModel.rmb covers bq_rmb. The fire effect shows when true and the sprite shows when
        /// false. The loop length comes from the lv+1 config's proIdArr, so the VO arrays must be
        /// at least that long.
        /// </summary>
        private void InitLvStatusUI()
        {
            var vo =getRoleModel.needBuildLvup();
            bool validUpdate = true;
            if (vo != null)
            {
                int[] proid = configModel.GetRoleLvupVODic[getRoleModel.lv + 1].proIdArr;
                int[] pronum = vo.proNumArr;
                for (int i = 0; i < proid.Length; i++)
                {
                    if (pronum[i] > vo.hasProNumArr[i])
                    {
                        validUpdate = false;
                        break;
                    }
                }

                if (gameModel.rmb >= vo.bq_rmb)
                {
                    validUpdate = true;
                }

                objDic["obj_lvSpine_huo"].SetActive(validUpdate);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !validUpdate;
            }
            else
            {
                objDic["obj_lvSpine_huo"].SetActive(false);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
            }

        }

        public void nextRefreshTimeHandler(float time,float allTime)
        {
            // time is truncated to int before formatting, and a leading space is added.
            objDic["obj_txt_time"].GetComponent<UILabel>().text = " " + TimeNumToStr.getTimeStr((int)time, false);
        }

   

        public void getRoleHandler(RoleVO roleVO, int moneyType, int money, Dictionary<int, RoleVO> roleDic)
        {
          
        }

        /// <summary>
        /// Adds a RoleItem only for slots whose entry exists, is non-null, has inZMDZ 1 and whose
        /// parent is still empty, so items already in place are kept. Afterwards the counter shows
        /// 100 minus refreshNum. From refreshNum 2 the cost is shown with the same formula as
        /// refreshRoleHandler: refreshNum 4 shows 96 left and a cost of 200. Below 2 the free label
        /// is shown and the cost reads 0.
        /// </summary>
        void updateUI(bool isRefresh)
        {
            for (int i = 0; i < configModel.maxGetRoleNum; i++)
            {
                if (nowRoleDic.ContainsKey(i) && nowRoleDic[i] != null)
                {
                    if (nowRoleDic[i].inZMDZ == 1)
                    {
                        if (objPosList[i].GetComponentsInChildren<Transform>(true).Length <= 1)
                        {
                            GetRoleData vo = new GetRoleData();
                            vo.roleVO = nowRoleDic[i];
                            vo.weizhi = nowRoleDic[i].inZMDZPos;
                            vo.isRefresh = isRefresh;
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/getRole/RoleItem", objPosList[i].transform, RoleItem.NAME, vo, false));
                        }
                    }
                }
                
            }
            objDic["obj_lab_change"].GetComponent<UILabel>().text = "" +(100-getRoleModel.refreshNum);
            if (getRoleModel.refreshNum >= 2)
            {
                objDic["obj_xiaohaoSp"].SetActive(true);
                objDic["obj_lab_mianfei"].SetActive(false);
                int rmb = 50 + (getRoleModel.refreshNum + 1) * 30;
                objDic["obj_lab_xiaohao"].GetComponent<UILabel>().text = rmb.ToString();
            }
            else
            {
                objDic["obj_lab_xiaohao"].GetComponent<UILabel>().text =0.ToString();
                objDic["obj_lab_mianfei"].SetActive(true);
                objDic["obj_xiaohaoSp"].SetActive(false);
            }
        }

        public RedObj getSXBtn()
        {
            return redObj;
        }

        /// <summary>
        /// The dot is visible exactly while the model's current data holds the WXGFree key.
        /// </summary>
        protected override void ShowRedPoint()
        {
            objDic["obj_redPoint"].SetActive(
                _redPointModel.CurRedPointDatas.ContainsKey(RedPointType.WXGFree.ToString()));
        }

        /// <summary>
        /// Ignores a null event or payload and any red point other than WXGFree. The payload is
        /// cast to RedPointUtil, and its IsShow flag sets the dot.
        /// </summary>
        void RefreshRedPoint(GEvent obj)
        {
            if (obj == null || obj.data == null)
            {
                return;
            }

            var eventData = (RedPointUtil)obj.data;
            if (eventData.RedPointData.Id != RedPointType.WXGFree.ToString())
            {
                return;
            }

            objDic["obj_redPoint"].SetActive(eventData.IsShow);
        }
    }

    /// <summary>
    /// Payload handed to each RoleItem through CreatObjVO. weizhi is copied from the role's
    /// inZMDZPos, and isRefresh comes from updateUI's argument.
    /// </summary>
    public class GetRoleData
    {
        public RoleVO roleVO;
        public int weizhi;
        public bool isRefresh;
    }
}
