/*
 * Runs the lifecycle of a map battle: a FightReadyData request is queued and unpacked into
 * FightReadyModel, meaning its grid, monster id, fight type and enemy slots. Fight types that
 * IsQieChuo accepts are handed to the FightReadyUI prefab; all others get compact fight positions
 * and the fighting scene is requested at once. JudgeFightQueue refuses to start a battle while
 * HasFight is set, and only the FIGHT_OVER handler clears that flag, after a short delay. The
 * handler branches on the result code into victory, failure or escape handling, which revive
 * fallen fighters at 1 HP, may mark team members dead, grant skill experience and roll loot into
 * BattleResDic from config drop tables. Enemy roles carry their config id plus 1000, and drop,
 * task and experience lookups subtract 1000 again; a second group of methods builds enemies and
 * direct rewards for adventure events from count, jj and weight tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using Map;
using HotFix_XXGame.views;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 战斗准备相关
    /// </summary>
    public class FightReadyService : MVCSService
    {
        /// <summary>
        /// Key under which this service is registered, matching how other services are looked up
        /// here through getService with their NAME.
        /// </summary>
        public static string NAME = "FightReadyService";

        #region 成员变量
        /// <summary>
        /// Model and service references resolved once in init; no method below checks them for
        /// null, so every call assumes init has already run.
        /// </summary>
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private FightReadyModel _frModel;
        private MapModel _mapModel;
        private LotDrawModel _lotDrawModel;
        private CastingModel _castingModel;
        private SetOutModel _setOutModel;
        private TaskModel _taskModel;
        private MapService _mapService;
        private NewRoleService _newRoleService;
        private NewItemService _newItemService;
        private NewRoleModel _newRoleModel;

        //是否存在已有战斗
        public bool HasFight;

        /// <summary>
        /// Resolved from the service registry on each access rather than cached in init; the
        /// as-cast yields null if the registered object is of another type.
        /// </summary>
        private UserAttributeService UserAttributeService
        {
            get { return getService(UserAttributeService.NAME) as UserAttributeService; }
        }

        /// <summary>
        /// Also looked up on every access; this direct cast throws InvalidCastException instead of
        /// returning null if the registered object has another type.
        /// </summary>
        private MapEventService mapEventService
        {
            get { return (MapEventService) getService(MapEventService.NAME); }
        }

        #endregion


        /// <summary>
        /// Team whose TeamRoleDatas drive InitFightReadyRoles, JudgeRoleDeath and
        /// SetFightRoleWorkType; read through SetOutModel on each use, so a team change is seen
        /// immediately.
        /// </summary>
        private TeamData CurrentTeamData
        {
            get { return _setOutModel.CurrentTeamData; }
        }

        protected override void init()
        {
            // All references are assigned before the FIGHT_OVER listener is added, so the handler
            // never runs against unset models or services.
            _gameModel = (GameModel) getModel(GameModel.NAME);
            _frModel = (FightReadyModel) getModel(FightReadyModel.NAME);
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            _mapModel = (MapModel) getModel(MapModel.NAME);
            _taskModel = (TaskModel) getModel(TaskModel.NAME);
            _lotDrawModel = (LotDrawModel) getModel(LotDrawModel.NAME);
            _castingModel = (CastingModel) getModel(CastingModel.NAME);
            _newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
            _setOutModel = (SetOutModel) getModel(SetOutModel.NAME);

            _mapService = (MapService) getService(MapService.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
            _newItemService = (NewItemService) getService(NewItemService.NAME);



            // fightOverHandler is the only place in this class that sets HasFight back to false,
            // so every started battle must end with a FIGHT_OVER event carrying a non-null result.
            addEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
        }

        //战斗准备数据池
        public Queue<FightReadyData> FightReadyQueue = new Queue<FightReadyData>();

        /// <summary>
        /// A null request is logged and ignored; otherwise it is queued and JudgeFightQueue runs at
        /// once, so the request either starts now or is discarded along with the rest of the queue.
        /// </summary>
        public void GotoFight(FightReadyData frData)
        {
            if (frData == null)
            {
                DebugTest.Error("AddFight 战斗准备数据为空！！");
                return;
            }

            FightReadyQueue.Enqueue(frData);
            JudgeFightQueue();
        }

        /// <summary>
        /// 战斗准备数据池中的数据
        /// </summary>
        public void JudgeFightQueue()
        {
            // An empty queue or an active battle both clear every pending request, not only the
            // newest: a GotoFight arriving while HasFight is true is lost rather than kept for
            // later. Only one request is dequeued per call even when more are waiting.
            if (FightReadyQueue.Count <= 0||HasFight)  //避免出现连续的始初化战斗，且弹出两个战斗
            {
                DebugTest.Print($"无法进入战斗，战斗列表count：{FightReadyQueue.Count}，是否存在已有战斗:{HasFight}");
                FightReadyQueue.Clear();
                return;
            }

            DebugTest.Print("初 始 化 战 斗 ！");
            FightReadyData frData = FightReadyQueue.Dequeue();

            InitFightData(frData);
        }

        private void InitFightData(FightReadyData frData)
        {
            if (frData == null)
            {
                DebugTest.Error("InitFightData 战斗准备数据为空！！");
                return;
            }

            // FightType must be stored before InitMonster, which reads _frModel.FightType to
            // choose the adventure or guardian path; CurGridData is read later by FightVictory to
            // remove the map element the battle started from.
            _frModel.CurGridData = frData.gridData;
            _frModel.MapMonsterId = frData.mapMonsterId;
            _frModel.FightType = frData.fightType;

            InitMonster(frData.mapMonsterId, frData.roles);

            // Neither branch calls InitFightReadyRoles, so FightRoleDic must already hold the
            // team; the non-IsQieChuo branch packs fight positions from whatever it holds and
            // starts immediately.
            if (_frModel.IsQieChuo(frData.fightType))
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightRelated/FightReadyUI", uiCanvas.transform, FightReadyUI.NAME));
            }
            else
            {
                InitFightPos();
                StartFight();
            }
        }

        /// <summary>
        /// 开始战斗
        /// </summary>
        public void StartFight()
        {
            // Set before any event is dispatched, so a GotoFight triggered while this method runs
            // is rejected by JudgeFightQueue.
            HasFight=true;

            //每次进入战斗，神识 2 牌 -1
            if (!UserAttributeService.JudgeOrReduceShenShi(0, 1, -1))
            {
                // The battle still starts when JudgeOrReduceShenShi returns false; WeakenCount
                // rises, and any positive count later stops RoleAddGfExp from granting skill
                // experience and makes InitBattleRes skip rewards for Normal, NormalBoss and
                // Guardian fights.
                _mapModel.WeakenCount++;
                Debug.Log($"掌门神识不足，进行衰减规则--第【 {_mapModel.WeakenCount} 】次衰减！");
            }
            // Two daily-task ids are reported on every battle start, before the map is hidden and
            // the fighting scene UI is requested.
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40019);
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50010);
            dispatchEvent(GlobalEvent.MAP_HIDE, false);
            DebugTest.Error("开 始 战 斗 ！！！！ ");

            dispatchEvent(GlobalEvent.CREAT_OPEN_UI,
                new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", uiCanvas.transform, NewFightingUIView.NAME));
        }

        /********************************初始化战斗中的角色信息 起 ************/

        /// <summary>
        /// 初始化弟子数据（弟子信息会变化）
        /// FightRoleDic
        /// </summary>
        public void InitFightReadyRoles(bool needInitHp)
        {
            // FightRoleDic is rebuilt from scratch with the team's stand positions as keys and the
            // matching RoleVO from DDRoles as values; a later stand position overwrites an earlier
            // one at the same key.
            _frModel.FightRoleDic.Clear();
            foreach (TeamRoleData teamRoleData in CurrentTeamData.TeamRoleDatas)
            {
                RoleVO role = _newRoleModel.DDRoles[teamRoleData.RoleId];

                Debug.Log(role.name + ": 获取上阵的弟子的队伍位子:" + teamRoleData.StandPosition);

                _frModel.FightRoleDic[teamRoleData.StandPosition] = role;
            }

            // After this loop slots 0 to 3 always exist, empty ones holding null, so readers can
            // index them directly; the loops below only visit slots under teamMaxRole.
            for (int i = 0; i < 4; i++)
            {
                if (!_frModel.FightRoleDic.ContainsKey(i))
                {
                    _frModel.FightRoleDic[i] = null;
                }
            }

            // Fight positions are packed in slot order, skipping empty slots: roles at stand
            // positions 0 and 2 get fightPos 0 and 1.
            int fightPos = 0;

            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (_frModel.FightRoleDic.ContainsKey(i) && _frModel.FightRoleDic[i] != null)
                {
                    // With needInitHp the role's nowHp is restored to hp first; initFightData and
                    // the new fightPos are applied to every occupied slot either way.
                    if (needInitHp)
                    {
                        _frModel.FightRoleDic[i].nowHp = _frModel.FightRoleDic[i].hp;
                    }

                    _frModel.FightRoleDic[i].initFightData();
                    _frModel.FightRoleDic[i].fightPos = fightPos;

                    fightPos++;
                }
            }
        }

        /// <summary>
        /// 重置战斗中的位置，防止上次战斗位置信息还保留着
        /// </summary>
        public void ResetFightPos()
        {
            // Marks every occupied slot under teamMaxRole as out of the fight with -1, the value
            // FightVictory, FightFailure and FightEscape test to decide who took part.
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (_frModel.FightRoleDic.ContainsKey(i) && _frModel.FightRoleDic[i] != null)
                {
                    _frModel.FightRoleDic[i].fightPos = -1;
                }
            }
        }

        /// <summary>
        /// 设置战斗位置，FightPos
        /// </summary>
        public void InitFightPos()
        {
            // Same packing as InitFightReadyRoles without touching HP or fight data; InitFightData
            // relies on it for fights that start without the ready UI.
            int fightPos = 0;

            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (_frModel.FightRoleDic.ContainsKey(i) && _frModel.FightRoleDic[i] != null)
                {
                    _frModel.FightRoleDic[i].fightPos = fightPos;
                    fightPos++;
                }
            }
        }

        /// <summary>
        /// 逃脱战斗
        /// </summary>
        /// <param name="dbId"></param>
        public void SetFightPos(string dbId)
        {
            // Only roles whose DBId matches get fightPos 0 and every other occupied slot gets -1,
            // so afterwards only the matched role counts as a participant; an unknown dbId leaves
            // all of them at -1.
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (_frModel.FightRoleDic.ContainsKey(i) && _frModel.FightRoleDic[i] != null)
                {
                    if (_frModel.FightRoleDic[i].DBId == dbId)
                    {
                        _frModel.FightRoleDic[i].fightPos = 0;
                    }
                    else
                    {
                        _frModel.FightRoleDic[i].fightPos = -1;
                    }
                }
            }
        }

        /// <summary>
        /// 获得队伍中第一个角色
        /// </summary>
        public RoleVO GetFirstRoleInTeam()
        {
            // Returns the role in the lowest occupied slot under teamMaxRole, or null when none is
            // occupied; slot order decides, not fightPos.
            RoleVO ret = null;

            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (_frModel.FightRoleDic.ContainsKey(i) && _frModel.FightRoleDic[i] != null)
                {
                    return _frModel.FightRoleDic[i];
                }
            }

            return ret;
        }

        /// <summary>
        /// 获得Monster名字
        /// </summary>
        public string GetCurMonName(int mapMonsterId)
        {
            // The name comes from NPCDic through the first entry of the map monster's fixedList; a
            // missing map monster or an id absent from NPCDic falls back to the same default text.
            MapMonster mapMonster = _mapService.GetMapMonsterById(mapMonsterId);

            if (mapMonster == null)
            {
                return "敌人";
            }

            if (_configModel.NPCDic.ContainsKey(mapMonster.fixedList[0]))
            {
                return _configModel.NPCDic[mapMonster.fixedList[0]].name1;
            }

            return "敌人";
        }

        /********************************初始化战斗中的角色信息 终 ************/

        /********************************初始化敌人信息 起 ************/

        public void InitMonster(GridData gridData)
        {
            // The grid cell's element id serves as the map monster id. EnemyDic is expected to be
            // empty here, since InitMonsterDic adds slots from index 0 without clearing.
            int mapMonId = gridData.GetElementID();
            MapMonster mapMonster = _mapService.GetMapMonsterById(mapMonId);

            if (mapMonster == null)
            {
                Debug.Log($"ERROR! InitMonster1 mapMonster id: {mapMonId} 为 NULL---");
                return;
            }

            InitMonsterDic(mapMonster);
        }


        /// <summary>
        /// 初始化怪物基本信息
        /// </summary>
        /// <param name="mapMonsterId"></param>
        /// <param name="roles">奇遇事件小怪</param>
        public void InitMonster(int mapMonsterId,List<RoleVO> roles)
        {
            // roles must not be null, because its Count is read by the first log line.
            Debug.Log($"初始化怪物---mapMonsterId:{mapMonsterId}, roles.Count:{roles.Count}");

            // Cleared before any branch, so every path below fills the enemy slots from empty.
            _frModel.EnemyDic.Clear();

            // Adventure fights ignore the passed list and use enemies built from the adventure
            // config; an empty result leaves EnemyDic empty and stops here.
            if (_frModel.FightType == FightType.Adventure)
            {
                roles = InitAdvEnemy(mapMonsterId);
                if (roles.Count == 0)
                {
                    Debug.LogError($"奇遇创建的敌人为空！，id：{mapMonsterId}");
                    return;
                }
            }

            if (_frModel.FightType == FightType.Guardian)
            {
                // Guardian fights append one monster, built from the map monster id plus 1000, to
                // the caller's own list, so that list grows; with an empty list this monster alone
                // takes slot 0.
                int monsterId = mapMonsterId + 1000;
                RoleVO monsterVo = _newRoleService.CreateMon(monsterId);
                roles.Add(monsterVo);
            }

            // A non-empty list fills slots 0 upward in list order and pads to slot 3 with null;
            // more than four roles give keys past 3. Only an empty list falls back to the map
            // monster config.
            if (roles.Count != 0)
            {
                int index = 0;
                foreach (RoleVO role in roles)
                {
                    _frModel.EnemyDic.Add(index, role);
                    index++;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (!_frModel.EnemyDic.ContainsKey(i))
                    {
                        _frModel.EnemyDic[i] = null;
                    }
                }
            }
            else
            {
                MapMonster mapMonster = _mapService.GetMapMonsterById(mapMonsterId);

                if (mapMonster == null)
                {
                    Debug.Log($"ERROR! InitMonster2 mapMonster id: {mapMonsterId} 为 NULL---");
                    return;
                }

                InitMonsterDic(mapMonster);
            }
        }

        private void InitMonsterDic(MapMonster mapMon)
        {
            // Builds the enemy slots from a map monster in three steps: fixed NPCs first, then a
            // random number of random mobs, then null padding up to slot 3.
            if (mapMon == null)
            {
                Debug.Log("initMonsteDic-- 敌人信息为 空");
                return;
            }

            int index = 0;

            if (mapMon.fixedList.Length != 0)
            {
                foreach (int npcId in mapMon.fixedList)
                {
                    // Monster roles get the config id plus 1000; drop, task and skill-experience
                    // code subtracts 1000 from roleId to find the config rows again.
                    int monsterId = npcId + 1000;
                    RoleVO monsterVo = _newRoleService.CreateMon(monsterId);
                    _frModel.EnemyDic.Add(index, monsterVo);

                    index++;
                }
            }

            // Random mobs only fill what the fixed list leaves of four slots; with four or more
            // fixed monsters this is zero or negative, and the loop below adds none.
            int maxMonsterCount = 4 - _frModel.EnemyDic.Count;

            int count = 0;

            // With fewer than three weights in mobsNumGL, count stays 0 and only fixed monsters
            // appear. Otherwise the picked index plus one is the wanted count: one fixed monster
            // leaves three slots, and a picked index of 1 asks for two mobs, filling slots 1 and 2
            // and leaving slot 3 null.
            if (mapMon.mobsNumGL.Length >= 3) //概率数组 最后一位 没有使用
            {
                int rankIndex = GLRand.Rand(mapMon.mobsNumGL) + 1;
                count = Math.Min(maxMonsterCount, rankIndex);
            }

            for (int i = 0; i < count; i++)
            {
                int npcId = RandomMon(mapMon) + 1000;
                RoleVO monsterVo = _newRoleService.CreateMon(npcId);
                _frModel.EnemyDic.Add(index, monsterVo);

                index++;
            }

            for (int i = 0; i < 4; i++)
            {
                if (!_frModel.EnemyDic.ContainsKey(i))
                {
                    _frModel.EnemyDic[i] = null;
                }
            }
        }

        private static int RandomMon(MapMonster mapMon)
        {
            // The index GLRand picks from mobsGL is used directly on mobsType, so the two arrays
            // are read position by position and must line up.
            int gl = GLRand.Rand(mapMon.mobsGL);
            return mapMon.mobsType[gl];
        }

        /********************************初始化敌人信息 终 ************/

        /********************************战斗结果处理 起 ************/

        private void fightOverHandler(GEvent gEvent)
        {
            // A null payload is ignored entirely; nothing below runs for it.
            if (gEvent.data == null)
            {
                return;
            }

            int result = (int) gEvent.data;
            Debug.Log("地图战斗---【0平局  1输了  2赢了 3時間到 4逃跑】战斗结果類型:" + result);
            // HasFight is cleared through DoInvoke after the 0.5 delay rather than at once, so a
            // GotoFight arriving just as a battle ends is still discarded by JudgeFightQueue.
            DoInvoke(o => { HasFight = false; }, 0.5f);

            // Fight types numbered 100 or more only get HasFight cleared; map display, rewards,
            // failure handling, music and the HP refresh are all skipped.
            if ((int) _frModel.FightType >= 100)
            {
                return;
            }

            dispatchEvent(GlobalEvent.MAP_HIDE, true);


            // Codes 0, 1 and 3 share the failure path and the losing end screen, 2 wins, and 4
            // runs the escape path with no end screen. Any other code skips the switch but still
            // plays the map music and refreshes HP.
            switch (result)
            {
                case 0:
                    // 0平局
                    FightFailure();
                    ShowFightOverUi(false);
                    break;
                case 1:
                    // 1输了
                    FightFailure();
                    ShowFightOverUi(false);
                    break;
                case 2:
                    // 2赢了
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20061);
                    TaskRecord();
                    FightVictory();
                    ShowFightOverUi(true);
                    break;
                case 3:
                    // 3時間到
                    FightFailure();
                    ShowFightOverUi(false);
                    break;
                case 4:
                    // 4逃跑
                    FightEscape();
                    break;
            }

            dispatchEvent(GlobalEvent.PLAY_BGM,"bgm_tansuomap");
            dispatchEvent(GlobalEvent.MAP_ROLE_REFRESH_HP);
        }

        /// <summary>
        /// 赢得战斗
        /// </summary>
        private void FightVictory()
        {
            // Loot is rolled first, while EnemyDic still holds the defeated enemies; the skill
            // experience below reads it too, and only after that is it cleared.
            InitBattleRes();

            foreach (RoleVO roleVo in _frModel.FightRoleDic.Values)
            {
                if (roleVo != null)
                {
                   
                    // CanGetGfExpType starts at 0 for every role and is overwritten by whichever
                    // case applies: 1 for a participant who fell, or 2, 3 or 4 set inside
                    // RoleAddGfExp.
                    roleVo.CanGetGfExpType = 0;

                    // A fightPos other than -1 marks a participant: one at 0 HP or less is revived
                    // at 1 HP in both roleFightVO and the role and earns nothing, any other earns
                    // full experience. Roles that sat out earn half, except in fights IsQieChuo
                    // accepts, where they earn nothing.
                    if (roleVo.fightPos != -1)
                    {
                        if (roleVo.roleFightVO.nowHp <= 0)
                        {
                            Debug.Log($"****FightVictory****{roleVo.name},{roleVo.roleFightVO.nowHp}，血量设置为 1");
                            roleVo.roleFightVO.nowHp = 1;
                            roleVo.nowHp = 1;

                            roleVo.GfTempExp = 0;
                            roleVo.CanGetGfExpType = 1;
                        }
                        else
                        {
                            RoleAddGfExp(roleVo);
                        }
                    }
                    else if(!_frModel.IsQieChuo())
                    {
                        RoleAddGfExp(roleVo, 0.5f);
                    }
                }
            }

            _frModel.EnemyDic.Clear();

            // Fights IsQieChuo accepts leave the map untouched; other wins delete the grid element
            // the battle started from, passing true as the second argument only when the cell's
            // touch type is enemy or boss.
            if (_frModel.IsQieChuo())
            {
                _frModel.CurGridData = null;
                return;
            }

            if (_frModel.CurGridData == null)
            {
                return;
            }

            _mapService.DeleteItem(_frModel.CurGridData.GetKey(),
                _frModel.CurGridData.Touch == GridData.TouchType.ITEM_TYPE_ENEMEY
                || _frModel.CurGridData.Touch == GridData.TouchType.ITEM_TYPE_BOSS); //删除 地图上的敌人

                _frModel.CurGridData = null;
        }

        /// <summary>
        /// 战斗失败
        /// </summary>
        private void FightFailure()
        {
            // Enemies are cleared first, so nothing in the failure path reads them.
            _frModel.EnemyDic.Clear();

            // Outside dungeons curMapId is reset to -1; dungeon runs keep it.
            if (_mapService.MapModel.curMapType!=MapType.Dungeon)
            {
                _mapModel.curMapId = -1;     //新逻辑，只有地图界面才切地图，所以修改为每次切换地图界面清空curMapId
            }

            // In battles raised by the current map event and in dungeons no one can die: fallen
            // participants are revived at 1 HP. Every other lost fight goes through
            // JudgeRoleDeath.
            if (mapEventService.IsCurrentEventBattle() || _mapModel.curMapType == MapType.Dungeon)
            {
                foreach (RoleVO roleVo in _frModel.FightRoleDic.Values)
                {
                    if (roleVo != null && roleVo.fightPos != -1 && roleVo.roleFightVO.nowHp <= 0)
                    {
                        Debug.Log($"****FightFailure****{roleVo.name},{roleVo.roleFightVO.nowHp}，血量设置为 1");
                        roleVo.roleFightVO.nowHp = 1;
                        roleVo.nowHp = 1;
                    }
                }
            }
            else
            {
                JudgeRoleDeath();
            }
        }

        /// <summary>
        /// 战斗真实战斗失败，判断角色是否挂掉了（与剧情战斗作区分）
        /// </summary>
        public void JudgeRoleDeath()
        {
            // Runs over the whole current team, including members who sat out: each gets workType
            // 0 and, unless its tfid is 18, a 50 in 100 chance of being marked dead with the
            // current server time, since Random.Range(1, 101) yields 1 to 100.
            foreach (TeamRoleData teamRoleData in CurrentTeamData.TeamRoleDatas)
            {
                RoleVO roleVo = _newRoleModel.DDRoles[teamRoleData.RoleId];
                //判断是否阵亡
                roleVo.workType = 0;
                if (roleVo.tfid != 18 && UnityEngine.Random.Range(1, 101) <= 50)
                {
                    Debug.Log("弟子死亡引导==========================");

                    // Each death sends its own guide event and role state change, so several
                    // deaths in one loss dispatch several of each.
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(43));

                    roleVo.isDeath = 1;
                    roleVo.deathTime = (int) _gameModel.serverTime;

                    dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
                }
            }
        }

        /// <summary>
        /// 逃脱战斗
        /// </summary>
        private void FightEscape()
        {
            // Escape kills no one: participants at 0 HP or less are set to 1 HP, and the current
            // map event battle is recorded as a run.
            _frModel.EnemyDic.Clear();

            foreach (RoleVO roleVo in _frModel.FightRoleDic.Values)
            {
                if (roleVo != null && roleVo.fightPos != -1 && roleVo.roleFightVO.nowHp <= 0)
                {
                    Debug.Log($"****FightEscape****{roleVo.name},{roleVo.roleFightVO.nowHp}，血量设置为 1");
                    roleVo.roleFightVO.nowHp = 1;
                    roleVo.nowHp = 1;
                }
            }

            mapEventService.SetCurrentBattleResult(BattleResult.Run);
        }

        private void ShowFightOverUi(bool isWin)
        {
            // The isWin flag travels to the end screen inside the CreatObjVO; on a win,
            // FightVictory has already filled BattleResDic before this call.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/fighting/fightRelated/FightEndUI", uiCanvas.transform, FightEndUIVIew.NAME, isWin));
        }

        private void BackToMainUi()
        {
            dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
        }

        /// <summary>
        /// 设置战斗角色 workType
        /// </summary>
        public void SetFightRoleWorkType()
        {
            // Only a workType of exactly 200 is set back to 0; every other value is left as it is.
            foreach (TeamRoleData teamRoleData in CurrentTeamData.TeamRoleDatas)
            {
                RoleVO roleVo = _newRoleModel.DDRoles[teamRoleData.RoleId];
                if (roleVo.workType == 200)
                {
                    roleVo.workType = 0;
                }
            }
        }

        /// <summary>
        /// 角色获得 功法（法决）经验
        /// </summary>
        /// <param name="roleVo"></param>
        private void RoleAddGfExp(RoleVO roleVo,float bl=1)
        {
            // GfTempExp is zeroed first, so afterwards it holds only this fight's gain, or 0 when
            // an early return applies.
            DebugTest.Print($"角色：{roleVo.name}，衰减次数（次数大于0不获得经验）：{_mapModel.WeakenCount}");
            roleVo.GfTempExp = 0;

            // A positive WeakenCount blocks the gain entirely and records type 2.
            if (_mapModel.WeakenCount > 0)
            {
                roleVo.CanGetGfExpType = 2;
                return;
            }
            // At least one non-null entry in skillArr is required; with none, type 3 is recorded
            // and nothing is gained.
            skill[] skills = roleVo.skillArr;
            bool hasEquip = false;
            foreach (skill skill in skills)
            {
                if (skill != null)
                {
                    hasEquip = true;
                    break;
                }
            }

            if (!hasEquip)
            {
                //未装备法决
                DebugTest.Print("角色：" + roleVo.name + "，没有装备法决，无法获得法决经验！");
                roleVo.CanGetGfExpType = 3;
                return;
            }

            // Experience is summed over every non-null enemy, each one rolled separately through
            // JudgeAddGfExp.
            int killEnemyExp = 0;
            foreach (var enemy in _frModel.EnemyDic.Values)
            {
                if (enemy != null)
                {
                    int oneKillExp = JudgeAddGfExp(roleVo, enemy);
                    
                    killEnemyExp += oneKillExp;
                    
                    DebugTest.Print(
                        $"------功法经验：【{roleVo.name}_{roleVo.lv} 】 打败：【{enemy.mon_name}_{enemy.mon_lv}】获得经验 killEnemyExp:{oneKillExp}");
                }
            }

            // The cap is gfMaxExp for the role's jj minus the experience already held; type 4 is
            // recorded once the cap is reached.
            int maxExp = _configModel.gfMaxExp[roleVo.jj] - roleVo.gfexp;
            if (maxExp <= 0)
            {
                roleVo.CanGetGfExpType = 4;
            }

            // The gain is the smaller of earned and remaining room, scaled by bl and rounded half
            // up: 30 earned, 25 room and bl 0.5 give 25 × 0.5 + 0.5 = 13. GfTempExp and gfexp
            // receive the same amount.
            int realAddExp = Mathf.Min(killEnemyExp, maxExp);

            roleVo.GfTempExp += (int) (realAddExp*bl + 0.5);
            roleVo.gfexp += (int) (realAddExp*bl + 0.5);
            DebugTest.Print($"======功法经验：【{roleVo.name}】获得击杀经验 killEnemyExp:{killEnemyExp} "
                            + $"法诀池达上限需要经验：{maxExp} 最终获得经验：{realAddExp} 能获得经验的比例：{bl}");
        }


        /// <summary>
        /// 判断能获得功法（法决）经验
        /// </summary>
        /// <returns></returns>
        private int JudgeAddGfExp(RoleVO dizi, RoleVO enemy)
        {
            //切磋
            if (_frModel.IsQieChuo())
            {
                // Fights IsQieChuo accepts always grant experience, computed from the enemy's lv,
                // with no drop table and no roll.
                return calculateGfExp(dizi.lv, enemy.lv);
            }

            // Other fights look up the enemy's drop row in the dungeon table on dungeon maps and
            // the field table elsewhere; a missing row means 0.
            int enemyId = enemy.roleId - 1000;

            // 根据随机概率获得
            FightDrop fightDrop = null;

            if (_mapModel.curMapType == MapType.Dungeon)
            {
                if (_configModel.DungeonDropDic.TryGetValue(enemyId,out var tmpDrop)==false)
                {
                    return 0;
                }
                fightDrop = tmpDrop;
            }
            else
            {
                if (_configModel.FightDropDic.TryGetValue(enemyId, out var tmpDrop) == false)
                {
                    return 0;
                }
                fightDrop = tmpDrop;
            }

            //法决经验获取概率
            int rd =UnityEngine.Random.Range(1, 101);
            DebugTest.Print($"战利品---法决经验获取概率：{fightDrop.expGl} ，随机数：{rd}");
            // rd runs from 1 to 100, so expGl works as a percent chance: 100 always passes and 0
            // never does. A hit uses mon_lv, not lv, as the enemy level.
            if (rd <= fightDrop.expGl)
            {
                return calculateGfExp(dizi.lv, enemy.mon_lv);
            }

            return 0;
        }

        /// <summary>
        /// 计算功法经验：
        /// 1.当角色等级小于等于敌人等级时，获得经验=敌人对应的基础值；
        /// 2.当角色等级大于敌人等级时，获得经验=MAX（1-等级差×10%，5%）×敌人对应的基础值（四舍五入）
        /// </summary>
        private int calculateGfExp(int diziLv, int emenyLv)
        {
            //对应小怪基础功法经验
            int enemyExp = _configModel.gfBaseExp[emenyLv - 1];

            // gfBaseExp is indexed by enemy level minus one, so level 1 reads entry 0. Over-level
            // example: role 13, enemy 10, base 20 give max(1 − 0.3, 0.05) = 0.7, and 20 × 0.7 +
            // 0.5 = 14.5, truncated to 14. The 5% floor applies from a gap of 10 levels upward.
            if (diziLv <= emenyLv)
            {
                return enemyExp;
            }

            float d = Mathf.Max(1 - (diziLv - emenyLv) * 0.1f, 0.05f);
            return (int) (enemyExp * d + 0.5f);
        }

        #region 战利品-拾取

        /// <summary>
        /// 获取战利品
        /// </summary>
        private void InitBattleRes()
        {
            // Emptied first, so a new win never shows loot left over from a previous one.
            _frModel.BattleResDic.Clear();


            // 0，1，3 类型的战斗
            if (_frModel.FightType == FightType.NormalBoss || _frModel.FightType == FightType.Normal ||
                _frModel.FightType == FightType.Guardian)
            {
                // 神识不足但进入战斗
                if (_mapModel.WeakenCount > 0)
                {
                    // With a positive WeakenCount, Normal, NormalBoss and Guardian fights stop
                    // here with an empty BattleResDic and a toast; other fight types still roll.
                    Debug.Log("---神识不足但仍进入战斗时，除主线剧情外，不获得战斗奖励!");
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "神识不足无法获得奖励");
                    return;
                }
            }

            foreach (RoleVO enemy in _frModel.EnemyDic.Values)
            {
                if (enemy != null)
                {
                    // Only fight types other than Normal, Adventure, Guardian and the value 4 roll
                    // loot per enemy through InitNormalDrop; those four produce nothing here.
                    switch ((int) _frModel.FightType)
                    {
                        case (int) FightType.Normal: //战斗普通小怪
                            break;
                        case (int) FightType.Adventure: //战斗 随机事件
                            break;
                        case (int) FightType.Guardian:
                            break;
                        case 4:
                            break;
                        default:
                            InitNormalDrop(enemy);
                            break;
                    }
                }
            }
        }

        private void InitNormalDrop(RoleVO roleVo)
        {
            // Subtracting 1000 reverses the offset added when the monster role was created, giving
            // the drop-table key.
            int enemyId = roleVo.roleId - 1000;

            // 根据随机概率获得
            FightDrop fightDrop = null;

            if (_mapModel.curMapType == MapType.Dungeon)
            {
                if (!_configModel.DungeonDropDic.TryGetValue(enemyId, out var tmpDrop))
                {
                    Debug.LogError($"副本掉落--- ERROR！ 未找到 敌人的战斗掉落信息 npc id：【{enemyId}】, "
                                   + "请在 DungeonDrop.xml 文件中添加。");
                    return;
                }
                fightDrop = tmpDrop;
            }
            else
            {
                if (!_configModel.FightDropDic.TryGetValue(enemyId, out var tmpDrop))
                {
                    Debug.LogError($"战利品--- ERROR！ 未找到 敌人的战斗掉落信息 npc id：【{enemyId}】, " 
                                   +"请在 FightDrop.xml 文件中添加。");
                    return;
                }
                fightDrop = tmpDrop;
            }

            //灵石 掉落概率
            int rd = UnityEngine.Random.Range(1, 101);
            float addNum = 0;
            Debug.Log($"战利品---灵石掉落概率：{fightDrop.lsGL} ，随机数：{rd}");
            // On a hit, the amount is baseLS of the EnemyDropDic row for mon_jj + 1 plus mon_lv
            // times a random 1 to 10: a level 12 enemy with baseLS 50 and a roll of 3 gives 86. On
            // a miss it stays 0.
            if (rd <= fightDrop.lsGL)
            {
                addNum = _configModel.EnemyDropDic[roleVo.mon_jj + 1].baseLS
                         + roleVo.mon_lv * UnityEngine.Random.Range(1, 11);
            }
            
            //掠夺修行随机概率统一调节掉率
            float bl = _lotDrawModel.GetLotDrawDataDefaultOne(1, new int[] {20000});
            // The amount is scaled by a lot-draw ratio, rounded, and added under moneyItemID even
            // when it rounds to 0; the log line below reads that key directly.
            addNum *= bl;

            _frModel.AddBattleRes(_configModel.moneyItemID, Mathf.RoundToInt(addNum));

            Debug.Log($"战利品---单次获得灵石: {addNum}, 获得的总灵石{_frModel.BattleResDic[_configModel.moneyItemID]}");

            //各种怪物战斗结果
            if (fightDrop.a1Type != 0)
            {
                GetFightDrop( roleVo,fightDrop.a1Type, fightDrop.a1Gl, fightDrop.a1Num);
            }

            if (fightDrop.a2Type != 0)
            {
                GetFightDrop(roleVo, fightDrop.a2Type, fightDrop.a2Gl, fightDrop.a2Num);
            }

            //任务道具掉落
            foreach (var taskDropId in fightDrop.taskDrop)
            {
                if (_configModel.FightTaskDropDic.ContainsKey(taskDropId) == false)
                {
                    Debug.LogError($"战利品--- ERROR！未找到 敌人任务道具掉落信息 npc:{enemyId}, 掉落id：{taskDropId} ,"  
                                   +"请在 FightTaskDrop.xml 文件中添加。");
                }
                else
                {
                    DropTaskItem(taskDropId);
                }
            }
        }


        /// <summary>
        /// 普通怪掉落
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="type"></param>
        /// <param name="gl"></param>
        /// <param name="num"></param>
        private void GetFightDrop(RoleVO roleVo, int type, int gl, int num)
        {
            Debug.Log($"--------------获取普通怪物掉落--type：{type} ，gl：{gl}，num：{num}");

            // Types 1 to 5 have their own rules; any other type is treated as the item id itself.
            // Only type 2 and the default path use gl: types 1, 4 and 5 compute their own chance
            // and type 3 has none.
            switch (type)
            {
                case 1: //妖丹
                    GetDropYaoDan(roleVo, num);
                    break;
                case 2: //装备
                    GetDropZb(roleVo, num, gl);
                    break;
                case 3: //副本
                    GetDropDungeonExtra(roleVo);
                    break;
                case 4: //奇石
                    GetDropCaiLiao(roleVo);
                    break;
                case 5: //涤尘丹
                    GetDropExpDy(roleVo);
                    break;
                default: //默认
                    GetDropOthers(gl, type, num);
                    break;
            }
        }

        /// <summary>
        /// 掉落 妖丹
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="num"></param>
        private void GetDropYaoDan(RoleVO roleVo, int num)
        {
            // The tier comes from the monster level, and the chance starts at a per-tier base and
            // rises by one for each level above the tier's start, as the inline formulas show:
            // tier 2 at level 45 gives 35 + 5 = 40.
            int pj = GetYdPj(roleVo.mon_lv);
            Debug.Log($"怪物等级：{roleVo.mon_lv}, 妖丹品阶：{pj}");
            int dropGl = 0;
            switch (pj)
            {
                case 1:
                    dropGl = 40 + (roleVo.mon_lv - 20); //40+(飞禽等级-20)*1
                    break;
                case 2:
                    dropGl = 35 + (roleVo.mon_lv - 40); //35+(飞禽等级-40)*1
                    break;
                case 3:
                    dropGl = 30 + (roleVo.mon_lv - 60); //30+(飞禽等级-60)*1
                    break;
                case 4:
                    dropGl = 30 + (roleVo.mon_lv - 80); //30+(飞禽等级-80)*1
                    break;
                case 5:
                    dropGl = 30 + (roleVo.mon_lv - 100); //30+(飞禽等级-100)*1
                    break;
            }

            int rd = UnityEngine.Random.Range(1, 101);
            
            if (rd > dropGl)
            {
                Debug.Log($"掉落妖丹--未随机到，随机数：{rd}, 概率：{dropGl}");
                return;
            }
            
            // The five ids are indexed by pj − 1, one id per tier.
            int[] itemIds = new int[] {106047, 106048, 106049, 106050, 106051,};
            
            Debug.Log($"战利品---掉落的【妖丹】id ：{itemIds[pj-1]}");
            _frModel.AddBattleRes(itemIds[pj - 1], num);
        }
        
        
        /// <summary>
        /// 掉落 装备
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="num"></param>
        private void GetDropZb(RoleVO roleVo, int num, int gl)
        {
            // gl is a percent chance against a roll of 1 to 100.
            int rd = UnityEngine.Random.Range(1, 101);
            if (rd > gl)
            {
                Debug.Log($"装备掉落--未随机到，随机数：{rd}, 概率：{gl}");
                return;
            }

            // The config row is keyed by the enemy's mon_jj plus one. The first pick chooses
            // between two tier-weight arrays: index 0 selects zbGLArr0, any other index zbGLArr1.
            EnemyDrop enemyDrop = _configModel.EnemyDropDic[roleVo.mon_jj + 1];
            
            //装备掉落，本境界 装备 或 下个境界 装备
            int rdJjIndex = GLRand.Rand(enemyDrop.zbJJGLArr);
            //装备掉落，装备栏（除饰品1、2）、法器栏、法宝栏、法诀栏概率
            var arr=rdJjIndex == 0 ? enemyDrop.zbGLArr0 : enemyDrop.zbGLArr1;
            
            //这里由每种类型的装备品阶概率调整获得，如黄装100%，玄装黄装50/50%，地装黄装33.33/33.33/33.33%
            var royArr= GetZbGlArrByLotDraw(arr);

            //随机得到品阶索引
            int pjIndex = GLRand.Rand(royArr);

            //rollType;1代表装备栏、2代表法器栏、3代表法宝栏、4代表法诀栏
            int rollType = UnityEngine.Random.Range(1, 5);

            Debug.Log($"战利品---装备类型: {rollType} ,装备品阶: {pjIndex + 1} --"
                      + $"凡:{royArr[0]}, 黄:{royArr[1]}, 玄:{royArr[2]}, 地:{royArr[3]}, 天:{royArr[4]}");

            // allRank is mon_jj − 1 when index 0 was picked and mon_jj for index 1, so an enemy
            // with mon_jj 3 gives 2 or 3. rollType is 1 to 4 because Random.Range excludes its
            // integer upper bound.
            int allRank = roleVo.mon_jj + rdJjIndex - 1; //境界 ，0代表对应境界，1代表下一个

            int[] itemIdArr = _castingModel.GetItemIDArr(rollType, allRank, pjIndex + 1);
            // One id is picked uniformly from the casting list for that slot type, rank and tier,
            // and added with count num.
            int itemId = itemIdArr[UnityEngine.Random.Range(0, itemIdArr.Length)];
            Debug.Log($"战利品---掉落的【装备】id ：{itemId}");
            _frModel.AddBattleRes(itemId, num);
        }
        
        /// <summary>
        /// 掉落 副本额外掉落
        /// </summary>
        /// <param name="roleVo"></param>
        private void GetDropDungeonExtra(RoleVO roleVo)
        {
            // Keyed by roleId minus 1000. A dropItem of 0 means nothing drops, and glArr and
            // countArr must have equal length, since the index picked from the first is used on
            // the second.
            int mapMonsterId = roleVo.roleId - 1000;

            if (!_configModel.DungeonExtraDropVODic.TryGetValue(mapMonsterId, out var dungeonExtraDropVo))
            {
                Debug.LogError($"1副本额外掉落--- ERROR！ 未找到 敌人的战斗掉落信息 npc id：【{mapMonsterId}】, " 
                               +"请在 DungeonExtraDrop.xml 文件中添加。");
                return;
            }

            if (dungeonExtraDropVo.dropItem == 0)
            {
                return;
            }

            if (dungeonExtraDropVo.glArr.Length != dungeonExtraDropVo.countArr.Length)
            {
                Debug.LogError("2副本额外掉落--- ERROR！ 配置错误！glArr 和 countArr 数量不相等!");
                return;
            }

            int num = GLRand.Rand(dungeonExtraDropVo.glArr);
            int itemCount = dungeonExtraDropVo.countArr[num];

            _frModel.AddBattleRes(dungeonExtraDropVo.dropItem, itemCount);
        }

        /// <summary>
        /// 掉落 奇石（材料）
        /// </summary>
        /// <param name="roleVo"></param>
        private void GetDropCaiLiao(RoleVO roleVo)
        {
            //掉落概率40+（飞禽等级-当前境界等级*10）*2
            int dropGl = 40 + (roleVo.mon_lv - (roleVo.jj + 1) * 10) * 2;
            // The chance is 40 plus twice the gap between mon_lv and (jj + 1) × 10, using the
            // enemy role's jj: mon_lv 25 with jj 1 gives 40 + 5 × 2 = 50. It can exceed 100, so it
            // always drops, or fall to 0 or below, so it never drops.
            int rd = UnityEngine.Random.Range(1, 101);
            if (rd > dropGl)
            {
                Debug.Log($"掉落材料--未随机到，随机数：{rd}, 概率：{dropGl}");
                return;
            }

            int[] itemIds=new int[]{106016,106017,106019,106045,106046,};
            //对应品阶材料掉落数量随机
            EnemyDrop enemyDrop = _configModel.EnemyDropDic[roleVo.mon_jj + 1];
            // The clGLArr index chooses which of the five material ids drops; the count includes
            // both clNum bounds.
            int num = GLRand.Rand(enemyDrop.clGLArr);
            int itemCount = UnityEngine.Random.Range(enemyDrop.clNum[0], enemyDrop.clNum[1] + 1);

            Debug.Log($"战利品---掉落的【材料】id ：{itemIds[num]}，数量：{itemCount}");
            _frModel.AddBattleRes(itemIds[num], itemCount);
        }
        
        
        /// <summary>
        /// 掉落 涤尘丹
        /// </summary>
        /// <param name="roleVo"></param>
        private void GetDropExpDy(RoleVO roleVo)
        {
            //掉落概率40+（飞禽等级-当前境界等级*10）*2
            int dropGl = 40 + (roleVo.mon_lv - (roleVo.jj + 1) * 10) * 2;
            // Same chance formula as the material drop above.
            int rd = UnityEngine.Random.Range(1, 101);
            if (rd > dropGl)
            {
                Debug.Log($"掉落涤尘丹--未随机到，随机数：{rd}, 概率：{dropGl}");
                return;
            }

            int[] itemIds = new int[]
            {
                310001, 310002, 310003, 310004, 310005,
                310006, 310007, 310008, 310009, 310010
            };
            
            //本境界 或 本境界的下一个
            EnemyDrop enemyDrop = _configModel.EnemyDropDic[roleVo.mon_jj + 1];
            // Index 0 from dyTypeGl takes its count range from dyNumArr0, any other index from
            // dyNumArr1, both inclusive. rank = mon_jj + index − 1 picks from the ten ids: mon_jj
            // 2 with index 1 gives rank 2, the third id.
            int num = GLRand.Rand(enemyDrop.dyTypeGl);
            var arr=num == 0 ? enemyDrop.dyNumArr0 : enemyDrop.dyNumArr1;
            int itemCount = UnityEngine.Random.Range(arr[0], arr[1] + 1);

            // 最终品阶
            int rank = roleVo.mon_jj + num - 1; 
            int itemId = itemIds[rank];
            Debug.Log($"战利品---掉落的【涤尘丹】id ：{itemId}，敌人境界：{roleVo.mon_jj}，丹药品阶：{rank + 1} 数量：{itemCount}");
            _frModel.AddBattleRes(itemId, itemCount);
        }

        /// <summary>
        /// 普通怪物掉落
        /// </summary>
        /// <param name="gl"></param>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        private void GetDropOthers(int gl, int itemId, int num)
        {
            // Plain percent roll; on a hit the item id and count are added unchanged.
            int rd = UnityEngine.Random.Range(1, 101);
            if (rd > gl)
            {
                Debug.Log($"普通怪物掉落--未随机到，随机数：{rd}, 概率：{gl},道具id：{itemId}");
                return;
            }
            _frModel.AddBattleRes(itemId, num);
        }


        private int GetYdPj(int monLv)
        {
            // Returns the first tier whose monLvArr threshold is at least monLv: with thresholds
            // 40, 60, 80, 100 and 120, level 40 is tier 1 and level 41 is tier 2.
            int pj = 1;
            if (monLv <= _configModel.monLvArr[0])
            {
                pj = 1;
            }
            else if (monLv <= _configModel.monLvArr[1])
            {
                pj = 2;
            }
            else if (monLv <= _configModel.monLvArr[2])
            {
                pj = 3;
            }
            else if (monLv <= _configModel.monLvArr[3])
            {
                pj = 4;
            }
            else if (monLv <= _configModel.monLvArr[4])
            {
                pj = 5;
            }

            return pj;
        }

        private int[] GetZbGlArrByLotDraw(int[] zbGlArr)
        {
            //采集到高品质装备的概率按抽奖倍率调整
            float bl = _lotDrawModel.GetLotDrawDataDefaultOne(1, new int[] {20001});
            // Cloned so the adjustment below never changes the weights stored in config.
            zbGlArr = (int[]) zbGlArr.Clone();

            // Any ratio other than exactly 1 triggers the adjustment. rd2 becomes the highest
            // nonzero entry, scanning down to index 1; index 0 is used only when every higher
            // entry is 0.
            if (bl > 1 || bl < 1)
            {
                int rd2 = 0;
                for (int i = zbGlArr.Length - 1; i > 0; i--)
                {
                    if (zbGlArr[i] != 0)
                    {
                        rd2 = i;
                        break;
                    }
                }

                // zj is the top weight times the ratio; each lower entry loses its share of zj in
                // proportion to its weight over 100 − top, and the top gains zj. Weights 60, 30,
                // 10 with ratio 1.5 give zj = 15, and the entries become 50, 25 and 25, still
                // summing to 100.
                float zj = zbGlArr[rd2] * bl;


                for (int i = 0; i < rd2; i++)
                {
                    float addGl = zbGlArr[i].ToFloat() / (100 - zbGlArr[rd2]) * zj; //按比例 属性其它 概率

                    zbGlArr[i] -=
                        Mathf.RoundToInt(addGl);
                }

                zbGlArr[rd2] += Mathf.RoundToInt(zj);
            }

            return zbGlArr;
        }

        /// <summary>
        /// 掉落 的 任务道具
        /// </summary>
        private void DropTaskItem(int dropId)
        {
            // InitNormalDrop checks that the key exists before calling this.
            FightTaskDrop fightTaskDrop = _configModel.FightTaskDropDic[dropId];

            Debug.Log($"任务道具掉落，id：{fightTaskDrop.Key}, 条件：{fightTaskDrop.taskC}， "
                      +"Drop："+ string.Join(",",fightTaskDrop.glDrop));

            // MapEventModel is fetched on each call; without it, or when it reports the taskC
            // condition unmet, no task item drops.
            MapEventModel mapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            if (mapEventModel == null) return;
            if (mapEventModel.IsValidCondition(fightTaskDrop.taskC) == false)
            {
                return;
            }

            foreach (string value in fightTaskDrop.glDrop)
            {
                // Each glDrop entry holds five underscore-separated integers: percent chance, item
                // id, minimum count, maximum count (inclusive) and a cap on how many the player
                // may hold. An entry of 50_7_1_3_5 with 4 already held rolls 1 to 3 but adds at
                // most 1.
                int[] ele = value.Split('_').Select(int.Parse).ToArray();
                int rd = UnityEngine.Random.Range(1, 101);

                if (rd > ele[0])
                {
                    Debug.Log($"任务道具掉落--未随机到，随机数：{rd}");
                    continue;
                }

                int hasCount = _newItemService.GetCountByItemId(ele[1]);
                int maxCount = ele[4] - hasCount;
                // Once the holding reaches the cap, the count becomes 0, but AddBattleRes is still
                // called with it.
                if (maxCount < 0)
                {
                    maxCount = 0;
                }

                int wantCount = UnityEngine.Random.Range(ele[2], ele[3] + 1);
                int finalCount = Mathf.Min(maxCount, wantCount);

                _frModel.AddBattleRes(ele[1], finalCount);
            }
        }

        /// <summary>
        /// 战斗胜利，任务怪物信息记录
        /// </summary>
        private void TaskRecord()
        {
            // Kill counts are kept per task as an underscore-joined string aligned with monids; an
            // empty string starts every counter at 0.
            TaskService taskService = getService(TaskService.NAME) as TaskService;
            if (taskService == null) return;
            foreach (TaskVo taskVo in taskService.GetAllReceivedTaskVos())
            {
                if (taskVo.Task.monids.Length != 0)
                {
                    DebugTest.Error("已经杀怪的数量:" + taskVo.CurMonsterCount);
                    int[] arr = !string.IsNullOrWhiteSpace(taskVo.CurMonsterCount)
                        ? taskVo.CurMonsterCount.Split('_').Select(int.Parse).ToArray()
                        : new int[taskVo.Task.monids.Length];

                    foreach (int monsterId in _frModel.EnemyDic.Values.Where(q => q != null)
                        .Select(qq => qq.roleId - 1000))
                    {
                        for (int i = 0; i < taskVo.Task.monids.Length; i++)
                        {
                            // Each enemy id increments every matching monids slot still below its
                            // monnum target. With monids 5 and 7, targets 3 and 1, stored 2_1, and
                            // enemies 5, 5 and 7, the result is 3_1: the second 5 and the 7 meet
                            // full counters.
                            if (monsterId == taskVo.Task.monids[i] && arr[i] < taskVo.Task.monnum[i])
                            {
                                arr[i]++;
                            }
                        }
                    }

                    taskVo.CurMonsterCount = string.Join("_", arr);
                    // The task is sent for every received task with monster targets, even when
                    // none of its counters changed.
                    taskService.sendTaskMsg(taskVo.Task.Key, taskVo.TaskState, _taskModel.TaskInfoToJson(taskVo));
                }
            }
        }

        #endregion

        #region 奇遇掉落及玩法

        #region 奇遇 战斗胜利物品奖励

        /// <summary>
        /// 奇遇获得物品奖励
        /// </summary>
        /// <param name="advId"></param>
        public void InitAdvDrop(int advId)
        {
            Debug.Log($"获取随机事件（奇遇）掉落，id：{advId}");
            // Up to three reward slots, each skipped when its type is 0 and otherwise rolled
            // separately in GetAdvDrop; InitAdvEnemy reads the same AdvFightDropDic row for the
            // enemies.
            if (!_configModel.AdvFightDropDic.ContainsKey(advId))
            {
                Debug.LogError($"未配置随机事件对应的掉落，事件id：{advId}");
                return;
            }

            AdvFightDrop advFightDrop = _configModel.AdvFightDropDic[advId];
            if (advFightDrop.a1Type != 0)
            {
                GetAdvDrop(advFightDrop.a1Type, advFightDrop.a1Gl, advFightDrop.a1Num);
            }

            if (advFightDrop.a2Type != 0)
            {
                GetAdvDrop(advFightDrop.a2Type, advFightDrop.a2Gl, advFightDrop.a2Num);
            }

            if (advFightDrop.a3Type != 0)
            {
                GetAdvDrop(advFightDrop.a3Type, advFightDrop.a3Gl, advFightDrop.a3Num);
            }
        }

        /// <summary>
        /// 具体奇遇 物品奖励
        /// </summary>
        /// <param name="type"></param>
        /// <param name="gl"></param>
        /// <param name="num"></param>
        public void GetAdvDrop(int type, int gl, int num = 1)
        {
            Debug.Log($"--------------获取随机事件掉落--type：{type} ，gl：{gl}，num：{num}");

            // gl is a percent chance and a miss gives nothing. Rewards here go straight into
            // inventory or GameModel, not into BattleResDic as map drops do.
            int rd = UnityEngine.Random.Range(1, 101);
            if (rd > gl)
            {
                Debug.Log($"随机事件掉落--未随机到，随机数：{rd}");
                return;
            }

            switch (type)
            {
                case 1: //灵石 --- 单独处理
                    GetAdvLs();
                    break;
                case 2: //仙玉 --- 单独处理
                    GetAdvXy();
                    break;
                // Type 3 passes the roll but grants nothing in this method.
                case 3: // 经验 --- 单独处理

                    break;
                case 4: //经文书碎片
                    GetAdvGtSp(num);
                    break;
                case 5: //法诀书碎片
                    GetAdvGfSp(num);
                    break;
                case 6: //铸魂石（材料）
                    GetAdvCl((int) RewardPoolType.CastingWeapon, num);
                    break;
                case 7: //洗练石（材料）
                    GetAdvCl((int) RewardPoolType.CastingOrnaments, num);
                    break;
                case 8: //纯阳石（材料）
                    GetAdvCl((int) RewardPoolType.CastingArtifact, num);
                    break;
                case 9: //保命石
                    GetAdvCl((int) RewardPoolType.CastingSkill, num);
                    break;
                case 10: //丹药（随机丹药：凡品、黄品、玄品、地品、天品）
                    GetAdvDy(num);
                    break;
                case 11: //装备栏
                    GetAdvZb((int) RewardEquipType.Weapon, num);
                    break;
                case 12: //饰品栏
                    GetAdvZb((int) RewardEquipType.Ornaments, num);
                    break;
                case 13: //法宝栏
                    GetAdvZb((int) RewardEquipType.Artifact, num);
                    break;
                case 14: //法决栏
                    GetAdvZb((int) RewardEquipType.Skill, num);
                    break;
                case 15: //赋灵丹
                    GetAdvDj((int) RewardItemType.FlyTalisman, num);
                    break;
                case 16: //洗灵丹
                    GetAdvDj((int) RewardItemType.ExpTalisman, num);
                    break;
                case 17:
                    // Type 17 grants jj experience to every non-null fighter; unknown types are
                    // only logged.
                    AddJJExp();
                    break;
                default:

                    Debug.LogError($"未定义的 奇遇掉落种类：{type}");
                    break;
            }
        }

        /// <summary>
        /// 获得 灵石（奇遇）
        /// </summary>
        private void GetAdvLs()
        {
            // Added straight to GameModel.money; other reward methods also call this as their
            // fallback when no item matches.
            int addV = GetAdvLingShi();
            _gameModel.money += addV;

            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 灵石x{addV}");
        }

        /// <summary>
        /// 获得 仙玉（奇遇）
        /// </summary>
        private void GetAdvXy()
        {
            int addV = GetAdvXianYu();
            _gameModel.rmb += addV;

            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 仙玉x{addV}");
        }

        /// <summary>
        /// 获得 功体书碎片（奇遇）
        /// </summary>
        /// <param name="num"></param>
        private void GetAdvGtSp(int num)
        {
            // Tiers 1 to 4 each select a config pool, from which one id is picked uniformly and
            // added num times.
            int pj = GetAdvAwardPj((int) RewardType.Advgt);
            int[] pjKu = new int[0];
            switch (pj)
            {
                case 1:
                    pjKu = _configModel.gtspKuLv1;
                    break;
                case 2:
                    pjKu = _configModel.gtspKuLv2;
                    break;
                case 3:
                    pjKu = _configModel.gtspKuLv3;
                    break;
                case 4:
                    pjKu = _configModel.gtspKuLv4;
                    break;
            }

            //获得随机一个奖励
            int rank = pjKu[UnityEngine.Random.Range(0, pjKu.Length)];
            Debug.Log($"获得功体书碎片获 id:{rank}");
            _newItemService.AddItem(rank, num);
            ShowAdvAwardToast(rank, num);
        }

        /// <summary>
        /// 获得 法决书碎片（奇遇）
        /// </summary>
        /// <param name="num"></param>
        private void GetAdvGfSp(int num)
        {
            // Same tier-to-pool scheme as GetAdvGtSp, with its own pools and its own reward type
            // for the tier.
            int pj = GetAdvAwardPj((int) RewardType.Advgf);
            int[] pjKu = new int[0];
            switch (pj)
            {
                case 1:
                    pjKu = _configModel.fajueSpKu1;
                    break;
                case 2:
                    pjKu = _configModel.fajueSpKu2;
                    break;
                case 3:
                    pjKu = _configModel.fajueSpKu3;
                    break;
                case 4:
                    pjKu = _configModel.fajueSpKu4;
                    break;
            }

            //获得随机一个奖励
            int rank = pjKu[UnityEngine.Random.Range(0, pjKu.Length)];
            Debug.Log($"获得法决书碎片 id:{rank}");
            _newItemService.AddItem(rank, num);
            ShowAdvAwardToast(rank, num);
        }

        /// <summary>
        /// 获得 材料（奇遇）
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        private void GetAdvCl(int type, int num)
        {
            // The tier comes from the reward type's weight table; the pool type picks the material
            // list, filtered to that tier or the nearest lower one. When nothing matches, GetAdvLs
            // pays out instead.
            int pj = GetAdvAwardPj((int) RewardType.Advqd);

            // 从对应的material表格找来对应品质道具，然后随机选一个增加
            List<int> needKu = new List<int>();
            switch (type)
            {
                case (int) RewardPoolType.CastingWeapon:
                    needKu = GetNeedKuByPj(_configModel.CaiLiaoKu_ld, pj);
                    break;
                case (int) RewardPoolType.CastingOrnaments:
                    needKu = GetNeedKuByPj(_configModel.CaiLiaoKu_lq, pj);
                    break;
                case (int) RewardPoolType.CastingArtifact:
                    needKu = GetNeedKuByPj(_configModel.CaiLiaoKu_fm1, pj);
                    break;
                case (int) RewardPoolType.CastingSkill:
                    needKu = GetNeedKuByPj(_configModel.CaiLiaoKu_fm2, pj);
                    break;
            }

            if (needKu.Count == 0)
            {
                Debug.Log($"未找到品阶为：{pj}, 类型为：{type}的对应材料库，用灵石替代");
                GetAdvLs();
                return;
            }

            int rank = needKu[UnityEngine.Random.Range(0, needKu.Count)];
            Debug.Log($"获得材料 类型：{type}，id:{rank}");
            _newItemService.AddItem(rank, num);
            ShowAdvAwardToast(rank, num);
        }

        /// <summary>
        /// 获得 丹药（奇遇）
        /// </summary>
        /// <param name="num"></param>
        private void GetAdvDy(int num)
        {
            int pj = GetAdvAwardPj((int) RewardType.Advdy);
            // Same pattern over DanYaoKu_total, also falling back to GetAdvLs.
            List<int> needKu = GetNeedKuByPj(_configModel.DanYaoKu_total, pj);

            if (needKu.Count == 0)
            {
                Debug.Log($"未找到品阶为：{pj} 打丹药，用灵石替代");
                GetAdvLs();
                return;
            }

            int rank = needKu[UnityEngine.Random.Range(0, needKu.Count)];
            Debug.Log($"获得丹药 id:{rank}");
            _newItemService.AddItem(rank, num);
            ShowAdvAwardToast(rank, num);
        }

        /// <summary>
        /// 获得 装备（奇遇）
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        private void GetAdvZb(int type, int num)
        {
            int pj = GetAdvAwardPj((int) RewardType.Advzb);

            // The level argument is a uniform 0 to 5, independent of team and enemies; only the
            // tier comes from the jj-based weights.
            int lv1 = UnityEngine.Random.Range(0, 6);
            int[] itemIds = _castingModel.GetItemIDArr(type, lv1, pj);
            int itemId = itemIds[UnityEngine.Random.Range(0, itemIds.Length)];
            Debug.Log($"获得装备 类型：{type}，id:{itemId}");
            _newItemService.AddItem(itemId, num);
            ShowAdvAwardToast(itemId, num);
        }

        /// <summary>
        /// 获得 道具（奇遇）
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        private void GetAdvDj(int type, int num)
        {
            Debug.Log($"奇遇获得道具,种类：{type}");
            // FlyTalisman maps tiers 1 to 5 to five consecutive item ids, and any other tier keeps
            // the first. ExpTalisman gives its item only at tier 1; higher tiers pay GetAdvLs
            // instead.
            int pj = GetAdvAwardPj((int) RewardType.Advdj);
            switch (type)
            {
                case (int) RewardItemType.FlyTalisman:
                    int rank = 800018;
                    if (pj == 1)
                    {
                        rank = 800018;
                    }
                    else if (pj == 2)
                    {
                        rank = 800019;
                    }
                    else if (pj == 3)
                    {
                        rank = 800020;
                    }
                    else if (pj == 4)
                    {
                        rank = 800021;
                    }
                    else if (pj == 5)
                    {
                        rank = 800022;
                    }

                    _newItemService.AddItem(rank, num);
                    ShowAdvAwardToast(rank, num);
                    break;
                case (int) RewardItemType.ExpTalisman:
                    if (pj == 1)
                    {
                        _newItemService.AddItem(800001, num);
                        ShowAdvAwardToast(800001, num);
                    }
                    else
                    {
                        //除掉黄品的全都是钱
                        GetAdvLs();
                    }

                    break;
                default:
                    Debug.Log($"未定义的 奇遇奖励道具 id；{type}");
                    break;
            }
        }

        /// <summary>
        /// 增加境界经验
        /// </summary>
        private void AddJJExp()
        {
            // 1，探索时长获得处理
            int timeLength = _gameModel.CurrentServerTime - _mapModel.StartEnterMapTime;

            // The roll's lower bound is half the time since entering the map, rounded and clamped
            // to 1 to 3 hours; its upper bound is the elapsed time clamped to 1 to 5 hours. After
            // 4 hours (14400 s) the roll spans 7200 to 14400 inclusive; under 1 hour both bounds
            // are 3600.
            int ceil = Mathf.Max(Mathf.Min((int) (timeLength / 2f + 0.5f), 3 * 3600), 1 * 3600); // 随机下限：探索时长的一半，限制在1h~3h
            timeLength = Mathf.Min(timeLength, 5 * 3600);  // 探索时长  上限=5h  最低下限=1h
            timeLength = Mathf.Max(timeLength, 1 * 3600);  // 探索时长  上限=5h  最低下限=1h


            // The roll is divided by expUpTime and rounded half up, giving the multiplier passed
            // to AddExp for each non-null fighter together with that role's GetRoleExpAdd value: a
            // roll of 9000 with expUpTime 600 gives 15.
            float expTime = UnityEngine.Random.Range(ceil, timeLength + 1) / _configModel.expUpTime;
            //根据探索时长浮动范围内随机1个数字，该数字=获得经验=获得的境界经验

            expTime = (int) (expTime + 0.5f);
            foreach (RoleVO role in _frModel.FightRoleDic.Values)
            {
                if (role != null)
                {
                    float v = _newRoleService.GetRoleExpAdd(role,true);
                    int exp = _newRoleService.AddExp(role, v, (int) expTime);
                    Debug.Log($"奇遇添加经验，role：{role.name}， exp：{exp}， "
                        +$"expAdd：{v}，倍数：{expTime}， " 
                        +$"单次探索时长：{_gameModel.CurrentServerTime - _mapModel.StartEnterMapTime}");
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 经验 x{exp}");
                }
            }
        }

        #endregion

        #region 工具方法

        private List<int> GetNeedKuByPj(int[] totalKu, int pj)
        {
            //相同品阶的物品放在一个 list 里面
            Dictionary<int, List<int>> pjIds = new Dictionary<int, List<int>>();
            // Groups the pool by ItemVO.lv; every id in it must exist in ItemVODic.
            foreach (int itemId in totalKu)
            {
                ItemVO itemVo = _configModel.ItemVODic[itemId];
                if (pjIds.ContainsKey(itemVo.lv))
                {
                    pjIds[itemVo.lv].Add(itemId);
                }
                else
                {
                    pjIds[itemVo.lv] = new List<int>() {itemId};
                }
            }


            List<int> ret = new List<int>();
            // Exact tier first, else the nearest lower tier down to 1: with levels 1 and 3
            // present, pj 2 returns the level 1 list. With no tier at or below pj the list is
            // empty, which callers treat as their fallback case.
            if (pjIds.ContainsKey(pj) && pjIds[pj].Count > 0)  //有正好所需品阶的物品
            {
                ret = pjIds[pj];
            }
            else  //没有正好所需品阶的物品，使用 小于所需品阶的物品
            {
                for (int i = pj-1; i >0 ; i--)
                {
                    if (pjIds.ContainsKey(i) && pjIds[i].Count > 0)
                    {
                        ret = pjIds[i];
                        break;
                    }
                }
            }

            Debug.Log($"GetNeedKuByPj -- 1、品阶：{pj}，筛选前的库--{string.Join(",",totalKu.ToArray())}");

            Debug.Log($"GetNeedKuByPj -- 2、品阶：{pj}，筛选后的库--{string.Join(",",ret.ToArray())}");
            return ret;
        }

        private void ShowAdvAwardToast(int itemId, int num)
        {
            // The toast reads the item name from ItemVODic, so itemId must be present there.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 {_configModel.ItemVODic[itemId].name} x{num}");
        }

        #endregion

        #region 计算 具体奇遇物品奖励

        /// <summary>
        /// 灵石数量
        /// </summary>
        /// <returns></returns>
        private int GetAdvLingShi()
        {
            // jj is the enemies' average when any enemies exist, else the fighters' average, and
            // with no enemies the count factor is 3. Amount = count × lsXs × lsBase × roll,
            // rounded half up: 2 enemies, lsXs 1.5, lsBase 100 and a roll of 2 give 600.
            int enemyCount = _frModel.GetEnemyNum();
            int jj = enemyCount != 0 ? _frModel.GetAverageJJFromEnemy() : _frModel.GetAverageJJFromFightRoles();

            int num = enemyCount != 0 ? enemyCount : 3;

            AdventureAward awardVo = _configModel.AdventureAwardDic[jj + 1];
            var randNum = UnityEngine.Random.Range(awardVo.lsRange[0], awardVo.lsRange[1]);
            int rollNum = (int) (num * awardVo.lsXs * awardVo.lsBase * randNum + 0.5f);
            Debug.Log($"奇遇奖励（灵石），灵石：{rollNum}，系数：{awardVo.lsXs}，randNum：{randNum}，"
                      + $"基础数量：{awardVo.lsBase}， 敌人数量：{num},  境界：{jj}");
            return rollNum;
        }

        /// <summary>
        /// 仙玉数量
        /// </summary>
        /// <returns></returns>
        private int GetAdvXianYu()
        {
            // Same formula with the xy fields; the caller adds the result to GameModel.rmb.
            int enemyCount = _frModel.GetEnemyNum();
            int jj = enemyCount != 0 ? _frModel.GetAverageJJFromEnemy() : _frModel.GetAverageJJFromFightRoles();

            int num = enemyCount != 0 ? enemyCount : 3;

            AdventureAward awardVo = _configModel.AdventureAwardDic[jj + 1];
            var randNum = UnityEngine.Random.Range(awardVo.xyRange[0], awardVo.xyRange[1]);
            int rollNum = (int) (num * awardVo.xyXs * awardVo.xyBase * randNum + 0.5f);
            Debug.Log($"奇遇奖励（仙玉），仙玉：{rollNum}，系数：{awardVo.xyXs}，randNum：{randNum}，"
                      + $"基础数量：{awardVo.xyBase}， 敌人数量：{num},  境界：{jj}");
            return rollNum;
        }


        /// <summary>
        /// 获得 品阶
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetAdvAwardPj(int type)
        {
            Debug.Log($"获取奇遇奖励的品阶， 类型：{type}");

            // Types outside 1 to 6 are logged and treated as tier 1.
            if (type < 1 || type > 6)  //类型：【1» 杂货 2丿妖丹】【3» 装备 4丿功体书】【5» 法诀书 6丿道具】
            {
                Debug.LogError($"获取奇遇奖励的品阶,参数异常! 类型：{type}");
                return 1;
            }

            int enemyCount = _frModel.GetEnemyNum();
            //境界根据地图关卡中的怪物计算 平均境界 ，地图种没有怪物时，根据上阵弟子境界计算平均境界
            int jj = enemyCount != 0 ? _frModel.GetAverageJJFromEnemy() : _frModel.GetAverageJJFromFightRoles();

            int rd = 1;
            int[] gls = new int[0];
            // AdventureAwardDic is keyed by jj + 1. Each type reads its own weight array; an empty
            // array yields tier 1, otherwise the picked index plus one, so the array length sets
            // the highest tier.
            AdventureAward advAwardVo = _configModel.AdventureAwardDic[jj + 1];
            switch (type)
            {
                case 1:
                    gls = advAwardVo.clGlArr;
                    break;
                case 2:
                    gls = advAwardVo.dyGlArr;
                    break;
                case 3:
                    gls = advAwardVo.zbGlArr;
                    break;
                case 4:
                    gls = advAwardVo.gtGlArr;
                    break;
                case 5:
                    gls = advAwardVo.gfGlArr;
                    break;
                case 6:
                    gls = advAwardVo.itemGlArr;
                    break;
            }

            if (gls.Length == 0)
            {
                Debug.Log($"获取奇遇奖励的品阶,概率为空，境界：{jj}， 类型：{type}");
                return rd;
            }

            rd = GLRand.Rand(gls) + 1;
            Debug.Log(
                $"获取奇遇奖励的品阶：{rd}, 奖励类型：{type}, 境界：{jj}, " +
                $"概率数组为：{string.Join(",", gls)}");
            return rd;
        }

        /// <summary>
        /// 加 功法 经验
        /// </summary>
        /// <param name="jj"></param>
        /// <returns></returns>
        public float GetAdvGfExp(int jj)
        {
            Debug.Log($"获取奇遇事件功法（法决）经验 ，境界：{jj}");
            // jj outside 0 to 9 yields 0; otherwise the row's gfExpBase is multiplied by a random
            // value from gfExpRange.
            if (jj < 0 || jj > 9)
            {
                Debug.LogError($"获取奇遇事件功法（法决）经验, 境界异常! 境界：{jj}");
                return 0;
            }

            AdventureAward advAwardVo = _configModel.AdventureAwardDic[jj + 1];
            var randNum = UnityEngine.Random.Range(advAwardVo.gfExpRange[0], advAwardVo.gfExpRange[1]);
            return advAwardVo.gfExpBase * randNum;
        }

        #endregion

        #endregion

        #region 奇遇 战斗小怪配置

        /// <summary>
        /// 奇遇事件， 初始化小怪
        /// </summary>
        private List<RoleVO> InitAdvEnemy(int advId)
        {
            Debug.Log($"获取随机事件（奇遇）敌人，id：{advId}");

            // A missing config row gives an empty list, which InitMonster treats as no enemies and
            // stops.
            if (!_configModel.AdvFightDropDic.ContainsKey(advId))
            {
                Debug.LogError($"未配置随机事件对应的敌人 数据，事件id：{advId}");
                return new List<RoleVO>();
            }
            
            var roles = new List<RoleVO>();

            AdvFightDrop advFightDrop = _configModel.AdvFightDropDic[advId];


            // 0 没有敌人
            if (advFightDrop.eType != 0)
            {
                // 根据 敌人数量库获得敌人数量
                int num = 1;
                // An eType of 0 means the event has no enemies. Otherwise the count defaults to 1
                // when eNumKu is empty, and one role is built for each entry of the jj list.
                if (advFightDrop.eNumKu.Length != 0)
                {
                    num = GetAdvEnemyNum(advFightDrop.eNumKu);
                }
                else
                {
                    Debug.Log("！！！！！配置的敌人数量库为空！");
                }

                //得到境界库
                int[] kuArr = GetAdvEnemyJjArr(advFightDrop.eJJKu, num);

                if (kuArr.Length != 0)
                {
                    foreach (var jj in kuArr)
                    {
                        RoleVO roleVo = _newRoleService.CreatAdvRole(jj, advFightDrop.eType);
                        roles.Add(roleVo);
                    } 
                }
                else
                {
                    // An empty jj list still produces one enemy at jj 0, so a configured enemy
                    // type never yields an empty list here.
                    Debug.Log($"敌人的境界库为空， "
                              +string.Join(",",advFightDrop.eJJKu));

                    // 出错，创建一波0级怪
                    RoleVO roleVo = _newRoleService.CreatAdvRole(0, advFightDrop.eType);
                    roles.Add(roleVo);
                }
            }

            if (roles.Count == 0)
            {
                Debug.LogError($"未配置随机事件对应的敌人，事件id：{advId}");
            }

            return roles;
        }

        /// <summary>
        /// 随机出 敌人数量
        /// </summary>
        /// <param name="kuArr">敌人数量库  等级为  1, 2, 3, 4, 5, 6</param>
        /// <returns></returns>
        private int GetAdvEnemyNum(int[] kuArr)
        {
            // Picks one matching enemy config uniformly and uses its enemyNum.
            List<AdvEnemyCfg> needKu = GetAdvEnemyCfgKu(kuArr);

            int rdNum = UnityEngine.Random.Range(0, needKu.Count);
            return needKu[rdNum].enemyNum;
        }


        /// <summary>
        /// 随机出 敌人境界
        /// </summary>
        /// <param name="kuArr">敌人的境界库</param>
        /// <returns></returns>
        public int[] GetAdvEnemyJjArr(int[] kuArr,int num)
        {
            // An empty jj pool returns an empty array, which makes InitAdvEnemy build a single jj
            // 0 enemy.
            if (kuArr.Length==0)
            {
                return new int[0];
            }
            
            
            // 每一个 数量库 对应 一个 以上下限确定的 境界库
            List<AdvEnemyCfg> needKu = GetAdvEnemyCfgKu(kuArr);

            // 在当前数量库中随机获得下标，获得对应随机境界库的 列表
            int rdNum = UnityEngine.Random.Range(0, needKu.Count);
            var cfg = needKu[rdNum];

            // The upper bound follows the strongest fighter and the lower bound the average, each
            // shifted by its config offset and clamped to 0..9; the total follows the team's total
            // jj, clamped to 0..num × 9. Max 4, average 3, total 9 and offsets +1, −1, 0 for three
            // enemies give bounds 2 to 5 and total 9.
            int jj1 = _frModel.GetMaxJjFromFightRoles();
            int jj2 = _frModel.GetAverageJJFromFightRoles();
            // 境界库 上下限
            int needJjUp = jj1 + cfg.jjUpper; 
            needJjUp = Mathf.Max(0, needJjUp);
            needJjUp = Mathf.Min(9, needJjUp);

            int needJjLow = jj2 + cfg.jjLower;
            needJjLow = Mathf.Max(0, needJjLow);
            needJjLow = Mathf.Min(9, needJjLow);

            int needTotal = _frModel.GetTotalJJFromFightRoles()+cfg.totalJJDiff;

            if (needTotal>num*9)
            {
                Debug.Log($"总境界超出上限，境界：{needTotal}, 人数：{num}");
                needTotal = num * 9;
            }

            if (needTotal< 0)
            {
                Debug.Log($"总境界超出下限，境界：{needTotal}");
                needTotal = 0;
            }
            
            Debug.Log($"随机奇遇敌人,数量：{num}，jj上限：{needJjUp}，jj下限：{needJjLow}，"
                      + $"总境界：{needTotal}，advEnemyCfg id：{cfg.Key}");

            return randJj(needJjLow, needJjUp, needTotal, num);
        }

        /// <summary>
        /// 根据 数量库  选择 列表 ，满足该 列表 的数据 都是 符合 配置表 的数据
        /// </summary>
        /// <param name="kuArr"></param>
        /// <returns></returns>
        private List<AdvEnemyCfg> GetAdvEnemyCfgKu(int[] kuArr)
        {
            List<AdvEnemyCfg> needKu = new List<AdvEnemyCfg>();

            foreach (int arr in kuArr)
            {
                // Pool values 1 to 6 each select the configs whose kuArr flag at that position is
                // 1; other values are skipped, and a config matched more than once is kept only
                // once.
                if (arr >= 1 && arr <= 6)
                {
                    int index = arr - 1;
                    foreach (var advEnemyCfg in _configModel.AdvEnemyCfgDic.Values)
                    {
                        if (advEnemyCfg.kuArr[index] == 1)
                        {
                            if (!needKu.Contains(advEnemyCfg))
                            {
                                needKu.Add(advEnemyCfg);
                            }
                        }
                    }
                }
            }

            return needKu;
        }
        
        /// <summary>
        /// 境界库能随机出来的组合方式
        /// </summary>
        /// <param name="low"></param>
        /// <param name="up"></param>
        /// <param name="total"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private int[] randJj(int low, int up, int total, int count)
        {
            // Enumerates every ordered tuple of count values between low and up inclusive that
            // sums exactly to total, pruning partial sums above total, which holds because the
            // bounds are never negative. Bounds 1 to 3, total 5 and count 2 give (3,2) and (2,3).
            List<int[]> exp = new List<int[]>();

            if (count == 4)
            {
                for (int i = up; i >= low; i--)
                {
                    for (int j = up; j >= low; j--)
                    {
                        if (i + j <= total)
                        {
                            for (int k = up; k >= low; k--)
                            {
                                if (i + j + k <= total)
                                {
                                    for (int l = up; l >= low; l--)
                                    {
                                        if (i + j + k + l == total)
                                        {
                                            int[] temp = new int[] { i, j, k, l };
                                            exp.Add(temp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (count == 3)
            {
                for (int i = up; i >= low; i--)
                {
                    for (int j = up; j >= low; j--)
                    {
                        if (i + j <= total)
                        {
                            for (int k = up; k >= low; k--)
                            {
                                if (i + j + k == total)
                                {
                                    int[] temp = new int[] { i, j, k };
                                    exp.Add(temp);
                                }
                            }
                        }
                    }
                }
            }
            else if (count == 2)
            {
                for (int i = up; i >= low; i--)
                {
                    for (int j = up; j >= low; j--)
                    {
                        if (i + j == total)
                        {
                            int[] temp = new int[] { i, j };
                            exp.Add(temp);
                        }
                    }
                }
            }

            // A count other than 2, 3 or 4, a low above up, or an unreachable total leaves the
            // list empty; then every entry gets total / count with integer division, so total 7
            // over 3 gives 2, 2, 2.
            if (exp.Count == 0)
            {
                Debug.LogError($"！！！！未计算得到正确的境界数据,使用 平均分配的 境界数据");
                int[] arr = new int[count];
                for (int i = 0; i < count; i++)
                {
                    arr[i] = (total/count);
                }
                exp.Add(arr);
            }

            foreach (var t in exp)
            {
                Debug.Log("jj--------:" + string.Join(",",t.ToArray()));
            }
            
            // One combination is chosen uniformly, so a set of values with more orderings is
            // proportionally more likely.
            int[] finalRet= exp[UnityEngine.Random.Range(0, exp.Count)];

            Debug.Log($"----所有境界个数：【{exp.Count}】随机到的列表:{string.Join(",",finalRet.ToArray())}");
           
            return finalRet;
        }

        #endregion

    }
}
