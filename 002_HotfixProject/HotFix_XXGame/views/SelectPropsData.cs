/*
 * Bundles an ItemVO with two untyped payload fields for passing between views.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class SelectPropsData
    {
        public ItemVO zhuangbeiItem;
        public object data;
        public object param;
    }
}
