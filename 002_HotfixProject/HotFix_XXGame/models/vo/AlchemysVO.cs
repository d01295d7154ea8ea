using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 炼丹炉表
    /// </summary>
    public class AlchemysVO : IAnalyzeData
    {
        public int Key;
        /// <summary>
        /// 大殿建筑等级
        /// </summary>
        public int build_lv;
        /// <summary>
        /// 品阶
        /// </summary>
        public int dj;
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;

        public int[] itemIdArr;
        public int[] itemNumArr;
        public int time;
        public int item_id;
        public int succ;
        public IAnalyzeData AnalyzeData()
        {
            time *= 60;
            return this;
        }
    }
}
