/*
 * Pairs a RedPointData value with a show flag; both are set only by the constructor and are
 * read-only afterward.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class RedPointUtil
    {

        public RedPointData RedPointData { get; }

        public bool IsShow { get; }

        public RedPointUtil(RedPointData redPointData, bool isShow)
        {
            RedPointData = redPointData;
            IsShow = isShow;
        }
    }
}
