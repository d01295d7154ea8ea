/*
 * Holds one data record: an addBL value and two item id and count pairs, all set together through
 * the constructor.
 */
using System;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 附魔数据体
    /// </summary>
    public class FuMoDataVO
    {
        public Int32 addBL;
        public Int32 itemId1;
        public Int32 itemId1Num;
        public Int32 itemId2;
        public Int32 itemId2Num;

        /// <summary>
        /// Each argument is copied into the field with the same name.
        /// </summary>
        public FuMoDataVO(int addBL, int itemId1, int itemId1Num, int itemId2, int itemId2Num)
        {
            this.addBL = addBL;
            this.itemId1 = itemId1;
            this.itemId1Num = itemId1Num;
            this.itemId2 = itemId2;
            this.itemId2Num = itemId2Num;
        }
    }
}
