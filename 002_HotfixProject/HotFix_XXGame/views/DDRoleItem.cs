/*
 * Shows one role's entry: portrait, quality frame, realm text, a work or death tag and a single
 * state-driven action button, kept in step with the game's state. init takes the RoleVO from data,
 * looks up the models and services, then calls InitRoleUI, which fills the fixed visuals once.
 * OnRegister wires the clicks and four global events; each role-specific handler acts only when
 * the event's role has the same DBId as this entry. initBtnUI sorts the role into a state and
 * swaps in a matching status spine, and onBtnHandler walks the same states to open the matching
 * popup. gameUpdate redraws the countdown label from server time, and ShowRedPoint drives the red
 * dot from RedPointModel.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDRoleItem : MVCSView
    {
        public static string NAME = "DDRoleItem";
        /// <summary>
        /// Recomputed by initBtnUI on each button refresh, and true when at least one of the
        /// scanned item ids has a non-zero count. onBtnHandler reads it to choose between the two
        /// revive popups, so it is only current after initBtnUI has run for the present inventory.
        /// </summary>
        public bool YaoNum = false;
        private RoleVO m_roleVO;
        private GameModel m_gameModel;
        private DaDianModel m_daDianModel;
        private JLZModel m_jlzModel;
        private ConfigModel m_configModel;
        private NewRoleService m_newRoleService;
        private DaDianService _daDianService;
        private NewItemService _newItemService;  
        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRoleItem>();
        }

        public override void init()
        {
            // The RoleVO must already be in data here. Every handler below reads m_roleVO.DBId and
            // its state fields, and InitRoleUI runs immediately afterwards.
            m_roleVO = data as RoleVO;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_jlzModel = getModel(JLZModel.NAME) as JLZModel;
            m_daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;

            m_newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _daDianService = getService(DaDianService.NAME) as DaDianService;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            
            // Runs with init defaulting to true, so the quality frame, portrait and name are set
            // only here. Later state-change events redraw just the state-dependent parts.
            InitRoleUI();
        }

        public override void OnRegister()
        {
            // UIEventListener.onPress fires with true on press and false on release. onBtnHandler
            // relies on this pairing to scale the status spine up on press and to act only on
            // release.
            UIEventListener.Get(objDic["obj_roleBg"]).onClick = bgEnterHandler;
            UIEventListener.Get(objDic["obj_btn"]).onPress = onBtnHandler;
            // The global events are broadcast for any role. Each handler filters by DBId, so a
            // list of many entries sharing these events still updates only the matching one.
            this.addEventListener(GlobalEvent.DD_ROLE_LVUP_SHUXING_CHANGE,ShuxingChangeHandler);
            this.addEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, stateChangeHandler);
            this.addEventListener(GlobalEvent.DD_ROLE_START_REBORN, startRebornHandler);
            this.addEventListener(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL, RefreshRedPoint);
        }

        /// <summary>
        /// Removes exactly the four listeners added in OnRegister, using the same event names and
        /// handler references, so a destroyed entry no longer reacts to broadcasts.
        /// </summary>
        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.DD_ROLE_LVUP_SHUXING_CHANGE,ShuxingChangeHandler);
            this.removeEventListener(GlobalEvent.DD_ROLE_STATE_CHANGE, stateChangeHandler);
            this.removeEventListener(GlobalEvent.DD_ROLE_START_REBORN, startRebornHandler);
            this.removeEventListener(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL, RefreshRedPoint);
        }

        private void ShuxingChangeHandler(GEvent obj)
        {
            if (obj != null)
            {
                // Returns early unless the level-up belongs to this entry's role. Otherwise it
                // builds one NGUI color-tagged line per attribute whose gain is non-zero.
                RoleLvUpData roleLvUpData = obj.data as RoleLvUpData;
                if (roleLvUpData.role.DBId != m_roleVO.DBId)
                {
                    return;
                }
                BaseRoleDataVO roleDataVo = roleLvUpData.baseRoleDataVO;
                StringBuilder sb = new StringBuilder();
                // Each gain is printed as name, " +" and value; a gain of 5, for example, adds a
                // line ending in "+5". Zero gains are skipped, so when every field is zero the
                // toast is still dispatched, with empty text.
                if (roleDataVo.tipo != 0)
                {
                    sb.Append("[25FF00]" + "体魄" + " +"+ roleDataVo.tipo + "[-]\n");
                }
                if (roleDataVo.gengu != 0)
                {
                    sb.Append("[25FF00]" + "根骨" + " +" + roleDataVo.gengu + "[-]\n");
                }
                if (roleDataVo.speed != 0)
                {
                    sb.Append("[25FF00]" + "速度" + " +" + roleDataVo.speed + "[-]\n");
                }
                if (roleDataVo.shenshi != 0)
                {
                    sb.Append("[25FF00]" + "真元" + " +" + roleDataVo.shenshi + "[-]\n");
                }
                if (roleDataVo.jiyuan != 0)
                {
                    sb.Append("[25FF00]" + "机缘" + " +" + roleDataVo.jiyuan + "[-]\n");
                }
                if (roleDataVo.gjg != 0)
                {
                    sb.Append("[25FF00]" + "采矿" + " +" + roleDataVo.gjg + "[-]\n");
                }
                if (roleDataVo.casting != 0)
                {
                    sb.Append("[25FF00]" + "炼器" + " +"+ roleDataVo.casting + "[-]\n");
                }
                if (roleDataVo.alchemy != 0)
                {
                    sb.Append("[25FF00]" + "炼丹" + " +" + roleDataVo.alchemy + "[-]\n");
                }
                if (roleDataVo.meili != 0)
                {
                    sb.Append("[25FF00]" + "魅力" + " +"  + roleDataVo.meili + "[-]\n");
                }
                if (roleDataVo.yaoyuan != 0)
                {
                    sb.Append("[25FF00]" + "采药" + " +" + roleDataVo.yaoyuan + "[-]\n");
                }
                // The toast is anchored to this entry's obj_upInfoPanle transform, so the text
                // appears over the role that gained the attributes, not at a fixed screen
                // position.
                ToastFontUtil toastFontUtil = new ToastFontUtil(sb.ToString (), 40 , objDic["obj_upInfoPanle"].transform);
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG_WITH_INFO, toastFontUtil);
            } 
        }
        
        private void stateChangeHandler(GEvent gEvent)
        {
            // Guards against an event with no payload. A matching role then redraws with init
            // false, which keeps the frame, portrait and name and refreshes realm, work tag,
            // button and gray state.
            if (gEvent.data == null)
            {
                return;
            }
            RoleVO vo = gEvent.data as RoleVO;
            if (vo.DBId == m_roleVO.DBId)
            {
                InitRoleUI(false);
            }
        }
        
        private void startRebornHandler(GEvent gEvent)
        {
            RoleVO vo = gEvent.data as RoleVO;
            if (vo == null)
            {
                return;
            }
            // Uses the static object.Equals, so the two DBIds are compared by value through their
            // types' Equals. A reborn only changes the button state, so only initBtnUI runs, not
            // the full redraw.
            if (Equals(vo.DBId, m_roleVO.DBId))
            {
                initBtnUI();
            }
        }

        public override int depth()
        {
            return 7;
        }

        private void bgEnterHandler(GameObject btn)
        {
            Debug.Log("弟子详情页");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOZZSELECTSTU);
            // Opens the role detail view with this entry's RoleVO and the value 0 packed in
            // MapToRoleDetailUtil, parented to uiCanvas rather than to this entry.
            MapToRoleDetailUtil util = new MapToRoleDetailUtil(m_roleVO, 0);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                        "ui_4/dadian/roleDetail/DDRoleDetailUI",
                        uiCanvas.transform,
                        DDRoleDetailUIView.NAME,
                        util
                       ));
            // Hides the GameObject five parents above this entry, so the call needs at least that
            // many ancestors in the prefab hierarchy. The detail view stays visible because it was
            // created under uiCanvas.
            this.gameObject.transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
        }


        private void onBtnHandler(GameObject btn, bool isPress)
        {
            Debug.Log("点击按钮");
            // The states are tested in a fixed order and the first match returns. Death and revive
            // states win over workType, so a dead role that is still tagged as in seclusion
            // (workType 5) opens a revive popup, not the seclusion UI.
            if (m_roleVO.isDeath == 1) //死亡
            {
                Debug.Log("正殿按钮状态----复活");
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                // YaoNum from the last initBtnUI picks the popup: DDFuHuoZhongUI when a scanned
                // item is held, DDFuHuoUIView otherwise. The reviving branch below makes the same
                // choice.
                if (YaoNum)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fuhuo/fuhuoyouyaoUI_4"
                        
                        , uiCanvas.transform, DDFuHuoZhongUI.NAME, m_roleVO
                       ));
                    return;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fuhuo/fuhuonoyaoUI_4"
                    
                   , uiCanvas.transform, DDFuHuoUIView.NAME, m_roleVO
                  )); 
                return;
            }

            // Mutually exclusive with the branch above because isDeath differs. A non-zero
            // reLifeTime marks a living role whose revive is still running.
            if ( (m_roleVO.isDeath == 0 && m_roleVO.reLifeTime != 0) ) //复活中
            {
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                if (YaoNum)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fuhuo/fuhuoyouyaoUI_4"
                        
                        , uiCanvas.transform, DDFuHuoZhongUI.NAME, m_roleVO
                       ));
                    return;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fuhuo/fuhuonoyaoUI_4"
                    
                   , uiCanvas.transform, DDFuHuoUIView.NAME, m_roleVO
                  ));
                return;
            }
            if (m_roleVO.isDeath == 2) //永久死亡
            {
                Debug.Log("正殿按钮状态----埋葬");
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDMaiZangUI"
                    , uiCanvas.transform, DDMaiZangUIView.NAME, m_roleVO
                   ));
                return;
            }
            
            if (m_roleVO.workType == 400) //扣押
            {
                Debug.Log("正殿按钮状态----赎回");
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDShuHuiUI"
                    , uiCanvas.transform, DDShuHuiUIView.NAME, m_roleVO
                   ));
                return;
            }
            if (m_roleVO.workType == 5) //闭关
            {
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                // jlzUnclock works as a one-time flag. The first entry into this branch sets it to
                // 1, sends the build message and queues the unlock popup, and later clicks skip
                // straight to opening the UI. The lvupType 2 branch repeats the same step.
                if (m_daDianModel.jlzUnclock == 0)
                {
                    m_daDianModel.jlzUnclock = 1;
                    _daDianService.SendBuildMsg();
                    UnlockPopupInfo unlockPopupInfo = new UnlockPopupInfo(UnlockPopupType.Building,"聚灵阵");
                    (getService(UnlockService.NAME) as UnlockService).AddNewUnlockPopup(unlockPopupInfo);
                }
                // Unlike the other branches, this opens the UI through createGOCloseOthers and
                // passes the role's closeIndex as the view data instead of the RoleVO.
                createGOCloseOthers("ui_4/jlz/JuLingZhengUI", uiCanvas.transform,
                    JlzUIView.NAME, m_roleVO.closeIndex);
                return;
            }
            
            // Needs both lvupType 1 and a true judgeRoleCanDoOthers. Matching initBtnUI, a role
            // that fails either check and matches no earlier state gets no action on press or
            // release.
            if (m_roleVO.lvupType == 1 && m_newRoleService.judgeRoleCanDoOthers(m_roleVO)) //突破
            {
                Debug.Log("正殿按钮状态----突破(升级)");
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                // Asks the service to level the role up, then reports the daily-task value and
                // plays the level-up spine and audio at once, without waiting for any reply.
                m_newRoleService.RoleLvUp(m_roleVO);
                //每日任务发送玩家升阶消息 
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40010);
                startRoleLvUpSpine();
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSTUTUPO);
                return;
            }
            if ( (m_roleVO.lvupType == 2 && m_newRoleService.judgeRoleCanDoOthers(m_roleVO)) ) //(可)闭关
            {
                Debug.Log("正殿按钮状态----（可）闭关");
                if (isPress)
                {
                    dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG,m_roleVO);
                    return;
                }
                dispatchEvent(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL,m_roleVO);
                if (m_daDianModel.jlzUnclock == 0)
                {
                    m_daDianModel.jlzUnclock = 1;
                    _daDianService.SendBuildMsg();
                    UnlockPopupInfo unlockPopupInfo = new UnlockPopupInfo(UnlockPopupType.Building,"聚灵阵");
                    (getService(UnlockService.NAME) as UnlockService).AddNewUnlockPopup(unlockPopupInfo);
                }
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBEGINBIGUAN);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/DDBiGuanUI"
                    , uiCanvas.transform, DDBiGuanUIView.NAME, m_roleVO
                   ));
                return;
            }
        }

        private void startRoleLvUpSpine()
        {
            // The effect is parented to this entry's own transform with null data, so it moves and
            // is destroyed together with the entry.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleStatusSpine/obj_role_lvUp"
                , this.gameObject.transform,
                DDRoleSjEffect.NAME, null
               ));
        }

        private void InitRoleUI(bool init = true)
        {
            if (init)
            {
                // For example, zizhi 3 gives the background sprite "p_roleBg_3" and the underlay
                // "tian-di". A zizhi outside 1 to 5 leaves the underlay sprite name empty.
                string roleBgStr = "p_roleBg_" + m_roleVO.zizhi;
                objDic["obj_roleBg"].GetComponent<UISprite>().spriteName = roleBgStr;
            
                string zizhiDiStr = "";
                switch (m_roleVO.zizhi)
                {
                    case 1:
                        zizhiDiStr = "fan-di";
                        break;
                    case 2:
                        zizhiDiStr = "zhuo-di";
                        break;
                    case 3:
                        zizhiDiStr = "tian-di";
                        break;
                    case 4:
                        zizhiDiStr = "shen-di";
                        break;
                    case 5:
                        zizhiDiStr = "jue-di";
                        break;
                }
                objDic["obj_zizhi_di"].GetComponent<UISprite>().spriteName = zizhiDiStr;
                objDic["obj_rolePic"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
                objDic["obj_role_name"].GetComponent<UILabel>().text = m_roleVO.name;
            }
            
           
            objDic["obj_jj"].GetComponent<UILabel>().text =Utils.GetJingJieName(m_roleVO.jj);
            string jingjieStr = "";
            // Only the combination of jjChong 10 and lvupType 2 shows the fixed completion text.
            // Any other stage prints the Chinese numeral of jjChong followed by the stage suffix.
            if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
            {
                jingjieStr = "圆满";
            }
            else
            {
                jingjieStr = NumToChinese.GetChineseNum(m_roleVO.jjChong) + "阶";
            }
            objDic["obj_chong"].GetComponent<UILabel>().text =  jingjieStr;
            // The work tag is set first, then the button spine, then the gray materials.
            // setRoleGray replaces the work tag's materials, so it has to run after the tag is
            // shown.
            setWorkIcon();
            initBtnUI();
            
            // Gray materials are applied when isDeath is zero or above. Only a negative isDeath
            // clears them.
            setRoleGray(m_roleVO.isDeath >= 0);
        }

        private void setWorkIcon()
        {
            string workIconStr = "";
            objDic["obj_workType"].SetActive(true);
            // A death state replaces the work tag, so a dead role shows its death text whatever
            // its workType is.
            if (m_roleVO.isDeath == 1)
            {
                workIconStr = "死亡";
            }
            else if (m_roleVO.isDeath == 2)
            {
                workIconStr = "永久死亡";
            }
            else
            {
            switch (m_roleVO.workType)
            {
                // workType 0 hides the whole tag. A workType not listed here leaves the tag
                // visible with an empty label.
                case 0:
                    workIconStr = "";
                        objDic["obj_workType"].SetActive(false);
                        break;
                case 1:
                    workIconStr = "采矿";
                    break;
                case 2:
                    workIconStr = "采药";
                    break;
                case 3:
                    workIconStr = "炼丹";
                    break;
                case 4:
                    workIconStr = "炼器";
                    break;
                case 5:
                    workIconStr = "闭关";
                    break;
                case 100:
                    workIconStr = "卧底";
                    break;
                case 400:
                    workIconStr = "扣押";
                    break;
                case 300:
                    workIconStr = "云游";
                    break;
                case 600:
                    workIconStr = "历练";
                    break;
            }
            }
            objDic["obj_workType_lab"].GetComponent<UILabel>().text = workIconStr;
        }

        private void initBtnUI()
        {
            //判断玩家身上是否有丹药
            YaoNum = false;
            // The end bound is exclusive, so the loop checks the five ids 300031 to 300035. A
            // single non-zero count is enough to set the flag.
            for (int i = 300031; i < 300036; i++)
            {
                if (_newItemService.GetCountByItemId(i) != 0)
                {
                    YaoNum = true;
                }
            }
            
            string btnNameStr = "";
            // Resets the three alphas to defaults on every call (faint button, glow on, countdown
            // off). Each branch then overrides only what differs, so no earlier state is carried
            // over.
            objDic["obj_btn"].GetComponent<UISprite>().alpha = 0.1f;
            objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 1;
            objDic["obj_countdown"].GetComponent<UISprite>().alpha = 0;
            //复活中
            if (m_roleVO.isDeath == 0 && m_roleVO.reLifeTime != 0)
            {
                // While a timer runs the glow is hidden and obj_countdown is shown. showCountdown
                // fills the text under the same conditions.
                btnNameStr = "fuhuozhong";
                objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 0;
                objDic["obj_countdown"].GetComponent<UISprite>().alpha = 1;
                Debug.Log("正殿按钮状态----复活中");
            }
            else if (m_roleVO.isDeath == 1)
            {
                // A non-zero startDieForeverCdTime means the countdown to permanent death has
                // started. Only then does the countdown replace the glow.
                if (m_roleVO.startDieForeverCdTime != 0)
                {
                    objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 0;
                    objDic["obj_countdown"].GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 1;
                    objDic["obj_countdown"].GetComponent<UISprite>().alpha = 0;
                }
                btnNameStr = "fuhuo";
                Debug.Log("正殿按钮状态----复活");
            }
            else if (m_roleVO.isDeath == 2)
            {
                // This state sets no spine name, so the code below destroys any existing status
                // spine and only raises the button alpha to 1.
                objDic["obj_btn"].GetComponent<UISprite>().alpha = 1;
                Debug.Log("正殿按钮状态----埋葬");
            }
            else if (m_roleVO.workType == 400)
            {
                if (m_roleVO.kouyaTime != 0)
                {
                    objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 0;
                    objDic["obj_countdown"].GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 1;
                    objDic["obj_countdown"].GetComponent<UISprite>().alpha = 0;
                }
                btnNameStr = "shuhui";
                Debug.Log("正殿按钮状态----赎回");
            }
            else if (m_roleVO.workType == 5) //闭关中
            {
                // Compares against CurrentServerTime. Before closedEndTime the role is still in
                // seclusion with a countdown; from then on it shows the breakthrough spine.
                if ((m_roleVO.closedEndTime > m_gameModel.CurrentServerTime) )
                {
                    btnNameStr = "tiaoxizhong";
                    objDic["obj_role_diguang"].GetComponent<UISprite>().alpha = 0;
                    objDic["obj_countdown"].GetComponent<UISprite>().alpha = 1;
                    Debug.Log("正殿按钮状态----调息中");
                }
                else
                {
                    btnNameStr = "pojing";
                    Debug.Log("正殿按钮状态----破境");
                }
            }
            else if (m_newRoleService.judgeRoleCanDoOthers(m_roleVO) && m_roleVO.lvupType == 1)
            {
                // judgeRoleCanDoOthers is checked again here, so a role with lvupType 1 or 2 that
                // fails it falls through to the final branch and gets a hidden button.
                btnNameStr = "tupo_2";
                Debug.Log("正殿按钮状态----突破");
            }
            else if (m_newRoleService.judgeRoleCanDoOthers(m_roleVO) && m_roleVO.lvupType == 2)
            {
                btnNameStr = "biguan";
                Debug.Log("正殿按钮状态----（可）闭关");
            }
            else
            {
                // No actionable state: the button is made fully transparent, and btnNameStr stays
                // empty, so the spine container is cleared below.
                objDic["obj_btn"].GetComponent<UISprite>().alpha = 0;
            }
            
            if (btnNameStr != "")
            {
                // Reuses the existing spine when its first child's name contains the new state
                // name, which avoids rebuilding the animation on every refresh. Otherwise the
                // children are destroyed before the new spine is created.
                if (objDic["obj_spine"].transform.childCount > 0)
                {
                    if (objDic["obj_spine"].transform.GetChild(0).name.Contains(btnNameStr))
                    {
                        return;
                    }
                    else
                    {
                        NGUITools.DestroyChildren(objDic["obj_spine"].transform);
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleStatusSpine/" + btnNameStr
                            ,
                            objDic["obj_spine"].transform,
                            DDRoleStatusSpine.NAME,m_roleVO
                        ));
                        return;
                    }
                
                }
                // The container was empty, so the spine for the state is created directly with the
                // RoleVO as its data.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleStatusSpine/" + btnNameStr
                    ,
                    objDic["obj_spine"].transform,
                    DDRoleStatusSpine.NAME,m_roleVO
                ));
                return;
            }
            // Reached only when no state name was chosen, and leaves the spine container empty.
            NGUITools.DestroyChildren(objDic["obj_spine"].transform); 
        }
        
        private void showCountdown()
        {
            //复活中
            if (m_roleVO.isDeath == 0 && m_roleVO.reLifeTime != 0)
            {
                // Remaining revive time is start plus duration minus now. For example, 1000 + 600
                // - 1300 gives 300 seconds. A negative value leaves the label showing its previous
                // text.
                int reduceSec = m_roleVO.reLifeTime + m_roleVO.reLifeNeedTime - (int)(m_gameModel.serverTime);
                if (reduceSec >= 0)
                {
                    objDic["obj_time"].GetComponent<UILabel>().text = "倒计时:" + TimeNumToStr.getTimeStr(reduceSec, false);
                }
            }
            else if (m_roleVO.workType == 5 && m_roleVO.closedEndTime > m_gameModel.CurrentServerTime)
            {
                // This branch is only entered while closedEndTime is still ahead of
                // CurrentServerTime, so the difference is positive and needs no extra check.
                int reduceSec = m_roleVO.closedEndTime  - m_gameModel.CurrentServerTime;
                objDic["obj_time"].GetComponent<UILabel>().text = "倒计时:" + TimeNumToStr.getTimeStr(reduceSec, false);
            }
            else if (m_roleVO.isDeath == 1 && m_roleVO.startDieForeverCdTime != 0)
            {
                // The duration comes from ConfigModel.dieForeverCDTime and is counted from the
                // stored start time. Negative results leave the label unchanged, like the revive
                // branch.
                int reduceSec = m_roleVO.startDieForeverCdTime + m_configModel.dieForeverCDTime - m_gameModel.CurrentServerTime;
                if (reduceSec >= 0)
                {
                    objDic["obj_time"].GetComponent<UILabel>().text = "距离[40D0A2]永久死亡[-] " + TimeNumToStr.getTimeStr(reduceSec, false);
                }
            }
            else if (m_roleVO.workType == 400 && m_roleVO.kouyaTime != 0)
            {
                // Detention time is measured with serverTime cast to int, while two of the
                // branches above use CurrentServerTime. Only a strictly positive remainder is
                // shown, so at exactly zero the label keeps its last text.
                int reduceSec = m_roleVO.kouyaTime + m_configModel.kouyaDieCDTime - (int)(m_gameModel.serverTime) ;
                if (reduceSec > 0)
                {
                    objDic["obj_time"].GetComponent<UILabel>().text = "距离[00FF7F]死亡[-] " + TimeNumToStr.getTimeStr(reduceSec, false);
                    return;
                }
            }
            
        }

        protected override void gameUpdate()
        {
            // Each gameUpdate recomputes the countdown, so the label follows server time without
            // any timer of its own.
            showCountdown();
        }
        
        //判断是否需要置灰
        private void setRoleGray(bool isGray)
        {
            // Each call that grays the entry creates one new Material from the Custom/MaskGray2
            // shader and shares it across all five widgets. Assigning null clears the material on
            // each of them.
            if (isGray)
            {
                Material material = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_roleBg"].GetComponent<UISprite>().material = material;
                objDic["obj_rolePic"].GetComponent<UISprite>().material = material;
                objDic["obj_zizhi_di"].GetComponent<UISprite>().material = material;
                objDic["obj_workType"].GetComponent<UISprite>().material = material;
                objDic["obj_workType_lab"].GetComponent<UILabel>().material = material;
            }
            else
            {
                objDic["obj_roleBg"].GetComponent<UISprite>().material = null;
                objDic["obj_rolePic"].GetComponent<UISprite>().material = null;
                objDic["obj_zizhi_di"].GetComponent<UISprite>().material = null;
                objDic["obj_workType"].GetComponent<UISprite>().material = null;
                objDic["obj_workType_lab"].GetComponent<UILabel>().material = null;
            }
        }
        
        protected override void ShowRedPoint()
        {
            // Looks only at shown entries whose VoId starts with ZD_@roleId. The dictionary key is
            // split on underscores and its second part is compared with DBId; for example, a key
            // "X_42" matches the role whose DBId is "42".
            foreach (KeyValuePair<string,RedPointData> keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.VoId.StartsWith("ZD_@roleId") && keyValuePair.Value.IsShow)
                {
                    bool isShow = keyValuePair.Key.Split('_')[1] == m_roleVO.DBId;
                    // Every matching entry sets the dot, and the loop stops at the first one that
                    // belongs to this role. With no matching entries the dot is left unchanged,
                    // which is why RefreshRedPoint hides it first.
                    objDic["obj_redPoint"].SetActive(isShow);
                    if (isShow) return;
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            // Hiding the dot first means a role whose red-point entries have disappeared ends up
            // with no dot, since ShowRedPoint only sets the dot when it finds a matching entry.
            objDic["obj_redPoint"].SetActive(false);
            ShowRedPoint();
        }
    }
}
