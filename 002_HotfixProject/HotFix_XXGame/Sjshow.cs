/*
 * Plain data holder with public fields and no logic: one bdjn reference plus six integers, set and
 * read by other code.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame
{
    /// <summary>
    /// 被动技能展示数据：RoleView / FightingRunTypeService 填写，BDView / BDnsmeSPUIview 读取
    /// </summary>
    public class Sjshow
    {
        public int ID;
        public bdjn bdjn;
        public int bhid;
        public int inder;
        public int order;
        public int devoID;
        public int lvtype;
    }
}
