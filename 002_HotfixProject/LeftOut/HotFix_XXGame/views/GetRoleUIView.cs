/*
 * Runs a role-recruiting screen: it shows the roles held in three slots, refreshes them (free
 * while fewer than two refreshes are used, paid after that), upgrades the building and shows the
 * recruit odds. init and updateUI read GetRoleModel and ConfigModel and spawn a RoleItem under
 * each slot through CREAT_GAME_OBJ events. Button clicks either dispatch events or call
 * GetRoleService, and refreshHandler and buildLvupHandler then rebuild the slots or play the
 * level-up animation. During that animation, buildLvupHandler sets waitFrame, gameUpdate turns on
 * isMove so the four level labels follow Spine bones, and the completion callback rotates objList
 * and clears isMove.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using UnityEngine;
using AnimationState = Spine.AnimationState;
using Color = UnityEngine.Color;

namespace HotFix_XXGame.views
{
    public class GetRoleUIView : MVCSView, IGetRoleHandler, IRedPointWXGUI
    {
        public static string NAME = "GetRoleUIView";
 /// <summary>
 /// Frames to wait before the level-up labels start following the Spine bones. buildLvupHandler
 /// sets it to 1 and gameUpdate counts it down.
 /// </summary>
 private int waitFrame = 0;
        private GetRoleService getRoleService;
        private ConfigModel configModel;
        private GetRoleModel getRoleModel;
        private Dictionary<int, RoleVO> nowRoleDic;
        private GameModel gameModel;
        private GameObject objPos1;
        private GameObject objPos2;
        private GameObject objPos3;

        /// <summary>
        /// Slot parents obj_pos0..obj_pos2, in index order. updateUI and refreshHandler index this
        /// list with role dictionary keys, so key i must match slot i.
        /// </summary>
        public List<GameObject> objPosList;

        private RedPointModel _redPointModel;
        private RedPointService _redPointService;

        public GameObject lv1;
        public GameObject lv2;
        public GameObject lv3;
        public GameObject lv4;

        /// <summary>
        /// The four level labels, ordered by which bone each one follows in gameUpdate.
        /// lvupSineComplete rotates this list after every level-up, so the index no longer matches
        /// the lv1..lv4 fields.
        /// </summary>
        public List<GameObject> objList;
        /// <summary>
        /// True while the level-up animation moves the labels. lvupHandler ignores clicks while it
        /// is set.
        /// </summary>
        public bool isMove;

        private RedObj redObj;
  public override void addComponent(GameObject view)
        {
            view.AddComponent<GetRoleUIView>();
        }

        /// <summary>
        /// The models and slots are filled in before updateUI, because updateUI reads nowRoleDic
        /// and indexes objPosList.
        /// </summary>
        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "bgm_wenxian_duan", "bgm_wenxian" });
            Debug.Log("init+TOOOOOOOO********");
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            objPosList = new List<GameObject>();

            objPos1 = objDic["obj_pos0"];
            objPos2 = objDic["obj_pos1"];
            objPos3 = objDic["obj_pos2"];

            objPosList.Add(objPos1);
            objPosList.Add(objPos2);
            objPosList.Add(objPos3);

            nowRoleDic = getRoleModel.getRoleDic();

            updateUI(false);
            allAboutLvUp();
        }

        /// <summary>
        /// Fills the four level labels with the previous, current, next and next-but-one levels,
        /// and caps the last two at 50. For lv=1 the first label is empty and the others read 1, 2
        /// and 3. For lv=49 the last two both read 50.
        /// </summary>
        public void allAboutLvUp()
        {
            isMove = false;
            string lv = "";
            if (getRoleModel.lv > 1)
            {
                lv = NumToChinese.GetChineseNum(getRoleModel.lv - 1) + "级";
            }

            objDic["obj_text_lv1"].GetComponent<UILabel>().text = lv;
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(getRoleModel.lv) + "级";
            objDic["obj_text_lv3"].GetComponent<UILabel>().text =
                NumToChinese.GetChineseNum(getRoleModel.lv + 1 > 50 ? 50 : getRoleModel.lv + 1) + "级";
            objDic["obj_text_lv4"].GetComponent<UILabel>().text =
                NumToChinese.GetChineseNum(getRoleModel.lv + 2 > 50 ? 50 : getRoleModel.lv + 2) + "级";
            lv1 = objDic["obj_text_lv1"];
            lv2 = objDic["obj_text_lv2"];
            lv3 = objDic["obj_text_lv3"];
            lv4 = objDic["obj_text_lv4"];
            objList = new List<GameObject>();
            objList.Add(lv1);
            objList.Add(lv2);
            objList.Add(lv3);
            objList.Add(lv4);
        }

        /// <summary>
        /// Each listener added here must be removed in OnRemove, and the register call pairs with
        /// the logout call there.
        /// </summary>
        public override void OnRegister()
        {
            getRoleService.register(this);
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = closeHandler;
            UIEventListener.Get(objDic["obj_btn_change"]).onClick = refreshRoleHandler;
            UIEventListener.Get(objDic["obj_btn_lvup"]).onClick = lvupHandler;
            UIEventListener.Get(objDic["obj_btn_Help"]).onClick = HelpHandler;
            UIEventListener.Get(objDic["obj_btn_gl"]).onClick = glHandler;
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
        /// Maps the boxed int in evt.obj to a buildLvup argument: 0 and 1 pass through and any
        /// other value becomes 2. Events for other buildings are ignored.
        /// </summary>
        private void buildEnoughLvupHandler(GEvent evt)
        {
            LvupNeedVO buildLvupVO = (LvupNeedVO)evt.data;
            if (buildLvupVO.buildIndex == GlobalBuildIndex.GETROLE)
            {
                int needIndex = (int)buildLvupVO.obj;
                if (needIndex == 0)
                {
                    getRoleService.buildLvup(0);
                }
                else if (needIndex == 1)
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
        /// evt.data must be a boxed int slot index. The slot's spawned children are destroyed and
        /// its obj_zm effect plays animation "1" once on track 0. The track is cleared first so the
        /// animation restarts from the beginning.
        /// </summary>
        private void updateAnimation(GEvent evt)
        {
            int pos = (int)evt.data;
            NGUITools.DestroyChildren(objDic["obj_pos" + pos].transform);
            objDic["obj_zm" + pos].SetActive(true);
            var spine = objDic["obj_zm" + pos].GetComponent<SkeletonAnimation>();
            spine.state.ClearTrack(0);
            spine.state.SetAnimation(0, "1", false);
        }

        /// <summary>
        /// The checks run in order: an animation is already running, needBuildLvup returns null
        /// (top level reached), or the level already equals the DaDianModel level. Each failed
        /// check stops with a toast or silently. Otherwise the need VO is tagged and the upgrade
        /// dialog opens.
        /// </summary>
        private void lvupHandler(GameObject btn)
        {
            if (isMove)
            {
                return;
            }

            LvupNeedVO lvupNeedVO = getRoleModel.needBuildLvup();

            if (lvupNeedVO == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }

            DaDianModel daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            if (getRoleModel.lv == daDianModel.lv)
            {
                var str = "建筑等级已达上限，请先提升大殿等级";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            lvupNeedVO.buildIndex = GlobalBuildIndex.GETROLE;
            var arr = new List<string>();
            arr.Add(getLanguage("ZMDZ_LVUPMSG"));
            lvupNeedVO.obj =arr;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform, UPupgradeUIView.NAME,
                    lvupNeedVO));
        }

        /// <summary>
        /// There is a cap of 100 refreshes; the same 100 - refreshNum figure is shown by updateUI.
        /// From refreshNum 2 on, the cost is 50 + (refreshNum + 1) * 30; for refreshNum=3 that is
        /// 170, and the refresh is refused if money is below it. With one refresh used, the
        /// free-refresh red point is removed before this refresh.
        /// </summary>
        private void refreshRoleHandler(GameObject btn)
        {
            if (100 - getRoleModel.refreshNum == 0)
            {
                //提示今日已刷新满
                var str = "今日刷新次数已满";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            if (getRoleModel.refreshNum >= 2)
            {
                if (50 + (getRoleModel.refreshNum + 1) * 30 >
                    gameModel.money)
                {
                    Debug.Log("灵石不足");
                    var str = "灵石不足，无法刷新";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                    return;
                }
            }
            else if (getRoleModel.refreshNum == 1)
            {
                _redPointService.RemoveRedPoint(RedPointType.WXGFree);
            }

            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 4);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOINABATCH);
            getRoleService.refreshRole(0);
        }

        private void HelpHandler(GameObject go)
        {
            var str1 = getLanguage("ZMDZHELP1");
            var str2 = getLanguage("ZMDZHELP2");
            string str = str1 + "\n\n" + str2;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str);
        }

        /// <summary>
        /// Each randomArr entry is divided by 1000 and shown as a percent, so 12345 becomes
        /// 12.345%. The next-level column is added only below level 50, so the lv + 1 index is
        /// never read at the cap.
        /// </summary>
        private void glHandler(GameObject go)
        {
            int[] randomArr = configModel.getRoleLvupVOArr[getRoleModel.lv].randomArr;
            objDic["obj_glPanel"].SetActive(true);
            string gl = "绝世无双（绝）：" + randomArr[0] / 1000f + "%";
            string gl1 = "神妒鬼羡（神）：" + randomArr[1] / 1000f + "%";
            string gl2 = "天纵之才（天）：" + randomArr[2] / 1000f + "%";
            string gl3 = "出类拔萃（卓）：" + randomArr[3] / 1000f + "%";
            string gl4 = "平平无奇（凡）：" + randomArr[4] / 1000f + "%";

            if (getRoleModel.lv < 50)
            {
                int[] randomArr1 = configModel.getRoleLvupVOArr[getRoleModel.lv + 1].randomArr;
                gl = gl + "（下一等级：" + randomArr1[0] / 1000f + "%)";
                gl1 = gl1 + "（下一等级：" + randomArr1[1] / 1000f + "%)";
                gl2 = gl2 + "（下一等级：" + randomArr1[2] / 1000f + "%)";
                gl3 = gl3 + "（下一等级：" + randomArr1[3] / 1000f + "%)";
                gl4 = gl4 + "（下一等级：" + randomArr1[4] / 1000f + "%)";
            }

            string glText = gl + "\n\n" + gl1 + "\n\n" + gl2 + "\n\n" + gl3 + "\n\n" + gl4;
            objDic["obj_gltext"].GetComponent<UILabel>().text = glText;
        }

        private void closeGlPanel(GameObject obj)
        {
            objDic["obj_glPanel"].SetActive(false);
        }

        /// <summary>
        /// The main UI is requested before this view destroys its own GameObject.
        /// </summary>
        private void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 8);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI,
                new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            Destroy(gameObject);
        }

        /// <summary>
        /// DestroyImmediate is used because updateUI, called a few lines later, counts the slot's
        /// children in the same frame. A deferred Destroy would still leave the old item there, and
        /// the slot would be skipped. GetComponentsInChildren includes the slot itself, so Length
        /// &gt; 1 means the slot has a child.
        /// </summary>
        public void refreshHandler(Dictionary<int, RoleVO> roleDic)
        {
            for (int i = 0; i < objPosList.Count; i++)
            {
                if (objPosList[i].GetComponentsInChildren<Transform>(true).Length > 1)
                {
                    DestroyImmediate(objPosList[i].transform.GetChild(0).gameObject);
                }

                objDic["obj_zm" + i].SetActive(false);
            }

            nowRoleDic = roleDic;
            updateUI(true);
        }

        /// <summary>
        /// Starts the level-up Spine at normal speed and attaches the colour-event and completion
        /// callbacks to this play's track entry. isMove is not set here: waitFrame lets gameUpdate
        /// turn it on one frame later.
        /// </summary>
        public void buildLvupHandler(int lv)
        {
            objDic["obj_lvSpine"].SetActive(true);

            TrackEntry track = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state
                .SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 1;
            track.Complete += lvupSineComplete;
            track.Event += lvupSpineEvent;
            waitFrame = 1;
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, (20003, lv));
        }

        /// <summary>
        /// On the Spine "color" event, the three labels after objList[0] get new font sizes and
        /// colours, with index 2 enlarged to 27.
        /// </summary>
        public void lvupSpineEvent(TrackEntry trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "color")
            {
                objList[1].GetComponent<UILabel>().fontSize = 22;
                objList[1].GetComponent<UILabel>().color = new Color(227f / 255f, 207f / 255f, 172f / 255f);
                objList[2].GetComponent<UILabel>().fontSize = 27;
                objList[2].GetComponent<UILabel>().color = new Color(245f / 255f, 226f / 255f, 190f / 255f);
                objList[3].GetComponent<UILabel>().fontSize = 22;
                objList[3].GetComponent<UILabel>().color = new Color(180f / 255f, 165f / 255f, 158f / 255f);
            }
        }

        /// <summary>
        /// Moves the first label to the end of objList, so the labels keep their order for the next
        /// level-up. The Spine is then reset and frozen: first frame, TimeScale 0, track cleared.
        /// The label now at the end shows lv + 2, or stays empty past 50.
        /// </summary>
        private void lvupSineComplete(TrackEntry trackEntry)
        {
            isMove = false;
            GameObject obj0 = objList[0];
            objList.RemoveAt(0);
            objList.Add(obj0);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 0;
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.ClearTrack(0);
            if (getRoleModel.lv + 2 <= 50)
            {
                objList[3].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(getRoleModel.lv + 2) + "级";
            }
            else
            {
                objList[3].GetComponent<UILabel>().text = "";
            }
        }

        /// <summary>
        /// Bone positions are copied only while isMove is set. Because the waitFrame countdown
        /// comes after that check, labels start following on the frame after isMove turns on.
        /// </summary>
        protected override void gameUpdate()
        {
            if (isMove)
            {
                Skeleton spine = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().skeleton;

                objList[0].transform.position = spine.FindBone("www")
                    .GetWorldPosition(objDic["obj_lvSpine"].transform);
                objList[1].transform.position = spine.FindBone("qqq")
                    .GetWorldPosition(objDic["obj_lvSpine"].transform);
                objList[2].transform.position = spine.FindBone("ddd")
                    .GetWorldPosition(objDic["obj_lvSpine"].transform);
                objList[3].transform.position = spine.FindBone("fff")
                    .GetWorldPosition(objDic["obj_lvSpine"].transform);
            }

            if (waitFrame > 0)
            {
                waitFrame--;
                if (waitFrame == 0)
                {
                    isMove = true;
                }
            }
        }

        /// <summary>
        /// Only time is shown; it is cast to whole units before formatting.
        /// </summary>
        public void nextRefreshTimeHandler(float time, float allTime)
        {
            objDic["obj_txt_time"].GetComponent<UILabel>().text = " " + TimeNumToStr.getTimeStr((int)time);
        }

        public void getRoleHandler(RoleVO roleVO, int moneyType, int money, Dictionary<int, RoleVO> roleDic)
        {
        }

        /// <summary>
        /// A slot is filled only when the role is present, in the hall (inZMDZ == 1) and the slot
        /// has no child yet. Repeated calls therefore do not duplicate items. Of the roles spawned
        /// in this pass, the last one in key order with zizhi above 4 gets one extra showcase UI
        /// after the loop.
        /// </summary>
        private void updateUI(bool isRefresh)
        {
            RoleVO animRoleVO = null;
            for (int i = 0; i < configModel.maxGetRoleNum; i++)
            {
                if (nowRoleDic.ContainsKey(i) && nowRoleDic[i] != null && nowRoleDic[i].inZMDZ == 1 &&
                    objPosList[i].GetComponentsInChildren<Transform>(true).Length <= 1)
                {
                    if (nowRoleDic[i].zizhi > 4)
                    {
                        animRoleVO = nowRoleDic[i];
                    }

                    GetRoleData getRoleData = new GetRoleData();
                    getRoleData.roleVO = nowRoleDic[i];
                    getRoleData.weizhi = nowRoleDic[i].inZMDZPos;
                    getRoleData.isRefresh = isRefresh;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui/getRole/RoleItem", objPosList[i].transform, RoleItem.NAME,
                            getRoleData));
                }
            }

            objDic["obj_lab_change"].GetComponent<UILabel>().text =
                "" + (100 - getRoleModel.refreshNum);

            // The cost shown here uses the same formula as refreshRoleHandler. For refreshNum=2 it
            // shows 140; below 2 the free label is shown instead.
            if (getRoleModel.refreshNum >= 2)
            {
                objDic["obj_xiaohaoSp"].SetActive(true);
                objDic["obj_lab_mianfei"].SetActive(false);
                int costMoney = 50 +
                                (getRoleModel.refreshNum + 1) * 30;
                objDic["obj_lab_xiaohao"].GetComponent<UILabel>().text = "" + costMoney;
            }
            else
            {
                objDic["obj_lab_xiaohao"].GetComponent<UILabel>().text = "" + 0;
                objDic["obj_lab_mianfei"].SetActive(true);
                objDic["obj_xiaohaoSp"].SetActive(false);
            }

            if (animRoleVO != null)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/getRole/xiyouRoleSpineUI", uiCanvas.transform,
                        xiyouRoleSpineUI.NAME, animRoleVO));
            }
        }

        public RedObj getSXBtn()
        {
            return redObj;
        }

        /// <summary>
        /// Shows the red point when the model currently holds a WXGFree entry, and hides it
        /// otherwise.
        /// </summary>
        protected override void ShowRedPoint()
        {
            objDic["obj_redPoint"].SetActive(_redPointModel.CurRedPointDatas.ContainsKey(RedPointType.WXGFree.ToString()));
        }

        /// <summary>
        /// Only WXGFree updates change this view's red point; events with other ids are ignored.
        /// </summary>
        private void RefreshRedPoint(GEvent obj)
        {
            RedPointUtil util = (RedPointUtil)obj.data;
            if (util.RedPointData.Id != RedPointType.WXGFree.ToString()) return;
            objDic["obj_redPoint"].SetActive(util.IsShow);
        }
    }
}
