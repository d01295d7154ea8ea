/*
 * Drives the ZhengDian panel: it shows the hall level and whether a level-up is possible, lists
 * the disciples from NewRoleModel sorted by one of two keys, and starts the level-up flow.
 * GetRoleList fills m_ListCoroutine and clears the grid. gameUpdate then creates the DDRoleItem
 * entries a few at a time across ticks and, once all are placed, dispatches XSYD steps for two of
 * them. onLvup opens a BuildLvUp popup, and a BUILD_ENOUGH_LVUP reply tagged ZDMAIN is forwarded
 * to DaDianService, which this view registers with. The public buildLvupHandler plays the level-up
 * animation and refreshes the labels, while red point, role and sort-popup handlers keep the rest
 * current.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using Spine;
using Spine.Unity;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class DDZhengDianUIView : MVCSView, IDaDianBackHandlerToUI
    {
        public static string NAME = "DDZhengDianUIView";

        private GameModel m_gameModel;
        private DaDianModel m_DaDianModel;
        private DaDianService m_DaDianService;
        private DDWoDiService m_wodiService;
        private ConfigModel m_configModel;
        /// <summary>
        /// Disciples in display order. GetRoleList rebuilds it and gameUpdate walks it with
        /// curIndex, so its order is the order in which items appear in the grid.
        /// </summary>
        private List<RoleVO> m_ListCoroutine;
        
        /// <summary>
        /// First disciple of the sorted list, or null when the list is empty. roleExpChangeHandler
        /// and stateChangeHandler compare incoming roles against it by DBId.
        /// </summary>
        private RoleVO curRoleVo;
        private NewRoleModel _newRoleModel;
        /// <summary>
        /// Sort key: 1 sorts by zizhi and any other value (the popup sets 2) sorts by lv, both
        /// descending.
        /// </summary>
        public int paixuIndex;
        /// <summary>
        /// While this is true, onLvup ignores clicks. The completion of the level-up animation
        /// clears it.
        /// </summary>
        public bool isMove;

        public Transform parent;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDZhengDianUIView>();
        }

        /// <summary>
        /// GetRoleList needs parent, paixuIndex and the models, so those are set first.
        /// InitLvStatusUI runs last, after the XSYD steps are dispatched.
        /// </summary>
        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_DaDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            m_DaDianService = getService(DaDianService.NAME) as DaDianService;
            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;

            parent = objDic["obj_zhengdian_grid"].transform;
            isMove = false;
            paixuIndex = 1;

            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_DaDianModel.lv) + "级";

            m_ListCoroutine = new List<RoleVO>();
            GetRoleList();
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29001);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10, null));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(11, objDic["obj_lvup"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(21, objDic["obj_lvup"].transform));
            // Steps 13 and 23 target the close button of the hosting DDMainUI, whose closeHandler
            // removes them again.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(13, uiCanvas.transform.Find("DDMainUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_close")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(23, uiCanvas.transform.Find("DDMainUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_close")));
            InitLvStatusUI();
        }

        public override void OnRegister()
        {
            // The DaDianService registration is undone by logout in OnRemove, and every listener
            // added below is removed there too.
            m_DaDianService.register(this);
            UIEventListener.Get(objDic["obj_lvup"]).onClick = onLvup;
            UIEventListener.Get(objDic["obj_help"]).onClick = onHelp;
            UIEventListener.Get(objDic["obj_pop"]).onClick = onPoplist;
            UIEventListener.Get(objDic["obj_zhizhi"]).onClick = OnSelectZizhi;
            UIEventListener.Get(objDic["obj_jingjie"]).onClick = OnSelectJingjie;
            UIEventListener.Get(objDic["obj_zsy_bl_shaixuanMask"]).onClick = OnMaskClick;
            UIEventListener.Get(objDic["obj_btn_other"]).onClick = onOtherHandler;
            addEventListener(GlobalEvent.ROLE_EXP_CHANG, roleExpChangeHandler);
            addEventListener(GlobalEvent.DELETE_ONE_ROLE, updateUIHandler);
            addEventListener(GlobalEvent.ADD_ROLE, updateUIHandler);
            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, stateChangeHandler);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override void OnRemove()
        {
            // Emptying the list makes gameUpdate return at once, so no more items are created
            // after removal.
            m_ListCoroutine.Clear();
            m_DaDianService.logout(this);
            removeEventListener(GlobalEvent.DELETE_ONE_ROLE, updateUIHandler);
            removeEventListener(GlobalEvent.ADD_ROLE, updateUIHandler);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, stateChangeHandler);
            removeEventListener(GlobalEvent.ROLE_EXP_CHANG, roleExpChangeHandler);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override int depth()
        {
            return 3;
        }

        /// <summary>
        /// Plays animation 1 once on track 0 of obj_lvSpine and hooks its callbacks. The level and
        /// disciple-count labels change later, on the animation's color event. InitLvStatusUI
        /// refreshes the readiness indicators at once, and the (20001, lv) tuple goes out as
        /// CJ_INFO_SEND data.
        /// </summary>
        public void buildLvupHandler(int lv)
        {
            objDic["obj_lvSpine"].SetActive(true);
            TrackEntry trackIndex = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            trackIndex.Complete += lvupSineComplete;
            trackIndex.Event += lvupSpineEvent;
            InitLvStatusUI();
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, (20001, lv));
        }

        public void lvupSpineEvent(TrackEntry trackIndex, Spine.Event e)
        {
            // Only the event named color updates the labels, so the new level appears at that
            // point of the animation rather than at its start.
            if (e.Data.Name == "color")
            {
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_DaDianModel.lv) + "级";
                objDic["obj_roleNum"].GetComponent<UILabel>().text = "弟子人数:" + m_ListCoroutine.Count + "/" + m_DaDianModel.MaxRoleNum;
            }
        }

        private void lvupSineComplete(TrackEntry trackEntry)
        {
            isMove = false;
        }

        private void updateUIHandler(GEvent gEvent)
        {
            GetRoleList();
            InitRoleUI();
        }

        private void buildEnoughLvupHandler(GEvent evt)
        {
            // evt.data must be a LvupNeedVO, and data for other buildings is ignored. Its obj must
            // box an int: the upgrade type that the log line labels 0, 1 and 2.
            LvupNeedVO lvupNeedVO = (LvupNeedVO)evt.data;
            if (lvupNeedVO.buildIndex != GlobalBuildIndex.ZDMAIN)
            {
                return;
            }
            int lvupType = (int)lvupNeedVO.obj;
            Debug.Log("0资源升级 1钻石 2补齐++++" + lvupType);
            m_DaDianService.buildLvup(lvupType);
        }

        private void roleExpChangeHandler(GEvent gEvent)
        {
            RoleVO rolevo = gEvent.data as RoleVO;
            if (rolevo == null)
            {
                return;
            }
            // Only experience changes of the current disciple matter; Equals compares the two DBId
            // values.
            if (curRoleVo != null && Equals(rolevo.DBId, curRoleVo.DBId))
            {
                showExpProgressBar();
            }
        }

        private void stateChangeHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            RoleVO rolevo = gEvent.data as RoleVO;
            if (curRoleVo != null && rolevo.DBId == curRoleVo.DBId)
            {
            }
        }

        private void onOtherHandler(GameObject btn)
        {
            Debug.Log("宗门事务");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/DDZongMenShiWuUI", uiCanvas.transform, DDZongMenShiWuUIView.NAME, null, false));
        }

        private void onLvup(GameObject go)
        {
            if (isMove)
            {
                return;
            }
            // A null result from needBuildLvup is treated as the top level. Otherwise the config
            // dictionary must hold an entry for lv + 1, which supplies the new disciple cap and
            // the building names.
            LvupNeedVO lvupNeedVO = m_DaDianModel.needBuildLvup();
            if (lvupNeedVO == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }


            ConfigModel config = (ConfigModel)getModel(ConfigModel.NAME);
            int maxpersonnum = config.DaDianLvupVODic[m_DaDianModel.lv + 1].maxPersonNum;
            string str1 = "弟子上限提升为 :";
            string str2 = "解锁建筑:";
            string str3 = string.Empty;
            string[] constructionNameArr = config.DaDianLvupVODic[m_DaDianModel.lv + 1].constructionName;
            // str3 ends as the last non-empty name followed by a space; for example, names "",
            // "X", "" give "X ". The unlock line and obj2 are added only when such a name exists.
            for (int i = 0; i < constructionNameArr.Length; i++)
            {
                if (constructionNameArr[i] != "")
                {
                    str3 = constructionNameArr[i] + " ";
                }
            }
            List<string> strlist = new List<string>();
            strlist.Add(str1 + maxpersonnum);
            if (string.Empty != str3)
            {
                strlist.Add(str2);
                lvupNeedVO.obj2 = str3;
            }
            // The LvupNeedVO from needBuildLvup is reused as popup data: obj now holds the text
            // lines, and the ZDMAIN tag matches the filter in buildEnoughLvupHandler.
            lvupNeedVO.obj = strlist;
            lvupNeedVO.buildIndex = GlobalBuildIndex.ZDMAIN;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform, UPupgradeUIView.NAME, lvupNeedVO, false));
        }

        private void onHelp(GameObject go)
        {
            string s1 = getLanguage("MPDDHELP1");
            string s2 = getLanguage("MPDDHELP2");
            string s3 = getLanguage("MPDDHELP3");
            string s4 = getLanguage("MPDDHELP4");
            string s5 = getLanguage("MPDDHELP5");
            // The five help strings are joined with a blank line between each pair and shown as
            // one tip.
            string str = s1 + "\n\n" + s2 + "\n\n" + s3 + "\n\n" + s4 + "\n\n" + s5;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str);

        }

        private void onPoplist(GameObject btn)
        {
            // The list is shown and hidden through UIPanel alpha rather than SetActive, and the
            // pop button fades out while the list is open. OnMaskClick reverses all three changes.
            objDic["obj_popList"].GetComponent<UIPanel>().alpha = 1;
            objDic["obj_pop"].GetComponent<UISprite>().alpha = 0;
            objDic["obj_zsy_bl_shaixuanMask"].SetActive(true);
            RefreshBtnUI();
        }


        private void RefreshBtnUI()
        {
            objDic["obj_zizhi_pick"].SetActive(paixuIndex == 1);
            objDic["obj_jingjie_pick"].SetActive(paixuIndex == 2);
        }

        /// <summary>
        /// Choosing the current key only closes the popup. A new key closes it and rebuilds the
        /// list, which restarts the staggered item creation in gameUpdate.
        /// </summary>
        private void OnSelectZizhi(GameObject obj)
        {
            if (paixuIndex == 1)
            {
                OnMaskClick(null);
                return;
            }
            paixuIndex = 1;
            OnMaskClick(null);
            GetRoleList();
        }

        private void OnSelectJingjie(GameObject btn)
        {
            if (paixuIndex == 2)
            {
                OnMaskClick(null);
                return;
            }
            paixuIndex = 2;
            OnMaskClick(null);
            GetRoleList();
        }

        private void OnMaskClick(GameObject btn)
        {
            // The label is read from paixuIndex after the selection methods have updated it, so it
            // names the key just chosen.
            objDic["obj_paixuLab"].GetComponent<UILabel>().text = paixuIndex == 1 ? "资质" : "境界";
            objDic["obj_popList"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_zsy_bl_shaixuanMask"].SetActive(false);
            objDic["obj_pop"].GetComponent<UISprite>().alpha = 1;
        }

        /// <summary>
        /// Readiness is false if any required amount in proNumArr exceeds the held amount in
        /// hasProNumArr, and it becomes true whenever rmb covers bq_rmb. The loop length comes from
        /// the next level's proIdArr, so both VO arrays must be at least that long. Example: needs
        /// 100 and 50, holds 120 and 30, gives not ready unless rmb &gt;= bq_rmb. When ready, the
        /// obj_lvSpine_huo effect shows and obj_lv_sprite is disabled; when not ready, the reverse;
        /// at the top level both are off.
        /// </summary>
        private void InitLvStatusUI()
        {
            LvupNeedVO lvupNeedVO = m_DaDianModel.needBuildLvup();
            bool isCanLv = true;
            if (lvupNeedVO != null)
            {
                int[] proIdArr = m_configModel.DaDianLvupVODic[m_DaDianModel.lv + 1].proIdArr;
                for (int i = 0; i < proIdArr.Length; i++)
                {
                    if (lvupNeedVO.proNumArr[i] > lvupNeedVO.hasProNumArr[i])
                    {
                        isCanLv = false;
                        break;
                    }
                }
                if (m_gameModel.rmb >= lvupNeedVO.bq_rmb)
                {
                    isCanLv = true;
                }
                objDic["obj_lvSpine_huo"].SetActive(isCanLv);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !isCanLv;
                return;
            }
            objDic["obj_lvSpine_huo"].SetActive(false);
            objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
        }

        private void InitRoleUI(bool isInit = true)
        {

        }


        private void showExpProgressBar()
        {

        }

        /// <summary>
        /// Resets both counters and destroys the grid's children so that gameUpdate rebuilds every
        /// item from the first. The copy from DDRoles is sorted in place with a negated CompareTo
        /// for descending order; for example, zizhi 3, 9, 5 becomes 9, 5, 3. List.Sort is not
        /// stable, so roles with equal keys may swap between rebuilds.
        /// </summary>
        private void GetRoleList()
        {
            curIndex = 0;
            showIndex = 0;
            NGUITools.DestroyChildren(parent);
            m_ListCoroutine.Clear();
            foreach (RoleVO rolevo in _newRoleModel.DDRoles.Values)
            {
                m_ListCoroutine.Add(rolevo);
            }
            if (paixuIndex == 1)
            {
                m_ListCoroutine.Sort((RoleVO x, RoleVO y) =>
                {
                    return -x.zizhi.CompareTo(y.zizhi);
                });
            }
            else
            {
                m_ListCoroutine.Sort((RoleVO x, RoleVO y) =>
                {

                    return -x.lv.CompareTo(y.lv);
                });
            }
            if (m_ListCoroutine.Count > 0)
            {
                curRoleVo = m_ListCoroutine?[0];
            }
            else
            {
                curRoleVo = null;
            }
            // The count label shows the list size against the cap from DaDianModel.
            objDic["obj_roleNum"].GetComponent<UILabel>().text = "弟子人数:" + m_ListCoroutine.Count + "/" + m_DaDianModel.MaxRoleNum;
        }

        int showIndex = 0;
        int curIndex = 0;
        /// <summary>
        /// showIndex counts update ticks, and only ticks 1, 4, 7 and so on create items. Each of
        /// those ticks creates up to three items and repositions the UIGrid after each one.
        /// </summary>
        protected override void gameUpdate()
        {
            if (m_ListCoroutine.Count == 0)
            {
                return;
            }
            showIndex++;
            if (showIndex % 3 != 1)
            {
                return;
            }

            for (int j = 0; j < 3; j++)
            {
                if (curIndex < m_ListCoroutine.Count)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/DDRoleItem", objDic["obj_zhengdian_grid"].transform, DDRoleItem.NAME, m_ListCoroutine[curIndex], false));
                    curIndex++;
                    parent.GetComponent<UIGrid>().Reposition();
                }
            }
            // Fires once per rebuild, on the first batch tick after all items exist. With 7
            // disciples, 3 * ((7 + 2) / 3) = 9, so it runs at showIndex 10, after ticks 1, 4 and 7
            // created 3, 3 and 1 items. Step 29002 then targets the grid child at the position
            // from GetQuickRoleDbId, if that many children exist. Step 10001 targets the last
            // child.
            if (showIndex - 1 == 3 * ((m_ListCoroutine.Count + 2) / 3) && objDic["obj_zhengdian_grid"].transform != null)
            {
                int dbId = GetQuickRoleDbId();
                if (objDic["obj_zhengdian_grid"].transform.childCount > dbId)
                {
                    Transform zeroTarget = objDic["obj_zhengdian_grid"].transform.GetChild(dbId);
                    if (zeroTarget != null)
                    {
                        dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29002, zeroTarget));

                    }
                }
                Transform target = objDic["obj_zhengdian_grid"].transform.GetChild(objDic["obj_zhengdian_grid"].transform.childCount - 1);
                if (target != null)
                {
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10001, target));
                }
            }
        }

        /// <summary>
        /// Returns the position in m_ListCoroutine of the fastest disciple with workType 0. The
        /// comparison is strict, so ties keep the earliest, and a speed must exceed -1 to count. It
        /// returns 0 when none qualifies. Example: workType/speed pairs (1,9), (0,4), (0,6), (0,6)
        /// give 2.
        /// </summary>
        private int GetQuickRoleDbId()
        {
            int index = 0;
            int targetIndex = -1;
            int speed = -1;
            foreach (RoleVO rolevo in m_ListCoroutine)
            {
                targetIndex += 1;
                if (rolevo.workType == 0 && rolevo.speed > speed)
                {
                    index = targetIndex;
                    speed = rolevo.speed;
                }
            }
            return index;
        }

        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        /// <summary>
        /// Lights the ZMSW dot at the first shown entry under DD.ZD.ZMSW. It only switches the dot
        /// on; RefreshRedPoint hides it first so the dot can also go off.
        /// </summary>
        protected override void ShowRedPoint()
        {
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.IsShow && keyValuePair.Value.Path.StartsWith("DD.ZD.ZMSW"))
                {
                    objDic["obj_redPoint_ZMSW"].SetActive(true);
                    break;
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            objDic["obj_redPoint_ZMSW"].SetActive(false);
            ShowRedPoint();
        }
    }

}
