/*
 * Draws one experience (历练) task slot and lets the player send a free disciple on it, recall the
 * disciple, or claim the reward. The slot's status comes from its record in ExperienceModel, and
 * its rank, requirement and rewards come from ConfigModel. init finds the models and any disciple
 * already on this slot, builds the reward grid and draws the status; gameUpdate then polls the
 * remaining time every frame. A picker view chooses the disciple: onRoleItemUI stores this slot's
 * id in the shared ExperienceModel.RenWuNum, and setRole acts only when that id matches. Each
 * change is written onto the shared RoleVO and record and then sent with
 * ExperienceService.SendMsg.
 */
using System;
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
    /// Payload given to each RenWuItem through data. expVosId keys
    /// ExperienceModel.ExperienceDataDic and matches RoleVO.workChildType, while id keys
    /// ConfigModel.ExperienceVODic.
    /// </summary>
    public class experienceItemData
    {
        /// <summary>
        /// Filled again by updateUI from ConfigModel.ExperienceVODic[id] on every redraw.
        /// </summary>
        public ExperienceVO m_experienceVo;//遣派弟子预设始脚本链接
        public int expVosId = 0;     //历练vo表的ID/data
        public int id = 0;           //历练vo表的ID
        /// <summary>
        /// updateUI checks this against the empty string; when it is not empty, the portrait comes
        /// from the record's DiZiName rather than from m_roleVO.
        /// </summary>
        public string DiZiName;      //弟子名称

    }
    /// <summary>
    /// Registered with ExperienceService in OnRegister and logged out in OnRemove; of the handler
    /// callbacks, only endHandler does any work.
    /// </summary>
    public class RenWuItem : MVCSView, IExperienceHandler
    {
        public static string NAME = "RenWuItem";

        /// <summary>
        /// Disciple tied to this slot. It stays null until init or setRole finds one, and ShowTime
        /// and updateUI branch on that.
        /// </summary>
        public RoleVO m_roleVO;//遣派弟子脚本链接
        public NewRoleModel m_newRoleModel;

        public experienceItemData dat;//框框脚本链接

        public ExperienceModel m_experienceModel;
        private ExperienceService m_experienceService;
        private ConfigModel m_configModel;//角色数据表
        private GameModel m_gameModel;//游戏数据表
        private AlchemyModel _alchemyModel;
        private CastingModel _castingModel;

        private int curMaxJJ ;//弟子历练的vo表中最高境界
        //实例化组件
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RenWuItem>();
        }

        public override void init()
        {
            // data must be an experienceItemData, because every later lookup uses its ids.
            dat = data as experienceItemData;
            m_experienceModel = (ExperienceModel)getModel(ExperienceModel.NAME);
            m_gameModel = (GameModel)getModel(GameModel.NAME);
            m_experienceService = (ExperienceService)getService(ExperienceService.NAME);
            m_newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            _castingModel = getModel(CastingModel.NAME) as CastingModel;
            //历练中 显示弟子
            foreach (var VARIABLE in m_newRoleModel.DDRoles.Values)
            {
                // A role belongs to this slot when it is on experience work with workChildType
                // equal to expVosId; if several match, the last one iterated stays in m_roleVO.
                if (VARIABLE.workType == (int)RWPaiQianType.ExperienceType && VARIABLE.workChildType == dat.expVosId)
                {
                    m_roleVO = VARIABLE;
                    objDic["obj_renwu_zhuangtai"].SetActive(true);
                    objDic["obj_role_zhaohui"].SetActive(true);
                }
            }
            //刷新界面
            Debug.Log(m_experienceModel.ExperienceDataDic[dat.expVosId].Status);
            // The reward grid is built only here, so later redraws leave it as it is.
            ShowJL();
            updateUI();
        }

        public override void OnRegister()
        {

            // OnRemove undoes each of these registrations and listeners.
            m_experienceService.register(this);
            UIEventListener.Get(objDic["obj_role_click"]).onClick = onRoleItemUI;
            UIEventListener.Get(objDic["obj_lingqu_btn"]).onClick =OnClickGet;
            UIEventListener.Get(objDic["obj_zhaohui_btn"]).onClick = onClickZhaoHui;
            // These global events reach every RenWuItem, so each handler filters by this slot's
            // id.
            addEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, setRole);
            addEventListener(GlobalEvent.RENWU_WEIPAI_STATUS_CHANGE, endRenWu);
            addEventListener(GlobalEvent.RENWU_WEIPAI_JIANGLI_LINGQU, lingquRenWu);
        }

        public override void OnRemove()
        {
            m_experienceService.logout(this);
            removeEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, setRole);
            removeEventListener(GlobalEvent.RENWU_WEIPAI_STATUS_CHANGE, endRenWu);
            removeEventListener(GlobalEvent.RENWU_WEIPAI_JIANGLI_LINGQU, lingquRenWu);
        }

        public override int depth()
        {
            return 3;
        }

        private void closeHandler(GameObject btn)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        /// <summary>
        /// 任务结束弟子回归
        /// </summary>
        /// <param name="gEvent"></param>
        public void endRenWu(GEvent gEvent)
        {
            // The event data is the disciple that finished, and only the item whose expVosId
            // matches its workChildType reacts.
            RoleVO vo = gEvent.data as RoleVO;
            if (dat.expVosId == vo.workChildType)
            {
                updateUI();
                endHandler();
            }
        }
        /// <summary>
        /// 领取历练任务
        /// </summary>
        /// <param name="gEvent"></param>
        public void lingquRenWu(GEvent gEvent)
        {
            // The event data is a boxed slot id; the unboxing cast throws if it holds another
            // type.
            if (dat.expVosId == (int)gEvent.data) 
            {
                
                // Zeroing the work fields detaches the disciple, so the matches in init, ShowTime
                // and onClickZhaoHui no longer find it.
                m_roleVO.workChildType = 0;
                m_roleVO.workType = 0;
                m_roleVO.weipaiNeedTime = 0;
                m_roleVO.weipaiStartTime = 0;
                m_experienceService.SendMsg();
            }
        }
        /// <summary>
        /// 派遣履历弟子
        /// </summary>
        /// <param name="gEvent"></param>
        private void setRole(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            // RenWuNum was set by whichever item opened the picker, so among all listening items
            // only that one takes the chosen disciple.
            if (m_experienceModel.RenWuNum == dat.expVosId)  
            {
                RoleVO vo = gEvent.data as RoleVO;
                objDic["obj_role_zhaohui"].GetComponent<UISprite>().spriteName = vo.pic;
                objDic["obj_renwu_zhuangtai"].SetActive(true);
                objDic["obj_role_zhaohui"].SetActive(true);
                objDic["obj_zhaohui_btn"].SetActive(true);
                // Keeping the portrait name on the record lets updateUI show it after the disciple
                // leaves.
                m_experienceModel.ExperienceDataDic[dat.expVosId].DiZiName = vo.pic;
                m_roleVO = vo;
                // ShowTime counts down only once this disciple's weipaiStartTime and
                // weipaiNeedTime are both non-zero and its workChildType matches this slot.
                m_experienceService.StartRenWu(m_roleVO);
                startHandler();
                m_experienceService.SendMsg();
            }
        }
        /// <summary>
        /// 领取资源
        /// </summary>
        /// <param name="btn"></param>
        private void OnClickGet(GameObject btn)
        {
            var dic = m_configModel.ExperienceVODic;
            var vo = m_experienceModel.ExperienceDataDic[dat.expVosId];
            // Payout = config awardCount[0] for this experience + ExperienceBaseAward indexed by
            // the record's Jj. For example, 100 and 50 give money +150 and the toast "+150".
            int JL = dic[vo.ExperienceId].awardCount[0] + m_configModel.ExperienceBaseAward[vo.Jj];
            m_gameModel.money += JL;
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石{0}{1}", "  +", JL));
            // ShouQu falls into updateUI's final branch, which keeps the claim button hidden.
            m_experienceModel.ExperienceDataDic[dat.expVosId].Status= (int)ExperienceStatus.ShouQu;
            m_experienceModel.ExperienceDataDic[dat.expVosId].DiZiName = m_roleVO.pic;
            objDic["obj_lingqu_btn"].SetActive(false);
            // Clearing the work fields returns the disciple, and m_roleVO must already be set by
            // this point.
            m_roleVO.workType = 0;
            m_roleVO.workChildType = 0;
            m_roleVO.weipaiStartTime = 0;
            m_roleVO.weipaiNeedTime = 0;
            m_experienceService.SendMsg();
        }
        //时刻地刷新弟子任务时间
        private void ShowTime()
        {
            if (m_roleVO != null)
            {
                Debug.Log("这里有弟子啊啊啊啊啊啊啊啊啊啊啊"+ m_roleVO.name+m_roleVO.workType+"--"+m_roleVO.workChildType);
                // The countdown runs only while the disciple is on experience work for this slot
                // and both time fields are non-zero.
                if (m_roleVO.workType == (int)RWPaiQianType.ExperienceType && m_roleVO.weipaiStartTime != 0 && m_roleVO.weipaiNeedTime != 0 && m_roleVO.workChildType==dat.expVosId)
                {
                    // Remaining = start + duration − server time. For example, start 1000, need
                    // 600 and now 1300 leave 300, which is formatted into the label.
                    int deltatime = (m_roleVO.weipaiStartTime + m_roleVO.weipaiNeedTime) - m_gameModel.CurrentServerTime;
                    if (deltatime > 0)
                    {
                        objDic["obj_renwu_timeneed"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(deltatime, false);
                    }
                    else
                    {
                        // With no time left the status is redrawn through updateUI and endHandler.
                        updateUI();
                        //派遣的弟子归回的接口
                        endHandler();
                    }
                }
            }
        }
        /// <summary>
        /// 初始化奖励的grid
        /// </summary>
        private void ShowJL()
        {
            // Award id 2 is skipped in the loop. Its count is kept here and added as a single last
            // entry, which stays 0 if the config lists none.
            int LowLingshi = 0;
            Transform t=objDic["obj_jiangli_grid"].transform;
            // award and awardCount are parallel arrays, and award entries of 0 are skipped.
            for(int i=0;i< m_configModel.ExperienceVODic[dat.id].award.Length; i++)
            {
                if (m_configModel.ExperienceVODic[dat.id].award[i]!=0)
                {
                    if (m_configModel.ExperienceVODic[dat.id].award[i]== 2) 
                    {
                        LowLingshi= m_configModel.ExperienceVODic[dat.id].awardCount[i];
                        continue;
                    }
                    RenWuJLItemData renWuJLItemData = new RenWuJLItemData();
                    renWuJLItemData.JlItemId = m_configModel.ExperienceVODic[dat.id].award[i];
                    renWuJLItemData.JLNum = m_configModel.ExperienceVODic[dat.id].awardCount[i];
                    renWuJLItemData.jldat = m_experienceModel.ExperienceDataDic[dat.expVosId];
                    // Each reward entry is created through CREAT_GAME_OBJ under the grid and
                    // carries this slot's record.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwujiangli_item", objDic["obj_jiangli_grid"].transform , RenWuJLItem.NAME, renWuJLItemData));
                }
            }
            //低阶灵石
            RenWuJLItemData data = new RenWuJLItemData();
            data.JlItemId = 2;
            data.JLNum = LowLingshi;
            data.jldat = m_experienceModel.ExperienceDataDic[dat.expVosId];
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwujiangli_item", objDic["obj_jiangli_grid"].transform, RenWuJLItem.NAME, data));
            // Reposition lays out the grid after all the creation events have been dispatched.
            t.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 遣派弟子界面
        /// </summary>
        private void onRoleItemUI(GameObject btn)
        {
            PickRoleToActionData _data = new PickRoleToActionData();
            // Only roles returned for the free work type are offered.
            _data.roleList = m_newRoleModel.GetFreeAndWorkTypeRoleList((int)RWPaiQianType.free);
            _data._inType = PickRoleType.LILIAN;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/PickRoleToActionUI", uiCanvas.transform, PickRoleToActionUIView.NAME, _data));
            // Records which slot opened the picker so that setRole can compare its own id against
            // it.
            m_experienceModel.RenWuNum = dat.expVosId;
        }
        /// <summary>
        /// 召回弟子
        /// </summary>
        /// <param name="btn"></param>
        private void onClickZhaoHui(GameObject btn)
        {
            ConfirmPopupData confirmPopupData = new ConfirmPopupData();
            confirmPopupData.popupDes = "此时召回弟子将终止历练，不会获得奖励，是否确认召回？";
            confirmPopupData.cancleBtnDes = "否";
            confirmPopupData.sureBtnDes = "是";
            // This runs only on confirmation. It marks the record failed, frees every disciple
            // still on this slot, keeps the last one in m_roleVO for the portrait, then redraws
            // and sends.
            confirmPopupData.sureCB = (o) =>
            {
                m_experienceModel.ExperienceDataDic[dat.expVosId].Status = (int)ExperienceStatus.ShiBai;
                foreach (var item in m_newRoleModel.DDRoles.Values) 
                {
                    if (item.workType == (int)RWPaiQianType.ExperienceType && item.workChildType == dat.expVosId)
                    {
                        item.workChildType = 0;
                        item.workType = 0;
                        item.weipaiNeedTime = 0;
                        item.weipaiStartTime = 0;
                        m_roleVO = item;
                        objDic["obj_renwu_zhuangtai"].SetActive(true);
                        objDic["obj_role_zhaohui"].SetActive(true);
                    }
                }
                updateUI();
                objDic["obj_timeSprite"].SetActive(false);
                objDic["obj_zhaohui_btn"].SetActive(false);
                m_experienceService.SendMsg();
            };
            confirmPopupData.cancelCB = null;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
        }
        protected override void gameUpdate()
        {
            // Polling here keeps the countdown label current on every frame.
            ShowTime();
        }

        private void updateUI()
        {
            if (m_roleVO == null)
            {
                Debug.Log("没有弟子在这个任务中**********");
            }
            // Reads data again so the redraw works from the item's current payload.
            dat = data as experienceItemData;
            dat.m_experienceVo = m_configModel.ExperienceVODic[dat.id];
            if (dat.DiZiName != "") 
            {
                objDic["obj_role_zhaohui"].GetComponent<UISprite>().spriteName = m_experienceModel.ExperienceDataDic[dat.expVosId].DiZiName;
            }
            else if(m_roleVO!=null)
            {
                objDic["obj_role_zhaohui"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            }
            // Sprite name parts indexed by config lv: the tens digit minus one picks from zi and
            // the units digit minus one picks from lv. For example, lv 32 picks zi[2] and lv[1],
            // so digits outside 1–5 and 1–2 throw.
            string[] zi = new string[] { "fan", "haung", "xuan", "di", "tian" };
            string[] lv = new string[] { "jia", "yi" };
            int status=m_experienceModel.ExperienceDataDic[dat.expVosId].Status;

            // Status picks which state widgets are shown.
            if (status== (int)ExperienceStatus.Suo)      //未解锁
            {
                objDic["obj_renwu_zhuangtai"].SetActive(false);
                objDic["obj_role_zhaohui"].SetActive(false);
                // A locked slot shows its full duration, EndTime × 60, in place of a countdown.
                objDic["obj_renwu_timeneed"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(
                   m_experienceModel.ExperienceDataDic[dat.expVosId].EndTime * 60, false);
            }
            else if (status == (int)ExperienceStatus.Start)  //进行中
            {
                // A running record with no disciple is rewritten as failed and drawn once more
                // through the ShiBai branch, so the recursion ends.
                if (m_roleVO==null) 
                {
                    m_experienceModel.ExperienceDataDic[dat.expVosId].Status = (int)ExperienceStatus.ShiBai;
                    updateUI();
                }
                else
                {
                    objDic["obj_renwu_zhuangtai"].GetComponent<UISprite>().spriteName = "jinxing";
                    objDic["obj_zhaohui_btn"].SetActive(true);
                }
            }
            else if (status == (int)ExperienceStatus.ShiBai) //失败
            {
                objDic["obj_renwu_zhuangtai"].GetComponent<UISprite>().spriteName = "shibai";
                objDic["obj_timeSprite"].SetActive(false);
                objDic["obj_lingqu_btn"].SetActive(false);
                objDic["obj_zhaohui_btn"].SetActive(false);
                objDic["obj_renwu_timeneed"].SetActive(false);
            }
            else if (status == (int)ExperienceStatus.Success) //成功
            {
                objDic["obj_renwu_zhuangtai"].GetComponent<UISprite>().spriteName = "wancheng";
                objDic["obj_lingqu_btn"].SetActive(true);
                objDic["obj_zhaohui_btn"].SetActive(false);
                objDic["obj_timeSprite"].SetActive(false);
            }
            else//已领取
            {
                // Any other status, including ShouQu, is drawn as completed with every button
                // hidden.
                objDic["obj_renwu_zhuangtai"].GetComponent<UISprite>().spriteName = "wancheng";
                objDic["obj_lingqu_btn"].SetActive(false);
                objDic["obj_timeSprite"].SetActive(false);
                objDic["obj_zhaohui_btn"].SetActive(false);
            }
            objDic["obj_item_4bg"].GetComponent<UISprite>().spriteName = "lilian_" + zi[dat.m_experienceVo.lv / 10-1];
            objDic["obj_renwu_dengji"].GetComponent<UISprite>().spriteName = lv[dat.m_experienceVo.lv % 10 - 1];
            objDic["obj_renwu_jingjie"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_experienceModel.ExperienceDataDic[dat.expVosId].Jj);
            objDic["obj_renwu_base"].GetComponent<UILabel>().text ="基本条件：无";
            if (dat.m_experienceVo.condition != "") 
            {
                // The condition has the form type_value, for example DszPower_5000 shows power
                // 5000. DszLQ and DszLD send the value through the casting or alchemy level table
                // to a title, with the underscores removed.
                string[] condition = dat.m_experienceVo.condition.Split('_');
                if (condition[0] == "DszPower") 
                {
                    objDic["obj_renwu_base"].GetComponent<UILabel>().text = "基本条件：战力" + condition[1];
                }
                else if (condition[0] == "DszLQ")
                {
                    string lqName = m_configModel.castChenghao[m_configModel.castSLDDic[int.Parse(condition[1])].chenghao].Replace("_","");
                    objDic["obj_renwu_base"].GetComponent<UILabel>().text = "基本条件：" + lqName;
                }
                else if (condition[0] == "DszLD")
                {
                    string ldName = m_configModel.alchemyChenghao[m_configModel.alchemySLDDic[int.Parse(condition[1])].chenghao].Replace("_", "");
                    objDic["obj_renwu_base"].GetComponent<UILabel>().text ="基本条件："+ ldName;
                }
            }
            objDic["obj_renwu_jianjie"].GetComponent<UILabel>().text = dat.m_experienceVo.msg;

        }

        public void refreshHandler()
        {
        }

        /// <summary>
        /// ShowTime and endRenWu both reach this after their own updateUI call.
        /// </summary>
        public void endHandler()
        {
            updateUI();
        }

        public void startHandler()
        {
        }
    }
}
