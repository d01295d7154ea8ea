/*
 * Builds the runtime daily and weekly task lists and the daily and weekly activity reward lists
 * from configuration tables held by ConfigModel. Once init has created the lists and fetched
 * ConfigModel and GameModel, InitDailyTask copies each config entry into a Vo object, routes it by
 * its Key range, and resolves its reward item ids and counts. An activity reward entry may name a
 * field of DayActivityAward or WeekActivityAward instead of giving a number. That field is read by
 * reflection from the table row keyed by DaDianModel's lv. The two count methods then total
 * m_livenessNum over tasks whose m_status is 1.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models {
    // 日常任务key
    public class Activity {
        public int Key;          // 任务 Id
        public int m_activity;   // 活跃度
        public string[] m_awardType; // 任务奖励类型
        public string[] m_awardCount; // 任务奖励数量

        public int[] ItemId { get; set; }


        public int[] ItemCount { get; set; }

        /// <summary>
        /// Divided by 100 and multiplied into counts read from a reward table field; literal
        /// numeric counts are never scaled by it.
        /// </summary>
        public int xishu;

        public Activity(int id, int activity, string[] awardType, string[] awardCount, int xishu) {
            Key = id;
            m_activity = activity;
            m_awardType = awardType;
            m_awardCount = awardCount;
            this.xishu = xishu;
        }

        public Activity() {
        }
    }

    /// <summary>
    /// InitDailyTask creates every instance with m_status -1.
    /// </summary>
    public class ActivityVo : Activity {
        public int m_status;

        public ActivityVo(int id, int activity, string[] awardType, string[] awardCount,int xishu, int status
        ) : base(id, activity, awardType, awardCount, xishu) {
            m_status = status;
        }
    }

    /// <summary>
    /// Its field names are looked up by string through reflection in GetDayActivityAward, so
    /// renaming a field or changing it from int breaks config entries that name it.
    /// </summary>
    public class DayActivityAward {
        public int Key;
        public int lsCount;
        public int xyCount;
        public int cxd;
        public int xsd;
        public int hyp;
        public int dyp;
    }
    
    /// <summary>
    /// Read by field name through reflection in GetWeekActivityAward, so field names must match the
    /// config strings.
    /// </summary>
    public class WeekActivityAward {
        public int Key;
        public int lsCount;
        public int xyCount;
        public int xygzd;
    }
    
    public class DailyTask {
        public int Key;          // 任务 Id
        public string m_des; // 任务描述
        public int m_finashTaskNum;     // 总次数
        public int m_livenessNum;   // 提供的活跃度（每组加的活跃度）
        public string m_awardType; // 任务奖励类型
        public string m_awardCount; // 任务奖励数量

        /// <summary>
        /// Filled by GetDayTaskInfo from the award strings, or set by GetWeekTaskInfo.
        /// </summary>
        public int ItemId { get; set; }

        public int ItemCount { get; set; }
        
        public int m_targetBuild { get; set; } // 前往建筑

        public DailyTask(int id, string description, int dailyTaskNum, int livenessNum,
            string awardType,
            string awardCount,int targetBuild) {
            Key = id;
            m_des = description;
            m_finashTaskNum = dailyTaskNum;
            m_livenessNum = livenessNum;
            m_awardType = awardType;
            m_awardCount = awardCount;
            m_targetBuild = targetBuild;
        }

        public DailyTask() {
        }
    }

    /// <summary>
    /// InitDailyTask creates these with m_status -1, m_dailyTaskTimeNum 0 and an empty m_StrList;
    /// FromTo is left unset by this constructor.
    /// </summary>
    public class DailyTaskVo : DailyTask {
        public int FromTo;
        public int m_status;
        public int m_dailyTaskTimeNum;

        public int m_TaskUpdateTime { get; set; }

        public List<string> m_StrList;
        public DailyTaskVo(int id, string description, int dailyTaskNum, int livenessNum,
            string awardType, string awardCount, int status, int dailyTaskTimeNum,
            List<string> StrList, int targetbuild
        ) : base(id, description, dailyTaskNum, livenessNum, awardType, awardCount,targetbuild) {
            m_status = status;
            m_dailyTaskTimeNum = dailyTaskTimeNum;
            m_StrList = StrList;
        }
    }
    
    /// <summary>
    /// Row of ConfigModel.WeekTaskAwardDic; only xyCount is read, as the reward count for weekly
    /// tasks.
    /// </summary>
    public class WeekTaskAward
    {
        public int Key;
        public int xyCount;
    }

    public class DailyTaskModel : MVCSModel {
        public static string NAME = "DailyTaskModel";
        private ConfigModel _configModel;
        GameModel gameModel;

        public List<DailyTaskVo> dailyTaskVos;

        public List<DailyTaskVo> weekTaskVos;

        public List<ActivityVo> dayActivityVos;
        public List<ActivityVo> weekActivityVos;

        /// <summary>
        /// Must run before InitDailyTask, which needs these lists and both model references.
        /// </summary>
        public override void init() {
            dailyTaskVos = new List<DailyTaskVo>();
            weekTaskVos = new List<DailyTaskVo>();
            
            dayActivityVos = new List<ActivityVo>();
            weekActivityVos = new List<ActivityVo>();

            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = (GameModel)getModel(GameModel.NAME);
        }

        /// <summary>
        /// Appends to the four lists without clearing them, so a second call adds a second copy of
        /// every entry.
        /// </summary>
        public void InitDailyTask() {
            foreach (DailyTask VALUE in _configModel.DailyTaskDic.Values) {
                // Bounds are exclusive: Key 45001 is a daily task, while 40000, 50000 and any key
                // outside the range go to the weekly list.
                if (VALUE.Key < 50000 && VALUE.Key > 40000) {
                    DailyTaskVo dailyTaskVo = new DailyTaskVo(VALUE.Key, VALUE.m_des, VALUE.m_finashTaskNum, VALUE.m_livenessNum,
                        VALUE.m_awardType, VALUE.m_awardCount, -1, 0, new List<string>(), VALUE.m_targetBuild);
                    // Daily tasks take m_TaskUpdateTime from GetNextDayTaskTime and weekly ones
                    // from GetNextWeekTaskTime, both based on gameModel.CurrentServerTime.
                    dailyTaskVo.m_TaskUpdateTime = TimeUtil.GetNextDayTaskTime(gameModel.CurrentServerTime,4);
                    dailyTaskVos.Add(dailyTaskVo);
                    GetDayTaskInfo(dailyTaskVo);
                } else {
                    DailyTaskVo dailyTaskVo = new DailyTaskVo(VALUE.Key, VALUE.m_des, VALUE.m_finashTaskNum, VALUE.m_livenessNum,
                        VALUE.m_awardType, VALUE.m_awardCount, -1, 0, new List<string>(), VALUE.m_targetBuild);
                    dailyTaskVo.m_TaskUpdateTime = TimeUtil.GetNextWeekTaskTime(gameModel.CurrentServerTime);//根据协议方法
                    weekTaskVos.Add(dailyTaskVo);
                    GetWeekTaskInfo(dailyTaskVo);
                }
            }

            foreach (Activity VALUE in _configModel.ActivityDic.Values) {
                // Keys strictly between 60000 and 61000 are daily activity rewards; every other
                // key, such as 61000 or 70001, is weekly.
                if (VALUE.Key > 60000 && VALUE.Key < 61000) {
                    ActivityVo activityVo = new ActivityVo(VALUE.Key, VALUE.m_activity, VALUE.m_awardType,VALUE.m_awardCount,VALUE.xishu, -1);
                    dayActivityVos.Add(activityVo);
                    GetDayActivityAward(activityVo);
                } else {
                    ActivityVo activityVo = new ActivityVo(VALUE.Key, VALUE.m_activity, VALUE.m_awardType,VALUE.m_awardCount,VALUE.xishu, -1);
                    weekActivityVos.Add(activityVo);
                    GetWeekActivityAward(activityVo);
                }
            }

            // Only the activity lists are sorted, by ascending Key; the task lists keep the order
            // in which the config dictionary yields its values.
            dayActivityVos.Sort(delegate(ActivityVo x, ActivityVo y) { return x.Key.CompareTo(y.Key); });
            weekActivityVos.Sort(delegate(ActivityVo x, ActivityVo y) { return x.Key.CompareTo(y.Key); });
        }

        /// <summary>
        /// int.TryParse writes 0 on failure, so an empty or non-numeric award string gives ItemId
        /// or ItemCount 0 rather than an exception.
        /// </summary>
        public DailyTaskVo GetDayTaskInfo(DailyTaskVo dailyTaskVo) {
            int.TryParse(dailyTaskVo.m_awardType, out var outId);
            int.TryParse(dailyTaskVo.m_awardCount, out var outCount);
            dailyTaskVo.ItemId = outId;
            dailyTaskVo.ItemCount = outCount;
            return dailyTaskVo;
        }

        /// <summary>
        /// Weekly tasks do not use their own award strings: ItemId is fixed to 1 and the count
        /// comes from WeekTaskAwardDic keyed by DaDianModel's lv, which throws KeyNotFoundException
        /// for a missing key.
        /// </summary>
        public DailyTaskVo GetWeekTaskInfo(DailyTaskVo dailyTaskVo) {
            DaDianModel _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            
            WeekTaskAward wetkTaskAward = _configModel.WeekTaskAwardDic[_daDianModel.lv];
            dailyTaskVo.ItemId = 1;
            dailyTaskVo.ItemCount = wetkTaskAward.xyCount;
            
            return dailyTaskVo;
        }

        public ActivityVo GetDayActivityAward(ActivityVo activityVo) {
            // Matches an optional minus sign followed only by digits, such as "1001" or "-5"; any
            // other string is treated as a field name of the reward row.
            Regex reg = new Regex(@"^-?\d+$");

            DaDianModel _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;

            // The reward row is chosen by DaDianModel's lv; a missing key throws
            // KeyNotFoundException.
            DayActivityAward dayActivityAward = _configModel.DayActivityAwardDic[_daDianModel.lv];

            // An empty array leaves ItemId at its default of null for a newly created object
            // rather than an empty array.
            if (activityVo.m_awardType.Length != 0) {
                activityVo.ItemId = new int[activityVo.m_awardType.Length];
                for (int i = 0; i < activityVo.m_awardType.Length; i++) {
                    if (reg.IsMatch(activityVo.m_awardType[i])) {
                        activityVo.ItemId[i] = int.Parse(activityVo.m_awardType[i]);
                    } else {
                        // GetField returns null for an unknown name, which makes GetValue throw
                        // NullReferenceException; the int cast unboxes, so the field must be an
                        // int.
                        activityVo.ItemId[i] = (int)typeof(DayActivityAward)
                            .GetField(activityVo.m_awardType[i])
                            .GetValue(dayActivityAward);
                    }
                }
            }

            if (activityVo.m_awardCount.Length != 0) {
                activityVo.ItemCount = new int[activityVo.m_awardCount.Length];
                for (int i = 0; i < activityVo.m_awardCount.Length; i++) {
                    if (reg.IsMatch(activityVo.m_awardCount[i])) {
                        activityVo.ItemCount[i] = int.Parse(activityVo.m_awardCount[i]);
                    } else {
                        activityVo.ItemCount[i] = (int)typeof(DayActivityAward)
                            .GetField(activityVo.m_awardCount[i])
                            .GetValue(dayActivityAward);
                        // Table-field counts are scaled by xishu/100 and truncated toward zero: a
                        // field value of 15 with xishu 33 gives (int)(15*0.33) = 4, while a
                        // literal "15" stays 15.
                        activityVo.ItemCount[i]=(int)(activityVo.ItemCount[i]*(activityVo.xishu/100f));
                    }
                }                
            }
             

            return activityVo;
        }
        
        /// <summary>
        /// Resolves entries the same way as GetDayActivityAward, but against WeekActivityAward rows
        /// keyed by DaDianModel's lv; ids go through Convert.ToInt32 while counts are unboxed with
        /// a plain int cast.
        /// </summary>
        public ActivityVo GetWeekActivityAward(ActivityVo activityVo) {
            Regex reg = new Regex(@"^-?\d+$");

            DaDianModel _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;

            WeekActivityAward weekActivityAward = _configModel.WeekActivityAwardDic[_daDianModel.lv];

            if (activityVo.m_awardType.Length != 0) {
                activityVo.ItemId = new int[activityVo.m_awardType.Length];
                for (int i = 0; i < activityVo.m_awardType.Length; i++) {
                    if (reg.IsMatch(activityVo.m_awardType[i])) {
                        activityVo.ItemId[i] = int.Parse(activityVo.m_awardType[i]);
                    } else {
                        activityVo.ItemId[i] = Convert.ToInt32(typeof(WeekActivityAward)
                            .GetField(activityVo.m_awardType[i])
                            .GetValue(weekActivityAward));
                    }
                }
            }

            if (activityVo.m_awardCount.Length != 0) {
                activityVo.ItemCount = new int[activityVo.m_awardCount.Length];
                for (int i = 0; i < activityVo.m_awardCount.Length; i++) {
                    if (reg.IsMatch(activityVo.m_awardCount[i])) {
                        activityVo.ItemCount[i] = int.Parse(activityVo.m_awardCount[i]);
                    } else {
                        activityVo.ItemCount[i] = (int)typeof(WeekActivityAward)
                            .GetField(activityVo.m_awardCount[i])
                            .GetValue(weekActivityAward);
                        // A field value of 200 with xishu 50 gives 100.
                        activityVo.ItemCount[i]=(int)(activityVo.ItemCount[i]*(activityVo.xishu/100f));
                    }
                }
            }

            return activityVo;
        }


        /// <summary>
        /// 获取每日任务活跃点
        /// </summary>
        /// <returns></returns>
        public int GetDayActivityCount() {
            // Starts at 0 and adds m_livenessNum only for entries with m_status 1; since
            // InitDailyTask sets every status to -1, the sum stays 0 until some status becomes 1.
            int activityPoint = 0;
            for (int i = 0; i < dailyTaskVos.Count; i++) {
                if (dailyTaskVos[i].m_status == 1) {
                    activityPoint += dailyTaskVos[i].m_livenessNum;
                }
            }
            return activityPoint;
        }

        /// <summary>
        /// 获取每周任务活跃点
        /// </summary>
        /// <returns></returns>
        public int GetWeekActivityCount() {
            // With two weekly tasks at status 1 with liveness 10 and 20, the result is 30; an
            // empty list gives 0.
            int activityPoint = 0;
            for (int i = 0; i < weekTaskVos.Count; i++) {
                if (weekTaskVos[i].m_status == 1) {
                    activityPoint += weekTaskVos[i].m_livenessNum;
                }
            }
            return activityPoint;
        }
    }
}
