/*
 * Evaluates configured condition strings for map events and dialogue against live game state.
 * IsValidCondition hands a whole expression to LogicStringAnalysis with IsValidJqUtil as its
 * callback. Each condition string is split on '_' into a category and positional arguments, and
 * AnalyzeCondition dispatches on the category to task, building-level, item, attribute,
 * battle-result, escort and probability checks. GetCondition runs the same parse but returns the
 * display text a case may set. Task, game and map-item models are cached in init, so init must run
 * before any check; the other dependencies are looked up again on every access.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// Its only fields are references to other models, so every answer is recomputed from their
    /// current state at call time.
    /// </summary>
    public class MapEventModel : ILRuntimeMVCS.MVCSModel
    {
        //字段/属性区域
        public static string NAME = "MapEventModel";
        /// <summary>
        /// Set in init and null until then; the task-state and TaskMark cases index into it
        /// directly.
        /// </summary>
        private TaskModel _taskModel;
        private GameModel _gameModel;
        private MapItemModel _mapItemModel;
        /// <summary>
        /// Expression-bodied, so the model is fetched through getModel on every access rather than
        /// cached.
        /// </summary>
        private NewRoleModel _newRoleModel => (NewRoleModel) getModel(NewRoleModel.NAME);
        private DaDianModel _DaDianModel => (DaDianModel) getModel(DaDianModel.NAME);
        /// <summary>
        /// Returns null when no MapEventService is registered; the battle-result and change-item
        /// cases read from it directly.
        /// </summary>
        private MapEventService _mapEventService
        {
            get
            {
                if (MVCSBaseData.serviceDic.ContainsKey(MapEventService.NAME))
                {
                    return MVCSBaseData.serviceDic[MapEventService.NAME] as MapEventService;
                }
                else
                {
                    return null;
                }
            }
        }
        
        private UserAttributeModel UserAttributeModel => (UserAttributeModel) getModel(UserAttributeModel.NAME);
        /// <summary>
        /// Looked up by a literal name rather than a NAME constant, so that string must match the
        /// key the model is registered under.
        /// </summary>
        private EscortTaskModel EscortTaskModel => (EscortTaskModel) getModel("EscortTaskModel");

        /// <summary>
        /// Map event configurations keyed by string, read through ConfigModel on each access.
        /// </summary>
        public Dictionary<string, MapEventVo> MapEventDic => ((ConfigModel) getModel(ConfigModel.NAME)).MapEventVoDic;
        private NewItemService _newItemService =>
            (NewItemService) MVCSBaseData.serviceDic[NewItemService.NAME];
        private TaskService _taskService => (TaskService)MVCSBaseData.serviceDic[TaskService.NAME];
        private ExperienceModel _experienceModel => (ExperienceModel) getModel(ExperienceModel.NAME);
        private CastingModel _castingModel => (CastingModel) getModel(CastingModel.NAME);
        private AlchemyModel _alchemyModel => (AlchemyModel) getModel(AlchemyModel.NAME);
        //方法区域
        public override void init()
        {
            // These three are cached once here; the remaining dependencies are resolved per access
            // by the properties above.
            _taskModel = getModel(TaskModel.NAME) as TaskModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _mapItemModel = getModel(MapItemModel.NAME) as MapItemModel;
        }

        /// <summary>
        /// LogicStringAnalysis parses the expression and calls IsValidJqUtil to test individual
        /// condition strings; the combined result is logged before it is returned.
        /// </summary>
        public bool IsValidCondition(string condition)
        {
            bool result = LogicStringAnalysis.Instance.IsValid(condition,IsValidJqUtil);
            Debug.Log($"IsValidCondition---condition: {condition},{result}");
            return result;
        }

        private bool IsValidJqUtil(string condition)
        {
            // A blank condition counts as satisfied, so an empty config field never blocks an
            // event.
            if (string.IsNullOrEmpty(condition)) return true;
            // Any exception while parsing or checking, such as a missing segment or an unparsable
            // number, is logged and turned into false rather than propagated.
            try
            {
                // For example "NeedItem_1001_>=_3" becomes ["NeedItem", "1001", ">=", "3"];
                // AnalyzeCondition reads these by position.
                string[] conditions = condition.Split('_');
                return AnalyzeCondition(conditions).IsValid;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("1对话前置条件判断字符串错误，错误字符串：" + condition + ",错误信息：" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Re-runs the full check just to obtain AfterCondition, so probability cases draw again.
        /// Cases that never set the text yield null, while blank input or an exception yields "".
        /// </summary>
        public string GetCondition(string condition)
        {
            if (string.IsNullOrEmpty(condition)) return "";
            try
            {
                string[] conditions = condition.Split('_');
                ConditionUtil conditionUtil = AnalyzeCondition(conditions);
               return conditionUtil.AfterCondition;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("2对话前置条件判断字符串错误，错误字符串：" + condition + ",错误信息：" + e.Message);
                return "";
            }
        }

        /// <summary>
        /// IsValid starts as true, and a case that assigns nothing leaves it true. This applies to
        /// an unknown category and to a Collect type other than "1" or "2", so both pass. The
        /// argument layout differs by category: task cases take only an id, comparison cases take
        /// id, operator and value, and attribute cases take operator then value.
        /// </summary>
        private ConditionUtil AnalyzeCondition(string[] conditions)
        {
            ConditionUtil conditionUtil = new ConditionUtil();
            conditionUtil.IsValid = true;
            //【类别】_【ID】_条件
            switch (conditions[0])
            {
                //任务
                case "NoTask":
                    // A non-positive id is only logged; evaluation then continues to the
                    // dictionary lookup below, whose result overrides the IsValid set here.
                    int noTaskId = Convert.ToInt32(conditions[1]);
                    if (noTaskId <= 0)
                    {
                        UnityEngine.Debug.LogError($"对话模块，前置条件解析错误，无任务，任务id错误，请检查配置文件，任务id：{noTaskId}");
                        conditionUtil.IsValid = true;
                    }
                    TaskVo noTaskVo = _taskModel.TaskVoDic[noTaskId];
                    // The three task-state cases test TaskState -1, 0 and 1 respectively against
                    // the same TaskVoDic entry.
                    conditionUtil.IsValid = noTaskVo != null && noTaskVo.TaskState == -1;
                    // The display text is built from the task name whether or not the condition
                    // passes.
                    conditionUtil.AfterCondition = "未接受任务:" + noTaskVo.Task.name;
                    break;
                case "MultiplyCanReceiveTask":
                    int multiplyCanReCtaskId = Convert.ToInt32(conditions[1]);
                    if (multiplyCanReCtaskId <= 0)
                    {
                        UnityEngine.Debug.LogError($"对话模块，前置条件解析错误，已接取任务中，任务id错误，请检查配置文件，任务id：{multiplyCanReCtaskId}");
                        conditionUtil.IsValid = true;
                    }
                    // Readiness is decided entirely by TaskService; the logged id check above has
                    // no effect on the result.
                    conditionUtil.IsValid = _taskService.IsTaskReadyReceive(multiplyCanReCtaskId);
                    break;
                case "ReceiveTask":
                    int reTaskId = Convert.ToInt32(conditions[1]);
                    if (reTaskId <= 0)
                    {
                        UnityEngine.Debug.LogError($"对话模块，前置条件解析错误，已接取任务中，任务id错误，请检查配置文件，任务id：{reTaskId}");
                        conditionUtil.IsValid = true;
                    }
                    TaskVo reTaskVo = _taskModel.TaskVoDic[reTaskId];
                    conditionUtil.IsValid =  reTaskVo != null && reTaskVo.TaskState == 0;
                    conditionUtil.AfterCondition = "已接受未完成任务:" + reTaskVo.Task.name;
                    break;
                case "CompleteTask":
                    int cpTaskId = Convert.ToInt32(conditions[1]);
                    if (cpTaskId <= 0)
                    {
                        UnityEngine.Debug.LogError($"对话模块，前置条件解析错误，已完成任务中，任务id错误，请检查配置文件，任务id：{cpTaskId}");
                        conditionUtil.IsValid = true;
                    }
                    TaskVo cpTaskVo = _taskModel.TaskVoDic[cpTaskId];
                    conditionUtil.IsValid =  cpTaskVo != null && cpTaskVo.TaskState == 1;
                    conditionUtil.AfterCondition = "已完成任务:" + cpTaskVo.Task.name;
                    break;
                // 任务冷却条件
                case "TaskCdOk":
                    int taskId = Convert.ToInt32(conditions[1]);
                    if (taskId <= 0)
                    {
                        UnityEngine.Debug.LogError($"对话模块，前置条件解析错误，已完成任务中，任务id错误，请检查配置文件，任务id：{taskId}");
                        conditionUtil.IsValid = true;
                    }
                    // Passes only when TaskService reports the task's cooldown is over.
                    conditionUtil.IsValid = _taskService.TaskCoolDownOk(taskId);
                    break;
                // 任务完成后经过的时间
                case "TaskCompleteTime":
                    // Format "TaskCompleteTime_id_op_n": CurrentServerTime is compared with the
                    // completion time plus n, added with no unit conversion. With completion time
                    // 1000, n 60 and ">", it passes once server time exceeds 1060.
                    int taskId2 = Convert.ToInt32(conditions[1]);
                    string formulaSymbol2 = conditions[2];
                    int minute2 = Convert.ToInt32(conditions[3]);
                    int cpTime2 = _taskService.GetTaskCompleteTime(taskId2);
                    // An incomplete task fails no matter which operator is used; the completion
                    // time fetched above is then ignored.
                    if(!_taskService.IsTaskComplete(taskId2))
                    {
                        conditionUtil.IsValid = false;
                        break;
                    }
                    switch (formulaSymbol2)
                    {
                        case ">":
                            conditionUtil.IsValid = _gameModel.CurrentServerTime > cpTime2 + minute2; break;
                        case "=":                         
                            conditionUtil.IsValid = _gameModel.CurrentServerTime == cpTime2 + minute2; break;
                        case "<":                         
                            conditionUtil.IsValid = _gameModel.CurrentServerTime < cpTime2 + minute2; break;
                        case ">=":                        
                            conditionUtil.IsValid = _gameModel.CurrentServerTime >= cpTime2 + minute2; break;
                        case "<=":                        
                            conditionUtil.IsValid = _gameModel.CurrentServerTime <= cpTime2 + minute2; break;
                        default:
                            // An unsupported operator is logged and treated as not satisfied; the
                            // same fallback appears in every comparison switch below.
                            UnityEngine.Debug.LogError($"条件检测错误：TaskCompleteTime ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                    break;
                //玩法
                case "DDLv":
                    // Each level case has the form "Name_n" and passes when that model's lv is at
                    // least n, for example "DDLv_5" with lv 5 passes; the model is fetched fresh
                    // for each check.
                    int DDLv = Convert.ToInt32(conditions[1]);
                    DaDianModel daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
                    conditionUtil.IsValid = daDianModel.lv >= DDLv;
                    break;
                case "GJGLv":
                    int GJGLv = Convert.ToInt32(conditions[1]);
                    GJGModel _GJGModel = (GJGModel)getModel(GJGModel.NAME);
                    conditionUtil.IsValid = _GJGModel.lv >= GJGLv;
                    break;
                case "YYLv":
                    int YYLv = Convert.ToInt32(conditions[1]);
                    YaoyuanModel _YaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
                    conditionUtil.IsValid = _YaoyuanModel.lv >= YYLv;
                    break;
                case "WXLLv":
                    int WXLLv = Convert.ToInt32(conditions[1]);
                    GetRoleModel _GetRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
                    conditionUtil.IsValid = _GetRoleModel.lv >= WXLLv;
                    break;
                case "YHGLv":
                    int YHGLv = Convert.ToInt32(conditions[1]);
                    CastingModel _CastingModel = (CastingModel)getModel(CastingModel.NAME);
                    conditionUtil.IsValid = _CastingModel.lv >= YHGLv;
                    break;
                case "DLLv":
                    int DLLv = Convert.ToInt32(conditions[1]);
                    AlchemyModel _AlchemyModel = (AlchemyModel)getModel(AlchemyModel.NAME);
                    conditionUtil.IsValid = _AlchemyModel.lv >= DLLv;
                    break;
                case "CKLv":
                    int CKLv = Convert.ToInt32(conditions[1]);
                    // CKLv reads AlchemyModel's lv, the same value that DLLv compares against.
                    AlchemyModel _AlchemyModel2 = (AlchemyModel)getModel(AlchemyModel.NAME);
                    conditionUtil.IsValid = _AlchemyModel2.lv >= CKLv;
                    break;
                case "JLZLv":
                    int JLZLv = Convert.ToInt32(conditions[1]);
                    JLZModel _JLZModel = (JLZModel)getModel(JLZModel.NAME);
                    conditionUtil.IsValid = _JLZModel.lv >= JLZLv;
                    break;
                case "HSDZLv":
                    int HSDZLv = Convert.ToInt32(conditions[1]);
                    HushanModel _HushanModel = (HushanModel)getModel(HushanModel.NAME);
                    conditionUtil.IsValid = _HushanModel.lv >= HSDZLv;
                    break;
                //活动
                case "MapItemActCount":
                {
                    // Format "MapItemActCount_itemId_op_n". MapItemModel returns 0 for items with
                    // no record, so "<_1" passes for an item never interacted with.
                    int mapItemId1 = Convert.ToInt32(conditions[1]);
                    string formulaSymbol1 = conditions[2];
                    int num1 = Convert.ToInt32(conditions[3]);
                    int curCount1 = _mapItemModel.GetMapItemActNum(mapItemId1);
                    switch (formulaSymbol1)
                    {
                        case ">":
                            conditionUtil.IsValid = curCount1 > num1; break;
                        case "=":                         
                            conditionUtil.IsValid = curCount1 == num1; break;
                        case "<":                         
                            conditionUtil.IsValid = curCount1 < num1; break;
                        case ">=":                        
                            conditionUtil.IsValid = curCount1 >= num1; break;
                        case "<=":                        
                            conditionUtil.IsValid = curCount1 <= num1; break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：MapItemActCount ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                }
                    break;
                case "BattleWin":
                {
                    int mapItemId2 = Convert.ToInt32(conditions[1]);
                    string battleFormulaSymbol = conditions[2];
                    int num2 = Convert.ToInt32(conditions[3]);
                    // Same layout as MapItemActCount, but compares the stored battle win count for
                    // that map item, also 0 when no record exists.
                    int curCount2 = _mapItemModel.GetBattleWinCount(mapItemId2);
                    switch (battleFormulaSymbol)
                    {
                        case ">":
                            conditionUtil.IsValid = curCount2 > num2; break;
                        case "=":                         
                            conditionUtil.IsValid = curCount2 == num2; break;
                        case "<":                         
                            conditionUtil.IsValid = curCount2 < num2; break;
                        case ">=":                        
                            conditionUtil.IsValid = curCount2 >= num2; break;
                        case "<=":                        
                            conditionUtil.IsValid = curCount2 <= num2; break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：BattleWin ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                }
                    break;
                //背包物品检测
                case "NeedItem":
                {
                    int itemId = Convert.ToInt32(conditions[1]);
                    string formulaSymbol = conditions[2];
                    int number = Convert.ToInt32(conditions[3]);
                    // Bag count comes from NewItemService. Each operator also sets AfterCondition
                    // text with the item id and required number; with 2 in the bag,
                    // "NeedItem_1001_>=_3" fails and GetCondition returns that text.
                    int num = _newItemService.GetCountByItemId(itemId);
                    switch (formulaSymbol)
                    {
                        case ">":
                            conditionUtil.IsValid = num > number;
                            conditionUtil.AfterCondition = $"物品:{itemId}数量需大于{number}";
                            break;
                        case "=":
                            conditionUtil.IsValid = num == number;
                            conditionUtil.AfterCondition = $"物品:{itemId}数量需等于{number}";
                            break;
                        case "<":
                            conditionUtil.IsValid = num < number;
                            conditionUtil.AfterCondition = $"物品:{itemId}数量需小于{number}";
                            break;
                        case ">=":
                            conditionUtil.IsValid = num >= number;
                            conditionUtil.AfterCondition = $"物品:{itemId}数量需>={number}";
                            break;
                        case "<=":
                            conditionUtil.IsValid = num <= number;
                            conditionUtil.AfterCondition = $"物品:{itemId}数量需<={number}";
                            break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：ItemNum ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                }
                    break;
                //事件战斗
                case "CurrentBattleWin":
                    // Each of the three battle cases compares the battle result MapEventService
                    // currently holds with one outcome, so at most one of them passes at a time.
                    conditionUtil.IsValid = _mapEventService.CurrentEventBattleResult == BattleResult.Win;
                    break;
                case "CurrentBattleLose":
                    conditionUtil.IsValid = _mapEventService.CurrentEventBattleResult == BattleResult.Lose;
                    break;
                case "CurrentBattleRun":
                    conditionUtil.IsValid = _mapEventService.CurrentEventBattleResult == BattleResult.Run;
                    break;
                case "FormulaProbability":
                {
                    // The expression is the single segment after the category, so it cannot itself
                    // contain '_' or it would be cut short by the split.
                    string formulaProb = conditions[1];
                    float prob = CalculateFormulaProb(formulaProb);
                    // The computed value from CalculateFormulaProb is passed to
                    // GLRand.IsSelectProbability, so formula errors surface as exceptions caught
                    // in IsValidJqUtil.
                    conditionUtil.IsValid = GLRand.IsSelectProbability(prob);
                    break;
                }
                case "Probability":
                    // Parsed with the invariant culture, so "0.5" is read with a dot as the
                    // decimal separator regardless of the device locale.
                    float tempprob = Convert.ToSingle(conditions[1], CultureInfo.InvariantCulture);
                    conditionUtil.IsValid = GLRand.IsSelectProbability(tempprob);
                    break;
                case "TaskConditionOK":
                {
                    // TaskConditionOK and TaskConditionNO are exact negations of the same
                    // TaskService check.
                    var taskService= (TaskService)MVCSBaseData.serviceDic[TaskService.NAME];
                    var conditionTaskId = Convert.ToInt32(conditions[1]);
                    conditionUtil.IsValid = taskService.IsTaskConditionOk(conditionTaskId);
                    break;
                }
                case "TaskConditionNO":
                {
                    var taskService= (TaskService)MVCSBaseData.serviceDic[TaskService.NAME];
                    var conditionTaskId = Convert.ToInt32(conditions[1]);
                    conditionUtil.IsValid = !taskService.IsTaskConditionOk(conditionTaskId);
                    break;
                }
                //属性检测
                case "XiuWei":
                {
                    // Format "XiuWei_op_n", with the operator before the number, unlike NeedItem;
                    // for example "XiuWei_>=_100" passes at 100 or more. The value comes from
                    // FinalUserAttrib.
                    var condition= conditions[1];
                    var attribValue = UserAttributeModel.FinalUserAttrib.XiuWei;
                    var needValue = int.Parse(conditions[2]);
                    switch (condition)
                    {
                        case ">":
                            conditionUtil.IsValid = attribValue > needValue;
                            // The message includes the player's current value, so GetCondition can
                            // show both current and required numbers.
                            conditionUtil.AfterCondition = $"修为:{attribValue}需大于{needValue}";
                            break;
                        case ">=":
                            conditionUtil.IsValid = attribValue >= needValue;
                            conditionUtil.AfterCondition = $"修为:{attribValue}需大于{needValue}";
                            break;
                        case "=":
                            conditionUtil.IsValid = attribValue == needValue;
                            conditionUtil.AfterCondition = $"修为:{attribValue}需等于{needValue}";
                            break;
                        case "<":
                            conditionUtil.IsValid = attribValue < needValue;
                            conditionUtil.AfterCondition = $"修为:{attribValue}需小于{needValue}";
                            break;
                        case "<=":
                            conditionUtil.IsValid = attribValue <= needValue;
                            conditionUtil.AfterCondition = $"修为:{attribValue}需小于{needValue}";
                            break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：ItemNum ，condition {conditions[0]}");
                            conditionUtil.IsValid = false;
                            break;
                    }
                }
                    break;
                case "WuXing":
                {
                    var condition= conditions[1];
                    // Same layout and operators as XiuWei, applied to the WuXing attribute.
                    var attribValue = UserAttributeModel.FinalUserAttrib.WuXing;
                    var needValue = int.Parse(conditions[2]);
                    switch (condition)
                    {
                        case ">":
                            conditionUtil.IsValid = attribValue > needValue;
                            conditionUtil.AfterCondition = $"悟性:{attribValue}需大于{needValue}";
                            break;
                        case ">=":
                            conditionUtil.IsValid = attribValue >= needValue;
                            conditionUtil.AfterCondition = $"悟性:{attribValue}需大于{needValue}";
                            break;
                        case "=":
                            conditionUtil.IsValid = attribValue == needValue;
                            conditionUtil.AfterCondition = $"悟性:{attribValue}需等于{needValue}";
                            break;
                        case "<":
                            conditionUtil.IsValid = attribValue < needValue;
                            conditionUtil.AfterCondition = $"悟性:{attribValue}需小于{needValue}";
                            break;
                        case "<=":
                            conditionUtil.IsValid = attribValue <= needValue;
                            conditionUtil.AfterCondition = $"悟性:{attribValue}需小于{needValue}";
                            break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：ItemNum ，condition {conditions[0]}");
                            conditionUtil.IsValid = false;
                            break;
                    }
                }
                    break;
                case "QiYun":
                {
                    var condition= conditions[1];
                    // QiYun and DunSu follow the same layout, but set no AfterCondition, so
                    // GetCondition returns null for them.
                    var attribValue = UserAttributeModel.FinalUserAttrib.QiYun;
                    var needValue = int.Parse(conditions[2]);
                    switch (condition)
                    {
                        case ">":
                            conditionUtil.IsValid = attribValue > needValue; break;
                        case ">=":
                            conditionUtil.IsValid = attribValue >= needValue; break;
                        case "=":
                            conditionUtil.IsValid = attribValue == needValue; break;
                        case "<":
                            conditionUtil.IsValid = attribValue < needValue; break;
                        case "<=":
                            conditionUtil.IsValid = attribValue <= needValue; break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：ItemNum ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                }
                    break;
                case "DunSu":
                {
                    var condition= conditions[1];
                    var attribValue = UserAttributeModel.FinalUserAttrib.DunSu;
                    var needValue = int.Parse(conditions[2]);
                    switch (condition)
                    {
                        case ">":
                            conditionUtil.IsValid = attribValue > needValue; break;
                        case ">=":
                            conditionUtil.IsValid = attribValue >= needValue; break;
                        case "=":
                            conditionUtil.IsValid = attribValue == needValue; break;
                        case "<":
                            conditionUtil.IsValid = attribValue < needValue; break;
                        case "<=":
                            conditionUtil.IsValid = attribValue <= needValue; break;
                        default:
                            UnityEngine.Debug.LogError($"条件检测错误：ItemNum ，condition {conditions[0]}");
                            conditionUtil.IsValid = false; break;
                    }
                }
                    break;
                case "CurrentAct":
                    var act = conditions[1];
                    // The config text must equal the exact ToString form of the current grid
                    // element's type.
                    var elementType = ((MapEventService) MVCSBaseData.serviceDic[MapEventService.NAME]).GridData.GetElementType();
                    conditionUtil.IsValid = act == elementType.ToString();
                    break;
                case "TaskMark":
                    int taskId0 = Convert.ToInt32(conditions[1]);
                    // Passes when the task's IsMark flag is set; the id must exist in TaskVoDic.
                    TaskVo taskVo0 = _taskModel.TaskVoDic[taskId0];
                    conditionUtil.IsValid = taskVo0.IsMark;
                    break;
                case "RoleLv":
                    var roleNum = Convert.ToInt32(conditions[1]);
                    int lv = Convert.ToInt32(conditions[2]);
                    // Format "RoleLv_count_lv": "RoleLv_3_10" passes when at least 3 entries in
                    // DDRoles have lv of 10 or more.
                    var haveNum = _newRoleModel.DDRoles.Count(q => q.Value.lv >= lv);
                    conditionUtil.IsValid = haveNum >= roleNum;
                    break;
                case "Collect":
                    var collect = conditions[1];
                    int useNum = Convert.ToInt32(conditions[2]);
                    // Type "1" checks the size of gtGetList and type "2" the size of gfGetList
                    // against the required count.
                    switch (collect)
                    {
                        case "1":conditionUtil.IsValid = _DaDianModel.gtGetList.Count >= useNum; break;
                        case "2":conditionUtil.IsValid = _DaDianModel.gfGetList.Count >= useNum; break;
                    }
                    break;
                case "DszPower"://最佳助战战力达到XXX
                    int dszNum = int.Parse(conditions[1]);
                    // The Dsz cases all read the role held in ExperienceModel._tempRole.
                    conditionUtil.IsValid = _experienceModel._tempRole.Zhanli >= dszNum; break;
                case "DszLD"://最高助战联动等级达到X级
                    int dszLDNum = int.Parse(conditions[1]);
                    // DszLD asks AlchemyModel and DszLQ asks CastingModel to map the role's
                    // castChenghao and castingSldLv to a number, which is then compared with the
                    // threshold.
                    conditionUtil.IsValid = _alchemyModel.ReturnID(_experienceModel._tempRole.castChenghao, _experienceModel._tempRole.castingSldLv) >= dszLDNum; break;
                case "DszLQ"://最高助战灵契阶数达到X阶
                    int dszLQNum = int.Parse(conditions[1]);
                    conditionUtil.IsValid = _castingModel.ReturnID(_experienceModel._tempRole.castChenghao, _experienceModel._tempRole.castingSldLv) >= dszLQNum; break;
                case "EscortTaskNpc":
                    var npcId = int.Parse(conditions[1]);
                    var eventType = int.Parse(conditions[2]);
                    // Both the receiving NPC and the status must match the current escort task
                    // data.
                    conditionUtil.IsValid = (EscortTaskModel.EscortTaskData.ReceiveNpc == npcId)
                                            && (EscortTaskModel.EscortTaskData.Status == eventType); break;
                case "EscortTaskId":
                    var taskId1 = int.Parse(conditions[1]);
                    var status = int.Parse(conditions[2]);
                    // Like EscortTaskNpc, but matches the escort task's VoId instead of the NPC.
                    conditionUtil.IsValid = (EscortTaskModel.EscortTaskData.VoId == taskId1)
                                            && (EscortTaskModel.EscortTaskData.Status == status); break;
                case "ChangeItemTrue":
                    // The three change-item cases compare the stored change-item result with one
                    // outcome each.
                    conditionUtil.IsValid = _mapEventService.CurrentChangeItemResult == ChangeItemResult.True;break;
                case "ChangeItemFalse":
                    conditionUtil.IsValid = _mapEventService.CurrentChangeItemResult == ChangeItemResult.False;break;
                case "ChangeItemCancel":
                    conditionUtil.IsValid = _mapEventService.CurrentChangeItemResult == ChangeItemResult.Cancel;break;
                //增加类别按此方法便于项目做支线任务
                default:
                    // The category is logged as unrecognised, but IsValid stays at its initial
                    // true.
                    UnityEngine.Debug.LogError("对话模块，前置条件解析错误，未包含此类条件，条件名：" + conditions[0]);
                    break;
            }
            return conditionUtil;
        }

        /// <summary>
        /// Each occurrence of the letters A, B and C is replaced with XiuWei, ShengWang and KouCai.
        /// For example, "A*0.001" with XiuWei 250 becomes "250*0.001", which evaluates to 0.25.
        /// </summary>
        public float CalculateFormulaProb(string formulaProb)
        {
            formulaProb = formulaProb.Replace("A", CalcAUtil("A"));
            formulaProb = formulaProb.Replace("B", CalcAUtil("B"));
            formulaProb= formulaProb.Replace("C", CalcAUtil("C"));
            return CalcUtil(formulaProb);
        }

        private float CalcUtil(string expression)
        {
            // DataTable.Compute evaluates the arithmetic with an empty filter; a malformed
            // expression throws, and IsValidJqUtil catches that when called through a condition.
            float result = Convert.ToSingle(new DataTable().Compute(expression, ""));
            DebugTest.Print($"计算公式概率:{expression},计算结果为:{result}");
            return result; 
        }
        
        /// <summary>
        /// Maps the letters A to G to user attributes, and any other input to an empty string;
        /// CalculateFormulaProb only requests A, B and C.
        /// </summary>
        private string CalcAUtil(string value)
        {
            switch (value)
            {
                case "A":
                    return  UserAttributeModel.FinalUserAttrib.XiuWei.ToString();
                case "B":
                    return  UserAttributeModel.FinalUserAttrib.ShengWang.ToString();
                case "C":
                    return  UserAttributeModel.FinalUserAttrib.KouCai.ToString();
                case "D":
                    return  UserAttributeModel.FinalUserAttrib.QiYun.ToString();
                case "E":
                    return  UserAttributeModel.FinalUserAttrib.ShenShi.ToString();
                case "F":
                    return  UserAttributeModel.FinalUserAttrib.WuXing.ToString();
                case "G":
                    return  UserAttributeModel.FinalUserAttrib.DunSu.ToString();
            }
            return string.Empty;
        }
    }


    /// <summary>
    /// Result of one condition check: IsValid drives the decision, and AfterCondition stays null
    /// unless the matched case sets display text.
    /// </summary>
    public sealed class ConditionUtil
    {
        /// <summary>
        /// 条件判断结果
        /// </summary>
        public bool IsValid { get; set; }
        //条件未通过后显示的条件字符
        public string AfterCondition { get; set; }
    }
}
