/*
 * Registered model that holds a fixed per-id cap on how many times a dungeon encounter may fire.
 * init fills the table once. Readers look up JqExecuteMaxCount by encounter id. An id that is
 * absent has no entry, so callers must use ContainsKey or TryGetValue rather than the indexer.
 */
using HotFix_XXGame.models.vo;
using System.Collections.Generic;

namespace HotFix_XXGame.models
{
    public class DialogModel : ILRuntimeMVCS.MVCSModel
    {
        public static string NAME = "DialogModel";

        // 触发副本奇遇最大次数
        public Dictionary<int, int> JqExecuteMaxCount { get; } = new Dictionary<int, int>();


        public override void init()
        {
            InitData();
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so calling this a second time on the same
        /// instance would fail. Each id must also appear only once.
        /// </summary>
        void InitData()
        {
            // key = 副本奇遇id
            JqExecuteMaxCount.Add(100260, 1);//修炼-境界突破-补充最后一句对话
            JqExecuteMaxCount.Add(50001, 1);//修炼-炼气-补充最后一句对话
            JqExecuteMaxCount.Add(50101, 1);//修炼-筑基-补充最后一句对话
            JqExecuteMaxCount.Add(50201, 1);//修炼-结丹-补充最后一句对话
        }
    }
}
