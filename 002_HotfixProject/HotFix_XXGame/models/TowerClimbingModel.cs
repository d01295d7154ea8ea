/*
 * Tracks tower climbing progress, likes, rankings and the roles of the last tower battle. Setting
 * MultiLevel notifies AffairTaskService so tower task counts update. GetNextLevel looks up the
 * next level's entry in the single or multi tower table.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.models
{
    public class TowerClimbingModel : MVCSModel
    {
        public static string NAME = "TowerClimbingModel";
        public int MyRankIng;
        public int MyLevle;
        public int Today_Likes;//次数
        /// <summary>
        /// Upper limit paired with Today_Likes.
        /// </summary>
        public int MaxLike = 3;
        public int SingleLevel = 0; 
        private int _multiLevel = 0;

        /// <summary>
        /// Every assignment calls UpdateCount for TargetType.Tower; the indexer throws if
        /// AffairTaskService is not registered.
        /// </summary>
        public int MultiLevel
        {
            get => _multiLevel;
            set
            {
                _multiLevel = value;
                (MVCSBaseData.serviceDic[AffairTaskService.NAME] as AffairTaskService)?.UpdateCount(
                    TargetType.Tower, "", -1, true);
            }
        }

        public int StartClimbingTime = 0;
        public List<TowerRankData> towerRankList = new List<TowerRankData>();

        public Dictionary<int, RoleVO> TowerRoleDic = new Dictionary<int, RoleVO>();
        public Dictionary<int, RoleVO> TowerEenmyRoleDic = new Dictionary<int, RoleVO>();
        public int CurTowerType;//上一场是单人还是多人塔
        public TowerVO CurTowerVo;//上一场的数据

        /// <summary>
        /// CurTowerType 1 reads the single tower table; any other value reads the multi tower
        /// table. With 10 entries, level 9 returns entry 10 and level 10 returns null; entries are
        /// assumed to be keyed 1 to Count.
        /// </summary>
        public TowerVO GetNextLevel()
        {
            var model = (ConfigModel) getModel(ConfigModel.NAME);
            
            if (CurTowerType == 1)
            {
                return SingleLevel < model.SingleTowerDic.Count ? model.SingleTowerDic[SingleLevel+1] : null;
            }
            else
            {
                return MultiLevel < model.MultiTowerDic.Count ? model.MultiTowerDic[MultiLevel+1] : null;
            }
        }
        
    }
}
