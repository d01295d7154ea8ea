/*
 * Carries one item and its unlock flag into ZhuangbeiYulanItem.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class ZhuangbeiYulanData
    {
        public ItemVO itemVO;
        public bool isUnclock = true;
    }
}
