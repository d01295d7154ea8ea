/*
 * Holds one wealth change: its type, quantity, reason and reason sub-id. The constructor copies
 * its four arguments into public fields, and callers may still overwrite them afterward.
 */
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 一笔财富变动的记账（MDService 延时发出 Md_Wealth）
    /// </summary>
    public class WealthVO
    {
        public WealthType wealthType;
        public int Quantity;
        public ReasonId reasonId;
        public int ReasonSubId;

        public WealthVO(WealthType wealthType, int Quantity, ReasonId reasonId, int ReasonSubId)
        {
            this.wealthType = wealthType;
            this.Quantity = Quantity;
            this.reasonId = reasonId;
            this.ReasonSubId = ReasonSubId;
        }
    }
}
