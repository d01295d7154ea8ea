/*
 * Tracks achievement progress and reports it to the server through TaskService. Gameplay code
 * calls the entry methods (item gained, role recruited, level reached and so on), which map game
 * facts to numeric achievement ids and dispatch CJ_INFO_SEND or CJ_SPECIZL_INFO_SEND. The
 * listeners added in init route those events to ReceiveAchievementEvents or
 * SpeciacAchievementEvents. These call the sendMsgCJ overloads or sendSpecialMsgCJ, which update
 * the matching AchievementVo in AchievementModel. AchievementStatus then unlocks any newly reached
 * stages, and a JSON payload of count and stage status goes to TaskService. init must run before
 * any entry method, because it fills every model and service field used below.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class AchievementService : MVCSService
    {
        /// <summary>
        /// Key for this service, following the same NAME pattern init uses to look up other models
        /// and services.
        /// </summary>
        public static string NAME = "AchievementService";
        AchievementModel model;
        ConfigModel m_configModel;
        GJGModel m_gjgModel;
        YaoyuanModel m_yyModel;
        CastingModel m_castingModel;
        AlchemyModel m_alchemyModel;
        AdventureModel _adventureModel;
        /// <summary>
        /// All of these are filled once in init and shared by every method below.
        /// </summary>
        RedPointService _redPointService;


        protected override void init()
        {
            // Only this lookup uses a direct cast, so a wrong type throws here. The others use
            // "as" and would become null, failing only later at their first use.
            model = (AchievementModel)this.getModel(AchievementModel.NAME);
            m_configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            m_yyModel = this.getModel(YaoyuanModel.NAME) as YaoyuanModel;
            m_gjgModel = this.getModel(GJGModel.NAME) as GJGModel;
            m_castingModel = this.getModel(CastingModel.NAME) as CastingModel;
            m_alchemyModel = this.getModel(AlchemyModel.NAME) as AlchemyModel;
            _adventureModel = this.getModel(AdventureModel.NAME) as AdventureModel;
            _redPointService = (RedPointService)this.getService(RedPointService.NAME);
            // These two subscriptions are what make the dispatchEvent calls in the entry methods
            // reach the send methods.
            this.addEventListener(GlobalEvent.CJ_INFO_SEND, ReceiveAchievementEvents);
            this.addEventListener(GlobalEvent.CJ_SPECIZL_INFO_SEND, SpeciacAchievementEvents);
        }
        /// <summary>
        /// 接收成就发送请求  (改变数值
        /// </summary>
        /// <param name="gEvent"></param>
        public void ReceiveAchievementEvents(GEvent gEvent)
        {
            // A null payload is ignored, so nothing is counted or sent.
            if (gEvent.data == null)
            {
                return;
            }
            // An int payload is an achievement id to raise by one. Any other payload is treated as
            // an (id, absolute count) tuple.
            if (gEvent.data is int)
            {
                sendMsgCJ((int)gEvent.data);
                Debug.Log($"发送单个参数成就{gEvent.data}");
            }
            else
            {
                // A payload that is neither int nor (int, int) becomes null here, and the .Value
                // access on the next line then throws InvalidOperationException.
                var cjitem = gEvent.data as (int, int)?;
                sendMsgCJ(cjitem.Value.Item1, cjitem.Value.Item2);
                Debug.Log($"发送多个参数成就{cjitem.Value.Item1}, {cjitem.Value.Item2}");
            }
        }
        /// <summary>
        /// 接收成就发送请求  (添加新的特殊内容
        /// </summary>
        /// <param name="gEvent"></param>
        public void SpeciacAchievementEvents(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            // The payload must be an (id, entry) tuple. Any other type becomes null, and .Value
            // then throws.
            var titems = gEvent.data as (int, string)?;
            sendSpecialMsgCJ(titems.Value.Item1, titems.Value.Item2);
            Debug.Log($"发送特殊成就{titems.Value.Item1}, {titems.Value.Item2}");
        }
        /// <summary>
        /// 在成就数据改变之后改变状态 
        /// </summary>
        /// <param name="achievementVo"></param>
        public void AchievementStatus(AchievementVo achievementVo)
        {
            // Stage thresholds and m_status run index for index. A negative status means the stage
            // is not yet reached; 0 means reached. Example: stages [10,50,100], count 50 and
            // status [-1,-1,-1] give [0,0,-1] and two unlock popups.
            for (int i = 0; i < achievementVo.m_achievementStage.Length; i++)
            {
                if (achievementVo.m_achievementTimeNum >= achievementVo.m_achievementStage[i])
                {
                    // Only negative entries are changed, so a stage's red point, adventure notice
                    // and popup fire once, however often the count is re-sent afterwards.
                    if (achievementVo.m_status[i] < 0)
                    {
                        achievementVo.m_status[i] = 0;
                        _redPointService.AddRedPointChengJiu(achievementVo);
                        _adventureModel.InformAdventureAll(100, achievementVo.Key);
                        // Each underscore in the description is replaced by the stage threshold,
                        // so a description with one "_" and threshold 50 shows 50 in its place.
                        var achName = achievementVo.m_des.Replace("_", achievementVo.m_achievementStage[i].ToString());
                        UnlockPopupInfo unlockPopupInfo = new UnlockPopupInfo(UnlockPopupType.Chengjiu, achName, "", "");
                        var unlockService = this.getService(UnlockService.NAME) as UnlockService;
                        unlockService.AddNewUnlockPopup(unlockPopupInfo);
                    }
                }
            }
        }
        /// <summary>
        /// 发送原始成就  基本成就计数
        /// </summary>
        /// <param name="cjid"></param>
        public void sendMsgCJ(int cjid)
        {
            TaskService _taskService = (TaskService)this.getService(TaskService.NAME);
            JsonData data = new JsonData();
            // The first vo whose Key matches is used. An unknown id only logs a warning.
            AchievementVo item = model.achievementVos.FirstOrDefault(q => q.Key == cjid);
            if (item != null)
            {
                // The pre-increment stores the new count before AchievementStatus runs, so the
                // updated value decides which stages unlock. For example, 9 becomes 10 and reaches
                // a stage of 10.
                data["achNum"] = ++item.m_achievementTimeNum;
                AchievementStatus(item);
                // Status is flattened with "_" between entries, e.g. [0,0,-1] becomes "0_0_-1".
                string ss = string.Join("_", item.m_status);
                data["status"] = ss.ToString();
                string msgKeyDic = Regex.Unescape(data.ToJson());
                _taskService.sendTaskMsg(cjid, 0, msgKeyDic);
            }
            else
            {
                Debug.LogWarning($"此成就id{cjid}未找到");
            }
        }
        /// <summary>
        /// 发送原始成就 需要单独指定次数的
        /// </summary>
        /// <param name="cjid"></param>
        public void sendMsgCJ(int cjid, int num)
        {
            TaskService _taskService = (TaskService)this.getService(TaskService.NAME);
            JsonData data = new JsonData();
            AchievementVo item = model.achievementVos.FirstOrDefault(q => q.Key == cjid);
            if (item != null)
            {
                // The count is replaced, not added to. A lower value can still be stored, but
                // AchievementStatus never sets a reached stage back to negative.
                item.m_achievementTimeNum = num;
                AchievementStatus(item);
                string ss = string.Join("_", item.m_status);
                data["status"] = ss.ToString();
                data["achNum"] = item.m_achievementTimeNum;
                string msgKeyDic = Regex.Unescape(data.ToJson());
                _taskService.sendTaskMsg(cjid, 0, msgKeyDic);
            }
            else
            {
                Debug.LogWarning($"此成就id{cjid}未找到");
            }
        }
        /// <summary>
        /// 发送原始成就  需要使用特殊类型列表的
        /// </summary>
        /// <param name="cjid"></param>
        public void sendSpecialMsgCJ(int cjid, string msg)
        {
            TaskService _taskService = (TaskService)this.getService(TaskService.NAME);
            JsonData data = new JsonData();
            AchievementVo item = model.achievementVos.FirstOrDefault(q => q.Key == cjid);
            if (item != null)
            {
                // Entries already in the list make the call return early, with no count change and
                // no message. Only distinct strings count.
                for (int i = 0; i < item.m_StrList.Count; i++)
                {
                    if (item.m_StrList[i] == msg)
                    {
                        return;
                    }
                }
                item.m_StrList.Add(msg);
                // The count equals the number of distinct entries. For example, a list ["a","b"]
                // plus "c" gives a count of 3.
                item.m_achievementTimeNum = item.m_StrList.Count;
                AchievementStatus(item);
                string ss = string.Join("_", item.m_status);
                // The entry list is sent joined with "_" as speCj, alongside status and count.
                string speCj = string.Join("_", item.m_StrList);
                data["status"] = ss.ToString();
                data["achNum"] = item.m_achievementTimeNum;
                data["speCj"] = speCj;
                string msgKeyDic = Regex.Unescape(data.ToJson());
                _taskService.sendTaskMsg(cjid, 0, msgKeyDic);
            }
            else
            {
                Debug.LogWarning($"此成就id{cjid}未找到");
            }
        }

        /// <summary>
        /// 收到发送定制成就信息  前端自行实现 拿到成就结果
        /// </summary>
        /// <param name="cjid"></param>
        public void AfterReceivingSendCJ(int cjid)
        {
            // Re-sends the current count, status and entry list unchanged. No stage check runs, so
            // no popups or red points appear.
            TaskService _taskService = (TaskService)this.getService(TaskService.NAME);
            JsonData data = new JsonData();
            AchievementVo item = model.achievementVos.FirstOrDefault(q => q.Key == cjid);
            if (item != null)
            {
                string ss = string.Join("_", item.m_status);
                string speCj = string.Join("_", item.m_StrList);
                data["status"] = ss.ToString();
                data["achNum"] = item.m_achievementTimeNum;
                data["speCj"] = speCj;
                string msgKeyDic = Regex.Unescape(data.ToJson());
                _taskService.sendTaskMsg(cjid, 0, msgKeyDic);
            }
            else
            {
                Debug.LogWarning($"此成就id{cjid}未找到");
            }
        }
        /// <summary>
        /// 物品增加成就监听入口
        /// </summary>
        /// <param name="itemVO"></param>
        public void DispaItemAchievement(ItemVO itemVO)
        {
            // Every gained item reports its name. Because sendSpecialMsgCJ drops duplicates, each
            // distinct name counts once.
            dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20018, itemVO.name));
            if (itemVO.lv == 6)//物品拥有顶级
            {
                // Integer division groups types by hundreds, e.g. 201/100 = 2. Type 2xx items skip
                // this send because CollectAchievement sends 20095 for them instead. A level-6
                // item therefore raises 20095 once either way.
                if (itemVO.type / 100 != 2)
                {
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20095);
                }
                CollectAchievement(itemVO);
            }
            // This switch checks the exact type regardless of level, so a level-6 type 201 item
            // raises both the top-level ids and 20012.
            switch (itemVO.type)
            {
                case 201://宝剑
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20012);
                    break;
                case 202://法袍
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20013);
                    break;
                case 204://玉佩
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20014);
                    break;
                case 231://丹炉
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20015);
                    break;
                case 241://阵盘
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20016);
                    break;
                case 261://锅
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20017);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 收集图鉴成就
        /// </summary>
        public void CollectAchievement(ItemVO itemVO)
        {
            // Type 500 items are split by kind 1 to 4 into ids 20091 to 20094. Each is keyed by
            // itemId, so each item counts once per kind; other kinds send nothing.
            if (itemVO.type == 500)
            {
                switch (itemVO.kind)
                {
                    case 1:
                        dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20091, itemVO.itemId.ToString()));
                        break;
                    case 2:
                        dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20092, itemVO.itemId.ToString()));
                        break;
                    case 3:
                        dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20093, itemVO.itemId.ToString()));
                        break;
                    case 4:
                        dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20094, itemVO.itemId.ToString()));
                        break;
                    default:
                        break;
                }
            }
            else if (itemVO.lv == 6 && itemVO.type / 100 == 2)//至宝
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20095);
            }else if(itemVO.type == 1000)
            {
                if (itemVO.lv == 4)
                {
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20097, itemVO.name));
                }
                dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20096, itemVO.name));
            }else if(itemVO.type == 1100)
            {
                if (itemVO.lv == 4)
                {
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20099, itemVO.name));
                }

                dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20098, itemVO.name));
            }
        }
        /// <summary>
        /// 消耗物品监听入口
        /// </summary>
        /// <param name="itemVO"></param>
        public void LoseCastAchievement(ItemVO itemVO)
        {
            // Only consumed items of level 5 (20026) or level 6 (20020) count; lower levels send
            // nothing.
            switch (itemVO.lv)
            {
                case 5:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20026);
                    break;
                case 6:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20020);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// 获得弟子监听入口
        /// </summary>
        /// <param name="roleVO"></param>
        public void GetRoleAchievement(RoleVO roleVO)
        {
            // Every recruit raises 20028. Aptitude 4 or 5 adds a second, separate id.
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20028);
            switch (roleVO.zizhi)
            {
                case 4:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20029);
                    break;
                case 5:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20030);
                    break;
                default:
                    break;
            }
            // A nonzero tfid is reported as text, so each distinct tfid counts once.
            if (roleVO.tfid != 0)
            {
                dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20031, roleVO.tfid.ToString()));

            }
            Debug.Log($"招募的弟子是{roleVO.name}");
        }
        /// <summary>
        /// 角色升级成就监听入口
        /// </summary>
        /// <param name="roleVO"></param>
        public void RoleLvUpAchievement(RoleVO roleVO)
        {
            // Rank 1 to 9 maps to consecutive ids 20033 to 20041; any other rank sends nothing.
            switch (roleVO.jj)
            {
                case 1:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20033);
                    break;
                case 2:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20034);
                    break;
                case 3:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20035);
                    break;
                case 4:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20036);
                    break;
                case 5:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20037);
                    break;
                case 6:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20038);
                    break;
                case 7:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20039);
                    break;
                case 8:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20040);
                    break;
                case 9:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20041);
                    break;
                    default:
                    break;
            }
        }
        /// <summary>
        /// 角色称号成就入口
        /// </summary>
        /// <param name="roleVO"></param>
        public void RoleChenghaoAchievement(RoleVO roleVO,int type)
        {
            // A type of 1 reads the alchemy title; any other type reads the casting title.
            int chenghao = 0;
            if(type == 1)
            {
                chenghao = roleVO.alchemyChenghao;
            }
            else
            {
                chenghao = roleVO.castChenghao;
            }
            int cjid = 0;
            // Title 1 to 4 picks 20045 to 20048 for alchemy or 20049 to 20052 for casting. For
            // example, casting title 3 gives 20051.
            switch (chenghao)
            {
                case 1:
                    cjid = type == 1 ? 20045 : 20049;

                    break;
                case 2:
                    cjid = type == 1 ? 20046 : 20050;
                    break;
                case 3:
                    cjid = type == 1 ? 20047 : 20051;
                    break;
                case 4:
                    cjid = type == 1 ? 20048 : 20052;
                    break;
                default:
                    break;
            }
            // Titles outside 1 to 4 leave cjid at 0, and then only a log line is written.
            if (cjid != 0)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, cjid);
            }
            else
            {
                Debug.Log("熟练度为o0");
            }
        }
        /// <summary>
        /// 技能升级成就监听入口
        /// </summary>
        /// <param name="skill"></param>
        public void SkillUpAchievement(skill skill)
        {
            // Skills below level 99 are ignored. At 99 or more, skill.lv 1 to 4 selects 20053 to
            // 20056, keyed by the skill's Key so each skill counts once.
            if (skill.skillLv < 99) { return; }
            switch (skill.lv)
            {
                case 1:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20053, skill.Key.ToString()));
                    break;
                case 2:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20054, skill.Key.ToString()));
                    break;
                case 3:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20055, skill.Key.ToString()));
                    break;
                case 4:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20056, skill.Key.ToString()));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 功体升级成就监听入口
        /// </summary>
        /// <param name="gt"></param>
        public void GtUpAchievement(gt gt)
        {
            int level = gt.lv;
            // lv 5 is clamped to 4, so the threshold index stays at most 3. For example, lv 5
            // reads gtLvBattle[3]. lv must be at least 1, or the index goes negative and throws.
            level = level == 5 ? 4 : level;
            if (gt.nowChong < m_configModel.gtLvBattle[level - 1])
            {
                return;
            }
            // Once the threshold is met, nowChong rather than lv picks the id: 1 to 4 gives 20057
            // to 20060, keyed by the gt's Key.
            switch (gt.nowChong)
            {
                case 1:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20057, gt.Key.ToString()));
                    break;
                case 2:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20058, gt.Key.ToString()));
                    break;
                case 3:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20059, gt.Key.ToString()));
                    break;
                case 4:
                    dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20060, gt.Key.ToString()));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 打工弟子成就监听入口
        /// </summary>
        public void SetRoleWorkeTypeAchievement()
        {
            // For each workplace, the lead role and every slot in inRoleDic must be filled. An
            // empty dictionary counts as filled.
            bool have = true;
            if (m_gjgModel.firstRole == null) { have = false; }
            foreach (var item in m_gjgModel.inRoleDic)
            {
                if (item.Value == null)
                {
                    have = false;
                }
            }
            bool haveYao = true;
            if (m_yyModel.firstRole == null) { haveYao = false; }
            foreach (var item in m_yyModel.inRoleDic)
            {
                if (item.Value == null)
                {
                    haveYao = false;
                }
            }
            bool haveChu = true;
            if (m_alchemyModel.firstRole == null) { haveChu = false; }
            // Alchemy needs only its lead role. Casting needs both its casting and fulu roles.
            bool haveRonge = false;
            if (m_castingModel.castingRole != null && m_castingModel.fuluRole != null)
            {
                haveRonge = true;
            }
            // 20027 is raised only when all four workplaces are staffed. Each call that finds them
            // all staffed raises it again.
            if (have && haveYao && haveChu && haveRonge)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20027);

            }
        }
        /// <summary>
        /// 我的洞府成就监听入口
        /// </summary>
        public void WodiAchievement(RoleVO roleVO,int type,int itemId = 0)
        {
            // Type 0 is a role event with extra ids for aptitude 4 or 5. Type 1 is an item event.
            // Type 2 is a plain event. Other types send nothing.
            switch (type)
            {
                case 0:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20080);
                    if(roleVO.zizhi == 4)
                    {
                        dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20081);
                    } else if(roleVO.zizhi == 5)
                    {
                        dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20082);
                    }
                    break;
                case 1:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20077);
                    // itemId must be a key in ItemVODic. With the default of 0 and no such key,
                    // the dictionary indexer throws.
                    if (m_configModel.ItemVODic[itemId].lv == 4)
                    {
                        dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20078);
                    }
                    break;
                case 2:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20079);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// 开始探索
        /// </summary>
        public void StartWodiAchievement(int mpid = 0)
        {
            // Every exploration start raises 20067. A nonzero mpid is also recorded as a distinct
            // entry under 20066.
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20067);
            if(mpid != 0)
            {
                dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20066, mpid.ToString()));
            }
        }
        /// <summary>
        /// 我的洞府职位成就监听入口
        /// </summary>
        public void WodiZhiweiAchievement(RoleVO roleVO)
        {
            // Positions 2 to 9 map to consecutive ids 20068 to 20075. Position 1 and others send
            // nothing.
            switch (roleVO.wodiZhiwei)
            {
                case 2:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20068);
                    break;
                case 3:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20069);
                    break;
                case 4:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20070);
                    break;
                case 5:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20071);
                    break;
                case 6:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20072);
                    break;
                case 7:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20073);
                    break;
                case 8:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20074);
                    break;
                case 9:
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20075);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 食用丹药
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void EatDanyaoAchievement(int itemId, int num)
        {
            // Each unit eaten dispatches its own achievement and daily-task events, so num = 3
            // sends three single-step increments. A num of zero or less sends none.
            for (int i = 0; i < num; i++)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20064);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40017);
            }

        }
        /// <summary>
        /// 抽气运每日成就监听入口
        /// </summary>
        /// <param name="type">0 免费次数,5 五次抽卡</param>
        public void LotDrawAchievement(int type)
        {
            // Every draw raises 20104. Type 0 (free) also raises 20105 and type 5 (five draws)
            // also raises 20106.
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20104);
            if (type == 0)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20105);
            }
            else if (type == 5)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20106);
            }
        }
        /// <summary>
        /// 弟子s级复活
        /// </summary>
        public void FuHuoRoleAchievement(RoleVO role)
        {
            // The role's DBId is the list entry, so each revived role counts once toward 20083.
            dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20083, role.DBId));
        }
    }
}
