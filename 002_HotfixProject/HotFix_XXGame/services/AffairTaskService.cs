/*
 * Runs a chain of configured sect-affair tasks. Each entry in AffairTaskVoDic names its successor
 * through NextId. NextAffairTask grants the current entry's award, moves to the next entry and
 * seeds its progress from the present game state. Progress lives in
 * CurrentAffairTaskData.TargetCurrentCountStr as integers joined by "_", one per entry of the
 * config's Target array and in the same order. UpdateCount rewrites or increments those values,
 * IsCanComplete checks them against TargetCount, and every change is sent to the server through
 * TaskService. init must run first because every other method uses the models and services it
 * resolves.
 */
using System;
using System.Text;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using Google.Protobuf;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class AffairTaskService : MVCSService
    {
        /// <summary>
        /// Key under which this service is registered and looked up, in the same way init looks up
        /// the other services by their NAME fields.
        /// </summary>
        public static string NAME = "AffairTaskService";

        //service
        private TaskService _taskService;

        //model
        private AffairTaskModel _affairTaskModel;
        private BuildUnlockModel _buildUnlockModel;
        private NewRoleModel _newRoleModel;
        private TowerClimbingModel _towerClimbingModel;
        private DaDianModel _daDianModel;

        private DaDianService _daDianService;
        private DDWoDiService _ddWoDiService;
        private NewItemService _newItemService;
        private NewRoleService _newRoleService;
        private MapItemModel _mapItemModel;

        /// <summary>
        /// Resolves all model and service fields. Nothing else assigns them, so no method below
        /// works before this has run.
        /// </summary>
        protected override void init()
        {
            _affairTaskModel = (AffairTaskModel) getModel(AffairTaskModel.NAME);
            _mapItemModel = (MapItemModel) getModel(MapItemModel.NAME);
            _taskService = (TaskService)getService(TaskService.NAME);
            _daDianService = (DaDianService) getService(DaDianService.NAME);
            _newItemService = (NewItemService) getService(NewItemService.NAME);
            _newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
            _towerClimbingModel = (TowerClimbingModel) getModel(TowerClimbingModel.NAME);
            _buildUnlockModel = (BuildUnlockModel) getModel(BuildUnlockModel.NAME);
            _daDianModel = (DaDianModel) getModel(DaDianModel.NAME);
            _ddWoDiService = (DDWoDiService) getService(DDWoDiService.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
            // Showing the affair task UI is driven by the AffAirTaskShow event and not by a direct
            // call.
            addEventListener(GlobalEvent.AffAirTaskShow, AffAirTaskShow);
        }

        private void AffAirTaskShow(GEvent gEvent)
        {
            // Asks for the prefab at this resource path to be instantiated under uiCanvas, tagged
            // with the view's NAME.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/AffairTask/AffairTaskUI", uiCanvas.transform, AffairTaskUIView.NAME));
        }
        
        /// <summary>
        /// 到下一个门派事务
        /// </summary>
        /// <returns></returns>
        public bool NextAffairTask()
        {
            // 获取下一个要接收的门派事务
            AffairTaskVo vo = GetNext();
            // A null result means the current entry has no NextId. The current task then stays in
            // place, is not rewarded, and is saved with status 1 instead of the default 0.
            if (vo == null) // 这是最后一个门派事务
            {
                SaveData(1);
                return false;
            }
           
            // 领取当前门派事务
            CompleteAffairTask();
            // 接收下一个门派事务
            ReceiveAffairTask(vo);

            // 同步数据到服务器
            SaveData();

            // True means the old entry's award was granted before ReceiveAffairTask overwrote
            // CurrentAffairTaskData.Id. That order matters because CompleteAffairTask looks up the
            // award by that Id.
            return true;
        }

        /// <summary>
        /// 接收门派事务
        /// </summary>
        /// <param name="data"></param>
        private void ReceiveAffairTask(AffairTaskVo data)
        {
            // 获取当前进度字符串
            StringBuilder currentCountStrSb = new StringBuilder();
            // Builds one value per target, each followed by "_". For example, three targets
            // reading 3, 0 and 1 give "3_0_1_", which is then trimmed. State-based types read the
            // current value, and counter types start at 0 so UpdateCount can add to them.
            foreach (AffairTaskTarget targetVo in data.Target)
            {
                switch (targetVo.TargetType)
                {
                    case TargetType.BuildingLv:

                        // TargetId must be a numeric string. int.Parse throws FormatException
                        // otherwise, and the result is cast to GlobalBuildIndex without a range
                        // check.
                        GlobalBuildIndex buildIndex = (GlobalBuildIndex)int.Parse(targetVo.TargetId);
                        
                        currentCountStrSb.Append(_buildUnlockModel.GetBuildLv(buildIndex));
                        
                        break;
                    case TargetType.RoleLv:
                        int roleLv = int.Parse(targetVo.TargetId);
                        currentCountStrSb.Append(_newRoleModel.GetRoleCountByLv(roleLv));
                        break;

                    // Counter target: it starts at 0 and only grows through UpdateCount calls that
                    // carry a matching targetId.
                    case TargetType.MaterialRefine:

                        currentCountStrSb.Append(0);

                        break;
                    case TargetType.Alchemy:

                        currentCountStrSb.Append(0);

                        break;
                    case TargetType.MakeEquip:

                        currentCountStrSb.Append(0);

                        break;
                    case TargetType.GtGfCollect:
                        string id = targetVo.TargetId;
                        // A TargetId of exactly "1" passes true, and any other value passes false.
                        currentCountStrSb.Append(_daDianModel.GetGtGfCount(id == "1"));
                        break;

                    case TargetType.AnyGtGfLvUp:
                        string id1 = targetVo.TargetId;
                        currentCountStrSb.Append(_newRoleModel.GetMaxGtGfLvInLearned(id1 == "1"));
                        break;

                    case TargetType.SpecificGtLvUp:
                        int gtId = int.Parse(targetVo.TargetId);
                        currentCountStrSb.Append(_newRoleModel.GetSpecificGtMaxLv(gtId));
                        break;
                    case TargetType.Appoint:
                        int roleId = int.Parse(targetVo.TargetId);

                        // Stores 2 minus GetCanRmCount for this role. UpdateCount computes the
                        // same expression, so both paths agree.
                        currentCountStrSb.Append(2 - _daDianService.GetCanRmCount(roleId));

                        break;
                    case TargetType.Other:
                        // Only entry key "1100" reads a live value from the map item model. Every
                        // other Other target starts at 0 and is set later by UpdateCount.
                        if (data.Key == "1100") //宠物收集
                        {
                            currentCountStrSb.Append(_mapItemModel.GetMapItemActNum(20050));
                        }
                        else
                        {
                            currentCountStrSb.Append(0);
                        }
                        break;
                    case TargetType.Tower:
                        currentCountStrSb.Append(_towerClimbingModel.MultiLevel);
                        break;
                    case TargetType.CommonEnchant:
                        currentCountStrSb.Append(0);
                        break;
                    case TargetType.SpecialEnchant:
                        currentCountStrSb.Append(0);
                        break;
                    case TargetType.ExploreMap:
                        currentCountStrSb.Append(0);
                        break;
                    case TargetType.Undercover:

                        int mpId = int.Parse(targetVo.TargetId);
                        currentCountStrSb.Append(_ddWoDiService.JudgeMpHasWoDiUtil(mpId));

                        break;
                    case TargetType.Proficiency:

                        ProficiencyType type = (ProficiencyType)int.Parse(targetVo.TargetId);

                        // The target's own TargetCount is passed in. IsCanComplete later treats
                        // this type as met at 1 or more instead of comparing it with TargetCount.
                        currentCountStrSb.Append(_newRoleService.GetProficiency(type, targetVo.TargetCount));

                        break;
                    case TargetType.TaskComplete:
                        int taskId = int.Parse(targetVo.TargetId);
                        // Completion is stored as 1 or 0, so a TargetCount of 1 is reached once
                        // the task is complete.
                        currentCountStrSb.Append(_taskService.IsTaskComplete(taskId) ? 1 : 0);
                        break;
                    case TargetType.Imprint:
                        currentCountStrSb.Append(_daDianModel.tfNum);
                        break;

                    default:
                        // An unknown type logs an error and appends nothing, so its slot in the
                        // string is left empty before the separator.
                        DebugTest.Error($"门派事务类型错误,类型:{targetVo.TargetType}");
                        break;
                }
                currentCountStrSb.Append("_");
            }
            // Drops the trailing "_". Target must have at least one entry, because with none
            // Length is 0 and Remove(-1, 1) throws ArgumentOutOfRangeException.
            currentCountStrSb.Remove(currentCountStrSb.Length - 1, 1);
            // Id and the progress string are written together, so they always describe the same
            // config entry.
            _affairTaskModel.CurrentAffairTaskData.Id = data.Key;
            _affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr = currentCountStrSb.ToString();
        }

        /// <summary>
        /// 完成门派事务
        /// </summary>
        private void CompleteAffairTask()
        {
            // An empty Id means no task has been received yet, as on the first NextAffairTask
            // call, so there is nothing to reward.
            if (string.IsNullOrEmpty(_affairTaskModel.CurrentAffairTaskData.Id))
            {
                return;
            }
            // The indexer throws KeyNotFoundException if the stored Id is not in the config
            // dictionary.
            AffairTaskVo affairTaskConfig = _affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id];
            if (!string.IsNullOrWhiteSpace(affairTaskConfig.Award))
            {
                // Award is "itemId_count", and only the first two parts are read. For example,
                // "1001_5" adds 5 of item 1001 and shows a toast of its name followed by "x5".
                string[] rewardArr = affairTaskConfig.Award.Split('_');
                int itemId = int.Parse(rewardArr[0]);
                int itemNum = int.Parse(rewardArr[1]);
                _newItemService.AddItem(itemId, itemNum);
                string itemName = _newItemService.GetNameByItemId(itemId);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"{itemName}x{itemNum}");
            }
        }

        /// <summary>
        /// 更新数量(直接跟验证条件进行比对，满足则认为可领取)
        /// </summary>
        /// <param name="targetType">验证条件类型</param>
        /// <param name="targetId">更新 id</param>
        /// <param name="count">条件数量</param>
        public void UpdateCount(TargetType targetType, string targetId = "", int count = -1, bool isAdd = true)
        {
            // Returns silently when no task is current or its Id is unknown, so callers may report
            // progress at any time.
            if (string.IsNullOrWhiteSpace(_affairTaskModel.CurrentAffairTaskData.Id) || !_affairTaskModel.AffairTaskVoDic.ContainsKey(_affairTaskModel.CurrentAffairTaskData.Id))
            {
                return;
            }
            AffairTaskVo affairTaskConfig = _affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id];

            // Splits the progress into ints. Index i lines up with affairTaskConfig.Target[i],
            // which is why the loop below writes by position.
            int[] userCurrentCountArr = Array.ConvertAll(_affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr.Split('_'), int.Parse);
            for (int i = 0; i < affairTaskConfig.Target.Length; i++)
            {
                AffairTaskTarget targetConfig = affairTaskConfig.Target[i];
                // Only targets of the requested type change, and all others keep their parsed
                // values.
                if (targetConfig.TargetType == targetType)//类型要相等
                {
                    switch (targetConfig.TargetType)
                    {
                        // State-based types ignore targetId and count and overwrite the slot with
                        // a fresh reading.
                        case TargetType.BuildingLv:
                            GlobalBuildIndex buildIndex = (GlobalBuildIndex)int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _buildUnlockModel.GetBuildLv(buildIndex);
                            break;
                        case TargetType.RoleLv:
                            int roleLv = int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _newRoleModel.GetRoleCountByLv(roleLv);
                            break;
                        case TargetType.MaterialRefine:
                            // && binds tighter than ||, so the slot is skipped when the call has
                            // no id and the default count, or when its id differs from the
                            // config's. For example, UpdateCount(MaterialRefine, "5", 2) on a
                            // target with id "5" at 3 gives 5.
                            if(string.IsNullOrEmpty(targetId) && count==-1||targetConfig.TargetId != targetId)
                            { continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.Alchemy:
                            if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                            { continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.MakeEquip:
                            if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                            {continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.GtGfCollect:
                            string id = targetConfig.TargetId;

                            userCurrentCountArr[i] = _daDianModel.GetGtGfCount(id == "1");

                            break;
                        case TargetType.AnyGtGfLvUp:

                            string id1 = targetConfig.TargetId;

                            userCurrentCountArr[i] = _newRoleModel.GetMaxGtGfLvInLearned(id1 == "1");

                            break;
                        case TargetType.SpecificGtLvUp:
                            int gtId = int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _newRoleModel.GetSpecificGtMaxLv(gtId);
                            break;
                        case TargetType.Appoint:
                            int roleId = int.Parse(targetConfig.TargetId);

                            userCurrentCountArr[i] = 2 - _daDianService.GetCanRmCount(roleId);

                            break;
                        case TargetType.Other:
                            // Key "1100" again reads the live map item value, matching the seeding
                            // in ReceiveAffairTask.
                            if (affairTaskConfig.Key == "1100") //捕捉宠物
                            {
                                userCurrentCountArr[i] = _mapItemModel.GetMapItemActNum(20050);
                            }
                            else
                            {
                                // The same skip rule as the counter types applies before the three
                                // write modes below.
                                if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                                { continue; }

                                // With isAdd, count is added, except that -2 sets the slot
                                // straight to TargetCount, which meets the target. Without isAdd,
                                // count replaces the value, e.g. (Other, id, 4, false) sets 4.
                                if (isAdd)
                                {
                                    if (count != -2)
                                        userCurrentCountArr[i] += count;
                                    else
                                        userCurrentCountArr[i] = targetConfig.TargetCount;
                                    
                                }
                                else
                                {
                                    userCurrentCountArr[i] = count;
                                }
                            }
                            break;
                        case TargetType.Tower:
                            userCurrentCountArr[i] = _towerClimbingModel.MultiLevel;
                            break;
                        case TargetType.CommonEnchant:
                            if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                            { continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.SpecialEnchant:
                            if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                            { continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.ExploreMap:
                            if (string.IsNullOrEmpty(targetId) && count == -1 || targetConfig.TargetId != targetId)
                            { continue; }
                            userCurrentCountArr[i] += count;
                            break;
                        case TargetType.Undercover:
                            int mpId = int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _ddWoDiService.JudgeMpHasWoDiUtil(mpId);

                            break;
                        case TargetType.Proficiency:
                            ProficiencyType type = (ProficiencyType)int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _newRoleService.GetProficiency(type, targetConfig.TargetCount);
                            break;
                        case TargetType.TaskComplete:
                            int taskId = int.Parse(targetConfig.TargetId);
                            userCurrentCountArr[i] = _taskService.IsTaskComplete(taskId) ? 1 : 0;
                            break;
                        case TargetType.Imprint:
                            userCurrentCountArr[i] = _daDianModel.tfNum;
                            break;
                        default:
                            DebugTest.Error($"门派事务类型错误,类型:{targetConfig.TargetType}");
                            break;
                    }
                }
            }
            // Rejoins in the same order and saves. This happens on every call past the guard, even
            // when no target matched.
            _affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr = string.Join("_", userCurrentCountArr);

            SaveData();
        }

        /// <summary>
        /// With no current Id the chain starts at entry "100". Otherwise it follows NextId and
        /// returns null at the end of the chain. Missing keys throw KeyNotFoundException.
        /// </summary>
        private AffairTaskVo GetNext()
        {
            if (string.IsNullOrEmpty(_affairTaskModel.CurrentAffairTaskData.Id))
            {
                /*默认接取100*/
                return _affairTaskModel.AffairTaskVoDic["100"];
            }
            var vo = _affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id];
            if (!string.IsNullOrWhiteSpace(vo.NextId))
                return _affairTaskModel.AffairTaskVoDic[vo.NextId];
            return null;
        }

        /// <summary>
        /// 将当前门派事务保存到服务端
        /// </summary>
        public void SaveData(int status=0)
        {
            // Sends the whole current task, serialized by its ToString, under the fixed
            // AFFAIR_TASK_ID. NextAffairTask passes status 1 only when the chain has ended.
            _taskService.sendTaskMsg(AffairTaskModel.AFFAIR_TASK_ID, status, _affairTaskModel.CurrentAffairTaskData.ToString());
        }

        /// <summary>
        /// 是否可完成
        /// </summary>
        /// <returns></returns>
        public bool IsCanComplete()
        {
            // Empty progress means no task has been received. NextAffairTask then takes the first
            // entry so the parse below has values.
            if (string.IsNullOrWhiteSpace(_affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr))
            {
                NextAffairTask();
            }
            var countArr = _affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr.Split('_');
            for (int i = 0; i < countArr.Length; i++)
            {
                int currentCount = int.Parse(countArr[i]);

                DebugTest.Error("门派事务：" + _affairTaskModel.CurrentAffairTaskData.Id);
                
                // Proficiency targets count as met at any value of 1 or more.
                if ( _affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id].Target[i].TargetType == TargetType.Proficiency)
                {
                    if (currentCount < 1)
                    {
                        return false;
                    }
                }
                else
                {
                    // Other targets need currentCount at least TargetCount. For "3_0" against
                    // counts 3 and 1, the second slot returns false.
                    if (currentCount < _affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id].Target[i].TargetCount)
                    {
                        return false;
                    }
                }
            }
            // Reached only when every slot met its requirement.
            return true;
        }
    }
}
