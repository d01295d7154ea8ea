/*
 * Builds and runs the outing screen, where the player fills one of several numbered teams with up
 * to four roles. Init fetches the models and services, defaults to aptitude sorting and team 1,
 * fills the four slot holders and builds the role grid. Select, unselect and reposition events
 * from the item views change the current team list in setOutModel. Each change renumbers stand
 * positions, saves the team model and then rebuilds or shifts the slot objects. Tab presses switch
 * the team index, which lives in setOutModel. The map button checks the team before it opens the
 * map UI and destroys this view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMVCS;
using UnityEngine;

using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{

    /// <summary>
    /// 出发UI界面
    /// </summary>
    public class SetOutUIView : MVCSView 
    {
        public static string NAME = "SetOutUIView";
        private GameModel gameModel;
        private SetOutModel setOutModel;
        private ConfigModel configModel;
        private SetOutService setOutService;
        private MapModel mapModel;
        private TeamModel teamModel;
        private UserAttributeModel _userAttributeModel;
        private NewRoleModel _newRoleModel;
        private RedPointService _redPointService;
       
        /// <summary>
        /// Combat power last shown on the label, so the next update can animate from the old total
        /// to the new one; init resets it to 0 so the first display counts up from zero.
        /// </summary>
        private int curZhamliCount;

        /// <summary>
        /// The index is kept in setOutModel rather than in the view, so other readers of the model
        /// see the same value; it is 1-based and used directly as the SetOutTeamDataDic key.
        /// </summary>
        private int TeamIndex { get { return setOutModel.teamIndex; } set { setOutModel.teamIndex = value; } }
        /// <summary>
        /// Read by RefreshTeamPosition, ChangePos, mapHandler and IsInCurrentTeam, while other
        /// methods index SetOutTeamDataDic[TeamIndex] directly.
        /// </summary>
        private TeamData CurrentTeamData { get { return setOutModel.CurrentTeamData; } }
        /// <summary>
        /// 重写添加组件方法
        /// </summary>
        /// <param name="view"></param>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetOutUIView>();
        }

        public int tili = 0;
        public int tiliMax = 0;

        //1：资质排序。2：境界排序
        public int paixuIndex;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "", "bgm_chuansong" });
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            setOutService = getService(SetOutService.NAME) as SetOutService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            teamModel = getModel(TeamModel.NAME) as TeamModel;
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            mapModel=getModel(MapModel.NAME) as MapModel;

            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _userAttributeModel = getModel(UserAttributeModel.NAME) as UserAttributeModel;

            // Order matters: paixuIndex must be set before GreatSelectRoleItem, because
            // getRoleList reads it. TeamIndex and curZhamliCount must be set before
            // UpdateRoleSelectedView, which computes and animates the combat power.
            paixuIndex = 1;//默认资质
            TeamIndex = 1;
            curZhamliCount = 0;
            UpdateRoleSelectedView(TeamIndex);
            GreatSelectRoleItem();
        }
        
        /// <summary>
        /// 更新页面布局
        /// </summary>
        /// <param name="index"></param>
        void UpdateRoleSelectedView(int index)
        {
            RefreshZhanliUI();
            
            // A null team only skips the slot filling; showZhanweiSp still runs at the end, so
            // empty slots show their placeholder sprite.
            if (setOutModel.SetOutTeamDataDic[index] != null)
            {
                // The four slots map to obj_zhanwei_1..4, so list entry i goes into
                // obj_zhanwei_{i+1}. For a team of two, slots 1 and 2 are created or refreshed and
                // slots 3 and 4 are emptied.
                for (int i = 0; i < 4; i++)
                {
                    if (i < setOutModel.SetOutTeamDataDic[index].TeamRoleDatas.Count)
                    {
                        //若无该reload创建预制
                        if (objDic[string.Format("obj_zhanwei_{0}", i + 1)].transform.childCount == 0)
                        {
                            // An empty slot gets a new TeamRoleItem built from the role looked up
                            // by RoleId. A slot that already holds a clone is refreshed in place
                            // through an event carrying the role and the slot's name.
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/TeamRoleItem", objDic[string.Format("obj_zhanwei_{0}", i + 1)].transform, TeamRoleItem.NAME, _newRoleModel.DDRoles[setOutModel.SetOutTeamDataDic[index].TeamRoleDatas[i].RoleId]));
                        }
                        //若有该元素 保存位置
                        else if (objDic[string.Format("obj_zhanwei_{0}", i + 1)].transform.Find("TeamRoleItem(Clone)"))
                        {
                            dispatchEvent(GlobalEvent.REFRESH_TEAMROLE_UI,
                                ValueTuple.Create(_newRoleModel.DDRoles[setOutModel.SetOutTeamDataDic[index].TeamRoleDatas[i].RoleId],
                                    objDic[string.Format("obj_zhanwei_{0}", i + 1)].name));
                        }
                    }
                    else
                    { //清空残留
                        // Slots past the team size lose all their children, so nothing from a
                        // previously viewed team stays behind.
                        if (objDic[string.Format("obj_zhanwei_{0}", i + 1)].transform.childCount != 0)
                        {
                            NGUITools.DestroyChildren(objDic[string.Format("obj_zhanwei_{0}", i + 1)].transform);
                        }
                    }
                }
            }
            showZhanweiSp();
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        void RefreshRoleUI()
        {
            List<RoleVO> tempLists = getRoleList();
            // Each select item gets a refresh event with its role, so its state can follow the
            // team that is now current.
            for (int i = 0; i < tempLists.Count; i++)
            {
                dispatchEvent(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, tempLists[i]);
            }
        }
        /// <summary>
        /// 创建可选择预制
        /// </summary>
        void GreatSelectRoleItem()
        {
            // Old items are destroyed first, so a re-sort or rebuild never leaves duplicates.
            // Reposition then lays the new items out in getRoleList order.
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);

            foreach (RoleVO roleVO in getRoleList())
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/RoleSelectItem", objDic["obj_grid"].transform, RoleSelectItem.NAME, roleVO));
            }

            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }
        /// <summary>
        /// 重写注册控件事件
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = backHandler;
            UIEventListener.Get(objDic["obj_btn_paixu"]).onClick = OnPaixuBtnClick;

            UIEventListener.Get(objDic["obj_zhizhi"]).onClick = OnSelectZizhi;
            UIEventListener.Get(objDic["obj_jingjie"]).onClick = OnSelectJingjie;
            UIEventListener.Get(objDic["obj_zsy_bl_popMask"]).onClick = OnMaskClick;

            UIEventListener.Get(objDic["obj_btn_map"]).onClick = mapHandler;
            //常规规则说明按钮
            UIEventListener.Get(objDic["obj_help"]).onClick = OnHelp;

            // These three listeners are removed in OnRemove; keep both lists in step when adding
            // events.
            addEventListener(GlobalEvent.SETOUT_TEAM_ROLE_SELECT, OnTeamRoleSelect);
            addEventListener(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT, OnTeanRoleUnSelect);
            addEventListener(GlobalEvent.SETOUT_ROLEPOS_CHANGE, ChangePos);
        }
        /// <summary>
        /// 移除事件
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SETOUT_TEAM_ROLE_SELECT, OnTeamRoleSelect);
            removeEventListener(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT, OnTeanRoleUnSelect);
            removeEventListener(GlobalEvent.SETOUT_ROLEPOS_CHANGE, ChangePos);
        }
        
        /// <summary>
        /// 玩法说明界面
        /// </summary>
        private void OnHelp(GameObject btn)
        {
            string str1 = getLanguage("CHUFAHELP1");
            string str2 = getLanguage("CHUFAHELP2");
            string str3 = getLanguage("CHUFAHELP3");

            // The three help paragraphs are joined with a blank line between each before the
            // prompt popup is created.
            string res = str1 + "\n\n" + str2 + "\n\n" + str3;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME, res));
        }
        /// <summary>
        /// 队伍内增添元素
        /// </summary>
        /// <param name="evt"></param>
        private void OnTeamRoleSelect(GEvent evt)
        {
            RoleVO roleVO = evt.data as RoleVO;

            // IsTeamFull returns -1 when there is no room; otherwise the result is used as a
            // 0-based slot index, so 0 places the new item in obj_zhanwei_1.
            int index = setOutService.IsTeamFull(TeamIndex);
            if (index != -1)
            {
                // The new entry starts with zeros; RefreshTeamPosition then sets its StandPosition
                // to its list index and saves the team.
                setOutModel.SetOutTeamDataDic[TeamIndex].TeamRoleDatas.Add(new TeamRoleData(roleVO.DBId, 0, 0));

                RefreshZhanliUI();
                RefreshTeamPosition();
                setOutService.setRoleTeamAndPos(TeamIndex, roleVO);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/TeamRoleItem", objDic[string.Format("obj_zhanwei_{0}", index + 1)].transform, TeamRoleItem.NAME, roleVO));
                dispatchEvent(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, roleVO);
            }
            // Runs even when the team was full and nothing was added.
            showZhanweiSp();
        }
        /// <summary>
        /// 队伍内取消选中
        /// </summary>
        /// <param name="evt"></param>
        private void OnTeanRoleUnSelect(GEvent evt)
        {
            RoleVO roleVo = evt.data as RoleVO;

            // If the role is not in the team, FirstOrDefault yields null and Remove takes nothing
            // out of the list.
            TeamRoleData teamRoleData = setOutModel.SetOutTeamDataDic[TeamIndex].TeamRoleDatas.FirstOrDefault(q => q.RoleId == roleVo.DBId);
            setOutModel.SetOutTeamDataDic[TeamIndex].TeamRoleDatas.Remove(teamRoleData);
            RefreshZhanliUI();
            RefreshTeamPosition();

            // Sent before updateUI, so the slots are compacted after the delete event has gone
            // out.
            dispatchEvent(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT_DELATE, roleVo);
            // A team of -1 marks the role as no longer belonging to any team.
            setOutService.setRoleTeamAndPos(-1, roleVo);
            dispatchEvent(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, roleVo);
            updateUI();
        }
        /// <summary>
        /// 刷新ui位置等
        /// </summary>
        private void updateUI()
        {
            //若某槽位数据已删除但gameobj仍在后面槽位，把后面槽位的gameobj赋给当前空槽位
            for (int i = 1; i <= 4; i++)
            {
                //获取弟子槽位游戏体
                Transform currentTransform = objDic[string.Format("obj_zhanwei_" + i)].transform;
                // For each slot without a clone, the first clone found in a later slot is moved in
                // and centred. With clones in slots 1, 3 and 4, slot 2 takes slot 3's clone, and
                // slot 3 then takes slot 4's. This matches the gap-free list order that
                // RefreshTeamPosition writes.
                if (!currentTransform.Find("TeamRoleItem(Clone)"))
                {
                    //查找后面的槽位是否有 若有赋给当前槽位
                    Transform swapTransform = null;
                    for (int j = i + 1; j <= 4; j++)
                    {
                        Transform findTransform = objDic[string.Format("obj_zhanwei_" + j)].transform.Find("TeamRoleItem(Clone)");
                        if (findTransform)
                        {
                            swapTransform = findTransform;
                            break;
                        }
                    }
                    if (swapTransform != null)
                    {
                        swapTransform.SetParent(currentTransform);
                        swapTransform.localPosition = Vector3.zero;
                    }
                }
            }

            showZhanweiSp();
        }
        /// <summary>
        /// 显示空队伍槽
        /// </summary>
        private void showZhanweiSp()
        {
            // A slot's placeholder sprite is shown only while the slot has no children at all.
            for (int i = 1; i < 5; i++)
            {
                if (objDic[string.Format("obj_zhanwei_{0}", i)].transform.childCount < 1)
                {
                    objDic[string.Format("obj_zhanwei_{0}", i)].GetComponent<UISprite>().enabled = true;
                }
                else
                {
                    objDic[string.Format("obj_zhanwei_{0}", i)].GetComponent<UISprite>().enabled = false;
                }
            }
        }
        /// <summary>
        /// 刷新队伍内位置
        /// </summary>
        private void RefreshTeamPosition()
        {
            for (int i = 0; i < CurrentTeamData.TeamRoleDatas.Count; i++)
            {
                // Stand positions always become 0..Count-1 in list order. The save follows, so
                // every add, remove or swap is persisted at once.
                CurrentTeamData.TeamRoleDatas[i].StandPosition = i;
            }
            teamModel.SaveData();
        }
        
        /// <summary>
        /// 返回处理
        /// </summary>
        /// <param name="btn"></param>
        private void backHandler(GameObject btn)
        {
            // The main UI is opened first, then the team is saved and the red points are
            // refreshed, and last this view is destroyed.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            teamModel.SaveData();
            _redPointService.RefreshRedPointEquip();
            _redPointService.RefreshRedPointGt();
            _redPointService.RefreshMainRolesGtEquipRedPoint();
            (getService(DestroyService.NAME) as DestroyService).DestroyObj(this.gameObject);
        }
        /// <summary>
        /// 地图按钮
        /// </summary>
        /// <param name="btn"></param>
        private void mapHandler(GameObject btn)
        {
            // The checks run in order: empty team, then per member the state check and then the
            // stamina check. The first failing member stops the whole action with a toast.
            if (CurrentTeamData.TeamRoleDatas.Count == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "出发队伍没有弟子");
                return;
            }
            //检测队伍中是否有不能出发的弟子
            foreach (var temp in CurrentTeamData.TeamRoleDatas)
            {
                RoleVO roleVO = _newRoleModel.DDRoles[temp.RoleId];
                if (!setOutModel.isCanSetOutNoSetRoleGray(roleVO))
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "队伍中有弟子状态不能外出探索");
                    return;
                }
                    //检测队伍成员体力是否足够
                    if (!couldStart(roleVO))
                {
                    Debug.Log("队伍中有弟子体力不足，无法外出探索");
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "队伍中有弟子体力不足，无法外出探索");
                    return;
                }
            }
            // The map view receives the team index. Afterwards this view is destroyed, as on the
            // back path.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/SetOutMapUI", uiCanvas.transform, SetOutMapUIView.NAME, TeamIndex));
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTPGO);
            (getService(DestroyService.NAME) as DestroyService).DestroyObj(this.gameObject);
        }

        /// <summary>
        /// 判断角色体力是否足够
        /// </summary>
        private bool couldStart(RoleVO roleVO)
        {
            //获取弟子数据
            if (roleVO == null)
            {
                return false;
            }
            //判断
            if (roleVO.tili < configModel.SetOutNeedTiLi)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 左选项按钮公共事件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        protected override void pressGroupHandler(string key, int index)
        {
            // Tabs are 0-based and teams 1-based, so tab 1 selects team 2. Pressing the tab of the
            // team already shown does nothing.
            if (TeamIndex == index + 1)
            {
                return;
            }

            // Only the "tit" group switches teams. The role items are refreshed before the slot
            // view is rebuilt for the new team.
            if (key == "tit")
            {
                TeamIndex = index + 1;
                RefreshRoleUI();
                UpdateRoleSelectedView(TeamIndex);
            }
        }

        /// <summary>
        /// 替换位置
        /// </summary>
        /// <param name="evt"></param>
        public void ChangePos(GEvent evt)
        {
            SetOutTeamPosData data = evt.data as SetOutTeamPosData;
            // Returns when beiChangePos is not below the team size; otherwise the two entries
            // swap. For [A,B,C] with xuanzhongPos 0 and beiChangePos 2 the list becomes [C,B,A],
            // which is then renumbered and saved. No slot objects are moved here.
            if (CurrentTeamData.TeamRoleDatas.Count <= data.beiChangePos)
            {
                return;
            }
            TeamRoleData choiceData = CurrentTeamData.TeamRoleDatas[data.xuanzhongPos];
            TeamRoleData changeData = CurrentTeamData.TeamRoleDatas[data.beiChangePos];
            CurrentTeamData.TeamRoleDatas[data.xuanzhongPos] = changeData;
            CurrentTeamData.TeamRoleDatas[data.beiChangePos] = choiceData;
            RefreshTeamPosition();
        }
        /// <summary>
        /// 战力动态显示
        /// </summary>
        private void RefreshZhanliUI()
        {
            int zhanli = GetTeamZhanli(TeamIndex);
            // Passes the new total, a 0.5 duration and the previously shown total. The new total
            // is then stored as the starting point for the next call.
            objDic["obj_zhanli_num"].GetComponent<UILabel>().NumChangeByTime(zhanli, 0.5f, curZhamliCount);
            curZhamliCount = zhanli;
        }
        /// <summary>
        /// 获取队伍当前战力总和
        /// </summary>
        /// <returns></returns>
        public int GetTeamZhanli(int team)
        {
            // Sums the Zhanli of each member, looked up by RoleId; a null or empty team gives 0.
            int zhanli = 0;
            if (setOutModel.SetOutTeamDataDic[team] != null)
            {
                List<TeamRoleData> tempteamroles = setOutModel.SetOutTeamDataDic[team].TeamRoleDatas;
                for (int i = 0; i < tempteamroles.Count; i++)
                {
                    zhanli += _newRoleModel.DDRoles[tempteamroles[i].RoleId].Zhanli;
                }
            }
            return zhanli;
        }

        private void OnPaixuBtnClick(GameObject btn)
        {
            // Opens the sort popup by hiding the sort button and showing the list and the mask.
            // RefreshBtnUI then marks the current choice.
            objDic["obj_btn_paixu"].SetActive(false);
            objDic["obj_popList"].SetActive(true);
            objDic["obj_zsy_bl_popMask"].SetActive(true);
            RefreshBtnUI();
        }

        private void RefreshBtnUI()
        {
            objDic["obj_zizhi_pick"].SetActive(paixuIndex == 1);
            objDic["obj_jingjie_pick"].SetActive(paixuIndex == 2);
        }

        private void OnSelectZizhi(GameObject obj)
        {
            // Choosing the sort that is already active just closes the popup, without rebuilding
            // the grid.
            if (paixuIndex == 1)
            {
                OnMaskClick(null);
                return;
            }
            paixuIndex = 1;
            GreatSelectRoleItem();
            OnMaskClick(null);
        }

        private void OnSelectJingjie(GameObject btn)
        {
            if (paixuIndex == 2)
            {
                OnMaskClick(null);
                return;
            }
            // Switching the sort rebuilds the whole grid, because getRoleList orders items by
            // paixuIndex.
            paixuIndex = 2;
            GreatSelectRoleItem();
            OnMaskClick(null);
        }

        private void OnMaskClick(GameObject btn)
        {
            // Closing the popup also sets the button label to match paixuIndex. The selection
            // handlers call this with null, since the argument is not read.
            objDic["obj_btn_lab"].GetComponent<UILabel>().text = paixuIndex == 1 ? "资质" : "境界";
            objDic["obj_popList"].SetActive(false);
            objDic["obj_zsy_bl_popMask"].SetActive(false);
            objDic["obj_btn_paixu"].SetActive(true);
        }


        private List<RoleVO> getRoleList()
        {
            List<RoleVO> teamRoleList = new List<RoleVO>();
            List<RoleVO> roleList1 = new List<RoleVO>();
            List<RoleVO> roleList2 = new List<RoleVO>();
            List<RoleVO> roleList = _newRoleModel.GetAllRoleList();
            // Only aptitude mode sorts, by zizhi from high to low; in realm mode the list keeps
            // the order GetAllRoleList returned.
            if (paixuIndex == 1)
            {
                roleList.Sort((x, y) => -x.zizhi.CompareTo(y.zizhi));
            }

            // Roles are split into three groups: current team members first, then isDeath -1, then
            // isDeath 0, 1 or 2. A role with any other isDeath value is left out. For A (in team),
            // B (-1), C (2) and D (3), the result is A, B, C.
            for (int i = 0; i < roleList.Count; i++)
            {
                if (IsInCurrentTeam(roleList[i]))
                {
                    teamRoleList.Add(roleList[i]);
                }
                else if (roleList[i].isDeath == -1)
                {
                    roleList1.Add(roleList[i]);
                }
                else if (roleList[i].isDeath == 0 || roleList[i].isDeath == 1 || roleList[i].isDeath == 2)
                {
                    roleList2.Add(roleList[i]);
                }
            }

            return teamRoleList.Concat(roleList1).Concat(roleList2).ToList();
        }

        private bool IsInCurrentTeam(RoleVO roleVO)
        {
            // Membership compares role DBId against the RoleId of each entry in the current team.
            return setOutModel.CurrentTeamData.TeamRoleDatas.Select(q => q.RoleId).Contains(roleVO.DBId);
        }
    }

    /// <summary>
    /// Payload of SETOUT_ROLEPOS_CHANGE: the positions of two entries in the current team list that
    /// ChangePos swaps.
    /// </summary>
    public class SetOutTeamPosData
    {
        public int xuanzhongPos;
        public int beiChangePos;
    }
}
