/*
 * Drives the detail screen for one disciple and lets the player swipe through a list of disciples
 * picked by where the screen was opened from. init reads the MapToRoleDetailUtil passed as data,
 * gathers models and services, builds m_roleVoList and calls ChangeRole, which recomputes fight
 * data, resets red points and redraws through initUI. OnRegister then wires the buttons and global
 * events that keep the panels current as equipment, gongti, gongfa, experience and red points
 * change, and OnRemove unhooks the same events. gameUpdate runs each frame to bob the six gongfa
 * icons, tick the yunyou countdown and read swipes. The flags _activeInput and _isCanChange are
 * shared by almost every handler: opening a popup clears input, and the close paths re-enable it
 * while marking the next release as consumed.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using Spine.Unity;
using Random = System.Random;
using HotFix_XXGame.views.setout;
using HotFix_XXGame.globals;
using Spine;
using Animation = Spine.Animation;
using System.Security.Cryptography;
using HotFix_XXGame;

namespace HotFix_XXGame
{
    namespace views
    {
        /// <summary>
        /// View class holding the shown role, the list it can swipe through, per-icon animation
        /// state and the previous attribute values used to animate label changes.
        /// </summary>
        public class DDRoleDetailUIView : MVCSView
        {

            public static string NAME = "DDRoleDetailUIView";

            /// <summary>
            /// Carries the starting role and m_fromTo; m_fromTo 0, 1 or 2 selects the list source,
            /// which buttons are shown, how closing works and whether chuangong is allowed.
            /// </summary>
            private MapToRoleDetailUtil _mapToRoleDetailUtil;
            /// <summary>
            /// Role currently on screen; a swipe replaces it, and every handler and refresh method
            /// reads it.
            /// </summary>
            private RoleVO m_roleVO;
            private GameModel m_gameModel;
            private DaDianModel daDianModel;
            private NewRoleModel _newRoleModel;
            private SetOutModel _setOutModel;
            private ConfigModel m_configModel;
            private JLZModel m_jlzModel;
            private LotDrawModel m_lotDrawModel;
            private NewItemService _newItemService;
            private NewRoleService _newRoleService;
            /// <summary>
            /// Last displayed value for each attribute label, keyed by the label's object name;
            /// showRoleAttribute animates from these values to the new ones.
            /// </summary>
            private Dictionary<string, float> RoleAttrs;
            /// <summary>
            /// gfList and the five lists below are parallel, one entry per gongfa icon: index i
            /// matches obj_sp_gf(i+1) and m_roleVO.skillArr[i].
            /// </summary>
            private List<GameObject> gfList;
            private List<bool> IsGfCanMove;
            private List<float> gfPosList;
            private List<bool> gfIsUpList;
            private List<float> gfmoveLong;
            private List<float> gfmoveSpeed;
            private RedPointService _redPointService;
            private RedPointModel _redPointModel;
            
            /// <summary>
            /// Tab index last chosen in the "tit" button group; -1 lets the first press of any tab
            /// through, and onClose writes it back to m_roleVO.optuon.
            /// </summary>
            private int curIndex = -1;
            /// <summary>
            /// Counter that gates guide steps: OnRegister and each showZhuangbei add one, and
            /// showGongfa adds one only after the count reaches 2.
            /// </summary>
            public int isInit = 0;

            public List<RoleVO> m_roleVoList;    //弟子列表

            /// <summary>
            /// Position of m_roleVO in m_roleVoList; it is -1 when the starting role is not in the
            /// list.
            /// </summary>
            public int listIndex;   //当前弟子索引

            /// <summary>
            /// World-space points under the pointer at press and at release, compared in
            /// GetInputDirection to detect a horizontal swipe.
            /// </summary>
            private Vector3 startPos;
            private Vector3 EndPos;

            /// <summary>
            /// When false, GetInputDirection returns at once; each handler that opens a popup
            /// clears it so drags inside the popup do not change the role.
            /// </summary>
            private  bool _activeInput;
            /// <summary>
            /// When false, the next pointer release is swallowed instead of being read as a swipe,
            /// and the flag resets to true.
            /// </summary>
            private bool _isCanChange;
            
            public override void addComponent(GameObject obj)
            {
                obj.AddComponent<DDRoleDetailUIView>();
            }

            public override void init()
            {
                // Both counters restart here: isInit at 0 so guide thresholds count from this
                // opening, and curIndex at -1 so any first tab press is accepted.
                isInit = 0;
                curIndex = -1;
                // The `as` cast yields null when data is not a MapToRoleDetailUtil, and the ?.
                // then leaves m_roleVO null.
                _mapToRoleDetailUtil = data as MapToRoleDetailUtil;
                m_roleVO = _mapToRoleDetailUtil?.m_roleVo;
                m_gameModel = getModel(GameModel.NAME) as GameModel;
                _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
                _setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
                _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
                m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
                m_jlzModel = getModel(JLZModel.NAME) as JLZModel;
                m_lotDrawModel = getModel(LotDrawModel.NAME) as LotDrawModel;
                daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
                _newItemService = getService(NewItemService.NAME) as NewItemService;
                _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
                _redPointService = getService(RedPointService.NAME) as RedPointService;
                // Builds the icon lists that updataGtGf writes to and gameUpdate reads, so it
                // comes before ChangeRole starts the redraw.
                AllIocnMove();
                // For an m_fromTo value other than 0, 1 or 2 the list stays empty, so IndexOf
                // below returns -1.
                m_roleVoList=new List<RoleVO>();
                switch (_mapToRoleDetailUtil.m_fromTo)
                {
                    case 0: //从弟子界面过来
                        m_roleVoList = _newRoleModel.GetAllRoleList();
                        break;
                    case 1://从布阵界面过来
                    case 2://从请帖界面过来 
                        // Both the lineup screen (1) and the invitation screen (2) list the roles
                        // of the current team in team order, each looked up in DDRoles by RoleId.
                        foreach (var roleData in _setOutModel.CurrentTeamData.TeamRoleDatas)
                        {
                            Debug.LogError(_newRoleModel.DDRoles[roleData.RoleId].name);
                            m_roleVoList.Add(_newRoleModel.DDRoles[roleData.RoleId]);
                            
                        }
                        break;
                }
                // When the role is missing, listIndex is -1; a later right swipe takes it to -2
                // and wraps it to the last entry, and a left swipe takes it to 0.
                listIndex = m_roleVoList.IndexOf(m_roleVO);

                DebugTest.Error($"弟子索引{listIndex}");

                // Opened from the lineup screen the equipment and cultivation-speed buttons are
                // hidden, and showZhuangbei only turns the equipment button back on for sources 0
                // and 2, so it stays hidden.
                if (_mapToRoleDetailUtil.m_fromTo == 1)
                {
                    objDic["obj_zhuangbei_btn"].SetActive(false);
                    objDic["obj_xiuliansudu"].SetActive(false);
                }

                // Swiping is active right away, and the first release is not swallowed.
                _activeInput = true;
                _isCanChange = true;
                AllXsyd();
                // Draws the starting role once the list and listIndex are ready.
                ChangeRole();   
            }

            /// <summary>
            /// 给左上角的六个功法图标添加速度和边界线
            /// </summary>
            public void AllIocnMove()
            {
                // gfmoveLong is the half-range of each icon's swing in local units, and
                // gfmoveSpeed is units per second. For icon 3 (range 6, speed 5, starting
                // downward) the offset reaches -6 after 1.2 s, then climbs to +6 in 2.4 s and
                // turns again.
                gfmoveLong =new List<float>(){4,4,6,6,7,6,};
                gfmoveSpeed = new List<float>(){ 3,3,5,5,6,5};
                // Every icon starts still; updataGtGf sets IsGfCanMove only for slots that hold a
                // skill.
                IsGfCanMove = new List<bool>(){ false,false,false,false,false,false };
                   
                gfList=new  List<GameObject>();
                gfList.Add(objDic["obj_sp_gf1"]);
                gfList.Add(objDic["obj_sp_gf2"]);
                gfList.Add(objDic["obj_sp_gf3"]);
                gfList.Add(objDic["obj_sp_gf4"]);
                gfList.Add(objDic["obj_sp_gf5"]);
                gfList.Add(objDic["obj_sp_gf6"]);
                // Offsets are tracked here rather than read from the transform, and they all start
                // at 0.
                gfPosList=new List<float>(){ 0,0,0,0,0,0};
                // The starting directions differ, so icons 2 and 3 first move down while the
                // others first move up.
                gfIsUpList=new List<bool>(){ true , false,false, true, true, true };
                 
            }

            /// <summary>
            /// 引导开启
            /// </summary>
            public void AllXsyd()
            {
                // Removes two earlier guide overlays, then sends this screen's guide steps; some
                // steps pass the Transform the guide should point at.
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10001);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29002);
                
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(10002, objDic["obj_cbtn_tit_0"].transform));
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29004, objDic["obj_btn_xiuxiGt"].transform));
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29008));
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29014));
                // The guide targets are found by hierarchy path under uiCanvas, so the instance
                // must be named "DDRoleDetailUI(Clone)"; Transform.Find returns null when no child
                // matches the path.
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29018, uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_gongfaPanel/obj_gongti/obj_btn_gf1")
                    .GetComponent<Transform>()));
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29022, uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_gongfaPanel/obj_gongti/obj_btn_gf2")
                    .GetComponent<Transform>()));
                dispatchEvent(GlobalEvent.XSYD,new XSYDDataVO(29021));
            }

            /// <summary>
            /// 换人
            /// </summary>
            public void ChangeRole()
            {
                // Called at open and after each swipe; initFightData runs first because initUI and
                // the attribute code read the role's roleFightVO values.
                Debug.LogError("换人" + listIndex);
                m_roleVO.initFightData();
                // Clears red points and re-shows only those that belong to the new role's DBId.
                RefreshRedPoint(null);
                initUI();
            }

            /// <summary>
            /// 判断简单滑动方向，拖动
            /// </summary>
            private void GetInputDirection()
            {
                // Popups and info bubbles clear _activeInput, so no swipe is read while one is
                // open.
                if (!_activeInput) return;
                
                // Mouse button 0 or the first touch entering Began both count as a press; the
                // position comes from Input.mousePosition in both cases.
                if (Input.GetMouseButtonDown(0) || (Input.touchCount>0&&(Input.GetTouch(0).phase==TouchPhase.Began)))
                {
                    startPos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
                    Debug.LogError($"位置拖动开始{startPos}");
                }

                if (Input.GetMouseButtonUp(0) || (Input.touchCount>0&&(Input.GetTouch(0).phase==TouchPhase.Ended)))  //皮肤点击前移
                {
                    EndPos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
                    DebugTest.Error($"位置拖动结束{EndPos}");
                    // A release right after a popup or bubble was closed is swallowed here once,
                    // so the tap that closed it cannot also change the role.
                    if (!_isCanChange)
                    {
                        DebugTest.Error("此次移动不算");
                        _isCanChange = true;
                    }
                    else
                    {
                        // Only drags that start in a horizontal band between world y -0.5 and 0.5
                        // count, so drags elsewhere on the screen are ignored.
                        if (startPos.y <= 0.5f&&startPos.y>=-0.5f)
                        {
                            var moveX = EndPos.x - startPos.x;
                            
                            var CurListIndex = listIndex;
                        
                            // A drag of more than 0.2 world units to the right shows the previous
                            // role and one to the left shows the next, both wrapping. With 4
                            // roles, a right swipe at index 0 gives -1, which wraps to 3; a left
                            // swipe at 3 gives 4, equal to Count, which wraps to 0.
                            if (moveX > 0.2f)
                            {
                                listIndex--;
                                if (listIndex < 0)
                                {
                                    listIndex = m_roleVoList.Count - 1;
                                }
                            
                            }
                            else if (moveX < -0.2f)
                            {
                                listIndex++;
                                if (listIndex == m_roleVoList.Count)
                                {
                                    listIndex = 0;
                                }
                            }
                            else
                            {
                                DebugTest.Error($"移动距离太短{moveX}");
                            }

                            // The role is redrawn only when the index moved; with a single role, 0
                            // goes to -1 and wraps back to 0, so nothing is redrawn.
                            if (CurListIndex != listIndex)
                            {
                                m_roleVO = m_roleVoList[listIndex];
                                ChangeRole();
                            }
                        }
                        else
                        {
                            DebugTest.Error($"不在范围内移动");
                        }
                    }
                }
            }

            /// <summary>
            /// 设置是否可拖动移动
            /// </summary>
            /// <param name="evt"></param>
            private void SetactiveInputHandler(GEvent evt)
            {
                // Handles DD_ROLEDETAIL_CHANGE_STATUS: swiping is turned back on, and the release
                // that is in progress is marked to be swallowed.
                DebugTest.Error(_activeInput);
                _activeInput = true;
                _isCanChange = false;
            }

            public override void OnRegister()
            {
                // Selects the "tit" tab stored in m_roleVO.optuon, the value onClose saved from
                // curIndex the last time the screen closed.
                setGroupIndex("tit", m_roleVO.optuon);
                // This is the first count toward the guide thresholds, so the first showZhuangbei
                // call raises isInit to 2.
                isInit++;
                
                registerBtnEvent();
                // Three change events share gongTiChangeHandler and two red point events share
                // RefreshRedPoint; OnRemove must remove exactly the same event and handler pairs.
                addEventListener(GlobalEvent.DD_PROP_SELECT_END, equipPropHandler);
                addEventListener(GlobalEvent.YUNYOU_CD_END, yunYouCDEnd);
                addEventListener(GlobalEvent.REMOVE_ROLE_PROP, removeEquipHandler);
                addEventListener(GlobalEvent.ROLE_EXP_CHANG, roleLvChangeHandler);
                addEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, roleStateChangeHandler);
                addEventListener(GlobalEvent.DD_GONGTI_CHANGE, gongTiChangeHandler);
                addEventListener(GlobalEvent.DD_GONGFA_CHANGE, gongTiChangeHandler);
                addEventListener(GlobalEvent.DD_GTGF_FANGAN_CHANGE, gongTiChangeHandler);
                addEventListener(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL, RefreshRedPoint);
                addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
                addEventListener(GlobalEvent.DDxiuxiClose, XiuxiCloseHandler);
                addEventListener(GlobalEvent.DD_GONGTI_UP, GtGfUpHandler);
                addEventListener(GlobalEvent.DD_GONGFA_UP, GtGfUpHandler);
                addEventListener(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS, SetactiveInputHandler);
            }


            public override void OnRemove()
            {
                // Removes all fourteen listeners added in OnRegister, matching each event with the
                // same handler.
                removeEventListener(GlobalEvent.YUNYOU_CD_END, yunYouCDEnd);
                removeEventListener(GlobalEvent.DD_PROP_SELECT_END, equipPropHandler);
                removeEventListener(GlobalEvent.REMOVE_ROLE_PROP, removeEquipHandler);
                removeEventListener(GlobalEvent.ROLE_EXP_CHANG, roleLvChangeHandler);
                removeEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, roleStateChangeHandler);
                removeEventListener(GlobalEvent.DD_GONGTI_CHANGE, gongTiChangeHandler);
                removeEventListener(GlobalEvent.DD_GONGFA_CHANGE, gongTiChangeHandler);
                removeEventListener(GlobalEvent.DD_GTGF_FANGAN_CHANGE, gongTiChangeHandler);
                removeEventListener(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL, RefreshRedPoint);
                removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
                removeEventListener(GlobalEvent.DDxiuxiClose, XiuxiCloseHandler);
                removeEventListener(GlobalEvent.DD_GONGTI_UP, GtGfUpHandler);
                removeEventListener(GlobalEvent.DD_GONGFA_UP, GtGfUpHandler);
                removeEventListener(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS, SetactiveInputHandler);
            }
      
      /// <summary>
      /// 计时器
      /// </summary>
            protected override void gameUpdate()
            {
                // Each moving icon's grandparent transform is shifted, so the icon and whatever
                // sits with it under that parent move together.
                int count = gfList.Count;
                if (count>0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (IsGfCanMove[i])
                        {
                            // The step scales with frame time, so the speed does not depend on
                            // frame rate: at speed 3 and 60 frames per second, each frame moves
                            // 0.05 units.
                            float moveNum = Time.deltaTime*gfmoveSpeed[i];
                            if (gfIsUpList[i])
                            {
                                gfPosList[i] = gfPosList[i] + moveNum;
                                gfList[i].transform.parent.parent.localPosition+=new Vector3(0,moveNum);
                                // The direction flips only after the bound is reached or passed,
                                // so an icon can overshoot by up to one frame's step before it
                                // turns.
                                if (gfPosList[i]>=gfmoveLong[i])
                                {
                                    gfIsUpList[i] = false;
                                }
              
                            }
                            else
                            {
                                gfPosList[i] = gfPosList[i] - moveNum;
                                gfList[i].transform.parent.parent.localPosition-=new Vector3(0,moveNum);
                                if (gfPosList[i]<=-gfmoveLong[i])
                                {
                                    gfIsUpList[i] = true;
                                }
              
                            }
          
                        }
                    }
                }
                            
                // A yunYouEndTime of 0 means no cooldown is running. Remaining seconds are
                // yunYouEndTime + yunYouCountdown - serverTime; for example 1000 + 3600 - 2000
                // leaves 2600. Once that value is negative the label is no longer updated.
                if (m_roleVO.yunYouEndTime != 0)
                {
                    int endTime = m_roleVO.yunYouEndTime + m_configModel.yunYouCountdown - (int) m_gameModel.serverTime;
                    if (endTime >= 0)
                    {
                        objDic["obj_yycd_lab"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(endTime);
                    }
                }

                // Swipe input is read once per frame, after the animations.
                GetInputDirection();
            }

            public override int depth()
            {
                return 30;
            }
            
            /// <summary>
            /// The selection popup sends back a SelectZhuangBeiData whose data is the chosen ItemVO
            /// and whose type is the slot; after equipping, only that slot is redrawn, and
            /// updateEquip also refreshes the attributes.
            /// </summary>
            private void equipPropHandler(GEvent gEvent)
            {
                if (gEvent.data == null) return;

                // The role-state check comes before any cast, so a busy role gets a toast and
                // nothing is equipped.
                if (!_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子状态无法穿戴装备");
                    return;
                }
                
                var tempVO =gEvent.data as SelectZhuangBeiData;
                var itemVO = tempVO.data as ItemVO;

                _newRoleService.EquipItem(m_roleVO, itemVO);
                
                updateEquip(tempVO.type);
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO,GlobaRes.AUDIOTAKESUC);
            }

            /// <summary>
            /// The event data is the slot number boxed as an int; only that slot is redrawn, as an
            /// empty or changed icon.
            /// </summary>
            private void removeEquipHandler(GEvent gEvent)
            {
                if (gEvent.data == null) return;
                var parts = (int) gEvent.data;
                updateEquip(parts);
            }

            /// <summary>
            /// Only level events for the role on screen matter. The one-shot animation "2" on the
            /// level ring plays only while the equipment panel is visible, and lvupSineComplete
            /// hides the ring when the track completes.
            /// </summary>
            private void roleLvChangeHandler(GEvent gEvent)
            {
                if (gEvent.data == null) return;
                if ((gEvent.data as RoleVO).DBId == m_roleVO.DBId)
                {
                    expChange();
                    if (objDic["obj_zhuangbeiPanel"].activeSelf)
                    {
                        var spine = objDic["obj_jingjieQuanSpine"];
                        spine.SetActive(true);
                        spine.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "2", false).Complete +=
                            lvupSineComplete;
                    }

                }
            }

            private void lvupSineComplete(TrackEntry trackEntry)
            {
                objDic["obj_jingjieQuanSpine"].SetActive(false);
            }


            /// <summary>
            /// Refreshes the parts that depend on the role's state: the yunyou cooldown background,
            /// the experience display and, with no button passed, the cultivation-speed summary.
            /// </summary>
            private void roleStateChangeHandler(GEvent gEvent)
            {
                if ((gEvent.data as RoleVO).DBId == m_roleVO.DBId)
                {
                    objDic["obj_yunyouCdBg"].SetActive(m_roleVO.yunYouEndTime != 0);
                    expChange();

                    GetXiulianSuduDetail();
                }
            }

            /// <summary>
            /// 当前修为的变化
            /// </summary>
            private void expChange()
            {
                // The label shows whole experience over the level's all_exp, using NGUI colour
                // tags, and the slider gets the same ratio as a float: exp 250.7 with all_exp 1000
                // shows "250 / 1000" and fills to 0.25.
                objDic["obj_sudu_lab"].GetComponent<UILabel>().text = string.Format("[fff5eb]{0} / [-][d3b378]{1}[-]",
                    (int) m_roleVO.exp, m_configModel.ExpVODic[m_roleVO.lv].all_exp);
                objDic["obj_progressBg"].GetComponent<UISlider>().value =
                    (int) m_roleVO.exp / m_configModel.ExpVODic[m_roleVO.lv].all_exp.ToFloat();
                // The two spine animations are only updated while the equipment panel is shown.
                if (!objDic["obj_zhuangbeiPanel"].activeSelf)
                    return;

                var jyspine = objDic["obj_jingyanSpine"].GetComponent<SkeletonAnimation>();
                var lvspine = objDic["obj_jingjieSpine"].GetComponent<SkeletonAnimation>();
                // A non-zero expStartTime selects looping animation "2", otherwise "1";
                // SetAnimation is called only when either spine is on a different animation, so
                // repeated refreshes do not restart a loop that is already running.
                if (m_roleVO.expStartTime != 0)
                {
                    if (jyspine.AnimationName != "2" || lvspine.AnimationName != "2")
                    {
                        jyspine.state.SetAnimation(0, "2", true);
                        lvspine.state.SetAnimation(0, "2", true);
                    }
                }
                else
                {
                    if (jyspine.AnimationName != "1" || lvspine.AnimationName != "1")
                    {
                        jyspine.state.SetAnimation(0, "1", true);
                        lvspine.state.SetAnimation(0, "1", true);
                    }
                }
            }

            /// <summary>
            /// Gongti, gongfa and loadout changes all redraw the icon row, and updataGtGf then
            /// refreshes the attributes.
            /// </summary>
            private void gongTiChangeHandler(GEvent gEvent)
            {
                updataGtGf();
            }

            /// <summary>
            /// After the study popup closes, attributes are recomputed and the guide moves from
            /// step 29013 on to steps 29008 and 29014.
            /// </summary>
            private void XiuxiCloseHandler(GEvent gEvent)
            {
                showRoleAttribute();
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29013);
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29008));
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29014));
            }

            private void GtGfUpHandler(GEvent gEvent)
            {
                showRoleAttribute();
            }

            /// <summary>
            /// 注册所有点击移动事件
            /// </summary>
            private void registerBtnEvent()

            {
                // From the lineup screen, close uses onPress, so the two-argument onClose gets
                // both press and release; from other screens a plain click calls the one-argument
                // onClose.
                if (_mapToRoleDetailUtil.m_fromTo==1)
                {
                    UIEventListener.Get(objDic["obj_btn_close"]).onPress = onClose;

                }
                else
                {
                    UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
                }

                UIEventListener.Get(objDic["obj_xiulian_btnUp"]).onClick = EatXiuLianDanyao;
                UIEventListener.Get(objDic["obj_btn_danyao"]).onClick = onEatDanyao;
                UIEventListener.Get(objDic["obj_btn_yunyou"]).onClick = onYunyou;
                UIEventListener.Get(objDic["obj_btn_xiuxiGt"]).onClick = showXiuXiUI;
                // Both study buttons share showXiuXiUI, which tells them apart by object name.
                UIEventListener.Get(objDic["obj_btn_xiuxiGf"]).onClick = showXiuXiUI;
                UIEventListener.Get(objDic["obj_btn_chuangong"]).onClick = ChuanGongUI;
                UIEventListener.Get(objDic["obj_btn_showAll"]).onClick = OnShowAllShuxing;
                UIEventListener.Get(objDic["obj_xiuliansudu"]).onClick = GetXiulianSuduDetail;
                UIEventListener.Get(objDic["obj_sm_zhi"]).onClick = OnShuxingNumClick;
                UIEventListener.Get(objDic["obj_gj_zhi"]).onClick = OnShuxingNumClick;
                UIEventListener.Get(objDic["obj_sd_zhi"]).onClick = OnShuxingNumClick;
                UIEventListener.Get(objDic["obj_jy_zhi"]).onClick = OnShuxingNumClick;
                UIEventListener.Get(objDic["obj_mz_zhi"]).onClick = OnShuxingNumClick;
                UIEventListener.Get(objDic["obj_sm_lab"]).onClick = OnShuxingNameClick;
                UIEventListener.Get(objDic["obj_gj_lab"]).onClick = OnShuxingNameClick;
                UIEventListener.Get(objDic["obj_sd_lab"]).onClick = OnShuxingNameClick;
                UIEventListener.Get(objDic["obj_jy_lab"]).onClick = OnShuxingNameClick;
                UIEventListener.Get(objDic["obj_mz_lab"]).onClick = OnShuxingNameClick;
                UIEventListener.Get(objDic["obj_sp_wuqi"]).onClick = onZhuangBeiBtnClicked;
                UIEventListener.Get(objDic["obj_sp_xie"]).onClick = onZhuangBeiBtnClicked;
                UIEventListener.Get(objDic["obj_sp_yifu"]).onClick = onZhuangBeiBtnClicked;
                UIEventListener.Get(objDic["obj_sp_peishi"]).onClick = onZhuangBeiBtnClicked;
                UIEventListener.Get(objDic["obj_bg_fabao"]).onClick = onZhuangBeiBtnClicked;
                UIEventListener.Get(objDic["obj_btn_jingjie"]).onClick = showJingJieDetailUI;
                UIEventListener.Get(objDic["obj_tianfu_name"]).onClick = showTianFuDetailUI;
                UIEventListener.Get(objDic["obj_zsy_bl_tianfuMsak"]).onClick = closeTianfu;
                UIEventListener.Get(objDic["obj_zsy_bl_xixniMask"]).onClick = onMainBg; //心 遮罩
                UIEventListener.Get(objDic["obj_zsy_bl_suduMask"]).onClick = OnXiuLiansuduBg;
                UIEventListener.Get(objDic["obj_btn_tip"]).onClick = onTip;
                UIEventListener.Get(objDic["obj_btn_gt"]).onClick = onGongti;
                // All six gongfa buttons share onGongfa, which reads the slot number from the last
                // character of the button's name.
                UIEventListener.Get(objDic["obj_btn_gf1"]).onClick = onGongfa;
                UIEventListener.Get(objDic["obj_btn_gf2"]).onClick = onGongfa;
                UIEventListener.Get(objDic["obj_btn_gf3"]).onClick = onGongfa;
                UIEventListener.Get(objDic["obj_btn_gf4"]).onClick = onGongfa;
                UIEventListener.Get(objDic["obj_btn_gf5"]).onClick = onGongfa;
                UIEventListener.Get(objDic["obj_btn_gf6"]).onClick = onGongfa;
            }
       
            /// <summary>
            /// 点击关闭
            /// <param name="state">设计师要求按住</param>
            /// </summary>
            private void onClose(GameObject btn, bool state)
            {
                // Pressing down turns off map touch, refreshes map HP and removes guide step
                // 10005; releasing turns map touch back on, saves the tab and destroys the view
                // through DestroyService.
                if (state)
                {
                    dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                    dispatchEvent(GlobalEvent.MAP_ROLE_REFRESH_HP);
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10005);
                }
                else
                {

                    dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                    dispatchEvent(GlobalEvent.MAP_HIDE_UI, false);
                    m_roleVO.optuon = curIndex;
                    var destroyService = (getService(DestroyService.NAME) as DestroyService);
                    destroyService.DestroyObj(gameObject);
                }
            }

            /// <summary>
            /// Used by every source other than the lineup screen. When opened from the disciple
            /// list, the main disciple panel is activated again; red point data is refreshed before
            /// both refresh events are sent, so the list and this screen redraw from current data.
            /// </summary>
            private void onClose(GameObject btn)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10005);
                if (_mapToRoleDetailUtil.m_fromTo==0) //来自弟子列表
                {
                    dispatchEvent(GlobalEvent.SET_ACTIVITE_PANEL, GlobalBuildIndex.ZDMAIN);
                }

                _redPointService.RefreshRedPointEquip();
                _redPointService.RefreshRedPointGt();
                dispatchEvent(GlobalEvent.REFRESH_RED_POINT); //刷新弟子列表界面
                dispatchEvent(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL); //刷新弟子详情界面
                // Saving curIndex lets OnRegister reselect the same tab the next time this role's
                // detail opens.
                m_roleVO.optuon = curIndex;
                Destroy(gameObject);
            }

            /// <summary>
            /// 点击按钮响应
            /// </summary>
            /// <param name="key">按钮组</param>
            /// <param name="index">按钮组索引</param>
            protected override void pressGroupHandler(string key, int index)
            {
                // A press on the tab that is already selected is ignored, for any key. For "tit",
                // tab 0 shows the equipment panel and tab 1 the gongfa panel; any other index is
                // stored but shows nothing.
                if (curIndex == index)
                    return;
                if (key == "tit")
                {
                    curIndex = index;
                    switch (index)
                    {
                        case 0:
                            showZhuangbei();
                            break;
                        case 1:
                            showGongfa();
                            break;
                    }
                }
            }

            /// <summary>
            /// 点击服用丹药
            /// </summary>
            /// <param name="btn"></param>
            private void onEatDanyao(GameObject btn)
            {
                // Input is turned off before the check so the popup gets the drag. If the role is
                // busy, input comes back with the current release swallowed, and the toast names
                // the role's status.
                _activeInput = false;
                if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    var data = new DanYaoFuShiData
                    {
                        RoleVo = m_roleVO,
                        ChildType = 0
                    };

                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/roleDetail/DDDanYaoFuShiUI", uiCanvas.transform, DDDanYaoFuShiUIView.NAME, data));
                }
                else
                {
                    _activeInput = true;
                    _isCanChange = false;
                    var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法服用丹药";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                }
            }
            
            private void EatXiuLianDanyao(GameObject btn)
            {
                // Same flow as onEatDanyao, but the popup opens with ChildType 10 instead of 0.
                _activeInput = false;
                if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    var data = new DanYaoFuShiData
                    {
                        RoleVo = m_roleVO,
                        ChildType = 10
                    };

                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/roleDetail/DDDanYaoFuShiUI", uiCanvas.transform, DDDanYaoFuShiUIView.NAME, data));
                }
                else
                {
                    _activeInput = true;
                    _isCanChange = false;
                    var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法服用丹药";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                }
            }

            /// <summary>
            /// 点击云游
            /// </summary>
            /// <param name="btn"></param>
            private void onYunyou(GameObject btn)
            {
                // An active cooldown is refused before the role-state check; both refusal paths
                // restore input and swallow the current release.
                _activeInput = false;
                if (m_roleVO.yunYouEndTime != 0)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "冷却中");
                    _activeInput = true;
                    _isCanChange = false;
                    return;
                }

                if (daDianModel.judgeRoleCanDoOthers(m_roleVO, 300))
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/roleDetail/DDYunYouUI", uiCanvas.transform, DDYunYouUIView.NAME, m_roleVO));
                }
                else
                {
                    _activeInput = true;
                    _isCanChange = false;
                    var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法云游";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                }
            }

            /// <summary>
            /// Hides the cooldown background only when the event is for the role on screen; the
            /// gameUpdate countdown stops on its own once yunYouEndTime is no longer non-zero.
            /// </summary>
            private void yunYouCDEnd(GEvent gEvent)
            {
                if (gEvent.data == null) return;
                if ((gEvent.data as RoleVO).DBId == m_roleVO.DBId)
                {
                    objDic["obj_yunyouCdBg"].SetActive(false);
                }
            }

            /// <summary>
            /// 点击修习
            /// </summary>
            /// <param name="btn"></param>
            private void showXiuXiUI(GameObject btn)
            {
                // A busy role is refused before any popup data is built.
                _activeInput = false;
                if (!_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子状态无法修习功法");
                    _activeInput = true;
                    _isCanChange = false;
                    return;
                }

                var data = new DDxiuxiUIData();
                data.roleVO = m_roleVO;
                // The study popup type is 1000 for the gongti study button and 1100 for the gongfa
                // one.
                data.type = (btn.name == "obj_btn_xiuxiGt") ? 1000 : 1100;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/roleDetail/DDxiuxiUI", uiCanvas.transform, DDxiuxiUI.NAME, data));
            }

            private void ChuanGongUI(GameObject btn)
            {
                _activeInput = false;
                // Chuangong is only available when the screen was opened from the disciple list;
                // from other sources the click only restores input and swallows the release.
                if (_mapToRoleDetailUtil.m_fromTo != 0)
                {
                    _activeInput = true;
                    _isCanChange = false;
                    return;
                }
                    

                if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/roleDetail/DDChuanGongUI", uiCanvas.transform, DDChuanGongUIView.NAME, m_roleVO));
                }
                else
                {
                    _activeInput = true;
                    _isCanChange = false;
                    var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法传功";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                }
            }

            /// <summary>
            /// 点击属性查看详情
            /// </summary>
            /// <param name="btn"></param>
            private void OnShowAllShuxing(GameObject btn)
            {
                _activeInput = false;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/roleDetail/RoleShuXingTanchaungUI", uiCanvas.transform, DDRoleShuXingTanchaungUI.NAME,
                        m_roleVO));
            }

            /// <summary>
            /// 点击属性数值  查看来源
            /// </summary>
            /// <param name="btn"></param>
            private void OnShuxingNumClick(GameObject btn)
            {
                // Builds a breakdown of the clicked attribute and leaves out any part that is
                // zero: base 100, equipment 0 and gongti 20 produce only the base and gongti
                // entries.
                _activeInput = false;
                var xinStr = "";
                GameObject xinUI = null;
                int jichuZhi = 0; //基础数值
                int zhuangbeiZhi = 0;  //装备加成
                int gongtiZhi = 0; //功体加成
                // An unmatched button name leaves xinUI null, and XinUIInfo then shows nothing.
                if (btn.name == "obj_sm_zhi")
                {
                    xinUI = objDic["obj_xinxibg_sm"];
                    jichuZhi = m_roleVO.baseHp;
                    zhuangbeiZhi = m_roleVO.equipHp;
                    gongtiZhi = m_roleVO.getGTAddNum("hp");
                }
                else if (btn.name == "obj_gj_zhi")
                {
                    xinUI = objDic["obj_xinxibg_gj"];
                    jichuZhi = m_roleVO.baseAt;
                    zhuangbeiZhi = m_roleVO.equipAt;
                    gongtiZhi = m_roleVO.getGTAddNum("at");
                }
                else if (btn.name == "obj_sd_zhi")
                {
                    xinUI = objDic["obj_xinxibg_sd"];
                    jichuZhi = m_roleVO.baseSpeed;
                    zhuangbeiZhi = m_roleVO.equipSpeed;
                    gongtiZhi = m_roleVO.getGTAddNum("speed");
                }
                else if (btn.name == "obj_jy_zhi")
                {
                    xinUI = objDic["obj_xinxibg_jy"];
                    jichuZhi = m_roleVO.baseJiyuan;
                    zhuangbeiZhi = m_roleVO.equipJiyuan;
                    gongtiZhi = m_roleVO.getGTAddNum("jiyuan");
                }
                else if (btn.name == "obj_mz_zhi")
                {
                    xinUI = objDic["obj_xinxibg_mz"];
                    jichuZhi = m_roleVO.baseAcc;
                    zhuangbeiZhi = m_roleVO.equipAcc;
                    gongtiZhi = m_roleVO.getGTAddNum("acc");
                }

                if (jichuZhi != 0)
                {
                    xinStr += "基础数值 " + jichuZhi + " ";
                }

                if (zhuangbeiZhi != 0)
                {
                    xinStr += "装备加成 " + zhuangbeiZhi + " ";
                }

                if (gongtiZhi != 0)
                {
                    xinStr += "功体加成 " + gongtiZhi + " ";
                }

                XinUIInfo(xinUI, xinStr);
            }

            /// <summary>
            /// 点击属性名  按钮提示
            /// </summary>
            /// <param name="btn"></param>
            private void OnShuxingNameClick(GameObject btn)
            {
                // Shows fixed help text for the clicked attribute name in the same bubble used by
                // OnShuxingNumClick.
                _activeInput = false;
                var xinStr = "";
                GameObject xinUI = null;
                if (btn.name == "obj_sm_lab")
                {
                    xinUI = objDic["obj_xinxibg_sm"];
                    xinStr = "生命值，扣减为0时弟子处于濒死状态";
                }
                else if (btn.name == "obj_gj_lab")
                {
                    xinUI = objDic["obj_xinxibg_gj"];
                    xinStr = "每次攻击在攻击力的0.8~1.2倍间波动";
                }
                else if (btn.name == "obj_sd_lab")
                {
                    xinUI = objDic["obj_xinxibg_sd"];
                    xinStr = "影响聚灵速度，聚灵完毕后行动";
                }
                else if (btn.name == "obj_jy_lab")
                {
                    xinUI = objDic["obj_xinxibg_jy"];
                    xinStr = "高机缘在攻击时有更高的概率打出范围内的高值和较高倍率的暴击";
                }
                else if (btn.name == "obj_mz_lab")
                {
                    xinUI = objDic["obj_xinxibg_mz"];
                    xinStr = "击中敌人的概率";
                }

                XinUIInfo(xinUI, xinStr);
            }

            private void showTianFuDetailUI(GameObject btn)
            {
                // A role without a talent returns before input is touched.
                if (m_roleVO.tfid == 0)
                    return;
                _activeInput = false;
                objDic["obj_zsy_bl_tianfuMsak"].SetActive(true);
                var mg = m_configModel.TianfuDic[m_roleVO.tfid].msg;
                Debug.Log(mg);
                var strWork = "";
                // line1 is the number of 15-character lines, rounded up. Text shorter than 30
                // characters is split into lines with a newline after each piece: 22 characters
                // give lines of 15 and 7. Longer text is left for the label to wrap.
                var line1 = (mg.Length - 1) / 15 + 1;
                if (mg.Length < 30)
                {
                    var lineNum = 15; //每行个数
                    for (int j = 0; j < line1; j++)
                    {
                        if (j * lineNum < mg.Length)
                        {
                            strWork = strWork + mg.Substring(j * lineNum,
                                          mg.Length - j * lineNum > lineNum ? lineNum : mg.Length - j * lineNum) + "\n";
                        }
                        else
                        {
                            strWork += mg.Substring(j * lineNum,
                                mg.Length - j * lineNum > lineNum ? lineNum : mg.Length - j * lineNum);
                        }
                    }
                }
                else
                {
                    strWork += mg;
                }

                objDic["obj_tianfu_text"].GetComponent<UILabel>().text = strWork;
                var height = objDic["obj_tianfu_text"].GetComponent<UILabel>().height;
                var width = objDic["obj_tianfu_text"].GetComponent<UILabel>().width;
                // The background is sized from the label's measured size, and the text is shifted
                // left: a 400 by 100 label gives a 260 by 105 background and an x offset of -50.
                objDic["obj_xinxibg_tianfu"].GetComponent<UISprite>().height = height / 4 + 80;
                objDic["obj_xinxibg_tianfu"].GetComponent<UISprite>().width = width / 4 + 160;
                objDic["obj_tianfu_text"].transform.localPosition = new Vector3(0 - width / 4 / 2, 0, 0);
                objDic["obj_xinxibg_tianfu"].SetActive(true);
            }

            /// <summary>
            /// 关闭天赋详情
            /// </summary>
            /// <param name="btn"></param>
            private void closeTianfu(GameObject btn)
            {
                // Closing the talent bubble turns swiping back on and swallows the release of this
                // tap.
                _activeInput = true;
                _isCanChange = false;
                objDic["obj_zsy_bl_tianfuMsak"].SetActive(false);
                objDic["obj_xinxibg_tianfu"].SetActive(false);
            }

            /// <summary>
            /// 关闭详情
            /// </summary>
            /// <param name="btn"></param>
            private void onMainBg(GameObject btn)
            {
                // The mask tap hides every bubble under obj_xinxi, not only the one that was
                // opened, along with the panel and the mask.
                _activeInput = true;
                _isCanChange = false;
                for (int i = 0; i < objDic["obj_xinxi"].transform.childCount; i++)
                {
                    objDic["obj_xinxi"].transform.GetChild(i).gameObject.SetActive(false);
                }

                objDic["obj_xinxiPanel"].SetActive(false);
                objDic["obj_zsy_bl_xixniMask"].SetActive(false);
            }

            /// <summary>
            /// Closes the cultivation-speed breakdown that GetXiulianSuduDetail opened, with the
            /// same input reset as the other close handlers.
            /// </summary>
            private void OnXiuLiansuduBg(GameObject btn)
            {
                _activeInput = true;
                _isCanChange = false;
                objDic["obj_xiuliansuduPanel"].SetActive(false);
            }


            private void onTip(GameObject btn)
            {
                _activeInput = false;
                dispatchEvent(GlobalEvent.SHOW_TIP_MSG, "");
            }

            /// <summary>
            /// 点击装备物品
            /// </summary>
            /// <param name="btn"></param>
            private void onZhuangBeiBtnClicked(GameObject btn)
            {
                _activeInput = false;
                // Maps the clicked object to a slot number, using the values listed on
                // updateEquip; an unmatched name keeps 0.
                var index = 0;
                if ("obj_sp_wuqi" == btn.name)
                {
                    index = 1;
                    Debug.LogError("点击了武器");
                }
                else if ("obj_sp_yifu" == btn.name)
                {
                    index = 2;
                    Debug.LogError("点击了衣服");
                }
                else if ("obj_sp_xie" == btn.name)
                {
                    index = 3;
                    Debug.LogError("点击了鞋子");
                }
                else if ("obj_sp_peishi" == btn.name)
                {
                    index = 5;
                    Debug.LogError("点击了配饰");
                }
                else if ("obj_bg_fabao" == btn.name)
                {
                    index = 500;
                    Debug.LogError("点击了法宝");
                }

                // An empty slot opens the selection list, but only if the role can act; a filled
                // slot opens the detail view of the equipped item.
                if (_newRoleService.GetRoleEquipByType(m_roleVO, index) == null)
                {
                    if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                    {
                        showZhaungbeiSelect(index);
                    }
                    else
                    {
                        _activeInput = true;
                        _isCanChange = false;
                        var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法选择装备";
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                    }
                }
                else
                {
                    showZhuangBeiDetailUI(index);
                }
            }

            /// <summary>
            /// 展示境界弹窗
            /// </summary>
            /// <param name="btn"></param>
            private void showJingJieDetailUI(GameObject btn)
            {
                _activeInput = false;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/roleDetail/DDJingJieDetailUI", uiCanvas.transform, DDJingJieDetailUIView.NAME,
                        m_roleVO));
            }
            #region UI相关

            /// <summary>
            /// 展示装备
            /// </summary>
            private void showZhuangbei()
            {
                // The equipment layout places the power sprite at y 123, while showGongfa uses 50.
                objDic["obj_zhanli_sp"].transform.localPosition = new Vector3(0f, 123f, 0f);
                isInit++;
                // With OnRegister's count, the first equipment tab shown reaches 2, which sends
                // the guide to the yunyou button and then to the close button.
                if (isInit >= 2)
                { 
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10002);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10003, objDic["obj_btn_yunyou"].transform));
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10005, uiCanvas.transform
                        .Find("DDRoleDetailUI(Clone)/obj_zsy_bottom_btnPanel/obj_btn_close").GetComponent<Transform>()));
                }
                objDic["obj_gongfa_btn"].SetActive(false);
                objDic["obj_gongfaPanel"].SetActive(false);
                
                // The equipment button is shown only for the disciple list (0) and the invitation
                // screen (2); for the lineup screen (1) it stays hidden, as set in init.
                if (_mapToRoleDetailUtil.m_fromTo == 0 || _mapToRoleDetailUtil.m_fromTo==2) //弟子界面  和 请贴界面 显示装备
                {
                    objDic["obj_zhuangbei_btn"].SetActive(true);
                }
                objDic["obj_zhuangbeiPanel"].SetActive(true);
            }

            /// <summary>
            /// 展示功法
            /// </summary>
            private void showGongfa()
            {
                objDic["obj_zhanli_sp"].transform.localPosition = new Vector3(0f, 50f, 0f);
                // Gongfa visits count only once isInit is at least 2, and the guide step needs
                // more than 3: after OnRegister (1) and one equipment view (2), the first gongfa
                // view makes 3 and the second makes 4, which fires step 29004.
                if (isInit >= 2)
                {
                    isInit++;
                    if (isInit > 3)//弟子首页引导步骤已完成 开始  第一次点击 修习按钮 或者 双击头像回到弟子详情后 执行步骤
                    {
                        dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29003);
                        dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29004, objDic["obj_btn_xiuxiGt"].transform));
                    }
                }
                objDic["obj_zhuangbei_btn"].SetActive(false);
                objDic["obj_zhuangbeiPanel"].SetActive(false);
                objDic["obj_gongfa_btn"].SetActive(true);
                objDic["obj_gongfaPanel"].SetActive(true);
            }

            /// <summary>
            /// 更改功体功法
            /// </summary>
            /// <param name="type">为1是功体 为2 是选择功法</param>
            private void onChangeGtGf(int type)
            {
                // The state check comes first; on refusal only a toast is shown and the input
                // flags are left as they were.
                if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
                {
                    _activeInput = false;
                    if (type == 1)
                    {
                        var tempData = new ChangeGtData();
                        tempData.role = m_roleVO;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui_4/dadian/gtgf/GongTiChangeUI", uiCanvas.transform, GongTiChangeUI.NAME, tempData));
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui_4/dadian/gtgf/DDGtGfReplaceUI", uiCanvas.transform, DDGfReplaceUIView.NAME,
                                m_roleVO));
                    }
                }
                else
                {
                    var statusStr = "弟子" + _newRoleService.getRoleStatus(m_roleVO) + ",无法更换功法";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, statusStr);
                }
            }

            /// <summary>
            /// 点击功体
            /// </summary>
            /// <param name="btn"></param>
            private void onGongti(GameObject btn)
            {
                // With a gongti selected, its detail popup opens; with none, the click goes
                // straight to the gongti change screen.
                var tempGt = _newRoleService.getRoleCurSelectGt(m_roleVO);
                if (tempGt != null)
                {
                    _activeInput = false;
                    var tempData = new DDGongTiDetailData();
                    tempData.itemVo = null;
                    tempData.roleVo = m_roleVO;
                    tempData.gongti = tempGt;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgf/DDGongTiDetailUI",
                        uiCanvas.transform, DDGongTiDetailUIView.NAME, tempData));
                }
                else
                {
                    onChangeGtGf(1);
                }
            }

            /// <summary>
            /// 点击功法
            /// </summary>
           /// <param name="btn"></param>
           private void onGongfa(GameObject btn)
           {
               // The last character of the name is the slot number, so "obj_btn_gf3" reads
               // skillArr[2]; this works only for names that end in a single digit.
               var gongfaIndex = btn.name.Substring(btn.name.Length - 1, 1);
               // An empty skill slot opens the replacement screen through onChangeGtGf(2).
               if (m_roleVO.skillArr[int.Parse(gongfaIndex) - 1] != null)
               {
                   var tempData = new DDGongFaDetailData();
                   tempData.itemVo = null;
                   tempData.roleVo = m_roleVO;
                   tempData.skill = m_roleVO.skillArr[int.Parse(gongfaIndex) - 1];
                   dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgf/newgf/FajueDetailUI",
                       uiCanvas.transform, DDGongFaDetailUIView.NAME, tempData));
               }
               else
               {
                   onChangeGtGf(2);
               }
           }



            /// <summary>
            /// 初始化UI界面
            /// </summary>
            private void initUI()
            {
                objDic["obj_roleName"].GetComponent<UILabel>().text = m_roleVO.name;

                var zhiweiChName = "";
                // The position name is looked up when workType is 100, or otherwise only from jj 4
                // up; in every other case it stays empty, and the badge below stays hidden.
                if (m_roleVO.workType == 100)
                    zhiweiChName = Utils.GetZhiweiChName(m_roleVO.zhiwei);
                else
                {
                    if (m_roleVO.jj >= 4)
                        zhiweiChName = Utils.GetZhiweiChName(m_roleVO.zhiwei);
                }

                objDic["obj_zhiwei_di"].SetActive(zhiweiChName == "长老");

                // Sprite names are built from role values, so zizhi 3 selects "name_di_3" and jj 2
                // selects "jj_2".
                objDic["obj_roleZizhi"].GetComponent<UISprite>().spriteName = "name_di_" + m_roleVO.zizhi;
                objDic["obj_roleJj"].GetComponent<UISprite>().spriteName = "jj_" + m_roleVO.jj;
                objDic["obj_chong"].GetComponent<UISprite>().spriteName = "chong_" + m_roleVO.jjChong;

                // At jjChong 10 with lvupType 2, the numbered sprite is replaced by
                // "chong_yuanman".
                if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
                {
                    objDic["obj_chong"].GetComponent<UISprite>().spriteName = "chong_yuanman";
                }

                if (m_roleVO.tfid != 0)
                {
                    objDic["obj_btn_tianfu"].SetActive(true);
                    objDic["obj_tianfu_name"].GetComponent<UILabel>().text = m_configModel.TianfuDic[m_roleVO.tfid].name;
                }
                else
                    objDic["obj_btn_tianfu"].SetActive(false);

                // Passing null refreshes the cultivation-speed summary labels without opening the
                // breakdown panel.
                GetXiulianSuduDetail(null); //修炼速度


                // The role art, equipment and gongti/gongfa icons are refreshed inside
                // GreatRoleSpine, which is handed to DoInvoke with 0.1f rather than called here.
                DoInvoke(GreatRoleSpine, 0.1f);
                objDic["obj_yunyouCdBg"].SetActive(m_roleVO.yunYouEndTime != 0);

                expChange(); //当前修为比例
                // Rebuilds RoleAttrs from the role's current values, so after a swipe the labels
                // animate from this role's own numbers, not the previous role's.
                InitRoleAttrs(); //属性相关
            }

            /// <summary>
            /// 角色立绘
            /// </summary>
            /// <param name="obj"></param>
            private void GreatRoleSpine(object obj)
            {
                var id = m_roleVO.roleId;
                
                // Old children are destroyed first, so swiping does not stack several role models
                // in the same container.
                NGUITools.DestroyChildren(objDic["obj_role"].transform);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + id,
                    objDic["obj_role"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler)));

                NGUITools.DestroyChildren(objDic["obj_roleShadow"].transform);
                // The second copy goes under the shadow container and is adjusted by
                // creatShardowHandler.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + id,
                    objDic["obj_roleShadow"].transform, CommonView.NAME, new CommonBackFun(creatShardowHandler), false,
                    200));

                updateEquip();

                updataGtGf();
            }

            private void creatRoleHandler(GameObject obj)
            {
                // The role is drawn at sorting order 34, above the shadow copy at 31.
                obj.transform.localScale = new Vector3(115, 115, 1);
                obj.GetComponent<MeshRenderer>().sortingOrder = 34;
            }

            private void creatShardowHandler(GameObject obj)
            {
                obj.transform.localScale = new Vector3(115, 115, 1);
                // The rotation turns the copy upside down and mirrors it, so it sits as a
                // reflection under the role.
                obj.transform.eulerAngles = new Vector3(0, 180, 180);
                obj.GetComponent<MeshRenderer>().sortingOrder = 31;

                obj.GetComponent<SkeletonAnimation>().Skeleton.A = 200;
            }

            /// <summary>
            /// 更新装备状态
            /// </summary>
            /// <param name="type">0 是全刷新  其他是单个刷新  1:武器  2:衣服 3:鞋子,4手镯 ,5:配饰 500:法宝 </param>
            private void updateEquip(int type = 0)
            {
                // Type 0 refreshes every slot; any other value refreshes only the slot that
                // matches it. A filled slot gets its item icon at full alpha and a background
                // chosen by item level: lv 3 selects "p_itemBg_2". An empty slot drops the icon to
                // alpha 0.01 and shows the slot's placeholder sprite.
                if (type == 0 || type == 1)
                {
                    var weaponItemVO = _newRoleService.GetRoleEquipByType(m_roleVO, 1);
                    if (weaponItemVO != null)
                    {
                        
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_wuqi"], weaponItemVO);
                        objDic["obj_sp_wuqi"].GetComponent<UISprite>().alpha = 1f;
                        objDic["obj_bg_wuqi"].GetComponent<UISprite>().spriteName =string.Format("p_itemBg_{0}", weaponItemVO.lv - 1);
                    }
                    else
                    {
                        objDic["obj_sp_wuqi"].GetComponent<UISprite>().alpha = 0.01f;
                        objDic["obj_bg_wuqi"].GetComponent<UISprite>().spriteName = "wuqi-icon";
                    }
                }

                if (type == 0 || type == 2)
                {
                    var weaponItemVO = _newRoleService.GetRoleEquipByType(m_roleVO, 2);
                    if (weaponItemVO != null)
                    {
                        
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_yifu"], weaponItemVO);
                        objDic["obj_sp_yifu"].GetComponent<UISprite>().alpha = 1f;
                        objDic["obj_bg_yifu"].GetComponent<UISprite>().spriteName = string.Format("p_itemBg_{0}", weaponItemVO.lv - 1); 
                    }
                    else
                    {
                        objDic["obj_sp_yifu"].GetComponent<UISprite>().alpha = 0.01f;
                        objDic["obj_bg_yifu"].GetComponent<UISprite>().spriteName = "yifu-icon";
                    }
                }

                if (type == 0 || type == 3)
                {
                    var weaponItemVO = _newRoleService.GetRoleEquipByType(m_roleVO, 3);
                    if (weaponItemVO != null)
                    {
                        
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_xie"], weaponItemVO);
                        objDic["obj_sp_xie"].GetComponent<UISprite>().alpha = 1f;
                        objDic["obj_bg_xie"].GetComponent<UISprite>().spriteName = string.Format("p_itemBg_{0}", weaponItemVO.lv - 1); 
                    }
                    else
                    {
                        objDic["obj_sp_xie"].GetComponent<UISprite>().alpha = 0.01f;
                        objDic["obj_bg_xie"].GetComponent<UISprite>().spriteName = "xiexue-icon";
                    }
                }

                if (type == 0 || type == 5)
                {
                    var weaponItemVO = _newRoleService.GetRoleEquipByType(m_roleVO, 5);
                    if (weaponItemVO != null)
                    {
                        
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_peishi"], weaponItemVO);
                        objDic["obj_sp_peishi"].GetComponent<UISprite>().alpha = 1f;
                        objDic["obj_bg_peishi"].GetComponent<UISprite>().spriteName = string.Format("p_itemBg_{0}",weaponItemVO.lv-1); 
                    }
                    else
                    {
                        objDic["obj_sp_peishi"].GetComponent<UISprite>().alpha = 0.01f;
                        objDic["obj_bg_peishi"].GetComponent<UISprite>().spriteName = "peishi-icon";
                    }
                }

                // For the treasure slot, the background sprite is turned off while an item is
                // equipped and turned back on when the slot is empty.
                if (type == 0 || type == 500)
                {
                    var weaponItemVO = _newRoleService.GetRoleEquipByType(m_roleVO, 500);
                    if (weaponItemVO != null)
                    {
                        objDic["obj_bg_fabao"].GetComponent<UISprite>().enabled = false;
                        objDic["obj_sp_fabao"].GetComponent<UISprite>().alpha = 1f;
                        ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_fabao"], weaponItemVO);
                    }
                    else
                    {
                        objDic["obj_bg_fabao"].GetComponent<UISprite>().enabled = true;
                        objDic["obj_sp_fabao"].GetComponent<UISprite>().alpha = 0.01f;
                    }
                }
                
                // Every slot change also refreshes the attribute labels, since equipment changes
                // the role's stats.
                showRoleAttribute();
                
            }

            /// <summary>
            /// 展示装备界面
            /// </summary>
            /// <param name="type"></param>
            private void showZhaungbeiSelect(int type)
            {
                _activeInput = false;

                var itemsVOs = new List<ItemVO>();
                // The list built on the line before is replaced at once by the result of GetEquip
                // for this slot.
                itemsVOs = _newItemService.GetEquip(type, "-10000");

                // equipPropHandler expects this type back, with data holding a single chosen
                // ItemVO and the same slot type.
                var tempData = new SelectZhuangBeiData
                    {lv = 0, roleVo = m_roleVO, data = itemsVOs, type = type};
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDZhuangBeiSelectUI",
                    uiCanvas.transform, DDZhuangBeiSelectUIView.NAME, tempData));
            }
            
            /// <summary>
            /// 展示装备详情
            /// </summary>
            /// <param name="type"></param>
            private void showZhuangBeiDetailUI(int type)
            {
                _activeInput = false;
                
                // Only slots other than 500 open the equipment detail popup.
                if (type != 500)
                {
                    var tempVoCome = new BackpackDetailComeType();
                    tempVoCome.itemVO = _newRoleService.GetRoleEquipByType(m_roleVO, type);
                    tempVoCome.backpackItemType = BackpackItemType.RoleDetail;
                    tempVoCome.roleVO = m_roleVO;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ZhuangBeiDetailUI",
                        uiCanvas.transform, EquipDetailUI.NAME, tempVoCome));
                }
            }

            /// <summary>
            /// 根据功体功法是否开启展示状态
            /// </summary>
            private void updataGtGf()
            {
                var tempGt = _newRoleService.getRoleCurSelectGt(m_roleVO);
                if (tempGt != null)
                {
                    
                    objDic["obj_sp_gt"].SetActive(true);
                    objDic["obj_btn_gt"].GetComponent<UISprite>().alpha = 1f;
                    // The frame sprite steps with gongti level and stops at 6: lv 2 selects
                    // "gongti-d-4", and lv 4 or any higher level selects "gongti-d-6".
                    if (tempGt.lv > 4)
                    {
                        objDic["obj_btn_gt"].GetComponent<UISprite>().spriteName = "gongti-d-6";
                    }
                    else
                    {
                        objDic["obj_btn_gt"].GetComponent<UISprite>().spriteName = "gongti-d-" + (tempGt.lv+2);
                    }
                    
                    ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_gt"],tempGt,true);
                    
                    Debug.Log("更新功体的显示  有");
                }
                else
                {
                    objDic["obj_sp_gt"].SetActive(false);
                    objDic["obj_btn_gt"].GetComponent<UISprite>().alpha = 0.1f;
                    Debug.Log("更新功体的显示  空");
                }
                for (int i = 0; i < m_roleVO.skillArr.Length; i++)      //---6个
                {
                    var gfIcon = objDic["obj_btn_gf" + (i + 1)];  //底板
                    gfIcon.GetComponent<UISprite>().spriteName = "icon_fan";
                    // Finds the level glow from an earlier refresh, so a second glow is only
                    // created when none exists.
                    var Spine = gfIcon.transform.Find("skill_di_Spine(Clone)");
                    if (m_roleVO.skillArr[i] != null)       //有功法技能的话
                    {
                        
                        // A filled slot starts its icon bobbing in gameUpdate; an empty slot stops
                        // it where it is, since gfPosList is not reset.
                        IsGfCanMove[i] = true;
                        objDic["obj_sp_gf" + (i + 1)].SetActive(true);
                        // Skills at level 1 or above get the looping glow, and lower levels have
                        // any existing glow destroyed.
                        if (m_roleVO.skillArr[i].lv >= 1)
                        {
                            if (Spine == null)
                            {
                                var spineData=new SpineManageData{Size=new Vector3(95,95,0),Order=35,isLoop=true,animationName="fj2"};
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/uiSpine/roleDetail/skill_di_Spine",gfIcon.transform,PublicSpineManage.NAME,spineData));
                            }
                        }
                        else 
                        {
                            if (Spine != null)
                            {
                                UnityEngine.Object.Destroy(Spine.gameObject);
                            }
                        }

                        
                        ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_gf" + (i + 1)], m_roleVO.skillArr[i], true);
                    }
                    else
                    {
                        IsGfCanMove[i] = false;
                        if (Spine != null)
                        {
                            UnityEngine.Object.Destroy(Spine.gameObject);
                        }

                        objDic["obj_sp_gf" + (i + 1)].GetComponent<UISprite>().spriteName = "skillIcon_0";
                    }
                }

                // Attributes are refreshed after every icon update, because gongti and gongfa
                // affect the role's stats.
                showRoleAttribute();
            }
            


            /// <summary>
            /// 刷新属性
            /// </summary>
            private void showRoleAttribute()
            {
                
                // Recomputes fight data before any value is read, so the labels show the current
                // equipment and skills.
                m_roleVO.initFightData();

                string[] sName = { "obj_zhanli_num", "obj_sm_zhi", "obj_gj_zhi", "obj_sd_zhi", "obj_jy_zhi", "obj_mz_zhi" };
                float[] sValue = { m_roleVO.Zhanli, m_roleVO.roleFightVO.hp, m_roleVO.roleFightVO.at, m_roleVO.roleFightVO.speed, m_roleVO.roleFightVO.jiyuan, m_roleVO.roleFightVO.acc };
                // Each label counts from its RoleAttrs value to the new one over 0.5 s, formatted
                // "N0" (grouped digits, no decimals). RefreshRoleAttrs runs afterwards so the next
                // change starts from these values.
                for (int i = 0; i < 6; i++)
                {                    NumChangeTask.NumChangeByTime(objDic[sName[i]].GetComponent<UILabel>(), sValue[i], 0.5f, RoleAttrs[sName[i]], "N0");
                }

                RefreshRoleAttrs();
            }

            private void GetXiulianSuduDetail(GameObject btn=null)
            {
                float ShengchanJzh = 0;             //生产建筑的减值  观镜阁 暗室金平
                // Work types 1 to 4 subtract 40 from the speed bonus; all other types subtract
                // nothing.
                if (m_roleVO.workType == 1 || m_roleVO.workType == 2 || m_roleVO.workType == 3 ||
                    m_roleVO.workType == 4) //派遣状态 减速40%
                {
                    ShengchanJzh = 40;
                }

                // The multiplier is turned into a whole percentage, rounded half up: 0.153 gives
                // 15.3 + 0.5 = 15.8, which truncates to 15.
                var jlzAdd = (int) (m_jlzModel.Currentexpadd * 100 + 0.5f);
                var zhiweiAdd = 0f;
                var tianfuAdd = m_roleVO.tfxltp[0];
                var qiYunzhuanPan = m_lotDrawModel.GetLotDrawDataDefaultZero(6, new int[] { 70001 }) * 100;
                var danYao = m_roleVO.dyExpAdd;
                // Position bonuses start at zhiwei 3, so jobXiulianAdd[0] belongs to zhiwei 3.
                if (m_roleVO.zhiwei >= 3)
                    zhiweiAdd = m_configModel.jobXiulianAdd[m_roleVO.zhiwei - 3] * 100;

                // The total is a sum of percentages minus the work penalty: dan yao 10, jlz 5 and
                // the rest 0, minus 40, gives -25.
                var allsudu = danYao + jlzAdd + zhiweiAdd + tianfuAdd + qiYunzhuanPan - ShengchanJzh;
                // A real button opens the breakdown panel with each part on its own label; a null
                // button only updates the summary.
                if (btn != null)
                {
                    _activeInput = false;
                    objDic["obj_xiuliansuduPanel"].SetActive(true);

                  // The qiyun part is shown green with a rising arrow when it is zero or more, and
                  // red with a falling arrow when it is negative.
                  if (qiYunzhuanPan>=0)
                  {
                      objDic["obj_qiyunzhuanpan_lab"].GetComponent<UILabel>().color = new Color(49/255f,209/255f,75/255f);
                      objDic["obj_jiantou_qiyunzhuanpan"].GetComponent<UISprite>().spriteName = "tishengjintou";
                  }
                  else
                  {
                      objDic["obj_qiyunzhuanpan_lab"].GetComponent<UILabel>().color = new Color(1,90/255f,57/255f);
                      objDic["obj_jiantou_qiyunzhuanpan"].GetComponent<UISprite>().spriteName = "jiangruojiantou";
                  }
                  
                    objDic["obj_danyao_lab"].GetComponent<UILabel>().text = $"{danYao}%";  //丹药
                    objDic["obj_jvlingzhen_lab"].GetComponent<UILabel>().text = $"{jlzAdd}%"; //聚灵阵
                    objDic["obj_zhiwei_lab"].GetComponent<UILabel>().text = $"{zhiweiAdd}%"; //职位
                    objDic["obj_tianfu_lab"].GetComponent<UILabel>().text = $"{tianfuAdd}%"; //天赋
                    objDic["obj_qiyunzhuanpan_lab"].GetComponent<UILabel>().text = $"{qiYunzhuanPan}%"; //气运转盘
                    objDic["obj_shengchan_lab"].GetComponent<UILabel>().text = $"{ShengchanJzh}%"; //生产建筑　
                }
                else
                {
                    objDic["obj_xiulianjiacheng"].GetComponent<UILabel>().text = $"{allsudu}%";
                    // Speed per 10 s is the level's base exp scaled by the total bonus: base 40
                    // with -25 gives (int)(40 * 0.75) = 30, shown in red because the total is
                    // below zero.
                    objDic["obj_xiuliansudu_lab"].GetComponent<UILabel>().text =
                        $"修炼速度   {(int) (m_configModel.ExpVODic[m_roleVO.lv].exp * (1 + allsudu / 100))}/10s";
                    if (allsudu >=0)
                    {
                        objDic["obj_xiulianjiacheng"].GetComponent<UILabel>().color = new Color(49/255f,209/255f,75/255f);
                        objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "tisheng-icon";
                        objDic["obj_xiuliansudu_lab"].GetComponent<UILabel>().color = new Color(49/255f,209/255f,75/255f);
                    }
                    else
                    {
                        objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "jiangdi-icon";
                        objDic["obj_xiulianjiacheng"].GetComponent<UILabel>().color = new Color(1,90/255f,57/255f);
                        objDic["obj_xiuliansudu_lab"].GetComponent<UILabel>().color = new Color(1,90/255f,57/255f);
                    }
                }

                Debug.Log(
                    $" 聚灵阵加成:{jlzAdd}, 职位加成:{zhiweiAdd} ,天赋加成:{m_roleVO.tfxltp[0]}, 生产建筑减益:{ShengchanJzh}, 气运转盘:{qiYunzhuanPan}");
            }


            /// <summary>
            /// 属性详情展开
            /// </summary>
            /// <param name="obj"></param>
            /// <param name="msg"></param>
            private void XinUIInfo(GameObject obj, string msg)
            {
                // A null bubble, from an unmatched button name, shows nothing. Otherwise the
                // panel, the closing mask and the bubble are shown, and the text goes to the
                // UILabel on the bubble's first child.
                if (obj != null)
                {
                    objDic["obj_xinxiPanel"].SetActive(true);
                    objDic["obj_zsy_bl_xixniMask"].SetActive(true);
                    obj.SetActive(true);
                    obj.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = msg;
                }
            }

            /// <summary>
            /// 根据属性加上一定的偏移值
            /// </summary>
            private void InitRoleAttrs()
            {
                // A new dictionary is built on each role change; Add is safe because the six keys
                // are distinct.
                RoleAttrs = new Dictionary<string, float>();
                RoleAttrs.Add("obj_zhanli_num", m_roleVO.Zhanli);
                RoleAttrs.Add("obj_sm_zhi", m_roleVO.roleFightVO.hp);
                RoleAttrs.Add("obj_gj_zhi", m_roleVO.roleFightVO.at );
                RoleAttrs.Add("obj_sd_zhi", m_roleVO.roleFightVO.speed);
                RoleAttrs.Add("obj_jy_zhi", m_roleVO.roleFightVO.jiyuan);
                RoleAttrs.Add("obj_mz_zhi", m_roleVO.roleFightVO.acc);
            }

            private void RefreshRoleAttrs()
            {
                // Overwrites the baseline after each animation starts, so the next refresh
                // animates from the values now on screen.
                RoleAttrs["obj_zhanli_num"] = m_roleVO.Zhanli;
                RoleAttrs["obj_sm_zhi"] = m_roleVO.roleFightVO.hp;
                RoleAttrs["obj_gj_zhi"] = m_roleVO.roleFightVO.at ;
                RoleAttrs["obj_sd_zhi"] =m_roleVO.roleFightVO.speed;
                RoleAttrs["obj_jy_zhi"] = m_roleVO.roleFightVO.jiyuan;
                RoleAttrs["obj_mz_zhi"] = m_roleVO.roleFightVO.acc;
            }

            #endregion

            #region 红点

            protected override void ShowRedPoint()
            {
                // Only enables markers and never hides them, so it relies on RefreshRedPoint
                // having cleared them first.
                foreach (var red in _redPointModel.CurRedPointDatas)
                {
                    if (red.Value.VoId.StartsWith("ZD_@roleId"))
                    {
                        if (red.Value.IsShow)
                        {
                            // The key is read as underscore-separated parts that follow the VoId
                            // template: key "ZD_12_1_3" under the position template means role
                            // DBId 12, tab 1, equipment position 3, and turns on
                            // "obj_redPoint_tab_1" and "obj_redPoint_equipPos_3".
                            var split = red.Key.Split('_');
                            // Markers for other roles are skipped, so after a swipe only the new
                            // role's red points appear.
                            if (split[1] == m_roleVO.DBId)
                            {
                                var tabId = split[2];
                                objDic["obj_redPoint_tab_" + tabId].SetActive(true);
                                if (red.Value.VoId == "ZD_@roleId_@tabId_@posId")
                                {
                                    var equipPos = split[3];
                                    objDic["obj_redPoint_equipPos_" + equipPos].SetActive(true);
                                }
                                else if (red.Value.VoId == "ZD_@roleId_@tabId_gtStudy")
                                {
                                    objDic["obj_redPoint_gtStudy"].SetActive(true);
                                }
                                else if (red.Value.VoId == "ZD_@roleId_@tabId_gfStudy")
                                {
                                    objDic["obj_redPoint_gfStudy"].SetActive(true);
                                }
                                else if (red.Value.VoId == "ZD_@roleId_@tabId_gtEquip")
                                {
                                    objDic["obj_redPoint_gtEquip"].SetActive(true);
                                }
                            }
                        }
                    }
                }
            }

            private void RefreshRedPoint(GEvent obj)
            {
                // Hides equipment positions 1 to 5, then the tab, study and gongti equip markers,
                // before ShowRedPoint turns back on the ones that still apply.
                for (int i = 1; i < 6; i++)
                {
                    objDic[$"obj_redPoint_equipPos_{i}"].SetActive(false);
                }

                objDic["obj_redPoint_gtStudy"].SetActive(false);
                objDic["obj_redPoint_gfStudy"].SetActive(false);
                objDic["obj_redPoint_tab_1"].SetActive(false);
                objDic["obj_redPoint_tab_2"].SetActive(false);
                
                objDic["obj_redPoint_gtEquip"].SetActive(false);
                
                ShowRedPoint();
            }

            #endregion
        }
    }
}
