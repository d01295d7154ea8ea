/*
 * Builds two pieces of display text: a sect role name looked up in the config model, and a
 * discount rate written as Chinese digits. Neither method keeps any state.
 */
using HotFix_XXGame.models;
using ILRuntimeMVCS;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 通用工具：职位名、折扣（宗门外与社交界面调用的成员）
    /// </summary>
    public static partial class Utils
    {
        static readonly string[] ChineseDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// 门派职位名（ConfigModel.MPRolesDic 的 zw），没有职位（-1）时为空
        /// </summary>
        public static string GetZhiweiChName(int zhiwei)
        {
            ConfigModel configModel = MVCSBaseData.modelDic[ConfigModel.NAME] as ConfigModel;
            if (configModel == null || !configModel.MPRolesDic.ContainsKey(zhiwei))
            {
                return "";
            }
            return configModel.MPRolesDic[zhiwei].zw;
        }

        /// <summary>
        /// 折扣的中文：0.8 为“八”，0.75 为“七五”（后接“折”）
        /// </summary>
        public static string GetDiscountCh(float discount)
        {
            // The rate is first rounded to whole hundredths. For example, 0.75 gives 75, so the
            // tens digit is 七 and the nonzero units digit adds 五. 0.8 gives 80, which yields only
            // 八.
            int n = (int)(discount * 100 + 0.5f);
            string str = ChineseDigits[n / 10 % 10];
            if (n % 10 != 0)
            {
                str += ChineseDigits[n % 10];
            }
            return str;
        }
    }
}
