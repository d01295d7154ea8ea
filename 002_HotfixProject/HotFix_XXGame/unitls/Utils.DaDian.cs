/*
 * Maps a relation value to its relation level by scanning the thresholds in ConfigModel.mpGxArr.
 */
using HotFix_XXGame.models;
using ILRuntimeMVCS;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 通用工具：大殿偏殿界面调用的成员
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 门派关系值（MenPaiVO.curRs）所在的关系等级：ConfigModel.mpGxArr 的区间，0 起
        /// </summary>
        public static int GetGxdj(int curRs)
        {
            ConfigModel configModel = MVCSBaseData.modelDic[ConfigModel.NAME] as ConfigModel;
            int rank = 0;
            // Counts leading thresholds below curRs. With mpGxArr {100,300}, 100 gives 0, 101
            // gives 1, and 500 gives 2, the array length.
            while (rank < configModel.mpGxArr.Length && curRs > configModel.mpGxArr[rank])
            {
                rank++;
            }
            return rank;
        }
    }
}
