/*
 * Holds one MapTransfer row: the current and target ids, the target position, a condition, a
 * direction and a plot list.
 */
namespace HotFix_XXGame.models.vo
{
    // 表格类型 MapTransfer
    public class MapTransfer
    {
        public int Key;
        public int type;
        public int curId;
        public string condition;
        [DefaultIntValueAttribute(6)]
        public int direction;
        /// <summary>
        /// The attribute's argument is a comma, which is used as the separator for this string
        /// array.
        /// </summary>
        [HotFix_XXGame.models.ArrSplitAttribute(',')]
        public string[] transferPlot;
        public int toId;
        public int posX;
        public int posY;
        public string tipId;
    }
}
