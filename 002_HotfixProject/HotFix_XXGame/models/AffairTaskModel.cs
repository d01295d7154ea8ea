/*
 * Holds the current affair task's progress, parsed from a comma-separated string, and reads affair
 * task config entries from the config model.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.models
{
    public class AffairTaskModel : MVCSModel
    {
        public static string NAME = "AffairTaskModel";
        
        private ConfigModel _configModel;
        public static readonly int AFFAIR_TASK_ID = 90001;

        /// <summary>
        /// Reads straight through to the config model, so it works only after init has stored that
        /// model.
        /// </summary>
        public Dictionary<string, AffairTaskVo> AffairTaskVoDic => _configModel.AffairTaskVoDic;

        public AffairTaskData CurrentAffairTaskData { get; } = new AffairTaskData();
        
        public override void init()
        {
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
        }

        public void LoadData(string data)
        {
            // Blank data keeps the previous values. Otherwise the first two comma-separated fields
            // become Id and the target count text, so "5,3" gives Id "5".
            if (string.IsNullOrWhiteSpace(data)) return;
            string[] split = data.Split(',');
            CurrentAffairTaskData.Id = split[0];
            CurrentAffairTaskData.TargetCurrentCountStr = split[1];
        }
    }
}
