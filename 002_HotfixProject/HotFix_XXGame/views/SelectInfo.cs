/*
 * Groups a build index with a work type and child type as one selection.
 */
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class SelectInfo
    {
        public GlobalBuildIndex buildIndex;
        public int workType;
        public int workChildType;
    }
}
