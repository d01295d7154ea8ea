/*
 * Holds one record: a key, two int arrays that seem to be paired, a single item id and count, and
 * two more int arrays, all as public fields.
 */
namespace HotFix_XXGame.models.vo
{
    public class CastVO
    {
        public int Key;
        public int[] needItemIdArr;
        public int[] needINumArr;
        public int xpItemId;
        public int xpItemCount;
        public int[] gl;
        public int[] xpGl;

        public CastVO()
        {

        }

        /// <summary>
        /// Copies each field, so the new object shares the source's arrays by reference, and a null
        /// argument throws.
        /// </summary>
        public CastVO(CastVO castVO)
        {
            this.Key = castVO.Key;
            this.gl = castVO.gl;
            this.xpGl = castVO.xpGl;
            this.xpItemId = castVO.xpItemId;
            this.xpItemCount = castVO.xpItemCount;
            this.needItemIdArr = castVO.needItemIdArr;
            this.needINumArr = castVO.needINumArr;
        }
    }
}
