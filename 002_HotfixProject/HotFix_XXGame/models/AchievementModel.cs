/*
 * Builds per-player achievement records from the configured achievement definitions and sorts them
 * by stage status for the achievement screen and its red-point badges. Achievement holds the
 * static definition, and AchievementVo adds a status per stage, a progress counter and display
 * strings. AchievementModel.init must run before InitAchievement, because it fetches the
 * ConfigModel whose AchievementDic supplies the definitions. The three Get filters and cjRedPoint
 * read only m_status, so what they return depends on statuses having been written after
 * initialisation.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public class Achievement
    {
        public int Key;
        public string m_name;
        public int m_type;
        public string m_des;
        //阶段
        public int[] m_achievementStage;
        //奖励
        public int[] m_award;
        //负面成就
        public  int m_negative;

        public Achievement(int id, string name, int type, string description, int[] achievementStage, int[] award, int negative)
        {
            Key = id;
            m_name = name;
            m_type = type;
            m_des = description;
            m_achievementStage = achievementStage;
            m_award = award;
            m_negative = negative;
        }

        public Achievement() {}
    }
    
    public class AchievementVo:Achievement{
      
        //0 未完成 1 已经完成 -1 未获得
        public List<int> m_status;
        //成就当前次数
        public int m_achievementTimeNum;
        //成就详情数据(用于成就阶段显示)
        public List<string> m_StrList;
        /// <summary>
        /// Definition fields go to the base constructor. The stage and award arrays are shared by
        /// reference with the source Achievement, not copied.
        /// </summary>
        public AchievementVo(int id, string name, int type, string description, int[] achievementStage, int[] award, int negative, List<int> status,int achievementTimeNum, List<string> strList) : base(id, name, type, description, achievementStage, award, negative)
        {
            m_status = status;
            m_achievementTimeNum = achievementTimeNum;
            m_StrList = strList;
        }
    }

    public class AchievementModel : MVCSModel
    {
        public new static string NAME = "AchievementModel";
        public  List<AchievementVo> achievementVos;

        private ConfigModel _configModel;

       public override void init() {
            achievementVos =new List<AchievementVo>();
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
        }
        /// <summary>
        /// Creates one Vo per configured achievement, with every stage set to -1 and a progress
        /// count of 0; for example, a 3-stage achievement gets status [-1,-1,-1]. It appends
        /// without clearing achievementVos, so each call adds another full set.
        /// </summary>
        public void InitAchievement() {
            foreach (var achievement in _configModel.AchievementDic.Values)
            {
                //-1 表示未获得该成就
                List<int> tupleList=new List<int>();
                foreach(var t in achievement.m_achievementStage)
                {
                    tupleList.Add(-1);
                }
                achievementVos.Add(new AchievementVo(achievement.Key,achievement.m_name,achievement.m_type,
                    achievement.m_des,achievement.m_achievementStage,achievement.m_award,achievement.m_negative
                    ,tupleList,0,new List<string>() ));
            }
        }
        //生成成就小红点
        public  void cjRedPoint() {

            RedPointService redPointService =(RedPointService)MVCSBaseData.serviceDic[RedPointService.NAME];
            // Only achievements with at least one claimable (0) stage get a red point.
            foreach (var vo in GetNoToYes(achievementVos))
            {
                
                redPointService.AddRedPointChengJiu(vo);
            }
        }
        //检测当前成就阶段是否完成
        public bool GetCurCj(AchievementVo achievementVo) {
            return achievementVo.m_status.Contains(0);
        }
        //未完成
        public List<AchievementVo> GetNo(List<AchievementVo> list) {
            // Example: [1,-1] lands here, [1,0] goes to GetNoToYes, and [1,1] goes to GetYes.
            return list.Where(q => !q.m_status.Contains(0 ) &&  q.m_status.Contains(-1)).ToList();
        }
        //可领取
        public List<AchievementVo> GetNoToYes(List<AchievementVo> list) {
            return list.Where(q =>  q.m_status.Contains(0 )   ).ToList();
        }
        //已领取
        public List<AchievementVo> GetYes(List<AchievementVo> list) {
            // An empty status list contains neither 0 nor -1, so an achievement with no stages
            // counts as claimed.
            return list.Where(q => !q.m_status.Contains(0) &&   !q.m_status.Contains(-1)).ToList();
        }
    }
}
