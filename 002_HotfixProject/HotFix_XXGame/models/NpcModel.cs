/*
 * Exposes the config model's NPC dictionary, fetched anew on every read rather than stored here.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public class NpcModel : MVCSModel
    {
        public static string NAME = "NpcModel";
        public override void init()
        {
        }

        /// <summary>
        /// Yields null when getModel returns nothing or something other than a ConfigModel.
        /// </summary>
        public Dictionary<int, NPC> NpcDic => (getModel(ConfigModel.NAME) as ConfigModel)?.NPCDic;
    }
}
